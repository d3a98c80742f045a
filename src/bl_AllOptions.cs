/*
 * Holds the options menu state for graphics, audio, language, steering-wheel force values and
 * mouse sensitivity, and pushes it into Unity's QualitySettings, Screen, AudioListener, terrains
 * and a PostProcessingBehaviour. LoadAndApply reads every value from FileBasedPrefs with defaults,
 * applies it and rebuilds the dropdowns, toggles and sliders. The UI handlers then edit only the
 * in-memory fields until SaveOptions writes them back, flushes the file and closes the menu;
 * NoSave instead reloads from the file. Two handler styles exist: Change* methods fed by dropdowns
 * and toggles, and stepper methods taking a direction bool that cycle an index with wrap-around
 * and update a Text label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.PostProcessing;
using System.Collections;
using FreeMode.Garage;

/// <summary>
/// Order -20 makes this component's Awake and Start run before those of scripts at the default
/// order of 0, so saved settings are applied before those scripts start.
/// </summary>
[DefaultExecutionOrder(-20)]
public class bl_AllOptions : MonoBehaviour
{

    /// <summary>
    /// When false, AudioListener.volume is held at 0 while _volumen keeps the chosen level, so
    /// turning audio back on restores it; persisted as "PauseAudio".
    /// </summary>
    public bool AudioOn = true;

    [Header("Panels")]
    [SerializeField]
    GameObject[] Panels;
    [SerializeField]
    Button[] PanelButtons;
    [SerializeField]
    Animator PanelAnimator;
    // A Dropdown to set the resolution
    public Dropdown resolutionDropdown;
    //A Dropdown to set the Game Quality
    public Dropdown gameQualityDropdown;
    //A Dropdown to set the Anti Aliasing
    public Dropdown antiAliasDropdown;
    //A Dropdown to set the Texture Quality
    public Dropdown texturQualityDropdown;
    //A Dropdown to set the VSync
    public Dropdown vsyncDropdown;
    //A Dropdown to set the Language
    public Dropdown languageDropdown;
    /// <summary>
    /// Filled in LoadAndApply with exactly three entries, "360", "900" and "1080", whose indices
    /// ChangeDegress maps back to wheel degrees.
    /// </summary>
    public Dropdown degreesDropdown;
    public Toggle ssrToggle;
    public Toggle fullScreenToggle;
    public Toggle moutionBlurToggle;
    public Toggle eyeToggle;
    public Toggle bloomToggle;
    public Toggle vignetteToggle;
    public Toggle aoToggle;
    public Toggle pauseAudioToggle;
    public Toggle showFpsToggle;
    public Toggle neutralIsNoActToggle;

    public Button Btn_NewGame;
    public Button ActiveButtonForGamePadOptions;
    public GameObject MenuButtons;


    [Header("Settings")]
    public bool ApplyOnStart = false;
    public int StartWindow = 0;

    public List<int> refreshRates = new List<int>();

    /// <summary>
    /// Screen resolutions filtered by DefineResolution; CurrentRS indexes this list, and every
    /// resolution method assumes it is not empty.
    /// </summary>
    public List<Resolution> resolutions = new List<Resolution>();

    /// <summary>
    /// When false, ApplyResolution always passes windowed mode, whatever useFullScreen holds.
    /// </summary>
    public bool AutoApplyResolution = true;
    /// <summary>
    /// Checked only in OnApplicationQuit.
    /// </summary>
    public bool SaveOnDisable = true;

    [SerializeField, Range(0, 5)]
    int DefaultQuality = 5;

    /// <summary>
    /// Fallback for the "ResolutionScreen" key, but when that key is absent DefineResolution
    /// replaces the index with the last entry of the filtered list.
    /// </summary>
    [SerializeField, Range(0, 17)]
    int DefaultResolution = 17;

    /// <summary>
    /// Index into AntiAliasingNames2 (0 to 3), also sent as the value for post-processing setting
    /// 0.
    /// </summary>
    [SerializeField, Range(0, 3)]
    int DefaultAntiAliasing = 2;
    //A int to set the aniso tropic value default
    [SerializeField, Range(0, 2)]
    int DefaultAnisoTropic = 2;
    //A int slider to set the blend weight default value
    [SerializeField, Range(0, 4)]
    int DefaultBlendWeight = 4;

    [SerializeField, Range(0, 2)]
    int DefaultVSync = 0;
    /// <summary>
    /// Fallback for "ShadowDistance"; LoadAndApply reads that key into a local only.
    /// </summary>
    [SerializeField, Range(0, 40)]
    int DefaultShadowDistance = 40;

    [Header("References")]
    //A Text to set the Quality name Value of the Quality Settings
    public Text QualityText;
    /// <summary>
    /// Index into QualitySettings.names and into the quality names that EnglishOptions supplies for
    /// the dropdown.
    /// </summary>
    int CurrentQuality = 0;
    public Text AnisotropicText;
    public Text AntiAliasingText;
    int CurrentAA = 0;
    public Text vSyncText;
    /// <summary>
    /// Index 0 to 2, which the switches copy straight into QualitySettings.vSyncCount.
    /// </summary>
    int CurrentVSC = 0;
    public Text blendWeightsText;
    public Text ResolutionText;
    int CurrentRS = 0;
    [SerializeField]
    Text FullScreenOnText;
    /// <summary>
    /// Pending window-mode choice; it reaches the screen only when ApplyResolution runs, and is
    /// persisted as "ResolutionMode" (1 means full screen).
    /// </summary>
    bool useFullScreen;
    [SerializeField]
    Text TextureLimitText;
    [SerializeField]
    Text ShadowCascadeText;
    [SerializeField]
    public Text ShowFPSText;
    [SerializeField]
    bool _showFPS = false;
    public Text languageText;
    /// <summary>
    /// Order must match the index-to-code table in ChangeLanguage and the code-to-index table in
    /// LoadAndApply, since the dropdown value is the only link between them.
    /// </summary>
    string[] language = new string[] { "English", "Русский", "Deutsch", "Français", "Portuguese BR", "Español", "Italiano", "한국어", "Čeština", "Türkçe", "中文", "Română", "Polski" };

    /// <summary>
    /// Language code read in LoadAndApply and SaveOptions; NoSave writes it back to undo the
    /// immediate write that ChangeLanguage performs.
    /// </summary>
    string tmpLang = "";
    int currentLanguage = 0;
    [SerializeField]
    public Text Degrees900Text;
    /// <summary>
    /// Kept to 360, 900 or 1080 by the handlers; a saved value outside these stays as loaded and is
    /// shown as 360 in the dropdown.
    /// </summary>
    int degrees = 360;
    bool Degrees900 = false;
    [SerializeField]
    public Text NeutralIsNoActionText;
    bool NeutralIsNoAction = false;
    [SerializeField]
    bool shadowProjection = true;
    [SerializeField]
    Text ShadowDistanceText;
    [SerializeField]
    Slider ShadowDistanceSlider;
    float cacheShadowDistance = 0;
    [SerializeField]
    Text ShadowProjectionText;
    string ONText = "ON";
    string OFFText = "OFF";
    [SerializeField]
    Text PauseText;
    public Text GrassCountText;
    /// <summary>
    /// Terrain detail density, 0 to 1 in practice, shown as a percentage and applied to every
    /// Terrain found at the time of the call.
    /// </summary>
    float GrassCountFloat;
    [SerializeField]
    public Text AmbientOcclusionText;
    bool AmbientOcclusionBool;
    [SerializeField]
    public Text SSRText;
    public bool SSRBool;
    [SerializeField]
    public Text MotionBlurText;
    bool MotionBlurBool;
    [SerializeField]
    public Text EyeAdoptationText;
    bool EyeAdoptationBool;
    [SerializeField]
    public Text VignetteText;
    bool VignetteBool;
    public Text FieldOfViewText;
    float FieldOfView;

    /// <summary>
    /// Chosen volume, kept even while AudioOn is false so it can be restored.
    /// </summary>
    private float _volumen;
    [SerializeField]
    Text VolumenText;
    [SerializeField]
    Slider VolumenSlider;
    [SerializeField]
    Text TitlePanelText;

    [SerializeField]
    Text MouseSensText;
    [SerializeField]
    Slider MouseSensSlider;

    [HideInInspector]
    public float _MouseSens;

    //Slider of Grass Count in Video Option Menu
    public Slider GrassCountSlider;

    public Slider FieldOfViewSlider;


    //MinWitdh for count the Screen Resolution for do not show old resoltions
    public int minWidthResolution;
    private int ResolutionsLength = 0;
    private int DisplayResolution;
    int maxWidth;
    int maxHeight;

    public Text SecretText;
    public Image SecretImage;
    /// <summary>
    /// Maps the cascade index to Unity's cascade count: index 0 gives 0 cascades, 1 gives 2, 2
    /// gives 4.
    /// </summary>
    int[] ShadowCascadeOptions = new int[] { 0, 2, 4 };
    [Header("Options Name")]
    [SerializeField]
    string[] AntiAliasingNames = new string[] { "X0", "X2", "X4", "X8" };
    [SerializeField]
    string[] AntiAliasingNames2 = new string[] { "X0", "X2", "X4", "X8" };
    [SerializeField]
    public string[] VSyncNames = new string[] { "Don't Sync", "Every V Blank", "Every Second V Blank" };
    [SerializeField]
    public string[] TextureQualityNames = new string[] { "FULL RES", "HALF RES", "QUARTER RES", "EIGHTH RES" };
    [SerializeField]
    string[] ShadowCascadeNames = new string[] { "NO CASCADES", "TWO CASCADES", "FOUR CASCADES" };
    /// <summary>
    /// Starting values sit outside the 0 to 2 or 0 to 3 ranges the steppers produce; the first step
    /// folds them in, e.g. CurrentSC 4 stepped up gives (4+1)%3 = 2 and stepped down gives (4-1)%3
    /// = 0.
    /// </summary>
    int CurrentAS = 2;
    int CurrentBW = 4;
    int CurrentTL = 3;
    int CurrentSC = 4;

    // Steering Wheel
    public Text damperValueText;
    /// <summary>
    /// Force values set by integer sliders; on first load they default to the values on the
    /// ControlButtonManager singleton.
    /// </summary>
    private int damperValue;
    public Slider damperValueSlider;

    public Text springValueText;
    private int springValue;
    public Slider springValueSlider;

    public Text bumpValueText;
    private int bumpValue;
    public Slider bumpValueSlider;

    public Text collisionValueText;
    private int collisionValue;
    public Slider collisionValueSlider;

    /// <summary>
    /// Set in Awake only when a GarageController exists in the scene, otherwise null;
    /// ChangeLanguage checks it before translating.
    /// </summary>
    private GarageUI garageUI;

    public GameObject FpsCounter;
    public GameObject PlayerWitFPC;

    void Awake()
    {
        // Without a GarageController, garageUI stays null and the garage is skipped during
        // translation.
        if(FindObjectOfType<GarageController>()) {
            garageUI = FindObjectOfType<GarageController>().GetGarageUI;
        }
        if(ApplyOnStart)
        {
            // Panels[3] is switched on for the duration of the load so anything beneath it is
            // active while NoSaveSettings and LoadAndApply run; afterwards it is turned off and
            // Panels[0] is left shown.
            if(!Panels[3].activeSelf)
                Panels[3].SetActive(true);
            
            // Called before LoadAndApply, which reads the steering-wheel default values from this
            // same singleton.
            InputSystem.UI.ControlButtonManager.singleton.NoSaveSettings();
            //Get the changes from VideoConfig and Apply them to the game before scenes loads
            LoadAndApply();

            Panels[3].SetActive(false);
            Panels[0].SetActive(true);
        }
    }

    void Start()
    {
        // The cursor is locked here and again every frame in Update, so any unlock from elsewhere
        // lasts at most one frame.
        Cursor.lockState = CursorLockMode.Locked;
        //if apply on start is true, load, apply and fix the current saved options
        if(ApplyOnStart)
        {
            
            LoadAndApply();

        }

    }

    void Update()
    {
        Cursor.lockState = CursorLockMode.Locked;
        if(Input.GetButtonDown("Cancel"))
        {

        }
    }

    /// <summary>
    /// Discard path: ChangeLanguage has already written the new code to the file, so the code
    /// captured at the last load or save is restored first; LoadAndApply then replaces every
    /// in-memory edit with the saved values.
    /// </summary>
    public void NoSave()
    {
        FileBasedPrefs.SetString("language", tmpLang);
        LoadAndApply();
        if(InputSystem.UI.ControlButtonManager.singleton != null) {
            InputSystem.UI.ControlButtonManager.singleton.NoSaveSettings();
        }
    }

    /// <summary>
    /// Replaces the option list wholesale and then selects an index; assigning value fires
    /// onValueChanged when it differs from the current value, so any handler wired to the dropdown
    /// in the scene can run.
    /// </summary>
    public void SetDropdownOptions(Dropdown dropdown, string[] names, int value)
    {
        List<Dropdown.OptionData> tmpOptions = new List<Dropdown.OptionData>();
        for(int i = 0; i < names.Length; i++)
        {
            tmpOptions.Add(new Dropdown.OptionData(names[i]));
        }
        dropdown.options = tmpOptions;
        dropdown.value = value;
    }

    /// <summary>
    /// Switching the quality level also replaces Unity's texture limit, so the texture dropdown is
    /// resynced from QualitySettings.masterTextureLimit afterwards rather than keeping CurrentTL.
    /// </summary>
    public void ChangeGameQuality()
    {
        CurrentQuality = gameQualityDropdown.value;
        QualitySettings.SetQualityLevel(CurrentQuality);
        GetComponent<EnglishOptions>().QualityLoad(CurrentQuality);
        texturQualityDropdown.value = QualitySettings.masterTextureLimit;
    }

    /// <summary>
    /// Post-processing setting 0 carries the anti-aliasing index; without a PostProcessingBehaviour
    /// in the scene only CurrentAA changes.
    /// </summary>
    public void ChangeAntialiasing()
    {
        CurrentAA = antiAliasDropdown.value;
        if(FindObjectOfType<PostProcessingBehaviour>()) {
            FindObjectOfType<PostProcessingBehaviour>().ApplySettings(0, CurrentAA);
        }
    }

    public void ChangeTextureQuality()
    {
        CurrentTL = texturQualityDropdown.value;
        QualitySettings.masterTextureLimit = CurrentTL;
    }

    /// <summary>
    /// Indices 0 to 2 map one-to-one to vSyncCount; any other value records CurrentVSC but leaves
    /// vSyncCount unchanged.
    /// </summary>
    public void ChangeVsunc()
    {
        CurrentVSC = vsyncDropdown.value;

        switch(CurrentVSC)
        {
            case 0:
                QualitySettings.vSyncCount = 0;
                break;
            case 1:
                QualitySettings.vSyncCount = 1;
                break;
            case 2:
                QualitySettings.vSyncCount = 2;
                break;

        }
    }

    /// <summary>
    /// Unlike the other settings, the language code is written to the file at once instead of at
    /// SaveOptions; an index above 12 leaves the stored code unchanged. The menus, EnglishOptions,
    /// localized texts, control bindings and garage are then refreshed.
    /// </summary>
    public void ChangeLanguage()
    {
        currentLanguage = languageDropdown.value;
        if(currentLanguage == 0)
        {
            FileBasedPrefs.SetString("language", "en");
        }

        if(currentLanguage == 1)
        {
            FileBasedPrefs.SetString("language", "ru");
        }

        if(currentLanguage == 2)
        {
            FileBasedPrefs.SetString("language", "de");
        }
        if(currentLanguage == 3)
        {
            FileBasedPrefs.SetString("language", "fr");
        }
        if(currentLanguage == 4)
        {
            FileBasedPrefs.SetString("language", "br");
        }
        if(currentLanguage == 5)
        {
            FileBasedPrefs.SetString("language", "es");
        }
        if(currentLanguage == 6)
        {
            FileBasedPrefs.SetString("language", "it");
        }
        if(currentLanguage == 7)
        {
            FileBasedPrefs.SetString("language", "ko");
        }
        if(currentLanguage == 8)
        {
            FileBasedPrefs.SetString("language", "cz");
        }
        if(currentLanguage == 9)
        {
            FileBasedPrefs.SetString("language", "tr");
        }
        if(currentLanguage == 10)
        {
            FileBasedPrefs.SetString("language", "cn");
        }
        if(currentLanguage == 11)
        {
            FileBasedPrefs.SetString("language", "ro");
        }
        if(currentLanguage == 12)
        {
            FileBasedPrefs.SetString("language", "pl");
        }

        // Requires this object to have a grandparent; whichever of MainMenu or PauseMenu sits
        // there re-translates itself.
        if(transform.parent.parent.GetComponent<MainMenu>())
        {
            transform.parent.parent.GetComponent<MainMenu>().Translate();
        }
        if(transform.parent.parent.GetComponent<PauseMenu>())
        {
            transform.parent.parent.GetComponent<PauseMenu>().Translate();
        }

        GetComponent<EnglishOptions>().Load();
        GetComponent<EnglishOptions>().QualityLoad(CurrentQuality);
        GetComponent<EnglishOptions>().AnisoLoad(CurrentAS);
        FreeMode.Localization.LocalizationStorage.UpdateLocalizedTexts();

        if(InputSystem.UI.ControlButtonManager.singleton != null) {
            InputSystem.UI.ControlButtonManager.singleton.SetValue();
        }

        // Rebuilt with the current indices so translated option names appear without changing the
        // selection.
        SetDropdownOptions(gameQualityDropdown, GetComponent<EnglishOptions>().gameQualityNames, CurrentQuality);
        SetDropdownOptions(texturQualityDropdown, TextureQualityNames, CurrentTL);
        SetDropdownOptions(vsyncDropdown, VSyncNames, CurrentVSC);

        if(garageUI != null) {
            garageUI.Translate();
        }
    }

    /// <summary>
    /// Dropdown indices 0, 1 and 2 map to 360, 900 and 1080 degrees; any other index keeps the
    /// previous value.
    /// </summary>
    public void ChangeDegress()
    {
        if(degreesDropdown.value == 0)
        {
            degrees = 360;
        }
        else if(degreesDropdown.value == 1)
        {
            degrees = 900;
        }
        else if(degreesDropdown.value == 2)
        {
            degrees = 1080;
        }
    }

    /// <summary>
    /// Flips the field instead of reading the toggle's isOn, so the two stay in step only because
    /// LoadAndApply sets isOn with no listener attached. Only setting 1 is sent here, while the SSR
    /// stepper also sends setting 4.
    /// </summary>
    public void ChangeSSR()
    {
        SSRBool = !SSRBool;
        if(FindObjectOfType<PostProcessingBehaviour>()) {
            FindObjectOfType<PostProcessingBehaviour>().ApplySettings(1, SSRBool ? 1 : 0);
        }
    }

    /// <summary>
    /// Only records the choice; the screen mode changes when ApplyResolution runs at save or load.
    /// </summary>
    public void ChangeFullScreen()
    {
        useFullScreen = !useFullScreen;
    }

    public void ChangeMotionBlur()
    {
        MotionBlurBool = !MotionBlurBool;
        if(FindObjectOfType<PostProcessingBehaviour>()) {
            FindObjectOfType<PostProcessingBehaviour>().ApplySettings(2, MotionBlurBool ? 1 : 0);
        }
    }

    public void ChangeEyeAdoptation()
    {
        EyeAdoptationBool = !EyeAdoptationBool;
        if(FindObjectOfType<PostProcessingBehaviour>()) {
            FindObjectOfType<PostProcessingBehaviour>().ApplySettings(3, EyeAdoptationBool ? 1 : 0);
        }
    }

    public void ChangeVignette()
    {
        VignetteBool = !VignetteBool;
        if(FindObjectOfType<PostProcessingBehaviour>()) {
            FindObjectOfType<PostProcessingBehaviour>().ApplySettings(5, VignetteBool ? 1 : 0);
        }
    }

    public void ChangeAO()
    {
        AmbientOcclusionBool = !AmbientOcclusionBool;
        if(FindObjectOfType<PostProcessingBehaviour>()) {
            FindObjectOfType<PostProcessingBehaviour>().ApplySettings(6, AmbientOcclusionBool ? 1 : 0);
        }
    }

    /// <summary>
    /// Flips AudioOn and applies it through the same rule as CheckSoundVolume: the stored volume
    /// when on, 0 when off.
    /// </summary>
    public void ChangePauseAudio()
    {
        AudioOn = !AudioOn;
        if(AudioOn)
        {
            AudioListener.volume = _volumen;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    public void ChangeShowFps()
    {
        _showFPS = !_showFPS;
        FpsCounter.SetActive(_showFPS);
    }

    public void ChangeNeutralIsNoAction()
    {
        NeutralIsNoAction = !NeutralIsNoAction;
    }
    /// <summary>
    /// Keeps resolutions at least minWidthResolution wide and skips an entry whose width and height
    /// equal the previous kept one, so sizes listed once per refresh rate appear once; e.g.
    /// 1920x1080 at 60 Hz and at 144 Hz become one entry. Only adjacent repeats are dropped.
    /// </summary>
    void DefineResolution()
    {
        resolutions.Clear();
        for(int i = 0; i < Screen.resolutions.Length; i++)
        {
            if(Screen.resolutions[i].width >= minWidthResolution)
            {
                if(resolutions.Count > 0)
                {
                    if(resolutions[resolutions.Count - 1].width == Screen.resolutions[i].width)
                    {
                        if(resolutions[resolutions.Count - 1].height == Screen.resolutions[i].height)
                        {
                            continue;
                        }
                    }

                    resolutions.Add(Screen.resolutions[i]);
                }
                else
                {
                    resolutions.Add(Screen.resolutions[i]);
                }
            }
        }

        // With no saved index, or one past the end of the new list, the last entry is chosen,
        // applied at once and stored. If no resolution passes the filter the list is empty,
        // CurrentRS becomes -1 and ApplyResolution's indexing throws.
        if(!FileBasedPrefs.HasKey("ResolutionScreen") || CurrentRS > resolutions.Count - 1)
        {
            CurrentRS = resolutions.Count - 1;
            ApplyResolution();
            FileBasedPrefs.SetInt("ResolutionScreen", CurrentRS);
        }

        List<Dropdown.OptionData> tmpOptions = new List<Dropdown.OptionData>();
        for(int i = 0; i < resolutions.Count; i++)
        {
            tmpOptions.Add(new Dropdown.OptionData(resolutions[i].width + " X " + resolutions[i].height));
        }
        resolutionDropdown.options = tmpOptions;
        resolutionDropdown.value = CurrentRS;
    }

    /// <summary>
    /// Only records the index; the screen changes when ApplyResolution runs.
    /// </summary>
    public void ChangeResolution()
    {
        CurrentRS = resolutionDropdown.value;
    }

    void OnDisable()
    {


    }

    /// <summary>
    /// SaveOptions also shows the menu buttons and closes the option menus, not only the file
    /// write.
    /// </summary>
    void OnApplicationQuit()
    {
        //Save the settings if Bool is true
        if(SaveOnDisable)
            SaveOptions();
    }

    public void ChangeWindow(int _id)
    {
    }
    public void ChangeSelectionButton(Button b)
    {
    }

    /// <summary>
    /// Wraps over the quality levels: with 6 names, stepping up from 5 gives 0 and stepping down
    /// from 0 gives 5. In the down branch the value is at least 1, so the modulo leaves it
    /// unchanged.
    /// </summary>
    public void GameQuality(bool mas)
    {
        if(mas)
        {
            CurrentQuality = (CurrentQuality + 1) % QualitySettings.names.Length;
        }
        else
        {
            if(CurrentQuality != 0)
            {
                CurrentQuality = (CurrentQuality - 1) % QualitySettings.names.Length;
            }
            else
            {
                CurrentQuality = QualitySettings.names.Length - 1;
            }
        }
        QualityText.text = QualitySettings.names[CurrentQuality].ToUpper();
        QualitySettings.SetQualityLevel(CurrentQuality);
        GetComponent<EnglishOptions>().QualityLoad(CurrentQuality);
    }

    /// <summary>
    /// Same refresh sequence as the end of ChangeLanguage, without writing a language code or
    /// rebuilding dropdowns.
    /// </summary>
    public void LoadLanguage()
    {
        if(transform.parent.parent.GetComponent<MainMenu>())
        {
            transform.parent.parent.GetComponent<MainMenu>().Translate();
        }
        if(transform.parent.parent.GetComponent<PauseMenu>())
        {
            transform.parent.parent.GetComponent<PauseMenu>().Translate();
        }

        GetComponent<EnglishOptions>().Load();
        GetComponent<EnglishOptions>().QualityLoad(CurrentQuality);
        GetComponent<EnglishOptions>().AnisoLoad(CurrentAS);
        FreeMode.Localization.LocalizationStorage.UpdateLocalizedTexts();
    }

    /// <summary>
    /// Cycles 0 to 2 and maps the index to Disable, Enable or ForceEnable, using the enum name in
    /// upper case as the label.
    /// </summary>
    public void AntiStropic(bool b)
    {
        if(b)
        {
            CurrentAS = (CurrentAS + 1) % 3;
        }
        else
        {
            if(CurrentAS != 0)
            {
                CurrentAS = (CurrentAS - 1) % 3;
            }
            else
            {
                CurrentAS = 2;
            }
        }

        switch(CurrentAS)
        {
            case 0:
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
                AnisotropicText.text = AnisotropicFiltering.Disable.ToString().ToUpper();
                break;
            case 1:
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
                AnisotropicText.text = AnisotropicFiltering.Enable.ToString().ToUpper();
                break;
            case 2:
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
                AnisotropicText.text = AnisotropicFiltering.ForceEnable.ToString().ToUpper();
                break;
        }
        GetComponent<EnglishOptions>().AnisoLoad(CurrentAS);
    }

    /// <summary>
    /// The argument is not read; each call flips the pending full-screen flag and relabels it.
    /// </summary>
    public void FullScreenMode(bool use)
    {
        if(useFullScreen)
        {
            useFullScreen = false;
        }
        else
        {
            useFullScreen = true;
        }

        FullScreenOnText.text = useFullScreen ? ONText : OFFText;
    }

    /// <summary>
    /// Cycles 0 to 3 for the X0 to X8 names; unlike ChangeAntialiasing, this requires a
    /// PostProcessingBehaviour in the scene.
    /// </summary>
    public void AntiAliasing(bool b)
    {
        if(b)
        {
            CurrentAA = (CurrentAA + 1) % 4;
        }
        else
        {
            if(CurrentAA != 0)
            {
                CurrentAA = (CurrentAA - 1) % 4;
            }
            else
            {
                CurrentAA = 3;
            }
        }
        AntiAliasingText.text = AntiAliasingNames2[CurrentAA].ToUpper();
        FindObjectOfType<PostProcessingBehaviour>().ApplySettings(0, CurrentAA);
    }

    public void ShowFPS()
    {
        _showFPS = !_showFPS;
        FpsCounter.SetActive(_showFPS);
        ShowFPSText.text = _showFPS ? ONText : OFFText;
    }

    /// <summary>
    /// Applies the AudioOn rule without changing it; LoadAndApply calls it after reading the volume
    /// and the audio flag.
    /// </summary>
    void CheckSoundVolume()
    {
        if(AudioOn)
        {
            AudioListener.volume = _volumen;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    /// <summary>
    /// The slider value is always stored, but it reaches the listener only while audio is on; e.g.
    /// v = 0.35 is shown as "35%".
    /// </summary>
    public void Volumen(float v)
    {
        if(AudioOn)
        {
            AudioListener.volume = v;
        }

        _volumen = v;

        VolumenText.text = (_volumen * 100).ToString("0") + "%";
    }

    /// <summary>
    /// Same wrap rule as the other steppers over three entries: from 0 stepping down gives 2, from
    /// 2 stepping up gives 0.
    /// </summary>
    public void VSyncCount(bool b)
    {
        if(b)
        {
            CurrentVSC = (CurrentVSC + 1) % 3;
        }
        else
        {
            if(CurrentVSC != 0)
            {
                CurrentVSC = (CurrentVSC - 1) % 3;
            }
            else
            {
                CurrentVSC = 2;
            }
        }

        vSyncText.text = VSyncNames[CurrentVSC].ToUpper();

        switch(CurrentVSC)
        {
            case 0:
                QualitySettings.vSyncCount = 0;
                break;
            case 1:
                QualitySettings.vSyncCount = 1;
                break;
            case 2:
                QualitySettings.vSyncCount = 2;
                break;
        }
    }

    /// <summary>
    /// Up cycles 360, 900, 1080, then back to 360; down runs the reverse. A value outside the three
    /// matches no branch and stays as it is.
    /// </summary>
    public void WheelDegreesSet(bool b)
    {
        if(b)
        {
            if(degrees == 360)
            {
                degrees = 900;
            }
            else if(degrees == 900)
            {
                degrees = 1080;
            }
            else if(degrees == 1080)
            {
                degrees = 360;
            }
        }
        else
        {
            if(degrees == 360)
            {
                degrees = 1080;
            }
            else if(degrees == 1080)
            {
                degrees = 900;
            }
            else if(degrees == 900)
            {
                degrees = 360;
            }
        }
        Degrees900Text.text = degrees.ToString();
    }

    public void NeutralIsNoActionSetValue()
    {
        if(NeutralIsNoAction)
        {
            NeutralIsNoAction = false;
            NeutralIsNoActionText.text = OFFText;
        }
        else
        {
            NeutralIsNoAction = true;
            NeutralIsNoActionText.text = ONText;
        }
    }

    /// <summary>
    /// Besides setting 1, this stepper also sends setting 4 with the same on or off value.
    /// </summary>
    public void SSR()
    {
        if(SSRBool)
        {
            SSRBool = false;
            SSRText.text = OFFText;
        }
        else
        {
            SSRBool = true;
            SSRText.text = ONText;
        }
        FindObjectOfType<PostProcessingBehaviour>().ApplySettings(1, SSRBool ? 1 : 0);
        FindObjectOfType<PostProcessingBehaviour>().ApplySettings(4, SSRBool ? 1 : 0);
    }

    public void MotionBlur()
    {
        if(MotionBlurBool)
        {
            MotionBlurBool = false;
            MotionBlurText.text = OFFText;
        }
        else
        {
            MotionBlurBool = true;
            MotionBlurText.text = ONText;
        }
        FindObjectOfType<PostProcessingBehaviour>().ApplySettings(2, MotionBlurBool ? 1 : 0);
    }

    public void EyeAdoptation()
    {
        if(EyeAdoptationBool)
        {
            EyeAdoptationBool = false;
            EyeAdoptationText.text = OFFText;
        }
        else
        {
            EyeAdoptationBool = true;
            EyeAdoptationText.text = ONText;
        }

        FindObjectOfType<PostProcessingBehaviour>().ApplySettings(3, EyeAdoptationBool ? 1 : 0);
    }

    public void Vignette()
    {
        if(VignetteBool)
        {
            VignetteBool = false;
            VignetteText.text = OFFText;
        }
        else
        {
            VignetteBool = true;
            VignetteText.text = ONText;
        }
        FindObjectOfType<PostProcessingBehaviour>().ApplySettings(5, VignetteBool ? 1 : 0);
    }

    public void AmbientOcclusion()
    {
        if(AmbientOcclusionBool)
        {
            AmbientOcclusionBool = false;
            AmbientOcclusionText.text = OFFText;
        }
        else
        {
            AmbientOcclusionBool = true;
            AmbientOcclusionText.text = ONText;
        }
        FindObjectOfType<PostProcessingBehaviour>().ApplySettings(6, AmbientOcclusionBool ? 1 : 0);
    }

    /// <summary>
    /// Index 0 is full resolution textures and 3 is eighth resolution; it is written to
    /// masterTextureLimit and labelled from TextureQualityNames.
    /// </summary>
    public void TextureQuality(bool b)
    {
        if(b)
        {
            CurrentTL = (CurrentTL + 1) % 4;
        }
        else
        {
            if(CurrentTL != 0)
            {
                CurrentTL = (CurrentTL - 1) % 4;
            }
            else
            {
                CurrentTL = 3;
            }
        }
        QualitySettings.masterTextureLimit = CurrentTL;
        TextureLimitText.text = TextureQualityNames[CurrentTL];
    }

    /// <summary>
    /// The index is turned into a real cascade count through ShadowCascadeOptions before it reaches
    /// QualitySettings.
    /// </summary>
    public void ShadowCascades(bool b)
    {
        if(b)
        {
            CurrentSC = (CurrentSC + 1) % 3;

        }
        else
        {
            if(CurrentSC != 0)
            {
                CurrentSC = (CurrentSC - 1) % 3;
            }
            else
            {
                CurrentSC = 2;
            }
        }
        QualitySettings.shadowCascades = ShadowCascadeOptions[CurrentSC];
        ShadowCascadeText.text = ShadowCascadeNames[CurrentSC];
    }

    /// <summary>
    /// Cycles 0 to 2 over one, two and four bone skinning; the field starts at 4, so the first step
    /// up gives (4+1)%3 = 2 and the first step down gives 0.
    /// </summary>
    public void blendWeights(bool b)
    {
        if(b)
        {
            CurrentBW = (CurrentBW + 1) % 3;
        }
        else
        {
            if(CurrentBW != 0)
            {
                CurrentBW = (CurrentBW - 1) % 3;
            }
            else
            {
                CurrentBW = 2;
            }
        }
        switch(CurrentBW)
        {
            case 0:
                QualitySettings.skinWeights = SkinWeights.OneBone;
                blendWeightsText.text = SkinWeights.OneBone.ToString().ToUpper();
                break;
            case 1:
                QualitySettings.skinWeights = SkinWeights.TwoBones;
                blendWeightsText.text = SkinWeights.TwoBones.ToString().ToUpper();
                break;
            case 2:
                QualitySettings.skinWeights = SkinWeights.FourBones;
                blendWeightsText.text = SkinWeights.FourBones.ToString().ToUpper();
                break;

        }
    }

    /// <summary>
    /// Applied immediately and kept in cacheShadowDistance; the label rounds to whole units, so
    /// 37.6 is shown as "38".
    /// </summary>
    public void ShadowDistance(float value)
    {
        QualitySettings.shadowDistance = value;
        ShadowDistanceText.text = value.ToString("0");
        cacheShadowDistance = value;
    }

    /// <summary>
    /// Cycles over the filtered resolution list and updates only the label and index;
    /// ApplyResolution makes it take effect.
    /// </summary>
    public void Resolution(bool b)
    {
        if(b)
        {
            CurrentRS = (CurrentRS + 1) % resolutions.Count;
        }
        else
        {
            if(CurrentRS != 0)
            {
                CurrentRS = (CurrentRS - 1) % resolutions.Count;
            }
            else
            {
                CurrentRS = resolutions.Count - 1;
            }
        }
        ResolutionText.text = resolutions[CurrentRS].width + " X " + resolutions[CurrentRS].height;
    }

    //Change the grass detail in all current scene
    public void GrassCount(float count)
    {
        // Only terrains present now are changed; LoadAndApply sets the density again on each load.
        // E.g. count 0.8 is shown as "80%".
        GrassCountFloat = count;
        GrassCountText.text = (GrassCountFloat * 100).ToString("0") + "%";

        foreach(Terrain t in FindObjectsOfType<Terrain>())
            t.GetComponent<Terrain>().detailObjectDensity = GrassCountFloat;
    }

    /// <summary>
    /// Records the value and label only; SaveOptions persists it as "FieldOfView".
    /// </summary>
    public void FOW(float value)
    {
        FieldOfView = value;
        FieldOfViewText.text = FieldOfView.ToString();
    }

    public void DamperValue(float value)
    {
        // The cast truncates toward zero, e.g. a slider value of 12.7 becomes 12.
        damperValue = (int)value;
        damperValueText.text = damperValue.ToString ();
    }
    public void SpringValue(float value)
    {
        springValue = (int)value;
        springValueText.text = springValue.ToString();
    }

    public void BumpValue(float value)
    {
        bumpValue = (int)value;
        bumpValueText.text = bumpValue.ToString();
    }

    public void CollisionValue(float value)
    {
        collisionValue = (int)value;
        collisionValueText.text = collisionValue.ToString();
    }

    public void MouseSens(float sens)
    {
        // Two factors of ten: a slider value of 0.3 gives _MouseSens 3 and the label "30%".
        _MouseSens = sens * 10;
        MouseSensText.text = (_MouseSens * 10).ToString("0") + "%";
    }

    /// <summary>
    /// The parameter is unused; each call flips shadowProjection, then applies CloseFit when it is
    /// true and StableFit when it is false.
    /// </summary>
    public void ShadowProjectionType(bool b)
    {
        shadowProjection = !shadowProjection;
        if(shadowProjection)
        {
            shadowProjection = true;
            QualitySettings.shadowProjection = ShadowProjection.CloseFit;
            ShadowProjectionText.text = ShadowProjection.CloseFit.ToString().ToUpper();
            // Stored with inverted meaning: 0 for CloseFit and 1 for StableFit, which LoadAndApply
            // reads back as shadowProjection false.
            FileBasedPrefs.SetInt("ShadowProjection", 0);
        }
        else
        {
            shadowProjection = false;
            QualitySettings.shadowProjection = ShadowProjection.StableFit;
            ShadowProjectionText.text = ShadowProjection.StableFit.ToString().ToUpper();
            FileBasedPrefs.SetInt("ShadowProjection", 1);
        }
        PlayerPrefs.Save();
    }

    public void ApplyResolution()
    {
        // Windowed is forced when AutoApplyResolution is false; otherwise the pending full-screen
        // flag is used.
        bool tmpFullScreen = AutoApplyResolution ? useFullScreen : false;
        Screen.SetResolution(resolutions[CurrentRS].width, resolutions[CurrentRS].height, tmpFullScreen);
    }

    //Get the data from Configs class and apply the modification to video, game, sound and kbm
    public void LoadAndApply()
    {
        //Check if prefs presetValue exist
        if(!PlayerPrefs.HasKey("PresetDropdownValueTwo") && PlayerPrefs.HasKey("PresetDropdownValue") && PlayerPrefs.GetInt("PresetDropdownValue") > 0)
        {
            // One-time copy from the older preset key to the newer one, done only while the newer
            // key is absent and the older value is above 0; this uses PlayerPrefs, not
            // FileBasedPrefs.
            PlayerPrefs.SetInt("PresetDropdownValueTwo", PlayerPrefs.GetInt("PresetDropdownValue"));
        }

        //Get the data from video resolution class
        CurrentAA = FileBasedPrefs.GetInt("AntiAliasing", DefaultAntiAliasing);
        CurrentAS = FileBasedPrefs.GetInt("AnisoTropic", DefaultAnisoTropic);
        // Falls back to level 5 directly; the DefaultQuality field is not consulted here.
        CurrentQuality = FileBasedPrefs.GetInt("QualityLevel", 5);
        CurrentRS = FileBasedPrefs.GetInt("ResolutionScreen", DefaultResolution);
        CurrentVSC = FileBasedPrefs.GetInt("VSyncCount", DefaultVSync);
        CurrentTL = FileBasedPrefs.GetInt("TextureLimit", 0);
        _showFPS = FileBasedPrefs.GetInt("ShowFPS", 0) == 1 ? true : false;
        // FpsCounter is shown or hidden here, before the FPS toggle is rebuilt.
        FpsCounter.SetActive(_showFPS);

        // Audio
        _volumen = FileBasedPrefs.GetFloat("Volumen", 0.5f);

        Degrees900 = (FileBasedPrefs.GetInt("Degrees900", 0) == 1) ? true : false;
        degrees = FileBasedPrefs.GetInt("WheelDegrees", 360);
        NeutralIsNoAction = (FileBasedPrefs.GetInt("NeutralIsNoAction", 0) == 1) ? true : false;
        AudioOn = (FileBasedPrefs.GetInt("PauseAudio", 1) == 1) ? true : false;

        AmbientOcclusionBool = (FileBasedPrefs.GetInt("AmbientOcclusion", 1) == 1) ? true : false;
        EyeAdoptationBool = (FileBasedPrefs.GetInt("EyeAdoptation", 1) == 1) ? true : false;
        MotionBlurBool = (FileBasedPrefs.GetInt("MotionBlur", 1) == 1) ? true : false;
        SSRBool = (FileBasedPrefs.GetInt("SSR", 1) == 1) ? true : false;
        VignetteBool = (FileBasedPrefs.GetInt("Vignette", 0) == 1) ? true : false;
        float tmpCurrentShadowDistance = FileBasedPrefs.GetFloat("ShadowDistance", DefaultShadowDistance);
        // 1, the default, means StableFit and gives false; only the flag is loaded here,
        // QualitySettings.shadowProjection is not touched.
        shadowProjection = (FileBasedPrefs.GetInt("ShadowProjection", 1) == 1) ? false : true;
        // Default 1 means full screen, so a first run starts in full screen when
        // AutoApplyResolution is true.
        useFullScreen = (FileBasedPrefs.GetInt("ResolutionMode", 1) == 0) ? false : true;
        GrassCountFloat = (FileBasedPrefs.GetFloat("Grass", 0.8f));
        FieldOfView = (FileBasedPrefs.GetFloat("FieldOfView", 72));

        // Steering Wheel
        if(!FileBasedPrefs.HasKey("DamperValue"))
        {
            damperValue = FileBasedPrefs.GetInt("DamperValue", InputSystem.UI.ControlButtonManager.singleton.damperDefaultValue);
            FileBasedPrefs.SetInt("DamperValue", damperValue);
        }
        else
        {
            damperValue = FileBasedPrefs.GetInt("DamperValue", InputSystem.UI.ControlButtonManager.singleton.damperDefaultValue);
        }

        if(!FileBasedPrefs.HasKey("SpringValue"))
        {
            springValue = FileBasedPrefs.GetInt("SpringValue", InputSystem.UI.ControlButtonManager.singleton.springDefaultValue);
            FileBasedPrefs.SetInt("SpringValue", springValue);
        }
        else
        {
            springValue = FileBasedPrefs.GetInt("SpringValue", InputSystem.UI.ControlButtonManager.singleton.springDefaultValue);
        }

        if(!FileBasedPrefs.HasKey("BumpValue"))
        {
            bumpValue = FileBasedPrefs.GetInt("BumpValue", InputSystem.UI.ControlButtonManager.singleton.bumpDefaultValue);
            FileBasedPrefs.SetInt("BumpValue", bumpValue);
        }
        else
        {
            bumpValue = FileBasedPrefs.GetInt("BumpValue", InputSystem.UI.ControlButtonManager.singleton.bumpDefaultValue);
        }

        if(!FileBasedPrefs.HasKey("CollisionValue"))
        {
            collisionValue = FileBasedPrefs.GetInt("CollisionValue", InputSystem.UI.ControlButtonManager.singleton.collisionDefaultValue);
            FileBasedPrefs.SetInt("CollisionValue", collisionValue);
        }
        else
        {
            collisionValue = FileBasedPrefs.GetInt("CollisionValue", InputSystem.UI.ControlButtonManager.singleton.collisionDefaultValue);
        }

        //Mouse Sens
        _MouseSens = FileBasedPrefs.GetFloat("MouseSens", 0.3f);
        //Audio
        CheckSoundVolume();

        //Resolution
        DefineResolution();

        //Apply all settings
        ssrToggle.onValueChanged.RemoveAllListeners();
        ssrToggle.isOn = SSRBool;
        ssrToggle.onValueChanged.AddListener(delegate { ChangeSSR(); });

        fullScreenToggle.onValueChanged.RemoveAllListeners();
        fullScreenToggle.isOn = useFullScreen;
        fullScreenToggle.onValueChanged.AddListener(delegate { ChangeFullScreen(); });

        moutionBlurToggle.onValueChanged.RemoveAllListeners();
        moutionBlurToggle.isOn = MotionBlurBool;
        moutionBlurToggle.onValueChanged.AddListener(delegate { ChangeMotionBlur(); });

        eyeToggle.onValueChanged.RemoveAllListeners();
        eyeToggle.isOn = EyeAdoptationBool;
        eyeToggle.onValueChanged.AddListener(delegate { ChangeEyeAdoptation(); });

        vignetteToggle.onValueChanged.RemoveAllListeners();
        vignetteToggle.isOn = VignetteBool;
        vignetteToggle.onValueChanged.AddListener(delegate { ChangeVignette(); });

        aoToggle.onValueChanged.RemoveAllListeners();
        aoToggle.isOn = AmbientOcclusionBool;
        aoToggle.onValueChanged.AddListener(delegate { ChangeAO(); });

        pauseAudioToggle.onValueChanged.RemoveAllListeners();
        pauseAudioToggle.isOn = AudioOn;
        pauseAudioToggle.onValueChanged.AddListener(delegate { ChangePauseAudio(); });

        showFpsToggle.onValueChanged.RemoveAllListeners();
        showFpsToggle.isOn = _showFPS;
        showFpsToggle.onValueChanged.AddListener(delegate { ChangeShowFps(); });

        neutralIsNoActToggle.onValueChanged.RemoveAllListeners();
        neutralIsNoActToggle.isOn = NeutralIsNoAction;
        neutralIsNoActToggle.onValueChanged.AddListener(delegate { ChangeNeutralIsNoAction(); });

        //Language
        tmpLang = FileBasedPrefs.GetString("language", "");
        if(tmpLang == "en")
        {
            languageText.text = "English";
            currentLanguage = 0;
        }

        if(tmpLang == "ru")
        {
            languageText.text = "Русский";
            currentLanguage = 1;
        }

        if(tmpLang == "de")
        {
            languageText.text = "Deutsch";
            currentLanguage = 2;
        }
        if(tmpLang == "fr")
        {
            languageText.text = "Français";
            currentLanguage = 3;
        }
        if(tmpLang == "br")
        {
            languageText.text = "Portuguese BR";
            currentLanguage = 4;
        }
        if(tmpLang == "es")
        {
            languageText.text = "Español";
            currentLanguage = 5;
        }
        if(tmpLang == "it")
        {
            languageText.text = "Italiano";
            currentLanguage = 6;
        }
        if(tmpLang == "ko")
        {
            languageText.text = "한국어";
            currentLanguage = 7;
        }
        if(tmpLang == "cz")
        {
            languageText.text = "Čeština";
            currentLanguage = 8;
        }
        if(tmpLang == "tr")
        {
            languageText.text = "Türkçe";
            currentLanguage = 9;
        }
        if(tmpLang == "cn")
        {
            languageText.text = "中文";
            currentLanguage = 10;
        }
        if(tmpLang == "ro")
        {
            languageText.text = "Română";
            currentLanguage = 11;
        }
        if(tmpLang == "pl")
        {
            languageText.text = "Polski";
            currentLanguage = 12;
        }
        SetDropdownOptions(languageDropdown, language, currentLanguage);

        if(InputSystem.UI.ControlButtonManager.singleton != null) {
            InputSystem.UI.ControlButtonManager.singleton.SetValue();
        }

        VolumenSlider.value = _volumen;
        MouseSensSlider.value = _MouseSens;
        // The slider holds the raw saved value; MouseSens then derives _MouseSens from it, so a
        // saved 0.3 ends as 3.
        MouseSens(MouseSensSlider.value);
        GrassCountSlider.value = GrassCountFloat;

        // Applied to every Terrain in the loaded scenes; terrains that appear later keep their own
        // density.
        foreach(Terrain t in FindObjectsOfType<Terrain>())
            t.GetComponent<Terrain>().detailObjectDensity = GrassCountFloat;

        FieldOfViewSlider.value = FieldOfView;

        damperValueSlider.value = damperValue;
        springValueSlider.value = springValue;
        bumpValueSlider.value = bumpValue;
        collisionValueSlider.value = collisionValue;

        // May apply a second time, since DefineResolution already applies when no index was saved.
        ApplyResolution();

        GetComponent<EnglishOptions>().QualityLoad(CurrentQuality);
        // The quality dropdown is rebuilt only when at least one quality level exists.
        if(QualitySettings.names.Length != 0)
        {
            SetDropdownOptions(gameQualityDropdown, GetComponent<EnglishOptions>().gameQualityNames, CurrentQuality);
        }
        QualitySettings.SetQualityLevel(CurrentQuality);

        // Dgreess Index
        var tmpCurrentDegree = 0;
        var tmpDegrees = new string[] {
                    "360", "900", "1080"
                };
        for(int i = 0; i < tmpDegrees.Length; i++) {
            if(tmpDegrees[i] == degrees.ToString()) tmpCurrentDegree = i;
        }
        SetDropdownOptions(degreesDropdown, tmpDegrees, tmpCurrentDegree);

        switch(CurrentAS)
        {
            case 0:
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
                AnisotropicText.text = AnisotropicFiltering.Disable.ToString().ToUpper();
                break;
            case 1:
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
                AnisotropicText.text = AnisotropicFiltering.Enable.ToString().ToUpper();
                break;
            case 2:
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
                AnisotropicText.text = AnisotropicFiltering.ForceEnable.ToString().ToUpper();
                break;
        }
        GetComponent<EnglishOptions>().AnisoLoad(CurrentAS);

        SetDropdownOptions(antiAliasDropdown, AntiAliasingNames2, CurrentAA);

        switch(CurrentVSC)
        {
            case 0:
                QualitySettings.vSyncCount = 0;
                break;
            case 1:
                QualitySettings.vSyncCount = 1;
                break;
            case 2:
                QualitySettings.vSyncCount = 2;
                break;
        }
        SetDropdownOptions(vsyncDropdown, VSyncNames, CurrentVSC);

        QualitySettings.masterTextureLimit = CurrentTL;
        SetDropdownOptions(texturQualityDropdown, TextureQualityNames, CurrentTL);

        // Runs last so the translated names and quality labels reflect the values just loaded.
        LoadLanguage();

        if(FindObjectOfType<PostProcessingBehaviour>()) {
            // Lets the post-processing component load its own stored settings after everything
            // above is applied.
            FindObjectOfType<PostProcessingBehaviour>().LoadSettings();
        }


    }

    /// <summary>
    /// Hides every panel, shows the chosen one, titles it with the panel object's name and
    /// refreshes the "Control" panel's Settings; the closing wait lasts one frame's worth of
    /// seconds.
    /// </summary>
    IEnumerator WaitForSwichet(int _id)
    {
        for(int i = 0; i < Panels.Length; i++)
        {
            Panels[i].SetActive(false);
        }

        Panels[_id].SetActive(true);
        if(TitlePanelText)
        {
            TitlePanelText.text = Panels[_id].name.ToUpper();
        }
        ChangeSelectionButton(PanelButtons[_id]);

        if(Panels[_id].name == "Control")
        {
            Panels[_id].GetComponent<InputSystem.UI.Settings>().RefreshUI();
        }
        yield return new WaitForSeconds(Time.deltaTime);

    }


    public void SaveOptions()
    {
        // Capturing the current code here means a later NoSave restores the language as of this
        // save, not as of the last load.
        tmpLang = FileBasedPrefs.GetString("language", "");
        // The pending resolution and window mode are applied before the values are written.
        ApplyResolution();
        if(InputSystem.UI.ControlButtonManager.singleton != null) { InputSystem.UI.ControlButtonManager.singleton.SaveSettings(); }

        FileBasedPrefs.SetFloat("MouseSens", MouseSensSlider.value);
        FileBasedPrefs.SetInt("WheelDegrees", degrees);
        FileBasedPrefs.SetInt("NeutralIsNoAction", NeutralIsNoAction ? 1 : 0);
        FileBasedPrefs.SetInt("AntiAliasing", CurrentAA);

        FileBasedPrefs.SetFloat("Grass", GrassCountFloat);
        FileBasedPrefs.SetFloat("FieldOfView", FieldOfView);
        FileBasedPrefs.SetInt("DamperValue", damperValue);
        FileBasedPrefs.SetInt("SpringValue", springValue);
        FileBasedPrefs.SetInt("BumpValue", bumpValue);
        FileBasedPrefs.SetInt("CollisionValue", collisionValue);
        FileBasedPrefs.SetInt("AnisoTropic", CurrentAS);
        FileBasedPrefs.SetInt("AntiAliasing", CurrentAA);
        FileBasedPrefs.SetInt("QualityLevel", CurrentQuality);
        FileBasedPrefs.SetInt("ResolutionScreen", CurrentRS);
        FileBasedPrefs.SetInt("VSyncCount", CurrentVSC);
        FileBasedPrefs.SetInt("TextureLimit", CurrentTL);
        FileBasedPrefs.SetInt("AmbientOcclusion", AmbientOcclusionBool ? 1 : 0);
        FileBasedPrefs.SetInt("EyeAdoptation", EyeAdoptationBool ? 1 : 0);
        FileBasedPrefs.SetInt("MotionBlur", MotionBlurBool ? 1 : 0);
        FileBasedPrefs.SetInt("SSR", SSRBool ? 1 : 0);
        FileBasedPrefs.SetInt("Vignette", VignetteBool ? 1 : 0);

        FileBasedPrefs.SetFloat("Volumen", _volumen);
        FileBasedPrefs.SetInt("ShowFPS", _showFPS ? 1 : 0);
        FileBasedPrefs.SetInt("PauseAudio", AudioOn ? 1 : 0);
        FileBasedPrefs.SetInt("ResolutionMode", useFullScreen ? 1 : 0);
        // Flushes all the values set above in one write.
        FileBasedPrefs.ManualySave();

        // After saving, control goes back to whichever menu is present: the pause menu's options
        // handler, the menu buttons, and the main menu's options object hidden.
        if(PauseMenu.Instance)
            PauseMenu.Instance.Options();

        MenuButtons.SetActive(true);
        if(MainMenu.Instance) {
            MainMenu.Instance.OptionsGO.SetActive(false);
        }

        if(SecretAdmin.Instance)
            SecretAdmin.Instance.CheckLang();
    }

    /// <summary>
    /// Cached instance; the getter searches the scene only while it is null, and returns null when
    /// no bl_AllOptions exists.
    /// </summary>
    static bl_AllOptions myInstance;
    public static bl_AllOptions Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(bl_AllOptions)) as bl_AllOptions;
            }
            return myInstance;
        }
    }
}
