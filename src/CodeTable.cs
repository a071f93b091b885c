/*
 * Holds a named map from characters to CodeRange arrays and writes it out as text with Serialize.
 * Create and Clone both fill a table by passing such text to Deserialize, so a clone's glyphs are
 * rebuilt from the text rather than shared with the source.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

internal sealed partial class CodeTable
{
    private string name;
    private Dictionary<char, CodeRange[]> glyphs;

    /// <summary>
    /// Starts with an empty name and an empty map, so a fresh table has no null fields.
    /// </summary>
    public CodeTable()
    {
        SetName(string.Empty);
        SetGlyphs(new Dictionary<char, CodeRange[]>());
    }

    public string GetName() { return name; }
    public void SetName(string value) { name = value; }

    public Dictionary<char, CodeRange[]> GetGlyphs() { return glyphs; }
    public void SetGlyphs(Dictionary<char, CodeRange[]> value) { glyphs = value; }

    public CodeTable Clone()
    {
        CodeTable copy = new CodeTable();
        copy.SetName(GetName());
        Deserialize(copy, Serialize());
        return copy;
    }

    public static CodeTable Create(string name, string data)
    {
        CodeTable table = new CodeTable();
        table.SetName(name);
        Deserialize(table, data);
        return table;
    }

    public string Serialize()
    {
        List<string> entries = new List<string>();

        foreach (char key in GetGlyphs().Keys)
        {
            // Each entry starts with the character's numeric code, for example 65 for 'A',
            // followed by a separator.
            string line = ((int)key).ToString() + ResourceStrings.GetString(-1392405266);
            foreach (CodeRange range in GetGlyphs()[key])
            {
                string hex = string.Format(ResourceStrings.GetString(-1392405258), range.RangeStart());
                if (hex.Length > 4) ErrorLog.Log(ResourceStrings.GetString(-1392405310) + hex + ResourceStrings.GetString(-1392405216)); else
                {
                    // Pads the formatted start to four characters, so "A3" becomes "00A3". A start
                    // longer than four characters is logged and left out of the line.
                    hex = new string('0', 4 - hex.Length) + hex;
                    line += hex;
                }
            }
            if (line.Length > 2) entries.Add(line);
        }

        return string.Join(ResourceStrings.GetString(-1392402591), entries.ToArray());
    }

    public override string ToString() { return GetName(); }
}
