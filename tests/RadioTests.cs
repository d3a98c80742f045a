using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Un4seen.Bass;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Tests.Drive;
using R = Radio;

namespace Tests
{
    /// <summary>The radio of the route scenes and the radio test scenes, with the rules it rests on.</summary>
    public class RadioTests
    {
        private static R.Radio radio;
        private static CanvasGroup panel;

        /// <summary>
        /// A fresh world whose StreamingAssets holds a Stations.txt of that many local addresses
        /// (none when stations is 0), then the scene, in English.
        /// </summary>
        private static void Load(string scene = "Route1", int stations = 8)
        {
            World.Start();
            if (stations > 0)
                File.WriteAllLines(Path.Combine(Application.streamingAssetsPath, "Stations.txt"), Enumerable.Range(1, stations).Select(Local));
            FileBasedPrefs.SetString("language", "en");
            SceneManager.LoadScene(scene);
            Host.Step(2);
            radio = Object.FindObjectOfType<R.Radio>();
            panel = radio.GetComponent<CanvasGroup>();
        }

        private static string Local(int station) => "http://127.0.0.1:8000/s" + station + ".mp3";

        /// <summary>
        /// Waits (the radio connects on a worker thread) until the Bass device plays only that
        /// station, or nothing when station is 0, and gives the stream's volume.
        /// </summary>
        private static float Playing(int station)
        {
            List<KeyValuePair<string, float>> streams = null;
            for (Stopwatch clock = Stopwatch.StartNew(); clock.ElapsedMilliseconds < 3000; System.Threading.Thread.Sleep(5))
            {
                streams = Bass.Playing();
                if (station == 0 ? streams.Count == 0 : streams.Count == 1 && streams[0].Key == Local(station))
                    return station == 0 ? 0f : streams[0].Value;
            }
            Assert.Fail("Playing " + string.Join(", ", streams.Select(s => s.Key)) + ", not station " + station);
            return 0f;
        }

        private static float Noise => radio.GetComponent<AudioSource>().mute ? 0f : radio.GetComponent<AudioSource>().volume;
        private static float Ribbon(string scale) => GameObject.Find(scale).GetComponent<Slider>().value;

        /// <summary>The Radio key shows the panel and plays; it fades after 5 s, playing on; the key shows it again, and then stops it.</summary>
        [Fact]
        public void TheRadioKeyPlaysAndShowsThePanelWhichFadesAfterFiveSeconds()
        {
            Load();
            Assert.Equal(0f, panel.alpha);
            Tap(KeyCode.R);
            Host.Run(1.1f);
            Assert.Equal((R.RadioController.State.Active, 1f), (R.RadioController.state, panel.alpha));
            Assert.Equal(0f, Playing(4));
            Assert.Equal(0.5f, Noise, 3);

            Host.Run(4.5f);
            Assert.Equal(1f, panel.alpha);
            Host.Run(1.5f);
            Assert.Equal((R.RadioController.State.Invisible, 0f), (R.RadioController.state, panel.alpha));
            Playing(4);

            Tap(KeyCode.R);
            Host.Run(1.1f);
            Assert.Equal((R.RadioController.State.Active, 1f), (R.RadioController.state, panel.alpha));
            Tap(KeyCode.R);
            Host.Run(1.1f);
            Assert.Equal((R.RadioController.State.Inactive, 0f), (R.RadioController.state, panel.alpha));
            Playing(0);
            Assert.Equal(0f, Noise);
            Assert.Empty(Host.Errors);
        }

        /// <summary>With the panel up, the arrows turn the knobs: left/right to the next station's centre, up/down the volume by 0.15; the ribbons follow.</summary>
        [Fact]
        public void TheArrowsTuneAndTurnTheVolumeWhileThePanelIsUp()
        {
            Load();
            Tap(KeyCode.R);
            Tap(KeyCode.RightArrow);
            Host.Run(0.5f);
            Assert.Equal(0.5f, Playing(5), 3);
            Assert.Equal((0.5625f, 0f), (Ribbon("TuneScale"), Noise));

            Tap(KeyCode.UpArrow);
            Host.Run(0.5f);
            Assert.Equal(0.65f, Playing(5), 3);
            Tap(KeyCode.DownArrow);
            Host.Run(0.5f);
            Tap(KeyCode.DownArrow);
            Host.Run(0.5f);
            Assert.Equal(0.35f, Ribbon("VolumeScale"), 3);
            Tap(KeyCode.LeftArrow);
            Host.Run(0.5f);
            Tap(KeyCode.LeftArrow);
            Host.Run(0.5f);
            Assert.Equal(0.35f, Playing(3), 3);
            Assert.Equal(0.3125f, Ribbon("TuneScale"), 3);

            Host.Run(7f);
            Tap(KeyCode.RightArrow);
            Host.Run(0.5f);
            Assert.Equal(0.3125f, Ribbon("TuneScale"), 3);
        }

