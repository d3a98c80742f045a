/*
 * Runs the bus tutorial one frame at a time. The four Handle/ReadInput calls run on every frame,
 * and the rest only while Time.timeScale is non-zero. The integer Step gates which controls
 * respond, and matching inputs or world conditions call NextStep. Each control toggles a scene
 * object and its "OFF" twin, plays a click sound and sometimes passes a state and a string id to
 * Buttons. Turn signals, hazards, the engine start, wipers and brake sound keep state across
 * frames in fields such as povorotniki, povorotnikiTime, zaveden, DvigVukl and wipersOn. A mouse
 * raycast from the active camera gives hover labels in the saved language and clickable cab
 * buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using InputSystem;
using UnityEngine.UI;

public partial class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Sections run in a fixed order, and later ones can overwrite what earlier ones set in the
    /// same frame. For example, VehicleController.maxDriveForce is set by the boost check near the
    /// top, then by the engine start block, and finally forced to 0 for a manual gearbox whose
    /// engine flag zaveden is false. All of this runs only while the game is not paused.
    /// </summary>
    void Update()
    {
        // These four calls sit above the pause check, so they still run every frame while
        // Time.timeScale is 0. ReadInput is called before BusInput.isClutchActive is read just
        // below.
        HandleGears();
        HandleRPM();
        HandleTahometr();
        BusInput.ReadInput();

        // The drive force is boosted only when zaveden is true, the clutch is not active and a
        // gear other than 0 is selected. When the clutch is active or gear is 0, this block leaves
        // the force as it is.
        if (zaveden && !BusInput.isClutchActive && gear != 0)
        {
            if (VehicleController.speed < 0.3f)
            {
                // Below a speed of 0.3 the limit gets 5000 extra. For example, a maxDriveForce of
                // 20000 gives 25000 when pulling away and falls back to 20000 once speed reaches
                // 0.3.
                VehicleController.maxDriveForce = maxDriveForce + 5000;
            }
            else
            {
                VehicleController.maxDriveForce = maxDriveForce;
            }
        }

        // While paused the tutorial button is hidden. Everything after the next check runs only
        // while unpaused, so pausing also freezes the step checks, lights, blinkers and mouse
        // interaction.
        if (Time.timeScale == 0)
        {
            TutorialButton.SetActive(false);
        }
        if (Time.timeScale != 0)
        {
            // The button is shown again only if ButtonEnabled is set. The cursor is made visible
            // at the same moment so the button can be clicked.
            if (TutorialButton.active == false && ButtonEnabled)
            {
                TutorialButton.SetActive(true);
                Cursor.visible = true;
            }
            // Select is called every frame, which keeps the tutorial button as the selected UI
            // element even after other UI has taken selection.
            TutorialButton.GetComponent<Button>().Select();

            // cameraChange holds the view the next switch will show, not the current one. It
            // equals 3 only right after case 2 activated camera3. So step 2 completes when any
            // free-camera key or camera axis is used while camera3 is the active view.
            if (Step == 2 && cameraChange == 3)
            {
                if (InputController.GetKeyAction("FreeCameraUp").IsActive()
                    || InputController.GetKeyAction("FreeCameraDown").IsActive()
                    || InputController.GetKeyAction("FreeCameraLeft").IsActive()
                    || InputController.GetKeyAction("FreeCameraRight").IsActive()
                    || InputController.GetAxisAction("CameraMoveUpDown").IsActive()
                    || InputController.GetAxisAction("CameraMoveLeftRight").IsActive())
                {
                    NextStep();
                }
            }

            // At step 11, pressing ShowCursor calls NextStep. The same press also reaches the
            // cursor toggle further down in this frame.
            if (Step == 11)
            {
                if (InputController.GetKeyAction("ShowCursor").IsDown())
                {
                    NextStep();
                }
            }

            // The Map key always toggles the panel that is TutorialText's parent, at any step. At
            // step 12 the same press also calls NextStep.
            if (InputController.GetKeyAction("Map").IsDown())
            {
                TutorialText.transform.parent.gameObject.SetActive(!TutorialText.transform.parent.gameObject.activeSelf);
                if (Step == 12)
                {
                    NextStep();
                }
            }

            // Step 20 waits for the TimeTable component to report currentStop equal to 3, which is
            // checked every frame.
            if (Step == 20)
            {
                if (TimeTable.GetComponent<TimeTable>().currentStop == 3)
                {
                    NextStep();
                }
            }

            // Step 19 completes as soon as the reverse flag on this object's
            // EVP.VehicleStandardInput is true.
            if (Step == 19 && transform.GetComponent<EVP.VehicleStandardInput>().reverse)
            {
                NextStep();
            }

            // Step 15 waits for the CheckBusStop component on busstop1 to report busHere.
            if (Step == 15 && busstop1.GetComponent<PassengersSystem.CheckBusStop>().busHere)
            {
                NextStep();
            }

            // Step 23 does no waiting. Step is set back to 14 and NextStep is called from there,
            // which returns the manual-gearbox path from the 21–23 lessons to the main sequence.
            if (Step == 23)
            {
                Step = 14;
                NextStep();
            }

            // The condition matches only Step 13. It completes once the ruchnik flag on
            // EVP.VehicleStandardInput is false.
            if (Step > 12 && !transform.GetComponent<EVP.VehicleStandardInput>().ruchnik && Step < 14)
            {
                NextStep();
            }
            // For a manual gearbox, Step 14 waits until the bus is moving in a forward gear with
            // the engine running and the clutch active. Step is then set to 21, and NextStep runs
            // from 21, so the gear-change lessons come before the rest.
            if (!automatic && Step == 14)
            {
                if (zaveden && VehicleController.speed > 0 && gear > 0 && BusInput.isClutchActive)
                {
                    Step = 21;
                    NextStep();
                }
            }

            // From step 12 on, Lines is shown while ShowPath is held: it is turned on when the key
            // goes down and off when it comes up. The "&& Lines" test uses Unity's object truth
            // check, so a missing or destroyed Lines object is skipped.
            if (Step > 11)
            {
                if (InputController.GetKeyAction("ShowPath").IsDown() && Lines)
                {
                    Lines.SetActive(true);
                }
                if (InputController.GetKeyAction("ShowPath").IsUp() && Lines)
                {
                    Lines.SetActive(false);
                }
            }

            // ShowCursor flips cursor visibility at any step. The mouse raycast block further down
            // runs only while the cursor is visible.
            if (InputController.GetKeyAction("ShowCursor").IsDown())
            {
                if (!Cursor.visible) { Cursor.visible = true; }
                else if (Cursor.visible) { Cursor.visible = false; }
            }

            #region Остановить

            // This object is active only while speed is below 2 and zaveden is true. Otherwise it
            // is turned off, including whenever zaveden is false.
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
            #endregion

            #region Списки

            // OutsideLight works from step 4 on. At step 4 the first press also calls NextStep
            // before the toggle, so the tutorial advances and the lights change in the same frame.
            if (Step > 3)
            {
                if (InputController.GetKeyAction("OutsideLight").IsDown())
                {
                    KnopkaSound.GetComponent<AudioSource>().Play();
                    if (Step == 4)
                    {NextStep();}
                    // LightFary and its optional LightFaryOFF twin are always set to opposite
                    // states. Buttons receives the new on/off state with the id "2".
                    if (LightFary.active)
                    {
                        LightFary.SetActive(false);
                        if (LightFaryOFF) { LightFaryOFF.SetActive(true); }
                        Buttons(false, "2");
                    }
                    else
                    {
                        LightFary.SetActive(true);
                        if (LightFaryOFF) { LightFaryOFF.SetActive(false); }
                        Buttons(true, "2");
                    }
                }
            }

            // InsideLight unlocks at step 5 and advances it. It toggles LightSalon and
            // LightSalonOFF the same way, reporting id "1" to Buttons.
            if (Step > 4)
            {
                if (InputController.GetKeyAction("InsideLight").IsDown())
                {
                    if (Step == 5)
                    {NextStep();}
                    KnopkaSound.GetComponent<AudioSource>().Play();
                    if (LightSalon.active)
                    {
                        LightSalon.SetActive(false);
                        if (LightSalonOFF) { LightSalonOFF.SetActive(true); }
                        Buttons(false, "1");
                    }
                    else
                    {
                        LightSalon.SetActive(true);
                        if (LightSalonOFF) { LightSalonOFF.SetActive(false); }
                        Buttons(true, "1");
                    }
                }
            }

            // CabLight unlocks at step 6 and advances it. It only flips LightSpeedometer and has
            // no OFF twin or Buttons call.
            if (Step > 5)
            {
                if (InputController.GetKeyAction("CabLight").IsDown())
                {
                    if (Step == 6)
                    {NextStep();}
                    KnopkaSound.GetComponent<AudioSource>().Play();
                    if (LightSpeedometer.active)
                    {
                        LightSpeedometer.SetActive(false);
                    }
                    else
                    {
                        LightSpeedometer.SetActive(true);
                    }
                }
            }
            // The horn works from step 10 on and plays for as long as the key is held: key down
            // starts GudokSound, key up stops it. The first press at step 10 calls NextStep.
            if (Step > 9)
            {
                if (InputController.GetKeyAction("Horn").IsDown())
                {
                    GudokSound.GetComponent<AudioSource>().Play();
                    if (Step == 10)
                    {NextStep();}
                }

                if (InputController.GetKeyAction("Horn").IsUp())
                {
                    GudokSound.GetComponent<AudioSource>().Stop();
                }
            }
            // Any camera key is handled here. The three rear-view cameras are looked up by name on
            // each press, and any that are not in the scene are skipped by the null checks below.
            if (InputController.GetKeyAction("ChangeCameraView").IsDown() || InputController.GetKeyAction("Camera1").IsDown() || InputController.GetKeyAction("Camera2").IsDown() || InputController.GetKeyAction("Camera3").IsDown() || InputController.GetKeyAction("Camera4").IsDown())
            {
                GameObject RearCamera;
                GameObject RearCamera2;
                GameObject RearCamera3;

                RearCamera = GameObject.Find("RearCamera1");
                RearCamera2 = GameObject.Find("RearCamera2");
                RearCamera3 = GameObject.Find("RearCamera3");

                // A number key first overwrites cameraChange, and the switch then acts on that
                // value. So Camera1 (0) shows camera2 in smooth follow, Camera2 (1) shows camera2
                // in mouse orbit, Camera3 (2) shows camera3 and Camera4 (3) shows camera0.
                // ChangeCameraView alone uses the stored value and steps through the same cycle
                // 0→1→2→3→0.
                if (InputController.GetKeyAction("Camera1").IsDown())
                {
                    cameraChange = 0;
                }
                if (InputController.GetKeyAction("Camera2").IsDown())
                {cameraChange = 1;}
                if (InputController.GetKeyAction("Camera3").IsDown())
                {cameraChange = 2;}
                if (InputController.GetKeyAction("Camera4").IsDown())
                {cameraChange = 3;}

                // Each case activates one camera, sets _driver and writes the next view into
                // cameraChange. Rear-view cameras are enabled for camera0 and camera3 and disabled
                // for both camera2 modes.
                switch (cameraChange)
                {
                    // camera0 is shown with _driver hidden, and cameraChange wraps to 0 so the
                    // next ChangeCameraView press gives the smooth-follow view.
                    case 3:
                        camera3.SetActive(false);
                        camera2.SetActive(false);
                        camera0.SetActive(true);
                        _driver.SetActive(false);
                        cameraChange = 0;
                        if (RearCamera)
                        {
                            RearCamera.GetComponent<RearViewCamera>().enabled = true;
                        }
                        if (RearCamera2)
                        {
                            RearCamera2.GetComponent<RearViewCamera>().enabled = true;
                        }
                        if (RearCamera3)
                        {
                            RearCamera3.GetComponent<RearViewCamera>().enabled = true;
                        }
                        break;
                    // camera3 is shown with _driver visible. cameraChange becomes 3, which is the
                    // value the step 2 check above looks for.
                    case 2:
                        camera3.SetActive(true);
                        camera2.SetActive(false);
                        camera0.SetActive(false);
                        _driver.SetActive(true);
                        cameraChange = 3;
                        if (RearCamera)
                        {
                            RearCamera.GetComponent<RearViewCamera>().enabled = true;
                        }
                        if (RearCamera2)
                        {
                            RearCamera2.GetComponent<RearViewCamera>().enabled = true;
                        }
                        if (RearCamera3)
                        {
                            RearCamera3.GetComponent<RearViewCamera>().enabled = true;
                        }
                        break;
                    // camera2 is switched to MouseOrbit, and the next view will be camera3.
                    case 1:
                        camera3.SetActive(false);
                        camera0.SetActive(false);
                        camera2.SetActive(true);
                        _driver.SetActive(true);
                        camera2.GetComponent<EVP.VehicleCameraController>().mode = EVP.VehicleCameraController.Mode.MouseOrbit;
                        cameraChange = 2;
                        if (RearCamera)
                        {
                            RearCamera.GetComponent<RearViewCamera>().enabled = false;
                        }
                        if (RearCamera2)
                        {
                            RearCamera2.GetComponent<RearViewCamera>().enabled = false;
                        }
                        if (RearCamera3)
                        {
                            RearCamera3.GetComponent<RearViewCamera>().enabled = false;
                        }
                        break;
                    // camera2 is switched to SmoothFollow, and the next view will be the orbit
                    // mode of the same camera.
                    case 0:
                        camera0.SetActive(false);
                        camera3.SetActive(false);
                        camera2.SetActive(true);
                        _driver.SetActive(true);
                        camera2.GetComponent<EVP.VehicleCameraController>().mode = EVP.VehicleCameraController.Mode.SmoothFollow;
                        cameraChange = 1;
                        if (RearCamera)
                        {
                            RearCamera.GetComponent<RearViewCamera>().enabled = false;
                        }
                        if (RearCamera2)
                        {
                            RearCamera2.GetComponent<RearViewCamera>().enabled = false;
                        }
                        if (RearCamera3)
                        {
                            RearCamera3.GetComponent<RearViewCamera>().enabled = false;
                        }
                        break;
                }
            }

            #endregion

            // Turn signals work from step 8 on, and a press of either side completes step 8.
            // povorotniki holds the blinker state: -1 left, 1 right, 2 hazard, 0 off.
            if (Step > 7)
            {
                #region Поворотники

                if (InputController.GetKeyAction("TurnLeftLight").IsDown())
                {
                    if (Step == 8)
                    {NextStep();}
                    // Pressing left while left is already blinking turns blinking off: the timer
                    // is reset, the left lamp is hidden, both OFF lamps are shown and the ticking
                    // sound is stopped. From any other state, including right or hazard, it
                    // switches to left and starts the sound. The flashing itself happens in the
                    // blink section below.
                    if (povorotniki == -1)
                    {
                        povorotniki = 0;
                        povorotnikiTime = 0;
                        Left.SetActive(false);
                        if (RightOFF) { RightOFF.SetActive(true); }
                        if (LeftOFF) { LeftOFF.SetActive(true); }
                        povorotnikiSound.GetComponent<AudioSource>().Stop();
                    }
                    else
                    {
                        povorotniki = -1;
                        povorotnikiSound.GetComponent<AudioSource>().Play();
                    }
                }

                if (InputController.GetKeyAction("TurnRightLight").IsDown())
                {
                    if (Step == 8)
                    {NextStep();}
                    // This mirrors the left signal. A second right press turns blinking off, and a
                    // press from any other state switches to right.
                    if (povorotniki == 1)
                    {
                        povorotniki = 0;
                        povorotnikiTime = 0;
                        Right.SetActive(false);
                        if (LeftOFF) { LeftOFF.SetActive(true); }
                        if (RightOFF) { RightOFF.SetActive(true); }
                        povorotnikiSound.GetComponent<AudioSource>().Stop();
                    }
                    else
                    {
                        povorotniki = 1;
                        povorotnikiSound.GetComponent<AudioSource>().Play();
                    }
                }
                #endregion
                    }

            // Hazards work from step 9 on, and the first press completes step 9. Buttons gets
            // false with id "3" when hazards turn on and true when they turn off.
            if (Step > 8)
            {
                #region Авариийки

                if (InputController.GetKeyAction("EmergencyLights").IsDown())
                {
                    if (Step == 9)
                    {NextStep();}
                    // Any state other than 2, including a running turn signal, switches straight
                    // to hazard. Turning hazards off clears both lamps, shows both OFF lamps and
                    // resets the timer.
                    if (povorotniki != 2)
                    {
                        povorotniki = 2;
                        povorotnikiSound.GetComponent<AudioSource>().Play();
                        Buttons(false, "3");
                    }
                    else
                    {
                        povorotniki = 0;
                        povorotnikiTime = 0;
                        Right.SetActive(false);
                        Left.SetActive(false);
                        if (LeftOFF) { LeftOFF.SetActive(true); }
                        if (RightOFF) { RightOFF.SetActive(true); }
                        Buttons(true, "3");
                        povorotnikiSound.GetComponent<AudioSource>().Stop();
                    }
                }

                #endregion
                        }

            #region Свет

            // While signalling right, the left lamp is forced off every frame. povorotnikiTime
            // grows by seven times the frame time and flips the right lamp each time it passes 1.
            // At 60 fps that is about 0.117 per frame, so the flip comes on the ninth frame, about
            // 0.15 s, and a full on/off cycle takes about 0.3 s.
            if (povorotniki == 1)
            {
                Left.SetActive(false);
                if (LeftOFF) { LeftOFF.SetActive(true); }
                povorotnikiTime += Time.deltaTime * 7;
                if (povorotnikiTime > 1)
                {
                    if (Right.active == false)
                    {
                        Right.SetActive(true);
                        if (RightOFF) { RightOFF.SetActive(false); }
                    }
                    else
                    {
                        Right.SetActive(false);
                        if (RightOFF) { RightOFF.SetActive(true); }
                    }
                    povorotnikiTime = 0;
                }
            }

            // The left signal uses the same timer as the right one. The right lamp and its OFF
            // twin are forced to the off state every frame.
            if (povorotniki == -1)
            {
                povorotnikiTime += Time.deltaTime * 7;
                Right.SetActive(false);
                if (RightOFF) { RightOFF.SetActive(true); }
                if (povorotnikiTime > 1)
                {
                    if (Left.active == false)
                    {
                        Left.SetActive(true);
                        if (LeftOFF) { LeftOFF.SetActive(false); }
                    }
                    else
                    {
                        Left.SetActive(false);
                        if (LeftOFF) { LeftOFF.SetActive(true); }
                    }
                    povorotnikiTime = 0;
                }
            }

            // Hazard mode reads only Left.active to decide the next state, and sets both lamps and
            // both OFF lamps together, so they stay in step.
            if (povorotniki == 2)
            {
                povorotnikiTime += Time.deltaTime * 7;
                if (povorotnikiTime > 1)
                {
                    if (Left.active == false)
                    {
                        Left.SetActive(true);
                        Right.SetActive(true);
                        if (LeftOFF) { LeftOFF.SetActive(false); }
                        if (RightOFF) { RightOFF.SetActive(false); }
                    }
                    else
                    {
                        Left.SetActive(false);
                        Right.SetActive(false);
                        if (LeftOFF) { LeftOFF.SetActive(true); }
                        if (RightOFF) { RightOFF.SetActive(true); }
                    }
                    povorotnikiTime = 0;
                }
            }

            #endregion

            #region Ключ и ручка-выключатель

            // The StartEngine key works from step 3 on and is handled in three phases: press,
            // release and hold. Each press clears DvigVukl first.
            if (Step > 2)
            {
                if (InputController.GetKeyAction("StartEngine").IsDown())
                {
                    DvigVukl = false;
                    if (zaveden == false)
                    {
                        zapuskSound.GetComponent<AudioSource>().Play();
                    }
                    // Pressing while zaveden is true shuts down: zaveden is cleared, busAudio is
                    // disabled and the drive force is set to 0. DvigVukl is set to true so the
                    // hold branch below cannot restart the engine until the key is released and
                    // pressed again.
                    if (zaveden == true)
                    {
                        zaveden = false;
                        DrigVuklSound.GetComponent<AudioSource>().Play();
                        DvigVukl = true;
                        busAudio.enabled = false;
                        VehicleController.maxDriveForce = 0;
                    }
                }

                // Letting go before the engine has started stops the starter clip and disables
                // busAudio. The start then has to begin again from the clip's start.
                if (InputController.GetKeyAction("StartEngine").IsUp())
                {
                    if (zaveden == false)
                    {
                        busAudio.enabled = false;
                        if (zapuskSound.GetComponent<AudioSource>().isPlaying)
                        {
                            zapuskSound.GetComponent<AudioSource>().Stop();
                        }
                    }
                }


                if (InputController.GetKeyAction("StartEngine").IsActive())
                {
                    // busAudio is enabled once the starter clip has played more than 80% of its
                    // length. For example, with a 4 s clip this happens after 3.2 s of holding.
                    if (zaveden == false && (zapuskSound.GetComponent<AudioSource>().time / zapuskSound.GetComponent<AudioSource>().clip.length) > 0.8f)
                    {
                        busAudio.enabled = true;
                    }
                    // zaveden becomes true only while the key is still held, DvigVukl is false,
                    // the starter clip has stopped playing and busAudio is already enabled.
                    // Releasing earlier never starts the engine.
                    if (DvigVukl == false)
                    {
                        if (zapuskSound.GetComponent<AudioSource>().isPlaying == false)
                        {
                            if (!automatic)
                            {
                                // On a manual gearbox the start succeeds only with the clutch
                                // active or with gear 0. If neither holds and zaveden is false,
                                // busAudio is disabled again for this frame.
                                if (BusInput.isClutchActive || gear == 0)
                                {
                                    if (busAudio.enabled)
                                    {
                                        zaveden = true;
                                        busAudio.wheels.bumpMinVolume = 0.1f;
                                        busAudio.wheels.bumpMaxVolume = 0.5f;
                                        VehicleController.maxDriveForce = maxDriveForce;
                                        if (Step == 3)
                                        {NextStep();}
                                    }
                                }
                                else if (zaveden == false)
                                {
                                    busAudio.enabled = false;
                                }
                            }
                            else
                            {
                                // An automatic gearbox skips the clutch and gear check. It then
                                // applies the same start effects: wheel bump volumes of 0.1–0.5,
                                // the full drive force, and NextStep at step 3.
                                if (busAudio.enabled)
                                {
                                    zaveden = true;
                                    busAudio.wheels.bumpMinVolume = 0.1f;
                                    busAudio.wheels.bumpMaxVolume = 0.5f;
                                    VehicleController.maxDriveForce = maxDriveForce;
                                    if (Step == 3)
                                    {NextStep();}
                                }
                            }
                        }
                    }
                }
            }

            // This runs after every earlier write to maxDriveForce in the frame. So a manual bus
            // with zaveden false always ends the frame with no drive force.
            if (!automatic)
            {
                if (!zaveden)
                {
                    VehicleController.maxDriveForce = 0;
                }
            }

            // Door keys work from step 16 on. Only Door1 completes step 16, and it does so after
            // Doors(0) has run.
            if (Step > 15)
            {
                if (InputController.GetKeyAction("Door1").IsDown())
                {
                    Doors(0);
                    if (Step == 16)
                    { NextStep(); }
                }

                if (InputController.GetKeyAction("Door2").IsDown())
                {
                    Doors(1);
                }

                if (InputController.GetKeyAction("Door3").IsDown())
                {
                    Doors(2);
                }
            }

            // The wiper logic runs only if a wiper object exists. The key toggles wipersOn, and
            // the per-frame code below keeps the sweep animation looping while on.
            if (wiper)
            {
                if (InputController.GetKeyAction("Wipers").IsDown())
                {
                    KnopkaSound.GetComponent<AudioSource>().Play();
                    // Turning on enables the Animator. The sweep and its sound restart from time 0
                    // only if the sound is not already playing, so a sweep that is still finishing
                    // is not cut off.
                    if (!wipersOn)
                    {
                        wiper.GetComponent<Animator>().enabled = true;
                        if (!wiper.GetComponent<AudioSource>().isPlaying)
                        {
                            wiper.GetComponent<Animator>().Play("WindscreenWiper", 0, 0f);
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
                // normalizedTime reaching 1 means the current sweep has finished, and it is then
                // restarted from the beginning to loop.
                if (wipersOn)
                {
                    if (wiper.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                    {
                        wiper.GetComponent<Animator>().Play("WindscreenWiper", 0, 0f);
                    }
                }
                else
                {
                    // After turning off, the current sweep is allowed to finish. Only then are the
                    // sound stopped and the Animator disabled, so the wiper comes to rest at the
                    // end of a sweep.
                    if (wiper.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                    {
                        wiper.GetComponent<AudioSource>().Stop();
                        wiper.GetComponent<Animator>().enabled = false;
                    }
                }
            }

            #endregion

            #region Звук торможения

            // The brake light follows brakeInput directly. The sound starts only above speed 0.2,
            // and its volume rises by 0.02 per frame while braking, so from 0 it takes 50 frames
            // to reach 1.
            if (VehicleController.brakeInput > 0)
            {
                BreakLight.SetActive(true);
                if (VehicleController.speed > 0.2)
                {
                    BreakSound.GetComponent<AudioSource>().volume += 0.02f;
                    if (BreakSound.GetComponent<AudioSource>().isPlaying == false)
                    {
                        BreakSound.GetComponent<AudioSource>().Play();
                    }
                }
            }
            else
            {
                // Releasing the brake stops the sound and resets its volume to 0, so the next
                // braking fades in again.
                BreakLight.SetActive(false);
                BreakSound.GetComponent<AudioSource>().Stop();
                BreakSound.GetComponent<AudioSource>().volume = 0;
            }

            // Coming to a stop while still braking also stops the sound and resets its volume. It
            // fades in again if the bus moves faster than 0.2.
            if (BreakSound.GetComponent<AudioSource>().isPlaying && VehicleController.speed <= 0)
            {
                BreakSound.GetComponent<AudioSource>().Stop();
                BreakSound.GetComponent<AudioSource>().volume = 0;
            }
            #endregion



            // The hover label canvas is hidden each frame and shown again only when the ray hits a
            // labelled control. So the label disappears as soon as the mouse leaves a control.
            canvas.SetActive(false);
            if (Cursor.visible)
            {
                // The ray comes from whichever camera is active, and the checks run in the order
                // 0, 2, 3, 1. If several are active, the last one in that order wins. If none is
                // active, ray keeps its value from an earlier frame.
                if (camera0.active){ray = camera0.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);}
                if (camera2.active){ray = camera2.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);}
                if (camera3.active){ray = camera3.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);}
                if (camera1.active){ray = camera1.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);}

                // Debug.DrawRay only draws the 5-unit ray in the editor views, for inspection.
                Debug.DrawRay(ray.origin, ray.direction * 5, Color.blue);

                RaycastHit hit;
                // Only colliders within 5 units of the camera are hit. The label is placed 15
                // pixels above the mouse in screen space.
                if (Physics.Raycast(ray, out hit, 5))
                {
                    playerText.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 15);

                    if (hit.collider.name == "Knopka1")
                    {
                        canvas.SetActive(true);

                        // The label comes from the saved "language" preference, which is checked
                        // against each supported code in turn. With an unknown code or the empty
                        // default, no branch matches and playerText keeps its previous text.
                        if (FileBasedPrefs.GetString("language", "") == "ru")
                        {playerText.text = "Свет салона";}
                        if (FileBasedPrefs.GetString("language", "") == "en")
                        {playerText.text = "Interior Light";}
                        if (FileBasedPrefs.GetString("language", "") == "br")
                        {playerText.text = "Luzes de interior";}
                        if (FileBasedPrefs.GetString("language", "") == "de")
                        {playerText.text = "Innenbeleuchtung";}
                        if (FileBasedPrefs.GetString("language", "") == "es")
                        {playerText.text = "Luz Interior";}
                        if (FileBasedPrefs.GetString("language", "") == "fr")
                        {playerText.text = "Lampes intérieures";}
                        if (FileBasedPrefs.GetString("language", "") == "ko")
                        {playerText.text = "차내등";}
                        if (FileBasedPrefs.GetString("language", "") == "it")
                        {playerText.text = "Luce interna";}
                        if (FileBasedPrefs.GetString("language", "") == "cz")
                        {playerText.text = "Světla interiéru";}
                        if (FileBasedPrefs.GetString("language", "") == "tr")
                        {playerText.text = "Kabin ışığı";}
                        if (FileBasedPrefs.GetString("language", "") == "cn")
                        {playerText.text = "内部灯光";}
                        if (FileBasedPrefs.GetString("language", "") == "ro")
                        {playerText.text = "Lumini Interior ";}
                        if (FileBasedPrefs.GetString("language", "") == "pl")
                        {playerText.text = "Oświetlenie wewnętrzne";}

                        // Clicking this control toggles LightSalon, like the InsideLight key.
                        // Unlike the key, it does not touch LightSalonOFF, call Buttons or call
                        // NextStep.
                        if (Input.GetMouseButtonDown(0))
                        {
                            KnopkaSound.GetComponent<AudioSource>().Play();

                            if (LightSalon.active)
                            {
                                LightSalon.SetActive(false);
                                // knopkiRotation chooses the axis the clicked button turns on.
                                // With 0 it turns 20 degrees on x, with 1 it turns 40 degrees on
                                // y, and with 2 it turns 40 degrees on z. Turning off adds the
                                // angle and turning on subtracts it, so two clicks return the
                                // button to where it started. Any other value leaves it unrotated.
                                if (knopkiRotation == 0)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x + 20, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 1)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y + 40, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 2)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z + 40);
                                }
                            }
                            else
                            {
                                LightSalon.SetActive(true);
                                if (knopkiRotation == 0)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x - 20, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 1)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y - 40, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 2)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z - 40);
                                }
                            }
                        }
                    }

                    // Knopka2 handles LightFary with the same label lookup, click sound and
                    // rotation rule as Knopka1. It also has no OFF-twin, Buttons or step handling.
                    if (hit.collider.name == "Knopka2")
                    {
                        canvas.SetActive(true);

                        if (FileBasedPrefs.GetString("language", "") == "ru")
                        {playerText.text = "Фары";}
                        if (FileBasedPrefs.GetString("language", "") == "en")
                        {playerText.text = "Headlamps";}
                        if (FileBasedPrefs.GetString("language", "") == "br")
                        {playerText.text = "Faróis";}
                        if (FileBasedPrefs.GetString("language", "") == "de")
                        {playerText.text = "Scheinwerfer";}
                        if (FileBasedPrefs.GetString("language", "") == "es")
                        {playerText.text = "Faros";}
                        if (FileBasedPrefs.GetString("language", "") == "fr")
                        {playerText.text = "Phares";}
                        if (FileBasedPrefs.GetString("language", "") == "ko")
                        {playerText.text = "전조등";}
                        if (FileBasedPrefs.GetString("language", "") == "it")
                        {playerText.text = "Fari";}
                        if (FileBasedPrefs.GetString("language", "") == "cz")
                        {playerText.text = "Světlomety";}
                        if (FileBasedPrefs.GetString("language", "") == "tr")
                        {playerText.text = "Farlar";}
                        if (FileBasedPrefs.GetString("language", "") == "cn")
                        {playerText.text = "车头灯";}
                        if (FileBasedPrefs.GetString("language", "") == "ro")
                        {playerText.text = "Faruri";}
                        if (FileBasedPrefs.GetString("language", "") == "pl")
                        {playerText.text = "Światła przednie";}

                        if (Input.GetMouseButtonDown(0))
                        {
                            KnopkaSound.GetComponent<AudioSource>().Play();
                            if (LightFary.active)
                            {
                                LightFary.SetActive(false);
                                if (knopkiRotation == 0)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x + 20, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 1)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y + 40, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 2)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z + 40);
                                }
                            }
                            else
                            {
                                LightFary.SetActive(true);
                                if (knopkiRotation == 0)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x - 20, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 1)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y - 40, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 2)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z - 40);
                                }
                            }
                        }
                    }

                    if (hit.collider.name == "Knopka3")
                    {
                        canvas.SetActive(true);

                        if (FileBasedPrefs.GetString("language", "") == "ru")
                        {playerText.text = "Аварийные огни";}
                        if (FileBasedPrefs.GetString("language", "") == "en")
                        {playerText.text = "Emergency lights";}
                        if (FileBasedPrefs.GetString("language", "") == "br")
                        {playerText.text = "Luzes de Emergência";}
                        if (FileBasedPrefs.GetString("language", "") == "de")
                        {playerText.text = "Notbeleuchtung";}
                        if (FileBasedPrefs.GetString("language", "") == "es")
                        {playerText.text = "Luces de emergencia";}
                        if (FileBasedPrefs.GetString("language", "") == "fr")
                        {playerText.text = "Feux de détresse";}
                        if (FileBasedPrefs.GetString("language", "") == "ko")
                        {playerText.text = "비상등";}
                        if (FileBasedPrefs.GetString("language", "") == "it")
                        {playerText.text = "Luci di emergenza";}
                        if (FileBasedPrefs.GetString("language", "") == "cz")
                        {playerText.text = "Výstražná světla";}
                        if (FileBasedPrefs.GetString("language", "") == "tr")
                        {playerText.text = "Acil durum ışığı";}
                        if (FileBasedPrefs.GetString("language", "") == "cn")
                        {playerText.text = "紧急双闪";}
                        if (FileBasedPrefs.GetString("language", "") == "ro")
                        {playerText.text = "Avarii";}
                        if (FileBasedPrefs.GetString("language", "") == "pl")
                        {playerText.text = "Światła awaryjne";}

                        if (Input.GetMouseButtonDown(0))
                        {
                            // A click follows the key path's rule for switching between hazards
                            // and off. It uses the same axis rotation and does not change the OFF
                            // lamps or call Buttons.
                            if (povorotniki != 2)
                            {
                                povorotniki = 2;
                                povorotnikiSound.GetComponent<AudioSource>().Play();
                                if (knopkiRotation == 0)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x + 20, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 1)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y + 40, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 2)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z + 40);
                                }
                            }
                            else
                            {
                                povorotniki = 0;
                                povorotnikiTime = 0;
                                Right.SetActive(false);
                                Left.SetActive(false);
                                povorotnikiSound.GetComponent<AudioSource>().Stop();
                                if (knopkiRotation == 0)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x - 20, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 1)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y - 40, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 2)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z - 40);
                                }
                            }
                        }
                    }

                    // The nested if applies the step gate only to the Knopka4 check. The door
                    // controls are therefore neither labelled nor clickable before step 16.
                    if (Step > 15)
                        if (hit.collider.name == "Knopka4")
                    {
                        canvas.SetActive(true);

                        if (FileBasedPrefs.GetString("language", "") == "ru")
                        {playerText.text = "Двери";}
                        if (FileBasedPrefs.GetString("language", "") == "en")
                        {playerText.text = "Doors";}
                        if (FileBasedPrefs.GetString("language", "") == "br")
                        {playerText.text = "Portas";}
                        if (FileBasedPrefs.GetString("language", "") == "de")
                        {playerText.text = "Türen";}
                        if (FileBasedPrefs.GetString("language", "") == "es")
                        {playerText.text = "Puertas";}
                        if (FileBasedPrefs.GetString("language", "") == "fr")
                        {playerText.text = "Portières";}
                        if (FileBasedPrefs.GetString("language", "") == "ko")
                        {playerText.text = "문";}
                        if (FileBasedPrefs.GetString("language", "") == "it")
                        {playerText.text = "Porte";}
                        if (FileBasedPrefs.GetString("language", "") == "cz")
                        {playerText.text = "Dveře";}
                        if (FileBasedPrefs.GetString("language", "") == "tr")
                        {playerText.text = "Kapılar";}
                        if (FileBasedPrefs.GetString("language", "") == "cn")
                        {playerText.text = "车门";}
                        if (FileBasedPrefs.GetString("language", "") == "ro")
                        {playerText.text = "Usi";}
                        if (FileBasedPrefs.GetString("language", "") == "pl")
                        {playerText.text = "Drzwi";}

                        // One click sends Doors a request for each of the three indices 0, 1 and
                        // 2, in that order.
                        if (Input.GetMouseButtonDown(0))
                        {
                            Doors(0);
                            Doors(1);
                            Doors(2);
                        }
                    }

                    if (hit.collider.name == "Knopka5")
                    {
                        canvas.SetActive(true);

                        if (FileBasedPrefs.GetString("language", "") == "ru") { playerText.text = "Гудок"; }
                        if (FileBasedPrefs.GetString("language", "") == "en") { playerText.text = "Horn"; }
                        if (FileBasedPrefs.GetString("language", "") == "br") { playerText.text = "Buzina"; }
                        if (FileBasedPrefs.GetString("language", "") == "de") { playerText.text = "Hupe"; }
                        if (FileBasedPrefs.GetString("language", "") == "es") { playerText.text = "Claxon"; }
                        if (FileBasedPrefs.GetString("language", "") == "fr") { playerText.text = "Klaxon"; }
                        if (FileBasedPrefs.GetString("language", "") == "ko") { playerText.text = "경적"; }
                        if (FileBasedPrefs.GetString("language", "") == "it") { playerText.text = "Clacson"; }
                        if (FileBasedPrefs.GetString("language", "") == "cz") { playerText.text = "Klakson"; }
                        if (FileBasedPrefs.GetString("language", "") == "tr") { playerText.text = "Korna"; }
                        if (FileBasedPrefs.GetString("language", "") == "cn") { playerText.text = "喇叭"; }
                        if (FileBasedPrefs.GetString("language", "") == "ro") { playerText.text = "Claxon"; }
                        if (FileBasedPrefs.GetString("language", "") == "pl") { playerText.text = "Klakson"; }

                        // The horn button uses GetMouseButton, which is true while held. So the
                        // horn sounds while the mouse is held on it and stops on any frame the
                        // button is up while hovering.
                        if (Input.GetMouseButton(0))
                        {
                            if (GudokSound.GetComponent<AudioSource>().isPlaying == false)
                            {
                                GudokSound.GetComponent<AudioSource>().Play();
                            }
                        }
                        else
                        {
                            GudokSound.GetComponent<AudioSource>().Stop();
                        }
                    }

                    // These door buttons are hidden before step 16, like Knopka4. They call Doors
                    // with GetMouseButton, so Doors runs on every frame the mouse is held over
                    // them.
                    if (Step > 15)
                    {
                        if (hit.collider.name == "Door1Button")
                        {
                            canvas.SetActive(true);

                            if (FileBasedPrefs.GetString("language", "") == "ru") { playerText.text = "Двери"; }
                            if (FileBasedPrefs.GetString("language", "") == "en") { playerText.text = "Doors"; }
                            if (FileBasedPrefs.GetString("language", "") == "br") { playerText.text = "Portas"; }
                            if (FileBasedPrefs.GetString("language", "") == "de") { playerText.text = "Türen"; }
                            if (FileBasedPrefs.GetString("language", "") == "es") { playerText.text = "Puertas"; }
                            if (FileBasedPrefs.GetString("language", "") == "fr") { playerText.text = "Portières"; }
                            if (FileBasedPrefs.GetString("language", "") == "ko") { playerText.text = "문"; }
                            if (FileBasedPrefs.GetString("language", "") == "it") { playerText.text = "Porte"; }
                            if (FileBasedPrefs.GetString("language", "") == "cz") { playerText.text = "Dveře"; }
                            if (FileBasedPrefs.GetString("language", "") == "tr") { playerText.text = "Kapılar"; }
                            if (FileBasedPrefs.GetString("language", "") == "cn") { playerText.text = "车门"; }
                            if (FileBasedPrefs.GetString("language", "") == "ro") { playerText.text = "Usi"; }
                            if (FileBasedPrefs.GetString("language", "") == "pl") { playerText.text = "Drzwi"; }

                            if (Input.GetMouseButton(0))
                            {
                                Doors(0);
                            }
                        }

                        if (hit.collider.name == "Door2Button")
                        {
                            canvas.SetActive(true);

                            if (FileBasedPrefs.GetString("language", "") == "ru") { playerText.text = "Двери"; }
                            if (FileBasedPrefs.GetString("language", "") == "en") { playerText.text = "Doors"; }
                            if (FileBasedPrefs.GetString("language", "") == "br") { playerText.text = "Portas"; }
                            if (FileBasedPrefs.GetString("language", "") == "de") { playerText.text = "Türen"; }
                            if (FileBasedPrefs.GetString("language", "") == "es") { playerText.text = "Puertas"; }
                            if (FileBasedPrefs.GetString("language", "") == "fr") { playerText.text = "Portières"; }
                            if (FileBasedPrefs.GetString("language", "") == "ko") { playerText.text = "문"; }
                            if (FileBasedPrefs.GetString("language", "") == "it") { playerText.text = "Porte"; }
                            if (FileBasedPrefs.GetString("language", "") == "cz") { playerText.text = "Dveře"; }
                            if (FileBasedPrefs.GetString("language", "") == "tr") { playerText.text = "Kapılar"; }
                            if (FileBasedPrefs.GetString("language", "") == "cn") { playerText.text = "车门"; }
                            if (FileBasedPrefs.GetString("language", "") == "ro") { playerText.text = "Usi"; }
                            if (FileBasedPrefs.GetString("language", "") == "pl") { playerText.text = "Drzwi"; }

                            if (Input.GetMouseButton(0))
                            {
                                Doors(1);
                            }
                        }
                    }

                    // The wiper label covers the same language codes as the other controls.
                    if (hit.collider.name == "Knopka6")
                    {
                        canvas.SetActive(true);
                        if (FileBasedPrefs.GetString("language", "") == "ru")
                        {
                            playerText.text = "Стеклоочистители";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "en")
                        {
                            playerText.text = "Windscreen Wipers";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "br")
                        {
                            playerText.text = "Limpa Parabrisas";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "de")
                        {
                            playerText.text = "Scheibenwischer";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "es")
                        {
                            playerText.text = "Limpiaparabrisas";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "fr")
                        {
                            playerText.text = "Essuie-glaces";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "ko")
                        {
                            playerText.text = "앞유리 와이퍼";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "it")
                        {
                            playerText.text = "Tergicristalli";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "cz")
                        {
                            playerText.text = "Stěrače čelního skla";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "tr")
                        {
                            playerText.text = "Ön cam sileceği";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "cn")
                        {
                            playerText.text = "雨刷器";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "ro")
                        {
                            playerText.text = "Ștergătoare de parbriz";
                        }
                        if (FileBasedPrefs.GetString("language", "") == "pl")
                        {
                            playerText.text = "Wycieraczki";
                        }

                        if (Input.GetMouseButtonDown(0))
                        {
                            KnopkaSound.GetComponent<AudioSource>().Play();
                            // The rotation direction is chosen from wipersOn before it is flipped.
                            // So switching on subtracts the angle and switching off adds it, the
                            // same as the light buttons.
                            if (wipersOn)
                            {
                                if (knopkiRotation == 0)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x + 20, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 1)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y + 40, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 2)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z + 40);
                                }
                            }
                            else
                            {
                                if (knopkiRotation == 0)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x - 20, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 1)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y - 40, hit.collider.transform.localEulerAngles.z);
                                }
                                if (knopkiRotation == 2)
                                {
                                    hit.collider.transform.localRotation = Quaternion.Euler(hit.collider.transform.localEulerAngles.x, hit.collider.transform.localEulerAngles.y, hit.collider.transform.localEulerAngles.z - 40);
                                }
                            }
                            // Switching on through the mouse always restarts the sweep and sound
                            // from 0. This differs from the key path, which restarts only when the
                            // sound is not already playing.
                            if (!wipersOn)
                            {
                                wiper.GetComponent<Animator>().enabled = true;
                                wiper.GetComponent<Animator>().Play("WindscreenWiper", 0, 0f);
                                wiper.GetComponent<AudioSource>().Play();
                                wipersOn = true;
                            }
                            else
                            {
                                wipersOn = false;
                            }

                            // This repeats the loop and finish check from the wiper section above,
                            // in the click frame. The return ends Update for this frame, and no
                            // code follows it.
                            if (wipersOn)
                            {
                                if (wiper.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                                {
                                    wiper.GetComponent<Animator>().Play("WindscreenWiper", 0, 0f);
                                    return;
                                }
                            }
                            else
                            {
                                if (wiper.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                                {
                                    wiper.GetComponent<AudioSource>().Stop();
                                    wiper.GetComponent<Animator>().enabled = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
