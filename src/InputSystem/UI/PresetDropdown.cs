/*
 * Drives the control preset dropdown. Start builds one option per preset from InputStorage,
 * labelling the first and last with fixed names and the others with their preset names. It then
 * selects the index saved under PresetDropdownValue, or else the preset matching
 * sceneSelectedPreset. Option indices match preset indices, so OnValueChanged uses the dropdown
 * value to pick the preset and chooses whether to load stored bindings or apply the preset itself.
 * It then remembers the preset in the static field and asks ControlButtonManager to refresh.
 */
using InputSystem;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    public class PresetDropdown : MonoBehaviour
    {
        [SerializeField] private Dropdown selfDropdown;

        /// <summary>
        /// Static, so the chosen preset outlives this component and is shared by every dropdown.
        /// </summary>
        public static InputPreset sceneSelectedPreset;

        string nameFirstPreset = "Custom";
        string nameLastPreset = "Defoult";
            
        void Start()
        {
            var options = new List<Dropdown.OptionData>();

            var presets = InputStorage.GetStorageFromResources().Presets;

            int index = 0;

            for (int i = 0; i < presets.Length; i++)
            {
                if (i == 0 || i == presets.Length - 1)
                {
                    if (i == 0)
                    {
                        options.Add(new Dropdown.OptionData(nameFirstPreset));
                    }

                    if (i == presets.Length - 1)
                    {
                        options.Add(new Dropdown.OptionData(nameLastPreset));
                    }
                }
                else
                {
                    options.Add(new Dropdown.OptionData(presets[i].name));
                }

                // If several presets share the name, the last match wins.
                if (sceneSelectedPreset && presets[i].name == sceneSelectedPreset.name)
                {
                    index = i;
                }
            }

            // A saved index overrides the name match.
            if (PlayerPrefs.HasKey("PresetDropdownValue"))
			{
                index = PlayerPrefs.GetInt("PresetDropdownValue");
			}

            selfDropdown.options = options;

            selfDropdown.value = index;

        }

        /// <summary>
        /// Relabels the options: the end slots get the given names, and the others get their
        /// SystemDeviceName instead of the preset name. The current selection index is kept.
        /// </summary>
        public void RebuildDropDown(string nameCustomPreset, string nameDefoultPreset)
        {
            nameFirstPreset = nameCustomPreset;
            nameLastPreset = nameDefoultPreset;

            var options = new List<Dropdown.OptionData>();

            var presets = InputStorage.GetStorageFromResources().Presets;

            int index = selfDropdown.value;

            for (int i = 0; i < presets.Length; i++)
            {
                if (i == 0 || i == presets.Length - 1)
                {
                    if (i == 0)
                    {
                        options.Add(new Dropdown.OptionData(nameCustomPreset));
                    }

                    if (i == presets.Length - 1)
                    {
                        options.Add(new Dropdown.OptionData(nameDefoultPreset));
                    }
                }
                else
                {
                    options.Add(new Dropdown.OptionData(presets[i].SystemDeviceName));
                }
            }

            selfDropdown.options = options;

            selfDropdown.value = index;
        }

        public void OnValueChanged()
        {
            // Without a ControlButtonManager in the scene, the change is ignored.
            if (ControlButtonManager.singleton != null)
            {
                ControlButtonManager.singleton.tmpPesetIndex = selfDropdown.value;
                InputPreset preset = InputStorage.GetStorageFromResources().Presets[selfDropdown.value];

                // Reselecting the current preset returns before SetValue is called.
                if (sceneSelectedPreset == preset)
                {
                    return;
                }

                if (preset != null)
                {
                    // Slot 0 first loads bindings saved in FileBasedPrefs under the preset's name.
                    // Failing that, if slot 0 is the saved PresetDropdownValue, the bindings in
                    // PlayerPrefs are loaded; otherwise the preset is applied as is.
                    if (selfDropdown.value == 0)
                    {
                        
                        if (FileBasedPrefs.HasKey(InputStorage.GetStorageFromResources().Presets[selfDropdown.value].name))
                        {
                            InputStorage.Singleton.LoadPreset(preset);
                        }
                        else if (selfDropdown.value == PlayerPrefs.GetInt("PresetDropdownValue"))
                        {
                            if (InputStorage.Singleton != null)
                            {
                                InputStorage.LoadFromPlayerPrefs();
                            }
                        }
                        else
                        {
                            InputStorage.Singleton.ApplyPreset(preset);
                        }
                    }
                    else
                    {
                        // Other slots compare against PresetDropdownValueTwo when it exists, and
                        // otherwise against PresetDropdownValue. A match loads the bindings from
                        // PlayerPrefs; anything else applies the preset.
                        if (PlayerPrefs.HasKey("PresetDropdownValueTwo"))
                        {
                            if (selfDropdown.value == PlayerPrefs.GetInt("PresetDropdownValueTwo"))
                            {
                                if (InputStorage.Singleton != null)
                                {
                                    InputStorage.LoadFromPlayerPrefs();
                                }
                            }
                            else
                            {
                                InputStorage.Singleton.ApplyPreset(preset);
                            }
                        }
                        else
                        {
                            // PlayerPrefs.GetInt returns 0 for a missing key, and this branch
                            // never has value 0, so with no saved index the preset is applied.
                            if (selfDropdown.value == PlayerPrefs.GetInt("PresetDropdownValue"))
                            {
                                if (InputStorage.Singleton != null)
                                {
                                    InputStorage.LoadFromPlayerPrefs();
                                }
                            }
                            else
                            {
                                InputStorage.Singleton.ApplyPreset(preset);
                            }
                        }
                    }
                    
                    // Remembered only when a preset exists at that index.
                    sceneSelectedPreset = preset;
                }

                // Runs even when the preset was null.
                ControlButtonManager.singleton.SetValue();
            }
        }
    }
}
