/*
 * Shows a paused panel for choosing how the vehicle is driven and passes the choice to
 * VehicleStandardInput and Rotate. Outside free mode, Start finds those components on the
 * Player-tagged object and sets both to control 1. It also opens the panel automatically when a
 * joystick is present, and Start wires the four buttons in every mode. While the panel is open,
 * Update keeps time stopped and pins the player in place, and F1 opens or closes the panel.
 */
using EVP;
using FreeMode;
using FreeMode.Garage;
using UnityEngine;
using UnityEngine.UI;

public class ControlInput : MonoBehaviour {
	/// <summary>
	/// The click handlers pass plain integers to setControl rather than this enum.
	/// </summary>
	public enum Control {
		Key,
		Gamepad,
		Mouse,
		Rul
	}

	public Button keyButton;
	public Button mouseButton;
	public Button gamepadButton;
	public Button rulButton;
	public Toggle dontShowToggle;
	public Text text1;
	public Text text2;

	public GameObject inputcanvas;
	public VehicleStandardInput VehInput;
	public BusControl BusControlScript;
	public Tutorial BusControlScriptTutorial;
	public Rotate rotate;
	public Control control;
	/// <summary>
	/// Player position saved in OnEnable and ShowWindow. Update writes it back every frame while
	/// the panel is open, so the vehicle stays where it was when the panel appeared.
	/// </summary>
	private Vector3 savedBusTransform;
	/// <summary>
	/// Read only in Start, where true stops a connected joystick from opening the panel. It is set
	/// from dontShowToggle when a choice is made.
	/// </summary>
	public bool dontShowThisAgainAtStart;
	/// <summary>
	/// 1 key, 2 mouse, 3 gamepad, 4 Rul, matching the four button handlers.
	/// </summary>
	private int selectedControl;

	private void OnEnable() {
		if(GameObject.FindGameObjectWithTag("Player")) {
			this.savedBusTransform = GameObject.FindGameObjectWithTag("Player").transform.position;
		}
	}
		
	void Start () {
		// In free mode the lookups and the default control of 1 are skipped, so the inspector
		// references are used as assigned.
		if (!FreeModeController.isFreemodeRunning) {
			if (!BusControlScript) {
				// The tutorial scene reads Tutorial instead of BusControl from the Player, so only
				// one of the two references gets set. CloseAndContinueGame and Update tell the
				// scenes apart by which one is non-null.
				if(Application.loadedLevelName == "tutorial") {
					this.BusControlScriptTutorial = GameObject.FindGameObjectWithTag("Player").GetComponent<Tutorial>();
				}
				else {
					this.BusControlScript = GameObject.FindGameObjectWithTag("Player").GetComponent<BusControl>();
				}
			}
			else {
				this.BusControlScript = this.BusControlScript.GetComponent<BusControl>();
			}
			if (!VehInput) {
				this.VehInput = GameObject.FindGameObjectWithTag("Player").GetComponent<VehicleStandardInput>();
			}
			else {
				this.VehInput = this.VehInput.GetComponent<VehicleStandardInput>();
			}
			if (!rotate) {
				rotate = GameObject.Find("RUL").GetComponent<Rotate>();
			}
			else {
				rotate = rotate.GetComponent<Rotate>();
			}
			this.VehInput.setControl(1);
			this.rotate.setControl(1);
			if(Input.GetJoystickNames().Length != 0 && !this.dontShowThisAgainAtStart) {
				this.ShowWindow();
			}
		}
		// Listeners are added in Start, which runs once per component, so re-enabling the object
		// does not register them twice.
		this.keyButton.GetComponent<Button> ().onClick.AddListener (new UnityEngine.Events.UnityAction (this.TaskOnClick));
		this.mouseButton.GetComponent<Button> ().onClick.AddListener (new UnityEngine.Events.UnityAction (this.TaskOnClick2));
		this.gamepadButton.GetComponent<Button> ().onClick.AddListener (new UnityEngine.Events.UnityAction (this.TaskOnClick3));
		this.rulButton.GetComponent<Button> ().onClick.AddListener (new UnityEngine.Events.UnityAction (this.TaskOnClick4));
	}
				
	private void TaskOnClick () {
		this.selectedControl = 1;
		this.UpdateSettingsForBus();
		this.CloseAndContinueGame();
	}

	private void TaskOnClick2 () {
		this.selectedControl = 2;
		this.UpdateSettingsForBus();
		this.CloseAndContinueGame();
	}

	private void TaskOnClick3 () {
		this.selectedControl = 3;
		this.UpdateSettingsForBus();
		this.CloseAndContinueGame();
	}
	private void TaskOnClick4() {
		this.selectedControl = 4;
		this.UpdateSettingsForBus();
		this.CloseAndContinueGame();
	}

	/// <summary>
	/// Shared ending of all four handlers. It remembers the toggle, moves the tutorial to its first
	/// step when in that scene, hides the panel and resumes time.
	/// </summary>
	private void CloseAndContinueGame() {
		this.dontShowThisAgainAtStart = this.dontShowToggle.isOn;
		if(BusControlScriptTutorial != null) {
			BusControlScriptTutorial.StepOne();
		}
		this.inputcanvas.SetActive (false);
		Time.timeScale = 1f;
	}

