/*
 * Runs the start of a guided bus-driving tutorial and moves it forward when the player reaches
 * certain milestones. When enabled, it looks up the stats/achievements object. In Start it records
 * the tachometer needle's rotation, recenters XR tracking, and turns off the timetable clock. It
 * also caches the vehicle components, resets the shared BusInput state for the gear count, and
 * starts a one-second polling coroutine. It then fills the welcome text and button label from the
 * saved language and chooses automatic or manual gears from a saved flag. After that, tutorial
 * steps advance through NextStep, called either from the passenger-count poll or from StepOne.
 */
using EVP;
using InputSystem;
using PassengersSystem;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.XR;

public partial class Tutorial : MonoBehaviour
{
    public GameObject[] doorOpen, doorClose;
    public VehicleAudio busAudio;
    public int maxDriveForce;
    public bool[] door;
    public GameObject zapuskSound;
    public GameObject BreakSound;
    public GameObject DrigVuklSound;
    public GameObject KnopkaSound;
    public GameObject GudokSound;
    public GameObject povorotnikiSound;
    public GameObject peredachaSound;
    public GameObject BreakLight;
    public GameObject BreakLightOFF;
    public GameObject Left;
    public GameObject Right;
    public GameObject LeftOFF;
    public GameObject RightOFF;
    public GameObject LightSalon;
    public GameObject LightSalonOFF;
    public GameObject LightFary;
    public GameObject LightFaryOFF;
    public GameObject LightSpeedometer;
    public GameObject wiper;
    [SerializeField]
    GameObject _driver;
    public bool wipersOn;
    public float tahometerRotate;
    public bool DvigVukl;
    public GameObject ZvukKogdaAvtobusStoit;
    /// <summary>
    /// Its length is passed to BusInput.ResetValues in Start, so this must be assigned before Start
    /// runs, or that call throws.
    /// </summary>
    public GearParametre[] gears;
    public int gear;
    int lastGear;
    public int povorotniki;
    public float povorotnikiTime;

    public bool zaveden;

    /// <summary>
    /// Set only in Start from the "Ruchnaya" preference: true unless the stored value is exactly 1.
    /// </summary>
    public bool automatic;
    public int cameraChange;
    public int knopkiRotation;
    public GameObject camera3;
    public GameObject camera1;
    public GameObject camera2;
    public GameObject camera0;
    public GameObject tahometer;
    public VehicleController VehicleController;
    Ray ray;
    public GameObject canvas;
    /// <summary>
    /// Holds the needle's local rotation from scene setup; it stays the identity default when no
    /// tachometer is assigned.
    /// </summary>
    Quaternion TahometerStartRotation;
    public Text playerText;
    VehicleStandardInput vehicleStandardInput;
    public float curRpm;
    public Text TutorialText;
    public GameObject TutorialButton;
    /// <summary>
    /// The current tutorial stage. The coroutine and StepOne compare it against fixed stage numbers
    /// (1, 17, 18) before calling NextStep.
    /// </summary>
    public int Step;
    public int numberOfHelp;
    public GameObject Lines;
    public GameObject TimeTable;
    public GameObject busstop1;
    
    public PlayerBus playerBus;
    /// <summary>
    /// The latest sample of playerBus.CountEnteredHumans, refreshed once per second by
    /// CoroutineUpdate.
    /// </summary>
    int BusPasCount;
    bool ButtonEnabled;
    bool saveAch;
    /// <summary>
    /// Found by type when the object is enabled; FindObjectOfType returns null if no such component
    /// is in the scene.
    /// </summary>
    SteamStatsAndAchievements m_StatsAndAchievements;

    private void OnEnable()
    {
        // OnEnable runs before Start on the first activation, so this lookup is done before any
        // Start logic.
        m_StatsAndAchievements = FindObjectOfType<SteamStatsAndAchievements>();
    }

