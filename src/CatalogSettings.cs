using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class CatalogSettings
{
    private CatalogEntry[] entries = new CatalogEntry[0];

    public CatalogEntry[] GetEntries() { return entries; }
    public void SetEntries(CatalogEntry[] value) { entries = value; }

    // One module a line, in list order: "name;1" (switched on) or "name;0" (switched off).
    public static CatalogSettings Parse(string text)
    {
        List<CatalogEntry> list = new List<CatalogEntry>();
        foreach (string line in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int at = line.LastIndexOf(';');
            CatalogEntry entry = new CatalogEntry();
            entry.SetName(line.Substring(0, at));
            entry.SetEnabled(line.Substring(at + 1).Trim() == "1");
            list.Add(entry);
        }
        CatalogSettings settings = new CatalogSettings();
        settings.SetEntries(list.ToArray());
        return settings;
    }

    public override string ToString()
    {
        return string.Join("\r\n", GetEntries().Select(e => e.GetName() + ";" + (e.GetEnabled() ? "1" : "0")).ToArray());
    }

    public sealed class CatalogEntry
    {
        private string name = string.Empty;
        private bool enabled;

        public string GetName() { return name; }
        public void SetName(string value) { name = value; }

        // A module is known by its name (PresetPickerForm compares it with its button texts).
        public string GetKey() { return name; }

        public bool GetEnabled() { return enabled; }
        public void SetEnabled(bool value) { enabled = value; }
    }
}
