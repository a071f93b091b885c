using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal sealed partial class OptionsForm
{
    private void LoadModuleList()
    {
        moduleList.Items.Clear();

        foreach (CatalogSettings.CatalogEntry entry in DataCache.GetModuleList().GetEntries())
        {
            if (!DataCache.GetCatalogs().ContainsKey(entry.GetName())) continue;

            ListViewItem item = moduleList.Items.Add(entry.GetName());

            item.Checked = entry.GetEnabled();
            item.Tag = entry.GetName();
        }
    }

    private void RefreshProcessList()
    {
        string name = NativeMethods.GetForegroundProcessName();

        if (string.IsNullOrEmpty(name) || name.Equals(Path.GetFileName(Application.ExecutablePath), StringComparison.InvariantCultureIgnoreCase)) return;
        if (DataCache.GetProcesses().ContainsKey(name) && DataCache.GetProcesses()[name].GetFlagged()) return;

        foreach (DataGridViewRow row in processGrid.Rows)
            if (name.Equals(row.Tag.ToString(), StringComparison.InvariantCultureIgnoreCase)) return;

        if (!processIcons.ContainsKey(name)) processIcons.Add(name, GetForegroundIcon());

        int rowIndex = processGrid.Rows.Add(processIcons[name], NativeMethods.GetForegroundWindowTitle(), kindColumn.Items[0]);
        processGrid.Rows[rowIndex].Tag = name;
    }

    private static Image GetForegroundIcon()
    {
        try
        {
            string path = NativeMethods.GetForegroundProcessPath();
            if (path != string.Empty) return new Bitmap(Icon.ExtractAssociatedIcon(path).ToBitmap(), 16, 16);
        }
        catch
        {
        }

        return new Bitmap(SystemIcons.Application.ToBitmap(), 16, 16);
    }

    private void MoreModulesButtonClick(object sender, EventArgs e)
    {
        using (PresetPickerForm picker = new PresetPickerForm())
        {
            if (picker.ShowDialog(this) == DialogResult.OK) LoadModuleList();
        }
    }
}
