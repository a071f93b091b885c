using System;
using System.Globalization;

internal sealed partial class LicenceKey
{
    // A licence key's RSA block, opened with the shipped public key, holds UTF-8 text of five fields separated by '|':
    //   holder|seats|type|expiry|features
    // seats a decimal number; type a LicenceTypeEnum name; expiry yyyy-MM-dd (3000-01-01 or later: never expires);
    // features the flags character (32 + the BuildFlags value) followed by the feature codes GetLicenceFeatures reads.
    // Example: "Jane Doe|5|Standard|3000-01-01|/AC".
    public static LicenceInfo ParseLicence(string key)
    {
        string payload = ExtractKeyPayload(key);
        if (payload.Length == 0)
            return null;
        if (LookupTables.GetLines().Contains(TypeAccentsCommon.Hash.CalculateSHA1HashForString(NormalizeKey(key))))
            return null;
        try
        {
            string[] fields = DecryptLicence(payload).Split('|');
            if (fields.Length != 5)
                return null;
            LicenceInfo info = new LicenceInfo();
            info.SetHolder(fields[0]);
            info.SetSeats(int.Parse(fields[1], CultureInfo.InvariantCulture));
            info.SetLicenceType((LicenceTypeEnum)Enum.Parse(typeof(LicenceTypeEnum), fields[2]));
            info.SetExpiry(DateTime.ParseExact(fields[3], "yyyy-MM-dd", CultureInfo.InvariantCulture));
            info.SetFeatures(fields[4]);
            return info;
        }
        catch (Exception)
        {
            return null;
        }
    }
}
