using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class ResourceTests
{
    // tests/bin/Debug/net48 -> src
    private static string SourceDirectory()
    {
        string dir = Path.GetDirectoryName(new Uri(typeof(ResourceTests).Assembly.CodeBase).LocalPath);
        return Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "src"));
    }

    [Fact]
    public void EveryIdTheSourceCallsIsAnswered()
    {
        int[] ids = Directory.GetFiles(SourceDirectory(), "*.cs")
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"GetString\((-[0-9]+)\)").Cast<Match>())
            .Select(m => int.Parse(m.Groups[1].Value)).Distinct().ToArray();
        Assert.True(ids.Length >= 401, "ids found: " + ids.Length);
        foreach (int id in ids)
            Assert.True(ResourceStrings.GetString(id) != null, "no value for " + id);
    }

    [Fact]
    public void HexPrefixAndBooleanWordsWorkWithTheirReaders()
    {
        CodeRange range = CodeRange.Parse("e9;c9;1;e with acute");
        Assert.Equal(0xE9, range.RangeStart());
        Assert.Equal(0xC9, range.RangeEnd());
        Assert.Equal("E9", string.Format(ResourceStrings.GetString(-1392405258), 0xE9));
        Assert.True(RegistryHelper.ParseBool(ResourceStrings.GetString(-1392403374), false));
        Assert.False(RegistryHelper.ParseBool(ResourceStrings.GetString(-1392409878), true));
    }

    [Fact]
    public void ImagesAndFormResourcesLoad()
    {
        Assert.Equal(new Size(24, 24), ImageResources.GetBitmap02().Size);
        Assert.NotNull(ImageResources.GetIcon01());
        Assert.NotNull(new ComponentResourceManager(typeof(WelcomeDialog)).GetObject("pictureBox1.Image"));
        Assert.NotNull(new ComponentResourceManager(typeof(PresetPickerForm)).GetObject("rdVerde.Image"));
        foreach (Type form in new[] { typeof(IntroForm), typeof(AboutForm3), typeof(OptionsForm) })
            Assert.IsType<Icon>(new ComponentResourceManager(form).GetObject("$this.Icon"));
        Assert.False(string.IsNullOrEmpty(new ComponentResourceManager(typeof(OptionsForm)).GetString("processesInfoLabel.Text")));
    }
}
