/*
 * Describes a span of character codes with a caption, an order value and a flag for whether either
 * end lies outside the codes reachable from single bytes. Ranges are built from
 * semicolon-separated text by Parse, or taken from the shared Default instance. The merge helpers
 * combine lists of ranges and drop repeated instances.
 */
using System;
using System.Collections.Generic;

internal sealed class CodeRange
{
    /// <summary>
    /// Created on the first Default call and then shared, so any setter called on it changes it for
    /// every caller.
    /// </summary>
    private static CodeRange defaultRange;

    private int rangeStart;
    private int rangeEnd;
    private bool isWide;
    private int order;
    private string caption;

    public int RangeStart() { return rangeStart; }
    public void SetRangeStart(int value) { rangeStart = value; }

    public int RangeEnd() { return rangeEnd; }
    public void SetRangeEnd(int value) { rangeEnd = value; }

    public bool IsWide() { return isWide; }
    public void SetIsWide(bool value) { isWide = value; }

    public int Order() { return order; }
    public void SetOrder(int value) { order = value; }

    public string Caption() { return caption; }
    public void SetCaption(string value) { caption = value; }

    public static CodeRange Default()
    {
        if (defaultRange == null)
        {
            defaultRange = new CodeRange();
            defaultRange.SetRangeStart(-1);
            defaultRange.SetRangeEnd(-1);
            defaultRange.SetCaption(ResourceStrings.GetString(-1392396449));
        }
        return defaultRange;
    }

    public static bool IsWideCode(int code)
    {
        // A code counts as narrow only if it equals AscW(Chr(i)) for some i from 0 to 255. For
        // example, 65 matches at i = 65 and returns false.
        for (int i = 0; i <= (int)byte.MaxValue; i++) if (Microsoft.VisualBasic.Strings.AscW(Microsoft.VisualBasic.Strings.Chr(i)) == code) return false;
        return true;
    }

    /// <summary>
    /// Fields 0 and 1 are hex start and end, field 2 is a decimal order, and field 3 is the
    /// caption. Fewer than four fields throws, extra fields are ignored, and a caption containing
    /// ';' is cut short.
    /// </summary>
    public static CodeRange Parse(string text)
    {
        char[] separators = new char[] { ';' };
        string[] parts = text.Split(separators);
        CodeRange range = new CodeRange();
        range.SetRangeStart(int.Parse(ResourceStrings.GetString(-1392402584) + parts[0], System.Globalization.NumberStyles.HexNumber));
        range.SetRangeEnd(int.Parse(ResourceStrings.GetString(-1392402584) + parts[1], System.Globalization.NumberStyles.HexNumber));
        // The range is wide if either end is wide. Codes between the ends are not checked.
        range.SetIsWide(IsWideCode(range.RangeStart()) || IsWideCode(range.RangeEnd()));
        range.SetOrder(int.Parse(parts[2]));
        range.SetCaption(parts[3]);
        return range;
    }

    public override string ToString() { return Caption(); }

    /// <summary>
    /// CodeRange does not override Equals, so Contains matches only the same instance.
    /// Equal-looking ranges from separate Parse calls are both kept, and the first occurrence sets
    /// the order.
    /// </summary>
    public static CodeRange[] UniqueItems(IEnumerable<CodeRange> items)
    {
        List<CodeRange> result = new List<CodeRange>();
        foreach (CodeRange item in items) if (!result.Contains(item)) result.Add(item);
        return result.ToArray();
    }

    public static CodeRange[] UniqueFromGroups(IEnumerable<CodeRange[]> groups)
    {
        List<CodeRange> result = new List<CodeRange>();
        foreach (CodeRange[] group in groups) foreach (CodeRange item in group) if (!result.Contains(item)) result.Add(item);
        return result.ToArray();
    }
}
