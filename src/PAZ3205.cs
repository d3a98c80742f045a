/*
 * Drives a bus dashboard each frame. The StartEngine action either starts a 100-frame countdown
 * that ends with electronicStarted set, or switches the electronics off, and GabaritnySvet and
 * GabaritnySvetOFF follow that state. While the electronics are on, two manometer arrows chase
 * targets derived from the EVP.VehicleController brake input. When they are off, the arrows return
 * to the angles recorded in Start. InsideLight emission follows the BusControl LightSalon object.
 */
using UnityEngine;

public class PAZ3205 : MonoBehaviour {
	
	public GameObject[] dashboardMain;
	public Material[] tempMaterial;
	public bool dashboardStart = false;
	public bool electronicStarted = false;
	public int dashboardStartTime = 0;
	public GameObject GabaritnySvet;
	public GameObject GabaritnySvetOFF;
	public GameObject InsideLight;
    public Transform manometerArrow;
    public Transform manometerArrow2;
    public Transform TemperatureArrow;
    public Transform RightArrow;
    EVP.VehicleController VC;
    BusControl BC;
    private Vector3 defaultLocalAnglesOfManometerArrow;
    private Vector3 defaultLocalAnglesOfManometerArrow2;
    private Vector3 defaultLocalAnglesOfRightArrow;
    private Vector3 defaultLocalAnglesOfTemperatureArrow;

    /// <summary>
    /// Default angles are read only when manometerArrow is assigned, but the same block also reads
    /// manometerArrow2, RightArrow and TemperatureArrow, so those must be assigned whenever
    /// manometerArrow is.
    /// </summary>
    void Start () {
		if(manometerArrow)
        {
            defaultLocalAnglesOfManometerArrow = manometerArrow.localEulerAngles;
            defaultLocalAnglesOfManometerArrow2 = manometerArrow2.localEulerAngles;
            defaultLocalAnglesOfRightArrow = RightArrow.localEulerAngles;
            defaultLocalAnglesOfTemperatureArrow = TemperatureArrow.localEulerAngles;
        }
	}
	
	void Update () {
        // Components are looked up lazily and kept once found, so lookups repeat only until they
        // succeed.
        if (!VC && GetComponent<EVP.VehicleController>())
        {
            VC = GetComponent<EVP.VehicleController>();
        }
        if (!BC && GetComponent<BusControl>())
        {
            BC = GetComponent<BusControl>();
        }
        // With a time scale of zero the whole update, including the input check, is skipped.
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
				// The electronics switch off only when both electronicStarted and the BusControl
				// zaveden flag are true; in every other case, including a press during the
				// countdown, the countdown restarts at 100.
				if(!electronicStarted || !GetComponent<BusControl>().zaveden){
				  if(GabaritnySvet){
				    GabaritnySvet.SetActive(true);
				  }
				  if(GabaritnySvetOFF){
				    GabaritnySvetOFF.SetActive(false);
				  }
				  dashboardStart = true; 
					dashboardStartTime = 100;
				} else {
					electronicStarted = false;
				       dashboardStart = false;
				  		if(GabaritnySvet){
				    		GabaritnySvet.SetActive(false);
				  		}
				  		if(GabaritnySvetOFF){
				    		GabaritnySvetOFF.SetActive(true);
				  		}
                    dashboardStart = false;
                    dashboardStartTime = 0;
				}
			}
			// One tick per frame: starting from 100, electronicStarted becomes true on the
			// hundredth frame, about 1.7 seconds at 60 frames per second.
			if(dashboardStart){
				dashboardStartTime--;
					if(dashboardStartTime == 0){
                    dashboardStart = false;
                    electronicStarted = true;
	  }
			}
            if (manometerArrow)
            {
                if (electronicStarted)
                {
                    // Targets run from a floor (-82 for manometerArrow2, -102 for manometerArrow)
                    // at zero brake to the rest angle at full brake; with a rest angle of 20 and
                    // brakeInput 0.5, presTP is -31. Subtracting 180 maps the 0-to-360 range of
                    // localEulerAngles.z onto -180 to 180 for these comparisons.
                    float presTP = Mathf.Lerp(-82, defaultLocalAnglesOfManometerArrow2.z, VC.brakeInput);
                    float presTZ = Mathf.Lerp(-102, defaultLocalAnglesOfManometerArrow.z, VC.brakeInput);
                    // While the brake is held the arrow only rises, at 250 degrees per second,
                    // until it reaches the target; it falls toward -82 only once brakeInput is
                    // exactly zero.
                    if (VC.brakeInput > 0 && manometerArrow2.localEulerAngles.z - 180 < presTP)
                    {
                        manometerArrow2.localEulerAngles = new Vector3(defaultLocalAnglesOfManometerArrow2.x, defaultLocalAnglesOfManometerArrow2.y, manometerArrow2.localEulerAngles.z + (250 * Time.deltaTime));
                    }
                    if (VC.brakeInput == 0 && manometerArrow2.localEulerAngles.z - 180 > -82)
                        manometerArrow2.localEulerAngles = new Vector3(defaultLocalAnglesOfManometerArrow2.x, defaultLocalAnglesOfManometerArrow2.y, manometerArrow2.localEulerAngles.z - (250 * Time.deltaTime));
                    if (VC.brakeInput > 0 && manometerArrow.localEulerAngles.z - 180 < presTZ)
                    {
                        manometerArrow.localEulerAngles = new Vector3(defaultLocalAnglesOfManometerArrow.x, defaultLocalAnglesOfManometerArrow.y, manometerArrow.localEulerAngles.z + (230 * Time.deltaTime));
                    }
                    if (VC.brakeInput == 0 && manometerArrow.localEulerAngles.z - 180 > -102)
                    {
                        manometerArrow.localEulerAngles = new Vector3(defaultLocalAnglesOfManometerArrow.x, defaultLocalAnglesOfManometerArrow.y, manometerArrow.localEulerAngles.z - (230 * Time.deltaTime));
                    }
                }
                else
                {
                    manometerArrow.localEulerAngles = defaultLocalAnglesOfManometerArrow;
                    manometerArrow2.localEulerAngles = defaultLocalAnglesOfManometerArrow2;
                    // With the electronics off, the manometer arrows snap to their rest angles and
                    // RightArrow sinks at 150 degrees per second until z minus 180 reaches -62.
                    if (RightArrow.localEulerAngles.z - 180 > -62)
                    {
                        RightArrow.localEulerAngles = new Vector3(defaultLocalAnglesOfRightArrow.x, defaultLocalAnglesOfRightArrow.y, RightArrow.localEulerAngles.z - (150 * Time.deltaTime));
                    }
                }
            }
        }
	}
}
