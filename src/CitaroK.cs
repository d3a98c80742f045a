/*
 * Drives the dashboard warning lamps and control buttons of one bus by writing dashboardOn or
 * dashboardOff into material slot 0 of each object. A StartEngine press while BusControl reports
 * the engine off lights every dashboardMain object and the marker lights, and starts a 100-frame
 * self-test. When the count reaches zero, most of those objects go dark and electronicStarted
 * turns on. From then on the lamp block mirrors blinker, parking brake, high beam, door and gear
 * state. A press while the engine runs blacks the dashboard out and clears electronicStarted, and
 * nothing runs while Time.timeScale is 0.
 */
using UnityEngine;
using EVP;

public class CitaroK : MonoBehaviour
{
  /// <summary>
  /// Objects switched on together by the start sequence; slot 0 of each renderer is overwritten, so
  /// each needs a MeshRenderer with at least one material.
  /// </summary>
  public GameObject[] dashboardMain;

  /// <summary>
  /// Scratch array reused by every lamp update; it only carries the array last written and no state
  /// between updates.
  /// </summary>
  public Material[] tempMaterial;
  public Material dashboardOn;
  public Material dashboardOff;
  /// <summary>
  /// True during the self-test countdown; the shown code sets it true only together with
  /// dashboardStartTime = 100.
  /// </summary>
  public bool dashboardStart;
  /// <summary>
  /// Gates the lamp block in Update: true once the self-test finishes, false after an engine-off
  /// press.
  /// </summary>
  public bool electronicStarted;
  /// <summary>
  /// Counts Update calls, not seconds, while dashboardStart is true.
  /// </summary>
  public int dashboardStartTime;

  /// <summary>
  /// Optional marker-light objects: GabaritnySvet is shown and GabaritnySvetOFF hidden at start,
  /// the reverse at shutdown; either may be left unassigned.
  /// </summary>
  public GameObject GabaritnySvet;
  public GameObject GabaritnySvetOFF;

  /// <summary>
  /// Btn_Door1 and Btn_Door2 must be set once the lamps run; Btn_Door3 is checked for null and may
  /// be left empty.
  /// </summary>
  public GameObject Btn_Door1;
  public GameObject Btn_Door2;
  public GameObject Btn_Door3;
  public GameObject Btn_Forward;
  public GameObject Btn_Neutral;
	public GameObject Btn_Back;

