/*
 * Runs free mode for one scene and holds the prices and the day/night hours. In Awake it registers
 * itself in the static sceneSingleton. In Start it links the scene's GameTime to the saved
 * TimeKeeper in PlayerData. Routes are set up in two steps: SelectRoute stores a RouteInfo and its
 * RouteList index, then SetupRoute pushes that route into the scene's stops, passengers,
 * timetable, navigator and route line. SetupRoute falls back to SetupEmptyRoute when nothing is
 * selected. WreckToGarage moves the bus to the nearest garage spot and charges the wrecker price.
 * OnDestroy clears the static state.
 */
using FreeMode.Garage;
using FreeMode.Localization;
using FreeMode.Minimap;
using FreeMode.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using PassengersSystem;
using System.Collections.Generic;

namespace FreeMode
{
    public class FreeModeController : MonoBehaviour
    {
        [SerializeField]
        [Range(0, 10000)]
        private int wreckerPrice = 500;
        [SerializeField]
        [Range(0, 1000)]
        private int gasLiterPrice = 40;
        [SerializeField]
        [Range(0, 1000)]
        private int garageGasLiterPrice = 120;

        [SerializeField]
        private int dayHour = 7;

        [SerializeField]
        private int nightHour = 19;

        /// <summary>
        /// This is an index into RoutesSettings.RouteList, copied from RouteInfo.linkToGameRoute.
        /// It is -1 after ResetRoute or UnselectRoute.
        /// </summary>
        private int actualRoute;
        /// <summary>
        /// Holds the line GameObject that the last SetupRoute turned on, so the next SetupRoute can
        /// hide it first.
        /// </summary>
        private GameObject actualRouteLine;
        private Navigator navigator;

        public static FreeModeController sceneSingleton { get; protected set; }
        public static bool isFreemodeRunning { get; protected set; }
        /// <summary>
        /// True only while a controller exists and a route is selected. It becomes false once
        /// OnDestroy clears the singleton.
        /// </summary>
        public static bool isRouteRunning
        {
            get
            {
                return sceneSingleton != null && sceneSingleton.selectedRouteInfo != null;
            }
        }
        public GameTime sceneGameTime { get; protected set; }
        public RouteInfo selectedRouteInfo { get; protected set; }

        public int GasLiterPrice
        {
            get { return gasLiterPrice; }
        }
        public int GarageGasLiterPrice
        {
            get { return garageGasLiterPrice; }
        }
        public int WreckerPrice
        {
            get { return wreckerPrice; }
        }

        public int DayHour
        {
            get { return dayHour; }
        }

        public int NightHour
        {
            get { return nightHour; }
        }

        private void Awake()
        {
            // Unity runs every Awake before any Start, so other scripts can read sceneSingleton
            // and isFreemodeRunning from their Start.
            sceneSingleton = this;
            isFreemodeRunning = true;
            sceneGameTime = FindObjectOfType<GameTime>();
        }

        private void Start()
        {
            if (PlayerData.GetCurrentData().isFirstStartSerpuhov)
            {
                if (SceneManager.GetActiveScene().name == "FreeModeRoutes")
                {
                    // On the very first free-mode start in the "FreeModeRoutes" scene, the
                    // garage's start spot becomes the saved bus position.
                    PlayerData.GetCurrentData().lastBusPositionIngame = GarageController.sceneSingleton.GetStartSpot().transform.position;
                    PlayerData.GetCurrentData().isFirstStartSerpuhov = false;
                }
            }
            if (!sceneGameTime)
            {
                Debug.LogWarning("No GameTime on scene!");
                return;
            }
            // On the first start, PlayerData keeps a reference to the scene keeper itself. Later
            // saves then serialize whatever time that keeper has reached. On later starts, the
            // saved keeper replaces the scene one, so the clock continues from the saved time.
            if (PlayerData.GetCurrentData().isFirstStart)
            {
                PlayerData.GetCurrentData().actualTimeKeeper = sceneGameTime.timeKeeper;
                PlayerData.GetCurrentData().isFirstStart = false;
            }
            else
            {
                sceneGameTime.SetOtherTimeKeeper(PlayerData.GetCurrentData().actualTimeKeeper);
            }
            navigator = FindObjectOfType<Navigator>();
        }

