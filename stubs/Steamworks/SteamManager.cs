// Stand-in for the Steamworks.NET SteamManager helper (global namespace): reports whether the store client signed in; it answers "not owned" unless a test calls SetOwnedForTest(true).
public static class SteamManager
{
    private static bool s_owned;

    // False by default, as when the game was not bought or the store is not running.
    public static bool Initialized
    {
        get { return s_owned; }
    }

    // Stand-in only, for tests: plays a signed-in owner (true) or no store (false). Nothing else
    // switches this (EngineLoop.Reset sets it back to false).
    public static void SetOwnedForTest(bool owned)
    {
        s_owned = owned;
    }

    internal static void ResetState()
    {
        s_owned = false;
        Steamworks.SteamUserStats.ResetState();
    }
}
