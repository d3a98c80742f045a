/*
 * Holds static passenger and seat values shared by every script. Start marks a passenger slot as
 * free and draws a random seat count into Seets. Update recomputes FreeMan from Man each frame.
 * The m1–m20, mm1–mm20 and SeetsBool fields are declared here without being read or written by
 * this class.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
public class Counter : MonoBehaviour
{
    /// <summary>
    /// Static, so the count persists across scene loads within a run.
    /// </summary>
    public static int Man=0;//Количество ботов
    public static bool FreeMan;//Свободный или не свободный бот(Выход в сеть или нет)

    public static int minSits = 1;//а…Сколько мест будет если заполнено на минимум(Если 1 то выбрать входящие в промежуток
    public static int maxSits = 20;//…б(20 мест)
    public static GameObject m1;
    public static bool mm1;
    public static GameObject m2;
    public static bool mm2;
    public static GameObject m3;
    public static bool mm3;
    public static GameObject m4;
    public static bool mm4;
    public static GameObject m5;
    public static bool mm5;
    public static GameObject m6;
    public static bool mm6;
    public static GameObject m7;
    public static bool mm7;
    public static GameObject m8;
    public static bool mm8;
    public static GameObject m9;
    public static bool mm9;
    public static GameObject m10;
    public static bool mm10;
    public static GameObject m11;
    public static bool mm11;
    public static GameObject m12;
    public static bool mm12;
    public static GameObject m13;
    public static bool mm13;
    public static GameObject m14;
    public static bool mm14;
    public static GameObject m15;
    public static bool mm15;
    public static GameObject m16;
    public static bool mm16;
    public static GameObject m17;
    public static bool mm17;
    public static GameObject m18;
    public static bool mm18;
    public static GameObject m19;
    public static bool mm19;
    public static GameObject m20;
    public static bool mm20;
    
    public static bool [] SeetsBool;

    GameObject[] Places;

    public static int Seets;
    void Start()
    {
        FreeMan = true;
        // Integer Random.Range excludes its max, so Seets falls in 1 to 19 and is never 20; each
        // Counter instance's Start overwrites the shared value.
        Seets = Random.Range(minSits, maxSits);
        Debug.Log(Seets);
    }

    // Update is called once per frame
    void Update()
    {
        // FreeMan is true while Man is at most 19: Man 19 gives true and 20 gives false. This runs
        // each frame, so the value set in Start holds only until the first Update.
        if (Man + 1 < 21)
        {
            FreeMan = true;
        }
        else
        {
            FreeMan = false;
        }

        

    }
}
