/*
 * Owns the traffic root and decides whether car front lights are on from the game clock. OnEnable
 * finds GameTime, the "Traffic" child and its car and pedestrian spawners. It turns traffic off
 * when a "LoadSecondScene" object has a "FreeModeController_4" child. It then starts a loop that
 * sets FrontLightOn every 9 s; CarFrontLight components read that flag when enabled. CarsArea is
 * written by area triggers and mapped to three car counts by CalculateCarsAmount, and Instance
 * lazily finds the first CarsControl.
 */
using System.Collections;
using UnityEngine;

internal static class GameObjectExtension
{
    /// <summary>
    /// Returns null when the object has no PlayMakerFSM component.
    /// </summary>
    public static PlayMakerFSM GetPlayMakerFsm(this GameObject gameObject)
    {
        return gameObject.GetComponent<PlayMakerFSM>();
    }
}

public class CarsControl : MonoBehaviour
{
    private FreeMode.GameTime gameTime;
    //Empty time variables; for calculate clock game
    private int curHour;
    //empty variables; for low /middle / big cars amount
    private int LowAmount;
    private int MiddleAmount;
    private int BigAmount;

    // true if front lights on
    [HideInInspector] public bool FrontLightOn;
    [HideInInspector] public UnityEngine.GameObject Traffic;

    //empty variable; to identify in which area player is now. options: Silent, Middle, Populous
    [HideInInspector] public string CarsArea = "PopulousArea";

    AI.Cars.CarsSpawner carsSpawner;
    AI.Peds.PedsSpawner pedsSpawner;

    private static CarsControl myInstance;

    void OnEnable()
    {

        if (FindObjectOfType<FreeMode.GameTime>())
            gameTime = FindObjectOfType<FreeMode.GameTime>();

        // A child named "Traffic" must exist or this throws; the spawners found under it may be
        // null, which CarsActive checks.
        Traffic = gameObject.transform.Find("Traffic").gameObject;
        carsSpawner = Traffic.GetComponentInChildren<AI.Cars.CarsSpawner>();
        pedsSpawner = Traffic.GetComponentInChildren<AI.Peds.PedsSpawner>();

        if (GameObject.Find("LoadSecondScene"))
            if (GameObject.Find("LoadSecondScene").transform.Find("FreeModeController_4"))
                CarsActive(false);

        StartCoroutine(CarsFrontLightsGeneral());
    }

    /// <summary>
    /// With false, all cars and pedestrians are destroyed before the Traffic object is deactivated;
    /// with true, it only reactivates Traffic.
    /// </summary>
    public void CarsActive(bool active)

    {
        if (!active)
        {
            if (carsSpawner != null)
            {
                carsSpawner.DestroyAllCars();
            }
            if (pedsSpawner != null)
            {
                pedsSpawner.DestroyAllPeds();
            }
        }

        Traffic.SetActive(active);
    }

    /// <summary>
    /// Every 5 s while GameTime exists, this maps CarsArea to low, middle and big counts; for
    /// example, "MiddleArea" gives 6, 10 and 16. An unknown area keeps the previous counts, which
    /// start at 0.
    /// </summary>
    IEnumerator CalculateCarsAmount()
    {
        // litle bad option, but little performance

        while (true)
        {

            yield return new WaitForSeconds(5);

            if (gameTime != null)
            {
                curHour = gameTime.timeKeeper.Hour;

                // different cars amounts for the area where player now

                if(CarsArea == "SilentArea")
                {
                    LowAmount = 2;
                    MiddleAmount = 4;
                    BigAmount = 6;
                }
                else
                    if (CarsArea == "MiddleArea")
                {
                    LowAmount = 6;
                    MiddleAmount = 10;
                    BigAmount = 16;
                }
                else
                    if (CarsArea == "PopulousArea")
                {
                    LowAmount = 8;
                    MiddleAmount = 16;
                    BigAmount = 24;
                }               
            }
        }
    }
    
    /// <summary>
    /// The first check runs 9 s after OnEnable, so FrontLightOn stays false until then.
    /// </summary>
    IEnumerator CarsFrontLightsGeneral()
    {
        while (true)
        {
            yield return new WaitForSeconds(9);


            if (gameTime != null)
            {
                curHour = gameTime.timeKeeper.Hour;

                // Lights are on from hour 19 to 23 and 0 to 5, and off from 6 to 18.
                if (curHour >= 19 || curHour < 6)
                {
                    FrontLightOn = true;
                }
                else
                {
                    FrontLightOn = false;
                }
            }
        }
    }

    /// <summary>
    /// The cached reference is filled on first access, not in OnEnable; if no CarsControl exists,
    /// it returns null and searches again on the next access.
    /// </summary>
    public static CarsControl Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(CarsControl)) as CarsControl;
            }
            return myInstance;
        }
    }

}
