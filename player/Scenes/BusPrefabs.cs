using System.Reflection;
using System.Runtime.CompilerServices;
using EVP;
using Game;
using PassengersSystem;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The seven player buses, each a prefab registered at "Buses/NAME" (the path BusData.busPrefab
    /// names): the body with its Rigidbody and wheels, the EVP components, BusControl with its
    /// doors, lights, sounds, gears and cameras, the dashboard parts that BusControl and the cab
    /// scripts find by name, the steering wheel, the mirrors, the driver, ForceFeedback, OpenIt
    /// and BusTextureLoader. The cab script of each model is wired by BusCabs. Art is blank.
    /// </summary>
    public static class BusPrefabs
    {
        /// <summary>What differs between the models.</summary>
        public sealed class Model
        {
            public string Name;
            public int Doors, Gears, Wheels, DriveForce;
            public float Mass, TopSpeed, Length;
            public bool SecondWiper, Kneeling;
        }

        /// <summary>In GarageStorage order, so the index is the bus id.</summary>
        public static readonly Model[] Models =
        {
            new Model { Name = "LAZ695", Doors = 2, Gears = 4, Wheels = 4, DriveForce = 9000, Mass = 6900, TopSpeed = 20.8f, Length = 9.2f, SecondWiper = true },
            new Model { Name = "PAZ672", Doors = 2, Gears = 4, Wheels = 4, DriveForce = 8000, Mass = 4500, TopSpeed = 22.2f, Length = 7.2f },
            new Model { Name = "PAZ3205", Doors = 2, Gears = 5, Wheels = 4, DriveForce = 9000, Mass = 5300, TopSpeed = 25f, Length = 7f, SecondWiper = true },
            new Model { Name = "Icarus260", Doors = 3, Gears = 5, Wheels = 4, DriveForce = 14000, Mass = 10000, TopSpeed = 22.2f, Length = 11f, SecondWiper = true },
            new Model { Name = "CitaroK", Doors = 3, Gears = 6, Wheels = 4, DriveForce = 16000, Mass = 11000, TopSpeed = 23.6f, Length = 10.6f, SecondWiper = true, Kneeling = true },
            new Model { Name = "MANLionsCoach", Doors = 2, Gears = 6, Wheels = 6, DriveForce = 20000, Mass = 14000, TopSpeed = 27.8f, Length = 13.8f, SecondWiper = true, Kneeling = true },
            new Model { Name = "Sprinter", Doors = 1, Gears = 5, Wheels = 4, DriveForce = 7000, Mass = 3500, TopSpeed = 30.6f, Length = 7.4f },
        };

        /// <summary>The driver's eye in the bus, where camera0 sits; the dashboard lies 0.8 m ahead of it.</summary>
        public static Vector3 Eye(Model model) => new Vector3(-0.6f, 2f, model.Length / 2f - 1.2f);

        /// <summary>The dashboard parts every bus has, by name, in a row left to right (see Dashboard).</summary>
        public static readonly string[] DashboardParts =
        {
            "Knopka1", "Knopka2", "Knopka3", "Knopka4", "Knopka5", "Knopka6", "DASHBOARD_button_4_lights_driver",
            "SuspensionButton", "window_up", "window_down", "Door1Button", "Door2Button", "Door3Button",
            "KnopkaDoor1Open", "KnopkaDoor1Close", "KnopkaDoor2Open", "KnopkaDoor2Close", "KnopkaDoor3Open", "KnopkaDoor3Close",
        };

        public static void RegisterAll()
        {
            for (int i = 0; i < Models.Length; i++)
            {
                Model model = Models[i];
                int id = i;
                Host.RegisterPrefab("Buses/" + model.Name, Host.BuildPrefab(() => Build(model, id)));
            }
            Host.RegisterPrefab("Buses/Tutorial", Host.BuildPrefab(() => Build(Models[1], 1, true)));
        }

        /// <summary>
        /// A bus of that model. The tutorial's bus (a PAZ672 with only VectorNext for its cab) is
        /// driven by Tutorial in place of BusControl: Tutorial gets what BusControl's fields would
        /// hold, under the same names.
        /// </summary>
        private static GameObject Build(Model model, int id, bool tutorial = false)
        {
            GameObject bus = Host.CreatePrefab(model.Name);
            bus.tag = "Player";
            bus.layer = LayerMask.NameToLayer("Bus");
            Transform t = bus.transform;
            Rigidbody body = bus.AddComponent<Rigidbody>();
            body.mass = model.Mass;
            BoxCollider hull = bus.AddComponent<BoxCollider>();
            hull.center = new Vector3(0f, 1.7f, 0f);
            hull.size = new Vector3(2.5f, 2.6f, model.Length);
            MeshRenderer skin = bus.AddComponent<MeshRenderer>();
            skin.material = Mat(model.Name + "_body");

            VehicleController vc = bus.AddComponent<VehicleController>();
            vc.maxSpeedForward = model.TopSpeed;
            vc.maxDriveForce = 0f;
            vc.maxBrakeForce = model.Mass * 6f;
            vc.wheels = Wheels(t, model);
            bus.AddComponent<VehicleStandardInput>().ruchnik = false;
            VehicleAudio audio = bus.AddComponent<VehicleAudio>();
            audio.enabled = false;
            BusCabs.Add(bus, model, tutorial);

            BusControl bc = (tutorial ? Host.CreatePrefab("BusControl") : bus).AddComponent<BusControl>();
            bc.busAudio = audio;
            bc.maxDriveForce = model.DriveForce;
            bc.knopkiRotation = 0;
            bc.rotationAngle = 20f;
            bc.Podveska = model.Kneeling;
            bc.gears = Gears(model);
            Doors(t, bc, model.Doors);
            Sounds(t, bc);
            Lights(t, bc, model.SecondWiper);
            Cameras(bus, bc, model);
            Dashboard(bus, bc, model);
            bus.AddComponent<ForceFeedback>();
            Places(bus, model);

            BusTextureLoader loader = bus.AddComponent<BusTextureLoader>();
            Set(loader, "busId", id);
            TextureToLoad texture = (TextureToLoad)RuntimeHelpers.GetUninitializedObject(typeof(TextureToLoad));
            texture.meshRenderers = new Renderer[] { skin };
            texture.textureName = "body.png";
            Set(loader, "texturesToLoad", new[] { texture });
            BusCabs.Wire(bus, bc, model, tutorial);
            if (tutorial)
            {
                Tutorial driver = bus.AddComponent<Tutorial>();
                foreach (FieldInfo field in typeof(Tutorial).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    FieldInfo same = typeof(BusControl).GetField(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (same != null && same.FieldType == field.FieldType)
                        field.SetValue(driver, same.GetValue(bc));
                }
            }
            return bus;
        }

        /// <summary>
        /// PlayerBus with its places: seats four abreast in rows 1.1 m apart (the outer two by the
        /// window), standing places in the aisle, a point in the aisle by each row, and by each
        /// door (on the right) its outside point with the step inside as its child; and the
        /// route's name and number signs (RouteName and RouteNumber, a Text each). The route
        /// scene gives it its RoutesSettings and route.
        /// </summary>
        private static void Places(GameObject bus, Model model)
        {
            Transform t = bus.transform;
            PlayerBus places = bus.AddComponent<PlayerBus>();
            places.distCentWindCheck = 0.5f;
            places.sitPasSeats = Go("Seats", t).transform;
            places.stayPasSeats = Go("StandingPlaces", t).transform;
            places.centerOfPlaces = Go("Aisle", t).transform;
            places.busDoors = Go("Entrances", t).transform;
            int rows = (int)((model.Length - 4f) / 1.1f);
            for (int row = 0; row < rows; row++)
            {
                float z = model.Length / 2f - 3f - row * 1.1f;
                foreach (float x in new[] { -0.9f, -0.45f, 0.45f, 0.9f })
                    Go("Seat", places.sitPasSeats).transform.localPosition = new Vector3(x, 1.1f, z);
                Go("Stand", places.stayPasSeats).transform.localPosition = new Vector3(0f, 0.6f, z - 0.5f);
                Go("Point", places.centerOfPlaces).transform.localPosition = new Vector3(0f, 0.6f, z);
            }
            for (int i = 0; i < model.Doors; i++)
            {
                Transform door = Go("Entrance" + (i + 1), places.busDoors).transform;
                door.localPosition = new Vector3(1.8f, 0f, model.Length / 2f - 1.5f - i * (model.Length - 3f) / Mathf.Max(1, model.Doors - 1));
                Go("Step", door).transform.localPosition = new Vector3(-1f, 0.6f, 0f);
            }
            foreach (string sign in new[] { "RouteName", "RouteNumber" })
            {
                Canvas canvas = Canvas(sign);
                canvas.transform.SetParent(t, false);
                Label("Front", canvas.transform, "");
            }
        }

        /// <summary>Front wheels steer; wheels 1, 3 and (on three axles) 4 are the kerb side that kneels.</summary>
        private static Wheel[] Wheels(Transform bus, Model model)
        {
            Transform parent = Go("Wheels", bus).transform;
            Wheel[] wheels = new Wheel[model.Wheels];
            for (int i = 0; i < wheels.Length; i++)
            {
                int axle = i / 2;
                float z = model.Length / 2f - 1.8f - axle * (model.Length - 3.6f) / (model.Wheels / 2 - 1);
                GameObject go = Go("Wheel" + i, parent);
                go.transform.localPosition = new Vector3(i % 2 == 0 ? -1.1f : 1.1f, 0.5f, z);
                WheelCollider collider = go.AddComponent<WheelCollider>();
                collider.suspensionDistance = 0.3f;
                wheels[i] = new Wheel { wheelCollider = collider, steer = axle == 0 };
            }
            return wheels;
        }

        /// <summary>
        /// Gears of equal width up to the top speed; each starts at 0.7 of the top of the one
        /// below, so the automatic shifts down (at 0.4 of that top) well below where it shifted up.
        /// </summary>
        private static GearParametre[] Gears(Model model)
        {
            GearParametre[] gears = new GearParametre[model.Gears];
            float step = model.TopSpeed / model.Gears;
            for (int i = 0; i < gears.Length; i++)
                gears[i] = new GearParametre { name = (i + 1).ToString(), minSpeed = 0.7f * step * i, maxSpeed = step * (i + 1) };
            return gears;
        }

        /// <summary>Each door is a closed object and an open one, each with its Animator and sound; closed at start.</summary>
        private static void Doors(Transform bus, BusControl bc, int count)
        {
            Transform parent = Go("Doors", bus).transform;
            bc.doorOpen = new GameObject[count];
            bc.doorClose = new GameObject[count];
            bc.door = new bool[count];
            for (int i = 0; i < count; i++)
            {
                bc.doorClose[i] = Animated("Door" + (i + 1) + "Close", parent);
                bc.doorOpen[i] = Animated("Door" + (i + 1) + "Open", parent);
                bc.doorOpen[i].SetActive(false);
                bc.door[i] = true;
            }
        }

        private static GameObject Animated(string name, Transform parent)
        {
            GameObject go = Go(name, parent);
            go.AddComponent<Animator>();
            Sound(go, 1f, false);
            return go;
        }

        /// <summary>A sound the game starts with Play(); only one it starts by enabling its object plays on awake.</summary>
        public static AudioSource Sound(GameObject go, float seconds, bool loop, bool onAwake = false)
        {
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = Host.Clip(go.name, seconds);
            source.loop = loop;
            source.playOnAwake = onAwake;
            return source;
        }

        private static GameObject Sound(string name, Transform parent, float seconds, bool loop = false, bool onAwake = false)
        {
            GameObject go = Go(name, parent);
            Sound(go, seconds, loop, onAwake);
            return go;
        }

        private static void Sounds(Transform bus, BusControl bc)
        {
            Transform parent = Go("Sounds", bus).transform;
            bc.zapuskSound = Sound("zapuskSound", parent, 2f);
            bc.BreakSound = Sound("BreakSound", parent, 1f, true);
            bc.DrigVuklSound = Sound("DrigVuklSound", parent, 1f);
            bc.KnopkaSound = Sound("KnopkaSound", parent, 0.2f);
            bc.GudokSound = Sound("GudokSound", parent, 1f, true);
            bc.povorotnikiSound = Sound("povorotnikiSound", parent, 0.5f, true);
            bc.peredachaSound = Sound("peredachaSound", parent, 0.3f);
            bc.SuspensionSound = Sound("SuspensionSound", parent, 2f);
            bc.ZvukKogdaAvtobusStoit = Sound("ZvukKogdaAvtobusStoit", parent, 3f, true, true);
            bc.ZvukKogdaAvtobusStoit.SetActive(false);
        }

        /// <summary>A lamp that is off at start, and its _OFF partner, which is on.</summary>
        private static GameObject Lamp(string name, Transform parent, out GameObject off)
        {
            off = Go(name + "OFF", parent);
            GameObject on = Go(name, parent);
            on.SetActive(false);
            return on;
        }

        private static void Lights(Transform bus, BusControl bc, bool secondWiper)
        {
            Transform parent = Go("Lights", bus).transform;
            bc.BreakLight = Lamp("BreakLight", parent, out bc.BreakLightOFF);
            bc.Left = Lamp("Left", parent, out bc.LeftOFF);
            bc.Right = Lamp("Right", parent, out bc.RightOFF);
            bc.LightSalon = Lamp("LightSalon", parent, out bc.LightSalonOFF);
            bc.LightFary = Lamp("LightFary", parent, out bc.LightFaryOFF);
            bc.LightSpeedometer = Go("LightSpeedometer", parent);
            bc.LightSpeedometer.SetActive(false);
            bc.wiper = Wiper("wiper", parent);
            if (secondWiper)
                bc.wiper2 = Wiper("wiper2", parent);
            bc.Lines = Go("Lines", bus);
            bc.Lines.SetActive(false);
            bc.PathIndicator = Go("PathIndicator", bus);
            bc.PathIndicator.SetActive(false);
        }

        private static GameObject Wiper(string name, Transform parent)
        {
            GameObject wiper = Animated(name, parent);
            wiper.GetComponent<AudioSource>().loop = true;
            return wiper;
        }

        /// <summary>
        /// camera0 is the driver's view (with camera1, the cab overlay, under it) and is on at start;
        /// camera2 follows or orbits the bus; camera3 is the free camera in the saloon. The mirrors
        /// RearCamera1-3 render in bursts.
        /// </summary>
        private static void Cameras(GameObject bus, BusControl bc, Model model)
        {
            Transform t = bus.transform;
            bc.camera0 = Camera("camera0", t, Eye(model));
            FlyCamera driver = bc.camera0.AddComponent<FlyCamera>();
            driver.driverSeatCamera = true;
            driver.minimumX = -120f;
            driver.maximumX = 120f;
            bc.camera1 = Camera("camera1", bc.camera0.transform, Vector3.zero);

            bc.camera2 = Camera("camera2", t, new Vector3(0f, 5f, -model.Length));
            bc.camera2.AddComponent<VehicleCameraController>().target = t;
            bc.camera2.SetActive(false);

            GameObject centre = Go("Com", t);
            centre.transform.localPosition = new Vector3(0f, 1.8f, 0f);
            bc.camera3 = Camera("camera3", t, new Vector3(0f, 2f, 0f));
            FlyCamera free = bc.camera3.AddComponent<FlyCamera>();
            free.canMove = true;
            free.fixedCamera = true;
            free.Com = centre;
            free.distance = model.Length / 2f;
            bc.camera3.SetActive(false);

            for (int i = 1; i <= 3; i++)
                Camera("RearCamera" + i, t, new Vector3(i == 1 ? -1.3f : 1.3f, 2.2f, model.Length / 2f)).AddComponent<RearViewCamera>();

            GameObject driverModel = Go("Driver", t);
            driverModel.transform.localPosition = Eye(model) - new Vector3(0f, 0.7f, 0f);
            Go("Animation", driverModel.transform).AddComponent<Animator>();
            driverModel.AddComponent<DriverAnimator>();
            Set(bc, "_driver", driverModel);
        }

        private static GameObject Camera(string name, Transform parent, Vector3 position)
        {
            GameObject go = Go(name, parent);
            go.transform.localPosition = position;
            go.AddComponent<Camera>().fieldOfView = 72f;
            return go;
        }

        /// <summary>
        /// The dashboard in front of camera0: DashboardParts (the door buttons only of the doors
        /// the bus has) in a row at eye height minus 0.3 m, 0.06 m apart, each a 0.05 m box with
        /// its renderer (the window buttons with their sound); the driver's window
        /// (WINDOWS_DRIVER_int/_ext) to the left; the tachometer and the steering wheel "RUL" with
        /// the speedometer needle (Rotate); BusControl's hover tooltip; and the roof hatch Luk_1
        /// that OpenIt, with a tooltip of its own, lets the mouse swing open.
        /// </summary>
        private static void Dashboard(GameObject bus, BusControl bc, Model model)
        {
            Transform t = bus.transform;
            Transform dash = Go("Dashboard", t).transform;
            dash.localPosition = Eye(model) + new Vector3(0f, -0.3f, 0.8f);
            for (int i = 0; i < DashboardParts.Length; i++)
            {
                string part = DashboardParts[i];
                int door = part.IndexOf("Door", System.StringComparison.Ordinal);
                if (door < 0 || part[door + 4] - '0' <= model.Doors)
                    Part(part, dash, new Vector3((i - DashboardParts.Length / 2) * 0.06f, 0f, 0f));
            }

            Sound(dash.Find("window_up").gameObject, 1f, true);
            Sound(dash.Find("window_down").gameObject, 1f, true);
            foreach (string side in new[] { "int", "ext" })
                Go("WINDOWS_DRIVER_" + side, t).transform.localPosition = new Vector3(-1.25f, bc.windowMaxUp, model.Length / 2f - 1.2f);

            bc.tahometer = Go("Tahometer", dash);
            Rotate wheel = Go("RUL", dash).AddComponent<Rotate>();
            wheel.transform.localPosition = new Vector3(0f, -0.2f, -0.3f);
            wheel.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
            wheel.speedometer = Go("Speedometer", dash);
            wheel.VehCont = bus.GetComponent<VehicleController>();

            bc.canvas = Tooltip("GameCanvas", t, out bc.playerText);

            Transform hinge = Go("LukHinge", t).transform;
            hinge.localPosition = Eye(model) + new Vector3(0.6f, 0.4f, 1.5f);
            Part("Luk_1", hinge, Vector3.zero);
            OpenIt open = bus.AddComponent<OpenIt>();
            open.canvas = Tooltip("GameCanvas1", t, out open.playerText);
            open.obj = new[] { "Luk_1" };
            open.startrotationx = new[] { 40f };
            open.endrotationx = new[] { 0f };
        }

        /// <summary>A tooltip canvas, hidden, with its "Text".</summary>
        private static GameObject Tooltip(string name, Transform bus, out Text text)
        {
            Canvas canvas = Canvas(name);
            canvas.transform.SetParent(bus, false);
            text = Label("Text", canvas.transform, "");
            canvas.gameObject.SetActive(false);
            return canvas.gameObject;
        }

        /// <summary>A blank material.</summary>
        public static Material Mat(string name) => new Material((Material)null) { name = name };

        /// <summary>A dashboard or cab part: a 0.05 m box collider with a renderer of one material.</summary>
        public static GameObject Part(string name, Transform parent, Vector3 position, int materials = 1)
        {
            GameObject go = Go(name, parent);
            go.transform.localPosition = position;
            go.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.05f);
            Material[] set = new Material[materials];
            for (int i = 0; i < materials; i++)
                set[i] = Mat(name + i);
            go.AddComponent<MeshRenderer>().materials = set;
            return go;
        }
    }
}
