using System;
using System.Text.RegularExpressions;
using TypeAccentsCommon.Crypto;
using TypeAccentsCommon.Encoding;

internal sealed partial class LicenceKey
{
    public enum LicenceTypeEnum
    {
        Trial,
        ExtendedTrial,
        Basic,
        Standard,
        Ultimate,
        SiteLicence,
    }

    public sealed class LicenceInfo
    {
        private string holder;
        private int seats;
        private LicenceTypeEnum licenceType;
        private DateTime expiry;
        private string features;

        public LicenceInfo()
        {
        }

        public string GetHolder()
        {
            return holder;
        }

        internal void SetHolder(string value)
        {
            holder = value;
        }

        public int GetSeats()
        {
            return seats;
        }

        internal void SetSeats(int value)
        {
            seats = value;
        }

        public LicenceTypeEnum GetLicenceType()
        {
            return licenceType;
        }

        internal void SetLicenceType(LicenceTypeEnum value)
        {
            licenceType = value;
        }

        public DateTime GetExpiry()
        {
            return expiry;
        }

        internal void SetExpiry(DateTime value)
        {
            expiry = value;
        }

        public string GetFeatures()
        {
            return features;
        }

        internal void SetFeatures(string value)
        {
            features = value;
        }
    }

    public struct KeyFlags
    {
        public bool AllowsExport;
        public bool AllowsPrint;
        public bool AllowsCopy;
        public bool HasWatermark;
    }

    private static RsaKeyParameters GetPublicKey()
        => new RsaKeyParameters(false, new BigInteger(1, Convert.FromBase64String(ResourceStrings.GetString(-1392397201))),
                                new BigInteger(1, Convert.FromBase64String(ResourceStrings.GetString(-1392397012))));

    public static string FormatKey(string payload)
    {
        if (payload.Length < 224)
            return string.Empty;
        if (payload.Length > 226)
            return string.Empty;
        if (payload.Length < 226)
            payload += ResourceStrings.GetString(-1392396999).Substring(0, 226 - payload.Length);
        string result = string.Empty;
        for (int i = 0; i < 26; i++)
            result += payload.Substring(i * 8, 8) + ResourceStrings.GetString(-1392397056)[i];
        result += payload.Substring(208, 18);
        return result.ToUpper();
    }

    public static string FormatKeyLines(string key)
    {
        if ((key.Length != 252))
            return string.Empty;
        string result = string.Empty;
        for (int j = 0; j < key.Length; j += 42)
        {
            int k;
            for (k = j; k < (j + 36); k += 6)
                result += key.Substring(k, 6) + ResourceStrings.GetString(-1392405266);
            result += key.Substring(j + 36, 6);
            if (j < (key.Length - 42))
                result += System.Environment.NewLine;
        }
        return result.ToUpper();
    }

    public static string NormalizeKey(string key)
    {
        key = key.ToUpper();
        key = Regex.Replace(key, ResourceStrings.GetString(-1392396953), string.Empty);
        if (key.Length != 252)
            return string.Empty;
        return key;
    }

    public static string ExtractKeyPayload(string key)
    {
        key = NormalizeKey(key);
        if ((key.Length != 252))
            return string.Empty;
        string checkChars = string.Empty;
        string payload = string.Empty;
        for (int i = 0; i < 26; i++)
        {
            payload += key.Substring(i * 9, 8);
            checkChars += key.Substring((i * 9) + 8, 1);
        }
        payload += key.Substring(234, key.Length - 234);
        if (checkChars != ResourceStrings.GetString(-1392397056))
            return string.Empty;
        return payload;
    }

    public static string DecryptLicence(string payload)
    {
        System.Text.Encoding encoding = System.Text.Encoding.UTF8;
        return encoding.GetString(CryptoTasks.Decrypt(TypeableCharacters.DecodeCharacters(payload), GetPublicKey()));
    }

    public static KeyFlags ParseKeyFlags(string key)
    {
        LicenceInfo info = ParseLicence(key);
        if (info == null || (info.GetFeatures().Length == 0 || (info.GetFeatures()[0] < 32)))
            return BuildFlags(15);
        return BuildFlags(info.GetFeatures()[0] - 32);
    }

