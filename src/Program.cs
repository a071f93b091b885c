using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The start: loading screen, trial splash, tutorial on the first run, then the tray icon (with the welcome notice) until Exit.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main()
    {
        // One running instance: the first holds a lock on this file until it ends.
        FileStream instanceLock = new FileStream(Path.Combine(AppEnvironment.GetUserDataDirectory(), "instance.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        try
        {
            instanceLock.Lock(0, 1);
        }
        catch (IOException)
        {
            return;
        }

        Application.EnableVisualStyles();

        Application.Run(new LoadingForm(false, true));
        if (!StartupLoader.IsLoaded())
            return;

        AppEnvironment.MainForm();

        Application.Run(ShowSplash(AppSettings.GetLicenseState()));

        // As the installer does on Windows: "start with Windows" (on by default) registers the program.
        if (ViewSettings.GetStartWithWindows())
            ViewSettings.UpdateStartupRegistration();

        AppEnvironment.InstallHook();

        if (!RegistryHelper.ReadBoolValue(string.Empty, ResourceStrings.GetString(-1392406865), false))
            Application.Run(AppEnvironment.ShowTutorial());

        NotifyIcon trayIcon = new NotifyIcon();
        trayIcon.Icon = ImageResources.GetIcon01();
        trayIcon.Text = "TypeAccents";
        trayIcon.ContextMenuStrip = new ContextMenuStrip();
        trayIcon.ContextMenuStrip.Items.Add("Options", null, delegate { using (OptionsForm form = new OptionsForm()) form.ShowDialog(); });
        trayIcon.ContextMenuStrip.Items.Add("Tutorial", null, delegate { AppEnvironment.ShowTutorial(); });
        trayIcon.ContextMenuStrip.Items.Add("About", null, delegate { using (AboutForm3 form = new AboutForm3()) form.ShowDialog(); });
        trayIcon.ContextMenuStrip.Items.Add("Exit", null, delegate
        {
            trayIcon.Visible = false;
            AppEnvironment.RemoveHook();
            Application.Exit();
        });
        trayIcon.Visible = true;

        if (ViewSettings.GetShowWelcome())
            ShowWelcome();

        Application.Run();

        trayIcon.Dispose();
        instanceLock.Close();
    }

    /// <summary>
    /// The splash, on top; for a trial AboutForm2 stands beside it until it closes.
    /// </summary>
    internal static SplashForm ShowSplash(AppSettings.LicenseState state)
    {
        SplashForm splash = new SplashForm();
        splash.SetWindowState(BaseForm.WindowMode.TopMost, true);
        if (state < AppSettings.LicenseState.Licensed)
        {
            AboutForm2 trialNotice = new AboutForm2();
            trialNotice.SetWindowState(BaseForm.WindowMode.TopMost, true);
            trialNotice.Location = new System.Drawing.Point(splash.Right, splash.Top);
            splash.FormClosed += delegate { trialNotice.Close(); };
        }
        return splash;
    }

    /// <summary>
    /// The welcome notice: shown on top without taking the focus, it closes itself after a few seconds.
    /// </summary>
    private static void ShowWelcome()
    {
        WelcomeDialog welcome = new WelcomeDialog();
        Timer timer = new Timer();
        timer.Interval = 6000;
        timer.Tick += delegate
        {
            // Under a modal dialog (Options, About) the close does not take: tried again on the next tick.
            welcome.Close();
            if (welcome.IsDisposed)
                timer.Dispose();
        };
        welcome.SetWindowState(BaseForm.WindowMode.TopMost, true);
        timer.Start();
    }
}
