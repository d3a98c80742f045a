using System.Linq;
using PassengersSystem;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Tests.Drive;

namespace Tests
{
    /// <summary>A scenario route: passengers, timetable, fares and fines, and the route's end.</summary>
    public class RouteTests
    {
        private static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

        /// <summary>
        /// Stop by stop, passengers board and pay, ride and get off at a stop; the route ends in a
        /// pass with its sound and achievement, raises the progress, and the result button goes
        /// back to the menu, where scenario 2 is open.
        /// </summary>
        [Fact]
        public void ARouteDrivenStopByStopCarriesItsPassengersAndEndsInAPass()
        {
            SteamUserStats.ResetAllStats(true);
            GameObject bus = Route();
            PlayerBus places = bus.GetComponent<PlayerBus>();
            StartEngine();
            To(bus, 150f);
            Tap(KeyCode.Z);
            // The riders walk from wherever they stand at the stop, so the first may take a while.
            float doorsOpen = Time.time;
            while ((places.CountEnteredHumans == 0 || Text("Message") != "Bus fare") && Time.time < doorsOpen + 20f)
                Host.Step();
            Assert.True(places.CountEnteredHumans > 0);
            Assert.Equal("Bus fare", Text("Message"));
            Host.Run(doorsOpen + 23f - Time.time);
            Tap(KeyCode.Z);
            Host.Run(1.2f);
            GameObject[] riders = places.passengersOnBus.ToArray();
            Assert.Equal(places.CountEnteredHumans, riders.Length);
            Serve(bus, 2, 25f);
            Serve(bus, 3, 25f);
            Assert.Empty(places.passengersOnBus);
            Assert.Equal((32 * places.CountEnteredHumans).ToString(), Text("AllMoney"));
            Host.Run(15f);

            Assert.Equal("Route completed", Text("TitleText"));
            Assert.Equal(Color.green, GameObject.Find("DescriptionText").GetComponent<Text>().color);
            PauseMenu pause = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
            Assert.True(pause.routeEndAudioSource.isPlaying && pause.routeEndAudioSource.clip == pause.routeVictorySound);
            Assert.Equal(1, FileBasedPrefs.GetInt("SerpukhovProgress", 0));
            Assert.True(SteamUserStats.GetAchievement("First_scenario", out bool achieved) && achieved);
            Assert.All(riders, rider => Assert.True(rider == null || rider.transform.parent.GetComponent<BusStop>()));

            Host.Click("CompleteButton");
            Assert.True(World.LoadsBehindTheLoadScreen("menu", 20f));
            Host.Click("Btn_NewGame");
            Assert.True(GameObject.Find("Scenario2").GetComponent<Button>().interactable);
            Assert.False(GameObject.Find("Scenario3").GetComponent<Button>().interactable);
        }

        /// <summary>A route that ends below the scenario's money is a fail, in red, and its button restarts it.</summary>
        [Fact]
        public void ARouteEndingShortOfTheMoneyFailsAndRestarts()
        {
            GameObject bus = Route("Route2");
            StartEngine();
            for (int n = 1; n <= 3; n++)
                Serve(bus, n, 1f);
            Host.Run(60f);
            Assert.Equal(Color.red, GameObject.Find("DescriptionText").GetComponent<Text>().color);
            PauseMenu pause = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
            Assert.True(pause.defeat && pause.routeEndAudioSource.clip == pause.routeFailSound);
            Assert.Equal(0, FileBasedPrefs.GetInt("SerpukhovProgress", 0));
            Host.Click("CompleteButton");
            Assert.True(World.LoadsBehindTheLoadScreen("Route2", 20f));
        }

