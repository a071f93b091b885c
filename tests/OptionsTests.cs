using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using KeyFlag = KeyUtils.KeyFlag;

// Options, the module editor and their save paths through DataCache.
public class OptionsTests
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    private static T Field<T>(object owner, string name) { return (T)owner.GetType().GetField(name, Private).GetValue(owner); }
    private static object Call(object owner, string name, params object[] args) { return owner.GetType().GetMethod(name, Private).Invoke(owner, args); }

    // Runs the action; each dialog of the named type it opens is handed to answer.
    private static void WhileOpen(string type, Action<Form> answer, Action action)
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == type && f.Visible).ToList()) answer(dialog);
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
    }

    // Runs the action, closing each message box it shows; returns their texts.
    private static List<string> Messages(Action action)
    {
        List<string> texts = new List<string>();
        WhileOpen("MessageBoxForm", box => { texts.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box)); box.Close(); }, action);
        return texts;
    }

    private static OptionsForm OpenOptions()
    {
        OptionsForm form = new OptionsForm();
        form.Show();
        Application.DoEvents();
        foreach (ListViewItem item in Field<ListView>(form, "keyList").Items) if ((KeyFlag)item.Tag == KeyFlag.A_ACCENTS) item.Checked = true;
        return form;
    }

    private static bool Save(OptionsForm form) { return (bool)Call(form, "SaveSettings"); }

    private static ProfileEditorForm OpenEditor()
    {
        ProfileEditorForm editor = new ProfileEditorForm();
        editor.Show();
        Application.DoEvents();
        return editor;
    }

    [Fact]
    public void GeneralTabSavesKeyGroupsAndCheckBoxes()
    {
        bool beep;
        KeyFlag[] before = ViewSettings.GetKeyGroups();
        try
        {
            using (OptionsForm form = OpenOptions())
            {
                foreach (ListViewItem item in Field<ListView>(form, "keyList").Items)
                    item.Checked = (KeyFlag)item.Tag == KeyFlag.CURRENCY || (KeyFlag)item.Tag == KeyFlag.E_ACCENTS;
                CheckBox box = Field<CheckBox>(form, "beepCheckBox");
                beep = box.Checked = !box.Checked;
                Assert.True(Save(form));
            }
            Assert.Equal("3: 9", RegistryHelper.ReadStringValue(string.Empty, "ExclusionCharIdArray"));
            Assert.Equal(beep, RegistryHelper.ReadBoolValue(string.Empty, "Beep", !beep));

            using (OptionsForm form = new OptionsForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(new[] { KeyFlag.CURRENCY, KeyFlag.E_ACCENTS }, Field<ListView>(form, "keyList").CheckedItems.Cast<ListViewItem>().Select(i => (KeyFlag)i.Tag).ToArray());
                Assert.Equal(beep, Field<CheckBox>(form, "beepCheckBox").Checked);
            }
        }
        finally
        {
            ViewSettings.SaveKeyGroups(before);
            DataCache.Reload();
        }
    }

    [Fact]
    public void EmptyKeyGroupSelectionShowsMessageAndSavesNothing()
    {
        string before = RegistryHelper.ReadStringValue(string.Empty, "ExclusionCharIdArray");
        bool showNumbers = ViewSettings.GetShowNumbers();
        using (OptionsForm form = OpenOptions())
        {
            foreach (ListViewItem item in Field<ListView>(form, "keyList").Items) item.Checked = false;
            Field<CheckBox>(form, "showNumbersCheckBox").Checked = !showNumbers;
            bool saved = true;
            List<string> shown = Messages(() => saved = Save(form));
            Assert.False(saved);
            Assert.Equal(new[] { ResourceStrings.GetString(-1392399347) }, shown);
        }
        Assert.Equal(before, RegistryHelper.ReadStringValue(string.Empty, "ExclusionCharIdArray"));
        Assert.Equal(showNumbers, RegistryHelper.ReadBoolValue(string.Empty, "SaveLogging", true));
    }

    [Fact]
    public void ModulesTabSavesOrderAndCheckState()
    {
        string[] order;
        bool[] enabled;
        try
        {
            using (OptionsForm form = OpenOptions())
            {
                ListView modules = Field<ListView>(form, "moduleList");
                Assert.Equal(DataCache.GetModuleList().GetEntries().Select(e => e.GetName()).Where(DataCache.GetCatalogs().ContainsKey), modules.Items.Cast<ListViewItem>().Select(i => (string)i.Tag));
                Assert.True(modules.Items.Count >= 2);

                modules.Items[1].Selected = true;
                Call(form, "MoveUpButtonClick", null, EventArgs.Empty);
                modules.Items[0].Checked = true;
                modules.Items[1].Checked = !modules.Items[1].Checked;

                order = modules.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).ToArray();
                enabled = modules.Items.Cast<ListViewItem>().Select(i => i.Checked).ToArray();
                Assert.True(Save(form));
            }
            DataCache.Reload();
            Assert.Equal(order, DataCache.GetModuleList().GetEntries().Select(e => e.GetName()));
            Assert.Equal(enabled, DataCache.GetModuleList().GetEntries().Select(e => e.GetEnabled()));
        }
        finally
        {
            DataCache.ClearModules();
        }
    }

    [Fact]
    public void ProcessesTabKeepsInsertModes()
    {
        string name = NativeMethods.GetForegroundProcessName();
        try
        {
            using (OptionsForm form = OpenOptions())
            {
                DataGridViewRow row = Row(form, name);
                Assert.Equal(NativeMethods.GetForegroundWindowTitle(), row.Cells[1].Value);
                row.Cells[2].Value = Field<DataGridViewComboBoxColumn>(form, "kindColumn").Items[2];
                Field<ComboBox>(form, "defaultModeComboBox").SelectedIndex = 2;
                Assert.True(Save(form));
            }
            Assert.Equal(ProcessRecord.RecordKind.Paste, DataCache.GetProcesses()[name].GetKind());
            Assert.Equal(3, RegistryHelper.ReadIntValue(string.Empty, "Alignment", 0));
            Assert.Contains(name, File.ReadAllText(AppEnvironment.GetProcessIconsPath()));

            using (OptionsForm form = OpenOptions())
            {
                Assert.Equal(Field<DataGridViewComboBoxColumn>(form, "kindColumn").Items[2], Row(form, name).Cells[2].Value);
                Row(form, "putty.exe").Cells[2].Value = Field<DataGridViewComboBoxColumn>(form, "kindColumn").Items[0]; // shipped: 3
                Field<ComboBox>(form, "defaultModeComboBox").SelectedIndex = 0;
                Assert.True(Save(form));
            }
            Assert.Equal(ProcessRecord.RecordKind.Default, DataCache.GetProcesses()["putty.exe"].GetKind());
        }
        finally
        {
            DataCache.SaveProcesses(new ProcessRecord[0]);
        }
    }

    private static DataGridViewRow Row(OptionsForm form, string name)
    {
        return Field<DataGridView>(form, "processGrid").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Tag == name);
    }

    [Fact]
    public void PresetPickedFromMoreSwitchesItsModuleOn()
    {
        try
        {
            using (OptionsForm form = OpenOptions())
            {
                ListView modules = Field<ListView>(form, "moduleList");
                Assert.False(modules.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "White").Checked);
                WhileOpen("PresetPickerForm", picker => Field<RadioButton>(picker, "rd_Blanco").Checked = true, () => Call(form, "MoreModulesButtonClick", null, EventArgs.Empty));
                Assert.True(modules.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "White").Checked);
            }
            Assert.True(DataCache.GetModuleList().GetEntries().Single(e => e.GetName() == "White").GetEnabled());
        }
        finally
        {
            DataCache.ClearModules();
        }
    }

    [Fact]
    public void AdvancedTabSavesCheckBox()
    {
        bool includePrerelease;
        using (OptionsForm form = OpenOptions())
        {
            CheckBox box = Field<CheckBox>(form, "includePrereleaseCheckBox");
            includePrerelease = box.Checked = !box.Checked;
            Assert.True(Save(form));
        }
        Assert.Equal(includePrerelease, RegistryHelper.ReadBoolValue(string.Empty, "IncludePrereleaseBuilds", !includePrerelease));
        using (OptionsForm form = OpenOptions())
            Assert.Equal(includePrerelease, Field<CheckBox>(form, "includePrereleaseCheckBox").Checked);
    }

    private static void Add(ProfileEditorForm editor, PageListView available, int index)
    {
        available.SelectedItems.Clear();
        available.Items[index].Selected = true;
        Call(editor, "dodajDoNakładki", null, EventArgs.Empty);
    }

    [Fact]
    public void ModuleEditorAddsMovesRemovesAndSaves()
    {
        const string name = "Options test module";
        CodeRange[] ranges;
        try
        {
            using (ProfileEditorForm editor = OpenEditor())
            {
                ListView keys = Field<ListView>(editor, "listView_wszystkie");
                PageListView available = Field<PageListView>(editor, "AvailableList");
                PageListView assigned = Field<PageListView>(editor, "AssignedList");

                keys.SelectedItems.Clear();
                keys.Items.Cast<ListViewItem>().First(i => ((Glyph)i.Tag).GetSymbol() == 'q').Selected = true;
                ranges = available.Items.Cast<ListViewItem>().Take(3).Select(i => (CodeRange)i.Tag).ToArray();
                foreach (int index in new[] { 0, 1 }) Add(editor, available, index);
                Call(editor, "przesuń", Field<Button>(editor, "button_Góra"), EventArgs.Empty); // second to the top
                assigned.SelectedItems.Clear();
                assigned.Items[1].Selected = true;
                Call(editor, "usuń", null, EventArgs.Empty); // the first goes
                Add(editor, available, 2);
                Assert.Equal(new[] { ranges[1], ranges[2] }, assigned.Items.Cast<ListViewItem>().Select(i => (CodeRange)i.Tag));

                Field<TextBox>(editor, "textBox_nazwa").Text = name;
                Assert.True((bool)Call(editor, "Zatwierdź"));
                Assert.Equal(name, editor.CurrentProfile.GetName());
            }
            Assert.Equal(new[] { ranges[1].RangeStart(), ranges[2].RangeStart() }, DataCache.GetCatalogs()[name].GetGlyphs()['q'].Select(r => r.RangeStart()));
            using (OptionsForm form = OpenOptions())
                Assert.True(Field<ListView>(form, "moduleList").Items.Cast<ListViewItem>().Single(i => (string)i.Tag == name).Checked);
        }
        finally
        {
            DataCache.DeleteCatalog(name, false);
            DataCache.ClearModules();
        }
    }

    [Fact]
    public void ModuleEditorTilesHaveTheImageListTheyAreDrawnFrom()
    {
        using (ProfileEditorForm editor = OpenEditor())
        {
            PageListView available = Field<PageListView>(editor, "AvailableList");
            Assert.Equal(View.Tile, available.View);
            Assert.NotNull(available.Items[0].ImageList); // PageListView.OnDrawItem draws the glyph only then
        }
    }

    [Fact]
    public void ModuleEditorRefusesEmptyOrTakenName()
    {
        int before = DataCache.GetCatalogs().Count;
        string taken = DataCache.GetCatalogs().Keys.First();
        using (ProfileEditorForm editor = OpenEditor())
        {
            foreach (string name in new[] { " ", taken })
            {
                Field<TextBox>(editor, "textBox_nazwa").Text = name;
                bool saved = true;
                Assert.Single(Messages(() => saved = (bool)Call(editor, "Zatwierdź")));
                Assert.False(saved);
                Assert.Equal(string.Empty, editor.CurrentProfile.GetName());
            }
        }
        Assert.Equal(before, DataCache.GetCatalogs().Count);
    }
}
