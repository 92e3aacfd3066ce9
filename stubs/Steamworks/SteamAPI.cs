// Stand-in for Steamworks.NET's SteamAPI, SteamUtils, SteamFriends and SteamUserStats (Steamworks): a store that knows only what SteamManager.SetOwnedForTest says; achievements are kept in memory.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        // True (the store would restart the game through itself) unless a test set it owned.
        public static bool RestartAppIfNecessary(AppId_t unOwnAppID)
        {
            return !SteamManager.Initialized;
        }
    }

    public static class SteamUtils
    {
        internal const uint AppId = 480;

        public static AppId_t GetAppID()
        {
            return new AppId_t(AppId);
        }
    }

    public static class SteamFriends
    {
        // The signed-in user's name; empty without a store.
        public static string GetPersonaName()
        {
            return SteamManager.Initialized ? "Player" : "";
        }
    }

    public static class SteamUserStats
    {
        private static readonly HashSet<string> s_achieved = new HashSet<string>();
        private static readonly List<string> s_unstored = new List<string>();

        // Marks the achievement unlocked; false (nothing kept) without a signed-in owner.
        public static bool SetAchievement(string pchName)
        {
            if (!SteamManager.Initialized)
            {
                return false;
            }
            if (s_achieved.Add(pchName))
            {
                s_unstored.Add(pchName);
            }
            return true;
        }

        // Reads whether the achievement is unlocked.
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = s_achieved.Contains(pchName);
            return SteamManager.Initialized;
        }

        // Sends the new unlocks: a UserAchievementStored_t callback for each, at once.
        public static bool StoreStats()
        {
            if (!SteamManager.Initialized)
            {
                return false;
            }
            string[] stored = s_unstored.ToArray();
            s_unstored.Clear();
            foreach (string name in stored)
            {
                UserAchievementStored_t data = new UserAchievementStored_t();
                data.m_nGameID = SteamUtils.AppId;
                data.m_rgchAchievementName = name;
                Callback<UserAchievementStored_t>.Dispatch(data);
            }
            return true;
        }

        internal static void ResetState()
        {
            s_achieved.Clear();
            s_unstored.Clear();
            Callback<UserAchievementStored_t>.ResetState();
            Callback<GameOverlayActivated_t>.ResetState();
        }
    }
}
