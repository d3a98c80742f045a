using UnityEngine;
using UnityEngine.EventSystems;

//Выбераем язык
public class SelectLang : MonoBehaviour
{
    //включен ли выбор языка
    public bool SelectLangOn;
    //кнопки выбора английского и русского языков 
    public GameObject EnglishBtn;
    public GameObject RussianBtn;
    //сообщение, что игра будет поддерживать выбранный язык
    public GameObject EnglishAttention;//red message или red object
    /// <summary>
    /// Both attention messages are hidden in Start. Only the chosen language's message is shown
    /// later.
    /// </summary>
    public GameObject RussianAttention;// red message или red object
    //АУДИО В МЕНЮ
    public AudioClip HoverAudio;
    //аудио клип при клике
    public AudioClip ClickAudio;
    private AudioSource audioSourse;
    private static SelectLang myInstance;

    //если выбор языка отключен, сразу запускаем загрузку
    private void Start()
    {
        // With the choice switched off, the buttons are hidden and the menu loads after the same
        // 15-second delay.
        if(!SelectLangOn)
        {
            Load();
        }

        //получаем компонент AudioSource
        audioSourse = GetComponent<AudioSource>();

        EnglishAttention.SetActive(false);
        RussianAttention.SetActive(false);
    }

    //проигрываем звук при наведении мыши
    public void OnPointerEnter()
    {
        audioSourse.PlayOneShot(HoverAudio);
    }
    //проигрываем звук при клике мышью
    public void OnPointerDown()
    {
        audioSourse.PlayOneShot(ClickAudio);
    }

    //английский
    public void English()
    {
        //в файл сохранений language = en
        FileBasedPrefs.SetString("language", "en");
        //красное сообщение, что только англиский будет поддерживаться при игре
        EnglishAttention.SetActive(true);

        Load();
    }

    //русский
    public void Russian()
    {
        //в файл сохранений language = ru
        FileBasedPrefs.SetString("language", "ru");
        //красное сообщение, что только русский будет поддерживаться при игре
        RussianAttention.SetActive(true);
        Load();
    }

    //выпиливает кнопку выбора языка
    private void Load()
    {
        //отключаем кнопки
        EnglishBtn.SetActive(false);
        RussianBtn.SetActive(false);
        //через 15 секунд запускаем, если никто не кликает запускаем сами
        Invoke("InvokeLoading", 15);
    }

    //если в течении 15 секнут никто не кликает запускаем сами
    public void InvokeLoading()
    {
        // A manual call cancels the pending delayed call, so the menu load starts only once.
        if (IsInvoking("InvokeLoading"))
            //отменяем отложенный вызов
            CancelInvoke("InvokeLoading");
        Loading("menu");
    }

    //Фейк загрузка меню
    private void Loading(string levelName)
    {
        //запрещаем скрипт
        GetComponent<SelectLang>().enabled = false;
        //отображаем экран загрузки
        LoadScreen.Instance.FakeLoading(levelName);
    }

    //устанавливаем указатель на объект SelectLang
    public static SelectLang Instance
    {
        get
        {
            if (myInstance == null)
            {
                // Found by scene search once and then cached. It stays null while no SelectLang
                // exists.
                myInstance = FindObjectOfType(typeof(SelectLang)) as SelectLang;
            }
            return myInstance;
        }
    }
}
