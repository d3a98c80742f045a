using System;
using UnityEngine;

namespace InputSystem.UI
{
    /// <summary>
    /// Controls panel (the options panel named "Control"). It captures a new key for a KeyAction
    /// or detects the axis for an AxisAction, one request at a time. While a request runs, the
    /// help text is shown, which also locks the menu's Escape handling; Escape cancels the
    /// request. The help text is hidden one frame after the request ends, so the Escape that
    /// cancelled it does not close the options in the same frame.
    /// </summary>
    public class Settings : MonoBehaviour
    {
        /// <summary>
        /// An axis counts as moved once it is this far from the value it had when detection
        /// started.
        /// </summary>
        private const float AxisDetectThreshold = 0.5f;

        public static Settings singleton { get; private set; }

        private static readonly KeyCode[] allKeyCodes = (KeyCode[])Enum.GetValues(typeof(KeyCode));

        private KeyAction editedKeyAction;
        private bool editAlternativeKey;
        private Action<KeyCode, bool> onKeySetupEnd;

        private AxisAction editedAxisAction;
        private Action<string> onAxisSetupEnd;
        private float[] axisStartValues;

        /// <summary>
        /// Frame on which the last request started; input of that frame is not taken.
        /// </summary>
        private int requestFrame;

        /// <summary>
        /// Frame on which the last request ended, or -1 while no help text waits to be hidden.
        /// </summary>
        private int requestEndFrame = -1;

        private void Awake()
        {
            singleton = this;
        }

        /// <summary>
        /// Waits for the next key press (mouse buttons excluded, they work the panel) and writes
        /// it into the action's main or alternative key, then calls onEnd(key, isAlternative).
        /// Escape cancels without a change and without onEnd. A new request replaces one still
        /// running.
        /// </summary>
        public void StartSetupKey(KeyAction action, bool isAlternative, Action<KeyCode, bool> onEnd)
        {
            CancelRequest();
            editedKeyAction = action;
            editAlternativeKey = isAlternative;
            onKeySetupEnd = onEnd;
            BeginRequest();
        }

        /// <summary>
        /// Waits until one of InputStorage.Singleton.UsingAxis moves, binds the action to it and
        /// calls onEnd(axisName). Escape cancels without a change and without onEnd.
        /// </summary>
        public void StartAutoSetupAxis(AxisAction action, Action<string> onEnd)
        {
            CancelRequest();
            editedAxisAction = action;
            onAxisSetupEnd = onEnd;

            string[] usingAxis = InputStorage.Singleton.UsingAxis;
            axisStartValues = new float[usingAxis.Length];
            for (int i = 0; i < usingAxis.Length; i++)
            {
                axisStartValues[i] = Input.GetAxis(usingAxis[i]);
            }

            BeginRequest();
        }

        /// <summary>
        /// Refills every key and axis row from the live bindings.
        /// </summary>
        public void RefreshUI()
        {
            ControlButtonManager.singleton.SetValue();
        }

        private void Update()
        {
            if (requestEndFrame >= 0 && Time.frameCount > requestEndFrame)
            {
                requestEndFrame = -1;
                ControlButtonManager.singleton.SetHelpTextShown(false);
            }

            if ((editedKeyAction == null && editedAxisAction == null) || Time.frameCount <= requestFrame)
                return;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                CancelRequest();
                return;
            }

            if (editedKeyAction != null)
                ReadKey();
            else
                ReadAxis();
        }

        private void OnDisable()
        {
            // A request cannot outlive the panel; the menu lock is released with it.
            if (editedKeyAction != null || editedAxisAction != null || requestEndFrame >= 0)
            {
                EndRequest();
                requestEndFrame = -1;
                if (ControlButtonManager.singleton)
                    ControlButtonManager.singleton.SetHelpTextShown(false);
            }
        }

        private void ReadKey()
        {
            foreach (KeyCode key in allKeyCodes)
            {
                if (key == KeyCode.None || (key >= KeyCode.Mouse0 && key <= KeyCode.Mouse6) || !Input.GetKeyDown(key))
                    continue;

                KeyAction action = editedKeyAction;
                bool isAlternative = editAlternativeKey;
                Action<KeyCode, bool> onEnd = onKeySetupEnd;

                if (isAlternative)
                    action.AlternativeKey = key;
                else
                    action.Key = key;

                EndRequest();
                onEnd?.Invoke(key, isAlternative);
                return;
            }
        }

        private void ReadAxis()
        {
            string[] usingAxis = InputStorage.Singleton.UsingAxis;

            for (int i = 0; i < usingAxis.Length; i++)
            {
                if (Mathf.Abs(Input.GetAxis(usingAxis[i]) - axisStartValues[i]) <= AxisDetectThreshold)
                    continue;

                string axisName = usingAxis[i];
                Action<string> onEnd = onAxisSetupEnd;

                editedAxisAction.UpdateAxis(axisName);
                EndRequest();
                onEnd?.Invoke(axisName);
                return;
            }
        }

        private void BeginRequest()
        {
            requestFrame = Time.frameCount;
            requestEndFrame = -1;
            ControlButtonManager.singleton.SetHelpTextShown(true);
        }

        /// <summary>
        /// Ends a running request without a change.
        /// </summary>
        private void CancelRequest()
        {
            if (editedKeyAction != null || editedAxisAction != null)
                EndRequest();
        }

        /// <summary>
        /// Forgets the request; the help text is hidden next frame.
        /// </summary>
        private void EndRequest()
        {
            requestEndFrame = Time.frameCount;
            editedKeyAction = null;
            onKeySetupEnd = null;
            editedAxisAction = null;
            onAxisSetupEnd = null;
            axisStartValues = null;
        }
    }
}
