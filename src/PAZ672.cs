/*
 * Runs a bus dashboard each frame while the time scale is not zero. The StartEngine action turns
 * electronicStarted and GabaritnySvet on at once, or off when the BusControl zaveden flag is also
 * set. The manometer and temperature arrows creep upward while zaveden is set and otherwise snap
 * back to the angles saved in Start. Door, emergency and brake lamps mirror BusControl and
 * EVP.VehicleStandardInput state. Hovering the collider named Tuman shows a localized label, and
 * clicking it toggles podfarniki1.
 */
using UnityEngine;

public class PAZ672 : MonoBehaviour {
	
	public GameObject[] dashboardMain;
	public Material[] tempMaterial;
	public bool dashboardStart = false;
	public bool electronicStarted = false;
	public int dashboardStartTime = 0;
	public GameObject GabaritnySvet;
	public GameObject GabaritnySvetOFF;
	public GameObject InsideLight;
	public GameObject BrakeLight;
	public GameObject DoorLight;
	public GameObject EmergencyLight;
    public Transform manometerArrow;
    public Transform manometerArrow2;
    public Transform TemperatureArrow;
    public Transform RightArrow;
    EVP.VehicleStandardInput VSI;
    BusControl BC;
    public GameObject podfarniki1;
    private Vector3 defaultLocalAnglesOfManometerArrow;
    private Vector3 defaultLocalAnglesOfManometerArrow2;
    private Vector3 defaultLocalAnglesOfRightArrow;
    private Vector3 defaultLocalAnglesOfTemperatureArrow;


    /// <summary>
    /// Only the manometerArrow and TemperatureArrow rest angles are saved, and TemperatureArrow
    /// must be assigned whenever manometerArrow is.
    /// </summary>
    void Start () {
		if(manometerArrow)
        {
            defaultLocalAnglesOfManometerArrow = manometerArrow.localEulerAngles;
            defaultLocalAnglesOfTemperatureArrow = TemperatureArrow.localEulerAngles;
        }
	}
	
	void Update () {
        // The standard-input component is fetched once an EVP.VehicleController is present and is
        // kept afterwards.
        if (!VSI && GetComponent<EVP.VehicleController>())
        {
             VSI = GetComponent<EVP.VehicleStandardInput>();
        }
        if (!BC && GetComponent<BusControl>())
        {
            BC = GetComponent<BusControl>();
        }
        if (Time.timeScale != 0)
        {
            if (InsideLight)
            {
                if (BC.LightSalon.activeInHierarchy)
                {
                    InsideLight.GetComponent<MeshRenderer>().materials[3].EnableKeyword("_EMISSION");
                }
                else
                {
                    InsideLight.GetComponent<MeshRenderer>().materials[3].DisableKeyword("_EMISSION");
                }
            }
            if (InputSystem.InputController.GetKeyAction("StartEngine").IsDown())
			{
				// There is no countdown here: the electronics come on in the same frame, and they
				// go off only when both electronicStarted and zaveden are true.
				if(!electronicStarted || !GetComponent<BusControl>().zaveden){
				  electronicStarted = true;
				  if(GabaritnySvet){
				    GabaritnySvet.SetActive(true);
				  }
				} else {
                    electronicStarted = false;
                    if (GabaritnySvet)
                    {
                        GabaritnySvet.SetActive(false);
                    }
				}
			}
            if (manometerArrow)
            {
                if (GetComponent<BusControl>().zaveden)
                {
                    // Both arrows rise 2 degrees per second until z reaches 358, staying short of
                    // the wrap to 0; starting from 340, that takes 9 seconds.
                    if (manometerArrow.transform.localEulerAngles.z < 358)
                    {
                        manometerArrow.transform.localEulerAngles = new Vector3(manometerArrow.transform.localEulerAngles.x, manometerArrow.transform.localEulerAngles.y, manometerArrow.transform.localEulerAngles.z + (2 * Time.deltaTime));
                    }
                    if (TemperatureArrow.transform.localEulerAngles.z < 358)
                    {
                        TemperatureArrow.transform.localEulerAngles = new Vector3(TemperatureArrow.localEulerAngles.x, TemperatureArrow.localEulerAngles.y, TemperatureArrow.localEulerAngles.z + (2 * Time.deltaTime));
                    }
                }
                else
                {
                    manometerArrow.localEulerAngles = defaultLocalAnglesOfManometerArrow;
                    TemperatureArrow.localEulerAngles = defaultLocalAnglesOfTemperatureArrow;
                }
            }
            // DoorLight is on when either door flag is false and off only when both are true.
            if (!BC.door[0] || !BC.door[1])
            {
                DoorLight.SetActive(true);
            }
            else
            {
                DoorLight.SetActive(false);
            }
            // EmergencyLight is lit while either the BusControl Left or Right object is active.
            if (BC.Left.activeInHierarchy || BC.Right.activeInHierarchy)
            {
                EmergencyLight.SetActive(true);
            }
            else
            {
                EmergencyLight.SetActive(false);
            }
            if (VSI.ruchnik)
            {
                BrakeLight.SetActive(true);
            }
            else
            {
                BrakeLight.SetActive(false);
            }
            // dontHideText is cleared every frame and set again only while the Tuman collider is
            // hovered, so the label is held only on frames where the hover is seen.
            BC.dontHideText = false;
            if (BC.hit.collider && BC.hit.collider.name == "Tuman")
            {
                // The label sits 15 pixels above the mouse in screen space; the language code
                // picks the text, and any unknown code falls back to English.
                BC.playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15);
                BC.dontHideText = true;
                BC.canvas.SetActive(true);
                if (BC.actualLanguage == "ru")
                    BC.playerText.text = "Противотуманные фары";
                else if (BC.actualLanguage == "fr")
                    BC.playerText.text = "Feux de brouillard";
                else if (BC.actualLanguage == "es")
                    BC.playerText.text = "Faros antiniebla";
                else if (BC.actualLanguage == "ko")
                    BC.playerText.text = "안개등";
                else if (BC.actualLanguage == "it")
                    BC.playerText.text = "Fendinebbia";
                else if (BC.actualLanguage == "cn")
                    BC.playerText.text = "雾灯";
                else if (BC.actualLanguage == "de")
                    BC.playerText.text = "Nebellichter";
                else if (BC.actualLanguage == "cz")
                    BC.playerText.text = "Mlhová světla";
                else
                    BC.playerText.text = "Fog lights";
                // A left click plays the button sound, flips podfarniki1 and passes the new state
                // to ButtonRotation, so the hovered button's pose matches it.
                if (Input.GetMouseButtonDown(0))
                {
                    BC.KnopkaSound.GetComponent<AudioSource>().Play();
                    if (!podfarniki1.activeInHierarchy)
                    {
                        podfarniki1.SetActive(true);
                        BC.ButtonRotation(BC.hit.collider.transform, true);
                    }
                    else
                    {
                        podfarniki1.SetActive(false);
                        BC.ButtonRotation(BC.hit.collider.transform, false);
                    }
                }
            }
        }
	}
}
