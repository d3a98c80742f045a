// Stands in for Unity's UnityEngine.XR: no headset is ever present. XRSettings holds what is set, so XR can be
// "enabled", but InputTracking reports no movement.
using System.Collections.Generic;

namespace UnityEngine.XR
{
    public enum XRNode { LeftEye = 0, RightEye = 1, CenterEye = 2, Head = 3, LeftHand = 4, RightHand = 5, GameController = 6, TrackingReference = 7, HardwareTracker = 8 }

    public static class XRSettings
    {
        internal sealed class State
        {
            public bool enabled;
            public int recenters;
        }
        internal static readonly PerWorld<State> s = new PerWorld<State>();
        public static bool enabled { get => s.Value.enabled; set => s.Value.enabled = value; }
    }

    public static class InputTracking
    {
        /// <summary>Counts the recenters (there is no head to move).</summary>
        public static void Recenter() { XRSettings.s.Value.recenters++; }
        public static Vector3 GetLocalPosition(XRNode node) => Vector3.zero;
        public static Quaternion GetLocalRotation(XRNode node) => Quaternion.identity;
    }
}
