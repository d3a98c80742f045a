/*
 * Tracks a bus's progress along a route of stops, keeping a panel that lists the next three stops
 * with their scheduled times and judging whether the bus leaves each stop early or arrives late. A
 * coroutine started in OnEnable calls UpdateStops every five seconds; Update watches the current
 * stop and, once the bus has left it, runs the early check and moves currentStop forward to
 * StopNumber. GetStopName turns a stop id into a display name, using fixed names for ids 52 to 70
 * and, for the other ids, a table chosen by the stored "language" preference. When the panel stays
 * empty with no passengers aboard for enough refreshes, UpdateStops opens the pause menu as a
 * completed run, or a defeat if money is below the scenario minimum outside free mode. In free
 * mode it then resets the route, and free mode without a running route blocks both name updates
 * and the completion screen.
 */
using System;
using System.Collections;
using FreeMode;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Expects Money and CurrentTime on the same GameObject and PassengersSystem.PlayerBus on its
/// parent, because UpdateStops, CheckTime and CheckBeforeTime fetch them with GetComponent on every
/// call.
/// </summary>
public class TimeTable : MonoBehaviour
{
	//number stops in this route
	public int[] BusStops;

	/// <summary>
	/// Scheduled times as "hours:minutes" strings, indexed like BusStops; CheckTime and
	/// CheckBeforeTime split each on ':' and parse the first two parts as integers, so an entry
	/// without a colon or with non-numeric parts throws.
	/// </summary>
	public string[] Times;
	/// <summary>
	/// Optional second time per stop. When this array is empty every check uses Times alone; when
	/// it has entries it is indexed with the same stop index as Times, so it needs an entry for
	/// every index that is reached. An empty string entry makes that stop fall back to Times.
	/// </summary>
	public string[] Times2;

	//current bus stop
	public int currentStop;

	/// <summary>
	/// Rebuilt from scratch on every UpdateStops call; an empty text after the rebuild is one of
	/// the two conditions that count toward route completion.
	/// </summary>
	public Text list;

	/// <summary>
	/// While true, Update polls currentBusStop each frame; the flag is cleared on the frame the bus
	/// is seen gone, so the early check and the stop advance happen once per time the flag is
	/// raised.
	/// </summary>
	public bool WaitForNextStop;

	//current bus stop name
	public string currentStopName;

	/// <summary>
	/// Only null-checked in this class; while it is null, Update never runs the departure step even
	/// if WaitForNextStop is set.
	/// </summary>
	public BusControl playerBus;

	//timer for complete stop
	private float completedTimer;

	/// <summary>
	/// Index that currentStop takes once the bus leaves the current stop; Update copies it only
	/// after CheckBeforeTime has run with the old index.
	/// </summary>
	public int StopNumber;

	/// <summary>
	/// Must carry a PassengersSystem.CheckBusStop component, whose busHere flag Update reads to
	/// detect departure.
	/// </summary>
	public GameObject currentBusStop;

	/// <summary>
	/// Set after the money achievement is stored, so a second completion pass by this instance does
	/// not grant it again.
	/// </summary>
	private bool saveAch;
	
	/// <summary>
	/// Stays null until InvokeSteam runs three seconds after enabling, or for good if no such
	/// object exists; while null, the money achievement step is skipped.
	/// </summary>
	private SteamStatsAndAchievements m_StatsAndAchievements;
	
	void Start()
	{

	}

	/// <summary>
	/// Called only through Invoke with its name as a string, so renaming it would silently stop the
	/// lookup.
	/// </summary>
	void InvokeSteam()
	{
		this.m_StatsAndAchievements = UnityEngine.Object.FindObjectOfType<SteamStatsAndAchievements>();
	}

	/// <summary>
	/// Both calls refer to methods by string name, so renaming InvokeSteam or CheckStops compiles
	/// but leaves the lookup or the refresh loop unstarted.
	/// </summary>
	void OnEnable()
	{
		Invoke("InvokeSteam", 3f);
		StartCoroutine("CheckStops");
	}

	void Update()
	{
		// The playerBus null check comes before the GetComponent call in the && chain; busHere
		// turning false while waiting is what marks departure from the stop.
		if (WaitForNextStop && playerBus != null && !currentBusStop.GetComponent<PassengersSystem.CheckBusStop>().busHere)
		{
			//reset state
			WaitForNextStop = false;
			// Runs with the index of the stop being left, before currentStop moves on; swapping
			// the two lines would judge the next stop's schedule instead.
			CheckBeforeTime(currentStop);
			currentStop = StopNumber;
		}
	}

	//set current stop name
	public void CheckStopName(int i)
	{
		// In free mode with no route running this returns without touching currentStopName, so
		// UpdateStops appends whatever name was last set for each row.
		if (FreeModeController.isFreemodeRunning && !FreeModeController.isRouteRunning)
		{
			return;
		}

		// An index at or past the end of BusStops leaves currentStopName unchanged rather than
		// throwing.
		if (i < BusStops.Length)
		{
			currentStopName = GetStopName(BusStops[i]);
		}
	}
	
