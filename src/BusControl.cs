/*
 * Runs the bus's driver-facing systems every frame on top of the VehicleController on the same
 * object: engine start and stall, automatic or manual gear logic, a simulated engine RPM with its
 * tachometer needle, lights and turn signals, doors, wipers, camera views, suspension lowering and
 * clickable dashboard buttons with translated hints. Start caches components, picks the
 * transmission mode from FileBasedPrefs and resets BusInput; Update then reads input once through
 * BusInput.ReadInput and calls the Handle methods in a fixed order, ending with the open-door
 * penalty check. The handlers share state through fields such as zaveden (engine running), gear,
 * curRpm, door and povorotniki, and several of them write VehicleController.maxDriveForce and
 * maxSpeedForward, so whichever handler writes last in a frame decides the value used. Each door
 * is toggled by swapping a pair of animated open and close objects, and a door only changes state
 * once its current animation has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;
using FreeMode;
using InputSystem;


/// <summary>
/// Expects a VehicleController and a VehicleStandardInput on the same GameObject, because Start
/// fetches both with GetComponent and almost every handler reads speed, throttle or brake input
/// from them.
/// </summary>
public class BusControl : MonoBehaviour
{

    //Двери
    public GameObject[] doorOpen;
    /// <summary>
    /// doorOpen[i] and doorClose[i] form one door together with door[i]. Doors(i) shows one object
    /// of the pair and hides the other, so for every index below door.Length both entries must be
    /// set, each with an Animator and an AudioSource.
    /// </summary>
    public GameObject[] doorClose;

    //Двигатель
    public VehicleAudio busAudio;
    // Maximum engine force the wheels can produce.
    public int maxDriveForce;
    //Двери
    public bool[] door;

    //Запуск двигателя
    public GameObject zapuskSound;
    /// <summary>
    /// Volume rises by 0.02 on each frame of braking above speed 0.2, so it takes 50 frames to
    /// climb from 0 to 1; it is stopped and reset to 0 when the brake is released or the bus stops.
    /// </summary>
    public GameObject BreakSound;
    /// <summary>
    /// Played by StopEngine on every stop or stall.
    /// </summary>
    public GameObject DrigVuklSound;
    /// <summary>
    /// Click sound shared by light switches, wiper switches and the clickable dashboard buttons.
    /// </summary>
    public GameObject KnopkaSound;
    //Гудок
    public GameObject GudokSound;
    //Включение поворотников
    public GameObject povorotnikiSound;
    //Передача
    public GameObject peredachaSound;
    /// <summary>
    /// Shown while VehicleController.brakeInput is above 0.
    /// </summary>
    public GameObject BreakLight;
    /// <summary>
    /// Optional unlit counterpart of BreakLight; every use checks it for null.
    /// </summary>
    public GameObject BreakLightOFF;

    /// <summary>
    /// Left and Right are the lit blinker objects and must be assigned; LeftOFF and RightOFF are
    /// optional unlit versions and are null-checked wherever they are used.
    /// </summary>
    public GameObject Left;
    public GameObject Right;
    public GameObject LeftOFF;
    public GameObject RightOFF;

    /// <summary>
    /// Toggled both by the InsideLight key through SetLightsState and by a click on Knopka1.
    /// </summary>
    public GameObject LightSalon;
    public GameObject LightSalonOFF;
    /// <summary>
    /// Headlight object, toggled by the OutsideLight key or a click on Knopka2.
    /// </summary>
    public GameObject LightFary;
    public GameObject LightFaryOFF;
    /// <summary>
    /// Cab light with no unlit counterpart; toggled by the CabLight key or by clicking the
    /// dashboard button for the driver seat light.
    /// </summary>
    public GameObject LightSpeedometer;

    /// <summary>
    /// When this is null HandleWipers does nothing. It needs an Animator with a state named
    /// WindscreenWiper and an AudioSource.
    /// </summary>
    public GameObject wiper;  
    /// <summary>
    /// Optional second wiper, handled like the first when assigned.
    /// </summary>
    public GameObject wiper2;


    /// <summary>
    /// Hidden only in the hood camera view (camera0) and shown in the other views.
    /// </summary>
    [SerializeField] GameObject _driver;

    /// <summary>
    /// While a flag is true its wiper clip restarts each time it reaches the end; once false the
    /// blade finishes its current sweep, then its sound stops and its Animator is disabled.
    /// </summary>
    public bool wipersOn;  
    public bool wipersOn2;

    /// <summary>
    /// Local z angle the needle reaches at maxRpm; the needle is interpolated from its starting z
    /// angle toward this value in proportion to curRpm.
    /// </summary>
    public float tahometerMaxAngle = 100f;
    /// <summary>
    /// Current needle angle, eased toward its target each frame by HandleTahometr.
    /// </summary>
    public float tahometerRotate;

    /// <summary>
    /// Set by StopEngine and cleared only by a new press of StartEngine, so holding the key after
    /// stopping the engine does not crank it again.
    /// </summary>
    public bool DvigVukl;


    /// <summary>
    /// Active only while the engine runs and the speed is below 2.
    /// </summary>
    public GameObject ZvukKogdaAvtobusStoit;

    /// <summary>
    /// -1 is reverse, 0 neutral and 1 up to gears.Length are forward gears; the settings of the
    /// current forward gear are gears[gear - 1].
    /// </summary>
    public int gear;
    /// <summary>
    /// Gear from the previous frame in HandleRPM, used to spot the frame on which a downshift
    /// happened.
    /// </summary>
    private int lastGear;

    /// <summary>
    /// RPM floor while running in neutral or in the normal band of a gear.
    /// </summary>
    public float neutralRpm = 600f;

    /// <summary>
    /// RPM a gear reaches when the speed reaches the minimum speed of the next gear.
    /// </summary>
    public float gearUpRpm = 1500f;

    /// <summary>
    /// Upper limit of curRpm.
    /// </summary>
    public float maxRpm = 6000f;
    /// <summary>
    /// Ordered forward gears, each with a minSpeed and a maxSpeed. Start overwrites the last gear's
    /// maxSpeed with VehicleController.maxSpeedForward, so the array must hold at least one entry.
    /// </summary>
    public GearParametre[] gears;

    /// <summary>
    /// Turn signal mode: 0 off, 1 right, -1 left, 2 hazard (both sides).
    /// </summary>
    public int povorotniki;

    /// <summary>
    /// Grows by 7 per second while a signal is on and is reset after each blink, so a blink phase
    /// flips once it exceeds 1, about every 0.15 s.
    /// </summary>
    public float povorotnikiTime;

    /// <summary>
    /// True while the engine runs; read by almost every handler.
    /// </summary>
    public bool zaveden;

    /// <summary>
    /// Set in Start from the Ruchnaya preference; chooses between the automatic shifting and the
    /// clutch-based manual logic in HandleGears and HandleEngine.
    /// </summary>
    public bool automatic;

    /// <summary>
    /// Index of the view the next camera key applies; each view sets it to the one after it, so
    /// ChangeCameraView cycles through the four views.
    /// </summary>
    public int cameraChange;

    /// <summary>
    /// Axis used by ButtonRotation: 0 turns about x, 1 about y, 2 about z; any other value leaves
    /// buttons unmoved.
    /// </summary>
    public int knopkiRotation;

    /// <summary>
    /// Step used by ButtonRotation; 0 selects the built-in steps of 20 degrees on x and 40 degrees
    /// on y or z.
    /// </summary>
    public float rotationAngle;

    /// <summary>
    /// Rear-view camera used in case 2 of HandleCameraChange.
    /// </summary>
    public GameObject camera3;

    /// <summary>
    /// Not switched by HandleCameraChange, but when active it is checked last in HandleButtons and
    /// so supplies the mouse ray.
    /// </summary>
    public GameObject camera1;

    // Smoth cam
    public GameObject camera2;

    // Hood cam
    public GameObject camera0;

    /// <summary>
    /// Optional needle transform; HandleTahometr does nothing when it is null.
    /// </summary>
    public GameObject tahometer;

    /// <summary>
    /// Reassigned from GetComponent in Start, overriding any value set in the Inspector.
    /// </summary>
    public VehicleController VehicleController;


    /// <summary>
    /// Kept between frames, so if no camera is active the previous frame's ray is cast again.
    /// </summary>
    private Ray ray;


    //Луч для нажатии на кнопки и действия с ними
    public RaycastHit hit;

    // Подсказки
    public GameObject canvas;


    /// <summary>
    /// Read for its reverse flag in automatic mode and its ruchnik flag in the manual stall check.
    /// </summary>
    private VehicleStandardInput vehicleStandardInput;

    /// <summary>
    /// Simulated engine speed computed by HandleRPM from gear, speed and throttle; it feeds the
    /// tachometer needle and is reset to 0 when the engine is off.
    /// </summary>
    public float curRpm;

    /// <summary>
    /// Scales how quickly curRpm rises above the shift band in HandleRPM; a larger value gives a
    /// faster climb.
    /// </summary>
    public float accelerateRpm = 1f;


    //Подсказки
    public UnityEngine.UI.Text playerText;

    /// <summary>
    /// When true the hint canvas is not hidden at the start of each HandleButtons call.
    /// </summary>
    public bool dontHideText;

    public float numberOfHelp;

    /// <summary>
    /// Shown only while the ShowPath key is held, together with PathIndicator.
    /// </summary>
    public GameObject Lines;

    public GameObject Labels;

    public GameObject PathIndicator;


    //Тахометр
    private Quaternion TahometerStartRotation;

    /// <summary>
    /// Upper limit of the local y position of WINDOWS_DRIVER_int when the window_up button is held.
    /// </summary>
    public float windowMaxUp = 1.846f;


    /// <summary>
    /// Lower limit of the same local y position when the window_down button is held.
    /// </summary>
    public float windowMaxDown = 1.13f;


    /// <summary>
    /// Optional; when assigned the engine can only be cranked while its IsHaveGas returns true.
    /// </summary>
    [SerializeField] public BusGasHandler busGasHandler;

    //Подвеска
    public bool Podveska;   

    /// <summary>
    /// Suspension distance of wheels[1] captured on the first Suspension call; 0 means it has not
    /// been captured yet, and raising the bus returns the wheels to it.
    /// </summary>
    public float OldPosition;

    /// <summary>
    /// Suspension movement state: 0 idle, 1 lowering toward 0.2, 2 raising back to OldPosition.
    /// </summary>
    public int PodveskaUpDown;

    /// <summary>
    /// Played once each time a lowering or raising movement starts.
    /// </summary>
    public GameObject SuspensionSound;

    /// <summary>
    /// Rear camera objects found by name on the first camera key press and cached afterwards.
    /// </summary>
    private GameObject rearCamera1;
    private GameObject rearCamera2;
    private GameObject rearCamera3;
    /// <summary>
    /// Copied from FileBasedPrefs once per second and passed on to BusInput.
    /// </summary>
    private bool neutralIsNoAction;
    /// <summary>
    /// Countdown in seconds until the preferences are read again.
    /// </summary>
    private float prefsOptionsUpdateTimer;
    /// <summary>
    /// Found once in Start; may be null, and CheckDoorOpen checks for that before charging.
    /// </summary>
    private Money moneyScript;
    /// <summary>
    /// Set once a moving-with-open-door penalty has been charged, so it is charged once; Doors
    /// clears it whenever a door is toggled.
    /// </summary>
    private bool fine;
    /// <summary>
    /// Language code read from preferences; hint text is only set for the codes listed in
    /// HandleButtons, otherwise the previous text stays.
    /// </summary>
    public string actualLanguage;

    /// <summary>
    /// Runs once before the first Update. It caches the vehicle components, hides the cursor,
    /// chooses the transmission mode, stores the needle's resting rotation, ties the top gear's
    /// limit to the controller's forward limit and prepares BusInput for the gear count.
    /// </summary>
    void Start()
    {
        // Recenter VR view (reset the HMD headset origin)
        if (UnityEngine.XR.XRSettings.enabled)
        {
            // Resets the headset origin only when XR is enabled; non-XR play skips it.
            UnityEngine.XR.InputTracking.Recenter();
        }

        // Must run before any handler, since every Handle method dereferences VehicleController.
        VehicleController = GetComponent<VehicleController>();


        // Read later in HandleGears for the reverse and ruchnik flags.
        vehicleStandardInput = GetComponent<VehicleStandardInput>();

        //Подсказики
        Cursor.visible = false;
        // Hiding the cursor also turns HandleButtons off until the ShowCursor key shows it again.
        numberOfHelp = 2;

        // A stored value of 1 selects manual; a missing key (default 0) or any other value selects
        // automatic.
        if(FileBasedPrefs.GetInt("Ruchnaya", 0) == 1)
        {
            automatic = false;
        } else
        {
            automatic = true;
        }

        // The rotation saved here is the needle's zero position, used for the angle math and
        // restored whenever the engine is off.
        if (tahometer)
        {
            TahometerStartRotation = tahometer.transform.localRotation;
        }

        //Тахометр
        gears[gears.Length - 1].maxSpeed = VehicleController.maxSpeedForward;

        // May find nothing; CheckDoorOpen then sets the penalty flag without charging anything.
        moneyScript = FindObjectOfType<Money>();

        // Passes the number of gears to BusInput before the first ReadInput call in Update.
        BusInput.ResetValues(gears.Length);
    }


    // Update is called once per frame
    void Update()
    {
        // While the game is paused with timeScale 0 nothing runs, including input reading, so key
        // presses made during the pause are not handled by this script.
        if (Time.timeScale == 0)
        {
            return;
        }

        // Rereads the preferences once the countdown reaches zero; with a 1 second reset this
        // happens about once per second rather than every frame.
        if(prefsOptionsUpdateTimer <= 0)
        {
            neutralIsNoAction = FileBasedPrefs.GetInt("NeutralIsNoAction", 0) == 1;
            actualLanguage = FileBasedPrefs.GetString("language", "");
            // Must be set before ReadInput below so this frame's gear input uses the current
            // preference.
            BusInput.neutralIsNoAction = neutralIsNoAction;

            prefsOptionsUpdateTimer = 1;
        } else
        {
            prefsOptionsUpdateTimer -= Time.deltaTime;
        }

        // Input is read once here, before any handler queries BusInput.
        BusInput.ReadInput();

        // In manual mode HandleGears later in this frame rewrites maxDriveForce, and HandleEngine
        // zeroes it when the engine is off, so the standstill boost set here lasts beyond this
        // frame only in automatic mode.
        HandleUpMovement();
        HandleDifferentKeys();
        HandleBusIdleSound();
        HandleLights();
        HandleCameraChange();
        // Runs before HandleEngine and HandleRPM, so a stall or gear change made here is already
        // visible to them in the same frame.
        HandleGears();
        HandleEngine();
        HandleWipers();
        // HandleRPM must run before HandleTahometr, which turns curRpm into the needle angle.
        HandleRPM();
        HandleTahometr();
        HandleButtons();
        HandleSuspension();

        // Runs last so it sees the door states after this frame's key and mouse toggles.
        CheckDoorOpen();
    }

    /// <summary>
    /// Charges one penalty through Money.OpenedDoor when the bus moves faster than 5 with any door
    /// open, where door[x] false means open. Only arrays of 1 to 4 doors are checked; any other
    /// length never charges. For example, with door = {true, false} and speed 7, OpenedDoor is
    /// called and fine becomes true, so later frames return at once until Doors clears fine.
    /// </summary>
    private void CheckDoorOpen()
    {
        // Once a penalty is charged, no further check runs until a door is toggled.
        if (fine)
            return;

        // Each branch handles one array length and tests every index of that length.
        if(door.Length == 1)
        {
            if(door[0] == false && VehicleController.speed > 5)
            {
                if(moneyScript)
                    moneyScript.OpenedDoor();

                fine = true;
            }
            else
            {
                return;
            }
        }
        else if(door.Length == 2)
        {
            if (door[0] == false || door[1] == false)
            {
                if (VehicleController.speed > 5)
                {
                    if (moneyScript)
                        moneyScript.OpenedDoor();

                    fine = true;
                }
            }
            else
            {
                return;
            }
        }
        else if(door.Length == 3)
        {
            if (door[0] == false || door[1] == false || door[2] == false)
            {
                if (VehicleController.speed > 5)
                {
                    if (moneyScript)
                        moneyScript.OpenedDoor();

                    fine = true;
                }
            }
            else
            {
                return;
            }
        }
        else if (door.Length == 4)
        {
            if (door[0] == false || door[1] == false || door[2] == false || door[3] == false)
            {
                if (VehicleController.speed > 5)
                {
                    if (moneyScript)
                        moneyScript.OpenedDoor();

                    fine = true;
                }
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// Applies the standstill force boost only while the engine runs, the clutch is released and a
    /// gear other than neutral is selected.
    /// </summary>
    private void HandleUpMovement()
    {
        if (!zaveden || BusInput.isClutchActive || gear == 0)
            return;

        IncreaseBusDriveForce();
    }

    /// <summary>
    /// Below speed 0.3 the drive force is raised by 5000 over the base value; for example, a base
    /// of 20000 gives 25000 at rest and goes back to 20000 once the bus moves.
    /// </summary>
    private void IncreaseBusDriveForce()
    {
        if (VehicleController.speed < 0.3f)
        {
            VehicleController.maxDriveForce = maxDriveForce + 5000f;
        } else
        {
            VehicleController.maxDriveForce = maxDriveForce;
        }
    }

    /// <summary>
    /// Handles one-press keys that do not fit the other handlers: path display, cursor toggle, the
    /// three door keys and the horn.
    /// </summary>
    private void HandleDifferentKeys()
    {
        if (InputController.GetKeyAction("ShowPath").IsDown())
        {
            // The path lines are shown only while the key is held, as the release below hides
            // them.
            SetLinesAndPathIndicatorActive(true);
        }

        if (InputController.GetKeyAction("ShowPath").IsUp())
        {
            SetLinesAndPathIndicatorActive(false);
        }

        // Each press flips cursor visibility, and visibility decides whether HandleButtons
        // raycasts for dashboard clicks.
        if (InputController.GetKeyAction("ShowCursor").IsDown())
        {
            if (!Cursor.visible)
            {
                Cursor.visible = true;
            }
            else
            {
                Cursor.visible = false;
            }
        }

        //Двери
        if (InputController.GetKeyAction("Door1").IsDown())
        {
            // The door button is only rotated when both of the door's animations have finished,
            // the same condition Doors needs before it changes anything, so the button moves in
            // step with the door.
            if (GameObject.Find("Door1Button"))
            {
                if ((doorClose[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                     doorClose[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorClose[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                {
                    if ((doorOpen[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                         doorOpen[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorOpen[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                    {
                        // The direction follows door[0] as it is before Doors flips it: an open
                        // door (false) rotates the button one way, a closed one the other.
                        if (door[0] == false)
                        {
                            ButtonRotation(GameObject.Find("Door1Button").transform, false);
                        }
                        else
                        {
                            ButtonRotation(GameObject.Find("Door1Button").transform, true);
                        }
                    }
                }
            }

            // Called even when no Door1Button exists in the scene; Doors itself ignores the press
            // while an animation is still playing.
            Doors(0);
        }
        if (InputController.GetKeyAction("Door2").IsDown())
        {
            if (GameObject.Find("Door2Button"))
            {
                if ((doorClose[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                     doorClose[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorClose[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                {
                    if ((doorOpen[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                         doorOpen[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorOpen[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                    {
                        if (door[1] == false)
                        {
                            ButtonRotation(GameObject.Find("Door2Button").transform, false);
                        }
                        else
                        {
                            ButtonRotation(GameObject.Find("Door2Button").transform, true);
                        }
                    }
                }
            }

            Doors(1);
        }

        // The third door key has no button rotation; it only toggles the door.
        if (InputController.GetKeyAction("Door3").IsDown())
        {

            Doors(2);

        }


        //Гудок
        if (InputController.GetKeyAction("Horn").IsDown())
        {
            // The horn plays while the key is held and stops on release.
            GudokSound.GetComponent<AudioSource>().Play();
        }
        if (InputController.GetKeyAction("Horn").IsUp())
        {
            GudokSound.GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// Either object may be missing; only the assigned ones are switched.
    /// </summary>
    private void SetLinesAndPathIndicatorActive(bool value)
    {
        if (Lines)
        {
            Lines.SetActive(value);
        }
        if (PathIndicator)
        {
            PathIndicator.SetActive(value);
        }

    }

    /// <summary>
    /// The idle sound object is optional; when assigned it is on only while the engine runs below
    /// speed 2.
    /// </summary>
    private void HandleBusIdleSound()
    {
        if (ZvukKogdaAvtobusStoit)
        {
            if (VehicleController.speed < 2 && zaveden)
            {
                ZvukKogdaAvtobusStoit.SetActive(true);
            }
            else
            {
                ZvukKogdaAvtobusStoit.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Camera keys choose the view. Camera1 to Camera4 set the index to 0 to 3 directly, while
    /// ChangeCameraView applies the stored index. Each case then sets the index to the next view,
    /// so the cycle is smooth follow, mouse orbit, camera3, hood, then back to smooth follow. The
    /// rear cameras are on only in the camera3 and hood views.
    /// </summary>
    private void HandleCameraChange()
    {
        if (InputController.GetKeyAction("ChangeCameraView").IsDown() || InputController.GetKeyAction("Camera1").IsDown() || InputController.GetKeyAction("Camera2").IsDown() || InputController.GetKeyAction("Camera3").IsDown() || InputController.GetKeyAction("Camera4").IsDown())
        {
            // GameObject.Find only returns active objects, so a rear camera that is inactive at
            // the first key press is not found until a later press; once found it stays cached
            // even while deactivated.
            if (!rearCamera1)
            {
                rearCamera1 = GameObject.Find("RearCamera1");
            }
            if (!rearCamera2)
            {
                rearCamera2 = GameObject.Find("RearCamera2");
            }
            if (!rearCamera3)
            {
                rearCamera3 = GameObject.Find("RearCamera3");
            }

            if (InputController.GetKeyAction("Camera1").IsDown())
            {
                cameraChange = 0;
            }
            if (InputController.GetKeyAction("Camera2").IsDown())
            {
                cameraChange = 1;
            }
            if (InputController.GetKeyAction("Camera3").IsDown())
            {
                cameraChange = 2;
            }
            if (InputController.GetKeyAction("Camera4").IsDown())
            {
                cameraChange = 3;
            }

            // Only the case for the current index runs, and it leaves the index pointing at the
            // next view.
            switch (cameraChange)
            {
                case 3:
                    camera3.SetActive(false);
                    camera2.SetActive(false);
                    camera0.SetActive(true);

                    // The driver model is hidden only in the hood view.
                    _driver.SetActive(false);

                    cameraChange = 0;

                    if (rearCamera1)
                    {
                        rearCamera1.SetActive(true);
                    }
                    if (rearCamera2)
                    {
                        rearCamera2.SetActive(true);
                    }
                    if (rearCamera3)
                    {
                        rearCamera3.SetActive(true);
                    }
                    break;
                // Shows camera3 with the rear cameras on and the driver visible.
                case 2:
                    camera3.SetActive(true);
                    camera2.SetActive(false);
                    camera0.SetActive(false);

                    _driver.SetActive(true);

                    cameraChange = 3;

                    if (rearCamera1)
                    {
                        rearCamera1.SetActive(true);
                    }
                    if (rearCamera2)
                    {
                        rearCamera2.SetActive(true);
                    }
                    if (rearCamera3)
                    {
                        rearCamera3.SetActive(true);
                    }
                    break;
                // Both follow views use camera2 and differ only in the controller mode set here.
                case 1:
                    camera3.SetActive(false);
                    camera0.SetActive(false);
                    camera2.SetActive(true);

                    _driver.SetActive(true);

                    camera2.GetComponent<VehicleCameraController>().mode = VehicleCameraController.Mode.MouseOrbit;
                    cameraChange = 2;

                    if (rearCamera1)
                    {
                        rearCamera1.SetActive(false);
                    }
                    if (rearCamera2)
                    {
                        rearCamera2.SetActive(false);
                    }
                    if (rearCamera3)
                    {
                        rearCamera3.SetActive(false);
                    }
                    break;
                case 0:
                    camera0.SetActive(false);
                    camera3.SetActive(false);
                    camera2.SetActive(true);

                    _driver.SetActive(true);

                    // Smooth-follow view; the rear cameras are switched off here as in the orbit
                    // view.
                    camera2.GetComponent<VehicleCameraController>().mode = VehicleCameraController.Mode.SmoothFollow;
                    cameraChange = 1;

                    if (rearCamera1)
                    {
                        rearCamera1.SetActive(false);
                    }
                    if (rearCamera2)
                    {
                        rearCamera2.SetActive(false);
                    }
                    if (rearCamera3)
                    {
                        rearCamera3.SetActive(false);
                    }
                    break;
            }

        }
    }

    /// <summary>
    /// Runs every frame. It handles light key presses, blinks the turn signals from povorotniki and
    /// povorotnikiTime, and drives the brake light and brake sound from the controller's brake
    /// input.
    /// </summary>
    private void HandleLights()
    {
        //Свет фар
        if (InputController.GetKeyAction("OutsideLight").IsDown())
        {
            // The numbers 2 and 1 pick the dashboard knobs Knopka2 and Knopka1, so key presses
            // rotate the same knobs a mouse click would.
            SetLightsState(LightFary, LightFaryOFF, 2);
        }
        //Свет салона
        if (InputController.GetKeyAction("InsideLight").IsDown())
        {
            SetLightsState(LightSalon, LightSalonOFF, 1);
        }
        //Свет кабины
        if (InputController.GetKeyAction("CabLight").IsDown())
        {
            // No unlit object and no button number, so only the cab light itself is toggled.
            SetLightsState(LightSpeedometer);
        }
        if (InputController.GetKeyAction("TurnRightLight").IsDown())
        {
            // Pressing the same signal key twice turns that signal off; a different key switches
            // mode (see EnablePovorotniki).
            EnablePovorotniki(1);
        }
        if (InputController.GetKeyAction("TurnLeftLight").IsDown())
        {
            EnablePovorotniki(-1);
        }
        if (InputController.GetKeyAction("EmergencyLights").IsDown())
        {
            EnablePovorotniki(2);
        }

        // The timer only runs while a signal is on; EnablePovorotniki resets it to 0 when the
        // signal is turned off.
        if (povorotniki != 0)
        {
            //СВетовая цикличность
            povorotnikiTime += Time.deltaTime * 7;
        }

        // Right signal: the left lamp is forced off every frame and the right lamp flips each time
        // the timer passes 1, after which the timer restarts.
        if (povorotniki == 1)
        {
            Left.SetActive(false);

            if (LeftOFF)
            {
                LeftOFF.SetActive(true);
            }

            //Через сколько мигать
            if (povorotnikiTime > 1f)
            {
                if (!Right.active)
                {
                    Right.SetActive(true);
                    if (RightOFF)
                    {
                        RightOFF.SetActive(false);
                    }
                }
                else
                {
                    Right.SetActive(false);
                    if (RightOFF)
                    {
                        RightOFF.SetActive(true);
                    }
                }
                povorotnikiTime = 0f;
            }
        }
        // Left signal, mirroring the right-signal branch.
        if (povorotniki == -1)
        {
            Right.SetActive(false);
            if (RightOFF)
            {
                RightOFF.SetActive(true);
            }

            //Через сколько мигать
            if (povorotnikiTime > 1f)
            {
                if (!Left.active)
                {
                    Left.SetActive(true);
                    if (LeftOFF)
                    {
                        LeftOFF.SetActive(false);
                    }
                }
                else
                {
                    Left.SetActive(false);
                    if (LeftOFF)
                    {
                        LeftOFF.SetActive(true);
                    }
                }
                povorotnikiTime = 0f;
            }
        }
        // Hazard mode: both lamps flip together, following the left lamp's current state, so they
        // stay in phase.
        if (povorotniki == 2)
        {
            //Через сколько мигать
            if (povorotnikiTime > 1f)
            {
                if (!Left.active)
                {
                    Left.SetActive(true);
                    Right.SetActive(true);
                    if (LeftOFF)
                    {
                        LeftOFF.SetActive(false);
                    }
                    if (RightOFF)
                    {
                        RightOFF.SetActive(false);
                    }
                }
                else
                {
                    Left.SetActive(false);
                    Right.SetActive(false);
                    if (LeftOFF)
                    {
                        LeftOFF.SetActive(true);
                    }
                    if (RightOFF)
                    {
                        RightOFF.SetActive(true);
                    }
                }
                povorotnikiTime = 0f;
            }
        }

        // The brake light follows brakeInput every frame; the brake sound only starts while moving
        // faster than 0.2.
        if (VehicleController.brakeInput > 0)
        {
            BreakLight.SetActive(true);
            if (BreakLightOFF)
            {
                BreakLightOFF.SetActive(false);
            }

            if (VehicleController.speed > 0.2)
            {
                // Volume rises every frame while braking above 0.2; the else branch resets it to 0
                // so the next braking fades in again.
                BreakSound.GetComponent<AudioSource>().volume += 0.02f;

                if (!BreakSound.GetComponent<AudioSource>().isPlaying)
                {
                    BreakSound.GetComponent<AudioSource>().Play();
                }
            }

        }
        else
        {
            BreakLight.SetActive(false);
            if (BreakLightOFF)
            {
                BreakLightOFF.SetActive(true);
            }
            BreakSound.GetComponent<AudioSource>().Stop();
            BreakSound.GetComponent<AudioSource>().volume = 0f;
        }


        // Cuts the brake sound once speed is 0 or below, even while the brake is still held.
        if (BreakSound.GetComponent<AudioSource>().isPlaying && VehicleController.speed <= 0f)
        {
            BreakSound.GetComponent<AudioSource>().Stop();
            BreakSound.GetComponent<AudioSource>().volume = 0f;
        }
    }

    /// <summary>
    /// Plays the click, flips onObject's own active flag and sets offObject to the opposite. When
    /// buttonNumber is not the -1000 default, the dashboard knob named Knopka plus that number is
    /// rotated, with TurnOn equal to the new light state.
    /// </summary>
    private void SetLightsState(GameObject onObject, GameObject offObject = null, int buttonNumber = -1000)
    {
        KnopkaSound.GetComponent<AudioSource>().Play();

        // Based on activeSelf, so the toggle follows the object's own flag even when a parent is
        // inactive.
        bool value = !onObject.activeSelf;

        onObject.SetActive(value);

        if (offObject)
        {
            offObject.SetActive(!value);
        }

        if (buttonNumber != -1000)
        {
            Buttons(value, buttonNumber.ToString());
        }
    }

    /// <summary>
    /// Pressing the active mode again turns signals off; any other mode replaces the current one.
    /// The hazard knob Knopka3 is rotated when hazard turns on, and rotated back when hazard turns
    /// off or is replaced by a turn signal. For example, going from hazard (2) to left (-1) rotates
    /// Knopka3 back and sets povorotniki to -1, and HandleLights then forces the right lamp off.
    /// </summary>
    private void EnablePovorotniki(int number)
    {
        if (povorotniki == number)
        {
            povorotniki = 0;
            povorotnikiTime = 0f;
            // When a single signal is turned off only its own lamp needs hiding, since the blink
            // branch already kept the other lamp off.
            if (number == 2 || number == 1)
            {
                Right.SetActive(false);
            }
            if (number == 2 || number == -1)
            {
                Left.SetActive(false);
            }

            // Both unlit objects are shown, so no side stays visually lit after turning off.
            if (LeftOFF)
            {
                LeftOFF.SetActive(true);
            }
            if (RightOFF)
            {
                RightOFF.SetActive(true);
            }
            if (number == 2)
            {
                Buttons(true, "3");
            }
            povorotnikiSound.GetComponent<AudioSource>().Stop();
        }
        else
        {
            // Leaving hazard for a turn signal rotates the hazard knob back, since hazard was
            // turned off without pressing it again.
            if (povorotniki == 2 && number != 2)
            {
                Buttons(true, "3");
            }

            povorotniki = number;
            povorotnikiSound.GetComponent<AudioSource>().Play();

            if (number == 2)
            {
                Buttons(false, "3");
            }
        }
    }

    /// <summary>
    /// Does nothing without a first wiper. The Wipers key toggles both wipers; while a wiper's flag
    /// is on its clip restarts each time normalizedTime reaches 1 (one full sweep), and when the
    /// flag is off the current sweep is allowed to finish before the sound stops and the Animator
    /// is disabled, which leaves the blade at the clip's end pose.
    /// </summary>
    private void HandleWipers()
    {
        if (!wiper) 
            return;

        if (InputController.GetKeyAction("Wipers").IsDown())
        {
            // The second wiper is toggled on the same key press only when it exists.
            FirstWiper();

            if (wiper2)
            {
                SecondWiper();
            }
        }
        if (wipersOn)
        {
            // normalizedTime of 1 or more means the sweep has finished; playing from time 0 starts
            // the next one.
            if ((wiper.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime) >= 1)
                wiper.GetComponent<Animator>().Play("WindscreenWiper", 0, 0);
        }
        else
        {
            if ((wiper.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime) >= 1)
            {
                // Disabling the Animator after the last sweep keeps the blade still until
                // FirstWiper enables it again.
                wiper.GetComponent<AudioSource>().Stop();
                wiper.GetComponent<Animator>().enabled = false;
            }
        }
        if (wiper2)
        {
            if (wipersOn2)
            {
                if ((wiper2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime) >= 1)
                    wiper2.GetComponent<Animator>().Play("WindscreenWiper", 0, 0);
            }
            else
            {
                if ((wiper2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime) >= 1)
                {
                    wiper2.GetComponent<AudioSource>().Stop();
                    wiper2.GetComponent<Animator>().enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// Public so other components can call it. Each call plays the click and flips wipersOn. When
    /// turning on, the clip is restarted only if the wiper sound is not already playing, so
    /// switching back on during the final sweep continues that sweep. The knob Knopka6 is rotated
    /// to match the new state.
    /// </summary>
    public void FirstWiper()
    {
        KnopkaSound.GetComponent<AudioSource>().Play();

        if (!wipersOn)
        {
            wiper.GetComponent<Animator>().enabled = true;
            if (!wiper.GetComponent<AudioSource>().isPlaying)
            {
                wiper.GetComponent<Animator>().Play("WindscreenWiper", 0, 0);

                wiper.GetComponent<AudioSource>().Play();
            }         
            Buttons(true, "6");
            wipersOn = true;
        }
        else
        {
            wipersOn = false;
            Buttons(false, "6");
        }
    }

    /// <summary>
    /// Same toggle as FirstWiper for wiper2, with its own flag; it rotates the same Knopka6 knob.
    /// </summary>
    public void SecondWiper()
    {
        KnopkaSound.GetComponent<AudioSource>().Play();

        if (!wipersOn2)
        {
            wiper2.GetComponent<Animator>().enabled = true;
            if (!wiper2.GetComponent<AudioSource>().isPlaying)
            {
                wiper2.GetComponent<Animator>().Play("WindscreenWiper", 0, 0);

                wiper2.GetComponent<AudioSource>().Play();
            }           
            Buttons(true, "6");
            wipersOn2 = true;
        }
        else
        {
            wipersOn2 = false;
            Buttons(false, "6");
        }
    }

    /// <summary>
    /// Chooses the gear and limits speed and force each frame. Automatic mode shifts by speed with
    /// a gap between up and down points and uses the reverse flag from VehicleStandardInput. Manual
    /// mode takes the gear from BusInput, stalls the engine on misuse, limits speed when the gear
    /// does not fit the current speed, and removes drive force in neutral or while the clutch is
    /// pressed.
    /// </summary>
    private void HandleGears()
    {
        // Restores the forward speed limit each frame so a cut made by WrongGear lasts only for
        // the frame it is set in.
        VehicleController.maxSpeedForward = gears[gears.Length - 1].maxSpeed;

        if (automatic) // Automatic - OK
        {
            //если есть газ и скорость 0 то включается 1 передача
            if (VehicleController.throttleInput > 0 && gear == 0)
            {
                // Pressing the throttle in neutral engages first gear.
                gear = 1;
            }

            // gear is 1-based, so gears[gear] is the next gear up and gears[gear - 1] the current
            // one.
            if (gear > 0)
            {
                if (gear < gears.Length)
                {
                    // Upshift point: the next gear's minSpeed plus the gap between the current
                    // gear's maxSpeed and that minSpeed divided by 1.75. For example, with gear 1
                    // as {0, 30} and gear 2 as {20, 50}, the bus shifts up above 20 + 10 / 1.75,
                    // about 25.7.
                    if (VehicleController.speed > gears[gear].minSpeed + ((gears[gear - 1].maxSpeed - gears[gear].minSpeed) / 1.75))
                    {
                        gear++;
                    }
                }

                if (gear > 1)
                {
                    // Downshift point: the current gear's minSpeed minus the overlap with the gear
                    // below. With the same gears, gear 2 drops back below 20 - (30 - 20) = 10, so
                    // speeds between 10 and about 25.7 keep the current gear and do not flip it
                    // back and forth.
                    if (VehicleController.speed < gears[gear - 1].minSpeed - (gears[gear - 2].maxSpeed - gears[gear - 1].minSpeed))
                    {
                        gear--;
                    }
                }
                else if (VehicleController.speed < 0.3f && VehicleController.throttleInput <= 0)
                {
                    gear = 0;
                }

            }

            // The reverse flag overrides the computed gear; once it clears, the gear goes back to
            // neutral rather than to a forward gear.
            if (vehicleStandardInput.reverse)
            {
                gear = -1;
            }
            else if (gear == -1) gear = 0;
        }
        else
        {
            // Manual mode starts each frame from the base force; the checks below and HandleEngine
            // can lower it to 0.
            VehicleController.maxDriveForce = maxDriveForce;

            if (BusInput.isAnyGearInputActive)
            {
                // ChangeGear only plays the shift sound when the requested gear differs from the
                // current one.
                ChangeGear(BusInput.activeGear);
            }

            if (zaveden)
            {
                // Selecting a gear without holding the clutch stalls the engine.
                if (!BusInput.isClutchActive && BusInput.isAnyGearInputActive)
                {
                    StopEngine();
                }
                // A positive speed above 1 means the bus is moving forward, so engaging reverse
                // then stalls the engine.
                if (VehicleController.speed > 1 && gear == -1)
                {
                    StopEngine();
                }
            }

            if (!BusInput.isClutchActive)
            {
                // Gear-fit checks apply only with the clutch released and a forward gear within
                // the gears array.
                if (gear > 0 && gear <= gears.Length)
                {
                    // The loop index is never used, and the loop ends after its first pass, so
                    // the check runs once per frame.
                    for (int i = 1; i <= gears.Length; i++)
                    {
                        if (VehicleController.speed > gears[gear - 1].maxSpeed)
                        {
                            // Over the gear's top speed, WrongGear lowers the forward limit for
                            // this frame.
                            WrongGear(gears[gear - 1].maxSpeed, true);
                        }
                        if (VehicleController.speed < gears[gear - 1].minSpeed) // Минимальная скорость для этой передачи
                        {
                            // Under the gear's minimum speed, WrongGear caps the forward limit at
                            // 5 for this frame.
                            WrongGear(gears[gear - 1].minSpeed, false);
                        }
                        break;
                    }
                }

                //Если скорость небольшая то глохнет
                if (zaveden)
                {
                    // The engine stalls when any of these holds: a forward gear at speed 0.1 or
                    // less without throttle in first gear; reverse at speed -0.1 or above without
                    // throttle; first gear with throttle while rolling back to -0.2 or with the
                    // handbrake (ruchnik) on; or reverse with throttle while rolling forward to
                    // 0.2 or with the handbrake on.
                    if (((VehicleController.speed <= 0.1 && gear > 0) && (!((gear == 1 || gear == -1) && VehicleController.throttleInput > 0)))
                     || ((VehicleController.speed >= -0.1 && gear == -1 && VehicleController.throttleInput == 0)
                     || ((VehicleController.throttleInput > 0 && gear == 1 && (VehicleController.speed <= -0.2 || vehicleStandardInput.ruchnik))
                     || (VehicleController.throttleInput > 0 && gear == -1 && (VehicleController.speed >= 0.2 || vehicleStandardInput.ruchnik)))))
                    {
                        StopEngine();
                    }
                }
            }

            if (gear == 0 || BusInput.isClutchActive)
            {
                // Neutral or a held clutch gives no drive force, which overrides the base force
                // set at the start of the manual branch.
                VehicleController.maxDriveForce = 0;
            }
        }

    }

    /// <summary>
    /// Playing the sound only on a real change keeps it from repeating each frame while a gear
    /// input stays held.
    /// </summary>
    private void ChangeGear(int newGear)
    {
        if (newGear == gear)
        {
            return;
        }

        peredachaSound.GetComponent<AudioSource>().Play();
        gear = newGear;
    }

    /// <summary>
    /// Handles the StartEngine key. A press clears DvigVukl and either plays the starter sound
    /// (engine off) or stops the engine (engine on). While the key is held and fuel is available,
    /// busAudio is enabled once the starter clip passes 80 percent, and when the clip has ended
    /// StartEngine is called if busAudio is on, in manual mode only with the clutch pressed or in
    /// neutral. Releasing the key early stops the starter and turns busAudio off. For example, with
    /// a 2 s starter clip the engine sound comes on after 1.6 s of holding and the engine starts
    /// when the clip ends.
    /// </summary>
    private void HandleEngine()
    {
        if (InputController.GetKeyAction("StartEngine").IsDown())
        {
            DvigVukl = false;

            if (!zaveden)
            {
                zapuskSound.GetComponent<AudioSource>().Play();
            }

            if (zaveden)
            {
                StopEngine();
            }
        }

        // Releasing before the engine has started cancels the attempt, so the key must be held
        // through the whole starter clip.
        if (InputController.GetKeyAction("StartEngine").IsUp() && !zaveden)
        {
            busAudio.enabled = false;

            if (zapuskSound.GetComponent<AudioSource>().isPlaying)
            {
                zapuskSound.GetComponent<AudioSource>().Stop();
            }
        }

        if (InputController.GetKeyAction("StartEngine").IsActive())
        {
            // Without a gas handler there is no fuel check.
            if (!busGasHandler || busGasHandler.IsHaveGas())
            {
                // Ratio of playback time to clip length; above 0.8 the engine sound is enabled,
                // which StartEngine's path below requires.
                if (!zaveden && zapuskSound.GetComponent<AudioSource>().time / zapuskSound.GetComponent<AudioSource>().clip.length > 0.8f)
                {
                    busAudio.enabled = true;
                }
                // DvigVukl is true right after StopEngine during the same press, so holding the
                // key after stopping does not restart; the starter must also have finished.
                if (!DvigVukl && !zapuskSound.GetComponent<AudioSource>().isPlaying)
                {
                    // Запуск двигателя
                    if (!automatic)
                    {
                        // Manual starts need the clutch pressed or neutral selected.
                        if (BusInput.isClutchActive || gear == 0)
                        {
                            if (busAudio.enabled == true)
                            {
                                StartEngine();
                            }
                        }
                        else if (!zaveden)
                        {
                            // Starting in gear without the clutch turns the engine sound off, so
                            // the busAudio.enabled check for StartEngine fails.
                            busAudio.enabled = false;
                        }
                    }
                    else if (busAudio.enabled == true)
                    {
                        StartEngine();
                    }
                }
            }
        }

        // A stopped engine in manual mode gives no drive force, overriding anything set earlier
        // this frame.
        if (!automatic && !zaveden)
        {
            VehicleController.maxDriveForce = 0;
        }
    }

    /// <summary>
    /// Computes curRpm, which only drives the tachometer needle here. With the engine running and
    /// the clutch released (or in automatic), RPM comes from the gear and the speed within that
    /// gear's band; with the clutch pressed in manual, it rises and falls freely with throttle. The
    /// final clamp keeps automatic at idle or above, while manual can fall to 0 below a gear's
    /// minimum speed. With the engine off it is 0.
    /// </summary>
    private void HandleRPM()
    {
        //Если автобус заведен то крутим обороты на холостых оборотах
        if (zaveden)
        {
            //В нейтрали или на сцеплении
            if (!BusInput.isClutchActive || automatic)
            {
                // Neutral: in manual the throttle revs the engine, in automatic RPM falls back;
                // the clamp keeps it between idle and maxRpm.
                if (gear == 0)
                {
                    if (VehicleController.throttleInput > 0 && !automatic)
                    {
                        curRpm += maxRpm / (1f * (VehicleController.throttleInput)) * Time.deltaTime;
                    }
                    else
                    {
                        curRpm -= maxRpm * Time.deltaTime;
                    }

                    curRpm = Mathf.Clamp(curRpm, neutralRpm, maxRpm);
                }
                // Only forward motion in a forward gear is mapped here; standing still in gear
                // leaves curRpm unchanged apart from the final clamp.
                if (gear > 0 && VehicleController.speed > 0)
                {
                    if (VehicleController.speed >= gears[gear - 1].minSpeed)
                    {
                        // Below the top gear the band splits at the next gear's minSpeed into a
                        // linear part and a throttle-driven part.
                        if (gear < gears.Length) // Если мы не на максимальной передаче
                        {
                            // Linear part: RPM follows speed across this gear's range, from idle
                            // to gearUpRpm. For example, with the current gear as {0, 30} at speed
                            // 15 and default settings, t = 0.5, so curRpm = 600 + 0.5 * 900 =
                            // 1050.
                            if (VehicleController.speed <= gears[gear].minSpeed) // Если скорость меньше минимальной для следующей передачи
                            {
                                //линейно меняем обороты от холостых до оборотов переключения. Пример: 60km/h /50 - 80 = 60- 50/30(нашли %) = 0,33%, если мы 20%, то от 600 до 1600 обор переключ до 600+20% = 600 + 666 = 1266 обороты самые на данной скорости примерно
                                float selectedGearSpeedLine = Mathf.InverseLerp(gears[gear - 1].minSpeed, gears[gear - 1].maxSpeed, VehicleController.speed);
                                curRpm = Mathf.Lerp(neutralRpm, gearUpRpm, selectedGearSpeedLine);
                            }
                            else
                            {
                                if (VehicleController.throttleInput > 0)
                                {
                                    // Above the next gear's minSpeed the throttle raises RPM at
                                    // maxRpm / (10 / accelerateRpm * throttle) per second; with
                                    // full throttle and the defaults that is 6000 / 10 = 600 RPM
                                    // per second.
                                    curRpm += maxRpm / (10 / accelerateRpm * (VehicleController.throttleInput)) * Time.deltaTime;
                                }
                                else
                                {
                                    // Without throttle RPM falls at maxRpm per second, but never
                                    // below the speed-based floor set next.
                                    curRpm -= maxRpm / (1) * Time.deltaTime;
                                }
                                //плавно меняем обороты от оборотов переключения до максимальных. Пример: 80km/h / 70 - 90. = 80-70/20 = 0.5 * 1650 = 1225 так должно быть после переключения, ограничено I значением газа
                                float selectedGearSpeedLerp = Mathf.InverseLerp(gears[gear - 1].minSpeed, gears[gear - 1].maxSpeed, VehicleController.speed);
                                // The floor is the same speed line as the linear part, so
                                // releasing the throttle settles back on it instead of dropping to
                                // idle.
                                curRpm = Mathf.Clamp(curRpm, Mathf.Lerp(neutralRpm, gearUpRpm, selectedGearSpeedLerp), maxRpm);
                            }

                            // lastGear is updated every frame, so this test is true only on the
                            // first frame after a downshift.
                            if (lastGear > gear)
                            {
                                //читерский способ чтобы работало торможение двигателем, если скорость выше чем максимальная скорость для текущей передачи то меняем линейно обороты при торможении. 
                                if (VehicleController.speed > gears[gear - 1].maxSpeed)
                                {
                                    // Maps speed between the next gear's minSpeed and this gear's
                                    // maxSpeed onto idle to maxRpm. InverseLerp clamps to 0..1, so
                                    // with the current gear as {0, 30}, the next minSpeed 20 and
                                    // speed 32, the result is 1 and curRpm jumps to maxRpm.
                                    float minMaxLine = Mathf.InverseLerp(gears[gear].minSpeed, gears[gear - 1].maxSpeed, VehicleController.speed);
                                    curRpm = Mathf.Lerp(neutralRpm, maxRpm, minMaxLine);
                                }
                            }
                        }
                        else // Иначе если это последняя передача
                        {
                            // Top gear: the whole band from minSpeed to maxSpeed maps to idle up
                            // to maxRpm. For example, with the top gear as {40, 90} at speed 65
                            // and the defaults, t = 0.5 and curRpm = 600 + 0.5 * 5400 = 3300.
                            float minMaxLine = Mathf.InverseLerp(gears[gear - 1].minSpeed, gears[gear - 1].maxSpeed, VehicleController.speed);
                            curRpm = Mathf.Lerp(neutralRpm, maxRpm, minMaxLine);
                        }
                    }
                    else
                    {
                        //если скорость ниже чем минимальная для текущей передачи то меняем линейно между 0 оборотами и холостыми до лимита оборотов миним.скорости этой передачи. Пример (100 / 40) *0,3 = 0,75% * (600 (холостые) - 0 (обороты до 40 км/ч)) = 0.75% * 600 = 450 обороты на 30 км/ч. 600 холост, 40 минималка этой передачи.
                        float minSpeedLine = Mathf.InverseLerp(0, (gears[gear - 1].minSpeed), VehicleController.speed);
                        curRpm = Mathf.Lerp(0, neutralRpm, minSpeedLine);
                    }
                }
                //Если задняя передача, то обороты увеличиваются от холостых до максимальных с увеличением скорости на передачи заднего хода
                if (gear < 0)
                {
                    // Reverse RPM grows from idle to maxRpm as the absolute speed nears
                    // VehicleController.maxSpeedReverse.
                    float reverseSpeedLine = Mathf.InverseLerp(0, VehicleController.maxSpeedReverse, Mathf.Abs(VehicleController.speed));
                    curRpm = Mathf.Lerp(neutralRpm, maxRpm, reverseSpeedLine);
                }
                // переменная с предыдущей передачей
                lastGear = gear;
            }
            else
            {
                // Clutch pressed in manual: RPM rises at maxRpm * throttle * 10 per second; with
                // the default 6000 and throttle 0.5 that is 30000 per second, so it reaches the
                // cap in a fraction of a second.
                if (VehicleController.throttleInput > 0)
                {
                    curRpm += maxRpm / (1 / (VehicleController.throttleInput * 10)) * Time.deltaTime;
                }
                else
                {
                    curRpm -= maxRpm * Time.deltaTime;
                }
                curRpm = Mathf.Clamp(curRpm, neutralRpm, maxRpm);
            }
            // Automatic never shows RPM below idle while running; manual allows 0 so the band
            // below a gear's minimum speed can read under idle.
            if (automatic)
            {
                curRpm = Mathf.Clamp(curRpm, (neutralRpm), maxRpm);
            }
            else
            {
                curRpm = Mathf.Clamp(curRpm, 0, maxRpm);
            }
        }
        //если не заведено то устанавливаем по нулям обороты
        else
        {
            // An engine that is off always reads 0, which HandleTahometr turns into the resting
            // needle position.
            if (curRpm != 0)
            {
                curRpm = 0;
            }
        }
    }

    /// <summary>
    /// Turns curRpm into a needle angle. The target z is the resting z plus (tahometerMaxAngle -
    /// resting z) times curRpm / maxRpm; for example, a resting z of 0, a maximum of 100 and 3000
    /// of 6000 RPM give 50 degrees. MoveTowards then moves the needle by Time.deltaTime * target /
    /// 0.3 per frame, a step proportional to the target angle. With the engine off the needle snaps
    /// back to its stored rotation.
    /// </summary>
    private void HandleTahometr()
    {
        if (tahometer)
        {
            if (zaveden)
            {
                //вычисление процентов оборотов
                float rpmPercent = (curRpm) / (maxRpm);
                float needRotate = 0;

                //Установка угла в градусах под проценты
                needRotate = TahometerStartRotation.eulerAngles.z + (tahometerMaxAngle - TahometerStartRotation.eulerAngles.z) * rpmPercent;

                // Блокируем rotate от нуля, когда он в движении к конечному значению и постепенно изменяем на ту скорость за указанное кол-во секунд
                tahometerRotate = Mathf.MoveTowards(tahometerRotate, needRotate, Time.deltaTime * (needRotate) / 0.3f);
                // Получаем текущее вращение тахометра
                Vector3 rotation = tahometer.transform.localEulerAngles;
                // Изменение угла вращения на одной оси
                rotation.z = tahometerRotate;
                // Присваиваем трансформу тахометра спереди наше значение
                tahometer.transform.localEulerAngles = rotation;
            }
            else
            {
                // Resetting tahometerRotate as well makes the needle start from rest the next time
                // the engine runs.
                tahometerRotate = TahometerStartRotation.eulerAngles.z;
                tahometer.transform.localRotation = TahometerStartRotation;
            }

        }
    }

    /// <summary>
    /// Rotates a button relative to its current local angles around the axis set by knopkiRotation:
    /// TurnOn false adds the step, true subtracts it. The step is rotationAngle, or 20 degrees on x
    /// and 40 degrees on y or z when rotationAngle is 0. Because each call is relative, a button
    /// only returns to its rest pose when on and off calls stay paired.
    /// </summary>
    public void ButtonRotation(Transform but, bool TurnOn)//Кнопка и значение включения (да/нет)
    {
            if (rotationAngle == 0)
            {
                if (TurnOn == false)
                {
                    if (knopkiRotation == 0)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x + 20f, but.localEulerAngles.y, but.localEulerAngles.z);
                    }
                    if (knopkiRotation == 1)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x, but.localEulerAngles.y + 40f, but.localEulerAngles.z);
                    }
                    if (knopkiRotation == 2)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x, but.localEulerAngles.y, but.localEulerAngles.z + 40f);
                    }
                }
                else
                {
                    if (knopkiRotation == 0)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x - 20f, but.localEulerAngles.y, but.localEulerAngles.z);
                    }
                    if (knopkiRotation == 1)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x, but.localEulerAngles.y - 40f, but.localEulerAngles.z);
                    }
                    if (knopkiRotation == 2)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x, but.localEulerAngles.y, but.localEulerAngles.z - 40f);
                    }
                }
            }
            else
            {
                if (TurnOn == false)
                {
                    if (knopkiRotation == 0)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x + rotationAngle, but.localEulerAngles.y, but.localEulerAngles.z);
                    }
                    if (knopkiRotation == 1)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x, but.localEulerAngles.y + rotationAngle, but.localEulerAngles.z);
                    }
                    if (knopkiRotation == 2)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x, but.localEulerAngles.y, but.localEulerAngles.z + rotationAngle);
                    }
                }
                else
                {
                    if (knopkiRotation == 0)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x - rotationAngle, but.localEulerAngles.y, but.localEulerAngles.z);
                    }
                    if (knopkiRotation == 1)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x, but.localEulerAngles.y - rotationAngle, but.localEulerAngles.z);
                    }
                    if (knopkiRotation == 2)
                    {
                        but.localRotation = Quaternion.Euler(but.localEulerAngles.x, but.localEulerAngles.y, but.localEulerAngles.z - rotationAngle);
                    }
            }
            }
    }

    /// <summary>
    /// Hides the hint unless dontHideText is set, then works only while the cursor is visible. It
    /// casts a ray from the mouse through the active camera up to 5 units; when it hits a collider
    /// with a known name it shows a translated hint by the cursor and acts on the mouse. Toggles
    /// use GetMouseButtonDown, firing once per click, while the horn, windows, door panel and
    /// suspension use GetMouseButton, firing on every frame the button is held.
    /// </summary>
    private void HandleButtons() //Запускается только при включённой мыши для нажатия на кнопки
    {
        if (!dontHideText)
        {
            // Hiding first means the hint stays visible only while a known button is under the
            // cursor this frame.
            canvas.SetActive(false);
        }

        if (!Cursor.visible)
        {
            return;
        }


        // When several cameras are active the last matching check wins, so camera1 has the highest
        // priority and camera0 the lowest.
        if (camera0.activeInHierarchy)
        {
            ray = camera0.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        }

        if(camera2.activeInHierarchy)
        {
            ray = camera2.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        }

        if (camera3.activeInHierarchy)
        {
            ray = camera3.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        }

        if (camera1.activeInHierarchy)
        {
            ray = camera1.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        }

        // Editor-only line showing the same 5 unit ray that the raycast below uses.
        Debug.DrawRay(ray.origin, ray.direction * 5, Color.blue);
        // Only colliders within 5 units of the camera can be clicked.
        if (Physics.Raycast(ray, out hit, 5))
        {

            // The hint text follows the cursor, 15 pixels above it.
            playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15.0f);

            //Подсказки
            //Interior Light Driver Seat
            if (hit.collider.name == "DASHBOARD_button_4_lights_driver")
            {

                // This button has hint text only for ru and en; other languages keep whatever text
                // was set before.
                canvas.SetActive(true);
                if (actualLanguage == "ru")
                {
                    playerText.text = "Подсветка места водителя";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Interior Light on Driver Seat";
                }
                if (Input.GetMouseButtonDown(0))
                {
                    KnopkaSound.GetComponent<AudioSource>().Play();
                    // Shares state with the CabLight key through the light's active flag, so the
                    // key and the click toggle the same light.
                    if (LightSpeedometer.activeInHierarchy)
                    {
                        LightSpeedometer.SetActive(false);
                        ButtonRotation(hit.collider.transform, false);
                    }
                    else
                    {
                        LightSpeedometer.SetActive(true);
                        ButtonRotation(hit.collider.transform, true);
                    }

                }
            }

            // Knopka1 is also the knob SetLightsState rotates for the InsideLight key, so key and
            // click move the same knob.
            if (hit.collider.name == "Knopka1")
            {

                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Свет салона";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Interior Light";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Luzes de interior";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Innenbeleuchtung";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Luz Interior";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Lampes intérieures";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "차내등";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Luce interna";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Světla interiéru";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Kabin ışığı"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "内部灯光";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Lumini Interior";
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Oświetlenie wewnętrzne";
                }
                if (Input.GetMouseButtonDown(0))
                {
                    KnopkaSound.GetComponent<AudioSource>().Play();
                    // Only LightSalon itself is switched here; the key path through SetLightsState
                    // also switches LightSalonOFF.
                    if (LightSalon.active)
                    {
                        LightSalon.SetActive(false);
                        ButtonRotation(hit.collider.transform, false);
                    }
                    else
                    {
                        LightSalon.SetActive(true);
                        ButtonRotation(hit.collider.transform, true);
                    }

                }
            }

            // Knopka2 is the knob SetLightsState rotates for the OutsideLight key.
            if (hit.collider.name == "Knopka2")
            {

                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Фары";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Headlamps";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Faróis";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Scheinwerfer";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Faros";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Phares";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "전조등";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Fari";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Světlomety";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Farlar"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "车头灯";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Faruri";
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Światła przednie";
                }
                if (Input.GetMouseButtonDown(0))
                {
                    KnopkaSound.GetComponent<AudioSource>().Play();
                    if (LightFary.active)
                    {
                        LightFary.SetActive(false);
                        ButtonRotation(hit.collider.transform, false);
                    }
                    else
                    {
                        LightFary.SetActive(true);
                        ButtonRotation(hit.collider.transform, true);
                    }

                }
            }

            // Knopka3 is the hazard knob that EnablePovorotniki rotates for the EmergencyLights
            // key.
            if (hit.collider.name == "Knopka3")
            {

                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Аварийные огни";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Emergency lights";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Luzes de Emergência";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Notbeleuchtung";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Luces de emergencia";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Feux de détresse";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "비상등";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Luci di emergenza";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Výstražná světla";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Acil durum ışığı";
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "紧急双闪";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Avarii";
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Światła awaryjne"; 
                }
                if (Input.GetMouseButtonDown(0))//povorotniki аварийные огни. Mouse0 - кнопка
                {
                    // Sets hazard mode directly instead of calling EnablePovorotniki; the blink
                    // logic in HandleLights picks it up on the next frame.
                    if (povorotniki != 2)
                    {
                        povorotniki = 2;
                        povorotnikiSound.GetComponent<AudioSource>().Play();

                        ButtonRotation(hit.collider.transform, false);
                    }
                    else
                    {
                        // Turning off from here resets the timer and hides both lamps, as
                        // EnablePovorotniki does for hazard mode.
                        povorotniki = 0;
                        povorotnikiTime = 0;
                        Right.SetActive(false);
                        Left.SetActive(false);
                        povorotnikiSound.GetComponent<AudioSource>().Stop();

                        ButtonRotation(hit.collider.transform, true);
                    }
                }
            }
            //Двери
            if (hit.collider.name == "Knopka4")
            {

                // A single click toggles up to three doors in a row; Doors ignores indices at or
                // beyond door.Length and doors that are still animating.
                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Двери";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Doors";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Portas";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Türen";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Puertas";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Portières";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "문";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Porte";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Dveře";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Kapılar"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "车门";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Usi";
                }
                if (actualLanguage == "pl")
                { 
                    playerText.text = "Drzwi";
                }

                if (Input.GetMouseButtonDown(0))
                {
                    Doors(0);
                    Doors(1);
                    Doors(2);
                }
            }

            //Гудок
            if (hit.collider.name == "Knopka5")
            {
                // The horn plays while the mouse button is held over it and stops once the button
                // is released, as long as the cursor still hits this collider.
                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Гудок";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Horn";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Buzina";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Hupe";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Claxon";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Klaxon";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "경적";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Clacson";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Klakson";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Korna"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "喇叭";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Claxon";
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Klakson";
                }

                if (Input.GetMouseButton(0))
                {
                    if (!GudokSound.GetComponent<AudioSource>().isPlaying)
                    {
                        GudokSound.GetComponent<AudioSource>().Play();
                    }
                }
                else
                {
                    GudokSound.GetComponent<AudioSource>().Stop();
                }
            }


            //Окно на стороне где водитель
            if (hit.collider.name == "window_down")
            {
                // Shows the open hint for the button that lowers the driver window.
                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Открыть";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Open";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Aberto";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Öffnen";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Abrir";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Ouvrez le";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "여닫기";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Aperto";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Otevřít";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Açık"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "打开";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Deschideți";
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Otworzyć";
                }

                if (Input.GetMouseButton(0))
                {
                    // Both panes move together, but only the inner pane's local y is tested
                    // against windowMaxDown.
                    if (GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition.y > windowMaxDown)
                    {
                        if (!hit.collider.GetComponent<AudioSource>().isPlaying)
                        {

                            hit.collider.GetComponent<AudioSource>().Play();
                        }
                        // Lowers each pane by 0.2 units per second while held; with the default
                        // limits, going from 1.846 down to 1.13 is 0.716 units, about 3.6 s.
                        GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition = new Vector3(GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition.x, GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition.y - 0.2f * Time.deltaTime, GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition.z);
                        GameObject.Find("WINDOWS_DRIVER_ext").transform.localPosition = new Vector3(GameObject.Find("WINDOWS_DRIVER_ext").transform.localPosition.x, GameObject.Find("WINDOWS_DRIVER_ext").transform.localPosition.y - 0.2f * Time.deltaTime, GameObject.Find("WINDOWS_DRIVER_ext").transform.localPosition.z);
                    }
                }
                else
                {
                    // Releasing the mouse over the button stops the motor sound.
                    hit.collider.GetComponent<AudioSource>().Stop();
                }
            }
            //Окно на стороне где пассажиры
            if (hit.collider.name == "window_up")
            {
                // Shows the same open hint for the button that raises the driver window.
                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Открыть";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Open";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Aberto";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Öffnen";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Abrir";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Ouvrez le";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "여닫기";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Aperto";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Otevřít";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Açık"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "打开";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Deschideți";
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Otworzyć";
                }

                if (Input.GetMouseButton(0))
                {
                    // Raising stops once the inner pane's local y reaches windowMaxUp.
                    if (GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition.y < windowMaxUp)
                    {
                        if (!hit.collider.GetComponent<AudioSource>().isPlaying)
                        {
                            hit.collider.GetComponent<AudioSource>().Play();
                        }
                        // Raises both panes by 0.2 units per second, mirroring the lowering
                        // branch.
                        GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition = new Vector3(GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition.x, GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition.y + 0.2f * Time.deltaTime, GameObject.Find("WINDOWS_DRIVER_int").transform.localPosition.z);
                        GameObject.Find("WINDOWS_DRIVER_ext").transform.localPosition = new Vector3(GameObject.Find("WINDOWS_DRIVER_ext").transform.localPosition.x, GameObject.Find("WINDOWS_DRIVER_ext").transform.localPosition.y + 0.2f * Time.deltaTime, GameObject.Find("WINDOWS_DRIVER_ext").transform.localPosition.z);
                    }
                }
                else
                {
                    // The sound stops when the mouse is released over the button.
                    hit.collider.GetComponent<AudioSource>().Stop();
                }
            }

            //Двери
            if (hit.collider.name == "Door1Button")
            {
                // Clicking the button toggles the first door; as with the Door1 key, the click
                // sound and rotation only happen when both of its animations have finished, while
                // Doors(0) is always called.
                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Двери";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Doors";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Portas";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Türen";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Puertas";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Portières";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "문";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Porte";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Dveře";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Kapılar"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "车门";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Usi"; 
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Drzwi";
                }

                if (Input.GetMouseButtonDown(0))
                {
                    if ((doorClose[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                         doorClose[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorClose[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                    {
                        if ((doorOpen[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                             doorOpen[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorOpen[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                        {
                            KnopkaSound.GetComponent<AudioSource>().Play();
                            if (door[0] == false)
                            {
                                ButtonRotation(hit.collider.transform, false);
                            }
                            else
                            {
                                ButtonRotation(hit.collider.transform, true);
                            }
                        }
                    }
                    Doors(0);
                }
            }
            if (hit.collider.name == "Door2Button")
            {
                // Same as the first door button, for door index 1.
                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Двери";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Doors";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Portas";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Türen";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Puertas";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Portières";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "문";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Porte";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Dveře";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Kapılar"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "车门";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Usi"; 
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Drzwi";
                }

                if (Input.GetMouseButtonDown(0))
                {
                    if ((doorClose[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                         doorClose[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorClose[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                    {
                        if ((doorOpen[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                             doorOpen[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorOpen[1].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                        {
                            KnopkaSound.GetComponent<AudioSource>().Play();
                            if (door[1] == false)
                            {
                                ButtonRotation(hit.collider.transform, false);
                            }
                            else
                            {
                                ButtonRotation(hit.collider.transform, true);
                            }
                        }
                    }
                    Doors(1);
                }
            }
            if (hit.collider.name == "Door3Button")
            {
                // Same as the first door button, for door index 2.
                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Двери";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Doors";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Portas";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Türen";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Puertas";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Portières";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "문";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Porte";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Dveře";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Kapılar"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "车门";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Usi"; 
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Drzwi";
                }

                if (Input.GetMouseButtonDown(0))
                {
                    if ((doorClose[2].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                         doorClose[2].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorClose[2].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                    {
                        if ((doorOpen[2].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                             doorOpen[2].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorOpen[2].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                        {
                            KnopkaSound.GetComponent<AudioSource>().Play();
                            if (door[2] == false)
                            {
                                ButtonRotation(hit.collider.transform, false);
                            }
                            else
                            {
                                ButtonRotation(hit.collider.transform, true);
                            }
                        }
                    }
                    Doors(2);
                }
            }

            //Двери Пульт

            if (hit.collider.name == "KnopkaDoor1Open" || hit.collider.name == "KnopkaDoor2Open" || hit.collider.name == "KnopkaDoor3Open" || hit.collider.name == "KnopkaDoor1Close" || hit.collider.name == "KnopkaDoor2Close" || hit.collider.name == "KnopkaDoor3Close")
            {
                // Door panel buttons act while the mouse is held. An Open button acts only when
                // its door is closed (door[i] true) and a Close button only when it is open, so
                // once the door's state flips, holding the button does not toggle it back. The
                // second argument to Buttons gets the Knopka prefix, so it names the same object
                // that was clicked.
                canvas.SetActive(true);

                if (actualLanguage == "ru")
                {
                    playerText.text = "Двери";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Doors";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Portas";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Türen";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Puertas";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Portières";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "문";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Porte";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Dveře";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Kapılar"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "车门";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Usi"; 
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Drzwi";
                }

                if (Input.GetMouseButton(0))
                {
                    if (hit.collider.name == "KnopkaDoor1Open" && door[0] == true)
                    {
                        Doors(0);
                        Buttons(true, "Door1Open");
                    }
                    if (hit.collider.name == "KnopkaDoor2Open" && door[1] == true)
                    {
                        Doors(1);
                        Buttons(true, "Door2Open");
                    }
                    if (hit.collider.name == "KnopkaDoor3Open" && door[2] == true)
                    {
                        Doors(2);
                        Buttons(true, "Door3Open");
                    }
                    if (hit.collider.name == "KnopkaDoor1Close" && door[0] == false)
                    {
                        Doors(0);
                        Buttons(true, "Door1Close");
                    }
                    if (hit.collider.name == "KnopkaDoor2Close" && door[1] == false)
                    {
                        Doors(1);
                        Buttons(true, "Door2Close");
                    }
                    if (hit.collider.name == "KnopkaDoor3Close" && door[2] == false)
                    {
                        Doors(2);
                        Buttons(true, "Door3Close");
                    }
                }
            }

            //Подвеска

            if (hit.collider.name == "SuspensionButton")
            {
                // Every language except ru shows the English word for this button.
                canvas.SetActive(true);
                if (actualLanguage == "ru")
                {
                    playerText.text = "Подвеска";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Suspension";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Suspension"; 
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Suspension";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Suspension";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Suspension";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "Suspension";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Suspension";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Suspension";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Suspension"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "Suspension";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Suspension"; 
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Suspension";
                }

                if (Input.GetMouseButton(0))
                {
                    // Called every frame while held, but Suspension only starts a move when none
                    // is running, and what it starts depends on the current height.
                    Suspension();
                }
            }

            if (hit.collider.name == "Knopka6")
            {
                // Controls only the first wiper; the second wiper is switched only by the Wipers
                // key.
                canvas.SetActive(true);
                if (actualLanguage == "ru")
                {
                    playerText.text = "Стеклоочистители";
                }
                if (actualLanguage == "en")
                {
                    playerText.text = "Windscreen Wipers";
                }
                if (actualLanguage == "br")
                {
                    playerText.text = "Limpa Parabrisas";
                }
                if (actualLanguage == "de")
                {
                    playerText.text = "Scheibenwischer";
                }
                if (actualLanguage == "es")
                {
                    playerText.text = "Limpiaparabrisas";
                }
                if (actualLanguage == "fr")
                {
                    playerText.text = "Essuie-glaces";
                }
                if (actualLanguage == "ko")
                {
                    playerText.text = "앞유리 와이퍼";
                }
                if (actualLanguage == "it")
                {
                    playerText.text = "Tergicristalli";
                }
                if (actualLanguage == "cz")
                {
                    playerText.text = "Stěrače čelního skla";
                }
                if (actualLanguage == "tr")
                {
                    playerText.text = "Ön cam sileceği"; 
                }
                if (actualLanguage == "cn")
                {
                    playerText.text = "雨刷器";
                }
                if (actualLanguage == "ro")
                {
                    playerText.text = "Ștergătoare de parbriz"; 
                }
                if (actualLanguage == "pl")
                {
                    playerText.text = "Wycieraczki";
                }

                if (Input.GetMouseButtonDown(0))
                {
                    KnopkaSound.GetComponent<AudioSource>().Play();

                    // The first if/else keeps wipersOn unchanged and rotates the knob according to
                    // it; the block after it then flips wipersOn, so overall each click toggles
                    // the wiper once.
                    if (wipersOn)
                    {
                        wipersOn = true;
                        ButtonRotation(hit.collider.transform, false);
                    }
                    else
                    {
                        wipersOn = false;
                        ButtonRotation(hit.collider.transform, true);
                    }

                    // Turning on re-enables the Animator and restarts the sweep only if the wiper
                    // sound is not already playing.
                    if (!wipersOn)
                    {
                        wiper.GetComponent<Animator>().enabled = true;
                        if (!wiper.GetComponent<AudioSource>().isPlaying)
                        {
                            wiper.GetComponent<Animator>().Play("WindscreenWiper", 0, 0);

                            wiper.GetComponent<AudioSource>().Play();
                        }
                        wipersOn = true;
                    }
                    else
                    {
                        wipersOn = false;
                    }
                    // Applies the same restart or stop-at-end rule that HandleWipers applies every
                    // frame.
                    if (wipersOn)
                    {
                        if ((wiper.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime) >= 1)
                            wiper.GetComponent<Animator>().Play("WindscreenWiper", 0, 0);
                    }
                    else
                    {
                        if ((wiper.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime) >= 1)
                        {
                            wiper.GetComponent<AudioSource>().Stop();
                            wiper.GetComponent<Animator>().enabled = false;
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Starts a suspension move when none is running. The first call saves the current distance of
    /// wheels[1] as OldPosition. If wheels[1] is at that distance the bus starts lowering (state
    /// 1), otherwise it starts rising back (state 2), and the sound plays once per start.
    /// </summary>
    private void Suspension()
    {

        if (OldPosition == 0)
        {
            OldPosition = GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance;
        }
        // The two checks are mutually exclusive, and the first sets PodveskaUpDown to 1, so the
        // second cannot also fire in the same call.
        if (PodveskaUpDown == 0 && GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance == OldPosition)
        {
            PodveskaUpDown = 1;
            SuspensionSound.GetComponent<AudioSource>().Play();
        }
        if (PodveskaUpDown == 0 && GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance != OldPosition)
        {
            PodveskaUpDown = 2;
            SuspensionSound.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Runs only on buses with Podveska set. The Suspension key starts a move; a running move
    /// changes the distance of wheels 1 and 3, and wheel 4 when there are more than four wheels, by
    /// 0.1 per second. Lowering stops at 0.2 and raising stops at OldPosition, both snapped
    /// exactly, which returns the state to 0. For example, from 0.4 down to 0.2 takes 2 s. Wheels 0
    /// and 2 are never changed, and at least four wheels are required.
    /// </summary>
    private void HandleSuspension()
    {
        if (!Podveska)
            return;

        if (InputController.GetKeyAction("Suspension").IsDown())
        {
            Suspension();
        }

        if (PodveskaUpDown != 0)
        {
            if (PodveskaUpDown == 1)//Опускаем вниз
            {

                // Only wheels[1] is compared with the limit; the other wheels follow it by the
                // same step each frame.
                if (GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance > 0.2f)
                {
                    GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance -= 0.1f * Time.deltaTime;
                    GetComponent<VehicleController>().wheels[3].wheelCollider.suspensionDistance -= 0.1f * Time.deltaTime;
                    if (GetComponent<VehicleController>().wheels.Length > 4)
                    {
                        GetComponent<VehicleController>().wheels[4].wheelCollider.suspensionDistance -= 0.1f * Time.deltaTime;
                    }
                }
                else
                {
                    // Snapping exactly to 0.2 lets Suspension later see that the bus is no longer
                    // at OldPosition and choose to raise it.
                    GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance = 0.2f;
                    GetComponent<VehicleController>().wheels[3].wheelCollider.suspensionDistance = 0.2f;
                    if (GetComponent<VehicleController>().wheels.Length > 4)
                    {
                        GetComponent<VehicleController>().wheels[4].wheelCollider.suspensionDistance = 0.2f;
                    }
                    PodveskaUpDown = 0;
                }
            }
            if (PodveskaUpDown == 2)//Поднимем вверх
            {

                if (GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance < OldPosition)
                {
                    GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance += 0.1f * Time.deltaTime;
                    GetComponent<VehicleController>().wheels[3].wheelCollider.suspensionDistance += 0.1f * Time.deltaTime;
                    if (GetComponent<VehicleController>().wheels.Length > 4)
                    {
                        GetComponent<VehicleController>().wheels[4].wheelCollider.suspensionDistance += 0.1f * Time.deltaTime;
                    }
                }
                else
                {
                    // Snapping exactly to OldPosition makes the equality test in Suspension choose
                    // lowering on the next press.
                    GetComponent<VehicleController>().wheels[1].wheelCollider.suspensionDistance = OldPosition;
                    GetComponent<VehicleController>().wheels[3].wheelCollider.suspensionDistance = OldPosition;
                    if (GetComponent<VehicleController>().wheels.Length > 4)
                    {
                        GetComponent<VehicleController>().wheels[4].wheelCollider.suspensionDistance = OldPosition;
                    }
                    PodveskaUpDown = 0;
                }
            }
        }
    }

    /// <summary>
    /// Finds the object named Knopka plus the given suffix and rotates it, with OnOff passed on as
    /// TurnOn; if no such object is active in the scene, nothing happens.
    /// </summary>
    private void Buttons(bool OnOff, string numberOfButton)
    {
        if (GameObject.Find("Knopka" + numberOfButton))
        {
            GameObject knopka1 = GameObject.Find("Knopka" + numberOfButton);

            if (OnOff == false)
            {
                ButtonRotation(knopka1.transform, false);
            }
            else
            {
                ButtonRotation(knopka1.transform, true);
            }
        }
    }

    /// <summary>
    /// Toggles door i when its animations are idle. If both animations have finished, door[i] is
    /// first set to false. If the open object is active and finished, the closing clip starts and
    /// door[i] becomes true. Otherwise, if door[i] is false and the closed object is finished, the
    /// opening clip starts. Setting door[i] true in the closing step skips the opening step, so one
    /// call moves the door only one way, and a call made while a clip is still playing changes
    /// nothing. Indices at or beyond door.Length are ignored.
    /// </summary>
    private void Doors(int i)
    {
        // Clearing the penalty flag on every call lets CheckDoorOpen charge again after the player
        // operates a door.
        fine = false;
        //Двери
        if(door.Length > i)
        {
            // normalizedTime * length >= length holds once a clip has reached its end, so this
            // block only runs when both the closing and the opening animation have finished.
            if ((doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                 doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
            {
                if ((doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                     doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                {
                    door[i] = false;
                }
            }

                // An active open object means the door is open; its closing clip starts only after
                // the opening clip has finished.
                if (doorOpen[i] && doorOpen[i].active == true)//Открытые двери door1, 2, 3
                {
                    if ((doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                         doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorOpen[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                    {
                        doorClose[i].SetActive(true);
                        // The pair is swapped: the close object is shown and its clip played from
                        // the start, then the open object is hidden.
                        doorClose[i].GetComponent<Animator>().Play("New AnimationNaoborot", 0, 0);
                        doorClose[i].GetComponent<AudioSource>().Play();
                        doorOpen[i].SetActive(false);
                        door[i] = true;
                    }
                }
                // door[i] false with the close object active means the door is closed and idle;
                // the opening clip starts only after the closing clip has ended.
                if (door[i] == false && doorClose[i].active == true)//Закрытые двери door1, 2, 3
                {
                    if ((doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime *
                         doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length) >= doorClose[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length)
                    {
                        doorOpen[i].SetActive(true);
                        // The opening clip plays from time 0 on the open object, and the close
                        // object is hidden right after.
                        doorOpen[i].GetComponent<Animator>().Play("New Animation", 0, 0);
                        doorOpen[i].GetComponent<AudioSource>().Play();
                        doorClose[i].SetActive(false);
                    }
                }

        }
    }

    /// <summary>
    /// Public and has no effect when the engine is already running; otherwise it marks the engine
    /// as running, sets the wheel bump volumes on VehicleAudio and restores the base drive force.
    /// </summary>
    public void StartEngine()
    {
        if (!zaveden)
        {
            zaveden = true;
            busAudio.wheels.bumpMinVolume = 0.1f;
            busAudio.wheels.bumpMaxVolume = 0.5f;

            VehicleController.maxDriveForce = maxDriveForce;
        }
    }

    /// <summary>
    /// Public and runs fully on every call, even when the engine is already off: it plays the stall
    /// sound, sets DvigVukl so the held start key cannot restart the engine, mutes busAudio and
    /// removes drive force.
    /// </summary>
    public void StopEngine()
    {
        DrigVuklSound.GetComponent<AudioSource>().Play();
        DvigVukl = true;
        zaveden = false;
        busAudio.enabled = false;
        VehicleController.maxDriveForce = 0;
    }

    /// <summary>
    /// Lowers the forward speed limit for the current frame, since HandleGears restores it at its
    /// start. When over the gear's top speed the limit is divided by ten times the excess; for
    /// example, a limit of 30 with a gear maximum of 20 at speed 22 becomes 30 / 20 = 1.5. When
    /// under the gear's minimum the limit becomes 5.
    /// </summary>
    private void WrongGear(float GearSpeed, bool isMore) //Если неверная передача
    {
        if (isMore)
        {
            VehicleController.maxSpeedForward = VehicleController.maxSpeedForward / ((VehicleController.speed - GearSpeed) * 10);
        }
        else
        {
            VehicleController.maxSpeedForward = 5f;
        }
    }

}
