// Stand-in for Steamworks.NET: SteamAPI, SteamUserStats, SteamUtils, SteamApps, SteamUser and
// SteamFriends, as a plain in-memory service with no Steam client behind it.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        /// <summary>There is no Steam client to reach, so starting always succeeds.</summary>
        public static bool Init()
        {
            return true;
        }

        public static void Shutdown()
        {
        }

        /// <summary>Delivers the callbacks and call results that are due.</summary>
        public static void RunCallbacks()
        {
            CallbackDispatcher.Run();
        }
    }

    /// <summary>
    /// The user's stats and achievements. Values set with SetStat/SetAchievement are kept in a
    /// local copy; StoreStats makes them the stored ones and answers with UserStatsStored_t (and
    /// UserAchievementStored_t for each achievement unlocked since the last store).
    /// RequestCurrentStats answers with UserStatsReceived_t; the first answer loads the local
    /// copy from the stored values. As with Steam, stats can be read and written only once they
    /// have been received. Any stat or achievement name is accepted. Thread-safe.
    /// </summary>
    public static class SteamUserStats
    {
        static readonly object s_lock = new object();
        static bool s_received;
        static readonly Dictionary<string, int> s_intStats = new Dictionary<string, int>();
        static readonly Dictionary<string, float> s_floatStats = new Dictionary<string, float>();
        static readonly Dictionary<string, bool> s_achievements = new Dictionary<string, bool>();
        static Dictionary<string, int> s_storedIntStats = new Dictionary<string, int>();
        static Dictionary<string, float> s_storedFloatStats = new Dictionary<string, float>();
        static Dictionary<string, bool> s_storedAchievements = new Dictionary<string, bool>();

        static ulong GameId { get { return (ulong)new CGameID(SteamUtils.GetAppID()); } }

        /// <summary>
        /// Called as UserStatsReceived_t is delivered. The first time, the local copy is loaded
        /// from the stored one; later it is kept, unsaved changes included, as Steam's cache is.
        /// </summary>
        internal static void MarkReceived()
        {
            lock (s_lock)
            {
                if (s_received) return;
                s_received = true;
                Copy(s_storedIntStats, s_intStats);
                Copy(s_storedFloatStats, s_floatStats);
                Copy(s_storedAchievements, s_achievements);
            }
        }

        static void Copy<T>(Dictionary<string, T> from, Dictionary<string, T> to)
        {
            to.Clear();
            foreach (KeyValuePair<string, T> pair in from) to[pair.Key] = pair.Value;
        }

        public static bool RequestCurrentStats()
        {
            UserStatsReceived_t answer = new UserStatsReceived_t();
            answer.m_nGameID = GameId;
            answer.m_eResult = EResult.k_EResultOK;
            answer.m_steamIDUser = SteamUser.GetSteamID();
            CallbackDispatcher.Post(answer);
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            lock (s_lock)
            {
                pData = 0;
                if (!s_received || pchName == null) return false;
                s_intStats.TryGetValue(pchName, out pData);
                return true;
            }
        }

        public static bool SetStat(string pchName, int nData)
        {
            lock (s_lock)
            {
                if (!s_received || pchName == null) return false;
                s_intStats[pchName] = nData;
                return true;
            }
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            lock (s_lock)
            {
                pbAchieved = false;
                if (!s_received || pchName == null) return false;
                s_achievements.TryGetValue(pchName, out pbAchieved);
                return true;
            }
        }

        public static bool SetAchievement(string pchName)
        {
            lock (s_lock)
            {
                if (!s_received || pchName == null) return false;
                s_achievements[pchName] = true;
                return true;
            }
        }

        /// <summary>
        /// "name" gives the achievement's name and "hidden" "0"; no descriptions are registered,
        /// so "desc" and any other key give "".
        /// </summary>
        public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
        {
            if (pchName == null) return "";
            if (pchKey == "name") return pchName;
            if (pchKey == "hidden") return "0";
            return "";
        }

        public static bool StoreStats()
        {
            List<string> unlocked = new List<string>();
            lock (s_lock)
            {
                if (!s_received) return false;
                foreach (KeyValuePair<string, bool> pair in s_achievements)
                {
                    bool wasStored;
                    s_storedAchievements.TryGetValue(pair.Key, out wasStored);
                    if (pair.Value && !wasStored) unlocked.Add(pair.Key);
                }
                Copy(s_intStats, s_storedIntStats);
                Copy(s_floatStats, s_storedFloatStats);
                Copy(s_achievements, s_storedAchievements);
            }

            UserStatsStored_t stored = new UserStatsStored_t();
            stored.m_nGameID = GameId;
            stored.m_eResult = EResult.k_EResultOK;
            CallbackDispatcher.Post(stored);
            foreach (string name in unlocked)
            {
                UserAchievementStored_t achievement = new UserAchievementStored_t();
                achievement.m_nGameID = GameId;
                achievement.m_rgchAchievementName = name;
                CallbackDispatcher.Post(achievement);
            }
            return true;
        }

        /// <summary>Clears every stat, stored ones too, and with bAchievementsToo every achievement.</summary>
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            lock (s_lock)
            {
                s_intStats.Clear(); s_floatStats.Clear();
                s_storedIntStats.Clear(); s_storedFloatStats.Clear();
                if (bAchievementsToo) { s_achievements.Clear(); s_storedAchievements.Clear(); }
                return true;
            }
        }

        /// <summary>Answers through a CallResult: one player, the local one.</summary>
        public static SteamAPICall_t GetNumberOfCurrentPlayers()
        {
            NumberOfCurrentPlayers_t answer = new NumberOfCurrentPlayers_t();
            answer.m_bSuccess = 1;
            answer.m_cPlayers = 1;
            return CallbackDispatcher.PostCallResult(answer);
        }
    }

    public static class SteamUtils
    {
        /// <summary>The Steamworks SDK's example application id, as no steam_appid is shipped.</summary>
        public static AppId_t GetAppID()
        {
            return new AppId_t(480);
        }
    }

    /// <summary>Installed DLCs: none, unless a test installs one with SetDlcInstalled.</summary>
    public static class SteamApps
    {
        static readonly object s_lock = new object();
        static readonly HashSet<uint> s_installed = new HashSet<uint>();

        public static bool BIsDlcInstalled(AppId_t appID)
        {
            lock (s_lock) return s_installed.Contains(appID.m_AppId);
        }

        /// <summary>Stand-in only, for tests: marks a DLC installed or not.</summary>
        public static void SetDlcInstalled(AppId_t appID, bool installed)
        {
            lock (s_lock)
            {
                if (installed) s_installed.Add(appID.m_AppId);
                else s_installed.Remove(appID.m_AppId);
            }
        }
    }

    public static class SteamUser
    {
        /// <summary>The local user: the first individual account id of the public universe.</summary>
        public static CSteamID GetSteamID()
        {
            return new CSteamID(76561197960265729UL);
        }
    }

    /// <summary>The local user's name is the operating system's user name; the user has no friends online.</summary>
    public static class SteamFriends
    {
        public static string GetPersonaName()
        {
            return Environment.UserName;
        }

        public static int GetFriendCount(EFriendFlags iFriendFlags)
        {
            return 0;
        }

        public static CSteamID GetFriendByIndex(int iFriend, EFriendFlags iFriendFlags)
        {
            return CSteamID.Nil;
        }

        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            return "";
        }

        public static EPersonaState GetFriendPersonaState(CSteamID steamIDFriend)
        {
            return EPersonaState.k_EPersonaStateOffline;
        }
    }
}