    // Use this for initialization
    void Start()
    {       
        // Guarded because the tachometer is optional; without it the baseline rotation is not
        // captured.
        if (tahometer)
        {
            TahometerStartRotation = tahometer.transform.localRotation;
        }
        // Recentering happens only when XR is active, so the headset's current pose becomes the
        // tracking origin at the driver's seat.
        if (XRSettings.enabled)
        {
            InputTracking.Recenter();
        }
        // The cursor must be visible so the player can click the tutorial's continue button with
        // the mouse.
        Cursor.visible = true;
        ButtonEnabled = true;
        // Disabling the CurrentTime behaviour stops Unity from calling its per-frame methods, so
        // the timetable clock does not run during the tutorial.
        TimeTable.GetComponent<CurrentTime>().enabled = false;
        // GetComponent searches only this GameObject and returns null if the component is missing;
        // this replaces any value assigned in the inspector.
        VehicleController = transform.GetComponent<VehicleController>();
        vehicleStandardInput = transform.GetComponent<VehicleStandardInput>();
        // The coroutine belongs to this MonoBehaviour, so Unity stops it if this object is
        // disabled or destroyed.
        StartCoroutine(CoroutineUpdate());
        // Shared input state is reset to match this bus's gear count; for example, five entries in
        // gears passes 5.
        BusInput.ResetValues(gears.Length);
        // Each language block is a separate if that reads the preference again. Since the stored
        // value is a single string, at most one block matches. A missing or unlisted language
        // (default "") leaves the text and button label as they were set in the scene.
        if (FileBasedPrefs.GetString("language", "") == "ru")
        {
            // The show-cursor binding's key name, followed by whatever AltKey returns for the same
            // action, is inserted into the message, so the text follows the player's current
            // bindings.
            TutorialText.text = "Добро пожаловать в игру Bus Driver Simulator!\nДавайте попробуем ощутить себя на месте водителя автобуса.\n" +
                                "Это обучение поможет разобраться в основных принципах игры и управлении автобусом.\n" +
                                "Если вы управляете игрой с мышью и клавиатурой, включить курсор мыши можно в любое время, нажав " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\n" +
                                "Если вы готовы начать, нажмите кнопку продолжить.";
            TutorialButton.GetComponentInChildren<Text>().text = "Продолжить";
        }

        if (FileBasedPrefs.GetString("language", "") == "en")
        {
            TutorialText.text = "Welcome to the game called “Bus Driver Simulator”! Would you like to know what it feels like at the bus driver’s seat?"
            + " If you play the game with the help of the mouse and the keyboard, you can turn on the mouse cursor any time by clicking " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\n" +
            "If you are ready to start, click the continue button. ";
            TutorialButton.GetComponentInChildren<Text>().text = "Continue";
        }
        if (FileBasedPrefs.GetString("language", "") == "br")
        {
            TutorialText.text = "Seja bem vindo ao jogo chamado \"Bus Driver Simulator\"! Você Gostaria de saber como é sentar-se ao volante de um ônibus?" +
                " Se você estiver jogando com um mouse ou um teclado, pode apertar Backspace a qualquer momento " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + " para ativar o ponteiro do mouse. Se você esta pronto para começar, Click no botão Continuar.";
            TutorialButton.GetComponentInChildren<Text>().text = "Continuar";
        }
        if (FileBasedPrefs.GetString("language", "") == "de")
        {
            TutorialText.text = "Willkommen beim Spiel “Bus Driver Simulator”! Würdest du gerne mal wissen, wie es sich anfühlt im Sitz des Busfahrers zu sitzen? " +
                "Wenn du das Spiel mit der Maus und der Tastatur steuerst,kann du die Kamera am Mauszeiger mit " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\n Klicken drehen, wenn du bereit bist loszulegen drücke auf “Fortsetzen.” ";
            TutorialButton.GetComponentInChildren<Text>().text = "Fortsetzen";
        }
        if (FileBasedPrefs.GetString("language", "") == "es")
        {
            TutorialText.text = "Bienvenido al juego llamado “Bus Driver Simulator” ¿Te gustaría saber qué se siente estar en el asiento del conductor de autobús? " +
                "Si controlas el juego con la ayuda del ratón y el teclado, puedes activar el cursor del ratón en cualquier momento haciendo clic en " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\n Si estás listo para comenzar, haga clic en el botón continuar. ";
            TutorialButton.GetComponentInChildren<Text>().text = "Continuar";
        }
        if (FileBasedPrefs.GetString("language", "") == "fr")
        {
            TutorialText.text = "Bienvenue sur le jeu nommé “Bus Driver Simulator”! Aimerais-tu savoir ce que l’on ressent assis sur le siège du chauffeur? " +
                " Si tu joues le jeu avec l’aide de la souris et du clavier, tu peux tourner le curseur de la souris n’importe quand en cliquant " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\n Si tu es prêt à commencer, clique sur le bouton Continuer. ";
            TutorialButton.GetComponentInChildren<Text>().text = "Continuer";
        }
        if (FileBasedPrefs.GetString("language", "") == "ko")
        {
            TutorialText.text = "'버스 기사 시뮬레이터' 게임에 오신 것을 환영합니다!” 버스 운전석에 앉으면 어떤 느낌인지 평소에 궁금하셨나요? 마우스와 키보드로 플레이할 수 있으며, " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + " 를 누를 때마다 마우스 커서가 나타날 것입니다. 시작할 준비가 되었으면, '계속하기' 버튼을 클릭해주세요.";
            TutorialButton.GetComponentInChildren<Text>().text = "계속하기";
        }
        if (FileBasedPrefs.GetString("language", "") == "it")
        {
            TutorialText.text = "Benvenuto nel gioco chiamato \"Bus Driver Simulator!\" Vuoi sapere cosa si prova ad essere al posto di guida dell'autobus? " +
                " Se giochi con l'aiuto del mouse e la tastiera, puoi attivare il cursore del mouse in qualsiasi momento facendo clic su " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + " Se sei pronto per iniziare, fai clic sul pulsante Continua.";
            TutorialButton.GetComponentInChildren<Text>().text = "Continua";
        }
        if (FileBasedPrefs.GetString("language", "") == "cz")
        {
            TutorialText.text = "Vítejte ve hře “Bus Driver Simulator!” Chcete vědět jaké to je sedět v sedadle řidiče autobusu? " +
                "Pokud hrajete hru s pomocí myši a klávesnice, můžete zobrazit kurzor myši stisknutím " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\nPokud jste připraven hrát, klikněte na tlačítko Pokračovat.";
            TutorialButton.GetComponentInChildren<Text>().text = "Pokračovat";
        }
        if (FileBasedPrefs.GetString("language", "") == "tr")
        {
            TutorialText.text = "Bus Driver Simulator adlı oyuna hoş geldiniz! \n" +
                "Otobüs şoför koltuğunda oturmanın nasıl bir şey olduğunu bilmek ister misiniz? " +
                "Eğer oyunu fare ve klavye aracılığıyla oynayacaksanız, istediğiniz vakit fare imlecini tıklayarak etkinleştirebilirsiniz " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\n Eğer başlamaya hazırsanız devam et tuşuna tıklayın.";
            TutorialButton.GetComponentInChildren<Text>().text = "Devam edin";
        }
        if (FileBasedPrefs.GetString("language", "") == "cn")
        {
            TutorialText.text = "欢迎来到《模拟公交司机》！想知道坐在公交司机的座位上是什么感觉吗？\n 通过鼠标键盘的帮助，游玩这个游戏，你可以通过点击，在任何时间开启鼠标光标 " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\n 如果你已经准备好，点击继续按钮来开始";
            TutorialButton.GetComponentInChildren<Text>().text = "继续";
        }
        if (FileBasedPrefs.GetString("language", "") == "ro")
        {
            TutorialText.text = "Bine ați venit în jocul numit \"Bus Driver Simulator!\" Vreți să știți ce simți pe scaunul conducătorului auto? " +
                "Dacă jucați jocul cu ajutorul mouse-ului și al tastaturii, puteți să activați oricând cursorul mouse-ului dând clic pe  " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\nDacă sunteți gata să începeți, faceți clic pe butonul Continuă.";
            TutorialButton.GetComponentInChildren<Text>().text = "Continuă";
        }
        if (FileBasedPrefs.GetString("language", "") == "pl")
        {
            TutorialText.text = "Witamy w grze o nazwie \"Bus Driver Simulator!\"" +
                "Chcesz się dowiedzieć, jak to jest być na miejscu kierowcy autobusu? Jeśli grasz za pomocą myszy i klawiatury, możesz włączyć kursor myszy  klikając " + InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + "\nJeśli jesteś gotowy, aby rozpocząć, kliknij przycisk Kontynuuj.";
            TutorialButton.GetComponentInChildren<Text>().text = "Kontynuuj";
        }
        // Only a stored 1 selects manual gears; 0, a missing key (default 0), or any other number
        // selects automatic.
        if (FileBasedPrefs.GetInt("Ruchnaya", 0) == 1)
        {
            automatic = false;
        }
        else
        {
            automatic = true;
        }
    }

