/*
 * Runs a full-screen loading overlay for scene changes. FakeLoading is the entry point: it picks a
 * random background sprite, shows the overlay with a random gameplay tip in the saved language,
 * and mutes audio through the listener volume while a loading clip that ignores that volume keeps
 * playing. It then starts the launchLevel coroutine, which loads the requested scene
 * asynchronously. Start caches the progress bar's RectTransforms and widths and hides the overlay
 * in a few named scenes, and FixedUpdate resizes the progress line each physics step from
 * FakePercent. The isShowScreen flag is written by ShowingScreen and read by FakeLoading, so a
 * second load cannot start while the overlay is up.
 */
using System.Collections;
using InputSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The component needs a Canvas on the same object, because Start writes
/// GetComponent&lt;Canvas&gt;().sortingOrder and throws without one. Every Image, Text, AudioSource
/// and GameObject field below must be assigned in the Inspector before Start or ShowingScreen run,
/// since both dereference them without null checks.
/// </summary>
public class LoadScreen : MonoBehaviour
{
	/// <summary>
	/// Cache for the Instance property. It is filled lazily by a scene search, not by Awake or
	/// Start registering themselves.
	/// </summary>
	private static LoadScreen myInstance;

	/// <summary>
	/// Mirrors the last value passed to ShowingScreen. FakeLoading reads it as a lock: while it is
	/// true, further load requests are ignored.
	/// </summary>
	public bool isShowScreen;

	/// <summary>
	/// Enabled and disabled together with FonImage, CharImage and Logo in ShowingScreen to cover
	/// the screen behind the rest of the overlay.
	/// </summary>
	public Image BlackImage;

	/// <summary>
	/// Receives a random sprite from loadscreens in RandScreen. CharImage always receives the same
	/// sprite in the same call.
	/// </summary>
	public Image FonImage;

	public Image CharImage;

	/// <summary>
	/// Its rect width, cached in Start and InvokeStart, is the full 100 percent length that the
	/// progress line grows toward.
	/// </summary>
	public Image LoadingBorder;

	/// <summary>
	/// The bar that FixedUpdate resizes. Its width is set through offsets rather than sizeDelta so
	/// that it grows from its pivot.
	/// </summary>
	public Image LoadingLine;

	/// <summary>
	/// Its Animator and GameObject are switched on and off together in ShowingScreen, so the
	/// animation only runs while the overlay is visible.
	/// </summary>
	public Image Krug;

	public Image Logo;

	/// <summary>
	/// Set to ignore the listener volume in FakeLoading, so it stays audible after
	/// AudioListener.volume is dropped to zero.
	/// </summary>
	public AudioSource LoadingAudio;

	/// <summary>
	/// Filled with one random tip per ShowingScreen(true) call. If the saved language matches none
	/// of the handled codes, it keeps whatever text it already had.
	/// </summary>
	public Text TipText;

	public GameObject TipPanel;

	public bool LoadSecondScene;

	/// <summary>
	/// Pool of background sprites. RandScreen draws from index 1 upward, so the element at index 0
	/// is never shown.
	/// </summary>
	public Sprite[] loadscreens;

	/// <summary>
	/// Cached in Start so that FixedUpdate and InvokeStart avoid calling GetComponent on every
	/// step.
	/// </summary>
	private RectTransform LoadingBorderRect;

	private RectTransform LoadingLineRect;

	private RectTransform KrugRect;

	private Animator CharAnim;

	/// <summary>
	/// Full width in UI units that corresponds to 100 percent. It is read in Start and read again
	/// in InvokeStart.
	/// </summary>
	private float LoadingBorderWidth;

	/// <summary>
	/// Current target width of the line, recomputed every FixedUpdate from FakePercent.
	/// </summary>
	private float LoadingLineWidth;

	/// <summary>
	/// Progress on a 0 to 100 scale. For example, 50 with a 300-unit border gives a 150-unit line
	/// in FixedUpdate. FakeLoading resets it to 0.
	/// </summary>
	private float FakePercent;

	private float FakePercentStep;

	private float FakePercentTime;

	/// <summary>
	/// Scene name stored by FakeLoading and handed to the launchLevel coroutine as its single
	/// argument.
	/// </summary>
	private string LevelName;

	/// <summary>
	/// Handle of the most recent LoadSceneAsync call. It is kept as a field so the operation stays
	/// reachable after launchLevel yields it.
	/// </summary>
	private AsyncOperation async;

	/// <summary>
	/// Lazy global accessor. The first read searches the loaded scenes for an active LoadScreen,
	/// and later reads reuse the cached reference.
	/// </summary>
	public static LoadScreen Instance
	{
		get
		{
			// Unity overloads == for destroyed objects, so a LoadScreen destroyed by a scene
			// change also counts as null here and triggers a fresh search.
			if (myInstance == null)
			{
				// FindObjectOfType returns null when no active LoadScreen exists, so callers of
				// Instance must handle a null result.
				myInstance = Object.FindObjectOfType(typeof(LoadScreen)) as LoadScreen;
			}
			return myInstance;
		}
	}

	/// <summary>
	/// Initialisation runs once when the component starts. The overlay is not hidden here except in
	/// the three named scenes, so in other scenes it keeps whatever enabled state the Inspector
	/// gave its images.
	/// </summary>
	private void Start()
	{
		LoadingBorderRect = LoadingBorder.GetComponent<RectTransform>();
		LoadingLineRect = LoadingLine.GetComponent<RectTransform>();
		KrugRect = Krug.GetComponent<RectTransform>();
		// Caches the border width as the 100 percent reference before any progress is drawn.
		LoadingBorderWidth = LoadingBorderRect.rect.width;
		// Starts the line at zero width, so FixedUpdate draws an empty bar until FakePercent
		// rises.
		LoadingLineWidth = 0f;
		// Application.loadedLevelName holds the name of the active scene. In these three scenes
		// the overlay starts hidden, which also sets isShowScreen to false so FakeLoading will
		// accept a request.
		if (Application.loadedLevelName == "menu" || Application.loadedLevelName == "select_lang" || Application.loadedLevelName == "tutorial")
		{
			ShowingScreen(false);
		}
		// A high sorting order draws this canvas above any screen-space canvas with a lower order,
		// so the overlay covers the rest of the UI.
		GetComponent<Canvas>().sortingOrder = 500;
		// Invoke takes a delay in seconds. Passing the current frame time schedules InvokeStart
		// roughly one frame later, after this Start has returned.
		Invoke("InvokeStart", Time.deltaTime);
	}

	/// <summary>
	/// Runs once, shortly after Start. It asks Unity to release assets that no live object
	/// references, then reads the border width again so the 100 percent reference reflects the rect
	/// at that later point.
	/// </summary>
	private void InvokeStart()
	{
		// UnloadUnusedAssets returns an AsyncOperation and works in the background. This method
		// does not wait for it before continuing.
		Resources.UnloadUnusedAssets();
		// Reading the width again here replaces the Start value. Any layout change between Start
		// and this call is picked up.
		LoadingBorderWidth = LoadingBorderRect.rect.width;
		LoadingLineWidth = 0f;
	}

