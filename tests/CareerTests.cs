using System.Collections.Generic;
using System.Linq;
using FreeMode;
using FreeMode.Garage;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Tests.Drive;

namespace Tests
{
    /// <summary>The career (free mode) in its scene as the player builds it: jobs F1–F12 and the rules they rest on.</summary>
    public class CareerTests
    {
        /// <summary>A world (fresh, or again on the last one's data) in that language, the career scene loaded, the city in and the garage open.</summary>
        private static void Career(string scene = "FreeModeRoutes", bool restart = false, string language = "en")
        {
            World.Start(restart ? Host.DataRoot : null);
            FileBasedPrefs.SetString("language", language);
            SceneManager.LoadScene(scene);
            Host.Run(2f);
        }

        private static string Text(string name) => Host.FindActive(name).GetComponent<Text>().text;

        private static void ClickText(string text)
        {
            Assert.True(Host.Click(Object.FindObjectsOfType<Text>().First(t => t.text == text).gameObject), text);
            Host.Step();
        }

        private static PlayerData Data => PlayerData.GetCurrentData();

        /// <summary>Picks the route on the routes screen (if given), leaves the garage and takes the keyboard.</summary>
        private static GameObject Leave(string route = null)
        {
            if (route != null)
            {
                World.Click("RoutesTab");
                ClickText(route);
            }
            World.Click("DriveButton");
            Host.Step(2);
            Tap(KeyCode.F1);
            World.Click("keyButton");
            return GameObject.FindGameObjectWithTag("Player");
        }

        /// <summary>Skips the clock with SetupTime's hour dropdown to that hour.</summary>
        private static void SkipTo(int hour)
        {
            World.Click("TimeTab");
            World.Click("HourButton");
            Dropdown hours = Host.FindActive("HourDropdown").GetComponent<Dropdown>();
            World.Choose("HourDropdown", hours.options.FindIndex(o => o.text == hour.ToString()));
        }

        /// <summary>The career opens in the garage; the clock goes on from the save; the hour dropdown skips the clock, sky, clouds and weather, and past midnight counts the day with its achievement.</summary>
        [Fact]
        public void TheCareerStartsInTheGarageWithTheSavedClockAndSkipsTime()
        {
            SteamUserStats.ResetAllStats(true);
            Career();
            Assert.True(GarageController.sceneSingleton.IsGarageOpened);
            Assert.StartsWith("Day 1, 08:00:0", Text("Clock"));
            Host.Run(30f);
            World.Click("BuyGasButton");
            Career(restart: true);
            Assert.StartsWith("Day 1, 08:00:3", Text("Clock"));

            Vector3 clouds = Object.FindObjectOfType<TOD_Animation>().CloudUV;
            SkipTo(20);
            Assert.Equal(20f, Object.FindObjectOfType<TOD_Sky>().Cycle.Hour, 1);
            Assert.NotEqual(clouds, Object.FindObjectOfType<TOD_Animation>().CloudUV);
            SkipTo(0);
            Host.Run(1.2f);
            Assert.StartsWith("Day 2, 00:", Text("Clock"));
            Assert.Equal(1, PlayerPrefs.GetInt("AchievementFirstDay", 0));
            Assert.True(SteamUserStats.GetAchievement("FirstDay", out bool done) && done);
            for (int day = 3; day <= 15; day++)
            {
                SkipTo(12);
                SkipTo(0);
            }
            Assert.Equal(1, PlayerPrefs.GetInt("AchievementDay14", 0));
        }

        /// <summary>The bus list and the specs, 20 l of fuel, buying and selecting a bus, the turntable and zoom with the pointer off the UI; a DLC bus is refused.</summary>
        [Fact]
        public void TheGarageSellsFuelAndBusesAndShowsThemOnTheStand()
        {
            Career();
            Assert.Equal("ZIL-130Ya2, 150 hp", Text("Engine"));
            Assert.Equal("10000 ₽", Text("Money"));
            World.Click("BuyGasButton");
            Assert.Equal("7600 ₽", Text("Money"));
            Assert.Equal("50", Text("Fuel"));

            ClickText("PAZ-672");
            Assert.Equal(2600, Data.money);
            Assert.Equal(new[] { 0, 1 }, Data.boughtBusesIds);
            Assert.Equal("PAZ672Model(Clone)", GarageController.sceneSingleton.currentBusCustomizer.name);
            Assert.Equal("ZMZ-672, 115 hp", Text("Engine"));
            ClickText("LAZ-695");
            Assert.Equal(0, Data.selectedBus);

            Data.money = 100000;
            ClickText("Mercedes-Benz Sprinter");
            Assert.Equal(100000, Data.money);
            Assert.Equal(2, Data.boughtBuses.Count);

            Transform turntable = GameObject.Find("Turntable").transform;
            Host.SetMouseButton(0, true);
            Move(new Vector3(100f, 0f, 0f));
            Assert.Equal(0f, turntable.eulerAngles.y);
            Host.Hover(turntable.gameObject);
            Move(new Vector3(100f, 0f, 0f));
            Host.SetMouseButton(0, false);
            Assert.NotEqual(0f, turntable.eulerAngles.y);
            Transform centre = GameObject.Find("CameraCenter").transform;
            Host.SetAxis("Mouse ScrollWheel", 0.2f);
            Host.Step();
            Host.SetAxis("Mouse ScrollWheel", 0f);
            Host.Run(0.5f);
            Assert.NotEqual(centre.localScale, Vector3.one);
        }

