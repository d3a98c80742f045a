using AI;
using AI.Cars;
using AI.Peds;
using AI.Road;
using PassengersSystem;
using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The AI traffic of a city scene, under "MAIN" (CarsControl): "Traffic" with the car and
    /// pedestrian spawners; the road, a chain of waypoint groups along the player's road (+z) and a
    /// side road (x) that meet at a crossroad with traffic lights, stoppers, red walls, priority
    /// triggers and a crosswalk; the sidewalks the pedestrians walk; the brake, slow and speed-limit
    /// zones; the area triggers that set the traffic caps; a detour around the first bus stop; and
    /// parked cars. The player's road has the lane the bus starts in (x 0, northbound) and the
    /// oncoming lane (x -4.5). Called once by each scene that has traffic.
    /// </summary>
    public static class TrafficScene
    {
        /// <summary>The crossroad's centre on the player's road, and the place of the first bus stop.</summary>
        public const float CrossroadZ = 210f, StopZ = 150f;

        private const float Oncoming = -4.5f, Eastbound = CrossroadZ - 2.25f, Westbound = CrossroadZ + 2.25f;
        private const int WaypointGroups = 8, IgnoreRaycast = 2;

        /// <summary>
        /// Builds the traffic. Serpukhov's crossroad runs its lights by turns, Cologne's by stages.
        /// stopArea is the first bus stop's CheckBusStop, which the detour watches.
        /// </summary>
        public static GameObject Build(bool cologne, CheckBusStop stopArea)
        {
            GameObject main = Go("MAIN");
            main.AddComponent<CarsControl>();
            GameObject traffic = Go("Traffic", main.transform);

            GameObject road = Optimized("Road", main.transform, "roads");
            Roads(road.transform);
            GameObject sidewalks = Optimized("Sidewalks", main.transform, "bigObject");
            Sidewalks(sidewalks.transform);
            Crossroad(main.transform, road.transform, cologne);
            Zones(Optimized("Zones", main.transform, "bigObject").transform);
            Detour(main.transform, road.transform.Find("Stop/01").gameObject, stopArea);
            ParkedCars();

            CarsSpawner cars = traffic.AddComponent<CarsSpawner>();
            Spawner(cars, road, 8, 60f, 250f, new Range(1f, 3f), Area("PopulousArea", 4, 8, 12), Area("SilentArea", 2, 3, 4));
            Set(cars, "cars", new[] { Probability(TrafficPrefabs.CarPath) });
            PedsSpawner peds = traffic.AddComponent<PedsSpawner>();
            Spawner(peds, sidewalks, 8, 15f, 120f, new Range(1f, 2f), Area("PopulousArea", 4, 10, 14), Area("SilentArea", 2, 4, 6));
            Set(peds, "peds", new[] { Probability(TrafficPrefabs.PedPath) });
            Areas(main.transform, cars, peds);
            return main;
        }

        private static void Spawner(Spawner spawner, GameObject road, int max, float minRadius, float maxRadius, Range pause, params AreaParams[] areas)
        {
            Set(spawner, "road", road);
            Set(spawner, "playerTag", "Player");
            Set(spawner, "waypointTag", "Waypoint");
            Set(spawner, "maxObjectsCount", max);
            Set(spawner, "minRadius", minRadius);
            Set(spawner, "maxRadius", maxRadius);
            Set(spawner, "timeBetweenSpawn", pause);
            Set(spawner, "areas", areas);
        }

        private static AreaParams Area(string name, int low, int middle, int big)
        {
            AreaParams area = new AreaParams();
            Set(area, "name", name);
            Set(area, "lowAmount", low);
            Set(area, "middleAmount", middle);
            Set(area, "bigAmount", big);
            return area;
        }

        private static SpawnProbability Probability(string prefab)
        {
            SpawnProbability entry = new SpawnProbability();
            Set(entry, "prefab", Resources.Load<GameObject>(prefab));
            Set(entry, "probability", 1);
            return entry;
        }

        /// <summary>A holder whose children TriggersOptimize shows within 320 m of the player only ("roads" or "bigObject").</summary>
        private static GameObject Optimized(string name, Transform parent, string flag)
        {
            GameObject holder = Go(name, parent);
            Set(holder.AddComponent<TriggersOptimize>(), flag, true);
            return holder;
        }

        // ---------------------------------------------------------------- the road

        /// <summary>
        /// The player's road from z -600 to 1620 in 50 m groups, the 100 m group of the first bus
        /// stop before the crossroad, and the side road 300 m each way from it.
        /// </summary>
        private static void Roads(Transform road)
        {
            Vector3 oncoming = new Vector3(Oncoming, 0f, 0f);
            for (float z = -600f; z < 100f; z += 50f)
                Segment(road, "Road " + z, new Vector3(0f, 0f, z), new Vector3(0f, 0f, z + 50f), oncoming);
            // The lane past the stop has waypoints every 15 m: the detour moves them (see Detour).
            Segment(road, "Stop", new Vector3(0f, 0f, 100f), new Vector3(0f, 0f, 200f), oncoming, 15f);
            for (float z = CrossroadZ + 10f; z < 1620f; z += 50f)
                Segment(road, "Road " + z, new Vector3(0f, 0f, z), new Vector3(0f, 0f, z + 50f), oncoming);
            for (float x = 8f; x < 308f; x += 50f)
                Segment(road, "East " + x, new Vector3(x, 0f, Eastbound), new Vector3(x + 50f, 0f, Eastbound), new Vector3(0f, 0f, 4.5f));
            for (float x = -13f; x > -313f; x -= 50f)
                Segment(road, "West " + x, new Vector3(x, 0f, Westbound), new Vector3(x - 50f, 0f, Westbound), new Vector3(0f, 0f, -4.5f));
        }

        /// <summary>
        /// A waypoint group tagged for the spawner, on the layer CarWaypoints casts at, whose
        /// trigger box spans both lanes: line "01" runs from a to b, line "02" back along the lane
        /// at a + across. Each line has one "Straight" route whose last waypoint lies 1 m inside the
        /// box, so a car there looks ahead into the next group.
        /// </summary>
        private static CarWaypointGroup Segment(Transform road, string name, Vector3 a, Vector3 b, Vector3 across, float spacing = 12.5f)
        {
            CarWaypointGroup group = Group(road, name, (a + b + across) / 2f, across.magnitude + 5.5f, (b - a).magnitude, b - a);
            group.tag = "Waypoint";
            StraightLine(group.transform, "01", a, b, spacing);
            StraightLine(group.transform, "02", b + across, a + across, spacing);
            return group;
        }

        private static CarWaypointGroup Group(Transform road, string name, Vector3 centre, float width, float length, Vector3 along)
        {
            GameObject go = Go(name, road);
            go.layer = WaypointGroups;
            go.transform.position = centre;
            go.transform.rotation = Quaternion.LookRotation(along, Vector3.up);
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.center = new Vector3(0f, 2f, 0f);
            box.size = new Vector3(width, 4f, length);
            return go.AddComponent<CarWaypointGroup>();
        }

        private static void StraightLine(Transform group, string name, Vector3 from, Vector3 to, float spacing)
        {
            float length = (to - from).magnitude;
            int count = (int)System.Math.Ceiling(length / spacing);
            Vector3[] points = new Vector3[count];
            for (int i = 1; i <= count; i++)
                points[i - 1] = Vector3.Lerp(from, to, (i == count ? length - 1f : i * spacing) / length);
            Route(Line(group, name, from), "Straight", points);
        }

        private static Transform Line(Transform group, string name, Vector3 entry)
        {
            GameObject line = Go(name, group);
            line.transform.position = entry;
            return line.transform;
        }

        private static Transform Route(Transform line, string name, params Vector3[] points)
        {
            GameObject route = Go(name, line);
            route.transform.position = line.position;
            for (int i = 0; i < points.Length; i++)
                Go("Waypoint" + (i + 1), route.transform).transform.position = points[i];
            return route.transform;
        }

        private static Vector3 P(float x, float z) => new Vector3(x, 0f, z);

        // ---------------------------------------------------------------- the crossroad

        /// <summary>
        /// The crossroad group (not a spawn point): lines "01" northbound, "02" southbound, "03"
        /// eastbound and "04" westbound, each going straight, right (at half speed) or left. Then
        /// its lights: the main road's and the side road's CarTrafficLight, each with a hard-stop
        /// trigger and a red wall per lane and, on the main road, priority triggers that make left
        /// turners give way to oncoming traffic; and the PedTrafficLight of the crosswalk over the
        /// main road south of the crossroad. Serpukhov runs them by turns (main, side, crosswalk);
        /// Cologne by stages, crosswalk first.
        /// </summary>
        private static void Crossroad(Transform main, Transform road, bool cologne)
        {
            float z = CrossroadZ;
            Transform group = Group(road, "Crossroad", new Vector3(-2.5f, 0f, z), 21f, 20f, Vector3.forward).transform;
            Transform north = Line(group, "01", P(0f, z - 10f));
            Route(north, "Straight", P(0f, z - 5f), P(0f, z + 2f), P(0f, z + 9f));
            Route(north, "Right", P(0.8f, z - 6f), P(3.5f, z - 3f), P(7.5f, Eastbound));
            Route(north, "Left", P(0f, z - 6f), P(-1.5f, z - 1.5f), P(-5f, z + 1.5f), P(-12.5f, Westbound));
            Transform south = Line(group, "02", P(Oncoming, z + 10f));
            Route(south, "Straight", P(Oncoming, z + 5f), P(Oncoming, z - 2f), P(Oncoming, z - 9f));
            Route(south, "Right", P(-5.3f, z + 6f), P(-8f, z + 3f), P(-12.5f, Westbound));
            Route(south, "Left", P(Oncoming, z + 6f), P(-3f, z + 1.5f), P(0.5f, z - 1.7f), P(7.5f, Eastbound));
            Transform east = Line(group, "03", P(-13f, Eastbound));
            Route(east, "Straight", P(-8f, Eastbound), P(0f, Eastbound), P(7.5f, Eastbound));
            Route(east, "Right", P(-8.5f, z - 2.8f), P(-5.3f, z - 5.5f), P(Oncoming, z - 9f));
            Route(east, "Left", P(-8.5f, Eastbound), P(-2f, z - 1f), P(-0.3f, z + 3f), P(0f, z + 9f));
            Transform west = Line(group, "04", P(8f, Westbound));
            Route(west, "Straight", P(3f, Westbound), P(-5f, Westbound), P(-12.5f, Westbound));
            Route(west, "Right", P(3.5f, z + 2.8f), P(0.8f, z + 5.5f), P(0f, z + 9f));
            Route(west, "Left", P(3.5f, Westbound), P(-3f, z + 1f), P(Oncoming, z - 4f), P(Oncoming, z - 9f));

            Transform lights = Go("CrossroadLights", main).transform;
            lights.position = P(-2.25f, z);
            // The crosswalk comes first: the pedestrian light switches it in its first phase.
            CrossroadPedTriggersHolder crosswalk = Crosswalk(lights, z - 10f);

            CarTrafficLight mainLight = Lamps<CarTrafficLight>("MainLight", lights, P(3f, z - 13f), true);
            GameObject giveWayNorth = Zone("GiveWayNorthLeft", lights, P(-1.9f, z - 3f), new Vector3(1.2f, 2f, 2f));
            GameObject giveWaySouth = Zone("GiveWaySouthLeft", lights, P(-2.6f, z + 3f), new Vector3(1.2f, 2f, 2f));
            Set(mainLight, "carStoppers", new[] { Stopper("StopNorth", mainLight.transform, P(0f, z - 16f), 3.5f, 8f), Stopper("StopSouth", mainLight.transform, P(Oncoming, z + 16f), 3.5f, 8f) });
            Set(mainLight, "redLightWalls", new[] { Wall("WallNorth", mainLight.transform, P(0f, z - 11f), 3.5f, 0.4f), Wall("WallSouth", mainLight.transform, P(Oncoming, z + 11f), 3.5f, 0.4f) });
            Set(mainLight, "priorityTriggers", new[]
            {
                // Traffic coming north into the crossroad holds the southbound left turners, and the other way round.
                Priority("PriorityNorth", mainLight.transform, P(0f, z - 6f), giveWaySouth),
                Priority("PrioritySouth", mainLight.transform, P(Oncoming, z + 6f), giveWayNorth),
            });

            CarTrafficLight sideLight = Lamps<CarTrafficLight>("SideLight", lights, P(-9f, z - 5f), true);
            Set(sideLight, "carStoppers", new[] { Stopper("StopEast", sideLight.transform, P(-17f, Eastbound), 8f, 3.5f), Stopper("StopWest", sideLight.transform, P(12f, Westbound), 8f, 3.5f) });
            Set(sideLight, "redLightWalls", new[] { Wall("WallEast", sideLight.transform, P(-13.5f, Eastbound), 0.4f, 3.5f), Wall("WallWest", sideLight.transform, P(8.5f, Westbound), 0.4f, 3.5f) });
            Set(sideLight, "priorityTriggers", new GameObject[0]);

            PedTrafficLight pedLight = Lamps<PedTrafficLight>("PedLight", lights, P(6.5f, z - 11f), false);
            Set(pedLight, "pedTriggers", new[] { crosswalk });

            if (cologne)
            {
                CrossroadTrafficLightsByStages stages = lights.gameObject.AddComponent<CrossroadTrafficLightsByStages>();
                Set(stages, "stages", new[] { Stage(pedLight), Stage(mainLight), Stage(sideLight) });
            }
            else
            {
                CrossroadTrafficLightsByTurns turns = lights.gameObject.AddComponent<CrossroadTrafficLightsByTurns>();
                Set(turns, "trafficLights", new TrafficLight[] { mainLight, sideLight, pedLight });
            }
        }

        private static CrossroadTrafficLightStage Stage(TrafficLight light)
        {
            CrossroadTrafficLightStage stage = new CrossroadTrafficLightStage();
            Set(stage, "trafficLight", light);
            return stage;
        }

        /// <summary>A light with its red, (yellow,) green lamps; the scene opens on red, with the stoppers up.</summary>
        private static T Lamps<T>(string name, Transform parent, Vector3 position, bool yellow) where T : TrafficLight
        {
            GameObject go = Go(name, parent);
            go.transform.position = position;
            T light = go.AddComponent<T>();
            Set(light, "redLamps", new[] { Lamp("Red", go.transform, 3f) });
            Set(light, "yellowLamps", yellow ? new[] { Lamp("Yellow", go.transform, 2.6f) } : new GameObject[0]);
            Set(light, "greenLamps", new[] { Lamp("Green", go.transform, 2.2f) });
            return light;
        }

        private static GameObject Lamp(string name, Transform light, float height)
        {
            GameObject lamp = Go(name, light);
            lamp.transform.localPosition = new Vector3(0f, height, 0f);
            return lamp;
        }

        /// <summary>A trigger box on the Ignore Raycast layer.</summary>
        private static GameObject Zone(string name, Transform parent, Vector3 position, Vector3 size)
        {
            GameObject go = Go(name, parent);
            go.layer = IgnoreRaycast;
            go.transform.position = position + Vector3.up;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = size;
            return go;
        }

        /// <summary>A hard-stop trigger before the stop line, deep enough for a car to stop inside it.</summary>
        private static GameObject Stopper(string name, Transform light, Vector3 position, float sizeX, float sizeZ)
        {
            GameObject stopper = Zone(name, light, position, new Vector3(sizeX, 2f, sizeZ));
            stopper.AddComponent<CarHardStopTrigger>();
            return stopper;
        }

        /// <summary>A solid wall across the lane at the stop line.</summary>
        private static GameObject Wall(string name, Transform light, Vector3 position, float sizeX, float sizeZ)
        {
            GameObject wall = Go(name, light);
            wall.layer = IgnoreRaycast;
            wall.transform.position = position + Vector3.up;
            wall.AddComponent<BoxCollider>().size = new Vector3(sizeX, 2f, sizeZ);
            return wall;
        }

        /// <summary>A priority trigger over a lane entering the crossroad, off until its light is green; its give-way brake trigger is off until a car passes.</summary>
        private static GameObject Priority(string name, Transform light, Vector3 position, GameObject giveWay)
        {
            BrakeCarTrigger brake = giveWay.AddComponent<BrakeCarTrigger>();
            brake.Brake = BrakeType.Soft;
            brake.CancelBrakeOnExit = true;
            giveWay.SetActive(false);
            GameObject priority = Zone(name, light, position, new Vector3(3.5f, 2f, 8f));
            Set(priority.AddComponent<PriorityTrigger>(), "brakeTriggers", new[] { brake });
            priority.SetActive(false);
            return priority;
        }

        /// <summary>
        /// The crosswalk over the main road: a CrossroadPedTrigger at each kerb and a
        /// PedOnCrossroadActivator in the middle, where the pedestrians' crossing waypoint is.
        /// </summary>
        private static CrossroadPedTriggersHolder Crosswalk(Transform lights, float z)
        {
            GameObject holder = Go("Crosswalk", lights);
            holder.transform.position = P(-2.25f, z);
            Zone("KerbEast", holder.transform, P(3.25f, z), new Vector3(1.5f, 2f, 3f)).AddComponent<CrossroadPedTrigger>();
            Zone("KerbWest", holder.transform, P(-7.75f, z), new Vector3(1.5f, 2f, 3f)).AddComponent<CrossroadPedTrigger>();
            Zone("Middle", holder.transform, P(-2.25f, z), new Vector3(1f, 2f, 3f)).AddComponent<PedOnCrossroadActivator>();
            return holder.AddComponent<CrossroadPedTriggersHolder>();
        }

        // ---------------------------------------------------------------- pedestrians

        /// <summary>
        /// Waypoints every 10 m along both sidewalks (x 6 and -10.5), tagged for the spawner,
        /// and the crossing's middle waypoint on the crosswalk.
        /// </summary>
        private static void Sidewalks(Transform sidewalks)
        {
            for (float z = -600f; z <= 1620f; z += 10f)
            {
                Walk(sidewalks, "East " + z, P(6f, z));
                Walk(sidewalks, "West " + z, P(-10.5f, z));
            }
            Walk(sidewalks, "Crossing", P(-2.25f, CrossroadZ - 10f));
        }

        private static void Walk(Transform sidewalks, string name, Vector3 position)
        {
            GameObject waypoint = Go(name, sidewalks);
            waypoint.tag = "Waypoint";
            waypoint.transform.position = position;
        }

        // ---------------------------------------------------------------- zones

        /// <summary>
        /// Slow zones before the crossroad, a 30 km/h stretch each way between z -250 and -150 (the
        /// limit's start and end per lane), and a speed bump in it that brakes while a car is on it.
        /// </summary>
        private static void Zones(Transform zones)
        {
            Vector3 lane = new Vector3(3.5f, 2f, 4f);
            Zone("SlowNorth", zones, P(0f, CrossroadZ - 30f), lane).AddComponent<SlowSpeedTrigger>();
            Zone("SlowSouth", zones, P(Oncoming, CrossroadZ + 30f), lane).AddComponent<SlowSpeedTrigger>();
            Limit("Limit30North", zones, P(0f, -250f), false);
            Limit("LimitEndNorth", zones, P(0f, -150f), true);
            Limit("Limit30South", zones, P(Oncoming, -150f), false);
            Limit("LimitEndSouth", zones, P(Oncoming, -250f), true);
            BrakeCarTrigger bump = Zone("SpeedBump", zones, P(-2.25f, -200f), new Vector3(10f, 2f, 6f)).AddComponent<BrakeCarTrigger>();
            bump.Brake = BrakeType.Soft;
            bump.CancelBrakeOnExit = true;
        }

        private static void Limit(string name, Transform zones, Vector3 position, bool end)
        {
            ChangeMaxSpeedCar limit = Zone(name, zones, position, new Vector3(3.5f, 2f, 2f)).AddComponent<ChangeMaxSpeedCar>();
            limit.ToMaxCarSpeed = end;
            limit.ToSpeed = 30f;
        }

        // ---------------------------------------------------------------- detour, areas, parked cars

        /// <summary>
        /// The detour at the first bus stop (x 5, z 150): while a bus stands there, the
        /// northbound lane's waypoints past the stop swing 2.5 m left and the route is named
        /// "Left", so cars signal and pass at half speed.
        /// </summary>
        private static void Detour(Transform main, GameObject lane, CheckBusStop stopArea)
        {
            GameObject go = Go("Detour", main);
            go.transform.position = P(5f, StopZ);
            Transform route = lane.transform.GetChild(0);
            GameObject classic = Go("ClassicPath", go.transform), detour = Go("DetourPath", go.transform);
            for (int i = 0; i < route.childCount; i++)
            {
                Vector3 point = route.GetChild(i).position;
                Go("Waypoint" + (i + 1), classic.transform).transform.position = point;
                // 35 m each side of the stop, easing in and out over the outer waypoints; the first
                // one moves too, as Detour tells the paths apart by it.
                float away = Mathf.Abs(point.z - StopZ);
                Go("Waypoint" + (i + 1), detour.transform).transform.position = point + new Vector3(away > 35f ? 0f : away >= 25f ? -1.5f : -2.5f, 0f, 0f);
            }
            Detour detourScript = go.AddComponent<Detour>();
            detourScript.StopArea = stopArea;
            detourScript.RoadObject = lane;
            detourScript.ClassicPath = classic;
            detourScript.DetourPath = detour;
        }

        /// <summary>The area triggers, populous up to z 400, silent beyond, each holding CarsControl and the spawners (Traffic is off in the career when they wake).</summary>
        private static void Areas(Transform main, CarsSpawner cars, PedsSpawner peds)
        {
            Transform areas = Go("Areas", main).transform;
            AreaTrigger("PopulousArea", areas, new Vector3(-2.25f, 5f, -100f), 1000f, cars, peds);
            AreaTrigger("SilentArea", areas, new Vector3(-2.25f, 5f, 1010f), 1220f, cars, peds);
        }

        private static void AreaTrigger(string name, Transform areas, Vector3 centre, float length, CarsSpawner cars, PedsSpawner peds)
        {
            GameObject area = Go(name, areas);
            area.layer = IgnoreRaycast;
            area.transform.position = centre;
            BoxCollider box = area.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(700f, 10f, length);
            CarsAmountTrigger trigger = area.AddComponent<CarsAmountTrigger>();
            Set(trigger, "carsControl", areas.parent.GetComponent<CarsControl>());
            Set(trigger, "carsSpawner", cars);
            Set(trigger, "pedsSpawner", peds);
        }

        /// <summary>Parked cars along the oncoming side (x -8.5), each recoloured when shown; their renderers come on 2 s after the start.</summary>
        private static void ParkedCars()
        {
            GameObject parked = Optimized("ParkedCars", null, "bigObject");
            parked.AddComponent<RenderersVisibilityInit>();
            Color[] colors = { Color.red, Color.blue, Color.white, Color.gray, Color.black, Color.yellow };
            float[] places = { 30f, 45f, 60f, 110f, 250f, 265f, 330f, 345f, 520f, 760f };
            for (int i = 0; i < places.Length; i++)
            {
                GameObject car = Go("ParkedCar" + (i + 1), parked.transform);
                car.transform.position = P(-8.5f, places[i]);
                BoxCollider body = car.AddComponent<BoxCollider>();
                body.center = new Vector3(0f, 0.75f, 0f);
                body.size = new Vector3(1.8f, 1.4f, 4.2f);
                foreach (string part in new[] { "body_color", "body_color_doors" })
                    Go(part, car.transform).AddComponent<MeshRenderer>().material = BusPrefabs.Mat(part);
                Set(car.AddComponent<ColorChangerForStaticCars>(), "colors", colors);
            }
        }
    }
}
