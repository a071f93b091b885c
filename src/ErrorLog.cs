using System;
using System.IO;

/// <summary>
/// The error log (a file in the user's folder) and the query the links to the product's site carry.
/// </summary>
internal static class ErrorLog
{
    public static void Log(Exception ex)
    {
        Log(ex.ToString());
    }

    public static void Log(string message)
    {
        try
        {
            File.AppendAllText(Path.Combine(AppEnvironment.GetUserDataDirectory(), "error.log"), DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
        }
        catch
        {
        }
    }

    /// <summary>
    /// The query the links to the product's site carry: version and installation id.
    /// </summary>
    public static string GetQueryString()
    {
        return "?v=" + Uri.EscapeDataString(AppSettings.GetProductVersion()) + "&id=" + Uri.EscapeDataString(AppSettings.GetInstallationId());
    }
}