	/// <summary>
	/// Ids 52 to 70 are matched first and give the same name in every language. Other ids go
	/// through one block per language code, each re-reading the "language" preference, and only the
	/// block whose code equals the stored value can return. Example: stopId 4 with "de" misses 52
	/// to 70, fails the "ru", "en" and "br" tests, and returns "Hotel" from the "de" block. Id 33,
	/// ids above 70, negative ids, ids missing from the matching block, and any language code with
	/// no block all end at "no name".
	/// </summary>
	public static string GetStopName(int stopId)
	{
		// These ids are checked before the language lookup, so no language preference changes
		// their names.
		if (stopId == 52) { return "Wiso Fakultät"; }
		if (stopId == 53) { return "Roonstr"; }
		if (stopId == 54) { return "Moltkestraße"; }
		if (stopId == 55) { return "Schmalbeinstraße"; }
		if (stopId == 56) { return "Aachener Weiher"; }
		if (stopId == 57) { return "DürenerStr"; }
		if (stopId == 58) { return "Hotel"; }
		if (stopId == 59) { return "Kirche"; }
		if (stopId == 60) { return "Krankenhaus"; }
		if (stopId == 61) { return "Hans Sachs Straße"; }
		if (stopId == 62) { return "Karl Schwering Platz"; }
		if (stopId == 63) { return "Lindenburger Allee"; }
		if (stopId == 64) { return "Wüllnerstraße"; }
		if (stopId == 65) { return "Friedrich Schmidt Straße"; }
		if (stopId == 66) { return "Klosterstraße"; }
		if (stopId == 67) { return "Max Reger Straße"; }
		if (stopId == 68) { return "Melaten"; }
		if (stopId == 69) { return "Richard Strauss Straße"; }
		if (stopId == 70) { return "Haselbergstraße"; }


		// The default "" passed to GetString matches none of the language codes below, so an unset
		// preference gives "no name" for every id below 52.
		if (FileBasedPrefs.GetString("language", "") == "ru")
		{
			if (stopId == 0) { return "Вокзал"; }
			if (stopId == 1) { return "Автошкола"; }
			if (stopId == 2) { return "Красный мост"; }
			if (stopId == 3) { return "Улица Горького"; }
			if (stopId == 4) { return "Гостиница"; }
			if (stopId == 5) { return "Улица Крупской"; }
			if (stopId == 6) { return "Площадь революции"; }
			if (stopId == 7) { return "Улица Чехова"; }
			if (stopId == 8) { return "Площадь Ленина"; }
			if (stopId == 9) { return "Магазин \"Обувь\""; }
			if (stopId == 10) { return "Магазин \"Весна\""; }
			if (stopId == 11) { return "Мясо-лыжи"; }
			if (stopId == 12) { return "Дом культуры \"Россия\""; }
			if (stopId == 13) { return "РКЦ"; }
			if (stopId == 14) { return "Банк"; }
			if (stopId == 15) { return "Школа №1"; }
			if (stopId == 16) { return "Станция скорой помощи"; }
			if (stopId == 17) { return "Сады"; }
			if (stopId == 18) { return "По требованию"; }
			if (stopId == 19) { return "Горгаз"; }
			if (stopId == 20) { return "Автостанция"; }
			if (stopId == 21) { return "ТЦ Кишмиш"; }
			if (stopId == 22) { return "Площадь революции"; }
			if (stopId == 23) { return "ТЦ Кишмиш"; }
			if (stopId == 24) { return "Центральная улица"; }
			if (stopId == 25) { return "Колледж"; }
			if (stopId == 26) { return "Осенняя"; }
			if (stopId == 27) { return "Детский сад"; }
			if (stopId == 28) { return "Звёздная улица"; }
			if (stopId == 29) { return "Губернский колледж"; }
			if (stopId == 30) { return "Улица Лермонтова"; }
			if (stopId == 31) { return "Школа №17"; }
			if (stopId == 32) { return "Узел электросвязи"; }
			// Every language block skips id 33, so that id always falls through to "no name".
			if (stopId == 34) { return "Остановка 1"; }
			if (stopId == 35) { return "Остановка 2"; }
			if (stopId == 36) { return "Остановка 3"; }
			if (stopId == 37) { return "Школа №7"; }
			if (stopId == 38) { return "Школа №9"; }
			if (stopId == 39) { return "Дом культуры \"Россия\""; }
			if (stopId == 40) { return "По требованию"; }
			if (stopId == 41) { return "Военкомат"; }
			if (stopId == 42) { return "Музей"; }
			if (stopId == 43) { return "Магазин №9"; }
			if (stopId == 44) { return "Нижняя улица"; }
			if (stopId == 45) { return "Ока"; }
			if (stopId == 46) { return "Прогонная улица"; }
			if (stopId == 47) { return "Завод Стройматериалов"; }
			if (stopId == 48) { return "Селецкая улица"; }
			if (stopId == 49) { return "Школа"; }
			if (stopId == 50) { return "Завод Нефтеаппаратприбор"; }
			if (stopId == 51) { return "Магазин Горгаза"; }

		}
		if (FileBasedPrefs.GetString("language", "") == "en")
		{
			if (stopId == 0) { return "Railway station"; }
			if (stopId == 1) { return "Driving school"; }
			if (stopId == 2) { return "Red bridge"; }
			if (stopId == 3) { return "Gorkogo Street"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Krupskoy street"; }
			if (stopId == 6) { return "Revolution square"; }
			if (stopId == 7) { return "Chekhov Street"; }
			if (stopId == 8) { return "Lenin Square"; }
			if (stopId == 9) { return "Shop \"Footwear\""; }
			if (stopId == 10) { return "Shop \"Spring\""; }
			if (stopId == 11) { return "Meat-skis"; }
			if (stopId == 12) { return "House of Culture \"Russia\""; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Bank"; }
			if (stopId == 15) { return "School №1"; }
			if (stopId == 16) { return "Ambulance station"; }
			if (stopId == 17) { return "Gardens"; }
			if (stopId == 18) { return "On demand"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Bus station"; }
			if (stopId == 21) { return "Shopping center AlsaTro"; }
			if (stopId == 22) { return "Bus station"; }
			if (stopId == 23) { return "Shopping center AlsaTro"; }
			if (stopId == 24) { return "Central Street"; }
			if (stopId == 25) { return "College"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Kindergarten"; }
			if (stopId == 28) { return "Starry street"; }
			if (stopId == 29) { return "Provincial College"; }
			if (stopId == 30) { return "Lermontova street"; }
			if (stopId == 31) { return "School №17"; }
			if (stopId == 32) { return "Telecommunication center"; }
			if (stopId == 34) { return "Bus Stop 1"; }
			if (stopId == 35) { return "Bus Stop 2"; }
			if (stopId == 36) { return "Bus Stop 3"; }
			if (stopId == 37) { return "School №7"; }
			if (stopId == 38) { return "School №9"; }
			if (stopId == 39) { return "House of Culture \"Russia\""; }
			if (stopId == 40) { return "On demand"; }
			if (stopId == 41) { return "Military enlistment office"; }
			if (stopId == 42) { return "Museum"; }
			if (stopId == 43) { return "Shop №9"; }
			if (stopId == 44) { return "Nizhnyaya st."; }
			if (stopId == 45) { return "Oka"; }
			if (stopId == 46) { return "Progonnaya st."; }
			if (stopId == 47) { return "Factory of building materials"; }
			if (stopId == 48) { return "Seletskaya st."; }
			if (stopId == 49) { return "School"; }
			if (stopId == 50) { return "Oil and Appliance factory"; }
			if (stopId == 51) { return "Gorgaz Store"; }

		}
		if (FileBasedPrefs.GetString("language", "") == "br")
		{
			if (stopId == 0) { return "Estação de Trem"; }
			if (stopId == 1) { return "Escola de direção"; }
			if (stopId == 2) { return "Ponte Vermelha"; }
			if (stopId == 3) { return "Rua Gorkogo"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Rua Krupskoy"; }
			if (stopId == 6) { return "Revolution square"; }
			if (stopId == 7) { return "Rua Chekhov"; }
			if (stopId == 8) { return "Praça Lenin"; }
			if (stopId == 9) { return "Loja de ”Sapatos”"; }
			if (stopId == 10) { return "Lojas ”Spring”"; }
			if (stopId == 11) { return "Meat-skis"; }
			if (stopId == 12) { return "Casa de Cultura \"Russia\""; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Banco"; }
			if (stopId == 15) { return "Escola №1"; }
			if (stopId == 16) { return "Estação de ambulâncias "; }
			if (stopId == 17) { return "Jardins"; }
			if (stopId == 18) { return "Sob demanda"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Praça da Revolução"; }
			if (stopId == 21) { return "Shopping Center AlsaTro"; }
			if (stopId == 22) { return "Terminal de ônibus"; }
			if (stopId == 23) { return "Shopping center AlsaTro"; }
			if (stopId == 24) { return "Rua central"; }
			if (stopId == 25) { return "Colegio"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Pré-escola"; }
			if (stopId == 28) { return "Rua estrelada"; }
			if (stopId == 29) { return "Provincial College"; }
			if (stopId == 30) { return "Rua Lermontov"; }
			if (stopId == 31) { return "Escola  №17"; }
			if (stopId == 32) { return "Centro de telecomunicação"; }
			if (stopId == 34) { return "Ponto de ônibus 1"; }
			if (stopId == 35) { return "Ponto de ônibus 2"; }
			if (stopId == 36) { return "Ponto de ônibus 3"; }
			if (stopId == 37) { return "Escola №7"; }
			if (stopId == 38) { return "Escola №9"; }
			if (stopId == 39) { return "Casa de Cultura \"Russia\""; }
			if (stopId == 40) { return "Pedir para parar"; }
			if (stopId == 41) { return "Quartel de alistamento militar"; }
			if (stopId == 42) { return "Museu"; }
			if (stopId == 43) { return "Loja №9"; }
			if (stopId == 44) { return "Rua Nizhnyaya"; }
			if (stopId == 45) { return "Oka"; }
			if (stopId == 46) { return "Rua Progonnaya"; }
			if (stopId == 47) { return "Fábrica de materiais de construção"; }
			if (stopId == 48) { return "Rua Seletskaya"; }
			if (stopId == 49) { return "Escola"; }
			if (stopId == 50) { return "Fabrica de ferramentas e oleo"; }
			if (stopId == 51) { return "Loja Gorgaz"; }

		}
		if (FileBasedPrefs.GetString("language", "") == "de")
		{
			if (stopId == 0) { return "Bahnhof"; }
			if (stopId == 1) { return "Fahrschule"; }
			if (stopId == 2) { return "Rote Brücke"; }
			if (stopId == 3) { return "Gorkogostraße"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Krupskoystraße"; }
			if (stopId == 6) { return "Revolutionsplatz"; }
			if (stopId == 7) { return "Chekhovstraße"; }
			if (stopId == 8) { return "Leninplatz"; }
			if (stopId == 9) { return "Laden \"Schuhzeug\""; }
			if (stopId == 10) { return "Laden \"Frühling\""; }
			if (stopId == 11) { return "Meat-skis"; }
			if (stopId == 12) { return "Kulturhaus \"Russland\""; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Bank"; }
			if (stopId == 15) { return "Schule №1"; }
			if (stopId == 16) { return "Krankenhaus"; }
			if (stopId == 17) { return "Gärten"; }
			if (stopId == 18) { return "auf Nachfrage"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Bushaltestelle"; }
			if (stopId == 21) { return "Einkaufszentrum AlsaTro"; }
			if (stopId == 22) { return "Revolutionsplatz"; }
			if (stopId == 23) { return "Einkaufszentrum AlsaTro"; }
			if (stopId == 24) { return "Zentrale Straße"; }
			if (stopId == 25) { return "Hochschule"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Kindergarten"; }
			if (stopId == 28) { return "Sternenklare Straße"; }
			if (stopId == 29) { return "Provinzielles Kollegium"; }
			if (stopId == 30) { return "Lermontov Straße"; }
			if (stopId == 31) { return "Schule №17"; }
			if (stopId == 32) { return "Telekommunikationszentrum"; }
			if (stopId == 34) { return "Bushaltestelle 1"; }
			if (stopId == 35) { return "Bushaltestelle 2"; }
			if (stopId == 36) { return "Bushaltestelle 3"; }
			if (stopId == 37) { return "Schule №7"; }
			if (stopId == 38) { return "Schule №9"; }
			if (stopId == 39) { return "Kulturhaus \"Russland\""; }
			if (stopId == 40) { return "Bedarfshaltestelle"; }
			if (stopId == 41) { return "Militäreinberufungsamt"; }
			if (stopId == 42) { return "Museum"; }
			if (stopId == 43) { return "Geschäft №9"; }
			if (stopId == 44) { return "Nizhnyaya st."; }
			if (stopId == 45) { return "Oka"; }
			if (stopId == 46) { return "Progonnaya st."; }
			if (stopId == 47) { return "Fabrik von Baumaterialien"; }
			if (stopId == 48) { return "Seletskaya st."; }
			if (stopId == 49) { return "Schule"; }
			if (stopId == 50) { return "Öl und Geräte Fabrik"; }
			if (stopId == 51) { return "Gorgaz Laden"; }

		}

		if (FileBasedPrefs.GetString("language", "") == "es")
		{
			if (stopId == 0) { return "Estación de tren"; }
			if (stopId == 1) { return "Escuela de manejo"; }
			if (stopId == 2) { return "Puente rojo"; }
			if (stopId == 3) { return "Calle Gorkogo"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Calle Krupskoy"; }
			if (stopId == 6) { return "Plaza de la Revolución"; }
			if (stopId == 7) { return "Calle Chekhov"; }
			if (stopId == 8) { return "Plaza Lenin"; }
			if (stopId == 9) { return "Tienda \"Calzado\""; }
			if (stopId == 10) { return "Tienda \"Primavera\""; }
			if (stopId == 11) { return "Esquís de carne"; }
			if (stopId == 12) { return "Casa de la Cultura\"Rusia\""; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Banco"; }
			if (stopId == 15) { return "Escuela Nº1"; }
			if (stopId == 16) { return "Estación de ambulancia"; }
			if (stopId == 17) { return "Jardines"; }
			if (stopId == 18) { return "Bajodemanda"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Estación de autobuses"; }
			if (stopId == 21) { return "Centro comercial AlsaTro"; }
			if (stopId == 22) { return "Plaza de la Revolución"; }
			if (stopId == 23) { return "Centro comercial AlsaTro"; }
			if (stopId == 24) { return "Calle central"; }
			if (stopId == 25) { return "Universidad"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Jardín de infantes"; }
			if (stopId == 28) { return "Calle Estrellada"; }
			if (stopId == 29) { return "Colegio Provincial"; }
			if (stopId == 30) { return "Calle Lermontova"; }
			if (stopId == 31) { return "Escuela Nº17"; }
			if (stopId == 32) { return "Centro de telecomunicaciones"; }
			if (stopId == 34) { return "Parada de autobús 1"; }
			if (stopId == 35) { return "Parada de autobús 2"; }
			if (stopId == 36) { return "Parada de autobús 3"; }
			if (stopId == 37) { return "Escuela Nº7"; }
			if (stopId == 38) { return "Escuela Nº9"; }
			if (stopId == 39) { return "Casa de la Cultura\"Rusia\""; }
			if (stopId == 40) { return "Por pedido"; }
			if (stopId == 41) { return "Oficina de alistamiento military"; }
			if (stopId == 42) { return "Museo"; }
			if (stopId == 43) { return "Tienda N° 9"; }
			if (stopId == 44) { return "Calle Nizhnyaya"; }
			if (stopId == 45) { return "Oka"; }
			if (stopId == 46) { return "Calle Progonnaya"; }
			if (stopId == 47) { return "Fábrica de materiales de construcción"; }
			if (stopId == 48) { return "Calle Seletskaya"; }
			if (stopId == 49) { return "Escuela"; }
			if (stopId == 50) { return "Fábrica de aceite y accesorios"; }
			if (stopId == 51) { return "Tienda Gorgaz"; }

		}

		if (FileBasedPrefs.GetString("language", "") == "fr")
		{
			if (stopId == 0) { return "Gare"; }
			if (stopId == 1) { return "École de conduite"; }
			if (stopId == 2) { return "Pont rouge"; }
			if (stopId == 3) { return "Rue Gorky"; }
			if (stopId == 4) { return "Hôtel"; }
			if (stopId == 5) { return "Rue Krupskaya"; }
			if (stopId == 6) { return "Place de la Révolution"; }
			if (stopId == 7) { return "Rue Chekhov"; }
			if (stopId == 8) { return "Place Lenin"; }
			if (stopId == 9) { return "Magasin «Chaussures»"; }
			if (stopId == 10) { return "Magasin «Spring»"; }
			if (stopId == 11) { return "Boucherie"; }
			if (stopId == 12) { return "Maison de la culture «Russie»"; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Banque"; }
			if (stopId == 15) { return "École N°1"; }
			if (stopId == 16) { return "Station d’ambulance"; }
			if (stopId == 17) { return "Jardins"; }
			if (stopId == 18) { return "à la demande"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Arrêt de bus"; }
			if (stopId == 21) { return "Centre commercial AlsaTro"; }
			if (stopId == 22) { return "Place de la Révolution"; }
			if (stopId == 23) { return "Centre commercial AlsaTro"; }
			if (stopId == 24) { return "Rue centrale"; }
			if (stopId == 25) { return "Collège"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Kindergarten"; }
			if (stopId == 28) { return "Rue Starry"; }
			if (stopId == 29) { return "Collège provincial"; }
			if (stopId == 30) { return "Rue Lermontova"; }
			if (stopId == 31) { return "École N°17"; }
			if (stopId == 32) { return "Centre de télécommunication"; }
			if (stopId == 34) { return "Arrêt de bus 1"; }
			if (stopId == 35) { return "Arrêt de bus 2"; }
			if (stopId == 36) { return "Arrêt de bus 3"; }
			if (stopId == 37) { return "École N°7"; }
			if (stopId == 38) { return "École N°9"; }
			if (stopId == 39) { return "Maison de la culture «Russie»"; }
			if (stopId == 40) { return "Sur demande"; }
			if (stopId == 41) { return "Bureau de recrutement militaire"; }
			if (stopId == 42) { return "Musée"; }
			if (stopId == 43) { return "Magasin n°9"; }
			if (stopId == 44) { return "Rue Nijniaïa"; }
			if (stopId == 45) { return "L'Oka"; }
			if (stopId == 46) { return "Rue Progonnaya"; }
			if (stopId == 47) { return "Usine de matériaux de construction"; }
			if (stopId == 48) { return "Rue Seletskaya"; }
			if (stopId == 49) { return "École"; }
			if (stopId == 50) { return "Raffinerie de pétrole"; }
			if (stopId == 51) { return "Magasin Gorgaz"; }

		}

		if (FileBasedPrefs.GetString("language", "") == "ko") // 한국어
		{
			if (stopId == 0) { return "기차역"; }
			if (stopId == 1) { return "운전 학원"; }
			if (stopId == 2) { return "붉은 다리"; }
			if (stopId == 3) { return "고르코고 거리"; }
			if (stopId == 4) { return "호텔"; }
			if (stopId == 5) { return "크루프스코이 거리"; }
			if (stopId == 6) { return "혁명 광장"; }
			if (stopId == 7) { return "체호프 거리"; }
			if (stopId == 8) { return "레닌 광장"; }
			if (stopId == 9) { return "상점 \"신발\""; }
			if (stopId == 10) { return "상점 \"봄 \""; }
			if (stopId == 11) { return "미트-스키스"; }
			if (stopId == 12) { return "문화의 집 \"러시아\""; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "은행"; }
			if (stopId == 15) { return "1번 학교"; }
			if (stopId == 16) { return "구급차 스테이션"; }
			if (stopId == 17) { return "공원"; }
			if (stopId == 18) { return "이름 미지정 정류장"; }
			if (stopId == 19) { return "고르가스"; }
			if (stopId == 20) { return "버스 정류장"; }
			if (stopId == 21) { return "쇼핑센터 키쉬미쉬"; }
			if (stopId == 22) { return "혁명 광장"; }
			if (stopId == 23) { return "쇼핑센터 키쉬미쉬"; }
			if (stopId == 24) { return "중앙로"; }
			if (stopId == 25) { return "대학교"; }
			if (stopId == 26) { return "오센냐야"; }
			if (stopId == 27) { return "유치원"; }
			if (stopId == 28) { return "스태리 거리"; }
			if (stopId == 29) { return "주립 대학"; }
			if (stopId == 30) { return "레르몬토바 거리"; }
			if (stopId == 31) { return "17번 학교"; }
			if (stopId == 32) { return "원격 통신 센터"; }
			if (stopId == 34) { return "버스 정류장 1"; }
			if (stopId == 35) { return "버스 정류장 2"; }
			if (stopId == 36) { return "버스 정류장 3"; }
			if (stopId == 37) { return "7번 학교"; }
			if (stopId == 38) { return "9번 학교"; }
			if (stopId == 39) { return "문화의 집 \"러시아\""; }
			if (stopId == 40) { return "버스정류장 요청"; }
			if (stopId == 41) { return "징병사무소"; }
			if (stopId == 42) { return "박물관"; }
			if (stopId == 43) { return "№9 샵"; }
			if (stopId == 44) { return "니즈냐야 거리"; }
			if (stopId == 45) { return "오카강"; }
			if (stopId == 46) { return "프로고나야 거리"; }
			if (stopId == 47) { return "건축 자재 공장"; }
			if (stopId == 48) { return "셀레츠카야 거리"; }
			if (stopId == 49) { return "학교"; }
			if (stopId == 50) { return "석유 및 가전제품 공장"; }
			if (stopId == 51) { return "고르가즈 스토어"; }

		}

		if (FileBasedPrefs.GetString("language", "") == "it")
		{
			if (stopId == 0) { return "Stazione ferroviaria"; }
			if (stopId == 1) { return "Scuola guida"; }
			if (stopId == 2) { return "Ponte rosso"; }
			if (stopId == 3) { return "Via Gorkogo"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Via Krupskoy"; }
			if (stopId == 6) { return "Piazza della Rivoluzione"; }
			if (stopId == 7) { return "Via Chekhov"; }
			if (stopId == 8) { return "Piazza Lenin"; }
			if (stopId == 9) { return "Negozio \"Calzature\""; }
			if (stopId == 10) { return "Negozio \"Primavera\""; }
			if (stopId == 11) { return "Macellaio"; }
			if (stopId == 12) { return "Casa della Cultura \"Russia\""; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Banca"; }
			if (stopId == 15) { return "Scuola №1"; }
			if (stopId == 16) { return "Stazione ambulanze"; }
			if (stopId == 17) { return "Giardini"; }
			if (stopId == 18) { return "Su richiesta"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Stazione degli autobus"; }
			if (stopId == 21) { return "Centro commerciale Alsatro"; }
			if (stopId == 22) { return "Piazza della Rivoluzione"; }
			if (stopId == 23) { return "Centro commerciale Alsatro"; }
			if (stopId == 24) { return "Via centrale"; }
			if (stopId == 25) { return "Università"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Asilo"; }
			if (stopId == 28) { return "Via Stellata"; }
			if (stopId == 29) { return "Collegio provinciale"; }
			if (stopId == 30) { return "Via Lermontova "; }
			if (stopId == 31) { return "Scuola №17"; }
			if (stopId == 32) { return "Centro telecomunicazioni"; }
			if (stopId == 34) { return "Fermata dell'autobus 1"; }
			if (stopId == 35) { return "Fermata dell'autobus 2"; }
			if (stopId == 36) { return "Fermata dell'autobus 3"; }
			if (stopId == 37) { return "Scuola №7"; }
			if (stopId == 38) { return "Scuola №9"; }
			if (stopId == 39) { return "Casa della Cultura \"Russia\""; }
			if (stopId == 40) { return "Su richiesta"; }
			if (stopId == 41) { return "Ufficio arruolamento militare"; }
			if (stopId == 42) { return "Museo"; }
			if (stopId == 43) { return "Negozio n°9"; }
			if (stopId == 44) { return "Via Nizhnyaya"; }
			if (stopId == 45) { return "Oka"; }
			if (stopId == 46) { return "Via Progonnaya"; }
			if (stopId == 47) { return "Fabbrica dei materiali da costruzione"; }
			if (stopId == 48) { return "Via Seletskaya"; }
			if (stopId == 49) { return "Scuola"; }
			if (stopId == 50) { return "Fabbrica di olio ed elettrodomestici"; }
			if (stopId == 51) { return "Negozio Gorgaz"; }

		}

		// This block has entries only for ids 0 to 39 except 33, plus 46; other ids below 52
		// return "no name" under "cz".
		if (FileBasedPrefs.GetString("language", "") == "cz")
		{
			if (stopId == 0) { return "Železniční stanice"; }
			if (stopId == 1) { return "Autoškola"; }
			if (stopId == 2) { return "Rudý most"; }
			if (stopId == 3) { return "Ulice Gorkého"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Ulice Krupského"; }
			if (stopId == 6) { return "Náměstí Revoluce"; }
			if (stopId == 7) { return "Ulice Čechova"; }
			if (stopId == 8) { return "Náměstí Lenina"; }
			if (stopId == 9) { return "Obchod \"Footwear\""; }
			if (stopId == 10) { return "Obchod \"Spring\""; }
			if (stopId == 11) { return "Meat-skis"; }
			if (stopId == 12) { return "Dům kultury \"Rusko\""; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Banka"; }
			if (stopId == 15) { return "Škola č.1"; }
			if (stopId == 16) { return "Stanice záchranné služby"; }
			if (stopId == 17) { return "Zahrady"; }
			if (stopId == 18) { return "Na znamení"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Autobusová zastávka"; }
			if (stopId == 21) { return "Nákupní centrum AlsaTro"; }
			if (stopId == 22) { return "Náměstí Revoluce"; }
			if (stopId == 23) { return "Nákupní centrum AlsaTro"; }
			if (stopId == 24) { return "Centrální ulice"; }
			if (stopId == 25) { return "Vysoká škola"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Mateřská školka"; }
			if (stopId == 28) { return "Hvězdnatá ulice"; }
			if (stopId == 29) { return "Provinční vysoká škola"; }
			if (stopId == 30) { return "Ulice Lermontova"; }
			if (stopId == 31) { return "Škola č.17"; }
			if (stopId == 32) { return "Telekomunikační centrum"; }
			if (stopId == 34) { return "Autobusová zastávka 1"; }
			if (stopId == 35) { return "Autobusová zastávka 2"; }
			if (stopId == 36) { return "Autobusová zastávka 3"; }
			if (stopId == 37) { return "Škola č.7"; }
			if (stopId == 38) { return "Škola č.9"; }
			if (stopId == 39) { return "Dům kultury \"Rusko\""; }
			if (stopId == 46) { return "Progonnaya"; }

		}

		if (FileBasedPrefs.GetString("language", "") == "tr")
		{
			if (stopId == 0) { return "Tren istasyonu"; }
			if (stopId == 1) { return "Okula doğru"; }
			if (stopId == 2) { return "Kırmızı köprü"; }
			if (stopId == 3) { return "Gorkogo\u00A0Caddesi"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Krupskoy\u00A0caddesi"; }
			if (stopId == 6) { return "Revolution\u00A0meydanı"; }
			if (stopId == 7) { return "Chekhov\u00A0Caddesi"; }
			if (stopId == 8) { return "Lenin\u00A0Meydanı"; }
			if (stopId == 9) { return "Dükkân\u00A0\"Ayakkabı\""; }
			if (stopId == 10) { return "Dükkân\u00A0\"Spring\""; }
			if (stopId == 11) { return "Kasap"; }
			if (stopId == 12) { return "Kültür Evi \"Russia\""; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Banka"; }
			if (stopId == 15) { return "Okul  №1"; }
			if (stopId == 16) { return "Ambulans mahalli"; }
			if (stopId == 17) { return "Bahçeler"; }
			if (stopId == 18) { return "Talep üzerine"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Otobüs durağı"; }
			if (stopId == 21) { return "Alışveriş merkezi\u00A0AlsaTro "; }
			if (stopId == 22) { return "Revolution\u00A0meydanı"; }
			if (stopId == 23) { return "Alışveriş merkezi\u00A0AlsaTro "; }
			if (stopId == 24) { return "Ana Cadde"; }
			if (stopId == 25) { return "Lise"; }
			if (stopId == 26) { return "Osennyaya "; }
			if (stopId == 27) { return "Kreş"; }
			if (stopId == 28) { return "Starry\u00A0caddesi"; }
			if (stopId == 29) { return "İl Koleji"; }
			if (stopId == 30) { return "Lermontova\u00A0caddesi"; }
			if (stopId == 31) { return "Okul\u00A0№17"; }
			if (stopId == 32) { return "İletişim merkezi"; }
			if (stopId == 34) { return "Otobüs durağı 1"; }
			if (stopId == 35) { return "Otobüs durağı 2"; }
			if (stopId == 36) { return "Otobüs durağı 3"; }
			if (stopId == 37) { return "Okul\u00A0№7"; }
			if (stopId == 38) { return "Okul\u00A0№9"; }
			if (stopId == 39) { return "Kültür Evi \"Russia\""; }
			if (stopId == 40) { return "Durak talep et"; }
			if (stopId == 41) { return "Askerlik bürosu"; }
			if (stopId == 42) { return "Müze"; }
			if (stopId == 43) { return "Market №9"; }
			if (stopId == 44) { return "Nizhnyaya sk."; }
			if (stopId == 45) { return "Oka"; }
			if (stopId == 46) { return "Progonnaya sk."; }
			if (stopId == 47) { return "İnşaat malzemeleri fabrikası"; }
			if (stopId == 48) { return "Seletskaya sk."; }
			if (stopId == 49) { return "Okul"; }
			if (stopId == 50) { return "Yağ ve alet fabrikası"; }
			if (stopId == 51) { return "Gorgaz Mağazası"; }

		}

		if (FileBasedPrefs.GetString("language", "") == "cn")
		{ 
			if (stopId == 0) { return "火车站"; }
			if (stopId == 1) { return "驾校"; }
			if (stopId == 2) { return "红桥"; }
			if (stopId == 3) { return "街道"; }
			if (stopId == 4) { return "宾馆"; }
			if (stopId == 5) { return "普斯科夫街道"; }
			if (stopId == 6) { return "革命广场"; }
			if (stopId == 7) { return "契诃夫街道"; }
			if (stopId == 8) { return "列宁广场"; }
			if (stopId == 9) { return "商场“鞋类”"; }
			if (stopId == 10) { return "商场“春天/泉水”"; }
			if (stopId == 11) { return "基本滑雪"; }
			if (stopId == 12) { return "文化屋 “俄罗斯”"; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "银行"; }
			if (stopId == 15) { return "第1学校"; }
			if (stopId == 16) { return "救护车站"; }
			if (stopId == 17) { return "花园"; }
			if (stopId == 18) { return "强烈要求"; }
			if (stopId == 19) { return "格斯"; }
			if (stopId == 20) { return "革命广场"; }
			if (stopId == 21) { return "商业中心 AlsaTro"; }
			if (stopId == 22) { return "公交车站<革命广场"; }
			if (stopId == 23) { return "商业中心 AlsaTro"; }
			if (stopId == 24) { return "中心街道"; }
			if (stopId == 25) { return "学院"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "幼儿园"; }
			if (stopId == 28) { return "星光街道"; }
			if (stopId == 29) { return "省级学院"; }
			if (stopId == 30) { return "阿斯塔纳街道"; }
			if (stopId == 31) { return "第17学校"; }
			if (stopId == 32) { return "电信中心"; }
			if (stopId == 34) { return "公交车站1"; }
			if (stopId == 35) { return "公交车站2"; }
			if (stopId == 36) { return "公交车站3"; }
			if (stopId == 37) { return "第7学校"; }
			if (stopId == 38) { return "第9学校"; }
			if (stopId == 39) { return "文化屋 “俄罗斯”"; }
			if (stopId == 40) { return "按需"; }
			if (stopId == 41) { return "征兵办公室"; }
			if (stopId == 42) { return "博物馆"; }
			if (stopId == 43) { return "9号店"; }
			if (stopId == 44) { return "Nizhnyaya街（街道）"; }
			if (stopId == 45) { return "Oka"; }
			if (stopId == 46) { return "Progonnaya 街"; }
			if (stopId == 47) { return "建筑材料厂"; }
			if (stopId == 48) { return "街道"; }
			if (stopId == 49) { return "学校"; }
			if (stopId == 50) { return "石油及电器厂"; }
			if (stopId == 51) { return "Gorgaz店"; }

		}

		if (FileBasedPrefs.GetString("language", "") == "ro")
		{
			if (stopId == 0) { return "Gara"; }
			if (stopId == 1) { return "Scoala de șoferi"; }
			if (stopId == 2) { return "Podul roșu"; }
			if (stopId == 3) { return "Strada Gorkogo"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Strada Krupskoy"; }
			if (stopId == 6) { return "Piața Revoluției"; }
			if (stopId == 7) { return "Strada Chekhov"; }
			if (stopId == 8) { return "Piața Lenin"; }
			if (stopId == 9) { return "Magazin \"Footwear\""; }
			if (stopId == 10) { return "Magazin \"Spring \""; }
			if (stopId == 11) { return "Meat-skis"; }
			if (stopId == 12) { return "Casa de cultură \"Russia\""; }
			if (stopId == 13) { return "RCC"; }
			if (stopId == 14) { return "Bancă"; }
			if (stopId == 15) { return "Școala №1"; }
			if (stopId == 16) { return "Stație Ambulanță"; }
			if (stopId == 17) { return "Gradini"; }
			if (stopId == 18) { return "La cerere"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Stația"; }
			if (stopId == 21) { return "Centru comercial AlsaTro"; }
			if (stopId == 22) { return "Piața Revoluției"; }
			if (stopId == 23) { return "Centru comercial AlsaTro"; }
			if (stopId == 24) { return "Strada centrală"; }
			if (stopId == 25) { return "Colegiu"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Kindergarten"; }
			if (stopId == 28) { return "Strada starry"; }
			if (stopId == 29) { return "Colegiul Provincial"; }
			if (stopId == 30) { return "Strada Lermontova"; }
			if (stopId == 31) { return "Școala №17"; }
			if (stopId == 32) { return "Centru de telecomunicații"; }
			if (stopId == 34) { return "Stația de autobuz 1"; }
			if (stopId == 35) { return "Stația de autobuz 2"; }
			if (stopId == 36) { return "Stația de autobuz 3"; }
			if (stopId == 37) { return "Școala №7"; }
			if (stopId == 38) { return "Școala №9"; }
			if (stopId == 39) { return "Casa de cultură \"Russia\""; }
			if (stopId == 40) { return "On demand"; }
			if (stopId == 41) { return "Serviciul militar de înscriere"; }
			if (stopId == 42) { return "Museu"; }
			if (stopId == 43) { return "Magazinul №9"; }
			if (stopId == 44) { return "Nizhnyaya strada"; }
			if (stopId == 45) { return "Ока"; }
			if (stopId == 46) { return "Progonnaya strada"; }
			if (stopId == 47) { return "Fabrica de materiale de construcții"; }
			if (stopId == 48) { return "Seletskaya strada"; }
			if (stopId == 49) { return "Școala"; }
			if (stopId == 50) { return "Fabrica de petrol și aparate"; }
			if (stopId == 51) { return "Magazinul Gorgaz"; }

		}

		if (FileBasedPrefs.GetString("language", "") == "pl")
		{
			if (stopId == 0) { return "Dworzec kolejowy"; }
			if (stopId == 1) { return "Szko" + "\u0142" + "a dla kierowc" + "\u00F3" + "w"; }
			if (stopId == 2) { return "Czerwony most"; }
			if (stopId == 3) { return "Ulica Gorkiego"; }
			if (stopId == 4) { return "Hotel"; }
			if (stopId == 5) { return "Ulica Krupskoy"; }
			if (stopId == 6) { return "Plac rewolucyjny"; }
			if (stopId == 7) { return "Ulica Cherkhova"; }
			if (stopId == 8) { return "Plac Lenina"; }
			if (stopId == 9) { return "Sklep Footwear"; }
			if (stopId == 10) { return "Sklep Spring"; }
			if (stopId == 11) { return "Meat-skis"; }
			if (stopId == 12) { return "Dom kultury Russia"; }
			if (stopId == 13) { return "RKC"; }
			if (stopId == 14) { return "Bank"; }
			if (stopId == 15) { return "Szko" + "\u0142" + "a" + "\u0020" + "№1"; }
			if (stopId == 16) { return "Zajezdnia karetek"; }
			if (stopId == 17) { return "Ogrody"; }
			if (stopId == 18) { return "Na życzenie"; }
			if (stopId == 19) { return "Gorgas"; }
			if (stopId == 20) { return "Przystanek autobusowy"; }
			if (stopId == 21) { return "Centrum handlowe AlsaTro"; }
			if (stopId == 22) { return "Plac rewolucyjny"; }
			if (stopId == 23) { return "Centrum handlowe AlsaTro"; }
			if (stopId == 24) { return "G" + "\u0142" + "\u00F3" + "wna ulica"; }
			if (stopId == 25) { return "Szko" + "\u0142" + "a wy" + "\u017C" + "sza"; }
			if (stopId == 26) { return "Osennyaya"; }
			if (stopId == 27) { return "Przedszkole"; }
			if (stopId == 28) { return "Ulica Gwia" + "\u017A" + "dzista"; }
			if (stopId == 29) { return "Kolegium prowincjalne"; }
			if (stopId == 30) { return "Ulica Lermontova"; }
			if (stopId == 31) { return "Szko" + "\u0142" + "a" + "\u0020" + "№17"; }
			if (stopId == 32) { return "Centrum telekomunikacyjne"; }
			if (stopId == 34) { return "Przystanek autobusowy 1"; }
			if (stopId == 35) { return "Przystanek autobusowy 2"; }
			if (stopId == 36) { return "Przystanek autobusowy 3"; }
			if (stopId == 37) { return "Szko" + "\u0142" + "a" + "\u0020" + "№7"; }
			if (stopId == 38) { return "Szko" + "\u0142" + "a" + "\u0020" + "№9"; }
			if (stopId == 39) { return "Dom kultury Russia"; }
			if (stopId == 40) { return "Na życzenie"; }
			if (stopId == 41) { return "Biuro wojskowe"; }
			if (stopId == 42) { return "Muzeum"; }
			if (stopId == 43) { return "Sklep" + "\u0020" + "№9"; }
			if (stopId == 44) { return "Ulica Nizhnyaya"; }
			if (stopId == 45) { return "Oka"; }
			if (stopId == 46) { return "Ulica Progonnaya"; }
			if (stopId == 47) { return "Fabryka materia" + "\u0142" + "\u00F3" + "w" + "\u0020" + "budowlanych"; }
			if (stopId == 48) { return "Ulica Seletskaya"; }
			if (stopId == 49) { return "Szko" + "\u0142" + "a"; }
			if (stopId == 50) { return "Fabryka" + "\u0020" + "oleju i urz" + "\u0105" + "dze" + "\u0144"; }
			if (stopId == 51) { return "Gorgaz Sklep"; }

		}

		// Reached for any id or language with no match above.
		return "no name";
	}

	//update list of stops
	IEnumerator CheckStops()
	{
		// Loops until the coroutine is stopped or the object is destroyed; WaitForSeconds uses
		// scaled time, so refreshes pause while Time.timeScale is zero.
		while (true)
		{
			UpdateStops();
			yield return new WaitForSeconds(5f);
		}
	}

	/// <summary>
	/// Lists up to three rows starting at currentStop, one per stop still inside BusStops. Example:
	/// with five stops and currentStop 3, rows are written for indices 3 and 4, and index 5 is
	/// skipped. It then updates the completion counter and may end the route.
	/// </summary>
	public void UpdateStops()
	{
		int index = 0;

		list.text = "";

		// i walks from currentStop for three steps and is advanced whether or not a row was
		// written, so once currentStop reaches BusStops.Length the text stays empty.
		int i = currentStop;
		for (; index < 3; index++)
		{
			if (BusStops.Length > i)
			{
				// Called for its side effect of setting currentStopName, which the row below
				// reads.
				CheckStopName(i);
				// With a second time present the row reads like "Name   08:10 - 08:25"; otherwise
				// it shows only the Times entry.
				if (Times2.Length > 0)
				{
					if (Times2[i] != "")
					{
						list.text = list.text + currentStopName + "   " + Times[i] + " - " + Times2[i] + "\n";
					}
					else
					{
						list.text = list.text + currentStopName + "   " + Times[i] + "\n";
					}
				}
				else
				{
					list.text = list.text + currentStopName + "   " + Times[i] + "\n";
				}
			}
			i++;
		}

		if (list.text == "" && transform.parent.GetComponent<PassengersSystem.PlayerBus>().passengersOnBus.Count == 0)
		{
			// Counts UpdateStops calls, not seconds, in which the list was empty and the parent's
			// PlayerBus had no passengers. Driven only by the five-second loop, the third such
			// call raises it to 3, passing the > 2 test below. The counter is never lowered here
			// when either condition stops holding; only ResetDataFreeMode sets it back to zero.
			completedTimer++;
		}

		//after few second show complete screen
		if (completedTimer > 2f && Application.loadedLevelName != "tutorial")
		{
			// Returns before the pause menu is touched, so completedTimer stays above 2 and this
			// check repeats on every later refresh until a route runs or the data is reset.
			if (FreeModeController.isFreemodeRunning && !FreeModeController.isRouteRunning)
			{
				return;
			}

			// Found by object name, so the scene must contain an active object named "PauseMenu"
			// with a PauseMenu component.
			PauseMenu pauseM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();


			// The completed and defeat flags are set before pause and ChangeState. The money test
			// below parses allMoneyText.text with int.Parse, which throws if the text is not a
			// plain integer.
			pauseM.completed = true;
			//defeat if low money
			if (int.Parse(GetComponent<Money>().allMoneyText.text) < GetComponent<Money>().minMoneyScenario && !FreeMode.FreeModeController.isFreemodeRunning)
			{
				pauseM.defeat = true;
			}
			pauseM.pause = true;
			pauseM.ChangeState();

			// Money above 2999, so 3000 or more, grants achievement 8 once per instance, and only
			// if the stats object was found; StoreStats is called right away.
			if (int.Parse(GetComponent<Money>().allMoneyText.text) > 2999 && this.m_StatsAndAchievements != null && !this.saveAch)
			{
				this.m_StatsAndAchievements.ChangeAchive(8, 1);
				this.m_StatsAndAchievements.StoreStats();
				this.saveAch = true;
			}

			// Outside free mode nothing here resets completedTimer, so while it stays above 2
			// every later refresh runs this completion block again.
			if (FreeModeController.isFreemodeRunning)
			{
				// Only a free-mode route whose linkToGameRoute is 19 adds the LongRoute
				// achievement here.
				if (FreeModeController.sceneSingleton.selectedRouteInfo.linkToGameRoute == 19)
				{
					AchievementsHandler.AddAchievement(SteamStatsAndAchievements.Achievement.LongRoute, false);
				}

				// A full reset zeroes completedTimer and currentStop and rebuilds an empty route,
				// so the next refresh starts counting completion from scratch.
				ResetDataFreeMode(true);
			}
		}
	}

	/// <summary>
	/// Without fullReset only the completion counter and the stop index are cleared, so the panel
	/// starts again from the first stop of the same route.
	/// </summary>
	public void ResetDataFreeMode(bool fullReset = false)
	{
		completedTimer = 0;
		currentStop = 0;
		if (fullReset)
		{
			// The route is reset before SetupEmptyRoute is called on the same FreeModeController
			// singleton.
			FreeModeController.sceneSingleton.ResetRoute();
			FreeModeController.sceneSingleton.SetupEmptyRoute();
		}
	}


	//check arrive time
	public void CheckTime(int i)
	{
		// An empty Times array turns the check into a no-op, which also keeps Times[i] from
		// throwing. Both the clock and the schedule are converted to seconds since midnight.
		// Example: Times[i] "08:10" is 29400; a clock of 08:11:40 is 29500, 100 seconds late, so
		// Lateness is called. At 08:11:30 the gap is exactly 90 and no penalty applies, because
		// the test is strictly greater than 90.
		if (Times.Length == 0)
		{
			return;
		}

		// Only the first two parts are parsed, so "08:10" and "08:10:59" give the same 29400; a
		// missing colon leaves pieces[1] out of range.
		string[] pieces = Times[i].Split(':');

		CurrentTime CurrTime = GetComponent<CurrentTime>();

		// Built from CurrentTime's hours1, minuta1 and second1 fields; the scheduled value has no
		// seconds part.
		int currSeconds = CurrTime.hours1 * (60 * 60) + CurrTime.minuta1 * 60 + CurrTime.second1;
		int recSeconds = int.Parse(pieces[0]) * (60 * 60) + int.Parse(pieces[1]) * 60;

		//for two-part routes
		if (Times2.Length > 0)
		{
			// A non-empty Times2 entry replaces Times as the reference for lateness, measured with
			// the same 90-second margin.
			if (Times2[i] != "")
			{
				var tmpString = Times2[i].Split(':');
				var tmpTimes = int.Parse(tmpString[0]) * (60 * 60);
				var tmpTimesMinutes = int.Parse(tmpString[1]) * 60;
				var tmpSeconds = tmpTimes + tmpTimesMinutes;
				if (currSeconds > tmpSeconds && currSeconds - tmpSeconds > 90)
				{
					GetComponent<Money>().Lateness();
				}
			}
		}

		//late and low money
		if ((Times2.Length == 0 && currSeconds > recSeconds) && currSeconds - recSeconds > 90)
		{
			// Only for routes with no Times2 array. Together with the branches above and below,
			// exactly one of the three can apply per call, so Lateness runs at most once per
			// check.
			GetComponent<Money>().Lateness();
		}

		// Two-time route whose entry for this stop is empty: falls back to the single Times value.
		if (Times2.Length > 0 && Times2[i] == "" && currSeconds > recSeconds && currSeconds - recSeconds > 90)
		{
			GetComponent<Money>().Lateness();
		}
	}

	//check arrive time
	public void CheckBeforeTime(int i)
	{
		// Mirror of CheckTime for leaving too early; Update calls it with the index of the stop
		// being left. An empty Times array turns it into a no-op.
		if (Times.Length == 0)
		{
			return;
		}

		// Same "hours:minutes" parsing as CheckTime; an entry that doesn't split into at least two
		// numeric parts throws.
		string[] pieces = Times[i].Split(':');

		CurrentTime CurrTime = GetComponent<CurrentTime>();

		int currSeconds = CurrTime.hours1 * (60 * 60) + CurrTime.minuta1 * 60 + CurrTime.second1;
		int recSeconds = int.Parse(pieces[0]) * (60 * 60) + int.Parse(pieces[1]) * 60;

		//for two-part routes
		if (Times2.Length > 0)
		{
			if (Times2[i] != "")
			{
				var tmpString = Times2[i].Split(':');
				var tmpTimes = int.Parse(tmpString[0]) * (60 * 60);
				var tmpTimesMinutes = int.Parse(tmpString[1]) * 60;
				var tmpSeconds = tmpTimes + tmpTimesMinutes;
				// Needs the clock to be before Times[i] and more than 90 seconds before Times2[i].
				// Example: Times "08:10" (29400), Times2 "08:25" (30300) and a clock of 08:05:00
				// (29100) pass both tests, so BeforeTime runs; at 08:12:00 the clock is past
				// Times[i] and no penalty applies.
				if (currSeconds < recSeconds && tmpSeconds - currSeconds > 90)
				{
					GetComponent<Money>().BeforeTime();
				}
			}
		}

		//before time and low money
		if ((Times2.Length == 0 && currSeconds < recSeconds) && recSeconds - currSeconds > 90)
		{
			// Single-time routes: a penalty only when more than 90 seconds early. Example:
			// scheduled 08:10 (29400), clock 08:08:20 (29300), gap 100, so BeforeTime runs.
			GetComponent<Money>().BeforeTime();
		}

		// Two-time route whose entry for this stop is empty: falls back to Times alone, and like
		// the branches above only one of the three conditions can hold per call.
		if (Times2.Length > 0 && Times2[i] == "" && currSeconds < recSeconds && recSeconds - currSeconds > 90)
		{
			GetComponent<Money>().BeforeTime();
		}
	}
}
