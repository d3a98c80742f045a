using System;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    /// <summary>
    /// Slider of an axis row (dead zone or sensitivity). Only a change made by the user reaches
    /// the change handler; setting Value from code does not. An optional indicator shows the
    /// edited action's raw input, so the player can see it against the dead zone.
    /// </summary>
    public class AxisSlider : MonoBehaviour
    {
        /// <summary>
        /// The Slider on this object when not assigned.
        /// </summary>
        [SerializeField]
        private Slider slider;

        /// <summary>
        /// Optional: shows |Input.GetAxis| of the edited action's axis.
        /// </summary>
        [SerializeField]
        private Slider inputIndicator;

        private AxisAction axisAction;
        private Action<float> onChange;
        private bool initialized;
        private bool settingFromCode;

        public float Value
        {
            get
            {
                Initialize();
                return slider.value;
            }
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

        private void Update()
        {
            if (inputIndicator && axisAction != null && !string.IsNullOrEmpty(axisAction.AxisName))
                inputIndicator.value = Mathf.Abs(Input.GetAxis(axisAction.AxisName));
        }

        /// <summary>
        /// The action whose input the indicator shows.
        /// </summary>
        public void SetEditableAxisAction(AxisAction axisAction)
        {
            this.axisAction = axisAction;
        }

        /// <summary>
        /// Sets the handler that gets the new value, replacing the previous one.
        /// </summary>
        public void SetupActionOnChange(Action<float> onChange)
        {
            Initialize();
            this.onChange = onChange;
        }

        private void Initialize()
        {
            if (initialized)
                return;

            initialized = true;

            if (!slider)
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
