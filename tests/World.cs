using System.Collections.Generic;
using System.Linq;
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

        /// <summary>How often a scene load was asked for that no builder serves yet.</summary>
        public static int Requests(string scene)
        {
            return Host.Errors.Count(e => e.Contains("Scene '" + scene + "' couldn't be loaded"));
        }
    }
}
