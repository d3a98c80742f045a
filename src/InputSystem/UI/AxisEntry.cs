/*
 * Fills one settings row for an input axis from an AxisAction and wires the row's controls back to
 * that action. SetupByAxisAction reads the stored language code and picks a display name for the
 * action's Name. For recognised codes it also picks captions for the four label texts. It then
 * copies the action's axis, dead zone, sensitivity and inversion into the dropdown, sliders and
 * toggle, and attaches handlers that write changes back. The action is kept in a field so the
 * auto-detect button and invert toggle, which fire later, act on the same action; auto-detection
 * hands it to Settings and gets the chosen axis name back through OnEndAxisSetup.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InputSystem.UI
{
	/// <summary>
	/// Every display name chosen below goes through SetName, inherited from SettingsEntry.
	/// </summary>
	public class AxisEntry : SettingsEntry
	{
		/// <summary>
		/// These four captions are overwritten by SetupByAxisAction only for the recognised
		/// language codes; for any other code they keep whatever text they already had.
		/// </summary>
		public Text DeadZoneText;

		public Text SensText;

		public Text InvertText;

		public Text AutoDetectText;

		/// <summary>
		/// These are private but serialized, so the controls are assigned on the prefab or scene
		/// rather than in code. SetupByAxisAction uses each of them without a null check, so all
		/// five must be set.
		/// </summary>
		[SerializeField]
		private AxisDropdown axisDropdown;

		[SerializeField]
		private Button autoAxisButton;

		[SerializeField]
		private AxisSlider sensivitySlider;

		[SerializeField]
		private AxisSlider deadZoneSlider;

		[SerializeField]
		private Toggle invertToggle;

		/// <summary>
		/// OnAutoAxisButtonClick and OnInvertToggleClick both read this field, so they depend on
		/// SetupByAxisAction having run first.
		/// </summary>
		private AxisAction axisAction;

		public void SetupByAxisAction(AxisAction axisAction)
		{
			// The action is stored before anything else so that the handlers attached at the end
			// of this method, and any later click, act on this same action.
			this.axisAction = axisAction;
			// The language preference is read again for each branch test, with an empty default,
			// so a missing key or an unlisted code falls through every test to the final else.
			// Each of the eleven recognised codes maps the same twelve Name values and sets the
			// same four captions.
			if (FileBasedPrefs.GetString("language", "") == "ru")
			{
				// If Name matches none of these cases, SetName is not called and the row keeps
				// whatever name it had; the captions below are still set because they sit outside
				// the switch.
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					// The escaped literals are display text like the plain ones in later branches;
					// keep the escape sequences intact when editing.
					SetName("\u0413\u0430\u0437");
					break;
				case "BrakeAxis":
					SetName("\u0422\u043e\u0440\u043c\u043e\u0437");
					break;
				case "Vertical":
					SetName("\u0412\u0435\u0440\u0442\u0438\u043a\u0430\u043b\u044c");
					break;
				case "Horizontal":
					SetName("\u0413\u043e\u0440\u0438\u0437\u043e\u043d\u0442\u0430\u043b\u044c");
					break;
				case "CameraMoveUpDown":
					SetName("\u041a\u0430\u043c\u0435\u0440\u0430 \u0432\u0432\u0435\u0440\u0445 \u0438 \u0432\u043d\u0438\u0437");
					break;
				case "CameraMoveLeftRight":
					SetName("\u041a\u0430\u043c\u0435\u0440\u0430 \u0432\u043b\u0435\u0432\u043e \u0438 \u0432\u043f\u0440\u0430\u0432\u043e");
					break;
				case "HorizontalGamepad":
					SetName("\u0413-\u0442\u0430\u043b\u044c \u0434\u043b\u044f \u0433\u0435\u0439\u043c\u043f\u0430\u0434\u0430");
					break;
				case "VerticalGamepad":
					SetName("\u0412-\u043a\u0430\u043b\u044c \u0434\u043b\u044f \u0433\u0435\u0439\u043c\u043f\u0430\u0434\u0430");
					break;
				case "SteeringWheel":
					SetName("\u0420\u0443\u043b\u0435\u0432\u043e\u0435 \u043a\u043e\u043b\u0435\u0441\u043e");
					break;
				case "Clutch":
					SetName("\u0421\u0446\u0435\u043f\u043b\u0435\u043d\u0438\u0435");
					break;
				case "MenuNavigationX":
					SetName("\u041d\u0430\u0432\u0438\u0433\u0430\u0446\u0438\u044f \u0432 \u043c\u0435\u043d\u044e X");
					break;
				case "MenuNavigationY":
					SetName("\u041d\u0430\u0432\u0438\u0433\u0430\u0446\u0438\u044f \u0432 \u043c\u0435\u043d\u044e Y");
					break;
				}
				// These caption assignments run whichever case matched, or none.
				AutoDetectText.text = "Авто Захват";
				DeadZoneText.text = "Мёртвая зона";
				SensText.text = "Чувствительность";
				InvertText.text = "Инвертировать";
			}
			else if (FileBasedPrefs.GetString("language", "") == "en")
			{
				// The cases are keyed on the same Name strings as every other branch. When adding
				// an action, a case has to be added to each language branch, or that language
				// leaves the row's name unset.
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("Throttle");
					break;
				case "BrakeAxis":
					SetName("Brake");
					break;
				case "Vertical":
					SetName("Vertical");
					break;
				case "Horizontal":
					SetName("Horizontal");
					break;
				case "CameraMoveUpDown":
					SetName("Camera up/down");
					break;
				case "CameraMoveLeftRight":
					SetName("Camera left/right");
					break;
				case "HorizontalGamepad":
					SetName("Horizontal (Gamepad)");
					break;
				case "VerticalGamepad":
					SetName("Vertical (Gamepad)");
					break;
				case "SteeringWheel":
					SetName("Steering wheel");
					break;
				case "Clutch":
					SetName("Clutch");
					break;
				case "MenuNavigationX":
					SetName("Menu navigation (X axis)");
					break;
				case "MenuNavigationY":
					SetName("Menu navigation (Y axis)");
					break;
				}
				AutoDetectText.text = "Auto Capture";
				DeadZoneText.text = "Dead zone";
				SensText.text = "Sensitivity ";
				InvertText.text = "Invert";
			}
			else if (FileBasedPrefs.GetString("language", "") == "fr")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("Régulateur de vitesse");
					break;
				case "BrakeAxis":
					SetName("Frein");
					break;
				case "Vertical":
					SetName("Vertical");
					break;
				case "Horizontal":
					SetName("Horizontal");
					break;
				case "CameraMoveUpDown":
					SetName("Caméra verticale");
					break;
				case "CameraMoveLeftRight":
					SetName("Caméra horizontale");
					break;
				case "HorizontalGamepad":
					SetName("Horizontal (manette)");
					break;
				case "VerticalGamepad":
					SetName("Vertical (manette)");
					break;
				case "SteeringWheel":
					SetName("Volant");
					break;
				case "Clutch":
					SetName("Embrayage");
					break;
				case "MenuNavigationX":
					SetName("Navigation des menus (axe X)");
					break;
				case "MenuNavigationY":
					SetName("Navigation des menus (axe Y)");
					break;
				}
				AutoDetectText.text = "Capture automatique";
				DeadZoneText.text = "Zone morte";
				SensText.text = "Sensibilité";
				InvertText.text = "Inverser";
			}
			else if (FileBasedPrefs.GetString("language", "") == "cz")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("Plyn");
					break;
				case "BrakeAxis":
					SetName("Brzda");
					break;
				case "Vertical":
					SetName("Svisle");
					break;
				case "Horizontal":
					// Escapes and plain letters mix within one literal here; it is still a single
					// string passed to SetName.
					SetName("Vodorovn\u011b");
					break;
				case "CameraMoveUpDown":
					SetName("Kamera nahoru/dolů");
					break;
				case "CameraMoveLeftRight":
					SetName("Kamera doleva/doprava");
					break;
				case "HorizontalGamepad":
					SetName("Vodorovn\u011b (hern\u00ed ovlada\u010d)");
					break;
				case "VerticalGamepad":
					SetName("Svisle (hern\u00ed ovlada\u010d)");
					break;
				case "SteeringWheel":
					SetName("Volant");
					break;
				case "Clutch":
					SetName("Spojka");
					break;
				case "MenuNavigationX":
					SetName("Navigace v menu (osa X)");
					break;
				case "MenuNavigationY":
					SetName("Navigace v menu (osa Y)");
					break;
				}
				AutoDetectText.text = "Automaticky zachytit";
				DeadZoneText.text = "Mrtvá zóna";
				SensText.text = "Citlivost";
				InvertText.text = "P\u0159evr\u00e1tit";
			}
			else if (FileBasedPrefs.GetString("language", "") == "ro")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("Accelerație");
					break;
				case "BrakeAxis":
					SetName("Frână");
					break;
				case "Vertical":
					SetName("Vertical");
					break;
				case "Horizontal":
					SetName("Orizontal");
					break;
				case "CameraMoveUpDown":
					SetName("Cameră sus/jos");
					break;
				case "CameraMoveLeftRight":
					SetName("Cameră stânga/dreapta");
					break;
				case "HorizontalGamepad":
					SetName("Orizontal (Gamepad)");
					break;
				case "VerticalGamepad":
					SetName("Vertical (Gamepad)");
					break;
				case "SteeringWheel":
					SetName("Volan");
					break;
				case "Clutch":
					SetName("Ambreiaj");
					break;
				case "MenuNavigationX":
					SetName("Navigarea prin meniu (axa X)");
					break;
				case "MenuNavigationY":
					SetName("Navigarea prin meniu (axa Y)");
					break;
				}
				AutoDetectText.text = "Captură automată";
				DeadZoneText.text = "Zona moartă";
				SensText.text = "Sensivitate";
				InvertText.text = "Inversare";
			}
			else if (FileBasedPrefs.GetString("language", "") == "es")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("Acelerador");
					break;
				case "BrakeAxis":
					SetName("Freno");
					break;
				case "Vertical":
					SetName("Vertical");
					break;
				case "Horizontal":
					SetName("Horizontal");
					break;
				case "CameraMoveUpDown":
					SetName("Cámara Arriba/Abajo");
					break;
				case "CameraMoveLeftRight":
					SetName("Cámara Izquierda/Derecha");
					break;
				case "HorizontalGamepad":
					SetName("Horizontal (Mando)");
					break;
				case "VerticalGamepad":
					SetName("Vertical (Mando)");
					break;
				case "SteeringWheel":
					SetName("Volante");
					break;
				case "Clutch":
					SetName("Embrague");
					break;
				case "MenuNavigationX":
					SetName("Navegación del Menú (Eje X)");
					break;
				case "MenuNavigationY":
					SetName("Navegación del Menú (Eje Y)");
					break;
				}
				AutoDetectText.text = "Captura Automática";
				DeadZoneText.text = "Zona Muerta";
				SensText.text = "Sensibilidad";
				InvertText.text = "Invertir";
			}
			else if (FileBasedPrefs.GetString("language", "") == "ko")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("스로틀");
					break;
				case "BrakeAxis":
					SetName("브레이크");
					break;
				case "Vertical":
					SetName("수직");
					break;
				case "Horizontal":
					SetName("수평");
					break;
				case "CameraMoveUpDown":
					SetName("카메라 위/아래");
					break;
				case "CameraMoveLeftRight":
					SetName("카메라 왼쪽/오른쪽");
					break;
				case "HorizontalGamepad":
					SetName("수평 (게임패드)");
					break;
				case "VerticalGamepad":
					SetName("수직 (게임패드)");
					break;
				case "SteeringWheel":
					SetName("핸들");
					break;
				case "Clutch":
					SetName("클러치");
					break;
				case "MenuNavigationX":
					SetName("메뉴 탐색 (X 축)");
					break;
				case "MenuNavigationY":
					SetName("메뉴 탐색 (Y 축)");
					break;
				}
				AutoDetectText.text = "자동 감지";
				DeadZoneText.text = "데드존";
				SensText.text = "민감도";
				InvertText.text = "반전";
			}
			else if (FileBasedPrefs.GetString("language", "") == "de")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("Drosseln");
					break;
				case "BrakeAxis":
					SetName("Bremse");
					break;
				case "Vertical":
					SetName("Vertikal");
					break;
				case "Horizontal":
					SetName("Horizontal");
					break;
				case "CameraMoveUpDown":
					SetName("Kamera Hoch/Runter");
					break;
				case "CameraMoveLeftRight":
					SetName("Kamera Links/Rechts");
					break;
				case "HorizontalGamepad":
					SetName("Horizontal (Gamepad)");
					break;
				case "VerticalGamepad":
					SetName("Vertikal (Gamepad)");
					break;
				case "SteeringWheel":
					SetName("Lenkrad");
					break;
				case "Clutch":
					SetName("Kupplung");
					break;
				case "MenuNavigationX":
					SetName("Menü Navigation (X Achse)");
					break;
				case "MenuNavigationY":
					SetName("Menü Navigation (Y Achse)");
					break;
				}
				AutoDetectText.text = "Automatische Aufnahme";
				DeadZoneText.text = "Todeszone";
				SensText.text = "Empfindlichkeit";
				InvertText.text = "Umkehren";
			}
			else if (FileBasedPrefs.GetString("language", "") == "cn")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("调节油门");
					break;
				case "BrakeAxis":
					SetName("制动器");
					break;
				case "Vertical":
					SetName("垂直的");
					break;
				case "Horizontal":
					SetName("水平的");
					break;
				case "CameraMoveUpDown":
					SetName("摄像机向上/向下");
					break;
				case "CameraMoveLeftRight":
					SetName("摄像机向左/向右");
					break;
				case "HorizontalGamepad":
					SetName("水平的（手柄）");
					break;
				case "VerticalGamepad":
					SetName("垂直的（手柄）");
					break;
				case "SteeringWheel":
					SetName("方向盘");
					break;
				case "Clutch":
					SetName("离合器");
					break;
				case "MenuNavigationX":
					SetName("菜单导航（X轴）");
					break;
				case "MenuNavigationY":
					SetName("菜单导航（Y轴）");
					break;
				}
				AutoDetectText.text = "自动捕获";
				DeadZoneText.text = "盲区";
				SensText.text = "敏感度";
				InvertText.text = "反转";
			}
			else if (FileBasedPrefs.GetString("language", "") == "it")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("Manopola del Gas");
					break;
				case "BrakeAxis":
					SetName("Freno");
					break;
				case "Vertical":
					SetName("Verticale");
					break;
				case "Horizontal":
					SetName("Orizzontale");
					break;
				case "CameraMoveUpDown":
					SetName("Camera su/gi\u00f9");
					break;
				case "CameraMoveLeftRight":
					SetName("Camera sinistra/destra");
					break;
				case "HorizontalGamepad":
					SetName("Orizzontale(Gamepad)");
					break;
				case "VerticalGamepad":
					SetName("Verticale(Gamepad)");
					break;
				case "SteeringWheel":
					SetName("Volante");
					break;
				case "Clutch":
					SetName("Frizione");
					break;
				case "MenuNavigationX":
					SetName("Navigazione Menu(Asse X)");
					break;
				case "MenuNavigationY":
					SetName("Navigazione Menu(Asse Y)");
					break;
				}
				AutoDetectText.text = "Auto Cattura";
				DeadZoneText.text = "Zona morta";
				SensText.text = "Sensibilit\u00e0";
				InvertText.text = "Inverti";
			}
			else if (FileBasedPrefs.GetString("language", "") == "pl")
			{
				switch (axisAction.Name)
				{
				case "ThrottleAxis":
					SetName("Przepustnica");
					break;
				case "BrakeAxis":
					SetName("Hamulec");
					break;
				case "Vertical":
					SetName("Pionowy");
					break;
				case "Horizontal":
					SetName("Poziomy");
					break;
				case "CameraMoveUpDown":
					SetName("Kamera - w dół");
					break;
				case "CameraMoveLeftRight":
					SetName("Kamera - w prawo");
					break;
				case "HorizontalGamepad":
					SetName("Poziomy dla gamepada");
					break;
				case "VerticalGamepad":
					SetName("Pionowo dla gamepada");
					break;
				case "SteeringWheel":
					SetName("Kierownica");
					break;
				case "Clutch":
					SetName("Sprzęgło");
					break;
				case "MenuNavigationX":
					SetName("Menu (oś X)");
					break;
				case "MenuNavigationY":
					SetName("Menu (oś Y)");
					break;
				}
				AutoDetectText.text = "Auto. wykrywanie";
				DeadZoneText.text = "Martwa strefa";
				SensText.text = "Czułość";
				InvertText.text = "Odwrócone";
			}
			else
			{
				// For an unlisted or missing language, the raw action Name is shown and the four
				// captions are left untouched.
				SetName(axisAction.Name);
			}
			// The dropdown is positioned on the stored axis before its change handler is attached,
			// so this initial selection cannot reach the UpdateAxis handler registered on the next
			// line.
			axisDropdown.SetValueByAxisName(axisAction.AxisName);
			axisDropdown.SetupActionOnChange(axisAction.UpdateAxis);
			// A click starts auto-detection for the action stored at the top of this method.
			autoAxisButton.onClick.AddListener(OnAutoAxisButtonClick);
			// Both sliders get the same three steps in the same order: current value from the
			// action, the action they edit, then the setter to call on change. The value is
			// assigned before the setter is attached.
			deadZoneSlider.Value = axisAction.DeadZone;
			deadZoneSlider.SetEditableAxisAction(axisAction);
			deadZoneSlider.SetupActionOnChange(axisAction.SetDeadZone);
			sensivitySlider.Value = axisAction.Sensivity;
			sensivitySlider.SetEditableAxisAction(axisAction);
			sensivitySlider.SetupActionOnChange(axisAction.SetSensivity);
			// isOn is assigned before the listener is added. A Unity Toggle raises onValueChanged
			// when isOn changes, so this order keeps the initial state from being written back
			// through SetIsInverted.
			invertToggle.isOn = axisAction.IsInverted;
			// The lambda passes the toggle itself, so the handler reads its isOn at the moment of
			// the change.
			invertToggle.onValueChanged.AddListener(delegate
			{
				OnInvertToggleClick(invertToggle);
			});
		}

		/// <summary>
		/// Auto-detection starts on the Settings singleton with OnEndAxisSetup as the completion
		/// callback. The help text is then shown, which also sets activChangButton to true on any
		/// parent MainMenu or PauseMenu.
		/// </summary>
		public void OnAutoAxisButtonClick()
		{
			Settings.singleton.StartAutoSetupAxis(axisAction, OnEndAxisSetup);
			ControlButtonManager.singleton.SetHelpTextShown(true);
		}

		/// <summary>
		/// This is called back with the detected axis name and only moves the dropdown to it.
		/// Whether the action is then updated depends on the dropdown's own change handling.
		/// </summary>
		public void OnEndAxisSetup(string selectedAxisName)
		{
			axisDropdown.SetValueByAxisName(selectedAxisName);
		}

		/// <summary>
		/// The toggle's current state is passed to the stored action's SetIsInverted; a null toggle
		/// would throw here.
		/// </summary>
		public void OnInvertToggleClick(Toggle toggle)
		{
			axisAction.SetIsInverted(toggle.isOn);
		}
	}
}
