using FreeMode.Garage;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.UI
{
    /// <summary>
    /// Free-mode HUD: the action-spot prompt, the wrecker (tow truck) window and the game clock
    /// speed button. Other scripts reach it through sceneSingleton, which is cleared in OnDestroy.
    /// </summary>
    public class FreeModeUIController : MonoBehaviour
    {
        [Tooltip("Object hidden by the pause menu; the prompt text itself may sit inside it.")]
        [SerializeField] private GameObject spotActionTextObject;
        [SerializeField] private Text spotActionText;
        [SerializeField] private Image spotActionBackground;

        [Header("Wrecker window")]
        [SerializeField] private GameObject wreckerWindow;
        [SerializeField] private Text wreckerPriceText;
        [Tooltip("Shown only when the window was opened because the fuel ran out.")]
        [SerializeField] private GameObject noFuelMessage;
        [SerializeField] private Button wreckerCallButton;
        [SerializeField] private Button wreckerCancelButton;

        [Header("Game clock speed")]
        [SerializeField] private Button timeSpeedButton;
        [SerializeField] private Text timeSpeedText;
        [Tooltip("Multipliers of GameTime.timeSpeed cycled by the button; the first one is normal speed.")]
        [SerializeField] private int[] timeSpeedMultipliers = { 1, 2, 5, 10 };

        public static FreeModeUIController sceneSingleton { get; protected set; }

        private GameTime gameTime;
        private int normalTimeSpeed;
        private int timeSpeedIndex;

        private void Awake()
        {
            sceneSingleton = this;

            if (wreckerCallButton)
                wreckerCallButton.onClick.AddListener(OnWreckerCallClick);
            if (wreckerCancelButton)
                wreckerCancelButton.onClick.AddListener(OnWreckerCancelClick);
            if (timeSpeedButton)
                timeSpeedButton.onClick.AddListener(OnTimeSpeedClick);

            if (wreckerWindow)
                wreckerWindow.SetActive(false);
            SetSpotActionText("");
        }

        private void Start()
        {
            DrawTimeSpeed();
        }

        /// <summary>
        /// Shows the prompt of the spot the bus stands in; an empty or null text hides it. The
        /// object returned by GetSpotActionTextGO is left active, so the pause menu can hide and
        /// show it independently.
        /// </summary>
        public void SetSpotActionText(string text)
        {
            bool isVisible = !string.IsNullOrEmpty(text);
            if (spotActionText)
            {
                spotActionText.text = isVisible ? text : "";
                spotActionText.enabled = isVisible;
            }
            if (spotActionBackground)
                spotActionBackground.enabled = isVisible;
        }

        public GameObject GetSpotActionTextGO()
        {
            if (spotActionTextObject)
                return spotActionTextObject;
            return spotActionText.gameObject;
        }

        /// <summary>
        /// Offers a tow to the nearest garage for FreeModeController.WreckerPrice and stops the game
        /// while the offer is open. When the fuel ran out the offer cannot be declined, since the
        /// bus cannot move any more. Ignored while the garage is open or when there is no bus.
        /// </summary>
        public void ShowWreckerWindow(bool isOutOfFuel)
        {
            if (!wreckerWindow)
                return;
            if (GarageController.sceneSingleton && GarageController.sceneSingleton.IsGarageOpened)
                return;
            if (!FindObjectOfType<BusControl>())
                return;

            // A second call while the window is open keeps the no-fuel state once it was set.
            bool wasOpen = wreckerWindow.activeSelf;
            bool forced = isOutOfFuel || (wasOpen && noFuelMessage && noFuelMessage.activeSelf);

            wreckerWindow.SetActive(true);
            if (noFuelMessage)
                noFuelMessage.SetActive(forced);
            if (wreckerCancelButton)
                wreckerCancelButton.gameObject.SetActive(!forced);
            if (wreckerPriceText && FreeModeController.sceneSingleton)
                wreckerPriceText.text = FreeModeController.sceneSingleton.WreckerPrice + " ₽";

            Time.timeScale = 0;
            Cursor.lockState = CursorLockMode.Confined;
            Cursor.visible = true;
        }

        /// <summary>
        /// Closes the wrecker window. With resumeGame the game time runs again and the cursor is
        /// hidden; WreckToGarage passes false because it restores the time itself.
        /// </summary>
        public void HideWreckerWindow(bool resumeGame)
        {
            if (wreckerWindow)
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
            if (timeSpeedIndex == 0)
                return;
            timeSpeedIndex = 0;
            ApplyTimeSpeed();
        }

        private void OnWreckerCallClick()
        {
            if (FreeModeController.sceneSingleton)
                FreeModeController.sceneSingleton.WreckToGarage();
        }

        private void OnWreckerCancelClick()
        {
            HideWreckerWindow(true);
        }

        private void OnTimeSpeedClick()
        {
            if (timeSpeedMultipliers.Length == 0)
                return;
            timeSpeedIndex = (timeSpeedIndex + 1) % timeSpeedMultipliers.Length;
            ApplyTimeSpeed();
        }

        /// <summary>
        /// The normal speed is the scene GameTime's own timeSpeed, read before the first change.
        /// </summary>
        private void ApplyTimeSpeed()
        {
            if (!gameTime)
            {
                gameTime = FreeModeController.sceneSingleton ? FreeModeController.sceneSingleton.sceneGameTime : null;
                if (!gameTime)
                    gameTime = FindObjectOfType<GameTime>();
                if (!gameTime)
                    return;
                normalTimeSpeed = gameTime.timeSpeed;
            }
            gameTime.timeSpeed = normalTimeSpeed * GetTimeSpeedMultiplier();
            DrawTimeSpeed();
        }

        private int GetTimeSpeedMultiplier()
        {
            if (timeSpeedIndex >= timeSpeedMultipliers.Length)
                return 1;
            return timeSpeedMultipliers[timeSpeedIndex];
        }

        private void DrawTimeSpeed()
        {
            if (timeSpeedText)
                timeSpeedText.text = "x" + GetTimeSpeedMultiplier();
        }

        private void OnDestroy()
        {
            if (sceneSingleton == this)
                sceneSingleton = null;
        }
    }
}
