using System.Collections.Generic;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the game as the player does, in a fresh world with a fresh data folder.</summary>
    public static class World
    {
        public static void Start(string dataRoot = null)
        {
            Host.Reset(dataRoot);
            Track();
            Scenes.RegisterAll();
            Host.LoadFirstScene();
        }

        /// <summary>
        /// Starts the game (again on the same data folder if restart) and chooses English; the
        /// language is saved in its place before the menu comes up, 16 s later.
        /// </summary>
        public static void Menu(string language = "en", bool restart = false)
        {
            Start(restart ? Host.DataRoot : null);
            Click("EnglishBtn");
            FileBasedPrefs.SetString("language", language);
            Host.Run(16f);
        }

        /// <summary>Clicks the active object at that path, as the player's click does.</summary>
        public static void Click(string path)
        {
            Assert.True(Host.Click(Host.FindActive(path)), path);
            Host.Step();
        }

        /// <summary>Opens the dropdown and clicks its item number item.</summary>
        public static void Choose(string dropdown, int item)
        {
            Click(dropdown);
            Assert.True(Host.Click(Host.FindActive(dropdown + "/Dropdown List").transform.GetChild(item).gameObject));
            Host.Step();
        }

        /// <summary>Presses keys together for a frame and releases them, as the player's key does.</summary>
        public static void Key(params KeyCode[] keys)
        {
            foreach (KeyCode key in keys)
                Host.PressKey(key);
            Host.Step();
            foreach (KeyCode key in keys)
                Host.ReleaseKey(key);
            Host.Step();
        }

        /// <summary>The first Text at or under the active object at that path.</summary>
        public static Text Text(string path)
        {
            return Host.FindActive(path).GetComponentInChildren<Text>();
        }

        /// <summary>Starts counting the scene loads of the current world (after Host.Reset).</summary>
        public static void Track()
        {
            loads.Clear();
            SceneManager.sceneLoaded += (scene, mode) => loads[scene.name] = Loads(scene.name) + 1;
        }

        private static readonly Dictionary<string, int> loads = new Dictionary<string, int>();

        /// <summary>How often a scene with a builder was loaded since Start.</summary>
        public static int Loads(string scene)
        {
            return loads.TryGetValue(scene, out int count) ? count : 0;
        }

        /// <summary>
        /// Runs frames until the scene loads or the time runs out, and tells whether it loaded
        /// once more, behind the load screen.
        /// </summary>
        public static bool LoadsBehindTheLoadScreen(string scene, float seconds)
        {
            LoadScreen screen = LoadScreen.Instance;
            bool shown = false;
            int before = Loads(scene);
            for (float end = Time.time + seconds; Loads(scene) == before && Time.time < end; Host.Step())
                shown |= screen.isShowScreen;
            return shown && Loads(scene) == before + 1 && SceneManager.GetActiveScene().name == scene;
        }
    }
}
