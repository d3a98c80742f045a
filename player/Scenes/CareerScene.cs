using System.Collections.Generic;
using FreeMode;
using FreeMode.Development;
using FreeMode.Development.UI;
using FreeMode.Garage;
using FreeMode.Garage.UI;
using FreeMode.Localization;
using FreeMode.Minimap;
using FreeMode.UI;
using PassengersSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The career (free mode): "FreeModeRoutes" (Serpukhov) and "FreeModeKeln" (Cologne), one
    /// builder with the city as data, and the city scenery each adds behind the load screen
    /// ("Static", "Keln_new"). The career scene holds the clock and sky, the controllers, the
    /// garage with its screens, the garage and gas spots, the HUD with the minimap and navigator,
    /// the route system with its stops, the pause menu and the control chooser; the bus comes from
    /// the garage. Also the career variant of each bus ("Buses/Career/NAME": the bus with its
    /// "TimeCanvas", fuel and upgrade parts), the stand models, the UI templates GarageStorage names
    /// and the city sounds.
    /// </summary>
    public static class CareerScene
    {
        /// <summary>What differs between the cities.</summary>
        public sealed class City
        {
            public string Scene, Scenery;
            public bool Keln;
            public string[] Routes;
            public int[][] Stops;
            /// <summary>The start garage (at the route's start) and a second one 700 m down the road, with their station ids.</summary>
            public string StartStation, FarStation;
        }

        public static readonly City Serpukhov = new City
        {
            Scene = "FreeModeRoutes", Scenery = "Static", Routes = new[] { "Serpukhov1", "Serpukhov2" },
            Stops = new[] { new[] { 0, 1, 2 }, new[] { 3, 4, 5 } }, StartStation = "Lenina", FarStation = "SerpukhovStation",
        };

        public static readonly City Cologne = new City
        {
            Scene = "FreeModeKeln", Scenery = "Keln_new", Keln = true, Routes = new[] { "Keln1", "Keln2" },
            Stops = new[] { new[] { 52, 53, 54 }, new[] { 55, 56, 57 } }, StartStation = "KelnDepot", FarStation = "KelnCentral",
        };

        /// <summary>Where the gas station stands on the road ahead of the start garage.</summary>
        public static readonly Vector3 GasStation = new Vector3(0f, 0f, 60f);

        public static void RegisterAll()
        {
            foreach (City city in new[] { Serpukhov, Cologne })
            {
                Host.RegisterScene(city.Scene, () => Build(city));
                Host.RegisterScene(city.Scenery, () => Scenery(city));
            }
            for (int i = 0; i < BusPrefabs.Models.Length; i++)
            {
                BusPrefabs.Model model = BusPrefabs.Models[i];
                int id = i;
                GameObject bus = Host.BuildPrefab(() => CareerBus(model, id));
                Host.RegisterPrefab("Buses/Career/" + model.Name, bus);
                Host.RegisterPrefab("Buses/Career/" + model.Name + "Model", Host.BuildPrefab(() => StandModel(model, id)));
                // The tank its data gives ("150 l"), read once the data's two prefabs are in.
                Set(bus.GetComponent<BusGasHandler>(), "maxGasValue", float.Parse(Resources.Load<BusData>("Data/Buses/" + model.Name).gas.Split(' ')[0]));
            }
            Templates();
            Host.RegisterAsset("Audio/CityDay1", Host.Clip("CityDay1", 60f));
            Host.RegisterAsset("Audio/CityDay2", Host.Clip("CityDay2", 60f));
            Host.RegisterAsset("Audio/CityNight", Host.Clip("CityNight", 60f));
            Host.RegisterAsset("Textures/CarpetRed", Host.Texture("CarpetRed"));
        }

        private static void Build(City city)
        {
            Go("EventSystem").AddComponent<EventSystem>();
            RouteScene.LoadScreen();
            Go("CameraForLoading").AddComponent<Camera>();
            Go("SteamStatsAndAchievements").AddComponent<SteamStatsAndAchievements>();
            Sky();

            // LoadSecondScene keeps its children off until the city scenery is in.
            LoadSecondScene second = Go("LoadSecondScene").AddComponent<LoadSecondScene>();
            Set(second, "Keln", city.Keln);
            GameTime time = Go("GameTime").AddComponent<GameTime>();
            time.startHour = 8;
            time.startMinute = 0;
            GameObject controllers = Go("FreeModeController_4", second.transform);
            controllers.AddComponent<FreeModeController>();
            controllers.AddComponent<StreetLightsController>();
            Set(controllers.GetComponent<StreetLightsController>(), "streetLightMaterial", BusPrefabs.Mat("StreetLight"));
            Set(controllers.GetComponent<StreetLightsController>(), "FensterMaterial", BusPrefabs.Mat("Fenster"));

            RoutesSettings routes = RouteSystem(city);
            routes.transform.SetParent(second.transform, false);
            TimedPassangersCount timed = controllers.AddComponent<TimedPassangersCount>();
            float[] perHour = new float[24];
            for (int h = 0; h < 24; h++)
                perHour[h] = h < 6 || h >= 22 ? 0.5f : h == 8 || h == 17 ? 2f : 1f;
            Set(timed, "passangersCoefficientPerHour", perHour);
            Set(timed, "busStopsParent", routes.transform);

            GameObject weather = Go("Weather");
            WeatherRandomizer randomizer = weather.AddComponent<WeatherRandomizer>();
            Set(randomizer, "weatherEffects", new[] { Go("Rain", weather.transform), Go("Fog", weather.transform) });

            HUD();
            Garage(city, second.transform);
            Spots(city);
            RouteScene.PauseMenu();
            RouteScene.ControlChooser();
            GameObject main = TrafficScene.Build(city.Keln, routes.RouteList[0].StopsOnRoute[0].checkBusStop);
            GarageController garage = second.GetComponentInChildren<GarageController>(true);
            Set(garage, "carsControl", main.GetComponent<CarsControl>());
            Set(garage, "pedsSpawner", main.GetComponentInChildren<AI.Peds.PedsSpawner>(true));
            Set(garage, "carsSpawner", main.GetComponentInChildren<AI.Cars.CarsSpawner>(true));
            VRScene.Career(garage.GetGarageUI.transform.parent.GetComponent<Canvas>());
        }

        /// <summary>The Time of Day sky with its sun, and its cloud animation.</summary>
        private static void Sky()
        {
            GameObject sky = Go("Sky");
            TOD_Components parts = sky.AddComponent<TOD_Components>();
            parts.Light = Go("Sun", sky.transform);
            parts.Light.AddComponent<Light>();
            sky.AddComponent<TOD_Sky>().Components = parts;
            sky.AddComponent<TOD_Animation>();
        }

        /// <summary>
        /// "RouteSystem" with the city's two routes, three stops each, 150 m apart on the road
        /// ahead of the start garage (the second route on a road 40 m to the right). Every stop
        /// has its passenger settings, the terminus too (the route setup and the hourly counts
        /// read them); its accessRoute leaves the terminus without passengers.
        /// </summary>
        private static RoutesSettings RouteSystem(City city)
        {
            RoutesSettings settings = Go("RouteSystem").AddComponent<RoutesSettings>();
            settings.PasPrefabs.Add(Resources.Load<GameObject>("Passengers/Passanger"));
            for (int r = 0; r < city.Stops.Length; r++)
            {
                Route route = new Route { routeName = city.Routes[r] };
                settings.RouteList.Add(route);
                route.line = Go("Line" + (r + 1), settings.transform);
                route.line.SetActive(false);
                for (int i = 0; i < city.Stops[r].Length; i++)
                {
                    BusStop stop = RouteScene.Stop(city.Routes[r] + "Stop" + (i + 1), new Vector3(40f * r, 0f, 150f * (i + 1)), i < city.Stops[r].Length - 1 ? route : null);
                    stop.transform.SetParent(settings.transform, true);
                    if (i == city.Stops[r].Length - 1)
                        stop.busStopPasSettings.Add(new BusStopPasSettings { pasRoute = route, countRange = new IntRange { RangeStart = 1, RangeEnd = 1 } });
                    route.StopsOnRoute.Add(stop);
                }
            }
            return settings;
        }

        /// <summary>
        /// The HUD: FreeModeUIController (spot prompt, wrecker window, time speed), TimeDrawer, the
        /// minimap with the bus mark and the navigator's arrow, and the bus's two tooltip canvases,
        /// the radio's canvas, the street labels and the route lines that the garage hands the bus.
        /// </summary>
        private static void HUD()
        {
            Transform hud = Canvas("HUD").transform;
            FreeModeUIController ui = hud.gameObject.AddComponent<FreeModeUIController>();
            Set(ui, "spotActionText", Label("SpotActionText", hud, ""));
            GameObject wrecker = UI("WreckerWindow", hud);
            Label("WreckerText", wrecker.transform, "").gameObject.AddComponent<LocalizedUIText>().localizedTextId = "WreckerText";
            Set(ui, "wreckerWindow", wrecker);
            Set(ui, "wreckerPriceText", Label("WreckerPrice", wrecker.transform, ""));
            Set(ui, "wreckerCallButton", Button("WreckerCall", wrecker.transform, "OK", null));
            Set(ui, "wreckerCancelButton", Button("WreckerCancel", wrecker.transform, "CANCEL", null));
            Set(ui, "timeSpeedButton", Button("TimeSpeed", hud, ">>", null));
            Set(hud.gameObject.AddComponent<TimeDrawer>(), "timeText", Label("Clock", hud, ""));

            RouteScene.Minimap(hud);
            Set(UI("Navigator", hud).AddComponent<Navigator>(), "arrow", Image("Arrow", hud.Find("Navigator")).rectTransform);

            RadioScene.Radio();
            foreach (string name in new[] { "GameCanvas", "GameCanvas1" })
            {
                Canvas canvas = Canvas(name);
                Label("Text", canvas.transform, "");
            }
            GameObject labels = Go("Labels");
            for (int i = 0; i < 90; i++)
                Go("Label" + i, labels.transform).AddComponent<TextMesh>();
            Go("Lines").SetActive(false);
        }

        /// <summary>
        /// The garage: GarageController with the room (the stand, its turntable and the camera
        /// that GarageBusRotator orbits), the sounds, the spec panel and GarageUI with its header,
        /// hint, buy-fuel and drive buttons and its screens: buses, shop, installed upgrades, time,
        /// routes (screen 4, as the pause menu reads it) and the route editor.
        /// </summary>
        private static void Garage(City city, Transform parent)
        {
            GameObject go = Go("Garage", parent);
            GarageController garage = go.AddComponent<GarageController>();

            GameObject room = Go("GarageRoom", go.transform);
            Transform turntable = Go("Turntable", room.transform).transform;
            Transform stand = Go("Stand", turntable).transform;
            stand.localScale = new Vector3(4f, 0.5f, 12f);
            BusStand busStand = room.AddComponent<BusStand>();
            Set(busStand, "busPoint", Go("BusPoint", turntable).transform);
            Set(busStand, "standTransform", stand);
            Transform centre = Go("CameraCenter", room.transform).transform;
            GameObject camera = Go("GarageCamera", centre);
            camera.transform.localPosition = new Vector3(0f, 3f, -15f);
            GarageBusRotator rotator = room.AddComponent<GarageBusRotator>();
            Set(rotator, "target", turntable);
            Set(rotator, "cameraTransform", camera.transform);
            Set(rotator, "cameraCenterTransform", centre);
            Set(garage, "garageScene", room);
            Set(garage, "busStand", busStand);
            Set(garage, "garageBusRotator", rotator);
            Set(garage, "garageCamera", camera.AddComponent<Camera>());

            GarageAudioController audio = go.AddComponent<GarageAudioController>();
            Set(audio, "audioSource", go.AddComponent<AudioSource>());
            Set(audio, "defaultButtonClickClip", Host.Clip("click", 0.2f));
            Set(audio, "changeUpgradeClip", Host.Clip("upgrade", 0.5f));
            Set(garage, "garageAudioController", audio);
            Set(garage, "sceneGameCanvas", GameObject.Find("GameCanvas"));
            Set(garage, "sceneGameCanvas1", GameObject.Find("GameCanvas1"));
            Set(garage, "radioCanvas", GameObject.Find("Radio"));
            Set(garage, "sceneLabelsObject", GameObject.Find("Labels"));
            Set(garage, "sceneLinesObject", GameObject.Find("Lines"));

            Canvas canvas = Canvas("GarageCanvas");
            Transform c = canvas.transform;
            Set(garage, "garageUICanvas", canvas.gameObject);
            garage.textLoading = Label("TextLoading", c, "").gameObject;
            garage.AboutBusPanel = UI("AboutBusPanel", c);
            Label("AboutBusTitle", garage.AboutBusPanel.transform, "");
            string[] specs = { "Engine", "Capacity", "Mass", "Speed", "Length", "Width", "Gas" };
            garage.AboutBus = new GameObject[specs.Length];
            for (int i = 0; i < specs.Length; i++)
                garage.AboutBus[i] = Label(specs[i], garage.AboutBusPanel.transform, "").gameObject;
            garage.AboutBusPanel.SetActive(false);

            GameObject uiRoot = UI("GarageUI", c);
            GarageUI ui = uiRoot.AddComponent<GarageUI>();
            Set(garage, "garageUI", ui);
            ui.garageObject = room;
            Set(ui, "moneyText", Label("Money", uiRoot.transform, ""));
            Set(ui, "fuelText", Label("Fuel", uiRoot.transform, ""));
            Set(ui, "stationText", Label("Station", uiRoot.transform, ""));
            GarageHint hint = uiRoot.AddComponent<GarageHint>();
            Set(hint, "hintPanel", UI("Hint", uiRoot.transform));
            Set(hint, "hintText", Label("HintText", uiRoot.transform.Find("Hint"), ""));
            Set(ui, "garageHint", hint);
            Set(ui, "buyGasButton", Localized(Button("BuyGasButton", uiRoot.transform, "", null), "GarageBuyGas"));
            Set(ui, "driveButton", Localized(Button("DriveButton", uiRoot.transform, "", null), "GarageDrive"));

            string[] names = { "Buses", "Shop", "Install", "Time", "Routes", "Editor" };
            GameObject[] screens = new GameObject[names.Length];
            Button[] tabs = new Button[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                tabs[i] = Localized(Button(names[i] + "Tab", uiRoot.transform, "", null), "Garage" + names[i]);
                screens[i] = UI(names[i] + "Screen", uiRoot.transform);
            }
            Set(ui, "screens", screens);
            Set(ui, "screenButtons", tabs);

            Set(screens[0].AddComponent<BusListDrawer>(), "contentArea", UI("BusList", screens[0].transform).transform);

            ShopController shop = uiRoot.AddComponent<ShopController>();
            Set(shop, "categoriesContentArea", UI("Categories", screens[1].transform).transform);
            Set(shop, "buyButton", Localized(Button("BuyButton", screens[1].transform, "", null), "GarageBuy"));

            UpgradeCategoryDrawer installed = CategoryList("InstalledUpgrades", screens[2].transform, UpgradeDrawer.DrawType.InstallUpgrades);
            foreach (UpgradeCategory category in GarageStorage.GetSingleton().allUpgradeCategories)
            {
                UpgradeCategory tab = category;
                Button("Tab" + category.name, screens[2].transform, category.russianName, () => installed.SetupWithCategory(tab));
            }

            TimeScreen(screens[3].transform);
            RouteSelect(screens[4]);
            RouteEditor(screens[5]);
            // The garage is open while its canvas is shown; GarageController.Start opens it.
            canvas.gameObject.SetActive(false);
        }

        private static Button Localized(Button button, string id)
        {
            button.GetComponentInChildren<Text>().gameObject.AddComponent<LocalizedUIText>().localizedTextId = id;
            return button;
        }

        /// <summary>An upgrade list of one category: header (name and icon), content, and how its tiles act.</summary>
        private static UpgradeCategoryDrawer CategoryList(string name, Transform parent, UpgradeDrawer.DrawType type)
        {
            GameObject list = UI(name, parent);
            UpgradeCategoryDrawer drawer = list.AddComponent<UpgradeCategoryDrawer>();
            GameObject header = UI("Header", list.transform);
            Set(drawer, "textCategoryName", Label("CategoryName", header.transform, ""));
            Set(drawer, "imageCategoryIcon", Image("CategoryIcon", header.transform));
            Set(drawer, "contentArea", UI("Content", list.transform).transform);
            Set(drawer, "scrollRect", list.AddComponent<ScrollRect>());
            Set(drawer, "drawType", type);
            return drawer;
        }

        /// <summary>SetupTime's hour and minute dropdowns, each opened by its button or, in VR, by the gaze.</summary>
        private static void TimeScreen(Transform screen)
        {
            SetupTime setup = screen.gameObject.AddComponent<SetupTime>();
            setup.hours = new int[24];
            for (int h = 0; h < 24; h++)
                setup.hours[h] = h;
            setup.minutes = new[] { 0, 10, 20, 30, 40, 50 };
            setup.dropdownHours = TimeDropdown("HourDropdown", screen, setup, false);
            setup.dropdownMinutes = TimeDropdown("MinuteDropdown", screen, setup, true);
            Button("HourButton", screen, "HH", setup.SetDropdownHourOpt);
            Button("MinuteButton", screen, "MM", setup.SetDropdownMinuteOpt);
        }

        /// <summary>
        /// A TIME dropdown with Unity's Label, Arrow and Template (so the shown list is child 3, as
        /// VRCameraScript reads it), ChangeTimeForVR, which fills it before the gaze opens it, and a
        /// BoxCollider on the UI layer for the gaze: the hour one at the canvas's centre, which VR
        /// puts straight ahead, the minute one below.
        /// </summary>
        private static Dropdown TimeDropdown(string name, Transform screen, SetupTime setup, bool minutes)
        {
            Dropdown dropdown = Dropdown(name, screen);
            Image("Arrow", dropdown.transform);
            UI("Template", dropdown.transform).SetActive(false);
            ChangeTimeForVR vr = dropdown.gameObject.AddComponent<ChangeTimeForVR>();
            vr.setupTime = setup;
            vr.isMinutesDropdown = minutes;
            RectTransform rect = (RectTransform)dropdown.transform;
            rect.sizeDelta = new Vector2(160f, 40f);
            rect.anchoredPosition = new Vector2(0f, minutes ? -50f : 0f);
            dropdown.gameObject.layer = 5;
            dropdown.gameObject.AddComponent<BoxCollider>().size = new Vector3(160f, 40f, 1f);
            return dropdown;
        }

        private static Dropdown Dropdown(string name, Transform parent)
        {
            Dropdown dropdown = UI(name, parent).AddComponent<Dropdown>();
            dropdown.captionText = Label("Label", dropdown.transform, "");
            return dropdown;
        }

        /// <summary>
        /// RouteSelectController: the route list, the map (as big as the editor's, in its viewport,
        /// where MapMover zooms it up to ZoomValue's 3 and pans it) with its line and stop
        /// templates, and the intervals window.
        /// </summary>
        private static void RouteSelect(GameObject screen)
        {
            RouteSelectController select = screen.AddComponent<RouteSelectController>();
            Set(select, "routesContentArea", UI("RouteList", screen.transform).transform);
            RectTransform viewport = (RectTransform)UI("MapViewport", screen.transform).transform;
            viewport.sizeDelta = new Vector2(800f, 600f);
            Image map = Image("RouteMap", viewport);
            map.rectTransform.sizeDelta = viewport.sizeDelta;
            map.gameObject.AddComponent<MapMover>();
            map.gameObject.AddComponent<ZoomValue>().zoomValue = 3f;
            Set(select, "mapImage", map.rectTransform);
            Set(select, "mapLineTemplate", Resources.Load<GameObject>("UI/MapLineTemplate"));
            Set(select, "busStopIconTemplate", Resources.Load<GameObject>("UI/BusStopIconTemplate"));
            GameObject window = UI("IntervalsWindow", screen.transform);
            Set(select, "intervalsWindow", window);
            Set(select, "routeNameText", Label("RouteName", window.transform, ""));
            Set(select, "intervalsText", Label("Intervals", window.transform, ""));
            Set(select, "closeIntervalsButton", Button("CloseIntervals", window.transform, "X", null));
            window.SetActive(false);
        }

        /// <summary>
        /// The route editor: RouteEditController over a map (MapClickHandler) with the two city
        /// maps, RouteSelectDropdown, and the save, undo, clear and map buttons.
        /// </summary>
        private static void RouteEditor(GameObject screen)
        {
            RouteEditController editor = screen.AddComponent<RouteEditController>();
            Image map = Image("EditorMap", screen.transform);
            map.rectTransform.sizeDelta = new Vector2(800f, 600f);
            map.gameObject.AddComponent<MapClickHandler>();
            editor.serp = Host.Sprite("SerpukhovMap");
            editor.keln = Host.Sprite("KelnMap");
            editor.map = map;
            map.sprite = editor.serp;
            Set(editor, "mapImage", map.rectTransform);
            Set(editor, "mapPointTemplate", Resources.Load<GameObject>("UI/MapPointTemplate"));
            Set(editor, "busStopPointTemplate", Resources.Load<GameObject>("UI/BusStopIconTemplate"));
            Set(editor, "mapLineTemplate", Resources.Load<GameObject>("UI/MapLineTemplate"));
            Dropdown routes = Dropdown("EditorRoutes", screen.transform);
            RouteSelectDropdown dropdown = routes.gameObject.AddComponent<RouteSelectDropdown>();
            Set(dropdown, "selfDropdown", routes);
            routes.onValueChanged.AddListener(_ => dropdown.OnValueChanged(routes));
            Button("SaveRoute", screen.transform, "SAVE", editor.SaveAction);
            Button("UndoPoint", screen.transform, "UNDO", editor.CancelAction);
            Button("ClearRoute", screen.transform, "CLEAR", editor.ClearAction);
            Button("SwitchMap", screen.transform, "MAP", editor.MapChange);
        }

        /// <summary>
        /// The garage spots (the start one at the route's start, with the bus's spawn point 10 m
        /// ahead, and one 700 m down the road, each serving the city's routes) and the gas
        /// station beside the road, each a trigger over the lane.
        /// </summary>
        private static void Spots(City city)
        {
            List<RouteInfo> routes = new List<RouteInfo>();
            foreach (string name in city.Routes)
                routes.Add(Resources.Load<RouteInfo>("Data/Routes/" + name));
            GarageSpot start = Spot<GarageSpot>("GarageSpot", new Vector3(0f, 0f, -10f), "GarageSpotText");
            Set(start, "isStartSpot", true);
            Set(start, "stationTextId", city.StartStation);
            Set(start, "availableHereRoutes", routes);
            GameObject spawn = Go("SpawnPoint", start.transform);
            spawn.transform.localPosition = new Vector3(0f, 0f, 10f);
            Set(start, "spawnPoint", spawn.transform);
            GarageSpot far = Spot<GarageSpot>("GarageSpot2", new Vector3(0f, 0f, 700f), "GarageSpotText");
            Set(far, "stationTextId", city.FarStation);
            Set(far, "availableHereRoutes", new List<RouteInfo>(routes));

            GasSpot gas = Spot<GasSpot>("GasSpot", GasStation, "GasSpotText");
            Set(gas, "gasFullTextId", "GasFull");
            Set(gas, "noMoneyTextId", "NoMoneyForGas");
            Set(gas, "cantRefuelOnRouteTextId", "CantRefuelOnRoute");
            Set(gas, "useSoundSource", BusPrefabs.Sound(gas.gameObject, 2f, true));
            Set(gas, "gasAddedText", Label("GasAdded", Canvas("GasCanvas").transform, ""));
            Set(gas, "priceText", Label("GasPrice", GameObject.Find("GasCanvas").transform, ""));
            Set(gas, "busPoint", Go("BusPoint", gas.transform).transform);
            GameObject view = Go("CameraPoint", gas.transform);
            view.transform.localPosition = new Vector3(-6f, 3f, 0f);
            Set(gas, "cameraPoint", view.transform);
        }

        /// <summary>An action spot: its trigger, a spinning marker with a tinted renderer, and its prompt.</summary>
        private static T Spot<T>(string name, Vector3 position, string textId) where T : ActionSpot
        {
            GameObject go = Go(name);
            go.transform.position = position;
            BoxCollider zone = go.AddComponent<BoxCollider>();
            zone.isTrigger = true;
            zone.center = new Vector3(0f, 1.5f, 0f);
            zone.size = new Vector3(8f, 3f, 12f);
            GameObject marker = Go("Marker", go.transform);
            T spot = go.AddComponent<T>();
            Set(spot, "actionTextId", textId);
            Set(spot, "color", Color.cyan);
            MeshRenderer renderer = marker.AddComponent<MeshRenderer>();
            renderer.material = BusPrefabs.Mat(name);
            Set(spot, "coloredRenderers", new Renderer[] { renderer });
            Set(spot, "model", marker.transform);
            return spot;
        }

        /// <summary>
        /// The city scenery added behind the load screen: the ground, street lights along the road
        /// (StreetLight), the "AudioZone" city sound and the gas stations drawn on the map.
        /// </summary>
        private static void Scenery(City city)
        {
            RouteScene.Ground();
            GameObject lights = Go("StreetLights");
            for (int i = 0; i < 10; i++)
            {
                GameObject light = Go("StreetLight" + i, lights.transform);
                light.transform.position = new Vector3(-6f, 6f, i * 80f);
                light.AddComponent<StreetLight>();
                light.AddComponent<Light>();
            }
            GameObject zone = Go("AudioZone");
            zone.AddComponent<AudioSource>().loop = true;
            GameObject station = Go("GasStationIcon");
            station.transform.position = GasStation;
            Set(station.AddComponent<ObjectToDrawOnMap>(), "icon", Host.Sprite("GasIcon"));
        }

        /// <summary>
        /// The career variant of a bus: the bus prefab with its "TimeCanvas" (the timetable reads
        /// the bus from its parent), the fuel tank and gauge (BusGasHandler; RegisterAll sets the
        /// tank's size) and the upgrade parts.
        /// </summary>
        private static GameObject CareerBus(BusPrefabs.Model model, int id)
        {
            GameObject bus = Object.Instantiate(Resources.Load<GameObject>("Buses/" + model.Name));
            bus.name = model.Name;
            RouteScene.TimeCanvas(bus, "00:00:00");
            BusGasHandler gas = bus.AddComponent<BusGasHandler>();
            Set(gas, "selfBusControl", bus.GetComponent<BusControl>());
            Set(gas, "uiTextToDrawGas", Label("GasGauge", bus.transform.Find("TimeCanvas"), ""));
            Set(gas, "analogGasArrow", Go("GasNeedle", bus.transform.Find("Dashboard")).transform);
            bus.GetComponent<BusControl>().busGasHandler = gas;
            Customizer(bus, id, bus.GetComponent<BusControl>());
            return bus;
        }

        /// <summary>The bus as the garage's stand shows it: the body with its upgrade parts.</summary>
        private static GameObject StandModel(BusPrefabs.Model model, int id)
        {
            GameObject bus = Host.CreatePrefab(model.Name + "Model");
            bus.AddComponent<MeshRenderer>().material = BusPrefabs.Mat(model.Name + "_body");
            Customizer(bus, id, null);
            return bus;
        }

        /// <summary>
        /// BusCustomizer over the parts an upgrade turns: a bull bar that replaces the stock
        /// bumper, the carpet, and two door sets (the stock doors, and new ones that replace
        /// their frames), each with the bus's doors when it has BusControl.
        /// </summary>
        private static void Customizer(GameObject bus, int id, BusControl bc)
        {
            Transform parts = Go("UpgradeParts", bus.transform).transform;
            BusCustomizer customizer = bus.AddComponent<BusCustomizer>();
            Set(customizer, "bus", id);
            customizer.turnableObjects = new[]
            {
                new BusCustomizer.TurnableObject { objectsToTurn = new[] { Go("Bullbar", parts) }, objectsToDisable = new[] { Go("Bumper", parts) } },
            };
            customizer.carpet = Go("Carpet", parts).AddComponent<MeshRenderer>();
            customizer.carpet.material = BusPrefabs.Mat("Carpet");
            customizer.doorsObjects = new BusCustomizer.DoorsObject[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject frames = Go("DoorFrames" + i, parts);
                BusCustomizer.DoorsObject set = new BusCustomizer.DoorsObject { objectsToTurn = new[] { frames }, objectsToDisable = new GameObject[0], busControl = bc };
                set.doorsOpen = bc != null ? bc.doorOpen : new GameObject[0];
                set.doorsClose = bc != null ? bc.doorClose : new GameObject[0];
                customizer.doorsObjects[i] = set;
            }
        }

        /// <summary>The UI templates GarageStorage names, and the map marks of the route screens.</summary>
        private static void Templates()
        {
            Host.RegisterPrefab("UI/UpgradeTemplate", Host.BuildPrefab(() =>
            {
                GameObject tile = Tile("UpgradeTemplate");
                UpgradeDrawer drawer = tile.AddComponent<UpgradeDrawer>();
                LotFields(drawer, tile);
                Set(drawer, "priceText", Label("Price", tile.transform, ""));
                Set(drawer, "outline", Image("Outline", tile.transform));
                Set(drawer, "selectionDrawerImage", Image("Selection", tile.transform));
                return tile;
            }));
            Host.RegisterPrefab("UI/UpgradeCategoryTemplate", Host.BuildPrefab(() =>
                CategoryList("UpgradeCategoryTemplate", null, UpgradeDrawer.DrawType.BuyUpgrades).gameObject));
            Host.RegisterPrefab("UI/BusDrawerTemplate", Host.BuildPrefab(() =>
            {
                GameObject tile = Tile("BusDrawerTemplate");
                BusDrawer drawer = tile.AddComponent<BusDrawer>();
                LotFields(drawer, tile);
                Set(drawer, "priceText", Label("Price", tile.transform, ""));
                return tile;
            }));
            foreach (string name in new[] { "RouteTextTemplate", "SkinCategoryTemplate", "SkinUpgradeTemplate" })
                Host.RegisterPrefab("UI/" + name, Host.BuildPrefab(() => Button(name, null, "", null).gameObject));
            Host.RegisterPrefab("UI/MapLineTemplate", Host.BuildPrefab(() => Image("MapLineTemplate", null).gameObject));
            Host.RegisterPrefab("UI/MapPointTemplate", Host.BuildPrefab(() => Image("MapPointTemplate", null).gameObject));
            Host.RegisterPrefab("UI/BusStopIconTemplate", Host.BuildPrefab(() =>
            {
                GameObject icon = Image("BusStopIconTemplate", null).gameObject;
                Set(icon.AddComponent<BusStopIcon>(), "nameText", Label("StopName", icon.transform, ""));
                return icon;
            }));
        }

        /// <summary>A shop tile: a button with its name, icon and bought mark.</summary>
        private static GameObject Tile(string name)
        {
            GameObject tile = UI(name, null);
            tile.AddComponent<Button>();
            return tile;
        }

        private static void LotFields(LotDrawer drawer, GameObject tile)
        {
            Set(drawer, "textName", Label("Name", tile.transform, ""));
            Set(drawer, "imageIcon", Image("Icon", tile.transform));
            Set(drawer, "boughtText", Label("Bought", tile.transform, ""));
        }
    }
}
