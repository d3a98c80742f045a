using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Player.SceneKit;
using R = Radio;

namespace Player
{
    /// <summary>
    /// The radio panel of the route and career scenes (Radio.RadioController, Radio.Radio,
    /// Radio.RadioStationsTxt, the white noise, the tune and volume knobs with their red ribbons),
    /// and the test scenes "RadioTest" and "RadioTutorial", which Radio.Test switches between
    /// with Q and E.
    /// </summary>
    public static class RadioScene
    {
        public static void RegisterAll()
        {
            Host.RegisterScene("RadioTest", Build);
            Host.RegisterScene("RadioTutorial", Build);
        }

        /// <summary>The two test scenes hold the same: the radio panel and Radio.Test.</summary>
        private static void Build()
        {
            Go("EventSystem").AddComponent<EventSystem>();
            Radio();
            Go("Test").AddComponent<R.Test>();
        }

        /// <summary>
        /// "Radio": a screen overlay (centred on the screen, as Unity places one) whose
        /// CanvasGroup starts hidden. The knobs sit at the bottom right; Radio.Control turns
        /// them toward the pointer, so their positions are in screen pixels.
        /// </summary>
        public static Canvas Radio()
        {
            Canvas canvas = Canvas("Radio");
            Transform root = canvas.transform;
            root.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            canvas.gameObject.AddComponent<CanvasGroup>().alpha = 0f;
            canvas.gameObject.AddComponent<R.RadioStationsTxt>();
            AudioSource noise = BusPrefabs.Sound(canvas.gameObject, 3f, true, true);
            R.Radio radio = canvas.gameObject.AddComponent<R.Radio>();
            canvas.gameObject.AddComponent<R.RadioController>();
            Label("RadioTitle", root, "RADIO").rectTransform.anchoredPosition = new Vector2(700f, -320f);

            GameObject tune = Knob("Tune", root, new Vector2(600f, -420f), "TUNING");
            Set(radio, "tuneControl", tune.AddComponent<R.InputTune>());
            GameObject volume = Knob("Volume", root, new Vector2(800f, -420f), "VOLUME");
            Set(radio, "volumeControl", volume.AddComponent<R.InputVolume>());
            Ribbon("TuneScale", root, new Vector2(700f, -360f), tune);
            Ribbon("VolumeScale", root, new Vector2(800f, -480f), volume);
            return canvas;
        }

        /// <summary>A knob that turns 135° either way of upright, 180° a second while dragged.</summary>
        private static GameObject Knob(string name, Transform parent, Vector2 position, string caption)
        {
            Image knob = Image(name, parent);
            knob.rectTransform.anchoredPosition = position;
            R.Control control = knob.gameObject.AddComponent<R.Control>();
            Set(control, "speed", 180f);
            Set(control, "maxAngle", 135f);
            Set(control, "minAngle", -135f);
            Label(name + "Label", parent, caption).rectTransform.anchoredPosition = position + new Vector2(0f, 70f);
            return knob.gameObject;
        }

        /// <summary>The red ribbon on a scale: a Slider that RedRibbon sets to the knob's power.</summary>
        private static void Ribbon(string name, Transform parent, Vector2 position, GameObject knob)
        {
            Slider slider = UI(name, parent).AddComponent<Slider>();
            slider.transform.localPosition = position;
            slider.value = 0.5f;
            slider.interactable = false;
            Set(slider.gameObject.AddComponent<R.RedRibbon>(), "control", knob.GetComponent<R.Control>());
        }
    }
}
