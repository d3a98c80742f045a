using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.UI
{
    /// <summary>
    /// Free-mode HUD: the action-spot prompt, the wrecker (tow truck) window and the button that
    /// speeds up the game clock. Other scripts reach it through sceneSingleton.
    /// </summary>
    public class FreeModeUIController : MonoBehaviour
    {
        [SerializeField] private Text spotActionText;

        [Header("Wrecker window")]
        [SerializeField] private GameObject wreckerWindow;
        [SerializeField] private Text wreckerPriceText;
        [SerializeField] private Button wreckerCallButton;
        [SerializeField] private Button wreckerCancelButton;

        [Header("Game clock")]
        [SerializeField] private Button timeSpeedButton;
        [Tooltip("How many times faster the game clock runs while sped up.")]
        [SerializeField] private int timeSpeedUp = 10;

        public static FreeModeUIController sceneSingleton { get; protected set; }

        private bool isTimeSpedUp;

        private void Awake()
        {
            sceneSingleton = this;

            wreckerCallButton.onClick.AddListener(OnWreckerCallClick);
            wreckerCancelButton.onClick.AddListener(() => HideWreckerWindow(true));
            timeSpeedButton.onClick.AddListener(() => SetTimeSpedUp(!isTimeSpedUp));

            wreckerWindow.SetActive(false);
            SetSpotActionText("");
        }

        /// <summary>
        /// Shows the prompt of the spot the bus stands in; "" hides it. The prompt's object stays
        /// active, so the pause menu can hide it on its own (GetSpotActionTextGO).
        /// </summary>
        public void SetSpotActionText(string text)
        {
            spotActionText.text = text;
            spotActionText.enabled = !string.IsNullOrEmpty(text);
        }

        public GameObject GetSpotActionTextGO()
        {
            return spotActionText.gameObject;
        }

        /// <summary>
        /// Offers a tow to the nearest garage and stops the game while the offer is open. Out of
        /// fuel the offer cannot be declined. Ignored when there is no bus (in the garage).
        /// </summary>
        public void ShowWreckerWindow(bool isOutOfFuel)
        {
            if (!FindObjectOfType<BusControl>())
                return;

            // Opening it again (F4) keeps an out-of-fuel offer undeclinable.
            bool canDecline = !isOutOfFuel && (!wreckerWindow.activeSelf || wreckerCancelButton.gameObject.activeSelf);

            wreckerWindow.SetActive(true);
            wreckerCancelButton.gameObject.SetActive(canDecline);
            wreckerPriceText.text = FreeModeController.sceneSingleton.WreckerPrice + " ₽";

            Time.timeScale = 0;
            Cursor.lockState = CursorLockMode.Confined;
            Cursor.visible = true;
        }

        /// <summary>
        /// Closes the wrecker window; with resumeGame the game runs again. WreckToGarage passes
        /// false because it restores the time itself.
        /// </summary>
        public void HideWreckerWindow(bool resumeGame)
        {
            wreckerWindow.SetActive(false);

            if (resumeGame)
            {
                Time.timeScale = 1;
                Cursor.visible = false;
            }
        }

        /// <summary>
        /// Puts the game clock back to its normal speed.
        /// </summary>
        public void ResetTimeSpeed()
        {
            SetTimeSpedUp(false);
        }

        private void OnWreckerCallClick()
        {
            FreeModeController.sceneSingleton.WreckToGarage();
        }

        /// <summary>
        /// Lets the player wait in the garage for the hour they want.
        /// </summary>
        private void SetTimeSpedUp(bool spedUp)
        {
            GameTime gameTime = FindObjectOfType<GameTime>();

            if (spedUp == isTimeSpedUp || !gameTime)
                return;

            isTimeSpedUp = spedUp;
            gameTime.timeSpeed = spedUp ? gameTime.timeSpeed * timeSpeedUp : gameTime.timeSpeed / timeSpeedUp;
        }

        private void OnDestroy()
        {
            if (sceneSingleton == this)
                sceneSingleton = null;
        }
    }
}