        /// <summary>The list shows the next stops with their times; leaving early costs −50, arriving late −150.</summary>
        [Fact]
        public void TheTimetableListsTheStopsAndFinesEarlyDepartureAndLateArrival()
        {
            GameObject bus = Route();
            Assert.Equal("Railway station   08:01 - 08:02\nDriving school   08:02 - 08:03\nRed bridge   08:03 - 08:04\n", Text("list"));
            Money money = Object.FindObjectOfType<Money>();
            StartEngine();
            Serve(bus, 1, 1f);
            To(bus, 200f);
            Assert.Equal("Early departure from the bus stop", Text("Message"));

            Time.timeScale = 10f;
            Host.Run(30f);
            Time.timeScale = 1f;
            To(bus, 300f);
            Tap(KeyCode.Z);
            Host.Run(2f);
            Assert.Contains("Delayed arrival at the stop", money.waitedMessage.Append(Text("Message")));
        }

        /// <summary>
        /// A passenger rides to a later stop of the route; one whose stop is skipped costs
        /// −50 where he gets off; a full bus sends the waiting ones back.
        /// </summary>
        [Fact]
        public void PassengersRideOnwardAFullBusTakesNoneAndASkippedStopIsFined()
        {
            GameObject bus = Route();
            PlayerBus places = bus.GetComponent<PlayerBus>();
            Route route = places.curRoute;
            StartEngine();
            Serve(bus, 1, 20f);
            Assert.All(places.passengersOnBus, p => Assert.True(route.StopsOnRoute.IndexOf(p.GetComponent<Passanger>().destStop) > 0));

            foreach (GameObject pas in places.passengersOnBus)
                pas.GetComponent<Passanger>().destStop = route.StopsOnRoute[1];
            places.PasLeave(route.StopsOnRoute[2]);
            Host.Run(7f);
            Assert.Equal("Pass the stop", Text("Message"));
            Assert.Empty(places.passengersOnBus);

            places.placeFreeCount = 0;
            int entered = places.CountEnteredHumans;
            Serve(bus, 2, 15f);
            Assert.Equal(entered, places.CountEnteredHumans);
            Assert.NotEmpty(route.StopsOnRoute[1].PassengersOnStop);
        }

        /// <summary>
        /// A stop's passenger group whose saved route is gone (renamed or changed) is repaired at
        /// start, by its slot among the routes that start a trip at the stop: to the route in its
        /// slot that still calls there, else to the previous one with the same first three stops.
        /// A name under three letters, or a stop that ends every route, is no error.
        /// </summary>
        [Fact]
        public void AStopRepairsAPassengerGroupsStaleRoute()
        {
            Route();
            RoutesSettings settings = Object.FindObjectOfType<RoutesSettings>();
            Route main = settings.RouteList[0];
            BusStop first = main.StopsOnRoute[0], last = main.StopsOnRoute[2];
            (int, Route) Repaired(int curRoute, string staleName, params Route[] routes)
            {
                settings.RouteList.Clear();
                settings.RouteList.AddRange(routes);
                BusStopPasSettings group = new BusStopPasSettings { curRoute = curRoute, pasRoute = new Route { routeName = staleName, StopsOnRoute = new System.Collections.Generic.List<BusStop>(main.StopsOnRoute) } };
                first.busStopPasSettings = new System.Collections.Generic.List<BusStopPasSettings> { group };
                first.PasRouteCheck();
                return (group.curRoute, group.pasRoute);
            }
            Route depot = new Route { routeName = "Depot run", StopsOnRoute = { main.StopsOnRoute[1], last } };
            Assert.Equal((1, main), Repaired(1, "Former line", depot, main));
            Assert.Equal((1, main), Repaired(2, "Old southern loop", main, new Route { routeName = "Empty" }));
            Assert.Equal((1, main), Repaired(1, "R1", main));

            last.busStopPasSettings.Add(new BusStopPasSettings { curRoute = 1, pasRoute = main });
            last.PasRouteCheck();
        }

