using System.IO;
using System.Linq;
using AI.Road;
using InputSystem.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR;
using Xunit;
using static Player.SceneKit;
using static Tests.Drive;

namespace Tests
{
    /// <summary>The test and debug components that no scene holds, each put on objects as a scene would.</summary>
    public class DebugComponentTests
    {
        private static GameObject At(string name, Vector3 position, Transform parent = null)
        {
            GameObject go = Go(name, parent);
            go.transform.position = position;
            return go;
        }

        /// <summary>inptest shows joystick axes X, Y and 3–15 in its Text.</summary>
        [Fact]
        public void InptestShowsTheJoystickAxes()
        {
            World.Start();
            Text text = Label("Axes", null, "");
            text.gameObject.AddComponent<inptest>();
            Host.SetAxis("Joystick Axis 8", 1f);
            Host.Step(2);
            Assert.StartsWith("X: 0 \n Y:0 \n 3:0", text.text);
            Assert.Contains(" 8:1 \n 9:0", text.text);
            Assert.EndsWith("15:0", text.text);
        }

        /// <summary>InputDrawUI shows Horizontal, joystick X and the absent Move Side action (0), every 0.1 s.</summary>
        [Fact]
        public void InputDrawUIShowsTheAxesEveryTenthOfASecond()
        {
            World.Start();
            Text text = Label("Input", null, "");
            text.gameObject.AddComponent<InputDrawUI>();
            Host.SetAxis("Horizontal", 0.5f);
            Host.Step(2);
            Assert.Contains("Horizontal: <color=red>0.5</color>", text.text);
            Assert.Contains("Move Side: <color=red>0</color>", text.text);
            Host.SetAxis("Joystick Axis X", -1f);
            Host.Step(2);
            Assert.Contains("Joystick X: <color=red>0</color>", text.text);
            Host.Run(0.1f);
            Assert.Contains("Joystick X: <color=red>-1</color>", text.text);
        }

