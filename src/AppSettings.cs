using System;
using System.Globalization;
using System.Linq;

internal enum Edition { Trial = 0, Licensed = 1 }

/// <summary>
/// The installation's state (registry) and what this edition may do.
/// </summary>
internal sealed class AppSettings
{
    public sealed class FeatureSet
    {
        public bool ModulesEnabled, ExtendedOptions, CanCreateModules, CanEditModules, UseSavedModules, AllowCustomEntries, AllowExtraEntry;
    }

    public sealed class Behaviour
    {
        public bool PickUpDownCycling, ShowAllUpEntry;
    }

    public enum LicenseState { Trial = 0, TrialExpired = 1, Licensed = 2 }

    public enum DisplayStyle { Disabled, Enabled }

    private const int TrialDays = 30;

    private static readonly FeatureSet features = new FeatureSet
    {
        ModulesEnabled = true,
        ExtendedOptions = true,
        CanCreateModules = true,
        CanEditModules = true,
        UseSavedModules = true,
        AllowCustomEntries = true,
        AllowExtraEntry = true
    };

    private static readonly Behaviour behaviour = new Behaviour { PickUpDownCycling = true, ShowAllUpEntry = true };

    public static FeatureSet GetFeatures()
    {
        return features;
    }

    public static Behaviour Current()
    {
        return behaviour;
    }

    public static LicenseState GetLicenseState()
    {
        if (LicenceKey.ParseLicence(GetLicenceKey()) != null)
            return LicenseState.Licensed;
        return GetCurrentDate() > GetTrialExpiry() ? LicenseState.TrialExpired : LicenseState.Trial;
    }

    public static Edition GetEdition()
    {
        return GetLicenseState() == LicenseState.Licensed ? Edition.Licensed : Edition.Trial;
    }

    public static int GetDaysInUse()
    {
        return (GetCurrentDate() - GetFirstRunDate()).Days;
    }

    public static DateTime GetTrialExpiry()
    {
        return GetFirstRunDate().AddDays(TrialDays);
    }

    public static DateTime GetCurrentDate()
    {
        return DateTime.Today;
    }

    /// <summary>
    /// The day of the first run, recorded on the first call.
    /// </summary>
    private static DateTime GetFirstRunDate()
    {
        DateTime date;
        if (!DateTime.TryParseExact(RegistryHelper.ReadStringValue(string.Empty, "FirstRunDate", string.Empty), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
        {
            date = GetCurrentDate();
            RegistryHelper.WriteStringValue(string.Empty, "FirstRunDate", date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }
        return date;
    }

    public static string GetLicenceKey()
    {
        return RegistryHelper.ReadStringValue(string.Empty, "LicenceKey", string.Empty);
    }

    public static void SetLicenceKey(string key)
    {
        RegistryHelper.WriteStringValue(string.Empty, "LicenceKey", key ?? string.Empty);
    }

    public static DisplayStyle GetDisplayStyle()
    {
        // The trial has no licence details to show: Options shows the trial's instead.
        return GetLicenseState() >= LicenseState.Licensed ? DisplayStyle.Enabled : DisplayStyle.Disabled;
    }

    public static string GetInstallationId()
    {
        string id = RegistryHelper.ReadStringValue(string.Empty, "InstallationId", string.Empty);
        if (id == string.Empty)
        {
            id = Guid.NewGuid().ToString();
            RegistryHelper.WriteStringValue(string.Empty, "InstallationId", id);
        }
        return id;
    }

    /// <summary>
    /// The modules the shipped module list enables.
    /// </summary>
    public static string[] GetEnabledNames()
    {
        return LookupTables.GetConfiguration().GetEntries().Where(e => e.GetEnabled()).Select(e => e.GetName()).ToArray();
    }

    public static string GetProductVersion()
    {
        return typeof(AppSettings).Assembly.GetName().Version.ToString();
    }
}
