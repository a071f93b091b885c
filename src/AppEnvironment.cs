using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The running program: its folders, its hidden main form and its open tutorial.
/// </summary>
internal sealed partial class AppEnvironment
{
    private static readonly AppEnvironment current = new AppEnvironment();
    private static Form mainForm;
    private static IntroForm introForm;

    public static string AssemblyDirectory()
    {
        return Path.GetDirectoryName(typeof(AppEnvironment).Assembly.Location);
    }

    public static string GetDataDirectory()
    {
        return Path.Combine(AssemblyDirectory(), "Data");
    }

    public static string GetProcessIconsPath()
    {
        return Path.Combine(GetDataDirectory(), "ProcessIcons.xml");
    }

    /// <summary>
    /// The hidden main form (MDI parent of the popups); its handle is made at once, as the hook code invokes on it.
    /// </summary>
    public static Form MainForm()
    {
        if (mainForm == null)
        {
            mainForm = new Form();
            mainForm.IsMdiContainer = true;
            IntPtr handle = mainForm.Handle;
        }
        return mainForm;
    }

    public static AppEnvironment Current()
    {
        return current;
    }

    public void CheckForUpdates()
    {
        try
        {
            Process.Start("https://www.typeaccents.com/download" + ErrorLog.GetQueryString());
        }
        catch (Exception ex)
        {
            if (!(ex is Win32Exception))
                ErrorLog.Log(ex);
        }
    }

    public void LogOut()
    {
        AppSettings.SetLicenceKey(string.Empty);
    }

    public bool IsTutorialOpen()
    {
        return GetIntroForm() != null;
    }

    public static IntroForm GetIntroForm()
    {
        return introForm;
    }

    /// <summary>
    /// Opens the tutorial, or brings the open one to the front.
    /// </summary>
    public static IntroForm ShowTutorial()
    {
        if (introForm == null)
        {
            introForm = new IntroForm();
            introForm.FormClosed += delegate { introForm = null; };
            introForm.Show();
        }
        introForm.Activate();
        return introForm;
    }

    public static string GetUserDataDirectory()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TypeAccents");
        Directory.CreateDirectory(folder);
        return folder;
    }
}
