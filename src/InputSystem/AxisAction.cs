using System;
using UnityEngine;

namespace InputSystem
{
    /// <summary>
    /// A named analog input read from one Input Manager axis (AxisName, one of
    /// InputStorage.UsingAxis). The processed value is
    ///   0                                          when |raw| &lt;= DeadZone,
    ///   raw * Sensivity, negated when IsInverted   otherwise,
    /// where raw = Input.GetAxis(AxisName). It is exactly 0 while the input rests inside the dead
    /// zone, and also when no axis is bound (empty AxisName).
    /// </summary>
    [Serializable]
    public class AxisAction
    {
        [SerializeField]
        private string name;

        [SerializeField]
        private string axisName;

        [SerializeField]
        private float deadZone;

        [SerializeField]
        private float sensivity = 1f;

        [SerializeField]
        private bool isInverted;

        public string Name => name;

        public string AxisName => axisName;

        public float DeadZone => deadZone;

        public float Sensivity => sensivity;

        public bool IsInverted => isInverted;

        /// <summary>
        /// The processed axis value, see the class summary.
        /// </summary>
        public float Value
        {
            get
            {
                if (string.IsNullOrEmpty(axisName))
                    return 0f;

                float raw = Input.GetAxis(axisName);
                if (Mathf.Abs(raw) <= deadZone)
                    return 0f;

                float value = raw * sensivity;
                return isInverted ? -value : value;
            }
        }

        /// <summary>
        /// Binds the action to another Input Manager axis.
        /// </summary>
        public void UpdateAxis(string axisName) => this.axisName = axisName;

        public void SetDeadZone(float value) => deadZone = value;

        public void SetSensivity(float value) => sensivity = value;

        public void SetIsInverted(bool value) => isInverted = value;

        /// <summary>
        /// True while the processed value is not 0, i.e. the input is outside the dead zone.
        /// </summary>
        public bool IsActive() => Value != 0f;
    }
}
