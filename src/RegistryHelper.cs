/*
 * Stores settings under one fixed key path in both the local-machine and the current-user registry
 * hives, and reads them back with the user hive taking precedence. Each public write calls the
 * machine-hive helper first and then the user-hive helper with the same arguments. Each public
 * read first checks whether the user-hive key lists the value name, ignoring case, and reads from
 * there if it does. Otherwise it falls back to the machine hive, which returns the caller's
 * default when nothing is found. Booleans are stored as strings and interpreted through ParseBool,
 * and an empty subKeyName means the fixed key itself.
 */
using System;
using System.Linq;
using Microsoft.Win32;

internal sealed class RegistryHelper
{
    /// <summary>
    /// Creates or opens the fixed key under the machine hive, plus a child key when subKeyName is
    /// not empty, and writes a REG_SZ value. Any failure, such as missing write access to the
    /// machine hive, is swallowed, so the paired user-hive write in WriteStringValue still runs.
    /// </summary>
    private static void WriteMachineString(string subKeyName, string valueName, string value)
    {
        try
        {
            // When subKeyName is empty, the same key object is reused as subkey, so the value
            // lands directly in the fixed key.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ResourceStrings.GetString(-1392403339)))
            using (RegistryKey subkey = (subKeyName == string.Empty ? key : key.CreateSubKey(subKeyName)))
                subkey.SetValue(valueName, value, RegistryValueKind.String);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Follows the same pattern as WriteMachineString but stores the int as REG_DWORD, again
    /// ignoring failures.
    /// </summary>
    private static void WriteMachineDword(string subKeyName, string valueName, int value)
    {
        try
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ResourceStrings.GetString(-1392403339)))
            using (RegistryKey subkey = (subKeyName == string.Empty ? key : key.CreateSubKey(subKeyName)))
                subkey.SetValue(valueName, value, RegistryValueKind.DWord);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Stores the flag as one of two resource strings rather than as a DWORD, so it must be read
    /// back through ReadBoolValue and ParseBool, not ReadIntValue.
    /// </summary>
    private static void WriteMachineBool(string subKeyName, string valueName, bool value)
    {
        try
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ResourceStrings.GetString(-1392403339)))
            using (RegistryKey subkey = (subKeyName == string.Empty ? key : key.CreateSubKey(subKeyName)))
                subkey.SetValue(valueName, (value ? ResourceStrings.GetString(-1392403374) : ResourceStrings.GetString(-1392409878)), RegistryValueKind.String);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Passing false to DeleteValue makes a missing value a no-op. CreateSubKey still creates the
    /// key path if it is absent.
    /// </summary>
    private static void DeleteMachineValue(string subKeyName, string valueName)
    {
        try
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ResourceStrings.GetString(-1392403339)))
            using (RegistryKey subkey = (subKeyName == string.Empty ? key : key.CreateSubKey(subKeyName)))
                subkey.DeleteValue(valueName, false);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Unlike the machine-hive writers, this has no try/catch. An exception here reaches the caller
    /// of the public write method after the machine write has already been attempted.
    /// </summary>
    private static void WriteUserString(string subKeyName, string valueName, string value)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ResourceStrings.GetString(-1392403339)))
        using (RegistryKey subkey = (subKeyName == string.Empty ? key : key.CreateSubKey(subKeyName)))
            subkey.SetValue(valueName, value, RegistryValueKind.String);
    }

    private static void WriteUserDword(string subKeyName, string valueName, int value)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ResourceStrings.GetString(-1392403339)))
        using (RegistryKey subkey = (subKeyName == string.Empty ? key : key.CreateSubKey(subKeyName)))
            subkey.SetValue(valueName, value, RegistryValueKind.DWord);
    }

    /// <summary>
    /// Uses the same two resource strings as WriteMachineBool, so both hives hold identical text
    /// for a given flag.
    /// </summary>
    private static void WriteUserBool(string subKeyName, string valueName, bool value)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ResourceStrings.GetString(-1392403339)))
        using (RegistryKey subkey = (subKeyName == string.Empty ? key : key.CreateSubKey(subKeyName)))
            subkey.SetValue(valueName, (value ? ResourceStrings.GetString(-1392403374) : ResourceStrings.GetString(-1392409878)), RegistryValueKind.String);
    }

    private static void DeleteUserValue(string subKeyName, string valueName)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ResourceStrings.GetString(-1392403339)))
        using (RegistryKey subkey = (subKeyName == string.Empty ? key : key.CreateSubKey(subKeyName)))
            subkey.DeleteValue(valueName, false);
    }

    /// <summary>
    /// Writes both hives, so a later read finds the user copy first. Only the second call can
    /// throw.
    /// </summary>
    public static void WriteStringValue(string subKeyName, string valueName, string value)
    {
        WriteMachineString(subKeyName, valueName, value);
        WriteUserString(subKeyName, valueName, value);
    }

    public static void WriteDwordValue(string subKeyName, string valueName, int value)
    {
        WriteMachineDword(subKeyName, valueName, value);
        WriteUserDword(subKeyName, valueName, value);
    }

    public static void WriteBoolValue(string subKeyName, string valueName, bool value)
    {
        WriteMachineBool(subKeyName, valueName, value);
        WriteUserBool(subKeyName, valueName, value);
    }

    /// <summary>
    /// Clears the value from both hives, so a later read does not pick up a leftover machine-hive
    /// copy and returns the default instead.
    /// </summary>
    public static void DeleteValue(string subKeyName, string valueName)
    {
        DeleteMachineValue(subKeyName, valueName);
        DeleteUserValue(subKeyName, valueName);
    }

    /// <summary>
    /// Opens the path read-only and returns defaultValue if either key is missing. GetValue returns
    /// defaultValue for a missing value. A value of another kind, such as a DWORD, fails the string
    /// cast and is caught, which also yields defaultValue.
    /// </summary>
    private static string ReadMachineString(string subKeyName, string valueName, string defaultValue)
    {
        try
        {
            RegistryKey registryKey = Registry.LocalMachine;
            RegistryKey registryKey2 = registryKey.OpenSubKey(ResourceStrings.GetString(-1392403339));
            if (registryKey2 == null)
            {
                return defaultValue;
            }

            if (subKeyName != string.Empty)
            {
                // The parent handle is disposed once the child has been opened, and the child
                // handle stays usable on its own. If the child does not exist, registryKey2
                // becomes null and the next check returns the default.
                using (RegistryKey parentKey = registryKey2)
                    registryKey2 = parentKey.OpenSubKey(subKeyName);
            }

            if (registryKey2 == null)
            {
                return defaultValue;
            }

            using (registryKey2)
                return (string)registryKey2.GetValue(valueName, defaultValue);
        }
        catch
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// A value stored as text, for example by WriteStringValue, fails the int cast here and yields
    /// defaultValue through the catch.
    /// </summary>
    private static int ReadMachineInt(string subKeyName, string valueName, int defaultValue)
    {
        try
        {
            RegistryKey registryKey = Registry.LocalMachine;
            RegistryKey registryKey2 = registryKey.OpenSubKey(ResourceStrings.GetString(-1392403339));
            if (registryKey2 == null)
            {
                return defaultValue;
            }

            if (subKeyName != string.Empty)
            {
                using (RegistryKey parentKey = registryKey2)
                    registryKey2 = parentKey.OpenSubKey(subKeyName);
            }

            if (registryKey2 == null)
            {
                return defaultValue;
            }

            using (registryKey2)
                return (int)registryKey2.GetValue(valueName, defaultValue);
        }
        catch
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// GetValue uses string.Empty as its fallback, so a missing value reaches ParseBool as empty
    /// text and returns defaultValue. A DWORD value fails the string cast and is caught.
    /// </summary>
    private static bool ReadMachineBool(string subKeyName, string valueName, bool defaultValue)
    {
        try
        {
            RegistryKey registryKey = Registry.LocalMachine;
            RegistryKey registryKey2 = registryKey.OpenSubKey(ResourceStrings.GetString(-1392403339));
            if (registryKey2 == null)
            {
                return defaultValue;
            }

            if (subKeyName != string.Empty)
            {
                using (RegistryKey parentKey = registryKey2)
                    registryKey2 = parentKey.OpenSubKey(subKeyName);
            }

            if (registryKey2 == null)
            {
                return defaultValue;
            }

            using (registryKey2)
                return ParseBool((string)registryKey2.GetValue(valueName, string.Empty), defaultValue);
        }
        catch
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// Mirrors ReadMachineString for the user hive but has no catch. Its caller, ReadStringValue,
    /// wraps it in a try, so failures fall through to the machine-hive read.
    /// </summary>
    private static string ReadUserString(string subKeyName, string valueName, string defaultValue)
    {
        RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(-1392403339));
        if (registryKey == null)
        {
            return defaultValue;
        }

        if (subKeyName != string.Empty)
        {
            using (RegistryKey parentKey = registryKey)
                registryKey = parentKey.OpenSubKey(subKeyName);
        }

        if (registryKey == null)
        {
            return defaultValue;
        }

        using (registryKey)
            return (string)registryKey.GetValue(valueName, defaultValue);
    }

    /// <summary>
    /// Has no catch, so an int cast failure propagates to ReadIntValue, which then reads the
    /// machine hive.
    /// </summary>
    private static int ReadUserInt(string subKeyName, string valueName, int defaultValue)
    {
        RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(-1392403339));
        if (registryKey == null)
        {
            return defaultValue;
        }

        if (subKeyName != string.Empty)
        {
            using (RegistryKey parentKey = registryKey)
                registryKey = parentKey.OpenSubKey(subKeyName);
        }

        if (registryKey == null)
        {
            return defaultValue;
        }

        using (registryKey)
            return (int)registryKey.GetValue(valueName, defaultValue);
    }

    /// <summary>
    /// The same missing-value handling as ReadMachineBool applies: an absent value becomes empty
    /// text and ParseBool returns defaultValue.
    /// </summary>
    private static bool ReadUserBool(string subKeyName, string valueName, bool defaultValue)
    {
        RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(-1392403339));
        if (registryKey == null)
        {
            return defaultValue;
        }

        if (subKeyName != string.Empty)
        {
            using (RegistryKey parentKey = registryKey)
                registryKey = parentKey.OpenSubKey(subKeyName);
        }

        if (registryKey == null)
        {
            return defaultValue;
        }

        using (registryKey)
            return ParseBool((string)registryKey.GetValue(valueName, string.Empty), defaultValue);
    }

    /// <summary>
    /// An empty string is the result when neither hive holds the value.
    /// </summary>
    public static string ReadStringValue(string subKeyName, string valueName)
    {
        return ReadStringValue(subKeyName, valueName, string.Empty);
    }

    /// <summary>
    /// Chooses the hive by whether the user key lists valueName, and only then reads the user
    /// value. For example, if the value exists only under the machine hive, Any() is false and
    /// ReadMachineString supplies it. If anything inside the try throws, including ReadUserString's
    /// cast, the machine hive is read instead.
    /// </summary>
    public static string ReadStringValue(string subKeyName, string valueName, string defaultValue)
    {
        try
        {
            RegistryKey registryKey = Registry.CurrentUser;
            RegistryKey registryKey2 = registryKey.OpenSubKey(ResourceStrings.GetString(-1392403339));
            if (registryKey2 != null && subKeyName != string.Empty)
            {
                using (RegistryKey parentKey = registryKey2)
                    registryKey2 = parentKey.OpenSubKey(subKeyName);
            }

            // A using block accepts a null key. The null check in the condition guards the
            // GetValueNames call when the user key or child key is absent.
            using (registryKey2)
            if (registryKey2 != null && (from t in registryKey2.GetValueNames()
                                         where t.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)
                                         select t).Any())
            {
                return ReadUserString(subKeyName, valueName, defaultValue);
            }
        }
        catch
        {
        }

        return ReadMachineString(subKeyName, valueName, defaultValue);
    }

    /// <summary>
    /// Zero is the result when neither hive holds the value.
    /// </summary>
    public static int ReadIntValue(string subKeyName, string valueName)
    {
        return ReadIntValue(subKeyName, valueName, 0);
    }

    /// <summary>
    /// Example: the user key holds the name as the string "5". ReadUserInt's cast throws, the catch
    /// swallows the exception, and ReadMachineInt returns the machine DWORD if one exists, or
    /// defaultValue if not.
    /// </summary>
    public static int ReadIntValue(string subKeyName, string valueName, int defaultValue)
    {
        try
        {
            RegistryKey registryKey = Registry.CurrentUser;
            RegistryKey registryKey2 = registryKey.OpenSubKey(ResourceStrings.GetString(-1392403339));
            if (registryKey2 != null && subKeyName != string.Empty)
            {
                using (RegistryKey parentKey = registryKey2)
                    registryKey2 = parentKey.OpenSubKey(subKeyName);
            }

            using (registryKey2)
            if (registryKey2 != null && (from t in registryKey2.GetValueNames()
                                         where t.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)
                                         select t).Any())
            {
                return ReadUserInt(subKeyName, valueName, defaultValue);
            }
        }
        catch
        {
        }

        return ReadMachineInt(subKeyName, valueName, defaultValue);
    }

    public static bool ReadBoolValue(string subKeyName, string valueName)
    {
        return ReadBoolValue(subKeyName, valueName, false);
    }

    /// <summary>
    /// Follows the same hive selection as ReadStringValue. A user value that is present but empty
    /// still wins, and ReadUserBool then returns defaultValue for it.
    /// </summary>
    public static bool ReadBoolValue(string subKeyName, string valueName, bool defaultValue)
    {
        try
        {
            RegistryKey registryKey = Registry.CurrentUser;
            RegistryKey registryKey2 = registryKey.OpenSubKey(ResourceStrings.GetString(-1392403339));
            if (registryKey2 != null && subKeyName != string.Empty)
            {
                using (RegistryKey parentKey = registryKey2)
                    registryKey2 = parentKey.OpenSubKey(subKeyName);
            }

            using (registryKey2)
            if (registryKey2 != null && (from t in registryKey2.GetValueNames()
                                         where t.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)
                                         select t).Any())
            {
                return ReadUserBool(subKeyName, valueName, defaultValue);
            }
        }
        catch
        {
        }

        return ReadMachineBool(subKeyName, valueName, defaultValue);
    }

    /// <summary>
    /// Null or empty text returns defaultValue. Any other text is lowercased with the current
    /// culture and returns true only if it equals one of six resource strings. All other non-empty
    /// text returns false, so defaultValue never applies to unrecognised text.
    /// </summary>
    public static bool ParseBool(string text, bool defaultValue)
    {
        if (text != null && text != string.Empty)
        {
            string lower = text.ToLower();
            if (lower == ResourceStrings.GetString(-1392403368)
                || lower == ResourceStrings.GetString(-1392403290)
                || lower == ResourceStrings.GetString(-1392403277)
                || lower == ResourceStrings.GetString(-1392403269)
                || lower == ResourceStrings.GetString(-1392403325)
                || lower == ResourceStrings.GetString(-1392403317))
            {
                return true;
            }

            return false;
        }

        return defaultValue;
    }
}