        /// <summary>An upgrade bought in the shop, fitted on the stand and on the driven bus (bull bar, engine), kept at the next start.</summary>
        [Fact]
        public void AnUpgradeIsBoughtFittedAndKept()
        {
            SteamUserStats.ResetAllStats(true);
            Career();
            World.Click("ShopTab");
            ClickText("Bull bar");
            World.Click("BuyButton");
            ClickText("More powerful engine");
            World.Click("BuyButton");
            Assert.Equal(10000 - 1500 - 2000, Data.money);
            Assert.Equal(1, PlayerPrefs.GetInt("AchievementUpgrade", 0));

            World.Click("InstallTab");
            World.Click("TabBodyCategory");
            ClickText("Bull bar");
            Assert.Equal("Installed", Text("Bought"));
            GameObject stand = GarageController.sceneSingleton.currentBusCustomizer.gameObject;
            Assert.True(stand.transform.Find("UpgradeParts/Bullbar").gameObject.activeSelf);
            Assert.False(stand.transform.Find("UpgradeParts/Bumper").gameObject.activeSelf);
            World.Click("TabEngineCategory");
            ClickText("More powerful engine");

            Career(restart: true);
            Assert.Equal(6500, Data.money);
            GameObject bus = Leave();
            Assert.True(bus.transform.Find("UpgradeParts/Bullbar").gameObject.activeSelf);
            Assert.Equal(12000, bus.GetComponent<BusControl>().maxDriveForce);
        }

        /// <summary>The route on the map with its times, the wheel over the map zooming it (up to ZoomValue's 3), not the garage view; leaving puts the bus at the spot with the timetable; served, it pays into the save; the navigator points, the map shows the station.</summary>
        [Fact]
        public void ARouteChosenInTheGarageIsDrivenAndPaysIntoTheSave()
        {
            Career();
            World.Click("RoutesTab");
            ClickText("Маршрут 1");
            Assert.Equal("Railway station  8:02 - 8:03\nDriving school  8:05 - 8:06\nRed bridge  8:08", Text("Intervals"));
            Transform map = GameObject.Find("RouteMap").transform, centre = GameObject.Find("CameraCenter").transform;
            Assert.Equal(5, map.childCount);
            Vector3 view = centre.localScale;
            Host.Hover(map.gameObject);
            Host.SetAxis("Mouse ScrollWheel", -0.5f);
            Host.Step();
            Host.SetAxis("Mouse ScrollWheel", 5f);
            Host.Step();
            Host.SetAxis("Mouse ScrollWheel", 0f);
            Host.Run(0.5f);
            Assert.Equal((new Vector3(3f, 3f, 1f), view), (map.localScale, centre.localScale));
            GameObject bus = Leave();
            Assert.Equal(Vector3.zero, bus.transform.position);
            TimeTable table = bus.GetComponentInChildren<TimeTable>();
            Assert.Equal(new[] { "8:02", "8:05", "8:08" }, table.Times);
            Assert.Equal(new[] { 0, 1, 2 }, table.BusStops);
            Assert.True(GameObject.Find("Arrow").activeSelf);
            Assert.True(GameObject.Find("MapPanel").activeSelf);
            Assert.Contains(GameObject.Find("MapImage").GetComponentsInChildren<Image>(), i => i.name == "MapIcon");
            Tap(KeyCode.M);
            Assert.False(Object.FindObjectOfType<FreeMode.Minimap.Minimap>().workAsNavigator);
            Tap(KeyCode.M);

            StartEngine();
            for (int n = 1; n <= 3; n++)
                Serve(bus, n, 20f);
            Host.Run(15f);
            int earned = int.Parse(Text("AllMoney"));
            Assert.True(earned > 0);
            Assert.Equal("Route finished! You earned " + earned + " coins.", Text("DescriptionText"));
            World.Click("CompleteButton");
            Assert.Equal(10000 + earned, Data.money);
            Assert.Null(FreeModeController.sceneSingleton.selectedRouteInfo);
        }

