/*
 * Drives each bus model's cab through its route scene with simulated keys, mouse and frames, then
 * reads lamps by their renderer's material, needles by their local Z angle, and flags on the cab
 * and its BusControl. Every test starts from Load, which waits out the door animation so the first
 * key reaches the cab. Follows checks blinking lamps frame by frame, and Click gives the mouse
 * press and release a frame each. The cab's own state is asserted before and after each step, so
 * the order of taps within a test matters.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Tests.Drive;

namespace Tests
{
    /// <summary>Each bus model's cab script in its route scene: power-up, lamps, gauges and dashboard buttons.</summary>
    public class CabTests
    {
        [Fact]
        public void LAZ695PowersUpByKeyAndDrivesItsLampsAndNeedles()
        {
            LAZ695 cab = Load("Route1").GetComponent<LAZ695>();
            BusControl bc = cab.GetComponent<BusControl>();
            Tap(KeyCode.Comma);
            // After Comma, the emergency lamp's material must track bc.Left on every frame, which
            // also proves bc.Left both switches on and off in that window.
            Follows(() => bc.Left.activeSelf, () => Slot(cab.emergencyLight) == cab.Tormoz_ON);
            Tap(KeyCode.Z);
            Assert.Equal(cab.Tormoz_ON, Slot(cab.DoorLight));

            // With E tapped once, the cab reports electronicStarted and swaps the clearance-light
            // objects; the engine itself stays off until E is held below.
            Tap(KeyCode.E);
            Assert.True(cab.electronicStarted && cab.GabaritnySvet.activeSelf && !cab.GabaritnySvetOFF.activeSelf);
            Host.PressKey(KeyCode.S);
            Host.Run(1f);
            Assert.All(new[] { cab.tormozLight, cab.tormozLight2, cab.tormozLight3 }, lamp => Assert.Equal(cab.Tormoz_ON, Slot(lamp)));
            // Holding S for a second swings the second manometer needle into 215–230 degrees;
            // releasing it drops the needle back to 100–110 while the first needle stays near 41.
            Assert.InRange(cab.manometerArrow2.localEulerAngles.z, 215f, 230f);
            Host.ReleaseKey(KeyCode.S);
            Host.Run(1f);
            Assert.Equal(cab.Tormoz_OFF, Slot(cab.tormozLight));
            Assert.InRange(cab.manometerArrow2.localEulerAngles.z, 100f, 110f);
            Assert.InRange(cab.manometerArrow.localEulerAngles.z, 40.5f, 41.5f);
            Assert.InRange(cab.RightArrow.localEulerAngles.z, 189f, 195f);

            // A 2.5 second hold of E sets bc.zaveden, which the earlier single tap did not; the
            // extra two seconds let the temperature needle settle in its range.
            Hold(KeyCode.E, 2.5f);
            Host.Run(2f);
            Assert.True(bc.zaveden);
            Assert.InRange(cab.TemperatureArrow.localEulerAngles.z, 315f, 315.7f);
            // A further single tap of E with the engine running clears electronics, clearance
            // lights and zaveden together.
            Tap(KeyCode.E);
            Assert.False(cab.electronicStarted || cab.GabaritnySvet.activeSelf || bc.zaveden);
        }

        [Fact]
        public void LAZ695DashboardButtonsShowTheirTooltipAndWorkByMouse()
        {
            GameObject bus = Load("Route1");
            LAZ695 cab = bus.GetComponent<LAZ695>();
            BusControl bc = bus.GetComponent<BusControl>();
            // Tab is tapped before any pointing, as in the PAZ672 test before its mouse steps.
            Tap(KeyCode.Tab);
            Point(bus, "ElectronicStart");
            Assert.Equal("Electricity", bc.playerText.text);
            // The tooltip text is held while the pointer stays on the button, shown by
            // dontHideText.
            Assert.True(bc.dontHideText);
            Click();
            Assert.True(cab.electronicStarted);

            Point(bus, "Tuman");
            Assert.Equal("Fog lights", bc.playerText.text);
            Click();
            Assert.All(new[] { cab.podfarniki1, cab.podfarniki2, cab.podfarniki3, cab.podfarniki4 }, lamp => Assert.Equal(cab.Tormoz_ON, Slot(lamp)));
            Point(bus, "Knopka1-1");
            Click();
            Assert.True(cab.InsideLight2.activeSelf && !bc.LightSalonOFF.activeSelf);
            Point(bus, "RightWiperButton");
            Assert.Equal("Windscreen Wipers", bc.playerText.text);
            Click();
            // The right wiper button sets wipersOn2 only, leaving wipersOn false.
            Assert.True(bc.wipersOn2 && !bc.wipersOn);

            Point(bus, "EngineStart");
            // The engine is started by mouse the same way as by key: the button is held down for
            // 2.5 seconds over EngineStart.
            Host.SetMouseButton(0, true);
            Host.Run(2.5f);
            Host.SetMouseButton(0, false);
            Assert.True(bc.zaveden);
        }

        [Fact]
        public void PAZ672AndItsVectorNextDashboardPowerUpAndDown()
        {
            GameObject bus = Load("Route2");
            PAZ672 cab = bus.GetComponent<PAZ672>();
            VectorNext next = bus.GetComponent<VectorNext>();
            BusControl bc = bus.GetComponent<BusControl>();
            Tap(KeyCode.Z);
            Tap(KeyCode.Space);
            Tap(KeyCode.I);
            Assert.True(cab.DoorLight.activeSelf && cab.BrakeLight.activeSelf);
            Assert.True(Slot(cab.InsideLight, 3).IsKeywordEnabled("_EMISSION"));

            Tap(KeyCode.E);
            Assert.Equal(next.dashboardOn, Slot(next.dashboardMain[0]));
            Assert.True(cab.GabaritnySvet.activeSelf && !next.electronicStarted);
            // electronicStarted stays false right after the tap; only after 100 frames does it
            // turn true and the dashboard swap from dashboardOn to dashboardOn2.
            Host.Step(100);
            Assert.True(next.electronicStarted);
            Assert.Equal(next.dashboardOn2, Slot(next.dashboardMain[0]));
            // The four Buttons read on, off, on, off at that moment.
            Assert.Equal(new[] { next.ButtonOn, next.ButtonOff, next.ButtonOn, next.ButtonOff }, next.Buttons.Select(b => Slot(b)));
            Assert.True(next.HandBrake.activeSelf && next.GabarytLights.activeSelf && !next.HeadLights.activeSelf);
            Tap(KeyCode.Slash);
            Follows(() => bc.Left.activeSelf && bc.Right.activeSelf, () => cab.EmergencyLight.activeSelf && next.Left.activeSelf && next.Right.activeSelf);
            // After Slash, the fourth button shows ButtonOn while the hazard lamps follow both
            // blinkers.
            Assert.Equal(next.ButtonOn, Slot(next.Buttons[3]));

            Hold(KeyCode.E, 2.5f);
            Host.Run(2f);
            Assert.InRange(cab.manometerArrow.localEulerAngles.z, 303f, 306f);
            Tap(KeyCode.E);
            Assert.Equal(next.dashboardOff, Slot(next.dashboardMain[0]));
            Assert.False(next.electronicStarted || next.HandBrake.activeSelf || cab.GabaritnySvet.activeSelf);
            // The third argument is a precision in decimal places, so the needle must be at 300
            // degrees once the power is off.
            Assert.Equal(300f, cab.TemperatureArrow.localEulerAngles.z, 3);

            Tap(KeyCode.Tab);
            Point(bus, "Tuman");
            Assert.Equal("Fog lights", bc.playerText.text);
            Click();
            Assert.True(cab.podfarniki1.activeSelf);
        }

        [Fact]
        public void PAZ3205BrakeNeedlesMoveOnlyAfterTheCountdown()
        {
            PAZ3205 cab = Load("Route3").GetComponent<PAZ3205>();
            Tap(KeyCode.I);
            Assert.True(Slot(cab.InsideLight, 3).IsKeywordEnabled("_EMISSION"));
            Host.PressKey(KeyCode.S);
            Host.Run(0.5f);
            // With S held before the countdown, the brake needle still sits at 98 degrees, the
            // value the test name refers to.
            Assert.Equal(98f, cab.manometerArrow2.localEulerAngles.z, 3);

            Tap(KeyCode.E);
            Assert.True(cab.GabaritnySvet.activeSelf && !cab.electronicStarted);
            Host.Step(100);
            Assert.True(cab.electronicStarted);
            Host.Run(1f);
            // Once electronicStarted is true, another second of holding S moves both needles into
            // their upper ranges.
            Assert.InRange(cab.manometerArrow2.localEulerAngles.z, 278f, 284f);
            Assert.InRange(cab.manometerArrow.localEulerAngles.z, 258f, 264f);
            Host.ReleaseKey(KeyCode.S);
            Host.Run(1f);
            Assert.InRange(cab.manometerArrow2.localEulerAngles.z, 93f, 98f);

            Hold(KeyCode.E, 2.5f);
            Tap(KeyCode.E);
            Assert.False(cab.electronicStarted || cab.GabaritnySvet.activeSelf);
            // After power-down the first manometer needle rests at exactly 78 degrees.
            Assert.Equal(78f, cab.manometerArrow.localEulerAngles.z, 3);
        }

        [Fact]
        public void Icarus260LightsItsDoorButtonsHazardLampAndDashboard()
        {
            Icarus260 cab = Load("Route6").GetComponent<Icarus260>();
            BusControl bc = cab.GetComponent<BusControl>();
            Tap(KeyCode.V);
            // After V, only the third door button is lit; the first two keep doorsOff.
            Assert.Equal(new[] { cab.doorsOff, cab.doorsOff, cab.doorsOn }, new[] { cab.Door1Button, cab.Door2Button, cab.Door3Button }.Select(b => Slot(b)));
            Tap(KeyCode.Slash);
            // The hazard lamp is checked against both blinkers being on at once, using doorsOn as
            // its lit material.
            Follows(() => bc.Left.activeSelf && bc.Right.activeSelf, () => Slot(cab.EmergencyLight) == cab.doorsOn);

            Tap(KeyCode.E);
            Assert.True(Slot(cab.dashboardMain[0]) == cab.dashboardOn && cab.GabaritnySvet.activeSelf);
            Host.Step(100);
            Assert.True(cab.electronicStarted);
            Hold(KeyCode.E, 2.5f);
            Tap(KeyCode.E);
            Assert.True(Slot(cab.dashboardMain[0]) == cab.dashboardOff && !cab.electronicStarted && cab.GabaritnySvetOFF.activeSelf);
        }

        [Fact]
        public void CitaroKTestsItsPanelThenShowsLampsAndGear()
        {
            CitaroK cab = Load("Route1Keln").GetComponent<CitaroK>();
            BusControl bc = cab.GetComponent<BusControl>();
            Tap(KeyCode.E);
            Assert.All(cab.dashboardMain, part => Assert.Equal(cab.dashboardOn, Slot(part)));
            // The CitaroK test waits 101 frames here, one more than the other cabs, before only
            // the first dashboard part stays on.
            Host.Step(101);
            Assert.Equal(new[] { cab.dashboardOn, cab.dashboardOff, cab.dashboardOff, cab.dashboardOff }, cab.dashboardMain.Select(p => Slot(p)));
            Assert.True(Slot(cab.Btn_Forward) == cab.dashboardOn && Slot(cab.Btn_Back) == cab.dashboardOff);

            Tap(KeyCode.Space);
            Tap(KeyCode.L);
            Tap(KeyCode.Q);
            Tap(KeyCode.X);
            // The four taps light dashboard parts 1 and 2, swap the forward and back buttons and
            // light the second door button instead of the first.
            Assert.Equal(new[] { cab.dashboardOn, cab.dashboardOn }, cab.dashboardMain.Skip(1).Take(2).Select(p => Slot(p)));
            Assert.True(Slot(cab.Btn_Back) == cab.dashboardOn && Slot(cab.Btn_Forward) == cab.dashboardOff);
            Assert.True(Slot(cab.Btn_Door2) == cab.dashboardOn && Slot(cab.Btn_Door1) == cab.dashboardOff);
            Tap(KeyCode.Period);
            Follows(() => bc.Right.activeSelf, () => Slot(cab.dashboardMain[3]) == cab.dashboardOn);

            Hold(KeyCode.E, 2.5f);
            Tap(KeyCode.E);
            Assert.All(cab.dashboardMain, part => Assert.Equal(cab.dashboardOff, Slot(part)));
            Assert.False(cab.electronicStarted || cab.GabaritnySvet.activeSelf);
        }

        [Fact]
        public void MANLionsCoachTestsItsPanelShowsLampsAndStopsWithThePower()
        {
            MANLionsCoach cab = Load("Route2Keln").GetComponent<MANLionsCoach>();
            BusControl bc = cab.GetComponent<BusControl>();
            // Every wheel collider under the coach must have a suspension spring of 1500000 as
            // loaded.
            Assert.All(cab.GetComponentsInChildren<WheelCollider>(), wheel => Assert.Equal(1500000f, wheel.suspensionSpring.spring));
            Tap(KeyCode.E);
            Assert.All(cab.dashboardMain, part => Assert.Equal(cab.dashboardOn, Slot(part)));
            Host.Step(101);
            Assert.Equal(new[] { cab.dashboardOn, cab.dashboardOff, cab.dashboardOff, cab.dashboardOff, cab.dashboardOff }, cab.dashboardMain.Select(p => Slot(p)));

            Tap(KeyCode.Z);
            Tap(KeyCode.K);
            Tap(KeyCode.I);
            Tap(KeyCode.Space);
            // These buttons are found by name in the scene and read at material slot 1, not slot
            // 0.
            Assert.All(new[] { "Door1Button", "DASHBOARD_button_4_lights_driver", "Knopka1" }, name => Assert.Equal(cab.dashboardOn, Slot(GameObject.Find(name), 1)));
            Assert.Equal(cab.dashboardOff, Slot(GameObject.Find("Door2Button"), 1));
            Assert.Equal(cab.dashboardOn, Slot(cab.dashboardMain[3]));
            Tap(KeyCode.Slash);
            Follows(() => bc.Left.activeSelf && bc.Right.activeSelf, () => Slot(GameObject.Find("Knopka3"), 1) == cab.dashboardOn && Slot(cab.dashboardMain[1]) == cab.dashboardOn);

            Hold(KeyCode.E, 2.5f);
            Tap(KeyCode.E);
            // One more frame is stepped here before the dashboard is read, unlike the CitaroK
            // test.
            Host.Step();
            Assert.All(cab.dashboardMain, part => Assert.Equal(cab.dashboardOff, Slot(part)));
            Assert.False(cab.GabaritnySvet.activeSelf);
        }

        [Fact]
        public void SprinterShowsItsDashboardAndFollowsTheSaloonLightAndHandbrake()
        {
            Sprinter cab = Load("Route3Keln").GetComponent<Sprinter>();
            BusControl bc = cab.GetComponent<BusControl>();
            Tap(KeyCode.I);
            Assert.True(bc.LightSalon.activeSelf && Slot(cab.body1, 4).IsKeywordEnabled("_EMISSION"));
            Tap(KeyCode.I);
            Assert.False(bc.LightSalon.activeSelf || Slot(cab.body1, 4).IsKeywordEnabled("_EMISSION"));

            Tap(KeyCode.E);
            Assert.True(cab.electronicStarted && cab.dashboardObjects.All(o => o.activeSelf) && cab.GabaritnySvet.activeSelf);
            // Powering up also enables emission on DashboardTexture and on slot 2 of body1.
            Assert.True(cab.DashboardTexture.IsKeywordEnabled("_EMISSION") && Slot(cab.body1, 2).IsKeywordEnabled("_EMISSION"));
            Host.Step(100);
            // After 100 frames every dashboard object is hidden again.
            Assert.All(cab.dashboardObjects, o => Assert.False(o.activeSelf));
            Tap(KeyCode.Space);
            Assert.True(cab.tormozLight.activeSelf && cab.tormozLight2.activeSelf);

            Hold(KeyCode.E, 2.5f);
            Host.Run(2f);
            // After the engine start and two seconds of running, the temperature needle lies
            // between 26.5 and 27.5 degrees.
            Assert.InRange(cab.TemperatureArrow.localEulerAngles.z, 26.5f, 27.5f);
            Tap(KeyCode.E);
            Assert.False(cab.electronicStarted || cab.GabaritnySvet.activeSelf || cab.DashboardTexture.IsKeywordEnabled("_EMISSION"));
        }

        /// <summary>A route scene's bus once the doors' first animation has ended (they ignore keys until then).</summary>
        private static GameObject Load(string scene)
        {
            GameObject bus = Route(scene);
            // Every test here loads through this method, so a key tapped right after Load is not
            // lost to the doors.
            Host.Run(1.2f);
            return bus;
        }

        /// <summary>
        /// Throws if the object has no Renderer or the slot is past the end of its materials; the
        /// result is compared as a material object against the cab's fields.
        /// </summary>
        private static Material Slot(GameObject go, int slot = 0) => go.GetComponent<Renderer>().sharedMaterials[slot];

        /// <summary>For 20 frames, the lamp shows the state that the cab script read as the frame began, lit and unlit.</summary>
        private static void Follows(Func<bool> state, Func<bool> lamp)
        {
            int lit = 0;
            for (int i = 0; i < 20; i++)
            {
                // The state is sampled before the frame runs, so the lamp is expected to show the
                // value the cab read at the start of that frame.
                bool on = state();
                Host.Step();
                Assert.Equal(on, lamp());
                lit += on ? 1 : 0;
            }
            // Requiring 1 to 19 lit frames means the lamp was seen both lit and unlit: for
            // example, 10 lit frames out of 20 passes, while 0 or 20 fails.
            Assert.InRange(lit, 1, 19);
        }

        private static void Click()
        {
            // Pressing and releasing in separate frames lets the button-down and button-up each be
            // seen on their own frame.
            Host.SetMouseButton(0, true);
            Host.Step();
            Host.SetMouseButton(0, false);
            Host.Step();
        }
    }
}
