using System;
using System.IO;
using System.Linq;
using Xunit;
using KeyFlag = KeyUtils.KeyFlag;

// The tests of every area share the registry and DataCache's static state: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Shipped data, modules, key groups and application records (LookupTables, DataCache, CodeTable, CatalogSettings, ProcessRecord).
public class DataTests : IDisposable
{
    private static readonly string[] Values = { "ModuleList", "ExclusionCharIdArray", "Processes" };
    private readonly string[] saved;

    public DataTests()
    {
        saved = Values.Select(v => RegistryHelper.ReadStringValue(string.Empty, v, null)).ToArray();
        foreach (string value in Values) RegistryHelper.DeleteValue(string.Empty, value);
        ViewSettings.SaveKeyGroups(null);
        RegistryHelper.DeleteValue(string.Empty, "ExclusionCharIdArray");
        DataCache.Reload();
    }

    public void Dispose()
    {
        ViewSettings.SaveKeyGroups(null);
        for (int i = 0; i < Values.Length; i++)
            if (saved[i] == null) RegistryHelper.DeleteValue(string.Empty, Values[i]);
            else RegistryHelper.WriteStringValue(string.Empty, Values[i], saved[i]);
        DataCache.Reload();
    }

    private static string Variants(char key)
    {
        return DataCache.GetGlyphMap().ContainsKey(key) ? new string(DataCache.GetGlyphMap()[key].Select(r => (char)r.RangeStart()).ToArray()) : string.Empty;
    }

    private static void SaveModules(params string[] enabledInOrder)
    {
        CatalogSettings list = new CatalogSettings();
        list.SetEntries(LookupTables.GetConfiguration().GetEntries().Select(e => e.GetName()).OrderBy(n => Array.IndexOf(enabledInOrder, n) < 0 ? int.MaxValue : Array.IndexOf(enabledInOrder, n))
            .Select(n => { CatalogSettings.CatalogEntry entry = new CatalogSettings.CatalogEntry(); entry.SetName(n); entry.SetEnabled(enabledInOrder.Contains(n)); return entry; }).ToArray());
        DataCache.SaveModules(list);
    }

    [Fact]
    public void GlyphMapFromShippedDataHoldsTheVariantsOfEachKey()
    {
        Assert.Equal("àáâäãāåæ", Variants('a'));
        Assert.Equal("ç", Variants('c'));
        Assert.Equal("\u2013\u2014", Variants('-'));
        Assert.Equal("€£¥¢", Variants('$'));
        Assert.StartsWith("αβγ", Variants(' '));
        Assert.DoesNotContain('а', Variants(' '));   // the Cyrillic module ships switched off
        CodeRange first = DataCache.GetGlyphMap()['a'][0];
        Assert.Equal('À', (char)first.RangeEnd());
        Assert.Contains("grave", first.Caption());
        Assert.Equal(0, DataCache.GetGlyphMap()['-'][0].RangeEnd());
    }

    [Fact]
    public void ShippedDataCoversEveryKeyGroupAndTheShortcutWords()
    {
        foreach (KeyFlag flag in Enum.GetValues(typeof(KeyFlag)).Cast<KeyFlag>().Where(f => f != KeyFlag.None))
            Assert.NotEmpty(LookupTables.GetCategoriesById()[(int)flag].GetEntries());
        foreach (string word in new[] { "cedilla", "acute", "diaeresis", "grave", "tilde", "circumflex", "dot", "macron", "stroke" })
            Assert.Contains(LookupTables.GetCodesById().Values, r => r.Caption().Contains(word));
        string[] presets = { "Default", "White", "Lilac", "Grapefruit", "Basil", "Blue bell", "Cherry tomato", "Greyish", "Mantis" };
        foreach (string preset in presets)
        {
            Assert.Contains(LookupTables.GetConfiguration().GetEntries(), e => e.GetKey() == preset);
            Assert.True(LookupTables.GetModulesByName().ContainsKey(preset));
        }
    }

    [Fact]
    public void ModulesAreMergedInListOrderAndOnlyWhenSwitchedOn()
    {
        SaveModules("White", "Default");
        Assert.Equal("éèêëē", Variants('e').Substring(0, 5));   // French order first, then Default's remaining ones
        Assert.Equal(Variants('e').Length, Variants('e').Distinct().Count());
        Assert.Equal(string.Empty, Variants(' '));               // Greek switched off

        SaveModules("Default", "White", "Cherry tomato");
        Assert.StartsWith("èé", Variants('e'));
        Assert.StartsWith("абв", Variants(' '));

        SaveModules("Lilac");
        Assert.Equal("ä", Variants('a'));
        Assert.False(DataCache.GetGlyphMap().ContainsKey('e'));
    }

    [Fact]
    public void UncheckedKeyGroupsLoseTheirVariants()
    {
        ViewSettings.SaveKeyGroups(new[] { KeyFlag.A_ACCENTS, KeyFlag.MDASH });
        DataCache.Reload();
        Assert.Equal("àáâäãā", Variants('a'));   // å and æ are groups of their own
        Assert.Equal("\u2013\u2014", Variants('-'));
        Assert.False(DataCache.GetGlyphMap().ContainsKey('e'));
        Assert.False(DataCache.GetGlyphMap().ContainsKey(' '));
        Assert.Equal("7: 5", RegistryHelper.ReadStringValue(string.Empty, "ExclusionCharIdArray"));
    }