        private void Update()
        {
            // F4 opens the wrecker window, and WreckToGarage completes the tow.
            if (Input.GetKeyDown(KeyCode.F4))
            {
                FreeModeUIController.sceneSingleton.ShowWreckerWindow(false);
            }
        }

        public void SelectRoute(RouteInfo routeInfoToSelect)
        {
            // A null argument is stored as is and leaves actualRoute unchanged. SetupRoute then
            // treats that as "no route".
            selectedRouteInfo = routeInfoToSelect;
            if (selectedRouteInfo == null)
            {
                return;
            }

            actualRoute = selectedRouteInfo.linkToGameRoute;
        }

        public void ResetRoute()
        {
            selectedRouteInfo = null;
            actualRoute = -1;
        }

        /// <summary>
        /// Call SelectRoute first, because this method reads actualRoute without checking it. Game
        /// time is resumed before anything else, even when the result is an empty route.
        /// </summary>
        public void SetupRoute()
        {
            GameTime gameTime = FindObjectOfType<GameTime>();
            gameTime.Continue();

            if (actualRouteLine)
            {
                actualRouteLine.SetActive(false);
            }

            // With no route, the timetable and navigator are cleared, and the old line has already
            // been hidden just above.
            if (!selectedRouteInfo)
            {
                SetupEmptyRoute();
                return;
            }

            PlayerBus playerBus = FindObjectOfType<PlayerBus>();
            BusControl busControl = FindObjectOfType<BusControl>();
            Route actualGameRoute = FindObjectOfType<RoutesSettings>().RouteList[actualRoute];
            TimeTable actualTimeTable = FindObjectOfType<TimeTable>();

            // Deactivating previous route's line if it was active
            if (playerBus.curRoute != null)
            {
                if (playerBus.curRoute.line)
                {
                    playerBus.curRoute.line.SetActive(false);
                }
                if (playerBus.curRoute.pathIndicator)
                {
                    playerBus.curRoute.pathIndicator.SetActive(false);
                }
            }

            // Setting the actual game route
            for (int i = 0; i < actualGameRoute.StopsOnRoute.Count; i++)
            {
                // A missing stop entry is skipped with a warning, and the rest of the route is
                // still set up.
                if (!actualGameRoute.StopsOnRoute[i])
                {
                    Debug.LogWarning("<b>FreeModeController - SetupRoute</b>, остановка не найдена. Возможно, игра запущена на облегченной сцене.");
                    continue;
                }
                // Only the first passenger-settings entry of each stop is pointed at this route.
                actualGameRoute.StopsOnRoute[i].busStopPasSettings[0].pasRoute = actualGameRoute;

                bool isThisRouteForThisBusStopFound = false;
                for (int j = 0; j < actualGameRoute.StopsOnRoute[i].accessRoute.Count; j++)
                {
                    if (actualGameRoute.StopsOnRoute[i].accessRoute[j] == actualRoute)
                    {
                        // curRoute is the 1-based position of this route in the stop's accessRoute
                        // list. For example, with accessRoute [3, 7] and actualRoute 7 the loop
                        // breaks at j = 1, giving curRoute 2. When the route is not listed,
                        // curRoute becomes 0 below.
                        actualGameRoute.StopsOnRoute[i].busStopPasSettings[0].curRoute = j + 1;
                        isThisRouteForThisBusStopFound = true;
                        break;
                    }
                }
                actualGameRoute.StopsOnRoute[i].ResetBusStopResp();
                if (!isThisRouteForThisBusStopFound)
                {
                    Debug.Log("this route not found in bus stop settings - bus stop " + actualGameRoute.StopsOnRoute[i].name);
                }

                if (!isThisRouteForThisBusStopFound)
                {
                    actualGameRoute.StopsOnRoute[i].busStopPasSettings[0].curRoute = 0;
                }

                for (int j = 0; j < actualGameRoute.StopsOnRoute[i].PassengersOnStop.Count; j++)
                {
                    Passanger passanger = actualGameRoute.StopsOnRoute[i].PassengersOnStop[j].GetComponent<Passanger>();
                    passanger.pasRoute = actualGameRoute;
                    // Passengers waiting at the last stop keep their old destination. Every
                    // earlier stop's passengers get a new destination chosen from this stop index
                    // onward.
                    if (i < actualGameRoute.StopsOnRoute.Count - 1)
                    {
                        passanger.destStop = BusStop.GetNextMostPopularStop(passanger, i);
                    }
                }
            }
            if (navigator)
            {
                // The navigator is pointed at the first stop of the route.
                navigator.SetTargetPoint(actualGameRoute.StopsOnRoute[0].transform.position);
            }
            playerBus.curRoute = actualGameRoute;
            playerBus.indexRoute = actualRoute;

            // Times is sized by the number of stops and Times2 by the number of waits. The fill
            // loop below expects waits to cover every stop it writes.
            actualTimeTable.Times = new string[actualGameRoute.StopsOnRoute.Count];
            actualTimeTable.Times2 = new string[selectedRouteInfo.waitTimesInMinutes.Count];
            actualTimeTable.playerBus = busControl;

            //Work with time table of the new route
            List<string[]> stringTimes = GetActualTimesList(selectedRouteInfo.intervalsInMinutes, selectedRouteInfo.waitTimesInMinutes, gameTime);
            for (int j = 0; j < actualGameRoute.StopsOnRoute.Count; j++)
            {
                // When a route has more stops than intervals, filling stops here. The remaining
                // Times entries stay null.
                if (j >= selectedRouteInfo.intervalsInMinutes.Count)
                {
                    Debug.LogWarning("Остановок больше, чем задано интервалов. Добавьте интервал.");
                    break;
                }
                actualTimeTable.Times[j] = stringTimes[0][j];
                // A departure equal to the arrival (a zero wait) is shown as an empty string, so
                // only real waits produce a second time.
                if (stringTimes[1][j] != stringTimes[0][j])
                {
                    actualTimeTable.Times2[j] = stringTimes[1][j];
                }
                else
                {
                    actualTimeTable.Times2[j] = "";
                }
            }

            actualTimeTable.BusStops = new int[actualGameRoute.StopsOnRoute.Count];

            for (int j = 0; j < actualGameRoute.StopsOnRoute.Count; j++)
            {
                // busStopsIds must have at least as many entries as the route has stops, otherwise
                // this indexing throws.
                actualTimeTable.BusStops[j] = selectedRouteInfo.busStopsIds[j];
            }
            actualTimeTable.ResetDataFreeMode(false);
            actualTimeTable.UpdateStops();

            // Setting the route line if it's presented
            if (actualGameRoute.line)
            {
                actualGameRoute.line.SetActive(true);
                actualRouteLine = actualGameRoute.line;
            }

            // Setting the path indicator if it's presented
            if (actualGameRoute.pathIndicator)
            {
                // The bus control only receives a new path indicator when the route has one.
                // Otherwise it keeps its previous one.
                busControl.PathIndicator = actualGameRoute.pathIndicator;
            }
        }

