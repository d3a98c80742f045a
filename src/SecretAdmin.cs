using FreeMode.Localization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owner of the "secret" notice of the menu. It writes the notice in the saved language and, on
/// start, applies the stored flag that MainMenu.SecretCheck reads: with the flag at 1 the notice is
/// shown and the scenario and career buttons are locked. It only reads the flag.
/// </summary>
public class SecretAdmin : MonoBehaviour
{
    /// <summary>
    /// Texts that show the notice.
    /// </summary>
    public Text[] secretTexts;

    /// <summary>
    /// The notice in every language; an empty field for a language falls back to English.
    /// </summary>
    public LocalizedPhrase secretPhrase;

    void Start()
    {
        CheckLang();

        bool isFlagSet = PlayerPrefs.GetInt("unity.player_sqrtv_param", 0) == 1;
        foreach (Text secretText in secretTexts)
            secretText.enabled = isFlagSet;

        if (MainMenu.Instance)
            MainMenu.Instance.SecretCheck();
    }

    /// <summary>
    /// Rewrites the notice in the language saved under "language". Called after the options
    /// change the language.
    /// </summary>
    public void CheckLang()
    {
        string language = FileBasedPrefs.GetString("language", "");
        string text = secretPhrase.GetTranslation(language);

        // An unsupported language gets GetTranslation's fallback, the same as for "", and then
        // English is used, as the menu does.
        if (text == secretPhrase.GetTranslation(""))
            text = secretPhrase.GetTranslation("en");

        foreach (Text secretText in secretTexts)
            secretText.text = text;
    }

    /// <summary>
    /// Cached after the first search; the search runs again only while no instance is found.
    /// </summary>
    static SecretAdmin myInstance;
    public static SecretAdmin Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(SecretAdmin)) as SecretAdmin;
            }
            return myInstance;
        }
    }
}
