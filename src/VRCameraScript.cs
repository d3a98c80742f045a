/*
 * Switches the game between flat and VR presentation and, while XR is on, drives a head-tracked
 * camera rig and a gaze pointer that operates uGUI controls. Start recenters tracking, calls
 * ChangeState to set up the rigs and canvases for the current scene, and records the rig parent's
 * starting pose. In gameplay scenes that are running, each Update offsets the rig parent against
 * the head pose and, in the free-mode scenes, creates a world-space map canvas and attaches it to
 * the player model. In menus, on pause or with a garage open, a ray from the active camera hits
 * UI-layer colliders, and Submit or a left click works the control it hits. Pressing V in the menu
 * scene toggles XR and reruns ChangeState.
 */
using UnityEngine;
using UnityEngine.XR;
using UnityEngine.UI;
using System.Collections.Generic;
public class VRCameraScript : MonoBehaviour
{

    public GameObject camera;
    public GameObject VRCamera;
    public GameObject VRCamera2;
    public GameObject menu;
    public GameObject VRMenu;
    public Canvas[] VRcanvas;
    /// <summary>
    /// Start stores the VRCamera parent's position here, and Update subtracts the head position
    /// from it every frame, so changing it moves the whole rig.
    /// </summary>
    public Vector3 origpos;
    public Quaternion origrot;
    public GameObject fading;
    /// <summary>
    /// Update fills this by name once no load screen is showing. While it is null, the lookup and
    /// world-space setup repeat each frame.
    /// </summary>
    private Canvas pauseMenu;
    public GameObject Point;
    /// <summary>
    /// If this is unassigned, Update clones didntUsedMap into it in the free-mode scenes.
    /// ChangeState and Update give it the same local scale, position and rotation under pl_model.
    /// </summary>
    public Canvas mapCanvas;
    public Canvas didntUsedMap;
    public Material image;
    public Material image2;
    private LoadScreen loadScreen;
    private Vector3 origmapposition;
    /// <summary>
    /// Reset before each UI raycast and set when the hit object carries any enabled supported
    /// control. It picks the pointer colour.
    /// </summary>
    public bool interactable;
    public Ray ray;
    public GameObject cameraForHands;
    public GameObject FirstPersonController;

    public GameObject cameraForHands2;
    public GameObject FirstPersonController2;
    public GameObject camera2;

