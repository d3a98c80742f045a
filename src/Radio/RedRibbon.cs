/*
 * Mirrors a dial's Power onto a UI Slider by subscribing to its ChangeEvent, so the slider follows
 * each step of the dial.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Radio
{
    public class RedRibbon : MonoBehaviour
    {
        [SerializeField]
        private Control control;

        private Slider slider;

        void Start()
        {
            slider = GetComponent<Slider>();
            control.ChangeEvent += OnValueChange;
        }

        void OnValueChange(float value)
        {
            slider.value = value;
        }
    }
}
