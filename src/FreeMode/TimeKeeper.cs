/*
 * Counts day, hour, minute and second, and is serialized in the player's save. It converts the
 * time to a fractional hour for a TOD_Sky and raises onNewHour each time AddHour runs. The day
 * only advances when AddHour wraps past 23, and reaching day 2 or day 15 grants an achievement.
 * GameTime drives it through AddSeconds. The string getters zero-pad each field for display.
 */
namespace FreeMode
{
    [System.Serializable]
    public class TimeKeeper
    {
        public delegate void OnHourEventHandler(int hour);

        public int Day;
        public int Hour;
        public int Minute;
        public int Second;
        public TOD_Sky todSky;

        public event OnHourEventHandler onNewHour;

        public TimeKeeper(int day, int hour, int minute = 0, int second = 0)
        {
            Day = day;
            SetTime(hour, minute, second);
        }

        public void UpdateSky()
        {
            if (todSky)
            {
                // Converts to a fractional hour: 13:30:36 gives 13 + 0.5 + 0.01 = 13.51.
                todSky.Cycle.Hour = Hour + (Minute / 60f) + (Second / 60f / 60f);
            }
            else
            {
                UnityEngine.Debug.LogWarning("No Time of Day sky setted up in TimeKeeper of GameTime.");
            }
        }

        public void SetTime(int hour, int minute = 0, int second = 0)
        {
            Hour = hour;
            Minute = minute;
            Second = second;
            UpdateSky();
        }

        public void AddSecond()
        {
            Second++;
            if (Second > 59)
            {
                Second = 0;
                AddMinute();
            }
            UpdateSky();
        }

        public void AddSeconds(int seconds)
        {
            Second += seconds;
            // Carries whole minutes out of the seconds. Second 50 plus 25 gives 75, so Second
            // becomes 15 and Minute rises by 1. The sky is refreshed here only when an hour
            // carries through AddHour.
            int newSecond = Second % 60;
            int addTime = Second / 60;
            Second = newSecond;
            Minute += addTime;
            int newMinute = Minute % 60;
            int addHours = Minute / 60;
            Minute = newMinute;
            // When at least one hour carries, this calls AddHour once.
            if (addHours > 0)
            {
                AddHour();
            }
        }

        public void AddMinute()
        {
            Minute++;
            if (Minute > 59)
            {
                Minute = 0;
                AddHour();
            }
            UpdateSky();
        }

        public void AddHour()
        {
            Hour++;
            if (Hour > 23)
            {
                Hour = 0;
                AddDay();
            }
            UpdateSky();

            // An exception from a handler is logged rather than passed up, so the clock keeps
            // running. Handlers after a throwing one in the same event do not run.
            try
            {
                if (onNewHour != null)
                {
                    onNewHour(Hour);
                }
            }
            catch (System.Exception exception)
            {
                UnityEngine.Debug.LogError("OnNewHour Error: " + exception.ToString());
            }
        }

        public void AddDay()
        {
            Day++;
            // Day 2 is reached at the first midnight, because keepers start on day 1.
            if (Day == 2)
            {
                AchievementsHandler.AddAchievement(SteamStatsAndAchievements.Achievement.FirstDay);
            }
            if (Day == 15)
            {
                AchievementsHandler.AddAchievement(SteamStatsAndAchievements.Achievement.Day14);
            }
        }

        public string GetHourString()
        {
            // Pads to two digits, so 7 becomes "07".
            return (Hour < 10 ? "0" : "") + Hour;
        }

        public string GetMinuteString()
        {
            return (Minute < 10 ? "0" : "") + Minute;
        }

        public string GetSecondString()
        {
            return (Second < 10 ? "0" : "") + Second;
        }

        public string GetTimeString()
        {
            string hours = GetHourString();
            string minutes = GetMinuteString();
            string seconds = GetSecondString();
            return hours + ":" + minutes + ":" + seconds;
        }
    }
}
