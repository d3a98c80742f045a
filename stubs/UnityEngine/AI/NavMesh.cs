// Stands in for Unity's UnityEngine.AI: a navigation mesh that covers the whole ground, so every point is walkable.
// SamplePosition succeeds at the point itself; Raycast finds no edge and ends at the target; a path is the straight
// line [source, target]. A NavMeshAgent walks straight at its destination at `speed` each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }
    public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }
    public enum NavMeshObstacleShape { Capsule = 0, Box = 1 }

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

    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
        public Vector3[] corners => (Vector3[])m_Corners.Clone();
        public int GetCornersNonAlloc(Vector3[] results) { int n = Math.Min(results.Length, m_Corners.Length); Array.Copy(m_Corners, results, n); return n; }
        public void ClearCorners() { m_Corners = new Vector3[0]; status = NavMeshPathStatus.PathInvalid; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;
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
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            path.m_Corners = new[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = float.PositiveInfinity, mask = 1, hit = false };
            return false;
        }
        public static int GetAreaFromName(string areaName) => areaName == "Walkable" ? 0 : areaName == "Not Walkable" ? 1 : areaName == "Jump" ? 2 : -1;
    }

    /// <summary>Walks straight toward its destination at speed each frame, stopping within stoppingDistance.</summary>
    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f, height = 2f, baseOffset;
        public bool updatePosition = true, updateRotation = true, autoBraking = true, autoRepath = true, autoTraverseOffMeshLink = true;
        public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public int avoidancePriority = 50, areaMask = -1, agentTypeID;
        [NonSerialized] bool m_HasPath, m_Stopped;
        [NonSerialized] Vector3 m_Destination, m_Velocity;
        [NonSerialized] internal bool m_Registered;

        internal override void EngineOnEnable() { AgentMover.Register(this); }
        internal override void EngineOnDisable() { m_Velocity = Vector3.zero; }

        public Vector3 destination { get => m_HasPath ? m_Destination : transform.position; set => SetDestination(value); }
        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled) { Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh."); return false; }
            m_Destination = target; m_HasPath = true; return true;
        }
        public bool SetPath(NavMeshPath path)
        {
            if (path == null || path.m_Corners.Length == 0) return false;
            return SetDestination(path.m_Corners[path.m_Corners.Length - 1]);
        }
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) => NavMesh.CalculatePath(transform.position, targetPosition, areaMask, path);
        public NavMeshPath path
        {
            get { var p = new NavMeshPath(); if (m_HasPath) NavMesh.CalculatePath(transform.position, m_Destination, areaMask, p); return p; }
            set => SetPath(value);
        }
        public bool isStopped { get => m_Stopped; set => m_Stopped = value; }
        public void Stop() { m_Stopped = true; }
        public void Resume() { m_Stopped = false; }
        public void ResetPath() { m_HasPath = false; m_Velocity = Vector3.zero; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; m_HasPath = false; m_Velocity = Vector3.zero; return true; }
        public void Move(Vector3 offset) { transform.position += offset; }
        public bool hasPath => m_HasPath;
        public bool pathPending => false;
        public bool isPathStale => false;
        public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
        public bool isOnNavMesh => isActiveAndEnabled;
        public bool isOnOffMeshLink => false;
        public Vector3 velocity { get => m_Velocity; set => m_Velocity = value; }
        public Vector3 desiredVelocity => m_Velocity;
        public Vector3 nextPosition { get => transform.position; set => transform.position = value; }
        public Vector3 steeringTarget => m_HasPath ? m_Destination : transform.position;
        public float remainingDistance => m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f;

        internal void Tick(float dt)
        {
            if (!m_HasPath || m_Stopped || dt <= 0f) { m_Velocity = Vector3.zero; return; }
            var t = transform;
            Vector3 to = m_Destination - t.position;
            float dist = to.magnitude;
            if (dist <= Math.Max(stoppingDistance, 1e-4f)) { m_Velocity = Vector3.zero; return; }
            float step = Math.Min(speed * dt, dist - (autoBraking ? Math.Min(stoppingDistance, dist) : 0f));
            Vector3 dir = to / dist;
            m_Velocity = dir * speed;
            if (updatePosition) t.position += dir * step;
            Vector3 flat = new Vector3(dir.x, 0f, dir.z);
            if (updateRotation && flat.sqrMagnitude > 1e-8f)
                t.rotation = Quaternion.RotateTowards(t.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        public bool carving, carveOnlyStationary = true;
        public NavMeshObstacleShape shape = NavMeshObstacleShape.Box;
        public Vector3 center = Vector3.zero, size = Vector3.one;
        public float radius = 0.5f, height = 2f;
    }

    /// <summary>Moves the enabled agents once a frame, after Update.</summary>
    internal static class AgentMover
    {
        static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();
        static AgentMover()
        {
            World.FrameHooks.Add(Tick);
            World.ResetHooks.Add(() => s_Agents.Clear());
        }
        internal static void Register(NavMeshAgent a) { if (!a.m_Registered) { a.m_Registered = true; s_Agents.Add(a); } }
        static void Tick()
        {
            float dt = Time.deltaTime;
            for (int i = 0; i < s_Agents.Count; i++)
            {
                var a = s_Agents[i];
                if (a.m_Destroyed) { a.m_Registered = false; s_Agents.RemoveAt(i); i--; continue; }
                if (a.m_EnableSent && a.m_GameObject.IsLive && a.m_GameObject.activeInHierarchy) a.Tick(dt);
            }
        }
    }
}
