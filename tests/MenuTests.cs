using System;
using System.IO;
using System.Linq;
using FreeMode;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        /// <summary>
        /// The menu's opening. After choosing English (and, separately, Russian), the menu's
        /// buttons show their texts in that language.
        /// </summary>
        [Theory]
        [InlineData("EnglishBtn", "SCENARIOS", "OPTIONS", "EXIT", "CAREER")]
        [InlineData("RussianBtn", "СЦЕНАРИИ", "НАСТРОЙКИ", "ВЫХОД", "КАРЬЕРА")]
        public void AfterTheLanguageChoiceTheMenuButtonsShowThatLanguage(string button, string scenarios, string options, string exit, string career)
        {
            World.Start();
            Host.Click(Host.FindActive(button));
            Host.Run(16f);

            Assert.Equal("menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Equal(scenarios, World.Text("Btn_NewGame").text);
            Assert.Equal(options, World.Text("Btn_Options").text);
            Assert.Equal(exit, World.Text("Btn_Exit").text);
            Assert.Equal(career, World.Text("Btn_Campain").text);
            Assert.Null(Host.FindActive("Options"));
            Assert.Empty(Host.Errors);
        }

        /// <summary>Each panel opens from its button and closes by its BACK (CANCEL) or Escape.</summary>
        [Theory]
        [InlineData("Btn_NewGame", "scenariesPanel", "Btn_Back")]
        [InlineData("Btn_Campain", "CampainPanel", "Btn_BackCareer")]
        [InlineData("Btn_Options", "Options", "CancelButton")]
        [InlineData("Btn_Autors", "autorsPanel", "Btn_Back2")]
        [InlineData("Btn_NewGame", "scenariesPanel", null)]
        [InlineData("Btn_Campain", "CampainPanel", null)]
        [InlineData("Btn_Options", "Options", null)]
        [InlineData("Btn_Autors", "autorsPanel", null)]
        public void EachPanelOpensAndItsBackOrEscapeClosesIt(string button, string panel, string back)
        {
            World.Menu();
            World.Click(button);
            Assert.NotNull(Host.FindActive(panel));
            Assert.Null(Host.FindActive("MainButtons"));

            if (back != null)
                World.Click(back);
            else
                World.Key(KeyCode.Escape);
            Assert.Null(Host.FindActive(panel));
            Assert.NotNull(Host.FindActive("MainButtons"));
            Assert.NotNull(Host.FindActive("Btn_Options"));
        }

        /// <summary>Hover and click sounds, a social button opens its address, EXIT quits.</summary>
        [Fact]
        public void ButtonsSoundTheSocialButtonsOpenTheirAddressAndExitQuits()
        {
            World.Menu();
            AudioSource audio = MainMenu.Instance.GetComponent<AudioSource>();
            Host.Hover(Host.FindActive("Btn_Autors"));
            World.Click("Telegram");
            Assert.Contains("OpenURL: https://social.example/telegram", Host.Logs);
            Assert.False(Host.QuitRequested);

            World.Click("Btn_Exit");
            Assert.Equal(new[] { "hover", "hover", "click" }, Host.OneShots(audio).Select(c => c.name));
            Assert.True(Host.QuitRequested);
        }

        /// <summary>
        /// Choosing a scenario shows its title, description, picture and bus in the chosen
        /// language; a locked one can't be chosen.
        /// </summary>
        [Fact]
        public void ChoosingAScenarioShowsItInTheChosenLanguage()
        {
            World.Menu("ru");
            World.Click("Btn_NewGame");
            World.Click("Scenario2");
            Assert.Equal("По Ворошилова", World.Text("ScenarioTitle").text);
            Assert.Equal("ЛАЗ-695", World.Text("BusName").text);

            World.Click("CologneTab");
            Assert.Equal("Круг вокруг парка", World.Text("ScenarioTitle").text);
            Assert.StartsWith("Маршрут", World.Text("ScenarioDescription").text);
            Assert.Equal("scenario10", MainMenu.Instance.ScenarioPicture.sprite.name);
            Assert.Equal("Mercedes-Benz Citaro K", World.Text("BusName").text);
            Assert.Empty(Host.Errors);
        }

        /// <summary>Hovering a career city grows its preview and fades the other; leaving it undoes both.</summary>
        [Fact]
        public void ACityPreviewGrowsOnHover()
        {
            World.Menu();
            World.Click("Btn_Campain");
            Transform city = Host.FindActive("cityImage1").transform;
            Host.Hover(city.gameObject);
            Host.Run(1f);
            Assert.True(city.localScale.x >= 1.05f && city.Find("Black").localScale.x >= 1.05f);
            Assert.Equal(0.5f, Host.FindActive("cityImage2").GetComponent<Image>().color.a, 2);

            Host.Hover(Host.FindActive("CareerInfo"));
            Host.Run(1f);
            Assert.True(city.localScale.x <= 1f);
            Assert.True(Host.FindActive("cityImage2").GetComponent<Image>().color.a >= 1f);
        }

        /// <summary>
        /// The lock by progress: a scenario above SerpukhovProgress / KelnProgress is locked, greyed
        /// and silent; the LeftShift+F1…F9 and LeftShift+Delete keys set the progress, and a
        /// scenario unlocked again has its sounds back.
        /// </summary>
        [Fact]
        public void TheProgressKeysLockAndUnlockScenarios()
        {
            World.Menu();
            World.Click("Btn_NewGame");
            MainMenu menu = MainMenu.Instance;
            Assert.Equal((1, 1), Open(menu));

            World.Key(KeyCode.LeftShift, KeyCode.F3);
            Assert.Equal((4, 1), Open(menu));
            Assert.Equal(3, FileBasedPrefs.GetInt("SerpukhovProgress", -1));
            Assert.Equal(menu.colorDisableBut, menu.scenariesInfoSerp[4].text.color);
            World.Key(KeyCode.LeftShift, KeyCode.F9);
            Assert.Equal((9, 3), Open(menu));
            World.Key(KeyCode.LeftShift, KeyCode.Delete);
            Assert.Equal((1, 1), Open(menu));
            World.Key(KeyCode.LeftShift, KeyCode.F9);
            Assert.Equal((9, 3), Open(menu));

            World.Click("CologneTab");
            AudioSource audio = menu.GetComponent<AudioSource>();
            int sounds = Host.OneShots(audio).Count;
            World.Click("Scenario12");
            Assert.Equal(sounds + 2, Host.OneShots(audio).Count);
            Assert.Equal("Tourists", World.Text("ScenarioTitle").text);
        }

        private static (int, int) Open(MainMenu menu)
        {
            int Count(ScenariesInfo[] list) => list.Count(s => s.button.interactable && s.button.GetComponent<EventTrigger>().enabled);
            return (Count(menu.scenariesInfoSerp), Count(menu.scenariesInfoKeln));
        }

        /// <summary>
        /// The language fallbacks of the scenario panel: each caption names the scenario it opens,
        /// and a language with no Cologne texts shows them in English.
        /// </summary>
        [Theory]
        [InlineData("de", "Um den Park")]
        [InlineData("br", "Around the Park")]
        [InlineData("ko", "공원 주변")]
        public void EachScenarioCaptionNamesItsScenarioInTheLanguageOrInEnglish(string language, string cologne)
        {
            World.Menu(language);
            World.Click("Btn_NewGame");
            World.Key(KeyCode.LeftShift, KeyCode.F9);
            for (int i = 1; i <= 9; i++)
            {
                World.Click("Scenario" + i);
                Assert.Equal(World.Text("Scenario" + i).text.Trim(), World.Text("ScenarioTitle").text);
            }
            World.Click("CologneTab");
            Assert.Equal(cologne, World.Text("ScenarioTitle").text);
        }

        /// <summary>START of a scenario or SELECT of a city stores the gearbox and the route and loads the scene.</summary>
        [Theory]
        [InlineData("Route1Keln", 1, 10, "Btn_NewGame", "CologneTab", "ManualToggle", "Btn_Start")]
        [InlineData("FreeModeRoutes", 0, -1, "Btn_Campain", "SelectSerpukhov")]
        public void StartStoresTheGearboxAndRouteAndLoadsTheScene(string scene, int manual, int route, params string[] clicks)
        {
            World.Menu();
            if (!Host.RegisteredScenes.Contains(scene))
                Host.RegisterScene(scene, () => { });
            foreach (string click in clicks)
                Assert.True(Host.Click(Host.FindActive(click)));

            Assert.Equal(manual, FileBasedPrefs.GetInt("Ruchnaya", -1));
            Assert.Equal(route, FileBasedPrefs.GetInt("Route", -1));
            Assert.True(World.LoadsBehindTheLoadScreen(scene, 20f));
        }

        /// <summary>The career delete button works only while a save exists, and resets it.</summary>
        [Fact]
        public void TheCareerDeleteButtonResetsTheSave()
        {
            World.Menu();
            World.Click("Btn_Campain");
            Button delete = MainMenu.Instance.Btn_DeleteCampain;
            Assert.False(delete.enabled);
            World.Click("Btn_BackCareer");

            PlayerData.GetCurrentData().AddMoney(500);
            World.Click("Btn_Campain");
            Assert.True(delete.enabled);
            World.Click("Btn_DeleteCampain");
            Assert.Equal(10000, PlayerData.GetCurrentData().money);
            Assert.Contains("\"money\":10000", FileBasedPrefs.GetString("FreeModeSave", ""));
            Assert.False(delete.enabled);
        }

        /// <summary>PrintScreen and PrintScreenFast write the double and the native size, numbered on from PlayerPrefs.</summary>
        [Fact]
        public void TheScreenshotKeysWriteNumberedFiles()
        {
            World.Menu();
            string folder = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(Host.DataRoot);
            Directory.SetCurrentDirectory(Host.DataRoot);
            try
            {
                PlayerPrefs.SetInt("screenshot_index", 6);
                World.Key(KeyCode.Print);
                World.Key(KeyCode.F12);
                Assert.True(File.Exists("Screenshots/Screenshot_07_3840X2160.jpeg"));
                Assert.True(File.Exists("Screenshots/Screenshot_08_1920X1080.jpeg"));
                Assert.Equal(8, PlayerPrefs.GetInt("screenshot_index"));
            }
            finally
            {
                Directory.SetCurrentDirectory(folder);
            }
        }

        /// <summary>The skin panel lists the skins of the scenario's bus and stores the chosen one.</summary>
        [Fact]
        public void TheSkinPanelStoresTheChosenSkin()
        {
            World.Menu();
            Directory.CreateDirectory(Path.Combine(Application.streamingAssetsPath, "Buses", "LAZ695_Red"));
            World.Click("Btn_NewGame");
            Transform skins = Host.FindActive("SkinsContent").transform;
            Assert.Equal(new[] { "Standard", "Red" }, skins.GetComponentsInChildren<Text>().Select(t => t.text));

            Assert.True(Host.Click(skins.GetChild(1).gameObject));
            Assert.Equal("LAZ695_Red", PlayerPrefs.GetString("BusSkin0"));
            Assert.True(skins.GetChild(0).GetComponent<Button>().interactable);
        }

        /// <summary>With the secret flag set (by this test only) SCENARIOS, CAREER and START are locked and the notice shows.</summary>
        [Fact]
        public void TheSecretFlagLocksTheMenuAndShowsTheNotice()
        {
            World.Start();
            PlayerPrefs.SetInt("unity.player_sqrtv_param", 1);
            World.Click("EnglishBtn");
            Host.Run(16f);

            MainMenu menu = MainMenu.Instance;
            Assert.False(menu.Btn_NewGame.interactable || menu.Btn_Campain.interactable);
            Assert.True(menu.SecretText.enabled);
            Assert.Equal("This copy of the game is not licensed.", menu.SecretText.text);
            Host.Click("Btn_NewGame");
            Assert.False(Host.Click("Btn_Start"));
        }
    }
}
