/*
 * Every unpaused frame, the first material slot of three door button meshes and one emergency lamp
 * mesh is set from the BusControl component on the same GameObject. Pressing the StartEngine key
 * switches the dashboard meshes and two light objects between on and off. Which way it switches
 * depends on BusControl.zaveden. Switching on also starts a frame countdown in dashboardStartTime,
 * and electronicStarted becomes true when that countdown reaches zero. All material swaps share
 * the tempMaterial array as scratch space.
 */
using UnityEngine;

public class Icarus260 : MonoBehaviour
{
    
    /// <summary>
    /// Every entry needs a MeshRenderer; only material slot 0 of each entry is switched between
    /// dashboardOn and dashboardOff.
    /// </summary>
    public GameObject[] dashboardMain;
    /// <summary>
    /// Scratch array reused by every material swap in Update; whatever it holds is replaced before
    /// it is read.
    /// </summary>
    public Material[] tempMaterial;
    
    public Material dashboardOn;
    public Material doorsOn;
    
    public Material dashboardOff;
    public Material doorsOff;
    
    public bool dashboardStart;
    public bool electronicStarted;

    /// <summary>
    /// Counts Update calls, not seconds, and only while dashboardStart is true.
    /// </summary>
    public int dashboardStartTime;
    public GameObject GabaritnySvet;
    public GameObject GabaritnySvetOFF;

    public GameObject Door1Button;
    public GameObject Door2Button;
    public GameObject Door3Button;
    public GameObject EmergencyLight;
    

    
    private void Start()
    {
        
    }
    private void Update()
    {
        // Returning here freezes both the lamp updates and the startup countdown while the game is
        // paused.
        if (Time.timeScale == 0f)
        {
            return;
        }
        // A false door flag in BusControl selects doorsOn and a true one selects doorsOff; the
        // same rule repeats for door slots 1 and 2.
        if (GetComponent<BusControl>().door[0] == false)
        {
            // Renderer.sharedMaterials returns a copy, so slot 0 is edited on that copy and the whole
            // array is assigned back for the change to show.
            this.tempMaterial = this.Door1Button.GetComponent<MeshRenderer>().sharedMaterials;
            this.tempMaterial[0] = this.doorsOn;
            this.Door1Button.GetComponent<Renderer>().sharedMaterials = this.tempMaterial;
        }
        else
        {
            this.tempMaterial = this.Door1Button.GetComponent<MeshRenderer>().sharedMaterials;
            this.tempMaterial[0] = this.doorsOff;
            this.Door1Button.GetComponent<Renderer>().sharedMaterials = this.tempMaterial;
        }
        if (GetComponent<BusControl>().door[1] == false)
        {
            this.tempMaterial = this.Door2Button.GetComponent<MeshRenderer>().sharedMaterials;
            this.tempMaterial[0] = this.doorsOn;
            this.Door2Button.GetComponent<Renderer>().sharedMaterials = this.tempMaterial;
        }
        else
        {
            this.tempMaterial = this.Door2Button.GetComponent<MeshRenderer>().sharedMaterials;
            this.tempMaterial[0] = this.doorsOff;
            this.Door2Button.GetComponent<Renderer>().sharedMaterials = this.tempMaterial;
        }
        if (GetComponent<BusControl>().door[2] == false)
        {
            this.tempMaterial = this.Door3Button.GetComponent<MeshRenderer>().sharedMaterials;
            this.tempMaterial[0] = this.doorsOn;
            this.Door3Button.GetComponent<Renderer>().sharedMaterials = this.tempMaterial;
        }
        else
        {
            this.tempMaterial = this.Door3Button.GetComponent<MeshRenderer>().sharedMaterials;
            this.tempMaterial[0] = this.doorsOff;
            this.Door3Button.GetComponent<Renderer>().sharedMaterials = this.tempMaterial;
        }
        // The emergency lamp uses doorsOn only when the Right and Left objects are both active
        // themselves; either one alone gives doorsOff.
        if ((GetComponent<BusControl>().Right.active == true) && (GetComponent<BusControl>().Left.active == true))
        {
            this.tempMaterial = this.EmergencyLight.GetComponent<MeshRenderer>().sharedMaterials;
            this.tempMaterial[0] = this.doorsOn;
            this.EmergencyLight.GetComponent<Renderer>().sharedMaterials = this.tempMaterial;
        }
        else
        {
            this.tempMaterial = this.EmergencyLight.GetComponent<MeshRenderer>().sharedMaterials;
            this.tempMaterial[0] = this.doorsOff;
            this.EmergencyLight.GetComponent<Renderer>().sharedMaterials = this.tempMaterial;
        }


        if (InputSystem.InputController.GetKeyAction("StartEngine").IsDown())
        {
            // The branch follows BusControl.zaveden rather than this component's own flags, so
            // repeated presses while zaveden stays false keep taking the on path and restart the
            // countdown at 100.
            if (GetComponent<BusControl>().zaveden == false)
            {
                for (int i = 0; i < dashboardMain.Length; i++)
                {
                    // Unlike the door buttons, the dashboard goes through materials, which works
                    // on this renderer's own material instances.
                    this.tempMaterial = this.dashboardMain[i].GetComponent<MeshRenderer>().materials;
                    this.tempMaterial[0] = this.dashboardOn;
                    this.dashboardMain[i].GetComponent<Renderer>().materials = this.tempMaterial;
                }

                // The Unity null checks let either light object be left unassigned.
                if (this.GabaritnySvet)
                {
                    GabaritnySvet.SetActive(true);
                }

                if (this.GabaritnySvetOFF)
                {
                    GabaritnySvetOFF.SetActive(false);
                }

              
                this.dashboardStart = true;
                dashboardStartTime = 100;
            }
            else
            {
                for (int i = 0; i < dashboardMain.Length; i++)
                {
                    this.tempMaterial = this.dashboardMain[i].GetComponent<MeshRenderer>().materials;
                    this.tempMaterial[0] = this.dashboardOff;
                    this.dashboardMain[i].GetComponent<Renderer>().materials = this.tempMaterial;
                }

                // Switching off also cancels a countdown still in progress and clears
                // electronicStarted.
                this.dashboardStart = false;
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
        if (this.dashboardStart)
        {
            // The decrement also runs on the press frame, so starting from 100 the count reaches
            // zero on the 100th unpaused Update counting that frame; dashboardStart is cleared
            // there, so the value stops at 0 and never goes negative.
            this.dashboardStartTime--;
            if (this.dashboardStartTime == 0)
            {
                this.dashboardStart = false;
                this.electronicStarted = true;
            }
        }
    }
}
