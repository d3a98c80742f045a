/*
 * Drives the options menu through the World and Host helpers and checks the effects on Unity
 * settings, UI texts, FileBasedPrefs and InputController bindings. Each test starts with Options,
 * which opens the menu on a tab, optionally in a given language and as a new start. Slide and
 * Rebind then act on whatever tab is open. The tests use OptionText2 as APPLY, CancelButton or
 * Escape to cancel, and Options(restart: true) to check what was saved.
 */
using InputSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class OptionsTests
    {
        /// <summary>The menu with the options open on that tab.</summary>
        private static void Options(string tab = "Btn_TabGeneral", string language = "en", bool restart = false)
        {
            // With restart true the menu comes up as after a new start, so the asserts that follow
            // can only pass from what APPLY saved.
            World.Menu(language, restart);
            World.Click("Btn_Options");
            World.Click(tab);
        }

        private static void Slide(string path, float value)
        {
            // The path becomes the failure message when Host.Slide reports that the slider could
            // not be set; the step then lets the change reach the texts and settings before the
            // caller asserts.
            Assert.True(Host.Slide(Host.FindActive(path), value), path);
            Host.Step();
        }

        /// <summary>Clicks the key button of a row and presses the new key.</summary>
        private static void Rebind(string button, KeyCode key)
        {
            // The click starts a key capture, and the next key pressed becomes the binding; Escape
            // cancels the capture instead, as the alternative-key test checks.
            World.Click(button);
            World.Key(key);
        }

        /// <summary>Each control changes its setting; APPLY saves them and a new start applies them.</summary>
        [Fact]
        public void EachOptionChangesItsSettingAndANewStartAppliesTheSavedOnes()
        {
            Options();
            World.Click("ShowFpsToggle");
            Slide("MouseSensSlider", 0.5f);
            Slide("FieldOfViewSlider", 90f);
            // Mouse sensitivity shows its 0 to 1 slider value as a percentage (0.5 gives "50%"),
            // while field of view shows its raw value (90 gives "90").
            Assert.True(Host.FindActive("FpsCounter") && World.Text("MouseSensText").text == "50%" && World.Text("FieldOfViewText").text == "90");

            World.Click("Btn_TabVideo");
            World.Choose("GameQualityDropdown", 2);
            World.Choose("ResolutionDropdown", 2);
            World.Choose("AntiAliasDropdown", 1);
            World.Choose("TextureQualityDropdown", 1);
            World.Choose("VSyncDropdown", 1);
            World.Click("AnisotropicLeft");
            // Each click flips one toggle; after the restart the test expects five of them off and
            // VignetteToggle on.
            foreach (string toggle in new[] { "FullScreenToggle", "SSRToggle", "MotionBlurToggle", "EyeAdaptationToggle", "VignetteToggle", "AmbientOcclusionToggle" })
                World.Click(toggle);
            Slide("GrassCountSlider", 0.5f);
            // Quality level, texture limit, vSync and anisotropic filtering change at once, before
            // APPLY.
            Assert.Equal((2, 1, 1, AnisotropicFiltering.Enable), (QualitySettings.GetQualityLevel(), QualitySettings.masterTextureLimit, QualitySettings.vSyncCount, QualitySettings.anisotropicFiltering));
            Assert.Equal("50%", World.Text("GrassCountText").text);

            World.Click("Btn_TabAudio");
            Slide("VolumenSlider", 0.2f);
            Assert.Equal(0.2f, AudioListener.volume);
            World.Click("PauseAudioToggle");
            // Turning on PauseAudioToggle mutes the listener to 0 even though the slider still
            // holds 0.2.
            Assert.Equal(0f, AudioListener.volume);

            World.Click("Btn_TabControl");
            World.Choose("DegreesDropdown", 2);
            World.Click("NeutralIsNoActionToggle");
            // Unlike the grass slider (0.5 shows "50%"), the damper shows its raw value, so 50
            // shows "50".
            Slide("DamperSlider", 50f);
            Assert.Equal("50", World.Text("DamperValue").text);
            World.Click("OptionText2");
            Assert.Null(Host.FindActive("Options"));
            // APPLY closes the options panel; the test expects a screen width of 1280 by then.
            Assert.Equal(1280, Screen.width);

            Options(restart: true);
            // The same tuple as before the restart shows that the video settings are read back
            // from the saved values.
            Assert.Equal((2, 1, 1, AnisotropicFiltering.Enable), (QualitySettings.GetQualityLevel(), QualitySettings.masterTextureLimit, QualitySettings.vSyncCount, QualitySettings.anisotropicFiltering));
            Assert.Equal((1280, 0f), (Screen.width, AudioListener.volume));
            Assert.True(Host.FindActive("FpsCounter"));
            Assert.Equal(0.5f, Host.FindActive("MouseSensSlider").GetComponent<Slider>().value);
            Assert.Equal(90f, Host.FindActive("FieldOfViewSlider").GetComponent<Slider>().value);
            World.Click("Btn_TabVideo");
            // AntiAliasDropdown index 1 reads back as "X2".
            Assert.Equal("X2", World.Text("AntiAliasDropdown").text);
            Assert.Equal("50%", World.Text("GrassCountText").text);
            foreach (string toggle in new[] { "FullScreenToggle", "SSRToggle", "MotionBlurToggle", "EyeAdaptationToggle", "AmbientOcclusionToggle" })
                Assert.False(Host.FindActive(toggle).GetComponent<Toggle>().isOn, toggle);
            Assert.True(Host.FindActive("VignetteToggle").GetComponent<Toggle>().isOn);
            World.Click("Btn_TabControl");
            Assert.Equal(("1080", "50"), (World.Text("DegreesDropdown").text, World.Text("DamperValue").text));
            Assert.True(Host.FindActive("NeutralIsNoActionToggle").GetComponent<Toggle>().isOn);
            // DegreesDropdown index 2 shows "1080", and the same number is saved under
            // WheelDegrees.
            Assert.Equal(1080, FileBasedPrefs.GetInt("WheelDegrees", 0));
        }

        /// <summary>
        /// Choosing a language re-translates the menu, the options and the control rows at
        /// once; CANCEL goes back to the saved language; APPLY keeps it and re-translates the
        /// secret notice.
        /// </summary>
        [Fact]
        public void ChangingTheLanguageTranslatesAtOnceAndCancelGoesBack()
        {
            Options();
            // Index 1 of LanguageDropdown is the language that later saves as "ru"; the texts
            // change without APPLY.
            World.Choose("LanguageDropdown", 1);
            World.Click("Btn_TabControl");
            Assert.Equal(("НАСТРОЙКИ", "УПРАВЛЕНИЕ", "ПРИМЕНИТЬ"), (World.Text("Btn_Options").text, World.Text("TabControl").text, World.Text("OptionText2").text));
            Assert.Equal(("Гудок", "Сцепление"), (World.Text("Key_Horn/Name").text, World.Text("Axis_Clutch/Name").text));
            Assert.Equal("Пользовательский", World.Text("PresetDropdown").text);

            // Cancelling leaves the saved language at "en" and puts the English menu text back.
            World.Click("CancelButton");
            Assert.Equal(("en", "OPTIONS"), (FileBasedPrefs.GetString("language", ""), World.Text("Btn_Options").text));

            World.Click("Btn_Options");
            // Reopening the options needs the General tab clicked again, because the last tab
            // shown was Control.
            World.Click("Btn_TabGeneral");
            World.Choose("LanguageDropdown", 1);
            World.Click("OptionText2");
            Assert.Equal(("ru", "СЦЕНАРИИ"), (FileBasedPrefs.GetString("language", ""), World.Text("Btn_NewGame").text));
            // The notice text is only re-translated once APPLY has saved the language.
            Assert.Equal("Эта копия игры не лицензирована.", MainMenu.Instance.SecretText.text);
        }

        /// <summary>The language fallbacks of the control rows: no axis names in br, raw ids for an unknown language.</summary>
        [Theory]
        [InlineData("fr", "Klaxon", "Caméra verticale")]
        [InlineData("br", "Buzina", "CameraMoveUpDown")]
        [InlineData("xx", "Horn", "CameraMoveUpDown")]
        public void ControlRowsShowTheLanguageOrTheActionIds(string language, string horn, string camera)
        {
            Options("Btn_TabControl", language);
            // br translates key names but not axis names, so the axis falls back to its id; an
            // unknown language such as xx shows the ids for keys and axes alike.
            Assert.Equal((horn, camera), (World.Text("Key_Horn/Name").text, World.Text("Axis_CameraMoveUpDown/Name").text));
        }

        /// <summary>
        /// A key rebound and an axis captured and edited in the rows are saved by APPLY, and a
        /// new start shows them and plays with them.
        /// </summary>
        [Fact]
        public void ARebindAndAnAxisEditAreSavedAndUsedAfterARestart()
        {
            Options("Btn_TabControl");
            Rebind("Key_ThrottleKeyboard/Key", KeyCode.T);
            Assert.Equal("T", World.Text("Key_ThrottleKeyboard/Key").text);
            // AutoDetect takes the axis that moves next, so axis 8 is pushed to 1 for one step and
            // then set back to 0.
            World.Click("Axis_Clutch/AutoDetect");
            Host.SetAxis("Joystick Axis 8", 1f);
            Host.Step();
            Host.SetAxis("Joystick Axis 8", 0f);
            Assert.Equal("Joystick Axis 8", World.Text("Axis_Clutch/AxisDropdown").text);
            Slide("Axis_Clutch/DeadZone", 0.3f);
            Slide("Axis_Clutch/Sensitivity", 2f);
            World.Click("Axis_Clutch/Invert");
            // The key, axis, dead zone, sensitivity and invert only survive the restart because
            // APPLY saves them here.
            World.Click("OptionText2");

            Options("Btn_TabControl", restart: true);
            Assert.Equal("T", World.Text("Key_ThrottleKeyboard/Key").text);
            Assert.Equal("Joystick Axis 8", World.Text("Axis_Clutch/AxisDropdown").text);
            Host.PressKey(KeyCode.T);
            Host.SetAxis("Joystick Axis 8", 0.5f);
            Host.Step();
            Assert.True(InputController.GetKeyAction("ThrottleKeyboard").IsDown());
            // At 0.5 the clutch reads -1, the result the sensitivity of 2 and the invert set above
            // lead to.
            Assert.Equal(-1f, InputController.GetAxisActionValue("Clutch"), 3);
            Host.SetAxis("Joystick Axis 8", 0.25f);
            // The value is read without a step; 0.25 lies inside the 0.3 dead zone and reads 0.
            Assert.Equal(0f, InputController.GetAxisActionValue("Clutch"));
        }

        /// <summary>
        /// Rebinding: the alternative key is set apart from the main one, Escape during the capture
        /// changes nothing and leaves the options open, and Set Default Settings restores both.
        /// </summary>
        [Fact]
        public void AMainAndAnAlternativeKeyAreReboundApartAndSetDefaultRestoresThem()
        {
            Options("Btn_TabControl");
            // The KeyAction is held directly, so the asserts see rebinds as soon as the capture
            // ends.
            KeyAction horn = InputController.GetKeyAction("Horn");
            Rebind("Key_Horn/AltKey", KeyCode.G);
            // Binding the alternative key leaves the main key at H.
            Assert.Equal((KeyCode.H, KeyCode.G), (horn.Key, horn.AlternativeKey));
            Rebind("Key_Horn/Key", KeyCode.Escape);
            // Escape during a capture is taken as a cancel, so it neither closes the options nor
            // becomes the binding.
            Assert.NotNull(Host.FindActive("Options"));
            Assert.Equal(KeyCode.H, horn.Key);
            Rebind("Key_Horn/Key", KeyCode.J);
            Assert.Equal(("J", "G"), (World.Text("Key_Horn/Key").text, World.Text("Key_Horn/AltKey").text));
            Host.PressKey(KeyCode.G);
            Host.Step();
            Assert.True(horn.IsDown());
            Host.ReleaseKey(KeyCode.G);
            Host.PressKey(KeyCode.H);
            Host.Step();
            // After the main key moved to J, H no longer triggers the horn.
            Assert.False(horn.IsActive());

            Slide("DamperSlider", 50f);
            World.Click("SetDefaultText");
            // The action is looked up again so the asserts read what the input controller holds
            // after the reset.
            horn = InputController.GetKeyAction("Horn");
            Assert.Equal((KeyCode.H, KeyCode.None), (horn.Key, horn.AlternativeKey));
            // Set Default Settings also resets the damper from 50 back to "20".
            Assert.Equal(("H", "20"), (World.Text("Key_Horn/Key").text, World.Text("DamperValue").text));
        }

        /// <summary>APPLY keeps the changes of the options; Escape, as CANCEL does, restores the saved ones, bindings too.</summary>
        [Theory]
        [InlineData("OptionText2", 0.2f, "ru", KeyCode.G)]
        [InlineData(null, 0.5f, "en", KeyCode.H)]
        public void ApplyKeepsTheChangesAndCancelOrEscapeRestoresTheSavedOnes(string button, float volume, string language, KeyCode horn)
        {
            Options("Btn_TabAudio");
            Slide("VolumenSlider", 0.2f);
            World.Click("Btn_TabGeneral");
            World.Choose("LanguageDropdown", 1);
            World.Click("Btn_TabControl");
            Rebind("Key_Horn/Key", KeyCode.G);
            // A null button means the Escape key is used; APPLY should keep 0.2, "ru" and G, while
            // Escape should restore 0.5, "en" and H.
            if (button != null)
                World.Click(button);
            else
                World.Key(KeyCode.Escape);

            // The panel closes on APPLY and on Escape alike.
            Assert.Null(Host.FindActive("Options"));
            Assert.Equal((volume, language), (AudioListener.volume, FileBasedPrefs.GetString("language", "")));
            Assert.Equal(horn, InputController.GetKeyAction("Horn").Key);
        }

        /// <summary>
        /// The preset choice by the saved keys: the custom preset comes back from FileBasedPrefs,
        /// the standard one from PlayerPrefs, each when chosen and the last applied at a new start.
        /// </summary>
        [Fact]
        public void EachPresetBringsBackItsOwnSavedBindings()
        {
            Options("Btn_TabControl");
            Rebind("Key_Horn/Key", KeyCode.G);
            // This APPLY saves G under the custom preset at index 0, before the test switches to
            // the standard preset.
            World.Click("OptionText2");
            World.Click("Btn_Options");
            World.Choose("PresetDropdown", 1);
            // Choosing Standard (index 1) at once brings back its own binding, H, not G.
            Assert.Equal(KeyCode.H, InputController.GetKeyAction("Horn").Key);
            Rebind("Key_Horn/Key", KeyCode.J);
            World.Click("OptionText2");

            Options("Btn_TabControl", restart: true);
            // After the restart the last applied preset, Standard with J, is the one in use.
            Assert.Equal(("Standard", KeyCode.J), (World.Text("PresetDropdown").text, InputController.GetKeyAction("Horn").Key));
            World.Choose("PresetDropdown", 0);
            // Each preset keeps its own binding: switching between them shows G and J in turn.
            Assert.Equal("G", World.Text("Key_Horn/Key").text);
            World.Choose("PresetDropdown", 1);
            Assert.Equal("J", World.Text("Key_Horn/Key").text);
        }
    }
}
