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
    /// and runs the frames that the typed commands ask for, one command a line.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bus-player");
            Host.Reset(data);
            Scenes.RegisterAll();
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
                    GameObject target = Host.FindActive(arg);
                    if (target == null)
                        throw new ArgumentException("No active object " + arg);
                    Host.Click(target);
                    Host.Step();
                    break;
                case "mouse":
                    string[] xy = arg.Split(' ');
                    Host.SetMousePosition(new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f));
                    Host.Step();
                    break;
                case "wait":
                    Host.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show();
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

        /// <summary>
        /// Prints the active scene, the text of every active UI Text and, when there is a player
        /// bus, its position in metres and speed in km/h.
        /// </summary>
        private static void Show()
        {
            Console.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && !string.IsNullOrEmpty(t.text)))
                Console.WriteLine(text.gameObject.name + ": " + text.text);
            GameObject bus = GameObject.FindGameObjectWithTag("Player");
            if (bus != null)
            {
                Vector3 p = bus.transform.position;
                float speed = bus.GetComponent<EVP.VehicleController>().speed * 3.6f;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Player: {0:F1} {1:F1} {2:F1} {3:F1}", p.x, p.y, p.z, speed));
            }
        }
    }
}