        /// <summary>
        /// Builds arrival and departure strings starting from the current game time. For each stop
        /// it adds the interval, records the arrival, then adds the wait and records the departure.
        /// Example: at 13:55 with interval 10 and wait 2, the arrival is "14:05" and the departure
        /// "14:07". Each addition carries at most one hour, hours wrap past 23 to 0, and hours are
        /// not zero-padded ("9:05"). waits needs at least intervals.Count entries.
        /// </summary>
        public static List<string[]> GetActualTimesList(List<int> intervals, List<int> waits, GameTime actualGameTime)
        {
            List<string[]> newTimes = new List<string[]>();
            newTimes.Add(new string[intervals.Count]);
            newTimes.Add(new string[intervals.Count]);
            int currentHour = actualGameTime.timeKeeper.Hour;
            int currentMinute = actualGameTime.timeKeeper.Minute;

            for (int i = 0; i < intervals.Count; i++)
            {
                currentMinute += intervals[i];
                if (currentMinute > 59)
                {
                    currentMinute -= 60;
                    currentHour++;
                }
                if (currentHour > 23)
                {
                    currentHour -= 24;
                }
                string actualMinutes = currentMinute.ToString();
                // Pads single-digit minutes, so 5 becomes "05".
                actualMinutes = (actualMinutes.Length == 1 ? "0" + actualMinutes : actualMinutes);
                newTimes[0][i] = currentHour + ":" + actualMinutes;
                currentMinute += waits[i];
                if (currentMinute > 59)
                {
                    currentMinute -= 60;
                    currentHour++;
                }
                if (currentHour > 23)
                {
                    currentHour -= 24;
                }
                actualMinutes = currentMinute.ToString();
                actualMinutes = (actualMinutes.Length == 1 ? "0" + actualMinutes : actualMinutes);
                newTimes[1][i] = currentHour + ":" + actualMinutes;
            }

            return newTimes;
        }

