using System;
using System.Globalization;
using EVP;
using PassengersSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The twelve scenario scenes, "Route1" … "Route9" (Serpukhov) and "Route1Keln" …
    /// "Route3Keln" (Cologne): the ground, the player bus of the scenario with its "TimeCanvas"
    /// (TimeTable, Money, CurrentTime), the street labels of HelpSystem, the Routes scenery, the
    /// pause menu, the control chooser and the load screen. What differs between them is data.
    /// </summary>
    public static class RouteScene
    {
        /// <summary>One scenario: its scene, bus (as in the menu's ScenariesInfo.busIndex), start time and stops.</summary>
        public sealed class Scenario
        {
            public string Scene;
            public int Bus;
            public string Start;
            public int[] Stops;
            public string[] Times, Times2;
        }

        public static readonly Scenario[] Scenarios =
        {
            Serpukhov(1, 0, 0, 1, 2), Serpukhov(2, 1, 3, 4, 5), Serpukhov(3, 2, 6, 7, 8),
            Serpukhov(4, 1, 9, 10, 11), Serpukhov(5, 2, 12, 13, 14), Serpukhov(6, 3, 15, 16, 17),
            Serpukhov(7, 2, 19, 20, 21), Serpukhov(8, 3, 24, 25, 26), Serpukhov(9, 3, 27, 28, 29),
            Keln(1, 4, 52, 53, 54), Keln(2, 5, 55, 56, 57), Keln(3, 6, 58, 59, 60),
        };

        private static Scenario Serpukhov(int number, int bus, params int[] stops) => Route("Route" + number, bus, stops);
        private static Scenario Keln(int number, int bus, params int[] stops) => Route("Route" + number + "Keln", bus, stops);

        /// <summary>Every scenario starts at 08:00:00; the bus is due at stop N from 08:0N to 08:0N+1.</summary>
        private static Scenario Route(string scene, int bus, int[] stops)
        {
            string[] times = new string[stops.Length], times2 = new string[stops.Length];
            for (int i = 0; i < times.Length; i++)
            {
                times[i] = "08:" + (i + 1).ToString("00", CultureInfo.InvariantCulture);
                times2[i] = "08:" + (i + 2).ToString("00", CultureInfo.InvariantCulture);
            }
            return new Scenario { Scene = scene, Bus = bus, Start = "08:00:00", Stops = stops, Times = times, Times2 = times2 };
        }

        public static void RegisterAll()
        {
            foreach (Scenario scenario in Scenarios)
                Host.RegisterScene(scenario.Scene, () => Build(scenario));
            Host.RegisterPrefab("Passengers/Passanger", Host.BuildPrefab(Passenger));
        }

        private static void Build(Scenario scenario)
        {
            Go("EventSystem").AddComponent<EventSystem>();
            LoadScreen(); 
            Ground();
            GameObject bus = PlayerBus(BusPrefabs.Models[scenario.Bus].Name, Vector3.zero);
            TimeTable table = TimeCanvas(bus, scenario.Start);
            table.BusStops = scenario.Stops;
            table.Times = scenario.Times;
            table.Times2 = scenario.Times2;
            Labels(bus);
            RoutesSettings routes = RouteSystem(bus, scenario.Scene, scenario.Stops.Length);
            Go("SteamStatsAndAchievements").AddComponent<SteamStatsAndAchievements>();
            Scenery();
            TrafficScene.Build(scenario.Scene.EndsWith("Keln"), routes.RouteList[0].StopsOnRoute[0].checkBusStop);
            PauseMenu();
            ControlChooser();
            VRScene.Route(bus, RadioScene.Radio());
        }

        /// <summary>The load screen, hidden: a scenario scene opens with its overlay off.</summary>
        public static LoadScreen LoadScreen()
        {
            LoadScreen screen = SelectLangScene.LoadScreenCanvas();
            foreach (Image image in screen.GetComponentsInChildren<Image>(true))
                image.enabled = false;
            screen.TipPanel.SetActive(false);
            return screen;
        }

        /// <summary>A flat ground, 4 km square, whose top is at y 0.</summary>
        public static void Ground()
        {
            GameObject ground = Go("Ground");
            ground.transform.position = new Vector3(0f, -0.5f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(4000f, 1f, 4000f);
        }

        /// <summary>The player bus: an instance of the bus prefab at the start.</summary>
        public static GameObject PlayerBus(string model, Vector3 position)
        {
            GameObject bus = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Buses/" + model));
            bus.name = model;
            bus.transform.position = position;
            return bus;
        }

        /// <summary>
        /// "TimeCanvas" under the bus (TimeTable reads PlayerBus from its parent): the timetable
        /// list, the balance with its pop-up and message (Money) and the clock (CurrentTime).
        /// </summary>
        public static TimeTable TimeCanvas(GameObject bus, string start)
        {
            Canvas canvas = Canvas("TimeCanvas");
            canvas.transform.SetParent(bus.transform, false);
            Transform c = canvas.transform;
            GameObject panel = UI("TimeTablePanel", c);
            TimeTable table = canvas.gameObject.AddComponent<TimeTable>();
            table.list = Label("list", panel.transform, "");
            table.playerBus = bus.GetComponent<BusControl>();

            Money money = canvas.gameObject.AddComponent<Money>();
            money.allMoneyText = Label("AllMoney", c, "0");
            money.addMoneyText = Label("AddMoney", c, "");
            money.addMoneyText.enabled = false;
            money.messageText = Label("Message", c, "");
            money.messageText.enabled = false;
            money.timeTable = panel;
            money.MoneySound = Go("MoneySound", c);
            BusPrefabs.Sound(money.MoneySound, 1f, false);
            money.WarningSound = Go("WarningSound", c);
            BusPrefabs.Sound(money.WarningSound, 1f, false);

            CurrentTime clock = canvas.gameObject.AddComponent<CurrentTime>();
            string[] hms = start.Split(':');
            clock.hours1 = int.Parse(hms[0], CultureInfo.InvariantCulture);
            clock.minuta1 = int.Parse(hms[1], CultureInfo.InvariantCulture);
            clock.second1 = int.Parse(hms[2], CultureInfo.InvariantCulture);
            clock.hours = Label("Hours", c, "");
            clock.minutes = Label("Minutes", c, "");
            clock.second = Label("Seconds", c, "");
            return table;
        }

        /// <summary>
        /// "RouteSystem" (RoutesSettings) with one route of that many stops, 150 m apart on the
        /// right of the road ahead of the bus, and the passenger prefab; the bus drives that route.
        /// </summary>
        public static RoutesSettings RouteSystem(GameObject bus, string routeName, int stops)
        {
            RoutesSettings settings = Go("RouteSystem").AddComponent<RoutesSettings>();
            settings.PasPrefabs.Add(Resources.Load<GameObject>("Passengers/Passanger"));
            Route route = new Route { routeName = routeName };
            settings.RouteList.Add(route);
            for (int i = 0; i < stops; i++)
                route.StopsOnRoute.Add(Stop("BusStop" + (i + 1), new Vector3(0f, 0f, 150f * (i + 1)), i < stops - 1 ? route : null));
            PlayerBus places = bus.GetComponent<PlayerBus>();
            places.routeSettings = settings;
            places.curRoute = route;
            return settings;
        }

        /// <summary>
        /// A stop on the right of the road: the CheckBusStop trigger over the lane (its quad as
        /// child 0), the area where passengers appear and the one they walk off to, and, unless it
        /// is the terminus (route null), two to four passengers a time for the route.
        /// </summary>
        public static BusStop Stop(string name, Vector3 position, Route route)
        {
            GameObject go = Go(name);
            go.transform.position = position;
            BusStop stop = go.AddComponent<BusStop>();
            if (route != null)
                stop.busStopPasSettings.Add(new BusStopPasSettings { curRoute = 1, pasRoute = route, countRange = new IntRange { RangeStart = 2, RangeEnd = 5 } });
            stop.respArea = Area("RespArea", go.transform, new Vector3(6f, 0f, 0f), new Vector3(2f, 1f, 12f));
            stop.walkOffArea = Area("WalkOffArea", go.transform, new Vector3(7f, 0f, 8f), new Vector3(2f, 1f, 2f));
            BoxCollider lane = Area("CheckBusStop", go.transform, new Vector3(1.5f, 1.5f, 0f), new Vector3(4f, 3f, 14f));
            lane.gameObject.layer = 0;
            stop.checkBusStop = lane.gameObject.AddComponent<CheckBusStop>();
            Go("Quad", lane.transform).AddComponent<MeshRenderer>();
            return stop;
        }

        /// <summary>A trigger box that passengers' and the bus's rays pass through.</summary>
        private static BoxCollider Area(string name, Transform parent, Vector3 position, Vector3 size)
        {
            GameObject go = Go(name, parent);
            go.transform.localPosition = position;
            go.layer = LayerMask.NameToLayer("IgnoreRayAndColl");
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = true;
            return box;
        }

        /// <summary>A passenger ("Enemy", as Passanger tells passengers apart): a capsule, AnimatorController over its "Animation" Animator, and Passanger.</summary>
        private static GameObject Passenger()
        {
            GameObject pas = Host.CreatePrefab("Passanger");
            pas.tag = "Enemy";
            CapsuleCollider body = pas.AddComponent<CapsuleCollider>();
            body.radius = 0.25f;
            body.height = 1.8f;
            body.center = new Vector3(0f, 0.9f, 0f);
            Go("Animation", pas.transform).AddComponent<Animator>();
            pas.AddComponent<AnimatorController>();
            pas.AddComponent<Passanger>();
            return pas;
        }

        /// <summary>The minimap: its panel (child 0, 200 px square), the 1000 px map image in it and the bus's mark.</summary>
        public static FreeMode.Minimap.Minimap Minimap(Transform parent)
        {
            FreeMode.Minimap.Minimap minimap = UI("Minimap", parent).AddComponent<FreeMode.Minimap.Minimap>();
            RectTransform panel = UI("MapPanel", minimap.transform).GetComponent<RectTransform>();
            panel.sizeDelta = new Vector2(200f, 200f);
            RectTransform image = Image("MapImage", panel).rectTransform;
            image.sizeDelta = new Vector2(1000f, 1000f);
            Set(minimap, "mapImage", image);
            Set(minimap, "busIcon", Image("BusIcon", image).rectTransform);
            return minimap;
        }

        /// <summary>HelpSystem on the bus, over the 90 street labels (TextMesh) it names, 10 m apart along the road.</summary>
        public static void Labels(GameObject bus)
        {
            GameObject labels = Go("Labels");
            for (int i = 0; i < 90; i++)
            {
                GameObject label = Go("Label" + i, labels.transform);
                label.transform.position = new Vector3(8f, 3f, i * 10f);
                label.AddComponent<TextMesh>();
            }
            bus.AddComponent<HelpSystem>().Labels = labels;
        }

        /// <summary>Routes with the scenery, sky and light colour of routes 1-8 (the scenery is off until Routes picks one).</summary>
        private static void Scenery()
        {
            Routes routes = Go("Routes").AddComponent<Routes>();
            for (int i = 1; i <= 8; i++)
            {
                GameObject scenery = Go("Route" + i, routes.transform);
                scenery.SetActive(false);
                Set(routes, "Route" + i, scenery);
                Set(routes, "Route" + i + "Sky", BusPrefabs.Mat("Sky" + i));
                Set(routes, "Route" + i + "LightColor", "#" + (0x404040 + i * 0x101010).ToString("X6", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// "PauseMenu": the pause buttons, the dark backdrop, the options window (as the menu's)
        /// and the result panel of a finished route.
        /// </summary>
        public static PauseMenu PauseMenu()
        {
            Canvas canvas = Canvas("PauseMenu");
            Transform root = canvas.transform;
            PauseMenu pause = canvas.gameObject.AddComponent<PauseMenu>();
            canvas.gameObject.AddComponent<AudioSource>();
            pause.HoverAudio = Host.Clip("hover", 0.2f);
            pause.ClickAudio = Host.Clip("click", 0.2f);
            pause.fotoAudio = Host.Clip("foto", 0.5f);
            pause.routeEndAudioSource = Go("RouteEndAudio", root).AddComponent<AudioSource>();
            pause.routeVictorySound = Host.Clip("victory", 3f);
            pause.routeFailSound = Host.Clip("fail", 3f);

            // The buttons sit beside startMenu, not in it: Options hides startMenu, and Translate
            // reads the buttons' texts while the options are open.
            pause.Black = Image("Black", root).gameObject;
            pause.startMenu = UI("startMenu", root);
            pause.Btn_Continue = Button("Btn_Continue", root, "CONTINUE", pause.Continue).gameObject;
            pause.Btn_Restart = Button("Btn_Restart", root, "RESTART", pause.Restart).gameObject;
            pause.Btn_Options = Button("Btn_Options", root, "OPTIONS", pause.Options).gameObject;
            pause.Btn_Exit = Button("Btn_Exit", root, "EXIT", pause.Exit).gameObject;
            foreach (GameObject button in new[] { pause.Btn_Continue, pause.Btn_Restart, pause.Btn_Options, pause.Btn_Exit })
                MenuScene.Sounds(button, pause.OnPointerEnter, pause.OnPointerDown);

            pause.OptionsGO = UI("Options", root);
            pause.bl_AllOptions = MenuScene.OptionsWindow(pause.OptionsGO.transform, pause.startMenu, () =>
            {
                pause.bl_AllOptions.NoSave();
                pause.Options();
            });
            Transform panel = pause.bl_AllOptions.transform;
            pause.generalText = MenuScene.Find<Text>(panel, "TabGeneral");
            pause.visibleText = MenuScene.Find<Text>(panel, "TabVideo");
            pause.audioText = MenuScene.Find<Text>(panel, "TabAudio");
            pause.controlText = MenuScene.Find<Text>(panel, "TabControl");
            pause.nosaveText = MenuScene.Find<Text>(panel, "CancelButton");
            pause.helptextText = MenuScene.Find<Text>(panel, "HelpText");
            pause.drivingText = MenuScene.Find<Text>(panel, "DrivingTitle");
            pause.functionsText = MenuScene.Find<Text>(panel, "FunctionsTitle");
            pause.generalcontrolText = MenuScene.Find<Text>(panel, "GeneralTitle");
            pause.cameraText = MenuScene.Find<Text>(panel, "CameraTitle");
            pause.sensyitivityText = MenuScene.Find<Text>(panel, "SensitivityTitle");
            pause.presetsText = MenuScene.Find<Text>(panel, "PresetTitle");
            pause.steeringWhell = MenuScene.Find<Text>(panel, "SteeringWheelTitle");
            pause.presetDropDown = MenuScene.Find<InputSystem.UI.PresetDropdown>(panel, "PresetDropdown");

            pause.CompletedPanel = UI("CompletedPanel", root);
            Transform completed = pause.CompletedPanel.transform;
            pause.TitleText = Label("TitleText", completed, "").gameObject;
            pause.DescriptionText = Label("DescriptionText", completed, "").gameObject;
            pause.CompleteButton = Button("CompleteButton", completed, "", pause.ScenarioCompleted).gameObject;
            pause.CompletedPanel.SetActive(false);
            return pause;
        }

        /// <summary>
        /// The control chooser (ControlInput, opened by F1): keyboard, mouse, gamepad and wheel
        /// buttons, the "don't show again" toggle and its two texts, on a panel that is closed at start.
        /// </summary>
        public static ControlInput ControlChooser()
        {
            GameObject chooser = Go("ControlInput");
            ControlInput input = chooser.AddComponent<ControlInput>();
            Canvas canvas = Canvas("InputCanvas");
            canvas.transform.SetParent(chooser.transform, false);
            Transform c = canvas.transform;
            input.inputcanvas = canvas.gameObject;
            input.text1 = Label("text1", c, "Choose how to drive the vehicle");
            input.text2 = Label("text2", c, "Don't show at start");
            input.keyButton = Button("keyButton", c, "KEYBOARD", null);
            input.mouseButton = Button("mouseButton", c, "MOUSE", null);
            input.gamepadButton = Button("gamepadButton", c, "GAMEPAD", null);
            input.rulButton = Button("rulButton", c, "WHEEL", null);
            input.dontShowToggle = UI("dontShowToggle", c).AddComponent<Toggle>();
            canvas.gameObject.SetActive(false);
            return input;
        }
    }
}
