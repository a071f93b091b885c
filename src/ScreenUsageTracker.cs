internal sealed partial class ScreenUsageTracker
{
    /// <summary>
    /// Each Tutorial_ member sits exactly 5 above its plain counterpart (Normal = 4,
    /// Tutorial_Normal = 9). RecordScreen depends on that offset and on ScreenKind sharing the
    /// values 1 to 5.
    /// </summary>
    public enum ScreenWithTutorialEnum
    {
        AllCharactersManual = 1,
        AllCharactersNoCharacters,
        AllCharactersSomethingElse,
        Normal,
        AutoInsert,
        Tutorial_AllCharactersManual,
        Tutorial_AllCharactersNoCharacters,
        Tutorial_AllCharactersSomethingElse,
        Tutorial_Normal,
        Tutorial_AutoInsert
    }

    /// <summary>
    /// Guards counts and also the whole rebuild-and-save in RecordScreen and ResetCounts, so two
    /// writers cannot interleave their file contents.
    /// </summary>
    private static readonly object countsLock = new object();
    private static System.Collections.Generic.Dictionary<ScreenWithTutorialEnum, int> counts;

    /// <summary>
    /// Serializes only the raw file read and write.
    /// </summary>
    private static readonly object fileLock = new object();

    private static void LoadCounts()
    {
        try
        {
            lock (countsLock)
            {
                // Another thread may have loaded between the caller's null check and taking the
                // lock. Returning here keeps it to a single load.
                if (counts != null) return;
                counts = new System.Collections.Generic.Dictionary<ScreenWithTutorialEnum, int>();
                // counts is assigned before this loop. An unknown name, a duplicate name or a
                // non-numeric count throws into the catch, and the entries read up to then remain.
                foreach (System.Xml.XmlNode xmlNode in LoadDocument().SelectNodes(ResourceStrings.GetString(-1392408094)))
                {
                    counts.Add((ScreenWithTutorialEnum)System.Enum.Parse(typeof(ScreenWithTutorialEnum),
                        xmlNode.Attributes[ResourceStrings.GetString(-1392408075)].Value),
                        int.Parse(xmlNode.Attributes[ResourceStrings.GetString(-1392408126)].Value));
                }
            }
        }
        catch (System.Exception ex)
        {
            ErrorLog.Log(ex);
        }
    }
    public static System.Collections.Generic.IDictionary<ScreenWithTutorialEnum, int> GetCounts()
    {
        if (counts == null)
        {
            LoadCounts();
        }
        return new ReadOnlyDictionary<ScreenWithTutorialEnum, int>(counts);
    }
    private static System.Xml.XmlDocument LoadDocument()
    {
        var xmlDocument = new System.Xml.XmlDocument();
        try
        {
            var path = System.IO.Path.Combine(AppEnvironment.GetUserDataDirectory(), ResourceStrings.GetString(-1392408114));
            if (System.IO.File.Exists(path))
            {
                try
                {
                    var xml = string.Empty;
                    lock (fileLock)
                    {
                        // The file holds Base64 of UTF-8 XML. Trimming drops surrounding
                        // whitespace, such as a trailing newline, before decoding.
                        xml = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(
                            System.IO.File.ReadAllText(path, System.Text.Encoding.UTF8).Trim()));
                    }
                    if (!string.IsNullOrEmpty(xml))
                    {
                        xmlDocument.LoadXml(xml);
                    }
                }
                catch (System.Exception ex)
                {
                    // An undecodable or malformed file gives an empty document, so counts start
                    // from zero instead of failing.
                    xmlDocument = new System.Xml.XmlDocument();
                    ErrorLog.Log(ex);
                }
            }
        }
        catch
        {
            xmlDocument = new System.Xml.XmlDocument();
        }
        // Ensures the root element exists, so callers can select it and call RemoveAll without a
        // null check.
        if (xmlDocument.SelectSingleNode(ResourceStrings.GetString(-1392408100)) == null)
        {
            xmlDocument.AppendChild(xmlDocument.CreateElement(ResourceStrings.GetString(-1392408100)));
        }
        return xmlDocument;
    }
    private static void SaveDocument(System.Xml.XmlDocument document)
    {
        try
        {
            var path = System.IO.Path.Combine(AppEnvironment.GetUserDataDirectory(), ResourceStrings.GetString(-1392408114));
            lock (fileLock)
            {
                System.IO.File.WriteAllText(path, System.Convert.ToBase64String(
                    System.Text.Encoding.UTF8.GetBytes(document.OuterXml)), System.Text.Encoding.UTF8);
            }
        }
        catch (System.Exception ex)
        {
            ErrorLog.Log(ex);
        }
    }
    public static void RecordScreen(ScreenKind screen)
    {
        if (counts == null)
        {
            LoadCounts();
        }
        ScreenWithTutorialEnum key;
        if (!AppEnvironment.Current().IsTutorialOpen())
        {
            key = (ScreenWithTutorialEnum)screen;
        }
        else
        {
            // While the tutorial is open, Normal (4) is counted as Tutorial_Normal (9).
            key = (ScreenWithTutorialEnum)((int)screen + 5);
        }
        try
        {
            lock (countsLock)
            {
                if (!counts.ContainsKey(key))
                {
                    counts.Add(key, 1);
                }
                else
                {
                    counts[key] = counts[key] + 1;
                }
                // The root is emptied and rebuilt from counts, so the saved file mirrors the
                // in-memory totals.
                var xmlDocument = LoadDocument();
                var xmlNode = xmlDocument.SelectSingleNode(ResourceStrings.GetString(-1392408100));
                xmlNode.RemoveAll();
                foreach (var screenKey in counts.Keys)
                {
                    var screenNode = xmlDocument.CreateElement(ResourceStrings.GetString(-1392408018));
                    var xmlAttribute = xmlDocument.CreateAttribute(ResourceStrings.GetString(-1392408075));
                    // Stored by enum name, which LoadCounts reads back with Enum.Parse.
                    xmlAttribute.Value = System.Enum.GetName(typeof(ScreenWithTutorialEnum), screenKey);
                    screenNode.Attributes.Append(xmlAttribute);
                    xmlAttribute = xmlDocument.CreateAttribute(ResourceStrings.GetString(-1392408126));
                    xmlAttribute.Value = counts[screenKey].ToString();
                    screenNode.Attributes.Append(xmlAttribute);
                    xmlNode.AppendChild(screenNode);
                }
                SaveDocument(xmlDocument);
            }
        }
        catch (System.Exception ex)
        {
            ErrorLog.Log(ex);
        }
    }
    public static void ResetCounts()
    {
        if (counts == null)
        {
            LoadCounts();
        }
        try
        {
            lock (countsLock)
            {
                var xmlDocument = LoadDocument();
                // Save failures are logged inside SaveDocument and not rethrown, so the in-memory
                // reset below still happens.
                xmlDocument.SelectSingleNode(ResourceStrings.GetString(-1392408100)).RemoveAll();
                SaveDocument(xmlDocument);
                counts = new System.Collections.Generic.Dictionary<ScreenWithTutorialEnum, int>();
            }
        }
        catch (System.Exception ex)
        {
            ErrorLog.Log(ex);
        }
    }
}
