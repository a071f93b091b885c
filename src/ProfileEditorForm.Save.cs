using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class ProfileEditorForm
{
    private bool Zatwierdź()
    {
        string name = textBox_nazwa.Text.Trim();
        bool isNew = textBox_nazwa.Enabled;

        if (name == string.Empty)
        {
            MessageBox.Show(this, "Please enter a name for the module.", ResourceStrings.GetString(-1392408520), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            textBox_nazwa.Focus();
            return false;
        }

        if (isNew && DataCache.GetCatalogs().Keys.Any(k => k.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
        {
            MessageBox.Show(this, "A module named \"" + name + "\" already exists. Please choose another name.", ResourceStrings.GetString(-1392408520), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            textBox_nazwa.Focus();
            return false;
        }

        CurrentProfile.SetName(name);
        DataCache.SaveCatalog(CurrentProfile);

        if (isNew)
        {
            List<CatalogSettings.CatalogEntry> entries = new List<CatalogSettings.CatalogEntry>(DataCache.GetModuleList().GetEntries());
            CatalogSettings.CatalogEntry entry = new CatalogSettings.CatalogEntry();

            entry.SetName(name);
            entry.SetEnabled(true);
            entries.Add(entry);

            CatalogSettings catalog = new CatalogSettings();
            catalog.SetEntries(entries.ToArray());
            DataCache.SaveModules(catalog);

            textBox_nazwa.Enabled = false;
        }

        button_Zatwierdź.Enabled = false;
        return true;
    }
}
