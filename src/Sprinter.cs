/*
 * Switches a vehicle's dashboard on and off by activating dashboardObjects and toggling the
 * _EMISSION keyword on DashboardTexture and on slots of body1's materials, in response to
 * StartEngine and InsideLight presses. A start press activates everything and begins a 100-frame
 * countdown that deactivates dashboardObjects again when it ends. It also shows two parking-brake
 * lights while electronics run. TemperatureArrow moves up while BC.zaveden is true and down while
 * it is false. All of it is skipped while Time.timeScale is 0.
 */
using UnityEngine;
using EVP;

public class Sprinter : MonoBehaviour {
  public GameObject GabaritnySvet;
  public GameObject GabaritnySvetOFF;
  public GameObject tormozLight;
  public GameObject tormozLight2;
  public GameObject body1;
  public Material DashboardTexture;
  public Material SalonTexture;
  public Material[] tempMaterial;
  public GameObject[] dashboardObjects;
  public bool dashboardStart;
  public bool electronicStarted;
  private VehicleController VC;
  public int dashboardStartTime;
  private BusControl BC;
  private VehicleStandardInput VSI;
  public Transform TemperatureArrow;
  private Vector3 defaultLocalAnglesOfTemperatureArrow;

  void Start()
  {
    defaultLocalAnglesOfTemperatureArrow = TemperatureArrow.localEulerAngles;
    // Reading .materials gives body1's renderer its own material instances, so keyword changes on
    // slots 4 and 2 stay on this body; DashboardTexture is a material asset shared by every
    // renderer that uses it.
    body1.GetComponent<MeshRenderer>().materials[4].DisableKeyword("_EMISSION");
    DashboardTexture.DisableKeyword("_EMISSION");
  }
  void LateUpdate() {
    
  }

  void Update() {
    if (!VC) {
      if (GetComponent<VehicleController>()) {
        VC = GetComponent<VehicleController>();
      }
    }

    if (!BC) {
      if (GetComponent<BusControl>()) {
        BC = GetComponent<BusControl>();
      }
    }

    if (!VSI) {
      if (GetComponent<VehicleStandardInput>()) {
        VSI = GetComponent<VehicleStandardInput>();
      }
    }

    if (Time.timeScale != 0) {
      if (InputSystem.InputController.GetKeyAction("StartEngine").IsDown())
      {
        // The dashboard starts if electronics are off or the engine is not running; only with both
        // true does a press shut it down.
        if (!electronicStarted || !BC.zaveden)
        {
          foreach (GameObject go in dashboardObjects) {
            go.SetActive(true);
          }
          if (GabaritnySvet)
          {
            GabaritnySvet.SetActive(true);
          }
          if (GabaritnySvetOFF)
          {
            GabaritnySvetOFF.SetActive(false);
          }
          dashboardStart = true;
          // Unlike the material-swap dashboards, electronicStarted is true from the press, so the
          // brake lights respond during the countdown too.
          electronicStarted = true;
          dashboardStartTime = 100;
          DashboardTexture.EnableKeyword("_EMISSION");
          body1.GetComponent<MeshRenderer>().materials[2].EnableKeyword("_EMISSION");
        }
        else
        {
          foreach (GameObject go in dashboardObjects)
          {
            go.SetActive(false);
          }
          electronicStarted = false;
          dashboardStart = false;
          if (GabaritnySvet)
          {
            GabaritnySvet.SetActive(false);
          }
          if (GabaritnySvetOFF)
          {
            GabaritnySvetOFF.SetActive(true);
          }
          dashboardStart = false;
          DashboardTexture.DisableKeyword("_EMISSION");
          body1.GetComponent<MeshRenderer>().materials[2].DisableKeyword("_EMISSION");
          dashboardStartTime = 0;
        }
      }
      if (dashboardStart)
      {
        dashboardStartTime--;
        // Pressed on frame N, the count reaches 0 on frame N+99; the shutdown branch zeroes it and
        // clears dashboardStart, so it is not decremented further.
        if (dashboardStartTime == 0)
        {
          foreach (GameObject go in dashboardObjects)
          {
            go.SetActive(false);
          }
          dashboardStart = false;
          electronicStarted = true;
        }
      }
      if (InputSystem.InputController.GetKeyAction("InsideLight").IsDown())
      {
        // The choice reads LightSalon's state on the press frame: inactive turns slot 4 emission
        // on, active turns it off.
        if (!BC.LightSalon.activeInHierarchy)
        {
          body1.GetComponent<MeshRenderer>().materials[4].EnableKeyword("_EMISSION");
        }
        else
        {
          body1.GetComponent<MeshRenderer>().materials[4].DisableKeyword("_EMISSION");
        } 
      }
      // While electronicStarted is false, the brake lights keep whatever state they last had.
      if (electronicStarted) {
        if (VSI.ruchnik)
        {
          tormozLight.SetActive(true);
          tormozLight2.SetActive(true);
        }
        else {
          tormozLight.SetActive(false);
          tormozLight2.SetActive(false);
        }
      }
      if (BC.zaveden) {
        // z rises by 0.3 + throttleInput/4 degrees per second; with throttleInput 0 it climbs from
        // 26 to 70 in about 147 seconds, and the check before each step lets it pass 70 by at most
        // one step.
        if (TemperatureArrow.localEulerAngles.z < 70)
        {
          TemperatureArrow.localEulerAngles = new Vector3(TemperatureArrow.localEulerAngles.x + (0.2f + VC.throttleInput/4) * Time.deltaTime, TemperatureArrow.localEulerAngles.y - (0.2f + VC.throttleInput / 4) * Time.deltaTime, TemperatureArrow.localEulerAngles.z + (0.3f + VC.throttleInput / 4) * Time.deltaTime);
        }
      }
      else
      {
        // Cooling lowers z by 0.3 degrees per second, so 70 to 26 also takes about 147 seconds; x
        // and y drift alongside z in both directions, and localEulerAngles reports 0 to 360, so
        // these bounds assume z stays within them.
        if (TemperatureArrow.localEulerAngles.z > 26)
        {
          TemperatureArrow.localEulerAngles = new Vector3(TemperatureArrow.localEulerAngles.x - 0.2f * Time.deltaTime, TemperatureArrow.localEulerAngles.y + 0.2f * Time.deltaTime, TemperatureArrow.localEulerAngles.z - 0.3f * Time.deltaTime);
        }
      }
    }
  }
}
