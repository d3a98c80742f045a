using PassengersSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// "tutorial": the tutorial's bus (Tutorial in place of BusControl) with its lesson panel and
    /// Continue button, its time canvas, three stops of "Остановка 1"-"3" (4 passengers at the
    /// first, 5 at the second), the minimap the lessons start, the control chooser, the pause menu
    /// and the load screen.
    /// </summary>
    public static class TutorialScene
    {
        public static void Build()
        {
            Go("EventSystem").AddComponent<EventSystem>();
            RouteScene.LoadScreen();
            RouteScene.Ground();
            GameObject bus = RouteScene.PlayerBus("Tutorial", Vector3.zero);
            bus.GetComponent<EVP.VehicleStandardInput>().ruchnik = true;
            TimeTable table = RouteScene.TimeCanvas(bus, "08:00:00");
            // Due at each stop from the start to ten minutes later, so no lesson is fined.
            table.BusStops = new[] { 34, 35, 36 };
            table.Times = new[] { "08:00", "08:00", "08:00" };
            table.Times2 = new[] { "08:10", "08:10", "08:10" };
            RoutesSettings route = RouteScene.RouteSystem(bus, "tutorial", 3);
            route.RouteList[0].StopsOnRoute[0].busStopPasSettings[0].countRange = new IntRange { RangeStart = 4, RangeEnd = 4 };
            route.RouteList[0].StopsOnRoute[1].busStopPasSettings[0].countRange = new IntRange { RangeStart = 5, RangeEnd = 5 };
            Go("SteamStatsAndAchievements").AddComponent<SteamStatsAndAchievements>();

            Tutorial tutorial = bus.GetComponent<Tutorial>();
            tutorial.TimeTable = table.gameObject;
            tutorial.busstop1 = route.RouteList[0].StopsOnRoute[0].checkBusStop.gameObject;
            tutorial.playerBus = bus.GetComponent<PlayerBus>();
            Canvas canvas = Canvas("TutorialCanvas");
            GameObject panel = UI("TutorialPanel", canvas.transform);
            tutorial.TutorialText = Label("TutorialText", panel.transform, "");
            tutorial.TutorialButton = Button("TutorialButton", canvas.transform, "Continue", tutorial.NextStep).gameObject;

            RouteScene.Minimap(Canvas("MinimapCanvas").transform);

            RouteScene.PauseMenu();
            RouteScene.ControlChooser();
        }
    }
}
