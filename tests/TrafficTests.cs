using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AI;
using AI.Cars;
using AI.Peds;
using AI.Road;
using Player;
using UnityEngine;
using Xunit;
using static Tests.Drive;

namespace Tests
{
    /// <summary>The AI traffic of the route scenes, then the rules it rests on.</summary>
    public class TrafficTests
    {
        private static int Count(string tag) => Object.FindObjectsOfType<Transform>().Count(t => t.CompareTag(tag));

        internal static int Cap(Spawner spawner) => (int)typeof(Spawner).GetField("maxObjectsCount", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spawner);

        private static float Kmh(Car car) => car.GetComponent<Rigidbody>().velocity.magnitude * 3.6f;

        private static bool Lit(Component part, string name) => part.transform.Find(name).gameObject.activeSelf;

        /// <summary>The route scene with its traffic switched off, so that only the cars a test puts down drive.</summary>
        private static GameObject Quiet(string scene = "Route1")
        {
            GameObject bus = Route(scene);
            CarsControl.Instance.CarsActive(false);
            return bus;
        }

        /// <summary>An AI car put on a line of a waypoint group as the spawner puts one (facing the line's first waypoint), or turned to yaw.</summary>
        private static Car Place(string group, string line = "01", float? yaw = null)
        {
            Transform g = GameObject.Find("MAIN/Road/" + group).transform, l = g.Find(line);
            Quaternion facing = yaw.HasValue ? Quaternion.Euler(0f, yaw.Value, 0f) : Quaternion.LookRotation(l.GetChild(0).GetChild(0).position - l.position);
            Car car = Object.Instantiate(Resources.Load<GameObject>(TrafficPrefabs.CarPath), l.position, facing).GetComponent<Car>();
            car.Spawn(null, g.gameObject);
            return car;
        }

        /// <summary>Cars and pedestrians spawn near the bus up to the caps of its area at that hour, and go when far; driving into the silent area lowers the caps; CarsActive switches the traffic off and on.</summary>
        [Fact]
        public void TrafficSpawnsNearTheBusUpToTheCapsOfItsAreaAndHour()
        {
            GameObject bus = Route();
            CarsSpawner cars = Object.FindObjectOfType<CarsSpawner>();
            PedsSpawner peds = Object.FindObjectOfType<PedsSpawner>();
            Assert.Equal((12, 14), (Cap(cars), Cap(peds)));

            StartEngine();
            Host.PressKey(KeyCode.W);
            var counts = new HashSet<(int, int)>();
            for (int second = 0; second < 60; second++)
            {
                Host.Run(1f);
                Car[] carsBefore = Object.FindObjectsOfType<Car>();
                Ped[] pedsBefore = Object.FindObjectsOfType<Ped>();
                Host.Step();
                Vector3 at = bus.transform.position;
                counts.Add((Count("Car"), Count("Ped")));
                // The spawners let go of what is past 270 m (cars) and 140 m (pedestrians) in their
                // Update. A car just put at the start of its line can stand further (its group's
                // centre is what lies within 250 m), so only those that have met an Update are
                // checked, allowing the step a pedestrian takes after it.
                Assert.All(Object.FindObjectsOfType<Car>().Intersect(carsBefore), car => Assert.InRange(Vector3.Distance(car.transform.position, at), 0f, 270.1f));
                Assert.All(Object.FindObjectsOfType<Ped>().Intersect(pedsBefore), ped => Assert.InRange(Vector3.Distance(ped.transform.position, at), 0f, 140.1f));
                Assert.InRange(Count("Car"), 0, 12);
            }
            Host.ReleaseKey(KeyCode.W);
            Assert.True(bus.transform.position.z > 400f);
            Assert.Equal((4, 6), (Cap(cars), Cap(peds)));
            Assert.True(counts.Count > 5 && counts.Count(c => c.Item1 > 0 && c.Item2 > 0) > 5);

            CarsControl.Instance.CarsActive(false);
            Host.Step();
            Assert.Equal((0, 0), (Count("Car"), Count("Ped")));
            CarsControl.Instance.CarsActive(true);
            // A car or pedestrian that spawns far behind the coasting bus is gone again within a
            // second or two, so each must be seen once in the 10 s, not at its end.
            bool car = false, ped = false;
            for (float end = Time.time + 10f; Time.time < end && !(car && ped); Host.Step())
                (car, ped) = (car || Object.FindObjectOfType<Car>() != null, ped || Object.FindObjectOfType<Ped>() != null);
            Assert.True(car && ped);
            Assert.Empty(Host.Errors);
        }

