using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the hour and minute dropdowns and moves the game clock forward to the picked value.
/// </summary>
public class SetupTime : MonoBehaviour
{
    public FreeMode.GameTime gameTime;
    public TOD_Animation tOD_Animation;
    public FreeMode.WeatherRandomizer weatherRandomizer;
    public Dropdown dropdownHours, dropdownMinutes;
    public int[] hours, minutes;

    // Start is called before the first frame update
    void Start()
    {
        // These lookups replace any references set in the Inspector.
        gameTime = FindObjectOfType<FreeMode.GameTime>();
        tOD_Animation = FindObjectOfType<TOD_Animation>();
        weatherRandomizer = FindObjectOfType<FreeMode.WeatherRandomizer>();

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// The first option is always the current hour. Later hours follow, then earlier ones that wrap
    /// past midnight.
    /// </summary>
    public void SetDropdownHourOpt()
    {
        // Listeners are removed before the options and value change, so the reset to index 0 does
        // not trigger SetHours.
        dropdownHours.onValueChanged.RemoveAllListeners();
        List<Dropdown.OptionData> listNum = new List<Dropdown.OptionData>();
        listNum.Add(new Dropdown.OptionData(gameTime.timeKeeper.Hour.ToString()));
        for (int i = 0; i < hours.Length; i++)
        {
            // An entry equal to the current hour is left out of both loops, since it already heads
            // the list.
            if (hours[i] > gameTime.timeKeeper.Hour)
            {
                listNum.Add(new Dropdown.OptionData(hours[i].ToString()));
            }
        }
        for (int i = 0; i < hours.Length; i++)
        {
            if (hours[i] < gameTime.timeKeeper.Hour)
            {
                listNum.Add(new Dropdown.OptionData(hours[i].ToString()));
            }
        }
        dropdownHours.options = listNum;
        dropdownHours.value = 0;
        dropdownHours.onValueChanged.AddListener(delegate { SetHours(); });
        dropdownHours.Show();
        dropdownMinutes.Hide();
    }
    public void SetDropdownMinuteOpt()
    {
        dropdownMinutes.onValueChanged.RemoveAllListeners();
        List<Dropdown.OptionData> listNum = new List<Dropdown.OptionData>();
        listNum.Add(new Dropdown.OptionData(gameTime.timeKeeper.Minute.ToString()));
        for (int i = 0; i < minutes.Length; i++)
        {
            if (minutes[i] > gameTime.timeKeeper.Minute)
            {
                listNum.Add(new Dropdown.OptionData(minutes[i].ToString()));
            }
        }
        for (int i = 0; i < minutes.Length; i++)
        {
            if (minutes[i] < gameTime.timeKeeper.Minute)
            {
                listNum.Add(new Dropdown.OptionData(minutes[i].ToString()));
            }
        }
        dropdownMinutes.options = listNum;
        dropdownMinutes.value = 0;
        dropdownMinutes.onValueChanged.AddListener(delegate { SetMinutes(); });
        dropdownMinutes.Show();
        dropdownHours.Hide();
    }
    /// <summary>
    /// Clock only moves forward. With hour 22: picking 3 gives 24-22+3=5 hours, picking 23 gives 1,
    /// and picking 0 gives 2.
    /// </summary>
    public void SetHours()
    {
        int _currentHours = 0;
        // Zero means midnight. With current hour 0, picking 0 moves a full 24 hours, and picking
        // the current nonzero hour moves 0.
        if (int.Parse(dropdownHours.options[dropdownHours.value].text) != 0)
        {
            if (int.Parse(dropdownHours.options[dropdownHours.value].text) < gameTime.timeKeeper.Hour)
            {
                _currentHours = 24 - gameTime.timeKeeper.Hour + int.Parse(dropdownHours.options[dropdownHours.value].text);
            }
            else
            {
                _currentHours = int.Parse(dropdownHours.options[dropdownHours.value].text) - gameTime.timeKeeper.Hour;
            }
        }
        else
        {
            _currentHours = 24 - gameTime.timeKeeper.Hour;
        }
        // RewindTime takes minutes, so hours are multiplied by 60.
        tOD_Animation.RewindTime(_currentHours * 60);
        weatherRandomizer.RewindTime(_currentHours * 60);
        // The hours are added one at a time, so the loop runs up to 24 times.
        for (int i = 1; i <= _currentHours; i++)
        {
            gameTime.timeKeeper.AddHour();
        }
    }
    /// <summary>
    /// Same rule as SetHours, modulo 60. With minute 50: picking 10 gives 20, and picking 0 gives
    /// 10.
    /// </summary>
    public void SetMinutes()
    {
        int _currentMinutes = 0;
        if (int.Parse(dropdownMinutes.options[dropdownMinutes.value].text) != 0)
        {
            if (int.Parse(dropdownMinutes.options[dropdownMinutes.value].text) < gameTime.timeKeeper.Minute)
            {
                _currentMinutes = 60 - gameTime.timeKeeper.Minute + int.Parse(dropdownMinutes.options[dropdownMinutes.value].text);
            }
            else
            {
                _currentMinutes = int.Parse(dropdownMinutes.options[dropdownMinutes.value].text) - gameTime.timeKeeper.Minute;
            }
        }
        else
        {
            _currentMinutes = 60 - gameTime.timeKeeper.Minute;
        }
        // Minutes are passed as they are, with no scaling.
        tOD_Animation.RewindTime(_currentMinutes);
        weatherRandomizer.RewindTime(_currentMinutes);
        for (int i = 1; i <= _currentMinutes; i++)
        {
            gameTime.timeKeeper.AddMinute();
        }
    }
    public void ShowDropdownMinetes()
    {
        Debug.Log("show min");
        dropdownMinutes.Show();
    }
}
