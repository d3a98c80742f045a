/*
 * Shows the options menu in the saved language. Awake first finds the shared options component,
 * then calls Load, which reads the language code from FileBasedPrefs into lang and writes
 * translated strings into the assigned UI Text labels and into that component's VSync and
 * texture-quality name arrays. QualityLoad and AnisoLoad run after Load because both branch on
 * lang. QualityLoad fills gameQualityNames from Unity's quality-level names and relabels them.
 * AnisoLoad sets the anisotropic value label. Each language is a separate if block, so a code that
 * matches none of them leaves the target strings as they were.
 */
using UnityEngine.Rendering;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs every Text field below and blAllOptions to be set, or found, before Awake runs. Each label
/// assignment reads its field directly, so an unassigned one throws and stops the rest of that
/// method.
/// </summary>
public class EnglishOptions : MonoBehaviour
{
	/// <summary>
	/// Unity calls Awake once, before any Start in the scene, so the labels are translated before
	/// other components first use them. The order matters: Load sets lang, and both later calls
	/// read lang. If they ran first, they would see whatever lang held from the Inspector.
	/// </summary>
	private void Awake()
	{
		// Only looks on this same GameObject when the Inspector slot is empty. If no component is
		// found there, blAllOptions stays null and the first VSyncNames write in Load throws.
		if (this.blAllOptions == null)
		{
			this.blAllOptions = GetComponent<bl_AllOptions>();
		}
		// Must run before the two calls below because it sets lang.
		this.Load();
		// Replaces gameQualityNames with Unity's quality-level names, relabeled for lang.
		this.QualityLoad(5);
		// Passing 2 selects the third label of each language's switch. For example, en gives
		// "High", ru gives "Высоко" and de gives "Hoch".
		this.AnisoLoad(2);
	}

	
	private void Update()
	{
	}

	
	private void Start()
	{
	}

	
	/// <summary>
	/// Caches the stored language in lang, then applies labels in two layers. Every code except ru
	/// first gets an English base. For codes outside the fr/de/cn/it/ro/ko list, this base covers
	/// all the general labels. For every non-ru code, it also covers the four force-feedback
	/// labels. After that, the single matching language block, if any, overwrites what it
	/// translates. A label that neither layer touches keeps the text it already had.
	/// </summary>
	public void Load()
	{
		// The empty second argument is the fallback passed to FileBasedPrefs. The result decides
		// every branch in this method and in QualityLoad and AnisoLoad.
		this.lang = FileBasedPrefs.GetString("language", "");
		// All codes except ru enter here, including en, br, es, cz, tr, pl and any code with no
		// block of its own.
		if (this.lang != "ru")
		{
			// Reads the same stored key again for each comparison instead of using lang. The six
			// listed codes skip the English general labels because their own blocks set those
			// labels. For example, br, es, cz, tr and pl pass this test, so they get the English
			// text first and then have parts replaced.
			if (FileBasedPrefs.GetString("language", "") != "fr" && FileBasedPrefs.GetString("language", "") != "de" && FileBasedPrefs.GetString("language", "") != "cn" && FileBasedPrefs.GetString("language", "") != "it" && FileBasedPrefs.GetString("language", "") != "ro" && FileBasedPrefs.GetString("language", "") != "ko")
			{
				// Only OptionText24, 25, 26, 28 and 29 are set among the effect labels in this
				// base. OptionText27 and OptionText16 are not written here.
				this.OptionText1.text = "Options";
				this.OptionText2.text = "APPLY";
				this.OptionText4.text = "Show FPS";
				this.OptionText5.text = "Mouse Sensitivity";
				this.OptionText6.text = "Game quality";
				this.OptionText7.text = "Resolution";
				this.OptionText8.text = "Anti-aliasing";
				this.OptionText9.text = "Anisotropic";
				this.OptionText10.text = "Texture quality";
				this.OptionText11.text = "V-Sync";
				this.OptionText12.text = "Full screen";
				this.OptionText13.text = "Volume";
				this.OptionText14.text = "Sound";
				this.OptionText15.text = "Change";
				this.OptionText18.text = "Language";
				this.OptionText19.text = "Grass Density";
				this.OptionText20.text = "OPTIONS";
				this.OptionText21.text = "Turning the steering wheel by °";
				this.OptionText22.text = "Field of View";
				this.OptionText23.text = "Steering wheel - neutral gear if no action from other gears";
				this.SetDefaultText.text = "Set Default Settings";
				this.OptionText24.text = "Screen Space Reflection/Bloom";
				this.OptionText25.text = "Motion Blur";
				this.OptionText26.text = "Eye Adaptation";
				this.OptionText28.text = "Vignette";
				this.OptionText29.text = "Ambient Occlusion";
				// Writes indices 0 to 2 of bl_AllOptions.VSyncNames, so that array must hold at
				// least three entries. A shorter one throws IndexOutOfRangeException.
				this.blAllOptions.VSyncNames[0] = "Off";
				this.blAllOptions.VSyncNames[1] = "On";
				this.blAllOptions.VSyncNames[2] = "X2";
				// Writes indices 0 to 3 of TextureQualityNames, so that array needs at least four
				// entries.
				this.blAllOptions.TextureQualityNames[0] = "Ultra";
				this.blAllOptions.TextureQualityNames[1] = "High";
				this.blAllOptions.TextureQualityNames[2] = "Medium";
				this.blAllOptions.TextureQualityNames[3] = "Low";
			}
			// Sits outside the inner if, so it runs for every non-ru code. de, fr, cn, it, ko and
			// es replace these four labels in their own blocks. ro, br, tr and pl write the same
			// English strings again.
			this.damperValueText.text = "Permanent Resistance";
			this.springValueText.text = "Spring Force";
			this.bumpValueText.text = "Bump feedback";
			this.collisionValueText.text = "Collision feedback";
		}
		// The following language blocks are separate ifs, not else-ifs. The literals are all
		// different, so at most one of them matches a given lang. ru skipped the English base
		// entirely, so this block alone sets each label it names. OptionText27 is not among them.
		if (this.lang == "ru")
		{
			this.OptionText1.text = "Настройки";
			this.OptionText2.text = "ПРИМЕНИТЬ";
			this.OptionText4.text = "Показать FPS";
			this.OptionText5.text = "Чувствительность мыши";
			this.OptionText6.text = "Качество графики";
			this.OptionText7.text = "Разрешение";
			this.OptionText8.text = "Сглаживание";
			this.OptionText9.text = "Анизотропия";
			this.OptionText10.text = "Качество текстур";
			this.OptionText11.text = "Верт. синхронизация";
			this.OptionText12.text = "Полный экран";
			this.OptionText13.text = "Громкость";
			this.OptionText14.text = "Звук";
			this.OptionText15.text = "Изменить";
			this.OptionText18.text = "Язык";
			this.OptionText19.text = "Количество травы";
			this.OptionText20.text = "НАСТРОЙКИ";
			this.OptionText21.text = "Поворот руля на ";
			this.OptionText22.text = "Угол обзора";
			this.OptionText23.text = "Руль - нейтралка при отсутствии нажатия другой передачи";
			this.SetDefaultText.text = "Вернуть настройки по умолчанию";
			this.OptionText24.text = "Отражения/Свечение";
			this.OptionText25.text = "Размытие в движении";
			this.OptionText26.text = "Эффект адаптации глаз";
			this.OptionText28.text = "Виньетирование";
			this.OptionText29.text = "Затенение";
			this.blAllOptions.VSyncNames[0] = "Выкл";
			this.blAllOptions.VSyncNames[1] = "Вкл";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.blAllOptions.TextureQualityNames[0] = "Ультра";
			this.blAllOptions.TextureQualityNames[1] = "Высоко";
			this.blAllOptions.TextureQualityNames[2] = "Средне";
			this.blAllOptions.TextureQualityNames[3] = "Низко";
			this.damperValueText.text = "Постоянная нагрузка";
			this.springValueText.text = "Эффект пружины";
			this.bumpValueText.text = "Обратная отдача на неровностях";
			this.collisionValueText.text = "Обратная отдача при столкновениях";
		}
		// br already received the English base above. This block does not write OptionText24 to
		// 29, so OptionText24, 25, 26, 28 and 29 keep their English text, and OptionText27 keeps
		// its prior text.
		if (this.lang == "br")
		{
			this.OptionText1.text = "Opções";
			this.OptionText2.text = "APLICAR";
			this.OptionText4.text = "Mostrar FPS";
			this.OptionText5.text = "Sensibilidade do Cursor";
			this.OptionText6.text = "Qualidade do jogo";
			this.OptionText7.text = "Resolução da Tela";
			this.OptionText8.text = "ANTIALIASING";
			this.OptionText9.text = "ANISOTROPIC";
			this.OptionText10.text = "Qualidade da textura";
			this.OptionText11.text = "VSYNC";
			this.OptionText12.text = "Tela Cheia";
			this.OptionText13.text = "Volume";
			this.OptionText14.text = "Som";
			this.OptionText15.text = "Trocar";
			this.OptionText18.text = "Linguagem";
			this.OptionText19.text = "Densidade da grama";
			this.OptionText20.text = "OPÇÕES";
			this.OptionText21.text = "Rodando o volante °";
			this.OptionText22.text = "Campo de visão";
			this.OptionText23.text = "Steering wheel - neutral gear if no action from other gears";
			this.SetDefaultText.text = "Voltar às configurações originais";
			this.blAllOptions.VSyncNames[0] = "Desligado";
			this.blAllOptions.VSyncNames[1] = "Ligado";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.blAllOptions.TextureQualityNames[0] = "Super Alto";
			this.blAllOptions.TextureQualityNames[1] = "Alto";
			this.blAllOptions.TextureQualityNames[2] = "Médio";
			this.blAllOptions.TextureQualityNames[3] = "Baixo";
			this.damperValueText.text = "Permanent Resistance";
			this.springValueText.text = "Spring Force";
			this.bumpValueText.text = "Bump feedback";
			this.collisionValueText.text = "Collision feedback";
		}
		// de is in the exclusion list, so no English general labels were written for it.
		// OptionText24 to 29 are set by neither layer and keep whatever text they held before. The
		// four force-feedback labels were set to English at the base step and are replaced here.
		if (this.lang == "de")
		{
			this.OptionText1.text = "Einstellungen";
			this.OptionText2.text = "ANWENDEN";
			this.OptionText4.text = "Zeige FPS";
			this.OptionText5.text = "Mausempfindlichkeit";
			this.OptionText6.text = "Spielqualität";
			this.OptionText7.text = "Auflösung";
			this.OptionText8.text = "Kantenglättung";
			this.OptionText9.text = "Anisotropischer Filter";
			this.OptionText10.text = "Texturenqualität";
			this.OptionText11.text = "Vertikale Syncronität";
			this.OptionText12.text = "Vollbild";
			this.OptionText13.text = "Lautstärke";
			this.OptionText14.text = "Soundeffekte";
			this.OptionText15.text = "Ändern";
			this.OptionText18.text = "Sprache";
			this.OptionText19.text = "Grasdichte";
			this.OptionText20.text = "EINSTELLUNGEN";
			this.OptionText21.text = "Lenkrad um ° drehen";
			this.OptionText22.text = "Sichtfeld";
			this.OptionText23.text = "Lenkrad - Leerlauf, wenn keine Aktion von anderen Gängen";
			this.SetDefaultText.text = "Einstellungen zurücksetzen";
			this.blAllOptions.VSyncNames[0] = "Aus";
			this.blAllOptions.VSyncNames[1] = "An";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.blAllOptions.TextureQualityNames[0] = "Ultra";
			this.blAllOptions.TextureQualityNames[1] = "Hoch";
			this.blAllOptions.TextureQualityNames[2] = "Mittel";
			this.blAllOptions.TextureQualityNames[3] = "Gering";
			this.damperValueText.text = "Dauerhafter Widerstand";
			this.springValueText.text = "Federkraft";
			this.bumpValueText.text = "Stoßfeedback";
			this.collisionValueText.text = "Kollisionsrückmeldung";
		}
		// es got the English base first, then overwrites all of it. This includes OptionText27,
		// which the English base never sets.
		if (this.lang == "es")
		{
			this.OptionText1.text = "Opciones";
			this.OptionText2.text = "APLICAR";
			this.OptionText4.text = "Mostrar FPS";
			this.OptionText5.text = "Sensibilidad del ratón";
			this.OptionText6.text = "CALIDAD DEL JUEGO";
			this.OptionText7.text = "RESOLUCION";
			this.OptionText8.text = "ANTIALIASING";
			this.OptionText9.text = "ANISOTROPO";
			this.OptionText10.text = "CALIDAD DE TEXTURA";
			this.OptionText11.text = "VSYNC";
			this.OptionText12.text = "PANTALLA COMPLETA";
			this.OptionText13.text = "Volumen";
			this.OptionText14.text = "Sonido";
			this.OptionText15.text = "Cambiar";
			this.OptionText18.text = "Idioma";
			this.OptionText19.text = "Densidad del Pasto";
			this.OptionText20.text = "OPCIONES";
			this.OptionText21.text = "Girando el volante por °";
			this.OptionText22.text = "Campo de Visión";
			this.OptionText23.text = "Volante - cambio en neutral si no hay acción de otros engranajes";
			this.SetDefaultText.text = "Volver a los valores por defecto";
			this.blAllOptions.VSyncNames[0] = "Apagado";
			this.blAllOptions.VSyncNames[1] = "Encendido";
			this.blAllOptions.VSyncNames[2] = "X2";
			// Here OptionText24 and OptionText27 carry reflection and bloom as two separate
			// labels. The English base combines both in OptionText24.
			this.OptionText24.text = "Reflejo de espacio de pantalla";
			this.OptionText25.text = "Desenfoque de movimiento";
			this.OptionText26.text = "Adaptación de ojo";
			this.OptionText27.text = "Bloom";
			this.OptionText28.text = "Viñeta";
			this.OptionText29.text = "Oclusión Ambiental";
			this.blAllOptions.TextureQualityNames[0] = "Extremo";
			this.blAllOptions.TextureQualityNames[1] = "Alto";
			this.blAllOptions.TextureQualityNames[2] = "Medio";
			this.blAllOptions.TextureQualityNames[3] = "Bajo";
			this.damperValueText.text = "Resistencia Permanente";
			this.springValueText.text = "Fuerza de Resortes";
			this.bumpValueText.text = "Retroalimentación";
			this.collisionValueText.text = "Retroalimentación de Colisión";
		}
		// fr skipped the English general labels, so this block must set every one of them itself,
		// and it does, including OptionText24 to 29.
		if (this.lang == "fr")
		{
			this.OptionText1.text = "Options";
			this.OptionText2.text = "APPLIQUER";
			this.OptionText4.text = "Afficher les FPS";
			this.OptionText5.text = "Sensibilité de la souris";
			this.OptionText6.text = "Qualité du jeu";
			this.OptionText7.text = "Résolution";
			this.OptionText8.text = "Anti-aliasing";
			this.OptionText9.text = "Filtre anisotrope";
			this.OptionText10.text = "Qualité des textures";
			this.OptionText11.text = "Synchronisation verticale";
			this.OptionText12.text = "Plein écran";
			this.OptionText13.text = "Volume";
			this.OptionText14.text = "Son";
			this.OptionText15.text = "Changer";
			this.OptionText18.text = "Langage";
			this.OptionText19.text = "Densité de l’herbe";
			this.OptionText20.text = "OPTIONS";
			this.OptionText21.text = "Tourner le volant à °";
			this.OptionText22.text = "Champ de vision";
			this.OptionText23.text = "Volant – embrayage neutre si aucune action des autres embrayages";
			this.SetDefaultText.text = "Réinitialiser les paramètres";
			this.blAllOptions.VSyncNames[0] = "Désactivé";
			this.blAllOptions.VSyncNames[1] = "Activé";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.OptionText24.text = "Reflets (Screen Space Reflection)";
			this.OptionText25.text = "Flou de mouvement";
			this.OptionText26.text = "Adaptation visuelle";
			this.OptionText27.text = "Flou lumineux";
			this.OptionText28.text = "Vignette";
			this.OptionText29.text = "Occlusion ambiante";
			this.blAllOptions.TextureQualityNames[0] = "Ultra";
			this.blAllOptions.TextureQualityNames[1] = "Haut";
			this.blAllOptions.TextureQualityNames[2] = "Moyen";
			this.blAllOptions.TextureQualityNames[3] = "Bas";
			this.damperValueText.text = "Résistance permanente";
			this.springValueText.text = "Force des ressorts";
			this.bumpValueText.text = "Retour sur les chocs";
			this.collisionValueText.text = "Retour sur les collisions";
		}
		// ko is in the exclusion list. This block sets all the general labels, all effect labels
		// 24 to 29, and the four force-feedback labels.
		if (this.lang == "ko")
		{
			this.OptionText1.text = "설정";
			this.OptionText2.text = "적용";
			this.OptionText4.text = "FPS 표시";
			this.OptionText5.text = "마우스 감도";
			this.OptionText6.text = "게임 품질";
			this.OptionText7.text = "해상도";
			this.OptionText8.text = "안티앨리어싱";
			this.OptionText9.text = "비등방성";
			this.OptionText10.text = "텍스쳐 품질";
			this.OptionText11.text = "수직 동기화";
			this.OptionText12.text = "전체화면";
			this.OptionText13.text = "볼륨";
			this.OptionText14.text = "사운드";
			this.OptionText15.text = "변경";
			this.OptionText18.text = "언어";
			this.OptionText19.text = "잔디 밀도";
			this.OptionText20.text = "설정";
			this.OptionText21.text = "핸들 ° 회전";
			this.OptionText22.text = "시야";
			this.OptionText23.text = "핸들 – 다른 기어에서 아무 동작 없을 시, 중립 기어";
			this.SetDefaultText.text = "기본 설정으로 초기화";
			this.blAllOptions.VSyncNames[0] = "끄기";
			this.blAllOptions.VSyncNames[1] = "켜기";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.blAllOptions.TextureQualityNames[0] = "최고";
			this.blAllOptions.TextureQualityNames[1] = "높음";
			this.blAllOptions.TextureQualityNames[2] = "보통";
			this.blAllOptions.TextureQualityNames[3] = "낮음";
			this.OptionText24.text = "화면 공간 반사";
			this.OptionText25.text = "모션 블러";
			this.OptionText26.text = "시각 적응";
			this.OptionText27.text = "블룸";
			this.OptionText28.text = "비네트";
			this.OptionText29.text = "앰비언트 오큘러스";
			this.damperValueText.text = "영구 저항";
			this.springValueText.text = "스프링력";
			this.bumpValueText.text = "요철 충격 피드백";
			this.collisionValueText.text = "충돌 피드백";
		}
		// it skipped the English base. This block writes every general label and effect label,
		// while OptionText24 to 26 stay English words.
		if (this.lang == "it")
		{
			this.OptionText1.text = "Opzioni";
			this.OptionText2.text = "APPLICA";
			this.OptionText4.text = "Mostra FPS";
			this.OptionText5.text = "Sensibilità del mouse";
			this.OptionText6.text = "Qualità del gioco";
			this.OptionText7.text = "Risoluzione";
			this.OptionText8.text = "Antialiasing";
			this.OptionText9.text = "Filtro anisotropico";
			this.OptionText10.text = "QUALITÀ DELLE TEXTURE";
			this.OptionText11.text = "VSYNC";
			this.OptionText12.text = "A SCHERMO INTERO";
			this.OptionText13.text = "Volume";
			this.OptionText14.text = "Suono";
			this.OptionText15.text = "Modifica";
			this.OptionText18.text = "Lingua";
			this.OptionText19.text = "Densità dell’erba";
			this.OptionText20.text = "OPZIONI";
			this.OptionText21.text = "Gira il volante di °";
			this.OptionText22.text = "Campo visivo";
			this.OptionText23.text = "Volante - cambio in folle se nessuna azione da altre marce";
			this.SetDefaultText.text = "Ripristina le impostazioni predefinite";
			this.blAllOptions.VSyncNames[0] = "Off";
			this.blAllOptions.VSyncNames[1] = "On";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.OptionText24.text = "Screen Space Reflection";
			this.OptionText25.text = "Motion Blur";
			this.OptionText26.text = "Eye Adaption";
			this.OptionText27.text = "Bloom";
			this.OptionText28.text = "Vignette";
			this.OptionText29.text = "Occlusione Ambientale";
			this.blAllOptions.TextureQualityNames[0] = "Ultra";
			this.blAllOptions.TextureQualityNames[1] = "Alto";
			this.blAllOptions.TextureQualityNames[2] = "Medio";
			this.blAllOptions.TextureQualityNames[3] = "Basso";
			this.damperValueText.text = "Resistenza permanente";
			this.springValueText.text = "Forza elastica";
			this.bumpValueText.text = "Feedback dell’urto";
			this.collisionValueText.text = "Feedback di collisione";
		}
		// cz received the English base and then overwrites all of it, including OptionText27. No
		// base text is left visible.
		if (this.lang == "cz")
		{
			this.OptionText1.text = "Nastavení";
			this.OptionText2.text = "POUŽÍT";
			this.OptionText4.text = "Zobrazit FPS";
			this.OptionText5.text = "Citlivost myši";
			this.OptionText6.text = "KVALITA HRY";
			this.OptionText7.text = "ROZLIŠENÍ";
			this.OptionText8.text = "ANTIALIASING";
			this.OptionText9.text = "ANIZOTROPNÍ FILTROVÁNÍ";
			this.OptionText10.text = "KVALITA TEXTUR";
			this.OptionText11.text = "VSYNC";
			this.OptionText12.text = "CELOOBRAZOVKOVÝ REŽIM";
			this.OptionText13.text = "Hlasitost";
			this.OptionText14.text = "Zvuk";
			this.OptionText15.text = "Změnit";
			this.OptionText18.text = "Jazyk";
			this.OptionText19.text = "Hustota trávy";
			this.OptionText20.text = "NASTAVENÍ";
			this.OptionText21.text = "Otáčení volantu o °";
			this.OptionText22.text = "Zorné pole";
			this.OptionText23.text = "Volant – neutrální rychlostní stupeň, pokud neproběhne žádná akce od ostatních rychlostních stupňů";
			this.OptionText24.text = "Odrazy v prostoru obrazovky";
			this.OptionText25.text = "Rozmazání pohybu";
			this.OptionText26.text = "Přizpůsobení oku";
			this.OptionText27.text = "Bloom";
			this.OptionText28.text = "Vinětace";
			this.OptionText29.text = "Zastínění okolím";
			this.SetDefaultText.text = "Obnovit na výchozí nastavení";
			this.blAllOptions.VSyncNames[0] = "Vypnuto";
			this.blAllOptions.VSyncNames[1] = "Zapnuto";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.blAllOptions.TextureQualityNames[0] = "Ultra";
			this.blAllOptions.TextureQualityNames[1] = "Vysoká";
			this.blAllOptions.TextureQualityNames[2] = "Střední";
			this.blAllOptions.TextureQualityNames[3] = "Malá";
			this.damperValueText.text = "Trvalý odpor";
			this.springValueText.text = "Síla odpružení";
			this.bumpValueText.text = "Zpětná vazba při nárazu";
			this.collisionValueText.text = "Zpětná vazba při kolizi";
		}
		// tr does not write OptionText24 to 29, so it shows the English effect labels from the
		// base. It also writes OptionText23 and the four force-feedback labels in English.
		if (this.lang == "tr")
		{
			this.OptionText1.text = "Seçenekler";
			this.OptionText2.text = "UYGULA";
			this.OptionText4.text = "FPS’i göster";
			this.OptionText5.text = "Fare Hassasiyeti";
			this.OptionText6.text = "OYUN KALİTESİ";
			this.OptionText7.text = "ÇÖZÜNÜRLÜK";
			this.OptionText8.text = "KENAR YUMUŞATMA";
			this.OptionText9.text = "ANISOTROPIC";
			this.OptionText10.text = "DOKU KALİTESİ";
			this.OptionText11.text = "DİKEY EŞİTLEME";
			this.OptionText12.text = "TAM EKRAN";
			this.OptionText13.text = "Ses düzeyi";
			this.OptionText14.text = "Ses";
			this.OptionText15.text = "Değiştir";
			this.OptionText18.text = "Dil";
			this.OptionText19.text = "Çim Yoğunluğu";
			this.OptionText20.text = "SEÇENEKLER";
			this.OptionText21.text = "Direksiyonu ° döndürme";
			this.OptionText22.text = "Görüş Açısı";
			this.OptionText23.text = "Steering wheel - neutral gear if no action from other gears";
			this.SetDefaultText.text = "Varsayılan Ayarlara Dön";
			this.blAllOptions.VSyncNames[0] = "Kapalı";
			this.blAllOptions.VSyncNames[1] = "Açık";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.blAllOptions.TextureQualityNames[0] = "Ultra";
			this.blAllOptions.TextureQualityNames[1] = "Yüksek";
			this.blAllOptions.TextureQualityNames[2] = "Orta";
			this.blAllOptions.TextureQualityNames[3] = "Düşük";
			this.damperValueText.text = "Permanent Resistance";
			this.springValueText.text = "Spring Force";
			this.bumpValueText.text = "Bump feedback";
			this.collisionValueText.text = "Collision feedback";
		}
		// cn is in the exclusion list, and this block sets all general labels, effect labels 24 to
		// 29, and force-feedback labels. Its VSync index 2 gets a translated label, unlike the
		// other languages, which use "X2".
		if (this.lang == "cn")
		{
			this.OptionText1.text = "选项";
			this.OptionText2.text = "应用";
			this.OptionText4.text = "显示每秒帧数";
			this.OptionText5.text = "鼠标灵敏度";
			this.OptionText6.text = "游戏显示质量";
			this.OptionText7.text = "分辨率";
			this.OptionText8.text = "抗锯齿";
			this.OptionText9.text = "向异性";
			this.OptionText10.text = "文本质量";
			this.OptionText11.text = "垂直同步";
			this.OptionText12.text = "全屏幕";
			this.OptionText13.text = "音量";
			this.OptionText14.text = "声音";
			this.OptionText15.text = "改变";
			this.OptionText18.text = "语言";
			this.OptionText19.text = "草丛密度";
			this.OptionText20.text = "选项";
			this.OptionText21.text = "方向盘转动°";
			this.OptionText22.text = "视野";
			this.OptionText23.text = "方向盘 - 如果其他档位不起作用，则挂空档";
			this.SetDefaultText.text = "重置为默认设置";
			this.blAllOptions.VSyncNames[0] = "关闭";
			this.blAllOptions.VSyncNames[1] = "开启";
			this.blAllOptions.VSyncNames[2] = "两倍";
			this.OptionText24.text = "屏幕空间反射";
			this.OptionText25.text = "动感模糊";
			this.OptionText26.text = "眼睛适应";
			this.OptionText27.text = "开花";
			this.OptionText28.text = "暗角";
			this.OptionText29.text = "环境光遮蔽";
			this.blAllOptions.TextureQualityNames[0] = "极高";
			this.blAllOptions.TextureQualityNames[1] = "高";
			this.blAllOptions.TextureQualityNames[2] = "中等";
			this.blAllOptions.TextureQualityNames[3] = "低";
			this.damperValueText.text = "永久阻力";
			this.springValueText.text = "弹力";
			this.bumpValueText.text = "冲撞反馈";
			this.collisionValueText.text = "碰撞反馈";
		}
		// ro skipped the English base. It sets OptionText24, 25, 26, 28 and 29 but not 27, which
		// therefore keeps its earlier text. Its force-feedback labels are written in English.
		if (this.lang == "ro")
		{
			this.OptionText1.text = "Opțiuni";
			this.OptionText2.text = "APLICĂ";
			this.OptionText4.text = "Arată FPS";
			this.OptionText5.text = "Sensivitate Mouse";
			this.OptionText6.text = "CALITATE JOC";
			this.OptionText7.text = "REZOLUTIE";
			this.OptionText8.text = "ANTIALIASING";
			this.OptionText9.text = "ANISOTROPIC";
			this.OptionText10.text = "CALITATE TEXTURA";
			this.OptionText11.text = "VSYNC";
			this.OptionText12.text = "FULL SCREEN";
			this.OptionText13.text = "Volum";
			this.OptionText14.text = "Sunet";
			this.OptionText15.text = "Schimbă";
			this.OptionText18.text = "Limbă";
			this.OptionText19.text = "Dentisate iarbă";
			this.OptionText20.text = "OPȚIUNI";
			this.OptionText21.text = "Rotirea volanului cu °";
			this.OptionText22.text = "Câmp de vedere";
			this.OptionText23.text = "Volan - treapta neutră dacă nu se acționează de la alte trepte";
			this.SetDefaultText.text = "Resetați la setările implicite";
			this.blAllOptions.VSyncNames[0] = "Off";
			this.blAllOptions.VSyncNames[1] = "On";
			this.blAllOptions.VSyncNames[2] = "X2";
			// As in the English base, one label covers both reflections and bloom, which matches
			// OptionText27 being left unset in this block.
			this.OptionText24.text = "Reflectii spatiu ecran/Bloom";
			this.OptionText25.text = "Motion Blur";
			this.OptionText26.text = "Adaptarea ochilor";
			this.OptionText28.text = "Vinietă";
			this.OptionText29.text = "Ambient Occlusion";
			this.blAllOptions.TextureQualityNames[0] = "Ultra";
			this.blAllOptions.TextureQualityNames[1] = "Înalt";
			this.blAllOptions.TextureQualityNames[2] = "Mediu";
			this.blAllOptions.TextureQualityNames[3] = "Scăzut";
			this.damperValueText.text = "Permanent Resistance";
			this.springValueText.text = "Spring Force";
			this.bumpValueText.text = "Bump feedback";
			this.collisionValueText.text = "Collision feedback";
		}
		// pl passes through the English base. This block writes neither OptionText24 to 29 nor
		// translated force-feedback labels, so those show English.
		if (this.lang == "pl")
		{
			this.OptionText1.text = "Opcje";
			this.OptionText2.text = "AKCEPTUJ";
			this.OptionText4.text = "Pokaż FPS";
			this.OptionText5.text = "Czułość myszki";
			this.OptionText6.text = "Jakość gry";
			this.OptionText7.text = "Rozdzielczość";
			this.OptionText8.text = "Antialiasing";
			this.OptionText9.text = "Filtrowanie anisotropowe";
			this.OptionText10.text = "Jakość tekstur";
			this.OptionText11.text = "Synchronizacja pionowa";
			this.OptionText12.text = "Pełen ekran";
			this.OptionText13.text = "Głośność";
			this.OptionText14.text = "Dźwięk";
			this.OptionText15.text = "Zmień";
			this.OptionText18.text = "Język";
			this.OptionText19.text = "Odległosć trawy";
			this.OptionText20.text = "OPCJE";
			this.OptionText21.text = "Obrót kierownicy o ° stopni";
			this.OptionText22.text = "Pole widzenia";
			this.OptionText23.text = "Steering wheel - neutral gear if no action from other gears";
			this.SetDefaultText.text = "Przywróć ustawienia domyślne";
			this.blAllOptions.VSyncNames[0] = "Wyłączone";
			this.blAllOptions.VSyncNames[1] = "Włączone";
			this.blAllOptions.VSyncNames[2] = "X2";
			this.blAllOptions.TextureQualityNames[0] = "Ultra";
			this.blAllOptions.TextureQualityNames[1] = "Wysokie";
			this.blAllOptions.TextureQualityNames[2] = "Średnie";
			this.blAllOptions.TextureQualityNames[3] = "Niskie";
			this.damperValueText.text = "Permanent Resistance";
			this.springValueText.text = "Spring Force";
			this.bumpValueText.text = "Bump feedback";
			this.collisionValueText.text = "Collision feedback";
		}
	}

	
	/// <summary>
	/// Reads lang and writes gameQualityNames. Unlike Load, it has an explicit en branch, and codes
	/// with no branch here keep Unity's own quality-level names. For example, an unlisted code that
	/// got English labels in Load still shows the project's names.
	/// </summary>
	public void QualityLoad(int quality)
	{
		// Takes the array of quality-level names configured in the project. The branches below
		// then write into this array by index.
		this.gameQualityNames = QualitySettings.names;
		// Every branch writes indices 0 to 5. The project must therefore define at least six
		// quality levels whenever lang matches a branch, or the first out-of-range write throws.
		if (this.lang == "en")
		{
			// Index order follows Unity's quality-level order, so index 0 is the first level
			// listed in the project's quality settings.
			this.gameQualityNames[0] = "Fastest";
			this.gameQualityNames[1] = "Fast";
			this.gameQualityNames[2] = "Simple";
			this.gameQualityNames[3] = "Good";
			this.gameQualityNames[4] = "Beautiful";
			this.gameQualityNames[5] = "Fantastic";
		}
		// As in Load, these branches are independent ifs with distinct literals, so at most one
		// applies.
		if (this.lang == "ru")
		{
			this.gameQualityNames[0] = "Ужасное";
			this.gameQualityNames[1] = "Плохое";
			this.gameQualityNames[2] = "Среднее";
			this.gameQualityNames[3] = "Нормальное";
			this.gameQualityNames[4] = "Хорошее";
			this.gameQualityNames[5] = "Прекрасное";
		}
		if (this.lang == "br")
		{
			this.gameQualityNames[0] = "Muito Rapido";
			this.gameQualityNames[1] = "Rápido";
			this.gameQualityNames[2] = "Simples";
			this.gameQualityNames[3] = "Bom";
			this.gameQualityNames[4] = "Bonito";
			this.gameQualityNames[5] = "Fantastico";
		}
		if (this.lang == "de")
		{
			this.gameQualityNames[0] = "Am schnellsten";
			this.gameQualityNames[1] = "Schnell";
			this.gameQualityNames[2] = "Einfach";
			this.gameQualityNames[3] = "Gut";
			this.gameQualityNames[4] = "Schön";
			this.gameQualityNames[5] = "Fantastisch";
		}
		if (this.lang == "es")
		{
			this.gameQualityNames[0] = "Más Rápido";
			this.gameQualityNames[1] = "Rápido";
			this.gameQualityNames[2] = "Simple";
			this.gameQualityNames[3] = "Bueno";
			this.gameQualityNames[4] = "Hermoso";
			this.gameQualityNames[5] = "Fantástico";
		}
		if (this.lang == "fr")
		{
			this.gameQualityNames[0] = "Le plus rapide";
			this.gameQualityNames[1] = "Rapide";
			this.gameQualityNames[2] = "Simple";
			this.gameQualityNames[3] = "Bon";
			this.gameQualityNames[4] = "Beau";
			this.gameQualityNames[5] = "Fantastique";
		}
		if (this.lang == "ko")
		{
			this.gameQualityNames[0] = "아주 빠름";
			this.gameQualityNames[1] = "빠름";
			this.gameQualityNames[2] = "단순";
			this.gameQualityNames[3] = "좋음";
			this.gameQualityNames[4] = "아름다움";
			this.gameQualityNames[5] = "환상적임";
		}
		if (this.lang == "it")
		{
			this.gameQualityNames[0] = "Più veloce";
			this.gameQualityNames[1] = "Veloce";
			this.gameQualityNames[2] = "Semplice";
			this.gameQualityNames[3] = "Buona";
			this.gameQualityNames[4] = "Bellissimo";
			this.gameQualityNames[5] = "Fantastico";
		}
		if (this.lang == "cz")
		{
			this.gameQualityNames[0] = "Nejrychlejší";
			this.gameQualityNames[1] = "Rychlé";
			this.gameQualityNames[2] = "Jednoduché";
			this.gameQualityNames[3] = "Dobré";
			this.gameQualityNames[4] = "Krásné";
			this.gameQualityNames[5] = "Fantastické";
		}
		if (this.lang == "tr")
		{
			this.gameQualityNames[0] = "En Hızlı";
			this.gameQualityNames[1] = "Hızlı";
			this.gameQualityNames[2] = "Basit";
			this.gameQualityNames[3] = "İyi";
			this.gameQualityNames[4] = "Güzel";
			this.gameQualityNames[5] = "Harika";
		}
		if (this.lang == "cn")
		{
			this.gameQualityNames[0] = "最快";
			this.gameQualityNames[1] = "快";
			this.gameQualityNames[2] = "简单";
			this.gameQualityNames[3] = "好";
			this.gameQualityNames[4] = "美丽";
			this.gameQualityNames[5] = "奇幻的";
		}
		if (this.lang == "ro")
		{
			this.gameQualityNames[0] = "Cel mai rapid";
			this.gameQualityNames[1] = "Rapid";
			this.gameQualityNames[2] = "Simplu";
			this.gameQualityNames[3] = "Bun";
			this.gameQualityNames[4] = "Frumos";
			this.gameQualityNames[5] = "Fantastic";
		}
		// pl is the last branch. A code such as ""  or any unlisted value falls through all of
		// them and changes no name.
		if (this.lang == "pl")
		{
			this.gameQualityNames[0] = "Najszybsze";
			this.gameQualityNames[1] = "Szybkie";
			this.gameQualityNames[2] = "Średnie";
			this.gameQualityNames[3] = "Dobre";
			this.gameQualityNames[4] = "Piękne";
			this.gameQualityNames[5] = "Zajebiste";
		}
	}

	
	/// <summary>
	/// Sets OptionText16 from a level 0, 1 or 2, using the lang branch that matches. For example,
	/// AnisoLoad(1) with lang "de" gives "Mittel". With lang "pl" and aniso 0, it gives
	/// "Wyłączone".
	/// </summary>
	public void AnisoLoad(int aniso)
	{
		// Unlike Load, English here needs lang to be exactly "en". Any code without a branch
		// leaves OptionText16 unchanged.
		if (this.lang == "en")
		{
			// The switch has no default case, so a level outside 0 to 2, such as 3 or -1, leaves
			// OptionText16 as it was.
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "OFF";
				break;
			case 1:
				this.OptionText16.text = "Medium";
				break;
			case 2:
				this.OptionText16.text = "High";
				break;
			}
		}
		if (this.lang == "ru")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Выкл";
				break;
			case 1:
				this.OptionText16.text = "Средне";
				break;
			case 2:
				this.OptionText16.text = "Высоко";
				break;
			}
		}
		if (this.lang == "br")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Desligado";
				break;
			case 1:
				this.OptionText16.text = "Médio";
				break;
			case 2:
				this.OptionText16.text = "Alto";
				break;
			}
		}
		if (this.lang == "de")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Aus";
				break;
			case 1:
				this.OptionText16.text = "Mittel";
				break;
			case 2:
				this.OptionText16.text = "Hoch";
				break;
			}
		}
		if (this.lang == "es")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Apagado";
				break;
			case 1:
				this.OptionText16.text = "Medio";
				break;
			case 2:
				this.OptionText16.text = "Alto";
				break;
			}
		}
		// fr translates only the off label. Levels 1 and 2 use English words.
		if (this.lang == "fr")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Désactivé";
				break;
			case 1:
				this.OptionText16.text = "Medium";
				break;
			case 2:
				this.OptionText16.text = "High";
				break;
			}
		}
		if (this.lang == "ko")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "끄기";
				break;
			case 1:
				this.OptionText16.text = "보통";
				break;
			case 2:
				this.OptionText16.text = "높음";
				break;
			}
		}
		// it uses the English-style "OFF" for level 0 and Italian words for the other two.
		if (this.lang == "it")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "OFF";
				break;
			case 1:
				this.OptionText16.text = "Medio";
				break;
			case 2:
				this.OptionText16.text = "Alto";
				break;
			}
		}
		if (this.lang == "cz")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Vypnuto";
				break;
			case 1:
				this.OptionText16.text = "Střední";
				break;
			case 2:
				this.OptionText16.text = "Vysoká";
				break;
			}
		}
		if (this.lang == "tr")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Kapalı";
				break;
			case 1:
				this.OptionText16.text = "Orta";
				break;
			case 2:
				this.OptionText16.text = "Yüksek";
				break;
			}
		}
		if (this.lang == "cn")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "关闭";
				break;
			case 1:
				this.OptionText16.text = "中等";
				break;
			case 2:
				this.OptionText16.text = "高";
				break;
			}
		}
		// ro mixes an English "Off" for level 0 with Romanian words for levels 1 and 2. These
		// match its TextureQualityNames entries.
		if (this.lang == "ro")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Off";
				break;
			case 1:
				this.OptionText16.text = "Mediu";
				break;
			case 2:
				this.OptionText16.text = "Înalt";
				break;
			}
		}
		// Last branch. A lang value with no matching block here leaves OptionText16 untouched.
		if (this.lang == "pl")
		{
			switch (aniso)
			{
			case 0:
				this.OptionText16.text = "Wyłączone";
				break;
			case 1:
				this.OptionText16.text = "Średnie";
				break;
			case 2:
				this.OptionText16.text = "Wysokie";
				break;
			}
		}
	}

	
	/// <summary>
	/// Public, so an Inspector value may appear before play. Load overwrites it with the stored
	/// code in Awake, and every later branch reads this cached value.
	/// </summary>
	public string lang;

	
	/// <summary>
	/// Each OptionText field receives a label string from Load's language blocks, and the field
	/// number picks which string. For example, OptionText1 gets "Options" in English and
	/// "Настройки" in Russian.
	/// </summary>
	public Text OptionText1;
	
	public Text OptionText2;
	
	public Text OptionText4;
	
	public Text OptionText5;
	
	public Text OptionText6;
	
	public Text OptionText7;
	
	public Text OptionText8;
	
	public Text OptionText9;
	
	public Text OptionText10;
	
	public Text OptionText11;
	
	public Text OptionText12;
	
	public Text OptionText13;
	
	public Text OptionText14;
	
	public Text OptionText15;
	
	/// <summary>
	/// Written only by AnisoLoad, never by Load. It holds the current anisotropic level's name
	/// rather than a heading.
	/// </summary>
	public Text OptionText16;
	
	/// <summary>
	/// Nothing in this class reads or writes OptionText17.
	/// </summary>
	public Text OptionText17;
	
	public Text OptionText18;
	
	public Text OptionText19;
	
	public Text OptionText20;
	
	public Text OptionText21;
	
	public Text OptionText22;
	
	public Text OptionText23;
	
	/// <summary>
	/// OptionText24 to 29 hold the post-processing effect labels. Their coverage differs by
	/// language, as traced in Load, and OptionText27 is set only by es, fr, ko, it, cz and cn.
	/// </summary>
	public Text OptionText24;
	
	public Text OptionText25;
	
	public Text OptionText26;
	
	public Text OptionText27;
	
	public Text OptionText28;
	
	public Text OptionText29;
	
	/// <summary>
	/// The four force-feedback labels are the only ones set for every non-ru code in the English
	/// base, even for codes in the exclusion list. That is why those codes' blocks must overwrite
	/// them.
	/// </summary>
	public Text damperValueText;
	
	public Text springValueText;
	
	public Text bumpValueText;
	
	public Text collisionValueText;
	
	/// <summary>
	/// Caption for the restore-defaults control, set in every language block and in the English
	/// base.
	/// </summary>
	public Text SetDefaultText;
	
	/// <summary>
	/// Shared component whose VSyncNames and TextureQualityNames arrays Load writes by index. It is
	/// filled in Awake from the same GameObject when left empty.
	/// </summary>
	public bl_AllOptions blAllOptions;
	
	/// <summary>
	/// Set by QualityLoad to Unity's quality-level names, relabeled for lang. Public, so other
	/// components can read the names after Awake.
	/// </summary>
	public string[] gameQualityNames;
}
