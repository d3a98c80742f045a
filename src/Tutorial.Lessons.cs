/*
 * Runs a numbered driving lesson. Each NextStep call looks at the integer Step and writes that
 * lesson's instruction into TutorialText, in the language stored under the "language" preference.
 * Where the lesson needs it, the call also sets pointer visibility, ButtonEnabled and the
 * TutorialButton object, and it then moves Step on by one. Instructions are built by concatenating
 * the key and axis names that InputSystem.InputController reports for named actions, each key
 * followed by AltKey for the same action, so the text follows the player's current bindings.
 * Lessons 2, 13 and 18 pick one of two wordings through the automatic field, lessons 21 and 22 act
 * only when automatic is false, and lesson 20 moves Step so that the call after it loads the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks;
using InputSystem;



	public partial class Tutorial : MonoBehaviour
	{
   

    /// <summary>
    /// Handles the lesson whose number is in Step and then increments Step, so between calls Step
    /// holds the number of the next lesson to show, not the one on screen. A value with no matching
    /// case skips the switch entirely, and only the checks for 21 and 22 (manual gearbox) and 31
    /// after it can still act. Step is neither checked nor clamped. Two calls in a row show two
    /// lessons in sequence, and the first text is overwritten at once.
    /// </summary>
    public  void NextStep()
    {

        // There is no default branch, so any Step outside 0–20 changes nothing inside the switch.
        // Text, pointer, ButtonEnabled and button keep the state the last handled lesson gave
        // them.
        switch (Step)
        {
            // Control-method lesson. It is the only lesson before 20 that shows the pointer, and
            // lesson 1 hides it again.
            case 0:
				// Unity's Cursor.visible only decides whether the system pointer is drawn. Cursor
				// lock state is not touched here or anywhere else in this method.
				Cursor.visible = true;
				// SetActive(false) deactivates the whole button GameObject and its children, not
				// just its click handling. ButtonEnabled is cleared separately on the next line,
				// so each lesson that changes one of the two sets the other by hand as well.
				TutorialButton.SetActive(false);
				ButtonEnabled = false;
				// Every language branch follows one pattern: GetString with an empty default,
				// compared to a short code. If no language was stored, the default comes back,
				// none of the thirteen codes matches, and TutorialText keeps its previous text.
				// Each check is a separate if rather than else-if, so the preference is read once
				// per code. Because the stored value can equal at most one code, the order of the
				// branches has no effect on the result.
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Для начала нужно выбрать способ управление транспортным средством. " +
					"\nНажмите кнопку F1 на клавиатуре, чтобы выбрать способ управления:\n" +
					"- Клавиатура\n- Мышь\n- Геймпад\n- Игровой руль и педали\n" +
					"По умолчанию включено управление с клавиатуры. ";
				// In every branch of this lesson F1 is written into the string as literal text
				// instead of being read from InputController. Changing the key named for choosing
				// the control method therefore means editing each of these strings.
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "First, you need to choose one of the ways to drive the bus. Press F1 on the keyboard to select the control method:\n" +
					"- Keyboard\n- Gamepad\n" +"- Gamepad and pedals \n" + 
					"By default, the keyboard control is on.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Para começar, você precisa escolher uma das maneiras de dirigir o ônibus. Pressione F1 no teclado para selecionar um método de controle:\n" +
					" - Teclado\n- Controle de Video Game\n- Controle de Video Game com pedais " +
					"\nO controle do teclado está ativo.\n";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Zuerst musst du auswählen wie du den Bus fahren willst. Drücke F1 auf der Tastatur um dir eine Methode auszuwählen\n- Tastatur\n- Controller\n- Controller und Pedale\n" +
					" Standardmäßig ist die Tastaturkontrolle gewählt.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Primero, necesitas elegir una de las formas de conducir el autobús. Presiona F1 en el teclado para seleccionar el método de control:\n" +
					"- Teclado\n- Gamepad (ó Joystick)\n- Volante y pedales. \n" +
" Por defecto, el control del teclado está activado.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Premièrement, tu as besoin de choisir un des moyens conduire le bus. Presse F1 sur le clavier pour choisir la méthode de contrôle: \n- Clavier\n- Manette\n- Volant et pédales. \n" +
		 " Par défaut, le contrôle du clavier est activé.";
				// Hangul here and Han characters in the cn branch appear only if the font behind
				// TutorialText contains those glyphs. Nothing in this method switches fonts per
				// language.
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "먼저, 버스를 운전하는 방법을 정해야 합니다. 키보드의 F1 키를 눌러서 컨트롤 방식을 선택하세요. \n- 키보드\n- 게임패드\n- 게임패드 및 페달 \n" +
					" 기본적으로 키보드 컨트롤은 켜져 있습니다. ";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Per prima cosa, devi scegliere uno dei modi per guidare il bus. Premi F1 sulla tastiera per selezionare il metodo di controllo: \n- Tastiera\n- Gamepad\n- Gamepad e pedali\n" +
				"Per impostazione predefinita, il controllo della tastiera è attivo. ";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Nejdřív si musíte vybrat jednu z metod jak řídit autobus. Stiskněte na klávesnici F1 pro vybrání metody ovládání:\n- Klávesnice\n- Ovladač\n- Ovladač a pedály" +
						"\nOvládání klávesnicí je nastaveno jako výchozí. ";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Öncelikle, otobüsü nasıl sürmek istediğinizi seçmelisiniz.  \n Klavyenizden F1 tuşuna basarak sürüş yollarından birini seçin: " +
					"\n- Klavye\n- Oyun kumandası\n- Oyun kumandası ve pedal\nVarsayılan olarak klavye kontrolü atanmıştır. ";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "首先，你需要选择一种驾驶公交车的方式。按F1来选择控制方法: " +
						"\n -键盘\n- 电脑鼠标\n- 游戏手柄\n- 游戏手柄和踏板\n 默认设置是键盘控制。 ";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "În primul rând, trebuie să alegeți una dintre metodalitatile de a conduce autobuzul. Apăsați tasta F1 de pe tastatură pentru a selecta metoda de control:\n- Tastatura\n- Gamepad\n- Mouse-ul computerului\n- Gamepad si pedale \n" +
					"Implicit, controlul tastaturii este metoda de control.";
				// The text is split into several literals joined with +. The compiler folds
				// constant string concatenations into one constant, so spreading a string over
				// lines like this costs nothing at run time.
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text =
"Najpierw musisz wybrać jeden z kontrolerów. Naciśnij F1 na klawiaturze, aby wybrać tryb sterowania:\n" +
					"- Klawiatura\n- Kontroler\n- Mysz " +
"\n- Gamepad i pedały\nDomyślnie jest włączone sterowanie klawiaturą.  ";


				// After this break the checks below the switch still run. With Step at 0 none of
				// them match, so the call ends with Step at 1.
				break;
            // Camera lesson. It hides the pointer shown by lesson 0 and keeps the button and its
            // flag off.
            case 1:
				Cursor.visible = false;
				TutorialButton.SetActive(false);
				ButtonEnabled = false;
				// Each key mention is the action's KeyName followed directly by AltKey for the
				// same action name. No space or bracket is added between them here, so any
				// separator has to come from AltKey's own return value. The action name appears as
				// two separate literals, so renaming an action means editing both.
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Переключать вид камеры можно с помощью кнопки " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
						"Некоторые камеры позволяют изменять угол обзора, а камеру внутри салона можно перемещать с помощью стрелок на клавиатуре\n" +
						"Попробуйте сделать это.";
				// Worked example: if ChangeCameraView has KeyName C and AltKey returns text A, the
				// en result is "You can change current camera by pressing C" + A + a line break +
				// the two sentences about view angle and arrow keys.
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				// From this branch through pl, every code assigns the same sentence as the en
				// branch. For any recognised code other than ru the displayed text is therefore
				// identical, and the language value only decides whether the text is replaced at
				// all.
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				// Only the matching branch evaluates its right-hand side. GetKeyAction and AltKey
				// therefore run once per call, however many branches repeat the same expression.
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "You can change current camera by pressing " + InputSystem.InputController
						.GetKeyAction("ChangeCameraView").KeyName + AltKey("ChangeCameraView") + "\n" +
"Some cameras allow you to change view angle. Passenger compartment camera can be moved by pressing arrow keys\nTry to do it now.";
				// Lessons 2 to 5 never set Cursor.visible. The pointer therefore stays as this
				// lesson left it until lesson 6 sets it again, unless other code changes it in
				// between.
				break;

            // Engine-start lesson. automatic is read when this lesson is shown, so switching
            // gearbox mode later does not rewrite text already on screen.
            case 2:
				// The automatic wording names only StartEngine. The manual wording in the else
				// branch also walks through Clutch and NeutralGear before StartEngine.
				if (automatic)
				{
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Попробуем завести двигатель. Удерживайте кнопку " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" для включения двигателя.";
				// Worked example: if StartEngine has KeyName S and AltKey text A, en gives "Let's
				// try to start the engine. Hold S" + A + " button to turn on the engine.".
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Let’s try to start the engine. Hold " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" button to turn on the engine.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Vamos tentar dar a partida no motor. Segure o botão " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" para ligar o motor.";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Versuchen wir den Motor zu starten. Halte die " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					"-taste gedrückt um den Motor zu starten.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Tratemos de encender el motor. Mantenga presionado el botón " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" para encender el motor.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Essayons de démarrer le moteur. Maintien la touche " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" pour démarrer le moteur.";
				// The ko, tr and cn branches put the key text in the middle of the sentence. The
				// same KeyName + AltKey pair is used whatever the word order; only the literals
				// around it move.
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "엔진을 가동시켜 보세요. " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" 버튼을 누르고 있으면 엔진이 가동됩니다.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Proviamo ad avviare il motore. Tieni premuto il tasto " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") + 
					" per accendere il motore.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Zkusme nastartovat motor. Držením tlačítka " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" nastartujete motor.";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Haydi motoru çalıştırmayı deneyelim. Motoru çalıştırmak için " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" tuşuna basılı tutun.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "让我们启动引擎。使用 " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" 开启引擎的按钮。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Să încercăm să pornim motorul. Țineți butonul " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" pentru a porni motorul.";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Spróbujmy uruchomić silnik, przytrzymaj " +
InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
" przycisk, aby włączyć silnik.";
				}
				else
				{
				// The manual wording looks up Clutch, NeutralGear and StartEngine in the order the
				// player is told to press them: hold the clutch, select neutral, then hold the
				// start key. Each is a separate GetKeyAction call, so this one string reads three
				// bindings.
				if (FileBasedPrefs.GetString("language", "") == "ru")
						TutorialText.text = "Попробуем завести двигатель. Сначала переключимся на нейтральную передачу. Всегда для того, " +
				"чтобы переключить передачу следует зажать сцепление - кнопка " +
				InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + ". Не отпуская сцепление " +
				"вы должны выбрать нейтральную передачу - кнопка " +
				InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
				". Убедившись, что нейтральная передача выбрана, удерживайте кнопку " +
				InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") + " для включения двигателя.";
				// Worked example with Clutch, NeutralGear and StartEngine named Q, N and S (AltKey
				// texts left out): "...press the clutch - Q button. Keep pressing the clutch. Now
				// you have to choose a neutral gear - N button. After making sure that the neutral
				// gear is selected, hold S button to turn on the engine."
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Let’s try to start the engine. First let us switch to the neutral gear. " +
					"In order to switch the gear you have to press the clutch - " +
					InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
					" button. Keep pressing the clutch. Now you have to choose a neutral gear - " +
					InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
					" button. After making sure that the neutral gear is selected, hold " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") + " button to turn on the engine.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Vamos tentar dar a partida no motor. Antes de tudo vamos trocar a marcha para neutro. " +
					"Para poder trocar a marcha você precisa pressionar a embreagem -  " +
					InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
					" botão. Continue pressionando a embreagem. Agora você tem que escolher uma marcha neutra - " +
					InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
					" botão. Depois de ter certeza que a marcha neutra está selecionada, segure o botão " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") + " para ligar o motor.";
				// The German strings attach "-taste" directly after the key text, forming one word
				// with the key name. The same suffix is used in the de branches of lessons 3 and
				// 4.
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Versuchen wir den Motor zu starten. Lass uns dafür erstmal in den Leerlauf schalten. " +
					"Um den Gang zu wechseln, musst du die Kupplung betätigen mit der " +
					InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
					"-taste. Betätige weiterhin die Kupplung." +
					"Nun musst du in den Leerlauf wechseln mit der " +
					InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
					"-taste. Nachdem du sichergestellt hast," +
					"dass du im Leerlauf bist,halte die " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					"-taste gedrückt um den Motor zu starten.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Tratemos de encender el motor. Primero vamos a cambiar a la marcha neutra. " +
			"Para cambiar la marcha tiene que presionar el embrague. botón - " +
					InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
			 ". Siga presionando el embrague. Ahora tienes que elegir un botón de marcha neutra - " +
					InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
			 ". Después de asegurarse que la marcha neutra está seleccionada, mantén el botón " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" para encender el motor.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Essayons de démarrer le moteur. Premièrement, laisse-moi te mettre sur le point mort. " +
				"Pour changer de vitesse, tu dois d’abord appuyer sur l’embrayage, " +
				"la touche " + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
				"." +
				" Continue d’appuyer sur l’embrayage." +
				" Maintenant tu dois choisir le point mort – la touche " +
				InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
				"." +
				" Après être sûr que le point mort est sélectionné, maintient la touche " +
				InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
				" pour démarrer le moteur.";
				// The ko branch splits the sentence into many short literals, with each of the
				// three key texts mid-sentence. The concatenation order is still Clutch,
				// NeutralGear, StartEngine.
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "엔진을 가동시켜 봅시다. " +
					"먼저, 기어를 중립으로 바꿔야 합니다. " +
					"기어를 바꾸려면 클러치 - " +
					InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
					" 버튼을 눌러야 합니다. 클러치를 누르고 계세요. " +
					"자, 이제 " +
					InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
					" 버튼을 눌러 중립 기어를 선택하세요. " +
					"중립 기어가 선택되었는지 확인 후, " +
					InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
					" 버튼을 누르고 있으면 엔진이 가동됩니다.";
				// The "" literals around the Clutch and NeutralGear lookups add nothing to the
				// concatenated result.
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Proviamo ad avviare il motore. Per prima cosa passiamo alla marcia neutra. " +
				"Per cambiare marcia devi premere la frizione - " +
				""+ InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + "" +
				". Continua a premere la frizione. Ora devi inserire una marcia neutra - " +
				InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") + "" +
				". Dopo aver verificato che la marcia neutra sia inserita, tieni premuto il pulsante " +
				InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") + 
				" per accendere il motore.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Zkusme nastartovat motor. Prvně zařaďme na neutrál. " +
				"Pro změnu rychlosti musíte stisknout spojku – tlačítko " +
				InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
				". Stále držte spojku." +
				" Nyní musíte zvolit neutrál–tlačítko " +
				InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
				"." +
				" Až se ujistíte, že je zvolen neutrál, podržte tlačítko " +
				InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
				" k nastartování motoru.";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Haydi motoru başlatmayı deneyelim. Önce vitesi boşa alalım. " +
				"Vitesi değiştirmek için debriyaja " +
				InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + 
				" tuşu ile basmalısınız. Debriyaja basılı tutmaya devam edin. Şimdi  " +
				InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
				" tuşu ile vitesi boşa almalısınız. Vitesi boşa aldığınızdan emin olduktan sonra " +
				InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
				" tuşuna basarak motoru çalıştırın.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "让我们启动引擎。首先让我们为您切换为空挡。为了换挡，你需要按换挡器 " +
				InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
				" 按钮。保持按住换挡器。现在你需要选择空挡 " +
				InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
				" 按钮。确定处于空挡之后，使用 " +
				InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
				" 开启引擎的按钮。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Să încercăm să pornim motorul. Mai întâi, trecem la treapta neutră. " +
				"Pentru a comuta treapta de viteză trebuie să apăsați butonul ambreiajului - " +
				InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
				". Mențineți apăsat ambreiajul. Acum trebuie să selectați buton-ul neutru -  " +
				InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
				". După ce v-ați asigurat că ați selectat dreapta neutră, țineți apăsat butonul " +
				InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
				" pentru a porni motorul.";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Spróbujmy uruchomić silnik, najpierw przejdźmy do biegu neutralnego. Aby przełączyć bieg, trzeba nacisnąć przycisk sprzęgła - " +
"" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + " przycisk sprzęgła. Teraz musisz wybrać bieg neutralny - " +
InputSystem.InputController.GetKeyAction("NeutralGear").KeyName + AltKey("NeutralGear") +
". Po upewnieniu się, że wybrany jest bieg neutralny, przytrzymaj przycisk " +InputSystem.InputController.GetKeyAction("StartEngine").KeyName + AltKey("StartEngine") +
", aby włączyć ";

				}
				// Shared by both gearbox wordings: the button is hidden and its flag cleared after
				// the text is set, whichever branch ran.
				TutorialButton.SetActive(false);
				ButtonEnabled = false;
				break;

            // Headlight lesson. Lessons 3, 4 and 5 set only the text, so pointer, button and
            // ButtonEnabled stay as earlier lessons left them.
            case 3:;
				

				// The text says the engine is already running, but this method reads no engine
				// state. The sentence is accurate only when NextStep is called after the engine
				// has started.
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Отлично! Двигатель запущен. Выключается он той же клавишей. " +
				"\n Теперь попробуем включить фары - кнопка " +
				InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + ".";
				// Each branch of this lesson reads one binding, OutsideLight with its AltKey text,
				// in the closing sentence.
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Excellent, the engine is running, it turns off with the help of the same key, " +
					"now we’ll try to turn on the lights - " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + " button.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Excelente, o motor está ligado, pode desliga-lo usando o mesmo botão, " +
					"agora vamos tentar ligar os faróis - botão " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Fabelhaft,der Motor läuft nun,er lässt sich" +
					" mit der gleichen Taste wieder abschalten. Versuchen wir nun das Licht anzuschalten - " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + "-taste.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Excelente, el motor está funcionando, se puede apagar con la ayuda del mismo botón, " +
					"ahora trataremos de encender las luces. botón - " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Excellent, le moteur tourne. Il s’éteint avec l’aide de la même touche, " +
					"maintenant nous allons essayer d’allumer les phares – la touche " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + ".";
				// ko builds the sentence as intro, then key text, then the instruction, so the key
				// comes before the verb.
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "훌륭합니다. 엔진이 가동되었습니다. " +
					"같은 키로 엔진을 끌 수도 있습니다. 자, 이제 " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") +
					" 버튼을 눌러 전조등을 켜봅시다.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Eccellente, il motore è in funzione, si spegne con l'aiuto della stessa chiave, " +
					"ora proveremo ad accendere le luci - " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + 
					"pulsante.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Skvěle, motor běží. " +
					"Pomocí stejného tlačítka ho můžete i vypnout." +
					" Nyní zkusme zapnout světla – tlačítko " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Harika, motor çalışıyor. Aynı tuşla motoru kapatabilirsiniz.\n" +
					" Şimdi de " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + 
					"tuşuyla ile ışıkları açmayı deneyelim.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "好极了，引擎运行起来了，通过同样按键的帮助，引擎可以关闭，" +
					"现在我们试着开启灯光 " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") +
					" 也是按钮。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Excelent, motorul rulează, se oprește cu ajutorul aceleiași taste, acum vom încerca să aprindem luminile cu butonul - " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Doskonale, silnik pracuje, wyłącza się go tym samym przyciskiem, teraz spróbujemy włączyć światła - " +
					InputSystem.InputController.GetKeyAction("OutsideLight").KeyName + AltKey("OutsideLight") + " przycisk.";
				break;

			
			// Cabin-light lesson. Each branch makes a single InsideLight lookup.
			case 4:
				
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Хорошо, теперь попробуем включить свет в салоне - кнопка " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					".";
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Well, now let’s try to turn on the light in the cabin - " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + " button.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Bem, agora vamos tentar ligar a luz da cabine - " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					" botão.";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Nun versuchen wir das Licht in der Kabine anzuschalten " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					"-taste.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Bien, ahora trataremos de encender la luz de la cabina. botón - " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					".";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Bien, maintenant essayons d’allumer les lumières dans la cabine – la touche " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					".";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "잘하셨습니다. 이번에는 " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + " 버튼으로 차내의 불을 켜봅시다.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Bene, ora proviamo ad accendere la luce nella cabina - " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					" pulsante.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Nyní zkuste zapnout světla v kabině – tlačítko " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					".";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Güzel, şimdi de " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					" tuşu ile kabin ışıklarını açmayı deneyelim.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "好的，现在我们试着开启车内的灯光 " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					" 按钮。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Acum, hai să încercăm să aprindem lumina din cabina cu ajutorul butonului - " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					".";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Cóż, teraz spróbujmy włączyć światło w kabinie - " +
					InputSystem.InputController.GetKeyAction("InsideLight").KeyName + AltKey("InsideLight") + 
					" przycisk.";
				break;

			// Dashboard-light lesson, reading the CabLight binding. The next lesson closes the
			// lighting topic without naming any key.
			case 5:
								

				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "И наконец - освещение приборной панели, кнопка " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + ".";
				// Worked example: if CabLight has KeyName J and AltKey text A, en gives "And
				// finally - the lighting of the dashboard, J" + A + " button.".
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "And finally - the lighting of the dashboard, " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + " button.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "E por último - as luzes do painel, botão " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Und zuletzt – Die Lichter des Armaturenbretts, " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + " taste.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Y finalmente – la iluminación del tablero, botón " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Et pour finir, les lumières du tableau de bord, la touche " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "마지막으로 " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + "버튼을 눌러 계기판의 불을 켜봅시다.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "E infine - l'illuminazione del cruscotto, " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "A nakonec – osvětlení palubní desky - tlačítko " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Ve nihayetinde " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + " tuşu ile gösterge ışıklarını açalım.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "最后，仪表板的灯光 " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + " 按钮。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Și în sfârșit - iluminarea tabloului de bord cu ajutorul butonului - " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + ".";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "I wreszcie - oświetlenie deski rozdzielczej, " +
					InputSystem.InputController.GetKeyAction("CabLight").KeyName + AltKey("CabLight") + " przycisk.";

				break;

			// Information-only lesson. It names no binding, hides the pointer, turns off the
			// button and its flag, and starts TimerForSteps(5). How the value 5 is used is up to
			// that coroutine.
			case 6:
				Cursor.visible = false;
				ButtonEnabled = false;
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "С освещением мы разобрались. " +
					"\n Не включайте свет, когда за окном день, экономьте электричество. ";
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Done with the lighting. Do not turn on the light " +
"when it is still day time, save electricity.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Tudo pronto com relação a iluminação. Não ligue as luzes enquanto " +
					"for de dia, economize eletricidade.";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Es werde Licht! Schalte die Frontlichter nicht an,wenn es draußen hell ist. Spare Strom.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Luces listas. No enciendas la luz cuando aún es de día, ahorra electricidad.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Terminé pour les lumières. N’allume pas les lumières en plein jour," +
					" sauve l’électricité! ";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "불에 관한 것은 여기까지입니다. " +
					"낮에는 불을 꺼 둬야 전기를 절약할 수 있습니다. ";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Fatto con l'illuminazione. Non accendere la luce quando è ancora giorno, risparmia elettricità. ";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Osvětlení máme. Pokud je den, nezapínejte světla, šetřete elektřinou. ";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Işıklarla işimiz bitti. Gündüz ışıkları açık bırakmayın, elektrik tasarrufu yapın. ";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "学会了使用灯光。请不要在白天开灯，节约用电。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Am terminat cu iluminarea. Nu aprindeți lumina atunci când este încă zi, economisi energia electrică.";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Zrobione! Nie włączaj świateł, gdy jest jeszcze dzień. ";
				// StartCoroutine runs TimerForSteps synchronously up to its first yield. The text
				// and the hidden button are therefore already in place when that first part
				// executes.
				TutorialButton.SetActive(false);
                // The returned Coroutine is not stored, so this method cannot stop it. Calling
                // NextStep again before it finishes leaves it running. Unity stops it if this
                // GameObject is deactivated or this component destroyed.
                StartCoroutine(TimerForSteps(5));
                break;

            // Turn-signal lesson. It hides the pointer, clears the flag, hides the button after
            // setting the text, and reads two bindings: TurnLeftLight and TurnRightLight.
            case 7:
				Cursor.visible = false;
				ButtonEnabled = false;
				// The ru and cz branches put "\n" before the closing sentence, so only those two
				// texts break onto a new line there.
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Перед тем, как повернуть куда-либо," +
				" нужно убедиться в безопасности манёвра и включить поворотники. "+
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName + AltKey("TurnLeftLight") + 
				" - поворот налево, а "+
					InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName + AltKey("TurnRightLight") + 
					" - поврот направо. \n" +
				" Для продолжения попробуйте включить любой поворотник.";
				// Worked example with TurnLeftLight and TurnRightLight named Z and X (AltKey texts
				// left out): "...Switch on the turn signals Z - turn left, X - turn to the right.
				// To continue, try switching on any turn signal."
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Before turning anywhere, you need to make sure that the maneuver is safe. " +
				"Switch on the turn signals " + 
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + " - turn left, " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + " - turn to the right. " +
				"To continue, try switching on any turn signal.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Antes de fazer qualquer curva, você precisa ter certeza de que a manobra é segura. " +
					"Acenda o pisca seta " + 
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + " - vire à esquerda, " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + " - vire à direita. " +
				"Para continuar, experimente ligar algum dos pisca seta.";
				// The es check begins on the last line of this de statement. It is a separate if
				// statement, not part of the de branch, and is evaluated on every call of this
				// lesson like the others.
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Bevor man abbiegt, " +
					"sollte man sicher sein,dass das Manöver auch sicher ist. Aktiviere den Blinker " +
					InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName + AltKey("TurnLeftLight") + 
					" - Für links und, " +
					InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName + AltKey("TurnRightLight") +
					" - Für rechts. " +
					"Um forzufahren, versuche den Blnker zu betätigen."; if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Antes de girar en cualquier lugar, debe asegurarse de que la maniobra sea segura. " +
"Encienda las luces intermitentes, " + 
					InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
					+ AltKey("TurnLeftLight") + " - gira a la izquierda, " +
					InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
					+ AltKey("TurnRightLight") + " - gira a la derecha. " +
"Para continuar, intenta encender cualquier señal de giro.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Avant de tourner n’importe où, tu dois t’assurer que la manœuvre est sécurisée. " +
				"Allume ton clignotant " +
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + " pour tourner à gauche et " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + " pour tourner à droite. " +
				"Pour continuer, essaie d’allumer un des deux clignotants. ";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "차선을 바꾸거나, 좌회전 및 우회전, 유턴을 하기 전에는 꼭 해야 할 것이 있습니다. " +
					"방향 지시등을 켜보세요. " + 
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + 
					" 버튼은 오른쪽,  " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + 
					" 버튼은 오른쪽 방향 지시등입니다. " +
				"계속하려면 방향 지시등을 켜세요.";


				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Prima di iniziare a girare, è necessario assicurarsi che la manovra sia sicura. " +
						"Attiva gli indicatori di direzione " + 
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + " - " +
						"gira a sinistra, " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + " - gira a destra. " +
				"Per continuare, prova ad accendere ogni segnale di svolta.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Než někam zatočíte, ujistěte se, že je tento manévr bezpečný. Zapínejte směrová světa. " +
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + 
					" - pro zatočení doleva, " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + 
					" - pro zatočení doprava. \n" +
				" Pro pokračování stiskněte jakékoliv směrové světlo.";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Herhangi bir yöne dönmeden önce dönüşünüzün güvenli olduğundan emin olmalısınız. " +
					"" +
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + " tuşu ile sola, " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + " tuşu ile sağa sinyal verin. " +
				"Devam etmek için herhangi bir yöne sinyal verin.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "“在到处转悠之前，你需要确保操作安全。打开转向灯 " +
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + 
					" 左转 " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + 
					" 右转。" +
				"试着打开任意转向灯来继续。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Înainte de a face un viraj, trebuie să vă asigurați că manevra este facută în siguranță. " +
					"Porniți semnalele de direcție " +
				InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + " - semnal stânga, " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + " - semnal dreapta. " +
				"Pentru a continua, încercați să porniți orice semnalizare.";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Zanim skręcisz w dowolnym kierunku, musisz się upewnić, że manewr jest bezpieczny, włącz kierunkowskazy " +
					"" + InputSystem.InputController.GetKeyAction("TurnLeftLight").KeyName
						+ AltKey("TurnLeftLight") + " - lewy kierunkowskaz, " +
				InputSystem.InputController.GetKeyAction("TurnRightLight").KeyName
						+ AltKey("TurnRightLight") + " - prawy kierunkowskaz. " +
"Aby kontynuować, spróbuj włączyć dowolny sygnał skrętu.";



				// Hidden after the text, as in lesson 2. ButtonEnabled was already cleared at the
				// top of this lesson.
				TutorialButton.SetActive(false);

				break;

            // Hazard-light lesson. It sets only the text, reading EmergencyLights.
            case 8:

				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Бывают случаи, когда требуется включить аварийные огни. Чтобы их включить нажмите кнопку " +
					InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") + ".";
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "There are situations when you need to turn on the emergency lights. To turn them on, press " +
					InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") + "button.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Ah Algumas situaçãoes em que você precisa ligar as luzes de emergência. Para Liga-las, pressione o botão " +
					InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") + ".";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Es gibt Situationen,in welchen sie die Notleuchte aktivieren müssen. " +
					"Um diese zu aktivieren,drücke " + InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + 
					AltKey("EmergencyLights") + ".";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Hay situaciones en las que necesitarás encender las luces de emergencia. " +
					"Para encenderlas, presiona el botón " + InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + 
					AltKey("EmergencyLights") + ".";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "«Il y a des situations où tu as besoin d’allumer les feux de détresse. Pour les allumer, " +
					"appuies sur la touche " + InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + 
					AltKey("EmergencyLights") + ".";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "가끔은 비상등을 켜야 할 상황이 있습니다. " + InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName
					+ AltKey("EmergencyLights") + " 버튼으로 비상등을 켜보세요.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Ci sono situazioni in cui è necessario accendere le luci di emergenza. Per accenderle, premi il tasto " +
						InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") + ".";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Jsou tu situace, kde budete potřebovat zapnout výstražná světla. " +
					"Pro jejich zapnutí stiskněte tlačítko " + 
					InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") + ".";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Acil durum ışığınızı açmanız gereken durumlar vardır. " +
					InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") +
					 " tuşuna basarak acil durum ışıklarınızı açın.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "存在需要你开启紧急双闪灯的情况。如有需要，按 " + 
					InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") + " 按钮。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Există situații în care trebuie să activați avariile. Pentru a le activa, apăsați butonul " +
					InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") + ".";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Są sytuacje, w których trzeba włączyć światła awaryjne. Aby je włączyć, naciśnij przycisk " + 
					InputSystem.InputController.GetKeyAction("EmergencyLights").KeyName + AltKey("EmergencyLights") + ".";

				break;
            // Horn lesson. It sets only the text, reading Horn.
            case 9:
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "На дороге всякое бывает. Иногда нужно подать звуковой сигнал. Попробуйте - кнопка " +
				InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") + ".";
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Anything can happen on the road, sometimes you need to give a beep. Try "
						+ InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") + "button.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Qualquer coisa pode acontecer na estrada, algumas vezes você terá que buzinar. Tente o botão " +
				InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") + ".";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Auf der Straße kann alles passieren,manchmal muss man einfach hupen. Drücke die " +
					InputSystem.InputController.GetKeyAction("Horn").KeyName +
					AltKey("Horn") + " taste.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Todo puede pasar en la carretera, a veces es necesario emitir un pitido. Presiona el botón " +
					InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") +
					 ".";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Tout peut arriver sur la route, parfois tu as besoin de donner un signal sonore. Essaie la touche " +
					InputSystem.InputController.GetKeyAction("Horn").KeyName +
					AltKey("Horn") + ".";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "도로에서는 온갖 일이 다 발생합니다. 어떨 때는 경적을 울려야 할 때도 있죠. " + 
					InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") + "버튼으로 경적을 울려보세요.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Tutto può succedere sulla strada, a volte è necessario emettere un segnale acustico. Prova " +
					InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") +
					"pulsante.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Na silnici se může stát cokoliv. Někdy prostě budete muset zatroubit. " +
					"Zkuste tlačítko " + InputSystem.InputController.GetKeyAction("Horn").KeyName +
					AltKey("Horn") + ".";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Yolda başınıza her şey gelebilir, bazen korna çalmanız lazım gelir. " +
					InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") +
					" tuşunu deneyin.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "在路上，任何事情都可能发生，有时候你需要按响喇叭。尝试 " +
InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") +
" 这个按钮。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Orice se poate întâmpla pe drum, câteodată trebuie să dați un semnal sonor. Încearcă butonul " +
					InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") + ".";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Coś może się zdarzyć na drodze, czasem trzeba dać sygnał dźwiękowy, spróbuj  " +
					InputSystem.InputController.GetKeyAction("Horn").KeyName + AltKey("Horn") +
					" przycisk.";
				break;

			// Mouse-interaction lesson. The pointer is hidden here even though the text explains
			// how to toggle it with ShowCursor, so the lesson starts without a visible pointer.
			case 10:

				Cursor.visible = false;
				ButtonEnabled = false;
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Хорошо. \n При управлении автобусом с клавиатуры и мыши " +
						"большинство этих функций можно включить, найдя соответствующую кнопку на приборной панели. " +
						"Также вы можете открывать некоторые люки, двери и окна. Эта функция доступна только с включенным курсором. " +
					"Чтобы включить или выключить курсор мыши нажмите " +
					InputSystem.InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor")
					+ ".";
				// The en string is assembled from literals spread over several lines. Only the
				// ShowCursor lookup and its AltKey text are computed at run time.
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Well, when controlling the bus with the help of the keyboard and the mouse, " +
						"you can turn on most of these functions by finding an appropriate button on the dashboard, " +
						"or you can open some hatches, doors " +
"and windows. This function is only available with the cursor on. To turn the cursor on or off press " + 
						InputSystem.InputController.GetKeyAction("ShowCursor").KeyName +
AltKey("ShowCursor") +
"."; 
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Bem, enquanto estiver controlando o ônibus com a ajuda de um teclado e mouse, " +
						"você pode ativar a maioria das funções achando o botão apropriado no painel," +
" até abrir alçapões, portas e janelas. Esta função só funciona com o ponteiro do mouse ativo - " + 
						InputSystem.InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor")
+ ".";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Wenn du das Spiel mit Hilfe der Maus und der Tastatur spielst,kannst du die meisten Funktion aktivieren in dem du den passenden Knopf auf dem Armaturenbrett drückst," +
					"außerdem kannst du Luken,Türen und Fenster öffnen. Dies geht nur wenn der Mauszeuger aktiviert ist - " +
					InputSystem.InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor")+ ".";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Bien, cuando controlas el autobús con la ayuda del teclado y el ratón, puedes activar la mayoría de estas funciones buscando el botón apropiado en el tablero, o puedes abrir algunas escotillas, " +
					"puertas y ventanas. Esta función solo está disponible con el cursor activado - " +
					InputSystem.InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + ".";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Bien, quand tu contrôles le bus avec l’aide du clavier et de la souris, tu peux utiliser la plupart des fonctions en cherchant une touche appropriée du tableau de bord, ou bien tu peux ouvrir des trappes, " +
"des portes et des fenêtres. Cette fonction est uniquement valable quand le curseur est activé - " +
InputSystem.InputController.GetKeyAction("ShowCursor").KeyName +
AltKey("ShowCursor") + ".";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "잘하셨습니다. 키보드와 마우스로 버스를 컨트롤할 때, 계기판에서 적절한 버튼을 찾아서 여러 기능들을 사용할 수 있습니다. 예를 들면, 트렁크나 문, 창문 같은 것들 말이죠. " +
"이러한 기능들은 오직 커서로만 사용할 수 있습니다 " +
InputSystem.InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor") + ".";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Bene, quando controlli il bus con l'aiuto della tastiera e del mouse, puoi attivare la maggior parte di queste funzioni trovando un pulsante appropriato sul cruscotto, oppure puoi aprire alcuni portelli, " +
"porte e finestre. Questa funzione è disponibile solo con il cursore attivato - " +
InputSystem.InputController.GetKeyAction("ShowCursor").KeyName +
AltKey("ShowCursor") + ".";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Při ovládání autobusu pomocí klávesnice a myši můžete zapnout většinu těchto funkcí vyhledáním vhodného tlačítka na palubní desce nebo " +
"můžete otevřít nějaké dveře a okna. Tato funkce je dostupná pouze se zapnutým kurzorem " +
InputSystem.InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor")
+ ".";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Güzel, otobüsü klavye ve fare aracılığıyla kontrol ederken, işinize yarayacak olan uygun tuşları arayüzde bulabilirsiniz veya kaportanızı, kapılarızı veya pencerelerinizi açabilirsiniz. " +
"Bu işlem sadece fare etkinken gerçekleştirilebilir " +
InputSystem.InputController.GetKeyAction("ShowCursor").KeyName +
AltKey("ShowCursor") + ".";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "好，通过键盘鼠标的帮助，控制公交车，你可以通过仪表板的正确按钮来打开大部分功能，或者打开舱门、车门和车窗。" +
"这个功能只有在鼠标光标开启的时候有效 " +
InputSystem.InputController.GetKeyAction("ShowCursor").KeyName +
AltKey("ShowCursor") + ".";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Atunci când controlați autobuzul cu ajutorul tastaturii și mouse-ului, puteți activa majoritatea acestor funcții prin găsirea butonului pe tabloul de bord sau puteți deschide niște trape, ferestre și uși. " +
"Această funcție este disponibilă numai cu cursorul pornit " +
InputSystem.InputController.GetKeyAction("ShowCursor").KeyName +
AltKey("ShowCursor") + ".";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Cóż, podczas sterowania autobusem za pomocą klawiatury i myszy, " +
	"możesz włączyć większość tych funkcji, znajdując odpowiedni przycisk na desce rozdzielczej, " +
"możesz też otworzyć niektóre włazy, drzwi i okna. Ta funkcja jest dostępna tylko używając kursora " +
InputSystem.InputController.GetKeyAction("ShowCursor").KeyName + AltKey("ShowCursor")
+ ".";
				TutorialButton.SetActive(false);
				break;

			// Route lesson. It sets the minimap and map hint, starts the minimap route, then hides
			// the button. The text is written before StartDriving, so if that call throws, the new
			// text stays on screen, the button keeps its old state and Step is not incremented.
			case 11:
				Cursor.visible = false;
				ButtonEnabled = false;
				// Every branch of this lesson ends with the Map key text and its AltKey text, with
				// nothing appended after them.
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Попробуем проехать по короткому маршруту из трёх остановок. " +
					"\nНавигатор, расположенный в правом нижнем углу экрана, включается и выключается кнопкой " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName + AltKey("Minimap") + 
					"\nПопробуйте открыть большую карту кнопкой " +
					InputSystem.InputController.GetKeyAction("Map").KeyName + AltKey("Map");
				// Worked example with Minimap named M and Map named K, each followed by its AltKey
				// text: "Now try to drive this short route with three bus stops. \nNavigator (in
				// bottom-right corner) can be toggled by pressing M.\nNow let's try to open the
				// big map. Press K".
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" + 
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				// From br onward this lesson also assigns the en text unchanged, so only ru
				// produces different wording.
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Now try to drive this short route with three bus" +
					" stops. \nNavigator (in bottom-right corner) can be toggled by pressing " +
					InputSystem.InputController.GetKeyAction("Minimap").KeyName +
					AltKey("Minimap") + ".\n" +
						"Now let's try to open the big map. Press " +
					InputSystem.InputController.GetKeyAction("Map").KeyName +
					AltKey("Map");

				// FindObjectOfType searches the loaded scenes for the first active Minimap and
				// returns null when there is none, so this lesson requires one to be present. The
				// search runs, and StartDriving is called, on every call made with Step at 11.
				FindObjectOfType<FreeMode.Minimap.Minimap>().StartDriving();
				TutorialButton.SetActive(false);
				break;

			// Moving-off lesson, text only. It names key actions (steering, pedals, parking brake)
			// and gamepad axis actions side by side.
			case 12:

				// Axis names come from GetAxisAction(...).AxisName and, unlike key names, get no
				// AltKey suffix. ParkingBrake is read last because the text asks the player to
				// release it before moving.
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Пора двинуться с места. \n Повороты руля осуществляются клавишами " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " и " +
				 InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " или " +
					InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". " +
					"\nГаз и тормоз - клавиши " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") + " и " +
					InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " или " +
					InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " и " + InputSystem
						.InputController.GetAxisAction("BrakeAxis").AxisName + ".\n Перед началом движения нужно снять стояночный тормоз - клавиша "
					+ InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Сделайте это.";
				// Worked en example with placeholder names: "It is time to start moving. The wheel
				// is steered with keys L and R or H. Gas and brake are controlled with keys T and
				// B or TA and BA. Before starting the movement, you need to remove the parking
				// brake - key P. Do it." Here L, R, T, B and P are key names, each followed by its
				// AltKey text, and H, TA and BA are axis names.
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "It is time to start moving. The wheel is steered with keys " +
						InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " and " +
						InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " or " +
						InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". " +
						"Gas and brake are controlled with keys " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName +
						AltKey("ThrottleKeyboard") + " and " +
						InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " or " +
						InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " and " + InputSystem
							.InputController.GetAxisAction("BrakeAxis").AxisName + 
							". Before starting the movement, you need to remove the parking brake - key "
						+ InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Do it.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Está na hora de começar. Mude a direção usando as teclas " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " e " +
				InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " ou " +
				InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". Acelerador e freio são " +
				"controlado pelas teclas " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") + " e " +
				InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " ou " +
					InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " e " + InputSystem.InputController.GetAxisAction("BrakeAxis").AxisName +
				". Antes de começar a se mover é necessário soltar o freio de mão - pressione " +
					InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Vamos lá.";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Es wird Zeit loszulegen. Das Lenkrad wird mit den Tasten " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " und " +
				InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " oder " +
					InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + " gesteuert. Beschleunigen und Bremsen tut man mit den Tasten " +
				InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") + " und " +
				InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " oder " +
					InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " und " + InputSystem.InputController.GetAxisAction("BrakeAxis").AxisName +
				". Bevor gefahren werden kann,musst du die Handbremse lösen - " +
					InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + " taste. Tue dies jetzt."; 
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Es momento de empezar a movernos. El volante se maneja con las teclas " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " y " +
				InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " ó "
					+ InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". La aceleración y los frenos son controlados con las teclas " +
				InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") + " y " +
				InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " ó " +
					InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " y " + InputSystem.InputController.GetAxisAction("BrakeAxis").AxisName +
				". Antes de empezar el movimiento, necesitas quitar el freno de estacionamiento con la tecla " +
					InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Hágalo.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "C’est l’heure de commencer à bouger. Le volant est dirigé avec les touches " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " et  " +
				 InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " ou " +
					InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". L’accélérateur et le frein sont contrôlés par les touches " +
				InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") + " et " +
				InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " ou " +
					InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " et " + InputSystem.InputController.GetAxisAction("BrakeAxis").AxisName +
				". Avant de commencer à te déplacer, tu dois retirer le frein de parking – touche " +
					InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Fais-le.";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "이제 움직일 시간입니다. " +
				"바퀴는 " + InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + 
				" 와 " + InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + 
				" 또는 " + InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + " 키로 조종됩니다. " +
				"액셀과 브레이크는 " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
				" 와 " + InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " 또는 " +
				InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " 와 "
				+ InputSystem.InputController.GetAxisAction("BrakeAxis").AxisName + " 키로 컨트롤됩니다. 버스를 움직이기 전에 주차 브레이크를 풀어야 합니다. " +
				InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". 키를 눌러보세요.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "È tempo di iniziare a muoverti. Sterza con i tasti " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " e " +
				InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " o " +
					InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". \n" +
				"Il gas e il freno sono controllati con i tasti " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
				" e " + InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " o " +
					InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " e " + InputSystem.InputController.GetAxisAction("BrakeAxis").AxisName +
				". Prima di iniziare il movimento, è necessario rimuovere il freno di stazionamento - chiave  " +
					InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Fallo.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Je čas jet. Volant se ovládá klávesami " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " a " +
				InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " nebo "
					+ InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". \n" +
				"Plyn a brzda se ovládá klávesami " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
				" a " + InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " nebo "
					+ InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " či " + InputSystem
						.InputController.GetAxisAction("BrakeAxis").AxisName + 
						".\n Než se budete moci rozjet, musíte vypnout parkovací brzdu – klávesou "
				+ InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Proveďte.";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Gitme vakti geldi. Direksiyon " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " ve " +
				InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " tuşlarıyla veya "
						+ InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + " ile; "
						+ "gaz ve fren " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
				" ve " + InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") + " veya "
					+ InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " ve " + InputSystem
						.InputController.GetAxisAction("BrakeAxis").AxisName + 
						" ile kontrol edilir. Harekete geçmeden önce el frenini "
				+ InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + " tuşu ile indirmelisiniz. Şimdi indirin!";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "到了出发的时间了。车轮受按键控制 " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " 并且 "
				+ InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " 或者 " +
					InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". \n" +
				" 油门和刹车受按键控制 " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
				" 并且 " + InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") +
					" 或者 " + InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + 
					" 并且 " + InputSystem.InputController.GetAxisAction("BrakeAxis").AxisName +
				".\n 在出发之前，你需要松开手刹，也是按键 "
						+ InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + " 松开吧。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Este timpul să începeți să vă mișcați. Roțile pot fi rotite cu ajutorul butonului " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " și " +
				InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " sau "
					+ InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". " +
				"\nAccelerarea și frânarea sunt controlate cu butoanele " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName +
				AltKey("ThrottleKeyboard") +" și " + InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") +
				" sau " + InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " și " + InputSystem
					.InputController.GetAxisAction("BrakeAxis").AxisName +
				".\n Înainte de a începe mișcarea, trebuie să scoateți frana de parcare cu butonul - "
					+ InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Fă-o.";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Czas ruszyć, kierownica jest sterowana klawiszami " +
				InputSystem.InputController.GetKeyAction("Left").KeyName + AltKey("Left") + " i " +
				InputSystem.InputController.GetKeyAction("Right").KeyName + AltKey("Right") + " lub "
						+ InputSystem.InputController.GetAxisAction("HorizontalGamepad").AxisName + ". " +
				"\nGaz i hamulec są sterowane za pomocą klawiszy " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName +
				AltKey("ThrottleKeyboard") + " i " + InputSystem.InputController.GetKeyAction("BrakeKeyboard").KeyName + AltKey("BrakeKeyboard") +
				" lub " + InputSystem.InputController.GetAxisAction("ThrottleAxis").AxisName + " i "
					+ InputSystem.InputController.GetAxisAction("BrakeAxis").AxisName + 
					".\n Przed rozpoczęciem jazdy, musisz usunąć hamulec postojowy - klawisz "
					+ InputSystem.InputController.GetKeyAction("ParkingBrake").KeyName + AltKey("ParkingBrake") + ". Zrób to.";
				break;

            // Follow-up lesson, split by gearbox. Only the automatic branch changes pointer, flag
            // and button and starts a timer. The manual branch sets only the text, so pointer,
            // flag and button keep their earlier state.
            case 13:
				if (automatic)
				{
                    Cursor.visible = false;
					ButtonEnabled = false;
					// The automatic wording names no keys. It confirms the parking brake is off
					// and sends the player to the nearest stop.
					if (FileBasedPrefs.GetString("language", "") == "ru")
						TutorialText.text = "Стояночный тормоз снят. Вы можете ставить его, " +
							"когда останавливаетесь на остановках, чтобы автобус не откатывался. " +
						"\n Попробуйте ехать вперед. \n " +
						"Продолжите движение до ближайшей остановки. ";
					if (FileBasedPrefs.GetString("language", "") == "en")
						TutorialText.text = "The parking brake is removed. " +
							"You can put it on again when you stop at bus stops so that the bus does not roll back. " +
							"Try going ahead. Continue to the nearest stop. ";
					if (FileBasedPrefs.GetString("language", "") == "br")
						TutorialText.text = "O freio de mão está solto. Você pode puxar o freio de mão de volta quando " +
							"o ônibus estiver parado, para que ele não comece a ir para trás. " +
"Tente ir em frente. Continue até o ponto de parada mais próximo.";
					if (FileBasedPrefs.GetString("language", "") == "de")
						TutorialText.text = "Die Handbremse ist gelöst. Du kannst sie an Haltestellen festziehen" +
							" um zu verhindern,dass der Bus wegrollt. Versuche vorwärts zufahren und fahre zur nächsten Haltestelle."; 
					if (FileBasedPrefs.GetString("language", "") == "es")
						TutorialText.text = "Se quitó el freno de estacionamiento. Puedes volver a colocarlo cuando te detengas en las paradas de autobús " +
							"para que el autobús no retroceda. Intenta seguir adelante. Continúa hasta la parada más cercana.";
					if (FileBasedPrefs.GetString("language", "") == "fr")
						TutorialText.text = "Le frein de parking est retiré. Tu peux le remettre quand tu t’arrêtes à un arrêt de bus, " +
							"ainsi le bus ne recule pas. Essaie d’aller devant. Continue jusque l’arrêt de bus le plus proche.";
					if (FileBasedPrefs.GetString("language", "") == "ko")
						TutorialText.text = "주차 브레이크가 풀렸습니다. 버스 정류장에서 버스가 뒤로 밀려가지 않도록 주차 브레이크를 다시 잠글 수 있습니다. " +
							"미리 연습해보세요. 다음 정류장으로 이동하세요. ";
					if (FileBasedPrefs.GetString("language", "") == "it")
						TutorialText.text = "Il freno di stazionamento è stato rimosso. Puoi rimetterlo quando ti fermi alle fermate dell'autobus in modo che il bus non si muova all’indietro. Prova ad andare avanti. Continua fino alla fermata più vicina. ";
					if (FileBasedPrefs.GetString("language", "") == "cz")
						TutorialText.text = "Parkovací brzda je vypnuta. " +
							"Můžete ji opět zapnout po přijetí na autobusovou zastávku, takže autobus nepojede dozadu. Zkuste se rozjet. Pokračujte k nejbližší zastávce.";
					if (FileBasedPrefs.GetString("language", "") == "tr")
						TutorialText.text = "El frenini indirdiniz. Otobüsü durduracağınız vakit yine kaldırın ki otobüs geri gitmesin. " +
							"Düz gitmeyi deneyin. En yakın durakta durun. ";
					if (FileBasedPrefs.GetString("language", "") == "cn")
						TutorialText.text = "手刹松开了。当你在车站停住时，你可以重新拉上手刹，以便于不让汽车溜车。试着往前走。继续走，到最近的车站。 ";
					if (FileBasedPrefs.GetString("language", "") == "ro")
						TutorialText.text = "Frâna de parcare este scoasă. Puteți să o puneți din nou când vă opriți la stațiile de autobuz, astfel încât autobuzul să nu se întoarcă. " +
							"Încercați să mergeți mai departe. Continuați până la cea mai apropiată oprire. ";
					if (FileBasedPrefs.GetString("language", "") == "pl")
						TutorialText.text = "Hamulec postojowy jest zwolnionyy, możesz go ponownie zaciągnąć, gdy zatrzymasz się na przystankach autobusowych, aby autobus się nie stoczył, jedź dalej, do kolejnego przystanku.";
					// Hidden before StartCoroutine for the same reason as in lesson 6: the
					// coroutine's first part runs immediately inside StartCoroutine.
					TutorialButton.SetActive(false);
                    // This passes 7 where lesson 6 passed 5. As there, the Coroutine reference is
                    // not stored.
                    StartCoroutine(TimerForSteps(7));
					
				}
				else
				{
					// The manual wording reads Clutch, FirstGear and ThrottleKeyboard in the order
					// given to the player: hold the clutch, select first gear, press the throttle,
					// then release the clutch. Most branches wrap each key text in parentheses; ko
					// and cn do not wrap Clutch and FirstGear.
					if (FileBasedPrefs.GetString("language", "") == "ru")
						TutorialText.text = "Стояночный тормоз отпущен. Вы можете ставить его, когда останавливаетесь на остановках, " +
							"чтобы автобус не откатывался. " +
						"\n Попробуем поехать вперед. \n Зажмите сцепление (" +
						InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
						"), выберите первую передачу (" +
						InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear") +
						"). Продолжая удерживать сцепление, нажмите на педаль газа (" +
						InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") + 
						"), и только после этого отпустите сцепление.";
					// Worked example with Clutch Q, FirstGear 1 and ThrottleKeyboard W (AltKey
					// texts left out): "...We will try going ahead. Press the clutch (Q), select
					// the first gear (1). Continue pressing the clutch, then press the gas pedal
					// (W), and then release the clutch."
					if (FileBasedPrefs.GetString("language", "") == "en")
						TutorialText.text = "The parking brake is removed. You can put it on again when you stop at bus stops so that the bus does not roll back. " +
"We will try going ahead. Press the clutch (" +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + "), select the first gear (" +
							InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear")
							+ "). Continue pressing the clutch, then press the gas pedal (" +
							InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
							"), and then release the clutch.";
					if (FileBasedPrefs.GetString("language", "") == "br")
						TutorialText.text = "O freio de mão está solto. Você pode puxar o freio de mão de volta quando o ônibus estiver parado, " +
							"para que ele não comece a ir para trás. Tentaremos ir em frente. " +
							"Pressione a embreagem (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + ")," +
							" engate a primeira marcha (" + InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear")
+ "). Continue pressionando a embreagem, e pise no acelerador (" + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") + ")," +
" e por fim solte a embreagem.";
					if (FileBasedPrefs.GetString("language", "") == "de")
						TutorialText.text = "Die Handbremse ist gelöst.Du kannst sie an Haltestellen festziehen um zu verhindern,dass der Bus wegrollt." 
							+ " Versuchen wir weiter zu fahren. Drücke die Kupplung (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + 
							AltKey("Clutch") + "), schalte in den ersten Gang (" + InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear") +
							"). Halte weiterhin die Kupplung gedrückt,dann drücke das Gaspedal (" + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName +
							AltKey("ThrottleKeyboard") + ") und lass die Kupplung los.";
					if (FileBasedPrefs.GetString("language", "") == "es")
						TutorialText.text = "Se quitó el freno de estacionamiento. Puedes volver a colocarlo cuando te detengas en las paradas de autobús" +
							" para que el autobús no retroceda. Intentaremos seguir adelante. Presione el embrague (" +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + "), seleccione la primera marcha (" +
							InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear") +
							"). Continúe presionando el embrague, luego presione el pedal del acelerador (" +
							InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
							") y luego suelte el embrague.";
					if (FileBasedPrefs.GetString("language", "") == "fr")
						TutorialText.text = "Le frein de parking est retiré. Tu peux le remettre quand tu t’arrêtes à un arrêt de bus, " +
							"ainsi le bus ne recule pas. Essaie d’aller devant. Continue jusque l’arrêt de bus le plus proche. " +
							"Appuie sur l’embrayage (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
							"), sélectionne la première vitesse (" + InputSystem.InputController.GetKeyAction("FirstGear").KeyName +
							AltKey("FirstGear") + "). Continue d’appuyer sur l’embrayage, ensuite appuies sur l’accélérateur (" +
							InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
							") et puis laisse l’embrayage partir.";
					if (FileBasedPrefs.GetString("language", "") == "ko")
						TutorialText.text = "주차 브레이크가 풀렸습니다. 버스 정류장에서 버스가 뒤로 밀려가지 않도록 주차 브레이크를 다시 잠글 수 있습니다. 미리 연습해봅시다. " +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName
							+ AltKey("Clutch") + " 로 클러치를 누르고, " + InputSystem.InputController.GetKeyAction("FirstGear").KeyName
							+ AltKey("FirstGear") + " 로 1단 기어를 선택하세요. " + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName
							+ AltKey("ThrottleKeyboard") + " 클러치를 계속 누르면서 액셀 페달을 누른 후, 클러치를 놓으세요.";
					if (FileBasedPrefs.GetString("language", "") == "it")
						TutorialText.text = "Il freno di stazionamento è stato rimosso. Puoi rimetterlo quando ti fermi alle fermate dell'autobus in modo che il bus non si muova all’indietro. " + 
"Proviamo ad andare avanti. Premi la frizione (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + 
"), seleziona la prima marcia (" + InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear") +
"). Continua a premere la frizione, quindi premi il pedale del gas (" + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName 
+ AltKey("ThrottleKeyboard") + "), e poi rilascia la frizione";
					if (FileBasedPrefs.GetString("language", "") == "cz")
						TutorialText.text = "Parkovací brzda je vypnuta. Můžete ji opět zapnout po přijetí na autobusovou zastávku, takže autobus nepojede dozadu." +
							"Zkusme popojet dopředu. Stiskněte spojku (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
							"), vyberte první rychlost (" + InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear") +
							"). Stále držte spojku a stiskněte plyn (" + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName +
							AltKey("ThrottleKeyboard") + "), a pak spojku uvolněte.";
					if (FileBasedPrefs.GetString("language", "") == "tr")
						TutorialText.text = "El frenini indirdiniz. Otobüsü durduracağınız vakit yine kaldırın ki otobüs geri gitmesin. İleride bir daha yapacağız. \n" +
							" Debriyaja (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
							") ile basın, (" + InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear") +
							") ile birinci vitesi seçin; debriyaja basmaya devam edin, ardından gaz pedalına (" +
							InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName + AltKey("ThrottleKeyboard") +
							") basın ve debriyajı bırakın.";
					if (FileBasedPrefs.GetString("language", "") == "cn")
						TutorialText.text = "手刹松开了。当你在车站停住时，你可以重新拉上手刹，以便于不让汽车溜车。我们试着往前走。按下换挡器 " +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
							" 选择一挡 " + InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear") +
							" 继续按换挡器，然后按油门踏板并且松 (" + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName +
							AltKey("ThrottleKeyboard") + ") 开换挡器。";
					if (FileBasedPrefs.GetString("language", "") == "ro")
						TutorialText.text = "Frâna de mână este scoasă. " + 
							"Puteți să o puneți din nou când vă opriți la stațiile de autobuz, astfel încât autobuzul să nu se întoarcă. Vom încerca să mergem mai departe. " +
							"Apăsați ambreiajul (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + 
							"), selectați prima treaptă de viteză (" + InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear")
+ "). Continuați să apăsați ambreiajul, apoi apăsați accelerația (" + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName
+ AltKey("ThrottleKeyboard") + ") și eliberați ambreiajul.";
					if (FileBasedPrefs.GetString("language", "") == "pl")
						TutorialText.text = "Hamulec postojowy jest zwolniony, możesz go zaciągnąć ponownie, gdy zatrzymasz się na przystankach autobusowych, aby autobus się nie stoczył. Naciśnij sprzęgło (" +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
							"), wybierz pierwszy bieg (" + InputSystem.InputController.GetKeyAction("FirstGear").KeyName + AltKey("FirstGear") +
							"). Trzymaj wciśnięte sprzęgło, następnie wciśnij pedał gazu (" + InputSystem.InputController.GetKeyAction("ThrottleKeyboard").KeyName +
							AltKey("ThrottleKeyboard") + "), a następnie zwolnij sprzęgło. ";
				}
				break;

			// Timetable lesson. It hides the pointer, clears the flag, enables the CurrentTime
			// component on TimeTable, sets the text and hides the button.
			case 14:
				Cursor.visible = false;
				ButtonEnabled = false;

				// GetComponent returns null if TimeTable has no CurrentTime, so that component
				// must be on the object. It is switched on unconditionally, even when no language
				// code matches, and nothing in this method switches it off again.
				TimeTable.GetComponent<CurrentTime>().enabled = true;
				// The ru branch separates its sentences with "\n", so its panel explanation spans
				// several lines. The other branches keep it as one paragraph.
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Посмотрите на панель у лобового стекла - на ней пишутся названия трёх ближайших остановок и время отбытия. " +
				"\nНе опаздывайте на остановки! Наша главная задача - чётко соблюдать расписание. " +
				"\nЕсли вы увидите два числа, указывающее время, это означает, что автобус следует подать под посадку пассажиров. " +
				"Первое число - время прибытия, второе - время отправления.";
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Look at the panel at the windshield - the names of the three nearest stops " +
						"and the time of departure are written on it. Do not be late for stops! Our main task is to strictly adhere to the schedule. " +
						"If you see two numbers indicating the time, this means that there are passengers waiting for the bus. The first number is the time of arrival; " +
"the second is the time of departure.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Olhe para o painel próximo ao parabrisas - o nome dos " +
						"três pontos de parada mais próximos e o tempo de partida estão escritos ali. " +
						"Não chegue atrasado nos pontos! Nossa tarefa principal é aderir ao cronograma. " +
"Se você vir dois números indicando o tempo, significa que ah passageiros esperando pelo ônibus. O primeiro número é o tempo de chegada; " +
"o segundo número é o tempo de partida.";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Schaue auf die Schalttafel an der Windschutzscheibe – Die Namen der drei nähsten " +
						"Haltestellen und die Abfahrtszeiten sind dort notiert. Komme nicht zu spat! " +
						"Unsere Hauptaufgabe ist es sich strikt an den Zeitplan zu halten. " +
						"Wenn du zwei Zahlen siehst welche die Zeit anzeigen heißt es, dass es Passagiere gibt die auf den Bus warten. " +
"Die erste Zahl zeigt die Zeit der Ankuft; Die Zweite Zahl zeigt die Abfahrtszeit.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Mira el panel en el parabrisas – los nombres de las tres paradas más cercanas y la hora de salida están escritas en él. " +
		"¡No llegues tarde a las paradas! Nuestra tarea principal es cumplir estrictamente con el cronograma. Si ves dos números indicando el tiempo, significa que hay pasajeros esperando el autobús. " +
"El primero número es la hora de llegada, y el segundo la hora de salida.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Regarde le panneau au pare-brise – le nom des trois arrêts de bus les plus proches et les heures de passage sont inscrits dessus. " +
						"Ne sois pas en retard pour les arrêts ! Notre tâche principale est de rester fidèle au planning. " +
						"Si tu vois deux nombres indiquant l’heure, cela signifie qu’il y a des passagers qui attendent pour le bus. Le premier nombre est l’heure d’arrivée, " +
"le second indique l’heure de départ. ";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "앞유리에 있는 패널을 보세요. 그곳에는 가장 가까이에 있는 정류장 3개의 이름과 출발 시간이 표시되어 있습니다. 정차 시간에 늦지 마세요! " +
						"일정을 철저히 준수하는 것이 우리의 주요 임무이니까요. " +
"시간이 표시되는 곳에 두 개의 숫자가 보인다면, 그것은 버스를 기다리는 승객이 있다는 뜻입니다. 첫 번째 숫자는 도착 시간이고, " +
"두 번째 숫자는 출발 시간입니다.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Guarda il pannello sul parabrezza: i nomi delle tre fermate più vicine e l'ora di partenza sono scritti su di esso. " +
						"Non essere in ritardo per le fermate! Il nostro compito principale è quello di rispettare rigorosamente il programma. " +
						"Se vedi due numeri che indicano l'ora, significa che ci sono passeggeri in attesa del bus. " +
"Il primo numero è l'orario di arrivo; il secondo è l'orario di partenza.";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Podívejte se na panel u čelního skla. Jsou na něm vypsány názvy tří nejbližších zastávek a čas odjezdu. " +
						"Nepřijeďte na zastávku pozdě! Náš hlavní úkol je přísně dodržovat jízdní řád. " +
						"Pokud vidíte dvě čísla, která označují čas, znamená to, že na zastávce jsou cestující, kteří čekají na autobus. " +
"První číslo je čas příjezdu a druhé je čas odjezdu.";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Ön camdaki panele bakın. En yakın üç durak ve varış zamanı orada yazılıdır. Varış vaktini kaçırmayın! " +
						"Ana görevimiz programa sıkı sıkıya bağlı kalmaktır. Saati gösteren iki sayı görürseniz, bu, otobüs bekleyen yolcuların olduğu anlamına gelir. " +
"İlki varış; ikincisi ise kalkış vaktidir.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "注意看挡风面板——上面写着最近三个车站的名字，还有起程的时间。到站不要延误时间！我们的主要任务就是严格按照时间表行车。" +
						"如果你看到两个表明时间的数字，意思是有乘客在等公交车。第一个数字是到达时间，第二个数字是离开时间。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Uită-te la tableta de la parbriz - numele celor trei cele mai apropiate opriri și ora de plecare sunt scrise pe ea. Nu întârzia la opriri! " +
						"Sarcina noastră principală este să respectăm strict programul. " +
						"Dacă vedeți două cifre care indică timpul, înseamnă că există pasageri care așteaptă autobuzul. Primul număr este ora sosirii; " +
"al doilea este momentul plecării.";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Spójrz na tablicę na przedniej szybie - na niej są zapisane nazwy trzech najbliższych przystanków i czas odjazdu, nie spóźnij się na przystanki! Naszym głównym zadaniem jest ścisłe przestrzeganie harmonogramu. Na autobus czekają pasażerowie, pierwsza godzina to czas przybycia, druga to czas odjazdu. ";
				
				TutorialButton.SetActive(false);

				break;

            // Door lesson, text only. The ru, en, cn, ro and pl branches also list the Door2,
            // Door3 and Door4 bindings, making four lookups. The other branches name only Door1,
            // making one.
            case 15:

                if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Остановитесь и откройте дверь для того, чтобы пассажиры могли войти в автобус. " +
					"\nОткрыть двери можно с помощью клавиши " +
					InputSystem.InputController.GetKeyAction("Door1").KeyName + AltKey("Door1") + 
					". Для многодверных автобусов: вторая дверь - " + InputSystem.InputController.GetKeyAction("Door2").KeyName +
					AltKey("Door2") + ", третья дверь - " +
					InputSystem.InputController.GetKeyAction("Door3").KeyName + AltKey("Door3") +
					", четвертая дверь - " + InputSystem.InputController.GetKeyAction("Door4").KeyName + AltKey("Door4") + 
					".";
				// Worked example with Door1 to Door4 named 1 to 4 (AltKey texts left out): "Stop
				// and open the door so that passengers can enter the bus. You can open the door
				// with key 1. For multi-door buses: the second door - 2, the third door - 3, the
				// fourth door - 4."
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Stop and open the door so that passengers can enter the bus. " +
						"You can open the door with key " +
						InputSystem.InputController.GetKeyAction("Door1").KeyName + AltKey("Door1") +
". For multi-door buses: the second door - " + InputSystem.InputController.GetKeyAction("Door2").KeyName + 
AltKey("Door2") + ", the third door - " + InputSystem.InputController.GetKeyAction("Door3").KeyName + 
AltKey("Door3") + ", the fourth door - " + InputSystem.InputController.GetKeyAction("Door4").KeyName + 
AltKey("Door4") + ".";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Pare, abra a porta e espere até que os passageiros entrem no ônibus. " +
						"Você pode abrir a porta usando a tecla " + InputSystem.InputController.GetKeyAction("Door1").KeyName
+ AltKey("Door1") + ".";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Halte an und öffne die Tür,damit die Passagiere zusteigen können. " +
						"Die Türen öffnen sie mit der Taste " + InputSystem.InputController.GetKeyAction("Door1").KeyName
+ AltKey("Door1") + ".";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Detente y abre las puertas para que los pasajeros puedan entrar al autobús. " +
						"Puedes abrir la puerta con la tecla " + InputSystem.InputController.GetKeyAction("Door1").KeyName +
						AltKey("Door1") + ".";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Stop et ouvre la porte pour que les passagers puissent entrer dans le bus. " +
						"Tu peux ouvrir la porte avec la touche " + InputSystem.InputController.GetKeyAction("Door1").KeyName +
						AltKey("Door1") + ".";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "버스를 멈춘 후에 승객들이 탑승할 수 있도록 문을 여세요. " +
InputSystem.InputController.GetKeyAction("Door1").KeyName + AltKey("Door1") + " 키로 문을 열 수 있습니다.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Fermati e apri la porta in modo che i passeggeri possano entrare nel bus. " +
						"Puoi aprire la porta con il pulsante " + InputSystem.InputController.GetKeyAction("Door1").KeyName +
						AltKey("Door1") + ".";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Zastavte a otevřete dveře, aby mohli cestující nastoupit. " +
						"Dveře můžete otevřít klávesou " + InputSystem.InputController.GetKeyAction("Door1").KeyName +
						AltKey("Door1") + ".";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Durun ve yolcuların otobüse binmesi için kapıyı açın. " +
						"Kapıyı açmak için " + InputSystem.InputController.GetKeyAction("Door1").KeyName +
						AltKey("Door1") + " tuşuna basın.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "“到站停车，打开车门，让乘客进入公交车。你可以通过按键打开车门 " +
						InputSystem.InputController.GetKeyAction("Door1").KeyName +
						AltKey("Door1") + 
						". 第二扇门: " +
						InputSystem.InputController.GetKeyAction("Door2").KeyName + AltKey("Door2") +
						", 第三扇门 - " + InputSystem.InputController.GetKeyAction("Door3").KeyName +
						AltKey("Door3") + ", 第四门 - " + InputSystem.InputController.GetKeyAction("Door4").KeyName +
						AltKey("Door4") + ".";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Opriți și deschideți ușa astfel încât pasagerii să intre în autobuz. " +
						"Poți deschide ușa cu butonul " + 
						InputSystem.InputController.GetKeyAction("Door1").KeyName + AltKey("Door1") +
						". a doua ușă - " + InputSystem.InputController.GetKeyAction("Door2").KeyName +
						AltKey("Door2") + ", a treia ușă - " + 
						InputSystem.InputController.GetKeyAction("Door3").KeyName + AltKey("Door3") +
						", a patra ușă - " + InputSystem.InputController.GetKeyAction("Door4").KeyName +
						AltKey("Door4") + ".";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Zatrzymaj się i otwórz drzwi, aby pasażerowie mogli wejść do autobusu. Możesz otworzyć drzwi klawiszem " +
						InputSystem.InputController.GetKeyAction("Door1").KeyName + AltKey("Door1") +
						". W przypadku autobusów wielodrzwiowych: drugie drzwi " +
						InputSystem.InputController.GetKeyAction("Door2").KeyName + AltKey("Door2") +
						", trzecie drzwi - " + InputSystem.InputController.GetKeyAction("Door3").KeyName +
						AltKey("Door3") + ", czwarte drzwi - " + InputSystem.InputController.GetKeyAction("Door4").KeyName +
						AltKey("Door4") + ".";
				break;

            // Waiting lesson: a plain sentence per language with no key lookups, and pointer and
            // button untouched.
            case 16:
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Ждите, пока все пассажиры зайдут в автобус. ";
                if (FileBasedPrefs.GetString("language", "") == "en")
                    TutorialText.text = "Wait until all passengers get on the bus. ";
                if (FileBasedPrefs.GetString("language", "") == "br")
                    TutorialText.text = "Espere até que todos os passageiros tenham entrado no ônibus. ";
                if (FileBasedPrefs.GetString("language", "") == "de")
                    TutorialText.text = "Warte bis alle Passagiere zugestiegen sind.";
                if (FileBasedPrefs.GetString("language", "") == "es")
                    TutorialText.text = "Espera hasta que todos los pasajeros suban al autobús.";
                if (FileBasedPrefs.GetString("language", "") == "fr")
                    TutorialText.text = "Attends jusqu’à ce que les passagers soient tous rentrés.";
                if (FileBasedPrefs.GetString("language", "") == "ko")
                    TutorialText.text = "모든 승객들이 탑승할 때까지 기다리세요. ";
                if (FileBasedPrefs.GetString("language", "") == "it")
                    TutorialText.text = "Aspetta che tutti i passeggeri salgano sul bus. ";
                if (FileBasedPrefs.GetString("language", "") == "cz")
                    TutorialText.text = "Vyčkejte, než všichni cestující nastoupí do autobusu. ";
                if (FileBasedPrefs.GetString("language", "") == "tr")
                    TutorialText.text = "Bütün yolcular otobüse binene kadar bekleyin. ";
                if (FileBasedPrefs.GetString("language", "") == "cn")
                    TutorialText.text = "等着所有乘客上车。 ";
                if (FileBasedPrefs.GetString("language", "") == "ro")
                    TutorialText.text = "Așteptați până când toți pasagerii intră în autobuz.";
                if (FileBasedPrefs.GetString("language", "") == "pl")
                    TutorialText.text = "Poczekaj, aż wszyscy pasażerowie wsiądą do autobusu. ";
                break;
			
            // Earnings lesson: long plain text with no bindings. The ru branch is indented less
            // than the rest, but all thirteen are sibling if statements inside this case, closed
            // by the break after pl.
            case 17:
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "На планшете у лобового стекла отображается доход, полученный от продажи билетов. Обратите внимание, " +
				"что для успешного окончания сценария вам нужно не только доехать до конечной точки маршрута, но и заработать определенное количество денег. " +
				"Деньги даются за каждого пассажира, а вычитаются за всевозможные штрафы - проезд на красный свет, пропуск остановки, столкновение и тд. " +
				"Иногда вам не следует спешить, потому что раннее прибытие на остановку также может повлечь выписку штрафа - следите за расписанием. \n " +
				"Теперь езжайте ко второй остановке.";
					if (FileBasedPrefs.GetString("language", "") == "en")
						TutorialText.text = "You can see how much money you’ve earned from the sale of tickets on the windshield tablet. Note that to complete the script successfully, " +
							"you need not only to reach the end point of the route, but also earn a certain amount of money. " +
							"Money is given for each passenger, and is deducted for all kinds of fines - red-light running, skipping a stop, collision, etc. " +
							"Sometimes you should not hurry, because coming to a stop too early can also lead to a fine - watch the schedule. Now go to the second stop.";
					if (FileBasedPrefs.GetString("language", "") == "br")
						TutorialText.text = "Você pode ver quanto dinheiro arrecadou com a as passagens de ônibus próximo ao tablet no parabrisas. " +
							"Note que para completar o script, você precisa não somente chegar ao ponto final da rota, mas também conseguir uma quantia determinada de dinheiro. " +
							"O dinheiro é adquirido de cara passageiro, e é deduzido para todos os tipos de multas - passar no farol vermelho, pular um ponto de parada, colisões, etc. " +
							"Algumas vezes não é necessário se apressar, pois chegar muito cedo a um ponto também pode levar a uma multa - fique atento ao cronograma. " +
"Agora vá até o segundo ponto.";
					if (FileBasedPrefs.GetString("language", "") == "de")
						TutorialText.text = "Auf dem Tablet an der Windschutzscheibe sehen sie, wie viel Geld sie durch Fahrscheine eingenommen haben. " +
							"Um eine Fahrt erfolgreich abzuschließen müssen sie nicht nur das Ende erreichen, " +
							"sondern auch genug Geld eingenommen haben. Sie erhalten Geld durch jeden Fahrgast und verlieren Geld durch jede Widrigkeit-" +
							"Überfahren roter Ampeln, eine Haltestelle überspringen, Kollisionen,etc. Manchmal muss man sich nicht beeilen, denn" +
							" zu früh anzukommen kann ebenfalls zu einer Strafe führen. Weiter gehts zur nächsten Haltestelle.";
					if (FileBasedPrefs.GetString("language", "") == "es")
						TutorialText.text = "Puedes ver cuánto dinero has ganado por la venta de los boletos en la tableta del parabrisas. " +
							"Ten en cuenta que para completar el guion correctamente, no solo debes llegar al punto final de la ruta, " +
							"sino también ganar una cierta cantidad de dinero. El dinero es dado por cada pasajero, y es deducido por todo tipo de multas – luz roja, " +
"saltarse una parada, colisión, etc. A veces no debes apresurarte, porque llegar a una parada demasiado temprano también puede conducirte a una multa - mira el cronograma. " +
						"Ahora vaya a la segunda parada.";
					if (FileBasedPrefs.GetString("language", "") == "fr")
						TutorialText.text = "Maintenant tu peux voir combien d’argent tu as gagné avec la vente des tickets sur la tablette du pare-brise. " +
							"Note que pour compléter la tâche avec succès, tu ne dois pas seulement atteindre la fin du trajet, mais aussi gagner un certain nombre d’argent. " +
							"L’argent est donné par chaque passager, et est déduit pour tous les types d’amendes commises : Brûler un feu rouge, " +
							"passer un arrêt de bus, collision, etc. Parfois tu ne devrais pas te dépêcher, parce qu’arriver à un arrêt de bus trop tôt, " +
							"cela peut aussi conduire à une amende. Regarde le planning. Maintenant va au deuxième arrêt.";
					if (FileBasedPrefs.GetString("language", "") == "ko")
						TutorialText.text = "표를 팔아서 번 돈의 액수는 태블릿에서 볼 수 있습니다. 시나리오를 성공적으로 완료하려면 " +
							"노선을 끝까지 주행해야 될 뿐만 아니라, 정해진 액수만큼의 돈을 벌어야 합니다. 돈은 승객들로부터 벌 수 있으며, " +
							"정지 신호 위반이나 충돌과 같은 다양한 벌금으로 인해 줄어들게 됩니다. 너무 서둘러도 안 됩니다. 정류장에 일찍 도착해도 벌금을 물게 되거든요. " +
							"일정표를 잘 보시기 바랍니다. 자, 이제 두 번째 정류장으로 가봅시다.”";
					if (FileBasedPrefs.GetString("language", "") == "it")
						TutorialText.text = "Puoi vedere quanti soldi hai guadagnato dalla vendita di biglietti sul tablet del parabrezza. Nota che per completare correttamente lo scenario, è necessario non solo raggiungere il punto finale del percorso, ma anche guadagnare una certa quantità di denaro. Il denaro è dato per ogni passeggero, e viene detratto per tutti i tipi di multe – passaggio con luci rosse, saltare una fermata, incidenti, ecc. A volte non dovresti sbrigarti, perché arrivare troppo presto può anche portare a una multa - guarda il programma. Ora vai alla seconda fermata. ";
					if (FileBasedPrefs.GetString("language", "") == "cz")
						TutorialText.text = "Na desce u čelního skla můžete vidět, kolik peněz jste vydělal prodáváním jízdenek. Pamatujte na to, že pro úspěšné dokončení scénáře musíte dosáhnout konečného bodu cesty a vydělat určitý počet peněz. Peníze jsou udělovány za každého cestujícího a jsou odečteny za jakoukoliv pokutu – přejetí na červenou, přeskočení zastávky, kolize atd. Někdy byste neměl spěchat, jelikož brzké zastavení na zastávce může také vést k pokutě – hlídejte si jízdní řád. Nyní jeďte k druhé zastávce. ";
					if (FileBasedPrefs.GetString("language", "") == "tr")
						TutorialText.text = "Ön camdaki tablette bilet satışlarından ne kadar kazandığınızı görebilirsiniz. Unutmayın, görevi " +
						"başarıyla tamamlamak için sadece varış noktasına sadece ulaşmanız değil aynı zamanda yeteri kadar para da kazanmanız gerekmektedir. " +
						"Para, her bir yolcu için verilir ve kırmızı ışıkta geçme, durağı kaçırma, çarpma gibi durumlarda hesabınızda kesinti " +
						"olur. Bazen acele etmemeniz gerekmektedir. Bir durağa vaktinden önce gelmek ceza sebebidir. Programa bağlı kalın. Şimdi ikinci durağa gidelim.";
					if (FileBasedPrefs.GetString("language", "") == "cn")
						TutorialText.text = "“在挡风台面，你可以看卖车票赚了多少钱。注意为了使场景成功完成，" +
							"你不仅需要到达线路终点，还需要赚到一定数量的钱。每一位乘客都会给钱，也会被各种罚款所扣除——闯红灯、到站没停、撞车事故等。" +
							"有时你需要不慌不忙，因为到站太早也会导致罚款——查看时间表。现在去第二站。";
					if (FileBasedPrefs.GetString("language", "") == "ro")
						TutorialText.text = "Puteți vedea câți bani ați câștigat din vânzarea biletelor pe tabletă. Rețineți că pentru a finaliza cu succes scenariul, " +
							"este necesar nu numai să ajungeți la punctul final al traseului, ci și să câștigați o anumită sumă de bani. " +
							"Banii sunt oferiți in funcție de fiecare pasager și se scad pentru toate tipurile de amenzi - " +
							"trecere pe lumină roșie, neoprire in statie, un accident etc. Uneori nu trebuie să vă grăbiți, pentru că " +
							"oprirea prea devreme poate duce la o amendă - urmăriți programul. Acum du-te la a doua oprire.";
					if (FileBasedPrefs.GetString("language", "") == "pl")
						TutorialText.text = "Możesz zobaczyć, ile pieniędzy zarobiłeś na sprzedaży biletów na tablecie na przedniej szybie. Pamiętaj, że aby ukończyć scenariusz, " +
							"musisz nie tylko dotrzeć do końcowego punktu trasy, ale także zarobić pewną sumę pieniędzy Pieniądze są przyznawane każdemu pasażerowi i są potrącane za wszelkiego rodzaju mandaty - przejazd na czerwonym świetle, omijając przystanek, kolizję itp. Czasami nie należy się spieszyć, ponieważ zbyt wczesne zatrzymanie może również doprowadzić do kary - obejrzyj rozkład jazdy, a teraz przejdź do drugiego przystanku.";
					break;
			// Reverse lesson, split by gearbox. The automatic wording reads ReverseOnOff; the
			// manual wording reads Clutch and ReverseGear. Neither branch changes pointer or
			// button.
			case 18:
                if (automatic)
				{
					// The same action name is looked up twice, because the text names the key both
					// for entering reverse and for returning to forward.
					if (FileBasedPrefs.GetString("language", "") == "ru")
						TutorialText.text = "Иногда возникает необходимость движения назад. Чтобы поехать назад сначала нужно нажать кнопку " +
							InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ ". После этого зажмите кнопку газа, как и при езде вперед. Для того, чтобы снова двигаться вперед, нажмите кнопку "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ " ещё раз.";
					// Worked example with ReverseOnOff named R (AltKey text left out): "...first
					// you need to press R button. Then hold the gas button - you do the same when
					// driving forward. To move forward again, press R button again."
					if (FileBasedPrefs.GetString("language", "") == "en")
						TutorialText.text = "Sometimes you need to driving in reverse. In order to driving in reverse, first you need to press "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ " button. Then hold the gas button - you do the same when driving forward. To move forward again, press "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " button again.";
					if (FileBasedPrefs.GetString("language", "") == "br")
						TutorialText.text = "Algumas vezes você precisa dar ré. Para dar ré, primeiro pressione o botão " +
							InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ ". Depois segure pressionado o botão do acelerador - você faz o mesmo quando dirige em frente. Para voltar a mover para frente, pressione o botão "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " novamente.";
					if (FileBasedPrefs.GetString("language", "") == "de")
						TutorialText.text = "Rückwartsfahren ist ein essentieller Bestandteil im Straßenverkehr. Um rückwärtsfahren zu können, müssen sie zuerst die "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " Taste drücken. "
							+ "Dann halten sie die “Beschleunigen” Taste – sie tun dasselbe beim Vorwärtsfahren. Um wieder nach vorne zu fahren, drücken sie wieder die "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " Taste.";
					if (FileBasedPrefs.GetString("language", "") == "es")
						TutorialText.text = "A veces es necesario Conducir en Reversa. Para Conducir en Reversa, primero debes presionar el botón "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + ". Luego mantener " +
							"presionado el botón del acelerador – haces lo mismo cuando conduces hacia adelante. " +
							"Para avanzar nuevamente, presiona el botón " + InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName
							+ AltKey("ReverseOnOff") + " otra vez.";
					if (FileBasedPrefs.GetString("language", "") == "fr")
						TutorialText.text = "Parfois tu as besoin de Conduire en marche arrière. Pour Conduire en marche arrière, premièrement tu dois appuyer sur la touche "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + ". Ensuite maintient l'accélérateur - "
							+ "tu fais la même chose que quand tu conduis en marche avant. Pour retourner en marche avant, appuies de nouveau sur la touche "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + ".";
					if (FileBasedPrefs.GetString("language", "") == "ko")
						TutorialText.text = "가끔은 후진을 해야 할 때도 있습니다. 후진을 하려면 먼저 " + 
						InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
						+ " 버튼을 누르세요. 그런 후에 앞으로 주행할 때와 마찬가지로, 액셀 버튼을 누르세요. 다시 앞으로 움직이려면, " + 
						InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " 버튼을 누르세요.";
					if (FileBasedPrefs.GetString("language", "") == "it")
						TutorialText.text = "A volte è necessario guidare in retromarcia. Per poter guidare in retromarcia, prima premi il pulsante " +
							InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ ". Quindi tieni premuto il pulsante del gas - si fa allo stesso modo di quando si guida in avanti. Per andare avanti di nuovo, premi il pulsante "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " ancora.";
					if (FileBasedPrefs.GetString("language", "") == "cz")
						TutorialText.text = "Někdy budete muset couvat. Abyste mohl couvat, nejdřív musíte stisknout tlačítko "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ ". Potom držte tlačítko plynu – děláte to samé jako při pohybu dopředu. Pro pohyb dopředu stiskněte tlačítko "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + ".";
					if (FileBasedPrefs.GetString("language", "") == "tr")
						TutorialText.text = "Bazen Geri Viteste sürmeniz lazım gelecektir. Geri Viteste sürmek için öncelikle "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ " tuşuna basın. Ardından gaza basın ve ileri giderkenki işlemleri yapın. Yeniden ileri gitmek için "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " tuşuna tekrar basın.";
					if (FileBasedPrefs.GetString("language", "") == "cn")
						TutorialText.text = "有时你需要倒车。为了倒车，首先你需要按 " + 
							InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ " 按钮。然后按住油门按钮——跟往前开车时候一样。重新向前开车，再次按 "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " 按钮。";
					if (FileBasedPrefs.GetString("language", "") == "ro")
						TutorialText.text = "Câteodată trebuie să conduci în marșarier. " +
							"Pentru a conduce în marșarier, prima dată trebuie să apeși butonul "
							+  InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ ". Apoi ține apăsat butonul accelerație - ca și atunci când mergi în față. Pentru a merge din nou în față, apasă butonul "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " din nou.";
					if (FileBasedPrefs.GetString("language", "") == "pl")
						TutorialText.text = "Czasami musisz cofać.  Aby wrzucić wsteczny, najpierw musisz nacisnąć przycisk "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff")
							+ ". Następnie przytrzymaj przycisk gazu - robisz to samo podczas jazdy do przodu. Aby przejść do przodu, naciśnij przycisk "
							+ InputSystem.InputController.GetKeyAction("ReverseOnOff").KeyName + AltKey("ReverseOnOff") + " jeszcze raz.";

				}
				else
				{
					// Manual wording: the clutch is held while ReverseGear is pressed, and the
					// text ties releasing the clutch to the gas being held. Unlike lesson 13, no
					// throttle binding is looked up here.
					if (FileBasedPrefs.GetString("language", "") == "ru")
						TutorialText.text = "Иногда возникает необходимость движения назад. Чтобы поехать назад сначала нужно переключить передачу. " +
							"Удерживая сцепление (" +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + "), нажмите на кнопку " +
							InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear") +
							". Отпускайте сцепление только когда зажата кнопка газа.";
					if (FileBasedPrefs.GetString("language", "") == "en")
						TutorialText.text = "Sometimes you need to driving in reverse. In order to driving in reverse, first you need to switch the gear. " +
"Still pressing the clutch (" +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + "), press " +
							InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear") +
							" button. Release the clutch only when the gas button is pressed.";
					if (FileBasedPrefs.GetString("language", "") == "br")
						TutorialText.text = "Algumas vezes você precisa dar ré. Para dar ré, primeiro é necessário mudar a marcha. " +
							"Ainda pressionando a embreagem (" +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + "), pressione o botão " +
							InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear") +
							". Solte a embreagem somente quando o botão do acelerador é pressionado.";
					if (FileBasedPrefs.GetString("language", "") == "de")
						TutorialText.text = "Rückwartsfahren ist ein essentieller Bestandteil im Straßenverkehr. " +
							"Um rückwärtsfahren zu können, müssen sie zuerst den Gang wechseln. " +
							"Bei gedrückter Kupplung (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
							")-Taste, drücken sie die " + InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear") +
							". Taste. Lassen sie die Kupplung nur los, wenn das Gaspedal gedrückt ist.";
					if (FileBasedPrefs.GetString("language", "") == "es")
						TutorialText.text = "A veces es necesario Conducir en Reversa. Para Conducir en Reversa, primero debes cambiar la marcha. " +
							"Todavía presionando el embrague (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
							"), presiona el botón " + InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear")
							+ ". Suelte el embrague solo cuando el botón de aceleración está presionado.";
					if (FileBasedPrefs.GetString("language", "") == "fr")
						TutorialText.text = "Parfois, tu dois Conduire en marche arrière. Pour conduire en marche arrière, tu dois d’abord changer de vitesse. " +
							"Toujours appuyer sur l’embrayage (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + 
							AltKey("Clutch") + "), presse la touche " + InputSystem.InputController.GetKeyAction("ReverseGear").KeyName +
							AltKey("ReverseGear") + ". Relâche l’embrayage seulement quand l’accélérateur est pressé. ";
					if (FileBasedPrefs.GetString("language", "") == "ko")
						TutorialText.text = "가끔은 후진을 해야 할 때도 있습니다. 후진을 하려면 먼저 기어를 바꿔야 합니다. " +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + 
							" 로 클러치를 누른 상태에서, " + InputSystem.InputController.GetKeyAction("ReverseGear").KeyName +
							AltKey("ReverseGear") + " 버튼을 누르세요. 그런 후에 액셀 버튼을 누르고 클러치 버튼에서 손을 떼세요. ";
					if (FileBasedPrefs.GetString("language", "") == "it")
						TutorialText.text = "A volte è necessario guidare in retromarcia. Per guidare in retromarcia, prima devi cambiare marcia. " +
							"Premendo ancora la frizione (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +"), " +
							"premi il pulsante " + InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear")
							+ ". Rilascia la frizione solo quando premi il pulsante del gas. ";
					if (FileBasedPrefs.GetString("language", "") == "cz")
						TutorialText.text = "Někdy budete muset couvat. Abyste mohl couvat, nejdřív musíte změnit rychlost. " +
							"Při držení spojky (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + "), stiskněte tlačítko " +
							InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear")
							+ ". Spojku uvolněte pouze tehdy, až stisknete tlačítko plynu.";
					if (FileBasedPrefs.GetString("language", "") == "tr")
						TutorialText.text = "Bazen Geri Viteste sürmeniz lazım gelecektir. Geri Viteste sürmek için öncelikle vitesi değiştirmeniz gerekecektir. " +
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") +
							" ile debriyaja basarken " + InputSystem.InputController.GetKeyAction("ReverseGear").KeyName
							+ AltKey("ReverseGear") +" tuşuna basın. Gaza basarken debriyajı bırakın.";
					if (FileBasedPrefs.GetString("language", "") == "cn")
						TutorialText.text = "有时你需要倒车。为了倒车，第一步你需要换挡。还是按换挡器 " + 
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + 
							" 按 " + InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear") +
							" 按钮。只有当油门按钮按下后，再松开换挡器。";
					if (FileBasedPrefs.GetString("language", "") == "ro")
						TutorialText.text = "Câteodată trebuie să conduci în marșarier. Pentru a conduce în marșarier, prima dată trebuie să schimbi viteza. " +
							"Menține ambreiajul (" + InputSystem.InputController.GetKeyAction("Clutch").KeyName + 
							AltKey("Clutch") + "), apasă butonul " + InputSystem.InputController.GetKeyAction("ReverseGear").KeyName 
							+ AltKey("ReverseGear") +". Eliberează ambreiajul numai atunci când accelerația este apăsată.";
					if (FileBasedPrefs.GetString("language", "") == "pl")
						TutorialText.text = "Czasami musisz cofać. Aby wrzucić wsteczny,, najpierw musisz przełączyć bieg, nadal naciskając sprzęgło (" + 
							InputSystem.InputController.GetKeyAction("Clutch").KeyName + AltKey("Clutch") + "), nacisnąć przycisk " +
							InputSystem.InputController.GetKeyAction("ReverseGear").KeyName + AltKey("ReverseGear")
							+ ". Zwolnij sprzęgło tylko po naciśnięciu przycisku gazu.";
				}
				break;
			// Final-stretch lesson: text only, with no bindings and no pointer or button change.
			case 19:
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Теперь, когда вы разобрались с движением назад, закончите маршрут, прибыв на конечную остановку.";
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Now that you know how to go back, finish the route by arriving at the final stop.";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Agora que aprendeu como dar ré, termine a rota chegando ao ponto final.";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Jetzt wo sie wissen wie man rückwärts fährt, fahren sie die Route zu Ende indem sie bei der letzten Haltestelle ankommen.";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "Ahora que sabes cómo ir hacia atrás, termina la ruta llegando a la parada final.";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Maintenant que tu sais comment aller en arrière, termine la route en arrivant au dernier arrêt de bus. ";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "자, 이제 뒤로 가는 법도 배웠습니다. 마지막 정류장에 도달해서 노선을 마무리 지어 보세요.";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Ora che sai come tornare indietro, termina il percorso arrivando all'ultima fermata. ";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Nyní umíte couvat, dokončete trasu dostavením se na poslední zastávku.";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "Artık nasıl geri gideceğinizi biliyorsunuz. Son durağa giderek rotayı tamamlayın.";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "现在你知道怎么开回来，到达终点站，完成线路。";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Acum că știți cum să vă întoarceți, terminați traseul ajungând la oprirea finală.";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Teraz, kiedy już wiesz, jak cofać, ukończ trasę, docierając do ostatniego przystanku.";
				break;
			// Completion lesson. It shows the pointer, sets ButtonEnabled, sets the text, records
			// the achievement once, shows the button, and moves Step to 30 so that, after the
			// closing increment, the next call loads the menu.
			case 20:
				Cursor.visible = true;
				// This is the only case in the switch that sets ButtonEnabled to true. The blocks
				// for 21 and 22 after the switch are the only other places in this method that do.
				ButtonEnabled = true;
				// The language branches set only the text. The achievement update and the Step
				// change below run whatever the language value is.
				if (FileBasedPrefs.GetString("language", "") == "ru")
					TutorialText.text = "Поздравляем с получением прав категории Д! Теперь вы можете выехать в город, на ваш первый настоящий маршрут!";
				if (FileBasedPrefs.GetString("language", "") == "en")
					TutorialText.text = "Congratulations on obtaining category D driving license! Now you can go to the city on your first real route!";
				if (FileBasedPrefs.GetString("language", "") == "br")
					TutorialText.text = "Parabéns por obter sua licença de motorista tipo D ! Agora você pode ir até a cidade e fazer a sua primeira rota de verdade!";
				if (FileBasedPrefs.GetString("language", "") == "de")
					TutorialText.text = "Herzlichen Glücklich, sie haben nun die Klasse D Fahrerlizenz! Nun können sie ihre erste richtige Route innerhalb der Stadt abfahren!";
				if (FileBasedPrefs.GetString("language", "") == "es")
					TutorialText.text = "¡Felicitaciones por obtener la licencia de conducir de categoría D! ¡Ahora puedes ir a la ciudad en tu primera ruta real!";
				if (FileBasedPrefs.GetString("language", "") == "fr")
					TutorialText.text = "Félicitations pour avoir obtenu le permis de conduire catégorie D! Maintenant tu peux aller en ville pour ta première vraie route!";
				if (FileBasedPrefs.GetString("language", "") == "ko")
					TutorialText.text = "축하합니다! D종 운전면허를 취득하셨습니다. 이제 도시에서 실제 노선을 주행할 수 있게 되었습니다!";
				if (FileBasedPrefs.GetString("language", "") == "it")
					TutorialText.text = "Congratulazioni per aver ottenuto la patente di guida di categoria D! Ora puoi andare in città sul tuo primo vero percorso!";
				if (FileBasedPrefs.GetString("language", "") == "cz")
					TutorialText.text = "Gratulujeme! Získal jste řidičský průkaz pro skupinu D! Nyní můžete do města na svoji první skutečnou jízdu!";
				if (FileBasedPrefs.GetString("language", "") == "tr")
					TutorialText.text = "D sınıfı sürücü belgesi aldınız, tebrikler! Artık ilk gerçek işiniz için şehre gidebilirsiniz!";
				if (FileBasedPrefs.GetString("language", "") == "cn")
					TutorialText.text = "祝贺您获得了D级驾照！现在你可以你可以去城市里，行驶你的第一个真正的线路！";
				if (FileBasedPrefs.GetString("language", "") == "ro")
					TutorialText.text = "Felicitări pentru obținerea permisului de conducere de categoria D! Acum puteți merge în oraș pe prima dvs. rută reală!";
				if (FileBasedPrefs.GetString("language", "") == "pl")
					TutorialText.text = "Gratuluję uzyskania prawa jazdy kategorii D! Teraz możesz udać się do miasta na swój pierwszy prawdziwy kurs!";

				// Runs only when m_StatsAndAchievements tests true and saveAch is false. saveAch
				// is set after both calls, so if either throws, the flag stays false, Step stays
				// at 20, and the next call retries. Once the flag is set, this block is skipped
				// unless other code clears it.
				if (m_StatsAndAchievements && !saveAch)
				{
					m_StatsAndAchievements.ChangeAchive(1, 1);
					m_StatsAndAchievements.StoreStats();
					saveAch = true;
				}

				// No earlier case activates the button, so this is the first place in the switch
				// where it becomes visible again.
				TutorialButton.SetActive(true);
				// Step = 30 plus the increment at the end of the method leaves Step at 31. The
				// next call matches no case, reaches the Step == 31 check and calls
				// Loading("menu"). On this path Steps 21–29 are never visited.
				Step = 30;
				break;

		}

        // Handled after the switch because no case exists for 21. This text appears only with a
        // manual gearbox, and only when NextStep is entered with Step already at 21, since lesson
        // 20 jumps to 30. With automatic true, a call at 21 changes nothing but Step.
        if (!automatic && Step == 21)
        {
            // Unlike most lessons in the switch, this one shows the pointer, sets the flag and
            // activates the button.
            Cursor.visible = true;
            ButtonEnabled = true;
			// Only the SecondGear binding is read. The text describes the other gear changes
			// without naming their keys.
			if (FileBasedPrefs.GetString("language", "") == "ru")
				TutorialText.text = "Когда вы увидите, что стрелка тахометра стремится ближе к красной зоне (а также это можно понять по звуку), " +
					"вам нужно переключить передачу на следующую. Для переключения коробки на вторую передачу нажмите " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					", удерживая сцепление. Точно также можно переключаться между всеми четыремя передачами. " +
					"При снижении скорости не забывайте переключать передачу на подходящую. ";
			// Worked example with SecondGear named 2 (AltKey text left out): "...To switch the box
			// to the second gear, press 2, while still pressing the clutch. Similarly, you can
			// switch between all four gears..."
			if (FileBasedPrefs.GetString("language", "") == "en")
				TutorialText.text = "When you see that the tachometer needle is tending closer to the red zone (and you can also understand it by the sound), " +
					"you need to switch the gear to the next one. To switch the box to the second gear, press " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear")
					+ ", while still pressing the clutch. Similarly, you can switch between all four gears. When the speed decreases, do not forget to switch " +
"the gear to the appropriate one. ";
			if (FileBasedPrefs.GetString("language", "") == "br")
				TutorialText.text = "Quando você ver a agulha do tacômetro está próxima da área vermelha (você também ouvirá um som característico), " +
					"será necessário trocar a marcha. Para trocar para a segunda marcha, pressione " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					", enquanto mantém pressionado a embreagem. Pode alternar entre todas as marchas desta forma. " +
					"Quando a velocidade diminui, não esqueça de mudar para a marcha apropriada. ";
			if (FileBasedPrefs.GetString("language", "") == "de")
				TutorialText.text = "Wenn du siehst das die Nadel auf dem Tacho dem roten Bereich näher rückt (Der Sound wird dies ebenfalls signalisieren), " +
					"musst du in den nächsten Gang schalten. Um den Gang zu wechseln, drücke " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					", während du die Kupplung drückst. Du kannst so zwischen allen Gängen wechseln." +
					" Wenn du langsamer wirst, vergiss nicht in den richtigen Gang zu schalten. ";
			if (FileBasedPrefs.GetString("language", "") == "es")
				TutorialText.text = "Cuando veas que la aguja del tacómetro tiende a acercarse a la zona roja " +
					"(y que también puedes entenderlo por el sonido) necesitas cambiar a la siguiente marcha. " +
					"Para cambiar la caja a la segunda marcha, presiona " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					" mientras tengas presionado el embrague. De manera similar, puedes cambiar entre las cuatro marchas. " +
					"Cuando la velocidad disminuya, no olvides cambiar a la marcha apropiada. ";
			if (FileBasedPrefs.GetString("language", "") == "fr")
				TutorialText.text = "Quand tu voies que l’aiguille du tachymètre tend à se rapprocher de la zone rouge " +
					"(et tu peux aussi le comprendre à l’ouïe), tu dois changer de vitesse pour la suivante. " +
					"Pour passer la deuxième, presse " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					" pendant que tu appuies sur l’embrayage. Tu peux switcher entre les 4 vitesses de la même façon. " +
"Quand la vitesse diminue, n’oublies pas de switcher vers la vitesse appropriée. ";
			if (FileBasedPrefs.GetString("language", "") == "ko")
				TutorialText.text = "회전속도계 바늘이 빨간색 영역에 가까워지면 (소리로도 알 수 있음), " +
					"기어를 다음 단으로 바꿔야 합니다. 2단 기어로 바꾸려면 클러치를 누른 상태에서" +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					" 를 누르세요. 이와 같은 방법으로 모든 기어를 전환할 수 있습니다. " +
					"속도가 떨어졌을  때도 적절한 기어로 바꿔야 함을 잊지 마세요.";
			if (FileBasedPrefs.GetString("language", "") == "it")
				TutorialText.text = "Quando vedi che l'ago del tachimetro si sta avvicinando alla zona rossa " +
					"(puoi anche capirlo dal suono), devi inserire la marcia alla successiva. " +
					"Per passare alla seconda marcia, premere " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					", mentre tieni premuta la frizione. Allo stesso modo, puoi passare da tutte e quattro le marce. " +
					"Quando la velocità diminuisce, non dimenticare di cambiare la marcia con quella appropriata. ";
			if (FileBasedPrefs.GetString("language", "") == "cz")
				TutorialText.text = "Pokud vidíte, že se ručička na tachometru blíží k červené zóně (a také to slyšíte), musíte přeřadit na další rychlost. " +
					"K přeřazení na druhou rychlost stiskněte při držení spojky " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					". Podobně jako teď můžete přeřazovat mezi všemi čtyřmi rychlostmi. " +
					"Pokud rychlost klesne, nezapomeňte přeřadit na vhodnou rychlost.";
			if (FileBasedPrefs.GetString("language", "") == "tr")
				TutorialText.text = "Devir ölçerdeki imlecin kırmızı alana yaklaştığını gördüğünüzde (ayrıca sesten de anlayabilirsiniz) " +
					"vitesi bir sonrakine atmanız gerekmektedir. " +
					"İkinci vitese geçmek için debriyaja basarken " + InputSystem.InputController.GetKeyAction("SecondGear").KeyName
					+ AltKey("SecondGear") + " tuşuna basın. Aynı işlem dört vites için de geçerlidir. " +
					"Hızınızı yavaşlattığınızda vitesi uygun olana atmayı unutmayın. ";
			if (FileBasedPrefs.GetString("language", "") == "cn")
				TutorialText.text = "当你看到转速表指针即将接近红色区域时（你也能通过声音来了解），" +
					"你需要往上换挡。换成二挡，按 " +
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") + 
					" 仍然需要按住换挡器按钮。相似的，你可以在四个挡位之间切换。当速度下降时，别忘了换到合适的挡位。 ";
			if (FileBasedPrefs.GetString("language", "") == "ro")
				TutorialText.text = "Când observați că acul turometrului se apropie mai mult de zona roșie (și puteți să vă d-ați seama și dupa sunet), trebuie să comutați treapta de viteză superioară. " +
					"Pentru a comuta viteza la cea de-a doua viteză, apăsați " + 
					InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear") +
					" în timp ce apăsați încă ambreiajul. În mod similar, puteți comuta între cele patru trepte de viteză. Când viteza scade, nu uitați să comutați treapta de viteză la cea corespunzătoare. ";
			if (FileBasedPrefs.GetString("language", "") == "pl")
				TutorialText.text = "Kiedy zobaczysz, że wskaźnik obrotów zbliża się do czerwonej strefy (możesz to także usłyszeć), " +
					"musisz przełączyć bieg na następny. Aby przełączyć skrzynię na drugi bieg, " +
					"naciśnij " + InputSystem.InputController.GetKeyAction("SecondGear").KeyName + AltKey("SecondGear")
+ ". Podczas naciskania sprzęgła można również przełączać między wszystkimi czterema biegami, gdy prędkość spada, nie zapomnij przełączyć biegu na odpowiedni. ";
			// Activated after the text, as in lesson 20, so the button is visible when this lesson
			// ends.
			TutorialButton.SetActive(true);
		}

		// Also manual-only and outside the switch. The 21 block above leaves Step unchanged, so a
		// single call can match at most one of the two blocks.
		if (!automatic && Step == 22)
		{
			Cursor.visible = true;
			ButtonEnabled = true;
			// Plain text with no bindings, pointing the player to the first stop.
			if (FileBasedPrefs.GetString("language", "") == "ru")
				TutorialText.text = "Продолжите движение до первой остановки.";
			if (FileBasedPrefs.GetString("language", "") == "en")
				TutorialText.text = "Continue to the first stop.";
			if (FileBasedPrefs.GetString("language", "") == "br")
				TutorialText.text = "Siga até o primeiro ponto de parada.";
			if (FileBasedPrefs.GetString("language", "") == "de")
				TutorialText.text = "Fahre zur ersten Haltestelle.";
			if (FileBasedPrefs.GetString("language", "") == "es")
				TutorialText.text = "Continúa hasta la primera parada.";
			if (FileBasedPrefs.GetString("language", "") == "fr")
				TutorialText.text = "Continue jusque le premier arrêt de bus.";
			if (FileBasedPrefs.GetString("language", "") == "ko")
				TutorialText.text = "첫 번째 정류장까지 계속 이동하세요.";
			if (FileBasedPrefs.GetString("language", "") == "it")
				TutorialText.text = "Continua alla prima fermata.";
			if (FileBasedPrefs.GetString("language", "") == "cz")
				TutorialText.text = "Pokračujte k první zastávce.";
			if (FileBasedPrefs.GetString("language", "") == "tr")
				TutorialText.text = "İlk durağa gidin.";
			if (FileBasedPrefs.GetString("language", "") == "cn")
				TutorialText.text = "继续来到第一站。";
			if (FileBasedPrefs.GetString("language", "") == "ro")
				TutorialText.text = "Continuați până la prima oprire.";
			if (FileBasedPrefs.GetString("language", "") == "pl")
				TutorialText.text = "Jedź do pierwszego przystanku.";
			TutorialButton.SetActive(true);
		}
		// Reached on the call after lesson 20, since Step is 30 + 1. No case matches 31, so only
		// this check acts.
		if (Step == 31)
        {
			// Loading is passed "menu". Step still increments afterwards, so this check cannot
			// fire twice unless Step is set back to 31.
			Loading("menu");
        }
				// Runs on every call, after all checks, so each value of Step is handled once
				// before moving on. Trace: entering with 19 shows the final-route text and leaves
				// 20. Entering with 20 shows the congratulation and leaves 31. Entering with 31
				// calls Loading("menu") and leaves 32. From 32 upward no case or check matches, so
				// further calls only keep counting.
				Step += 1;
		
    }
}
