using FreeMode.Garage.UI;
using FreeMode.Localization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FreeMode.Garage
{
    /// <summary>
    /// Root of the garage interface: one screen shown at a time (screen 4 is route selection), a
    /// header with money, fuel and station, and the buy-fuel and drive buttons.
    /// </summary>
    public class GarageUI : MonoBehaviour
    {
        [Tooltip("The garage room; the pause menu hides this UI only while the room is shown.")]
        public GameObject garageObject;

        [SerializeField] private GameObject[] screens;
        [Tooltip("Button i opens screen i.")]
        [SerializeField] private Button[] screenButtons;
        [SerializeField] private GarageHint garageHint;

        [Header("Header")]
        [SerializeField] private Text moneyText;
        [SerializeField] private Text fuelText;
        [SerializeField] private Text stationText;

        [Header("Actions")]
        [SerializeField] private Button buyGasButton;
        [SerializeField] private Button driveButton;

        private int currentScreen;

        public GarageHint GarageHint { get { return garageHint; } }

        private void Awake()
        {
            for (int i = 0; i < screenButtons.Length; i++)
            {
                int screenIndex = i;
                screenButtons[i].onClick.AddListener(delegate { OnScreenButtonClick(screenIndex); });
            }
            buyGasButton.onClick.AddListener(OnBuyGasClick);
            driveButton.onClick.AddListener(OnDriveClick);
        }

        /// <summary>
        /// The header follows the money and fuel while it is shown, also when they change after
        /// the garage opened (a tow is charged after it).
        /// </summary>
        private void Update()
        {
            DrawHeader();
        }

        public GameObject[] GetScreens()
        {
            return screens;
        }

        /// <summary>
        /// Shows the interface and refreshes the header. Opening it (it was hidden) starts on the
        /// first screen. With redrawScreens the shown screen's lists are rebuilt as well, since the
        /// selected bus, bought upgrades or available routes may have changed; hidden screens
        /// rebuild theirs when enabled.
        /// </summary>
        public void Redraw(bool redrawScreens)
        {
            bool isOpening = !gameObject.activeSelf;
            gameObject.SetActive(true);

            DrawHeader();
            if (redrawScreens)
                RedrawScreens();
            if (isOpening)
                ShowScreen(0);
        }

        /// <summary>
        /// Gives the UI selection back to the shown screen for gamepad navigation. Without force a
        /// selection that is still on screen is kept.
        /// </summary>
        public void RefocusOnUI(bool force)
        {
            EventSystem eventSystem = EventSystem.current;
            if (!eventSystem)
                return;

            GameObject selected = eventSystem.currentSelectedGameObject;
            if (!force && selected && selected.activeInHierarchy)
                return;

            Selectable[] selectables = screens[currentScreen].GetComponentsInChildren<Selectable>();
            for (int i = 0; i < selectables.Length; i++)
            {
                if (selectables[i].interactable)
                {
                    selectables[i].Select();
                    return;
                }
            }
        }

        /// <summary>
        /// Re-applies translated texts after a language change. It may run while the interface is
        /// hidden by the pause menu, so it does not change what is shown, and before the garage
        /// has woken (the options apply the saved language first); the header redraws itself in
        /// Update.
        /// </summary>
        public void Translate()
        {
            RedrawScreens();
        }

        private void ShowScreen(int screenIndex)
        {
            currentScreen = screenIndex;
            for (int i = 0; i < screens.Length; i++)
                screens[i].SetActive(i == screenIndex);
            RefocusOnUI(true);
        }

        private void DrawHeader()
        {
            PlayerData playerData = PlayerData.GetCurrentData();

            moneyText.text = playerData.money + " ₽";
            // Before a bus is selected (index -1) there is no fuel to read.
            fuelText.text = playerData.selectedBus >= 0 ? System.Math.Round(playerData.GetCurrentBusFuel(), 1).ToString() : "0";

            string stationTextId = GarageController.sceneSingleton.currentStationTextId;
            if (!string.IsNullOrEmpty(stationTextId))
                stationText.text = LocalizationStorage.GetTranslation(stationTextId);
        }

        /// <summary>
        /// Only screens that are shown are rebuilt; a hidden list redraws itself when enabled.
        /// </summary>
        private void RedrawScreens()
        {
            foreach (GameObject screen in screens)
            {
                if (!screen.activeSelf)
                    continue;

                foreach (LostListDrawer list in screen.GetComponentsInChildren<LostListDrawer>(true))
                    list.Redraw();

                RouteSelectController routeSelect = screen.GetComponent<RouteSelectController>();
                if (routeSelect)
                    routeSelect.Redraw();
            }
        }

        private void OnScreenButtonClick(int screenIndex)
        {
            PlayClickAudio();
            ShowScreen(screenIndex);
        }

        private void OnBuyGasClick()
        {
            PlayClickAudio();
            if (!PlayerData.GetCurrentData().IsHaveAnyBus())
                return;
            GarageController.sceneSingleton.BuyGasInGarage();
        }

        /// <summary>
        /// Leaves the garage with the selected bus, on the chosen route or on no route.
        /// </summary>
        private void OnDriveClick()
        {
            PlayClickAudio();
            if (!PlayerData.GetCurrentData().IsHaveAnyBus())
                return;
            GarageController.sceneSingleton.CloseGarage();
        }

        private void PlayClickAudio()
        {
            GarageController.sceneSingleton.GarageAudio.PlayDefaultButtonClcikAudio();
        }
    }
}
