using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Short message panel of the garage, e.g. "not enough money"; it closes by itself after
    /// showTime seconds of real time.
    /// </summary>
    public class GarageHint : MonoBehaviour
    {
        [SerializeField] private GameObject hintPanel;
        [SerializeField] private Text hintText;
        [SerializeField] private float showTime = 3.0f;

        private float hideTimer;

        private void Awake()
        {
            hintPanel.SetActive(false);
        }

        /// <summary>
        /// Shows the text; a new hint replaces the old one and restarts the timer.
        /// </summary>
        public void Show(string text)
        {
            hintText.text = text;
            hintPanel.SetActive(true);
            hideTimer = showTime;
        }

        private void Update()
        {
            if (hideTimer <= 0)
                return;

            // Real time, so the hint also closes while the game is paused.
            hideTimer -= Time.unscaledDeltaTime;
            if (hideTimer <= 0)
                hintPanel.SetActive(false);
        }
    }
}
