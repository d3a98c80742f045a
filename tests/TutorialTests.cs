using System;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Tests.Drive;

namespace Tests
{
    /// <summary>The tutorial, from the menu's TUTORIAL tab through every lesson back to the menu.</summary>
    public class TutorialTests
    {
        /// <summary>What the player does for each lesson, in order, from the Continue button to the last stop.</summary>
        private static readonly Action<GameObject>[] Lessons =
        {
            bus => Host.Click("TutorialButton"),
            bus => { Tap(KeyCode.F1); Host.Click("keyButton"); },
            bus => { Tap(KeyCode.C); Tap(KeyCode.C); Tap(KeyCode.C); Tap(KeyCode.UpArrow); },
            bus => StartEngine(),
            bus => Tap(KeyCode.L),
            bus => Tap(KeyCode.I),
            bus => Tap(KeyCode.K),
            bus => Host.Run(5.1f),
            bus => Tap(KeyCode.Comma),
            bus => Tap(KeyCode.Slash),
            bus => Tap(KeyCode.H),
            bus => Tap(KeyCode.Tab),
            bus => Tap(KeyCode.M),
            bus => Tap(KeyCode.Space),
            bus => Host.Run(7.1f),
            bus => To(bus, 150f),
            bus => Tap(KeyCode.Z),
            bus => Host.Run(20f),
            bus => { Tap(KeyCode.Z); Host.Run(1.2f); To(bus, 300f); Tap(KeyCode.Z); Host.Run(20f); },
            bus => { Tap(KeyCode.Z); Host.Run(1.2f); Tap(KeyCode.Q); Tap(KeyCode.Q); },
            bus => { To(bus, 450f); Tap(KeyCode.Z); Host.Run(3f); },
        };

        /// <summary>
        /// From the menu, TUTORIAL and START load the tutorial; each lesson shows in English and
        /// moves on when the player does what it asks; the last one gives achievement 1 and its
        /// button loads the menu.
        /// </summary>
        [Fact]
        public void TheTutorialRunsFromTheMenuThroughEveryLessonBackToTheMenu()
        {
            SteamUserStats.ResetAllStats(true);
            World.Start();
            Host.Click("EnglishBtn");
            Host.Run(16f);
            Host.Click("Btn_NewGame");
            Host.Click("TutorialTab");
            Host.Click("Scenario0");
            Host.Click("Btn_Start");
            Assert.True(World.LoadsBehindTheLoadScreen("tutorial", 20f));
            Host.Step();
            GameObject bus = GameObject.FindGameObjectWithTag("Player");
            Tutorial tutorial = bus.GetComponent<Tutorial>();
            Assert.StartsWith("Welcome to the game", tutorial.TutorialText.text);

            string shown = tutorial.TutorialText.text;
            for (int i = 0; i < Lessons.Length; i++)
            {
                Lessons[i](bus);
                Assert.NotEqual(shown, tutorial.TutorialText.text);
                shown = tutorial.TutorialText.text;
            }
            Assert.StartsWith("Congratulations", shown);
            Assert.True(SteamUserStats.GetAchievement("Category_D", out bool achieved) && achieved);
            Host.Click("TutorialButton");
            Assert.True(World.LoadsBehindTheLoadScreen("menu", 20f));
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// Controls stay locked until their lesson: the engine before the camera lesson is done,
        /// the lights before the engine runs, the doors before the first stop's lesson; pausing
        /// hides the lesson's button and resuming brings it back.
        /// </summary>
        [Fact]
        public void ControlsUnlockLessonByLessonAndPausingHidesTheButton()
        {
            Tutorial tutorial = Route("tutorial").GetComponent<Tutorial>();
            Tap(KeyCode.Escape);
            Assert.False(tutorial.TutorialButton.activeSelf);
            Host.Click("Btn_Continue");
            Host.Step();
            Assert.True(tutorial.TutorialButton.activeSelf);

            Lessons[0](tutorial.gameObject);
            Lessons[1](tutorial.gameObject);
            StartEngine();
            Tap(KeyCode.L);
            Tap(KeyCode.Z);
            Host.Run(1f);
            Assert.False(tutorial.zaveden || tutorial.LightFary.activeSelf || !tutorial.door[0]);
            Assert.Equal(2, tutorial.Step);
            Lessons[2](tutorial.gameObject);
            Tap(KeyCode.L);
            Assert.False(tutorial.LightFary.activeSelf);
            StartEngine();
            Tap(KeyCode.L);
            Assert.True(tutorial.zaveden && tutorial.LightFary.activeSelf);
        }

        /// <summary>
        /// A bus that overshoots the last stop and backs into it again is still the tutorial's
        /// bus there: the doors open the stop and the last lesson ends.
        /// </summary>
        [Fact]
        public void BackingIntoAnOvershotStopEndsTheLastLesson()
        {
            GameObject bus = Route("tutorial");
            Tutorial tutorial = bus.GetComponent<Tutorial>();
            for (int i = 0; i < 20; i++)
                Lessons[i](bus);
            To(bus, 470f);
            Tap(KeyCode.Q);
            Host.PressKey(KeyCode.W);
            for (int i = 0; i < 3000 && bus.transform.position.z > 452f; i++)
                Host.Step();
            Host.ReleaseKey(KeyCode.W);
            Hold(KeyCode.S, 3f);
            Tap(KeyCode.Q);
            Tap(KeyCode.Z);
            Host.Run(3f);
            Assert.StartsWith("Congratulations", tutorial.TutorialText.text);
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// With a manual gearbox, the lesson after the parking brake waits until the bus pulls
        /// away in gear with the clutch pressed, then teaches the gear change and goes on with
        /// the timetable lesson.
        /// </summary>
        [Fact]
        public void WithAManualGearboxTheGearChangeLessonComesWhenTheBusPullsAway()
        {
            GameObject bus = Route("tutorial", manual: true);
            Tutorial tutorial = bus.GetComponent<Tutorial>();
            for (int i = 0; i < 14; i++)
                Lessons[i](bus);
            Assert.Equal(14, tutorial.Step);
            Assert.Contains("press the gas pedal", tutorial.TutorialText.text);
            Host.Run(2f);
            Assert.Equal(14, tutorial.Step);

            Host.PressKey(KeyCode.LeftShift);
            Tap(KeyCode.Alpha1);
            Host.PressKey(KeyCode.W);
            Host.ReleaseKey(KeyCode.LeftShift);
            Host.Run(2f);
            Host.PressKey(KeyCode.LeftShift);
            Host.Step(2);
            Assert.StartsWith("When you see that the tachometer", tutorial.TutorialText.text);
            Host.Click("TutorialButton");
            Host.Step();
            Assert.StartsWith("Look at the panel at the windshield", tutorial.TutorialText.text);
            Assert.Equal(15, tutorial.Step);
        }
    }
}
