using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The start: does the engine player's part. It registers the scene builders, loads scene 0
    /// (or the scene named as its one argument, as the editor plays the scene that is open) and
    /// runs the frames that the typed commands ask for, one command a line.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "bus-player");
            Host.Reset(data);
            Scenes.RegisterAll();
            if (args.Length > 0)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(args[0]);
                Host.Step();
            }
            else
                Host.LoadFirstScene();
            string line;
            while ((line = Console.ReadLine()) != null && !Host.QuitRequested)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                string arg = words.Length > 1 ? words[1].Trim() : "";
                try
                {
                    if (!Run(words[0], arg))
                        break;
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }
            return 0;
        }

        /// <summary>Runs one typed command; false means quit.</summary>
        private static bool Run(string command, string arg)
        {
            switch (command)
            {
                case "key":
                    KeyCode key = ParseKey(arg);
                    Host.PressKey(key);
                    Host.Step();
                    Host.ReleaseKey(key);
                    Host.Step();
                    break;
                case "hold":
                    Host.PressKey(ParseKey(arg));
                    Host.Step();
                    break;
                case "release":
                    Host.ReleaseKey(ParseKey(arg));
                    Host.Step();
                    break;
                case "click":
                    Host.Click(Active(arg));
                    Host.Step();
                    break;
                case "hover":
                    Host.Hover(Active(arg));
                    Host.Step();
                    break;
                case "slide":
                    int cut = arg.LastIndexOf(' ');
                    if (cut < 0 || !Host.Slide(Active(arg.Substring(0, cut).Trim()), Number(arg.Substring(cut + 1))))
                        throw new ArgumentException("No slider to move: " + arg);
                    Host.Step();
                    break;
                case "axis":
                    cut = arg.LastIndexOf(' ');
                    if (cut < 0)
                        throw new ArgumentException("axis NAME VALUE");
                    Host.SetAxis(arg.Substring(0, cut).Trim(), Number(arg.Substring(cut + 1)));
                    Host.Step();
                    break;
                case "mouse":
                    string[] xy = arg.Split(' ');
                    Host.SetMousePosition(new Vector3(Number(xy[0]), Number(xy[1]), 0f));
                    Host.Step();
                    break;
                case "head":
                    xy = arg.Split(' ');
                    Host.SetHead(Vector3.zero, Quaternion.Euler(Number(xy[0]), Number(xy[1]), 0f));
                    Host.Step();
                    break;
                case "wait":
                    Host.Run(Number(arg));
                    break;
                case "show":
                    Show(arg);
                    break;
                case "quit":
                    return false;
                default:
                    throw new ArgumentException("Unknown command " + command);
            }
            return true;
        }

        private static KeyCode ParseKey(string name)
        {
            return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>The active object at that path or with that name, else the first whose active Text shows exactly that text.</summary>
        private static GameObject Active(string path)
        {
            GameObject target = Host.FindActive(path)
                ?? UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.enabled && t.text == path)?.gameObject;
            if (target == null)
                throw new ArgumentException("No active object " + path);
            return target;
        }

        /// <summary>
        /// Prints the active scene, the text of every active UI Text, then the value of every
        /// active Slider and Toggle (only those under the object at path, if one is given), leaving
        /// out those that a CanvasGroup fades out. A text on a control that can't be used is marked
        /// "(off)". When there is a player bus, its position in metres and speed in km/h follow;
        /// then, in a scene with traffic, the active AI cars and pedestrians, the radio's station
        /// and whether it plays, and whether VR is on.
        /// </summary>
        private static void Show(string path)
        {
            Console.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            GameObject root = path == "" ? null : Active(path);
            Text[] texts = root == null ? UnityEngine.Object.FindObjectsOfType<Text>() : root.GetComponentsInChildren<Text>();
            foreach (Text text in texts.Where(t => t.enabled && !string.IsNullOrEmpty(t.text) && Seen(t)))
            {
                Selectable control = text.GetComponentInParent<Selectable>();
                Console.WriteLine(text.gameObject.name + ": " + text.text + (control != null && !(control.enabled && control.IsInteractable()) ? " (off)" : ""));
            }
            Selectable[] controls = root == null ? UnityEngine.Object.FindObjectsOfType<Selectable>() : root.GetComponentsInChildren<Selectable>();
            foreach (Selectable control in controls.Where(Seen))
            {
                if (control is Slider slider)
                    Console.WriteLine(slider.gameObject.name + " = " + slider.value.ToString(CultureInfo.InvariantCulture));
                else if (control is Toggle toggle && toggle.GetComponentInParent<Dropdown>() == null)
                    Console.WriteLine(toggle.gameObject.name + " = " + (toggle.isOn ? "on" : "off"));
            }
            GameObject bus = GameObject.FindGameObjectWithTag("Player");
            if (bus != null)
            {
                Vector3 p = bus.transform.position;
                float speed = bus.GetComponent<EVP.VehicleController>().speed * 3.6f;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Player: {0:F1} {1:F1} {2:F1} {3:F1}", p.x, p.y, p.z, speed));
            }
            foreach (FreeMode.Garage.UI.MapMover map in UnityEngine.Object.FindObjectsOfType<FreeMode.Garage.UI.MapMover>())
                Console.WriteLine(map.name + ": zoom " + map.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture));
            if (FreeMode.Garage.GarageController.sceneSingleton != null && FreeMode.Garage.GarageController.sceneSingleton.IsGarageOpened)
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Garage camera: turned {0:0.#}°, zoom {1:0.##}", GameObject.Find("Turntable").transform.eulerAngles.y, GameObject.Find("CameraCenter").transform.localScale.x));
            if (UnityEngine.Object.FindObjectOfType<CarsControl>() != null)
            {
                Transform[] objects = UnityEngine.Object.FindObjectsOfType<Transform>();
                Console.WriteLine("Traffic: " + objects.Count(t => t.CompareTag("Car")) + " cars, " + objects.Count(t => t.CompareTag("Ped")) + " pedestrians");
            }
            Radio.Radio radio = UnityEngine.Object.FindObjectOfType<Radio.Radio>();
            if (radio != null)
                Console.WriteLine("Radio: station " + (radio.currentStation + 1) + " of " + radio.totalStations + (radio.IsPlay ? ", on" : ", off"));
            if (UnityEngine.Object.FindObjectOfType<VRCameraScript>() != null)
                Console.WriteLine("VR: " + (UnityEngine.XR.XRSettings.enabled ? "on" : "off"));
        }

        /// <summary>Whether no CanvasGroup above the component hides it (alpha 0).</summary>
        private static bool Seen(Component c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && group.alpha <= 0f)
                    return false;
            }
            return true;
        }
    }
}
