/*
 * Keeps a bus dashboard's materials and indicator lamps in step with the vehicle on each frame
 * where the time scale is not zero. Outside the scene named tutorial, state comes from BusControl;
 * inside it, the same logic reads the Tutorial component, and StartEngine is honoured only once
 * Tutorial.Step passes 2. The StartEngine action either starts a 100-frame warm-up shown by the
 * dashboardOn material, or switches everything off with dashboardOff. The warm-up ends with
 * dashboardOn2, all lamps lit and electronicStarted set. While electronicStarted is set, door,
 * salon-light and povorotniki state recolours the four Buttons, and the lamp objects mirror the
 * vehicle.
 */
using UnityEngine;

public class VectorNext : MonoBehaviour {
	
	public GameObject[] dashboardMain;
	public Material[] tempMaterial;
	public Material dashboardOn;
	public Material dashboardOn2;
	public Material ButtonOff;
	public Material ButtonOn;
	public Material dashboardOff;
	
	public bool dashboardStart = false;
	public bool electronicStarted = false;
	public int dashboardStartTime = 0;
	
	public GameObject GabaritnySvet;
	public GameObject GabaritnySvetOFF;
	
	public GameObject Left;
	public GameObject Right;
	public GameObject HeadLights;
	public GameObject WhiteLights;
	public GameObject GabarytLights;
	public GameObject HandBrake;
	public GameObject Gas;
	
	public Material Mat_Neutral;
	public Material Mat_Left;
	public Material Mat_Right;
	public Material Mat_HeadLights;
	public Material Mat_WhiteLights;
	public Material Mat_GabarytLights;
	public Material Mat_HandBrake;
	public Material Mat_Gas;
	