	/// <summary>
	/// Coroutine body started by name from FakeLoading. The parameter hides the LevelName field,
	/// and FakeLoading passes that field's value in as the only argument.
	/// </summary>
	public IEnumerator launchLevel(string LevelName)
	{
		// Two scene names are loaded additively on top of what is already open. Every other name
		// uses the default single mode, which unloads the current scenes.
		if (LevelName != "Static" && LevelName != "Keln_new")
		{
			// Single-mode load: when it activates, scenes without DontDestroyOnLoad objects are
			// unloaded, including this overlay if it lives in one of them.
			async = SceneManager.LoadSceneAsync(LevelName);
		}
		else
		{
			// Additive load: the current scene, and with it this overlay, stays loaded next to the
			// new one.
			async = SceneManager.LoadSceneAsync(LevelName, LoadSceneMode.Additive);
		}
		// Yielding an AsyncOperation suspends the coroutine until the load completes. Nothing runs
		// after it, so completion itself triggers no cleanup here.
		yield return async;
	}

	/// <summary>
	/// Public entry point for a scene change. It shows the overlay, silences the game, resets
	/// progress and only then starts the asynchronous load, so the screen is up before the scene
	/// begins to load.
	/// </summary>
	public void FakeLoading(string levelName)
	{
		// Ignores the request while the overlay is showing. A second call during a load therefore
		// neither restarts the audio nor starts a parallel load.
		if (!isShowScreen)
		{
			LevelName = levelName;
			// The level name is passed on, but the sprite choice made behind this call is random
			// and does not depend on it.
			SetLoadingImage(levelName);
			// Sets isShowScreen to true and fills TipText, which closes the guard above for any
			// further calls.
			ShowingScreen(true);
			// Zeroes the global listener volume, which silences every AudioSource that does not
			// ignore it. This class never sets the volume back.
			AudioListener.volume = 0f;
			// Set before Play so that the loading clip is audible despite the zero listener volume
			// set just above.
			LoadingAudio.ignoreListenerVolume = true;
			LoadingAudio.Play();
			// Resets progress to 0 so that FixedUpdate starts drawing from an empty bar for this
			// load.
			FakePercent = 0f;
			FakePercentStep = 1f;
			FakePercentTime = 0.12f;
			// The string overload of StartCoroutine passes one object argument to launchLevel. A
			// coroutine started this way can also be stopped by name with
			// StopCoroutine("launchLevel").
			StartCoroutine("launchLevel", LevelName);
		}
	}

	/// <summary>
	/// Runs on every physics step, whether or not the overlay is visible, and keeps the line width
	/// proportional to FakePercent.
	/// </summary>
	private void FixedUpdate()
	{
		// Linear mapping from percent to width. For example, a border 400 wide with FakePercent 25
		// gives 400 / 100 × 25 = 100 units, and FakePercent 0 gives 0.
		LoadingLineWidth = LoadingBorderWidth / 100f * FakePercent;
		LoadingLineSetWidth(LoadingLineRect, LoadingLineWidth);
	}

	/// <summary>
	/// Resizes a RectTransform to an absolute size by moving its offsets instead of sizeDelta. This
	/// works whatever the anchor layout is. The size change is split around the pivot, so the point
	/// at the pivot stays in place.
	/// </summary>
	private void LoadingLineSetSize(RectTransform trans, Vector2 newSize)
	{
		Vector2 size = trans.rect.size;
		// Positive components mean growing and negative ones mean shrinking. A zero delta leaves
		// both offsets unchanged.
		Vector2 deltaSize = newSize - size;
		// The left and bottom edges take the pivot's share of the change. With pivot x 0.5 and a
		// delta of 100, offsetMin.x moves left by 50.
		trans.offsetMin -= new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
		// The right and top edges take the rest. With pivot x 0 and a delta of 100, offsetMax.x
		// moves right by the full 100 while offsetMin stays put, so the bar grows to the right
		// only.
		trans.offsetMax += new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
	}

	/// <summary>
	/// Changes only the width. The height is read back from trans, but the resize is always applied
	/// to LoadingLineRect whatever RectTransform is passed in.
	/// </summary>
	private void LoadingLineSetWidth(RectTransform trans, float newSize)
	{
		LoadingLineSetSize(LoadingLineRect, new Vector2(newSize, trans.rect.size.y));
	}

