/*
 * Keeps a running money balance for a driving session, shown and stored as the integer text of
 * allMoneyText, and reports each charge or reward through a popup. AddMoney shows one amount at a
 * time: while a popup is counting, new amounts are queued in the parallel lists waitedMessage and
 * waitedMoney and merged by message. Update ends the popup after its timer, folds the pending sum
 * into the balance, then feeds the last queued entry back into AddMoney. The named event methods
 * pick a localised message from the stored language and call AddMoney with a fixed amount; some
 * update the stats object first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Money : MonoBehaviour
{
    public Text allMoneyText;
    public Text addMoneyText;
    public Text messageText;
    public GameObject timeTable;
    public GameObject MoneySound;
    public GameObject WarningSound;
    /// <summary>
    /// Popup timer; Update adds twice the frame time, so the limit of 12 is reached after about 6
    /// seconds.
    /// </summary>
    public float timeLeft;
    /// <summary>
    /// True while a popup is showing; AddMoney then queues instead of displaying, and Update counts
    /// down instead of draining the queue.
    /// </summary>
    public bool timeCount;
    /// <summary>
    /// Parallel to waitedMoney: index i of each list forms one queued entry, so both must be added
    /// to and removed from together.
    /// </summary>
    public List<string> waitedMessage;
    public List<int> waitedMoney;
    /// <summary>
    /// Set in OnEnable for the listed route scenes; any other scene keeps the value assigned in the
    /// Inspector.
    /// </summary>
    public int minMoneyScenario;
    /// <summary>
    /// The sum shown in the current popup, not yet added to the balance text; GetMoney does not
    /// include it.
    /// </summary>
    private int moneyPlus;
    private bool saveAch;
    /// <summary>
    /// May be missing when OnEnable runs; Update retries the lookup each frame until one is found,
    /// and every stats call checks it first.
    /// </summary>
    private SteamStatsAndAchievements m_StatsAndAchievements;

    void OnEnable()
    {
        m_StatsAndAchievements = FindObjectOfType<SteamStatsAndAchievements>();

        // The scene names are distinct, so at most one of these assignments runs.
        if (Application.loadedLevelName == "Route1")
            minMoneyScenario = 0;
        if (Application.loadedLevelName == "Route2")
            minMoneyScenario = 300;
        if (Application.loadedLevelName == "Route3")
            minMoneyScenario = 1500;
        if (Application.loadedLevelName == "Route4")
            minMoneyScenario = 800;
        if (Application.loadedLevelName == "Route5")
            minMoneyScenario = 1000;
        if (Application.loadedLevelName == "Route6")
            minMoneyScenario = 1000;
        if (Application.loadedLevelName == "Route7")
            minMoneyScenario = 1500;
        if (Application.loadedLevelName == "Route8")
            minMoneyScenario = 2000;
    }

    void Update()
    {
        // A missing or destroyed Unity object tests as false, so this also recovers after the
        // stats object is destroyed.
        if (!m_StatsAndAchievements)
        {
            m_StatsAndAchievements = FindObjectOfType<SteamStatsAndAchievements>();
        }
        if (timeCount)
        {
            timeLeft += Time.deltaTime * 2;
            // For example, at 60 frames per second timeLeft grows by about 0.033 per frame and
            // passes 12 after roughly 360 frames.
            if (timeLeft > 12)
            {
                // The balance lives only in the text, so it is parsed, changed and written back;
                // text that is not an integer makes int.Parse throw.
                allMoneyText.text = (int.Parse(allMoneyText.text) + moneyPlus).ToString();
                moneyPlus = 0;
                // Colour follows the new balance, with zero counted as green.
                if (int.Parse(allMoneyText.text) >= 0)
                    allMoneyText.color = Color.green;
                else
                    allMoneyText.color = Color.red;
                addMoneyText.enabled = false;
                messageText.enabled = false;
                // Restores the time table that AddMoney hid when the popup opened.
                timeTable.SetActive(true);
                // Clearing the flag lets the next Update pop a queued entry.
                timeCount = false;
            }
        }
        else if (waitedMessage.Count > 0)
        {
            // Takes the last entry, so queued amounts are shown newest first; AddMoney sets
            // timeCount again, so the next entry waits until this popup ends.
            AddMoney(waitedMoney[waitedMoney.Count - 1], waitedMessage[waitedMessage.Count - 1]);
            waitedMoney.RemoveAt(waitedMoney.Count - 1);
            waitedMessage.RemoveAt(waitedMessage.Count - 1);
        }
    }

    /// <summary>
    /// Entry point for all balance changes; the sign of the accumulated amount decides between
    /// reward and penalty display.
    /// </summary>
    public void AddMoney(int money, string message)
    {
        addMoneyText.enabled = true;
        messageText.enabled = true;
        timeTable.SetActive(false);
        if (timeCount)
        {
            bool sameMes = false;
            if (waitedMessage.Count > 0)
            {
                // Matching is by exact message text, so a repeated event during an open popup
                // grows the queued amount instead of adding a second entry: two queued CarCrash
                // calls become one entry of -400.
                for (int i = 0; i < waitedMessage.Count; i++)
                {
                    if (waitedMessage[i] == message)
                    {
                        waitedMoney[i] += money;
                        sameMes = true;
                    }
                }
            }
            if (!sameMes)
            {
                waitedMessage.Add(message);
                waitedMoney.Add(money);
            }
        }
        else
        {
            // Starts the new popup's timer from zero.
            timeLeft = 0;
            if (FreeMode.FreeModeController.isFreemodeRunning)
            {
                // In free mode, penalties below -10000 are capped at the current balance: with a
                // balance of 300, -15000 becomes -300; with a negative balance it becomes 0. A
                // balance of 20000 leaves -15000 unchanged.
                if (money < -10000)
                {
                    int currentMoney = int.Parse(allMoneyText.text);
                    if (Mathf.Abs(money) > currentMoney)
                    {
                        money = -Mathf.Max(currentMoney, 0);
                    }
                }
            }
            // The popup carries this value until Update adds it to the balance.
            moneyPlus += money;
            // A zero amount is not positive, so it takes the red warning branch and shows " 0".
            if (moneyPlus > 0)
            {
                MoneySound.GetComponent<AudioSource>().Play();
                addMoneyText.color = Color.green;
                messageText.color = Color.green;
                addMoneyText.text = " +" + moneyPlus;


                // Stat ids 11, 12 and 13 receive the popup amount as their increment and are then
                // saved; penalties never reach this call.
                if (m_StatsAndAchievements)
                {
                    m_StatsAndAchievements.ChangeAchive(11, moneyPlus);
                    m_StatsAndAchievements.ChangeAchive(12, moneyPlus);
                    m_StatsAndAchievements.ChangeAchive(13, moneyPlus);
                    m_StatsAndAchievements.StoreStats();
                }
            }
            else
            {
                WarningSound.GetComponent<AudioSource>().Play();
                addMoneyText.color = Color.red;
                messageText.color = Color.red;
                // Negative amounts carry their own minus sign, so only a space is prepended.
                addMoneyText.text = " " + moneyPlus;

            }
            messageText.text = message;
            // Because this flag is set last, later calls queue until Update closes this popup.
            timeCount = true;
        }
    }

    /// <summary>
    /// Returns the displayed balance, which excludes any amount still shown in an open popup.
    /// </summary>
    public int GetMoney()
    {
        return int.Parse(allMoneyText.text);
    }

    /// <summary>
    /// Clears the balance, the pending popup amount and both queues by replacing the lists; a popup
    /// already counting still closes normally and adds the zero amount.
    /// </summary>
    public void ResetMoney()
    {
        allMoneyText.text = "0";
        moneyPlus = 0;
        waitedMoney = new List<int>();
        waitedMessage = new List<string>();
    }

    /// <summary>
    /// Stat id 9 is incremented before the message lookup, so it changes even when the stored
    /// language matches no case and no money is applied.
    /// </summary>
    public void RedLight()
    {
        if (m_StatsAndAchievements)
        {
            m_StatsAndAchievements.ChangeAchive(9, 1);
            m_StatsAndAchievements.StoreStats();
        }
        // The language comes from FileBasedPrefs with an empty default; a value with no case here
        // makes no AddMoney call.
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(-100, "Проезд на красный свет"); break;
            case "en": AddMoney(-100, "Red-light running"); break;
            case "br": AddMoney(-100, "Passou farol vermelho"); break;
            case "de": AddMoney(-100, "Rote Ampel überfahren"); break;
            case "es": AddMoney(-100, "Cruzando luz roja"); break;
            case "fr": AddMoney(-100, "Brûler un feu rouge"); break;
            case "ko": AddMoney(-100, "정지 신호 무시"); break;
            case "it": AddMoney(-100, "Semaforo rosso"); break;
            case "cz": AddMoney(-100, "Přejetí na červenou"); break;
            case "tr": AddMoney(-100, "Kırmızı ışık ihlâli"); break;
            case "cn": AddMoney(-100, "闯红灯"); break;
            case "ro": AddMoney(-100, "Trecere pe roșu"); break;
            case "pl": AddMoney(-100, "Przejazd na czerwonym świetle"); break;
        }

    }

    /// <summary>
    /// Unlike the switch-based handlers, this one always calls AddMoney, with an empty message when
    /// the language matches none of the checks.
    /// </summary>
    public void OutRoad()
    {
        string lang = FileBasedPrefs.GetString("language", "");
        string mes = "";

        if (lang == "ru")
        {
            mes = "Выезд за пределы дороги";
        }
        if (lang == "en")
        {
            mes = "Driving outside the road";
        }
        if (lang == "br")
        {
            mes = "Dirigindo fora da rua";
        }
        if (lang == "de")
        {
            mes = "Fahren außerhalb der Straße";
        }
        if (lang == "es")
        {
            mes = "Conduciendofuera de la carretera";
        }
        if (lang == "fr")
        {
            mes = "Dévier de la route ";
        }
        if (lang == "ko")
        {
            mes = "도로 밖 주행";
        }
        if (lang == "it")
        {
            mes = "Guidare fuori la strada";
        }
        if (lang == "cz")
        {
            mes = "Řízení mimo silnici";
        }
        if (lang == "tr")
        {
            mes = "Yolun dışında sürme";
        }
        if (lang == "cn")
        {
            mes = "在公路外开车";
        }
        if (lang == "ro")
        {
            mes = "Conducere înafara șoselei";
        }
        if (lang == "pl")
        {
            mes = "Jazda poza drogą";
        }

        // Charges 200 whether or not a message was found.
        AddMoney(-200, mes);
    }
    /// <summary>
    /// Same amount as OutRoad, but a language code with no case applies no charge.
    /// </summary>
    public void OutRoute()
    {
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(-200, "Выезд за пределы маршрута"); break;
            case "en": AddMoney(-200, "Driving outside the route"); break;
            case "br": AddMoney(-200, "Dirigindo fora da rua"); break;
            case "de": AddMoney(-200, "Fahren außerhalb der route"); break;
            case "es": AddMoney(-200, "Conduciendo fuera de la ruta"); break;
            case "fr": AddMoney(-200, "Dévier de la route "); break;
            case "ko": AddMoney(-200, "도로 밖 주행"); break;
            case "it": AddMoney(-200, "Guidare fuori la strada"); break;
            case "cz": AddMoney(-200, "Řízení mimo silnici"); break;
            case "tr": AddMoney(-200, "Yolun dışında sürme"); break;
            case "cn": AddMoney(-200, "在公路外开车"); break;
            case "ro": AddMoney(-200, "Conducere înafara șoselei"); break;
            case "pl": AddMoney(-200, "Jazda poza drogą"); break;
        }
    }
    /// <summary>
    /// Increments stat id 10 and saves before the language switch, so the stat changes regardless
    /// of the code.
    /// </summary>
    public void CarCrash()
    {
        if (m_StatsAndAchievements)
        {
            m_StatsAndAchievements.ChangeAchive(10, 1);
            m_StatsAndAchievements.StoreStats();
        }
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(-200, "Cтолкновение с машиной"); break;
            case "en": AddMoney(-200, "Collision with a car"); break;
            case "br": AddMoney(-200, "Colisão com outro veículo"); break;
            case "de": AddMoney(-200, "Kollision mit einem Auto"); break;
            case "es": AddMoney(-200, "Colisión con el automóvil"); break;
            case "fr": AddMoney(-200, "Accident avec une voiture"); break;
            case "ko": AddMoney(-200, "차량과 충돌"); break;
            case "it": AddMoney(-200, "Incidente con la macchina"); break;
            case "cz": AddMoney(-200, "Kolize s autem"); break;
            case "tr": AddMoney(-200, "Arabayla çarpışma"); break;
            case "cn": AddMoney(-200, "与汽车相撞"); break;
            case "ro": AddMoney(-200, "Accident cu o mașină"); break;
            case "pl": AddMoney(-200, "Kolizja z ruchem"); break;
        }
    }
    /// <summary>
    /// Several language codes reuse the English text; an unknown code still charges 200, with an
    /// empty message.
    /// </summary>
    public void PedCrash()
    {
        int money = -200;
        string message = "";
        string lang = FileBasedPrefs.GetString("language", "");

        if (lang == "ru")
        {
            message = "Наезд на пешехода";
        }
        if (lang == "en")
        {
            message = "Pedestrian accident";
        }
        if (lang == "br")
        {
            message = "Pedestrian accident";
        }
        if (lang == "de")
        {
            message = "Fußgängerunfall";
        }
        if (lang == "es")
        {
            message = "Accidente peatonal";
        }
        if (lang == "fr")
        {
            message = "Piéton blessé";
        }
        if (lang == "ko")
        {
            message = "보행자 사고";
        }
        if (lang == "it")
        {
            message = "Incidente pedonale";
        }
        if (lang == "cz")
        {
            message = "Nehoda s chodcem";
        }
        if (lang == "tr")
        {
            message = "Pedestrian accident";
        }
        if (lang == "cn")
        {
            message = "行人事故 ";
        }
        if (lang == "ro")
        {
            message = "Pedestrian accident";
        }
        if (lang == "pl")
        {
            message = "Pedestrian accident";
        }

        AddMoney(money, message);
    }
    /// <summary>
    /// Penalty of 150, applied only for the listed language codes.
    /// </summary>
    public void ObjectCrash()
    {
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(-150, "Cтолкновение"); break;
            case "en": AddMoney(-150, "Collision"); break;
            case "br": AddMoney(-150, "Colisão"); break;
            case "de": AddMoney(-150, "Kollision"); break;
            case "es": AddMoney(-150, "Colisión"); break;
            case "fr": AddMoney(-150, "Collision"); break;
            case "ko": AddMoney(-150, "충돌"); break;
            case "it": AddMoney(-150, "Incidente"); break;
            case "cz": AddMoney(-150, "Kolize s objektem"); break;
            case "tr": AddMoney(-150, "İşarete çarpma"); break;
            case "cn": AddMoney(-150, "碰撞"); break;
            case "ro": AddMoney(-150, "Accident"); break;
            case "pl": AddMoney(-150, "Kolizja"); break;
        }
    }
    /// <summary>
    /// Penalty of 50; several codes reuse the English text, and unlisted codes apply nothing.
    /// </summary>
    public void BeforeTime()
    {
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(-50, "Раннее отправление с остановки"); break;
            case "en": AddMoney(-50, "Early departure from the bus stop"); break;
            case "br": AddMoney(-50, "Early departure from the bus stop"); break;
            case "de": AddMoney(-50, "Vorzeitige Abfahrt von der Bushaltestelle"); break;
            case "es": AddMoney(-50, "Salida anticipada de la parada de autobús"); break;
            case "fr": AddMoney(-50, "Départ anticipé de l'arrêt de bus"); break;
            case "ko": AddMoney(-50, "버스 정류장에서 일찍 출발"); break;
            case "it": AddMoney(-50, "Partenza anticipata dalla fermata dell'autobus"); break;
            case "cz": AddMoney(-50, "Předčasný odjezd ze zastávky"); break;
            case "tr": AddMoney(-50, "Early departure from the bus stop"); break;
            case "cn": AddMoney(-50, "提前离开公共汽车站"); break;
            case "ro": AddMoney(-50, "Early departure from the bus stop"); break;
            case "pl": AddMoney(-50, "Early departure from the bus stop"); break;
        }
    }
    /// <summary>
    /// Penalty of 150 for the listed codes only.
    /// </summary>
    public void Lateness()
    {
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(-150, "Опоздание на остановку"); break;
            case "en": AddMoney(-150, "Delayed arrival at the stop"); break;
            case "br": AddMoney(-150, "Chegou muito tarde em um ponto"); break;
            case "de": AddMoney(-150, "Verspätete Ankunft an der Haltestelle"); break;
            case "es": AddMoney(-150, "Retraso en la llegada a la parada"); break;
            case "fr": AddMoney(-150, "Arrivée tardive à l’arrêt "); break;
            case "ko": AddMoney(-150, "정류장에 늦게 도착"); break;
            case "it": AddMoney(-150, "Arrivo ritardato alla fermata"); break;
            case "cz": AddMoney(-150, "Zpožděný příjezd na zastávku"); break;
            case "tr": AddMoney(-150, "Durağa geç varma"); break;
            case "cn": AddMoney(-150, "延误到达车站"); break;
            case "ro": AddMoney(-150, "Oprire întârziată"); break;
            case "pl": AddMoney(-150, "Spóźnienie"); break;
        }
    }
    /// <summary>
    /// The only positive amount here: each call adds 32 and raises stat ids 5, 6 and 7 by one
    /// before the language check. Three fares in quick succession give a +32 popup followed by one
    /// queued +64 entry.
    /// </summary>
    public void Busfare()
    {
        if (m_StatsAndAchievements)
        {
            m_StatsAndAchievements.ChangeAchive(5, 1);
            m_StatsAndAchievements.ChangeAchive(6, 1);
            m_StatsAndAchievements.ChangeAchive(7, 1);
            m_StatsAndAchievements.StoreStats();
        }
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(32, "Оплата проезда"); break;
            case "en": AddMoney(32, "Bus fare"); break;
            case "br": AddMoney(32, "Tarifa de ônibus"); break;
            case "de": AddMoney(32, "Busfahrpreis"); break;
            case "es": AddMoney(32, "Tarifa del autobús"); break;
            case "fr": AddMoney(32, "Tarifs de bus"); break;
            case "ko": AddMoney(32, "버스 요금"); break;
            case "it": AddMoney(32, "Tariffa del bus"); break;
            case "cz": AddMoney(32, "Jízdné"); break;
            case "tr": AddMoney(32, "Otobüs ücreti"); break;
            case "cn": AddMoney(32, "公交票价"); break;
            case "ro": AddMoney(32, "Tarif autobuz"); break;
            case "pl": AddMoney(32, "Jazda autobusem"); break;
        }
    }
    /// <summary>
    /// Applies 50 only for the codes listed; any other stored code, including codes accepted by
    /// other handlers, leaves the balance unchanged.
    /// </summary>
    public void PassTheStop()
    {
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(-50, "Пропуск остановки"); break;
            case "en": AddMoney(-50, "Pass the stop"); break;
            case "de": AddMoney(-50, "Haltestelle verpasst"); break;
            case "es": AddMoney(-50, "Pasa la parada"); break;
            case "fr": AddMoney(-50, "Brûler le stop"); break;
            case "ko": AddMoney(-50, "정류장 지나침"); break;
            case "it": AddMoney(-50, "Passare la fermata"); break;
            case "cz": AddMoney(-50, "Přeskočení zastávky"); break;
            case "tr": AddMoney(-50, "Otobüs durağını kaçırmak"); break;
            case "cn": AddMoney(-50, "过站没停"); break;
            case "ro": AddMoney(-50, "Trecere peste stație"); break;
            case "pl": AddMoney(-50, "Ominięcie przystanku"); break;
        }
    }
    /// <summary>
    /// The default branch gives every code other than "ru", including an empty one, the English
    /// message, so this penalty is applied on every call.
    /// </summary>
    public void OpenedDoor()
    {
        switch (FileBasedPrefs.GetString("language", ""))
        {
            case "ru": AddMoney(-50, "Движение с открытой дверью"); break;
            default: AddMoney(-50, "Driving with door open"); break;
        }
    }
}