        /// <summary>
        /// Empty arrays clear the timetable display. The navigator target is set to the world
        /// origin.
        /// </summary>
        public void SetupEmptyRoute()
        {
            TimeTable actualTimeTable = FindObjectOfType<TimeTable>();
            actualTimeTable.Times = new string[0];
            actualTimeTable.Times2 = new string[0];
            actualTimeTable.BusStops = new int[0];
            actualTimeTable.UpdateStops();
            if (navigator)
            {
                navigator.SetTargetPoint(Vector3.zero);
            }
        }

        /// <summary>
        /// Does the same as ResetRoute: it clears the selection without touching the scene.
        /// </summary>
        public void UnselectRoute()
        {
            selectedRouteInfo = null;
            actualRoute = -1;
        }

        /// <summary>
        /// Calls GoToGarageOnWreck on every garage spot, and picks the spot nearest the bus within
        /// 10000 units. The bus is placed one unit above it and the garage opens with that spot's
        /// routes. The wrecker window is then hidden and traffic cars are turned off when a
        /// CarsControl exists. SpendMoney charges the wrecker price, never going below zero, and
        /// saves. Finally the time scale is set back to 1.
        /// </summary>
        public void WreckToGarage()
        {
            GarageSpot[] garageSpots = FindObjectsOfType<GarageSpot>();
            Transform busTransform = FindObjectOfType<BusControl>().transform;
            GarageSpot lastGarageSpot = null;
            float lastGarageSpotDistance = 10000f;

            for (int i = 0; i < garageSpots.Length; i++)
            {
                garageSpots[i].GoToGarageOnWreck();
                float testingDistance = Vector3.Distance(busTransform.position, garageSpots[i].transform.position);
                if (testingDistance < lastGarageSpotDistance)
                {
                    lastGarageSpotDistance = testingDistance;
                    lastGarageSpot = garageSpots[i];
                }
            }

            busTransform.position = lastGarageSpot.transform.position + Vector3.up;

            GarageController.sceneSingleton.OpenGarage(lastGarageSpot.AvailableHereRoutes);
            FreeModeUIController.sceneSingleton.HideWreckerWindow(false);
            if (CarsControl.Instance)
            {
                CarsControl.Instance.CarsActive(false);
            }
            PlayerData.GetCurrentData().SpendMoney(wreckerPrice);
            AchievementsHandler.AddAchievement(SteamStatsAndAchievements.Achievement.Wrecker);
            Time.timeScale = 1;
        }

        private void OnDestroy()
        {
            // Clearing the statics makes isRouteRunning and isFreemodeRunning false once the
            // scene's controller is gone.
            sceneSingleton = null;
            isFreemodeRunning = false;
            selectedRouteInfo = null;
        }
    }
}
