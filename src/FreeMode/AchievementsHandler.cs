using UnityEngine;

namespace FreeMode
{
    /// <summary>
    /// Grants each achievement once. The PlayerPrefs flag "Achievement" + name blocks repeats.
    /// </summary>
    public static class AchievementsHandler
    {
        private static SteamStatsAndAchievements _statsAndAchievements;

        /// <summary>
        /// Looked up on first use of the class, and again once that object is gone (a new scene
        /// has its own). With no stats object in the scene the call returns early.
        /// </summary>
        static AchievementsHandler()
        {
            _statsAndAchievements = Object.FindObjectOfType<SteamStatsAndAchievements>();
        }
        
        public static void AddAchievement(SteamStatsAndAchievements.Achievement achievement, bool isAddProgress = false)
        {
            if (!_statsAndAchievements)
                _statsAndAchievements = Object.FindObjectOfType<SteamStatsAndAchievements>();
            if (!_statsAndAchievements)
                return;
            
            var achiveNameInPrefs = "Achievement" + achievement.ToString();
            
            if (PlayerPrefs.HasKey(achiveNameInPrefs))
                return;
            
            // The stats index is the enum value plus one.
            _statsAndAchievements.ChangeAchive(((int)achievement + 1), 1);
            _statsAndAchievements.StoreStats();
            
            // Progress calls leave no flag, so they can be reported again.
            if (!isAddProgress)
                PlayerPrefs.SetInt(achiveNameInPrefs, 1);
        }
    }
}
