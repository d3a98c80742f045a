/*
 * Unlocks Steam achievements from a set of integer counters and writes some of those counters back
 * as Steam stats. OnEnable registers the stats callbacks and seeds counters. Update then asks
 * Steam for the current stats until that request succeeds. Once OnUserStatsReceived accepts the
 * reply for this game, it marks stats valid and loads each achievement's flag, and every later
 * frame checks each unachieved entry against its counter. Unlocks, StoreStats and winning or
 * losing game states only raise m_bStoreStats. The next Update writes the counters and stores
 * them, retrying each frame until Steam accepts. Game code feeds the counters through ChangeAchive
 * by number.
 */
using Steamworks;
using System;
using UnityEngine;

// Add this script onto the "Stats" object in the scene
// Once you set up the stats and achievements through the online steam portal
// This sample code will handle setting and retrieving stats and achievements for you.

public class SteamStatsAndAchievements : MonoBehaviour {
    //Over simplified version of the achievement setup!

    public enum Achievement : int
    {
        /// <summary>
        /// Each name, through ToString, is the API name passed to SetAchievement, GetAchievement
        /// and GetAchievementDisplayAttribute, so renaming an entry points it at a different Steam
        /// achievement.
        /// </summary>
        Category_D, //0
        First_scenario, //1
        Retro_bus,  //2
        Pro, //3
        Passengers_100, //4
        Passengers_1000, //5
        Passengers_10000, //6
        Big_money, //7
        Red_light_crossing_10, //8
        Car_collision_10, //9
        Tickets_10000, //10
        Tickets_50000, //11
        Tickets_100000, //12
        Collection, //13
        NoFuel, //14
        Wrecker, //15
        FirstDay,  //16
        Upgrade, //17
        Upgrade10, //18
        LongRoute, //19
        Day14, //20
    };

    /// <summary>
    /// Holds one entry per enum value, in enum order. The names and descriptions given here are
    /// what Render shows until OnUserStatsReceived replaces them with Steam's display attributes
    /// for each achievement that Steam recognises.
    /// </summary>
    private Achievement_t[] m_Achievements = new Achievement_t[] {
        new Achievement_t(Achievement.Category_D, "D class", "Finish learning"),
        new Achievement_t(Achievement.First_scenario, "First trip", "Successfully complete your first trip"),
        new Achievement_t(Achievement.Retro_bus, "Retro bus", "Get access to a new bus"),
        new Achievement_t(Achievement.Pro, "Professional", "End all available scenarios"),
        new Achievement_t(Achievement.Passengers_100, "New bus driver", "Transfer 100 passengers"),
        new Achievement_t(Achievement.Passengers_1000, "Experienced bus driver", "Transfer 1000 passengers"),
        new Achievement_t(Achievement.Passengers_10000, "Professional bus driver", "Transfer 10,000 passengers"),
        new Achievement_t(Achievement.Big_money, "Money trip", "Collect 3000 coins as a result of the trip"),
        new Achievement_t(Achievement.Red_light_crossing_10, "Dangerous driving", "Drive against the traffic lights 10 times"),
        new Achievement_t(Achievement.Car_collision_10, "Troublemaker", "Crash into passing cars 10 times"),
        new Achievement_t(Achievement.Tickets_10000, "Conductor", "Earn 10,000 on ticket sales"),
        new Achievement_t(Achievement.Tickets_50000, "Professional conductor", "Earn 50,000 on ticket sales"),
        new Achievement_t(Achievement.Tickets_100000, "Businessman", "Earn 100,000 on ticket sales"),
        new Achievement_t(Achievement.Collection, "Collector", "Buy every bus in the game."),
        new Achievement_t(Achievement.NoFuel, "Whoops…", "Empty your fuel tank."),
        new Achievement_t(Achievement.Wrecker, "I need help!", "Call the tow truck for the first time."),
        new Achievement_t(Achievement.FirstDay, "The first day", "Finish your first working day."),
        new Achievement_t(Achievement.Upgrade, "Upgrade", "Buy first upgrade for your bus."),
        new Achievement_t(Achievement.Upgrade10, "Advanced mechanic", "Buy 10 upgrades."),
        new Achievement_t(Achievement.LongRoute, "Long journey", "Finish route “Railway station – Nizhnyaya st."),
        new Achievement_t(Achievement.Day14, "Experienced driver", "Work as a bus driver for 14 days.")
    };

