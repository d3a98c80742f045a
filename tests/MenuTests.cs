using UnityEngine;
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
            Assert.Equal(scenarios, Label("Btn_NewGame"));
            Assert.Equal(options, Label("Btn_Options"));
            Assert.Equal(exit, Label("Btn_Exit"));
            Assert.Equal(career, Label("Btn_Campain"));
            Assert.Null(Host.FindActive("Options"));
            Assert.Empty(Host.Errors);
        }

        private static string Label(string button)
        {
            return Host.FindActive(button).GetComponentInChildren<Text>().text;
        }
    }
}
