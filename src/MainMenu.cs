/*
 * Runs the game's main menu. It shows and hides the menu panels, lets the player pick a city and a
 * scenario or the free-drive mode, and passes the chosen level name to the load screen. Text
 * follows the FileBasedPrefs key "language": Translate labels the static UI once in Start, and
 * SelectScenario rewrites the scenario title and description on every pick. Scenario locks come
 * from the SerpukhovProgress and KelnProgress keys through checkScenariesProgress. Update handles
 * Esc navigation, debug progress keys, the city hover animation and two screenshot shortcuts.
 */
using System.Collections;
using System.IO;
using FreeMode;
using FreeMode.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using InputSystem;
using InputSystem.UI;

/// <summary>
/// MonoBehaviour that holds inspector references to every panel, button and label it touches.
/// Nearly every field is public so it can be assigned in the scene, and a missing reference shows
/// up as a NullReferenceException in whichever method first uses it. The public methods take no
/// parameter or a single int, so they can be bound to UnityEvent callbacks such as Button.onClick
/// in the inspector.
/// </summary>
public class MainMenu : MonoBehaviour
{
	private bool haveSaves;
	/// <summary>
	/// Screenshot number. Update reloads it from the PlayerPrefs key screenshot_index before it
	/// starts any capture, so this initial 1 never reaches a file name and numbering follows only
	/// the stored key.
	/// </summary>
	private int counter = 1; 
	
	/// <summary>
	/// Inspector buttons. Translate rewrites their child Text labels per language, SecretCheck
	/// switches the interactable state of Btn_NewGame and Btn_Campain, and Campain and
	/// DeleteFreeDriveModeSaves enable or disable Btn_DeleteCampain together with its EventTrigger.
	/// </summary>
	public UnityEngine.UI.Button Btn_NewGame, Btn_NewGame2, Btn_Options, Btn_Exit, Btn_Exit2, Btn_Start, Btn_Campain, Btn_DeleteCampain, Btn_Back, Btn_Back2, Btn_Back3, Btn_Autors;
	public UnityEngine.UI.Button ActiveButtonForGamePadOptions;
	/// <summary>
	/// Inverted by Toogle. StartScenario and StartCampain store the opposite value under the
	/// Ruchnaya key: false writes 1 and true writes 0. It starts false unless the inspector sets
	/// it, so a fresh menu that never calls Toogle writes 1.
	/// </summary>
	public bool ToggleIsAutomatic;
	/// <summary>
	/// Hint label rewritten by Translate. The en, br, de and it branches write it without the null
	/// check used by the other languages, so it must be assigned whenever one of those four codes
	/// is active.
	/// </summary>
	public Text VRText;
	/// <summary>
	/// Targets for the per-language title and description that SelectScenario writes each time a
	/// scenario number is chosen.
	/// </summary>
	public Text ScenarioDescription, ScenarioTitle;
	/// <summary>
	/// Root of the options panel. Start hides it, Options toggles it, and the Esc branch in Update
	/// closes it unless activChangButton is true. That Esc branch looks up a bl_AllOptions
	/// component among its children, so one must exist there.
	/// </summary>
	public GameObject OptionsGO;
	public Image ScenarioPicture;
	/// <summary>
	/// Only Image1 is read in this class. It is the scenario picture at Start and for scenario 0.
	/// Scenarios 1 to 12 take their picture from the image field of the ScenariesInfo arrays
	/// instead.
	/// </summary>
	public Sprite Image1, Image2, Image3, Image4, Image5, Image6, Image7, Image8, Image9, Image10, Image11, Image12, Image13;
	public GameObject scenariesPanel;
	/// <summary>
	/// Route0, Route1 and Route2 are the three scenario lists. SelectRoute and NewGame switch
	/// between them, and they line up with SelectScenario's numbering: 0 for the first list, 1 to 9
	/// for the second, 10 to 12 for the third. The other objects are panels shown and hidden by the
	/// navigation methods and by Esc in Update.
	/// </summary>
	public GameObject Route0, Route1, Route2, MainButtons, autorsPanel, CampainPanel, scinsPanel, playMenu, logoObject, startMenu, turnedOnCampain, leftPanel;
	/// <summary>
	/// Last value SecretCheck read from PlayerPrefs. Only 0 and 1 change any button state. Any
	/// other stored value leaves the buttons as they were.
	/// </summary>
	int secret_value;

	/// <summary>
	/// Scenario number from 0 to 12, set by SelectScenario and read by StartScenario both to choose
	/// a scene and to store under the Route key. 0 has no array entry, 1 to 9 index
	/// scenariesInfoSerp at num - 1, and 10 to 12 index scenariesInfoKeln at num - 10.
	/// </summary>
	public int selectedScenario;
	/// <summary>
	/// Both clips go through audioSourse.PlayOneShot, which mixes overlapping calls instead of
	/// stopping the previous sound. Rapid hovers and clicks therefore stack rather than cut each
	/// other off.
	/// </summary>
	public AudioClip HoverAudio;
	public AudioClip ClickAudio;
	/// <summary>
	/// Fetched in Start from this same GameObject. Every PlayOneShot call in the class assumes an
	/// AudioSource sits next to this component and that Start has already run.
	/// </summary>
	AudioSource audioSourse;
	/// <summary>
	/// Labels addressed by fixed index in Translate. Indices up to 52 are written, so the array
	/// needs at least 53 entries or Translate throws IndexOutOfRangeException partway through.
	/// Indices 12 and 13 are touched only by the ko branch, which sets their font size. Which label
	/// sits at which index is decided in the scene, not in code.
	/// </summary>
	public Text[] TextTotranslate;
	/// <summary>
	/// Credits headings and name lists. Translate writes Russian headings in the ru branch and
	/// English headings in the else branch that runs for every other code, so both branches must be
	/// kept in step when a credits line changes.
	/// </summary>
	public Text manager, managerNames, programmer, programmerNames, modeling, modelingNames, lvlDesiner, lvlDesinerNames, music, musicNames, english, englishNames, german, germanNames, french, frenchNames, brazilian, brazilianNames, spanish, spanishNames, italian, italianNames, korean, koreanNames, czech, czechNames, turkish, turkishNames, chinese, chineseNames, romanian, romanianNames, polish, polishNames;
	/// <summary>
	/// Back shows these three items only when the PlayerPrefs key unity.player_sqrtv_param equals
	/// 1, and Autors and Options hide them. Back null-checks only SecretText, so both images must
	/// be assigned whenever SecretText is.
	/// </summary>
	public Text SecretText;
	public Image SecretImage, SecretImage2;
	//Scenaries
	public GameObject[] Scenaries, KelnScenaries;
	/// <summary>
	/// Per-scenario entries. The code reads button, text, image and busIndex from each one. Array
	/// position is also the unlock order: checkScenariesProgress locks position i when i is greater
	/// than the stored progress, and SelectScenario maps scenario 1 to position 0 of the first
	/// array and scenario 10 to position 0 of the second.
	/// </summary>
	public ScenariesInfo[] scenariesInfoSerp, scenariesInfoKeln;
	/// <summary>
	/// Text color for locked scenario entries. Unlocking does not restore the entry's earlier
	/// color; it writes a fixed white instead.
	/// </summary>
	public Color colorDisableBut;
	/// <summary>
	/// GetAllBuses runs in Awake. SelectScenario later passes ChangeBus the busIndex of the chosen
	/// scenario, but only for numbers 1 to 12; scenario 0 leaves the current bus in place.
	/// </summary>
	public SkinPanelManager skinPanelManager;
	/// <summary>
	/// Activated by Loading just before LoadScreen.Instance.FakeLoading receives the level name.
	/// </summary>
	public GameObject loadScreen;
	/// <summary>
	/// Receives two localized labels from Translate. br, tr and pl have no call of their own, so
	/// their labels come from the English call in the fallback branch.
	/// </summary>
	public PresetDropdown presetDropDown;

	/// <summary>
	/// While true, Esc leaves the options panel open and plays no click. Nothing in this class sets
	/// it.
	/// </summary>
	public bool activChangButton;

	/// <summary>
	/// Hover visuals for the two city choices. Each color image has a Black twin that is scaled by
	/// the same factors. Only the color images have their alpha faded, so each of them needs an
	/// Image component.
	/// </summary>
	public GameObject cityImage1, cityImage2, cityImage1Black, cityImage2Black;
	/// <summary>
	/// Scales captured in Start. Update shrinks a deselected city image each frame until its x
	/// scale is no longer above the matching value here.
	/// </summary>
	Vector3 origScale1, origScale2;
	/// <summary>
	/// Set by SelectCity and UnSelectCity. Update reads them every frame to grow one city image and
	/// fade the other.
	/// </summary>
	bool City1Selecting, City2Selecting;
	private Camera mainCamera;

	/// <summary>
	/// Awake runs for every active object before any Start in the scene. The bus lookup is
	/// therefore finished before this class's Start and before any UI callback can reach
	/// SelectScenario and skinPanelManager.ChangeBus.
	/// </summary>
	void Awake()
	{
		skinPanelManager.GetAllBuses();
	}

	void Start()
	{
		// The scenario-0 picture stays up until SelectScenario replaces it, because nothing else
		// assigns ScenarioPicture before a selection.
		ScenarioPicture.GetComponent<Image>().sprite = Image1;
		// The cursor stays visible but confined to the game window while the menu is up. Loading
		// hides it again when a level starts.
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.Confined;
		// Assigned before the first Update, so every sound call made after Start has a source.
		audioSourse = this.GetComponent<AudioSource>();
		// Translate runs only here, using the language key as stored at startup. Changing the key
		// later does not relabel the menu unless Translate is called again.
		Translate();
		// The options panel is forced hidden whatever its state in the scene. The Esc branch for
		// options in Update can then only fire after Options() has opened it.
		OptionsGO.SetActive(false);
		// Captured before any hover can grow the images. These are the shrink targets compared
		// against every frame in Update.
		origScale1 = cityImage1.transform.localScale;
		origScale2 = cityImage2.transform.localScale;
	}
	/// <summary>
	/// SecretCheck compares a PlayerPrefs integer with 0 and 1 and sets the interactable state of
	/// the scenario and campaign buttons to match.
	/// </summary>
	public void SecretCheck()
	{
		
		// This key is read from PlayerPrefs, not from FileBasedPrefs as the progress, language and
		// save keys are, so the two stores must not be mixed up when changing it. A missing key
		// reads as 0, which enables the buttons.
		secret_value = PlayerPrefs.GetInt("unity.player_sqrtv_param", 0);
		
		// 1 disables both buttons and 0 enables them. Any other stored value matches neither
		// branch and leaves interactable exactly as it was.
		if (secret_value == 1)
		{
			Btn_NewGame.interactable = false;
			Btn_Campain.interactable = false;
		}
		else if (secret_value == 0)
		{
			Btn_NewGame.interactable = true;
			Btn_Campain.interactable = true;
		}
	}

	/// <summary>
	/// Per-frame work runs in a fixed order: Esc navigation, debug progress keys, the city hover
	/// animation, then the two screenshot actions. All of it stops once Loading disables this
	/// component.
	/// </summary>
	void Update()
	{
		// The Esc checks mix else-if with independent ifs, so one press can close more than one
		// panel, and this order decides which. Example: with options open over the scenario list,
		// the first branch closes the list through Back and the options branch below still closes
		// the options panel on the same press.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Closing the scenario list calls Back, which deactivates CampainPanel and
			// autorsPanel. The campaign and authors checks further down then see those panels
			// inactive and skip on this same press.
			if (scenariesPanel.activeSelf == true)
			{
				scenariesPanel.SetActive (false);
				// leftPanel is reshown here because Back does not touch it.
				leftPanel.SetActive(true);
				Back();
				audioSourse.PlayOneShot(ClickAudio);
			}
			else if (playMenu.activeSelf == true && CampainPanel.activeSelf == false)
			{
				playMenu.SetActive(false);
				startMenu.SetActive(true);
				// Only Route0 and turnedOnCampain are hidden. Route1 and Route2 keep whatever
				// state they had for the next visit.
				Route0.SetActive(false);
				turnedOnCampain.SetActive(false);
				audioSourse.PlayOneShot(ClickAudio);
			}
			// This block reactivates playMenu after the playMenu check above has already been
			// evaluated for this frame. The menu it turns back on is therefore not closed again by
			// the same press.
			if (CampainPanel.activeSelf == true)
			{
				leftPanel.SetActive(true);
				MainButtons.SetActive(true);
				playMenu.SetActive(true);
				CampainPanel.SetActive(false);
				
				audioSourse.PlayOneShot(ClickAudio);
			}
			if (OptionsGO.activeSelf == true)
			{
				// When activChangButton is true, Esc is ignored for the options panel: it stays
				// open, NoSave is not called and no sound plays.
				if(activChangButton == false)
				{
					// NoSave is called on the first bl_AllOptions found among the panel's active
					// children before the panel is hidden. If no such component is found, the null
					// result throws here and the panel stays open.
					OptionsGO.GetComponentInChildren<bl_AllOptions>().NoSave();
					OptionsGO.SetActive(false);
					MainButtons.SetActive(true);
					audioSourse.PlayOneShot(ClickAudio);
				}
			}
			// Reached with the authors panel open. Back hides it and shows MainButtons, and
			// leftPanel is switched back on here because Back leaves it alone.
			if (autorsPanel.activeSelf == true)
			{
				leftPanel.SetActive(true);
				Back();
				audioSourse.PlayOneShot(ClickAudio);
			}
		}