    /// <summary>
    /// Polls the passenger count once per second for as long as the object lives, instead of every
    /// frame. Because it only samples the count, a value passed through between two samples is
    /// never seen.
    /// </summary>
    IEnumerator CoroutineUpdate()
    {
        while (true)
        {
            BusPasCount = playerBus.CountEnteredHumans;
            // Only exact counts matter. For example, a count of 4 while Step is 17 calls NextStep,
            // counts from 5 to 8 match neither branch, and 9 is checked only against step 18.
            if (BusPasCount == 4)
            {
                // This log is written every second while the count stays at 4, whatever the
                // current step.
                Debug.Log("С первой остановки всех забрали");
                // The step guard lets a count of 4 advance the tutorial only while it is at step
                // 17; at any other step the count is logged and ignored.
                if (Step == 17)
                {
                    NextStep();
                }
            }
            else if (BusPasCount == 9)
            {
                // Reaching 9 while Step is 18 advances the tutorial; at other steps only the log
                // runs.
                if (Step == 18)
                {
                    NextStep();
                }
                Debug.Log("Со второй остановки всех забрали");
            }
            // A one-second wait sets the polling rate and yields control between samples, so the
            // infinite loop does not stall the frame.
            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// A public entry point that advances the tutorial only from step 1. At any other step the call
    /// does nothing, so repeated calls cannot skip stages.
    /// </summary>
    public void StepOne()
    {
        if (Step == 1)
        {
            NextStep();
        }
    }
}
