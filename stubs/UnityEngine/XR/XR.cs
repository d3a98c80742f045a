// Stands in for Unity's UnityEngine.XR: no headset is ever present. XRSettings holds what is set, so XR can be
// "enabled"; the head stays where the host puts it (Host.SetHead), and InputTracking reports it from the origin that
// the last Recenter set.
using System.Collections.Generic;

namespace UnityEngine.XR
{
    public enum XRNode { LeftEye = 0, RightEye = 1, CenterEye = 2, Head = 3, LeftHand = 4, RightHand = 5, GameController = 6, TrackingReference = 7, HardwareTracker = 8 }

    public static class XRSettings
    {
        internal sealed class State
        {
            public bool enabled;
            public Vector3 head, origin;
            public Quaternion headRotation = Quaternion.identity, originRotation = Quaternion.identity;
        }
        internal static readonly PerWorld<State> s = new PerWorld<State>();
        public static bool enabled { get => s.Value.enabled; set => s.Value.enabled = value; }
    }

    public static class InputTracking
    {
        /// <summary>Makes the head's present pose the tracking origin.</summary>
        public static void Recenter()
        {
            var s = XRSettings.s.Value;
            s.origin = s.head;
            s.originRotation = s.headRotation;
        }
        public static Vector3 GetLocalPosition(XRNode node) => Quaternion.Inverse(XRSettings.s.Value.originRotation) * (XRSettings.s.Value.head - XRSettings.s.Value.origin);
        public static Quaternion GetLocalRotation(XRNode node) => Quaternion.Inverse(XRSettings.s.Value.originRotation) * XRSettings.s.Value.headRotation;
    }
}