    // Our GameID
    private CGameID m_GameID;

    // Did we get the stats from Steam?
    private bool m_bRequestedStats;
    /// <summary>
    /// Becomes true only when OnUserStatsReceived gets an OK result for this game. Until then
    /// Update neither evaluates nor stores, and OnGameStateChange ignores state changes.
    /// </summary>
    private bool m_bStatsValid;

    // Should we store stats this frame?
    private bool m_bStoreStats;
    /// <summary>
    /// Running totals raised by the Add methods below. They are separate from the intAchive
    /// counters, which are the only values that drive unlocks and Steam stats.
    /// </summary>
    private int TotalPassengers = 0;
    private int TotalMoney = 0;
    private int TotalRedLightCrossing = 0;
    private int TotalCarCollision = 0;
    private int TotalTickets = 0;
    /// <summary>
    /// Counter N is the one ChangeAchive updates for number N, and it gates the achievement whose
    /// enum value is N-1; for example intAchive5 gates Passengers_100 (value 4). Only counters 5,
    /// 6, 7, 9, 10, 11, 12, 13, 18 and 19 are loaded from and written to Steam stats; the rest
    /// exist only in memory for the session.
    /// </summary>
    private int intAchive1 = 0;
    private int intAchive2 = 0;
    private int intAchive3 = 0;
    private int intAchive4 = 0;
    private int intAchive5 = 0;
    private int intAchive6 = 0;
    private int intAchive7 = 0;
    private int intAchive8 = 0;
    private int intAchive9 = 0;
    private int intAchive10 = 0;
    private int intAchive11 = 0;
    private int intAchive12 = 0;
    private int intAchive13 = 0;
    private int intAchive14 = 0;
    private int intAchive15 = 0;
    private int intAchive16 = 0;
    private int intAchive17 = 0;
    private int intAchive18 = 0;
    private int intAchive19 = 0;
    private int intAchive20 = 0;
    private int intAchive21 = 0;
    private int CarCollision = 0;
    private int Tickets = 0;

    protected Callback<UserStatsReceived_t> m_UserStatsReceived;
    protected Callback<UserStatsStored_t> m_UserStatsStored;
    protected Callback<UserAchievementStored_t> m_UserAchievementStored;

    /// <summary>
    /// Returns before registering anything if Steam is not up, so none of the handlers below will
    /// ever run for this enable.
    /// </summary>
    void OnEnable() {
        if(!SteamManager.Initialized)
            return;

        // Cache the GameID for use in the Callbacks
        m_GameID = new CGameID(SteamUtils.GetAppID());

        // Handlers are registered before any stats request goes out in Update, so the replies have
        // somewhere to land.
        m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
        m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
        m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

        // These need to be reset to get the stats upon an Assembly reload in the Editor.
        m_bRequestedStats = false;
        m_bStatsValid = false;

        // Several counters read the same stat name, so they all start with the same value. With
        // Passengers at 1500, intAchive5, intAchive6 and intAchive7 are each 1500, which passes
        // the 100 and 1000 thresholds but not 10000.
        SteamUserStats.GetStat("Passengers", out intAchive5);
        SteamUserStats.GetStat("Passengers", out intAchive6);
        SteamUserStats.GetStat("Passengers", out intAchive7);
        SteamUserStats.GetStat("RedLightCrossing", out intAchive9);
        SteamUserStats.GetStat("CarCollision", out intAchive10);
        SteamUserStats.GetStat("Money", out intAchive11);
        SteamUserStats.GetStat("Money", out intAchive12);
        SteamUserStats.GetStat("Money", out intAchive13);
        SteamUserStats.GetStat("Upgrades", out intAchive18);
        SteamUserStats.GetStat("Upgrades", out intAchive19);
    }

