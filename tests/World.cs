using System.Linq;
using Player;
using UnityEngine;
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
            Scenes.RegisterAll();
            Host.LoadFirstScene();
        }

        /// <summary>How often a scene load was asked for that no builder serves yet.</summary>
        public static int Requests(string scene)
        {
            return Host.Errors.Count(e => e.Contains("Scene '" + scene + "' couldn't be loaded"));
        }
    }
}