  private GameObject Ruchnik;
  private GameObject HighBeam;
  private GameObject EmergencyLight;
  /// <summary>
  /// BC and VSI are fetched lazily in Update and stay null until the matching component is present
  /// on this object; the lamp and start code reads BC as soon as it runs.
  /// </summary>
  private BusControl BC;
  private VehicleStandardInput VSI;
	// Use this for initialization
	void Start () {
    // GameObject.Find searches the whole scene by name and only finds active objects, so these
    // lamp objects must be active when Start runs and their names must not repeat.
    Ruchnik = GameObject.Find("0_VDO_0Panel.control_lights.parking_brake");
    HighBeam = GameObject.Find("0_VDO_0Panel.control_lights.high_beam");
    EmergencyLight = GameObject.Find("0_VDO_0Panel.control_lights.blinkers");
	}
  void Update() {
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

    if (Time.timeScale != 0)
    {
      if (electronicStarted)
      {
        // The emergency lamp lights when either blinker is active, so a single left or right
        // indicator lights it as well as both together.
        if (BC.Right.active || BC.Left.active)
        {
          tempMaterial = EmergencyLight.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOn;
          EmergencyLight.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = EmergencyLight.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOff;
          EmergencyLight.GetComponent<Renderer>().materials = tempMaterial;
        }

        // Parking brake lamp follows VehicleStandardInput.ruchnik, read from this object's
        // component each frame.
        if (GetComponent<VehicleStandardInput>().ruchnik)
        {
          tempMaterial = Ruchnik.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOn;
          Ruchnik.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = Ruchnik.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOff;
          Ruchnik.GetComponent<Renderer>().materials = tempMaterial;
        }

        // High beam lamp mirrors whether the LightFary object is active.
        if (BC.LightFary.active)
        {
          tempMaterial = HighBeam.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOn;
          HighBeam.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = HighBeam.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOff;
          HighBeam.GetComponent<Renderer>().materials = tempMaterial;
        }

        // The material is compared with dashboardOn first, so the renderer is only reassigned when
        // the state changes. The compare reads sharedMaterials, which holds the assigned asset
        // itself rather than a new instance of it.
        if (!BC.door[0] && Btn_Door1.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOn)
        {
          // Reading .materials here gives the renderer its own material instances before slot 0 is
          // replaced; door[0] drives Btn_Door1, door[1] Btn_Door2 and door[2] Btn_Door3, each lit
          // while its flag is false.
          tempMaterial = Btn_Door1.GetComponent<MeshRenderer>().materials;
          tempMaterial[0] = dashboardOn;
          Btn_Door1.GetComponent<Renderer>().materials = tempMaterial;
        }
        else if (BC.door[0] && Btn_Door1.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOff)
        {
          tempMaterial = Btn_Door1.GetComponent<MeshRenderer>().materials;
          tempMaterial[0] = dashboardOff;
          Btn_Door1.GetComponent<Renderer>().materials = tempMaterial;
        }

        if (!BC.door[1] && Btn_Door2.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOn )
        {
          tempMaterial = Btn_Door2.GetComponent<MeshRenderer>().materials;
          tempMaterial[0] = dashboardOn;
          Btn_Door2.GetComponent<Renderer>().materials = tempMaterial;
        }
        else if (BC.door[1] && Btn_Door2.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOff)
        {
          tempMaterial = Btn_Door2.GetComponent<MeshRenderer>().materials;
          tempMaterial[0] = dashboardOff;
          Btn_Door2.GetComponent<Renderer>().materials = tempMaterial;
        }

        // Two-door buses can leave Btn_Door3 unassigned; when it is set, BC.door must have at
        // least three entries.
        if (Btn_Door3) {
          if (!BC.door[2] && Btn_Door3.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOn)
          {
            tempMaterial = Btn_Door3.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOn;
            Btn_Door3.GetComponent<Renderer>().materials = tempMaterial;
          }
          else if (BC.door[2] && Btn_Door3.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOff)
          {
            tempMaterial = Btn_Door3.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOff;
            Btn_Door3.GetComponent<Renderer>().materials = tempMaterial;
          }
        }

        // Manual gearbox: lamps follow BC.gear, with -1 lighting Back, 0 Neutral and any positive
        // gear Forward; for example gear 3 turns Forward on and both others off.
        if (!BC.automatic)
        {
          if (BC.gear == -1 && Btn_Back.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOn) {
            tempMaterial = Btn_Back.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOn;
            Btn_Back.GetComponent<Renderer>().materials = tempMaterial;
          }
          else if (BC.gear != -1 && Btn_Back.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOff)
          {
            tempMaterial = Btn_Back.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOff;
            Btn_Back.GetComponent<Renderer>().materials = tempMaterial;
          }

          if (BC.gear == 0 && Btn_Neutral.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOn) {
            tempMaterial = Btn_Neutral.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOn;
            Btn_Neutral.GetComponent<Renderer>().materials = tempMaterial;
          }
          else if (BC.gear != 0 && Btn_Neutral.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOff)
          {
            tempMaterial = Btn_Neutral.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOff;
            Btn_Neutral.GetComponent<Renderer>().materials = tempMaterial;
          }

          if (BC.gear > 0 && Btn_Forward.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOn) {
            tempMaterial = Btn_Forward.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOn;
            Btn_Forward.GetComponent<Renderer>().materials = tempMaterial;
          }
          else if (BC.gear <= 0 && Btn_Forward.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOff)
          {
            tempMaterial = Btn_Forward.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOff;
            Btn_Forward.GetComponent<Renderer>().materials = tempMaterial;
          }
        } else {
          // Automatic gearbox: only Back and Forward are driven, from VSI.reverse, so exactly one
          // of them is lit; Btn_Neutral keeps whatever material it had when the mode changed.
          if (VSI.reverse && Btn_Back.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOn) {
            tempMaterial = Btn_Back.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOn;
            Btn_Back.GetComponent<Renderer>().materials = tempMaterial;
          }
          else if (!VSI.reverse && Btn_Back.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOff)
          {
            tempMaterial = Btn_Back.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOff;
            Btn_Back.GetComponent<Renderer>().materials = tempMaterial;
          }

          if (!VSI.reverse && Btn_Forward.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOn)
          {
            tempMaterial = Btn_Forward.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOn;
            Btn_Forward.GetComponent<Renderer>().materials = tempMaterial;
          }
          else if (VSI.reverse && Btn_Forward.GetComponent<MeshRenderer>().sharedMaterials[0] != dashboardOff)
          {
            tempMaterial = Btn_Forward.GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOff;
            Btn_Forward.GetComponent<Renderer>().materials = tempMaterial;
          }
        }
      }

      // StartEngine acts on BC.zaveden as read in this frame: false starts the self-test, true
      // shuts the dashboard down.
      if (InputSystem.InputController.GetKeyAction("StartEngine").IsDown())
      {
        if (!BC.zaveden)
        {
          // Every dashboardMain entry lights at once, including the speedometer objects that stay
          // lit after the test.
          for (int i = 0; i < dashboardMain.Length; i++)
          {

            tempMaterial = dashboardMain[i].GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOn;
            dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;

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
          // Frame budget for the self-test; because the countdown below runs in this same frame,
          // it already reads 99 when the press frame ends.
          dashboardStartTime = 100;
        }
        else
        {
          // Shutdown darkens every entry, speedometer objects included, and stops any countdown
          // still in progress.
          for (int i = 0; i < dashboardMain.Length; i++)
          {
            tempMaterial = dashboardMain[i].GetComponent<MeshRenderer>().materials;
            tempMaterial[0] = dashboardOff;
            dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
          }
          dashboardStart = false;
          // Cleared here, so the lamps stop updating once the engine is off.
          electronicStarted = false;
          if (GabaritnySvet)
          {
            GabaritnySvet.SetActive(false);
          }
          if (GabaritnySvetOFF)
          {
            GabaritnySvetOFF.SetActive(true);
          }
        }
      }



      // Runs after the press handling in each unpaused frame. Example: pressed on frame N, the
      // counter is 99 after frame N and hits 0 on frame N+99, so the test covers 100 frames.
      if (dashboardStart)
      {
        dashboardStartTime -= 1;
        // The test ends on exact equality with zero; the count is always started at 100 and drops
        // by one per frame, so it reaches zero before it could go negative.
        if (dashboardStartTime == 0)
        {
          for (int i = 0; i < dashboardMain.Length; i++)
          {
            // Objects named for the speedometer are skipped, so they keep dashboardOn after the
            // test while every other entry returns to dashboardOff.
            if (dashboardMain[i].name != "0_VDO_0Panel.Speedometer" && dashboardMain[i].name != "SPEEDOMETER")
            {
              tempMaterial = dashboardMain[i].GetComponent<MeshRenderer>().materials;
              tempMaterial[0] = dashboardOff;
              dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
            }
          }
          dashboardStart = false;
          // Set last, so the lamp block starts updating from the next Update on.
          electronicStarted = true;
        }
      }
    }
  }
}
