/*
 * Keeps shared cached copies of catalogs, module settings, a glyph map, a default catalog and
 * process records, all stored through RegistryHelper. Each getter loads lazily: if its field is
 * null it calls Reload, which refreshes all five caches, not only the one asked for. The save and
 * delete methods write first and then reload, so the getters return the stored state.
 */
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
    private static Dictionary<string, ProcessRecord> processes;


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

    public static Dictionary<string, ProcessRecord> GetProcesses()
    {
        if (processes == null) Reload();
        return processes;
    }

    /// <summary>
    /// LoadModules runs first, and LoadGlyphMap runs before LoadDefaultCatalog because the default
    /// catalog takes its glyphs from the glyph map field through GetGlyphMap.
    /// </summary>
    public static void Reload()
    {
        LoadModules();
        LoadCatalogs();
        LoadGlyphMap();
        LoadDefaultCatalog();
        LoadProcesses();
    }

    private static void LoadDefaultCatalog()
    {
        defaultCatalog = new CodeTable();
        defaultCatalog.SetName(ResourceStrings.GetString(-1392410439));
        defaultCatalog.SetGlyphs(GetGlyphMap());
    }

    public static void SaveProcesses(IEnumerable<ProcessRecord> changes)
    {
        List<string> stored = new List<string>();
        // Flagged records are skipped. A non-Default record is always stored. A Default record is
        // stored only when the built-in table has a process with that name whose kind differs. So
        // a Default record with no built-in match is dropped.
        foreach (ProcessRecord record in changes.Where(c => !c.GetFlagged()))
        {
            if (record.GetKind() != ProcessRecord.RecordKind.Default || LookupTables.GetProcessesByName().ContainsKey(record.GetProcessName()) && LookupTables.GetProcessesByName()[record.GetProcessName()].GetKind() != record.GetKind()) stored.Add(record.ToString());
        }
        RegistryHelper.WriteStringValue(string.Empty, ResourceStrings.GetString(-1392410478), string.Join(ResourceStrings.GetString(-1392410399), stored.ToArray()));
        // Only the process cache is refreshed here; the other caches keep their current contents.
        LoadProcesses();
    }

    public static void SaveCatalog(CodeTable catalog)
    {
        RegistryHelper.WriteStringValue(ResourceStrings.GetString(-1392410455), catalog.GetName(), catalog.Serialize());
        Reload();
    }

    /// <summary>
    /// Passing false skips Reload, so a caller can delete several catalogs and reload once.
    /// </summary>
    public static void DeleteCatalog(string name, bool reload)
    {
        RegistryHelper.DeleteValue(ResourceStrings.GetString(-1392410455), name);
        if (reload) Reload();
    }

    public static void SaveModules(CatalogSettings layout)
    {
        RegistryHelper.WriteStringValue(string.Empty, ResourceStrings.GetString(-1392410386), layout.ToString());
        Reload();
    }

    public static void ClearModules()
    {
        RegistryHelper.DeleteValue(string.Empty, ResourceStrings.GetString(-1392410386));
        Reload();
    }

    public static CharMap GetKeyboardLanguageMap()
    {
        if (ViewSettings.GetUseKeyboardLanguage())
        {
            string language = ResourceStrings.GetString(-1392410430) + NativeMethods.GetInputLanguageId();
            // The lookup key is the last four characters of the prefix joined with the input
            // language id. If the option is off or the key is absent, an empty CharMap is
            // returned.
            language = language.Substring(language.Length - 4);
            return LookupTables.GetLanguageMaps().ContainsKey(language) ? LookupTables.GetLanguageMaps()[language] : new CharMap();
        }
        return new CharMap();
    }

    private static void LoadModules()
    {
        if (AppSettings.GetFeatures().UseSavedModules)
        {
            string layoutDescriptor = RegistryHelper.ReadStringValue(string.Empty, ResourceStrings.GetString(-1392410386));
            // An empty stored descriptor falls back to the built-in configuration.
            if (layoutDescriptor == string.Empty)
                moduleList = LookupTables.GetConfiguration();
            else
                moduleList = CatalogSettings.Parse(layoutDescriptor);
        }
        else
        {
            moduleList = LookupTables.GetConfiguration();
            // Without saved modules, an entry is enabled exactly when its name matches one of the
            // enabled names, ignoring case. The early return skips the filtering below.
            Array.ForEach(moduleList.GetEntries(), l => l.SetEnabled(AppSettings.GetEnabledNames().Any(s => s.Equals(l.GetName(), StringComparison.InvariantCultureIgnoreCase))));
            return;
        }
        // Stored layouts are trimmed. With custom entries disallowed, only names in the built-in
        // configuration survive. With custom entries allowed but the extra entry disallowed, that
        // one extra name is also kept. Both comparisons ignore case.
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