    /// <summary>
    /// Only raises the flag. The actual write happens at the end of a later Update, after
    /// achievements are evaluated, and only once stats are valid.
    /// </summary>
    public void StoreStats()
    {
        // Store stats in the Steam database.
        m_bStoreStats = true;
    }

    //-----------------------------------------------------------------------------
    // Purpose: Update stats state
    //-----------------------------------------------------------------------------
    void Update() {
        if(!SteamManager.Initialized)
            return;

        // m_bRequestedStats keeps the result of RequestCurrentStats, so a false return makes the
        // next frame ask again, while a true one stops further requests.
        if(!m_bRequestedStats) {
            // Is Steam loaded? If not we can't get stats.
            if (!SteamManager.Initialized) {
                m_bRequestedStats = true;
                return;
            }
            // Request user stats.
            bool bSuccess = SteamUserStats.RequestCurrentStats();
            // This function should only return false if we weren't logged in, and we already checked that.
            // But handle it being false again anyway, just ask again later.
            m_bRequestedStats = bSuccess;
        }

        // Nothing is evaluated or stored before Steam's stats have arrived, so an early StoreStats
        // or unlock request waits here until then.
        if(!m_bStatsValid)
            return;

        // Evaluate achievements

        foreach(Achievement_t ach in m_Achievements)
        {
            // Entries already marked achieved, whether loaded from Steam or unlocked this session,
            // are skipped, so each one is unlocked at most once while its flag stays set.
            if (ach.m_bAchieved)
                continue;

            // There are two kinds of test. Flag-style counters unlock on any nonzero value,
            // including a negative one. Count-style counters unlock when they reach their
            // threshold with >=.
            switch(ach.m_eAchievementID)
            {
                case Achievement.Category_D:
                    if (intAchive1 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.First_scenario:
                    if (intAchive2 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Retro_bus:
                    if (intAchive3 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Pro:
                    if (intAchive4 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Passengers_100:
                    if (intAchive5 >= 100)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Passengers_1000:
                    if (intAchive6 >= 1000)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Passengers_10000:
                    if (intAchive7 >= 10000)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Big_money:
                    if (intAchive8 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Red_light_crossing_10:
                    if (intAchive9 >= 10)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Car_collision_10:
                    if (intAchive10 >= 10)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Tickets_10000:
                    // The three ticket achievements test counters loaded from the Money stat, so a
                    // Money value of 60000 unlocks Tickets_10000 and Tickets_50000 but not
                    // Tickets_100000.
                    if (intAchive11 >= 10000)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Tickets_50000:
                    if (intAchive12 >= 50000)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Tickets_100000:
                    if (intAchive13 >= 100000)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Collection:
                    if (intAchive14 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.NoFuel:
                    if (intAchive15 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Wrecker:
                    if (intAchive16 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.FirstDay:
                    if (intAchive17 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Upgrade:
                    if (intAchive18 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Upgrade10:
                    // Both upgrade counters are loaded from the Upgrades stat. With Upgrades at 3,
                    // Upgrade unlocks because the value is nonzero, while Upgrade10 waits for 10.
                    if (intAchive19 >= 10)
                        UnlockAchievement(ach);
                    break;
                case Achievement.LongRoute:
                    if (intAchive20 != 0)
                        UnlockAchievement(ach);
                    break;
                case Achievement.Day14:
                    if (intAchive21 != 0)
                        UnlockAchievement(ach);
                    break;

            }
        }

        //Store stats in the Steam database if necessary
        if (m_bStoreStats) {
            // already set any achievements in UnlockAchievement
            SteamUserStats.SetStat("Passengers", intAchive5);
            // Each repeated SetStat on the same name overwrites the previous one. The values sent
            // are therefore those of the last counter per name: intAchive7 for Passengers,
            // intAchive13 for Money and intAchive19 for Upgrades.
            SteamUserStats.SetStat("Passengers", intAchive6);
            SteamUserStats.SetStat("Passengers", intAchive7);
            SteamUserStats.SetStat("RedLightCrossing", intAchive9);
            SteamUserStats.SetStat("CarCollision", intAchive10);
            SteamUserStats.SetStat("Money", intAchive11);
            SteamUserStats.SetStat("Money", intAchive12);
            SteamUserStats.SetStat("Money", intAchive13);
            SteamUserStats.SetStat("Upgrades", intAchive18);
            SteamUserStats.SetStat("Upgrades", intAchive19);

            // A false result keeps m_bStoreStats true, so the whole block, including the SetStat
            // calls, runs again on the next frame.
            bool bSuccess = SteamUserStats.StoreStats();
            // If this failed, we never sent anything to the server, try
            // again later.
            m_bStoreStats = !bSuccess;
        }
    }

    public void AddDistanceTraveled(float flDistance) {
        
    }

    public void AddPassengers(int passengers)
    {
        TotalPassengers += passengers;
    }

    public void AddMoney(int money)
    {
        TotalMoney += money;
    }

    public void AddRedLightCrossing(int redLightCrossing)
    {
        TotalRedLightCrossing += redLightCrossing;
    }

    public void AddCarCollision(int carCollision)
    {
        TotalCarCollision += carCollision;
    }

    public void AddTickets(int tickets)
    {
        TotalTickets += tickets;
    }

    //number - номер 
    //state - запись/сброс значения 
    public void ChangeAchive(int numberAchive, int state)
    {
        // Adds state to counter numberAchive. Only numbers 1 to 21 match a case, and any other
        // number changes nothing. A negative state lowers the counter, so passing the negative of
        // the current value resets it. The change reaches Steam only on a later store. For
        // example, ten calls of ChangeAchive(10, 1) from 0 bring intAchive10 to 10, and the next
        // Update unlocks Car_collision_10, which also requests a store.
        switch (numberAchive)
                   {
                    case 1:
                        intAchive1 += state;
                        break;
                    case 2:
                         intAchive2 += state;
                          break;
                    case 3:
                        intAchive3 += state;
                        break;
                    case 4:
                        intAchive4 += state;
                        break;
                    case 5:
                        intAchive5 += state;
                        break;
                    case 6:
                        intAchive6 += state;
                        break;
                    case 7:
                        intAchive7 += state;
                        break;
                    case 8:
                        intAchive8 += state;
                        break;
                    case 9:
                        intAchive9 += state;
                        break;
                    case 10:
                        intAchive10 += state;
                        break;
                    case 11:
                        intAchive11 += state;
                        break;
                    case 12:
                        intAchive12 += state;
                        break;
                    case 13:
                        intAchive13 += state;
                        break;
                    case 14:
                        intAchive14 += state;
                        break;
                    case 15:
                        intAchive15 += state;
                        break;
                    case 16:
                        intAchive16 += state;
                        break;
                    case 17:
                        intAchive17 += state;
                        break;
                    case 18:
                        intAchive18 += state;
                        break;
                    case 19:
                        intAchive19 += state;
                        break;
                    case 20:
                        intAchive20 += state;
                        break;
                    case 21:
                        intAchive21 += state;
                        break;
             }
   
    }




    /// <summary>
    /// Only the winner and loser states request a store. Any other state, such as the Active state
    /// sent by Render's reset button, changes nothing, and all states are ignored before stats are
    /// valid.
    /// </summary>
    public void OnGameStateChange(EClientGameState eNewState)
    {
        
        if (!m_bStatsValid)
            return;

        switch (eNewState) 
        {
            case EClientGameState.k_EClientGameWinner:
            case EClientGameState.k_EClientGameLoser:
                m_bStoreStats = true;
                break;
        }

    }

    //-----------------------------------------------------------------------------
    // Purpose: Unlock this achievement
    //-----------------------------------------------------------------------------
    private void UnlockAchievement(Achievement_t achievement)
    {
        // The local flag is set first so the Update loop skips this entry from now on. Storing is
        // deferred through m_bStoreStats to the end of the current Update rather than done per
        // unlock.
        achievement.m_bAchieved = true;

        // mark it down
        SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString()); 

        // Store stats end of frame
        m_bStoreStats = true;
    }

    //-----------------------------------------------------------------------------
    // Purpose: We have stats data from Steam. It is authoritative, so update
    //			our data with those results now.
    //-----------------------------------------------------------------------------
    private void OnUserStatsReceived(UserStatsReceived_t pCallback) {
        if(!SteamManager.Initialized)
            return;

        // we may get callbacks for other games' stats arriving, ignore them
        if((ulong)m_GameID == pCallback.m_nGameID) {
            if(EResult.k_EResultOK == pCallback.m_eResult) {
                Debug.Log("Received stats and achievements from Steam\n");

                // Set before loading so that evaluation starts on the next Update, even if some
                // achievement lookups below fail.
                m_bStatsValid = true;

                // load achievements
                foreach (Achievement_t ach in m_Achievements) {
                    // GetAchievement writes Steam's achieved state straight into the entry. When
                    // it returns false, the entry keeps whatever flag and text it had, and only
                    // the warning is logged.
                    bool ret = SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved);
                    if(ret) {
                        ach.m_strName = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
                        ach.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
                    } else {
                        Debug.LogWarning("SteamUserStats.GetAchievement failed for Achievement " + ach.m_eAchievementID + "\nIs it registered in the Steam Partner site?");
                    }
                }
                // Reloading replaces these ten counters with Steam's values, discarding any
                // ChangeAchive increments to them since the last load. The other counters keep
                // their in-memory values.
                SteamUserStats.GetStat("Passengers", out intAchive5);
                SteamUserStats.GetStat("Passengers", out intAchive6);
                SteamUserStats.GetStat("Passengers", out intAchive7);
                SteamUserStats.GetStat("RedLightCrossing", out intAchive9);
                SteamUserStats.GetStat("CarCollision", out intAchive10);
                SteamUserStats.GetStat("Money", out intAchive11);
                SteamUserStats.GetStat("Money", out intAchive12);
                SteamUserStats.GetStat("Money", out intAchive13);
                SteamUserStats.GetStat("Upgrades", out intAchive18);
                SteamUserStats.GetStat("Upgrades", out intAchive19);


                




            } else
                Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: Our stats data was stored!
    //-----------------------------------------------------------------------------
    private void OnUserStatsStored(UserStatsStored_t pCallback) {
        // we may get callbacks for other games' stats arriving, ignore them
        if((ulong)m_GameID == pCallback.m_nGameID) {
            if(EResult.k_EResultOK == pCallback.m_eResult) {
                Debug.Log("StoreStats - success");
            } else if(EResult.k_EResultInvalidParam == pCallback.m_eResult) {
                // One or more stats we set broke a constraint. They've been reverted,
                // and we should re-iterate the values now to keep in sync.
                Debug.Log("StoreStats - some failed to validate");
                // Fake up a callback here so that we re-load the values.
                UserStatsReceived_t callback = new UserStatsReceived_t();
                callback.m_eResult = EResult.k_EResultOK;
                callback.m_nGameID = (ulong)m_GameID;
                // The synthetic callback carries this game's ID and an OK result, so it passes
                // both checks in OnUserStatsReceived and reloads flags and counters from Steam.
                OnUserStatsReceived(callback);
            } else {
                Debug.Log("StoreStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: An achievement was stored
    //-----------------------------------------------------------------------------
    private void OnAchievementStored(UserAchievementStored_t pCallback) {
        // We may get callbacks for other games' stats arriving, ignore them
        if((ulong)m_GameID == pCallback.m_nGameID) {
            // A maximum progress of zero marks a completed unlock, while any other value reports
            // partial progress toward the achievement.
            if(0 == pCallback.m_nMaxProgress) {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
            } else {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
            }
        }
    }

    /// <summary>
    /// Draws with GUI and GUILayout, so it must be called during a Unity OnGUI pass. The red
    /// content color it sets stays in effect for whatever is drawn after it in that pass.
    /// </summary>
    public void Render() {
        if (!SteamManager.Initialized)
        {
            GUILayout.Label("Steamworks not Initialized");
            return;
        }

        GUI.contentColor = Color.red;
        GUILayout.Label("stat_01: " + intAchive1);
        GUILayout.Label("stat_02: " + intAchive2);
        GUILayout.Label("stat_03: " + intAchive3);

        GUILayout.Label("stat_04: " + intAchive4);
        GUILayout.Label("stat_05: " + intAchive5);
        GUILayout.Label("stat_06: " + intAchive6);
        GUILayout.Label("stat_07: " + intAchive7);

        GUILayout.Label("stat_08: " + intAchive8);
        GUILayout.Label("stat_09: " + intAchive9);
        GUILayout.Label("stat_10: " + intAchive10);
        GUILayout.Label("stat_11: " + intAchive11);

        GUILayout.Label("stat_12: " + intAchive12);
        GUILayout.Label("stat_13: " + intAchive13);
        GUILayout.Label("stat_14: " + intAchive14);
        GUILayout.Label("stat_15: " + intAchive15);

        GUILayout.Label("stat_16: " + intAchive16);
        GUILayout.Label("stat_17: " + intAchive17);
        GUILayout.Label("stat_18: " + intAchive18);
        GUILayout.Label("stat_19: " + intAchive19);

        GUILayout.Label("stat_20: " + intAchive20);
        GUILayout.Label("stat_21: " + intAchive21);
        // The achievement list sits in a 500-pixel-wide area against the right screen edge, apart
        // from the counter labels on the left.
        GUILayout.BeginArea(new Rect(Screen.width - 500, 0, 500, 800));
        foreach (Achievement_t ach in m_Achievements) {
            GUILayout.Label(ach.m_eAchievementID.ToString() + ach.m_strName + " - " + ach.m_strDescription + " Achieved: " + ach.m_bAchieved);
        }

        // ResetAllStats(true) clears achievements as well as stats. The following request brings a
        // fresh OnUserStatsReceived that reloads flags and the ten Steam-backed counters, while
        // the memory-only counters keep their values.
        if (GUILayout.Button("RESET STATS AND ACHIEVEMENTS"))  {

            SteamUserStats.ResetAllStats(true);
            SteamUserStats.RequestCurrentStats();
            OnGameStateChange(EClientGameState.k_EClientGameActive);
        }
        GUILayout.EndArea();
    }

    //-----------------------------------------------------------------------------
    // Purpose: Helper class to hold and display achievements
    //-----------------------------------------------------------------------------
    class Achievement_t {

        /// <summary>
        /// Achievement_t is a class, so changing m_bAchieved or the text through a foreach variable
        /// in Update or OnUserStatsReceived changes the array's own entry.
        /// </summary>
        public Achievement m_eAchievementID;
        public string m_strName;
        public string m_strDescription;
        public bool m_bAchieved;

        /// <summary>
        /// Creates an Achievement. You must also mirror the data provided here in https://partner.steamgames.com/apps/achievements/yourappid
        /// </summary>
        /// <param name="achievementID">The "API Name Progress Stat" used to uniquely identify the achievement.</param>
        /// <param name="name">The "Display Name" that will be shown to players in game and on the Steam Community.</param>
        /// <param name="desc">The "Description" that will be shown to players in game and on the Steam Community.</param>
        public Achievement_t(Achievement achievementID, string name, string desc) {
            m_eAchievementID = achievementID;
            m_strName = name;
            m_strDescription = desc;
            m_bAchieved = false;
        }
    };
}
