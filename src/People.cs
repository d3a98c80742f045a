/*
 * Holds a walker's target and look-at points and its speed. Start copies the first door flag from
 * Bus's BusControl into OpenClose once and sets speed to 0.007, replacing any inspector value.
 * Update does nothing.
 */
using UnityEngine;

public class People : MonoBehaviour
{
    public GameObject Point_Go;//Для входящих, ходьба
    public GameObject Look_At;

    public GameObject Point_Center;
    public GameObject Look_At_Center;

    public bool P_Go_Center;

    public GameObject Bus;
    public bool OpenClose;

    public float speed;//Скорость перемещения бота
    // Start is called before the first frame update
    void Start()
    {
        OpenClose = Bus.GetComponent <BusControl>().door[0];

        speed = 0.007f;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Loops inside one call until the position reaches Point_Go, moving up to speed units and
    /// facing Look_At each pass. The whole walk finishes before returning; for example, 0.7 units
    /// at 0.007 takes 100 passes in a single frame.
    /// </summary>
    void Test()
    {
        while(transform.position != Point_Go.transform.position)
        {
            if (transform.position == Point_Go.transform.position)
            {
                transform.position = Vector3.MoveTowards(transform.position, Point_Go.transform.position, speed);

                gameObject.transform.LookAt(Look_At.transform);
            }


            transform.position = Vector3.MoveTowards(transform.position, Point_Go.transform.position, speed);
        gameObject.transform.LookAt(Look_At.transform);

        }
    }
}
