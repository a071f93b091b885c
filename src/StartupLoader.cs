/// <summary>
/// The work the loading screen (LoadingForm) waits for.
/// </summary>
internal static class StartupLoader
{
    private static bool loaded;

    public static void Load(bool runCleanup, bool loadData)
    {
        LookupTables.LoadAll();
        if (loadData) DataCache.Reload();
        loaded = true;
    }

    public static bool IsLoaded()
    {
        return loaded;
    }
}