        /// <summary>TestLoader loads StreamingAssets/Buses/LIAZ/TestTex.png ten times, 1 s after it starts; WWW logs each pass that misses it.</summary>
        [Fact]
        public void TestLoaderLoadsTheTestTextureTenTimesAfterASecond()
        {
            World.Start();
            Go("Loader").AddComponent<TestLoader>();
            Host.Run(0.9f);
            Assert.DoesNotContain(Host.Logs, l => l.Contains("TestTex.png"));
            Host.Run(2f);
            Assert.Equal(10, Host.Logs.Count(l => l.Contains("TestTex.png")));

            string folder = Path.Combine(Application.streamingAssetsPath, "Buses", "LIAZ");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "TestTex.png"), new Texture2D(2, 2).EncodeToPNG());
            Set(Go("FileLoader").AddComponent<TestLoader>(), "useFile", true);
            Go("WWWLoader").AddComponent<TestLoader>();
            Host.Run(1.5f);
            Assert.Equal(10, Host.Logs.Count(l => l.Contains("TestTex.png")));
            Assert.Empty(Host.Errors);
        }

        /// <summary>SwitchBuses starts with the LiAZ and its control, and U swaps to the PAZ and back.</summary>
        [Fact]
        public void SwitchBusesSwapsThePairsWithU()
        {
            World.Start();
            SwitchBuses swap = Go("Switch").AddComponent<SwitchBuses>();
            GameObject[] pairs = { swap.Paz = Go("Paz"), swap.PazControl = Go("PazControl"), swap.Liaz = Go("Liaz"), swap.LiazControl = Go("LiazControl") };
            Host.Step();
            Assert.Equal(new[] { false, false, true, true }, pairs.Select(p => p.activeSelf));
            Tap(KeyCode.U);
            Assert.Equal(new[] { true, true, false, false }, pairs.Select(p => p.activeSelf));
        }

        /// <summary>Control: Q cycles three cameras, W pushes the bus, D turns it while it moves, E toggles the trigger.</summary>
        [Fact]
        public void TheControlPrototypeDrivesTheBus()
        {
            World.Start();
            GameObject bus = Go("Bus");
            bus.AddComponent<Rigidbody>();
            Control control = bus.AddComponent<Control>();
            control.Bus = bus;
            control.Speed = 100f;
            control.SpeedRotate = 30f;
            control.Triger = Go("Triger");
            Camera[] cameras = { control.camera1 = Go("C1").AddComponent<Camera>(), control.camera2 = Go("C2").AddComponent<Camera>(), control.camera3 = Go("C3").AddComponent<Camera>() };
            Host.Step();
            foreach (int on in new[] { 1, 2, 0 })
            {
                Tap(KeyCode.Q);
                Assert.Equal(Enumerable.Range(0, 3).Select(i => i == on), cameras.Select(c => c.enabled));
            }
            Hold(KeyCode.W, 0.5f);
            Assert.True(bus.transform.position.z > 0.5f);
            Hold(KeyCode.D, 0.5f);
            Assert.InRange(bus.transform.eulerAngles.y, 14f, 16.5f);
            Tap(KeyCode.E);
            Assert.True(control.Triger.activeSelf);
        }

        /// <summary>VehicleNitro: held N accelerates at value m/s² up to maxVelocity; in Impulse mode each press adds value m/s.</summary>
        [Fact]
        public void VehicleNitroBoostsUpToTheMaximum()
        {
            World.Start();
            Rigidbody body = Go("Car").AddComponent<Rigidbody>();
            VehicleNitro nitro = body.gameObject.AddComponent<VehicleNitro>();
            nitro.maxVelocity = 15f;
            Hold(KeyCode.N, 1f);
            Assert.Equal(10f, body.velocity.z, 0);
            Hold(KeyCode.N, 1f);
            Assert.InRange(body.velocity.z, 15f, 15.3f);
            nitro.mode = VehicleNitro.Mode.Impulse;
            body.velocity = Vector3.zero;
            Tap(KeyCode.N);
            Tap(KeyCode.N);
            Assert.Equal(new Vector3(0f, 0f, 20f), body.velocity);
        }

        /// <summary>EVP.RigidbodyImpulse: each E adds 6 m/s upward to the Rigidbody it requires.</summary>
        [Fact]
        public void RigidbodyImpulseKicksOnE()
        {
            World.Start();
            GameObject box = Go("Box");
            box.AddComponent<EVP.RigidbodyImpulse>();
            Tap(KeyCode.E);
            Tap(KeyCode.E);
            Assert.Equal(new Vector3(0f, 12f, 0f), box.GetComponent<Rigidbody>().velocity);
        }

        /// <summary>ExampleWheelController: Up spins the wheel about −x; its material's motion amount is −spin/100, at most 0.25.</summary>
        [Fact]
        public void TheExampleWheelSpinsAndSetsItsMotionAmount()
        {
            World.Start();
            GameObject wheel = Go("Wheel");
            Rigidbody body = wheel.AddComponent<Rigidbody>();
            ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
            controller.acceleration = 50f;
            controller.motionVectorRenderer = wheel.AddComponent<MeshRenderer>();
            controller.motionVectorRenderer.material = Player.BusPrefabs.Mat("Wheel");
            Hold(KeyCode.UpArrow, 0.1f);
            Assert.InRange(body.angularVelocity.x, -7f, -4f);
            Assert.Equal(-body.angularVelocity.x / 100f, controller.motionVectorRenderer.material.GetFloat("_MotionAmount"), 4);
            Hold(KeyCode.UpArrow, 1f);
            Assert.Equal(0.25f, controller.motionVectorRenderer.material.GetFloat("_MotionAmount"));
        }

        /// <summary>Bot walks a step a frame to the bus side, turned as its look point, playing Walk, then to the exit, around Bus_1 and to seat 1, where it sits down.</summary>
        [Fact]
        public void TheBotWalksToTheBusAndOnToTheExit()
        {
            World.Start();
            GameObject go = Go("Bot");
            Go("Animation", go.transform).AddComponent<Animator>();
            AnimatorController animation = go.AddComponent<AnimatorController>();
            Bot bot = go.AddComponent<Bot>();
            bot.speed = 0.05f;
            bot.Point_Go_Bus = At("BusSide", new Vector3(0f, 0f, 5f));
            bot.Point_Go_Bus_Look = Go("BusSideLook");
            bot.Point_Go_Bus_Look.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            bot.Point_Go_Global = At("Exit", new Vector3(0f, 0f, 6.5f));
            bot.Point_Go_Global_Look = Go("ExitLook");
            bot.Bus_1 = bot.Bus_1_Look = bot.Point_Go_Seets_1 = bot.Point_Go_Seets_1_Look = At("Far", new Vector3(100f, 0f, 0f));
            Host.Step(50);
            Assert.Equal((0, AnimatorController.State.Walk), (bot.Counter, animation.CurrentState));
            Assert.True(go.transform.position == new Vector3(0f, 0f, 2.5f));
            Assert.Equal(90f, go.transform.eulerAngles.y, 1);
            Host.Step(100);
            Assert.Equal(2, bot.Counter);
            Assert.InRange(go.transform.position.z, 5.99f, 6.5f);

            bot.Bus_1 = At("Bus1", new Vector3(0f, 0f, 8f));
            bot.Bus_1_Look = At("Bus1Look", new Vector3(5f, 0f, 8f));
            bot.Point_Go_Seets_1 = At("Seat1", new Vector3(0f, 0f, 10f));
            Host.Step(100);
            Assert.Equal((4, AnimatorController.State.SitDown), (bot.Counter, animation.CurrentState));
            Assert.True(go.transform.position == bot.Point_Go_Seets_1.transform.position);
        }

        /// <summary>People takes the bus's first door (door[0], true while closed) at start and sets its pace.</summary>
        [Fact]
        public void PeopleReadTheFirstDoorAtStart()
        {
            GameObject bus = Route();
            People before = Go("Before").AddComponent<People>();
            before.Bus = bus;
            Host.Run(1.2f);
            Tap(KeyCode.Z);
            Host.Run(2f);
            People after = Go("After").AddComponent<People>();
            after.Bus = bus;
            Host.Step();
            Assert.Equal((true, false, 0.007f), (before.OpenClose, after.OpenClose, after.speed));
        }

        /// <summary>CheckDistance keeps the distance to its target.</summary>
        [Fact]
        public void CheckDistanceTracksItsTarget()
        {
            World.Start();
            CheckDistance check = Go("Check").AddComponent<CheckDistance>();
            check.target = At("Target", new Vector3(3f, 4f, 0f)).transform;
            Host.Step();
            Assert.Equal(5f, check.distance);
            check.target.position = new Vector3(0f, 0f, 12f);
            Host.Step();
            Assert.Equal(12f, check.distance);
        }

        /// <summary>UpgradeMove's A rebuilds the clipping, so a button added half below the view is cut to its upper half.</summary>
        [Fact]
        public void UpgradeMovesAKeyClipsAButtonAddedToTheList()
        {
            World.Start();
            Transform view = UI("View", Canvas("Canvas").transform).transform;
            ((RectTransform)view).sizeDelta = new Vector2(200f, 300f);
            Transform list = UI("List", view).transform;
            BoxCollider Button(string name, float y)
            {
                RectTransform button = (RectTransform)UI(name, list).transform;
                button.sizeDelta = new Vector2(200f, 100f);
                button.anchoredPosition = new Vector2(0f, y);
                BoxCollider box = button.gameObject.AddComponent<BoxCollider>();
                box.size = new Vector3(200f, 100f, 1f);
                return box;
            }
            BoxCollider middle = Button("Middle", 0f), top = Button("Top", 150f);
            list.gameObject.AddComponent<UpgradeMove>();
            Host.Step(2);
            BoxCollider bottom = Button("Bottom", -150f);
            Tap(KeyCode.A);
            Assert.Equal((100f, 0f), (middle.size.y, middle.center.y));
            Assert.Equal((50f, -25f), (top.size.y, top.center.y));
            Assert.Equal((50f, 25f), (bottom.size.y, bottom.center.y));
            Assert.Empty(Host.Errors);
        }

        /// <summary>look turns each bone toward the target by its weight a frame (10 %), once use is on.</summary>
        [Fact]
        public void LookTurnsTheBonesTowardTheTarget()
        {
            World.Start();
            GameObject body = Go("Body");
            look look = body.AddComponent<look>();
            look.a = body.AddComponent<Animator>();
            look.target = At("Target", new Vector3(10f, 1f, 0f)).transform;
            Transform head = At("Head", Vector3.up, body.transform).transform;
            look.bs = new[] { new BodySegment_test { bone_target = head, bone_original = At("HeadPose", Vector3.up).transform } };
            Host.Step(3);
            Assert.Equal(Vector3.forward, head.forward);
            look.use = true;
            Host.Step();
            Assert.Equal(9f, head.eulerAngles.y, 1);
            Host.Run(2f);
            Assert.Equal(90f, head.eulerAngles.y, 1);
        }

        /// <summary>IK_Foot sets each foot's IK goal toward 0.1 above the ground (by dt·10), weighted by the animator's floats; with no Animator it goes.</summary>
        [Fact]
        public void IKFootPlantsTheFeetOnTheGround()
        {
            World.Start();
            At("Ground", new Vector3(0f, -0.5f, 0f)).AddComponent<BoxCollider>().size = new Vector3(10f, 1f, 10f);
            GameObject walker = Go("Walker");
            Animator animator = walker.AddComponent<Animator>();
            At("LeftFoot", new Vector3(-0.2f, 0.3f, 0f), walker.transform);
            At("RightFoot", new Vector3(0.2f, 0.3f, 0f), walker.transform);
            animator.SetFloat("LeftFoot", 1f);
            animator.SetFloat("RightFoot", 0.5f);
            walker.AddComponent<IK_Foot>();
            IK_Foot alone = Go("Alone").AddComponent<IK_Foot>();
            Host.Step(2);
            Assert.True(animator.GetIKPosition(AvatarIKGoal.LeftFoot) == new Vector3(-0.2f, 0.26f, 0f));
            Assert.True(animator.GetIKPosition(AvatarIKGoal.RightFoot) == new Vector3(0.2f, 0.26f, 0f));
            Assert.Equal((1f, 0.5f), (animator.GetIKPositionWeight(AvatarIKGoal.LeftFoot), animator.GetIKPositionWeight(AvatarIKGoal.RightFoot)));
            Assert.True(alone == null);
        }

        /// <summary>NextScene: ] loads the scene after this one in build order, [ the one before.</summary>
        [Fact]
        public void NextSceneStepsTheSceneByBuildIndex()
        {
            World.Start();
            Go("Next").AddComponent<NextScene>();
            Tap(KeyCode.RightBracket);
            Assert.Equal("menu", SceneManager.GetActiveScene().name);
            Go("Next").AddComponent<NextScene>();
            Tap(KeyCode.LeftBracket);
            Assert.Equal("select_lang", SceneManager.GetActiveScene().name);
        }

        /// <summary>RunningLine drops the first countWords words of a text too wide for its rect every timePause seconds, then brings the whole text back.</summary>
        [Fact]
        public void RunningLineRunsATooWideTextAndBringsItBack()
        {
            World.Start();
            Text text = Label("Line", Canvas("Canvas").transform, "one two three four");
            text.gameObject.SetActive(false);
            text.rectTransform.sizeDelta = new Vector2(60f, 20f);
            RunningLine line = text.gameObject.AddComponent<RunningLine>();
            (line.text, line.timePause, line.countWords) = (text, 1f, 2);
            text.gameObject.SetActive(true);
            Host.Run(1.1f);
            Assert.Equal("three four", text.text);
            Host.Run(1f);
            Assert.Equal("four", text.text);
            Host.Run(1f);
            Assert.Equal("one two three four", text.text);
        }

        /// <summary>SelectButtonEffect: its panel turned on gives the button the select sprite, marks the first inner button and is selected; turned off, the deselect sprite and nothing selected.</summary>
        [Fact]
        public void SelectButtonEffectMarksTheButtonOfItsPanel()
        {
            World.Start();
            Transform canvas = Canvas("Canvas").transform;
            GameObject panel = UI("Panel", canvas);
            panel.SetActive(false);
            SelectButtonEffect effect = panel.AddComponent<SelectButtonEffect>();
            (effect.selectSprite, effect.deselectSprite) = (Host.Sprite("On"), Host.Sprite("Off"));
            effect.selectedButton = Image("Tab", canvas);
            effect.selectButtonInside = true;
            effect.buttonsInside = new[] { Image("First", panel.transform), Image("Second", panel.transform) };
            panel.SetActive(true);
            Assert.Equal(new[] { "On", "On", "Off" }, new[] { effect.selectedButton, effect.buttonsInside[0], effect.buttonsInside[1] }.Select(i => i.sprite.name));
            Assert.Equal(panel, EventSystem.current.currentSelectedGameObject);
            panel.SetActive(false);
            Assert.Equal("Off", effect.selectedButton.sprite.name);
            Assert.Null(EventSystem.current.currentSelectedGameObject);
        }

        /// <summary>IgnoreRedLightWallTrigger under the crossroad's main light: while a LightSignalCol collider stays in it, the red walls stay passable past 15 s; 15 s after it leaves they are back.</summary>
        [Fact]
        public void ASignalInTheTriggerKeepsTheRedWallsPassable()
        {
            Route();
            Transform light = GameObject.Find("MainLight").transform;
            GameObject trigger = Go("IgnoreRedWalls", light);
            trigger.AddComponent<IgnoreRedLightWallTrigger>().GetComponent<BoxCollider>().isTrigger = true;
            GameObject signal = At("Signal", light.position);
            signal.tag = "LightSignalCol";
            signal.AddComponent<BoxCollider>();
            signal.AddComponent<Rigidbody>().isKinematic = true;
            Host.Run(16f);
            Assert.Equal(LayerMask.NameToLayer("IgnoreRayAndColl"), light.Find("WallNorth").gameObject.layer);
            signal.transform.position += new Vector3(0f, 0f, 100f);
            Host.Run(15.5f);
            Assert.Equal(LayerMask.NameToLayer("Ignore Raycast"), light.Find("WallNorth").gameObject.layer);
        }

        /// <summary>UpgradeMoveNew, in VR: a list button half below the view is cut to its upper half, one under the view loses its collider.</summary>
        [Fact]
        public void UpgradeMoveNewClipsTheListToTheViewInVR()
        {
            World.Start();
            XRSettings.enabled = true;
            RectTransform view = (RectTransform)UI("View", Canvas("Canvas").transform).transform;
            (view.sizeDelta, view.pivot) = (new Vector2(200f, 300f), new Vector2(0.5f, 1f));
            Transform list = UI("List", view).transform;
            BoxCollider Button(float y)
            {
                RectTransform button = (RectTransform)UI("Button", list).transform;
                (button.sizeDelta, button.anchoredPosition) = (new Vector2(200f, 100f), new Vector2(0f, y));
                BoxCollider box = button.gameObject.AddComponent<BoxCollider>();
                box.size = new Vector3(200f, 100f, 1f);
                return box;
            }
            BoxCollider inside = Button(-150f), half = Button(-300f), under = Button(-450f);
            list.gameObject.AddComponent<UpgradeMoveNew>();
            Host.Step(3);
            Assert.Equal((100f, true), (inside.size.y, inside.enabled));
            Assert.Equal((50f, 25f), (half.size.y, half.center.y));
            Assert.False(under.enabled);
        }

        /// <summary>AutoOff turns its object off at Awake.</summary>
        [Fact]
        public void AutoOffTurnsItsObjectOff()
        {
            World.Start();
            GameObject go = Go("Dependency");
            go.AddComponent<AutoOff>();
            Assert.False(go.activeSelf);
        }
    }
}
