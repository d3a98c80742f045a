/*
 * Runs the dashboard lamps and buttons of one bus by writing dashboardOn or dashboardOff into
 * specific material slots. It reads BusControl and VehicleStandardInput through GetComponent on
 * every use. A StartEngine press with the engine off lights all dashboardMain objects and the
 * marker lights, and starts a 100-frame self-test. When the count ends, everything outside a fixed
 * list of names goes dark and electronicStarted enables the lamp block. A press with the engine
 * running darkens the dashboard and clears electronicStarted, and the whole update is skipped
 * while Time.timeScale is 0.
 */
using UnityEngine;
using EVP;

public class MANLionsCoach : MonoBehaviour
{

  /// <summary>
  /// Start-sequence objects; slot 0 of each is overwritten, while several lamp buttons below use
  /// slot 1.
  /// </summary>
  public GameObject[] dashboardMain;

  public Material[] tempMaterial;
  public Material dashboardOn;
  public Material dashboardOff;

  /// <summary>
  /// dashboardStart marks the running self-test and is set true only together with
  /// dashboardStartTime = 100; electronicStarted gates the lamp block and turns on when the count
  /// ends.
  /// </summary>
  public bool dashboardStart;
  public bool electronicStarted;
  public int dashboardStartTime;

  public GameObject GabaritnySvet;
  public GameObject GabaritnySvetOFF;

  /// <summary>
  /// Lamp objects found by name in Start; each name must match an active object in the scene when
  /// Start runs, as GameObject.Find skips inactive ones.
  /// </summary>
  private GameObject Left;
  private GameObject Right;
  private GameObject Ruchnik;
  /// <summary>
  /// Door1Button, Door2Button, LightDriverSeat, EmergencyLight and InterierLight are driven through
  /// material slot 1, so their meshes need at least two materials; Left, Right, Ruchnik and
  /// HighBeam use slot 0.
  /// </summary>
  private GameObject Door1Button;
  private GameObject Door2Button;
  private GameObject HighBeam;
  private GameObject LightDriverSeat;
  private GameObject EmergencyLight;
  private GameObject InterierLight;

  void Start()
  {
    Left = GameObject.Find("DASHBOARD_display_blinker_left");
    Right = GameObject.Find("DASHBOARD_display_blinker_right");
    Ruchnik = GameObject.Find("DASHBOARD_kontrolki_parking_brake");
    Door1Button = GameObject.Find("Door1Button");
    Door2Button = GameObject.Find("Door2Button");
    HighBeam = GameObject.Find("DASHBOARD_kontrolki_high_beam");
    LightDriverSeat = GameObject.Find("DASHBOARD_button_4_lights_driver");
    EmergencyLight = GameObject.Find("Knopka3");
    InterierLight = GameObject.Find("Knopka1");
  }