    [Fact]
    public void UsersModuleIsKeptInTheRegistryAndSurvivesAReload()
    {
        CodeTable module = new CodeTable();
        module.SetName("DataTests module");
        module.GetGlyphs()['e'] = new[] { LookupTables.GetCodesById()[0x0117] };
        try
        {
            DataCache.SaveCatalog(module);
            CatalogSettings list = DataCache.GetModuleList();
            CatalogSettings.CatalogEntry entry = new CatalogSettings.CatalogEntry();
            entry.SetName(module.GetName());
            entry.SetEnabled(true);
            list.SetEntries(new[] { entry }.Concat(list.GetEntries()).ToArray());
            DataCache.SaveModules(list);

            DataCache.Reload();
            Assert.Equal("101-0117", DataCache.GetCatalogs()["DataTests module"].Serialize());
            Assert.Equal('ė', Variants('e')[0]);
        }
        finally
        {
            DataCache.DeleteCatalog("DataTests module", true);
        }
        Assert.False(DataCache.GetCatalogs().ContainsKey("DataTests module"));
    }

    [Fact]
    public void SerializeThenAxrGivesBackTheSameModule()
    {
        foreach (CodeTable shipped in LookupTables.GetModulesByName().Values)
        {
            CodeTable copy = shipped.Clone();
            Assert.Equal(shipped.GetGlyphs().Keys, copy.GetGlyphs().Keys);
            foreach (char key in shipped.GetGlyphs().Keys) Assert.Equal(shipped.GetGlyphs()[key], copy.GetGlyphs()[key]);   // the same CodeRange objects, same order
            Assert.Equal(File.ReadAllText(Path.Combine(AppEnvironment.GetDataDirectory(), "Modules", shipped.GetName() + ".txt")).Trim(), copy.Serialize());
        }
    }

    [Fact]
    public void CatalogSettingsRoundTripsThroughItsString()
    {
        CatalogSettings settings = CatalogSettings.Parse("Default;1\r\nA;b;0\nBlue bell;1");
        CatalogSettings again = CatalogSettings.Parse(settings.ToString());
        Assert.Equal(new[] { "Default", "A;b", "Blue bell" }, again.GetEntries().Select(e => e.GetName()));
        Assert.Equal(new[] { true, false, true }, again.GetEntries().Select(e => e.GetEnabled()));
    }

    [Fact]
    public void ProcessRecordsRoundTripAndTheUsersOnesAreMergedOverTheShipped()
    {
        ProcessRecord record = new ProcessRecord();
        record.SetProcessName("notepad.exe");
        record.SetWindowTitle("Untitled - Notepad");
        record.SetKind(ProcessRecord.RecordKind.Paste);
        ProcessRecord copy = ProcessRecord.Parse(record.ToString());
        Assert.Equal(new object[] { "notepad.exe", "Untitled - Notepad", ProcessRecord.RecordKind.Paste, false },
            new object[] { copy.GetProcessName(), copy.GetWindowTitle(), copy.GetKind(), copy.GetFlagged() });

        Assert.Equal(ProcessRecord.RecordKind.ShiftInsert, DataCache.GetProcesses()["putty.exe"].GetKind());
        ProcessRecord putty = ProcessRecord.Parse(DataCache.GetProcesses()["putty.exe"].ToString());
        putty.SetKind(ProcessRecord.RecordKind.Right);
        DataCache.SaveProcesses(new[] { record, putty });
        Assert.Equal(ProcessRecord.RecordKind.Paste, DataCache.GetProcesses()["notepad.exe"].GetKind());
        Assert.Equal(ProcessRecord.RecordKind.Right, DataCache.GetProcesses()["putty.exe"].GetKind());
        Assert.Equal(ProcessRecord.RecordKind.ShiftInsert, LookupTables.GetProcessesByName()["putty.exe"].GetKind());
        Assert.True(DataCache.GetProcesses()["mstsc.exe"].GetFlagged());
    }

    [Fact]
    public void MalformedLineInADataFileFailsTheLoad()
    {
        string path = Path.Combine(AppEnvironment.GetDataDirectory(), "datatests-malformed.txt");
        File.WriteAllText(path, "00E0;00C0;7;a with grave\n00E1;00C1\n");
        try
        {
            // the loader lets the Parse error through; LoadingForm catches it and shows its error
            Assert.Throws<IndexOutOfRangeException>(() => LookupTables.ReadTable(Path.GetFileName(path), CodeRange.Parse));
            File.WriteAllText(path, "xyz;00C0;7;bad hex\n");
            Assert.Throws<FormatException>(() => LookupTables.ReadTable(Path.GetFileName(path), CodeRange.Parse));
        }
        finally
        {
            File.Delete(path);
        }
    }
}