        /// <summary>Fuel burns while the engine runs and shows on the gauge; at empty the engine stops and only the wrecker is offered.</summary>
        [Fact]
        public void AnEmptyTankStopsTheEngineAndCallsForTheWrecker()
        {
            Career();
            Data.SetCurrentBusFuel(0.06f);
            GameObject bus = Leave();
            BusGasHandler gas = bus.GetComponent<BusGasHandler>();
            StartEngine();
            Host.Run(1f);
            Assert.InRange(gas.currentGasValue, 0.01f, 0.059f);
            Assert.Equal("0.1", bus.transform.Find("TimeCanvas/GasGauge").GetComponent<Text>().text.Replace(',', '.'));
            Host.Run(10f);
            Assert.False(bus.GetComponent<BusControl>().zaveden);
            Assert.True(GameObject.Find("WreckerWindow").activeSelf);
            Assert.Null(Host.FindActive("WreckerCancel"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(1, PlayerPrefs.GetInt("AchievementNoFuel", 0));
        }

        /// <summary>At the gas station, holding Submit fills the tank and each litre is charged once; Tab leaves with the fuel saved.</summary>
        [Fact]
        public void TheGasStationChargesEachLitreOnce()
        {
            Career();
            GameObject bus = Leave();
            StartEngine();
            To(bus, CareerGasStationZ);
            Assert.Contains("Hold Enter to refuel", Text("SpotActionText"));
            Host.Run(1f);
            Hold(KeyCode.Return, 2f);
            float added = float.Parse(Text("GasAdded"), System.Globalization.CultureInfo.CurrentCulture);
            int paid = int.Parse(Text("GasPrice").Split(' ')[0]);
            Assert.True(added > 4f);
            Tap(KeyCode.Tab);
            Assert.Equal(10000 - paid, Data.money);
            Assert.Equal(30f + added, Data.GetCurrentBusFuel(), 0);
            Assert.False(GasSpot.isRefuelingNow);
        }

        private const float CareerGasStationZ = 60f;

        /// <summary>F4 offers the wrecker; it tows to the nearest garage (the far one) for 500, with its achievement counted once.</summary>
        [Fact]
        public void TheWreckerTowsToTheNearestGarageForItsPrice()
        {
            SteamUserStats.ResetAllStats(true);
            Career();
            GameObject bus = Leave();
            StartEngine();
            To(bus, 500f);
            Tap(KeyCode.F4);
            Assert.Equal("500 ₽", Text("WreckerPrice"));
            World.Click("WreckerCall");
            Assert.True(GarageController.sceneSingleton.IsGarageOpened);
            Assert.Equal("Bus station", Text("Station"));
            Assert.Equal("9500 ₽", Text("Money"));
            Assert.Equal(1f, Time.timeScale);
            Assert.True(SteamUserStats.GetAchievement("Wrecker", out bool done) && done);
            World.Click("DriveButton");
            Host.Step(2);
            Assert.Equal(700f, GameObject.FindGameObjectWithTag("Player").transform.position.z, 1);
            Tap(KeyCode.F4);
            World.Click("WreckerCall");
            Assert.Equal(9000, Data.money);
            Assert.Equal(1, PlayerPrefs.GetInt("AchievementWrecker", 0));
        }

        /// <summary>The garage's texts in the chosen language, which the options apply before the garage wakes.</summary>
        [Fact]
        public void TheGarageSpeaksTheChosenLanguage()
        {
            Career(language: "ru");
            Assert.DoesNotContain(Host.Errors, e => e.Contains("Exception"));
            Assert.Equal("Площадь Ленина", Text("Station"));
            Assert.Equal("АВТОБУСЫ", World.Text("BusesTab").text);
            Assert.Equal("ПОЕХАЛИ", World.Text("DriveButton").text);
            Assert.StartsWith("День 1", Text("Clock"));
        }

        /// <summary>Street lights, the stops' passengers, the city sound and the traffic caps of the area entered follow the hour.</summary>
        [Fact]
        public void LightsPassengersAndCitySoundFollowTheHour()
        {
            Career();
            GameObject bus = Leave();
            GameObject light = Resources.FindObjectsOfTypeAll<StreetLight>().First(l => l.name == "StreetLight0").gameObject;
            PassengersSystem.BusStop stop = GameObject.Find("Serpukhov1Stop1").GetComponent<PassengersSystem.BusStop>();
            AudioSource city = GameObject.Find("AudioZone").GetComponent<AudioSource>();
            Assert.Equal(4, stop.busStopPasSettings[0].countRange.RangeStart);
            Assert.StartsWith("CityDay", city.clip.name);
            Assert.True(city.isPlaying);
            Assert.False(light.activeSelf);
            AI.Spawner cars = Object.FindObjectOfType<AI.Cars.CarsSpawner>(), peds = Object.FindObjectOfType<AI.Peds.PedsSpawner>();
            Assert.Equal((12, 14), (TrafficTests.Cap(cars), TrafficTests.Cap(peds)));
            FreeModeController.sceneSingleton.sceneGameTime.timeKeeper.SetTime(18, 59, 59);
            Host.Run(2f);
            bus.transform.position = new Vector3(0f, 0f, 500f);
            Host.Step(2);
            Assert.Equal((3, 4), (TrafficTests.Cap(cars), TrafficTests.Cap(peds)));
            Assert.Equal("CityNight", city.clip.name);
            Assert.Equal(2, stop.busStopPasSettings[0].countRange.RangeStart);
            Assert.True(light.activeSelf);
            Assert.False(GameObject.Find("StreetLight9") != null);
        }

        /// <summary>The route editor opens the first route, adds and drags points, saves them into the route, and switches the map.</summary>
        [Fact]
        public void TheRouteEditorEditsAndSavesARoute()
        {
            Career();
            World.Click("EditorTab");
            Host.Step();
            Transform map = GameObject.Find("EditorMap").transform;
            Assert.Equal(3, map.GetComponentsInChildren<FreeMode.Development.UI.PointClickHandler>().Count(p => !p.isBusStopPoint));
            Host.SetMousePosition(new Vector3(300f, 200f, 0f));
            Host.Step();
            World.Click("EditorMap");
            var last = map.GetComponentsInChildren<FreeMode.Development.UI.PointClickHandler>().Last(p => !p.isBusStopPoint);
            last.OnDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(320f, 240f) });
            World.Click("SaveRoute");
            RouteInfo route = GarageStorage.GetSingleton().availableRoutes[0];
            Assert.Equal(4, route.mapPoints.Count);
            Assert.Equal(new Vector2(320f, 240f) - (Vector2)map.GetComponent<RectTransform>().position, route.mapPoints[3]);
            World.Click("SwitchMap");
            Assert.Equal("KelnMap", map.GetComponent<Image>().sprite.name);
        }

