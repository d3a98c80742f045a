/*
 * Looks up translated UI text. A ScriptableObject asset, loaded once from Resources at
 * Data/LocalizationStorage, holds phrases with one field per language. A lookup finds the phrase
 * by textId and picks the field by the language code saved under the language key in
 * FileBasedPrefs. UpdateLocalizedTexts reapplies the current language to every LocalizedUIText
 * that Resources can find.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreeMode.Localization
{
    [CreateAssetMenu(fileName = "LocalizationStorage", menuName = "FreeMode/Localization Storage")]
    public class LocalizationStorage : ScriptableObject
    {
        public List<LocalizedPhrase> localizedPhrases = new List<LocalizedPhrase>();

        /// <summary>
        /// Cached instance shared by every static lookup; null until the first GetStorage call
        /// succeeds.
        /// </summary>
        private static LocalizationStorage loadedStorage;

        public static LocalizationStorage GetStorage()
        {
            if (loadedStorage == null)
            {
                // If the asset is missing or of another type, as leaves the cache null and the
                // load is tried again on the next call.
                loadedStorage = Resources.Load("Data/LocalizationStorage") as LocalizationStorage;
            }
            return loadedStorage;
        }

        public static string GetTranslation(string phraseTextId)
        {
            // Called only to fill loadedStorage, which the loop below reads directly.
            GetStorage();
            // Linear search in which the first phrase with a matching textId wins; an unknown id
            // returns the string No translation.
            for(int i = 0; i < loadedStorage.localizedPhrases.Count; i++)
            {
                if(loadedStorage.localizedPhrases[i].textId == phraseTextId)
                {
                    return GetTranslation(i);
                }
            }
            return "No translation";
        }
        /// <summary>
        /// phraseId is an index into localizedPhrases, not a textId; the language code defaults to
        /// an empty string when none is saved.
        /// </summary>
        public static string GetTranslation(int phraseId)
        {
            return GetStorage().localizedPhrases[phraseId].GetTranslation(FileBasedPrefs.GetString("language", ""));
        }
        public static void UpdateLocalizedTexts()
        {
            // FindObjectsOfTypeAll also returns inactive components, so hidden texts are updated
            // as well.
            LocalizedUIText[] allTexts = Resources.FindObjectsOfTypeAll<LocalizedUIText>();
            for(int i = 0; i < allTexts.Length; i++)
            {
                allTexts[i].ReloadText();
            }
        }

    }

    /// <summary>
    /// One phrase: a lookup id and one text per supported language.
    /// </summary>
    [System.Serializable]
    public class LocalizedPhrase
    {
        public string textId;
        [TextArea]
        public string english;
        [TextArea]
        public string russian;
        [TextArea]
        public string german;
        [TextArea]
        public string brazilian;
        [TextArea]
        public string spanish;
        [TextArea]
        public string french;
        [TextArea]
        public string korean;
        [TextArea]
        public string italian;
        [TextArea]
        public string czech;
        [TextArea]
        public string turkish;
        [TextArea]
        public string chinese;
        [TextArea]
        public string romanian;
        [TextArea]
        public string polish;

        /// <summary>
        /// A code outside the switch, including the empty default, leaves the translation empty and
        /// returns the unsupported message, as does a known code whose field is empty; a null field
        /// is returned as null, since only the empty string is replaced.
        /// </summary>
        public string GetTranslation(string language)//en, ru, etc.
        {
            string translation = "";
            switch (language)
            {
                case "ru":
                    translation = russian;
                    break;
                case "en":
                    translation = english;
                    break;
                case "de":
                    translation = german;
                    break;
                case "br":
                    translation = brazilian;
                    break;
                case "es":
                    translation = spanish;
                    break;
                case "fr":
                    translation = french;
                    break;
                case "ko":
                    translation = korean;
                    break;
                case "it":
                    translation = italian;
                    break;
                case "cz":
                    translation = czech;
                    break;
                case "tr":
                    translation = turkish;
                    break;
                case "cn":
                    translation = chinese;
                    break;
                case "ro":
                    translation = romanian;
                    break;
                case "pl":
                    translation = polish;
                    break;
            }

            if (translation == "")
                translation = "this language isn't supported";
            return translation;
        }
    }
}
