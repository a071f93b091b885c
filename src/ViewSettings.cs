/*
 * Keeps the program's user settings in the registry through RegistryHelper and caches each one in
 * a static field, so the registry is read at most once per setting until a setter runs. Each
 * getter loads its value on first call, using a built-in default when nothing is stored. Each
 * setter writes to the registry first and then updates the cache. A few values are encoded on the
 * way in and out: key groups as a joined list of integers, list styles and selection modes as enum
 * names, and extra characters as text that may hold numeric character tokens. Two methods work on
 * the Windows Run keys directly instead of RegistryHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

internal sealed class ViewSettings
{
    #region Fields

    /// <summary>
    /// A null in this field and the nullable fields below means "not loaded yet". The getters test
    /// for null, so a stored value is fetched from the registry only on first use.
    /// </summary>
    private static KeyUtils.KeyFlag[] _exclCharIds = null;
    private static bool? _alwaysShow = null;
    private static bool? _beep = null;
    private static bool? _mute = null;
    private static bool? _saveLogging = null;
    private static bool? _updateChecking = null;
    private static bool? _prerelease = null;
    private static bool? _startWithWindows = null;
    private static bool? _alignLeft = null;
    /// <summary>
    /// Default is the "not loaded" marker here instead of null. GetDefaultInsertMode reloads while
    /// the field still holds Default.
    /// </summary>
    private static ProcessRecord.RecordKind _alignment = ProcessRecord.RecordKind.Default;
    private static ViewSettings.ListStyle? _listStyle = null;
    private static ViewSettings.ListStyle? _listStyleNoFilter = null;
    private static ViewSettings.AllCharactersSelectedTypes? _selType = null;
    private static string _selLanguage = null;
    private static string _selCharacterType = null;
    private static char[] _multiCharValues = null;
    private static string _additionalCharacters = null;
    private static bool? _proofingTools = null;
    private static bool? _welcomeScreen = null;

    #endregion Fields

    #region Methods

    #region Various Functions

    /// <summary>
    /// A null array stores an empty string. The next GetKeyGroups call after a restart reads that
    /// back as every flag except None.
    /// </summary>
    public static void SaveKeyGroups(KeyUtils.KeyFlag[] value)
    {
        if (value == null) RegistryHelper.WriteStringValue(string.Empty, "ExclusionCharIdArray", string.Empty);
        else
        {
            List<string> logValue = new List<string>();
            // Flags are stored as their integer values, so [2, 5] becomes the text "2: 5".
            // GetKeyGroups splits on the same ": " separator.
            foreach (KeyUtils.KeyFlag c in value) logValue.Add(((int)c).ToString());
            RegistryHelper.WriteStringValue(string.Empty, "ExclusionCharIdArray", string.Join(": ", logValue.ToArray()));
        }
        // The cache is updated only after the registry write, so a failed write leaves the old
        // cached array in place.
        _exclCharIds = value;
    }

    public static KeyUtils.KeyFlag[] GetKeyGroups()
    {
        if (_exclCharIds == null)
        {
            string stored = RegistryHelper.ReadStringValue(string.Empty, "ExclusionCharIdArray");
            // An empty stored string is treated as "never saved" and gives every KeyFlag except
            // None.
            if (stored == string.Empty) _exclCharIds = ((KeyUtils.KeyFlag[])Enum.GetValues(typeof(KeyUtils.KeyFlag))).Where(f => f != KeyUtils.KeyFlag.None).ToArray();
            else _exclCharIds = stored.Split(new string[] { ": " }, StringSplitOptions.None).Select(s => (KeyUtils.KeyFlag)int.Parse(s)).ToArray();
        }
        return _exclCharIds;
    }

    #endregion Various Functions

    #region Settings

    //	---------------------------	Miscellaneous	--------------------------

    public static bool GetStartWithWindows()
    {
        // Reads the "AlwaysShow" registry value, defaulting to true, even though the method is
        // named for starting with Windows. SetStartWithWindows writes the same value.
        if (_alwaysShow == null) _alwaysShow = RegistryHelper.ReadBoolValue(string.Empty, "AlwaysShow", true);
        return _alwaysShow.Value;
    }

    public static void SetStartWithWindows(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "AlwaysShow", value);
        _alwaysShow = value;
    }

    public static bool GetBeep()
    {
        if (_beep == null) _beep = RegistryHelper.ReadBoolValue(string.Empty, "Beep", true);
        return _beep.Value;
    }

    public static void SetBeep(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "Beep", value);
        _beep = value;
    }

    public static bool GetMute()
    {
        if (_mute == null) _mute = RegistryHelper.ReadBoolValue(string.Empty, "Mute", true);
        return _mute.Value;
    }

    public static void SetMute(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "Mute", value);
        _mute = value;
    }

    public static bool GetShowNumbers()
    {
        // Reads and writes the "SaveLogging" value through the _saveLogging field.
        if (_saveLogging == null) _saveLogging = RegistryHelper.ReadBoolValue(string.Empty, "SaveLogging", true);
        return _saveLogging.Value;
    }

    public static void SetShowNumbers(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "SaveLogging", value);
        _saveLogging = value;
    }

    public static bool GetCheckForUpdates()
    {
        if (_updateChecking == null) _updateChecking = RegistryHelper.ReadBoolValue(string.Empty, "UpdateChecking", true);
        return _updateChecking.Value;
    }

    public static void SetCheckForUpdates(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "UpdateChecking", value);
        _updateChecking = value;
    }

    public static bool GetIncludePrerelease()
    {
        // Unlike the other flags, this one defaults to false when nothing is stored.
        if (_prerelease == null) _prerelease = RegistryHelper.ReadBoolValue(string.Empty, "IncludePrereleaseBuilds", false);
        return _prerelease.Value;
    }

    public static void SetIncludePrerelease(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "IncludePrereleaseBuilds", value);
        _prerelease = value;
    }

    public static bool GetShowHints()
    {
        // Reads and writes the "StartWithWindows" value, defaulting to true.
        if (_startWithWindows == null) _startWithWindows = RegistryHelper.ReadBoolValue(string.Empty, "StartWithWindows", true);
        return _startWithWindows.Value;
    }

    public static void SetShowHints(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "StartWithWindows", value);
        _startWithWindows = value;
    }

    public static bool GetAlignHintsLeft()
    {
        if (_alignLeft == null) _alignLeft = RegistryHelper.ReadBoolValue(string.Empty, "AlignLeft", true);
        return _alignLeft.Value;
    }

    public static void SetAlignHintsLeft(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "AlignLeft", value);
        _alignLeft = value;
    }

    public static ProcessRecord.RecordKind GetDefaultInsertMode()
    {
        if (_alignment == ProcessRecord.RecordKind.Default)
        {
            // The stored integer is range-checked before the cast. Anything at or below zero, or
            // above ShiftInsert's value, falls back to Right. So a stored 0, for example, yields
            // Right.
            int storedValue = RegistryHelper.ReadIntValue(string.Empty, "Alignment", (int)ProcessRecord.RecordKind.Right);
            if (storedValue <= 0 || storedValue > (int)ProcessRecord.RecordKind.ShiftInsert) _alignment = ProcessRecord.RecordKind.Right;
            else _alignment = (ProcessRecord.RecordKind)storedValue;
        }
        return _alignment;
    }

    public static void SetDefaultInsertMode(ProcessRecord.RecordKind value)
    {
        // Default is never written. It is replaced by Right in both the registry and the cache, so
        // the cache does not go back to the "not loaded" marker.
        if (value == ProcessRecord.RecordKind.Default)
        {
            RegistryHelper.WriteDwordValue(string.Empty, "Alignment", (int)ProcessRecord.RecordKind.Right);
            _alignment = ProcessRecord.RecordKind.Right;
            return;
        }
        RegistryHelper.WriteDwordValue(string.Empty, "Alignment", (int)value);
        _alignment = value;
    }

    public static ListStyle GetListStyle()
    {
        // Only the exact text "List" maps to List. Any other stored text, including an unknown
        // name, gives Tiles.
        if (_listStyle == null) _listStyle = RegistryHelper.ReadStringValue(string.Empty, "ListStyle1", "List") == "List" ? ListStyle.List : ListStyle.Tiles;
        return _listStyle.Value;
    }

    public static void SetListStyle(ListStyle value)
    {
        // Stores the enum name ("Tiles" or "List"), not its number, which matches the string test
        // in GetListStyle.
        RegistryHelper.WriteStringValue(string.Empty, "ListStyle1", Enum.GetName(typeof(ListStyle), value));
        _listStyle = value;
    }

    public static ListStyle GetUnfilteredListStyle()
    {
        if (_listStyleNoFilter == null) _listStyleNoFilter = RegistryHelper.ReadStringValue(string.Empty, "ListStyleNoFilter", "List") == "List" ? ListStyle.List : ListStyle.Tiles;
        return _listStyleNoFilter.Value;
    }

    public static void SetUnfilteredListStyle(ListStyle value)
    {
        RegistryHelper.WriteStringValue(string.Empty, "ListStyleNoFilter", Enum.GetName(typeof(ListStyle), value));
        _listStyleNoFilter = value;
    }

    public static AllCharactersSelectedTypes GetCharacterSelectionMode()
    {
        // Only the exact text "CharacterTypes" selects CharacterTypes. Anything else, including
        // nothing stored, gives Languages.
        if (_selType == null) _selType = RegistryHelper.ReadStringValue(string.Empty, "SelType", "Languages") == "CharacterTypes" ? AllCharactersSelectedTypes.CharacterTypes : AllCharactersSelectedTypes.Languages;
        return _selType.Value;
    }

    public static void SetCharacterSelectionMode(AllCharactersSelectedTypes value)
    {
        RegistryHelper.WriteStringValue(string.Empty, "SelType", Enum.GetName(typeof(AllCharactersSelectedTypes), value));
        _selType = value;
    }

    public static string GetSelectedLanguage()
    {
        if (_selLanguage == null) _selLanguage = RegistryHelper.ReadStringValue(string.Empty, "SelLanguage", string.Empty);
        return _selLanguage;
    }

    public static void SetSelectedLanguage(string value)
    {
        // Null is stored as an empty string, so the cache never holds null after a set. Because of
        // that, a later get does not go back to the registry.
        if (value == null) { value = string.Empty; }
        RegistryHelper.WriteStringValue(string.Empty, "SelLanguage", value);
        _selLanguage = value;
    }

    public static string GetSelectedCharacterType()
    {
        if (_selCharacterType == null) _selCharacterType = RegistryHelper.ReadStringValue(string.Empty, "SelCharacterType", string.Empty);
        return _selCharacterType;
    }

    public static void SetSelectedCharacterType(string value)
    {
        if (value == null) { value = string.Empty; }
        RegistryHelper.WriteStringValue(string.Empty, "SelCharacterType", value);
        _selCharacterType = value;
    }

    public static char[] GetAdditionalCharacters()
    {
        // The parsed array is cached separately from the raw text. SetAdditionalCharactersText
        // clears it so the text is parsed again on the next call.
        if (_multiCharValues == null)
        {
            List<char> chars = new List<char>();
            string inputString = GetAdditionalCharactersText();
            // Matches tokens of the form <[char:N]>, where N is a decimal character code.
            string pattern = "<\\[char:(\\d+)\\]>";
            // Token characters are added first, in order of appearance. A very long digit run
            // makes int.Parse throw.
            foreach (Match match in Regex.Matches(inputString, pattern)) chars.Add((char)int.Parse(match.Groups[1].Value));
            // The text left after removing the tokens is added after them. So "a<[char:769]>b"
            // gives the character with code 769, then 'a', then 'b'.
            chars.AddRange(Regex.Replace(inputString, pattern, string.Empty).ToCharArray());
            _multiCharValues = chars.ToArray();
        }
        return _multiCharValues;
    }

    public static string GetAdditionalCharactersText()
    {
        if (_additionalCharacters == null) _additionalCharacters = RegistryHelper.ReadStringValue(string.Empty, "AdditionalCharacters", string.Empty);
        return _additionalCharacters;
    }

    public static void SetAdditionalCharactersText(string value)
    {
        if (value == null) { value = string.Empty; }
        RegistryHelper.WriteStringValue(string.Empty, "AdditionalCharacters", value);
        _additionalCharacters = value;
        // Clears the parsed array so GetAdditionalCharacters reparses the new text instead of
        // returning the old characters.
        _multiCharValues = null;
    }

    public static bool IsRegisteredForStartup()
    {
        // The machine-wide Run key is checked first, then the current user's. A match in either
        // one counts as registered.
        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
        string currentSettingValue = (string)key.GetValue("TypeAccents", string.Empty);
        key.Close();
        // A match means the value equals the quoted full path of TypeAccents.exe in the assembly's
        // directory, compared without regard to case. For example, a stored path that differs only
        // in letter case still matches.
        if (currentSettingValue.Equals("\"" + System.IO.Path.Combine(AppEnvironment.AssemblyDirectory(), "TypeAccents.exe") + "\"", StringComparison.InvariantCultureIgnoreCase)) return true;
        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
        currentSettingValue = (string)key.GetValue("TypeAccents", string.Empty);
        key.Close();
        if (currentSettingValue.Equals("\"" + System.IO.Path.Combine(AppEnvironment.AssemblyDirectory(), "TypeAccents.exe") + "\"", StringComparison.InvariantCultureIgnoreCase)) return true;
        return false;
    }

    /// <summary>
    /// Only the current user's Run entry is ever added or deleted. The machine-wide key is only
    /// read.
    /// </summary>
    public static void UpdateStartupRegistration()
    {
        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
        string currentSettingValue = (string)key.GetValue("TypeAccents", string.Empty);
        key.Close();
        // When the machine-wide entry already points at this executable, the current user's entry
        // is removed so only one Run entry remains. Passing false to DeleteValue means a missing
        // value does not throw.
        if (currentSettingValue.Equals("\"" + System.IO.Path.Combine(AppEnvironment.AssemblyDirectory(), "TypeAccents.exe") + "\"", StringComparison.InvariantCultureIgnoreCase))
        {
            key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            key.DeleteValue("TypeAccents", false);
            key.Close();
        }
        else
        {
            // CreateSubKey opens the current user's Run key, creating it if absent, so the write
            // below has a key to use.
            key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            currentSettingValue = (string)key.GetValue("TypeAccents", string.Empty);
            // The value is written only when it differs from the quoted executable path. Calling
            // this again with nothing changed leaves the registry untouched.
            if (!currentSettingValue.Equals("\"" + System.IO.Path.Combine(AppEnvironment.AssemblyDirectory(), "TypeAccents.exe") + "\"", StringComparison.InvariantCultureIgnoreCase)) key.SetValue("TypeAccents", "\"" + System.IO.Path.Combine(AppEnvironment.AssemblyDirectory(), "TypeAccents.exe") + "\"");
            key.Close();
        }
    }

    public static bool GetUseKeyboardLanguage()
    {
        // Reads and writes the "ProofingTools" value, defaulting to true.
        if (_proofingTools == null) _proofingTools = RegistryHelper.ReadBoolValue(string.Empty, "ProofingTools", true);
        return _proofingTools.Value;
    }

    public static void SetUseKeyboardLanguage(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "ProofingTools", value);
        _proofingTools = value;
    }

    public static bool GetShowWelcome()
    {
        if (_welcomeScreen == null) _welcomeScreen = RegistryHelper.ReadBoolValue(string.Empty, "WelcomeScreen", true);
        return _welcomeScreen.Value;
    }

    public static void SetShowWelcome(bool value)
    {
        RegistryHelper.WriteBoolValue(string.Empty, "WelcomeScreen", value);
        _welcomeScreen = value;
    }
    #endregion Settings

    #region Setting enumerations
    /// <summary>
    /// Both enums are stored in the registry by name, not by number. Renaming a member would change
    /// how previously saved values are read back.
    /// </summary>
    public enum ListStyle : int { Tiles, List }
    public enum AllCharactersSelectedTypes : int { Languages, CharacterTypes }
    #endregion Setting enumerations
    #endregion Methods
}
