using System;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    /// <summary>
    /// The Button of a key row that shows one binding in its child Text. Whether it edits the
    /// main or the alternative key is set in the inspector and handed to the click handler.
    /// </summary>
    public class KeyButton : MonoBehaviour
    {
        [SerializeField]
        private bool isAlternative;

        private Action<bool> onPress;
        private bool listening;

        /// <summary>
        /// Shows the key's name, e.g. "Return"; "None" for an unbound key.
        /// </summary>
        public void SetActualKeyText(KeyCode key)
        {
            GetComponentInChildren<Text>(true).text = key.ToString();
        }

        /// <summary>
        /// Sets the click handler, replacing the previous one. It is called with this button's
        /// main/alternative flag.
        /// </summary>
        public void SetKeyPressAction(Action<bool> onPress)
        {
            this.onPress = onPress;

            if (listening)
                return;

            GetComponent<Button>().onClick.AddListener(() => this.onPress(isAlternative));
            listening = true;
        }
    }
}
