// Stands in for Unity's UnityEngine.XR: no headset is ever present. XRSettings and InputTracking hold what is set,
// so XR can be "enabled" and a device "loaded" by name, but tracking reports no movement.
using System.Collections.Generic;

namespace UnityEngine.XR
{
    public enum XRNode { LeftEye = 0, RightEye = 1, CenterEye = 2, Head = 3, LeftHand = 4, RightHand = 5, GameController = 6, TrackingReference = 7, HardwareTracker = 8 }
    public enum TrackingSpaceType { Stationary = 0, RoomScale = 1 }

    public static class XRSettings
    {
        internal sealed class State
        {
            public bool enabled, showDeviceView = true;
            public string loadedDeviceName = "";
            public float eyeTextureResolutionScale = 1f, renderViewportScale = 1f;
            public int recenters;
            public bool disablePositionalTracking;
        }
        internal static readonly PerWorld<State> s = new PerWorld<State>();
        public static bool enabled { get => s.Value.enabled; set => s.Value.enabled = value; }
        public static bool isDeviceActive => s.Value.enabled && s.Value.loadedDeviceName.Length > 0;
        public static string loadedDeviceName => s.Value.loadedDeviceName;
        public static string[] supportedDevices => new[] { "None", "OpenVR", "Oculus" };
        public static void LoadDeviceByName(string deviceName) { s.Value.loadedDeviceName = deviceName == "None" || deviceName == null ? "" : deviceName; }
        public static void LoadDeviceByName(string[] prioritizedDeviceNameList) { LoadDeviceByName(prioritizedDeviceNameList != null && prioritizedDeviceNameList.Length > 0 ? prioritizedDeviceNameList[0] : ""); }
        public static float eyeTextureResolutionScale { get => s.Value.eyeTextureResolutionScale; set => s.Value.eyeTextureResolutionScale = value; }
        public static float renderViewportScale { get => s.Value.renderViewportScale; set => s.Value.renderViewportScale = Mathf.Clamp01(value); }
        public static bool showDeviceView { get => s.Value.showDeviceView; set => s.Value.showDeviceView = value; }
        public static int eyeTextureWidth => 0;
        public static int eyeTextureHeight => 0;
    }

    public static class InputTracking
    {
        /// <summary>Counts the recenters (there is no head to move).</summary>
        public static void Recenter() { XRSettings.s.Value.recenters++; }
        public static Vector3 GetLocalPosition(XRNode node) => Vector3.zero;
        public static Quaternion GetLocalRotation(XRNode node) => Quaternion.identity;
        public static bool disablePositionalTracking { get => XRSettings.s.Value.disablePositionalTracking; set => XRSettings.s.Value.disablePositionalTracking = value; }
    }

    public static class XRDevice
    {
        public static bool isPresent => false;
        public static string model => "";
        public static float refreshRate => 0f;
        public static bool SetTrackingSpaceType(TrackingSpaceType type) => false;
    }
}
