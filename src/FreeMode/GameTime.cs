/*
 * Keeps the in-game clock running. Awake creates a TimeKeeper from startHour and startMinute on
 * day 1. A coroutine then adds timeSpeed game seconds for every real second unless Pause was
 * called. The keeper is linked to the scene's TOD_Sky so the sky follows the time.
 * SetOtherTimeKeeper swaps in another keeper, such as a saved one, and raises onNewTimeKeeperSet
 * for listeners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FreeMode
{
    public class GameTime : MonoBehaviour
    {
        public int startHour = 13;
        public int startMinute = 20;

        /// <summary>
        /// For example, a value of 60 advances the game clock one minute per real second.
        /// </summary>
        public int timeSpeed = 1; // How many seconds skips by one second of real time

        private TOD_Sky todSky;
        private bool isPaused = false;

        public TimeKeeper timeKeeper { get; protected set; }

        public delegate void OnNewTimeKeeperSet(TimeKeeper timeKeeper);
        public event OnNewTimeKeeperSet onNewTimeKeeperSet;

        private void Awake()
        {
            timeKeeper = new TimeKeeper(1, startHour, startMinute);
        }

        private void Start()
        {
            StartCoroutine(CountSeconds());
            GetTodSky();
        }

        public void GetTodSky()
        {
            todSky = FindObjectOfType<TOD_Sky>();
            timeKeeper.todSky = todSky;
            timeKeeper.UpdateSky();
        }

        private IEnumerator CountSeconds()
        {
            while (true)
            {
                if (!isPaused)
                {
                    timeKeeper.AddSeconds(timeSpeed);
                }
                // WaitForSeconds uses scaled time, so the clock also stops while Time.timeScale is
                // 0.
                yield return new WaitForSeconds(1);
            }
        }

        public void SetOtherTimeKeeper(TimeKeeper newTimeKeeper)
        {
            todSky = FindObjectOfType<TOD_Sky>();
            newTimeKeeper.todSky = todSky;
            newTimeKeeper.UpdateSky();
            // Handlers attached to the old keeper's onNewHour stay on the old object. The event
            // below lets listeners attach to the new keeper.
            timeKeeper = newTimeKeeper;
            if (onNewTimeKeeperSet != null)
            {
                onNewTimeKeeperSet(timeKeeper);
            }
        }

        public void ResetTime()
        {
            // Only the hour, minute and second reset; the day count is kept.
            timeKeeper.SetTime(startHour, startMinute);
        }

        public void Pause()
        {
            isPaused = true;
        }

        public void Continue()
        {
            isPaused = false;
        }
    }
}
