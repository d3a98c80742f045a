using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    /// <summary>
    /// The Dropdown of an axis row, listing InputStorage.Singleton.UsingAxis. Only a choice made
    /// by the user reaches the change handler; SetValueByAxisName selects quietly.
    /// </summary>
    public class AxisDropdown : MonoBehaviour
    {
        private Dropdown dropdown;
        private Action<string> onChange;
        private bool settingFromCode;

        private void Awake()
        {
            Initialize();
        }

        /// <summary>
        /// Selects the entry of that axis without calling the change handler. An unknown name
        /// leaves the selection as it is.
        /// </summary>
        public void SetValueByAxisName(string axisName)
        {
            Initialize();

            int index = ControlButtonManager.GetAxisIdByName(axisName);
            if (index < 0)
                return;

            settingFromCode = true;
            dropdown.value = index;
            settingFromCode = false;
        }

        /// <summary>
        /// Sets the handler that gets the chosen axis name, replacing the previous one.
        /// </summary>
        public void SetupActionOnChange(Action<string> onChange)
        {
            Initialize();
            this.onChange = onChange;
        }

        /// <summary>
        /// Fills the options and subscribes once; runs from whichever comes first, Awake or a call
        /// from the row (which may set up rows of a panel that was never active).
        /// </summary>
        private void Initialize()
        {
            if (dropdown)
                return;

            dropdown = GetComponent<Dropdown>();

            List<Dropdown.OptionData> options = new List<Dropdown.OptionData>();
            foreach (string axisName in InputStorage.Singleton.UsingAxis)
                options.Add(new Dropdown.OptionData(axisName));

            dropdown.options = options;
            dropdown.onValueChanged.AddListener(OnValueChanged);
        }

        private void OnValueChanged(int index)
        {
            if (!settingFromCode)
                onChange?.Invoke(InputStorage.Singleton.UsingAxis[index]);
        }
    }
}