		// Debug hotkeys. Input.GetKey is true on every frame the keys are held, so each
		// combination rewrites its key and rebuilds the locks every frame until release.
		// Shift+Delete sets both progress keys to 0, which leaves only position 0 of each scenario
		// array unlocked: scenario 1 and scenario 10.
		if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.Delete))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 0);
			FileBasedPrefs.SetInt("KelnProgress", 0);
			checkScenariesProgress();
		}
		// Shift+F1 to Shift+F8 set only SerpukhovProgress, to the function-key number. Worked
		// example: Shift+F3 stores 3, so checkScenariesProgress unlocks positions 0 to 3
		// (scenarios 1 to 4) and locks position 4 and above.
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F1))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 1);
			checkScenariesProgress();
		}
		// If several function keys are held with Shift, every matching block runs in this order
		// within one frame. The highest-numbered one is written last and is the value left stored,
		// e.g. F2 and F5 together leave 5.
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F2))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 2);
			checkScenariesProgress();
		}
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F3))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 3);
			checkScenariesProgress();
		}
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F4))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 4);
			checkScenariesProgress();
		}
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F5))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 5);
			checkScenariesProgress();
		}
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F6))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 6);
			checkScenariesProgress();
		}
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F7))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 7);
			checkScenariesProgress();
		}
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F8))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 8);
			checkScenariesProgress();
		}
		// Shift+F9 also sets KelnProgress to 3, which unlocks Keln positions 0 to 3. With
		// SerpukhovProgress at 9, every Serpukhov position from 0 to 9 is open.
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F9))
		{
			FileBasedPrefs.SetInt("SerpukhovProgress", 9);
			FileBasedPrefs.SetInt("KelnProgress", 3);
			checkScenariesProgress();
		}
		// Grow step. While the hovered image's x scale is below 1.05, it and its black twin are
		// multiplied by 1.005 each frame. From 1.0 this takes 10 frames and stops at about 1.0511,
		// because the test runs before the last multiply. The rate is per frame, not per second,
		// so the animation speed follows the frame rate.
		if(City1Selecting == true)
		{
			if(cityImage1.transform.localScale.x <1.05f)
			{
				cityImage1.transform.localScale = new Vector3(cityImage1.transform.localScale.x * 1.005f, cityImage1.transform.localScale.y * 1.005f, cityImage1.transform.localScale.z * 1.005f);
				// The black twin gets the same factor under the color image's test and is never
				// checked on its own. The pair therefore stays at the same ratio they had in the
				// scene.
				cityImage1Black.transform.localScale = new Vector3(cityImage1Black.transform.localScale.x * 1.005f, cityImage1Black.transform.localScale.y * 1.005f, cityImage1Black.transform.localScale.z * 1.005f);
			}
			// The other city's color image loses 0.01 alpha per frame until it is no longer above
			// 0.5, about 50 frames from full opacity. Each image's alpha is lowered only here and
			// raised only in the not-selecting block of the opposite city, so no alpha is pushed
			// up and down in the same frame.
			if(cityImage2.GetComponent<Image>().color.a > 0.5f)
			{
				// Color is a struct, so the changed value has to be rebuilt and assigned back to
				// the Image. GetComponent runs again for each channel read.
				cityImage2.GetComponent<Image>().color = new Color(cityImage2.GetComponent<Image>().color.r, cityImage2.GetComponent<Image>().color.g, cityImage2.GetComponent<Image>().color.b, cityImage2.GetComponent<Image>().color.a - 0.01f);
			}
		}
		// Same as the block above with the roles swapped: city 2 grows and city 1's color image
		// fades toward 0.5 alpha.
		if (City2Selecting == true)
		{
			if (cityImage2.transform.localScale.x < 1.05f)
			{
				cityImage2.transform.localScale = new Vector3(cityImage2.transform.localScale.x * 1.005f, cityImage2.transform.localScale.y * 1.005f, cityImage2.transform.localScale.z * 1.005f);
				cityImage2Black.transform.localScale = new Vector3(cityImage2Black.transform.localScale.x * 1.005f, cityImage2Black.transform.localScale.y * 1.005f, cityImage2Black.transform.localScale.z * 1.005f);
			}
			if (cityImage1.GetComponent<Image>().color.a > 0.5f)
			{
				cityImage1.GetComponent<Image>().color = new Color(cityImage1.GetComponent<Image>().color.r, cityImage1.GetComponent<Image>().color.g, cityImage1.GetComponent<Image>().color.b, cityImage1.GetComponent<Image>().color.a - 0.01f);
			}
		}
		
		// Shrink step. A deselected image and its twin are multiplied by 0.99 per frame while x
		// stays above the scale captured in Start. Worked example: from 1.0511 with an original of
		// 1.0 this takes 5 frames and ends near 0.9996, just under the original, which is where
		// the next grow starts.
		if (City1Selecting == false)
		{ 
			if (cityImage1.transform.localScale.x > origScale1.x)
			{
				cityImage1.transform.localScale = new Vector3(cityImage1.transform.localScale.x * 0.99f, cityImage1.transform.localScale.y * 0.99f, cityImage1.transform.localScale.z * 0.99f);
				cityImage1Black.transform.localScale = new Vector3(cityImage1Black.transform.localScale.x * 0.99f, cityImage1Black.transform.localScale.y * 0.99f, cityImage1Black.transform.localScale.z * 0.99f);
			}
			// Alpha rises by 0.01 per frame while it is below 1, and is capped at 1.
			if (cityImage2.GetComponent<Image>().color.a < 1f)
			{
				cityImage2.GetComponent<Image>().color = new Color(cityImage2.GetComponent<Image>().color.r, cityImage2.GetComponent<Image>().color.g, cityImage2.GetComponent<Image>().color.b, Mathf.Min(cityImage2.GetComponent<Image>().color.a + 0.01f, 1f));
			}
			
		}
		// Same shrink for city 2. This block also raises city 1's alpha, undoing the fade applied
		// while city 2 was selected.
		if (City2Selecting == false)
		{
			if (cityImage2.transform.localScale.x > origScale2.x)
			{
				cityImage2.transform.localScale = new Vector3(cityImage2.transform.localScale.x * 0.99f, cityImage2.transform.localScale.y * 0.99f, cityImage2.transform.localScale.z * 0.99f);
				cityImage2Black.transform.localScale = new Vector3(cityImage2Black.transform.localScale.x * 0.99f, cityImage2Black.transform.localScale.y * 0.99f, cityImage2Black.transform.localScale.z * 0.99f);
			}
			if (cityImage1.GetComponent<Image>().color.a < 1f)
			{
				cityImage1.GetComponent<Image>().color = new Color(cityImage1.GetComponent<Image>().color.r, cityImage1.GetComponent<Image>().color.g, cityImage1.GetComponent<Image>().color.b, Mathf.Min(cityImage1.GetComponent<Image>().color.a + 0.01f, 1f));
			}

		}

		// PrintScreen action from InputController, checked when the key is released. The stored
		// number is loaded, the coroutine is started, then the number is incremented and saved.
		// The coroutine runs only up to its first yield here and builds the file name at end of
		// frame, so the name uses the incremented value. Example: stored 4 becomes 5, and a
		// 1920×1080 screen gives Screenshot_05_3840X2160.jpeg.
		if (InputController.GetKeyAction("PrintScreen").IsUp())
		{
			// Reloaded on every press, so numbering carries on across sessions and both shortcuts
			// share one sequence.
			counter = PlayerPrefs.GetInt("screenshot_index", 0);
			StartCoroutine(captureScreenshot4k());
			counter++;
			// Saved right away, before the coroutine writes the file, so the number is used up
			// even if the capture never completes.
			PlayerPrefs.SetInt("screenshot_index", counter);
		}

		// Fast variant with the same numbering through the same PlayerPrefs key. It keeps the
		// native resolution, so a 1920×1080 screen with stored 7 gives
		// Screenshot_08_1920X1080.jpeg.
		if (InputController.GetKeyAction("PrintScreenFast").IsUp())
		{
			counter = PlayerPrefs.GetInt("screenshot_index", 0);
			StartCoroutine(captureScreenshot());
			counter++;
			PlayerPrefs.SetInt("screenshot_index", counter);
		}
	}

	/// <summary>
	/// Dimensions used only in the file name. Each coroutine sets them after its end-of-frame wait,
	/// so the name reflects the screen size at capture time.
	/// </summary>
	private int pixelW, pixelH;
	public AudioClip fotoAudio;

	/// <summary>
	/// Captures the finished frame to a JPEG in a Screenshots folder resolved against the process
	/// working directory.
	/// </summary>
	IEnumerator captureScreenshot()
	{
		// ReadPixels has to run after rendering is complete. WaitForEndOfFrame resumes the
		// coroutine at that point, so the buffer holds the whole frame including UI.
		yield return new WaitForEndOfFrame();

		pixelW = Screen.width;
		pixelH = Screen.height;

		audioSourse.PlayOneShot(fotoAudio);

		// CreateDirectory does nothing when the folder already exists, so it can run on every
		// capture without a separate check.
		Directory.CreateDirectory("Screenshots/");

		// ToString("00") pads to at least two digits: 7 becomes 07 and 123 stays 123. The name
		// repeats only if the stored counter is lowered, and then WriteAllBytes replaces the older
		// file.
		string filename = "Screenshots/" + "Screenshot_" + counter.ToString("00") + "_" + pixelW + "X" + pixelH + ".jpeg";
		// New texture the size of the screen. The pixel format and mipmap settings are the
		// constructor's defaults.
		Texture2D screenshotImage = new Texture2D(Screen.width, Screen.height);
		//get image from screen
		screenshotImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

		// Apply uploads the CPU-side pixels to the GPU copy. EncodeToJPG works from the CPU copy
		// that ReadPixels filled.
		screenshotImage.Apply();
		// With no quality argument, EncodeToJPG uses Unity's default quality of 75.
		byte[] imageBytes = screenshotImage.EncodeToJPG();
		// WriteAllBytes creates or replaces the file. An IO exception ends the coroutine without a
		// file, after the counter has already advanced.
		File.WriteAllBytes(filename, imageBytes);
	}

	/// <summary>
	/// Same capture, except the file name and the size passed to TextureScale.Bilinear are twice
	/// the screen dimensions. Example: a 1280×720 window is named ..._2560X1440.jpeg.
	/// </summary>
	IEnumerator captureScreenshot4k()
	{
		yield return new WaitForEndOfFrame();

		pixelW = Screen.width * 2;
		pixelH = Screen.height * 2;

		audioSourse.PlayOneShot(fotoAudio);

		Directory.CreateDirectory("Screenshots/");

		string filename = "Screenshots/" + "Screenshot_" + counter.ToString("00") + "_" + pixelW + "X" + pixelH + ".jpeg";
		// Pixels are still read at the native screen size. The doubling happens only in the
		// Bilinear call below.
		Texture2D screenshotImage = new Texture2D(Screen.width, Screen.height);
		//get image from screen
		screenshotImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

		
		// Receives the texture together with its doubled width and height. The encoded file has
		// whatever size the texture has once this call returns.
		TextureScale.Bilinear(screenshotImage, screenshotImage.width * 2, screenshotImage.height * 2);

		screenshotImage.Apply();
		byte[] imageBytes = screenshotImage.EncodeToJPG();
		File.WriteAllBytes(filename, imageBytes);
	}

	/// <summary>
	/// Flips the skins panel between shown and hidden, i.e. SetActive(!activeSelf).
	/// </summary>
	public void ShowPanelScins()
	{
		if (scinsPanel.activeSelf == true)
		{
			scinsPanel.SetActive(false);
		}
		else
		{
			scinsPanel.SetActive(true);
		}
	}

	public void Continue()
	{
	}

	/// <summary>
	/// Rebuilds scenario locks from the two FileBasedPrefs keys, each defaulting to 0. Position i
	/// is locked when i &gt; progress, so progress p unlocks positions 0 to p. With
	/// SerpukhovProgress 2, scenarios 1, 2 and 3 are playable and 4 onward are greyed. Every listed
	/// button must carry an EventTrigger, which is switched off and on together with the button.
	/// </summary>
	private void checkScenariesProgress()
	{
		int serpukhovProgress = FileBasedPrefs.GetInt("SerpukhovProgress", 0);
		for(int i = 0; i < scenariesInfoSerp.Length; i++)
		{
			// The lock branch always runs for positions past the progress, even if they are
			// already locked. Re-running it therefore reapplies colorDisableBut every time.
			if (i > serpukhovProgress)
			{
				scenariesInfoSerp[i].button.interactable = false;
				scenariesInfoSerp[i].button.GetComponent<EventTrigger>().enabled = false;
				scenariesInfoSerp[i].text.color = colorDisableBut;
			}
			else if(scenariesInfoSerp[i].button.interactable == false)
			{
				scenariesInfoSerp[i].button.interactable = true;
				scenariesInfoSerp[i].button.GetComponent<EventTrigger>().enabled = true;
				// Components of 255 end up at full intensity once the color is converted for
				// drawing, so the label shows as opaque white instead of colorDisableBut.
				scenariesInfoSerp[i].text.color = new Color(255, 255, 255, 255);
			}

		}
		// Same rule for the Keln array: KelnProgress 0 leaves only position 0, scenario 10, open.
		int kelnProgress = FileBasedPrefs.GetInt("KelnProgress", 0);
		for (int i = 0; i < scenariesInfoKeln.Length; i++)
		{
			if (i > kelnProgress)
			{
				scenariesInfoKeln[i].button.interactable = false;
				scenariesInfoKeln[i].button.GetComponent<EventTrigger>().enabled = false;
				scenariesInfoKeln[i].text.color = colorDisableBut;
			}
			else if (scenariesInfoKeln[i].button.interactable == false)
			{
				scenariesInfoKeln[i].button.interactable = true;
				scenariesInfoKeln[i].button.GetComponent<EventTrigger>().enabled = true;
				scenariesInfoKeln[i].text.color = new Color(255, 255, 255, 255);
			}
		}
	}

	/// <summary>
	/// Opens the scenario list on the Serpukhov tab. Locks are refreshed first so the list reflects
	/// the stored progress, scenario 1 is preselected, and Route1's first button gets UI focus for
	/// keyboard or gamepad navigation.
	/// </summary>
	public void NewGame()
	{
		scenariesPanel.SetActive(true);
		checkScenariesProgress();
		MainButtons.SetActive(false);
		// Scenario 1 is chosen whatever was selected before, so reopening the list always shows
		// scenario 1's picture, bus and text.
		SelectScenario (1);
		Route0.SetActive (false);
		Route2.SetActive (false);
		Route1.SetActive (true);
		// GetComponentInChildren skips inactive objects. Route1 is activated on the line above so
		// its first Button can be found here; otherwise Select would run on a null result.
		Route1.GetComponentInChildren<UnityEngine.UI.Button> ().Select ();
	}

	/// <summary>
	/// Enables the delete-progress button and its EventTrigger only when FileBasedPrefs has the
	/// FreeModeSave key. It sets the Button component's enabled flag rather than interactable.
	/// </summary>
	public void Campain()
	{
			if (FileBasedPrefs.HasKey("FreeModeSave"))
			{
				Btn_DeleteCampain.enabled = true;
				Btn_DeleteCampain.GetComponent<EventTrigger>().enabled = true;
			}
			else
			{
				Btn_DeleteCampain.GetComponent<EventTrigger>().enabled = false;
				Btn_DeleteCampain.enabled = false;
			}
	}

	/// <summary>
	/// Logs whether FreeModeSave exists, then calls PlayerData.ResetData in both cases. Afterwards
	/// it disables the delete button and its trigger until Campain finds the key again.
	/// </summary>
	public void DeleteFreeDriveModeSaves()
	{
        if (FileBasedPrefs.HasKey("FreeModeSave"))
        {
			Debug.Log("yes");
		}
        else
        {
			Debug.Log("no");
		} 
		// ResetData runs whether or not the key existed; the log above only reports what was
		// there.
		PlayerData.ResetData();
		Btn_DeleteCampain.enabled = false;
		Btn_DeleteCampain.GetComponent<EventTrigger>().enabled = false;
	}

	/// <summary>
	/// Each call inverts the flag, so whatever UI element calls it must fire exactly once per
	/// change to stay in step with the flag.
	/// </summary>
	public void Toogle()
	{
		if (ToggleIsAutomatic == false)
			ToggleIsAutomatic = true;
		else
			ToggleIsAutomatic = false;
	}

	/// <summary>
	/// Writes the Ruchnaya flag and the Route number, then loads the scene for selectedScenario.
	/// Both writes happen before any number check, so a value outside 0 to 12 still updates both
	/// keys, loads nothing and leaves the menu active.
	/// </summary>
	public void StartScenario()
	{

		// Worked example: from the default false, one Toogle call makes ToggleIsAutomatic true,
		// and StartScenario then stores 0.
		if (ToggleIsAutomatic == false)
			FileBasedPrefs.SetInt("Ruchnaya", 1);
		else
			FileBasedPrefs.SetInt("Ruchnaya", 0);

		// Route stores the raw scenario number from 0 to 12, not a scene name.
		FileBasedPrefs.SetInt ("Route", selectedScenario);

		if (selectedScenario == 0) //Обучение Сернпухов
		{
			Loading("tutorial");
		}

		// The ifs are independent, but at most one matches because selectedScenario holds a single
		// value. Numbers 1 to 9 load Route1 to Route9 one to one, e.g. scenario 4 loads Route4.
		if (selectedScenario == 1)
		{
			Loading("Route1");
		}
		if (selectedScenario == 2)
		{
			Loading("Route2");
		}
		if (selectedScenario == 3)
		{
			Loading("Route3");
		}
		if (selectedScenario == 4)
		{
			Loading("Route4");
		}
		if (selectedScenario == 5)
		{
			Loading("Route5");
		}
		if (selectedScenario == 6)
		{
			Loading("Route6");
		}
		if (selectedScenario == 7)
		{
			Loading("Route7");
		}
		if (selectedScenario == 8)
		{
			Loading("Route8");
		}
		if (selectedScenario == 9)
		{
			Loading("Route9");
		}
		// Numbers 10 to 12 load Route1Keln to Route3Keln, e.g. scenario 11 loads Route2Keln.
		if (selectedScenario == 10)
		{
			Loading("Route1Keln");
		}
		if (selectedScenario == 11)
		{
			Loading("Route2Keln");
		}
		if (selectedScenario == 12)
		{
			Loading("Route3Keln");
		}

	}
	/// <summary>
	/// Writes the same Ruchnaya flag as StartScenario but no Route key. 1 loads FreeModeRoutes, and
	/// every other number, including 0 or 3, loads FreeModeKeln.
	/// </summary>
	public void StartCampain(int num)
	{
		if (ToggleIsAutomatic == false)
			FileBasedPrefs.SetInt("Ruchnaya", 1);
		else
			FileBasedPrefs.SetInt("Ruchnaya", 0);

		if (num == 1)
		{
			Loading("FreeModeRoutes");
		}
		else
		{
			Loading("FreeModeKeln");
		}
	}


	/// <summary>
	/// Returns to the main buttons by hiding the scenario, campaign and authors panels. It leaves
	/// playMenu, OptionsGO, leftPanel and the route lists as they are. The secret items reappear
	/// only when the PlayerPrefs key reads 1; otherwise they keep whatever state Autors or Options
	/// left them in.
	/// </summary>
	public void Back()
	{
		scenariesPanel.SetActive (false);
        CampainPanel.SetActive(false);
        autorsPanel.SetActive (false);
		MainButtons.SetActive (true);
		// Only SecretText is null-checked. SecretImage and SecretImage2 are used directly whenever
		// it is present.
		if (SecretText != null)
		{
			if (PlayerPrefs.GetInt("unity.player_sqrtv_param", 0) == 1)
			{
				SecretText.enabled = true;
				SecretImage.enabled = true;
				SecretImage2.enabled = true;
			}
		}
	}

	/// <summary>
	/// Counterpart of Back: hides the main buttons, shows the credits and hides the secret items
	/// unconditionally. All three secret references are used here without null checks.
	/// </summary>
	public void Autors()
	{
		MainButtons.SetActive (false);
		autorsPanel.SetActive(true);
		SecretText.enabled = false;
		SecretImage.enabled = false;
		SecretImage2.enabled = false;
	}

	/// <summary>
	/// Each of these link methods passes a fixed external address to Application.OpenURL, which
	/// hands it to the operating system's default handler.
	/// </summary>
	public void VK()
	{
		Application.OpenURL ("https://social.example/vk");
	}
	public void Twitter()
	{
		Application.OpenURL ("https://social.example/twitter");
	}
	public void Facebook()
	{
		Application.OpenURL ("https://social.example/facebook");
	}
	public void Telegram()
	{
		Application.OpenURL ("https://social.example/telegram");
	}

	/// <summary>
	/// Switches the visible scenario list and preselects its first scenario: 0 shows Route0 with
	/// scenario 0, 1 shows Route1 with scenario 1, and 2 shows Route2 with scenario 10. Any other
	/// number changes nothing.
	/// </summary>
	public void SelectRoute(int num)
	{
		if (num == 0) 
		{
			Route0.SetActive (true);
			Route2.SetActive(false);
			// In the 0 case SelectScenario runs before Route1 is hidden, and no button receives
			// focus, unlike cases 1 and 2.
			SelectScenario(0);
			Route1.SetActive (false);
		}
		if (num == 1) 
		{
			Route0.SetActive (false);
			Route2.SetActive(false);
			Route1.SetActive (true);
			// Select runs after SetActive(true) because GetComponentInChildren skips inactive
			// objects. The list has to be visible for its first Button to be found.
			Route1.GetComponentInChildren<UnityEngine.UI.Button> ().Select ();
			SelectScenario(1);
		}
		if(num == 2)
		{
			Route0.SetActive(false);
			Route1.SetActive(false);
			Route2.SetActive(true);
			Route2.GetComponentInChildren<UnityEngine.UI.Button>().Select();
			// Route2 opens on scenario 10, the first entry of the Keln array.
			SelectScenario(10);
		}
	}

	/// <summary>
	/// Chooses which city image Update grows. After a call with 1 or 2 the two flags are opposite;
	/// any other number leaves both unchanged.
	/// </summary>
	public void SelectCity(int num)
	{
		if(num == 1)
		{
			City1Selecting = true;
			City2Selecting = false;
		}
		if(num == 2)
		{
			City1Selecting = false;
			City2Selecting = true;
		}
	}

	/// <summary>
	/// Clears both flags, so Update shrinks both images back toward their Start scale and raises
	/// both alphas back to 1.
	/// </summary>
	public void UnSelectCity()
	{
		City1Selecting = false;
		City2Selecting = false;
	}

	/// <summary>
	/// Stores the number, updates the picture and the bus, then writes the localized title and
	/// description. 1 to 12 take picture and bus from the ScenariesInfo arrays; 0 uses Image1 and
	/// keeps the current bus. Numbers outside 0 to 12 are stored but change neither picture, bus
	/// nor text.
	/// </summary>
	public void SelectScenario(int num)
	{
		// Stored before any array access, so selectedScenario holds the new number even if a short
		// array makes the lookup below throw.
		selectedScenario = num;
		if(num == 0) //Обучение Серпухов
		{
			ScenarioPicture.GetComponent<Image> ().sprite = Image1;
		}
		// num - 1 maps scenario 1 to position 0, so scenario 9 needs scenariesInfoSerp to hold at
		// least 9 entries.
		if(num >= 1 && num <= 9)
		{
			ScenarioPicture.sprite = scenariesInfoSerp[num - 1].image;
			skinPanelManager.ChangeBus(scenariesInfoSerp[num - 1].busIndex);
		
		}
		else if(num > 9 && num <= 12)
		{
			// num - 10 maps scenario 10 to position 0, so scenario 12 needs at least three Keln
			// entries.
			ScenarioPicture.sprite = scenariesInfoKeln[num - 10].image;
			skinPanelManager.ChangeBus(scenariesInfoKeln[num - 10].busIndex);
		}

		// Fallback for any code outside ru, fr, en, de, cn, it, ro and ko, including a missing
		// key: English text for 10 to 12 only. It runs before the language blocks, so es and cz
		// overwrite it with their own 10 to 12 text, while br, tr and pl keep these English lines.
		// For a code with no block at all, choosing 0 to 9 leaves the previous title and
		// description on screen.
		if (FileBasedPrefs.GetString ("language", "") != "ru" && FileBasedPrefs.GetString ("language", "") != "fr" && FileBasedPrefs.GetString ("language", "") != "en" && FileBasedPrefs.GetString ("language", "") != "de" && FileBasedPrefs.GetString ("language", "") != "cn" && FileBasedPrefs.GetString ("language", "") != "it" && FileBasedPrefs.GetString ("language", "") != "ro" && FileBasedPrefs.GetString ("language", "") != "ko") 
		{
			if (num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Around the Park";
				ScenarioDescription.GetComponent<Text>().text = "The route starts near the Hospital and passes through University and streets Moltke Straße and Achener. \nGoal: Collect 1000 coins as a result of the trip.";
			}
			if (num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Evening route around the park";
				ScenarioDescription.GetComponent<Text>().text = "The route is almost the same as the previous one, but it's reversed. There are many passengers. You are given a high-capacity bus for this route. \nGoal: Collect 2000 coins as a result of the trip.";
			}
			if (num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Tourists";
				ScenarioDescription.GetComponent<Text>().text = "Russian tourists have had a busy day. Now you need to take them to the Hotel. \nGoal: Collect 900 coins as a result of the trip.";
			}
		}
		// Each language block uses independent ifs on num, so only the matching number changes
		// text. The key is read again for every comparison instead of once. ru covers all numbers
		// from 0 to 12.
		if (FileBasedPrefs.GetString ("language", "") == "ru") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Обучение";
				ScenarioDescription.GetComponent<Text>().text = "Научитесь управлять автобусом и получите права категории Д. Для выбора обучения езды на автоматической или ручной коробке передач используйте переключатель, который вы видите ниже. ";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "По Ворошилова";
				ScenarioDescription.GetComponent<Text>().text = "Простой дневной рейс от железнодорожного вокзала до площади Ленина. Середина рабочего дня, поэтому народу мало. Почти полностью маршрут проходит по улице Ворошилова, содержит очень мало поворотов.\nЦель: По итогам сценария набрать 0 монет.";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Автостанция - Вокзал";
				ScenarioDescription.GetComponent<Text>().text = "Рейс от автостанции до вокзала через Борисовское шоссе. Погода пасмурная, вот-вот пойдет дождь, люди предпочитают быстрее добраться до места назначения, поэтому количество пассажиров большое.\nЦель: По итогам сценария набрать 300 монет.";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Утренний рейс";
				ScenarioDescription.GetComponent<Text>().text = "Раннее утро буднего дня. Люди спешат на работу, многие из них едут до конечной остановки - железнодорожного вокзала, чтобы продолжить путь на электричке. По прибытии на вокзал необходимо оставить автобус под посадку и совершить обратный рейс, половина которого теперь пройдет по улице Советской.\nЦель: По итогам сценария набрать 1500 монет.";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Вокзал - Автостанция";
				ScenarioDescription.GetComponent<Text>().text = "Вечерний рейс от вокзала до автостанции, проходящий через район Осенняя. \nЦель: По итогам сценария набрать 800 монет.";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Жилые кварталы";
				ScenarioDescription.GetComponent<Text>().text = "Маршрут с большим количеством поворотов. Часть его проходит по главной улице города, с заездами в прилегающие кварталы.\nЦель: По итогам сценария набрать 1000 монет.";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "По центральным улицам";
				ScenarioDescription.GetComponent<Text>().text = "Кольцевой маршрут, по пути имеющий остановки около крупных торговых центров и школ. \nЦель: По итогам сценария набрать 1000 монет.";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "По Советской";
				ScenarioDescription.GetComponent<Text>().text = "Отправляйтесь от вокзала, к которому только что прибыла электричка, и следуйте по улице Советская до Проезда Мишина, а затем поверните к площади Ленина. Подайте автобус под посадку в назначенное время и отправляйтесь обратно, с заездом на улицу Фирсова.\nЦель: По итогам сценария набрать 1500 монет.";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Кольцо";
				ScenarioDescription.GetComponent<Text>().text = "Длинный маршрут, проходящий через весь центр города. Много поворотов и движения по узким улицам. Количество пассажиров и трафика большое. \nЦель: По итогам сценария набрать 2000 монет.";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Собрание педагогов";
				ScenarioDescription.GetComponent<Text>().text = "В городе проходит собрание педагогов школ и колледжей. Вам выдан туристический автобус, чтобы забрать людей с их работы и отвести в ДК \"Россия\", где и будет проходить собрание. \nЦель: По итогам сценария набрать 1500 монет.";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Круг вокруг парка";
				ScenarioDescription.GetComponent<Text>().text = "Маршрут начинается у больницы, следует через университет, улицы Мольткештрассе и Ахенер. \nЦель: По итогам сценария набрать 1000 монет.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Вечерний рейс вокруг парка";
				ScenarioDescription.GetComponent<Text>().text = "Маршрут почти идентичен предыдущему, но в другом направлении. Количество пассажиров большое. Для выполнения рейса выдан автобус повышенной вместимости. \nЦель: По итогам сценария набрать 2000 монет.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Туристы";
				ScenarioDescription.GetComponent<Text>().text = "У туристической группы из России был насыщенный день. Теперь нужно отвезти их в отель. \nЦель: По итогам сценария набрать 900 монет.";
			}
		}
		// en covers 0 to 12, and its 10 to 12 text matches the fallback word for word; en is
		// excluded from the fallback, so this block is the only writer for it.
		if (FileBasedPrefs.GetString ("language", "") == "en") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Tutorial";
				ScenarioDescription.GetComponent<Text>().text = "Learn how to drive a bus and get category D driving license. To choose the type of driving instruction (either an automatic or manual gearbox) use the switch that you see below.";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "Along Voroshilov Street";
				ScenarioDescription.GetComponent<Text>().text = "A simple trip from the railway station to Lenin Square. It's lunch time in a working day, which is why the bus is not full. The route goes along the Voroshilov Street, it contains very few corners.\nGoal: Collect 0 coins as a result of the trip";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Bus station - Railway station";
				ScenarioDescription.GetComponent<Text>().text = "The route from the bus station to the railway station through the Borisov highway. The weather is mainly cloudy, it's about to rain, and people prefer to reach their destination quickly, so the number of passengers is high.\nGoal: Collect 300 coins as a result of the trip ";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Morning route";
				ScenarioDescription.GetComponent<Text>().text = "It is the early morning of the weekday. People are hurrying to work, many of them are going to the last stop, the railway station, in order to continue their journey on the train. After arriving at the station, it is necessary to leave the bus for further passengers’ boarding and make a return trip, half of which will now pass along Sovetskaya Street.\nGoal: Collect 1500 coins as a result of the trip ";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Railway station - Bus station";
				ScenarioDescription.GetComponent<Text>().text = "Evening route from the railway station to the bus station along the Osenniaya district.\nGoal: Collect 800 coins as a result of the trip ";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Residential quarters";
				ScenarioDescription.GetComponent<Text>().text = "A route with a lot of corners, part of which goes along the main street of the city with stops at adjacent quarters.\nGoal: Collect 1000 coins as a result of the trip ";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "Along the central streets";
				ScenarioDescription.GetComponent<Text>().text = "The ring route with stops near major shopping centers and schools.\nGoal: Collect 1000 coins as a result of the trip ";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "Along the Sovetskaya Street";
				ScenarioDescription.GetComponent<Text>().text = "Depart from the railway station the train has just arrived to and go along the Sovetskaya Street to Mishin’s Passage, and then turn to Lenin Square. The bus is ready for boarding at the appointed time. Go back visiting the Firsov Street.\nGoal: Collect 1500 coins as a result of the trip ";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Ring-road";
				ScenarioDescription.GetComponent<Text>().text = "A long route along the whole city center with lots of corners and traffic on narrow streets. The number of passengers is high and traffic is tense.\nGoal: Collect 2000 coins as a result of the trip ";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Teachers meeting";
				ScenarioDescription.GetComponent<Text>().text = "The city is hosting a meeting of school and college teachers. You were given a tourist bus to pick them up and take them to House of Culture \"Russia\", where the meeting will take place. \n  Goal: Collect 1500 coins as a result of the trip.";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Around the Park";
				ScenarioDescription.GetComponent<Text>().text = "The route starts near the Hospital and passes through University and streets Moltke Straße and Achener. \nGoal: Collect 1000 coins as a result of the trip.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Evening route around the park";
				ScenarioDescription.GetComponent<Text>().text = "The route is almost the same as the previous one, but it's reversed. There are many passengers. You are given a high-capacity bus for this route. \nGoal: Collect 2000 coins as a result of the trip.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Tourists";
				ScenarioDescription.GetComponent<Text>().text = "Russian tourists have had a busy day. Now you need to take them to the Hotel. \nGoal: Collect 900 coins as a result of the trip.";
			}
		}
		// br covers only 0 to 9. Because br is outside the exclusion list, its 10 to 12 text comes
		// from the English fallback above.
		if (FileBasedPrefs.GetString ("language", "") == "br") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Treinamento";
				ScenarioDescription.GetComponent<Text>().text = "Aprenda como dirigir um ônibus e conseguir sua licença de motorista tipo D. Para escolher o tipo de instrução de direção (automática ou manual) use botão interruptor abaixo.";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "Ao longo da Rua Voroshilov";
				ScenarioDescription.GetComponent<Text>().text = "Uma simples viagem da estação de trem até a Praça Lenin. É hora do almoço em um dia útil,  por isso o ônibus não está completamente cheio. A rota até a Rua Voroshilov está a poucas curvas. \nObjetivo: Colete 0 moedas como consequencia pela viagem";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Estação de ônibus - Estação de trem";
				ScenarioDescription.GetComponent<Text>().text = "A rota da estação de ônibus até a estação de trem indo pela avenida Borisov. O clima está nublado, porém logo irá chover, e as pessoas preferem chegar o quanto antes ao seus destinos, então o número de passageiros é alto.\nObjetivo: Colete 300 moedas como consequencia pela viagem";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Rota matutina";
				ScenarioDescription.GetComponent<Text>().text = "É manhã cedo de  um dia semanal. As pessoas estão correndo para trabalhar, muitos estão indo até o último ponto, a estação de trem, para poderem seguir o resto da viagem. Chegando a estação de trem, será necessário esperar por mais passageiros para fazer uma viagem de volta, metade que irá passar ao longo da Rua Sovetskaya.\nObjetivo: Colete 1500 moedas como consequencia pela viagem";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Estação Ferroviária - Estação de ônibus";
				ScenarioDescription.GetComponent<Text>().text = "Rota Vespertina da estação de trem até a estação de ônibus ao longo do distrito Osenniaya.\nObjetivo: Colete 800 moedas como consequencia pela viagem";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Quarteirões Residenciais";
				ScenarioDescription.GetComponent<Text>().text = "Uma rota com muitas curvas, uma parte vai ao longo da rua principal da cidade com paradas nos quarteirões adjacentes.\nObjetivo: Colete 1000 moedas como consequencia pela viagem";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "Ao longo das ruas centrais";
				ScenarioDescription.GetComponent<Text>().text = "A rota anel com paradas próximas a grandes shoppings centers e escolas.\nObjetivo: Colete 1000 moedas como consequencia pela viagem";
			}
			if(num == 7)
			{
				ScenarioTitle.GetComponent<Text>().text = "Ao longo da Rua Sovetskaya";
				ScenarioDescription.GetComponent<Text>().text = "Saia da estação ferroviária, o trem acabou de chegar, siga ao longo da Rua Sovetskaya até a passagem Mishin’s, e então vire para a Praça Lenin. O ônibus está pronto para ser embarcado no horário apontado. Volte e visite a Rua Firsov.\nObjetivo: Colete 1500 moedas como consequencia pela viagem";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Rua anel";
				ScenarioDescription.GetComponent<Text>().text = "Uma rota longa em torno de todo o centro da cidade com muitas curvas tráfego em ruas estreitas. O número de passageiros e alto e o tráfego está tenso.\nObjetivo: Colete 2000 moedas como consequencia pela viagem";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Reunião de professores";
				ScenarioDescription.GetComponent<Text>().text = "A cidade é anfitriã de uma reunião de professores de escolas e faculdades. Você recebeu um ônibus de turismo para pegar as pessoas de seus trabalhos e levá-las até a casa de cultura \"Rússia\" onde acontecerá a reunião. \n  Objetivo: Colete 1500 moedas como consequencia pela viagem";
			}
		}
		// de covers 0 to 12. de is on the exclusion list, so its own 10 to 12 entries are the only
		// source for those numbers.
		if (FileBasedPrefs.GetString ("language", "") == "de") {
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Training";
				ScenarioDescription.GetComponent<Text>().text = "Lernen sie wie man Bus fährt und erhalten sie die Klasse D Fahrerlizenz. Um zwischen den Lektionen für Automatik und Manuell zu wechseln, betätigen sie den Schalter den die unten sehen. ";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "An der Voroshilovstraße entlang";
				ScenarioDescription.GetComponent<Text>().text = "Eine einfache Fahrt vom Bahnhof zum Leninplatz.Es ist Mittagszeit an einem Arbeitstag,weshalb der Bus nicht voll ist. Die Route folgt der Voroshilovstraße,sie beinhaltet wenige Kurven.\nZweck: Erlangen sie durch eine Route 0 Münzen";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Busbahnhof – Bahnhof";
				ScenarioDescription.GetComponent<Text>().text = "Die Route vom Busbahnhof zum Bahnhof über die Borisov Autobahn. Erwarten sie eine hohe Anzahl an Passagieren,da es bewölkt ist und nach Regen aussieht. \nZweck: Erlangen sie durch eine Route 300 Münzen";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Die Morgenroute";
				ScenarioDescription.GetComponent<Text>().text = "Es ist früh am Morgen an einem Wochentag. Leute wollen schnell zur Arbeit, viele von ihnen wollen zur Endstation am Bahnhof, um mit dem Zug weiterfahren zu können. Danach geht es dieselbe Route wieder zurück mit neuen Passagieren, die Häfte der Route führt an der Sovetskayastraße entlang. \nZweck: Erlangen sie durch eine Route 1500 Münzen";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Bahnhof – Busbahnhof";
				ScenarioDescription.GetComponent<Text>().text = "Abentliche Route vom Bahnhof zum Busbahnhof durch den Bezirk Osenniaya. \nZweck: Erlangen sie durch eine Route 800 Münzen";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Wohnviertel";
				ScenarioDescription.GetComponent<Text>().text = "Eine Route mit vielen Abzweigungen,Teile der Route führen an der Hauptstraße entlang,welche an den anliegenden Vierteln aufhört. \nZweck: Erlangen sie durch eine Route 1000 Münzen";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "An den zentalen Staßen entlang";
				ScenarioDescription.GetComponent<Text>().text = "Eine ringförmige Route mit Haltestellen an Einkaufzentren und Schulen. \nZweck: Erlangen sie durch eine Route 1000 Münzen";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "An der Sovetskayastraße entlang";
				ScenarioDescription.GetComponent<Text>().text = "Fahren sie von dem Bahnhof los an welchem gerade ein Zug angehalten hat und folgen sie der Sovetskayastraße zur Mishinpassage, biegen sie danach zum Leninplatz. Der Bus ist bereit für weitere Passagiere, mit welchen sie zurück in die Firsoystraße fahren. \nZweck: Erlangen sie durch eine Route 1500 Münzen";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Umgehungsstraße";
				ScenarioDescription.GetComponent<Text>().text = "Eine lange Route entlang des Stadtzentrums,mit vielen Abzweigungen und dichtem Verkehr auf engen Straßen. Eine Hohe Anzahl an Fahrgästen. \nZweck: Erlangen sie durch eine Route 2000 Münzen";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Lehrertreffen";
				ScenarioDescription.GetComponent<Text>().text = "Die Stadt beherbergt ein Treffen von College- und Schullehrern. Du hast einen Touristenbus bekommen, um Leute von ihrer Arbeit abzuholen und sie zum Kulturhaus \"Russland\" zu bringen, wo das Treffen stattfinden wird.\nZweck: Erlangen sie durch eine Route 1500 Münzen";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Um den Park";
				ScenarioDescription.GetComponent<Text>().text = "Die Route beginnt in der Nähe des Krankenhauses und führt durch die Universität und die Straßen Moltke Straße und Achener. \nZiel: Sammle als Ergebnis der Reise 1000 Münzen.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Abendroute rund um den Park";
				ScenarioDescription.GetComponent<Text>().text = "Die Route ist fast identisch mit der vorherigen, jedoch in umgekehrter Reihenfolge. Es gibt viele Passagiere. Sie erhalten für diese Strecke einen leistungsfähigen Bus. \nZiel: Sammle als Ergebnis der Reise 2000 Münzen.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Touristen";
				ScenarioDescription.GetComponent<Text>().text = "Russische Touristen hatten einen anstrengenden Tag. Jetzt musst du sie zum Hotel bringen. \nZiel: Sammle als Ergebnis der Reise 900 Münzen.";
			}
		}
		// es covers 0 to 12 and is outside the exclusion list. For 10 to 12 the fallback writes
		// English first and these lines replace it within the same call.
		if (FileBasedPrefs.GetString ("language", "") == "es") {
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Entrenamiento";
				ScenarioDescription.GetComponent<Text>().text = "Aprenda cómo conducir un autobús y obtener la licencia de conducir de categoría D. Para seleccionar el tipo de instrucción de manejo (ya sea con caja de cambios manual o automática) usa el interruptor que ves a continuación.";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "A lo largo de la Calle Voroshilov";
				ScenarioDescription.GetComponent<Text>().text = "Un simple día de viaje desde la estación de trenes a Lenin Square. Es la hora del almuerzo en un día de trabajo, es por eso que el autobús no está lleno. La ruta recorre la Calle Voroshilov, contiene muy pocos giros.\nGol: Recoge 0 monedas como resultado del viaje";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Estación de Autobuses - Estación de Tren";
				ScenarioDescription.GetComponent<Text>().text = "La ruta desde la estación de autobuses a la estación de ferrocarril a través de la carretera de Borisov. El clima es principalmente nublado, está a punto de llover, y las personas prefieren llegar rápidamente a su destino, por lo que la cantidad de pasajeros es alta.\nGol: Recoge 300 monedas como resultado del viaje";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Ruta de la mañana";
				ScenarioDescription.GetComponent<Text>().text = "Es la madrugada del día de la semana. La gente se apresura a ir a trabajar, muchos de ellos conducen hasta la última parada, la estación de trenes, para continuar su viaje en el tren. Habiendo llegado a la estación, es necesario dejar el autobús para promover el embarque de los pasajeros, y hacer un viaje de regreso, la mitad de los cuales pasará ahora a lo largo de la Calle Sovetskaya.\nGol: Recoge 1500 monedas como resultado del viaje";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Estación de tren – Estación de Autobuses";
				ScenarioDescription.GetComponent<Text>().text = "Ruta nocturna desde la estación de tren a la estación de autobuses a lo largo del distrito de Osenniaya.\nGol: Recoge 800 monedas como resultado del viaje";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Cuartos Residenciales";
				ScenarioDescription.GetComponent<Text>().text = "Una ruta con muchos giros, parte de ella a lo largo de la calle principal de la ciudad con paradas en cuartos adyacentes.\nGol: Recoge 1000 monedas como resultado del viaje";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "A lo largo de las calles centrales";
				ScenarioDescription.GetComponent<Text>().text = "La ruta del anillo con paradas cerca de los principales centros comerciales y escuelas.\nGol: Recoge 1000 monedas como resultado del viaje";
			}
			if(num == 7)
			{
				ScenarioTitle.GetComponent<Text>().text = "A lo largo de la Calle Sovetskaya";
				ScenarioDescription.GetComponent<Text>().text = "Salga de la estación de tren, el tren acaba de llegar y va a lo largo de la Calle Sovetskaya al Pasaje de Mishin, y luego gira a la Plaza Lenin. El autobús está listo para abordar a la hora acordada. Regresavisitando la Calle Firsov.\nGol: Recoge 1500 monedas como resultado del viaje";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Circunvalación";
				ScenarioDescription.GetComponent<Text>().text = "Una ruta larga a lo largo de todo el centro de la ciudad con muchos giros y tráfico en calles estrechas. El número de pasajeros es alto y el tráfico es tenso.\nGol: Recoge 2000 monedas como resultado del viaje";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Reunión de profesores";
				ScenarioDescription.GetComponent<Text>().text = "La ciudad acoge una reunión de la universidad - y profesores. Se te ha dado un bus turístico para recoger personas desde su trabajo y llevarlos a la Casa de la Cultura / Rusia / donde la reunión tendrá lugar.";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Alrededor del parque";
				ScenarioDescription.GetComponent<Text>().text = "La ruta comienza cerca del hospital y pasa por la universidad y las calles Moltkestraße y Achener. Objetivo: Recolecta 1000 monedas como resultado del viaje.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Ruta nocturna por el parque";
				ScenarioDescription.GetComponent<Text>().text = "La ruta es casi idéntica que la anterior, pero invertida. Hay muchos pasajeros. Recibirás un poderoso autobús para esta ruta. Objetivo: Recolecta 2000 monedas como resultado del viaje.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Turistas";
				ScenarioDescription.GetComponent<Text>().text = "Los turistas rusos tuvieron un día ocupado. Ahora tienes que llevarlos al hotel. Objetivo: Recolecta 900 monedas como resultado del viaje.";
			}
		}
		
		// fr covers 0 to 12 with its own text and is on the exclusion list, so the fallback never
		// writes to it.
		if (FileBasedPrefs.GetString ("language", "") == "fr") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Entrainement";
				ScenarioDescription.GetComponent<Text>().text = "Apprends à conduire un bus et obtiens le permis de conduire catégorie D. Pour choisir le type de conduite (soit automatique ou boite de vitesse manuelle), utilise le switch que tu vois ci-dessous. ";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "Le long de Voroshilov Street";
				ScenarioDescription.GetComponent<Text>().text = "Un simple séjour depuis la gare jusque Lenin Square.  C’est le temps de midi en jour de semaine, c’est pour cela que le bus n’est pas plein. La route suit la Voroshilov Street, qui contient pas mal de virages. \nObjectif: Collecter 0 pièces à la fin d’un voyage ";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Station de bus – Gare";
				ScenarioDescription.GetComponent<Text>().text = "La route depuis la station de bus vers la gare à travers Borisov Highway. La météo est principalement nuageuse, il ne va pas tarder à pleuvoir et les gens préfèrent rejoindre leur destination rapidement.\nObjectif: Collecter 300 pièces à la fin d’un voyage ";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Route matinale";
				ScenarioDescription.GetComponent<Text>().text = "C’est le petit matin d’un jour de semaine, les gens se dépêchent d’aller au travail, la plupart d’entre eux vont jusque le dernier arrêt, la gare, pour continuer leur trajet dans le train. Arrivé à la station, il est nécessaire de quitter le bus pour que d’autres passager embarque pour un voyage retour. La moitié d’eux vont descendre le long de Sovetskaya Street.\nObjectif: Collecter 1500 pièces à la fin d’un voyage ";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Gare – Station de bus";
				ScenarioDescription.GetComponent<Text>().text = "La route du soir depuis la gare vers la station de bus le long de Osenniaya district.\nObjectif: Collecter 800 pièces à la fin d’un voyage ";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Quartiers résidentiels";
				ScenarioDescription.GetComponent<Text>().text = "Une route avec beaucoup de carrefours, la plupart vont le long de la route principale de la ville avec des arrêts de bus aux quartiers adjacents. \nObjectif: Collecter 1000 pièces à la fin d’un voyage ";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "Le long des rues centrales";
				ScenarioDescription.GetComponent<Text>().text = "La route périphérique avec des arrêts de bus près du centre commercial principal et des écoles.\nObjectif: Collecter 1000 pièces à la fin d’un voyage ";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "Le long de Sovetskaya Street";
				ScenarioDescription.GetComponent<Text>().text = "Départ de la gare, le train vient tout juste d’arriver et va le long de Sovestkaya Street jusque Mishin’s Passage, et ensuite tourne vers Lenin Square. Le bus est prêt à l’embarquement à l’heure indiquée. Retourne jusque Firsov Street.\nObjectif: Collecter 1500 pièces à la fin d’un voyage ";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Le périphérique";
				ScenarioDescription.GetComponent<Text>().text = "Une longue route le long de la ville, avec un beaucoup de carrefours et de traffic sur les rues fléchées. Le nombre de passagers est élevé et le traffic est dense.\nObjectif: Collecter 2000 pièces à la fin d’un voyage ";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Conférence d'enseignants";
				ScenarioDescription.GetComponent<Text>().text = "La ville organise une conférence d'enseignants. Un bus touristique vous a été octroyé afin que vous puissiez récupérer les habitants à leur lieu de travail et les conduire jusqu'à la maison de la culture de Russie, où se tiendra la conférence. \n  Objectif: Collecter 1500 pièces à la fin d’un voyage";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Autour du parc";
				ScenarioDescription.GetComponent<Text>().text = "Le trajet débute près de l'hôpital et passe par l'université et les rues Moltke Straße et Achener. \nObjectif : récupérez 1 000 pièces à l'issue du trajet.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Trajet autour du parc en fin d'après-midi";
				ScenarioDescription.GetComponent<Text>().text = "La route est quasi identique à la précédente, mais elle est inversée. Il y a beaucoup de passagers. Vous conduisez un bus articulé lors de ce trajet. \nObjectif : récupérez 2 000 pièces à l'issue de ce trajet.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Touristes";
				ScenarioDescription.GetComponent<Text>().text = "Des touristes russes ont eu une journée bien chargée. Maintenant, vous devez les conduire jusqu'à l'hôtel. \nObjectif : récupérez 900 pièces à l'issue du trajet.";
			}
		}
		
		// ko covers 0 to 12 and is on the exclusion list.
		if (FileBasedPrefs.GetString ("language", "") == "ko") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "훈련";
				ScenarioDescription.GetComponent<Text>().text = "버스를 운전하는 법을 배워서 D종 운전면허를 취득하세요. 운전 지도 유형 (자동 또는 수동 기어)을 선택하려면 아래에 있는 스위치를 사용하세요.";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "보로실로프 거리를 따라";
				ScenarioDescription.GetComponent<Text>().text = "기차역에서 레닌 광장으로 이어지는 당일치기 여행 노선. 평일의 점심 시간대이기 때문에 버스가 꽉 차진 않습니다. 보로실로프 거리를 주행하며 방향 회전이 많이 없는 노선입니다.\n목표: 0 코인을 모으세요";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "버스 정류장 - 기차역";
				ScenarioDescription.GetComponent<Text>().text = "버스 정류장에서 보리소프 고속도로를 통과하는 기차역으로 이어지는 노선. 마치 금방이라도 빗방울이 떨어질 것 같은 흐린 날씨라 사람들은 도착지에 빨리 도착하고 싶어 합니다. 이러한 이유로 승객 수는 꽤 많습니다.\n목표: 300 코인을 모으세요";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "출근길";
				ScenarioDescription.GetComponent<Text>().text = "평일의 이른 아침. 사람들을 출근을 서두르고 있으며, 많은 사람들이 기차를 타기 위해 마지막 정류장인 기차역으로 차를 몰고 있습니다. 역에 도착한 후에 그곳을 떠나는 승객들을 태워서 처음으로 되돌아와야 합니다. 노선 중 절반은 소베츠카야 거리를 통과합니다.\n목표: 1500 코인을 모으세요";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "기차역 - 버스 정류장";
				ScenarioDescription.GetComponent<Text>().text = "기차역에서 오센냐야 지구의 버스 정류장으로 이어지는 저녁 노선.\n목표: 800 코인을 모으세요";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "주택 지구";
				ScenarioDescription.GetComponent<Text>().text = "방향 회전이 많은 노선. 도시의 중심가로 이어집니다.\n목표: 1000 코인을 모으세요";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "중앙로를 따라";
				ScenarioDescription.GetComponent<Text>().text = "주요 쇼핑센터와 학교 근처의 정류장이 있는 반지 모양의 노선입니다.\n목표: 1000 코인을 모으세요";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "소베츠카야 거리를 따라";
				ScenarioDescription.GetComponent<Text>().text = "기차가 막 도착한 기차역에서 출발하여 소베츠카야 거리를 따라 미신로까지 간 다음, 레닌 광장에서 회전하는 노선. 정해진 시간에 탑승 준비가 된 버스입니다. 돌아가는 길에 피르소프 거리를 들르세요.\n목표: 1500 코인을 모으세요";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "반지 노선";
				ScenarioDescription.GetComponent<Text>().text = "도시 전체의 중앙을 관통하며, 좁은 길에서의 교통 체증과 많은 회전이 있는 긴 노선입니다. 높은 승객 수와 교통량을 자랑합니다.\n목표: 2000 코인을 모으세요";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "교사 회의";
				ScenarioDescription.GetComponent<Text>().text = "이 도시에서는 교수 및 교사 회의가 열리곤 합니다. 당신은 승객들을 그들의 일터에서 태워 회의가 열리는 \"Russia\" 문화의 집으로 데려다주어야 합니다. \n  Goal: Collect 1500 coins as a result of the trip.";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "공원 주변";
				ScenarioDescription.GetComponent<Text>().text = "이 노선은 병원 근처에서 출발하여 대학교와 몰트케가, 아헨을 통과합니다. \n목표: 최종적으로 1000개의 동전을 수집하세요.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "공원 주변 야간 노선";
				ScenarioDescription.GetComponent<Text>().text = "이 노선은 이전 노선과 거의 비슷하지만, 주행 방향이 정반대입니다. 승객이 매우 많습니다. 이 노선에는 승객 수용력이 큰 버스가 제공됩니다. \n목표: 최종적으로 2000개의 동전을 수집하세요.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "관광객";
				ScenarioDescription.GetComponent<Text>().text = "러시아 관광객들이 오늘 하루를 매우 바쁘게 보냈습니다. 이제 이들을 호텔로 데려가야 합니다. \n목표: 최종적으로 900개의 동전을 수집하세요.";
			}
		}
		
		// it covers 0 to 12 and is on the exclusion list.
		if (FileBasedPrefs.GetString ("language", "") == "it") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Pratica";
				ScenarioDescription.GetComponent<Text>().text = "Impara come guidare un autobus e ottenere la patente di guida di categoria D. Per scegliere il tipo di istruzione di guida (cambio automatico o manuale) usa l'interruttore che vedi qui sotto.";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "Lungo via Voroshilov";
				ScenarioDescription.GetComponent<Text>().text = "Una semplice corsa quotidiana dalla stazione ferroviaria a piazza Lenin. È ora di pranzo in un giorno lavorativo, motivo per cui l'autobus non è pieno. Il tragitto percorre via Voroshilov e contiene pochissime svolte. \nScopo: Raccogli 0 monete come risultato del viaggio";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Stazione degli autobus - Stazione ferroviaria";
				ScenarioDescription.GetComponent<Text>().text = "Il percorso dalla stazione degli autobus alla stazione ferroviaria attraverso la supestrada Borisov. Il tempo è prevalentemente nuvoloso, sta per piovere, e le persone preferiscono raggiungere rapidamente la loro destinazione, quindi il numero di passeggeri è alto. \nScopo: Raccogli 300 monete come risultato del viaggio";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Itinerario del mattino";
				ScenarioDescription.GetComponent<Text>().text = "È la mattina presto del giorno feriale. Le persone si stanno affrettando al lavoro, molti di loro rimarranno fino all'ultima fermata, la stazione ferroviaria, per continuare il viaggio sul treno. Arrivati alla stazione, è necessario lasciare l'autobus per l'imbarco di altri passeggeri e fare un viaggio di ritorno, metà del quale attraverserà via Sovetskaya. \nScopo: Raccogli 1500 monete come risultato del viaggio";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Stazione ferroviaria - Stazione degli autobus";
				ScenarioDescription.GetComponent<Text>().text = "Percorso serale dalla stazione ferroviaria alla stazione degli autobus lungo il quartiere Osenniaya.  \nScopo: Raccogli 800 monete come risultato del viaggio";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Quartieri residenziali";
				ScenarioDescription.GetComponent<Text>().text = "Un percorso con molte svolte, parte di essa percorre la strada principale della città con fermate nei quartieri adiacenti. \nScopo: Raccogli 1000 monete come risultato del viaggio";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "Lungo le vie centrali";
				ScenarioDescription.GetComponent<Text>().text = "Il percorso ad anello con fermate vicino ai maggiori centri commerciali e alle scuole. \nScopo: Raccogli 1000 monete come risultato del viaggio";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "Lungo via Sovetskaya";
				ScenarioDescription.GetComponent<Text>().text = "Parti dalla stazione ferroviaria, il treno è appena arrivato e vai lungo via Sovetskaya fino a Mishin's Passage, quindi gira a piazza Lenin. L'autobus è pronto per la fermata all'ora stabilita. Torna indietro passando per via Firsov.  \nScopo: Raccogli 1500 monete come risultato del viaggio";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Tangenziale";
				ScenarioDescription.GetComponent<Text>().text = "Un lungo percorso lungo tutto il centro città con molte curve e traffico su strade strette, il numero di passeggeri è alto e il traffico è intenso.  \nScopo: Raccogli 2000 monete come risultato del viaggio";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Riunione degli insegnanti";
				ScenarioDescription.GetComponent<Text>().text = "La città ospita un incontro di insegnanti universitari e scolastici. Ti è stato dato un bus turistico per prelevare persone dal loro lavoro e portarle alla casa della cultura \"Russia\" dove l’incontro prenderà luogo.";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Intorno al parco";
				ScenarioDescription.GetComponent<Text>().text = "Il percorso inizia vicino all'ospedale e passa attraverso l'Università e le strade Moltke Straße e Achener. \nObiettivo: raccogli 1000 monete come risultato del viaggio.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Tragitto serale intorno al parco";
				ScenarioDescription.GetComponent<Text>().text = "Il percorso è quasi uguale a quello precedente, ma è invertito, ci sono molti passeggeri, per questo percorso viene fornito un bus ad alta capacità. \nObiettivo: Raccogli 2000 monete come risultato del viaggio.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Turisti";
				ScenarioDescription.GetComponent<Text>().text = "I turisti russi hanno avuto una giornata intensa. Ora devi portarli all'Hotel. \nObiettivo: Raccogli 900 monete come risultato del viaggio.";
			}
		}
		// cz covers 0 to 12 and, like es, overwrites the fallback's English for 10 to 12 in the
		// same call.
		if (FileBasedPrefs.GetString ("language", "") == "cz") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Trénink";
				ScenarioDescription.GetComponent<Text>().text = "Naučte se jak řídit autobus a získejte řidičský průkaz pro skupinu D. Pro vybrání režimu řízení(automatické nebo manuální řazení) použijte přepínač níže.";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "Podél ulice Vorošila";
				ScenarioDescription.GetComponent<Text>().text = "Jednoduchá denní trasa od železniční stanice k náměstí Lenina. Je pracovní den, čas oběda. To vysvětluje, proč autobus není plný. Trasa vede přes ulici Vorošila, která obsahuje malý počet zatáček. \nÚčel: Vyberte 0 mincí po ukončení jízdy";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Autobusová stanice–Železniční stanice";
				ScenarioDescription.GetComponent<Text>().text = "Trasa vede od autobusové stanice k železniční stanici přes Borisovu dálnici. Je oblačno a schyluje se k dešti. Lidé tedy preferují rychlejší přesun na jejich místo určení, takže počet cestujících je vysoký. \nÚčel: Vyberte 300 mincí po ukončení jízdy";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Ranní trasa";
				ScenarioDescription.GetComponent<Text>().text = "Je brzo ráno, všední den. Lidé spěchají do práce a hodně z nich jedou na poslední zastávku na železniční stanici, aby mohli pokračovat vlakem. Po přijetí na stanici je důležité, aby byl autobus otevřený pro další cestující. Zpátky se vraťte cestou přes ulici Sovětskou. \nÚčel: Vyberte 1500 mincí po ukončení jízdy";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Železniční stanice – Autobusová stanice";
				ScenarioDescription.GetComponent<Text>().text = "Večerní trasa od železniční stanice k autobusové stanici přes čtvrt Osenniaya. \nÚčel: Vyberte 800 mincí po ukončení jízdy";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Rezidenční oblast";
				ScenarioDescription.GetComponent<Text>().text = "Trasa s mnoha zatáčkami, její část vede podél hlavní ulice města se zastávkami u přilehlých oblastí. \nÚčel: Vyberte 1000 mincí po ukončení jízdy";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "Podél centrální ulice";
				ScenarioDescription.GetComponent<Text>().text = "Okružní trasa se zastávkami blízko velkých obchodních center a škol. \nÚčel: Vyberte 1000 mincí po ukončení jízdy";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "Podél ulice Sovětské";
				ScenarioDescription.GetComponent<Text>().text = "Po příjezdu vlaku na železniční stanici se vydejte podél ulice Sovětské k průjezdu Mišina, a poté zahněte k náměstí Lenina. Autobus je připraven ve stanoveném čase. Jeďte zpátky k ulici Firsova.\nÚčel: Vyberte 1500 mincí po ukončení jízdy";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Městský okruh";
				ScenarioDescription.GetComponent<Text>().text = "Dlouhá trasa přes celé město s mnoha zatáčkami, dopravou a úzkými uličkami. Počet cestujících je velký a doprava je hustá.\nÚčel: Vyberte 2000 mincí po ukončení jízdy";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Setkání učitelů";
				ScenarioDescription.GetComponent<Text>().text = "Město pořádá schůzi učitelů. Byl Vám přidělen turistický autobus, abyste vyzvedl lidi z jejich prací převezl je do domova kultury v Rusku, kde se bude schůze konat. \n  Účel: Vyberte 1500 mincí po ukončení jízdy";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Kolem parku";
				ScenarioDescription.GetComponent<Text>().text = "Trasa začíná blízko nemocnice, vede přes univerzitu a ulice Moltke Straße a Achener. \nCíl: Během jízdy vydělejte 1000 korun.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Večerní jízda kolem parku";
				ScenarioDescription.GetComponent<Text>().text = "Trasa je skoro stejná jako předchozí, ale naopak. Na zastávkách čeká hodně cestujících. Pro tuto jízdu vám byl přidělen velkokapacitní autobus. \nCíl: Během jízdy vydělejte 2000 korun.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Turisté";
				ScenarioDescription.GetComponent<Text>().text = "Ruští turisté dnes měli rušný den. Musíte je odvézt do hotelu. \nCíl: Běhen cesty vydělejte 900 korun.";
			}
		}
		
		// tr covers 0 to 9. 10 to 12 keep the English text from the fallback.
		if (FileBasedPrefs.GetString ("language", "") == "tr") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Eğitim";
				ScenarioDescription.GetComponent<Text>().text = "Nasıl otobüs sürüleceğini öğrenin ve D sınıfı sürücü belgesi alın. Sürüş türünüzü seçmek için (otomatik veya manuel vites) aşağıdaki butonu kullanın. ";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "Voroshilov Caddesi Boyunca";
				ScenarioDescription.GetComponent<Text>().text = "Tren istasyonundan Lenin Caddesine doğru gideceğiniz basit bir gün yolculuğu. Bir iş gününde yemek vakti olduğundan otobüs dolu değil. İstikâmet, Voroshilov Caddesi boyunca birkaç dönüş yaparak gitmek. \nAmaç: bir yolculuk sonunda 0 lira kazanın.";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Otobüs istasyonu – Tren istasyonu";
				ScenarioDescription.GetComponent<Text>().text = "İstikâmet, otobüs istasyonundan tren istasyonuna Borisov otobanından geçerek gitmek. Hava genel itibarıyla bulutlu, yağmur yağmak üzere ve insanlar varacakları yere hızlıca gitmeyi tercih ediyor; bu nedenle de yolcu sayısı bir hayli fazla.\nAmaç: bir yolculuk sonunda 300 lira kazanın.";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Sabah rotası";
				ScenarioDescription.GetComponent<Text>().text = "Hafta içi, günün erken saatleri. İnsanlar işe gitme koşuşturmasında, birçoğu seyâhatlerine devam etmek için son durak olan tren istasyonuna kadar gidiyor. İstasyona vardığınızda, dönüş için otobüsü daha çok yolcu almak için biraz bekletmek iyi olacaktır; yolun yarısı Sovetskaya Caddesinde sürerek geçecektir.\nAmaç: bir yolculuk sonunda 1500 lira kazanın.";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Tren istasyonu- Otobüs istasyonu";
				ScenarioDescription.GetComponent<Text>().text = "Osenniaya bölgesi boyunca tren istasyonundan otobüs istasyonuna kadar akşam otobüsü rotası. \nAmaç: bir yolculuk sonunda 800 lira kazanın.";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "İkâmet bölgeleri";
				ScenarioDescription.GetComponent<Text>().text = "Birçok dönüşün olduğu, şehrin ana caddeleriyle kesişen yollara sahip yol.\nAmaç: bir yolculuk sonunda 1000 lira kazanın.";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "Merkezi caddeler boyunca";
				ScenarioDescription.GetComponent<Text>().text = "Otobüs ringi rotası büyük alışveriş merkezleri ve okulların yanından geçiyor. \nAmaç: bir yolculuk sonunda 1000 lira kazanın.";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "Sovetskaya Caddesi Boyunca";
				ScenarioDescription.GetComponent<Text>().text = "Tren istasyonundan ayrılan tren yeni vardı; ve Sovetskaya Caddesinden Mishin’in Pasajına sür ve ardından Lenin Caddesine dön. Otobüs belirtilen saatte kalkmaya hazır. Firsov Caddesine geri dön.\nAmaç: bir yolculuk sonunda 1500 lira kazanın.";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Ring yolu";
				ScenarioDescription.GetComponent<Text>().text = "Dar sokaklarda birçok dönüş ve trafik ile tüm şehir merkezi boyunca uzanan uzun bir yol. Yolcu sayısı yüksek ve trafik sıkışık. \nAmaç: bir yolculuk sonunda 2000 lira kazanın.";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Öğretmenler toplantısı";
				ScenarioDescription.GetComponent<Text>().text = "Şehir, okul ve üniversite hocalarının buluşacağı bir toplantıya ev sahipliği yapıyor. Mesaileri biten işçileri işlerinden aldığınız ve \"Rusya'nın\" kültür evine, toplantının gerçekleşeceği yere götüreceğiniz bir turist otobüsünü kullanacaksınız. \nAmaç: bir yolculuk sonunda 1500 lira kazanın.";
			}
		}
		
		// cn covers 0 to 12 and is on the exclusion list.
		if (FileBasedPrefs.GetString ("language", "") == "cn") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "训练";
				ScenarioDescription.GetComponent<Text>().text = "学习如何驾驶公交车，取得D级驾照。使用下面的选项来选择驾驶操作的类型（自动挡或者手动挡。 ";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "沿着伏罗希洛夫街道";
				ScenarioDescription.GetComponent<Text>().text = "从火车站到列宁广场，一个简单的白天行程。现在是工作日的午餐时间，也是为何公交车坐不满人。路线沿着伏罗希洛夫街道，包含了几乎很少的转弯。目的：收集0个硬币。";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "公交车站——火车站";
				ScenarioDescription.GetComponent<Text>().text = "从公交车站到火车站的线路，穿过鲍里索夫高速公路。天气主要是多云，即将下雨了，人们更想快点到达他们的目的地，所以乘客数量很多。目的：收集300个硬币。";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "早晨线路";
				ScenarioDescription.GetComponent<Text>().text = "现在是工作日的清晨。人们急忙去工作，他们之中许多人乘车去最后一站，就是火车站，为了在火车上继续旅行。已经到达火车站，为了进一步上火车的乘客们，有必要离开公交车，做个返程路线，一半的人会通过苏维埃茨卡亚街道。\n目的：收集1500个硬币。";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "火车站——公交车站";
				ScenarioDescription.GetComponent<Text>().text = "晚上的线路，从火车站到公交车站，沿着Osenniaya地区。 \n目的：收集800个硬币。";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "居民住宅";
				ScenarioDescription.GetComponent<Text>().text = "一条有很多转弯的线路，一部分沿着城市主要街道，在临近住宅区有车站。\n目的：收集1000个硬币。";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "沿着中心街道";
				ScenarioDescription.GetComponent<Text>().text = "环路的车站接近主要商业中心和学校。 \n目的：收集1000个硬币。";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "沿着苏维埃茨卡亚街道";
				ScenarioDescription.GetComponent<Text>().text = "火车到站后，离开火车站，沿着苏维埃茨卡亚街道来到米申通道，然后转弯到列宁广场。公交车已经在指定时间准备好让乘客上车。往回走，看看菲尔索夫街道。\n目的：收集1500个硬币。";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "环线";
				ScenarioDescription.GetComponent<Text>().text = "一条长长的路线，沿着整座城市的中心，有很多转弯和汽车，在这狭窄的街道。乘客数量非常多，交通也很紧张。 \n 目的：收集2000个硬币。";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "教师会议";
				ScenarioDescription.GetComponent<Text>().text = "这个城市举办了一个大学和学校教师的会议。有人给了你一辆观光公交车，从他们的工作中接人，带他们去“俄罗斯文化之屋”，那里将举行会议。 \n  目的：收集1500个硬币。";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "环绕公园";
				ScenarioDescription.GetComponent<Text>().text = "路线从医院附近开始，经过大学和Moltke Straße街和Achener街。\n目标：旅行结束收集1000枚硬币。";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "环绕公园的傍晚路线";
				ScenarioDescription.GetComponent<Text>().text = "这条路线和前一条几乎一样，但它是反向的。乘客很多。这条路有一辆大容量的公共汽车。\n目标：旅行结束收集2000枚硬币。";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "游客";
				ScenarioDescription.GetComponent<Text>().text = "俄罗斯游客一天都很忙。现在你需要带他们去旅店。\n目标：旅行结束收集900枚硬币。";
			}
		}
			
		// ro covers 0 to 12 and is on the exclusion list.
		if (FileBasedPrefs.GetString ("language", "") == "ro") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Instruire";
				ScenarioDescription.GetComponent<Text>().text = "Aflați cum să conduceți un autobuz și să obțineți permisul de conducere de categoria D. Pentru a alege tipul de instrucțiuni de conducere (fie o cutie de viteze automată sau manuală), utilizați caseta pe care o vedeți mai jos. ";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "De-a lungul străzii Voroshilov";
				ScenarioDescription.GetComponent<Text>().text = "simplă cursă de la gară până la piața Lenin. E timpul de prânz într-o zi lucrătoare, motiv pentru care autobuzul nu este plin. Traseul merge pe strada Voroshilov, conține foarte puține viraje. \nScop: 0 monede.";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Statia de autobuz - Gara";
				ScenarioDescription.GetComponent<Text>().text = "Traseul de la stația de autobuz spre gară prin autostrada Borisov. Vremea este în cea mai mare parte înnorată, este pe cale să plouă, iar oamenii preferă să ajungă rapid la destinație, astfel că numărul pasagerilor este ridicat.\nScop: 300 monede.";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Dimineața";
				ScenarioDescription.GetComponent<Text>().text = "Este o dimineața devreme a unei zile lucrătoare. Oamenii se grăbesc să lucreze, mulți dintre ei călătoresc până la ultima oprire, gara, pentru a-și continua călătoria cu tren-ul. După ce ați ajuns în stație, este necesar să goliți autobuzul pentru îmbarcarea în continuare a pasagerilor și să faceți ruta de întoarcere, jumătate din pasageri care vor ajunge acum pe strada Sovetskaya.\nScop: 1500 monede.";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Gara - Statie de autobuz";
				ScenarioDescription.GetComponent<Text>().text = "Cursa de seară de la gară până la stația de autobuz de-a lungul cartierului Osennyaya. \nScop: 800 monede.";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Locuințe rezidențiale";
				ScenarioDescription.GetComponent<Text>().text = "Un traseu cu multe viraje, o parte din aceasta merge de-a lungul străzii principale a orașului cu opriri la cartierele adiacente.\nScop: 1000 monede.";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "De-a lungul străzilor centrale";
				ScenarioDescription.GetComponent<Text>().text = "Traseul se oprește în apropierea centrelor comerciale majore și a școlilor. \nScop: 1000 monede.";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "De-a lungul străzii Sovetskaya";
				ScenarioDescription.GetComponent<Text>().text = "Plecați de la gară, trenul tocmai a sosit și mergeți de-a lungul străzii Sovetskaya spre Pasajul Mishin și apoi întoarceți-vă spre Piața Lenin. Autobuzul este pregătit pentru îmbarcare la ora stabilită. Întoarceți-vă înapoi pe strada Firsov.\nScop: 1500 monede.";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Drum de centură";
				ScenarioDescription.GetComponent<Text>().text = "Un traseu lung de-a lungul întregului centru al orașului cu o mulțime de viraje și mult trafic pe străzi înguste. Numărul pasagerilor este ridicat și traficul este tensionat.\nScop: 2000 monede.";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Întâlnirea profesorilor";
				ScenarioDescription.GetComponent<Text>().text = "Orașul găzduiește o întâlnire a studenților și profesorilor. Vi sa dat un autobuz turistic pentru a prelua oamenii de la locul lor de munca și a-î duce la casa de cultură \"Rusia\", unde va avea loc întâlnirea. \nScop: 1500 monede.";
			}
			if(num == 10) 
			{
				ScenarioTitle.GetComponent<Text>().text = "Pe langa Parc";
				ScenarioDescription.GetComponent<Text>().text = "Traseul începe în apropierea spitalului și trece prin Universitate și străzile Moltke Straße și Achener. \nObiectiv: Colectați 1000 de monede ca urmare a călătoriei.";
			}
			if(num == 11)
			{
				ScenarioTitle.GetComponent<Text>().text = "Seara pe langa Parc";
				ScenarioDescription.GetComponent<Text>().text = "Traseul este aproape la fel ca cel precedent, dar este inversat. Sunt mulți pasageri. Vi se oferă un autobuz cu capacitate mare pentru acest traseu. \nObiectiv: Colectați 2000 de monede ca urmare a călătoriei.";
			}
			if(num == 12)
			{
				ScenarioTitle.GetComponent<Text>().text = "Turisti";
				ScenarioDescription.GetComponent<Text>().text = "Turistii rusi au avut o zi plina. Acum trebuie să-i duci la hotel. \nObiectiv: Colectați 900 de monede ca urmare a călătoriei";
			}
		}
		
		// pl covers 0 to 9, so 10 to 12 come from the fallback. This is the last block; a code
		// matched by none of them leaves 0 to 9 unchanged.
		if (FileBasedPrefs.GetString ("language", "") == "pl") 
		{
			if(num == 0)
			{
				ScenarioTitle.GetComponent<Text>().text = "Trening";
				ScenarioDescription.GetComponent<Text>().text = "Dowiedz się, jak prowadzić autobus i uzyskać prawo jazdy kategorii D. Aby wybrać typ instrukcji jazdy (automatyczną lub ręczną skrzynię biegów), użyj przełącznika, który widzisz poniżej.";
			}
			if(num == 1)
			{
				ScenarioTitle.GetComponent<Text>().text = "Wzdłuż ul. Woroszyłowa";
				ScenarioDescription.GetComponent<Text>().text = "Prosta wycieczka dzienna od stacji kolejowej do Placu Lenina, w porze lunchu w dzień roboczy, dlatego autobus nie jest pełny, trasa wiedzie wzdłuż ulicy Woroszyłowskiej, zawiera bardzo mało zakrętów\nCel: zebranie 0 monet.";
			}
			if(num == 2)
			{
				ScenarioTitle.GetComponent<Text>().text = "Przystanek autpobusowy - Dworzec kolejowy";
				ScenarioDescription.GetComponent<Text>().text = "Trasa z dworca autobusowego do stacji kolejowej przez autostradę Borysowa, pogoda jest pochmurna, ma padać deszcz, a ludzie wolą szybko dotrzeć do celu, więc liczba pasażerów jest wysoka.\nCel: zebranie 300 monet.";
			}
			if(num == 3)
			{
				ScenarioTitle.GetComponent<Text>().text = "Poranny szlak";
				ScenarioDescription.GetComponent<Text>().text = "Jest wczesny ranek dnia powszedniego, ludzie spieszą się do pracy, wielu z nich jedzie do ostatniego przystanku, dworca kolejowego, aby kontynuować podróż pociągiem pozostawiającć autobus dla kolejnych osób które odbędą powrotną, z której połowa przejdzie teraz ulicą Sowiecka.\nCel: zebranie 1500 monet.";
			}
			if(num == 4)
			{
				ScenarioTitle.GetComponent<Text>().text = "Stacja kolejowa - Dworzec autobusowy";
				ScenarioDescription.GetComponent<Text>().text = "Wieczorna trasa z dworca kolejowego do dworca autobusowego wzdłuż dzielnicy Osenniaya. \nCel: zebranie 800 monet.";
			}
			if(num == 5){
				ScenarioTitle.GetComponent<Text>().text = "Kwatery mieszkalna";
				ScenarioDescription.GetComponent<Text>().text = "Trasa z dużą ilością zakrętów, część biegnie wzdłuż głównej ulicy miasta z postojami w sąsiednich kwaterach.\nCel: zebranie 1000 monet.";
			}
			if(num == 6)
			{
				ScenarioTitle.GetComponent<Text>().text = "Wzdłuż centralnych ulic";
				ScenarioDescription.GetComponent<Text>().text = "Trasa obwodowa z przystankami w pobliżu głównych centrów handlowych i szkół. \nCel: zebranie 1000 monet.";
			}
			if(num == 7){
				ScenarioTitle.GetComponent<Text>().text = "Wzdłuż ulicy Sowieckiej";
				ScenarioDescription.GetComponent<Text>().text = "Wyjeżdżając ze stacji kolejowej, autobus właśnie dotarł do Sovetskaya Street i przeszedł do Mishin's Passage, a następnie skręcił na Plac Lenina, tam pasażerowie są gotowi do wejścia na pokład o wyznaczonej porze, wróć na ulicę Firsov.\nCel: zebranie 1500 monet.";
			}
			if(num == 8)
			{
				ScenarioTitle.GetComponent<Text>().text = "Obwodnica";
				ScenarioDescription.GetComponent<Text>().text = "Długa trasa wzdłuż całego centrum miasta z dużą ilością zakrętów i ruchu na wąskich uliczkach, liczba pasażerów jest wysoka, a ruch jest napięty. \nCel: zebranie 2000 monet.";
			}
			if(num == 9)
			{
				ScenarioTitle.GetComponent<Text>().text = "Spotkanie nauczycieli";
				ScenarioDescription.GetComponent<Text>().text = "W mieście odbywa się spotkanie nauczycieli. Dostałeś autobus turystyczny, aby odebrać ludzi ze szkoły i zabrać ich do domu kultury \"Rosja\", gdzie odbędzie się spotkanie. \nCel: zebranie 1500 monet.";
			}
		}
	}

	/// <summary>
	/// Toggles the options panel. MainButtons and the secret items are hidden on every call,
	/// whether the panel was opened or closed. The options branch of the Esc handling in Update is
	/// what brings MainButtons back.
	/// </summary>
	public void Options()
	{
		if (OptionsGO.active == true)
			OptionsGO.SetActive(false);
		else
		{
			OptionsGO.SetActive(true);
		}
		MainButtons.SetActive (false);
		SecretText.enabled = false;
		SecretImage.enabled = false;
		SecretImage2.enabled = false;
	}

	/// <summary>
	/// Application.Quit is ignored inside the Editor, so only the log line appears there; in a
	/// built player the application closes.
	/// </summary>
	public void Exit()
	{
		print("Exit");
		Application.Quit ();
	}

	/// <summary>
	/// Takes no event data, and the class implements no pointer handler interface, so this runs
	/// only when something else calls it, such as an event bound in the inspector.
	/// </summary>
	public void OnPointerEnter()
	{
		// Relies on audioSourse from Start; a call made before Start has run finds it null.
		audioSourse.PlayOneShot(HoverAudio);
	}

	/// <summary>
	/// Click-sound counterpart of OnPointerEnter, with the same calling rule.
	/// </summary>
	public void OnPointerDown()
	{
		audioSourse.PlayOneShot(ClickAudio);
	}

	/// <summary>
	/// Hands control to the load screen. Disabling this component stops Update, so Esc, the debug
	/// keys and the screenshot shortcuts no longer run while the level loads.
	/// </summary>
	void Loading(string levelName)
	{
		Cursor.visible = false;
		// GetComponent<MainMenu>() returns the first MainMenu on this GameObject, which is this
		// instance when only one is attached.
		this.GetComponent<MainMenu>().enabled = false;
		loadScreen.SetActive(true);
		// loadScreen is activated before this call, so anything that object does when it becomes
		// active has already happened by the time FakeLoading receives the level name.
		LoadScreen.Instance.FakeLoading(levelName);
	}

	private static MainMenu myInstance;
	/// <summary>
	/// Lazy lookup. The first access searches for an active MainMenu with FindObjectOfType and
	/// caches it. Unity's overloaded null check treats a destroyed object as null, so after the
	/// menu is destroyed the next access searches again. It returns null when no active MainMenu
	/// exists.
	/// </summary>
	public static MainMenu Instance
	{
		get
		{
			if (myInstance == null)
			{
				// FindObjectOfType with this type returns either a MainMenu or null, so the
				// as-cast here never turns a found object into null.
				myInstance = FindObjectOfType(typeof(MainMenu)) as MainMenu;
			}
			return myInstance;
		}
	}


	/// <summary>
	/// Relabels static menu text from the language key. A fallback branch first writes English
	/// labels when the code is outside the eight listed, then the matching language block writes
	/// its own. Credits headings are Russian for ru and English for every other code. A code
	/// matched by no block keeps the scene text for the buttons and for indices 0 to 26, 50 and 52.
	/// </summary>
	public void Translate()
	{
		// Read once into a local, so every comparison below sees the same value.
		string language = FileBasedPrefs.GetString ("language", "");
		// Writes indices 27 to 31, 35 to 49 and 51 plus the preset labels, but not 0 to 26, 50, 52
		// or the buttons. For es, cz, br, tr and pl, which also have blocks below, this is the
		// base layer. es never sets index 51, so Spanish keeps the English value written here.
		if (language != "ru" && language != "fr" && language != "en" && language != "de" && language != "cn" && language != "it" && language != "ro" && language != "ko")
		{
			TextTotranslate[27].GetComponent<Text>().text = "Cologne";
			TextTotranslate[28].GetComponent<Text>().text = "Around the Park";
			TextTotranslate[29].GetComponent<Text>().text = "Evening route around the park.";
			TextTotranslate[30].GetComponent<Text>().text = "Tourists";
			TextTotranslate[31].GetComponent<Text>().text = "PLAY";
			TextTotranslate[35].GetComponent<Text>().text = "Cities";
			TextTotranslate[36].GetComponent<Text>().text = "Routes";
			TextTotranslate[37].GetComponent<Text>().text = "GENERAL";
			TextTotranslate[38].GetComponent<Text>().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text>().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text>().text = "CONTROLS";
			TextTotranslate[41].GetComponent<Text>().text = "CANCEL";
			TextTotranslate[42].GetComponent<Text>().text = "Press new button or move controller by axis. Press Esc to cancel.";
			TextTotranslate[43].GetComponent<Text>().text = "Driving";
			TextTotranslate[44].GetComponent<Text>().text = "Functions";
			TextTotranslate[45].GetComponent<Text>().text = "General";
			TextTotranslate[46].GetComponent<Text>().text = "Camera";
			TextTotranslate[47].GetComponent<Text>().text = "Sensitivity";
			TextTotranslate[48].GetComponent<Text>().text = "Controls Preset";
			TextTotranslate[49].GetComponent<Text>().text = "You can complete various routes in both cities with pre-set conditions. The routes can be different, starting from simple routes across the city and ending with tours on a huge modern bus. Depending on scenario, you can look at varied urban scenery, compare buses from different eras and get a link between number of passengers depending on weather and time of day.\nNew scenarios will unlock as you complete previous ones.";
			TextTotranslate[51].GetComponent<Text>().text = "Steering Whell";
			// The only RebuildDropDown call that br, tr, pl and unknown codes receive, so their
			// preset labels stay English.
			presetDropDown.RebuildDropDown("Custom", "Standard");
		}
		// en is excluded from the fallback, so this block repeats the fallback values for 27 to 51
		// and adds the buttons, indices 0 to 26, 50 and 52.
		if (language == "en") 
		{
			// GetComponentInChildren<Text> returns the first Text on the button or under it, so
			// each button is expected to carry a single label.
			Btn_NewGame.GetComponentInChildren<Text>().text = "SCENARIOS";
			Btn_Options.GetComponentInChildren<Text> ().text = "OPTIONS";
			Btn_Exit.GetComponentInChildren<Text> ().text = "EXIT";
			Btn_Back.GetComponentInChildren<Text> ().text = "BACK";
			Btn_Back2.GetComponentInChildren<Text>().text = "BACK";
			Btn_Start.GetComponentInChildren<Text> ().text = "START";
			Btn_Autors.GetComponentInChildren<Text> ().text = "AUTHORS";
			// Written without a null check, unlike the ru branch.
			VRText.GetComponent<Text>().text="Press V to activate or deactivate the VR mode. \nPress R to recenter.";
			TextTotranslate[0].GetComponent<Text>().text = "TUTORIAL";
			TextTotranslate[1].GetComponent<Text> ().text = "Serpukhov";
			TextTotranslate[2].GetComponent<Text> ().text = "START";
			TextTotranslate[3].GetComponent<Text>().text = "Along Voroshilov Street";
			TextTotranslate[4].GetComponent<Text>().text = "Bus station - Railway station";
			TextTotranslate[5].GetComponent<Text>().text = "Morning route";
			TextTotranslate[6].GetComponent<Text>().text = "Railway station - Bus station";
			TextTotranslate[7].GetComponent<Text>().text = "Residential quarters";
			TextTotranslate[8].GetComponent<Text>().text = "Along the central streets";
			TextTotranslate[9].GetComponent<Text>().text = "Along the Sovetskaya Street";
			TextTotranslate[10].GetComponent<Text>().text = "Ring-road";
			TextTotranslate[11].GetComponent<Text>().text = "CREATORS";
			TextTotranslate[14].GetComponent<Text>().text = "Manual transmission";
			TextTotranslate[15].GetComponent<Text>().text = "Teachers meeting";
			TextTotranslate[16].GetComponent<Text>().text = "CAREER";
			TextTotranslate[17].GetComponent<Text>().text = "Select city:";
			TextTotranslate[18].GetComponent<Text>().text = "In Career mode the whole city is available to you. You can freely choose a bus and destination. Earn money by transporting passengers, buy new buses and upgrades for them. Choose the time of day to depart – number of passengers and cars on road depends on day time. Do not forget to refuel your bus on gas stations at a bargain price or in garage, but it will be way more expensive. ";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Russia";
			TextTotranslate[20].GetComponent<Text>().text = "Serpukhov is a city in Moscow Oblast, Russia. Serpukhov was established in 1339. Its population is 125817. There are many sights in Serpukhov. There are 108 historical monuments, including 57 orthodox cultural sights. There is 600 kilometers of road in Serpukhov.";
			TextTotranslate[21].GetComponent<Text>().text = "BACK";
			TextTotranslate[22].GetComponent<Text>().text = "Manual transmission";
			TextTotranslate[23].GetComponent<Text>().text = "Number of routes: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Number of routes: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Cologne, Germany";
			TextTotranslate[26].GetComponent<Text>().text = "DELETE CAREER PROGRESS";
			TextTotranslate[32].GetComponent<Text>().text = "BACK";
			TextTotranslate[33].GetComponent<Text>().text = "Learn how to drive a bus and get category D driving license.";
			TextTotranslate[34].GetComponent<Text>().text = "SELECT";
			TextTotranslate[50].GetComponent<Text>().text = "SELECT";

			TextTotranslate[27].GetComponent<Text> ().text = "Cologne";
			TextTotranslate[28].GetComponent<Text> ().text = "Around the Park";
			TextTotranslate[29].GetComponent<Text> ().text = "Evening route around the park.";
			TextTotranslate[30].GetComponent<Text> ().text = "Tourists";
			TextTotranslate[31].GetComponent<Text> ().text = "PLAY";
			TextTotranslate[35].GetComponent<Text>().text = "Cities";
			TextTotranslate[36].GetComponent<Text>().text = "Routes";
			TextTotranslate[37].GetComponent<Text> ().text = "GENERAL";
			TextTotranslate[38].GetComponent<Text> ().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text> ().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text> ().text = "CONTROLS";
			TextTotranslate[41].GetComponent<Text> ().text = "CANCEL";
			TextTotranslate[42].GetComponent<Text> ().text = "Press new button or move controller by axis. Press Esc to cancel.";
			TextTotranslate[43].GetComponent<Text> ().text = "Driving";
			TextTotranslate[44].GetComponent<Text> ().text = "Functions";
			TextTotranslate[45].GetComponent<Text> ().text = "General";
			TextTotranslate[46].GetComponent<Text> ().text = "Camera";
			TextTotranslate[47].GetComponent<Text> ().text = "Sensitivity";
			TextTotranslate[48].GetComponent<Text> ().text = "Controls Preset";
			TextTotranslate[49].GetComponent<Text> ().text = "You can complete various routes in both cities with pre-set conditions. The routes can be different, starting from simple routes across the city and ending with tours on a huge modern bus. Depending on scenario, you can look at varied urban scenery, compare buses from different eras and get a link between number of passengers depending on weather and time of day.\nNew scenarios will unlock as you complete previous ones.";
			TextTotranslate[51].GetComponent<Text>().text = "Steering Whell";
			// Index 52 is set by every language block but not by the fallback, so a code with no
			// block keeps the scene text here.
			TextTotranslate[52].GetComponent<Text>().text = "A millionaire city named Cologne is the fourth for the population and third for the square in Germany, and is one of the biggest economical and cultural centers of the country. It's one of the oldest cities of Germany which played significant role in development of Europe for a very long time. It's one of the main transport centres in Europe. Public transport is well-developed in Cologne.";

			presetDropDown.RebuildDropDown("Custom", "Standard");
		}
		// This if is paired with the else below: ru writes Russian credits headings and name
		// lists, and every other code, with or without a block of its own, gets the English
		// credits.
		if (language == "ru") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "СЦЕНАРИИ";
			Btn_Options.GetComponentInChildren<Text> ().text = "НАСТРОЙКИ";
			Btn_Exit.GetComponentInChildren<Text> ().text = "ВЫХОД";
			Btn_Back.GetComponentInChildren<Text> ().text = "НАЗАД";
			Btn_Back2.GetComponentInChildren<Text>().text = "НАЗАД";
			Btn_Autors.GetComponentInChildren<Text> ().text = "АВТОРЫ";
			Btn_Start.GetComponentInChildren<Text> ().text = "НАЧАТЬ";
			// Unity's bool conversion on VRText is false for an unassigned or destroyed label, so
			// this line is skipped instead of throwing.
			if(VRText)
				VRText.GetComponent<Text>().text="Для включения или выключения VR режима нажмите V.\nДля центрирования нажмите R";
			TextTotranslate[0].GetComponent<Text>().text = "ОБУЧЕНИЕ";
			TextTotranslate[1].GetComponent<Text>().text = "Серпухов"; 
			TextTotranslate[2].GetComponent<Text>().text = "НАЧАТЬ";
			TextTotranslate[3].GetComponent<Text>().text = "По Ворошилова";
			TextTotranslate[4].GetComponent<Text>().text = "Автостанция - Вокзал";
			TextTotranslate[5].GetComponent<Text>().text = "Утренний рейс";
			TextTotranslate[6].GetComponent<Text>().text = "Вокзал - Автостанция";
			TextTotranslate[7].GetComponent<Text>().text = "Жилые кварталы";
			TextTotranslate[8].GetComponent<Text>().text = "По центральным улицам";
			TextTotranslate[9].GetComponent<Text>().text = "По Советской";
			TextTotranslate[10].GetComponent<Text>().text = "Кольцо";
			TextTotranslate[11].GetComponent<Text>().text = "РАЗРАБОТЧИКИ";
			// Each credits line is a single Text with tab indentation and newlines. The else
			// branch sets the same fields in English, so a change to a heading or list has to be
			// made in both branches.
			manager.text = "Руководители проекта:";
			managerNames.text = "\t\tAlex Carter\n\t\tBen Foster";
			programmer.text = "Программирование:";
			programmerNames.text = "\t\tBen Foster\t\n\t\tAlex Carter\n\t\tChris Doyle\t\n\t\tDan Ellis\n\t\tEvan Grant\n\t\tFrank Hale\n\t\tGreg Irwin\n\t\tHenry Jones";
			modeling.text = "3D Моделирование:";
			modelingNames.text = "\t\tIan Keller\n\t\tJack Lowe\n\t\tKevin Moore\n\t\tNick Parker\n\t\tOlivia Quinn\n\t\tPaul Reed";
			lvlDesiner.text = "Левел-дизайн:";
			lvlDesinerNames.text = "\t\tIan Keller\n\t\tAlex Carter";
			music.text = "Музыка:";
			musicNames.text = "\t\tQuentin Scott"; 
			english.text = "Перевод на Английский:";
			englishNames.text = "\t\tRyan Turner\n\t\tSam Underwood"; 
			german.text = "Перевод на Немецкий:";
			germanNames.text = "\t\tUserAlpha\n\t\ttranslator.example";
			french.text = "Перевод на Французский:";
			frenchNames.text = "\t\tTom \"tmX\" Vance\n\t\tVictor Wells";
			brazilian.text = "Перевод на Бразильский Португальский:";
			brazilianNames.text = "\t\tWalter Young";
			spanish.text = "Перевод на Испанский:";
			spanishNames.text = "\t\tAdam Brooks\n\t\tBrian Cole";
			italian.text = "Перевод на Итальянский:";
			italianNames.text = "\t\tCarl \"Nomad\" Dunn";
			korean.text = "Перевод на Корейский:";
			koreanNames.text = "\t\tUserBeta";
			czech.text = "Перевод на Чешский:";
			czechNames.text = "\t\tDave \"Pixel\" Evans";
			turkish.text = "Перевод на Турецкий:";
			turkishNames.text = "\t\tEric Fields";
			chinese.text = "Перевод на китайский:";
			chineseNames.text = "\t\tUserGamma(Gary Hill)";
			romanian.text = "Перевод на Румынский:";
			romanianNames.text = "\t\tHarry Ingram";
			polish.text = "Перевод на Польский:";
			polishNames.text = "\t\tUserDelta";
			TextTotranslate[14].GetComponent<Text>().text = "Ручная коробка";
			TextTotranslate[15].GetComponent<Text>().text = "Собрание педагогов";
			TextTotranslate[16].GetComponent<Text>().text = "КАРЬЕРА";
			TextTotranslate[17].GetComponent<Text>().text = "Выберите город:";
			TextTotranslate[18].GetComponent<Text>().text = "В режиме карьеры вам доступен весь город, и выбор, куда и на чём поехать, зависит от вас. Зарабатывайте деньги на перевозке пассажиров, покупайте новые автобусы и улучшения для них. Выбирайте, в какое время суток выехать на рейс - количество пассажиров и трафика на дорогах зависит от времени суток. Редактируйте расписание так, как вам захочется. ";
			TextTotranslate[19].GetComponent<Text>().text = "Серпухов, Россия";
			TextTotranslate[20].GetComponent<Text>().text = "Серпухов - город в России, в Московской области. Основан в 1339 году. Население\t 125 817 человек. В Серпухове расположено значительное количество достопримечательностей. Всего имеется 108 памятников истории и культуры, из них 57 объектов русской православной культуры. В Серпухове и районе насчитывается около 600 километров автомобильных дорог общего пользования.";
			TextTotranslate[21].GetComponent<Text>().text = "НАЗАД";
			TextTotranslate[22].GetComponent<Text>().text = "Ручная коробка";
			TextTotranslate[23].GetComponent<Text>().text = "Количество маршрутов: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Количество маршрутов: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Кёльн, Германия";
			TextTotranslate[26].GetComponent<Text>().text = "УДАЛИТЬ ПРОГРЕСС КАРЬЕРЫ";
			TextTotranslate[27].GetComponent<Text> ().text = "Кёльн";
			TextTotranslate[28].GetComponent<Text> ().text = "Круг вокруг парка";
			TextTotranslate[29].GetComponent<Text> ().text = "Вечерний рейс вокруг парка";
			TextTotranslate[30].GetComponent<Text> ().text = "Туристы";
			TextTotranslate[31].GetComponent<Text> ().text = "ИГРАТЬ";
			TextTotranslate[32].GetComponent<Text>().text = "НАЗАД";
			TextTotranslate[33].GetComponent<Text>().text = "Научитесь управлять автобусом и получите права категории Д.";
			TextTotranslate[34].GetComponent<Text>().text = "ВЫБРАТЬ";
			TextTotranslate[35].GetComponent<Text>().text = "Города";
			TextTotranslate[36].GetComponent<Text>().text = "Маршруты";
			TextTotranslate[37].GetComponent<Text> ().text = "ИГРА";
			TextTotranslate[38].GetComponent<Text> ().text = "ВИДЕО";
			TextTotranslate[39].GetComponent<Text> ().text = "ЗВУК";
			TextTotranslate[40].GetComponent<Text> ().text = "УПРАВЛЕНИЕ";
			TextTotranslate[41].GetComponent<Text> ().text = "ОТМЕНА";
			TextTotranslate[42].GetComponent<Text> ().text = "Нажмите новую кнопку или ось контроллера. Нажмите Esc для отмены.";
			TextTotranslate[43].GetComponent<Text> ().text = "Движение";
			TextTotranslate[44].GetComponent<Text> ().text = "Функционал";
			TextTotranslate[45].GetComponent<Text> ().text = "Общее";
			TextTotranslate[46].GetComponent<Text> ().text = "Камера";
			TextTotranslate[47].GetComponent<Text> ().text = "Чувствительность";
			TextTotranslate[48].GetComponent<Text> ().text = "Пресеты управления";
			TextTotranslate[49].GetComponent<Text> ().text = "В режиме сценариев вам предстоит проходить маршруты в обоих доступных городах с заранее заданными условиями. Маршруты и условия могут быть самыми разными: от классического городского маршрута по всем остановкам на небольшой маршрутке до ночной экскурсии на огромном современном автобусе. В зависимости от сценария, вы сможете увидеть разнотипную городскую застройку, сравнить автобусы различных стран и эпох, оценить количество пассажиропотока при той или иной погоде и времени суток.\nНовые сценарии будут открываться по мере прохождения.";
			TextTotranslate[50].GetComponent<Text>().text = "ВЫБРАТЬ";
			TextTotranslate[51].GetComponent<Text>().text = "Руль";
			TextTotranslate[52].GetComponent<Text>().text = "Город-миллионник Кёльн является четвёртым по населению и третьим по площади городом Германии, а также одним из крупнейших экономических и культурных центров страны. Один из старейших городов Германии, который играл значительную роль в истории Европы на протяжении всего своего существования. С давних пор один из крупнейших транспортных центров Европы.В городе хорошо развита современная сеть общественного транспорта.";

			// The first argument is the custom entry and the second the standard entry in every
			// RebuildDropDown call.
			presetDropDown.RebuildDropDown("Пользовательский", "Стандартный");

		} 
		else 
		{
			// Runs for every code except ru, including codes that have no block, so outside
			// Russian the English credits always replace the scene text.
			manager.text = "Project Managers:";
			managerNames.text = "\t\tAlex Carter\n\t\tBen Foster";
			programmer.text = "Programming:";
			programmerNames.text = "\t\tBen Foster\n\t\tAlex Carter\n\t\tChris Doyle\n\t\tDan Ellis\n\t\tEvan Grant\n\t\tFrank Hale\n\t\tGreg Irwin\n\t\tHenry Jones";
			modeling.text = "3D Modeling:";
			modelingNames.text = "\t\tIan Keller\n\t\tJack Lowe\n\t\tLeo Nash \n\t\tMark Owens\n\t\tNick Parker\n\t\tOlivia Quinn\n\t\tPaul Reed";
			lvlDesiner.text = "Level design:";
			lvlDesinerNames.text = "\t\tIan Keller\n\t\tAlex Carter";
			music.text = "Music:";
			musicNames.text = "\t\tQuentin Scott"; 
			english.text = "English translation:";
			englishNames.text = "\t\tSam Underwood\n\t\tRyan Turner"; 
			german.text = "German translation:";
			germanNames.text = "\t\tUserAlpha\n\t\ttranslator.example";
			french.text = "French translation:";
			frenchNames.text = "\t\tTom \"tmX\" Vance\n\t\tVictor Wells";
			brazilian.text = "Brazilian Portuguese translation:";
			brazilianNames.text = "\t\tWalter Young";
			spanish.text = "Spanish translation:";
			spanishNames.text = "\t\tAdam Brooks\n\t\tBrian Cole";
			italian.text = "Italian translation:";
			italianNames.text = "\t\tCarl \"Nomad\" Dunn";
			korean.text = "Korean translation:";
			koreanNames.text = "\t\tUserBeta";
			czech.text = "Czech translation:";
			czechNames.text = "\t\tDave \"Pixel\" Evans";
			turkish.text = "Turkish translation:";
			turkishNames.text = "\t\tEric Fields";
            chinese.text = "Chinese translation:";
            chineseNames.text = "\t\tUserGamma(Gary Hill)";
            romanian.text = "Romanian translation:";
			romanianNames.text = "\t\tHarry Ingram";
			polish.text = "Polish translation:";
			polishNames.text = "\t\tUserDelta";
		}
		// br has no RebuildDropDown call of its own; its labels come from the fallback call.
		// Indices 27 to 52 here are the English strings.
		if (language == "br") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "CENÁRIOS";
			Btn_Options.GetComponentInChildren<Text> ().text = "OPÇÕES";
			Btn_Exit.GetComponentInChildren<Text> ().text = "SAIR";
			Btn_Back.GetComponentInChildren<Text> ().text = "VOLTAR";
			Btn_Back2.GetComponentInChildren<Text>().text = "VOLTAR";
			Btn_Autors.GetComponentInChildren<Text> ().text = "AUTORES";
			Btn_Start.GetComponentInChildren<Text> ().text = "COMEÇAR";
			// Written without a null check, as in the en, de and it branches.
			VRText.GetComponent<Text>().text="Aperte a tecla V para ativar ou desativar o mode VR. \nPressione R para recentralizar";
			TextTotranslate[0].GetComponent<Text>().text = "TREINAMENTO";
			TextTotranslate[1].GetComponent<Text>().text = "Serpukhov"; 
			TextTotranslate[2].GetComponent<Text>().text = "Treinamento";
			TextTotranslate[3].GetComponent<Text>().text = "Ao longo da Rua Voroshilov";
			TextTotranslate[4].GetComponent<Text>().text = "Estação de ônibus - Estação de trem";
			TextTotranslate[5].GetComponent<Text>().text = "Rota matutina";
			TextTotranslate[6].GetComponent<Text>().text = "Estação Ferroviária - Estação de ônibus";
			TextTotranslate[7].GetComponent<Text>().text = "Quarteirões Residenciais";
			TextTotranslate[8].GetComponent<Text>().text = "Ao longo das ruas centrais";
			TextTotranslate[9].GetComponent<Text>().text = "Ao longo da Rua Sovetskaya";
			TextTotranslate[10].GetComponent<Text>().text = "Rua anel";
			TextTotranslate[11].GetComponent<Text>().text = "AUTORES";
			TextTotranslate[14].GetComponent<Text>().text = "Manual de trasmissão";
			TextTotranslate[15].GetComponent<Text>().text = "Reunião de professores";
			TextTotranslate[16].GetComponent<Text>().text = "CARREIRA";
			TextTotranslate[17].GetComponent<Text>().text = "Selecione a cidade:";
			TextTotranslate[18].GetComponent<Text>().text = "Em modo Carreira, a cidade toda está a sua disposição. Você pode selecionar um ônibus e um destino livremente. Ganhe dinheiro transportando passageiros, compre novos ônibus e aprimoramentos para eles. Escolha a hora do dia para partir - numero de passageiros e carros nas ruas depende da hora do dia. Não esqueça de abastecer seu ônibus no posto de gasolina por uma pechincha ou na garagem, porém será mais caro.";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Russia";
			TextTotranslate[20].GetComponent<Text>().text = "Serpukhov é uma cidade em Moscow Oblast, Russia. Serpukhov foi estabelecida em 1339. A população total é de 125817. Existem muitos pontos turísticos em Serpukhov. Um total de 108 monumentos, incluindo 57 igrejas ortodoxas. Serpukhov tem um total 600 kilometros de estrada.";
			TextTotranslate[21].GetComponent<Text>().text = "VOLTAR";
			TextTotranslate[22].GetComponent<Text>().text = "Manual de trasmissão";
			TextTotranslate[23].GetComponent<Text>().text = "Número de rotas: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Número de rotas: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Cologne, Alemanha";
			TextTotranslate[26].GetComponent<Text>().text = "APAGAR PROGRESSO DA CAMPANHA";
			TextTotranslate[32].GetComponent<Text>().text = "VOLTAR";
			TextTotranslate[33].GetComponent<Text>().text = "Aprenda como dirigir um ônibus e conseguir sua licença de motorista tipo D.";
			TextTotranslate[34].GetComponent<Text>().text = "COMEÇAR";
			TextTotranslate[50].GetComponent<Text>().text = "COMEÇAR";

			TextTotranslate[27].GetComponent<Text> ().text = "Cologne";
			TextTotranslate[28].GetComponent<Text> ().text = "Around the Park";
			TextTotranslate[29].GetComponent<Text> ().text = "Evening route around the park.";
			TextTotranslate[30].GetComponent<Text> ().text = "Tourists";
			TextTotranslate[31].GetComponent<Text> ().text = "PLAY";
			TextTotranslate[35].GetComponent<Text>().text = "Cities";
			TextTotranslate[36].GetComponent<Text>().text = "Routes";
			TextTotranslate[37].GetComponent<Text> ().text = "GENERAL";
			TextTotranslate[38].GetComponent<Text> ().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text> ().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text> ().text = "CONTROLS";
			TextTotranslate[41].GetComponent<Text> ().text = "CANCEL";
			TextTotranslate[42].GetComponent<Text> ().text = "Press new button or move controller by axis. Press Esc to cancel.";
			TextTotranslate[43].GetComponent<Text> ().text = "Driving";
			TextTotranslate[44].GetComponent<Text> ().text = "Functions";
			TextTotranslate[45].GetComponent<Text> ().text = "General";
			TextTotranslate[46].GetComponent<Text> ().text = "Camera";
			TextTotranslate[47].GetComponent<Text> ().text = "Sensitivity";
			TextTotranslate[48].GetComponent<Text> ().text = "Controls Preset";
			TextTotranslate[49].GetComponent<Text> ().text = "You can complete various routes in both cities with pre-set conditions. The routes can be different, starting from simple routes across the city and ending with tours on a huge modern bus. Depending on scenario, you can look at varied urban scenery, compare buses from different eras and get a link between number of passengers depending on weather and time of day.\nNew scenarios will unlock as you complete previous ones.";
			TextTotranslate[51].GetComponent<Text>().text = "Steering Whell";
			TextTotranslate[52].GetComponent<Text>().text = "A millionaire city named Cologne is the fourth for the population and third for the square in Germany, and is one of the biggest economical and cultural centers of the country. It's one of the oldest cities of Germany which played significant role in development of Europe for a very long time. It's one of the main transport centres in Europe. Public transport is well-developed in Cologne.";
		}
		// de is on the exclusion list, so every index it needs, including 51 and 52, is set in
		// this block alone.
		if (language == "de") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "SZENARIEN";
			Btn_Options.GetComponentInChildren<Text> ().text = "EINSTELLUNGEN";
			Btn_Exit.GetComponentInChildren<Text> ().text = "VERLASSEN";
			Btn_Back.GetComponentInChildren<Text> ().text = "ZURÜCK";
			Btn_Back2.GetComponentInChildren<Text>().text = "ZURÜCK";
			Btn_Autors.GetComponentInChildren<Text> ().text = "MITWIRKENDE";
			Btn_Start.GetComponentInChildren<Text> ().text = "START";
			VRText.GetComponent<Text>().text = "Drücken sie V um in den VR-Modus zu wechseln. \nDrücke R um neu zu zentrieren.";
			TextTotranslate[0].GetComponent<Text>().text = "TRAINING";
			TextTotranslate[1].GetComponent<Text>().text = "Serpukhov"; 
			TextTotranslate[2].GetComponent<Text>().text = "Training";
			TextTotranslate[3].GetComponent<Text>().text = "An der Voroshilovstraße entlang";
			TextTotranslate[4].GetComponent<Text>().text = "Busbahnhof – Bahnhof";
			TextTotranslate[5].GetComponent<Text>().text = "Die Morgenroute";
			TextTotranslate[6].GetComponent<Text>().text = "Bahnhof – Busbahnhof";
			TextTotranslate[7].GetComponent<Text>().text = "Wohnviertel";
			TextTotranslate[8].GetComponent<Text>().text = "An den zentalen Staßen entlang";
			TextTotranslate[9].GetComponent<Text>().text = "An der Sovetskayastraße entlang";
			TextTotranslate[10].GetComponent<Text>().text = "Umgehungsstraße";
			TextTotranslate[11].GetComponent<Text>().text = "MITWIRKENDE";
			TextTotranslate[14].GetComponent<Text>().text = "Schaltgetriebe";
			TextTotranslate[15].GetComponent<Text>().text = "Lehrertreffen";
			TextTotranslate[16].GetComponent<Text>().text = "KARRIERE";
			TextTotranslate[17].GetComponent<Text>().text = "Stadt wählen:";
			TextTotranslate[18].GetComponent<Text>().text = "Im Karrieremodus steht dir die ganze Stadt zur verfügung. Du kannst den Bus und das Ziel frei wählen. Verdiene Geld, indem du Passagiere transportierst. Kaufe neue Busse und verbessere sie. Wähle einfach eine Tageszeit für die Abfahrt, die Anzahl der Passagiere un der Verkehr sind von Tageszeiten beeinflusst. Vergiss nicht, deinen Bus an einer Tankstelle zu betanken. In der Garage ist es viel teurer. ";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Russland";
			TextTotranslate[20].GetComponent<Text>().text = "Serpuchow ist eine Stadt im Moskauer Oblast, Russland. Serpuchow wurde 1339 gegründet. Seine Bevölkerung beträgt 125817. In Serpuchow gibt es viele Sehenswürdigkeiten. Es gibt 108 historische Denkmäler, darunter 57 orthodoxe kulturelle Sehenswürdigkeiten. In Serpuchow gibt es 600 Kilometer Straße.";
			TextTotranslate[21].GetComponent<Text>().text = "ZURÜCK";
			TextTotranslate[22].GetComponent<Text>().text = "Schaltgetriebe";
			TextTotranslate[23].GetComponent<Text>().text = "Anzahl der Strecken: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Anzahl der Strecken: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Köln, Deutschland";
			TextTotranslate[26].GetComponent<Text>().text = "KAMPAGNEN FORTSCHRITT LÖSCHEN";
			TextTotranslate[32].GetComponent<Text>().text = "ZURÜCK";
			TextTotranslate[33].GetComponent<Text>().text = "Lernen sie wie man Bus fährt und erhalten sie die Klasse D Fahrerlizenz.";
			TextTotranslate[34].GetComponent<Text>().text = "START";
			TextTotranslate[50].GetComponent<Text>().text = "START";
			TextTotranslate[27].GetComponent<Text>().text = "Köln";
			TextTotranslate[28].GetComponent<Text>().text = "Rund um den Park.";
			TextTotranslate[29].GetComponent<Text>().text = "Abendroute rund um den Park.";
			TextTotranslate[30].GetComponent<Text>().text = "Touristen";
			TextTotranslate[31].GetComponent<Text>().text = "STARTEN";
			TextTotranslate[35].GetComponent<Text>().text = "Städte";
			TextTotranslate[36].GetComponent<Text>().text = "Routen";
			TextTotranslate[37].GetComponent<Text>().text = "ALLGEMEIN";
			TextTotranslate[38].GetComponent<Text>().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text>().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text>().text = "STEUERUNG";
			TextTotranslate[41].GetComponent<Text>().text = "ABBRECHEN";
			TextTotranslate[42].GetComponent<Text>().text = "Drücken Sie die neue Taste oder bewegen Sie die Steuerung um eine Achse. Drücken Sie die Esc-Taste, um den Vorgang abzubrechen.";
			TextTotranslate[43].GetComponent<Text>().text = "Fahren";
			TextTotranslate[44].GetComponent<Text>().text = "Funktionen";
			TextTotranslate[45].GetComponent<Text>().text = "Allgemein";
			TextTotranslate[46].GetComponent<Text>().text = "Kamera";
			TextTotranslate[47].GetComponent<Text>().text = "Empfindlichkeit";
			TextTotranslate[48].GetComponent<Text>().text = "Steuerung zurücksetzen";
			TextTotranslate[49].GetComponent<Text>().text = "Sie können verschiedene Routen in beiden Städten mit voreingestellten Bedingungen absolvieren. Die Routen können unterschiedlich sein, angefangen von einfachen Routen durch die Stadt bis hin zu Touren in einem riesigen modernen Bus. Je nach Szenario können Sie eine abwechslungsreiche städtische Landschaft betrachten, Busse aus verschiedenen Epochen vergleichen und je nach Wetter und Tageszeit eine Verknüpfung zwischen der Anzahl der Fahrgäste herstellen.";
			presetDropDown.RebuildDropDown("Custom", "Standard");
			TextTotranslate[51].GetComponent<Text>().text = "Steering Whell";
			TextTotranslate[52].GetComponent<Text>().text = "Eine Millionärsstadt namens Köln ist die vierte für die Bevölkerung und die dritte für den Platz in Deutschland und eines der größten wirtschaftlichen und kulturellen Zentren des Landes. Es ist eine der ältesten Städte Deutschlands, die lange Zeit eine bedeutende Rolle in der Entwicklung Europas gespielt hat. Es ist eines der wichtigsten Transportzentren in Europa. Der öffentliche Verkehr ist in Köln gut ausgebaut.";
		}
		// es sets no index 51, so the value the fallback branch wrote for it stays.
		if (language == "es") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "ESCENARIOS";
			Btn_Options.GetComponentInChildren<Text> ().text = "OPCIONES";
			Btn_Exit.GetComponentInChildren<Text> ().text = "SALIR";
			Btn_Back.GetComponentInChildren<Text> ().text = "VOLVER";
			Btn_Back2.GetComponentInChildren<Text>().text = "VOLVER";
			Btn_Autors.GetComponentInChildren<Text> ().text = "AUTORES";
			Btn_Start.GetComponentInChildren<Text> ().text = "EMPEZAR";
			// Guarded like ru: an unassigned VRText is skipped.
			if(VRText)
				VRText.GetComponent<Text>().text="Presiona el botón V para activar o desactivar el modo VR \nPresiona R para recentrar";
			TextTotranslate[0].GetComponent<Text>().text = "ENTRENAMIENTO";
			TextTotranslate[1].GetComponent<Text>().text = "Serpukhov"; 
			TextTotranslate[2].GetComponent<Text>().text = "Entrenamiento";
			TextTotranslate[3].GetComponent<Text>().text = "A lo largo de la Calle Voroshilov";
			TextTotranslate[4].GetComponent<Text>().text = "Estación de Autobuses - Estación de Tren";
			TextTotranslate[5].GetComponent<Text>().text = "Ruta de la mañana";
			TextTotranslate[6].GetComponent<Text>().text = "Estación de tren – Estación de Autobuses";
			TextTotranslate[7].GetComponent<Text>().text = "Cuartos Residenciales";
			TextTotranslate[8].GetComponent<Text>().text = "A lo largo de las calles centrales";
			TextTotranslate[9].GetComponent<Text>().text = "A lo largo de la Calle Sovetskaya";
			TextTotranslate[10].GetComponent<Text>().text = "Circunvalación";
			TextTotranslate[11].GetComponent<Text>().text = "AUTORES";
			TextTotranslate[14].GetComponent<Text>().text = "Transmisión manual";
			TextTotranslate[15].GetComponent<Text>().text = "Reunión de profesores";
			TextTotranslate[16].GetComponent<Text>().text = "CARRERA";
			TextTotranslate[17].GetComponent<Text>().text = "Seleccionar ciudad";
			TextTotranslate[18].GetComponent<Text>().text = "En el modo carrera toda la ciudad está a tu disposición. Puedes escoger un bus y un destino libremente. Gana dinero al transportar pasajeros, compra nuevos buses y mejoras para ellos. Escoge el día para salir – número de pasajeros y carros en la vía dependen de la hora del día. No olvides repostar tu bus en estaciones de combustible a un precio económico o en el garaje, pero será más costoso.";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Rusia";
			TextTotranslate[20].GetComponent<Text>().text = "Serpukhov es una ciudad perteneciente a Moscú, en Rusia. Serpukhov fue establecida en 1339. Su cantidad de habitantes es de 125817. Hay muchas cosas para ver en Serpukhov. Hay 108 monumentos históricos, incluyendo 57 monumentos culturales ortodoxos. Hay 600 kilómetros de carretera en Serpukhov.";
			TextTotranslate[21].GetComponent<Text>().text = "VOLVER";
			TextTotranslate[22].GetComponent<Text>().text = "Transmisión manual";
			TextTotranslate[23].GetComponent<Text>().text = "Número de rutas: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Número de rutas: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Colonia, Alemania";
			TextTotranslate[26].GetComponent<Text>().text = "BORRAR EL PROGRESO DE LA CAMPAÑA";
			TextTotranslate[27].GetComponent<Text>().text = "Colonia";
			TextTotranslate[28].GetComponent<Text>().text = "Alrededor del parque.";
			TextTotranslate[29].GetComponent<Text>().text = "Ruta nocturna por el parque";
			TextTotranslate[30].GetComponent<Text>().text = "Turistas";
			TextTotranslate[31].GetComponent<Text>().text = "ARRANQUE";
			TextTotranslate[32].GetComponent<Text>().text = "VOLVER";
			TextTotranslate[33].GetComponent<Text>().text = "Aprenda cómo conducir un autobús y obtener la licencia de conducir de categoría D.";
			TextTotranslate[34].GetComponent<Text>().text = "EMPEZAR";
			TextTotranslate[35].GetComponent<Text>().text = "Ciudades";
			TextTotranslate[36].GetComponent<Text>().text = "Rutas";
			TextTotranslate[37].GetComponent<Text>().text = "GENERALMENTE";
			TextTotranslate[38].GetComponent<Text>().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text>().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text>().text = "CONTROL";
			TextTotranslate[41].GetComponent<Text>().text = "DETENER";
			TextTotranslate[42].GetComponent<Text>().text = "Presione el nuevo botón o mueva el control alrededor de un eje. Presione la tecla Esc para cancelar.";
			TextTotranslate[43].GetComponent<Text>().text = "Conducir";
			TextTotranslate[44].GetComponent<Text>().text = "Características";
			TextTotranslate[45].GetComponent<Text>().text = "Generalmente";
			TextTotranslate[46].GetComponent<Text>().text = "Cámara";
			TextTotranslate[47].GetComponent<Text>().text = "Sensibilidad";
			TextTotranslate[48].GetComponent<Text>().text = "Restablecer control";
			TextTotranslate[49].GetComponent<Text>().text = "Puede completar diferentes rutas en ambas ciudades con condiciones preestablecidas. Los itinerarios pueden variar, desde simples rutas de la ciudad hasta recorridos en un autobús moderno y grande. Dependiendo del escenario, puedes ver un paisaje urbano variado, comparar autobuses de diferentes épocas y vincular el número de pasajeros dependiendo del clima y la hora del día.";
			TextTotranslate[50].GetComponent<Text>().text = "EMPEZAR";
			TextTotranslate[52].GetComponent<Text>().text = "Una ciudad millonaria llamada Colonia es la cuarta para la población y la tercera para la plaza en Alemania, y es uno de los mayores centros económicos y culturales del país. Es una de las ciudades más antiguas de Alemania que jugó un rol importante en el desarrollo de Europa durante mucho tiempo. Es uno de los principales centros de transporte de Europa. El transporte público está bien desarrollado en Colonia.";
			presetDropDown.RebuildDropDown("Personalizado", "Estándar");
		}
		// fr is on the exclusion list and does not set index 51, so that label keeps its scene
		// text under French.
		if (language == "fr") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "SCÉNARIOS";
			Btn_Options.GetComponentInChildren<Text> ().text = "OPTIONS";
			Btn_Exit.GetComponentInChildren<Text> ().text = "QUITTER";
			Btn_Back.GetComponentInChildren<Text> ().text = "RETOUR";
			Btn_Back2.GetComponentInChildren<Text>().text = "RETOUR";
			Btn_Autors.GetComponentInChildren<Text> ().text = "AUTEURS";
			Btn_Start.GetComponentInChildren<Text> ().text = "COMMENCER";
			if(VRText)
				VRText.GetComponent<Text>().text="Presse la touche V pour activer ou désactiver le mode VR \nPresse R pour recentrer";
			TextTotranslate[0].GetComponent<Text>().text = "ENTRAINEMENT";
			TextTotranslate[1].GetComponent<Text>().text = "Serpuoukhov ";
			TextTotranslate[2].GetComponent<Text>().text = "Entrainement";
			TextTotranslate[3].GetComponent<Text>().text = "Le long de Voroshilov Street ";
			TextTotranslate[4].GetComponent<Text>().text = "Station de bus – Gare ";
			TextTotranslate[5].GetComponent<Text>().text = "Route matinale";
			TextTotranslate[6].GetComponent<Text>().text = "Gare – Station de bus";
			TextTotranslate[7].GetComponent<Text>().text = "Quartiers résidentiels";
			TextTotranslate[8].GetComponent<Text>().text = "Le long des rues centrales";
			TextTotranslate[9].GetComponent<Text>().text = "Le long de Sovetskaya Street";
			TextTotranslate[10].GetComponent<Text>().text = "Le périphérique";
			TextTotranslate[11].GetComponent<Text>().text = "AUTEURS";
			TextTotranslate[14].GetComponent<Text>().text = "Transmission manuelle";
			TextTotranslate[15].GetComponent<Text>().text = "Conférence d'enseignants";
			TextTotranslate[16].GetComponent<Text>().text = "СARRIÈRE";
			TextTotranslate[17].GetComponent<Text>().text = "Sélectionner la ville:";
			TextTotranslate[18].GetComponent<Text>().text = "En mode carrière, la ville vous offre ses portes\u00A0: vous pouvez librement choisir un bus et une destination. Obtenez de l'argent en transportant des passagers, achetez de nouveaux bus et améliorez-les. Choisissez le moment de la journée avant votre départ ;  le nombre de passagers et le trafic routier varient selon l'heure de la journée. N'oubliez pas de faire le plein d'essence. Faire le plein dans les stations-services est plus abordable que dans votre garage.";
			TextTotranslate[19].GetComponent<Text>().text = "Serpuoukhov, Russie";
			TextTotranslate[20].GetComponent<Text>().text = "Serpoukhov est une ville de l'oblast de Moscou, en Russie. Elle fut fondée en 1339 et compte actuellement 125 817 habitants. Il y a beaucoup à voir à Serpoukhov. 108 monuments historiques y sont installés, dont 57 sites culturels orthodoxes. Serpoukhov compte 600 kilomètres de route.";
			TextTotranslate[21].GetComponent<Text>().text = "RETOUR";
			TextTotranslate[22].GetComponent<Text>().text = "Transmission manuelle";
			TextTotranslate[23].GetComponent<Text>().text = "Nombre de routes: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Nombre de routes: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Cologne, Allemagne";
			TextTotranslate[26].GetComponent<Text>().text = "SUPPRIMER LA PROGRESSION DU MODE CAMPAGNE";
			TextTotranslate[32].GetComponent<Text>().text = "RETOUR";
			TextTotranslate[33].GetComponent<Text>().text = "Apprends à conduire un bus et obtiens le permis de conduire catégorie D.";
			TextTotranslate[34].GetComponent<Text>().text = "COMMENCER";
			TextTotranslate[50].GetComponent<Text>().text = "COMMENCER";

			TextTotranslate[27].GetComponent<Text>().text = "Cologne";
			TextTotranslate[28].GetComponent<Text>().text = "Autour du parc";
			TextTotranslate[29].GetComponent<Text>().text = "Un trajet autour du parc en fin d'après-midi.";
			TextTotranslate[30].GetComponent<Text>().text = "Touristes";
			TextTotranslate[31].GetComponent<Text>().text = "JOUER";
			TextTotranslate[35].GetComponent<Text>().text = "Villes";
			TextTotranslate[36].GetComponent<Text>().text = "Routes";
			TextTotranslate[37].GetComponent<Text>().text = "GÉNÉRAL";
			TextTotranslate[38].GetComponent<Text>().text = "VIDÉO";
			TextTotranslate[39].GetComponent<Text>().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text>().text = "CONTRÔLES";
			TextTotranslate[41].GetComponent<Text>().text = "ANNULER";
			TextTotranslate[42].GetComponent<Text>().text = "Appuyez sur un bouton ou déplacez le contrôleur dans l'axe de votre choix. Appuyez sur Échap pour annuler.";
			TextTotranslate[43].GetComponent<Text>().text = "Conduite";
			TextTotranslate[44].GetComponent<Text>().text = "Fonctions";
			TextTotranslate[45].GetComponent<Text>().text = "Général";
			TextTotranslate[46].GetComponent<Text>().text = "Caméra";
			TextTotranslate[47].GetComponent<Text>().text = "Sensibilité";
			TextTotranslate[48].GetComponent<Text>().text = "Contrôles";
			TextTotranslate[49].GetComponent<Text>().text = "Vous pouvez effectuer différents trajets dans les deux villes avec des conditions prédéfinies. Les trajets peuvent être différents, en commençant par des trajets simples autour de la ville, puis en terminant par des visites guidées dans un immense bus moderne. Selon le scénario, vous pouvez découvrir de nombreux paysages urbains, comparer les bus de différentes époques et profiter de conditions dynamiques vis-à-vis de la météo et du moment de la journée.\nVous débloquerez de nouveaux scénarios à mesure que vous terminerez les précédents.";
			presetDropDown.RebuildDropDown("Personnalisé", "Par défaut");
			TextTotranslate[52].GetComponent<Text>().text = "Cologne, ville millionaire, quatrième en termes de population et troisième en termes de superficie en Allemagne, est l’un des plus grands centres économiques et culturels du pays. C’est l’une des plus anciennes villes d’Allemagne qui a joué un rôle important dans le développement de l’Europe pendant très longtemps. C’est également l’un des principaux centres de transport en Europe. Les transports en commun y sont bien développés.";
		}
		// ko sets the buttons, 0 to 50 and 52, but not 51, which keeps its scene text.
		if (language == "ko") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "새 게임";
			Btn_Options.GetComponentInChildren<Text> ().text = "설정";
			Btn_Exit.GetComponentInChildren<Text> ().text = "나가기";
			Btn_Back.GetComponentInChildren<Text> ().text = "뒤로";
			Btn_Back2.GetComponentInChildren<Text>().text = "뒤로";
			Btn_Autors.GetComponentInChildren<Text> ().text = "개발자";
			Btn_Start.GetComponentInChildren<Text> ().text = "시작";
			if (VRText)
				VRText.GetComponent<Text>().text = "V 버튼을 눌러 VR 모드를 활성화하거나 비활성화할 수 있습니다. \n시점을 중앙으로 바꾸려면 R을 누르세요.";
			TextTotranslate[0].GetComponent<Text>().text = "훈련";
			TextTotranslate[1].GetComponent<Text>().text = "세르푸코프";
			TextTotranslate[2].GetComponent<Text>().text = "훈련";
			TextTotranslate[3].GetComponent<Text>().text = "보로실로프 거리를 따라";
			TextTotranslate[4].GetComponent<Text>().text = "버스 정류장 - 기차역";
			TextTotranslate[5].GetComponent<Text>().text = "출근길";
			TextTotranslate[6].GetComponent<Text>().text = "기차역 - 버스 정류장";
			TextTotranslate[7].GetComponent<Text>().text = "주택 지구";
			TextTotranslate[8].GetComponent<Text>().text = "중앙로를 따라";
			TextTotranslate[9].GetComponent<Text>().text = "소베츠카야 거리를 따라";
			TextTotranslate[10].GetComponent<Text>().text = "반지 노선";
			TextTotranslate[11].GetComponent<Text>().text = "개발자";
			// Only ko changes indices 12 and 13, and only their font size. No other branch resets
			// the size, so a later Translate call for another language leaves them at 14.
			TextTotranslate[12].GetComponent<Text>().fontSize = 14;
			TextTotranslate[13].GetComponent<Text>().fontSize = 14;
			TextTotranslate[14].GetComponent<Text>().text = "수동 변속기";
			TextTotranslate[15].GetComponent<Text>().text = "교사 회의";
			TextTotranslate[16].GetComponent<Text>().text = "커리어";
			TextTotranslate[17].GetComponent<Text>().text = "도시 선택:";
			TextTotranslate[18].GetComponent<Text>().text = "커리어 모드에서는 모든 도시를 이용해 볼 수 있습니다. 또한 버스와 목적지를 자유롭게 선택할 수 있습니다. 승객을 수송하여 돈을 벌고, 그 돈으로 새로운 버스를 구입하거나 업그레이드할 수 있습니다. 출발 시각을 선택해주세요. 승객의 수와 도로의 자동차 수는 시간에 따라 다릅니다. 주유소에서 저렴한 가격으로 버스 연료를 보충할 수 있습니다. 차고에서도 연료를 보충할 수는 있지만, 가격이 비쌉니다.";
			TextTotranslate[19].GetComponent<Text>().text = "세르푸호프, 러시아";
			TextTotranslate[20].GetComponent<Text>().text = "세르푸호프는 러시아의 모스크바주에 있는 도시입니다. 세르푸호프는 1339년에 세워졌습니다. 총 인구는 125,817명입니다. 세르푸호프에는 다양한 볼거리가 있습니다. 전통 문화와 관련된 관광지 57개를 포함하여 총 108개의 역사적 명소가 있습니다. 세르푸호프의 도로는 총 600km입니다.";
			TextTotranslate[21].GetComponent<Text>().text = "뒤로";
			TextTotranslate[22].GetComponent<Text>().text = "수동 변속기";
			TextTotranslate[23].GetComponent<Text>().text = "노선 수: 18";
			TextTotranslate[24].GetComponent<Text>().text = "노선 수: 5";
			TextTotranslate[25].GetComponent<Text>().text = "쾰른, 독일";
			TextTotranslate[26].GetComponent<Text>().text = "캠페인 진행 상황 삭";
			TextTotranslate[32].GetComponent<Text>().text = "뒤로";
			TextTotranslate[33].GetComponent<Text>().text = "버스를 운전하는 법을 배워서 D종 운전면허를 취득하세요.";
			TextTotranslate[34].GetComponent<Text>().text = "시작";
			TextTotranslate[50].GetComponent<Text>().text = "시작";
			TextTotranslate[27].GetComponent<Text>().text = "쾰른";
			TextTotranslate[28].GetComponent<Text>().text = "공원 주변";
			TextTotranslate[29].GetComponent<Text>().text = "공원 주변 야간 노선.";
			TextTotranslate[30].GetComponent<Text>().text = "관광객";
			TextTotranslate[31].GetComponent<Text>().text = "플레이";
			TextTotranslate[35].GetComponent<Text>().text = "도시";
			TextTotranslate[36].GetComponent<Text>().text = "노선";
			TextTotranslate[37].GetComponent<Text>().text = "일반";
			TextTotranslate[38].GetComponent<Text>().text = "비디오";
			TextTotranslate[39].GetComponent<Text>().text = "오디오";
			TextTotranslate[40].GetComponent<Text>().text = "컨트롤";
			TextTotranslate[41].GetComponent<Text>().text = "취소";
			TextTotranslate[42].GetComponent<Text>().text = "새로운 버튼을 누르거나 컨트롤러를 움직이십시오. 취소하려면 Esc 키를 누르십시오.";
			TextTotranslate[43].GetComponent<Text>().text = "운전";
			TextTotranslate[44].GetComponent<Text>().text = "기능";
			TextTotranslate[45].GetComponent<Text>().text = "일반";
			TextTotranslate[46].GetComponent<Text>().text = "카메라";
			TextTotranslate[47].GetComponent<Text>().text = "민감도";
			TextTotranslate[48].GetComponent<Text>().text = "컨트롤 사전 설정";
			TextTotranslate[49].GetComponent<Text>().text = "미리 설정된 조건으로 두 도시의 다양한 노선을 주행해볼 수 있습니다. 도시를 가로지르는 간단한 노선부터 큰 최신 버스 관광까지 다양한 노선이 준비되어 있습니다. 시나리오에 따라 다양한 도시의 풍경을 볼 수 있고, 여러 시대의 버스를 비교해볼 수 있으며, 날씨와 시간에 따라 달라지는 승객 수 사이의 연관성에 대해 알아볼 수 있습니다.\n새로운 시나리오는 이전 시나리오를 클리어한 후 잠금이 해제될 것입니다.";
			presetDropDown.RebuildDropDown("사용자 맞춤", "기본값");
			TextTotranslate[52].GetComponent<Text>().text = "인구 백만의 도시인 쾰른은 독일에서 인구로는 4번째, 크기로는 3번째로 크며, 가장 큰 경제적·문화적 중심지 중 하나입니다. 이곳은 독일에서 가장 오래된 도시 중 하나로 오랫동안 유럽의 발전에 중요한 역할을 했습니다. 쾰른은 유럽의 주요 교통 중심지 중 하나이며, 대중교통이 잘 발달되어 있습니다.";
		}
		// it is on the exclusion list and does not set index 51, so that label keeps its scene
		// text.
		if (language == "it") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "SCENARI";
			Btn_Options.GetComponentInChildren<Text> ().text = "OPZIONI";
			Btn_Exit.GetComponentInChildren<Text> ().text = "USCITA";
			Btn_Back.GetComponentInChildren<Text> ().text = "INDIETRO";
			Btn_Back2.GetComponentInChildren<Text>().text = "INDIETRO";
			Btn_Start.GetComponentInChildren<Text> ().text = "INIZIO";
			Btn_Autors.GetComponentInChildren<Text> ().text = "AUTORI";
			// Another unguarded VRText write: Italian needs the label assigned.
			VRText.GetComponent<Text>().text = "Premi V per attivare o disattivare la modalità VR. \n Premi R per centrare lo schermo.";
			TextTotranslate[0].GetComponent<Text>().text = "PRATICA";
			TextTotranslate[1].GetComponent<Text>().text = "Serpukhov"; 
			TextTotranslate[2].GetComponent<Text>().text = "Pratica";
			TextTotranslate[3].GetComponent<Text>().text = "Lungo via Voroshilov";
			TextTotranslate[4].GetComponent<Text>().text = "Stazione degli autobus - Stazione ferroviaria";
			TextTotranslate[5].GetComponent<Text>().text = "Itinerario del mattino";
			TextTotranslate[6].GetComponent<Text>().text = "Stazione ferroviaria - Stazione degli autobus";
			TextTotranslate[7].GetComponent<Text>().text = "Quartieri residenziali";
			TextTotranslate[8].GetComponent<Text>().text = "Lungo le vie centrali";
			TextTotranslate[9].GetComponent<Text>().text = "Lungo via Sovetskaya";
			TextTotranslate[10].GetComponent<Text>().text = "Tangenziale";
			TextTotranslate[11].GetComponent<Text>().text = "AUTORI";
			TextTotranslate[14].GetComponent<Text>().text = "Trasmissione manuale";
			TextTotranslate[15].GetComponent<Text>().text = "Riunione degli insegnanti";
			TextTotranslate[16].GetComponent<Text>().text = "CARRIERA";
			TextTotranslate[17].GetComponent<Text>().text = "Seleziona città:";
			TextTotranslate[18].GetComponent<Text>().text = "Nella modalità carriera l’intera città è a vostra disposizione. Puoi liberamente scegliere un bus e una destinazione. Guadagna denaro trasportando passeggeri, compra nuovi bus e migliorali. Scegli l’orario di partenza – il numero di passeggeri e le macchine sulla strada dipenderanno dall’orario del giorno. Non dimenticare di rifornire il tuo bus alle stazioni di servizio ad un prezzo migliore oppure nel garage, ma sarà molto più costoso.";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Russia";
			TextTotranslate[20].GetComponent<Text>().text = "Serpukhov è una città nella regione di Mosca, Russia. Serpukhov fu fondata nel 1339. La sua popolazione è 125817.Ci sono molti punti panoramici a Serpukhov. Ci sono 108 monumenti storici, inclusi 57 luoghi culturali ortodossi. Ci sono 600 chilometri di strade a Serpukhov.";
			TextTotranslate[21].GetComponent<Text>().text = "INDIETRO";
			TextTotranslate[22].GetComponent<Text>().text = "Trasmissione manuale";
			TextTotranslate[23].GetComponent<Text>().text = "Numero di percorsi: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Numero di percorsi: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Colonia, Germania";
			TextTotranslate[26].GetComponent<Text>().text = "CANCELLA I PROGRESSI DELLA CAMPAGNA";
			TextTotranslate[32].GetComponent<Text>().text = "INDIETRO";
			TextTotranslate[33].GetComponent<Text>().text = "Impara come guidare un autobus e ottenere la patente di guida di categoria D.";
			TextTotranslate[34].GetComponent<Text>().text = "INIZIO";
			TextTotranslate[50].GetComponent<Text>().text = "INIZIO";

			TextTotranslate[27].GetComponent<Text>().text = "Colonia";
			TextTotranslate[28].GetComponent<Text>().text = "Intorno al parco";
			TextTotranslate[29].GetComponent<Text>().text = "Tragitto serale intorno al parco";
			TextTotranslate[30].GetComponent<Text>().text = "Turisti";
			TextTotranslate[31].GetComponent<Text>().text = "GIOCA";
			TextTotranslate[35].GetComponent<Text>().text = "Città";
			TextTotranslate[36].GetComponent<Text>().text = "Percorsi";
			TextTotranslate[37].GetComponent<Text>().text = "GENERALE";
			TextTotranslate[38].GetComponent<Text>().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text>().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text>().text = "CONTROLLI";
			TextTotranslate[41].GetComponent<Text>().text = "CANCELLA";
			TextTotranslate[42].GetComponent<Text>().text = "Premi il nuovo pulsante o sposta il controller sull'asse. Premi Esc per cancellare.";
			TextTotranslate[43].GetComponent<Text>().text = "Guida";
			TextTotranslate[44].GetComponent<Text>().text = "Funzioni";
			TextTotranslate[45].GetComponent<Text>().text = "Generale";
			TextTotranslate[46].GetComponent<Text>().text = "Camera";
			TextTotranslate[47].GetComponent<Text>().text = "Sensibilità";
			TextTotranslate[48].GetComponent<Text>().text = "Controlli preimpostati";
			TextTotranslate[49].GetComponent<Text>().text = "puoi completare vari percorsi in entrambe le città con condizioni predefinite. I percorsi possono essere diversi, partendo da semplici percorsi attraverso la città e terminando con tour su un enorme autobus moderno. A seconda dello scenario, puoi guardare vari scenari urbani, confrontare gli autobus di epoche diverse e ottenere un collegamento tra il numero di passeggeri a seconda del tempo e dell'ora del giorno.\nI nuovi scenari si sbloccano quando completi quelli precedenti.";
			presetDropDown.RebuildDropDown("Personalizzato", "Default");
			TextTotranslate[52].GetComponent<Text>().text = "Una città milionaria di nome Colonia è la quarta per popolazione e la terza per dimensione in Germania, ed è uno dei maggiori centri economici e culturali del paese. È una delle città più antiche della Germania che ha svolto un ruolo significativo nello sviluppo dell'Europa per molto tempo. È uno dei principali centri di trasporto in Europa. Il trasporto pubblico è ben sviluppato a Colonia.";
		}
		// cz writes every index the fallback touched as well as its own, so all of its values
		// replace the fallback's English.
		if (language == "cz") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "SCÉNÁŘE";
			Btn_Options.GetComponentInChildren<Text> ().text = "NASTAVENÍ";
			Btn_Exit.GetComponentInChildren<Text> ().text = "UKONČIT";
			Btn_Back.GetComponentInChildren<Text> ().text = "ZPĚT";
			Btn_Back2.GetComponentInChildren<Text>().text = "ZPĚT";
			Btn_Autors.GetComponentInChildren<Text> ().text = "AUTOŘI";
			Btn_Start.GetComponentInChildren<Text> ().text = "ZAČÍT";
			if(VRText)
				VRText.GetComponent<Text>().text="Stiskněte tlačítko V k aktivaci nebo deaktivaci režimu VR\nStiskněte R pro recentrování.";
			TextTotranslate[0].GetComponent<Text>().text = "TRÉNINK";
			TextTotranslate[1].GetComponent<Text>().text = "Serpukhov"; 
			TextTotranslate[2].GetComponent<Text>().text = "Trénink";
			TextTotranslate[3].GetComponent<Text>().text = "Podél ulice Vorošila";
			TextTotranslate[4].GetComponent<Text>().text = "Autobusová stanice–Železniční stanice";
			TextTotranslate[5].GetComponent<Text>().text = "Ranní trasa";
			TextTotranslate[6].GetComponent<Text>().text = "Železniční stanice – Autobusová stanice";
			TextTotranslate[7].GetComponent<Text>().text = "Rezidenční oblast";
			TextTotranslate[8].GetComponent<Text>().text = "Podél centrální ulice";
			TextTotranslate[9].GetComponent<Text>().text = "Podél ulice Sovětské";
			TextTotranslate[10].GetComponent<Text>().text = "Městský okruh";
			TextTotranslate[11].GetComponent<Text>().text = "AUTOŘI";
			TextTotranslate[14].GetComponent<Text>().text = "Manuální řazení";
			TextTotranslate[15].GetComponent<Text>().text = "Setkání učitelů";
			TextTotranslate[16].GetComponent<Text>().text = "KARIÉRA";
			TextTotranslate[17].GetComponent<Text>().text = "Výběr města:";
			TextTotranslate[18].GetComponent<Text>().text = "V režimu kariéry je Vám celé město dostupné. Můžete si volně vybrat autobus a cíl destinace. Vydělávejte peníze přepravou cestujících, zakupte si nové autobusy a vylepšení pro ně. Vyberte si čas odjezdu – počet cestujících a vozidel na silnici je ovlivněn časem. Nezapomeňte dotankovat svůj autobus na čerpacích stanicích za lepší cenu, nebo v garáži, ale bude to mnohem dražší.";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Rusko";
			TextTotranslate[20].GetComponent<Text>().text = "Serpukhov je město v oblasti Moskvy v Rusku. Město Serpukhov bylo založeno v roce 1339. Počet obyvatel ve městě je 125 817. V Serpukhově je mnoho památek. Je tam 108 památníků, včetně 57 kulturních památek pravoslavných. V Serpukhově je 600 kilometrů silnice";
			TextTotranslate[21].GetComponent<Text>().text = "ZPĚT";
			TextTotranslate[22].GetComponent<Text>().text = "Manuální řazení";
			TextTotranslate[23].GetComponent<Text>().text = "Počet tras: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Počet tras: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Kolín nad Rýnem, Německo";
			TextTotranslate[26].GetComponent<Text>().text = "Smazat postup kampaně";
			TextTotranslate[32].GetComponent<Text>().text = "ZPĚT";
			TextTotranslate[33].GetComponent<Text>().text = "Naučte se jak řídit autobus a získejte řidičský průkaz pro skupinu D.";
			TextTotranslate[34].GetComponent<Text>().text = "ZAČÍT";
			TextTotranslate[50].GetComponent<Text>().text = "ZAČÍT";

			TextTotranslate[27].GetComponent<Text>().text = "Kolín nad Rýnem";
			TextTotranslate[28].GetComponent<Text>().text = "Kolem parku";
			TextTotranslate[29].GetComponent<Text>().text = "Večerní jízda kolem parku";
			TextTotranslate[30].GetComponent<Text>().text = "Turisté";
			TextTotranslate[31].GetComponent<Text>().text = "HRÁT";
			TextTotranslate[35].GetComponent<Text>().text = "Města";
			TextTotranslate[36].GetComponent<Text>().text = "Trasy";
			TextTotranslate[37].GetComponent<Text>().text = "OBECNÉ";
			TextTotranslate[38].GetComponent<Text>().text = "ZOBRAZENÍ";
			TextTotranslate[39].GetComponent<Text>().text = "ZVUK";
			TextTotranslate[40].GetComponent<Text>().text = "OVLÁDÁNÍ";
			TextTotranslate[41].GetComponent<Text>().text = "ZRUŠIT";
			TextTotranslate[42].GetComponent<Text>().text = "Stiskněte nové tlačítko nebo pohněte páčkou na ovladači. Stiskněte Esc pro zrušení.";
			TextTotranslate[43].GetComponent<Text>().text = "Jízda";
			TextTotranslate[44].GetComponent<Text>().text = "Funkce";
			TextTotranslate[45].GetComponent<Text>().text = "Obecné";
			TextTotranslate[46].GetComponent<Text>().text = "Kamera";
			TextTotranslate[47].GetComponent<Text>().text = "Citlivost";
			TextTotranslate[48].GetComponent<Text>().text = "Přednastavení ovládání";
			TextTotranslate[49].GetComponent<Text>().text = "V obou městech můžete dokončit různé trasy s přednastavenými podmínkami. Trasy se mohou lišit, počínaje od jednoduchých tras přes město a konče túrami s velkým moderním autobusem. Podle toho, jaký scénář si vyberete, můžete navštívit rozmanité městské scenérie, porovnávat autobusy z různých ér a zjistit, kolik cestujících povezete v závislosti na počasí a času. \nNové scénáře se budou odemykat, jakmile dokončíte ty předchozí.";
			presetDropDown.RebuildDropDown("Vlastní", "Výchozí");
			TextTotranslate[51].GetComponent<Text>().text = "Steering Whell";
			TextTotranslate[52].GetComponent<Text>().text = "Kolín nad Rýnem, město milionářů, je třetí největší město v Německu, čtvrté město s největším počtem obyvatel a jedno z největších ekonomických a kulturních center této země. Je to jedno z nejstarších měst Německa, které dlouho hrálo významnou roli v rozvoji Evropy. Je to jedno z hlavních transportních center Evropy. Veřejná doprava je v Kolíně nad Rýnem skvěle vyvinuta.";
		}
		// tr writes Turkish for the buttons and 0 to 26, and English for 27 to 52. With no
		// RebuildDropDown call, the fallback's English preset labels remain.
		if (language == "tr") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "SENARYOLAR";
			Btn_Options.GetComponentInChildren<Text> ().text = "SEÇENEKLER";
			Btn_Exit.GetComponentInChildren<Text> ().text = "ÇıKıŞ";
			Btn_Back.GetComponentInChildren<Text> ().text = "GERI";
			Btn_Back2.GetComponentInChildren<Text>().text = "GERI";
			Btn_Autors.GetComponentInChildren<Text> ().text = "YAPıMCıLAR";
			Btn_Start.GetComponentInChildren<Text> ().text = "BAŞLAT";
			if(VRText)
				VRText.GetComponent<Text>().text="VR modunu etkinleştirmek için veya devre dışı bırakmak için V tuşuna basın. Yeniden ortalamak için R tuşuna basın.";
			TextTotranslate[0].GetComponent<Text>().text = "EĞITIM";
			TextTotranslate[1].GetComponent<Text>().text = "Serpukhov"; 
			TextTotranslate[2].GetComponent<Text>().text = "Eğitim";
			TextTotranslate[3].GetComponent<Text>().text = "Voroshilov Caddesi Boyunca";
			TextTotranslate[4].GetComponent<Text>().text = "Otobüs istasyonu – Tren istasyonu";
			TextTotranslate[5].GetComponent<Text>().text = "Sabah rotası";
			TextTotranslate[6].GetComponent<Text>().text = "Tren istasyonu- Otobüs istasyonu";
			TextTotranslate[7].GetComponent<Text>().text = "İkâmet bölgeleri";
			TextTotranslate[8].GetComponent<Text>().text = "Merkezi caddeler boyunca";
			TextTotranslate[9].GetComponent<Text>().text = "Sovetskaya Caddesi Boyunca";
			TextTotranslate[10].GetComponent<Text>().text = "Ring yolu";
			TextTotranslate[11].GetComponent<Text>().text = "YAPıMCıLAR";
			TextTotranslate[14].GetComponent<Text>().text = "Düz vites";
			TextTotranslate[15].GetComponent<Text>().text = "Öğretmenler toplantısı";
			TextTotranslate[16].GetComponent<Text>().text = "KARIYER";
			TextTotranslate[17].GetComponent<Text>().text = "Şehir seç:";
			TextTotranslate[18].GetComponent<Text>().text = "Kariyer modunda bütün şehir dolaşmanız için açıktır. İstediğiniz aracı ve rotayı seçebilirsiniz. Yolcuları taşıyarak para kazanın, onlar için yeni otobüsler ve yükseltmeler satın alın. Gidilecek günün saatini seçin - yoldaki yolcu ve araçların sayısı günün saatine göre değişir. Otobüslerinizi benzin istasyonlarından indirimli fiyatlarla veya garajda doldurmayı unutmayın; ancak daha pahalı olacaktır.";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Rusya";
			TextTotranslate[20].GetComponent<Text>().text = "Serpukhov Rusya'nın Moskova Oblastı'nda bir şehirdir. Serpukhov 1339 yılında kurulmuştur. Nüfusu 125817'dir. Serpukhov'da birçok yer vardır. 57 adet ortodoks kültürel mekânı da dâhil olmak üzere 108 tarihi eser bulunmaktadır. Serpukhov'da 600 kilometrelik yol vardır.";
			TextTotranslate[21].GetComponent<Text>().text = "GERI";
			TextTotranslate[22].GetComponent<Text>().text = "Düz vites";
			TextTotranslate[23].GetComponent<Text>().text = "Güzergah sayısı: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Güzergah sayısı: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Köln, Almanya";
			TextTotranslate[26].GetComponent<Text>().text = "SENARYO ILERLEMESINI SIL";
			TextTotranslate[32].GetComponent<Text>().text = "GERI";
			TextTotranslate[33].GetComponent<Text>().text = "Nasıl otobüs sürüleceğini öğrenin ve D sınıfı sürücü belgesi alın.";
			TextTotranslate[34].GetComponent<Text>().text = "BAŞLAT";
			TextTotranslate[50].GetComponent<Text>().text = "BAŞLAT";

			TextTotranslate[27].GetComponent<Text>().text = "Cologne";
			TextTotranslate[28].GetComponent<Text>().text = "Around the Park";
			TextTotranslate[29].GetComponent<Text>().text = "Evening route around the park.";
			TextTotranslate[30].GetComponent<Text>().text = "Tourists";
			TextTotranslate[31].GetComponent<Text>().text = "PLAY";
			TextTotranslate[35].GetComponent<Text>().text = "Cities";
			TextTotranslate[36].GetComponent<Text>().text = "Routes";
			TextTotranslate[37].GetComponent<Text>().text = "GENERAL";
			TextTotranslate[38].GetComponent<Text>().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text>().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text>().text = "CONTROLS";
			TextTotranslate[41].GetComponent<Text>().text = "CANCEL";
			TextTotranslate[42].GetComponent<Text>().text = "Press new button or move controller by axis. Press Esc to cancel.";
			TextTotranslate[43].GetComponent<Text>().text = "Driving";
			TextTotranslate[44].GetComponent<Text>().text = "Functions";
			TextTotranslate[45].GetComponent<Text>().text = "General";
			TextTotranslate[46].GetComponent<Text>().text = "Camera";
			TextTotranslate[47].GetComponent<Text>().text = "Sensitivity";
			TextTotranslate[48].GetComponent<Text>().text = "Controls Preset";
			TextTotranslate[49].GetComponent<Text>().text = "You can complete various routes in both cities with pre-set conditions. The routes can be different, starting from simple routes across the city and ending with tours on a huge modern bus. Depending on scenario, you can look at varied urban scenery, compare buses from different eras and get a link between number of passengers depending on weather and time of day.\nNew scenarios will unlock as you complete previous ones.";
			TextTotranslate[51].GetComponent<Text>().text = "Steering Whell";
			TextTotranslate[52].GetComponent<Text>().text = "A millionaire city named Cologne is the fourth for the population and third for the square in Germany, and is one of the biggest economical and cultural centers of the country. It's one of the oldest cities of Germany which played significant role in development of Europe for a very long time. It's one of the main transport centres in Europe. Public transport is well-developed in Cologne.";
		}
		// cn is on the exclusion list and does not set index 51, so that label keeps its scene
		// text.
		if (language == "cn") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "场景";
			Btn_Options.GetComponentInChildren<Text> ().text = "选项";
			Btn_Exit.GetComponentInChildren<Text> ().text = "退出";
			Btn_Back.GetComponentInChildren<Text> ().text = "后退";
			Btn_Back2.GetComponentInChildren<Text>().text = "后退";
			Btn_Autors.GetComponentInChildren<Text> ().text = "作者";
			Btn_Start.GetComponentInChildren<Text> ().text = "开始";
			if(VRText)
				VRText.GetComponent<Text>().text="按V来激活或者禁用虚拟现实VR模式。\n按R来回到中心位置。";
			TextTotranslate[0].GetComponent<Text>().text = "训练";
			TextTotranslate[1].GetComponent<Text>().text = "谢尔普霍夫"; 
			TextTotranslate[2].GetComponent<Text>().text = "训练";
			TextTotranslate[3].GetComponent<Text>().text = "沿着伏罗希洛夫街道";
			TextTotranslate[4].GetComponent<Text>().text = "公交车站——火车站";
			TextTotranslate[5].GetComponent<Text>().text = "早晨线路";
			TextTotranslate[6].GetComponent<Text>().text = "火车站——公交车站";
			TextTotranslate[7].GetComponent<Text>().text = "居民住宅";
			TextTotranslate[8].GetComponent<Text>().text = "沿着中心街道";
			TextTotranslate[9].GetComponent<Text>().text = "沿着苏维埃茨卡亚街道";
			TextTotranslate[10].GetComponent<Text>().text = "环线";
			TextTotranslate[11].GetComponent<Text>().text = "作者";
			TextTotranslate[14].GetComponent<Text>().text = "手动变速器";
			TextTotranslate[15].GetComponent<Text>().text = "教师会议";
			TextTotranslate[16].GetComponent<Text>().text = "职业生涯";
			TextTotranslate[17].GetComponent<Text>().text = "选择城市：";
			TextTotranslate[18].GetComponent<Text>().text = "在生涯模式中，整个城市都可以提供给你。你可以自由选择公交车和目的地。通过运送乘客来赚钱，购买新公交车和升级。选择一天出发的时间——路上的乘客和车的数量取决于时间。别忘了在加油站以便宜的价格加燃料，或在车库加燃料，但价格会贵一些。";
			TextTotranslate[19].GetComponent<Text>().text = "俄罗斯，Serpukhov";
			TextTotranslate[20].GetComponent<Text>().text = "谢尔普霍夫是俄罗斯莫斯科州的一个城市。谢尔普霍夫成立于1339年。它的人口数量是125817。谢尔普霍夫有许多景点。有108个历史古迹，包括57个正统文化景点。谢尔普霍夫有600公里的道路。";
			TextTotranslate[21].GetComponent<Text>().text = "后退";
			TextTotranslate[22].GetComponent<Text>().text = "手动变速器";
			TextTotranslate[23].GetComponent<Text>().text = "路线数量：18";
			TextTotranslate[24].GetComponent<Text>().text = "路线数量：5";
			TextTotranslate[25].GetComponent<Text>().text = "德国，科隆";
			TextTotranslate[26].GetComponent<Text>().text = "删除生涯进度";
			TextTotranslate[32].GetComponent<Text>().text = "后退";
			TextTotranslate[33].GetComponent<Text>().text = "学习如何驾驶公交车，取得D级驾照。";
			TextTotranslate[34].GetComponent<Text>().text = "开始";
			TextTotranslate[50].GetComponent<Text>().text = "开始";

			TextTotranslate[27].GetComponent<Text>().text = "科隆";
			TextTotranslate[28].GetComponent<Text>().text = "环绕公园";
			TextTotranslate[29].GetComponent<Text>().text = "环绕公园的傍晚路线。";
			TextTotranslate[30].GetComponent<Text>().text = "游客";
			TextTotranslate[31].GetComponent<Text>().text = "游玩";
			TextTotranslate[35].GetComponent<Text>().text = "城市";
			TextTotranslate[36].GetComponent<Text>().text = "路线";
			TextTotranslate[37].GetComponent<Text>().text = "通用";
			TextTotranslate[38].GetComponent<Text>().text = "视频";
			TextTotranslate[39].GetComponent<Text>().text = "音频";
			TextTotranslate[40].GetComponent<Text>().text = "控制";
			TextTotranslate[41].GetComponent<Text>().text = "取消";
			TextTotranslate[42].GetComponent<Text>().text = "输入新的按键或输入控制器的轴方向键。按Esc取消。";
			TextTotranslate[43].GetComponent<Text>().text = "驾驶";
			TextTotranslate[44].GetComponent<Text>().text = "功能";
			TextTotranslate[45].GetComponent<Text>().text = "通用";
			TextTotranslate[46].GetComponent<Text>().text = "摄像机";
			TextTotranslate[47].GetComponent<Text>().text = "敏感度";
			TextTotranslate[48].GetComponent<Text>().text = "控制预设";
			TextTotranslate[49].GetComponent<Text>().text = "在这两个城市，您可以在预先设定的条件下完成各种路线。这些路线可能不同，从穿过城市的简单路线开始，到乘坐大型现代公交结束。根据不同的场景，您可以查看不同的城市景观，比较不同时代的公交车，并根据天气和一天中的时间在乘客数量之间建立联系。\n完成之前的场景后，新场景将解锁。";
			presetDropDown.RebuildDropDown("自定义", "默认");
			TextTotranslate[52].GetComponent<Text>().text = "一座名为科隆的富翁城市是德国第四大人口的城市，有德国第三大广场，也是德国最大的经济和文化中心之一。它是德国历史最悠久的城市之一，长期以来对欧洲的发展起着重要的作用。它是欧洲主要的交通中心之一。科隆的公共交通非常发达。";
		}
		// ro is on the exclusion list. It writes Romanian labels for most indices but English
		// strings for 51 and 52.
		if (language == "ro") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "SCENARII";
			Btn_Options.GetComponentInChildren<Text> ().text = "OPȚIUNI";
			Btn_Exit.GetComponentInChildren<Text> ().text = "IEȘIRE";
			Btn_Back.GetComponentInChildren<Text> ().text = "INAPOI";
			Btn_Back2.GetComponentInChildren<Text>().text = "INAPOI";
			Btn_Autors.GetComponentInChildren<Text> ().text = "AUTORI";
			Btn_Start.GetComponentInChildren<Text> ().text = "START";
			if(VRText)
				VRText.GetComponent<Text>().text="Apasă butonul V pentru a activa sau dezactiva modul VR\nApasă R pentru recentrare";
			TextTotranslate[0].GetComponent<Text>().text = "INSTRUIRE";
			TextTotranslate[1].GetComponent<Text>().text = "Serpukhov"; 
			TextTotranslate[2].GetComponent<Text>().text = "Instruire";
			TextTotranslate[3].GetComponent<Text>().text = "De-a lungul străzii Voroshilov";
			TextTotranslate[4].GetComponent<Text>().text = "Statia de autobuz - Gara";
			TextTotranslate[5].GetComponent<Text>().text = "Dimineața";
			TextTotranslate[6].GetComponent<Text>().text = "Gara - Statie de autobuz";
			TextTotranslate[7].GetComponent<Text>().text = "Locuințe rezidențiale";
			TextTotranslate[8].GetComponent<Text>().text = "De-a lungul străzilor centrale";
			TextTotranslate[9].GetComponent<Text>().text = "De-a lungul străzii Sovetskaya";
			TextTotranslate[10].GetComponent<Text>().text = "Drum de centură";
			TextTotranslate[11].GetComponent<Text>().text = "AUTORI";
			TextTotranslate[14].GetComponent<Text>().text = "Transmisie Manuală";
			TextTotranslate[15].GetComponent<Text>().text = "Întâlnirea profesorilor";
			TextTotranslate[16].GetComponent<Text>().text = "CARIERĂ";
			TextTotranslate[17].GetComponent<Text>().text = "Selectați orașul:";
			TextTotranslate[18].GetComponent<Text>().text = "În modul Carieră, întregul oraș este disponibil pentru dvs. Puteți alege liber un autobuz și o destinație. Câștigați bani prin transportul de pasageri, cumpărați autobuze noi și upgrade-uri pentru ele. Alegeți ora de plecare. Numărul de pasageri și mașinile de pe drum depind de timpul zilei. Nu uitați să realimentați autobuzul la benzinării la un preț avantajos sau în garaj va fi mult mai scump.";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Russia";
			TextTotranslate[20].GetComponent<Text>().text = "Serpukhov este un oraș din Moscova Oblast, Rusia. Serpukhov a fost înființată în 1339. Populația sa este de 125817 persoane. Există multe atracții turistice în Serpukhov. Există 108 monumente istorice, inclusiv 57 de obiective culturale ortodoxe. Există 600 de kilometri de drum în Serpukhov.";
			TextTotranslate[21].GetComponent<Text>().text = "INAPOI";
			TextTotranslate[22].GetComponent<Text>().text = "Transmisie Manuală";
			TextTotranslate[23].GetComponent<Text>().text = "Numărul de rute: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Numărul de rute: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Köln, Germania";
			TextTotranslate[26].GetComponent<Text>().text = "ȘTERGEȚI PROGRESUL CAMPANIEI";
			TextTotranslate[32].GetComponent<Text>().text = "INAPOI";
			TextTotranslate[33].GetComponent<Text>().text = "Aflați cum să conduceți un autobuz și să obțineți permisul de conducere de categoria D.";
			TextTotranslate[34].GetComponent<Text>().text = "START";
			TextTotranslate[50].GetComponent<Text>().text = "START";
			TextTotranslate[27].GetComponent<Text>().text = "Cologne";
			TextTotranslate[28].GetComponent<Text>().text = "Pe langa Parc";
			TextTotranslate[29].GetComponent<Text>().text = "Seara pe langa Parc";
			TextTotranslate[30].GetComponent<Text>().text = "Turisti";
			TextTotranslate[31].GetComponent<Text>().text = "JOACA";
			TextTotranslate[35].GetComponent<Text>().text = "Orase";
			TextTotranslate[36].GetComponent<Text>().text = "Rute";
			TextTotranslate[37].GetComponent<Text>().text = "GENERAL";
			TextTotranslate[38].GetComponent<Text>().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text>().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text>().text = "CONTROALE";
			TextTotranslate[41].GetComponent<Text>().text = "ANULARE";
			TextTotranslate[42].GetComponent<Text>().text = "Apasa un nou buton sau gliseaza de pe controller. Apasa Esc pentru anulare.";
			TextTotranslate[43].GetComponent<Text>().text = "Conducere";
			TextTotranslate[44].GetComponent<Text>().text = "Functii";
			TextTotranslate[45].GetComponent<Text>().text = "General";
			TextTotranslate[46].GetComponent<Text>().text = "Camera";
			TextTotranslate[47].GetComponent<Text>().text = "Sensitivitate";
			TextTotranslate[48].GetComponent<Text>().text = "Presetari controale";
			TextTotranslate[49].GetComponent<Text>().text = "Aveți posibilitatea să finalizați diferite rute în ambele orașe cu condiții prestabilite. Rutele pot fi diferite, pornind de la rute simple în oraș și terminând cu excursii pe un autobuz modern. În funcție de scenariu, puteți să vă uitați la diverse peisaje urbane, să comparați autobuzele din epoci diferite și să obțineți o legătură între numărul de pasageri, în funcție de vreme și de timpul din zi.\nNoi scenarii se vor debloca în timp ce le completați pe cele anterioare.";
			presetDropDown.RebuildDropDown("Personalizat", "Implicit");
			TextTotranslate[51].GetComponent<Text>().text = "Steering Whell";
			TextTotranslate[52].GetComponent<Text>().text = "A millionaire city named Cologne is the fourth for the population and third for the square in Germany, and is one of the biggest economical and cultural centers of the country. It's one of the oldest cities of Germany which played significant role in development of Europe for a very long time. It's one of the main transport centres in Europe. Public transport is well-developed in Cologne.";
		}
		// Last block. Like tr, pl uses English for 27 to 52 and relies on the fallback for its
		// preset labels.
		if (language == "pl") 
		{
			Btn_NewGame.GetComponentInChildren<Text>().text = "SCENARIUSZE";
			Btn_Options.GetComponentInChildren<Text> ().text = "OPCJE";
			Btn_Exit.GetComponentInChildren<Text> ().text = "WYJDŹ";
			Btn_Back.GetComponentInChildren<Text> ().text = "COFNIJ";
			Btn_Back2.GetComponentInChildren<Text>().text = "COFNIJ";
			Btn_Autors.GetComponentInChildren<Text> ().text = "AUTORZY";
			Btn_Start.GetComponentInChildren<Text> ().text = "START";
			if(VRText)
				VRText.GetComponent<Text>().text="Naciśnij przycisk V, aby aktywować lub dezaktywować tryb VR\nNaciśnij klawisz R, aby wejść ponownie.";
			TextTotranslate[0].GetComponent<Text>().text = "TRENING";
			TextTotranslate[1].GetComponent<Text>().text = "Serpukhov"; 
			TextTotranslate[2].GetComponent<Text>().text = "Trening";
			TextTotranslate[3].GetComponent<Text>().text = "Wzdłuż ul. Woroszyłowa";
			TextTotranslate[4].GetComponent<Text>().text = "Przystanek autpobusowy - Dworzec kolejowy";
			TextTotranslate[5].GetComponent<Text>().text = "Poranny szlak";
			TextTotranslate[6].GetComponent<Text>().text = "Stacja kolejowa - Dworzec autobusowy";
			TextTotranslate[7].GetComponent<Text>().text = "Kwatery mieszkalna";
			TextTotranslate[8].GetComponent<Text>().text = "Wzdłuż centralnych ulic";
			TextTotranslate[9].GetComponent<Text>().text = "Wzdłuż ulicy Sowieckiej";
			TextTotranslate[10].GetComponent<Text>().text = "Obwodnica";
			TextTotranslate[11].GetComponent<Text>().text = "DEWELOPERZY";
			TextTotranslate[14].GetComponent<Text>().text = "Skrzynia manualna";
			TextTotranslate[15].GetComponent<Text>().text = "Spotkanie nauczycieli";
			TextTotranslate[16].GetComponent<Text>().text = "KARIERA";
			TextTotranslate[17].GetComponent<Text>().text = "Wybierz miasto:";
			TextTotranslate[18].GetComponent<Text>().text = "W trybie kariery masz dostępne całe miasto, możesz jeździć czym i gdzie chcesz. Zarabiaj pieniądze, przewożąc pasażerów, kupuj nowe autobusy i ulepszenia. Wybierz godzinę odjazdu - liczba pasażerów i samochodów na drodze zależy od pory dnia. Nie zapomnij zatankować autobusu na stacjach benzynowych po okazyjnej cenie lub w garażu, ale pamiętaj że będzie to droższe.";
			TextTotranslate[19].GetComponent<Text>().text = "Serpukhov, Rosja";
			TextTotranslate[20].GetComponent<Text>().text = "Serpukhov to miasto w obwodzie Moskiewskim w Rosji. Serpukhov został założony w 1339 roku. Jego populacja wynosi 125817 ludzi. W Serpukhovie jest wiele zabytków. 108 zabytków, w tym 57 ortodoksyjnych zabytków kultury.";
			TextTotranslate[21].GetComponent<Text>().text = "COFNIJ";
			TextTotranslate[22].GetComponent<Text>().text = "Skrzynia manualna";
			TextTotranslate[23].GetComponent<Text>().text = "Liczba tras: 18";
			TextTotranslate[24].GetComponent<Text>().text = "Liczba tras: 5";
			TextTotranslate[25].GetComponent<Text>().text = "Kolonia, Niemcy";
			TextTotranslate[26].GetComponent<Text>().text = "Usuń postępy";
			TextTotranslate[32].GetComponent<Text>().text = "COFNIJ";
			TextTotranslate[33].GetComponent<Text>().text = "Dowiedz się, jak prowadzić autobus i uzyskać prawo jazdy kategorii D.";
			TextTotranslate[34].GetComponent<Text>().text = "START";
			TextTotranslate[50].GetComponent<Text>().text = "START";

			TextTotranslate[27].GetComponent<Text>().text = "Cologne";
			TextTotranslate[28].GetComponent<Text>().text = "Around the Park";
			TextTotranslate[29].GetComponent<Text>().text = "Evening route around the park.";
			TextTotranslate[30].GetComponent<Text>().text = "Tourists";
			TextTotranslate[31].GetComponent<Text>().text = "PLAY";
			TextTotranslate[35].GetComponent<Text>().text = "Cities";
			TextTotranslate[36].GetComponent<Text>().text = "Routes";
			TextTotranslate[37].GetComponent<Text>().text = "GENERAL";
			TextTotranslate[38].GetComponent<Text>().text = "VIDEO";
			TextTotranslate[39].GetComponent<Text>().text = "AUDIO";
			TextTotranslate[40].GetComponent<Text>().text = "CONTROLS";
			TextTotranslate[41].GetComponent<Text>().text = "CANCEL";
			TextTotranslate[42].GetComponent<Text>().text = "Press new button or move controller by axis. Press Esc to cancel.";
			TextTotranslate[43].GetComponent<Text>().text = "Driving";
			TextTotranslate[44].GetComponent<Text>().text = "Functions";
			TextTotranslate[45].GetComponent<Text>().text = "General";
			TextTotranslate[46].GetComponent<Text>().text = "Camera";
			TextTotranslate[47].GetComponent<Text>().text = "Sensitivity";
			TextTotranslate[48].GetComponent<Text>().text = "Controls Preset";
			TextTotranslate[49].GetComponent<Text>().text = "You can complete various routes in both cities with pre-set conditions. The routes can be different, starting from simple routes across the city and ending with tours on a huge modern bus. Depending on scenario, you can look at varied urban scenery, compare buses from different eras and get a link between number of passengers depending on weather and time of day.\nNew scenarios will unlock as you complete previous ones.";
			TextTotranslate[51].GetComponent<Text>().text = "Steering Whell";
			TextTotranslate[52].GetComponent<Text>().text = "A millionaire city named Cologne is the fourth for the population and third for the square in Germany, and is one of the biggest economical and cultural centers of the country. It's one of the oldest cities of Germany which played significant role in development of Europe for a very long time. It's one of the main transport centres in Europe. Public transport is well-developed in Cologne.";
		}
	}
}