    public static string[] GetLicenceFeatures(string key)
    {
        LicenceInfo info = ParseLicence(key);
        if (info == null || info.GetFeatures().Length <= 1 || ParseKeyFlags(key).AllowsExport)
            return new string[0];
        System.Collections.Generic.List<string> features = new System.Collections.Generic.List<string>();
        string codes = info.GetFeatures().Substring(1);
        for (int i = 0; i < codes.Length; i++)
        {
            switch (codes[i])
            {
                case 'A': features.Add(ResourceStrings.GetString(-1392396893)); break;
                case 'C': features.Add(ResourceStrings.GetString(-1392396884)); break;
                case 'c': features.Add(ResourceStrings.GetString(-1392396866)); break;
                case 'a': features.Add(ResourceStrings.GetString(-1392396913)); break;
                case 'd': features.Add(ResourceStrings.GetString(-1392396901)); break;
                case 'D': features.Add(ResourceStrings.GetString(-1392403170)); break;
                case 'E': features.Add(ResourceStrings.GetString(-1392396826)); break;
                case 'e': features.Add(ResourceStrings.GetString(-1392396810)); break;
                case 'f': features.Add(ResourceStrings.GetString(-1392396857)); break;
                case 'B': features.Add(ResourceStrings.GetString(-1392396847)); break;
                case 'F': features.Add(ResourceStrings.GetString(-1392402781)); break;
                case 'g': features.Add(ResourceStrings.GetString(-1392396765)); break;
                case 'G': features.Add(ResourceStrings.GetString(-1392402834)); break;
                case 'b': features.Add(ResourceStrings.GetString(-1392396754)); break;
                case 'H': features.Add(ResourceStrings.GetString(-1392396742)); break;
                case 'h': features.Add(ResourceStrings.GetString(-1392396789)); break;
                case 'i': features.Add(ResourceStrings.GetString(-1392396773)); break;
                case 'J': features.Add(ResourceStrings.GetString(-1392396693)); break;
                case 'I': features.Add(ResourceStrings.GetString(-1392402794)); break;
                case 'L': features.Add(ResourceStrings.GetString(-1392396681)); break;
                case 'l': features.Add(ResourceStrings.GetString(-1392396733)); break;
                case 'j': features.Add(ResourceStrings.GetString(-1392396723)); break;
                case 'M': features.Add(ResourceStrings.GetString(-1392396708)); break;
                case 'N': features.Add(ResourceStrings.GetString(-1392396626)); break;
                case 'P': features.Add(ResourceStrings.GetString(-1392403124)); break;
                case 'p': features.Add(ResourceStrings.GetString(-1392402891)); break;
                case 'r': features.Add(ResourceStrings.GetString(-1392396610)); break;
                case 'R': features.Add(ResourceStrings.GetString(-1392402951)); break;
                case 's': features.Add(ResourceStrings.GetString(-1392396657)); break;
                case 'K': features.Add(ResourceStrings.GetString(-1392396646)); break;
                case 'k': features.Add(ResourceStrings.GetString(-1392396566)); break;
                case 'S': features.Add(ResourceStrings.GetString(-1392402744)); break;
                case 'm': features.Add(ResourceStrings.GetString(-1392396556)); break;
                case 'T': features.Add(ResourceStrings.GetString(-1392403065)); break;
                case 'W': features.Add(ResourceStrings.GetString(-1392396602)); break;
                case 'n': features.Add(ResourceStrings.GetString(-1392396590)); break;
                case 'O': features.Add(ResourceStrings.GetString(-1392396510)); break;
                case 'o': features.Add(ResourceStrings.GetString(-1392396491)); break;
            }
        }
        return features.ToArray();
    }

    public static KeyFlags BuildFlags(int value)
    {
        KeyFlags flags;
        flags.AllowsExport = ((value & 8) != 0);
        flags.AllowsPrint = ((value & 4) != 0 && flags.AllowsExport);
        flags.AllowsCopy = ((value & 2) != 0 && flags.AllowsPrint);
        flags.HasWatermark = ((value & 1) != 0);
        return flags;
    }

    public static string DescribeLicence(string licenceKey)
    {
        LicenceInfo info = ParseLicence(licenceKey);
        switch (info == null ? LicenceTypeEnum.Trial : info.GetLicenceType())
        {
            case LicenceTypeEnum.Trial:
                return ResourceStrings.GetString(-1392397749);
            case LicenceTypeEnum.ExtendedTrial:
                return ResourceStrings.GetString(-1392396526);
            case LicenceTypeEnum.Basic:
                {
                    string[] localitiesArray = GetLicenceFeatures(licenceKey);
                    if (localitiesArray.Length != 1)
                        return ResourceStrings.GetString(-1392396443);
                    return localitiesArray[0] + ResourceStrings.GetString(-1392396423);
                }
            case LicenceTypeEnum.SiteLicence:
                return ResourceStrings.GetString(-1392396470);
        }
        return System.Enum.GetName(typeof(LicenceTypeEnum), info.GetLicenceType()) + ResourceStrings.GetString(-1392396423);
    }
}
