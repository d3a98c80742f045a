/*
 * Refreshes the day and time label at most once per second, looking up the GameTime component on
 * each refresh until one has been found.
 */
using FreeMode.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    public class TimeDrawer : MonoBehaviour
    {
        [SerializeField] private Text timeText;
        private GameTime timeComponent;
        private float resetTimer;
        private void Update()
        {
            // Counts down the one-second delay; the first Update draws at once because the timer
            // starts at 0.
            if(resetTimer > 0)
            {
                resetTimer -= Time.deltaTime;
                return;
            }
            SetupTimeComponent();
            timeText.text =
                LocalizationStorage.GetTranslation("Day") + " " +
                timeComponent.timeKeeper.Day.ToString() +
                ", " + timeComponent.timeKeeper.GetTimeString();
            resetTimer = 1.0f;
        }
        private void SetupTimeComponent()
        {
            if (!timeComponent)
                timeComponent = FindObjectOfType<GameTime>();
        }
    }
}