        /// <summary>A held knob turns toward the pointer (180°/s, here to -90°, power 0.83) and stops when let go (RadioTest: the cursor is free).</summary>
        [Fact]
        public void ADraggedKnobTurnsTowardThePointer()
        {
            Load("RadioTest");
            Tap(KeyCode.R);
            GameObject knob = GameObject.Find("Volume");
            PointerEventData pointer = new PointerEventData(EventSystem.current);
            Host.SetMousePosition(knob.transform.position + new Vector3(200f, 0f, 0f));
            ExecuteEvents.Execute(knob, pointer, ExecuteEvents.pointerDownHandler);
            Host.Run(0.25f);
            Assert.InRange(knob.transform.eulerAngles.z, 300f, 320f);
            Host.Run(0.5f);
            ExecuteEvents.Execute(knob, pointer, ExecuteEvents.pointerUpHandler);
            Host.SetMousePosition(knob.transform.position - new Vector3(200f, 0f, 0f));
            Host.Run(0.5f);
            Assert.Equal(270f, knob.transform.eulerAngles.z, 1);
            Assert.Equal(0.833f, Ribbon("VolumeScale"), 3);
            Assert.Equal(0.833f, Noise, 3);
        }

        /// <summary>Without Stations.txt the built-in list is written into StreamingAssets; with one, its lines are the stations.</summary>
        [Fact]
        public void TheStationListIsReadFromStreamingAssetsOrWrittenThere()
        {
            Load(stations: 0);
            Assert.Equal(8, File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "Stations.txt")).Length);
            Load(stations: 3);
            Assert.Equal(3, R.RadioStationsTxt.Length);
            Tap(KeyCode.R);
            Playing(2);
        }

        /// <summary>Radio.Test loads RadioTutorial with E and RadioTest with Q; each holds a working radio.</summary>
        [Fact]
        public void TheRadioTestScenesSwitchWithQAndEAndHoldTheRadio()
        {
            Load("RadioTest");
            Tap(KeyCode.E);
            Assert.Equal("RadioTutorial", SceneManager.GetActiveScene().name);
            Tap(KeyCode.Q);
            Host.Step();
            Assert.Equal("RadioTest", SceneManager.GetActiveScene().name);
            radio = Object.FindObjectOfType<R.Radio>();
            Tap(KeyCode.R);
            Tap(KeyCode.RightArrow);
            Host.Run(0.5f);
            Assert.Equal(0.5f, Playing(5), 3);
        }

        /// <summary>
        /// Rule: tune t with N stations plays station (int)((t − 0.0001)·N); the noise power
        /// (cos(2πNt) + 1)/2 goes to the white noise and the rest of the volume (0.5) to the stream.
        /// </summary>
        [Theory]
        [InlineData(8, 0.5f, 4, 1f)]
        [InlineData(8, 0.53125f, 5, 0.5f)]
        [InlineData(8, 0f, 1, 1f)]
        [InlineData(8, 1f, 8, 1f)]
        public void TheTunePicksTheStationAndMixesTheNoise(int stations, float tune, int station, float noise)
        {
            Load(stations: stations);
            Tap(KeyCode.R);
            GameObject.Find("Tune").GetComponent<R.Control>().SetAngle(tune);
            Assert.Equal((1f - noise) * 0.5f, Playing(station), 3);
            Assert.Equal(noise * 0.5f, Noise, 3);
        }

        /// <summary>Rule: a pause stops the radio and hides the panel; the Radio key does nothing while paused; resuming plays again, hidden, if it was on.</summary>
        [Theory]
        [InlineData(0, false)]
        [InlineData(1, true)]
        [InlineData(7, true)]
        public void APauseStopsTheRadioAndResumingPlaysItHidden(float onFor, bool on)
        {
            Load();
            if (onFor > 0f)
                Tap(KeyCode.R);
            Host.Run(onFor);
            Tap(KeyCode.Escape);
            Assert.Equal((R.RadioController.State.Inactive, 0f), (R.RadioController.state, panel.alpha));
            Playing(0);
            Tap(KeyCode.R);
            Assert.Equal(R.RadioController.State.Inactive, R.RadioController.state);

            World.Click("Btn_Continue");
            Host.Run(1f);
            Assert.Equal(on ? R.RadioController.State.Invisible : R.RadioController.State.Inactive, R.RadioController.state);
            Assert.Equal(0f, panel.alpha);
            Playing(on ? 4 : 0);
        }
    }
}
