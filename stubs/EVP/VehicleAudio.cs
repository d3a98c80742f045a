// Stand-in for Edy's Vehicle Physics (EVP): VehicleAudio. The engine stand-in has no sound, so it
// only keeps its settings.
using System;
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// The vehicle's sound settings. Nothing is played; the game switches the component on and
    /// off and sets the wheel bump volumes.
    /// </summary>
    public class VehicleAudio : MonoBehaviour
    {
        /// <summary>Volumes of the wheels' bump sounds.</summary>
        [Serializable]
        public class Wheels
        {
            public float bumpMinVolume = 0.1f;
            public float bumpMaxVolume = 0.5f;
        }

        public VehicleController vehicle;
        public Wheels wheels = new Wheels();

        void OnEnable()
        {
            if (vehicle == null) vehicle = GetComponent<VehicleController>();
        }
    }
}
