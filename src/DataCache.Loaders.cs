using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

internal sealed partial class DataCache
{
    // The shipped modules, then the user's (registry values under ResourceStrings -1392410455, written by SaveCatalog),
    // a user's module replacing the shipped one of the same name.
    private static void LoadCatalogs()
    {
        Dictionary<string, CodeTable> result = new Dictionary<string, CodeTable>(StringComparer.InvariantCultureIgnoreCase);
        foreach (KeyValuePair<string, CodeTable> shipped in LookupTables.GetModulesByName()) result[shipped.Key] = shipped.Value;

        string subKey = ResourceStrings.GetString(-1392410455);
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(-1392403339) + "\\" + subKey))
        {
            if (key != null)
                foreach (string name in key.GetValueNames())
                    result[name] = CodeTable.Create(name, RegistryHelper.ReadStringValue(subKey, name));
        }
        catalogs = result;
    }

    // For each key, the variants of the switched-on modules in list order, without repeats, of the key groups
    // checked in Options (a variant's group is its CodeRange.Order(), the KeyFlag value).
    private static void LoadGlyphMap()
    {
        KeyUtils.KeyFlag[] groups = ViewSettings.GetKeyGroups();
        Dictionary<char, List<CodeRange>> lists = new Dictionary<char, List<CodeRange>>();

        foreach (CatalogSettings.CatalogEntry entry in moduleList.GetEntries())
        {
            if (!entry.GetEnabled() || !catalogs.ContainsKey(entry.GetName())) continue;

            foreach (KeyValuePair<char, CodeRange[]> pair in catalogs[entry.GetName()].GetGlyphs())
                foreach (CodeRange range in pair.Value)
                {
                    if (!groups.Contains((KeyUtils.KeyFlag)range.Order())) continue;
                    if (!lists.ContainsKey(pair.Key)) lists.Add(pair.Key, new List<CodeRange>());
                    if (!lists[pair.Key].Contains(range)) lists[pair.Key].Add(range);
                }
        }

        glyphMap = lists.ToDictionary(p => p.Key, p => p.Value.ToArray());
    }

    // The shipped records, then the user's (ResourceStrings -1392410478, written by SaveProcesses) over them.
    private static void LoadProcesses()
    {
        Dictionary<string, ProcessRecord> result = new Dictionary<string, ProcessRecord>(StringComparer.InvariantCultureIgnoreCase);
        foreach (ProcessRecord shipped in LookupTables.GetProcessesByName().Values) result[shipped.GetProcessName()] = ProcessRecord.Parse(shipped.ToString());

        string stored = RegistryHelper.ReadStringValue(string.Empty, ResourceStrings.GetString(-1392410478));
        foreach (string line in stored.Split(new string[] { ResourceStrings.GetString(-1392410399) }, StringSplitOptions.RemoveEmptyEntries))
        {
            ProcessRecord record = ProcessRecord.Parse(line);
            result[record.GetProcessName()] = record;
        }
        processes = result;
    }
}
