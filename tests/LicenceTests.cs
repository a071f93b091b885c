using System;
using System.Linq;
using Xunit;

public class LicenceTests
{
    // 224 base-24 digits (the alphabet of TypeAccentsCommon.Encoding.TypeableCharacters): a well-formed payload.
    private static string MakePayload(char digit)
    {
        return new string(digit, 200) + new string('B', 24);
    }

    [Fact]
    public void FormatKeyMakesAKeyThatNormalizesAndExtractsBack()
    {
        string payload = MakePayload('C');
        string key = LicenceKey.FormatKey(payload.ToLower());
        Assert.Equal(252, key.Length);
        Assert.Equal("TYPEACCENTSLICENCEKEYCHECK", string.Concat(new[] { 8, 17, 26, 35, 44, 53, 62, 71, 80, 89, 98, 107, 116, 125,
            134, 143, 152, 161, 170, 179, 188, 197, 206, 215, 224, 233 }.Select(i => key[i])));
        Assert.EndsWith("BB", key);
        Assert.Equal(payload + "BB", LicenceKey.ExtractKeyPayload(key));

        string lines = LicenceKey.FormatKeyLines(key);
        Assert.Equal(6, lines.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Length);
        Assert.Equal(key, LicenceKey.NormalizeKey(lines));
        Assert.Equal(key, LicenceKey.NormalizeKey(" " + key.ToLower() + " "));
    }

    [Fact]
    public void FormatKeyRefusesPayloadsOfTheWrongLength()
    {
        Assert.Equal(string.Empty, LicenceKey.FormatKey(new string('C', 223)));
        Assert.Equal(string.Empty, LicenceKey.FormatKey(new string('C', 227)));
        Assert.Equal(226 + 26, LicenceKey.FormatKey(new string('C', 226)).Length);
        Assert.Equal(string.Empty, LicenceKey.FormatKeyLines(new string('C', 251)));
    }

    [Fact]
    public void ParseLicenceRefusesAKeyOfTheWrongLength()
    {
        string key = LicenceKey.FormatKey(MakePayload('D')).Substring(1);
        Assert.Equal(string.Empty, LicenceKey.NormalizeKey(key));
        Assert.Null(LicenceKey.ParseLicence(key));
    }

    [Fact]
    public void ParseLicenceRefusesWrongCheckCharacters()
    {
        string key = LicenceKey.FormatKey(MakePayload('F'));
        key = key.Substring(0, 8) + "X" + key.Substring(9);
        Assert.Equal(252, LicenceKey.NormalizeKey(key).Length);
        Assert.Equal(string.Empty, LicenceKey.ExtractKeyPayload(key));
        Assert.Null(LicenceKey.ParseLicence(key));
    }

    [Theory]
    [InlineData('G')] // digits of the alphabet: the public key opens no PKCS#1 block from them
    [InlineData('A')] // not a typeable character: the payload does not decode
    public void ParseLicenceRefusesAWellFormedKeyThatDoesNotDecrypt(char digit)
    {
        string key = LicenceKey.FormatKey(MakePayload(digit));
        string payload = LicenceKey.ExtractKeyPayload(key);
        Assert.Equal(226, payload.Length);
        Assert.ThrowsAny<Exception>(() => LicenceKey.DecryptLicence(payload));
        Assert.Null(LicenceKey.ParseLicence(key));
    }

    [Fact]
    public void ParseLicenceRefusesAKeyOnTheRefusedList()
    {
        // As OptionsForm does when the licence server refuses a key. (No key can decrypt, so it is refused anyway.)
        string key = LicenceKey.FormatKey(MakePayload('H'));
        string hash = TypeAccentsCommon.Hash.CalculateSHA1HashForString(key);
        if (!LookupTables.GetLines().Contains(hash))
            LookupTables.AppendLine(hash);
        Assert.Contains(hash, LookupTables.GetLines());
        Assert.Null(LicenceKey.ParseLicence(key));
    }

    [Theory]
    [InlineData(15, true, true, true, true)]
    [InlineData(14, true, true, true, false)]
    [InlineData(8, true, false, false, false)]
    [InlineData(6, false, false, false, false)]
    [InlineData(13, true, true, false, true)]
    public void BuildFlagsNeedsExportForPrintAndPrintForCopy(int value, bool export, bool print, bool copy, bool watermark)
    {
        LicenceKey.KeyFlags flags = LicenceKey.BuildFlags(value);
        Assert.Equal(export, flags.AllowsExport);
        Assert.Equal(print, flags.AllowsPrint);
        Assert.Equal(copy, flags.AllowsCopy);
        Assert.Equal(watermark, flags.HasWatermark);
    }

    [Fact]
    public void WithoutAKeyTheTrialIsDescribed()
    {
        Assert.Null(LicenceKey.ParseLicence(string.Empty));
        Assert.Equal(ResourceStrings.GetString(-1392397749), LicenceKey.DescribeLicence(string.Empty));
        Assert.Empty(LicenceKey.GetLicenceFeatures(string.Empty));
        Assert.True(LicenceKey.ParseKeyFlags(string.Empty).HasWatermark);
    }
}
