/*
 * Builds the main-menu scene in code. Build creates the event system, the load screen and the
 * MainMenu canvas, then fills MainMenu's fields with the panels made by BuildScenarios,
 * BuildCareer, BuildCredits and OptionsWindow. Every translatable caption goes into a fixed slot
 * of one shared Text array, which becomes MainMenu.TextTotranslate, so the helpers all write into
 * the array Build created. Most panels, among them the scenarios, career and credits, are switched
 * off once filled. Find looks labels up by name after the options window has renamed them, so
 * names given in different methods must agree.
 */
using System;
using FreeMode.Localization;
using FreeMode.UI;
using InputSystem;
using InputSystem.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// Scene 1, "menu": the main menu (MainMenu) with its panels, the scenario lists of Serpukhov
    /// and Cologne, the skins panel, the career panel, the credits, the options window and the
    /// load screen.
    /// </summary>
    public static class MenuScene
    {
        /// <summary>Credits captions of MainMenu; each has a partner field NAME + "Names".</summary>
        private static readonly string[] Credits =
        {
            "manager", "programmer", "modeling", "lvlDesiner", "music", "english", "german", "french", "brazilian",
            "spanish", "italian", "korean", "czech", "turkish", "chinese", "romanian", "polish"
        };

        /// <summary>
        /// Order matters here: the load screen must exist before menu.loadScreen refers to it, and
        /// the panels must exist before the Btn_Campain listener and the options wiring use them.
        /// VRScene.Menu runs last, with both canvases finished.
        /// </summary>
        public static void Build()
        {
            // A single EventSystem, created first, lets the buttons, EventTriggers and dropdowns
            // below receive pointer input.
            Go("EventSystem").AddComponent<EventSystem>();
            LoadScreen screen = SelectLangScene.LoadScreenCanvas();

            Canvas canvas = Canvas("MainMenu");
            Transform root = canvas.transform;
            canvas.gameObject.AddComponent<AudioSource>();
            MainMenu menu = canvas.gameObject.AddComponent<MainMenu>();
            menu.HoverAudio = Host.Clip("hover", 0.2f);
            menu.ClickAudio = Host.Clip("click", 0.2f);
            menu.fotoAudio = Host.Clip("foto", 0.5f);
            menu.Image1 = Host.Sprite("tutorial");
            menu.colorDisableBut = new Color(0.5f, 0.5f, 0.5f, 1f);
            menu.loadScreen = screen.gameObject;
            // Fifty-three slots, 0 to 52. Between them Build, BuildScenarios, BuildCareer and
            // BuildCredits assign every slot exactly once. A new caption needs a larger size and a
            // new index, and reusing an index silently replaces the earlier caption.
            Text[] texts = new Text[53];
            menu.TextTotranslate = texts;

            // Left column: logo, VR hint and the main buttons. It stays up while the right side
            // switches between MainButtons, the scenarios, the credits and the options.
            menu.leftPanel = UI("leftPanel", root);
            Transform left = menu.leftPanel.transform;
            menu.logoObject = Image("logoObject", left).gameObject;
            menu.VRText = Label("VRText", left, "");
            menu.Btn_NewGame = Button("Btn_NewGame", left, "SCENARIOS", menu.NewGame);
            // Created with no click handler because that handler needs CampainPanel, which exists
            // only after BuildCareer; its listeners are added further down.
            menu.Btn_Campain = Button("Btn_Campain", left, "CAREER", null);
            texts[16] = menu.Btn_Campain.GetComponentInChildren<Text>();
            menu.Btn_Options = Button("Btn_Options", left, "OPTIONS", menu.Options);
            menu.Btn_Autors = Button("Btn_Autors", left, "AUTHORS", menu.Autors);
            menu.Btn_Exit = Button("Btn_Exit", left, "EXIT", menu.Exit);
            // Passing true includes inactive children, so every button in the left column gets the
            // hover and click sounds.
            foreach (Button button in left.GetComponentsInChildren<Button>(true))
                Sounds(button.gameObject, menu);

            // The three secret objects are created hidden; SecretAdmin is given only the text
            // label and the two-language phrase.
            menu.SecretText = Label("SecretText", root, "");
            menu.SecretText.enabled = false;
            menu.SecretImage = Image("SecretImage", root);
            menu.SecretImage.enabled = false;
            menu.SecretImage2 = Image("SecretImage2", root);
            menu.SecretImage2.enabled = false;
            SecretAdmin secret = Go("SecretAdmin").AddComponent<SecretAdmin>();
            secret.secretTexts = new[] { menu.SecretText };
            secret.secretPhrase = new LocalizedPhrase
            {
                english = "This copy of the game is not licensed.",
                russian = "Эта копия игры не лицензирована."
            };

            // Right side of the start page.
            menu.startMenu = UI("startMenu", root);
            // MainButtons lives inside startMenu, so hiding MainButtons for the career or the
            // options leaves startMenu itself active.
            menu.MainButtons = UI("MainButtons", menu.startMenu.transform);
            Button("VK", menu.MainButtons.transform, "VK", menu.VK);
            Button("Twitter", menu.MainButtons.transform, "Twitter", menu.Twitter);
            Button("Facebook", menu.MainButtons.transform, "Facebook", menu.Facebook);
            Button("Telegram", menu.MainButtons.transform, "Telegram", menu.Telegram);

            // An older page of the menu, shown again by Escape from the career panel.
            menu.playMenu = UI("playMenu", root);
            // Only the captions are kept, in slots 31 and 32; neither button gets a click handler
            // here.
            texts[31] = Button("Btn_Play", menu.playMenu.transform, "PLAY", null).GetComponentInChildren<Text>();
            texts[32] = Button("Btn_PlayBack", menu.playMenu.transform, "BACK", null).GetComponentInChildren<Text>();
            menu.playMenu.SetActive(false);

            BuildScenarios(menu, root, texts);
            BuildCareer(menu, root, texts);
            BuildCredits(menu, root, texts);

            // Listeners run in the order they were added. This one first shows the career panel
            // and hides MainButtons and the left column, and then MainMenu.Campain runs with the
            // panel already active.
            menu.Btn_Campain.onClick.AddListener(() =>
            {
                menu.CampainPanel.SetActive(true);
                menu.MainButtons.SetActive(false);
                menu.leftPanel.SetActive(false);
            });
            menu.Btn_Campain.onClick.AddListener(menu.Campain);

            // Options: MainMenu (root) / Options (OptionsGO) / OptionsPanel (bl_AllOptions), so the
            // options' grandparent holds MainMenu.
            GameObject optionsGO = UI("Options", root);
            // OptionsGO stays active after building; in this code only the cancel action below
            // hides it.
            menu.OptionsGO = optionsGO;
            // The cancel action calls NoSave on the window's bl_AllOptions, hides the whole
            // Options object and shows MainButtons again.
            bl_AllOptions options = OptionsWindow(optionsGO.transform, menu.MainButtons, () =>
            {
                optionsGO.GetComponentInChildren<bl_AllOptions>().NoSave();
                optionsGO.SetActive(false);
                menu.MainButtons.SetActive(true);
            });
            options.Btn_NewGame = menu.Btn_NewGame;
            Transform panel = options.transform;
            string[] optionTexts = { "TabGeneral", "TabVideo", "TabAudio", "TabControl", "CancelButton", "HelpText", "DrivingTitle", "FunctionsTitle", "GeneralTitle", "CameraTitle", "SensitivityTitle", "PresetTitle" };
            // These names must match objects made by OptionsWindow and BuildControl. The tab and
            // cancel captions are renamed there, and the titles and HelpText are labels named
            // there; a missing name makes Find throw. For example, i = 4 puts the CancelButton
            // caption into slot 41.
            for (int i = 0; i < optionTexts.Length; i++)
                texts[37 + i] = Find<Text>(panel, optionTexts[i]);
            // SteeringWheelTitle is not in the loop's list, so it is fetched on its own into slot
            // 51.
            texts[51] = Find<Text>(panel, "SteeringWheelTitle");
            // The PresetDropdown component was added by BuildControl; Find reaches it although the
            // Control panel is inactive by now.
            menu.presetDropDown = Find<PresetDropdown>(panel, "PresetDropdown");
            VRScene.Menu(canvas, screen.GetComponent<Canvas>());
        }

        /// <summary>The scenario panel: route tabs, the Serpukhov and Cologne lists, the chosen scenario and the skins.</summary>
        private static void BuildScenarios(MainMenu menu, Transform root, Text[] texts)
        {
            menu.scenariesPanel = UI("scenariesPanel", root);
            Transform panel = menu.scenariesPanel.transform;
            texts[35] = Label("Cities", panel, "Cities");
            texts[36] = Label("Routes", panel, "Routes");
            texts[49] = Label("ScenariosInfo", panel, "");
            // Tab captions use slots 0, 1 and 27. The numbers passed to SelectRoute match Route0,
            // Route1 and Route2 below.
            texts[0] = Button("TutorialTab", panel, "TUTORIAL", () => menu.SelectRoute(0)).GetComponentInChildren<Text>();
            texts[1] = Button("SerpukhovTab", panel, "Serpukhov", () => menu.SelectRoute(1)).GetComponentInChildren<Text>();
            texts[27] = Button("CologneTab", panel, "Cologne", () => menu.SelectRoute(2)).GetComponentInChildren<Text>();

            menu.Route0 = UI("Route0", panel);
            // The tutorial has a single scenario, number 0. It is built directly rather than with
            // Scenario, so it has no ScenariesInfo entry.
            Sounds(Button("Scenario0", menu.Route0.transform, "", () => menu.SelectScenario(0)).gameObject, menu);
            texts[33] = Label("TutorialInfo", menu.Route0.transform, "");
            menu.Route0.SetActive(false);

            // Serpukhov: scenarios 1-9; their captions are TextTotranslate 3-10 and 15.
            menu.Route1 = UI("Route1", panel);
            // These are parallel arrays: entry i is scenario i + 1, its caption slot and its bus
            // index. For example, i = 8 gives scenario 9, which writes its caption into slot 15
            // and uses bus 3.
            int[] serpukhovTexts = { 3, 4, 5, 6, 7, 8, 9, 10, 15 };
            int[] serpukhovBuses = { 0, 1, 2, 1, 2, 3, 2, 3, 3 };
            menu.scenariesInfoSerp = new ScenariesInfo[serpukhovTexts.Length];
            for (int i = 0; i < serpukhovTexts.Length; i++)
            {
                menu.scenariesInfoSerp[i] = Scenario(menu, menu.Route1.transform, i + 1, serpukhovBuses[i]);
                texts[serpukhovTexts[i]] = menu.scenariesInfoSerp[i].text;
            }
            menu.Route1.SetActive(false);

            // Cologne: scenarios 10-12; captions TextTotranslate 28-30.
            menu.Route2 = UI("Route2", panel);
            // Scenario numbers continue after Serpukhov. i = 0 gives scenario 10 with bus 4 and
            // caption slot 28, and i = 2 gives scenario 12 with bus 6 and slot 30.
            int[] cologneBuses = { 4, 5, 6 };
            menu.scenariesInfoKeln = new ScenariesInfo[3];
            for (int i = 0; i < 3; i++)
            {
                menu.scenariesInfoKeln[i] = Scenario(menu, menu.Route2.transform, i + 10, cologneBuses[i]);
                texts[28 + i] = menu.scenariesInfoKeln[i].text;
            }
            menu.Route2.SetActive(false);

            menu.ScenarioPicture = Image("ScenarioPicture", panel);
            menu.ScenarioTitle = Label("ScenarioTitle", panel, "");
            menu.ScenarioDescription = Label("ScenarioDescription", panel, "");
            // The gearbox is automatic until a "Manual transmission" toggle is ticked.
            menu.ToggleIsAutomatic = true;
            // The toggle starts off, to agree with ToggleIsAutomatic. Because isOn is set before
            // the listener is attached, Toogle runs only on a user change, never while building.
            texts[14] = Toggle("ManualToggle", panel, "Manual transmission", false, _ => menu.Toogle()).GetComponentInChildren<Text>();
            Button("Btn_Skins", panel, "SKINS", menu.ShowPanelScins);
            menu.Btn_Start = TextButton("Btn_Start", panel, "START", menu.StartScenario);
            menu.Btn_Back = TextButton("Btn_Back", panel, "BACK", menu.Back);

            // Skins of the chosen scenario's bus, shown with the scenario (Btn_Skins toggles them).
            // It is active so that the skin buttons cloned by SelectScenario find their Text.
            menu.scinsPanel = UI("scinsPanel", panel);
            // SkinPanelManager receives the name label, the icon, the content parent and the
            // template through Set, one member at a time.
            SkinPanelManager skins = menu.scinsPanel.AddComponent<SkinPanelManager>();
            Set(skins, "busNameText", Label("BusName", menu.scinsPanel.transform, ""));
            Set(skins, "busIcon", Image("BusIcon", menu.scinsPanel.transform));
            GameObject content = UI("SkinsContent", menu.scinsPanel.transform);
            Set(skins, "skinsContent", content.transform);
            // The template gets an Image and is then hidden, so it never shows itself and only
            // serves as the pattern for skin buttons.
            Button template = Button("SkinButton", menu.scinsPanel.transform, "", null);
            template.gameObject.AddComponent<Image>();
            template.gameObject.SetActive(false);
            Set(skins, "skinButtonTemplate", template.gameObject);
            menu.skinPanelManager = skins;

            // Only the parent is hidden, so scinsPanel keeps its own active flag and is visible
            // whenever the scenario panel is.
            menu.scenariesPanel.SetActive(false);
        }

        /// <summary>One scenario button with its caption, picture and bus, and the hover/click sounds.</summary>
        private static ScenariesInfo Scenario(MainMenu menu, Transform parent, int number, int busIndex)
        {
            // number is a parameter, so each lambda keeps its own value. The object name and the
            // sprite key use the same number: 4 gives Scenario4 and scenario4.
            Button button = Button("Scenario" + number, parent, "", () => menu.SelectScenario(number));
            Sounds(button.gameObject, menu);
            return new ScenariesInfo
            {
                button = button,
                text = button.GetComponentInChildren<Text>(),
                image = Host.Sprite("scenario" + number),
                busIndex = busIndex
            };
        }

        /// <summary>The career panel: the two cities with their previews and the delete-progress button.</summary>
        private static void BuildCareer(MainMenu menu, Transform root, Text[] texts)
        {
            menu.CampainPanel = UI("CampainPanel", root);
            Transform panel = menu.CampainPanel.transform;
            texts[17] = Label("SelectCity", panel, "");
            texts[18] = Label("CareerInfo", panel, "");

            // City returns the preview object and hands back its Black overlay through out, which
            // goes straight into the menu field.
            menu.cityImage1 = City("cityImage1", panel, menu, 1, out menu.cityImage1Black);
            texts[19] = Label("SerpukhovName", menu.cityImage1.transform, "");
            texts[20] = Label("SerpukhovInfo", menu.cityImage1.transform, "");
            texts[23] = Label("SerpukhovRoutes", menu.cityImage1.transform, "");
            // City 1 is Serpukhov and 2 is Cologne, the same numbers the hover trigger passes to
            // SelectCity.
            texts[34] = Button("SelectSerpukhov", menu.cityImage1.transform, "SELECT", () => menu.StartCampain(1)).GetComponentInChildren<Text>();

            menu.cityImage2 = City("cityImage2", panel, menu, 2, out menu.cityImage2Black);
            texts[25] = Label("CologneName", menu.cityImage2.transform, "");
            texts[52] = Label("CologneInfo", menu.cityImage2.transform, "");
            texts[24] = Label("CologneRoutes", menu.cityImage2.transform, "");
            texts[50] = Button("SelectCologne", menu.cityImage2.transform, "SELECT", () => menu.StartCampain(2)).GetComponentInChildren<Text>();

            // Bound to the same Toogle handler as the scenario panel's toggle, so both toggles
            // change the same setting.
            texts[22] = Toggle("ManualToggleCareer", panel, "Manual transmission", false, _ => menu.Toogle()).GetComponentInChildren<Text>();
            menu.Btn_DeleteCampain = Button("Btn_DeleteCampain", panel, "", menu.DeleteFreeDriveModeSaves);
            Sounds(menu.Btn_DeleteCampain.gameObject, menu);
            texts[26] = menu.Btn_DeleteCampain.GetComponentInChildren<Text>();
            // Back runs first. Then the left column, which was hidden when the career panel
            // opened, is shown again.
            Button back = Button("Btn_BackCareer", panel, "BACK", menu.Back);
            back.onClick.AddListener(() => menu.leftPanel.SetActive(true));
            texts[21] = back.GetComponentInChildren<Text>();
            menu.turnedOnCampain = UI("turnedOnCampain", panel);
            texts[2] = Label("CareerStart", menu.turnedOnCampain.transform, "");
            menu.turnedOnCampain.SetActive(false);
            menu.CampainPanel.SetActive(false);
        }

        /// <summary>A city preview: an Image with a "Black" overlay; hovering it grows it (MainMenu.Update).</summary>
        private static GameObject City(string name, Transform parent, MainMenu menu, int number, out GameObject black)
        {
            Image city = Image(name, parent);
            black = Image("Black", city.transform).gameObject;
            // The EventTrigger catches pointer enter and exit on the preview image itself, not on
            // a Button.
            EventTrigger trigger = city.gameObject.AddComponent<EventTrigger>();
            On(trigger, EventTriggerType.PointerEnter, () => menu.SelectCity(number));
            On(trigger, EventTriggerType.PointerExit, menu.UnSelectCity);
            return city.gameObject;
        }

        /// <summary>The credits: captions and names for each role and translation.</summary>
        private static void BuildCredits(MainMenu menu, Transform root, Text[] texts)
        {
            menu.autorsPanel = UI("autorsPanel", root);
            Transform panel = menu.autorsPanel.transform;
            texts[11] = Label("CreatorsTitle", panel, "");
            // 12 and 13 get only a smaller font size (Korean), no text.
            texts[12] = Label("Text12", panel, "");
            texts[13] = Label("Text13", panel, "");
            // Each role gets two labels, for example music and musicNames. Both are passed to Set
            // with the label name as member name, so every string in Credits must name a MainMenu
            // member.
            foreach (string role in Credits)
            {
                Set(menu, role, Label(role, panel, ""));
                Set(menu, role + "Names", Label(role + "Names", panel, ""));
            }
            menu.Btn_Back2 = TextButton("Btn_Back2", panel, "BACK", menu.Back);
            menu.autorsPanel.SetActive(false);
        }

        /// <summary>
        /// The options window under parent (the menu's or the pause menu's OptionsGO): an
        /// "OptionsPanel" with bl_AllOptions and EnglishOptions, tabs, and the panels General,
        /// Video, Audio and Control (inactive; bl_AllOptions.Awake wakes it). Control holds the
        /// Settings, the ControlButtonManager, the preset dropdown and one row per key and axis
        /// of InputStorage. onCancel is the Cancel button's scene wiring.
        /// </summary>
        public static bl_AllOptions OptionsWindow(Transform parent, GameObject menuButtons, UnityAction onCancel)
        {
            GameObject window = UI("OptionsPanel", parent);
            bl_AllOptions options = window.AddComponent<bl_AllOptions>();
            EnglishOptions english = window.AddComponent<EnglishOptions>();
            english.blAllOptions = options;
            options.ApplyOnStart = true;
            options.MenuButtons = menuButtons;
            Transform w = window.transform;
            // Labels OptionText1 to OptionText29 go to EnglishOptions, except 2, 3 and 17, which
            // makes 26 labels. Number 2 is filled by the Apply button below, and 3 and 17 are not
            // created.
            for (int i = 1; i <= 29; i++)
                if (i != 2 && i != 3 && i != 17)
                    Set(english, "OptionText" + i, Label("OptionText" + i, w, ""));

            GameObject[] panels = { UI("General", w), UI("Video", w), UI("Audio", w), UI("Control", w) };
            string[] tabs = { "TabGeneral", "TabVideo", "TabAudio", "TabControl" };
            for (int i = 0; i < panels.Length; i++)
            {
                // A copy of i for each pass; otherwise the lambdas would capture the one shared
                // loop variable, and every tab would see 4 after the loop.
                int id = i;
                // The caption is the panel name in capitals, for example GENERAL. Its Text object
                // is renamed to the tab name so that Build can find it. A click tells
                // bl_AllOptions the index and shows only the panel with that index.
                Button("Btn_" + tabs[i], w, panels[i].name.ToUpper(), () =>
                {
                    options.ChangeWindow(id);
                    for (int p = 0; p < panels.Length; p++)
                        panels[p].SetActive(p == id);
                }).GetComponentInChildren<Text>().gameObject.name = tabs[i];
            }
            Set(options, "Panels", panels);
            // Apply's caption is renamed OptionText2 and given to EnglishOptions, filling the gap
            // the loop left.
            Text apply = Button("Btn_Apply", w, "APPLY", options.SaveOptions).GetComponentInChildren<Text>();
            apply.gameObject.name = "OptionText2";
            english.OptionText2 = apply;
            Button("Btn_Cancel", w, "CANCEL", onCancel).GetComponentInChildren<Text>().gameObject.name = "CancelButton";

            // The FPS label hangs from the parent's parent, not from the window. In the main menu
            // that is the MainMenu canvas, so hiding Options does not hide it; it starts inactive.
            options.FpsCounter = Label("FpsCounter", parent.parent, "FPS").gameObject;
            options.FpsCounter.SetActive(false);

            Transform general = panels[0].transform;
            options.languageDropdown = Dropdown("LanguageDropdown", general, _ => options.ChangeLanguage());
            options.languageText = Label("LanguageText", general, "");
            options.showFpsToggle = Toggle("ShowFpsToggle", general, "", false, null);
            options.ShowFPSText = Label("ShowFPSText", general, "");
            // Mouse sensitivity ranges from 0.01 to 1 and field of view from 40 to 100; each
            // slider reports to the matching bl_AllOptions method.
            Set(options, "MouseSensSlider", Slider("MouseSensSlider", general, 0.01f, 1f, options.MouseSens));
            Set(options, "MouseSensText", Label("MouseSensText", general, ""));
            options.FieldOfViewSlider = Slider("FieldOfViewSlider", general, 40f, 100f, options.FOW);
            options.FieldOfViewText = Label("FieldOfViewText", general, "");

            Transform video = panels[1].transform;
            options.gameQualityDropdown = Dropdown("GameQualityDropdown", video, _ => options.ChangeGameQuality());
            options.resolutionDropdown = Dropdown("ResolutionDropdown", video, _ => options.ChangeResolution());
            options.antiAliasDropdown = Dropdown("AntiAliasDropdown", video, _ => options.ChangeAntialiasing());
            options.texturQualityDropdown = Dropdown("TextureQualityDropdown", video, _ => options.ChangeTextureQuality());
            options.vsyncDropdown = Dropdown("VSyncDropdown", video, _ => options.ChangeVsunc());
            // The anisotropic setting is stepped with two arrow buttons, false for left and true
            // for right, instead of a dropdown.
            Button("AnisotropicLeft", video, "<", () => options.AntiStropic(false));
            options.AnisotropicText = Label("AnisotropicText", video, "");
            Button("AnisotropicRight", video, ">", () => options.AntiStropic(true));
            options.fullScreenToggle = Toggle("FullScreenToggle", video, "", true, null);
            options.GrassCountSlider = Slider("GrassCountSlider", video, 0f, 1f, options.GrassCount);
            options.GrassCountText = Label("GrassCountText", video, "");
            options.ssrToggle = Toggle("SSRToggle", video, "", true, null);
            options.moutionBlurToggle = Toggle("MotionBlurToggle", video, "", true, null);
            options.eyeToggle = Toggle("EyeAdaptationToggle", video, "", true, null);
            options.vignetteToggle = Toggle("VignetteToggle", video, "", false, null);
            options.aoToggle = Toggle("AmbientOcclusionToggle", video, "", true, null);

            Transform audio = panels[2].transform;
            Set(options, "VolumenSlider", Slider("VolumenSlider", audio, 0f, 1f, options.Volumen));
            Set(options, "VolumenText", Label("VolumenText", audio, ""));
            options.pauseAudioToggle = Toggle("PauseAudioToggle", audio, "", true, null);

            // Control is filled while still active. It is then switched off together with Video
            // and Audio, so General is the only panel showing at first.
            BuildControl(panels[3], options, english);
            panels[1].SetActive(false);
            panels[2].SetActive(false);
            panels[3].SetActive(false);
            return options;
        }

        /// <summary>The "Control" panel: key and axis rows, preset, wheel settings and help text.</summary>
        private static void BuildControl(GameObject panel, bl_AllOptions options, EnglishOptions english)
        {
            Transform p = panel.transform;
            // Settings and ControlButtonManager share the Control panel. The manager is then given
            // the preset dropdown, the help text, the wheel controls and one entry per input
            // action.
            panel.AddComponent<Settings>();
            ControlButtonManager manager = panel.AddComponent<ControlButtonManager>();
            string[] titles = { "DrivingTitle", "FunctionsTitle", "GeneralTitle", "CameraTitle", "SensitivityTitle", "PresetTitle", "SteeringWheelTitle" };
            // The titles are not stored here; Build later fetches them by these exact names with
            // Find.
            foreach (string title in titles)
                Label(title, p, "");
            manager.helpText = Label("HelpText", p, "").gameObject;

            Dropdown presets = Dropdown("PresetDropdown", p, null);
            PresetDropdown presetDropdown = presets.gameObject.AddComponent<PresetDropdown>();
            Set(presetDropdown, "selfDropdown", presets);
            // The listener is attached only after PresetDropdown exists, and it forwards every
            // change to it; Dropdown was given null, so no other handler runs.
            presets.onValueChanged.AddListener(_ => presetDropdown.OnValueChanged());
            manager.presetDropdown = presets;
            english.SetDefaultText = Button("Btn_SetDefault", p, "", manager.ResetSettings).GetComponentInChildren<Text>();
            english.SetDefaultText.gameObject.name = "SetDefaultText";

            options.degreesDropdown = Dropdown("DegreesDropdown", p, _ => options.ChangeDegress());
            manager.degreesDropdown = options.degreesDropdown;
            options.neutralIsNoActToggle = Toggle("NeutralIsNoActionToggle", p, "", false, null);
            manager.neutralTogle = options.neutralIsNoActToggle;
            // Each wheel slider, ranging from 0 to 100, is shared by bl_AllOptions and
            // ControlButtonManager through chained assignment.
            options.damperValueSlider = manager.damperSlider = Slider("DamperSlider", p, 0f, 100f, options.DamperValue);
            options.springValueSlider = manager.springSlider = Slider("SpringSlider", p, 0f, 100f, options.SpringValue);
            options.bumpValueSlider = manager.bumpSlider = Slider("BumpSlider", p, 0f, 100f, options.BumpValue);
            options.collisionValueSlider = manager.collisionSlider = Slider("CollisionSlider", p, 0f, 100f, options.CollisionValue);
            options.damperValueText = Label("DamperValue", p, "");
            options.springValueText = Label("SpringValue", p, "");
            options.bumpValueText = Label("BumpValue", p, "");
            options.collisionValueText = Label("CollisionValue", p, "");
            english.damperValueText = Label("DamperLabel", p, "");
            english.springValueText = Label("SpringLabel", p, "");
            english.bumpValueText = Label("BumpLabel", p, "");
            english.collisionValueText = Label("CollisionLabel", p, "");

            // One row per key action and per axis action, in InputStorage order.
            Transform keys = UI("Keys", p).transform;
            // Rows follow InputStorage.Singleton order, and index i records that position, so the
            // manager's arrays line up one to one with the storage arrays. An empty Keys array
            // leaves an empty Keys container and an empty buttons array.
            KeyAction[] keyActions = InputStorage.Singleton.Keys;
            manager.buttons = new ControllButtonParametre[keyActions.Length];
            for (int i = 0; i < keyActions.Length; i++)
            {
                GameObject row = UI("Key_" + keyActions[i].Name, keys);
                KeyEntry entry = row.AddComponent<KeyEntry>();
                Set(entry, "nameText", Label("Name", row.transform, ""));
                // Each key row has a primary and an alternative KeyButton, told apart only by the
                // isAlternative flag that KeyField sets.
                Set(entry, "keyField", KeyField("Key", row.transform, false));
                Set(entry, "alternativeKeyField", KeyField("AltKey", row.transform, true));
                manager.buttons[i] = new ControllButtonParametre { name = keyActions[i].Name, keyEntry = entry, index = i };
            }

            Transform axes = UI("Axes", p).transform;
            AxisAction[] axisActions = InputStorage.Singleton.Axis;
            manager.axis = new ControllAxisParametre[axisActions.Length];
            for (int i = 0; i < axisActions.Length; i++)
            {
                GameObject row = UI("Axis_" + axisActions[i].Name, axes);
                AxisEntry entry = row.AddComponent<AxisEntry>();
                Transform r = row.transform;
                Set(entry, "nameText", Label("Name", r, ""));
                // The dropdown and both sliders get an extra Axis component on the same object,
                // and the entry receives that component, not the plain Dropdown or Slider.
                Set(entry, "axisDropdown", Dropdown("AxisDropdown", r, null).gameObject.AddComponent<AxisDropdown>());
                Button auto = Button("AutoDetect", r, "", null);
                Set(entry, "autoAxisButton", auto);
                entry.AutoDetectText = auto.GetComponentInChildren<Text>();
                // The dead zone runs from 0 to 1 and the sensitivity from 0 to 5; neither slider
                // gets a listener here.
                Set(entry, "deadZoneSlider", Slider("DeadZone", r, 0f, 1f, null).gameObject.AddComponent<AxisSlider>());
                entry.DeadZoneText = Label("DeadZoneText", r, "");
                Set(entry, "sensivitySlider", Slider("Sensitivity", r, 0f, 5f, null).gameObject.AddComponent<AxisSlider>());
                entry.SensText = Label("SensText", r, "");
                Toggle invert = Toggle("Invert", r, "", false, null);
                Set(entry, "invertToggle", invert);
                entry.InvertText = invert.GetComponentInChildren<Text>();
                manager.axis[i] = new ControllAxisParametre { name = axisActions[i].Name, axisEntry = entry, index = i };
            }
        }

        /// <summary>
        /// A button that is its own Text: MainMenu.Translate reaches it with GetComponentInChildren,
        /// which searches the object it is called on even while its panel is hidden, but no child.
        /// </summary>
        private static Button TextButton(string name, Transform parent, string text, UnityAction onClick)
        {
            Button button = Label(name, parent, text).gameObject.AddComponent<Button>();
            button.onClick.AddListener(onClick);
            return button;
        }

        private static KeyButton KeyField(string name, Transform parent, bool alternative)
        {
            KeyButton key = Button(name, parent, "", null).gameObject.AddComponent<KeyButton>();
            Set(key, "isAlternative", alternative);
            return key;
        }

        /// <summary>
        /// Routes the two sounds to MainMenu's own pointer handlers.
        /// </summary>
        private static void Sounds(GameObject go, MainMenu menu) => Sounds(go, menu.OnPointerEnter, menu.OnPointerDown);

        /// <summary>The hover and click sounds of a button (EventTrigger entries, as the scene's).</summary>
        public static void Sounds(GameObject go, UnityAction enter, UnityAction down)
        {
            EventTrigger trigger = go.AddComponent<EventTrigger>();
            On(trigger, EventTriggerType.PointerEnter, enter);
            // The click sound fires on PointerDown, that is, on press, while a Button's onClick
            // fires on release.
            On(trigger, EventTriggerType.PointerDown, down);
        }

        private static void On(EventTrigger trigger, EventTriggerType type, UnityAction action)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
            // The trigger passes BaseEventData, which the wrapper drops so that plain UnityActions
            // can be used.
            entry.callback.AddListener(_ => action());
            trigger.triggers.Add(entry);
        }

        private static Toggle Toggle(string name, Transform parent, string text, bool isOn, UnityAction<bool> onChange)
        {
            Toggle toggle = UI(name, parent).AddComponent<Toggle>();
            Label("Label", toggle.transform, text);
            // isOn is set before the listener is attached, so the starting value never reaches
            // onChange.
            toggle.isOn = isOn;
            if (onChange != null)
                toggle.onValueChanged.AddListener(onChange);
            return toggle;
        }

        private static Slider Slider(string name, Transform parent, float min, float max, UnityAction<float> onChange)
        {
            Slider slider = UI(name, parent).AddComponent<Slider>();
            // The range is set before the listener is attached, so any clamping of the value
            // caused by the new range does not call onChange.
            slider.minValue = min;
            slider.maxValue = max;
            if (onChange != null)
                slider.onValueChanged.AddListener(onChange);
            return slider;
        }

        private static Dropdown Dropdown(string name, Transform parent, UnityAction<int> onChange)
        {
            Dropdown dropdown = UI(name, parent).AddComponent<Dropdown>();
            // The caption label shows the selected option's text. When onChange is null, callers
            // attach their own handler later.
            dropdown.captionText = Label("Label", dropdown.transform, "");
            if (onChange != null)
                dropdown.onValueChanged.AddListener(onChange);
            return dropdown;
        }

        /// <summary>The component T on the first descendant named name, active or not.</summary>
        public static T Find<T>(Transform root, string name) where T : Component
        {
            // Passing true includes inactive objects and the root itself, searched in hierarchy
            // order, so the first match wins when two objects share a name.
            foreach (T component in root.GetComponentsInChildren<T>(true))
                if (component.gameObject.name == name)
                    return component;
            // A missing name is an error rather than null, so a renamed label fails while the
            // scene is being built.
            throw new ArgumentException("No " + typeof(T).Name + " named " + name + " under " + root.name);
        }
    }
}
