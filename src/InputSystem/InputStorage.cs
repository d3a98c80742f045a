using System;
using InputSystem.UI;
using UnityEngine;

namespace InputSystem
{
    /// <summary>
    /// The shipped presets (Resources/Input/InputStorage) and the live bindings that
    /// InputController reads. The asset loaded from Resources is itself the Singleton: on first
    /// use it gets the default preset (the last one) applied and then the user's saved bindings
    /// loaded, so InputController works from the first frame of the game.
    /// </summary>
    public class InputStorage : ScriptableObject
    {
        private const string ResourcesPath = "Input/InputStorage";
        private const string PlayerPrefsKey = "Controls";

        private static InputStorage loadedStorage;

        /// <summary>
        /// First = the user's custom preset, last = the default, any in between = device presets.
        /// </summary>
        [SerializeField]
        private InputPreset[] presets;

        /// <summary>
        /// Input Manager axes an AxisAction may be bound to.
        /// </summary>
        [SerializeField]
        private string[] usingAxis;

        [NonSerialized]
        private KeyAction[] keys;

        [NonSerialized]
        private AxisAction[] axis;

        public InputPreset[] Presets => presets;

        public string[] UsingAxis => usingAxis;

        /// <summary>
        /// Live key bindings. The controls screen edits these actions in place.
        /// </summary>
        public KeyAction[] Keys => keys;

        /// <summary>
        /// Live axis bindings.
        /// </summary>
        public AxisAction[] Axis => axis;

        /// <summary>
        /// The live bindings; the same object as GetStorageFromResources().
        /// </summary>
        public static InputStorage Singleton => GetStorageFromResources();

        /// <summary>
        /// Loads the storage asset once and keeps it in a static field. On that first load the
        /// live bindings are set up as the controls screen would pick them from the saved choice:
        /// the default preset is applied; then, if the saved preset index (PlayerPrefs
        /// "PresetDropdownValue", 0 when absent) is 0 and FileBasedPrefs holds the custom preset,
        /// that is loaded; if it names a device preset other than the one saved in PlayerPrefs
        /// ("PresetDropdownValueTwo"), that preset is applied as shipped; otherwise the bindings
        /// saved in PlayerPrefs "Controls" are loaded, when there are any.
        /// </summary>
        public static InputStorage GetStorageFromResources()
        {
            if (!loadedStorage)
            {
                loadedStorage = Resources.Load(ResourcesPath) as InputStorage;
                loadedStorage.LoadSavedChoice();
            }

            return loadedStorage;
        }

        /// <summary>
        /// Replaces the live bindings with a deep copy of the preset.
        /// </summary>
        public void ApplyPreset(InputPreset preset)
        {
            SavePresetInfo copy = FromJson(ToJson(preset.keys, preset.axis));
            keys = copy.keys;
            axis = copy.axis;
        }

        /// <summary>
        /// Applies the preset, then the user's edits saved in FileBasedPrefs under its name.
        /// </summary>
        public void LoadPreset(InputPreset preset)
        {
            ApplyPreset(preset);

            if (FileBasedPrefs.HasKey(preset.name))
                Overlay(FromJson(FileBasedPrefs.GetString(preset.name)));
        }

        /// <summary>
        /// Saves the live bindings in FileBasedPrefs under the preset's name.
        /// </summary>
        public void SavePreset(InputPreset preset)
        {
            FileBasedPrefs.SetString(preset.name, ToJson(keys, axis));
        }

        /// <summary>
        /// Loads the bindings saved in PlayerPrefs "Controls" over the live ones; when none are
        /// saved, applies the default preset, as a first start has it.
        /// </summary>
        public static void LoadFromPlayerPrefs()
        {
            if (PlayerPrefs.HasKey(PlayerPrefsKey))
                Singleton.Overlay(FromJson(PlayerPrefs.GetString(PlayerPrefsKey)));
            else
                Singleton.ApplyPreset(Singleton.presets[Singleton.presets.Length - 1]);
        }

        /// <summary>
        /// Saves the live bindings in PlayerPrefs "Controls".
        /// </summary>
        public static void SaveToPlayerPrefs()
        {
            PlayerPrefs.SetString(PlayerPrefsKey, ToJson(Singleton.keys, Singleton.axis));
            PlayerPrefs.Save();
        }

        private void LoadSavedChoice()
        {
            ApplyPreset(presets[presets.Length - 1]);

            int index = PlayerPrefs.GetInt("PresetDropdownValue", 0);
            if (index < 0 || index >= presets.Length)
                return;

            if (index == 0 && FileBasedPrefs.HasKey(presets[0].name))
                LoadPreset(presets[0]);
            else if (index > 0 && PlayerPrefs.HasKey("PresetDropdownValueTwo") && index != PlayerPrefs.GetInt("PresetDropdownValueTwo"))
                ApplyPreset(presets[index]);
            else
                LoadFromPlayerPrefs();
        }

        /// <summary>
        /// Copies saved bindings onto the live actions of the same name, so a save that lacks an
        /// action (or has one no longer shipped) leaves the rest intact and the order unchanged.
        /// </summary>
        private void Overlay(SavePresetInfo saved)
        {
            if (saved.keys != null)
            {
                foreach (KeyAction savedKey in saved.keys)
                {
                    KeyAction key = Array.Find(keys, k => k.Name == savedKey.Name);
                    if (key == null)
                        continue;

                    key.Key = savedKey.Key;
                    key.AlternativeKey = savedKey.AlternativeKey;
                }
            }

            if (saved.axis != null)
            {
                foreach (AxisAction savedAxis in saved.axis)
                {
                    AxisAction action = Array.Find(axis, a => a.Name == savedAxis.Name);
                    if (action == null)
                        continue;

                    action.UpdateAxis(savedAxis.AxisName);
                    action.SetDeadZone(savedAxis.DeadZone);
                    action.SetSensivity(savedAxis.Sensivity);
                    action.SetIsInverted(savedAxis.IsInverted);
                }
            }
        }

        private static string ToJson(KeyAction[] keys, AxisAction[] axis)
        {
            return JsonUtility.ToJson(new SavePresetInfo { keys = keys, axis = axis });
        }

        private static SavePresetInfo FromJson(string json)
        {
            SavePresetInfo info = new SavePresetInfo();
            JsonUtility.FromJsonOverwrite(json, info);
            return info;
        }
    }
}
