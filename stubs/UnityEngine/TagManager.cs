// Stands in for Unity's project tag and layer table (ProjectSettings/TagManager.asset) and UnityEngine.LayerMask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The project's tags and layers: Unity's built-in ones plus every name the game's scripts use.
    /// "Waypoint" is the tag the scene builders give AI road waypoints (Spawner.waypointTag is an inspector value).
    /// Layer 8 is the waypoint-group layer CarWaypoints casts at (1 &lt;&lt; 8).
    /// </summary>
    internal static class TagManager
    {
        internal static readonly HashSet<string> Tags = new HashSet<string>
        {
            "Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController",
            "Enemy", "POBJ", "Car", "Ped", "LightSignalCol", "Bot", "Waypoint",
        };

        internal static readonly string[] Layers = BuildLayers();
        static string[] BuildLayers()
        {
            var l = new string[32];
            l[0] = "Default"; l[1] = "TransparentFX"; l[2] = "Ignore Raycast"; l[4] = "Water"; l[5] = "UI";
            l[8] = "WaypointGroups"; l[9] = "Bus"; l[10] = "BorderWalls"; l[11] = "RoadArea"; l[12] = "SpeedBreakers";
            l[13] = "BordersBusOnly"; l[14] = "IgnoredByPassangers"; l[15] = "IgnoreRayAndColl";
            return l;
        }

        internal static void CheckTag(string tag)
        {
            if (tag == null || !Tags.Contains(tag)) throw new UnityException("Tag: " + tag + " is not defined.");
        }
    }

    [Serializable]
    public struct LayerMask
    {
        [SerializeField] int m_Mask;
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < 32; i++) if (TagManager.Layers[i] != null && TagManager.Layers[i] == layerName) return i;
            return -1;
        }
    }
}
