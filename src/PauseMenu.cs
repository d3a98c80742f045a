/*
 * Runs the in-game pause menu and the end-of-route result panel. A Cancel press in Update, or the
 * Continue button, flips the shared pause flag, and ChangeState applies it: it freezes or restores
 * time, shows or hides the menu buttons, pauses or resumes the audio sources it finds, and saves
 * the Player position so Update can hold it there. When completed is set, ChangeState shows the
 * result panel instead, with localized text, the victory or fail clip and raised route progress.
 * Translate sets the labels once at Start, before ChangeState first hides the buttons. The
 * scene-changing handlers reset the time scale and pass a scene name to the loading screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class PauseMenu : MonoBehaviour
{

	/// <summary>
	/// When true, ChangeState keeps the pause buttons and backdrop hidden and shows CompletedPanel
	/// instead, and Update ignores the Cancel action. Among the methods here, only
	/// ScenarioCompleted clears it, and only in free mode.
	/// </summary>
	public bool completed;
	/// <summary>
	/// Selects the fail text, red colour and fail clip in ChangeState. Outside free mode,
	/// ScenarioCompleted reloads the current scene when this is set and loads "menu" otherwise.
	/// </summary>
	public bool defeat;
	public GameObject Btn_Continue;                 //Resume button
	public GameObject Btn_Restart;                  //Restart button
	public GameObject Btn_Options;
	public GameObject Btn_Option;
	/// <summary>
	/// Options panel. Start hides it, Options swaps it with startMenu, and while it is active
	/// Update skips the Cancel toggle and lets Escape close it.
	/// </summary>
	public GameObject OptionsGO;

	public GameObject Btn_Exit;                     //Exit button

	public GameObject Black;                        //Black background
	
	public GameObject CompletedPanel;

	public GameObject TitleText;
	public GameObject DescriptionText;

	public GameObject CompleteButton;

	public GameObject startMenu;


	public Text generalText;
	public Text visibleText;
	public Text audioText;
	public Text controlText;

	public Text nosaveText;
	public Text helptextText;

	public Text drivingText;
	public Text functionsText;

	public Text generalcontrolText;
	public Text cameraText;

	public Text sensyitivityText;
	public Text presetsText;

	public Text steeringWhell;

	/// <summary>
	/// ChangeState records the Player position here when pausing, and Update writes it back every
	/// frame while pause is true, holding the Player-tagged object in place.
	/// </summary>
	public Vector3 savedBusTransform;

    public AudioSource routeEndAudioSource;
    public AudioClip routeVictorySound;
    public AudioClip routeFailSound;

	/// <summary>
	/// Lets at most one achievement update and StoreStats call through per component instance.
	/// Nothing here resets it, so a later completion in the same instance adds nothing.
	/// </summary>
	private bool saveAch;

	private SteamStatsAndAchievements m_StatsAndAchievements;

	void OnEnable()
	{
		// Looked up each time the component is enabled. If none exists the field stays null and
		// every achievement step in ChangeState is skipped.
		m_StatsAndAchievements = GameObject.FindObjectOfType<SteamStatsAndAchievements>();
	}

	void Start()
	{
		// ChangeState later makes the cursor visible on pause but never changes lockState, so the
		// lock set here stays in place.
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
		// Translate reads the buttons' texts, which it finds only while the buttons are active, so
		// it runs before ChangeState hides them.
		Translate();
		// pause starts false, so this first call takes the resume branch: time scale 1, buttons
		// and backdrop hidden. Because audioOn starts false and pausedAudioSources is still null,
		// it only sets audioOn to true.
		ChangeState();                     //Change elements current Game State
		// audioSourse is assigned only here, so the hover and click sounds, the screenshot shutter
		// and the Escape click all depend on Start having run on an object that has an
		// AudioSource.
		this.audioSourse = GetComponent<AudioSource>();
		if (this.OptionsGO)
		{
			this.OptionsGO.SetActive(false);
		}
	}

	/// <summary>
	/// Screenshot index. It is reloaded from PlayerPrefs "screenshot_index" before each capture, so
	/// the initial 1 is never used in a file name.
	/// </summary>
	private int counter = 1;

	/// <summary>
	/// Filled lazily by Continue or Update from the first GarageUI in the scene when still null;
	/// garageObject is taken from that component's garageObject field.
	/// </summary>
	public GameObject garageUI;
	public GameObject garageObject;
	/// <summary>
	/// Resume button handler. It clears pause first, restores the free-mode overlays hidden at
	/// pause, and ends with ChangeState so time, buttons and audio return.
	/// </summary>
	public void Continue()
    {
		pause = false;
		
		if (garageUI == null)
        {
			FreeMode.Garage.GarageUI garage =FindObjectOfType<FreeMode.Garage.GarageUI>();

			if(garage != null)
            {
				garageUI = garage.gameObject;
				garageObject = garage.garageObject;
            }
        }
		
		// garageUI is flipped only while garageObject is active. This matches the flip at pause
		// time, so an open garage UI hidden on pause is shown again here.
		if(garageObject != null)
        {
			if (garageObject.activeSelf)
			{
				garageUI.SetActive(!garageUI.activeSelf);

			}
		}

		// Shows again the spot action text that the pause step hid. Skipped when no sceneSingleton
		// exists.
		if (FreeMode.UI.FreeModeUIController.sceneSingleton != null)
			FreeMode.UI.FreeModeUIController.sceneSingleton.GetSpotActionTextGO().SetActive(true);

		// isMiniMapWorked holds whether the minimap's first child was visible when the game
		// paused. Only then is it reactivated here, with workAsNavigator cleared before
		// ShowAsNavigator is called.
		FreeMode.Minimap.Minimap miniMap = GameObject.FindObjectOfType<FreeMode.Minimap.Minimap>();
		if(miniMap!= null)
        {
			if (pause)
			{
				if (miniMap.transform.GetChild(0).gameObject.activeInHierarchy)
				{
					isMiniMapWorked = true;
				}
				else
					isMiniMapWorked = false;

				miniMap.transform.GetChild(0).gameObject.SetActive(false);
			}
			else
				if(isMiniMapWorked)
				{
					miniMap.transform.GetChild(0).gameObject.SetActive(true);
					miniMap.workAsNavigator = false;
					miniMap.ShowAsNavigator();

				}
        }

		// Toggles the tutorial panel rather than forcing it on, which shows it again after the
		// pause step in Update hid it.
		Tutorial tut = FindObjectOfType<Tutorial>();
		if(tut != null)
        {
			tut.TutorialText.transform.parent.gameObject.SetActive(!tut.TutorialText.transform.parent.gameObject.activeSelf);
        }

		// Applies pause == false: time scale 1, menu hidden, paused audio resumed.
		ChangeState();
	}

	/// <summary>
	/// The time scale is reset before loading because a paused menu left it at 0. Making the button
	/// non-interactable keeps further clicks from calling Loading again.
	/// </summary>
	public void Restart()
	{
		Time.timeScale = 1f;
		Btn_Restart.GetComponent<Button>().interactable = false;
		// Reloads the active scene by its own name.
		Loading(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// Loads the "FreeModeRoutes" scene with the time scale restored to 1.
	/// </summary>
	public void FreeTown()
    {
		Time.timeScale = 1f;
		Loading("FreeModeRoutes");
    }

	/// <summary>
	/// Swaps the options panel with startMenu. When closing with completed set, it also deactivates
	/// a GameObject named "PauseMenu", which GameObject.Find returns only while that object is
	/// active.
	/// </summary>
	public void Options()
	{
		if (OptionsGO.active)
		{
			OptionsGO.SetActive(false);
			if(completed)
            {
				if (GameObject.Find("PauseMenu"))
				{
					GameObject.Find("PauseMenu").SetActive(false);
				}
			}
			startMenu.SetActive(true);
		}
		else
		{
			OptionsGO.SetActive(true);
			startMenu.SetActive(false);
		}
	}

	/// <summary>
	/// Leaves for the "menu" scene with normal time scale.
	/// </summary>
	public void Exit()
	{
		Time.timeScale = 1f;
		Loading("menu");
	}

	/// <summary>
	/// Per frame, in order: hold the player while paused, toggle pause on Cancel, close options on
	/// Escape, then check the two screenshot actions.
	/// </summary>
	void Update()
	{
		if(pause)
        {
			if(GameObject.FindGameObjectWithTag("Player"))
				GameObject.FindGameObjectWithTag("Player").transform.position = savedBusTransform;
		}

		if (!completed)
		{
			// The Cancel action counts only while no route result is shown and the options panel
			// is closed. On the options page, Escape below handles closing instead.
			if (InputSystem.InputController.GetKeyAction("Cancel").IsDown())
			{
				if (!OptionsGO.activeSelf)
				{
					// No pausing while free-mode refuelling is in progress. The return also skips
					// the Escape and screenshot checks for this frame.
					if (FreeMode.FreeModeController.isFreemodeRunning && FreeMode.GasSpot.isRefuelingNow)
						return;

					// Toggles only when the time scale agrees with the flag: not paused with time
					// running, or paused with time at 0. For example, if something else set the
					// time scale to 0 while pause is false, Cancel does nothing until time runs
					// again.
					if ((!pause && Time.timeScale != 0f) || (pause && Time.timeScale == 0f))
					{
						pause = !pause;
						if (garageUI == null)
						{
							FreeMode.Garage.GarageUI garage = FindObjectOfType<FreeMode.Garage.GarageUI>();

							if (garage != null)
							{
								garageUI = garage.gameObject;
								garageObject = garage.garageObject;
							}
						}

						// Unlike Continue, the tutorial panel is set explicitly here, hidden on
						// pause and shown on resume.
						Tutorial tut = FindObjectOfType<Tutorial>();
						if (tut != null)
						{
							if (pause)
							{
								tut.TutorialText.transform.parent.gameObject.SetActive(false);
							}
							else { tut.TutorialText.transform.parent.gameObject.SetActive(true); }
						}

						// Same garage flip as in Continue, applied in both directions here.
						if (garageObject != null)
						{
							if (garageObject.activeSelf)
							{
								garageUI.SetActive(!garageUI.activeSelf);
							}
						}

						// The spot action text is hidden while paused and shown on resume.
						if (FreeMode.UI.FreeModeUIController.sceneSingleton != null)
						{
							if (pause)
								FreeMode.UI.FreeModeUIController.sceneSingleton.GetSpotActionTextGO().SetActive(false);
							else 
								FreeMode.UI.FreeModeUIController.sceneSingleton.GetSpotActionTextGO().SetActive(true);
						}

						// On pause, records whether the minimap's first child is visible in the
						// hierarchy, then hides it. On resume it is reactivated in navigator
						// display only if it had been visible.
						FreeMode.Minimap.Minimap miniMap = GameObject.FindObjectOfType<FreeMode.Minimap.Minimap>();
						if (miniMap != null)
						{
							if (pause)
							{
								if (miniMap.transform.GetChild(0).gameObject.activeInHierarchy)
								{
									isMiniMapWorked = true;
								}
								else
									isMiniMapWorked = false;

								miniMap.transform.GetChild(0).gameObject.SetActive(false);
							}
							else
								if (isMiniMapWorked)
							{
								miniMap.transform.GetChild(0).gameObject.SetActive(true);

								miniMap.workAsNavigator = false;
								miniMap.ShowAsNavigator();

							}
						}
						// Applies the new pause value to time, buttons and audio.
						ChangeState();
					}
				}
			}
		}

		// Escape is read straight from the key rather than through the input actions. While
		// activChangButton is false it discards option changes through NoSave, closes the panel,
		// brings back Continue (unless a route result is shown) and startMenu, and plays the click
		// sound.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(OptionsGO.activeSelf)
			{
				if(!activChangButton)
				{
					OptionsGO.GetComponentInChildren<bl_AllOptions>().NoSave();
					OptionsGO.SetActive(false);	
					if(!completed)
					{
						Btn_Continue.SetActive(true);
					}
					startMenu.SetActive(true);
					audioSourse.PlayOneShot(ClickAudio);
				}
			}
		}
        // The coroutine runs up to its end-of-frame wait, then counter is incremented and saved,
        // so the name it builds later uses the new value. For example, a stored 4 gives
        // "Screenshot_05_..." and stores 5.
        if (InputSystem.InputController.GetKeyAction("PrintScreen").IsUp())
        {
			counter = PlayerPrefs.GetInt("screenshot_index", 0);
			StartCoroutine(captureScreenshot4k());
			counter++;
			PlayerPrefs.SetInt("screenshot_index", counter);
		}

        // Same index handling as above, but captures at the plain screen resolution.
        if (InputSystem.InputController.GetKeyAction("PrintScreenFast").IsUp())
		{
			counter = PlayerPrefs.GetInt("screenshot_index", 0);
			StartCoroutine(captureScreenshot());
			counter++;
			PlayerPrefs.SetInt("screenshot_index", counter);
		}

	}

	public AudioClip fotoAudio;

	private Camera mainCamera;

	/// <summary>
	/// Pixel sizes written only into the screenshot file name.
	/// </summary>
	int pixelW;
	int pixelH;

	/// <summary>
	/// Waits for the end of the frame so the finished image is on screen before ReadPixels copies
	/// it. The JPEG goes to the "Screenshots" folder relative to the working directory; for
	/// example, counter 7 on a 1920x1080 screen gives "Screenshot_07_1920X1080.jpeg". The "00"
	/// format pads to two digits, and 123 stays "123".
	/// </summary>
	IEnumerator captureScreenshot()
	{
		yield return new WaitForEndOfFrame();
		pixelW = Screen.width;
		pixelH = Screen.height;
		audioSourse.PlayOneShot(fotoAudio);
		System.IO.Directory.CreateDirectory("Screenshots/");

		string filename = "Screenshots/Screenshot_" + counter.ToString("00") + "_" + pixelW + "X" + pixelH + ".jpeg";
		Texture2D screenImage = new Texture2D(Screen.width, Screen.height);
		screenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenImage.Apply();
		byte[] imageBytes = screenImage.EncodeToJPG();
		System.IO.File.WriteAllBytes(filename, imageBytes);
	}

	/// <summary>
	/// Reads the screen at its real size, then passes double the width and height to
	/// TextureScale.Bilinear before encoding. The name carries the doubled size, so 1920x1080
	/// becomes "3840X2160".
	/// </summary>
	IEnumerator captureScreenshot4k()
	{
		yield return new WaitForEndOfFrame();
		pixelW = Screen.width * 2;
		pixelH = Screen.height * 2;
		audioSourse.PlayOneShot(fotoAudio);
		System.IO.Directory.CreateDirectory("Screenshots/");

		string filename = "Screenshots/Screenshot_" + counter.ToString("00") + "_" + pixelW + "X" + pixelH + ".jpeg";
		Texture2D screenImage = new Texture2D(Screen.width, Screen.height);
		screenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		TextureScale.Bilinear(screenImage, screenImage.width * 2, screenImage.height * 2);
		screenImage.Apply();
		byte[] imageBytes = screenImage.EncodeToJPG();

		System.IO.File.WriteAllBytes(filename, imageBytes);
	}

    /// <summary>
    /// Does nothing when no source is assigned. ChangeState calls it after pausing the sources it
    /// found, and Play starts the chosen clip on this one source while the others stay paused.
    /// </summary>
    public void PlayRouteEndSound(bool isVictory)
    {
        if (!routeEndAudioSource) { return; }
        routeEndAudioSource.clip = isVictory ? routeVictorySound : routeFailSound;
        routeEndAudioSource.Play();
    }
	/// <summary>
	/// In free mode it closes the result panel and resumes play in the same scene: flags cleared,
	/// ChangeState run with pause false, and the route's Money total added to the player data
	/// before it is reset. That order matters, since resetting first would credit nothing. It
	/// expects a Money object in the scene. Otherwise it reloads the scene after a defeat, or goes
	/// to the menu.
	/// </summary>
	public void ScenarioCompleted()
    {
		Time.timeScale = 1f;

		if (FreeMode.FreeModeController.isFreemodeRunning)
        {
			CompletedPanel.SetActive(false);
			completed = false;
			defeat = false;
			pause = false;
			ChangeState();
			FreeMode.PlayerData.GetCurrentData().AddMoney(FindObjectOfType<Money>().GetMoney());
			FindObjectOfType<Money>().ResetMoney();
		}
		else
		{
			if (defeat)
			{
				// loadedLevelName is the current scene's name, so this restarts the route.
				Loading(Application.loadedLevelName);
			}
			else
			{
				Loading("menu");
			}
		}
	}

	/// <summary>
	/// Applies the pause flag to the whole scene. The paused branch saves the player position,
	/// freezes time and pauses audio, then shows either the pause buttons or, when completed, the
	/// localized result panel. The other branch undoes all of this.
	/// </summary>
	public void ChangeState()
	{
		if(pause)
        {
			if (GameObject.FindGameObjectWithTag("Player"))
				savedBusTransform = GameObject.FindGameObjectWithTag("Player").transform.position;

			Cursor.visible = true;
			// With a time scale of 0, Update still runs each frame, so the input checks and
			// screenshots keep working while paused.
			Time.timeScale = 0;
			if (!completed)
			{
				Btn_Continue.SetActive(true);
			}
			if (!completed)
			{
				Btn_Restart.SetActive(true);
			}
			if (!completed)
			{
				if (Btn_Options)
				{
					Btn_Options.SetActive(true);
				}
			}
			if(!completed)
			{
				Btn_Exit.SetActive(true);		
			}
			if (!completed)
			{
				Black.SetActive(true);
			}
			// Keeps the sources found now so resume unpauses the same ones; audioOn false marks
			// them as paused. Sources created after this call are not resumed by this menu.
			pausedAudioSources = Object.FindObjectsOfType<AudioSource>();	
			for (int i = 0; i < pausedAudioSources.Length; i++)
			{
				pausedAudioSources[i].Pause();
			}	
			audioOn = false;


			if (completed)
			{
				CompletedPanel.SetActive(true);

                // Title and button texts follow the "language" pref. An empty or unknown code
                // matches no case and leaves the text already in the scene.
                switch (FileBasedPrefs.GetString("language", ""))
                {
                    case "ru":
                        TitleText.GetComponent<Text>().text = "Маршрут окончен";
                        break;

                    case "en":
                        TitleText.GetComponent<Text>().text = "Route completed";
                        break;

                    case "br":
                        TitleText.GetComponent<Text>().text = "Rota finalizada";
                        break;

                    case "de":
                        TitleText.GetComponent<Text>().text = "Route abgeschlossen";
                        break;

                    case "es":
                        TitleText.GetComponent<Text>().text = "Ruta completa";
                        break;

                    case "fr":
                        TitleText.GetComponent<Text>().text = "Route complétée";
                        break;

                    case "ko":
                        TitleText.GetComponent<Text>().text = "노선 주행 완료";
                        break;

                    case "it":
                        TitleText.GetComponent<Text>().text = "Itinerario completato";
                        break;

                    case "cz":
                        TitleText.GetComponent<Text>().text = "Trasa dokončena";
                        break;

                    case "tr":
                        TitleText.GetComponent<Text>().text = "Rota tamamlandı";
                        break;

                    case "cn":
                        TitleText.GetComponent<Text>().text = "路线完成";
                        break;

                    case "ro":
                        TitleText.GetComponent<Text>().text = "Rută terminată";
                        break;

                    case "pl":
                        TitleText.GetComponent<Text>().text = "Trasa zakończona";
                        break;
                }

                switch (FileBasedPrefs.GetString("language", ""))
                {
                    case "ru":
                        CompleteButton.GetComponentInChildren<Text>().text = "ПРОДОЛЖИТЬ";
                        break;

                    case "en":
                        CompleteButton.GetComponentInChildren<Text>().text = "CONTINUE";
                        break;

                    case "br":
                        CompleteButton.GetComponentInChildren<Text>().text = "CONTINUAR";
                        break;

                    case "de":
                        CompleteButton.GetComponentInChildren<Text>().text = "FORTSETZEN";
                        break;

                    case "es":
                        CompleteButton.GetComponentInChildren<Text>().text = "CONTINUAR";
                        break;

                    case "fr":
                        CompleteButton.GetComponentInChildren<Text>().text = "CONTINUER";
                        break;

                    case "ko":
                        CompleteButton.GetComponentInChildren<Text>().text = "계속하기";
                        break;

                    case "it":
                        CompleteButton.GetComponentInChildren<Text>().text = "CONTINUA";
                        break;

                    case "cz":
                        CompleteButton.GetComponentInChildren<Text>().text = "POKRAČOVAT";
                        break;

                    case "tr":
                        CompleteButton.GetComponentInChildren<Text>().text = "ILERLEMEK";
                        break;

                    case "cn":
                        CompleteButton.GetComponentInChildren<Text>().text = "继续";
                        break;

                    case "ro":
                        CompleteButton.GetComponentInChildren<Text>().text = "CONTINUA";
                        break;

                    case "pl":
                        CompleteButton.GetComponentInChildren<Text>().text = "KONTYNUUJ";
                        break;
                }

                // Victory path: play the win clip, raise the stored progress for the current
                // scene, then fill in the description.
                if (!defeat)
                {
                    PlayRouteEndSound(true);
                    // The progress values only rise. For the matching scene, the stored number is
                    // set to that route's number when it is not already higher. For example, on
                    // "Route2" a stored 1 becomes 2, while a stored 5 stays 5.
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route1Keln")
                    {
                        if (FileBasedPrefs.GetInt("KelnProgress", 0) <= 1)
                        {
                            FileBasedPrefs.SetInt("KelnProgress", 1);
                        }
                    }
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route2Keln")
                    {
                        if (FileBasedPrefs.GetInt("KelnProgress", 0) <= 2)
                        {
                            FileBasedPrefs.SetInt("KelnProgress", 2);
                        }
                    }
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route3Keln")
                    {
                        if (FileBasedPrefs.GetInt("KelnProgress", 0) <= 3)
                        {
                            FileBasedPrefs.SetInt("KelnProgress", 3);
                        }
                    }
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route1")
                    {
                        if (FileBasedPrefs.GetInt("SerpukhovProgress", 0) <= 1)
                        {
                            FileBasedPrefs.SetInt("SerpukhovProgress", 1);
                        }

						// ChangeAchive gets the index given for this scene and the value 1, and
						// StoreStats follows. saveAch lets only the first such call through.
						if (m_StatsAndAchievements != null && !saveAch)
						{
							m_StatsAndAchievements.ChangeAchive(2, 1);
							m_StatsAndAchievements.StoreStats();
							saveAch = true;
						}
						
					}
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route2")
                    {
                        if (FileBasedPrefs.GetInt("SerpukhovProgress", 0) < 2)
                        {
                            FileBasedPrefs.SetInt("SerpukhovProgress", 2);
                        }

						if (m_StatsAndAchievements != null && !saveAch)
						{
							m_StatsAndAchievements.ChangeAchive(3, 1);
							m_StatsAndAchievements.StoreStats();
							saveAch = true;
						}
					}
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route3")
                    {
                        if (FileBasedPrefs.GetInt("SerpukhovProgress", 0) < 3)
                        {
                            FileBasedPrefs.SetInt("SerpukhovProgress", 3);
                        }
						
					}
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route4")
                    {
                        if (FileBasedPrefs.GetInt("SerpukhovProgress", 0) < 4)
                        {
                            FileBasedPrefs.SetInt("SerpukhovProgress", 4);
                        }
                    }
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route5")
                    {
                        if (FileBasedPrefs.GetInt("SerpukhovProgress", 0) < 5)
                        {
                            FileBasedPrefs.SetInt("SerpukhovProgress", 5);
                        }
                    }
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route6")
                    {
                        if (FileBasedPrefs.GetInt("SerpukhovProgress", 0) < 6)
                        {
                            FileBasedPrefs.SetInt("SerpukhovProgress", 6);
                        }
                    }
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route7")
                    {
                        if (FileBasedPrefs.GetInt("SerpukhovProgress", 0) < 7)
                        {
                            FileBasedPrefs.SetInt("SerpukhovProgress", 7);
                        }
                    }
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Route8")
                    {
                        if (FileBasedPrefs.GetInt("SerpukhovProgress", 0) < 8)
                        {
                            FileBasedPrefs.SetInt("SerpukhovProgress", 8);
                        }

						if (m_StatsAndAchievements != null && !saveAch)
						{
							m_StatsAndAchievements.ChangeAchive(4, 1);
							m_StatsAndAchievements.StoreStats();
							saveAch = true;
						}
					}

                    // Green by default; the free-mode block below may turn it red.
                    DescriptionText.GetComponent<Text>().color = Color.green;

					switch (FileBasedPrefs.GetString("language", ""))
                    {
                        case "ru":
                            DescriptionText.GetComponent<Text>().text = "Вы успешно набрали нужное количество денег.";
                            break;

                        case "en":
                            DescriptionText.GetComponent<Text>().text = "You have successfully collected enough amount of money. ";
                            break;

                        case "br":
                            DescriptionText.GetComponent<Text>().text = "Você conseguiu coletar dinheiro suficiente. ";
                            break;

                        case "de":
                            DescriptionText.GetComponent<Text>().text = "Du warst erfolgreich und hast genügend Geld gesammelt.";
                            break;

                        case "es":
                            DescriptionText.GetComponent<Text>().text = "Has recolectado con éxito suficiente cantidad de dinero. ";
                            break;

                        case "fr":
                            DescriptionText.GetComponent<Text>().text = "Tu as collecté avec succès assez d’argent.";
                            break;

                        case "ko":
                            DescriptionText.GetComponent<Text>().text = "돈을 충분히 모았습니다. ";
                            break;

                        case "it":
                            DescriptionText.GetComponent<Text>().text = "Hai raccolto con successo una quantità sufficiente di denaro.";
                            break;

                        case "cz":
                            DescriptionText.GetComponent<Text>().text = "Úspěšně jste vydělal potřebný počet peněz.";
                            break;

                        case "tr":
                            DescriptionText.GetComponent<Text>().text = "Yeteri kadar para kazandınız.";
                            break;

                        case "cn":
                            DescriptionText.GetComponent<Text>().text = "你已经成功收集足够的钱。";
                            break;

                        case "ro":
                            DescriptionText.GetComponent<Text>().text = "Ați colectat cu succes o sumă suficientă de bani.";
                            break;

                        case "pl":
                            DescriptionText.GetComponent<Text>().text = "Z powodzeniem zebrałeś wystarczającą ilość pieniędzy.";
                            break;
                    }

					// In free mode the text becomes the "RouteFinished" translation, with "#"
					// replaced by the earned money clamped to 0 to 1,000,000. For example, 1500
					// shows as "1500", while -20 shows as "0" and turns the text red. A missing
					// Money object counts as 0.
					if(FreeMode.FreeModeController.isFreemodeRunning)
                    {
						Money money = FindObjectOfType<Money>();
						float numMoney = 0;
						if (money)
							numMoney = money.GetMoney();

						string t = FreeMode.Localization.LocalizationStorage.GetTranslation("RouteFinished");
						t = t.Replace("#", Mathf.Clamp(numMoney, 0, 1000000).ToString());

						DescriptionText.GetComponent<Text>().text = t;

                        if (numMoney <= 0)
                        {
							DescriptionText.GetComponent<Text>().color = Color.red;
						}
					}
				}
				else
				{
                    // Defeat path: fail clip, red text, localized explanation.
                    PlayRouteEndSound(false);
                    DescriptionText.GetComponent<Text>().color = Color.red;

                    switch (FileBasedPrefs.GetString("language", ""))
                    {
                        case "ru":
                            DescriptionText.GetComponent<Text>().text = "Вам не удалось собрать нужное количество денег. Помните, что для успешного окончания маршрута нужно соблюдать график и правила дорожного движения.";
                            break;

                        case "en":
                            DescriptionText.GetComponent<Text>().text = "You did not collect enough amount of money. Remember that for the successful completion of the route you need to comply with the schedule and rules of the road.";
                            break;

                        case "br":
                            DescriptionText.GetComponent<Text>().text = "Você não conseguiu coletar dinheiro suficiente. Lembre-se que para completar a rota você precisa acatar ao cronograma e as regras de tráfego.";
                            break;

                        case "de":
                            DescriptionText.GetComponent<Text>().text = "Du hast nicht genügend Geld gesammelt. Vergiss nicht,dass du für eine erfolgreiche Fahrt sowohl die Vekehrsregeln als auch den Zeitplan einhalten musst.";
                            break;

                        case "es":
                            DescriptionText.GetComponent<Text>().text = "No recolectaste suficiente candidad de dinero. Recuerda que para completar con éxito la ruta debes cumplir con el cronograma y las reglas de la ruta.";
                            break;

                        case "fr":
                            DescriptionText.GetComponent<Text>().text = "Tu n’as pas collecté assez d’argent. N’oublies pas que pour réussis avec succès la route, tu dois suivre le planning et le code de la route.";
                            break;

                        case "ko":
                            DescriptionText.GetComponent<Text>().text = "돈이 충분하지 않습니다. 노선을 성공적으로 주행하려면 일정과 도로의 규칙을 준수해야 합니다.";
                            break;

                        case "it":
                            DescriptionText.GetComponent<Text>().text = "Non hai raccolto abbastanza soldi. Ricorda che per completare con successo il percorso devi rispettare il programma e le regole della strada.";
                            break;

                        case "cz":
                            DescriptionText.GetComponent<Text>().text = "Nevydělal jste potřebný počet peněz. Pro úspěšné dokončení trasy musíte dodržovat jízdní řád a pravidla na silnici. ";
                            break;

                        case "tr":
                            DescriptionText.GetComponent<Text>().text = "Yeteri kadar para kazanamadınız. Rotayı başarılı bir şekilde tamamlayabilmek için sürüş kurallarına uymanız ve dakik olmanız gerektiğini aklınızda bulundurun.";
                            break;

                        case "cn":
                            DescriptionText.GetComponent<Text>().text = "你没有收集足够的钱。记得为了成功完成路线，你需要按照时间表和道路规定。";
                            break;

                        case "ro":
                            DescriptionText.GetComponent<Text>().text = "Nu ați adunat suficienți bani. Rețineți că pentru finalizarea cu succes a rutei trebuie să respectați programul și regulile drumului.";
                            break;

                        case "pl":
                            DescriptionText.GetComponent<Text>().text = "Nie zebrałeś wystarczającej ilości pieniędzy. Pamiętaj, że do pomyślnego zakończenia trasy musisz przestrzegać harmonogramu i zasad ruchu drogowego.";
                            break;


                    }
                }
            }
		}
		else
		{
			// Resume branch. Hiding the cursor and restoring the time scale come first.
			Cursor.visible = false;
			Time.timeScale = 1f;
			// If the garage screen at index 4, which carries a RouteSelectController, is open with
			// its intervals window showing, GameTime is paused even though the time scale returns
			// to 1.
			if (garageUI != null)
			{
				FreeMode.Garage.GarageUI garage =garageUI.GetComponent<FreeMode.Garage.GarageUI>();
				if (garage.GetScreens()[4].activeSelf)
				{
					FreeMode.Garage.UI.RouteSelectController rsc = garage.GetScreens()[4].GetComponent<FreeMode.Garage.UI.RouteSelectController>();
					if (rsc.GetIntervalsWindow().activeSelf)
					{
						FindObjectOfType<FreeMode.GameTime>().Pause();
					}
				}
			}

			Btn_Continue.SetActive(false);
			Btn_Restart.SetActive(false);
			if (Btn_Options)
			{
				Btn_Options.SetActive(false);
			}
			Btn_Exit.SetActive(false);
			Black.SetActive(false);
			// Clears the UI selection, so a menu button picked by keyboard or pad is not left
			// selected after the menu hides.
			if (EventSystem.current != null)
				EventSystem.current.SetSelectedGameObject(null);

			// As the last sibling, this object is drawn on top of its siblings in the canvas.
			transform.SetAsLastSibling();
			// The options panel is closed only when Btn_Options is assigned.
			if (Btn_Options)
			{
				OptionsGO.SetActive(false);
			}
			// The audioOn check limits unpausing to once per pause. Sources destroyed in the
			// meantime compare equal to null and are skipped.
			if (audioOn == false)
			{
				audioOn = true;
				if (pausedAudioSources != null)
				{
					for (int i = 0; i < pausedAudioSources.Length; i++)
					{
						if (pausedAudioSources[i])
						{
							pausedAudioSources[i].UnPause();
						}
					}
				}
			}
		}
		
	}


	/// <summary>
	/// Sources paused by the last pause, kept so resume can unpause the same set.
	/// </summary>
	AudioSource[] pausedAudioSources;
	/// <summary>
	/// False between a pause and the next resume; it guards the unpause loop in ChangeState.
	/// </summary>
	bool audioOn;
	public AudioClip HoverAudio;
	public AudioClip ClickAudio;
	AudioSource audioSourse;


	/// <summary>
	/// UI hover hook; it plays through the AudioSource cached in Start.
	/// </summary>
	public void OnPointerEnter()
	{
		audioSourse.PlayOneShot(HoverAudio);
	}

	/// <summary>
	/// UI press hook; it plays the same click clip as the Escape close.
	/// </summary>
	public void OnPointerDown()
	{
		audioSourse.PlayOneShot(ClickAudio);
	}
	public void OnPointerInteractableEnter()
	{
	}
	public void OnPointerInteractableDown()
	{
	}

	/// <summary>
	/// Hides the cursor and disables this component, so Update stops reading Cancel, Escape and the
	/// screenshot keys while the loading screen runs. FakeLoading then receives the scene name.
	/// </summary>
	private void Loading(string levelName)
	{
		Cursor.visible = false;
		GetComponent<PauseMenu>().enabled = false;
		LoadScreen.Instance.FakeLoading(levelName);

	}

	/// <summary>
	/// Shared pause state. Update and Continue flip it, ChangeState and Update read it, and
	/// ScenarioCompleted clears it.
	/// </summary>
	public bool pause;

	/// <summary>
	/// Whether the minimap's first child was visible at the moment of pausing.
	/// </summary>
	bool isMiniMapWorked;

	public InputSystem.UI.PresetDropdown presetDropDown;

	/// <summary>
	/// Update reads it and skips the Escape close of the options panel while it is true.
	/// </summary>
	public bool activChangButton;

	public bl_AllOptions bl_AllOptions;

	/// <summary>
	/// Sets the fixed labels in two passes. First a general pass handles languages without their
	/// own option labels; then per-language blocks overwrite. For "es", the English option labels
	/// and "Steering Whell" are set, then the es block sets only the four buttons. For "de", the
	/// general labels are skipped and the de block sets everything. An empty pref gets English
	/// option labels, while the buttons keep their scene text.
	/// </summary>
	public void Translate()
	{
		// Any language other than "ru" gets the English steering label. Only those absent from the
		// list below also get the English option labels.
		if (FileBasedPrefs.GetString("language", "") != "ru")
		{
			if (FileBasedPrefs.GetString("language", "") != "fr" &&
				FileBasedPrefs.GetString("language", "") != "en" &&
				FileBasedPrefs.GetString("language", "") != "de" &&
				FileBasedPrefs.GetString("language", "") != "cn" &&
				FileBasedPrefs.GetString("language", "") != "it" &&
				FileBasedPrefs.GetString("language", "") != "ro" &&
				FileBasedPrefs.GetString("language", "") != "ko")
			{
				generalText.text = "GENERAL";
				visibleText.text = "VIDEO";
				audioText.text = "AUDIO";
				controlText.text = "CONTROLS";

				nosaveText.text = "CANCEL";
				helptextText.text = "Press new button or move controller by axis. Press Esc to cancel.";

				drivingText.text = "Driving";
				functionsText.text = "Functions";

				generalcontrolText.text = "General";
				cameraText.text = "Camera";

				sensyitivityText.text = "Sensitivity";
				presetsText.text = "Controls Preset";

				// Rebuilds the preset dropdown entries with these two names.
				presetDropDown.RebuildDropDown("Custom", "Standard");

			}
			steeringWhell.text = "Steering Whell";

		}
		else
		{
			generalText.text = "ИГРА";
			visibleText.text = "ВИДЕО";
			audioText.text = "ЗВУК";
			controlText.text = "УПРАВЛЕНИЕ";

			nosaveText.text = "ОТМЕНА";
			helptextText.text = "Нажмите новую кнопку или ось контроллера. Нажмите Esc для отмены.";

            drivingText.text = "Движение";
            functionsText.text = "Функционал";

			generalcontrolText.text = "Общее";
			cameraText.text = "Камера";

			sensyitivityText.text = "Чувствительность";
			presetsText.text = "Пресеты управления";

			steeringWhell.text = "Руль";

			presetDropDown.RebuildDropDown("Пользовательский", "Стандартный");
		}


		// "en" is in the exclusion list above, so its option labels and button texts are both set
		// here.
		if (FileBasedPrefs.GetString("language", "") == "en")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "CONTINUE";
			Btn_Restart.GetComponentInChildren<Text>().text = "RESTART";
			Btn_Options.GetComponentInChildren<Text>().text = "OPTIONS";
			Btn_Exit.GetComponentInChildren<Text>().text = "EXIT";

			generalText.text = "GENERAL";
			visibleText.text = "VIDEO";
			audioText.text = "AUDIO";
			controlText.text = "CONTROLS";

			nosaveText.text = "CANCEL";
			helptextText.text = "Press new button or move controller by axis. Press Esc to cancel.";

			drivingText.text = "Driving";
			functionsText.text = "Functions";

			generalcontrolText.text = "General";
			cameraText.text = "Camera";

			sensyitivityText.text = "Sensitivity";
			presetsText.text = "Controls Preset";

			presetDropDown.RebuildDropDown("Custom", "Standard");
		}

		// Russian option labels were already set in the else branch above; this block adds only
		// the button texts.
		if (FileBasedPrefs.GetString("language", "") == "ru")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "ПРОДОЛЖИТЬ";
			Btn_Restart.GetComponentInChildren<Text>().text = "НАЧАТЬ ЗАНОВО";
			Btn_Options.GetComponentInChildren<Text>().text = "НАСТРОЙКИ";
			Btn_Exit.GetComponentInChildren<Text>().text = "ВЫХОД";
		}

		if (FileBasedPrefs.GetString("language", "") == "br")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "CONTINUAR";
			Btn_Restart.GetComponentInChildren<Text>().text = "REINICIAR";
			Btn_Options.GetComponentInChildren<Text>().text = "OPÇÕES";
			Btn_Exit.GetComponentInChildren<Text>().text = "SAIR";
		}

		if (FileBasedPrefs.GetString("language", "") == "de")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "FORTSETZEN";
			Btn_Restart.GetComponentInChildren<Text>().text = "NEUSTART";
			Btn_Options.GetComponentInChildren<Text>().text = "EINSTELLUNGEN";
			Btn_Exit.GetComponentInChildren<Text>().text = "VERLASSEN";

			generalText.text = "ALLGEMEIN";
			visibleText.text = "VIDEO";
			audioText.text = "AUDIO";
			controlText.text = "STEUERUNG";

			nosaveText.text = "ABBRECHEN";
			helptextText.text = "Drücken Sie die neue Taste oder bewegen Sie die Steuerung um eine Achse. Drücken Sie die Esc-Taste, um den Vorgang abzubrechen.";

			drivingText.text = "Fahren";
			functionsText.text = "Funktionen";

			generalcontrolText.text = "Allgemein";
			cameraText.text = "Kamera";

			sensyitivityText.text = "Empfindlichkeit";
			presetsText.text = "Steuerung";

			presetDropDown.RebuildDropDown("Custom", "Standard");
		}

		if (FileBasedPrefs.GetString("language", "") == "es")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "CONTINUAR";
			Btn_Restart.GetComponentInChildren<Text>().text = "REINICIAR";
			Btn_Options.GetComponentInChildren<Text>().text = "OPCIONES";
			Btn_Exit.GetComponentInChildren<Text>().text = "SALIR";
		}

		if (FileBasedPrefs.GetString("language", "") == "fr")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "CONTINUER";
			Btn_Restart.GetComponentInChildren<Text>().text = "RECOMMENCER";
			Btn_Options.GetComponentInChildren<Text>().text = "OPTIONS";
			Btn_Exit.GetComponentInChildren<Text>().text = "QUITTER";

			generalText.text = "GÉNÉRAL";
			visibleText.text = "VIDÉO";
			audioText.text = "AUDIO";
			controlText.text = "CONTRÔLES";

			nosaveText.text = "ANNULER";
			helptextText.text = "Appuyez sur un bouton ou déplacez le contrôleur dans l'axe de votre choix. Appuyez sur Échap pour annuler.";

			drivingText.text = "Conduite";
			functionsText.text = "Fonctions";

			generalcontrolText.text = "Général";
			cameraText.text = "Caméra";

			sensyitivityText.text = "Sensibilité";
			presetsText.text = "Contrôles";

			presetDropDown.RebuildDropDown("Personnalisé", "Par défaut");

		}

		if (FileBasedPrefs.GetString("language", "") == "ko")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "계속하기";
			Btn_Restart.GetComponentInChildren<Text>().text = "재시작";
			Btn_Options.GetComponentInChildren<Text>().text = "설정";
			Btn_Exit.GetComponentInChildren<Text>().text = "나가기";

			generalText.text = "일반";
			visibleText.text = "비디오";
			audioText.text = "오디오";
			controlText.text = "컨트롤";

			nosaveText.text = "취소";
			helptextText.text = "새로운 버튼을 누르거나 컨트롤러를 움직이십시오. 취소하려면 Esc 키를 누르십시오.";

			drivingText.text = "운전";
			functionsText.text = "기능";

			generalcontrolText.text = "일반";
			cameraText.text = "카메라";

			sensyitivityText.text = "민감도";
			presetsText.text = "컨트롤 사전 설정";

			presetDropDown.RebuildDropDown("사용자 맞춤", "기본값");
		}

		if (FileBasedPrefs.GetString("language", "") == "it")
        {
			Btn_Continue.GetComponentInChildren<Text>().text = "CONTINUA";
			Btn_Restart.GetComponentInChildren<Text>().text = "RICOMINCIA";
			Btn_Options.GetComponentInChildren<Text>().text = "OPZIONI";
			Btn_Exit.GetComponentInChildren<Text>().text = "USCITA";

			generalText.text = "GENERALE";
			visibleText.text = "VIDEO";
			audioText.text = "AUDIO";
			controlText.text = "CONTROLLI";

			nosaveText.text = "CANCELLA";
			helptextText.text = "Premi il nuovo pulsante o sposta il controller sull'asse. Premi Esc per cancellare.";

			drivingText.text = "Guida";
			functionsText.text = "Funzioni";

			generalcontrolText.text = "Generale";
			cameraText.text = "Camera";

			sensyitivityText.text = "Sensibilità";
			presetsText.text = "Controlli preimpostati";

			presetDropDown.RebuildDropDown("Personalizzato", "Default");
		}

		if (FileBasedPrefs.GetString("language", "") == "cz")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "POKRAČOVAT";
			Btn_Restart.GetComponentInChildren<Text>().text = "RESTARTOVAT";
			Btn_Options.GetComponentInChildren<Text>().text = "NASTAVENÍ";
			Btn_Exit.GetComponentInChildren<Text>().text = "UKONČIT";
		}

		if (FileBasedPrefs.GetString("language", "") == "tr")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "ILERLEMEK";
			Btn_Restart.GetComponentInChildren<Text>().text = "YENIDEN BAŞLAT";
			Btn_Options.GetComponentInChildren<Text>().text = "SEÇENEKLER";
			Btn_Exit.GetComponentInChildren<Text>().text = "ÇıKıŞ";
		}

		if (FileBasedPrefs.GetString("language", "") == "cn")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "继续";
			Btn_Restart.GetComponentInChildren<Text>().text = "重新开始";
			Btn_Options.GetComponentInChildren<Text>().text = "选项";
			Btn_Exit.GetComponentInChildren<Text>().text = "退出";

			generalText.text = "通用";
			visibleText.text = "视频";
			audioText.text = "音频";
			controlText.text = "控制";


			nosaveText.text = "取消";
			helptextText.text = "输入新的按键或输入控制器的轴方向键。按Esc取消。";

			drivingText.text = "驾驶";
			functionsText.text = "功能";

			generalcontrolText.text = "通用";
			cameraText.text = "摄像机";

			sensyitivityText.text = "敏感度";
			presetsText.text = "控制预设";

			presetDropDown.RebuildDropDown("自定义", "默认");
		}

		if (FileBasedPrefs.GetString("language", "") == "ro")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "CONTINUA";
			Btn_Restart.GetComponentInChildren<Text>().text = "RESTART";
			Btn_Options.GetComponentInChildren<Text>().text = "OPȚIUNI";
			Btn_Exit.GetComponentInChildren<Text>().text = "IEȘIRE";

			generalText.text = "GENERAL";
			visibleText.text = "VIDEO";
			audioText.text = "AUDIO";
			controlText.text = "CONTROALE";

			nosaveText.text = "ANULARE";
			helptextText.text = "Apasa un nou buton sau gliseaza de pe controller. Apasa Esc pentru anulare.";

			drivingText.text = "Conducere";
			functionsText.text = "Functii";

			generalcontrolText.text = "General";
			cameraText.text = "Camera";

			sensyitivityText.text = "Sensitivitate";
			presetsText.text = "Presetari controale";

			presetDropDown.RebuildDropDown("Personalizat", "Implicit");
		}

		if (FileBasedPrefs.GetString("language", "") == "pl")
		{
			Btn_Continue.GetComponentInChildren<Text>().text = "KONTYNUUJ";
			Btn_Restart.GetComponentInChildren<Text>().text = "RESET";
			Btn_Options.GetComponentInChildren<Text>().text = "OPCJE";
			Btn_Exit.GetComponentInChildren<Text>().text = "WYJDŹ";
		}

	}

	private static PauseMenu myInstance;

	/// <summary>
	/// Returns the cached menu, or searches the scene again when the cache is null or its object
	/// was destroyed, since Unity's null comparison treats destroyed objects as null. It returns
	/// null when no PauseMenu exists.
	/// </summary>
	public static PauseMenu Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(PauseMenu)) as PauseMenu;
			}
			return myInstance;
		}
	}
}
