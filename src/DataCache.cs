using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal sealed partial class DataCache
{
    private static Dictionary<string, CodeTable> catalogs;
    private static CatalogSettings moduleList;
    private static Dictionary<char, CodeRange[]> glyphMap;
    private static CodeTable defaultCatalog;
    private static Dictionary<string, ProcessRecord> packages;


    public static Dictionary<string, CodeTable> GetCatalogs()
    {
        if (catalogs == null) Reload();
        return catalogs;
    }

    public static CatalogSettings GetModuleList()
    {
        if (moduleList == null) Reload();
        return moduleList;
    }

    public static Dictionary<char, CodeRange[]> GetGlyphMap()
    {
        if (glyphMap == null) Reload();
        return glyphMap;
    }

    public static CodeTable GetDefaultCatalog()
    {
        if (defaultCatalog == null) Reload();
        return defaultCatalog;
    }

    public static Dictionary<string, ProcessRecord> GetPackages()
    {
        if (packages == null) Reload();
        return packages;
    }

    public static void Reload()
    {
        LoadModules();
        LoadCatalogs();
        LoadGlyphMap();
        LoadDefaultCatalog();
        LoadPackages();
    }

    private static void LoadDefaultCatalog()
    {
        defaultCatalog = new CodeTable();
        defaultCatalog.SetName(ResourceStrings.GetString(-1392410439));
        defaultCatalog.SetGlyphs(GetGlyphMap());
    }

    public static void ShowUnmatchedPackages(IEnumerable<ProcessRecord> changes)
    {
        List<string> errors = new List<string>();
        using (IEnumerator<ProcessRecord> enumerator = changes.Where(c => !c.GetFlagged()).GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var package = enumerator.Current;
                var kind = package.GetKind();

                if (kind != 0 || LookupTables.GetTextsByKey().ContainsKey(package.GetProcessName()) && LookupTables.GetTextsByKey()[package.GetProcessName()].GetKind() != package.GetKind()) errors.Add(package.ToString());
            }
        }
        RegistryHelper.WriteStringValue(string.Empty, ResourceStrings.GetString(-1392410478), string.Join(ResourceStrings.GetString(-1392410399), errors.ToArray()));
        LoadPackages();
    }

    public static void SaveCatalog(CodeTable dictionaryDescriptor)
    {
        RegistryHelper.WriteStringValue(ResourceStrings.GetString(-1392410455), dictionaryDescriptor.GetName(), dictionaryDescriptor.Serialize());
        Reload();
    }

    public static void SaveSetting(string name, bool reload)
    {
        RegistryHelper.DeleteValue(ResourceStrings.GetString(-1392410455), name);
        if (reload) Reload();
    }

    public static void SaveModules(CatalogSettings layout)
    {
        RegistryHelper.WriteStringValue(string.Empty, ResourceStrings.GetString(-1392410386), layout.ToString());
        Reload();
    }

    public static void ClearSettings()
    {
        RegistryHelper.DeleteValue(string.Empty, ResourceStrings.GetString(-1392410386));
        Reload();
    }

    public static CharMap LoadProfile()
    {
        if (ViewSettings.GetUseKeyboardLanguage())
        {
            string language = ResourceStrings.GetString(-1392410430) + NativeMethods.GetInputLanguageId();
            language = language.Substring(language.Length - 4);
            return LookupTables.GetSettingsByKey().ContainsKey(language) ? LookupTables.GetSettingsByKey()[language] : new CharMap();
        }
        return new CharMap();
    }

    private static void LoadModules()
    {
        if (AppSettings.GetFeatures().UseSavedModules)
        {
            string layoutDescriptor = RegistryHelper.ReadStringValue(string.Empty, ResourceStrings.GetString(-1392410386));
            if (layoutDescriptor == string.Empty)
                moduleList = LookupTables.GetConfiguration();
            else
                moduleList = CatalogSettings.Parse(layoutDescriptor);
        }
        else
        {
            moduleList = LookupTables.GetConfiguration();
            Array.ForEach(moduleList.GetEntries(), l => l.SetEnabled(AppSettings.GetEnabledNames().Any(s => s.Equals(l.GetName(), StringComparison.InvariantCultureIgnoreCase))));
            return;
        }
        if (!AppSettings.GetFeatures().AllowCustomEntries)
        {
            moduleList.SetEntries(moduleList.GetEntries().Where(l => LookupTables.GetConfiguration().GetEntries().Any(s => s.GetName().Equals(l.GetName(), StringComparison.InvariantCultureIgnoreCase))).ToArray());
        }
        else if (!AppSettings.GetFeatures().AllowExtraEntry)
        {
            moduleList.SetEntries(moduleList.GetEntries().Where(l => LookupTables.GetConfiguration().GetEntries().Any(s => s.GetName().Equals(l.GetName(), StringComparison.InvariantCultureIgnoreCase)) || l.GetName().Equals(ResourceStrings.GetString(-1392410417), StringComparison.InvariantCultureIgnoreCase)).ToArray());
        }
    }
}
