using UnityEngine;

public class ChangeTimeForVR : MonoBehaviour
{
    public SetupTime setupTime;
    public bool isMinutesDropdown;

    /// <summary>
    /// Rebuilds one dropdown, and that call hides the other one.
    /// </summary>
    public void SetOptions()
    {
        if (isMinutesDropdown)
        {
            setupTime.SetDropdownMinuteOpt();
        }
        else
        {
            setupTime.SetDropdownHourOpt();
        }
    }
}