        /// <summary>When the player bus is replaced (as the garage does), one spawn loop follows the new bus at the usual pace.</summary>
        [Fact]
        public void ANewPlayerBusIsFollowedAtTheUsualPace()
        {
            GameObject bus = Route();
            Host.Run(1f);
            int before = Count("Car");
            Object.Destroy(bus);
            Host.Run(4f);
            RouteScene.PlayerBus("LAZ695", Vector3.zero);
            Host.Run(4f);
            // One spawn at most every second.
            Assert.InRange(Count("Car") - before, 1, 4);
        }

        /// <summary>
        /// With a bus at the first stop, a car takes the detour round it, signalling left at
        /// half speed, and comes back to its lane. A car knocked round steers back the short way,
        /// keeps to 30 km/h between the signs, slows on the bump, is back to 40 after, and stops
        /// behind the standing bus.
        /// </summary>
        [Fact]
        public void CarsFollowTheirLaneRoundAStoppedBusAndObeyTheZones()
        {
            GameObject bus = Quiet();
            Detour detour = Object.FindObjectOfType<Detour>();
            detour.StopArea.busHere = true;
            Host.Run(4f);
            Assert.Equal("Left", detour.RoadObject.transform.GetChild(0).name);

            Car passing = Place("Road 50"), knocked = Place("Road -300", yaw: 240f), follower = null;
            Host.Step(5);
            Assert.True(knocked.FrontLeftWheel.steerAngle > 0f && knocked.FrontRightWheel.steerAngle > 0f);
            bool signalled = false, bumped = false, resumed = false, trailed = false;
            for (int frame = 0; frame < 40 * 50; frame++)
            {
                Host.Step();
                if (frame == 150)
                    follower = Place("Road -300");
                trailed |= follower != null && follower.IsBraking(out BrakeType brake) && brake == BrakeType.VerySoft;
                Vector3 p = passing.transform.position, k = knocked.transform.position;
                signalled |= Lit(passing, "SignalFrontLeft") && Lit(passing, "SignalRearLeft") && !Lit(passing, "SignalFrontRight");
                if (p.z > 130f && p.z < 175f)
                    Assert.InRange(Kmh(passing), 0f, 21f);
                if (p.z > 140f && p.z < 160f)
                    Assert.InRange(p.x, -2.7f, -2f);
                if (p.z > 192f && p.z < 199f)
                    Assert.InRange(p.x, -0.5f, 0.5f);
                if (frame == 15)
                    Assert.InRange(knocked.transform.eulerAngles.y, 250f, 330f);
                if (k.z > -225f && k.z < -155f)
                    Assert.InRange(Kmh(knocked), 0f, 30.1f);
                bumped |= k.z > -200f && k.z < -190f && Kmh(knocked) < 20f;
                resumed |= k.z > -120f && Kmh(knocked) > 39f;
            }
            Assert.True(signalled && bumped && resumed && trailed);
            float gap = bus.transform.position.z - 4.6f - (knocked.transform.position.z + 2.1f), behind = knocked.transform.position.z - follower.transform.position.z - 4.2f;
            Assert.InRange(gap, 1f, 10f);
            Assert.InRange(behind, 1f, 10f);
            Assert.Equal(0f, Kmh(knocked) + Kmh(follower), 1);
            Assert.InRange(knocked.transform.position.x, -0.5f, 0.5f);

            detour.StopArea.busHere = false;
            Host.Run(4f);
            Transform lane = detour.RoadObject.transform.GetChild(0);
            Assert.Equal("Straight", lane.name);
            Assert.All(lane.Cast<Transform>(), waypoint => Assert.Equal(0f, waypoint.position.x));
        }

        /// <summary>A car waits at the side road's red light and goes at its green; a pedestrian waits at the closed crosswalk and crosses when it opens.</summary>
        [Fact]
        public void CarsAndPedestriansWaitForTheirLightsAtTheCrossroad()
        {
            Quiet();
            Car car = Place("East 8", "02");
            Transform sidewalks = GameObject.Find("MAIN/Sidewalks").transform;
            Transform east = sidewalks.Find("East 200"), crossing = sidewalks.Find("Crossing"), west = sidewalks.Find("West 200"), on = sidewalks.Find("West 210");
            Ped ped = Object.Instantiate(Resources.Load<GameObject>(TrafficPrefabs.PedPath), east.position + new Vector3(0f, 0f, -6f), Quaternion.identity).GetComponent<Ped>();
            ped.Walk(new List<Transform> { east, crossing, west, on }, east);

            Host.Run(20f);
            Assert.Equal(0f, Kmh(car), 1);
            Assert.InRange(car.transform.position.x, 10f, 18f);
            Assert.True(Lit(GameObject.Find("SideLight").transform, "Red"));
            Assert.InRange(ped.transform.position.x, 2.2f, 4.3f);
            Assert.True(ped.OnCrossroad);

            Host.Run(10f);
            Assert.True(car.transform.position.x < -10f);
            Host.Run(16f);
            Assert.InRange(ped.transform.position.x, 2.2f, 4.3f);
            Host.Run(14f);
            Assert.True(ped.transform.position.x < -8f);
            Assert.False(ped.OnCrossroad);
        }

