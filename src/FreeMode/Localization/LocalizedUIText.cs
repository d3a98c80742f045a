/*
 * Sets the sibling Text to the translation of localizedTextId, uppercased if chosen, on Start, on
 * each enable and whenever UpdateLocalizedTexts calls ReloadText.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Localization
{
    public class LocalizedUIText : MonoBehaviour
    {
        [LocalizedText]
        public string localizedTextId;

        [SerializeField]
        bool uppercase;

        private Text textElement;
        void Start()
        {
            textElement = GetComponent<Text>();
            ReloadText();
        }
        void OnEnable()
        {
            // OnEnable runs before Start, so it fetches the Text itself when needed.
            if(!textElement)
            {
                textElement = GetComponent<Text>();
            }
            ReloadText();
        }
        public void ReloadText()
        {
           string targetText = LocalizationStorage.GetTranslation(localizedTextId);
           if(uppercase)
            {
                targetText = targetText.ToUpper();
            }
           // Without a Text component only a warning is logged.
           if(textElement)
            {
                textElement.text = targetText;
            }
            else
                Debug.LogWarning("LocalizedUIText setted up for object with no UI Text!");
        }
    }
}
