using System;
using UnityEngine;

namespace InputSystem
{
    /// <summary>
    /// A named key binding with a main and an alternative key. Either key triggers the action;
    /// KeyCode.None means unbound and never counts as pressed. The fields are public so that
    /// JsonUtility stores them in presets and saves.
    /// </summary>
    [Serializable]
    public class KeyAction
    {
        public string Name;

        public KeyCode Key;

        public KeyCode AlternativeKey;

        /// <summary>
        /// Name of the main key as the KeyCode spells it, e.g. "Return"; "None" when unbound.
        /// </summary>
        public string KeyName => Key.ToString();

        /// <summary>
        /// Name of the alternative key; "None" when unbound.
        /// </summary>
        public string AltKeyName => AlternativeKey.ToString();

        /// <summary>
        /// True on the frame either key goes down.
        /// </summary>
        public bool IsDown() => (IsBound(Key) && Input.GetKeyDown(Key)) || (IsBound(AlternativeKey) && Input.GetKeyDown(AlternativeKey));

        /// <summary>
        /// True on the frame either key is released.
        /// </summary>
        public bool IsUp() => (IsBound(Key) && Input.GetKeyUp(Key)) || (IsBound(AlternativeKey) && Input.GetKeyUp(AlternativeKey));

        /// <summary>
        /// True while either key is held.
        /// </summary>
        public bool IsActive() => (IsBound(Key) && Input.GetKey(Key)) || (IsBound(AlternativeKey) && Input.GetKey(AlternativeKey));

        private static bool IsBound(KeyCode key) => key != KeyCode.None;
    }
}
