/*
 * Drives a bus dashboard from the BusControl and EVP.VehicleController components on the same
 * GameObject. Start caches the initial angles of four needle transforms so that later updates keep
 * x and y fixed while only z moves. Each unpaused Update mirrors indicator, door and brake states
 * onto lamp materials, and toggles electronicStarted from the StartEngine key or from a click. It
 * then moves the needles toward fixed limits and shows localized hover text for named colliders
 * under BC.hit, handling clicks on those colliders. A click on EngineStart sets zapusk, and while
 * the mouse stays held the cranking logic at the end of Update enables busAudio and calls
 * BC.StartEngine once its conditions hold.
 */
using InputSystem;
using UnityEngine;

public class LAZ695 : MonoBehaviour
{
    /// <summary>
    /// These two objects are always toggled opposite to each other, and each may be left unassigned
    /// because both are null-checked.
    /// </summary>
    public GameObject GabaritnySvet;
    public GameObject GabaritnySvetOFF;
    /// <summary>
    /// The three brake lamps are switched together, but only tormozLight's slot 0 is compared, so
    /// tormozLight2 and tormozLight3 are rewritten whenever the first one changes.
    /// </summary>
    public GameObject tormozLight;
    public GameObject tormozLight2;
    public GameObject tormozLight3;
    public GameObject emergencyLight;
    public GameObject DoorLight;
    /// <summary>
    /// Tormoz_ON and Tormoz_OFF serve the emergency, door and brake lamps; Tormoz_ON also marks the
    /// fog lamps as on.
    /// </summary>
    public Material Tormoz_ON;
    public Material Tormoz_OFF;
    /// <summary>
    /// Used only when the podfarniki lamps are switched off.
    /// </summary>
    public Material LightOFFTexture;
    /// <summary>
    /// Scratch array shared by every material swap; each swap reads a renderer's array, replaces
    /// slot 0 and assigns the array back.
    /// </summary>
    public Material[] tempMaterial;
    public bool dashboardStart;
    public bool electronicStarted;
    /// <summary>
    /// Start reads all four needle transforms, so each must be assigned before the component
    /// starts.
    /// </summary>
    public Transform manometerArrow;
    public Transform manometerArrow2;
    public Transform TemperatureArrow;
    public Transform RightArrow;
    public GameObject podfarniki1;
    public GameObject podfarniki2;
    public GameObject podfarniki3;
    public GameObject podfarniki4;
    public GameObject InsideLight2;

    private void Start()
    {
        // The cached x and y are written back on every needle move, so only z ever changes after
        // this point.
        this.defaultLocalAnglesOfManometerArrow = this.manometerArrow.localEulerAngles;
        this.defaultLocalAnglesOfManometerArrow2 = this.manometerArrow2.localEulerAngles;
        this.defaultLocalAnglesOfRightArrow = this.RightArrow.localEulerAngles;
        this.defaultLocalAnglesOfTemperatureArrow = this.TemperatureArrow.localEulerAngles;
    }

