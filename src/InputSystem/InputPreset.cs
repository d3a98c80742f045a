using UnityEngine;

namespace InputSystem
{
    /// <summary>
    /// A shipped set of bindings (an asset under Resources/Input). The asset name is also the
    /// FileBasedPrefs key under which the user's edits of this preset are saved. Presets are
    /// never edited in place: InputStorage.ApplyPreset copies them into the live bindings.
    /// </summary>
    public class InputPreset : ScriptableObject
    {
        /// <summary>
        /// Device label shown in the preset list for the presets between the first and the last.
        /// </summary>
        public string SystemDeviceName;

        public KeyAction[] keys;

        public AxisAction[] axis;
    }
}
