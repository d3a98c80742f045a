/*
 * Switches the free-mode scene between the garage and driving. OpenGarage saves the driven bus's
 * fuel and nearest garage spot, destroys the bus, clears passengers and the route, then shows the
 * garage scene and UI. CloseGarage respawns the selected bus near the saved position, wires it
 * into the scene's input, route and UI components, and restores traffic, route, lighting and
 * radio. The static sceneSingleton, set in Awake and cleared in OnDestroy, gives other code
 * access, and IsGarageOpened, read from the garage canvas, guards both transitions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Steamworks;
using PassengersSystem;
using FreeMode.UI;

namespace FreeMode.Garage
{
    public class GarageController : MonoBehaviour
    {
        public static GarageController sceneSingleton { get; protected set; }
        public BusCustomizer currentBusCustomizer { get; protected set; }
        public List<RouteInfo> actualAvailableRoutes { get; protected set; }
        /// <summary>
        /// Text id of the garage spot where the garage was last opened.
        /// </summary>
        public string currentStationTextId { get; protected set; }

        [SerializeField] private GameObject garageScene;
        [SerializeField] private GameObject garageUICanvas;
        [SerializeField] private GarageUI garageUI;
        [SerializeField] private BusStand busStand;
        [SerializeField] private GarageBusRotator garageBusRotator;
        [Tooltip("Canvas, который обычно использует автобус.")]
        [SerializeField] private GameObject sceneGameCanvas;
        [Tooltip("Canvas, который обычно использует OpenIt.")]
        [SerializeField] private GameObject sceneGameCanvas1;
        [Tooltip("Canvas для радио")]
        [SerializeField] private GameObject radioCanvas;
        [SerializeField] private GameObject sceneLabelsObject;
        [SerializeField] private GameObject sceneLinesObject;
        [SerializeField] private GarageAudioController garageAudioController;
        [SerializeField] private Camera garageCamera;

        public GameObject textLoading;
        public GameObject AboutBusPanel;
        public GameObject[] AboutBus;
        private Light timeOfDayLightSource;
        private AudioSource citySoundSource;

        /// <summary>
        /// Open state lives only in the canvas's active flag, which OpenGarage and CloseGarage
        /// toggle.
        /// </summary>
        public bool IsGarageOpened { get { return garageUICanvas != null && garageUICanvas.activeSelf; } }
        public GarageUI GetGarageUI { get { return garageUI; } }
        public GarageAudioController GarageAudio { get { return garageAudioController; } }
        public GameObject SceneLabelsObject { get { return sceneLabelsObject; } }

        [SerializeField] private CarsControl carsControl;
        [SerializeField] private AI.Peds.PedsSpawner pedsSpawner;
        [SerializeField] private AI.Cars.CarsSpawner carsSpawner;
        private void Awake()
        {
            sceneSingleton = this;
            // Initial customizer from the scene; DrawBusOnStand replaces it with the stand bus's
            // customizer and HideBus clears it.
            currentBusCustomizer = FindObjectOfType<BusCustomizer>();
            if(!currentBusCustomizer)
                Debug.LogWarning("Не найден Bus Customizer на сцене! Вам необходимо его добавить на все автобусы, чтобы активный автобус всегда находился.");

            garageUI.gameObject.SetActive(false);
        }

        protected void Start()
        {
            // This runs before the time-of-day light is looked up below, so OpenGarage cannot
            // disable that light yet; the try block does it instead.
            OpenGarage();

            // Field of view comes from saved prefs, defaulting to 72.
            garageCamera.fieldOfView = FileBasedPrefs.GetFloat("FieldOfView", 72);

            bool dlcIs = true;
            if (PlayerData.GetCurrentData().IsHaveAnyBus())
            {
                // -1 means nothing is selected yet, so the first bought bus becomes the selection.
                if (PlayerData.GetCurrentData().selectedBus == -1)
                    PlayerData.GetCurrentData().selectedBus = 0;
                BusData data = PlayerData.GetCurrentData().boughtBuses[PlayerData.GetCurrentData().selectedBus];

                if (data.isDlcNeeded)
                {
                    // dlcId goes through Convert.ToUInt32 to build the Steam app id; a bus whose
                    // DLC is not installed is not drawn on the stand.
                    dlcIs = SteamApps.BIsDlcInstalled(new AppId_t(System.Convert.ToUInt32(data.dlcId)));

                }
            }
            
            if (PlayerData.GetCurrentData().IsHaveAnyBus() && dlcIs)
            {
                SelectBus(PlayerData.GetCurrentData().boughtBuses[PlayerData.GetCurrentData().selectedBus]);
            }

            try
            {
                // A missing TOD_Components or light throws here and is caught, leaving
                // timeOfDayLightSource null, which both later uses check.
                timeOfDayLightSource = FindObjectOfType<TOD_Components>().Light.GetComponent<Light>();
                timeOfDayLightSource.enabled = false;
            }
            catch
            {
                Debug.LogWarning("No TOD_Components found! timeOfDayLightSource isnt set.");
            }
        }

        private void Update()
        {
            if (IsGarageOpened)
            {
                // Restores a visible, confined cursor whenever other code has changed it while the
                // garage is open.
                if (!Cursor.visible || Cursor.lockState != CursorLockMode.Confined)
                {
                    Cursor.lockState = CursorLockMode.Confined;
                    Cursor.visible = true;

                    FreeModeUIController.sceneSingleton.SetSpotActionText("");
                }
            }
        }

        public void OpenGarage(List<RouteInfo> availableRoutes = null)
        {
            // Repeated calls while the garage is open do nothing.
            if (IsGarageOpened)
                return;

            sceneGameCanvas1.SetActive(false);
            BusControl bus = FindObjectOfType<BusControl>();
            GarageSpot stopSpot = null;

            // The spot is chosen before RemoveBusFromScene destroys the bus; with no bus, the
            // saved last position is used.
            if(bus)
                stopSpot = GetNearestGarageSpotToBus(bus.transform.position);
            else
                stopSpot = GetNearestGarageSpotToBus(PlayerData.GetCurrentData().lastBusPositionIngame);

            // A caller's non-empty route list takes precedence, otherwise the spot's own routes
            // are used; either one is copied, so later edits to the source list don't reach
            // actualAvailableRoutes.
            if (availableRoutes != null && availableRoutes.Count > 0)
            {
                actualAvailableRoutes = new List<RouteInfo>(availableRoutes);
            }
            else
            {
                actualAvailableRoutes = new List<RouteInfo>(stopSpot.AvailableHereRoutes);
            }


            // FindObjectsOfTypeAll also returns inactive stops, so their quads are hidden too.
            var stops = Resources.FindObjectsOfTypeAll<PassengersSystem.BusStop>();
			foreach (var st in stops) {
				if (st != null) {
					st.SetStopQuadActive(false, 0f);
                }
            }

            // The bus's fuel and position are stored here, before the save at the end of this
            // method.
            RemoveBusFromScene();
            ClearPassangers();
            FreeModeController.sceneSingleton.ResetRoute();

            garageScene.SetActive(true);
            garageUICanvas.SetActive(true);

            currentStationTextId = stopSpot.StationTextId;
            garageUI.Redraw(true);

            FreeModeUIController.sceneSingleton.SetSpotActionText("");

            if(timeOfDayLightSource)
                timeOfDayLightSource.enabled = false;

            // Persists the fuel and last position written by RemoveBusFromScene.
            PlayerData.SaveCurrentData();

            radioCanvas.SetActive(false);
        }

        public void CloseGarage()
        {
            if (IsGarageOpened == false)
                return;
            
            // Unpauses time and hides the cursor, keeping it confined for driving.
            Time.timeScale = 1.0f;
            Cursor.lockState = CursorLockMode.Confined;
            Cursor.visible = false;

            // The bus spawns while the garage canvas is still active, so IsGarageOpened stays true
            // during the respawn.
            RespawnBus();

            garageUICanvas.SetActive(false);
            garageScene.SetActive(false);
            if(CarsControl.Instance)
                CarsControl.Instance.CarsActive(true);
            if (carsControl != null)
                carsControl.CarsArea = "___";

            if (pedsSpawner != null)
                pedsSpawner.Area = "___";

            if (carsSpawner != null)
                carsSpawner.Area = "___";

            // Rebuilds the route cleared in OpenGarage, then passes the current hour to the
            // passenger timing.
            FreeModeController.sceneSingleton.SetupRoute();
            FindObjectOfType<TimedPassangersCount>().OnNewHour(FreeModeController.sceneSingleton.sceneGameTime.timeKeeper.Hour);

            if (timeOfDayLightSource)
                timeOfDayLightSource.enabled = true;

            radioCanvas.SetActive(true);
        }

        public void DrawBusOnStand(BusData busData)
        {
            busStand.DrawNewBus(busData.busModelPrefab);
            busStand.SetScaleFactor(busData.busStandScaleFactor);
            garageBusRotator.SetBusCameraScaleFactor(busData.cameraScaleFactor);
            currentBusCustomizer = busStand.GetCustomizerOfDrawnBus();



            AboutBusPanel.SetActive(true);
            AboutBusPanel.GetComponentInChildren<Text>().text = Localization.LocalizationStorage.GetTranslation("BusInfo");
            // AboutBus needs at least seven entries with a Text: engine, capacity, mass, speed,
            // length, width and gas, in that order.
            AboutBus[0].GetComponent<Text>().text = busData.engine;
            AboutBus[1].GetComponent<Text>().text = busData.capacity;
            AboutBus[2].GetComponent<Text>().text = busData.mass;
            AboutBus[3].GetComponent<Text>().text = busData.speed;
            AboutBus[4].GetComponent<Text>().text = busData.lenght;
            AboutBus[5].GetComponent<Text>().text = busData.width;
            AboutBus[6].GetComponent<Text>().text = busData.gas;
        }

        public void HideBus()
        {
            busStand.HideBus();
            AboutBusPanel.SetActive(false);
            currentBusCustomizer = null;
        }

        private void ClearPassangers()
        {
            var stops = FindObjectsOfType<PassengersSystem.BusStop>();

            // Each stop gets a fresh empty list; the passenger objects themselves are destroyed
            // below.
            foreach(var st in stops)
                st.PassengersOnStop = new List<GameObject>();

            var paxes = FindObjectsOfType<PassengersSystem.Passanger>();

            foreach(var p in paxes)
                Destroy(p.gameObject);
        }

        public void SelectBus(BusData busData)
        {
            DrawBusOnStand(busData);
            // Draws the bus first, then records the choice in player data.
            PlayerData.GetCurrentData().SelectBus(busData);
        }

        public void BuyGasInGarage()
        {
            // Fixed at 20 liters; the int cast truncates, e.g. a price of 1.33 gives 26.6, charged
            // as 26.
            int moneyNeedToPay = (int)(FreeModeController.sceneSingleton.GarageGasLiterPrice * 20.0f);

            if(PlayerData.GetCurrentData().money < moneyNeedToPay)
            {
                garageUI.GarageHint.Show(Localization.LocalizationStorage.GetTranslation("NoMoneyPaidAllMoney"));
            }

            PlayerData.GetCurrentData().SpendMoney(moneyNeedToPay, true);
            // Adds 20 to the stored fuel, then redraws the UI.
            PlayerData.GetCurrentData().SetCurrentBusFuel(PlayerData.GetCurrentData().GetCurrentBusFuel() + 20.0f);
            garageUI.Redraw(true);
        }

        private void RemoveBusFromScene()
        {
            BusControl bus = FindObjectOfType<BusControl>();
            if (bus)
            {
                GarageSpot stopSpot = GetNearestGarageSpotToBus(bus.transform.position);
                // The last position is saved only in the FreeModeRoutes scene, and it is the
                // spot's position, not the bus's.
                if (SceneManager.GetActiveScene().name == "FreeModeRoutes")
                    PlayerData.GetCurrentData().lastBusPositionIngame = stopSpot.transform.position;

                // Fuel is read before the bus is destroyed.
                PlayerData.GetCurrentData().SetCurrentBusFuel(bus.GetComponent<BusGasHandler>().currentGasValue);
                Destroy(bus.gameObject);
            }
        }

        private void RespawnBus()
        {
            FreeModeUIController.sceneSingleton.ResetTimeSpeed();

            // The spot lookup runs twice on the same position, once for the point and once for the
            // rotation.
            Vector3 spawnPoint = GetNearestGarageSpotToBus(PlayerData.GetCurrentData().lastBusPositionIngame).GetSpawnPoint();
            Vector3 spawnRotation = GetNearestGarageSpotToBus(PlayerData.GetCurrentData().lastBusPositionIngame).transform.localEulerAngles;
            // A zero spawn point falls back to the start spot, though the rotation still comes
            // from the nearest spot.
            if (spawnPoint == Vector3.zero)
            {
                spawnPoint = GetStartSpot().GetSpawnPoint();
            }

            GameObject newBus = Instantiate(PlayerData.GetCurrentData().boughtBuses[PlayerData.GetCurrentData().selectedBus].busPrefab, spawnPoint, Quaternion.identity);
            // The bus has no parent, so its local angles equal its world angles.
            newBus.transform.localEulerAngles = spawnRotation;
            BusControl busScript = newBus.GetComponent<BusControl>();
            PlayerBus playerBusScript = newBus.GetComponent<PlayerBus>();
            OpenIt openIt = FindObjectOfType<OpenIt>();
            Rotate rotate = FindObjectOfType<Rotate>();
            HelpSystem helpSystem = FindObjectOfType<HelpSystem>();
            ControlInput controlInput = FindObjectOfType<ControlInput>();
            RoutesSettings routesSettings = FindObjectOfType<RoutesSettings>();

            if (controlInput)
            {
                EVP.VehicleStandardInput vehicleInput = newBus.GetComponent<EVP.VehicleStandardInput>();
                controlInput.VehInput = vehicleInput;
                controlInput.BusControlScript = busScript;
                controlInput.rotate = rotate;
                // setControl takes 1 Key, 2 Mouse, 3 Gamepad, 4 Rul, not the enum's order.
                int controlCode = new[] { 1, 3, 2, 4 }[(int)controlInput.control];
                // For example, enum value 1 is sent as 3; vehicle input and camera rotation get
                // the same code.
                vehicleInput.setControl(controlCode);
                rotate.setControl(controlCode);
                controlInput.UpdateSettingsForBus();

				// The gamepad help window opens only when a joystick is reported and the player
				// hasn't opted out.
				if(Input.GetJoystickNames().Length != 0)
					if (!controlInput.dontShowThisAgainAtStart)
						controlInput.ShowWindow();
            }
            if(routesSettings)
            {
                routesSettings.playerBus = playerBusScript;
                playerBusScript.routeSettings = routesSettings;
            }

            // Both scene canvases need a child named Text, from which the bus and OpenIt take
            // their Text references.
            busScript.canvas = sceneGameCanvas;
            busScript.playerText = sceneGameCanvas.transform.Find("Text").GetComponent<Text>();
            busScript.Labels = sceneLabelsObject;
            busScript.Lines = sceneLinesObject;

            if(helpSystem)
                helpSystem.SetLabels(sceneLabelsObject);

            if(openIt)
            {
                openIt.canvas = sceneGameCanvas1;
                openIt.playerText = sceneGameCanvas1.transform.Find("Text").GetComponent<Text>();
            }

            CurrentTime clock = FindObjectOfType<CurrentTime>();

            if(clock)
                clock.useNew = true;

            // A fallback gas handler gives RemoveBusFromScene a fuel value to read later.
            if(!newBus.GetComponent<BusGasHandler>())
            {
                Debug.LogWarning("На автобусе не настроен BusGasHandler, добавлен временный компонент.");
                newBus.AddComponent<BusGasHandler>();
            }

            SetupCitySound();
        }

        private void SetupCitySound()
        {
            // Without an AudioZone object setup stops here; without its AudioSource it retries
            // every 0.5 seconds by name through Invoke.
            GameObject audioZone = GameObject.Find("AudioZone");
            if(!audioZone)
            {
                Debug.LogWarning("<b>GarageController SetupCitySound</b> - no Audio Zone found!");
                return;
            }

            citySoundSource = audioZone.GetComponent<AudioSource>();
            if(citySoundSource)
            {
                // Hooks hourly sound changes, then applies the current hour immediately.
                FreeModeController.sceneSingleton.sceneGameTime.timeKeeper.onNewHour += OnNewHourSetNewSound;
                OnNewHourSetNewSound(FreeModeController.sceneSingleton.sceneGameTime.timeKeeper.Hour);
            }
            else
            {
                Debug.LogWarning("<b>GarageController OnNewHourSetNewSound</b> - no CitySoundSource on AudioZone object!");
                Invoke("SetupCitySound", 0.5f);
            }
        }

        private void OnNewHourSetNewSound(int hour)
        {
            if(citySoundSource)
            {
                // Night runs from NightHour across midnight to DayHour: with 22 and 6, hours 23
                // and 3 are night and 12 is day.
                if (hour >= FreeModeController.sceneSingleton.NightHour || hour < FreeModeController.sceneSingleton.DayHour)
                    citySoundSource.clip = GarageStorage.GetSingleton().nightCitySound;
                else
                    citySoundSource.clip = GarageStorage.GetSingleton().dayCitySounds[Random.Range(0, GarageStorage.GetSingleton().dayCitySounds.Length)];

                // Stop then Play restarts playback even when the same clip is picked again.
                citySoundSource.Stop();
                citySoundSource.Play();
            }
        }

        public GarageSpot GetStartSpot()
        {
            // Returns the first spot flagged IsStartSpot, otherwise the first spot found.
            GarageSpot[] spots = FindObjectsOfType<GarageSpot>();

            for (int i = 0; i < spots.Length; i++)
            {
                if (spots[i].IsStartSpot)
                    return spots[i];
            }

            return spots[0];
        }

        private GarageSpot GetNearestGarageSpotToBus(Vector3 busPosition)
        {
            GarageSpot[] spots = FindObjectsOfType<GarageSpot>();

            int nearestSpotIndex = 0;
            // Spots 100000 units or more away never win, so index 0 is returned when every spot is
            // that far.
            float nearestSpotDistance = 100000.0f;

            for (int i = 0; i < spots.Length; i++)
            {
                float distance = Vector3.Distance(spots[i].transform.position, busPosition);
                if(distance < nearestSpotDistance)
                {
                    nearestSpotDistance = distance;
                    nearestSpotIndex = i;
                }
            }

            return spots[nearestSpotIndex];
        }

        private void OnDestroy()
        {
            // Clears the static reference so it does not point at a destroyed controller.
            sceneSingleton = null;
        }
    }
}
