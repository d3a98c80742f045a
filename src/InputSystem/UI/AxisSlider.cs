using System;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    /// <summary>
    /// The Slider of an axis row (dead zone or sensitivity). Only a change made by the user
    /// reaches the change handler; setting Value from code does not.
    /// </summary>
    public class AxisSlider : MonoBehaviour
    {
        private Slider slider;
        private Action<float> onChange;
        private bool settingFromCode;

        public float Value
        {
            set
            {
                Initialize();
                settingFromCode = true;
                slider.value = value;
                settingFromCode = false;
            }
        }

        private void Awake()
        {
            Initialize();
        }

        /// <summary>
        /// The slider can be moved only while it has an action to edit.
        /// </summary>
        public void SetEditableAxisAction(AxisAction axisAction)
        {
            Initialize();
            slider.interactable = axisAction != null;
        }

        /// <summary>
        /// Sets the handler that gets the new value, replacing the previous one.
        /// </summary>
        public void SetupActionOnChange(Action<float> onChange)
        {
            Initialize();
            this.onChange = onChange;
        }

        /// <summary>
        /// Subscribes once; runs from whichever comes first, Awake or a call from the row (which
        /// may set up rows of a panel that was never active).
        /// </summary>
        private void Initialize()
        {
            if (slider)
                return;

            slider = GetComponent<Slider>();
            slider.onValueChanged.AddListener(OnValueChanged);
        }

        private void OnValueChanged(float value)
        {
            if (!settingFromCode)
                onChange?.Invoke(value);
        }
    }
}
