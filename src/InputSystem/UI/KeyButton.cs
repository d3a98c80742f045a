using System;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    /// <summary>
    /// Button of a key row that shows one binding. Whether it edits the main or the alternative
    /// key is set in the inspector and handed to the click handler.
    /// </summary>
    public class KeyButton : MonoBehaviour
    {
        [SerializeField]
        private bool isAlternative;

        /// <summary>
        /// Label for the key name; the first Text child when not assigned.
        /// </summary>
        [SerializeField]
        private Text keyText;

        /// <summary>
        /// The clicked button; the Button on this object when not assigned.
        /// </summary>
        [SerializeField]
        private Button button;

        private Action<bool> onPress;
        private bool listening;

        /// <summary>
        /// Shows the key's name, e.g. "Return"; "None" for an unbound key.
        /// </summary>
        public void SetActualKeyText(KeyCode key)
        {
            if (!keyText)
                keyText = GetComponentInChildren<Text>();

            keyText.text = key.ToString();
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

            if (!button)
                button = GetComponent<Button>();

            button.onClick.AddListener(OnClick);
            listening = true;
        }

        private void OnClick()
        {
            onPress?.Invoke(isAlternative);
        }
    }
}
