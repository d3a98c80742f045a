using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.XR;
using Xunit;
using static Tests.Drive;

namespace Tests
{
    /// <summary>Steam stats, achievements and the player count, and the VR mode, with the VR canvas placement.</summary>
    public class VRAndSteamTests
    {
        /// <summary>Each fare counts a passenger; the 100th unlocks Passengers_100 and the stats are stored.</summary>
        [Fact]
        public void FaresCountPassengersAndUnlockTheAchievementAtItsThreshold()
        {
            SteamUserStats.ResetAllStats(true);
            Route();
            if (Object.FindObjectOfType<SteamStatsAndAchievements>() == null)
                new GameObject("SteamStatsAndAchievements").AddComponent<SteamStatsAndAchievements>();
            Money money = Object.FindObjectOfType<Money>();
            Host.Step(3);
            for (int i = 0; i < 99; i++)
                money.Busfare();
            Host.Step(3);
            Assert.True(SteamUserStats.GetAchievement("Passengers_100", out bool unlocked) && !unlocked);
            money.Busfare();
            Host.Step(3);
            Assert.True(SteamUserStats.GetAchievement("Passengers_100", out unlocked) && unlocked);
            Assert.True(SteamUserStats.GetStat("Passengers", out int passengers) && passengers == 100);
            Assert.Single(Host.Logs, "Achievement 'Passengers_100' unlocked!");
            Assert.Contains("StoreStats - success", Host.Logs);
        }

        /// <summary>SteamScript's G asks Steam for the number of players and logs the answer.</summary>
        [Fact]
        public void GLogsTheNumberOfPlayers()
        {
            Route();
            new GameObject("Steam").AddComponent<SteamScript>();
            Host.Step();
            Tap(KeyCode.G);
            Host.Step();
            Assert.Contains("The number of players playing your game: 1", Host.Logs);
        }

        /// <summary>V in the menu turns VR on (the menu's rig, the gaze point, the canvases in world space) and off again.</summary>
        [Fact]
        public void VInTheMenuSwitchesTheVRMode()
        {
            World.Menu();
            VRCameraScript vr = Object.FindObjectOfType<VRCameraScript>();
            Tap(KeyCode.V);
            Assert.True(XRSettings.enabled);
            Assert.Equal((true, false, true), (vr.VRCamera2.activeInHierarchy, vr.VRCamera.activeInHierarchy, vr.Point.activeInHierarchy));
            Assert.All(vr.VRcanvas, c => Assert.Equal(RenderMode.WorldSpace, c.renderMode));
            Tap(KeyCode.V);
            Assert.False(XRSettings.enabled);
            Assert.Equal((false, false, false), (vr.VRCamera2.activeInHierarchy, vr.VRCamera.activeInHierarchy, vr.Point.activeInHierarchy));
            Assert.All(vr.VRcanvas, c => Assert.Equal(RenderMode.ScreenSpaceOverlay, c.renderMode));
        }

        /// <summary>A route (or the career) scene started with VR on, as the menu's V leaves it (and a local station, as R turns the radio on).</summary>
        private static VRCameraScript VRRoute(string scene = "Route1")
        {
            World.Start();
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "Stations.txt"), "http://127.0.0.1:8000/s1.mp3");
            XRSettings.enabled = true;
            FileBasedPrefs.SetString("language", "en");
            SceneManager.LoadScene(scene);
            Host.Step(2);
            return Object.FindObjectOfType<VRCameraScript>();
        }

        /// <summary>In a route scene the rig takes the inverse head pose about where it stood; R recentres it.</summary>
        [Fact]
        public void InARouteTheRigFollowsTheHeadAndRRecentres()
        {
            Transform rig = VRRoute().VRCamera.transform.parent;
            Vector3 start = rig.position;
            Quaternion turn = Quaternion.Euler(10f, 30f, 0f);
            Host.SetHead(new Vector3(0.1f, 0f, 0.2f), turn);
            Host.Step();
            Assert.Equal(start - new Vector3(0.1f, 0f, 0.2f), rig.position);
            Assert.True(Quaternion.Inverse(turn) == rig.rotation);
            Tap(KeyCode.R);
            Assert.Equal(start, rig.position);
            Assert.True(Quaternion.identity == rig.rotation);
        }

        /// <summary>Paused in VR (on a route, or driving in the career), the gaze point shows green on the button it looks at, and Submit (Return) clicks it.</summary>
        [Theory]
        [InlineData("Route1")]
        [InlineData("FreeModeRoutes")]
        public void PausedInVRTheGazeClicksTheButtonWithSubmit(string scene)
        {
            VRCameraScript vr = VRRoute(scene);
            if (scene == "FreeModeRoutes")
            {
                Host.Run(2f);
                World.Click("DriveButton");
                Host.Step(2);
                Tap(KeyCode.F1);
                World.Click("keyButton");
            }
            Tap(KeyCode.Escape);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(vr.Point.activeSelf);
            Assert.Equal(Color.green, vr.Point.GetComponent<MeshRenderer>().material.GetColor("_EmissionColor"));
            Tap(KeyCode.Return);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(vr.Point.activeSelf);
        }

        /// <summary>In the career's garage in VR, Submit on the TIME screen's hour dropdown under the gaze fills it with the hours from the clock's on (ChangeTimeForVR) and opens it.</summary>
        [Fact]
        public void InTheGarageTheGazeOpensTheHourDropdownWithTheHours()
        {
            VRRoute("FreeModeRoutes");
            Host.Run(2f);
            World.Click("TimeTab");
            Tap(KeyCode.Return);
            Transform list = Host.FindActive("HourDropdown/Dropdown List").transform;
            Assert.Equal(24, list.childCount);
            Assert.Equal("Item 0: 8", list.GetChild(0).name);
        }

        /// <summary>
        /// Rule: in VR the canvases go to world space at (300.3, 25.46, 189.95), scaled 0.0209 in the
        /// menu and for the load screen, 0.0159 for the others (the pause menu too, once loaded);
        /// in the flat menu they are screen overlays at (578, 303), scaled 1.445.
        /// </summary>
        [Theory]
        [InlineData("menu", true, "MainMenu", 0.02091869f)]
        [InlineData("menu", false, "MainMenu", 1.445f)]
        [InlineData("Route1", true, "LoadScreen", 0.02091869f)]
        [InlineData("Route1", true, "Radio", 0.01591869f)]
        [InlineData("Route1", true, "PauseMenu", 0.01591869f)]
        public void TheCanvasesArePlacedForTheMode(string scene, bool vr, string canvas, float scale)
        {
            if (scene == "menu")
            {
                World.Menu();
                if (vr)
                    Tap(KeyCode.V);
            }
            else
                VRRoute();
            Canvas c = Object.FindObjectsOfType<Canvas>().Single(x => x.name == canvas);
            Assert.Equal(vr ? RenderMode.WorldSpace : RenderMode.ScreenSpaceOverlay, c.renderMode);
            Assert.Equal(vr ? new Vector3(300.3f, 25.46f, 189.95f) : new Vector3(578f, 303f, 0f), c.transform.position);
            Assert.Equal(Vector3.one * scale, c.transform.localScale);
        }
    }
}
