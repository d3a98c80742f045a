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
        [Tooltip("Button i opens screen i; a missing entry leaves that screen without a button.")]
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
                if (!screenButtons[i])
                    continue;
                int screenIndex = i;
                screenButtons[i].onClick.AddListener(delegate { OnScreenButtonClick(screenIndex); });
            }
            if (buyGasButton)
                buyGasButton.onClick.AddListener(OnBuyGasClick);
            if (driveButton)
                driveButton.onClick.AddListener(OnDriveClick);
        }

        public GameObject[] GetScreens()
        {
            return screens;
        }

        /// <summary>
        /// Shows the interface and refreshes the header. Opening it (it was hidden) starts on the
        /// first screen. With redrawScreens the lists on every screen are rebuilt as well, since the
        /// selected bus, bought upgrades or available routes may have changed.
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

            if (currentScreen < 0 || currentScreen >= screens.Length || !screens[currentScreen])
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
        /// hidden by the pause menu, so it does not change what is shown.
        /// </summary>
        public void Translate()
        {
            DrawHeader();
            RedrawScreens();
        }

        private void ShowScreen(int screenIndex)
        {
            currentScreen = screenIndex;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i])
                    screens[i].SetActive(i == screenIndex);
            }
            RefocusOnUI(true);
        }

        private void DrawHeader()
        {
            PlayerData playerData = PlayerData.GetCurrentData();

            if (moneyText)
                moneyText.text = playerData.money + " ₽";

            if (fuelText)
            {
                // No selected bus (index -1) shows an empty gauge instead of reading the fuel list.
                bool isBusSelected = playerData.selectedBus >= 0 && playerData.selectedBus < playerData.boughtBusesFuel.Count;
                string fuel = isBusSelected ? System.Math.Round(playerData.GetCurrentBusFuel(), 1).ToString() : "0";
                BusGasHandler gasHandler = GetSelectedBusGasHandler();
                fuelText.text = gasHandler ? fuel + " / " + gasHandler.getMaxGasValue : fuel;
            }

            if (stationText && GarageController.sceneSingleton && !string.IsNullOrEmpty(GarageController.sceneSingleton.currentStationTextId))
                stationText.text = LocalizationStorage.GetTranslation(GarageController.sceneSingleton.currentStationTextId);
        }

        private BusGasHandler GetSelectedBusGasHandler()
        {
            PlayerData playerData = PlayerData.GetCurrentData();
            if (playerData.selectedBus < 0 || playerData.selectedBus >= playerData.boughtBuses.Count)
                return null;
            BusData busData = playerData.boughtBuses[playerData.selectedBus];
            if (!busData || !busData.busPrefab)
                return null;
            return busData.busPrefab.GetComponent<BusGasHandler>();
        }

        /// <summary>
        /// Only screens that are shown are rebuilt; a hidden list redraws itself when enabled.
        /// </summary>
        private void RedrawScreens()
        {
            for (int i = 0; i < screens.Length; i++)
            {
                if (!screens[i] || !screens[i].activeSelf)
                    continue;

                LostListDrawer[] lists = screens[i].GetComponentsInChildren<LostListDrawer>(true);
                for (int j = 0; j < lists.Length; j++)
                {
                    lists[j].Redraw();
                }

                RouteSelectController routeSelect = screens[i].GetComponent<RouteSelectController>();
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
            if (GarageController.sceneSingleton && GarageController.sceneSingleton.GarageAudio)
                GarageController.sceneSingleton.GarageAudio.PlayDefaultButtonClcikAudio();
        }
    }
}
