// Stands in for Unity's UnityEngine.AI: a navigation mesh that covers the whole ground, so every point is walkable.
// SamplePosition succeeds at the point itself; Raycast finds no edge and ends at the target.
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        Vector3 m_Position, m_Normal;
        float m_Distance;
        int m_Mask;
        bool m_Hit;
        public Vector3 position { get => m_Position; set => m_Position = value; }
        public Vector3 normal { get => m_Normal; set => m_Normal = value; }
        public float distance { get => m_Distance; set => m_Distance = value; }
        public int mask { get => m_Mask; set => m_Mask = value; }
        public bool hit { get => m_Hit; set => m_Hit = value; }
    }

    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0f, mask = 1, hit = true };
            return true;
        }
        /// <summary>No edge between the points: returns false with the hit at the target.</summary>
        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = targetPosition, normal = Vector3.zero, distance = Vector3.Distance(sourcePosition, targetPosition), mask = 1, hit = false };
            return false;
        }
    }
}