        /// <summary>
        /// The rules: the timetable from the clock (hour carry, no padding, a route without waits),
        /// the money and fuel clamps, the saved control carried to the bus, and the DLC gate on the
        /// stand at start.
        /// </summary>
        [Fact]
        public void TheRulesOfTimesMoneyFuelControlAndTheDlcGate()
        {
            Career();
            GameTime clock = FreeModeController.sceneSingleton.sceneGameTime;
            clock.timeKeeper.SetTime(9, 50);
            List<string[]> times = FreeModeController.GetActualTimesList(new List<int> { 5, 15 }, new List<int> { 2, 0 }, clock);
            Assert.Equal(new[] { "9:55", "10:12" }, times[0]);
            Assert.Equal(new[] { "9:57", "10:12" }, times[1]);

            Data.SpendMoney(20000);
            Assert.Equal(0, Data.money);
            Data.AddMoney(-5);
            Assert.Equal(0, Data.money);
            Data.SetCurrentBusFuel(175f);
            Object.FindObjectOfType<ControlInput>().control = ControlInput.Control.Mouse;
            World.Click("RoutesTab");
            ClickText("Маршрут 2");
            World.Click("DriveButton");
            GameObject bus = GameObject.FindGameObjectWithTag("Player");
            Assert.Equal("Mouse", bus.GetComponent<EVP.VehicleStandardInput>().control);
            Assert.Equal(150f, bus.GetComponent<BusGasHandler>().currentGasValue);
            Assert.False(bus.GetComponent<BusGasHandler>().AddGas(5f));
            Assert.Equal(new[] { "", "", "" }, bus.GetComponentInChildren<TimeTable>().Times2);

            World.Start(Host.DataRoot);
            Data.AddBus(GarageStorage.GetSingleton().allBuses[6]);
            Data.SelectBus(1);
            SceneManager.LoadScene("FreeModeRoutes");
            Host.Run(2f);
            Assert.Null(GarageController.sceneSingleton.currentBusCustomizer);
            Assert.False(Host.FindActive("AboutBusPanel"));
        }
    }
}
