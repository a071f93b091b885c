using System.Collections.Generic;
using System.IO;
using System.Text;

internal sealed partial class LookupTables
{
    private static Dictionary<int, Category2> categoriesById;
    private static Dictionary<int, CodeRange> codesById;
    private static Dictionary<string, CodeTable> modulesByName;
    private static Dictionary<string, CharMap> languageMaps;
    private static CatalogSettings configuration;
    private static Dictionary<string, ProcessRecord> processesByName;
    private static Dictionary<char, Glyph> symbolsByChar;
    private static List<string> lines;

    public static Dictionary<int, Category2> GetCategoriesById()
    {
        if (categoriesById == null)
            LoadCategoriesById();
        return categoriesById;
    }

    public static Dictionary<int, CodeRange> GetCodesById()
    {
        if (codesById == null)
            LoadCodesById();
        return codesById;
    }

    public static Dictionary<string, CodeTable> GetModulesByName()
    {
        if (modulesByName == null)
            LoadModulesByName();
        return modulesByName;
    }

    public static Dictionary<string, CharMap> GetLanguageMaps()
    {
        if (languageMaps == null)
            LoadLanguageMaps();
        return languageMaps;
    }

    public static CatalogSettings GetConfiguration()
    {
        if (configuration == null)
            LoadConfiguration();
        return configuration;
    }

    private static void LoadConfiguration()
        => configuration = CatalogSettings.Parse(File.ReadAllText(Path.Combine(AppEnvironment.GetDataDirectory(), ResourceStrings.GetString(-1392394683)), Encoding.GetEncoding(ResourceStrings.GetString(-1392394793))));

    public static Dictionary<string, ProcessRecord> GetProcessesByName()
    {
        if (processesByName == null)
            LoadProcessesByName();
        return processesByName;
    }

    public static Dictionary<char, Glyph> GetSymbolsByChar()
    {
        if (symbolsByChar == null)
            LoadSymbolsByChar();
        return symbolsByChar;
    }

    public static List<string> GetLines()
    {
        if (lines == null)
            LoadLines();
        return lines;
    }

    public static void AppendLine(string line)
    {
        List<string> current = GetLines();
        current.Add(line);
        try
        {
            File.WriteAllLines(Path.Combine(AppEnvironment.GetDataDirectory(), ResourceStrings.GetString(-1392394570)), GetLines().ToArray(), Encoding.GetEncoding(ResourceStrings.GetString(-1392394793)));
        }
        catch
        {
        }
    }

    public static void LoadAll()
    {
        LoadCodesById();
        LoadCategoriesById();
        LoadSymbolsByChar();
        LoadModulesByName();
        LoadLanguageMaps();
        LoadConfiguration();
        LoadProcessesByName();
        LoadLines();
    }
}
