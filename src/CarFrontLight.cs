using UnityEngine;

/// <summary>
/// Sets all child lights on or off from CarsControl.FrontLightOn as it stands when the object is
/// enabled (a pooled car coming back too) and when Start runs.
/// </summary>
public class CarFrontLight : MonoBehaviour
{
    private bool isON;

    void Start()
    {
        // Children are switched off first, so without a "MAIN" object the lights stay off.
        for (int i = 0; i < gameObject.transform.childCount; i++)
            gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);

        Init();
    }

    void OnEnable()
    {
        Start();
    }

    void Init()
    {
        
        // "MAIN" must carry CarsControl, or GetComponent returns null and the read throws.
        if (GameObject.Find("MAIN") !=null)
        {
            isON = GameObject.Find("MAIN").GetComponent<CarsControl>().FrontLightOn;
        }

       
        if (isON)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
                gameObject.transform.GetChild(i).transform.gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
                gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
        }
    }
}