        /// <summary>TriggersOptimize shows what is near the bus only; the parked cars' renderers come on after 2 s, each car in one colour; AI cars that come at night, new or back from the pool, have their headlights on.</summary>
        [Fact]
        public void SceneryNearTheBusShowsAndParkedCarsGetAColourAndHeadlightsFollowTheNight()
        {
            GameObject bus = Route();
            Transform parked = GameObject.Find("ParkedCars").transform;
            Renderer[] shown = parked.GetComponentsInChildren<Renderer>();
            Assert.NotEmpty(shown);
            Assert.All(shown, r => Assert.False(r.enabled));
            Host.Run(2f);
            Assert.All(shown, r => Assert.True(r.enabled));
            Color[] palette = { Color.red, Color.blue, Color.white, Color.gray, Color.black, Color.yellow };
            foreach (Transform car in parked.Cast<Transform>().Where(c => c.gameObject.activeSelf))
            {
                Color body = car.Find("body_color").GetComponent<MeshRenderer>().material.color;
                Assert.Contains(body, palette);
                Assert.Equal(body, car.Find("body_color_doors").GetComponent<MeshRenderer>().material.color);
            }

            Host.Run(20f);
            var active = new HashSet<Car>(Object.FindObjectsOfType<Car>());
            Assert.All(active, car => Assert.False(Lit(car.transform.Find("Headlights"), "HeadlightLeft")));
            var known = new HashSet<Car>(Object.FindObjectsOfType<Car>(true));
            CarsControl.Instance.FrontLightOn = true;
            StartEngine();
            Host.PressKey(KeyCode.W);
            var come = new List<Car>();
            int lit = 0, reused = 0;
            for (int frame = 0; frame < 40 * 50; frame++)
            {
                Host.Step();
                foreach (Car car in come)
                {
                    Transform headlights = car.transform.Find("Headlights");
                    Assert.True(Lit(headlights, "HeadlightLeft") && Lit(headlights, "HeadlightRight"));
                    lit++;
                    reused += known.Add(car) ? 0 : 1;
                }
                var now = new HashSet<Car>(Object.FindObjectsOfType<Car>());
                come = now.Where(c => !active.Contains(c)).ToList();
                active = now;
            }
            Host.ReleaseKey(KeyCode.W);

            Vector3 at = bus.transform.position;
            Assert.True(at.z > 300f && lit > 3 && reused > 0);
            foreach (string holder in new[] { "MAIN/Road", "MAIN/Sidewalks", "MAIN/Zones", "ParkedCars" })
                foreach (Transform child in GameObject.Find(holder).transform)
                {
                    float distance = Vector3.Distance(child.position, at);
                    if (distance < 300f || distance > 340f)
                        Assert.Equal(distance < 320f, child.gameObject.activeSelf);
                }
            Assert.Empty(Host.Errors);
        }

        /// <summary>The cap follows the area the bus enters and the hour on the scene's clock: low 21–7, big 7–9 and 16–18, middle otherwise.</summary>
        [Theory]
        [InlineData(3, 2, 2, 4, 4)]
        [InlineData(8, 4, 6, 12, 14)]
        [InlineData(12, 3, 4, 8, 10)]
        [InlineData(17, 4, 6, 12, 14)]
        [InlineData(20, 3, 4, 8, 10)]
        [InlineData(22, 2, 2, 4, 4)]
        public void TheCapFollowsTheAreaAndTheHour(int hour, int silentCars, int silentPeds, int populousCars, int populousPeds)
        {
            GameObject bus = Route();
            Object.FindObjectOfType<CurrentTime>().hours1 = hour;
            CarsSpawner cars = Object.FindObjectOfType<CarsSpawner>();
            PedsSpawner peds = Object.FindObjectOfType<PedsSpawner>();
            bus.transform.position = new Vector3(0f, 0f, 500f);
            Host.Step(2);
            Assert.Equal((silentCars, silentPeds), (Cap(cars), Cap(peds)));
            bus.transform.position = Vector3.zero;
            Host.Step(2);
            Assert.Equal((populousCars, populousPeds), (Cap(cars), Cap(peds)));
        }

