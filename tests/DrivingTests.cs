/*
 * Drives the game with simulated keys, mouse buttons and frames, then checks the state of the bus,
 * the menus and the load screen. Most tests get a bus GameObject from Route, which takes manual:
 * true for a manual gearbox or a scene name, and then read fields on its BusControl and
 * VehicleController. Two tests start from World.Start and reach their scene on their own. Host
 * gives the input (PressKey, ReleaseKey, SetMouseButton, Click) and the time: Step counts frames
 * and Run counts seconds. Tap, Hold, StartEngine, Point and Move come from the statically imported
 * Drive.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Tests.Drive;

namespace Tests
{
    /// <summary>Driving a scenario: the route scenes, the bus and its cab.</summary>
    public class DrivingTests
    {
        /// <summary>A scenario of each city, chosen and started in the menu, loads behind the load screen with its bus (CabTests loads every bus model in its route scene).</summary>
        [Theory]
        [InlineData(1, "Route1", "LAZ695")]
        [InlineData(10, "Route1Keln", "CitaroK")]
        public void EachScenarioLoadsFromTheMenuWithItsBus(int scenario, string scene, string bus)
        {
            World.Start();
            // Progress values of 9 and 3 are written before the menu opens, so the scenario
            // buttons clicked below can be pressed; MenuTests shows that a scenario above the
            // stored progress is locked.
            FileBasedPrefs.SetInt("SerpukhovProgress", 9);
            FileBasedPrefs.SetInt("KelnProgress", 3);
            Host.Click("EnglishBtn");
            // The 16 seconds wait out the menu's opening after the language choice; MenuTests
            // waits the same time before it reads the menu.
            Host.Run(16f);
            Host.Click("Btn_NewGame");
            // Scenarios above 9 sit under the Cologne tab, which must be clicked first: scenario
            // 10 clicks CologneTab and then "Scenario10", while scenario 1 clicks "Scenario1"
            // directly.
            if (scenario > 9)
                Host.Click("CologneTab");
            Host.Click("Scenario" + scenario);
            Host.Click("Btn_Start");

            // Up to 20 seconds are allowed for the load. The two frames after it pass before the
            // object tagged Player is looked up and its name compared with the bus model.
            Assert.True(World.LoadsBehindTheLoadScreen(scene, 20f));
            Host.Step(2);
            Assert.Equal(bus, GameObject.FindGameObjectWithTag("Player").name);
            Assert.Empty(Host.Errors);
        }

        /// <summary>Holding StartEngine through the starter starts the engine; letting go early doesn't; a press stops it.</summary>
        [Fact]
        public void TheEngineStartsOnlyWhenTheStarterIsHeldThroughAndStopsOnThePress()
        {
            BusControl bc = Route().GetComponent<BusControl>();
            // Holding E for 1 second, followed by 2 more seconds, must leave bc.zaveden false and
            // busAudio disabled; after StartEngine both must be true.
            Hold(KeyCode.E, 1f);
            Host.Run(2f);
            Assert.False(bc.zaveden);
            Assert.False(bc.busAudio.enabled);

            StartEngine();
            Assert.True(bc.zaveden && bc.busAudio.enabled);

            // A single E tap on a running engine must clear bc.zaveden, and the AudioSource on
            // DrigVuklSound must be playing.
            Tap(KeyCode.E);
            Assert.False(bc.zaveden);
            Assert.True(bc.DrigVuklSound.GetComponent<AudioSource>().isPlaying);
        }

        /// <summary>A manual gearbox starts only in neutral or with the clutch; shifting without the clutch stalls.</summary>
        [Fact]
        public void TheManualGearboxNeedsTheClutchToStartAndToShift()
        {
            GameObject bus = Route(manual: true);
            BusControl bc = bus.GetComponent<BusControl>();
            Assert.False(bc.automatic);
            // Gear 1 is chosen with the engine off, so StartEngine without LeftShift must fail to
            // set bc.zaveden.
            Tap(KeyCode.Alpha1);
            Assert.Equal(1, bc.gear);
            StartEngine();
            Assert.False(bc.zaveden);

            // With LeftShift held the start succeeds. W is pressed before LeftShift is let go, and
            // after 3 seconds the speed must be above 1 with the engine still running.
            Host.PressKey(KeyCode.LeftShift);
            StartEngine();
            Assert.True(bc.zaveden);
            Host.PressKey(KeyCode.W);
            Host.ReleaseKey(KeyCode.LeftShift);
            Host.Run(3f);
            Assert.True(bus.GetComponent<VehicleController>().speed > 1f);
            Assert.True(bc.zaveden);

            // Tapping Alpha2 without LeftShift must clear bc.zaveden.
            Tap(KeyCode.Alpha2);
            Assert.False(bc.zaveden);
        }

        /// <summary>The automatic gearbox pulls away in first with the extra force, goes up with speed and back to neutral when the bus stops; a manual one stalls when it stops in gear.</summary>
        [Fact]
        public void TheAutomaticShiftsWithSpeedAndTheManualStallsWhenStoppedInGear()
        {
            GameObject bus = Route();
            BusControl bc = bus.GetComponent<BusControl>();
            StartEngine();
            Host.PressKey(KeyCode.W);
            // Two frames into the throttle the automatic must be in gear 1, with
            // VehicleController.maxDriveForce 5000 above BusControl.maxDriveForce. For example, a
            // base of 20000 must read 25000. The tuple checks both values at once.
            Host.Step(2);
            Assert.Equal((1, bc.maxDriveForce + 5000), (bc.gear, bus.GetComponent<VehicleController>().maxDriveForce));
            Host.Run(8f);
            Host.ReleaseKey(KeyCode.W);
            // After 8 seconds of W the gear must be above 1. After 8 seconds of S, gear 0 is
            // expected with bc.zaveden still true.
            Assert.True(bc.gear > 1);
            Hold(KeyCode.S, 8f);
            Assert.Equal(0, bc.gear);
            Assert.True(bc.zaveden);

            // A second Route call gives a fresh manual bus. Engaging first with LeftShift and
            // letting it go with no throttle must stall it within two frames, with the gear left
            // at 1.
            bc = Route(manual: true).GetComponent<BusControl>();
            StartEngine();
            Host.PressKey(KeyCode.LeftShift);
            Tap(KeyCode.Alpha1);
            Host.ReleaseKey(KeyCode.LeftShift);
            Host.Step(2);
            Assert.Equal(1, bc.gear);
            Assert.False(bc.zaveden);
        }

        /// <summary>A door opens by key once its animation is done; driving with it open is fined −50 once.</summary>
        [Fact]
        public void ADoorOpensByKeyAndDrivingWithItOpenIsFinedOnce()
        {
            GameObject bus = Route();
            BusControl bc = bus.GetComponent<BusControl>();
            Host.Run(1f);
            // Each Z tap follows a one-second wait. After the first tap door[0] reads false while
            // doorOpen[0] is active; after the second it reads true with doorClose[0] active.
            Tap(KeyCode.Z);
            Assert.False(bc.door[0]);
            Assert.True(bc.doorOpen[0].activeSelf && !bc.doorClose[0].activeSelf);

            StartEngine();
            // Seven seconds of throttle with the door open must post the message. After 10 more
            // seconds AllMoney must still read "-50", which shows the fine is charged once and not
            // again while the door stays open.
            Hold(KeyCode.W, 7f);
            Assert.Equal("Driving with door open", GameObject.Find("Message").GetComponent<Text>().text);
            Host.Run(10f);
            Assert.Equal("-50", GameObject.Find("AllMoney").GetComponent<Text>().text);

            Host.Run(1f);
            Tap(KeyCode.Z);
            Assert.True(bc.door[0]);
            Assert.True(bc.doorClose[0].activeSelf);
        }

        /// <summary>The bus is silent at load; lights, signals with their tick, brake lights, horn, wipers and the route path.</summary>
        [Fact]
        public void LightsSignalsHornWipersAndPathFollowTheirKeys()
        {
            GameObject bus = Route();
            BusControl bc = bus.GetComponent<BusControl>();
            Assert.DoesNotContain(bus.GetComponentsInChildren<AudioSource>(), sound => sound.isPlaying);
            Tap(KeyCode.L);
            Tap(KeyCode.I);
            Tap(KeyCode.K);
            Assert.True(bc.LightFary.activeSelf && !bc.LightFaryOFF.activeSelf);
            Assert.True(bc.LightSalon.activeSelf && !bc.LightSalonOFF.activeSelf && bc.LightSpeedometer.activeSelf);

            Tap(KeyCode.Period);
            // The loop counts every change of bc.Right.activeSelf over 50 frames, and 6 to 8
            // changes are required; 7 changes, for example, are three and a half on-off cycles.
            // Meanwhile the left lamp must stay off.
            int blinks = 0;
            bool was = bc.Right.activeSelf;
            for (int i = 0; i < 50; i++, Host.Step())
                if (bc.Right.activeSelf != was) { blinks++; was = !was; }
            Assert.InRange(blinks, 6, 8);
            Assert.True(bc.povorotnikiSound.GetComponent<AudioSource>().isPlaying);
            Assert.False(bc.Left.activeSelf);
            // After Slash and 0.3 seconds, the left and right lamps must be in the same state.
            Tap(KeyCode.Slash);
            Host.Run(0.3f);
            Assert.Equal(bc.Left.activeSelf, bc.Right.activeSelf);

            // S, H and P are held together for two frames. Brake lights, the horn sound, Lines and
            // PathIndicator must all be on. After release, brake lights, horn and Lines must be
            // off; PathIndicator is not checked again.
            Host.PressKey(KeyCode.S);
            Host.PressKey(KeyCode.H);
            Host.PressKey(KeyCode.P);
            Host.Step(2);
            Assert.True(bc.BreakLight.activeSelf && !bc.BreakLightOFF.activeSelf);
            Assert.True(bc.GudokSound.GetComponent<AudioSource>().isPlaying);
            Assert.True(bc.Lines.activeSelf && bc.PathIndicator.activeSelf);
            Host.ReleaseKey(KeyCode.S);
            Host.ReleaseKey(KeyCode.H);
            Host.ReleaseKey(KeyCode.P);
            Host.Step(2);
            Assert.False(bc.BreakLight.activeSelf || bc.GudokSound.GetComponent<AudioSource>().isPlaying || bc.Lines.activeSelf);

            // J must set wipersOn and start the wiper sound at once; after 3 seconds its Animator
            // must be enabled.
            Tap(KeyCode.J);
            Assert.True(bc.wipersOn && bc.wiper.GetComponent<AudioSource>().isPlaying);
            Host.Run(3f);
            Assert.True(bc.wiper.GetComponent<Animator>().enabled);
        }

        /// <summary>A kneeling bus lowers its kerb side to 0.2 and raises it back.</summary>
        [Fact]
        public void TheSuspensionKneelsAndRises()
        {
            // After O and 2 seconds, wheels[1] must read 0.2 while wheels[0] keeps 0.3, to three
            // places, so only one side moves. A second O brings back 0.3, which is checked on
            // wheels[3].
            VehicleController vc = Route("Route1Keln").GetComponent<VehicleController>();
            Tap(KeyCode.O);
            Host.Run(2f);
            Assert.Equal(0.2f, vc.wheels[1].wheelCollider.suspensionDistance, 3);
            Assert.Equal(0.3f, vc.wheels[0].wheelCollider.suspensionDistance, 3);
            Tap(KeyCode.O);
            Host.Run(2f);
            Assert.Equal(0.3f, vc.wheels[3].wheelCollider.suspensionDistance, 3);
        }

        /// <summary>C cycles follow, orbit, saloon and driver's views; the view keys pick one; right mouse zooms; mirrors render in bursts.</summary>
        [Fact]
        public void CameraKeysCycleTheViewsAndTheDriversViewZoomsAndHasMirrors()
        {
            BusControl bc = Route().GetComponent<BusControl>();
            // Each C tap depends on the ones before it: camera2 in SmoothFollow, then camera2 in
            // MouseOrbit, then camera3, then back to camera0.
            Tap(KeyCode.C);
            Assert.True(bc.camera2.activeSelf && !bc.camera0.activeSelf);
            Assert.Equal(VehicleCameraController.Mode.SmoothFollow, bc.camera2.GetComponent<VehicleCameraController>().mode);
            Tap(KeyCode.C);
            Assert.Equal(VehicleCameraController.Mode.MouseOrbit, bc.camera2.GetComponent<VehicleCameraController>().mode);
            Tap(KeyCode.C);
            Assert.True(bc.camera3.activeSelf && !bc.camera2.activeSelf);
            Tap(KeyCode.C);
            Assert.True(bc.camera0.activeSelf && !bc.camera3.activeSelf);
            // GameObject.Find returns only active objects, so this asserts that no active Driver
            // object exists in this view.
            Assert.False(GameObject.Find("Driver"));
            Tap(KeyCode.F7);
            Assert.True(bc.camera3.activeSelf);
            Tap(KeyCode.F8);

            Camera view = bc.camera0.GetComponent<Camera>();
            // Holding the right mouse button for 0.3 seconds must bring camera0's field of view
            // below 50; releasing it for 0.5 seconds must restore exactly 72.
            Host.SetMouseButton(1, true);
            Host.Run(0.3f);
            Assert.True(view.fieldOfView < 50f);
            Host.SetMouseButton(1, false);
            Host.Run(0.5f);
            Assert.Equal(72f, view.fieldOfView);

            // Rendering in bursts is checked by counting changes of RearCamera1's enabled flag
            // over 50 frames, and more than 10 changes are required.
            Camera mirror = GameObject.Find("RearCamera1").GetComponent<Camera>();
            int switches = 0;
            bool on = mirror.enabled;
            for (int i = 0; i < 50; i++, Host.Step())
                if (mirror.enabled != on) { switches++; on = !on; }
            Assert.True(switches > 10);
        }

        /// <summary>With the cursor on, a dashboard part shows its tooltip and a click works it; the window winds; the hatch swings open.</summary>
        [Fact]
        public void WithTheCursorOnTheDashboardShowsTooltipsAndTakesClicks()
        {
            GameObject bus = Route();
            BusControl bc = bus.GetComponent<BusControl>();
            // Once Point aims at Knopka1, the tooltip canvas must show "Interior Light", and a
            // one-frame left click must switch LightSalon on.
            Point(bus, "Knopka1");
            Assert.True(bc.canvas.activeSelf);
            Assert.Equal("Interior Light", bc.playerText.text);
            Host.SetMouseButton(0, true);
            Host.Step();
            Host.SetMouseButton(0, false);
            Host.Step();
            Assert.True(bc.LightSalon.activeSelf);

            Transform window = GameObject.Find("WINDOWS_DRIVER_int").transform;
            // One second of left button on window_down must leave the window between 0.15 and 0.25
            // below windowMaxUp. For example, windowMaxUp 1.0 means y between 0.75 and 0.85.
            Point(bus, "window_down");
            Host.SetMouseButton(0, true);
            Host.Run(1f);
            Host.SetMouseButton(0, false);
            Assert.InRange(window.localPosition.y, bc.windowMaxUp - 0.25f, bc.windowMaxUp - 0.15f);

            // Point returns the object it aims at, and that object's parent is the hinge. OpenIt's
            // tooltip must read Open. Pressing, moving 100 on x and releasing must leave the hinge
            // at an x angle of 5 to 40 degrees.
            Transform hinge = Point(bus, "Luk_1").transform.parent;
            Assert.Equal("Open", bus.GetComponent<OpenIt>().playerText.text);
            Host.SetMouseButton(0, true);
            Host.Step();
            Move(new Vector3(100f, 0f, 0f));
            Host.Step();
            Host.SetMouseButton(0, false);
            Host.Step();
            Assert.InRange(hinge.localEulerAngles.x, 5f, 40f);
        }

        /// <summary>The steering wheel turns with the keys and the needle with the speed; F1's chooser sets the control on both.</summary>
        [Fact]
        public void TheSteeringWheelAndNeedleMoveAndTheChooserSetsTheControl()
        {
            GameObject bus = Route();
            Rotate wheel = GameObject.Find("RUL").GetComponent<Rotate>();
            StartEngine();
            Host.PressKey(KeyCode.W);
            // With W held, 1 second of A must turn RUL to 120 to 140 degrees on z. After that the
            // speedometer needle must be past 180 degrees.
            Hold(KeyCode.A, 1f);
            Assert.InRange(wheel.transform.localEulerAngles.z, 120f, 140f);
            Host.ReleaseKey(KeyCode.W);
            Assert.True(wheel.speedometer.transform.localEulerAngles.z > 180f);

            // F1 must show InputCanvas and set timeScale to 0. One frame after mouseButton is
            // clicked, both controls must read "Mouse", the canvas must be gone and timeScale must
            // be back at 1.
            Tap(KeyCode.F1);
            Assert.True(GameObject.Find("InputCanvas") && Time.timeScale == 0f);
            Host.Click("mouseButton");
            Host.Step();
            Assert.Equal("Mouse", bus.GetComponent<VehicleStandardInput>().control);
            Assert.Equal("Mouse", wheel.control);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(GameObject.Find("InputCanvas"));
        }

        /// <summary>Throttle, steering, brake, parking brake and reverse move the bus.</summary>
        [Fact]
        public void ThrottleSteeringBrakesAndReverseMoveTheBus()
        {
            GameObject bus = Route();
            VehicleController vc = bus.GetComponent<VehicleController>();
            // Throttle with the engine off must leave the speed at exactly 0. Running, W with 4
            // seconds of D must move the bus more than 5 along z and 0.5 along x, with a yaw of 5
            // to 90 degrees.
            Hold(KeyCode.W, 2f);
            Assert.Equal(0f, vc.speed);
            StartEngine();
            Host.PressKey(KeyCode.W);
            Hold(KeyCode.D, 4f);
            Host.ReleaseKey(KeyCode.W);
            Assert.True(bus.transform.position.z > 5f && bus.transform.position.x > 0.5f);
            Assert.InRange(bus.transform.eulerAngles.y, 5f, 90f);
            Hold(KeyCode.S, 5f);
            Assert.Equal(0f, vc.speed);

            // With Space set, 2 seconds of W keep the speed at 0; a second Space releases it.
            // After Q, W must give a negative speed and a displacement whose dot product with
            // forward is below -0.5, at least half a unit backward.
            Tap(KeyCode.Space);
            Hold(KeyCode.W, 2f);
            Assert.Equal(0f, vc.speed);
            Tap(KeyCode.Space);
            Tap(KeyCode.Q);
            Vector3 start = bus.transform.position;
            Hold(KeyCode.W, 2f);
            Assert.True(vc.speed < 0f);
            Assert.True(Vector3.Dot(bus.transform.position - start, bus.transform.forward) < -0.5f);
        }

        /// <summary>With a wheel connected, ForceFeedback plays the damper, spring, constant and bump forces with the saved settings.</summary>
        [Fact]
        public void AConnectedWheelGetsTheForces()
        {
            // The finally block resets wheel slot 0 with a null name even when an assert fails.
            try
            {
                LogitechGSDK.ConnectWheel(0, "Test Wheel");
                GameObject bus = Route();
                // Spring 60 and range 900 are stored before StartEngine. After 3 seconds of
                // throttle the wheel state must show all four effects playing and both values. The
                // bus object must carry the wheel's name.
                Host.SetJoysticks("Test Wheel");
                FileBasedPrefs.SetInt("SpringValue", 60);
                FileBasedPrefs.SetInt("WheelDegrees", 900);
                StartEngine();
                Hold(KeyCode.W, 3f);
                LogitechGSDK.WheelState wheel = LogitechGSDK.Wheel(0);
                Assert.True(wheel.damperPlaying && wheel.springPlaying && wheel.constantPlaying && wheel.bumpyRoadPlaying);
                Assert.Equal(60, wheel.springCoefficient);
                Assert.Equal(900, wheel.properties.wheelRange);
                Assert.Equal("Test Wheel", bus.name);
            }
            finally
            {
                LogitechGSDK.ConnectWheel(0, null);
            }
        }

        /// <summary>The skin stored for the bus is loaded from StreamingAssets onto its body.</summary>
        [Fact]
        public void TheChosenSkinIsLoadedOntoTheBus()
        {
            World.Start();
            // A 16×4 texture is written as body.png under Buses/LAZ695_red, and that folder is
            // named in BusSkin0. The bus's main texture must then be 16 wide.
            string folder = System.IO.Path.Combine(Application.streamingAssetsPath, "Buses", "LAZ695_red");
            System.IO.Directory.CreateDirectory(folder);
            Texture2D red = new Texture2D(16, 4);
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "body.png"), red.EncodeToPNG());
            PlayerPrefs.SetString("BusSkin0", "LAZ695_red");
            SceneManager.LoadScene("Route1");
            Host.Step(2);
            Texture skin = GameObject.FindGameObjectWithTag("Player").GetComponent<Renderer>().material.mainTexture;
            Assert.Equal(16, skin.width);
        }

        /// <summary>Escape pauses; Continue (with its hover and click sounds), Options with Cancel, Restart and Exit do their part.</summary>
        [Fact]
        public void EscapePausesAndThePauseButtonsWork()
        {
            GameObject bus = Route();
            // Escape must set timeScale to 0 and show Btn_Continue and Black. Continue must
            // restore 1, and the PauseMenu AudioSource must have played hover and then click, in
            // that order.
            Tap(KeyCode.Escape);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(GameObject.Find("Btn_Continue") && GameObject.Find("Black"));
            Host.Click("Btn_Continue");
            Host.Step();
            Assert.Equal(1f, Time.timeScale);
            Assert.False(GameObject.Find("Btn_Continue"));
            Assert.Equal(new[] { "hover", "click" }, Host.OneShots(GameObject.Find("PauseMenu").GetComponent<AudioSource>()).Select(c => c.name));

            Tap(KeyCode.Escape);
            // Cancel closes OptionsPanel back to startMenu. Apply does the same and must also
            // leave a FieldOfView key.
            Host.Click("Btn_Options");
            Assert.True(GameObject.Find("OptionsPanel"));
            Host.Click("Btn_Cancel");
            Assert.False(GameObject.Find("OptionsPanel"));
            Assert.True(GameObject.Find("startMenu"));
            Host.Click("Btn_Options");
            Host.Click("Btn_Apply");
            Assert.False(GameObject.Find("OptionsPanel"));
            Assert.True(GameObject.Find("startMenu") && FileBasedPrefs.HasKey("FieldOfView"));

            // Restart must reload Route1 and Exit must load menu, each within 10 seconds; no error
            // may have been logged over the whole run.
            Host.Click("Btn_Restart");
            Assert.True(World.LoadsBehindTheLoadScreen("Route1", 10f));
            Tap(KeyCode.Escape);
            Host.Click("Btn_Exit");
            Assert.True(World.LoadsBehindTheLoadScreen("menu", 10f));
            Assert.Empty(Host.Errors);
        }
    }
}
