/*
 * Drives the language selection scene. A click stores the chosen code in FileBasedPrefs, plays the
 * hover and then the click sound, shows that language's notice and hides both buttons, and the
 * menu loads behind the load screen about 15 s later. Other cases switch the choice off, or call
 * the loading early by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SelectLangTests
    {
        [Theory]
        [InlineData("EnglishBtn", "en", "EnglishAttention", "RussianAttention")]
        [InlineData("RussianBtn", "ru", "RussianAttention", "EnglishAttention")]
        public void ChoosingALanguageStoresItAndLoadsTheMenu15SecondsLater(string button, string code, string shown, string hidden)
        {
            World.Start();
            Host.Click(Host.FindActive(button));
            Host.Step();

            Assert.Equal(code, FileBasedPrefs.GetString("language", ""));
            Assert.Equal(new[] { "hover", "click" }, Host.OneShots(GameObject.Find("SelectLang").GetComponent<AudioSource>()).Select(c => c.name));
            Assert.NotNull(Host.FindActive(shown));
            Assert.Null(Host.FindActive(hidden));
            Assert.Null(Host.FindActive("EnglishBtn"));
            Assert.Null(Host.FindActive("RussianBtn"));

            // After 14.9 s the load screen is still hidden, and the menu must then load behind it
            // within one more second, which holds the delay near 15 s.
            Host.Run(14.9f);
            Assert.False(LoadScreen.Instance.isShowScreen);
            Assert.True(World.LoadsBehindTheLoadScreen("menu", 1f));
        }

        [Fact]
        public void WithTheChoiceSwitchedOffTheMenuLoadsWithoutAClick()
        {
            Host.Reset();
            World.Track();
            Host.RegisterScene("select_lang", () =>
            {
                Player.SelectLangScene.Build();
                // Switched off while the scene is built, so no button is shown and no click is
                // needed.
                GameObject.Find("SelectLang").GetComponent<SelectLang>().SelectLangOn = false;
            });
            Host.RegisterScene("menu", Player.MenuScene.Build);
            Host.LoadFirstScene();

            Assert.Null(Host.FindActive("EnglishBtn"));
            Assert.Null(Host.FindActive("RussianBtn"));
            Host.Run(14.9f);
            // No load by 14.9 s shows that the delay still applies without a click.
            Assert.Equal(0, World.Loads("menu"));
            Assert.True(World.LoadsBehindTheLoadScreen("menu", 1f));
        }

        [Fact]
        public void LoadingByHandBeforeTheDelayLoadsOnlyOnce()
        {
            World.Start();
            Host.Click(Host.FindActive("EnglishBtn"));
            Host.Run(1f);
            // Called 1 s after the click, well before the delay ends; the 20 s that follow cover
            // the delayed load, which must not load the menu a second time.
            SelectLang.Instance.InvokeLoading();
            Host.Run(20f);

            Assert.Equal(1, World.Loads("menu"));
        }
    }
}
