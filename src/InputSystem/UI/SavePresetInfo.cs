/*
 * Serializable container holding an AxisAction array and a KeyAction array.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    [Serializable]
    public class SavePresetInfo
    {
        public AxisAction[] axis;

        public KeyAction[] keys;
    }
}
