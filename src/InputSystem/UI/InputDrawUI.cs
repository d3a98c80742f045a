/*
 * Rebuilds the Text component on the same GameObject roughly every 0.1 seconds, showing two
 * built-in Unity axes beside InputController's "Move Side" action value for comparison.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using InputSystem.UI;


namespace InputSystem.UI
{
    public class InputDrawUI : MonoBehaviour {

        Text textElement;

        float updateTime = 0.1f;
        float updateTimer;

        // Use this for initialization
        void Start()
        {
            textElement = GetComponent<Text>();
        }

        // Update is called once per frame
        void Update()
        {
            // The countdown skips frames between refreshes, so the text is rebuilt only once the
            // timer drops to zero or below.
            if (updateTimer > 0)
            {
                updateTimer -= Time.deltaTime;
                return;
            }

            // Plain assignment clears the previous contents before the following lines append.
            textElement.text = "Ввод:" + Environment.NewLine;
            textElement.text += "Стандартная ось Horizontal: <color=red>" + Input.GetAxis("Horizontal") + "</color>" + Environment.NewLine;
            textElement.text += "Стандартная ось Joystick X: <color=red>" + Input.GetAxis("Joystick Axis X") + "</color>" + Environment.NewLine;
            textElement.text += "Новая ось Move Side: <color=red>" + InputController.GetAxisActionValue("Move Side") + "</color>" + Environment.NewLine;

            updateTimer = updateTime;
        }
    }
}
