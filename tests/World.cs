using System.Collections.Generic;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the game as the player does, in a fresh world with a fresh data folder.</summary>
    public static class World
    {
        public static void Start()
        {
            Host.Reset();
            Track();
            Scenes.RegisterAll();
            Host.LoadFirstScene();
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