        /// <summary>Waiting passengers sent back as the bus leaves walk each to where it appeared, also after one of them has boarded.</summary>
        [Fact]
        public void PassengersSentBackWalkToWhereTheyAppeared()
        {
            GameObject bus = Route();
            BusStop stop = bus.GetComponent<PlayerBus>().curRoute.StopsOnRoute[0];
            var appeared = new System.Collections.Generic.Dictionary<GameObject, Vector3>();
            var sentTo = new System.Collections.Generic.Dictionary<GameObject, Vector3>();
            Host.AddFixedStepHook(() =>
            {
                foreach (GameObject pas in stop.PassengersOnStop)
                {
                    appeared.TryAdd(pas, pas.transform.position);
                    Transform target = pas.GetComponent<Passanger>().pathToPlace[0];
                    if (target && target.name.EndsWith("StartPos"))
                        sentTo.TryAdd(pas, target.position);
                }
            });
            StartEngine();
            To(bus, 150f);
            // The first of them steps in, as Passanger does at the door.
            stop.RemovePas(stop.PassengersOnStop[0]);
            To(bus, 200f);
            Assert.Equal(stop.PassengersOnStop.Count, sentTo.Count);
            Assert.NotEmpty(sentTo);
            Assert.All(sentTo, sent => Assert.Equal(appeared[sent.Key], sent.Value));
        }

        /// <summary>A change shows its pop-up, later ones queue and equal ones merge, then each goes into the balance, red below zero.</summary>
        [Fact]
        public void MoneyChangesQueueMergeAndGoIntoTheBalance()
        {
            Route();
            Money money = Object.FindObjectOfType<Money>();
            money.Busfare();
            money.RedLight();
            money.OutRoad();
            money.RedLight();
            money.OutRoute();
            money.CarCrash();
            money.PedCrash();
            money.ObjectCrash();
            Assert.Equal(" +32", Text("AddMoney"));
            Assert.Equal(-200, money.waitedMoney[money.waitedMessage.IndexOf("Red-light running")]);
            Assert.Equal(6, money.waitedMessage.Count);
            Host.Run(6.1f);
            Assert.Equal("32", Text("AllMoney"));
            Assert.Equal(Color.green, GameObject.Find("AllMoney").GetComponent<Text>().color);
            Host.Run(40f);
            Assert.Empty(money.waitedMessage);
            Assert.True(money.GetMoney() < 0);
            Assert.Equal(Color.red, GameObject.Find("AllMoney").GetComponent<Text>().color);
        }

        /// <summary>Street labels in the chosen language, only the near ones shown; the route's scenery; the clock runs.</summary>
        [Fact]
        public void StreetLabelsSceneryAndClock()
        {
            World.Start();
            FileBasedPrefs.SetString("language", "ru");
            FileBasedPrefs.SetInt("Route", 1);
            SceneManager.LoadScene("Route1");
            Host.Run(5.5f);
            GameObject labels = GameObject.Find("Labels");
            Assert.Equal("площадь революции", labels.transform.GetChild(0).GetComponent<TextMesh>().text);
            Assert.True(labels.transform.GetChild(9).gameObject.activeSelf);
            Assert.False(labels.transform.GetChild(10).gameObject.activeSelf);
            Assert.True(GameObject.Find("Routes/Route1"));
            Assert.Equal(new Color32(0x50, 0x50, 0x50, 0xFF), (Color32)RenderSettings.ambientLight);
            Assert.Equal("08:", Text("Hours"));
            Assert.Equal("06", Text("Seconds"));
        }

        /// <summary>Passengers walk to the bus, sit down, stand up and walk off through their animation states; the driver is animated.</summary>
        [Fact]
        public void PassengersAndTheDriverAreAnimated()
        {
            GameObject bus = Route();
            Assert.True(bus.transform.Find("Driver/Animation").GetComponent<Animator>().enabled);
            var states = new System.Collections.Generic.HashSet<AnimatorController.State>();
            Host.AddFixedStepHook(() =>
            {
                foreach (AnimatorController pas in Object.FindObjectsOfType<AnimatorController>())
                    states.Add(pas.CurrentState);
            });
            StartEngine();
            Serve(bus, 1, 20f);
            Serve(bus, 2, 20f);
            Serve(bus, 3, 10f);
            Assert.Superset(new System.Collections.Generic.HashSet<AnimatorController.State> { AnimatorController.State.Walk, AnimatorController.State.SitDown, AnimatorController.State.StandUp }, states);
        }
    }
}