    private void Update()
    {
        // The lookups repeat each frame until found. The rest of Update dereferences BC and VC, so
        // both components must be present on this GameObject.
        if (!this.VC)
        {
            if (GetComponent<EVP.VehicleController>())
            {
                this.VC = GetComponent<EVP.VehicleController>();
            }
        }
        if (!this.BC)
        {
            if (GetComponent<BusControl>())
            {
                this.BC = GetComponent<BusControl>();
            }
        }
        // The pause check comes after the lookups, so the components are cached even while paused,
        // but no lamp, needle, click or cranking work runs.
        if (Time.timeScale == 0f)
        {
            return;
        }
        // The material check compares against sharedMaterials, so the lamp is rewritten only when
        // its state changes.
        if ((BC.Left.activeInHierarchy == true || BC.Right.activeInHierarchy == true) && this.emergencyLight.GetComponent<MeshRenderer>().sharedMaterials[0] != this.Tormoz_ON)
        {
            this.tempMaterial = this.emergencyLight.GetComponent<MeshRenderer>().materials;
            this.tempMaterial[0] = this.Tormoz_ON;
            this.emergencyLight.GetComponent<Renderer>().materials = this.tempMaterial;
        }
        else if (!(BC.Left.activeInHierarchy == true || BC.Right.activeInHierarchy == true) && this.emergencyLight.GetComponent<MeshRenderer>().sharedMaterials[0] != this.Tormoz_OFF)
        {
            this.tempMaterial = this.emergencyLight.GetComponent<MeshRenderer>().materials;
            this.tempMaterial[0] = this.Tormoz_OFF;
            this.emergencyLight.GetComponent<Renderer>().materials = this.tempMaterial;
        }
        // The door lamp is on while either of the first two door flags is false; door slots beyond
        // 1 are not consulted.
        if ((BC.door[0] == false || BC.door[1] == false) && this.DoorLight.GetComponent<MeshRenderer>().sharedMaterials[0] != this.Tormoz_ON)
        {
            this.tempMaterial = this.DoorLight.GetComponent<MeshRenderer>().materials;
            this.tempMaterial[0] = this.Tormoz_ON;
            this.DoorLight.GetComponent<Renderer>().materials = this.tempMaterial;
        }
        else if (!(BC.door[0] == false || BC.door[1] == false) && this.DoorLight.GetComponent<MeshRenderer>().sharedMaterials[0] != this.Tormoz_OFF)
        {
            this.tempMaterial = this.DoorLight.GetComponent<MeshRenderer>().materials;
            this.tempMaterial[0] = this.Tormoz_OFF;
            this.DoorLight.GetComponent<Renderer>().materials = this.tempMaterial;
        }
        if (InputController.GetKeyAction("StartEngine").IsDown())
        {
            // The key turns electricity off only when electronicStarted and BC.zaveden are both
            // true. For example, with electronicStarted true and zaveden false, the press sets it
            // true again and the side lights come on.
            if (this.electronicStarted == false || this.BC.zaveden == false)
            {
                this.electronicStarted = true;
                if (this.GabaritnySvet)
                {
                    GabaritnySvet.SetActive(true);
                }
                if (this.GabaritnySvetOFF)
                {
                    GabaritnySvetOFF.SetActive(false);
                }

            }
            else
            {
                this.electronicStarted = false;
                if (this.GabaritnySvet)
                {
                    GabaritnySvet.SetActive(false);
                }
                if (this.GabaritnySvetOFF)
                {
                    GabaritnySvetOFF.SetActive(true);
                }
            }
        }
        // Brake lamps and brake needle are updated only inside this branch, so with electricity
        // off the lamps keep whatever material they last had.
        if (this.electronicStarted)
        {
            // Mathf.Lerp clamps brakeInput to 0..1, so the target runs from -72 to the first
            // manometer's current z. For example, with that z at 100 and brakeInput 0.5, the
            // target is -72 + 172 * 0.5 = 14.
            float brakeNeedleTarget = Mathf.Lerp(-72f, this.manometerArrow.localEulerAngles.z, this.VC.brakeInput);
            if (this.VC.brakeInput > 0f && this.tormozLight.GetComponent<MeshRenderer>().sharedMaterials[0] != this.Tormoz_ON)
            {
                this.tempMaterial = this.tormozLight.GetComponent<MeshRenderer>().materials;
                this.tempMaterial[0] = this.Tormoz_ON;
                this.tormozLight.GetComponent<Renderer>().materials = this.tempMaterial;
                this.tempMaterial = this.tormozLight2.GetComponent<MeshRenderer>().materials;
                this.tempMaterial[0] = this.Tormoz_ON;
                this.tormozLight2.GetComponent<Renderer>().materials = this.tempMaterial;
                this.tempMaterial = this.tormozLight3.GetComponent<MeshRenderer>().materials;
                this.tempMaterial[0] = this.Tormoz_ON;
                this.tormozLight3.GetComponent<Renderer>().materials = this.tempMaterial;
            }
            else if (!(this.VC.brakeInput > 0f) && this.tormozLight.GetComponent<MeshRenderer>().sharedMaterials[0] != this.Tormoz_OFF)
            {
                this.tempMaterial = this.tormozLight.GetComponent<MeshRenderer>().materials;
                this.tempMaterial[0] = this.Tormoz_OFF;
                this.tormozLight.GetComponent<Renderer>().materials = this.tempMaterial;
                this.tempMaterial = this.tormozLight2.GetComponent<MeshRenderer>().materials;
                this.tempMaterial[0] = this.Tormoz_OFF;
                this.tormozLight2.GetComponent<Renderer>().materials = this.tempMaterial;
                this.tempMaterial = this.tormozLight3.GetComponent<MeshRenderer>().materials;
                this.tempMaterial[0] = this.Tormoz_OFF;
                this.tormozLight3.GetComponent<Renderer>().materials = this.tempMaterial;
            }
            // localEulerAngles.z lies in 0..360, so z - 180 maps the needle into -180..180 before
            // comparing. At z = 120 the value is -60, which is below a target of 14, so the needle
            // climbs 250 degrees per second.
            if (this.VC.brakeInput > 0f && this.manometerArrow2.localEulerAngles.z - 180f < brakeNeedleTarget)
            {
                this.manometerArrow2.localEulerAngles = new Vector3(this.defaultLocalAnglesOfManometerArrow2.x, this.defaultLocalAnglesOfManometerArrow2.y, this.manometerArrow2.localEulerAngles.z + 250f * Time.deltaTime);
            }
            // The needle falls only when brakeInput is exactly zero, stopping near z = 108. While
            // the brake is held and the needle is already above the target, neither branch moves
            // it.
            if (this.VC.brakeInput == 0f && this.manometerArrow2.localEulerAngles.z - 180f > -72f)
            {
                this.manometerArrow2.localEulerAngles = new Vector3(this.defaultLocalAnglesOfManometerArrow2.x, this.defaultLocalAnglesOfManometerArrow2.y, this.manometerArrow2.localEulerAngles.z - 250f * Time.deltaTime);
            }
            // The first manometer creeps up at 0.5 degrees per second to 150 while electricity is
            // on, and down to 40 while it is off. Each step can overshoot its limit by at most one
            // frame's movement.
            if (this.manometerArrow.localEulerAngles.z < 150f)
            {
                this.manometerArrow.localEulerAngles = new Vector3(this.defaultLocalAnglesOfManometerArrow.x, this.defaultLocalAnglesOfManometerArrow.y, this.manometerArrow.localEulerAngles.z + 0.5f * Time.deltaTime);
            }
            // RightArrow rises at 150 degrees per second until z reaches about 190 (offset 10),
            // and falls back to about 118 (offset -62) when electricity is off.
            if (this.RightArrow.localEulerAngles.z - 180f < 10f)
            {
                this.RightArrow.localEulerAngles = new Vector3(this.defaultLocalAnglesOfRightArrow.x, this.defaultLocalAnglesOfRightArrow.y, this.RightArrow.localEulerAngles.z + 150f * Time.deltaTime);
            }
        }
        else
        {
            if (this.manometerArrow.localEulerAngles.z > 40f)
            {
                this.manometerArrow.localEulerAngles = new Vector3(this.defaultLocalAnglesOfManometerArrow.x, this.defaultLocalAnglesOfManometerArrow.y, this.manometerArrow.localEulerAngles.z - 0.5f * Time.deltaTime);
            }
            if (this.manometerArrow2.localEulerAngles.z - 180f > -72f)
            {
                this.manometerArrow2.localEulerAngles = new Vector3(this.defaultLocalAnglesOfManometerArrow2.x, this.defaultLocalAnglesOfManometerArrow2.y, this.manometerArrow2.localEulerAngles.z - 250f * Time.deltaTime);
            }
            if (this.RightArrow.localEulerAngles.z - 180f > -62f)
            {
                this.RightArrow.localEulerAngles = new Vector3(this.defaultLocalAnglesOfRightArrow.x, this.defaultLocalAnglesOfRightArrow.y, this.RightArrow.localEulerAngles.z - 150f * Time.deltaTime);
            }
        }
        // The temperature needle runs whatever electronicStarted is. While zaveden it falls toward
        // 250 at 0.2 + throttleInput / 4 degrees per second (0.45 at full throttle); otherwise it
        // rises at 0.2 toward 316.
        if (BC.zaveden == true)
        {
            if (this.TemperatureArrow.localEulerAngles.z > 250f)
            {
                this.TemperatureArrow.localEulerAngles = new Vector3(this.defaultLocalAnglesOfTemperatureArrow.x, this.defaultLocalAnglesOfTemperatureArrow.y, this.TemperatureArrow.localEulerAngles.z - (0.2f + VC.throttleInput / 4f) * Time.deltaTime);
            }
        }
        else
        {
            if (this.TemperatureArrow.localEulerAngles.z < 316)
            {
                this.TemperatureArrow.localEulerAngles = new Vector3(this.defaultLocalAnglesOfTemperatureArrow.x, this.defaultLocalAnglesOfTemperatureArrow.y, this.TemperatureArrow.localEulerAngles.z + 0.2f * Time.deltaTime);
            }
        }
        // Cleared every frame, so the flag is true only on frames when one of the recognized
        // colliders below is under BC.hit.
        BC.dontHideText = false;
        if (BC.hit.collider)
        {
            if (BC.hit.collider.name == "ElectronicStart")
            {
                // The tooltip sits 15 pixels above the mouse cursor in screen coordinates.
                BC.playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15f);
                BC.dontHideText = true;
                BC.canvas.SetActive(true);
                // Each language is an independent check; a code matching none of them leaves
                // playerText with whatever text it had before.
                if (BC.actualLanguage == "ru")
                {
                    BC.playerText.text = "Электричество";
                }
                if (BC.actualLanguage == "en")
                {
                    BC.playerText.text = "Electricity";
                }
                if (BC.actualLanguage == "br")
                {
                    BC.playerText.text = "Electricity";
                }
                if (BC.actualLanguage == "de")
                {
                    BC.playerText.text = "Elektrizität";
                }
                if (BC.actualLanguage == "es")
                {
                    BC.playerText.text = "Electricidad";
                }
                if (BC.actualLanguage == "fr")
                {
                    BC.playerText.text = "Electricity";
                }
                if (BC.actualLanguage == "ko")
                {
                    BC.playerText.text = "전기";
                }
                if (BC.actualLanguage == "it")
                {
                    BC.playerText.text = "Elettricità";
                }
                if (BC.actualLanguage == "cz")
                {
                    BC.playerText.text = "Elektřina";
                }
                if (BC.actualLanguage == "tr")
                {
                    BC.playerText.text = "Electricity";
                }
                if (BC.actualLanguage == "cn")
                {
                    BC.playerText.text = "电力";
                }
                if (BC.actualLanguage == "ro")
                {
                    BC.playerText.text = "Electricity";
                }
                if (BC.actualLanguage == "pl")
                {
                    BC.playerText.text = "Electricity";
                }
                // A click flips electronicStarted outright, unlike the key, which also looks at
                // zaveden. The button is pushed 0.2 back along its local z with x and y forced to
                // 0, and it is remembered so the release handler can undo the push.
                if (Input.GetMouseButtonDown(0))
                {
                    BC.KnopkaSound.GetComponent<AudioSource>().Play();
                    this.electronicStarted = !this.electronicStarted;
                    this.lastpressedbutton = BC.hit.collider.transform;
                    this.lastpressedbutton.transform.localPosition = new Vector3(0f, 0f, this.lastpressedbutton.transform.localPosition.z - 0.2f);
                }
            }
            if (BC.hit.collider.name == "EngineStart")
            {
                BC.playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15f);
                BC.dontHideText = true;
                BC.canvas.SetActive(true);
                if (BC.actualLanguage == "ru")
                {
                    BC.playerText.text = "Запуск двигателя";
                }
                if (BC.actualLanguage == "en")
                {
                    BC.playerText.text = "Start engine";
                }
                if (BC.actualLanguage == "br")
                {
                    BC.playerText.text = "Start engine";
                }
                if (BC.actualLanguage == "de")
                {
                    BC.playerText.text = "Motor starten";
                }
                if (BC.actualLanguage == "es")
                {
                    BC.playerText.text = "Arrancar el motor";
                }
                if (BC.actualLanguage == "fr")
                {
                    BC.playerText.text = "Démarrer le moteur";
                }
                if (BC.actualLanguage == "ko")
                {
                    BC.playerText.text = "엔진 시동";
                }
                if (BC.actualLanguage == "it")
                {
                    BC.playerText.text = "Avviare il motore";
                }
                if (BC.actualLanguage == "cz")
                {
                    BC.playerText.text = "Nastartovat";
                }
                if (BC.actualLanguage == "tr")
                {
                    BC.playerText.text = "Start engine";
                }
                if (BC.actualLanguage == "cn")
                {
                    BC.playerText.text = "启动发动机";
                }
                if (BC.actualLanguage == "ro")
                {
                    BC.playerText.text = "Start engine";
                }
                if (BC.actualLanguage == "pl")
                {
                    BC.playerText.text = "Start engine";
                }
                if (Input.GetMouseButtonDown(0))
                {
                    this.lastpressedbutton = BC.hit.collider.transform;
                    this.lastpressedbutton.transform.localPosition = new Vector3(0f, 0f, this.lastpressedbutton.transform.localPosition.z - 0.2f);
                    // A press clears DvigVukl and arms zapusk whether or not the engine was
                    // running. It plays the starter sound when zaveden is false and calls
                    // BC.StopEngine when it is true.
                    this.BC.DvigVukl = false;
                    this.zapusk = true;
                    if (BC.zaveden == false)
                    {
                        BC.zapuskSound.GetComponent<AudioSource>().Play();
                    }
                    if (BC.zaveden == true)
                    {
                        BC.StopEngine();
                    }
                }
            }
            if (BC.hit.collider.name == "Tuman")
            {
                BC.dontHideText = true;
                BC.playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15f);
                BC.canvas.SetActive(true);
                if (BC.actualLanguage == "ru")
                {
                    BC.playerText.text = "Противотуманные фары";
                }
                if (BC.actualLanguage == "en")
                {
                    BC.playerText.text = "Fog lights";
                }
                if (BC.actualLanguage == "br")
                {
                    BC.playerText.text = "Fog lights";
                }
                if (BC.actualLanguage == "de")
                {
                    BC.playerText.text = "Nebellichter";
                }
                if (BC.actualLanguage == "es")
                {
                    BC.playerText.text = "Faros antiniebla";
                }
                if (BC.actualLanguage == "fr")
                {
                    BC.playerText.text = "Fog lights";
                }
                if (BC.actualLanguage == "ko")
                {
                    BC.playerText.text = "안개등";
                }
                if (BC.actualLanguage == "it")
                {
                    BC.playerText.text = "Fendinebbia";
                }
                if (BC.actualLanguage == "cz")
                {
                    BC.playerText.text = "Mlhová světla";
                }
                if (BC.actualLanguage == "tr")
                {
                    BC.playerText.text = "Fog lights";
                }
                if (BC.actualLanguage == "cn")
                {
                    BC.playerText.text = "雾灯";
                }
                if (BC.actualLanguage == "ro")
                {
                    BC.playerText.text = "Fog lights";
                }
                if (BC.actualLanguage == "pl")
                {
                    BC.playerText.text = "Fog lights";
                }
                if (Input.GetMouseButtonDown(0))
                {
                    BC.KnopkaSound.GetComponent<AudioSource>().Play();
                    // podfarniki starts false, so the first click lights all four lamps.
                    // ButtonRotation receives the new on or off state.
                    if (this.podfarniki == false)
                    {
                        this.podfarniki = true;
                        this.tempMaterial = this.podfarniki1.GetComponent<MeshRenderer>().materials;
                        this.tempMaterial[0] = this.Tormoz_ON;
                        this.podfarniki1.GetComponent<Renderer>().materials = this.tempMaterial;
                        this.tempMaterial = this.podfarniki2.GetComponent<MeshRenderer>().materials;
                        this.tempMaterial[0] = this.Tormoz_ON;
                        this.podfarniki2.GetComponent<Renderer>().materials = this.tempMaterial;
                        this.tempMaterial = this.podfarniki3.GetComponent<MeshRenderer>().materials;
                        this.tempMaterial[0] = this.Tormoz_ON;
                        this.podfarniki3.GetComponent<Renderer>().materials = this.tempMaterial;
                        this.tempMaterial = this.podfarniki4.GetComponent<MeshRenderer>().materials;
                        this.tempMaterial[0] = this.Tormoz_ON;
                        this.podfarniki4.GetComponent<Renderer>().materials = this.tempMaterial;
                        BC.ButtonRotation(BC.hit.collider.transform, true);
                    }
                    else
                    {
                        this.podfarniki = false;
                        this.tempMaterial = this.podfarniki1.GetComponent<MeshRenderer>().materials;
                        this.tempMaterial[0] = this.LightOFFTexture;
                        this.podfarniki1.GetComponent<Renderer>().materials = this.tempMaterial;
                        this.tempMaterial = this.podfarniki2.GetComponent<MeshRenderer>().materials;
                        this.tempMaterial[0] = this.LightOFFTexture;
                        this.podfarniki2.GetComponent<Renderer>().materials = this.tempMaterial;
                        this.tempMaterial = this.podfarniki3.GetComponent<MeshRenderer>().materials;
                        this.tempMaterial[0] = this.LightOFFTexture;
                        this.podfarniki3.GetComponent<Renderer>().materials = this.tempMaterial;
                        this.tempMaterial = this.podfarniki4.GetComponent<MeshRenderer>().materials;
                        this.tempMaterial[0] = this.LightOFFTexture;
                        this.podfarniki4.GetComponent<Renderer>().materials = this.tempMaterial;
                        BC.ButtonRotation(BC.hit.collider.transform, false);
                    }
                }
            }
            if (BC.hit.collider.name == "LeftWiperButton" || BC.hit.collider.name == "RightWiperButton")
            {
                BC.playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15f);
                BC.dontHideText = true;
                BC.canvas.SetActive(true);
                if (BC.actualLanguage == "ru")
                {
                    BC.playerText.text = "Стеклоочистители";
                }
                if (BC.actualLanguage == "en")
                {
                    BC.playerText.text = "Windscreen Wipers";
                }
                if (BC.actualLanguage == "br")
                {
                    BC.playerText.text = "Limpa Parabrisas";
                }
                if (BC.actualLanguage == "de")
                {
                    BC.playerText.text = "Scheibenwischer";
                }
                if (BC.actualLanguage == "es")
                {
                    BC.playerText.text = "Limpiaparabrisas";
                }
                if (BC.actualLanguage == "fr")
                {
                    BC.playerText.text = "Essuie-glaces";
                }
                if (BC.actualLanguage == "ko")
                {
                    BC.playerText.text = "앞유리 와이퍼";
                }
                if (BC.actualLanguage == "it")
                {
                    BC.playerText.text = "Tergicristalli";
                }
                if (BC.actualLanguage == "cz")
                {
                    BC.playerText.text = "Stěrače čelního skla";
                }
                if (BC.actualLanguage == "tr")
                {
                    BC.playerText.text = "Ön cam sileceği";
                }
                if (BC.actualLanguage == "cn")
                {
                    BC.playerText.text = "雨刷器";
                }
                if (BC.actualLanguage == "ro")
                {
                    BC.playerText.text = "Ștergătoare de parbriz";
                }
                if (BC.actualLanguage == "pl")
                {
                    BC.playerText.text = "Wycieraczki";
                }
                if (Input.GetMouseButtonDown(0))
                {

                    // Both wiper colliders share one tooltip; the name picks which BusControl
                    // wiper method runs.
                    if (BC.hit.collider.name == "LeftWiperButton")
                    {
                        BC.FirstWiper();
                    }   
                    if (BC.hit.collider.name == "RightWiperButton")
                    {
                        BC.SecondWiper();
                    }
                }
            }
            if (BC.hit.collider.name == "Knopka1-1")
            {
                BC.playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15f);
                BC.dontHideText = true;
                BC.canvas.SetActive(true);
                if (BC.actualLanguage == "ru")
                {
                    BC.playerText.text = "Свет салона";
                }
                if (BC.actualLanguage == "en")
                {
                    BC.playerText.text = "Interior Light";
                }
                if (BC.actualLanguage == "br")
                {
                    BC.playerText.text = "Luzes de interior";
                }
                if (BC.actualLanguage == "de")
                {
                    BC.playerText.text = "Innenbeleuchtung";
                }
                if (BC.actualLanguage == "es")
                {
                    BC.playerText.text = "Luz Interior";
                }
                if (BC.actualLanguage == "fr")
                {
                    BC.playerText.text = "Lampes intérieures";
                }
                if (BC.actualLanguage == "ko")
                {
                    BC.playerText.text = "차내등";
                }
                if (BC.actualLanguage == "it")
                {
                    BC.playerText.text = "Luce interna";
                }
                if (BC.actualLanguage == "cz")
                {
                    BC.playerText.text = "Světla interiéru";
                }
                if (BC.actualLanguage == "tr")
                {
                    BC.playerText.text = "Kabin ışığı";
                }
                if (BC.actualLanguage == "cn")
                {
                    BC.playerText.text = "内部灯光";
                }
                if (BC.actualLanguage == "ro")
                {
                    BC.playerText.text = "Lumini Interior";
                }
                if (BC.actualLanguage == "pl")
                {
                    BC.playerText.text = "Oświetlenie wewnętrzne";
                }
                if (Input.GetMouseButtonDown(0))
                {
                    // Switching on always hides LightSalonOFF. Switching off shows LightSalonOFF
                    // only when BC.LightSalon is also inactive.
                    if (this.InsideLight2.activeInHierarchy == false)
                    {
                        if (this.BC.LightSalonOFF.activeInHierarchy)
                        {
                            this.BC.LightSalonOFF.SetActive(false);
                        }
                        this.InsideLight2.SetActive(true);
                        BC.ButtonRotation(BC.hit.collider.transform, true);
                    }
                    else
                    {
                        if (this.BC.LightSalon.activeInHierarchy == false)
                        {
                            this.BC.LightSalonOFF.SetActive(true);
                        }
                        this.InsideLight2.SetActive(false);
                        BC.ButtonRotation(BC.hit.collider.transform, false);
                    }
                }
            }
        }
        // Enforced every frame, so LightSalonOFF cannot stay visible alongside InsideLight2 even
        // if something else enables it.
        if (this.InsideLight2.activeInHierarchy && this.BC.LightSalonOFF.activeInHierarchy)
        {
            this.BC.LightSalonOFF.SetActive(false);
        }
        // Adding 0.2 undoes the press offset. Only one pressed button is tracked, and the field is
        // cleared so the offset is restored once.
        if (Input.GetMouseButtonUp(0) && this.lastpressedbutton)
        {
            this.lastpressedbutton.transform.localPosition = new Vector3(0f, 0f, this.lastpressedbutton.transform.localPosition.z + 0.2f);
            this.lastpressedbutton = null;
        }
        if (this.zapusk)
        {
            // Releasing before the engine has started cancels cranking, disables busAudio and
            // stops the starter sound. If zaveden is already true on release, zapusk stays set.
            if (Input.GetMouseButtonUp(0) && BC.zaveden == false)
            {
                this.zapusk = false;
                BC.busAudio.enabled = false;
                if (this.BC.zapuskSound.GetComponent<AudioSource>().isPlaying)
                {
                    this.BC.zapuskSound.GetComponent<AudioSource>().Stop();
                }
            }
            if (Input.GetMouseButton(0))
            {
                // A missing gas handler counts as having gas.
                if (this.BC.busGasHandler == null || this.BC.busGasHandler.IsHaveGas())
                {
                    // busAudio turns on once playback passes 80 percent of the starter clip. For
                    // example, a 2-second clip at 1.7 seconds gives 0.85.
                    if (this.BC.zaveden == false && this.BC.zapuskSound.GetComponent<AudioSource>().time / this.BC.zapuskSound.GetComponent<AudioSource>().clip.length > 0.8f)
                    {
                        this.BC.busAudio.enabled = true;
                    }
                    // Starting waits until the starter sound has finished and DvigVukl is false;
                    // BC.StartEngine is called only if busAudio was enabled during cranking.
                    if (this.BC.DvigVukl == false && this.BC.zapuskSound.GetComponent<AudioSource>().isPlaying == false)
                    {
                        if (this.BC.automatic == false)
                        {
                            // A manual gearbox starts only with the clutch active or in gear 0;
                            // otherwise busAudio is switched off again while the engine is not
                            // running.
                            if (BusInput.isClutchActive || BC.gear == 0)
                            {
                                if (this.BC.busAudio.enabled == true)
                                {
                                    BC.StartEngine();
                                    return;
                                }
                            }
                            else
                            {
                                if (this.BC.zaveden == false)
                                {
                                    this.BC.busAudio.enabled = false;
                                }
                            }
                        }
                        else
                        {
                            // An automatic gearbox skips the clutch and gear check.
                            if (this.BC.busAudio.enabled == true)
                            {
                                BC.StartEngine();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Set by an EngineStart click and cleared by a mouse release while zaveden is false; it gates
    /// the cranking block.
    /// </summary>
    private bool zapusk;

    /// <summary>
    /// Fog lamp state mirrored by the four podfarniki materials.
    /// </summary>
    private bool podfarniki;

    /// <summary>
    /// Button pushed in by the latest click, waiting for the mouse release to restore its position.
    /// </summary>
    private Transform lastpressedbutton;

    /// <summary>
    /// Cached by the lookup in Update; supplies brakeInput and throttleInput to the needles.
    /// </summary>
    private EVP.VehicleController VC;

    /// <summary>
    /// Cached by the lookup in Update; source of door, indicator, hover and engine state.
    /// </summary>
    private BusControl BC;

    /// <summary>
    /// Captured in Start; supplies fixed x and y whenever the needle is rotated.
    /// </summary>
    private Vector3 defaultLocalAnglesOfManometerArrow;

    private Vector3 defaultLocalAnglesOfManometerArrow2;

    private Vector3 defaultLocalAnglesOfRightArrow;

    private Vector3 defaultLocalAnglesOfTemperatureArrow;
}
