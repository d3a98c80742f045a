using UnityEngine;

namespace FreeMode
{
    /// <summary>
    /// Changes the weather at random over game time: each weather lasts a random number of game
    /// minutes, then clear weather or one of weatherEffects (rain, fog, ...), all equally likely,
    /// follows.
    /// Game minutes pass with the scene GameTime's timeSpeed; RewindTime jumps over skipped time.
    /// </summary>
    public class WeatherRandomizer : MonoBehaviour
    {
        [Tooltip("One object per weather kind; clear weather has all of them off.")]
        [SerializeField] private GameObject[] weatherEffects;
        [Tooltip("Game minutes one weather lasts at least.")]
        [SerializeField] private int minWeatherMinutes = 30;
        [Tooltip("Game minutes one weather lasts at most.")]
        [SerializeField] private int maxWeatherMinutes = 180;

        private GameTime gameTime;
        private float minutesLeft;

        private void Start()
        {
            gameTime = FindObjectOfType<GameTime>();
            NextWeather();
        }

        private void Update()
        {
            if (!gameTime)
                return;
            // timeSpeed game seconds pass per real second, and none while the game is paused.
            AdvanceMinutes(Time.deltaTime * gameTime.timeSpeed / 60f);
        }

        /// <summary>
        /// Moves the weather on by the given game minutes at once, as if they had passed; the
        /// weather changes as many times as it would have in that time.
        /// </summary>
        public void RewindTime(int minutes)
        {
            if (minutes <= 0)
                return;
            AdvanceMinutes(minutes);
        }

        private void AdvanceMinutes(float minutes)
        {
            while (minutes >= minutesLeft)
            {
                minutes -= minutesLeft;
                NextWeather();
            }
            minutesLeft -= minutes;
        }

        private void NextWeather()
        {
            int weather = Random.Range(-1, weatherEffects.Length);

            for (int i = 0; i < weatherEffects.Length; i++)
                weatherEffects[i].SetActive(i == weather);

            // At least one minute, so a long rewind always ends.
            minutesLeft = Mathf.Max(1, Random.Range(minWeatherMinutes, maxWeatherMinutes + 1));
        }
    }
}
