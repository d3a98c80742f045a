using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The cab script of each bus model (LAZ695, PAZ672, PAZ3205, Icarus260, CitaroK,
    /// MANLionsCoach, Sprinter) with the lamps, gauges and dashboard objects it uses. The PAZ672
    /// also carries VectorNext, which gives it the dashboard power-up and the button and warning
    /// lamps its own script leaves out, and the MANLionsCoach carries WheelAdjustment, whose stiff
    /// springs and low side grip suit the heaviest bus, the only one with three axles.
    /// </summary>
    public static class BusCabs
    {
        /// <summary>
        /// Adds the cab scripts before BusControl, so that they update first, as they expect: on
        /// the StartEngine key they read zaveden before BusControl stops the engine, and the
        /// Sprinter reads LightSalon before BusControl switches it.
        /// </summary>
        public static void Add(GameObject bus, BusPrefabs.Model model, bool tutorial)
        {
            if (!tutorial)
                bus.AddComponent(typeof(BusControl).Assembly.GetType(model.Name));
            if (model.Name == "PAZ672")
                bus.AddComponent<VectorNext>();
            if (model.Name == "MANLionsCoach")
                bus.AddComponent<WheelAdjustment>();
        }

        /// <summary>The tutorial's bus has only VectorNext, which follows Tutorial.</summary>
        public static void Wire(GameObject bus, BusControl bc, BusPrefabs.Model model, bool tutorial)
        {
            Transform dash = bus.transform.Find("Dashboard"), lights = bus.transform.Find("Lights");
            if (tutorial)
                VectorNext(bus.GetComponent<VectorNext>(), dash);
            else switch (model.Name)
            {
                case "LAZ695": LAZ695(bus.GetComponent<LAZ695>(), dash, lights); break;
                case "PAZ672": PAZ672(bus.GetComponent<PAZ672>(), bus.GetComponent<VectorNext>(), dash, lights); break;
                case "PAZ3205": PAZ3205(bus.GetComponent<PAZ3205>(), dash, lights); break;
                case "Icarus260": Icarus260(bus.GetComponent<Icarus260>(), dash, lights); break;
                case "CitaroK": CitaroK(bus.GetComponent<CitaroK>(), dash, lights); break;
                case "MANLionsCoach": MANLionsCoach(bus.GetComponent<MANLionsCoach>(), dash, lights); break;
                case "Sprinter": Sprinter(bus.GetComponent<Sprinter>(), bus.transform, dash, lights); break;
            }
        }

        /// <summary>
        /// Fog, brake and interior lamps outside; in the cab the hazard and door lamps, four
        /// needles and the buttons ElectronicStart, EngineStart, Tuman, the wiper buttons and
        /// Knopka1-1. A pushed button is set to x 0 and y 0, so the two push buttons sit at the
        /// origin of a socket of their own.
        /// </summary>
        private static void LAZ695(LAZ695 cab, Transform dash, Transform lights)
        {
            cab.GabaritnySvet = Markers(lights, out cab.GabaritnySvetOFF);
            cab.Tormoz_ON = BusPrefabs.Mat("Tormoz_ON");
            cab.Tormoz_OFF = BusPrefabs.Mat("Tormoz_OFF");
            cab.LightOFFTexture = BusPrefabs.Mat("LightOFFTexture");
            cab.tormozLight = Lit("tormozLight", lights);
            cab.tormozLight2 = Lit("tormozLight2", lights);
            cab.tormozLight3 = Lit("tormozLight3", lights);
            cab.podfarniki1 = Lit("podfarniki1", lights);
            cab.podfarniki2 = Lit("podfarniki2", lights);
            cab.podfarniki3 = Lit("podfarniki3", lights);
            cab.podfarniki4 = Lit("podfarniki4", lights);
            cab.InsideLight2 = Lamp("InsideLight2", lights);
            cab.emergencyLight = Lit("emergencyLight", dash);
            cab.DoorLight = Lit("DoorLight", dash);
            cab.manometerArrow = Needle("manometerArrow", dash, 40f);
            cab.manometerArrow2 = Needle("manometerArrow2", dash, 108f);
            cab.RightArrow = Needle("RightArrow", dash, 118f);
            cab.TemperatureArrow = Needle("TemperatureArrow", dash, 316f);
            Button("ElectronicStart", dash, 0, true);
            Button("EngineStart", dash, 1, true);
            Button("Tuman", dash, 2);
            Button("LeftWiperButton", dash, 3);
            Button("RightWiperButton", dash, 4);
            Button("Knopka1-1", dash, 5);
        }

        /// <summary>
        /// PAZ672: the marker lights (it has no _OFF partner), the saloon lamp with four materials,
        /// the door, hazard and parking-brake lamps, two needles and the fog switch Tuman.
        /// VectorNext: the dashboard panel, the buttons of doors 1 and 2, interior light and
        /// hazards, and its seven lamps. It gets no marker lights, which it would switch on the
        /// same key as PAZ672, so that no object has two writers.
        /// </summary>
        private static void PAZ672(PAZ672 cab, VectorNext next, Transform dash, Transform lights)
        {
            cab.GabaritnySvet = Lamp("GabaritnySvet", lights);
            cab.InsideLight = Lit("InsideLight", lights, 4);
            cab.podfarniki1 = Lamp("podfarniki1", lights);
            cab.DoorLight = Lamp("DoorLight", dash);
            cab.EmergencyLight = Lamp("EmergencyLight", dash);
            cab.BrakeLight = Lamp("BrakeLight", dash);
            cab.manometerArrow = Needle("manometerArrow", dash, 300f);
            cab.TemperatureArrow = Needle("TemperatureArrow", dash, 300f);
            Button("Tuman", dash, 0);
            VectorNext(next, dash);
        }

        private static void VectorNext(VectorNext next, Transform dash)
        {
            next.dashboardMain = new[] { Lit("Panel", dash) };
            next.dashboardOn = BusPrefabs.Mat("dashboardOn");
            next.dashboardOn2 = BusPrefabs.Mat("dashboardOn2");
            next.dashboardOff = BusPrefabs.Mat("dashboardOff");
            next.ButtonOn = BusPrefabs.Mat("ButtonOn");
            next.ButtonOff = BusPrefabs.Mat("ButtonOff");
            next.Buttons = new[] { Part(dash, "Door1Button"), Part(dash, "Door2Button"), Part(dash, "Knopka1"), Part(dash, "Knopka3") };
            next.Left = Lamp("LeftLamp", dash);
            next.Right = Lamp("RightLamp", dash);
            next.HeadLights = Lamp("HeadLightsLamp", dash);
            next.WhiteLights = Lamp("WhiteLightsLamp", dash);
            next.GabarytLights = Lamp("GabarytLightsLamp", dash);
            next.HandBrake = Lamp("HandBrakeLamp", dash);
            next.Gas = Lamp("GasLamp", dash);
        }

        /// <summary>The saloon lamp with four materials and the four needles.</summary>
        private static void PAZ3205(PAZ3205 cab, Transform dash, Transform lights)
        {
            cab.GabaritnySvet = Markers(lights, out cab.GabaritnySvetOFF);
            cab.InsideLight = Lit("InsideLight", lights, 4);
            cab.manometerArrow = Needle("manometerArrow", dash, 78f);
            cab.manometerArrow2 = Needle("manometerArrow2", dash, 98f);
            cab.RightArrow = Needle("RightArrow", dash, 118f);
            cab.TemperatureArrow = Needle("TemperatureArrow", dash, 0f);
        }

        /// <summary>The dashboard panel, the three door buttons and the hazard lamp.</summary>
        private static void Icarus260(Icarus260 cab, Transform dash, Transform lights)
        {
            cab.GabaritnySvet = Markers(lights, out cab.GabaritnySvetOFF);
            cab.dashboardOn = BusPrefabs.Mat("dashboardOn");
            cab.dashboardOff = BusPrefabs.Mat("dashboardOff");
            cab.doorsOn = BusPrefabs.Mat("doorsOn");
            cab.doorsOff = BusPrefabs.Mat("doorsOff");
            cab.dashboardMain = new[] { Lit("Panel", dash) };
            cab.Door1Button = Part(dash, "Door1Button");
            cab.Door2Button = Part(dash, "Door2Button");
            cab.Door3Button = Part(dash, "Door3Button");
            cab.EmergencyLight = Lit("EmergencyLight", dash);
        }

        /// <summary>
        /// The VDO panel: the speedometer and the three control lights that Start finds by name,
        /// all lit in the power-up test; the door and gear buttons.
        /// </summary>
        private static void CitaroK(CitaroK cab, Transform dash, Transform lights)
        {
            cab.GabaritnySvet = Markers(lights, out cab.GabaritnySvetOFF);
            cab.dashboardOn = BusPrefabs.Mat("dashboardOn");
            cab.dashboardOff = BusPrefabs.Mat("dashboardOff");
            cab.dashboardMain = new[]
            {
                Lit("0_VDO_0Panel.Speedometer", dash), Lit("0_VDO_0Panel.control_lights.parking_brake", dash),
                Lit("0_VDO_0Panel.control_lights.high_beam", dash), Lit("0_VDO_0Panel.control_lights.blinkers", dash),
            };
            cab.Btn_Door1 = Part(dash, "Door1Button");
            cab.Btn_Door2 = Part(dash, "Door2Button");
            cab.Btn_Door3 = Part(dash, "Door3Button");
            cab.Btn_Forward = Lit("Btn_Forward", dash);
            cab.Btn_Neutral = Lit("Btn_Neutral", dash);
            cab.Btn_Back = Lit("Btn_Back", dash);
        }

        /// <summary>
        /// The lamps that Start finds by name: the blinker displays and control lights (slot 0),
        /// and the dashboard buttons, whose light is their second material (slot 1). The main
        /// display stays lit after the power-up test, the lamps go dark.
        /// </summary>
        private static void MANLionsCoach(MANLionsCoach cab, Transform dash, Transform lights)
        {
            cab.GabaritnySvet = Markers(lights, out cab.GabaritnySvetOFF);
            cab.dashboardOn = BusPrefabs.Mat("dashboardOn");
            cab.dashboardOff = BusPrefabs.Mat("dashboardOff");
            cab.dashboardMain = new[]
            {
                Lit("DASHBOARD_licznik_main", dash), Lit("DASHBOARD_display_blinker_left", dash), Lit("DASHBOARD_display_blinker_right", dash),
                Lit("DASHBOARD_kontrolki_parking_brake", dash), Lit("DASHBOARD_kontrolki_high_beam", dash),
            };
            foreach (string name in new[] { "Door1Button", "Door2Button", "DASHBOARD_button_4_lights_driver", "Knopka3", "Knopka1" })
            {
                Renderer renderer = Part(dash, name).GetComponent<Renderer>();
                renderer.sharedMaterials = new[] { renderer.sharedMaterial, BusPrefabs.Mat(name + "1") };
            }
        }

        /// <summary>
        /// body1, the body with the dashboard (slot 2) and saloon (slot 4) materials; the
        /// dashboard objects shown in the power-up test; the parking-brake lamps and the needle.
        /// </summary>
        private static void Sprinter(Sprinter cab, Transform bus, Transform dash, Transform lights)
        {
            cab.GabaritnySvet = Markers(lights, out cab.GabaritnySvetOFF);
            cab.body1 = Lit("body1", bus, 5);
            cab.DashboardTexture = BusPrefabs.Mat("DashboardTexture");
            cab.dashboardObjects = new[] { Lamp("DashboardLights", dash), Lamp("DashboardNeedles", dash) };
            cab.tormozLight = Lamp("tormozLight", dash);
            cab.tormozLight2 = Lamp("tormozLight2", dash);
            cab.TemperatureArrow = Needle("TemperatureArrow", dash, 26f);
        }

        /// <summary>The marker lights, off, and their _OFF partner, on.</summary>
        private static GameObject Markers(Transform lights, out GameObject off)
        {
            off = Go("GabaritnySvetOFF", lights);
            return Lamp("GabaritnySvet", lights);
        }

        /// <summary>A lamp that the script switches on and off; off at start.</summary>
        private static GameObject Lamp(string name, Transform parent)
        {
            GameObject lamp = Go(name, parent);
            lamp.SetActive(false);
            return lamp;
        }

        /// <summary>A lamp or panel whose materials the script swaps: a renderer of blank materials.</summary>
        private static GameObject Lit(string name, Transform parent, int materials = 1)
        {
            Material[] set = new Material[materials];
            for (int i = 0; i < materials; i++)
                set[i] = BusPrefabs.Mat(name + i);
            GameObject go = Go(name, parent);
            go.AddComponent<MeshRenderer>().sharedMaterials = set;
            return go;
        }

        private static Transform Needle(string name, Transform parent, float z)
        {
            Transform needle = Go(name, parent).transform;
            needle.localEulerAngles = new Vector3(0f, 0f, z);
            return needle;
        }

        /// <summary>A dashboard part of the common row (BusPrefabs.DashboardParts).</summary>
        private static GameObject Part(Transform dash, string name) => dash.Find(name).gameObject;

        /// <summary>
        /// A button of the model's own row, 0.12 m above the common one, from the middle to the
        /// right; in a socket of its own if asked.
        /// </summary>
        private static void Button(string name, Transform dash, int index, bool socket = false)
        {
            Transform parent = dash;
            Vector3 position = new Vector3(index * 0.12f, 0.12f, 0f);
            if (socket)
            {
                parent = Go(name + "Socket", dash).transform;
                parent.localPosition = position;
                position = Vector3.zero;
            }
            BusPrefabs.Part(name, parent, position);
        }
    }
}
