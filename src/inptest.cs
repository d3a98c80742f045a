using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the readings of joystick axes X, Y and 3 to 15 in the Text on this object.
/// </summary>
public class inptest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every axis name must exist in the Input Manager, or GetAxis throws and the text stops
        // updating.
        GetComponent<Text>().text =
        "X: " + Input.GetAxis("Joystick Axis X") + " \n Y:" + Input.GetAxis("Joystick Axis Y") + " \n 3:" + Input.GetAxis("Joystick Axis 3") + " \n 4:" + Input.GetAxis("Joystick Axis 4") + " \n 5:" + Input.GetAxis("Joystick Axis 5") + " \n 6:" +
        Input.GetAxis("Joystick Axis 6") + " \n 7:" + Input.GetAxis("Joystick Axis 7") + " \n 8:" + Input.GetAxis("Joystick Axis 8") + " \n 9:" + Input.GetAxis("Joystick Axis 9") + " \n 10:" + Input.GetAxis("Joystick Axis 10") + " \n 11:" + Input.GetAxis("Joystick Axis 11") + " \n 12:" +
        Input.GetAxis("Joystick Axis 12") + " \n 13:" + Input.GetAxis("Joystick Axis 13") + " \n 14:" + Input.GetAxis("Joystick Axis 14") + " \n 15:" + Input.GetAxis("Joystick Axis 15");
    }
}