	/// <summary>
	/// Shows or hides the whole overlay in one call and records the state in isShowScreen. When
	/// showing, it also picks a tip for TipText based on the saved language.
	/// </summary>
	public void ShowingScreen(bool ShowScreen)
	{
		BlackImage.enabled = ShowScreen;
		FonImage.enabled = ShowScreen;
		CharImage.enabled = ShowScreen;
		Logo.enabled = ShowScreen;
		TipPanel.SetActive(ShowScreen);
		// Both bar images are disabled whatever the argument is, so the progress line resized in
		// FixedUpdate stays invisible.
		LoadingBorder.enabled = false;
		LoadingLine.enabled = false;
		// The Animator is toggled before its GameObject. When hiding, the animation stops and the
		// spinner disappears in the same call.
		Krug.GetComponent<Animator>().enabled = ShowScreen;
		Krug.gameObject.SetActive(ShowScreen);
		// Written before the tip is chosen, so FakeLoading's guard sees the new state even if tip
		// selection throws.
		isShowScreen = ShowScreen;
		if (ShowScreen)
		{
			// The saved language code is read once for every block below. The blocks are separate
			// ifs, not else-ifs, but a code can match at most one of them. An unknown or empty
			// code leaves the previous tip text in place.
			if (FileBasedPrefs.GetString("language", "") == "ru")
			{
				// Random.Range with int arguments excludes the upper bound, so this draws 0 to 13,
				// one value for each case.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Количество пассажиров на остановках, а также интенсивность трафика зависят от времени суток. Учитывайте это, выходя на рейс.";
					break;
				case 1:
					TipText.text = "На крупногабаритных автобусах при поворотах старайтесь держаться ближе к центру перекрестка, оставляя себе место для маневра с той стороны, куда производится поворот.";
					break;
				case 2:
					TipText.text = "Камеру свободного вида можно перемещать в любую точку около автобуса и наклонять ее под любым углом. По умолчанию она показывает центр салона автобуса.";
					break;
				case 3:
					TipText.text = "Большинство функций автобуса, такие как открытие и закрытие дверей, включение фар, аварийных огней, дворников можно использовать, найдя нужную кнопку на приборной панели автобуса. Это можно сделать только с включенным курсором мыши. ";
					break;
				case 4:
					TipText.text = "Если вы хотите выбрать другой способ управления - с руля, геймпада, руление мышью, не забудьте выбрать его в игре с помощью панели, открываемой кнопкой F1.";
					break;
				case 5:
					TipText.text = "Вы можете рулить с помощью компьютерной мышки. Для этого выберите управление мышью на панели, открываемой с помощью F1. Повороты камерой осуществляются с зажатой правой кнопкой мыши - в это время при движении мыши руль не двигается. С помощью мыши можно осуществлять плавное руление. ";
					break;
				case 6:
					TipText.text = "Не забывайте заправлять автобус. Следите за датчиками количества бензина в автобусах на приборной панели и в гараже. Заправлять автобус дешевле на заправочных станциях, но в экстренных случаях это можно сделать и в гараже.";
					break;
				case 7:
					TipText.text = "Помните, что автобусы имеют не только разную вместимость пассажиров, но также и расход топлива. Если вам предстоит короткий рейс с малым количеством пассажиров, можно взять малогабаритный автобус.";
					break;
				case 8:
					// This tip, like the English and Polish ones, appends the display name of the
					// key currently bound to the CallWrecker action. It is read at the moment the
					// overlay shows, so a rebinding is reflected on the next load.
					TipText.text = "В любое время вы можете вызвать эвакуатор, который отправит вас в гараж. Для этого нажмите " + InputController.GetKeyAction("CallWrecker").KeyName + ".";
					break;
				case 9:
					TipText.text = "Штрафы даются не только за опоздание на остановку, но и за прибытие на несколько минут раньше положенного. ";
					break;
				case 10:
					TipText.text = "Создатель автобуса - англичанин Ричард Тревитик. Именно благодаря ему, в 1801 году на улицы британского Кэмборна, выехала машина, которую впоследствии стали называть автобусом. Первый аппарат был на паровой тяге и перевозил всего 8 пассажиров. Кочегар, стоявший на запятках, периодически подбрасывал в топку уголь.";
					break;
				case 11:
					TipText.text = "Самый длинный междугородний маршрут пролегает в Австралии. Автобус проходит 5455 км, и соединяет города Брисбен и Перт.";
					break;
				case 12:
					TipText.text = "На некоторых автобусах вы можете открывать люки, окна, водительскую дверь и другие подвижные детали с включенным курсором мыши, зажав кнопку и потянув в сторону. ";
					break;
				case 13:
					TipText.text = "В гараже вы можете ускорять время для того, чтобы дождаться необходимого вам часа. Хотите выйти в ночной рейс, а сейчас еще день? Просто пропустите время до ночи.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Each language block draws its own random number, so the tip index is picked
			// independently for whichever block matches.
			if (FileBasedPrefs.GetString("language", "") == "en")
			{
				// Same 0 to 13 range as every other language block. All fourteen indexes map to
				// one entry.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Number of passengers and traffic intensity depend on day time. Keep that in mind when you are going to start the route.";
					break;
				case 1:
					TipText.text = "When driving a bulky bus, try to keep yourself closer to intersection center. Leave a space for maneuver in side you are going to turn.";
					break;
				case 2:
					TipText.text = "You can move the free camera and rotate it at any angle. By default it shows central position inside the bus.";
					break;
				case 3:
					TipText.text = "You can activate most functions like opening and closing doors, turning on/off headlights, hazards, wipers by finding the right button on the dashboard. You can do it only if mouse cursor is enabled.";
					break;
				case 4:
					TipText.text = "If you want to select another input method – from steering wheel, gamepad or mouse, do not forget to use panel which can be opened by pressing F1.";
					break;
				case 5:
					TipText.text = "You can steer using your mouse by selecting mouse control in panel, which can be opened by pressing F1. In this mode, you can rotate camera by holding RMB (Right Mouse Button). You can steer smoother with mouse.";
					break;
				case 6:
					TipText.text = "Do not forget to refuel your bus. Keep an eye on fuel gauge in your buses and in the garage. It is cheaper to refuel on gas stations, but you can do it in your garage in case of emergency.";
					break;
				case 7:
					TipText.text = "Remember: different buses have various passenger capacity and fuel consumption. If you are going to start a short route with small number of passengers, maybe it will be better to take a small bus.";
					break;
				case 8:
					// Concatenates the bound key name from InputController. If GetKeyAction
					// returns null for CallWrecker, this line throws when case 8 is drawn.
					TipText.text = "Anytime you can call a tow truck which will take you to the garage. To do it, press " + InputController.GetKeyAction("CallWrecker").KeyName + ".";
					break;
				case 9:
					TipText.text = "You can take penalty not only for being late at the stop, but also for arriving a few minutes before needed. ";
					break;
				case 10:
					TipText.text = "The creator of the bus is Richard Trevithick. Thanks to him, in 1801 the first bus appeared on the streets of British Camborne. It was powered by a steam engine and was only able to transport 8 passengers. A stoker periodically threw coal to the furnace.";
					break;
				case 11:
					TipText.text = "The longest intercity route is situated in Australia. Its length is 5455km (3389 miles) and it is connecting Brisbane and Perth.";
					break;
				case 12:
					TipText.text = "On some buses you can open hatches, doors, windows, driver’s door and other movable parts by enabling mouse cursor, holding LMB and dragging mouse.";
					break;
				case 13:
					TipText.text = "You can skip time in the garage. Want to start a night route? Just skip the time till the night.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches the code "br". Its case 8 is plain text with no key name appended, unlike
			// the Russian and English versions.
			if (FileBasedPrefs.GetString("language", "") == "br")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "O número de passageiros e intensidade do tráfego varia conforme o horário.  Mantenha isso em mente quando for começar uma rota.";
					break;
				case 1:
					TipText.text = "Quando estiver dirigindo um ônibus grande, tente se manter próximo ao centro da intersecção. Deixe um espaço para manusear quando for fazer uma curva. ";
					break;
				case 2:
					TipText.text = "Você pode mover a câmera livremente em qualquer ângulo. Dentro do ônibus a câmera é centralizada por padrão.";
					break;
				case 3:
					TipText.text = "Você pode ativar a maioria das funções como abrir e fechar portas, ligar/desligar faróis, sinal de alerta and limpador de parabrisa, todos se encontram no painel. Você pode acioná los apenas se mouse estiver ativo. ";
					break;
				case 4:
					TipText.text = "Se você quiser selecionar outro tipo de controle - desde um volante, controle de videogame ou mouse, não esqueça de usar o painel apertando a tecla F1.";
					break;
				case 5:
					TipText.text = "Você pode controlar usando o mouse após selecionar controle de mouse no painel que pode ser aberto pressionando a tecla F1. Neste modo de controle, você pode rotacionar a câmera segurando RMB ( botão direito do mouse). Você pode controlar mais suavemente com o mouse.";
					break;
				case 6:
					TipText.text = "Não esqueça de reabastecer o combustível. Fique atento ao medidor de combustível no seus ônibus e quando estiver na garagem. É mais barato abastecer na posto de gasolina, mas você pode fazer na garagem em caso de emergência.";
					break;
				case 7:
					TipText.text = "Lembrete: ônibus diferentes tem capacidade de passageiros e consumo de combustível diferentes. Se você for iniciar uma rota pequena com pouco fluxo de passageiros, talvez seja melhor usar um ônibus menor.";
					break;
				case 8:
					TipText.text = "A qualquer momento você pode chamar um caminhão guincho para te levar até a garagem. ";
					break;
				case 9:
					TipText.text = "Você receberá uma penalidade não somente por chegar tarde a um ponto de ônibus, mas também por chegar muito cedo. ";
					break;
				case 10:
					TipText.text = "O criador do ônibus é Richard Trevithick. Graças a ele, em 1801 o primeiro ônibus apareceu nas ruas de Camborne - Inglaterra. Era movido a vapor e podia transportar apenas 8 passageiros por vez. Um Foguista alimentava o motor com carvão periodicamente.";
					break;
				case 11:
					TipText.text = "A rota interurbana mais longa se encontra na Austrália. Seu comprimento é de 5455km e conecta Brisbane e Perth.";
					break;
				case 12:
					TipText.text = "Em alguns ônibus você pode abrir alçapões, portas, janelas, porta do motorista e outras partes, apenas ative o modo mouse, segure LMB (Botão esquerdo do mouse) e arraste.";
					break;
				case 13:
					TipText.text = "Você pode avançar o tempo na garagem. Quer começar uma rota noturna? Avance o tempo até anoitecer.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "es". Its case 8 is also fixed text without the bound key.
			if (FileBasedPrefs.GetString("language", "") == "es")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "El número de pasajeros y la densidad del tráfico dependen de la hora del día. Ten eso en cuenta cuando vayas a comenzar la ruta.";
					break;
				case 1:
					TipText.text = "Cuando manejes un bus grande, trata de mantenerte cerca al centro de la intersección. Deja espacio para maniobrar del lado que vas a girar.";
					break;
				case 2:
					TipText.text = "Puedes mover la cámara libre y rotarla en cualquier ángulo. Por defecto muestra la posición central en el salón.";
					break;
				case 3:
					TipText.text = "Puedes activar muchas funciones como abrir y cerrar puertas, encender y apagar las luces, luces de emergencia, limpia cristales al encontrar el botón indicado en el tablero. Puedes hacerlo solo si el cursor del ratón está activado.";
					break;
				case 4:
					TipText.text = "Si quieres seleccionar otro método de entrada – Del volante, control o mouse, no olvides usar el panel que se puede abrir pulsando F1.";
					break;
				case 5:
					TipText.text = "Puedes conducir usando el ratón al seleccionar control por ratón en el panel, que puede abrirse presionando F1. En este modo, puedes rotar la cámara manteniendo presionado el click derecho del ratón. Puedes conducir más suavemente con el ratón.";
					break;
				case 6:
					TipText.text = "No olvides recargar de combustible tu bus. Mantén atención al indicador de combustible de tus buses y en el garaje. Es más económico repostar en las estaciones de combustible, pero puedes hacerlo en tu garaje en caso de emergencia.";
					break;
				case 7:
					TipText.text = "Recuerda: La capacidad de carga de pasajeros y el consumo de combustible varía en los diferentes buses. Si vas a comenzar una ruta corta con un número reducido de pasajeros, tal vez sería mejor tomar un bus pequeño.";
					break;
				case 8:
					TipText.text = "Puedes llamar un camión grúa que te llevará al garaje en cualquier momento.";
					break;
				case 9:
					TipText.text = "Recibirás un castigo no solo por llegar tarde a la parada, sino también por llegar unos pocos minutos antes de ser necesitado. ";
					break;
				case 10:
					TipText.text = "El creador del bus fue Richard Trevithick. Gracias a él, en 1801 el primer bus apareció en las calles de la ciudad británica de Camborne. Funcionaba con un motor a vapor y sólo podía transportar 8 pasajeros. Un fogonero lanzaba carbón en el horno periódicamente.";
					break;
				case 11:
					TipText.text = "La ruta más larga entre ciudades está situada en Australia. Mide 5455 kilómetros (3389 Millas) y conecta Brisbane y Perth.";
					break;
				case 12:
					TipText.text = "En algunos buses puedes abrir escotillas, puertas, ventanas, la puerta del conductor y otras partes movibles activando el cursor del mouse, manteniendo presionado el click izquierdo del ratón y arrastrando el ratón.";
					break;
				case 13:
					TipText.text = "Puedes hacer pasar el tiempo en el garaje. ¿Quieres comenzar una ruta nocturna? Sencillamente pasa el tiempo hasta que sea de noche.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "fr". Its case 8 likewise has no key name.
			if (FileBasedPrefs.GetString("language", "") == "fr")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Le nombre de passagers et le trafic routier varient selon l'heure de la journée. Pensez-y lorsque vous prenez la route.";
					break;
				case 1:
					TipText.text = "Lorsque vous conduisez un grand bus, essayez de rester au centre des intersections. Laissez un certain espace lorsque vous êtes sur le point de tourner.";
					break;
				case 2:
					TipText.text = "Vous pouvez déplacer et faire pivoter la caméra librement. Par défaut, la caméra montre l'intérieur du bus.";
					break;
				case 3:
					TipText.text = "Vous pouvez activer la majorité des fonctions du bus (ouveture et fermeture des portes, activation et désactivation des feux de croisement...) grâce au tableau de bord. Pour l'utiliser, activez le curseur de la souris.";
					break;
				case 4:
					TipText.text = "Si vous souhaitez sélectionner un autre périphérique (volant, manette ou souris), appuyez sur F1.";
					break;
				case 5:
					TipText.text = "Vous pouvez choisir de conduire à l'aide de votre souris en appuyant sur F1. Dans ce mode, vous pouvez bouger la caméra en restant appuyé sur le clic droit. Utiliser la souris permet une conduite plus souple.";
					break;
				case 6:
					TipText.text = "N'oubliez pas de faire le plein d'essence. Gardez un œil sur la jauge d'essence depuis votre bus et dans le garage. Faire le plein d'essence dans les stations-services est plus abordable que dans votre garage.";
					break;
				case 7:
					TipText.text = "Rappel : chaque bus a une capacité d'accueil de passagers et une consommation d'essence différentes. Si vous êtes sur le point de faire un court trajet avec peu de passagers, il serait préférable de choisir un petit bus.";
					break;
				case 8:
					TipText.text = "Vous pouvez, à tout moment, appeler une dépanneuse qui vous amènera jusqu'à votre garage.";
					break;
				case 9:
					TipText.text = "Vous pouvez être pénalisé pour arriver en retard à un arrêt, mais aussi pour arriver trop en avance. ";
					break;
				case 10:
					TipText.text = "Richard Trevithick est le créateur du bus, Grâce à lui, en 1801, le premier bus est apparu dans les rues de Camborne, en Angleterre. Il était alimenté par une machine à vapeur et pouvait transporter jusqu'à 8 passagers. Un soûtier jetait régulièrement du charbon dans le four.";
					break;
				case 11:
					TipText.text = "La plus grande route interurbaine est située en Australie. Sa distance est de 5 455 km et relie Brisbane et Perth.";
					break;
				case 12:
					TipText.text = "Certains bus vous permettent d'ouvrir les trappes d'accès, les portes, les fenêtres, la porte du conducteur et d'autres éléments amovibles en activant le curseur de la souris, en restant appuyé sur le clic gauche et en déplaçant la souris.";
					break;
				case 13:
					TipText.text = "Vous pouvez passer le temps dans votre garage. Vous êtes un chauffeur nocturne ? Passez simplement le temps jusqu'à la tombée de la nuit.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "ro". All of its tips are fixed strings.
			if (FileBasedPrefs.GetString("language", "") == "ro")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Numărul pasagerilor și intensitatea traficului depind de timpul zilei. Țineți cont de acest lucru când veți începe traseul.";
					break;
				case 1:
					TipText.text = "Atunci când conduceți un autobuz mare, încercați să vă mențineți mai aproape de centrul de intersecție. Lăsați un spațiu de manevră în partea pe care o veți întoarce.";
					break;
				case 2:
					TipText.text = "Puteți deplasa camera liberă și rotiți-o în orice unghi. În mod implicit, poziția centrală este afișată în salon.";
					break;
				case 3:
					TipText.text = "Puteți activa majoritatea funcțiilor, cum ar fi deschiderea și închiderea ușilor, pornirea / oprirea farurilor, avariile, ștergătoarele prin găsirea butonului corect de pe tabloul de bord. Puteți face acest lucru numai dacă cursorul mouse-ului este activat.";
					break;
				case 4:
					TipText.text = "Dacă doriți să selectați o altă metodă de conducere - de pe volan, gamepad sau mouse, nu uitați să utilizați panoul care poate fi deschis prin apăsarea tastei F1.";
					break;
				case 5:
					TipText.text = "Puteți să virați cu ajutorul mouse-ului selectând butonul mouse-ului din panou, care poate fi deschis prin apăsarea tastei F1. În acest mod, puteți roti camera ținând RMB (butonul din dreapta al mouse-ului). Puteți să virați cu mouse-ul mai sensibil.";
					break;
				case 6:
					TipText.text = "Nu uita să realimentezi autobuzul. Fii atent la indicatorul de combustibil în autobuze și în garaj. Este mai ieftin să realimentezi în benzinării, dar o poți face și în garaj în caz de urgență.";
					break;
				case 7:
					TipText.text = "Amintiți-vă: diferite autobuze au capacități diferite de pasageri și consum de combustibil. Dacă aveți de gând să începeți un traseu scurt cu un număr mic de pasageri, poate că va fi mai bine să luați un autobuz mic.";
					break;
				case 8:
					TipText.text = "Oricând puteți apela un camion de remorcare care vă va duce la garaj.";
					break;
				case 9:
					TipText.text = "Puteți lua pedeapsa nu numai pentru că întârziați la oprire, dar și pentru că veniți cu câteva minute înainte.";
					break;
				case 10:
					TipText.text = "Creatorul unui autobuz este Richard Trevithick. Mulțumită lui, în 1801 primul autobuz a apărut pe străzile British Camborne. A fost alimentat de un motor cu aburi și a fost capabil să transporte numai 8 pasageri. Un fochist arunca periodic cărbune în cuptor.";
					break;
				case 11:
					TipText.text = "Cea mai lungă rută intre orașe este situată în Australia. Lungimea sa este de 5455 km (3389 mile) și face legătura între Brisbane și Perth.";
					break;
				case 12:
					TipText.text = "Pe unele autobuze puteți deschide trapele, ușile, ferestrele, ușa șoferului și alte părți mobile, activând cursorul mouse-ului, ținând click și glisând mouse-ul.";
					break;
				case 13:
					TipText.text = "Poate să treacă timpul în garaj. Doriți să începeți o rută de noapte? Doar săriți timpul până noaptea.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "cn". The strings are assigned as is, so TipText's font must contain the
			// needed glyphs for them to appear.
			if (FileBasedPrefs.GetString("language", "") == "cn")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "乘客数量和交通强度取决于时间。当你要开始这条路线时，记住这一点。";
					break;
				case 1:
					TipText.text = "当驾驶一辆笨重的公交车时，尽量让自己靠近交叉路口。在你要转身的那一边留出一个机动的空间。";
					break;
				case 2:
					TipText.text = "您可以移动自由相机，并在任何角度旋转它。默认情况下，它显示了车内的中心位置。";
					break;
				case 3:
					TipText.text = "您可以激活大多数功能，如打开和关闭门、打开/关闭前照灯、双闪、雨刷，在仪表板上找到正确的按钮。只有在启用鼠标光标时，才能执行此操作。";
					break;
				case 4:
					TipText.text = "如果你想选择另一种输入方式——用方向盘、手柄或鼠标，不要忘记使用面板，可以通过按F1打开。";
					break;
				case 5:
					TipText.text = "您可以使用鼠标选择面板中的鼠标控制，可以通过按F1打开。在这种模式下，你可以通过按住RMB（鼠标右键）旋转相机。你可以用鼠标驾驶得很平滑。";
					break;
				case 6:
					TipText.text = "别忘了加燃料。注意公共汽车和车库里的燃油表。加油站加油更便宜，但在紧急情况下，你可以在车库里加油。";
					break;
				case 7:
					TipText.text = "记住：不同的公交车有不同的乘客容量和燃料消耗。如果你要开始一个短的路线，载少量的乘客，也许用一个小公交车会更好。";
					break;
				case 8:
					TipText.text = "任何时候你都可以叫一辆拖车，带你去车库。";
					break;
				case 9:
					TipText.text = "处罚不仅可以是因为在车站迟到，也可以是因为在需要的几分钟前到达。";
					break;
				case 10:
					TipText.text = "公交车的创造者是理查·特里维西克。多亏了他，1801年第一辆公交车出现在英国坎伯恩街上。它由蒸汽机驱动，只能运送8名乘客。工人时常还需要向炉子添加煤。";
					break;
				case 11:
					TipText.text = "最长的城际线路位于澳大利亚。它的长度是5455公里（3389英里），它连接着布里斯班和珀斯。";
					break;
				case 12:
					TipText.text = "在一些公交车上，您可以打开鼠标光标、按住鼠标左键、拖动鼠标，来打开舱门、车门、车窗、司机门和其他活动部件。";
					break;
				case 13:
					TipText.text = "你可以在车库里跳过时间。想开夜路吗？只是跳过时间，直到晚上。";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "ko". As with "cn", rendering depends on the glyphs in TipText's font.
			if (FileBasedPrefs.GetString("language", "") == "ko")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "승객 수와 교통 밀집도는 시간에 따라 다릅니다. 노선 주행을 시작할 때 이 점을 명심하세요.";
					break;
				case 1:
					TipText.text = "교차로에서 길이가 긴 버스를 운전할 때는 최대한 중앙선 가까이 붙으세요. 이는 회전할 때 더 많은 공간을 확보하기 위함입니다.";
					break;
				case 2:
					TipText.text = "카메라는 자유롭게 움직일 수 있으며, 어느 각도로도 회전시킬 수 있습니다. 카메라는 기본적으로 버스의 내부 중앙을 보여줍니다.";
					break;
				case 3:
					TipText.text = "계기판에 있는 여러 버튼으로 문 여닫기, 전조등 켜거나 끄기, 비상등 및 와이퍼와 같은 대부분의 기능을 사용할 수 있습니다. 마우스 커서가 활성화 중인 경우에만 이 작업을 수행할 수 있습니다.";
					break;
				case 4:
					TipText.text = "F1을 누르면 나오는 패널에서 핸들이나 게임패드, 또는 마우스에서 다른 입력 방식을 선택할 수 있습니다.";
					break;
				case 5:
					TipText.text = "F1을 누르면 나오는 패널에서 마우스 컨트롤을 선택하여 마우스로 버스를 운전할 수 있습니다. 이 모드에서는 마우스 오른쪽 버튼을 길게 눌러 카메라를 회전시킬 수 있습니다. 마우스를 사용하면 훨씬 부드럽게 운전할 수 있습니다.";
					break;
				case 6:
					TipText.text = "버스에 연료를 보충해야 하는 것을 잊지 마세요. 버스 안과 차고에 있는 연료계를 계속 지켜보시기 바랍니다. 주유소에서는 연료를 저렴한 가격으로 보충할 수 있으며, 응급 상황 시에는 차고에서 연료를 보충할 수 있습니다 .";
					break;
				case 7:
					TipText.text = "버스마다 승객 수용량과 연료 소비량이 각기 다르다는 것을 명심하세요. 적은 수의 승객을 받는 짧은 노선을 주행할 때는 작은 버스가 더 좋을 겁니다.";
					break;
				case 8:
					TipText.text = "차고로 당신의 버스를 옮겨 줄 견인차를 언제든지 부를 수 있습니다. ";
					break;
				case 9:
					TipText.text = "정류장에 늦게 도착했을 때뿐만 아니라 일찍 도착했을 때도 벌칙을 받을 수 있습니다. ";
					break;
				case 10:
					TipText.text = "버스를 최초로 만든 사람은 리처드 트레비식(Richard Trevithick)입니다. 그 덕분에 1801년, 최초의 버스가 영국의 캄본 거리에 등장하게 되었습니다. 최초의 버스는 오직 8명의 승객만을 태울 수 있었고, 증기기관으로 움직였습니다. 그렇기에 화부가 석탄을 화로에 주기적으로 넣어줘야만 했습니다.";
					break;
				case 11:
					TipText.text = "세상에서 가장 긴 시외버스 노선은 호주에 있습니다. 길이는 5455km (3389마일)이며, 브리즈번과 퍼스를 연결합니다.";
					break;
				case 12:
					TipText.text = "일부 버스에서는 마우스 커서를 사용하여 해치와 문, 창문 및 기타 움직일 수 있는 부분들을 열 수 있습니다. 마우스 왼쪽 버튼을 길게 누르거나 마우스를 드래그해서 말입니다. ";
					break;
				case 13:
					TipText.text = "차고에서는 시간을 넘길 수 있습니다. 야간 노선을 주행하고 싶으십니까? 낮 시간을 넘겨서 밤이 오게 해보세요.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "it". All of its tips are fixed strings.
			if (FileBasedPrefs.GetString("language", "") == "it")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Il numero di passeggeri e l’intensità del traffico dipendono dall’orario. Tienilo a mente quando stai per iniziare il percorso.";
					break;
				case 1:
					TipText.text = "Quando guidi un bus ingombrante, prova a tenerti vicino al centro dell’inrcocio. Lascia uno spazio di manovra nel caso in cui stai per girare.";
					break;
				case 2:
					TipText.text = "Puoi muovere la visuale liberamente e ruotarla ad ogni angolo. Di default mostra la posizione centrale del bus.";
					break;
				case 3:
					TipText.text = "Puoi attivare la maggior parte delle funzioni come aprire e chiudere le porte, accendere e spegnere i fari, pericoli, tergicristalli trovando il pulsante giusto sul cruscotto. Puoi farlo solamente se il cursore del mouse è abilitato. ";
					break;
				case 4:
					TipText.text = "Se vuoi selezionare un altro metodo di input – volante, gamepad o mouse, non dimenticare di usare il pannello che può essere aperto premendo F1.";
					break;
				case 5:
					TipText.text = "Puoi sterzare utilizzando il tuo mouse selezionandolo nel pannello, che può essere aperto premendo F1. In questo modalità, puoi ruotare la visuale tenendo premuto il tasto destro del mouse. Puoi sterzare più lievemente con il mouse.";
					break;
				case 6:
					TipText.text = "Non dimenticare di rifornire il tuo bus. Tieni un occhio all’indicatore del carburante nei tuoi bus e nel garage. È più economico rifornire alla stazione di servizio, ma puoi anche rifornire nel tuo garage in situazioni di emergenza.";
					break;
				case 7:
					TipText.text = "Ricorda: bus differenti hanno diverse capienze di passeggeri e consumo di carburante. Se stai per iniziare un percorso breve con un basso numero di passeggeri, forse sarebbe meglio prendere un piccolo bus.";
					break;
				case 8:
					TipText.text = "In ogni momento puoi chiamare un carro attrezzi che ti porterà nel garage.";
					break;
				case 9:
					TipText.text = "Puoi prendere delle penalità non soltanto per essere in ritardo alla fermata, ma anche per essere arrivato qualche minuto prima del necessario.";
					break;
				case 10:
					TipText.text = "Il creatore di un bus è Richard Trevithick. Grazie a lui, nel 1801 apparve il primo bus sulle strade britanniche di Camborne. Aveva un motore a vapore e poteva trasportare 8 passeggeri. Un fuochista periodicamente gettava carbone nella fornace.";
					break;
				case 11:
					TipText.text = "La più lunga tratta extraurbana è situata in Australia. La sua lunghezza è di 5455km (3389 miglia) e collega Brisbane e Perth.";
					break;
				case 12:
					TipText.text = "Su alcuni bus puoi aprire i portelli, le porte, i finestrini, la porta del conducente e altre parti mobili abilitando il cursore del mouse, tenendo premuto il tasto sinitro del mouse e trascinando il mouse.";
					break;
				case 13:
					TipText.text = "Puoi passare il tempo nel garage. Vuoi iniziare un percorso di notte? Basta saltare il tempo fino alla notte.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "cz". All of its tips are fixed strings.
			if (FileBasedPrefs.GetString("language", "") == "cz")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Počet cestujících a hustota dopravy závisí na času. Pamatujte na to, než začnete svoji trasu.";
					break;
				case 1:
					TipText.text = "Pokud řídíte velký autobus, pokuste se držet blízko středu křižovatky. Nechte si místo na zatočení.";
					break;
				case 2:
					TipText.text = "S volnou kamerou můžete pohybovat a otáčet ji do libovolného úhlu.";
					break;
				case 3:
					TipText.text = "Můžete aktivovat většinu funkcí, například otevírání a zavírání dveří, zapínání/vypínání světlometů, výstražná světla a stěrače stisknutím příslušného tlačítka na palubní desce. Tyto akce můžete provést pouze v případě, jestliže je kurzor povolený.";
					break;
				case 4:
					TipText.text = "Pokud chcete použít jinou vstupní metodu – volant, herní ovladač nebo myš, nezapomeňte použít panel stisknutím F1.";
					break;
				case 5:
					TipText.text = "Můžete zatáčet myší výběrem ovládání myší v panelu, který lze otevřít stisknutím F1. V tomto režimu můžete otáčet kamerou držením pravého tlačítka myši. S myší můžete zatáčet hladce. ";
					break;
				case 6:
					TipText.text = "Nezapomeňte s autobusem tankovat. Kontrolujte ukazatel paliva ve svých autobusech a v garáži. Je levnější čerpat na čerpací stanici, ale v případě nouze můžete i ve své garáži.";
					break;
				case 7:
					TipText.text = "Pamatujte: různé autobusy mají rozdílnou kapacitu cestujících a spotřebu paliva. Pokud zvolíte krátkou trasu s malým množstvím cestujících, možná bude lepší vzít menší autobus.";
					break;
				case 8:
					TipText.text = "Vždy si můžete zavolat odtahovku, která Vás převeze do garáže.";
					break;
				case 9:
					TipText.text = "Můžete obdržet penalizaci nejenom za zpoždění, ale také za brzký příjezd na zastávku pár minut předtím, než je potřeba.";
					break;
				case 10:
					TipText.text = "Tvůrcem autobusu je Richard Trevithick, jemuž děkujeme. Poprvé na ulicích britského Camborne se autobus objevil v roce 1801. Byl poháněn parním motorem a mohl převážet pouze 8 cestujících. Topič pravidelně házel uhlí do kotle.";
					break;
				case 11:
					TipText.text = "Nejdelší meziměstská trasa se nachází v Austrálii. Její délka je 5455 km (3389 mil) a spojuje Brisbane s Perth.";
					break;
				case 12:
					TipText.text = "V některých autobusech můžete otevírat poklop, dveře, okna, dvířka řidiče a jiné pohybné části povolením kurzoru, podržením levého tlačítka myši a tahem.";
					break;
				case 13:
					TipText.text = "V garáži může posunout čas. Chcete začít noční trasu? Pouze posuňte čas na noc.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "tr". All of its tips are fixed strings.
			if (FileBasedPrefs.GetString("language", "") == "tr")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Yolcuların sayısı ve trafiğin yoğunluğu günün vaktine göre değişir. Rotanıza başlamadan önce bunu aklınızda bulundurun.";
					break;
				case 1:
					TipText.text = "Koca bir otobüs sürüyorsanız, aracınızı kavşak merkezlerine yakın sürün. Döneceğiniz zaman manevra yapmanız için alan bırakın.";
					break;
				case 2:
					TipText.text = "Kameranızı ve bakış açınızı istediğiniz gibi ayarlayabilirsiniz. Varsayılan olarak salonun merkezine ayarlanmıştır.";
					break;
				case 3:
					TipText.text = "Kapıları açıp kapama, farları, tehlike ışıklarını yakıp söndürme, silecekleri çalıştırma gibi birçok özelliği önünüzdeki kontrol panelinden yapabilirsiniz.";
					break;
				case 4:
					TipText.text = "Direksiyon, oyun kumandası veya fare gibi başka bir girdi yöntemi seçmek istiyorsanız bunu, F1’e basarak açılan panelden yapabilirsiniz.";
					break;
				case 5:
					TipText.text = "F1 tuşuna basarak açılabilen panelde fare kontrolünü seçerek aracı farenizi kullanarak yönlendirebilirsiniz. Bu modda, RMB (Sağ Fare Düğmesi) tuşunu basılı tutarak kamerayı döndürebilirsiniz. Fare ile daha akıcı yönlendirebilirsiniz. ";
					break;
				case 6:
					TipText.text = "Otobüsünüze benzin doldurmayı unutmayın. Otobüslerinizdeki ve garajdaki yakıt göstergesine dikkat edin. Benzin istasyonlarına yakıt doldurmak daha ucuzdur; ancak acil durumlarda garajınızdan da yapabilirsiniz.";
					break;
				case 7:
					TipText.text = "Unutmayın: Farklı otobüslerin çeşitli yolcu kapasitesi ve yakıt tüketimi vardır. Az sayıda yolcuyla kısa bir rotaya başlayacaksanız, belki de küçük bir otobüsü sürmek daha iyi olacaktır.";
					break;
				case 8:
					TipText.text = "Her zaman sizi garaja götürecek bir çekici aracını arayabilirsiniz.";
					break;
				case 9:
					TipText.text = "Sadece durakta geç kalmak için değil, aynı zamanda birkaç dakika önce gelmek de size ceza yazdırabilir. ";
					break;
				case 10:
					TipText.text = "Bir otobüsün yaratıcısı Richard Trevithick’ti. Onun sayesinde 1801'de İngiliz Camborne sokaklarında ilk otobüs yola çıktı. Bir buhar motoru tarafından çalıştırıldı ve sadece 8 yolcu taşıyabildi. Bir stoker periyodik olarak fırına kömür attı.";
					break;
				case 11:
					TipText.text = "En uzun şehirlerarası rota Avustralya’dadır. Uzunluğu 5455km (3389 mil)’dir ve Brisbane ve Perth'i birbirine bağlamaktadır.";
					break;
				case 12:
					TipText.text = "Bazı otobüslerde, fare imlecini etkinleştirerek, LMB'yi tutarak ve fareyi sürükleyerek kapakları, kapıları, pencereleri, sürücü kapısını ve diğer hareketli parçaları açabilirsiniz.";
					break;
				case 13:
					TipText.text = "Garajda zaman atlayabilirsiniz. Bir gece rotası başlatmak mı istiyorsunuz? Sadece geceye kadar geçen zamanı atlayın.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "de". All of its tips are fixed strings.
			if (FileBasedPrefs.GetString("language", "") == "de")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Die Anzahl der Passagiere und die Verkehrsdichte hängen von der Tageszeit ab. Denke daran, wenn du die Route beginnst.";
					break;
				case 1:
					TipText.text = "Versuche dich, bei der Fahrt mit einem sperrigen Bus, näher am Kreuzungszentrum zu halten. Lass auf der Seite, in der die abbiegen willst mehr Freiraum.";
					break;
				case 2:
					TipText.text = "Du kannst die Kamera frei bewegen und in jedem beliebigen Winkel drehen. Standardmäßig zeigt es die zentrale Position im Bus an.";
					break;
				case 3:
					TipText.text = "Du kannst die meisten Funktionen wie das Öffnen und Schließen von Türen, das Ein- / Ausschalten von Scheinwerfern, Warnblinkern und Wischern aktivieren, indem du den richtigen Knopf auf dem Armaturenbrett betätigst. Du kannst das nur tun, wenn der Mauszeiger aktiviert ist.";
					break;
				case 4:
					TipText.text = "Wenn du eine andere Eingabemethode verwenden möchtest, kannst du das Panel mit F1 öffnen, um auf eine andere Eingabemethode zu wechseln.";
					break;
				case 5:
					TipText.text = "Du kannst auch mit der Maus steuern. Drücke dazu F1 für das Auswahlmenü. Wenn du die rechte Maustaste gedrückt hältst.";
					break;
				case 6:
					TipText.text = "Vergiss nicht, deine Bus aufzutanken. Behalte deine Tankanzeige immer immer im Auge. Im Notfall kannst du in der Garage tanken, aber an der Tankstelle ist es billiger.";
					break;
				case 7:
					TipText.text = "Denk daran: Die Busse haben eine unterschiedliche Passagierkapazität und einen unterschiedlichen Kraftstoffverbrauch. Wenn du z.B. eine kurze Route mit wenig Passagieren fährst, nimm einen kleinen Bus.";
					break;
				case 8:
					TipText.text = "Du kannst jederzeit einen Abschleppwagen rufen, der dich in die Garage bringt. ";
					break;
				case 9:
					TipText.text = "Du bekommst nicht nur Strafe für Verspätungen, sondern auch, wenn du zu früh da bist. ";
					break;
				case 10:
					TipText.text = "Der Erfinder des Busses ist Richard Trevithick. Dank ihm erschien 1801 der erste Bus azf deb Straßen von British Camborne. Der Bus wurde mit einer Dampfmaschine angetrieben und konnte nur 8 Personen transportieren. Ein Stoker warf regelmäßig Kohle in den ofen.";
					break;
				case 11:
					TipText.text = "Die längste Intercity-Route liegt in Australien und seine Länge beträgt 5455 KM und verbindet Brisbane und Perth.";
					break;
				case 12:
					TipText.text = "In einigen Bussen kannst du Luken, Türen, Fenster, Fahrertüren und andere bewegeliche Teile öffen, wenn die Maus aktiviert ist. Halte die linke Maustaste gedrückt und zieh. ";
					break;
				case 13:
					TipText.text = "Du kannst die Zeit in der Garage überspringen. Willst du eine Nacht Route fahren? Über spring einfach den Tag.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
			// Matches "pl", the last code checked. Only one of the checks above can succeed for a
			// given saved value.
			if (FileBasedPrefs.GetString("language", "") == "pl")
			{
				// Independent draw in the same 0 to 13 range.
				switch (Random.Range(0, 14))
				{
				case 0:
					TipText.text = "Liczba pasażerów i natężenie ruchu zależą od pory dnia. Miej to na uwadze, gdy zamierzasz rozpocząć trasę.";
					break;
				case 1:
					TipText.text = "Prowadząc masywny autobus, staraj się trzymać bliżej centrum skrzyżowania. Zostaw miejsce na manewr po stronie,na którą zamierzasz skręcić.";
					break;
				case 2:
					TipText.text = "Możesz przesuwać wolną kamerę i obracać ją pod dowolnym kątem. Domyślnie pokazuje centralną pozycję w salonie.";
					break;
				case 3:
					TipText.text = "Możesz aktywować większość funkcji, takich jak otwieranie i zamykanie drzwi, włączanie / wyłączanie reflektorów, awaryjne, wycieraczki, znajdując prawy przycisk na desce rozdzielczej. Możesz to zrobić tylko wtedy, gdy kursor myszy jest włączony.";
					break;
				case 4:
					TipText.text = "Jeśli chcesz wybrać inną metodę sterowania - kierownica, gamepad lub myszka, nie zapomnij użyć panelu, który można otworzyć naciskając F1.";
					break;
				case 5:
					TipText.text = "Możesz sterować za pomocą myszy, wybierając sterowanie myszką w panelu, które można otworzyć, naciskając klawisz F1. W tym trybie można obracać kamerę, przytrzymując przycisk PPM (prawy przycisk myszy). Możesz sterować płynniej za pomocą myszy.";
					break;
				case 6:
					TipText.text = "Nie zapomnij zatankować swojego autobusu. Miej oko na wskaźnik poziomu paliwa w autobusach i garażu. Taniej jest tankować na stacjach benzynowych, ale możesz to zrobić w garażu na wypadek awarii.";
					break;
				case 7:
					TipText.text = "Pamiętaj: różne autobusy mają różne pojemności i zużycie paliwa. Jeśli zamierzasz rozpocząć krótką trasę z niewielką liczbą pasażerów, lepszym pomysłem będzie wziąć mały autobus.";
					break;
				case 8:
					// Appends the bound CallWrecker key name like the Russian and English versions
					// do, but adds no closing period after it.
					TipText.text = "Za każdym razem, gdy coś się stanie, możesz wezwać serwis, która zabierze Cię do garażu. Wciśnij " + InputController.GetKeyAction("CallWrecker").KeyName;
					break;
				case 9:
					TipText.text = "Możesz otrzymać karę nie tylko za spóźnienie na przystanek, ale także za przybycie przed czasem.";
					break;
				case 10:
					TipText.text = "Twórcą autobusu jest Richard Trevithick. Dzięki niemu w 1801 roku pierwszy autobus pojawił się na ulicach brytyjskiego Camborne. Był napędzany silnikiem parowym i mógł przewozić tylko 8 pasażerów. Kierowca wrzucał węgiel do pieca.";
					break;
				case 11:
					TipText.text = "Najdłuższa trasa międzymiastowa znajduje się w Australii. Jej długość wynosi 5455 km (3389 mil) i łączy Brisbane i Perth.";
					break;
				case 12:
					TipText.text = "W niektórych autobusach można otworzyć luki, drzwi, okna, drzwi kierowcy i inne ruchome części, włączając kursor myszy, przytrzymując LPM (lewy przycisk myszy) i przeciągając mysz. ";
					break;
				case 13:
					TipText.text = "Możesz przesunąć czas w garażu. Chcesz rozpocząć nocną trasę? Po prostu przesuń czas do nocy.";
					break;
				default:
					TipText.text = "";
					break;
				}
			}
		}
	}

	/// <summary>
	/// Called by FakeLoading before the overlay is shown, so the new background is already in place
	/// on the first visible frame. The level name is accepted but not used, and the choice comes
	/// from RandScreen.
	/// </summary>
	private void SetLoadingImage(string levelName)
	{
		RandScreen();
	}

	/// <summary>
	/// Picks one background at random and puts it on both the background and character images.
	/// </summary>
	private void RandScreen()
	{
		// The int overload excludes the maximum, so the index runs from 1 to Length − 1. For
		// example, with 5 sprites it is one of 1, 2, 3 or 4, and each is equally likely.
		int index = Random.Range(1, loadscreens.Length);
		// The same sprite goes to both images in one step, so they never show different
		// backgrounds.
		FonImage.sprite = loadscreens[index];
		CharImage.sprite = loadscreens[index];
	}
}