	public GameObject[] Buttons;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update (){
	  // With a time scale of zero nothing updates, and the countdown does not advance.
	  if(Time.timeScale == 0){
		return;  
	  }
	  // The scene name decides whether BusControl or Tutorial supplies door, light and ignition
	  // state; apart from that, both branches run the same steps.
	  if(Application.loadedLevelName != "tutorial"){
	  if(electronicStarted){
	    // Button 0 lights when door[0] is false; buttons 1 to 3 follow door[1] being false,
	    // LightSalon being active and povorotniki equalling 2.
	    if(!GetComponent<BusControl>().door[0]){
				// Renderer.materials returns a copy of the array, so slot 0 is changed on the copy
				// and the whole array is assigned back; tempMaterial only serves as scratch space
				// for this.
				tempMaterial = Buttons[0].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOn;
				Buttons[0].GetComponent<Renderer>().materials = tempMaterial;
			} else {
				tempMaterial = Buttons[0].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOff;
				Buttons[0].GetComponent<Renderer>().materials = tempMaterial;
			}
			
	    if(!GetComponent<BusControl>().door[1]){
				tempMaterial = Buttons[1].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOn;
				Buttons[1].GetComponent<Renderer>().materials = tempMaterial;
			} else {
				tempMaterial = Buttons[1].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOff;
				Buttons[1].GetComponent<Renderer>().materials = tempMaterial;
			}
			
	    if(GetComponent<BusControl>().LightSalon.active){
				tempMaterial = Buttons[2].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOn;
				Buttons[2].GetComponent<Renderer>().materials = tempMaterial;
			} else {
				tempMaterial = Buttons[2].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOff;
				Buttons[2].GetComponent<Renderer>().materials = tempMaterial;
			}
			
	    if(GetComponent<BusControl>().povorotniki == 2){
				tempMaterial = Buttons[3].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOn;
				Buttons[3].GetComponent<Renderer>().materials = tempMaterial;
			} else {
				tempMaterial = Buttons[3].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOff;
				Buttons[3].GetComponent<Renderer>().materials = tempMaterial;
			}
	    // These lamps are re-mirrored every frame, so they overwrite the all-on state that the end
	    // of the countdown leaves.
	    if(GetComponent<BusControl>().Left.active){
				Left.SetActive(true);
			} else {
				Left.SetActive(false);
			}
	    if(GetComponent<BusControl>().Right.active){
				Right.SetActive(true);
			} else {
				Right.SetActive(false);
			}
	    // HandBrake follows the ruchnik flag of EVP.VehicleStandardInput, not BusControl.
	    if(GetComponent<EVP.VehicleStandardInput>().ruchnik){
				HandBrake.SetActive(true);
			} else {
				HandBrake.SetActive(false);
			}
	    if(GetComponent<BusControl>().LightFary.active){
				HeadLights.SetActive(true);
			} else {
				HeadLights.SetActive(false);
			}
	  }
	if(InputSystem.InputController.GetKeyAction("StartEngine").IsDown()){
	    // Switching off needs both electronicStarted and zaveden; with electronicStarted true but
	    // zaveden false, a press reapplies dashboardOn and restarts the 100-frame countdown.
	    if(!electronicStarted || !GetComponent<BusControl>().zaveden){
	        
	       // Each dashboard element gets dashboardOn in material slot 0 to mark the warm-up.
	       for(int i = 0; i < dashboardMain.Length; i++){
	         tempMaterial = dashboardMain[i].GetComponent<Renderer>().materials;
	       	   tempMaterial[0] = dashboardOn;
	       	   dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
	       }
	       if(GabaritnySvet){
	         GabaritnySvet.SetActive(true);
	       }
	       if(GabaritnySvetOFF){
	         GabaritnySvetOFF.SetActive(false);
	       }
	       // dashboardStart arms the per-frame countdown below, and dashboardStartTime counts the
	       // frames left.
	       dashboardStart = true; 
		   dashboardStartTime = 100;
		} else {
			for(int i = 0; i < dashboardMain.Length; i++){
	         tempMaterial = dashboardMain[i].GetComponent<Renderer>().materials;
	       	   tempMaterial[0] = dashboardOff;
	       	   dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
	       }
	       // Every lamp object, including Gas, is deactivated here, so all seven must be assigned.
	       Left.SetActive(false);
	       Right.SetActive(false);
	       HeadLights.SetActive(false);
	       WhiteLights.SetActive(false);
	       GabarytLights.SetActive(false);
	       HandBrake.SetActive(false);
	       Gas.SetActive(false);
	       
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
	// Countdown: 100 frames after the press, about 1.7 seconds at 60 frames per second, the
	// warm-up ends.
	if(dashboardStart){
	 dashboardStartTime--;
		if(dashboardStartTime == 0){
	       // The lamp activations sit inside the loop and repeat for each element, so with an
	       // empty dashboardMain no lamp is switched on, though electronicStarted still becomes
	       // true. On the next frame, Left, Right, HandBrake and HeadLights return to the mirrored
	       // state, while WhiteLights and GabarytLights stay on until switch-off.
	       for(int i = 0; i < dashboardMain.Length; i++){
	       	   Left.SetActive(true);
	       	   Right.SetActive(true);
	       	   HeadLights.SetActive(true);
	       	   WhiteLights.SetActive(true);
	       	   GabarytLights.SetActive(true);
	       	   HandBrake.SetActive(true);
	          tempMaterial = dashboardMain[i].GetComponent<Renderer>().materials;
	       	   tempMaterial[0] = dashboardOn2;
	       	   dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
	       }
	       dashboardStart = false;
	       electronicStarted = true;
	  }
	}
	} else {
		// Same mirroring as above, with door, LightSalon, povorotniki, Left, Right and LightFary
		// read from Tutorial; the handbrake still comes from EVP.VehicleStandardInput.
		if(electronicStarted){
	    if(!GetComponent<Tutorial>().door[0]){
				tempMaterial = Buttons[0].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOn;
				Buttons[0].GetComponent<Renderer>().materials = tempMaterial;
			} else {
				tempMaterial = Buttons[0].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOff;
				Buttons[0].GetComponent<Renderer>().materials = tempMaterial;
			}
			
	    if(!GetComponent<Tutorial>().door[1]){
				tempMaterial = Buttons[1].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOn;
				Buttons[1].GetComponent<Renderer>().materials = tempMaterial;
			} else {
				tempMaterial = Buttons[1].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOff;
				Buttons[1].GetComponent<Renderer>().materials = tempMaterial;
			}
			
	    if(GetComponent<Tutorial>().LightSalon.active){
				tempMaterial = Buttons[2].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOn;
				Buttons[2].GetComponent<Renderer>().materials = tempMaterial;
			} else {
				tempMaterial = Buttons[2].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOff;
				Buttons[2].GetComponent<Renderer>().materials = tempMaterial;
			}
			
	    if(GetComponent<Tutorial>().povorotniki == 2){
				tempMaterial = Buttons[3].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOn;
				Buttons[3].GetComponent<Renderer>().materials = tempMaterial;
			} else {
				tempMaterial = Buttons[3].GetComponent<Renderer>().materials;
				tempMaterial[0] = ButtonOff;
				Buttons[3].GetComponent<Renderer>().materials = tempMaterial;
			}
			
	    if(GetComponent<Tutorial>().Left.active){
				Left.SetActive(true);
			} else {
				Left.SetActive(false);
			}
			
	    if(GetComponent<Tutorial>().Right.active){
				Right.SetActive(true);
			} else {
				Right.SetActive(false);
			}
			
	    if(GetComponent<EVP.VehicleStandardInput>().ruchnik){
				HandBrake.SetActive(true);
			} else {
				HandBrake.SetActive(false);
			}
			
	    if(GetComponent<Tutorial>().LightFary.active){
				HeadLights.SetActive(true);
			} else {
				HeadLights.SetActive(false);
			}
	  }
		// StartEngine presses are ignored until Tutorial.Step exceeds 2, for example at step 3; at
		// earlier steps the dashboard is left as it is.
		if(GetComponent<Tutorial>().Step > 2){
		if(InputSystem.InputController.GetKeyAction("StartEngine").IsDown()){
	    if(!electronicStarted || !GetComponent<Tutorial>().zaveden){
	       for(int i = 0; i < dashboardMain.Length; i++){
	         tempMaterial = dashboardMain[i].GetComponent<Renderer>().materials;
	       	   tempMaterial[0] = dashboardOn;
	       	   dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
	       }
	       if(GabaritnySvet){
	         GabaritnySvet.SetActive(true);
	       }
	       if(GabaritnySvetOFF){
	         GabaritnySvetOFF.SetActive(false);
	       }
	       dashboardStart = true; 
		   dashboardStartTime = 100;
		} else {
			for(int i = 0; i < dashboardMain.Length; i++){
	         tempMaterial = dashboardMain[i].GetComponent<Renderer>().materials;
	       	   tempMaterial[0] = dashboardOff;
	       	   dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
	       }
	       Left.SetActive(false);
	       Right.SetActive(false);
	       HeadLights.SetActive(false);
	       WhiteLights.SetActive(false);
	       GabarytLights.SetActive(false);
	       HandBrake.SetActive(false);
	       Gas.SetActive(false);
	       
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
	}}
	// This countdown sits outside the Step check, so once started it finishes whatever Step holds.
	if(dashboardStart){
	 dashboardStartTime--;
		if(dashboardStartTime == 0){
	       // Same all-on finish as outside the tutorial: all six lamps come on and every dashboard
	       // element gets dashboardOn2.
	       for(int i = 0; i < dashboardMain.Length; i++){
	       	   Left.SetActive(true);
	       	   Right.SetActive(true);
	       	   HeadLights.SetActive(true);
	       	   WhiteLights.SetActive(true);
	       	   GabarytLights.SetActive(true);
	       	   HandBrake.SetActive(true);
	          tempMaterial = dashboardMain[i].GetComponent<Renderer>().materials;
	       	   tempMaterial[0] = dashboardOn2;
	       	   dashboardMain[i].GetComponent<Renderer>().materials = tempMaterial;
	       }
	       dashboardStart = false;
	       electronicStarted = true;
	  }
	}
	}
	}
}