  void Update()
  {

    if (Time.timeScale != 0)
    {
      // Every lamp below is rewritten each frame from the current state, without checking whether
      // its material already matches.
      if (electronicStarted)
      {
        // A door button is lit while its door flag is false; door[0] drives Door1Button and
        // door[1] Door2Button.
        if (!GetComponent<BusControl>().door[0])
        {
          // Renderer.sharedMaterials returns a copy, so the slot is edited in the copy and the array
          // assigned back; writing into the returned array alone would change nothing on screen.
          tempMaterial = Door1Button.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOn;
          Door1Button.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = Door1Button.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOff;
          Door1Button.GetComponent<Renderer>().materials = tempMaterial;
        }

        if (!GetComponent<BusControl>().door[1])
        {
          tempMaterial = Door2Button.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOn;
          Door2Button.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = Door2Button.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOff;
          Door2Button.GetComponent<Renderer>().materials = tempMaterial;
        }

        // Left and Right lamps each follow their own BusControl object, so one indicator lights
        // only its own side.
        if (GetComponent<BusControl>().Left.active)
        {
          tempMaterial = Left.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOn;
          Left.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = Left.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOff;
          Left.GetComponent<Renderer>().materials = tempMaterial;
        }
				

        if (GetComponent<BusControl>().Right.active)
        {
          tempMaterial = Right.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOn;
          Right.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = Right.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[0] = dashboardOff;
          Right.GetComponent<Renderer>().materials = tempMaterial;
        }

        // Parking brake lamp follows VehicleStandardInput.ruchnik.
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

        if (GetComponent<BusControl>().LightFary.active)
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

        // The driver-light button follows whether the LightSpeedometer object is active.
        if (GetComponent<BusControl>().LightSpeedometer.active)
        {
          tempMaterial = LightDriverSeat.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOn;
          LightDriverSeat.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = LightDriverSeat.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOff;
          LightDriverSeat.GetComponent<Renderer>().materials = tempMaterial;
        }

        // The emergency button needs both blinker objects active at once: left alone leaves it
        // dark while the Left lamp above lights.
        if (GetComponent<BusControl>().Right.active && GetComponent<BusControl>().Left.active)
        {
          tempMaterial = EmergencyLight.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOn;
          EmergencyLight.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = EmergencyLight.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOff;
          EmergencyLight.GetComponent<Renderer>().materials = tempMaterial;
        }

        // Interior-light button follows the LightSalon object.
        if (GetComponent<BusControl>().LightSalon.active)
        {
          tempMaterial = InterierLight.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOn;
          InterierLight.GetComponent<Renderer>().materials = tempMaterial;
        }
        else
        {
          tempMaterial = InterierLight.GetComponent<MeshRenderer>().sharedMaterials;
          tempMaterial[1] = dashboardOff;
          InterierLight.GetComponent<Renderer>().materials = tempMaterial;
        }
      }

      // Each press toggles on the engine state: off starts the self-test, on turns the dashboard
      // and marker lights off.
      if (InputSystem.InputController.GetKeyAction("StartEngine").IsDown())
        {
          if (!GetComponent<BusControl>().zaveden)
          {
            // All dashboardMain entries switch on immediately, including the ones that stay lit
            // after the test.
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
            // Counted in frames; the countdown below also runs on this press frame, so it is 99
            // when that frame ends.
            dashboardStartTime = 100;
          }
          else
          {
            // Shutdown darkens every entry, the excluded names included, and cancels any
            // countdown.
            for (int i = 0; i < dashboardMain.Length; i++)
            {
              tempMaterial = dashboardMain[i].GetComponent<MeshRenderer>().materials;
              tempMaterial[0] = dashboardOff;
              dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
            }
            dashboardStart = false;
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



        // Pressed on frame N, the count hits 0 on frame N+99; while paused it does not move.
        if (dashboardStart)
        {
          dashboardStartTime -= 1;
          if (dashboardStartTime == 0)
          {
            for (int i = 0; i < dashboardMain.Length; i++)
            {
              // These eight names keep dashboardOn after the test and every other entry returns to
              // dashboardOff; an object renamed in the scene drops out of the list and goes dark.
              if (dashboardMain[i].name != "DASHBOARD_licznik_main" && dashboardMain[i].name != "DASHBOARD_klima" && dashboardMain[i].name != "DASHBOARD_rotary_light_sw_static" && dashboardMain[i].name != "DASHBOARD_computer" && dashboardMain[i].name != "DASHBOARD_radio" && dashboardMain[i].name != "SPEEDOMETER" && dashboardMain[i].name != "TAHOMETER" && dashboardMain[i].name != "DASHBOARD_tacho")
              {
                tempMaterial = dashboardMain[i].GetComponent<MeshRenderer>().materials;
                tempMaterial[0] = dashboardOff;
                dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
              }
            }       
            dashboardStart = false;
            // From the next frame the lamp block above runs.
            electronicStarted = true;
          }
        }

      } 
  }       
}
