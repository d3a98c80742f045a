using UnityEngine;
using UnityEngine.SceneManagement;

namespace Tests
{
    /// <summary>Starts a scenario scene as the player builds it, and drives the bus with keys and the mouse.</summary>
    public static class Drive
    {
        /// <summary>A fresh world in English with the chosen gearbox, the scene loaded, and its player bus.</summary>
        public static GameObject Route(string scene = "Route1", bool manual = false)
        {
            World.Start();
            mouse = Vector3.zero;
            FileBasedPrefs.SetString("language", "en");
            FileBasedPrefs.SetInt("Ruchnaya", manual ? 1 : 0);
            SceneManager.LoadScene(scene);
            Host.Step(2);
            return GameObject.FindGameObjectWithTag("Player");
        }

        public static void Tap(KeyCode key)
        {
            Host.PressKey(key);
            Host.Step();
            Host.ReleaseKey(key);
            Host.Step();
        }

        public static void Hold(KeyCode key, float seconds)
        {
            Host.PressKey(key);
            Host.Run(seconds);
            Host.ReleaseKey(key);
            Host.Step();
        }

        /// <summary>Drives ahead with throttle and brake keys and stops with the bus's centre near z.</summary>
        public static void To(GameObject bus, float z)
        {
            EVP.VehicleController vc = bus.GetComponent<EVP.VehicleController>();
            for (int i = 0; i < 6000 && (vc.speed > 0f || z - bus.transform.position.z > 1f); i++)
            {
                float left = z - bus.transform.position.z;
                bool brake = left < vc.speed * vc.speed / 10f + 0.5f;
                Set(KeyCode.S, brake);
                Set(KeyCode.W, !brake && vc.speed < 10f);
                Host.Step();
            }
            Set(KeyCode.S, false);
            Set(KeyCode.W, false);
            Host.Step();
        }

        private static void Set(KeyCode key, bool held)
        {
            if (held && !Host.IsHeld(key))
                Host.PressKey(key);
            if (!held && Host.IsHeld(key))
                Host.ReleaseKey(key);
        }

        /// <summary>
        /// Drives to stop n (1-based, 150 m apart), opens the first door, waits that long, closes
        /// it and waits for the door to shut.
        /// </summary>
        public static void Serve(GameObject bus, int n, float seconds)
        {
            To(bus, 150f * n);
            Tap(KeyCode.Z);
            Host.Run(seconds);
            Tap(KeyCode.Z);
            Host.Run(1.2f);
        }

        /// <summary>Holds StartEngine until the starter has run its course.</summary>
        public static void StartEngine() => Hold(KeyCode.E, 2.5f);

        /// <summary>Where the host's mouse is (a new world puts it at 0, 0).</summary>
        private static Vector3 mouse;

        /// <summary>Moves the mouse by that many pixels over one frame.</summary>
        public static void Move(Vector3 pixels)
        {
            mouse += pixels;
            Host.SetMousePosition(mouse);
            Host.Step();
        }

        /// <summary>
        /// Turns the driver's view (camera0, with the cursor locked at the centre of the screen)
        /// onto this world point by moving the mouse, as a player does, and waits while BusControl
        /// and then the cab script see what it points at.
        /// </summary>
        public static void Aim(FlyCamera view, Vector3 point)
        {
            for (int i = 0; i < 10; i++)
            {
                Vector3 local = Quaternion.Inverse(view.transform.rotation) * (point - view.transform.position);
                float yaw = Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg, pitch = Mathf.Atan2(local.y, new Vector2(local.x, local.z).magnitude) * Mathf.Rad2Deg;
                if (Mathf.Abs(yaw) + Mathf.Abs(pitch) < 0.1f)
                    break;
                Move(new Vector3(yaw, pitch, 0f) / (0.1f * view.mouseSensitivity));
            }
            Host.Step(2);
        }

        /// <summary>With the cursor shown (ShowCursor), turns camera0 onto the named dashboard part.</summary>
        public static GameObject Point(GameObject bus, string part)
        {
            if (!Cursor.visible)
                Tap(KeyCode.Tab);
            GameObject target = GameObject.Find(part);
            Aim(bus.GetComponent<BusControl>().camera0.GetComponent<FlyCamera>(), target.transform.position);
            return target;
        }
    }
}
