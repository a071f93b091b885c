using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The start: the loading screen, the trial's state, the splash's countdown and the screen usage counts.
public class StartTests
{
    private static void SetDaysInUse(int days)
    {
        RegistryHelper.WriteStringValue(string.Empty, "FirstRunDate", DateTime.Today.AddDays(-days).ToString("yyyy-MM-dd"));
    }

    [Fact]
    public void FreshInstallIsATrialOfThirtyDays()
    {
        RegistryHelper.DeleteValue(string.Empty, "FirstRunDate");
        RegistryHelper.DeleteValue(string.Empty, "InstallationId");
        RegistryHelper.DeleteValue(string.Empty, "LicenceKey");

        Assert.Equal(AppSettings.LicenseState.Trial, AppSettings.GetLicenseState());
        Assert.Equal(Edition.Trial, AppSettings.GetEdition());
        Assert.Equal(0, AppSettings.GetDaysInUse());
        Assert.Equal(DateTime.Today.AddDays(30), AppSettings.GetTrialExpiry());

        string id = AppSettings.GetInstallationId();
        Guid.Parse(id);
        Assert.Equal(id, AppSettings.GetInstallationId());
        Assert.Contains("id=" + id, ErrorLog.GetQueryString());
    }

    [Fact]
    public void TrialExpiresAfterThirtyDaysAndAKeyThatDoesNotParseChangesNothing()
    {
        SetDaysInUse(31);
        AppSettings.SetLicenceKey("BCDFG-HJKMP-QRTVW-XY234-6789B");
        try
        {
            Assert.Equal(AppSettings.LicenseState.TrialExpired, AppSettings.GetLicenseState());
            Assert.Equal(Edition.Trial, AppSettings.GetEdition());

            AppEnvironment.Current().LogOut();
            Assert.Equal(string.Empty, AppSettings.GetLicenceKey());
        }
        finally
        {
            RegistryHelper.DeleteValue(string.Empty, "FirstRunDate");
            RegistryHelper.DeleteValue(string.Empty, "LicenceKey");
        }
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(12, 4)]
    [InlineData(45, 10)]
    [InlineData(95, 15)]
    public void SplashCountdownGrowsWithDaysInUse(int days, int steps)
    {
        SetDaysInUse(days);
        AppSettings.SetLicenceKey("not a licence");
        try
        {
            using (SplashForm splash = new SplashForm())
                Assert.Equal(steps, splash.StepCount);
        }
        finally
        {
            RegistryHelper.DeleteValue(string.Empty, "FirstRunDate");
            RegistryHelper.DeleteValue(string.Empty, "LicenceKey");
        }
    }

    [Fact]
    public void TrialSplashHasAboutForm2BesideItUntilItCloses()
    {
        SplashForm splash = Program.ShowSplash(AppSettings.GetLicenseState());
        AboutForm2 notice = Application.OpenForms.OfType<AboutForm2>().Single();
        Assert.True(splash.Visible && notice.Visible);
        Assert.Equal(splash.Right, notice.Left);
        splash.Close();
        Assert.True(notice.IsDisposed);

        using (Program.ShowSplash(AppSettings.LicenseState.Licensed))
            Assert.Empty(Application.OpenForms.OfType<AboutForm2>());
    }

    [Fact]
    public void LoadingScreenWhoseWorkEndsBeforeItIsShownStillCloses()
    {
        LoadingForm loading = new LoadingForm(false, false);
        System.Threading.Thread.Sleep(1000);
        loading.Show();
        for (int i = 0; i < 100 && !loading.IsDisposed; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
        }
        Assert.True(StartupLoader.IsLoaded() && loading.IsDisposed);
    }

    [Fact]
    public void ScreenUsageCountsTheTutorialApart()
    {
        int normal = Count(ScreenUsageTracker.ScreenWithTutorialEnum.Normal);
        int tutorial = Count(ScreenUsageTracker.ScreenWithTutorialEnum.Tutorial_Normal);

        ScreenUsageTracker.RecordScreen(ScreenUsageTracker.ScreenKind.Diacritics);
        Assert.Equal(normal + 1, Count(ScreenUsageTracker.ScreenWithTutorialEnum.Normal));

        IntroForm intro = AppEnvironment.ShowTutorial();
        try
        {
            Assert.True(AppEnvironment.Current().IsTutorialOpen());
            ScreenUsageTracker.RecordScreen(ScreenUsageTracker.ScreenKind.Diacritics);
        }
        finally
        {
            intro.Close();
            RegistryHelper.DeleteValue(string.Empty, ResourceStrings.GetString(-1392406865));
        }

        Assert.False(AppEnvironment.Current().IsTutorialOpen());
        Assert.Equal(normal + 1, Count(ScreenUsageTracker.ScreenWithTutorialEnum.Normal));
        Assert.Equal(tutorial + 1, Count(ScreenUsageTracker.ScreenWithTutorialEnum.Tutorial_Normal));
    }

    private static int Count(ScreenUsageTracker.ScreenWithTutorialEnum screen)
    {
        int count;
        return ScreenUsageTracker.GetCounts().TryGetValue(screen, out count) ? count : 0;
    }
}