	private void Update () {
		// These are reasserted each frame, so while the panel shows, time stays at 0 and the
		// cursor stays visible even if something else changes them.
		if (this.inputcanvas.active) {
			Cursor.visible = true;
			Time.timeScale = 0f;
		}
		if (this.inputcanvas.active && GameObject.FindGameObjectWithTag ("Player")) {
			GameObject.FindGameObjectWithTag ("Player").transform.position = this.savedBusTransform;
		}
		// F1 is ignored in free mode while the garage is open, and works whenever free mode is
		// off.
		if ((FreeModeController.isFreemodeRunning && !GarageController.sceneSingleton.IsGarageOpened) || !FreeModeController.isFreemodeRunning) {
			if (Input.GetKeyDown (KeyCode.F1)) {
				// F1 on an open panel closes it without changing the control choice. Time resumes
				// only if a Tutorial or BusControl reference exists.
				if (this.inputcanvas.active) {
					if (BusControlScriptTutorial) {
						Time.timeScale = 1f;
						BusControlScriptTutorial.StepOne();
					}
					if (this.BusControlScript) {
						Time.timeScale = 1f;
					}
					this.inputcanvas.SetActive (false);
					Cursor.visible = false;
					return;
				}
				// The panel opens only at normal time scale, so F1 does nothing while the game is
				// paused or slowed.
				if (Time.timeScale == 1f) {
					this.ShowWindow();
				}
			}
		}
	}

	/// <summary>
	/// The texts are picked by the stored language code, and an unknown or missing code leaves them
	/// as they were. The method then shows the panel, pauses time and saves the player position for
	/// Update to hold.
	/// </summary>
	public void ShowWindow() {
		if(FileBasedPrefs.GetString("language","") == "ru") {
			this.text1.text = "Выберите способ управления транспортным средством";
			this.text2.text = "С геймпада нельзя управлять транспортным средством с ручной коробкой передач. Чтобы закрыть панель нажмите F1";
		}
		if(FileBasedPrefs.GetString("language","") == "en") {
			this.text1.text = "Choose a mode of driving a vehicle";
			this.text2.text = "You cannot drive a vehicle with the manual gearbox from the gamepad.\nTo close the panel, press F1";
		}
		if(FileBasedPrefs.GetString("language","") == "br") {
			this.text1.text = "Escolha um metodo de direção";
			this.text2.text = "Você não pode dirigir um veículo usando cambio manual do gamepad.\nPara fechar o painel, aperte F1";
		}
		if(FileBasedPrefs.GetString("language","") == "de") {
			this.text1.text = "Wähle eine Fahrmethode";
			this.text2.text = "Fahren mit dem Schaltgetriebe des Controllers nicht möglich.\n Drücke F1 um die Einblendung zu schließen";
		}
		if(FileBasedPrefs.GetString("language","") == "es") {
			this.text1.text = "Elija un modo de conducir un vehículo";
			this.text2.text = "No puedes conducir un vehículo con la caja de cambios manual desde el Joystick.\n Para cerrar el panel, presiona F1";
		}
		if(FileBasedPrefs.GetString("language","") == "fr") {
			this.text1.text = "Choisis un mode de conduite de véhicule";
			this.text2.text = "Tu ne peux pas conduire un véhicule avec une boite manuelle avec une manette. \n Pour fermer le menu, presse F1";
		}
		if(FileBasedPrefs.GetString("language","") == "ko") {
			this.text1.text = "차량 주행 모드를 선택하세요";
			this.text2.text = "게임 패드로는 수동 기어로 차량을 운전할 수 없습니다.\n패널을 닫으려면 F1을 누르세요.";
		}
		if(FileBasedPrefs.GetString("language","") == "it") {
			this.text1.text = "Scegli una modalità di guida di un veicolo";
			this.text2.text = "Non è possibile guidare un veicolo con il cambio manuale dal gamepad.\nPer chiudere il pannello, premere F1.";
		}
		if(FileBasedPrefs.GetString("language","") == "cz") {
			this.text1.text = "Vyberte režim řízení vozidla";
			this.text2.text = "Na ovladači nemůžete řídit vozidlo s manuálním řazením. Pro zavření tohoto panelu stiskněte F1.";
		}
		if(FileBasedPrefs.GetString("language","") == "tr") {
			this.text1.text = "Aracı süreceğiniz sürüş modunu seçin";
			this.text2.text = "Oyun kolunda aracı düz viteste süremezsiniz. Paneli kapatmak için F1 tuşuna basın.";
		}
		if(FileBasedPrefs.GetString("language","") == "cn") {
			this.text1.text = "选择驾驶车辆的模式";
			this.text2.text = "你不能使用游戏手柄驾驶手动挡车辆。按F1来关闭面板。";
		}
		if(FileBasedPrefs.GetString("language","") == "ro") {
			this.text1.text = "Alege metodalitatea de a conduce vehiculul";
			this.text2.text = "Nu puteti conduce un vehicul cu cutie manuala de pe gamepad. Pentru a închide panoul, apăsați F1";
		}
		if(FileBasedPrefs.GetString("language","") == "pl") {
			this.text1.text = "Wybierz tryb prowadzenia pojazdu";
			this.text2.text = "Nie można prowadzić pojazdu z ręczną skrzynią biegów z gamepada. Aby zamknąć panel, naciśnij F1";
		}
		this.inputcanvas.SetActive (true);
		Time.timeScale = 0f;
		Cursor.visible = true;
		if(GameObject.FindGameObjectWithTag("Player")) {
			this.savedBusTransform = GameObject.FindGameObjectWithTag("Player").transform.position;
		}
	}

	/// <summary>
	/// Both components receive the same number from 1 to 4.
	/// </summary>
	public void UpdateSettingsForBus() {
		this.VehInput.setControl(selectedControl);
		this.rotate.setControl(selectedControl);
	}
}
