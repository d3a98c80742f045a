/*
 * Checks LoadScreen.FakeLoading: which tip a load shows, in the stored language and with the
 * current key binding, and that more loads while the screen is showing change nothing.
 */
using InputSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LoadScreenTests
    {
        /// <summary>Seeds the random source so that the next load shows tip 8.</summary>
        private static void SeedForTipEight(int sprites)
        {
            // Tries seeds from 0 upward, repeating both draws in order: first a sprite in 1 to
            // sprites-1, then a tip in 0 to 13. It stops at the first seed whose tip is 8 and
            // reseeds with it, so the next two draws give those same values.
            for (int seed = 0; ; seed++)
            {
                Random.InitState(seed);
                Random.Range(1, sprites);
                if (Random.Range(0, 14) == 8)
                {
                    Random.InitState(seed);
                    return;
                }
            }
        }

        [Fact]
        public void ATipInTheStoredLanguageNamesTheWreckerKey()
        {
            World.Start();
            FileBasedPrefs.SetString("language", "ru");
            InputController.GetKeyAction("CallWrecker").Key = KeyCode.F9;
            LoadScreen screen = LoadScreen.Instance;
            SeedForTipEight(screen.loadscreens.Length);

            screen.FakeLoading("menu");

            Assert.True(screen.isShowScreen);
            Assert.StartsWith("В любое время вы можете вызвать эвакуатор", screen.TipText.text);
            Assert.EndsWith("F9.", screen.TipText.text);
        }

        [Fact]
        public void ASecondLoadWhileShowingIsIgnored()
        {
            World.Start();
            FileBasedPrefs.SetString("language", "en");
            LoadScreen screen = LoadScreen.Instance;
            screen.FakeLoading("menu");
            string tip = screen.TipText.text;
            Sprite picture = screen.FonImage.sprite;

            // Twenty loads of tutorial while the screen shows must leave the tip and the picture
            // unchanged, with menu loaded once.
            for (int i = 0; i < 20; i++)
                screen.FakeLoading("tutorial");
            Host.Step(5);

            Assert.Equal(tip, screen.TipText.text);
            Assert.Same(picture, screen.FonImage.sprite);
            Assert.Equal(1, World.Loads("menu"));
            Assert.Empty(Host.Errors);
        }
    }
}
