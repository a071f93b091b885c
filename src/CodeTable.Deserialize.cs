using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed partial class CodeTable
{
    // The reverse of Serialize: entries "<key as int><separator><4 hex digits per variant>...".
    // Variants are the shared CodeRange objects of LookupTables; codes it does not hold are left out.
    static void Deserialize(CodeTable table, string data)
    {
        string separator = ResourceStrings.GetString(-1392405266);
        foreach (string entry in data.Split(new string[] { ResourceStrings.GetString(-1392402591) }, StringSplitOptions.RemoveEmptyEntries))
        {
            string line = entry.Trim('\r', '\n');
            if (line.Trim() == string.Empty) continue;
            int at = line.IndexOf(separator, StringComparison.Ordinal);
            char key = (char)int.Parse(line.Substring(0, at));
            List<CodeRange> ranges = new List<CodeRange>();
            for (int i = at + separator.Length; i + 4 <= line.Length; i += 4)
            {
                int code = int.Parse(line.Substring(i, 4), NumberStyles.HexNumber);
                if (LookupTables.GetCodesById().ContainsKey(code)) ranges.Add(LookupTables.GetCodesById()[code]);
            }
            table.GetGlyphs()[key] = ranges.ToArray();
        }
    }
}