    /// <summary>
    /// Caches the first object named pl_model. Update searches for it every frame until it is
    /// found.
    /// </summary>
    private GameObject Player;
    // Use this for initialization
    void Start()
    {
        // Recentering first makes the head pose that Update reads relative to where the player is
        // at startup.
        InputTracking.Recenter();
        // ChangeState uses VRCamera or VRCamera2 directly, so the rig that matches this scene must
        // be assigned before Start runs.
        ChangeState();
        
        // The load screen is optional. When it is absent, loadScreen stays null and Update treats
        // it as not showing.
        if (GameObject.Find("LoadScreen"))
        {
            loadScreen = GameObject.Find("LoadScreen").GetComponent<LoadScreen>();
        }
        // The rig parent's starting pose is the origin that Update offsets from each frame.
        if (VRCamera)
        {
            origrot = VRCamera.transform.parent.rotation;
            origpos = VRCamera.transform.parent.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (XRSettings.enabled)
        {
            // In gameplay scenes with no load screen up, the pause menu is moved into world space
            // at the same position and scale that ChangeState gives the other VR canvases.
            if (!(loadScreen && loadScreen.isShowScreen) && !pauseMenu && Application.loadedLevelName != "menu" && Application.loadedLevelName != "select_lang")
            {
                pauseMenu = GameObject.Find("PauseMenu").GetComponent<Canvas>();
                pauseMenu.renderMode = RenderMode.WorldSpace;
                pauseMenu.transform.position = new Vector3(300.3f, 25.46f, 189.95f);
                pauseMenu.transform.localScale = new Vector3(0.01591869f, 0.01591869f, 0.01591869f);
            }
            // Head tracking runs only while time is running, outside menu, tutorial and language
            // selection, with no load screen, and in the two free-mode scenes only while the
            // garage is closed. The GarageController singleton must exist there.
            if (Time.timeScale != 0 && Application.loadedLevelName != "menu" && Application.loadedLevelName != "tutorial" && Application.loadedLevelName != "select_lang" && !(loadScreen && loadScreen.isShowScreen) && ((Application.loadedLevelName != "FreeModeRoutes" && Application.loadedLevelName != "FreeModeKeln") || (Application.loadedLevelName == "FreeModeRoutes" && !FreeMode.Garage.GarageController.sceneSingleton.IsGarageOpened || Application.loadedLevelName == "FreeModeKeln" && !FreeMode.Garage.GarageController.sceneSingleton.IsGarageOpened)))
            {
                if (VRCamera) { 
                // This branch is reached only with Time.timeScale non-zero, so here the first
                // child of VRCamera is deactivated every frame.
                if (VRCamera.transform.childCount > 0)
                {
                    if (Time.timeScale == 0)
                    {
                        VRCamera.transform.GetChild(0).gameObject.SetActive(true);
                    }
                    else
                    {
                        VRCamera.transform.GetChild(0).gameObject.SetActive(false);
                    }
                }
                }
                // The centre-eye pose is read in local tracking-space coordinates.
                Quaternion HeadRotation = InputTracking.GetLocalRotation(XRNode.CenterEye);
                Vector3 HeadPosition = InputTracking.GetLocalPosition(XRNode.CenterEye);
                if (VRCamera)
                {
                    // The parent gets the inverse head rotation and is moved to origpos minus the
                    // head position. For example, a head at local (0.1, 0, 0) puts the parent at
                    // origpos - (0.1, 0, 0), working against the tracked motion of the camera
                    // below it.
                    VRCamera.transform.parent.rotation = Quaternion.Inverse(HeadRotation);
                    VRCamera.transform.parent.position = origpos - HeadPosition;
                    if (Application.loadedLevelName == "FreeModeRoutes" || Application.loadedLevelName == "FreeModeKeln")
                    {
                        // The map is cloned from the didntUsedMap template only when none exists.
                        // The clone becomes mapCanvas for the rest of this object's life.
                        if (!mapCanvas)
                        {
                            mapCanvas = Instantiate(didntUsedMap);
                            mapCanvas.renderMode = RenderMode.WorldSpace;
                            mapCanvas.gameObject.SetActive(true);
                        }
                    }
                    // Once Player is cached, the map is reparented only when it is not already
                    // under the player, so its local pose is set once per attachment rather than
                    // every frame.
                    if (!Player)
                    {
                        if (GameObject.Find("pl_model"))
                        {
                            Player = GameObject.Find("pl_model");
                        }
                    }
                    else if (mapCanvas && mapCanvas.transform.parent != Player.transform)
                        {
                            // This is the same scale, position and rotation that ChangeState
                            // applies, so the map sits in one place whichever method attached it.
                            mapCanvas.transform.SetParent(Player.transform);
                            mapCanvas.transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
                            mapCanvas.transform.localPosition = new Vector3(7.804156f, 4.654534f, 5.399244f);
                            mapCanvas.transform.localRotation = new Quaternion(-0.04709502f, 0.6865709f, 0.7231172f, -0.05919433f);
                        }
                }

            }

        }
        // V in the menu scene flips XR and at once reapplies the camera and canvas setup for the
        // new state.
        if (Application.loadedLevelName == "menu" && Input.GetKeyDown(KeyCode.V))
        {
            XRSettings.enabled = !XRSettings.enabled;
            ChangeState();
        }
        if (XRSettings.enabled)
        {
            // R recenters tracking in any scene while XR is on.
            if (Input.GetKeyDown(KeyCode.R))
            {
                InputTracking.Recenter();
            }
            // The pointer is shown in menu, language selection and tutorial scenes, whenever time
            // is stopped, and in free mode while the garage is open. Point must be assigned for
            // this to run.
            if (Application.loadedLevelName == "menu" || Application.loadedLevelName == "select_lang" || Application.loadedLevelName == "tutorial" || Time.timeScale == 0 || ((Application.loadedLevelName == "FreeModeRoutes" && FreeMode.Garage.GarageController.sceneSingleton.IsGarageOpened || Application.loadedLevelName == "FreeModeKeln" && FreeMode.Garage.GarageController.sceneSingleton.IsGarageOpened)))
            {
                Point.SetActive(true);
                // Cast from viewport point (0.43, 0.45), a little left of and below the exact
                // centre (0.5, 0.5), of the rig that ChangeState shows in this scene.
                ray = (Application.loadedLevelName == "menu" || Application.loadedLevelName == "select_lang" ? VRCamera2 : VRCamera).GetComponent<Camera>().ViewportPointToRay(new Vector3(0.43f, 0.45f, 0f));
                // Cleared before the cast, so a miss leaves the pointer white.
                interactable = false;
                RaycastHit hit;
                int mask = (1 << 5);  // Определяем слой 5 (UI) как маску для луча
                // The ray reaches 50 units and can only hit colliders, so a control must have a
                // collider on the UI layer to be reachable.
                if (Physics.Raycast(ray, out hit, 50f, mask))
                {  // Добавляем маску слоя как последний параметр
                  

                    // The checks below are separate ifs, so an object that carries several control
                    // types has each of them handled in the same frame.
                    if (hit.transform.GetComponent<Button>() && hit.transform.GetComponent<Button>().interactable)
                    {
                        interactable = true;
                        // A Submit press or a left click this frame calls the button's onClick
                        // listeners directly.
                        if (InputSystem.InputController.GetKeyAction("Submit").IsDown() || Input.GetMouseButtonDown(0))
                        {
                            hit.transform.GetComponent<Button>().onClick.Invoke();
                        }
                    }
                    if (hit.transform.GetComponent<Slider>() && hit.transform.GetComponent<Slider>().interactable)
                    {
                        interactable = true;
                        if (InputSystem.InputController.GetKeyAction("Submit").IsDown() || Input.GetMouseButtonDown(0))
                        {
                            // On a press, the slider's current value is sent again to its
                            // listeners without being changed.
                            hit.transform.GetComponent<Slider>().onValueChanged.Invoke(hit.transform.GetComponent<Slider>().value);
                        }
                        // While the input is held, the value steps by 0.1 per frame toward the
                        // side of the handle graphic that the ray hit. With the value at 0.5 and a
                        // hit left of the handle, one frame gives 0.4. The 0 and 1 guards stop the
                        // stepping at those values.
                        if (InputSystem.InputController.GetKeyAction("Submit").IsActive() || Input.GetMouseButton(0))
                        {
                            if (hit.point.x < hit.transform.GetComponent<Slider>().targetGraphic.transform.position.x && hit.transform.GetComponent<Slider>().value > 0)
                            {
                                hit.transform.GetComponent<Slider>().value -= 0.1f;
                            }
                            if (hit.point.x > hit.transform.GetComponent<Slider>().targetGraphic.transform.position.x && hit.transform.GetComponent<Slider>().value<1)
                            {
                                hit.transform.GetComponent<Slider>().value += 0.1f;
                            }
                        }
                    }
                    if (hit.transform.GetComponent<Scrollbar>() && hit.transform.GetComponent<Scrollbar>().interactable)
                    {
                        interactable = true;
                        if (InputSystem.InputController.GetKeyAction("Submit").IsDown() || Input.GetMouseButtonDown(0))
                        {
                            hit.transform.GetComponent<Scrollbar>().onValueChanged.Invoke(hit.transform.GetComponent<Scrollbar>().value);
                        }
                        if (InputSystem.InputController.GetKeyAction("Submit").IsActive() || Input.GetMouseButton(0))
                        {
                            // Horizontal scrollbars compare the hit's x with the handle graphic's
                            // x, and vertical ones compare y. Both then step by 0.1 per frame, as
                            // the slider does.
                            if (hit.transform.GetComponent<Scrollbar>().direction == Scrollbar.Direction.LeftToRight || hit.transform.GetComponent<Scrollbar>().direction == Scrollbar.Direction.RightToLeft)
                            {
                                if (hit.point.x < hit.transform.GetComponent<Scrollbar>().targetGraphic.transform.position.x && hit.transform.GetComponent<Scrollbar>().value > 0)
                                {
                                    hit.transform.GetComponent<Scrollbar>().value -= 0.1f;
                                }
                                if (hit.point.x > hit.transform.GetComponent<Scrollbar>().targetGraphic.transform.position.x && hit.transform.GetComponent<Scrollbar>().value < 1)
                                {
                                    hit.transform.GetComponent<Scrollbar>().value += 0.1f;
                                }
                            }
                            else
                            {
                                if (hit.point.y < hit.transform.GetComponent<Scrollbar>().targetGraphic.transform.position.y && hit.transform.GetComponent<Scrollbar>().value > 0)
                                {
                                    hit.transform.GetComponent<Scrollbar>().value -= 0.1f;
                                }
                                if (hit.point.y > hit.transform.GetComponent<Scrollbar>().targetGraphic.transform.position.y && hit.transform.GetComponent<Scrollbar>().value < 1)
                                {
                                    hit.transform.GetComponent<Scrollbar>().value += 0.1f;
                                }
                            }
                        }
                    }
                    if (hit.transform.GetComponent<Toggle>() && hit.transform.GetComponent<Toggle>().interactable)
                    {
                        interactable = true;
                        if (InputSystem.InputController.GetKeyAction("Submit").IsDown() || Input.GetMouseButtonDown(0))
                        {
                            // Flips the toggle, then passes its new state to the onValueChanged
                            // listeners.
                            hit.transform.GetComponent<Toggle>().isOn = !hit.transform.GetComponent<Toggle>().isOn;
                            hit.transform.GetComponent<Toggle>().onValueChanged.Invoke(hit.transform.GetComponent<Toggle>().isOn);
                        }
                       
                    }
                    if (hit.transform.GetComponent<Dropdown>() && hit.transform.GetComponent<Dropdown>().interactable)
                    {
                        interactable = true;
                        if (InputSystem.InputController.GetKeyAction("Submit").IsDown() || Input.GetMouseButtonDown(0))
                        {
                            // An open Dropdown has a child named "Dropdown List", so finding that
                            // child means this press closes the list instead of opening it.
                            bool shown = false;
                            for (int i = 0; i < hit.transform.GetComponent<Dropdown>().transform.childCount; i++)
                            {
                                if (hit.transform.GetComponent<Dropdown>().transform.GetChild(i).name == "Dropdown List")
                                {
                                    shown = true;
                                }
                            }
                            if (shown)
                            {
                                hit.transform.GetComponent<Dropdown>().Hide();
                            }
                            else
                            {
                                // A ChangeTimeForVR component on the same object refreshes the
                                // options just before the list opens.
                                if (hit.transform.GetComponent<ChangeTimeForVR>())
                                {
                                    hit.transform.GetComponent<ChangeTimeForVR>().SetOptions();
                                }
                                hit.transform.GetComponent<Dropdown>().Show();
                            }
                            // The list is expected at child index 3, and GetChild throws if there
                            // are fewer than four children. Its canvas sorting order is set to 0,
                            // and its local z to -1 with x and y kept.
                            if (hit.transform.GetChild(3).GetComponent<Canvas>())
                            {
                                hit.transform.GetChild(3).GetComponent<Canvas>().sortingOrder = 0;
                                hit.transform.GetChild(3).GetComponent<RectTransform>().localPosition = new Vector3(hit.transform.GetChild(3).GetComponent<RectTransform>().localPosition.x, hit.transform.GetChild(3).GetComponent<RectTransform>().localPosition.y, -1);

                            }
                        }
                    }

                    if (hit.transform.GetComponent<InputField>() && hit.transform.GetComponent<InputField>().interactable)
                    {
                        interactable = true;
                        if (InputSystem.InputController.GetKeyAction("Submit").IsDown() || Input.GetMouseButtonDown(0))
                        {
                            // A press gives the input field focus through Select.
                            hit.transform.GetComponent<InputField>().Select();
                        }

                    }
                }
                // The emission colour on the pointer's first material turns green over an enabled
                // control and white otherwise.
                if (interactable)
                {
                    Point.GetComponent<MeshRenderer>().materials[0].SetColor("_EmissionColor", Color.green);
                }
                else
                {
                    Point.GetComponent<MeshRenderer>().materials[0].SetColor("_EmissionColor", Color.white);
                }
            }
            else
            {
                // Outside the pointer cases the pointer is hidden, including during head-tracked
                // gameplay.
                Point.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Applies the current XR setting to this scene: gameplay scenes use VRCamera, while menu and
    /// language selection use VRCamera2 and VRMenu. Turning XR on moves every VRcanvas into world
    /// space at one fixed position. Turning it off restores screen-space overlay only in the menu
    /// scenes; gameplay scenes just hide VRCamera and leave their canvases in world space.
    /// </summary>
    public void ChangeState()
    {
        if (Application.loadedLevelName != "menu" && Application.loadedLevelName != "select_lang")
        {
            if (XRSettings.enabled)
            {
                VRCamera.SetActive(true);
                foreach (Canvas c in VRcanvas)
                {
                    c.renderMode = RenderMode.WorldSpace;
                    // All VR canvases share one world position. In gameplay the canvas named
                    // LoadScreen gets the larger 0.0209 scale used in menus, and the others get
                    // 0.0159.
                    c.transform.position = new Vector3(300.3f, 25.46f, 189.95f);
                    c.transform.localScale = new Vector3(0.01591869f, 0.01591869f, 0.01591869f);
                    if (c.name=="LoadScreen")
                    {
                        c.transform.localScale = new Vector3(0.02091869f, 0.02091869f, 0.02091869f);
                    }
                }
                if (mapCanvas)
                {
                    mapCanvas.renderMode = RenderMode.WorldSpace;
                    // If pl_model does not exist yet, the map keeps its current parent but still
                    // gets the local pose. Update attaches it once Player is found.
                    if (GameObject.Find("pl_model"))
                    {
                        mapCanvas.transform.SetParent(GameObject.Find("pl_model").transform);
                    }
                    
                    mapCanvas.transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
                    mapCanvas.transform.localPosition = new Vector3(7.804156f, 4.654534f, 5.399244f);
                    mapCanvas.transform.localRotation = new Quaternion(-0.04709502f, 0.6865709f, 0.7231172f, -0.05919433f);
                }
            }
            else
            {
                VRCamera.SetActive(false);
            }
        }
        if (Application.loadedLevelName == "menu" || Application.loadedLevelName == "select_lang")
        {
            if (XRSettings.enabled)
            {
                VRCamera2.SetActive(true);
                foreach (Canvas c in VRcanvas)
                {
                    c.renderMode = RenderMode.WorldSpace;
                    c.transform.position = new Vector3(300.3f, 25.46f, 189.95f);
                    c.transform.localScale = new Vector3(0.02091869f, 0.02091869f, 0.02091869f);
                }
                if (VRMenu)
                {
                    VRMenu.SetActive(true);
                }
                 
            }
            else
            {

                // Going back to flat restores overlay mode with a fixed position and a 1.445
                // scale. VRCamera2 is deactivated inside the loop, so with an empty VRcanvas array
                // it stays active.
                foreach (Canvas c in VRcanvas)
                {
                    VRCamera2.SetActive(false);
                    c.renderMode = RenderMode.ScreenSpaceOverlay;
                    c.transform.position = new Vector3(578, 303, 0);
                    c.transform.localScale = new Vector3(1.445f, 1.445f, 1.445f);
                }
                
                if (VRMenu)
                {
                    VRMenu.SetActive(false);
                }
            }
        }
    }
}