        /// <summary>A car holds its line from entering a group until it enters the next; a group that a car just entered is not free for 4 s.</summary>
        [Fact]
        public void ACarHoldsItsLineUntilItLeavesTheGroup()
        {
            Quiet();
            CarWaypointGroup group = GameObject.Find("MAIN/Road/Road 50").GetComponent<CarWaypointGroup>();
            Assert.True(group.IsFree && group.ContainsFreeLine());
            Place("Road 50");
            Assert.False(group.IsFree);
            for (int i = 0; i < 10; i++)
                Assert.Equal("02", group.GetRandomFreeLine().name);
            Place("Road 50", "02");
            Assert.False(group.ContainsFreeLine());
            Assert.Null(group.GetRandomFreeLine());
            Host.Run(3.5f);
            Assert.False(group.IsFree);
            Host.Run(1f);
            Assert.True(group.IsFree);
            Host.Run(2f);
            Assert.True(group.ContainsFreeLine());
            Assert.Contains(group.GetRandomFreeLine().name, new[] { "01", "02" });
        }

        /// <summary>Hard brakes over soft, soft over very soft; each stops a car in a shorter distance than the next.</summary>
        [Fact]
        public void BrakesStopHardestFirst()
        {
            Quiet();
            Car car = Place("Road -300");
            car.Brake(BrakeType.VerySoft);
            car.Brake(BrakeType.Hard);
            car.Brake(BrakeType.Soft);
            Assert.True(car.IsBraking(out BrakeType strongest) && strongest == BrakeType.Hard);
            car.CancelBrake(BrakeType.Hard);
            Assert.True(car.IsBraking(out strongest) && strongest == BrakeType.Soft);
            car.CancelBrake(BrakeType.Soft);
            Assert.True(car.IsBraking(out strongest) && strongest == BrakeType.VerySoft);
            car.CancelBrake(BrakeType.VerySoft);
            Assert.False(car.IsBraking(out _));

            BrakeType[] types = { BrakeType.Hard, BrakeType.Soft, BrakeType.VerySoft };
            Car[] cars = { car, Place("Road -200"), Place("Road -100") };
            Host.Run(2f);
            float[] from = cars.Select(c => c.transform.position.z).ToArray();
            for (int frame = 0; frame < 300; frame++)
            {
                for (int i = 0; i < 3; i++)
                    cars[i].Brake(types[i]);
                Host.Step();
            }
            float[] distance = cars.Select((c, i) => c.transform.position.z - from[i]).ToArray();
            Assert.All(cars, c => Assert.Equal(0f, Kmh(c), 1));
            Assert.True(distance[0] < distance[1] && distance[1] < distance[2], string.Join(" ", distance));
        }

        /// <summary>
        /// The light phases: Serpukhov by turns (main road, side road, crosswalk; 2 s yellows, 20 s
        /// car greens, 10 s walk then 6 s closing), Cologne by stages from the crosswalk (15 s
        /// greens). A car light's stoppers drop as its phase starts and rise after its last
        /// yellow; the crosswalk opens as its phase starts and closes 8 s before the red.
        /// Each state is main, side, pedestrian lamp, crosswalk open, northbound stopper up.
        /// </summary>
        [Theory]
        [InlineData("Route1", "1 YRR-o|10 GRR-o|23 YRR-o|25 RYR-x|35 RGR-x|47 RYR-x|50 RRG+x|60 RRG-x|67 YRR-o")]
        [InlineData("Route1Keln", "1 RRG+x|12 RRG-x|18 YRR-o|25 GRR-o|35 YRR-o|37 RYR-x|45 RGR-x|54 RYR-x|56 RRG+x")]
        public void TheLightsRunTheirPhasesInOrder(string scene, string phases)
        {
            Route(scene);
            Transform lights = GameObject.Find("CrossroadLights").transform;
            CrossroadPedTrigger kerb = lights.Find("Crosswalk/KerbEast").GetComponent<CrossroadPedTrigger>();
            GameObject stopper = lights.Find("MainLight/StopNorth").gameObject;
            float start = Time.time;
            foreach (string phase in phases.Split('|'))
            {
                string[] at = phase.Split(' ');
                Host.Run(start + float.Parse(at[0]) - Time.time);
                string state = string.Concat(new[] { "MainLight", "SideLight", "PedLight" }.Select(l => new[] { "Red", "Yellow", "Green" }.Single(c => lights.Find(l + "/" + c)?.gameObject.activeSelf == true)[0]))
                    + (kerb.IsCrosswalkActive ? "+" : "-") + (stopper.activeSelf ? "x" : "o");
                Assert.Equal(phase, at[0] + " " + state);
            }
            Assert.Empty(Host.Errors);
        }
    }
}
