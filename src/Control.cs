/*
 * Handles keyboard driving of the player bus and camera switching each frame. Q cycles three
 * cameras 1→2→3→1. W and S push the Rigidbody along its forward axis with Speed and BackSpeed,
 * while A and D rotate the Bus object around the world Y axis. E toggles the Triger object. The
 * static Go_Bu flag is recomputed each frame and is true when the position has not changed since
 * it was last recorded.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
    public GameObject Bus;
    public float Speed;
    public float BackSpeed;
    public float SpeedRotate;
    public float SpeedRoot;
    Vector3 End, New;
    /// <summary>
    /// Static, so all instances share it; the last Update to run decides its value.
    /// </summary>
    public static bool Go_Bu;

    public GameObject Triger;
    public bool Active_Triger;

    public Camera camera1;
    public Camera camera2;
    public Camera camera3;

    Rigidbody Rb_Bus;

    public bool asdasdasd;
    public object CeyCode { get; private set; }

    void Start()
    {
        camera1.enabled = true;
        camera2.enabled = false;
        camera3.enabled = false;

        Active_Triger = false;

        Rb_Bus = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        //Камера управление
        if (Input.GetKeyUp(KeyCode.Q))
        {
            // The cycle assumes exactly one camera is enabled; if none is, Q does nothing.
            if (camera1.enabled == true)
            {
                camera2.enabled = !camera2.enabled;
                camera1.enabled = !camera1.enabled;
            }
            else if (camera2.enabled == true)
            {
                camera3.enabled = !camera3.enabled;
                camera2.enabled = !camera2.enabled;
            }
            else if (camera3.enabled == true)
            {
                camera1.enabled = !camera1.enabled;
                camera3.enabled = !camera3.enabled;
            }
        }
        //Камера управление

        End = transform.position;
        // Exact position compare: New is only updated when the bus moved, so Go_Bu is true on a
        // frame where the position equals the last recorded one.
        if (End == New)
            Go_Bu = true;
        else
        {
            New = transform.position;
            Go_Bu = false;
        }

        if (Input.GetKey(KeyCode.W))
        {
            // BackSpeed is also applied along forward, so it must be negative for S to push
            // backward.
            Rb_Bus.AddForce(transform.forward * Speed);
            if (Input.GetKey(KeyCode.D))
            {
                // D uses SpeedRotate and A uses SpeedRoot, so the turn direction depends on the
                // sign of each; while S is held, the keys swap fields and the rate doubles.
                Bus.transform.Rotate(0, 1 * SpeedRotate * Time.deltaTime, 0, Space.World);
            }
            if (Input.GetKey(KeyCode.A))
            {
                Bus.transform.Rotate(0, 1 * SpeedRoot * Time.deltaTime, 0, Space.World);
            }

        }
        if (Input.GetKey(KeyCode.S))
        {

            Rb_Bus.AddForce(transform.forward * BackSpeed);
            if (Input.GetKey(KeyCode.A))
            {
                Bus.transform.Rotate(0, 2 * SpeedRotate * Time.deltaTime, 0, Space.World);
            }
            if (Input.GetKey(KeyCode.D))
            {
                Bus.transform.Rotate(0, 2 * SpeedRoot * Time.deltaTime, 0, Space.World);
            }
        }
        // This steering adds to the W/S steering above; for example, W+D while moving turns by
        // 2×SpeedRotate×deltaTime per frame.
        if (Input.GetKey(KeyCode.D) & Go_Bu == false)
        {
            Bus.transform.Rotate(0, 1 * SpeedRotate * Time.deltaTime, 0, Space.World);
        }
        if (Input.GetKey(KeyCode.A) & Go_Bu == false)
        {

            Bus.transform.Rotate(0, 1 * SpeedRoot * Time.deltaTime, 0, Space.World);
        }




        if (Input.GetKeyDown(KeyCode.E))
        {
            // Triger must be assigned, or E throws here.
            Active_Triger = !Active_Triger;
            Triger.SetActive(Active_Triger);
        }

    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Bot")
        {

        }
    }
}
