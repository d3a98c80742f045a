using UnityEngine;

/// <summary>
/// Walks a passenger through waypoint stages held in Counter: 0 to the bus side, 1 toward the
/// network exit, 2 around Bus_1, 3 to seat 1.
/// </summary>
public class Bot : MonoBehaviour
{
    public bool Go;//Можете-ли идти бот!
    public float speed;//Скорость перемещения бота
    public int Counter;//Переменная перемещения бота
    public GameObject Bus;//Игровой объект по тегу "Player"

    [Header("Точки пути и слежения")]
    public GameObject Point_Go_Bus;//Точка пути до обоки автобуса
    public GameObject Point_Go_Bus_Look;//Точка пути, куда будет смотреть бот(Смотрет на автобус)
    public GameObject Point_Go_Global;//Точка пути| Выход в сторону сети маршруток 
    public GameObject Point_Go_Global_Look;//Точка пути, куда будет смотреть бот(Выход в сторону сети маршруток)
    public GameObject Point_Go_Seets_1;//Точка пути, где находится 1ей лицо(1 сиденье)
    public GameObject Point_Go_Seets_1_Look;//Точка пути, куда будет смотреть бот(Сидит лицом на место 1)


    [Header("Карта(Точки слежения и обхода)")]
    public GameObject Bus_1;//Обход(Объект 1)
    public GameObject Bus_1_Look;//Обход(Смотреть на ...)

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //Движение бота при выходе из узлов сети
        if (Vector3.Distance(transform.position, Point_Go_Bus.transform.position) <= 8 & Counter == 0)
        {
            // Stage 0 starts within 8 units of Point_Go_Bus and ends within 0.2 units of it.
            if (Vector3.Distance(transform.position, Point_Go_Bus.transform.position) <= 0.2f)
                Counter++;
            else
            {
                // speed is a distance per frame and is not scaled by Time.deltaTime, so the
                // walking pace follows the frame rate.
                transform.position = Vector3.MoveTowards(transform.position, Point_Go_Bus.transform.position, speed);
                gameObject.GetComponent<AnimatorController>().StatePlay("Walk");
                // Lerp clamps t to 1, so t 4.5 snaps straight to the look rotation instead of
                // turning gradually.
                gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, Point_Go_Bus_Look.transform.rotation, 4.5f);
            }

        }
        if (Vector3.Distance(transform.position, Point_Go_Global.transform.position) <= 2f & Counter == 1)
        {
            //Движение бота к выходу, к сети
            if (Vector3.Distance(transform.position, Point_Go_Global.transform.position) <= 0.5f)
                Counter++;
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, Point_Go_Global.transform.position, speed);
                transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, Point_Go_Global_Look.transform.rotation, 4.5f);
            }
        }
        if (Vector3.Distance(transform.position, Bus_1.transform.position) <= 3f & Counter == 2)
        {
            if (Vector3.Distance(transform.position, Bus_1.transform.position) <= 0.1f)
                Counter++;
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, Bus_1.transform.position, speed);
                transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, Bus_1_Look.transform.rotation, 4.5f);
            }
        }

        if (Vector3.Distance(transform.position, Point_Go_Seets_1.transform.position) <= 3f & Counter == 3)
        {
            // MoveTowards returns the exact target once the target is within one step, so this
            // equality is reached.
            if (transform.position == Point_Go_Seets_1.transform.position)
            {
                gameObject.GetComponent<AnimatorController>().StatePlay("SitDown");
                Counter++;
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, Point_Go_Seets_1.transform.position, speed);
                transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, Point_Go_Seets_1_Look.transform.rotation, 4.5f);
            }
        }

    }
}
