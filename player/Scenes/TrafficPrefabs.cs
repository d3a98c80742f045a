using AI;
using AI.Cars;
using AI.Peds;
using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The traffic prefabs, registered at "AI/Car" and "AI/Ped": an AI car (tag "Car") with its
    /// body, look-at point, trigger point, front wheels, turn signals, headlights and anti-spawn
    /// trigger, and a pedestrian (tag "Ped"). They have no art.
    /// </summary>
    public static class TrafficPrefabs
    {
        public const string CarPath = "AI/Car", PedPath = "AI/Ped";

        public static void RegisterAll()
        {
            Host.RegisterPrefab(CarPath, Host.BuildPrefab(Car));
            Host.RegisterPrefab(PedPath, Host.BuildPrefab(Ped));
        }

        /// <summary>
        /// The car root carries the Rigidbody and the body collider (the triggers fetch Car from
        /// it). The look-at point sits inside the body at the front, so the car's rays don't hit
        /// their own car; the trigger point lies 2 m behind the rear, where the brake trail drops.
        /// </summary>
        private static GameObject Car()
        {
            GameObject car = Host.CreatePrefab("AICar");
            car.tag = "Car";
            Transform t = car.transform;
            car.AddComponent<Rigidbody>().mass = 1300f;
            BoxCollider hull = car.AddComponent<BoxCollider>();
            hull.center = new Vector3(0f, 0.75f, 0f);
            hull.size = new Vector3(1.8f, 1.4f, 4.2f);

            GameObject lookAt = Point("LookAt", t, new Vector3(0f, 1f, 1.9f));
            GameObject resp = Point("RespTriggerPoint", t, new Vector3(0f, 0.75f, -4f));
            WheelCollider left = Point("FrontLeftWheel", t, new Vector3(-0.8f, 0.35f, 1.3f)).AddComponent<WheelCollider>();
            WheelCollider right = Point("FrontRightWheel", t, new Vector3(0.8f, 0.35f, 1.3f)).AddComponent<WheelCollider>();

            GameObject headlights = Point("Headlights", t, new Vector3(0f, 0.7f, 2.1f));
            headlights.AddComponent<CarFrontLight>();
            Point("HeadlightLeft", headlights.transform, new Vector3(-0.6f, 0f, 0f));
            Point("HeadlightRight", headlights.transform, new Vector3(0.6f, 0f, 0f));

            GameObject anti = Point("AntiRespTrigger", t, Vector3.zero);
            BoxCollider antiBox = anti.AddComponent<BoxCollider>();
            antiBox.isTrigger = true;
            antiBox.center = hull.center;
            antiBox.size = hull.size + new Vector3(0.4f, 0f, 0.6f);
            anti.AddComponent<AntiRespTrigger>();

            Car root = car.AddComponent<Car>();
            Set(root, "lookAt", lookAt);
            Set(root, "respTriggerPoint", resp);
            Set(root, "frontLeftWheel", left);
            Set(root, "frontRightWheel", right);
            car.AddComponent<CarDrive>();
            car.AddComponent<CarSteer>();
            car.AddComponent<CarWaypoints>();
            car.AddComponent<CarRay>();
            CarLights lights = car.AddComponent<CarLights>();
            Set(lights, "leftSignals", new[] { Signal("SignalFrontLeft", t, -0.8f, 2.1f), Signal("SignalRearLeft", t, -0.8f, -2.1f) });
            Set(lights, "rightSignals", new[] { Signal("SignalFrontRight", t, 0.8f, 2.1f), Signal("SignalRearRight", t, 0.8f, -2.1f) });
            car.AddComponent<CarTriggers>();
            return car;
        }

        /// <summary>A pedestrian: a kinematic body (so the crosswalk triggers see it) and a 1.8 m box.</summary>
        private static GameObject Ped()
        {
            GameObject ped = Host.CreatePrefab("Pedestrian");
            ped.tag = "Ped";
            ped.AddComponent<Rigidbody>().isKinematic = true;
            BoxCollider box = ped.AddComponent<BoxCollider>();
            box.center = new Vector3(0f, 0.9f, 0f);
            box.size = new Vector3(0.5f, 1.8f, 0.5f);
            // Sidewalk waypoints lie 10 m apart and the two sidewalks 16.5 m apart: pedestrians go
            // along the sidewalk and cross only where a crosswalk has its middle waypoint.
            Set(ped.AddComponent<Ped>(), "neighbourRadius", 12f);
            return ped;
        }

        private static GameObject Point(string name, Transform parent, Vector3 position)
        {
            GameObject go = Go(name, parent);
            go.transform.localPosition = position;
            return go;
        }

        /// <summary>A turn-signal lamp, dark until CarLights blinks it.</summary>
        private static GameObject Signal(string name, Transform car, float x, float z)
        {
            GameObject lamp = Point(name, car, new Vector3(x, 0.8f, z));
            lamp.SetActive(false);
            return lamp;
        }
    }
}
