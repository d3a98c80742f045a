// Stand-in for Edy's Vehicle Physics (EVP): Wheel, one wheel of a VehicleController.
using System;
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// One wheel of a vehicle: its WheelCollider, and whether it steers.
    /// </summary>
    [Serializable]
    public class Wheel
    {
        public WheelCollider wheelCollider;
        /// <summary>A steering wheel: its collider's steerAngle follows the steering.</summary>
        public bool steer = false;
    }
}
