/*
 * Keeps exactly one of two buses, together with its control object, active at a time. Start
 * selects type 1. Releasing U flips between types 0 and 1 by turning one pair of objects on and
 * the other pair off.
 */
using UnityEngine;

public class SwitchBuses : MonoBehaviour
{
    public GameObject Paz;
    public GameObject PazControl;
    public GameObject Liaz;
    public GameObject LiazControl;
    private int BusType;

    private void Start() {
        busChange(1);
    }

    private void Update() {
        if (Input.GetKeyUp(KeyCode.U)) {
            if (BusType == 0)
                busChange(1);
            else if (BusType == 1)
                busChange(0);
        }
    }

    /// <summary>
    /// Values other than 0 and 1 change no objects and leave BusType as it was.
    /// </summary>
    private void busChange(int busType) {
        if (busType == 0) {
            Paz.SetActive(true);
            PazControl.SetActive(true);
            Liaz.SetActive(false);
            LiazControl.SetActive(false);
            BusType = 0;
        } else if (busType == 1) {
            Paz.SetActive(false);
            PazControl.SetActive(false);
            Liaz.SetActive(true);
            LiazControl.SetActive(true);
            BusType = 1;
        }    
    }
}
