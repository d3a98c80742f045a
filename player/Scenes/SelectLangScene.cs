/*
 * Builds the language-selection scene out of code objects. Build first adds an EventSystem, a
 * SavesRecover object and the load screen. It then adds a canvas with an English and a Russian
 * button, each clicking into one SelectLang component that also holds the hover and click clips,
 * plus a notice label per language. LoadScreenCanvas makes a canvas with a LoadScreen component,
 * fills its images, tip text, audio and sprites, and returns that component.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>Scene 0, "select_lang": the language choice, the load screen and the settings migration.</summary>
    public static class SelectLangScene
    {
        public static void Build()
        {
            // Unity UI buttons receive no pointer events unless the scene has an EventSystem.
            Go("EventSystem").AddComponent<EventSystem>();
            Go("SavesRecover").AddComponent<SavesRecover>();
            LoadScreenCanvas();

            Canvas canvas = Canvas("Canvas");
            GameObject chooser = Go("SelectLang");
            chooser.AddComponent<AudioSource>();
            SelectLang select = chooser.AddComponent<SelectLang>();
            select.SelectLangOn = true;
            select.HoverAudio = Host.Clip("hover", 0.2f);
            select.ClickAudio = Host.Clip("click", 0.2f);
            // The button's click calls SelectLang.English; only the button's GameObject is stored
            // in the field.
            select.EnglishBtn = Button("EnglishBtn", canvas.transform, "English", select.English).gameObject;
            select.RussianBtn = Button("RussianBtn", canvas.transform, "Русский", select.Russian).gameObject;
            // Passes SelectLang's pointer handlers for each button, so both buttons report hover
            // and press to the same SelectLang.
            MenuScene.Sounds(select.EnglishBtn, select.OnPointerEnter, select.OnPointerDown);
            MenuScene.Sounds(select.RussianBtn, select.OnPointerEnter, select.OnPointerDown);
            select.EnglishAttention = Label("EnglishAttention", canvas.transform, "Only English will be supported in the game.").gameObject;
            select.RussianAttention = Label("RussianAttention", canvas.transform, "В игре будет поддерживаться только русский язык.").gameObject;
        }

        /// <summary>The load screen canvas that every menu scene holds.</summary>
        public static LoadScreen LoadScreenCanvas()
        {
            Canvas canvas = Canvas("LoadScreen");
            LoadScreen screen = canvas.gameObject.AddComponent<LoadScreen>();
            screen.BlackImage = Image("BlackImage", canvas.transform);
            screen.FonImage = Image("FonImage", canvas.transform);
            screen.CharImage = Image("CharImage", canvas.transform);
            screen.LoadingBorder = Image("LoadingBorder", canvas.transform);
            screen.LoadingBorder.rectTransform.sizeDelta = new Vector2(400f, 10f);
            // Parented to LoadingBorder, so the line lies within the 400 by 10 border sized just
            // above.
            screen.LoadingLine = Image("LoadingLine", screen.LoadingBorder.transform);
            screen.Krug = Image("Krug", canvas.transform);
            screen.Krug.gameObject.AddComponent<Animator>();
            screen.Logo = Image("Logo", canvas.transform);
            screen.TipPanel = UI("TipPanel", canvas.transform);
            screen.TipText = Label("TipText", screen.TipPanel.transform, "");
            screen.LoadingAudio = canvas.gameObject.AddComponent<AudioSource>();
            screen.LoadingAudio.clip = Host.Clip("loading", 30f);
            // Three background sprites in a fixed order, at indexes 0 to 2.
            screen.loadscreens = new[] { Host.Sprite("loadscreen0"), Host.Sprite("loadscreen1"), Host.Sprite("loadscreen2") };
            return screen;
        }
    }
}
