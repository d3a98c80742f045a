/*
 * Holds the arrays of key and axis settings rows and drives loading, saving, resetting and
 * discarding of input presets across InputStorage, PlayerPrefs and those rows. Awake publishes the
 * instance as a static singleton, and Start hides the help text and reads the saved preset index
 * into tmpPesetIndex. ResetSettings and loadsettings both end with SetValue, which reruns setup on
 * every row from InputStorage's current keys and axes. Indices saved under "PresetDropdownValue",
 * and under "PresetDropdownValueTwo" for non-zero presets, decide whether a selection reloads
 * saved bindings or applies the preset fresh.
 */
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    public class ControlButtonManager : MonoBehaviour
    {
        
        //Button
        public ControllButtonParametre[] buttons;
        //Axis
        public ControllAxisParametre[] axis;
        //Text 
        public GameObject helpText;
        //Dropdowns
        public Dropdown presetDropdown;
        /// <summary>
        /// Set from PlayerPrefs in Start and NoSaveSettings. ResetSettings indexes the resource
        /// presets with it, so it must stay within that array's bounds.
        /// </summary>
        public int tmpPesetIndex;
        public Dropdown degreesDropdown;
        public int degreesDefaultValue;
        public Toggle neutralTogle;
        public bool neutralDefaultValue;
        //Sliders
        public Slider damperSlider;
        /// <summary>
        /// ResetSettings writes these default fields into the dropdown, toggle and sliders; nothing
        /// shown here reads them back from storage.
        /// </summary>
        public int damperDefaultValue = 20;
        public Slider springSlider;
        public int springDefaultValue = 20;
        public Slider bumpSlider;
        public int bumpDefaultValue = 20;
        public Slider collisionSlider;
        public int collisionDefaultValue = 20;

        public static ControlButtonManager singleton { get; private set; }

        private void Awake()
        {

            // A second instance would replace the first here, and rows reach this object only
            // through this property.
            singleton = this;
            
        }

        private void Start()
        {
            SetHelpTextShown(false);
       
            // GetInt returns 0 when the key is absent, so a first run starts on preset 0.
            tmpPesetIndex = PlayerPrefs.GetInt("PresetDropdownValue");
 
        }

        /// <summary>
        /// Устанавливаем значения кнопкам и осям
        /// </summary>
        public void SetValue()
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                // Each row's index field selects which entry of InputStorage's Keys or Axis it
                // shows; an index outside those collections throws.
                buttons[i].keyEntry.SetupByKeyAction(InputStorage.Singleton.Keys[buttons[i].index]);
            }
 
            for (int y = 0; y < axis.Length; y++)
            {
                 axis[y].axisEntry.SetupByAxisAction(InputStorage.Singleton.Axis[axis[y].index]);            
            }      
        }

        /// <summary>
        /// Возвращаем настройки
        /// </summary>
        public void ResetSettings()
        {
            
            // The preset at the saved index is reapplied from the resource storage, then every row
            // is refreshed and the other controls are reset to their defaults.
            InputStorage.Singleton.ApplyPreset(InputStorage.GetStorageFromResources().Presets[tmpPesetIndex]);
            SetValue();
            degreesDropdown.value = degreesDefaultValue;
            neutralTogle.isOn = neutralDefaultValue;
            damperSlider.value = damperDefaultValue;
            springSlider.value = springDefaultValue;
            bumpSlider.value = bumpDefaultValue;
            collisionSlider.value = collisionDefaultValue;
        }

        /// <summary>
        /// Показываем или скрываем подсказку
        /// </summary>
        public void SetHelpTextShown(bool value)
        {
            //если действия с меню не активны , не позволяем нажимать кнопки
            if (GetComponentInParent<MainMenu>())
                GetComponentInParent<MainMenu>().activChangButton = value;

            if (GetComponentInParent<PauseMenu>())
                GetComponentInParent<PauseMenu>().activChangButton = value;
            helpText.SetActive(value);
        }

        /// <summary>
        /// Сохраняем настройки
        /// </summary>
        public void SaveSettings()
        {
            // Preset 0 is saved through SavePreset. Any other index goes through SaveToPlayerPrefs
            // and is also recorded under the second key. For example, saving at index 2 stores 2
            // under both keys; a later save at index 0 updates only the first key and leaves the
            // second at 2.
            if (tmpPesetIndex == 0)
                InputStorage.Singleton.SavePreset(InputStorage.GetStorageFromResources().Presets[0]);
            else
            {
                PlayerPrefs.SetInt("PresetDropdownValueTwo", tmpPesetIndex);
                InputStorage.SaveToPlayerPrefs();
            }

            PlayerPrefs.SetInt("PresetDropdownValue", tmpPesetIndex);
        }

        public void loadsettings()
        {
            
            if (presetDropdown.value == 0)
            {
                // For preset 0, a FileBasedPrefs entry named after that preset means it was saved
                // through SavePreset, so it is loaded back from there.
                if (FileBasedPrefs.HasKey(InputStorage.GetStorageFromResources().Presets[presetDropdown.value].name))
                    InputStorage.Singleton.LoadPreset(InputStorage.GetStorageFromResources().Presets[presetDropdown.value]);
                else
                {
                    if (presetDropdown.value == PlayerPrefs.GetInt("PresetDropdownValue"))
                    {
                        if (InputStorage.Singleton != null)
                            InputStorage.LoadFromPlayerPrefs();
                    }
                    else
                        InputStorage.Singleton.ApplyPreset(InputStorage.GetStorageFromResources().Presets[presetDropdown.value]);
                }
            }
            else
            {
                // For other presets, the second key is compared when it exists, and the main key
                // otherwise. For example, with the second key at 2, a dropdown value of 2 loads
                // saved bindings from PlayerPrefs, while 1 applies preset 1 from resources.
                if (PlayerPrefs.HasKey("PresetDropdownValueTwo"))
                {
                    if (presetDropdown.value == PlayerPrefs.GetInt("PresetDropdownValueTwo"))
                    {
                        if (InputStorage.Singleton != null)
                            InputStorage.LoadFromPlayerPrefs();
                    }
                    else
                        InputStorage.Singleton.ApplyPreset(InputStorage.GetStorageFromResources().Presets[presetDropdown.value]);
                }
                else
                {
                    if (presetDropdown.value == PlayerPrefs.GetInt("PresetDropdownValue"))
                    {
                        if (InputStorage.Singleton != null)
                            InputStorage.LoadFromPlayerPrefs();
                    }
                    else
                        InputStorage.Singleton.ApplyPreset(InputStorage.GetStorageFromResources().Presets[presetDropdown.value]);
                }
            }
            
            // This runs after whichever branch was taken, so the rows show the loaded bindings.
            SetValue();
        }     

        /// <summary>
        /// Unsaved changes are discarded by restoring the saved index. If the dropdown shows
        /// another preset, it is moved back and the method returns without loading; loadsettings is
        /// called here only when the dropdown already shows the saved preset.
        /// </summary>
        public void NoSaveSettings()
        {
            tmpPesetIndex= PlayerPrefs.GetInt("PresetDropdownValue");
            if (presetDropdown.value != tmpPesetIndex)
            {
                presetDropdown.value = tmpPesetIndex;
                return;
            }
            else
                loadsettings();
        }

        /// <summary>
        /// Runs a linear search over InputStorage's UsingAxis and returns the first matching
        /// position, so duplicates resolve to the earliest. It returns -1 when no entry equals
        /// name.
        /// </summary>
        public static int GetAxisIdByName(string name)
        {
            string[] usingAxis = InputStorage.Singleton.UsingAxis;

            for (int i = 0; i < usingAxis.Length; i++)
            {
                if (usingAxis[i] == name)
                    return i;
            }

            return -1;
        }
    }
}
