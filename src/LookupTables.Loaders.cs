using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

// The shipped data: one plain text file per table in AppEnvironment.GetDataDirectory(), one record a line
// in the form the record's Parse reads; a malformed line makes Parse throw, and the load fails.
internal sealed partial class LookupTables
{
    private static Encoding DataEncoding() { return Encoding.GetEncoding(ResourceStrings.GetString(-1392394793)); }

    internal static T[] ReadTable<T>(string fileName, Func<string, T> parse)
    {
        return File.ReadAllLines(Path.Combine(AppEnvironment.GetDataDirectory(), fileName), DataEncoding()).Where(l => l.Trim() != string.Empty).Select(parse).ToArray();
    }

    private static void LoadCodesById()
    {
        Dictionary<int, CodeRange> table = new Dictionary<int, CodeRange>();
        foreach (CodeRange range in ReadTable("codes.txt", CodeRange.Parse)) table[range.RangeStart()] = range;
        codesById = table;
    }

    private static void LoadCategoriesById()
    {
        Dictionary<int, Category2> table = new Dictionary<int, Category2>();
        foreach (Category2 category in ReadTable("categories.txt", Category2.Parse)) table[category.GetId()] = category;
        categoriesById = table;
    }

    private static void LoadSymbolsByChar()
    {
        Dictionary<char, Glyph> table = new Dictionary<char, Glyph>();
        foreach (Glyph glyph in ReadTable("keys.txt", Glyph.Parse)) table[glyph.GetSymbol()] = glyph;
        symbolsByChar = table;
    }

    // One file per shipped module in Data/Modules, named after the module, holding what CodeTable.Serialize writes.
    private static void LoadModulesByName()
    {
        Dictionary<string, CodeTable> table = new Dictionary<string, CodeTable>(StringComparer.InvariantCultureIgnoreCase);
        foreach (string file in Directory.GetFiles(Path.Combine(AppEnvironment.GetDataDirectory(), "Modules"), "*.txt").OrderBy(f => f, StringComparer.Ordinal))
            table[Path.GetFileNameWithoutExtension(file)] = CodeTable.Create(Path.GetFileNameWithoutExtension(file), File.ReadAllText(file, DataEncoding()));
        modulesByName = table;
    }

    // "language;label", the language as the last four characters DataCache.GetKeyboardLanguageMap makes of the input language id.
    private static void LoadLanguageMaps()
    {
        Dictionary<string, CharMap> table = new Dictionary<string, CharMap>();
        foreach (string[] parts in ReadTable("languages.txt", l => l.Split(';')))
        {
            CharMap map = new CharMap();
            map.SetLabel(parts[1]);
            table[parts[0]] = map;
        }
        languageMaps = table;
    }

    private static void LoadProcessesByName()
    {
        Dictionary<string, ProcessRecord> table = new Dictionary<string, ProcessRecord>(StringComparer.InvariantCultureIgnoreCase);
        foreach (ProcessRecord record in ReadTable("processes.txt", ProcessRecord.Parse)) table[record.GetProcessName()] = record;
        processesByName = table;
    }

    private static void LoadLines()
    {
        string path = Path.Combine(AppEnvironment.GetDataDirectory(), ResourceStrings.GetString(-1392394570));
        lines = File.Exists(path) ? File.ReadAllLines(path, DataEncoding()).Where(l => l != string.Empty).ToList() : new List<string>();
    }
}
