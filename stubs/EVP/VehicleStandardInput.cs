// Stand-in for Edy's Vehicle Physics (EVP): VehicleStandardInput, with the game's own additions
// (ruchnik, reverse, control, setControl, SetParkingBrake).
using InputSystem;
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Reads the player's driving input through the game's InputController and feeds the
    /// VehicleController on the same object (throttleInput, brakeInput, steerInput,
    /// handbrakeInput, driveReverse).
    ///
    /// control is the chosen device, set by setControl: 1 "Key", 2 "Mouse", 3 "Gamepad", 4 "Rul"
    /// (steering wheel), the same numbering as Rotate.setControl; any other value leaves it.
    /// - Key: Left/Right key actions turn the wheel at the rate of the dashboard wheel (Rotate):
    ///   50° a second out to 170° each way, back to centre at 100° a second. Throttle and brake
    ///   are the ThrottleKeyboard and BrakeKeyboard key actions.
    /// - Mouse: each frame the Horizontal axis action turns the wheel by that many degrees out of
    ///   170, as Rotate does with the mouse, except while the right mouse button is held (it
    ///   looks around then) or time is stopped. Pedals as Key.
    /// - Gamepad: the stick gives the steering at once: HorizontalGamepad, or SteeringWheel when
    ///   that one is deflected further. Throttle and brake are ThrottleAxis and BrakeAxis (the
    ///   keys work too).
    /// - Rul: SteeringWheel gives the steering at once; pedals as Gamepad.
    ///
    /// ParkingBrake toggles ruchnik (the parking brake, on at start); SetParkingBrake sets it.
    /// reverse is the drive direction. With a manual gearbox (BusControl or Tutorial on the same
    /// object with automatic off) it follows the gearbox: on while the gear is -1. Otherwise the
    /// ReverseOnOff key action toggles it.
    /// </summary>
    public class VehicleStandardInput : MonoBehaviour
    {
        public VehicleController target;

        /// <summary>Parking brake; on while true.</summary>
        public bool ruchnik = true;
        /// <summary>True while the vehicle drives backwards on throttle.</summary>
        public bool reverse = false;
        /// <summary>"Key", "Mouse", "Gamepad" or "Rul".</summary>
        public string control = "Key";

        /// <summary>Steering-wheel travel each way in degrees, as on the dashboard wheel.</summary>
        public float wheelTravel = 170.0f;
        public float keySteerSpeed = 50.0f;
        public float keyReturnSpeed = 100.0f;

        float m_wheelAngle;    // -wheelTravel..wheelTravel, for Key and Mouse
        BusControl m_busControl;
        Tutorial m_tutorial;

        void OnEnable()
        {
            if (target == null) target = GetComponent<VehicleController>();
            m_busControl = GetComponent<BusControl>();
            m_tutorial = GetComponent<Tutorial>();
        }

        /// <summary>1 Key, 2 Mouse, 3 Gamepad, 4 Rul; any other value leaves control unchanged.</summary>
        public void setControl(int type)
        {
            if (type == 1) control = "Key";
            if (type == 2) control = "Mouse";
            if (type == 3) control = "Gamepad";
            if (type == 4) control = "Rul";
        }

        public void SetParkingBrake(bool on)
        {
            ruchnik = on;
        }

        void Update()
        {
            if (KeyDown("ParkingBrake")) ruchnik = !ruchnik;

            bool manual;
            int gear;
            if (m_busControl != null) { manual = !m_busControl.automatic; gear = m_busControl.gear; }
            else if (m_tutorial != null) { manual = !m_tutorial.automatic; gear = m_tutorial.gear; }
            else { manual = false; gear = 0; }

            if (manual) reverse = gear == -1;
            else if (KeyDown("ReverseOnOff")) reverse = !reverse;

            float throttle = KeyActive("ThrottleKeyboard") ? 1.0f : 0.0f;
            float brake = KeyActive("BrakeKeyboard") ? 1.0f : 0.0f;
            float steer;
            float dt = Time.deltaTime;

            switch (control)
            {
                case "Mouse":
                    if (!Input.GetMouseButton(1) && Time.timeScale != 0.0f)
                        m_wheelAngle = Mathf.Clamp(m_wheelAngle + InputController.GetAxisActionValue("Horizontal"), -wheelTravel, wheelTravel);
                    steer = m_wheelAngle / wheelTravel;
                    break;
                case "Gamepad":
                {
                    float stick = InputController.GetAxisActionValue("HorizontalGamepad");
                    float wheel = InputController.GetAxisActionValue("SteeringWheel");
                    steer = Mathf.Abs(wheel) > Mathf.Abs(stick) ? wheel : stick;
                    throttle = Mathf.Max(throttle, Mathf.Clamp01(InputController.GetAxisActionValue("ThrottleAxis")));
                    brake = Mathf.Max(brake, Mathf.Clamp01(InputController.GetAxisActionValue("BrakeAxis")));
                    break;
                }
                case "Rul":
                    steer = InputController.GetAxisActionValue("SteeringWheel");
                    throttle = Mathf.Max(throttle, Mathf.Clamp01(InputController.GetAxisActionValue("ThrottleAxis")));
                    brake = Mathf.Max(brake, Mathf.Clamp01(InputController.GetAxisActionValue("BrakeAxis")));
                    break;
                default: // "Key"
                {
                    bool left = KeyActive("Left"), right = KeyActive("Right");
                    if (left && !right) m_wheelAngle -= keySteerSpeed * dt;
                    else if (right && !left) m_wheelAngle += keySteerSpeed * dt;
                    else m_wheelAngle = Mathf.MoveTowards(m_wheelAngle, 0.0f, keyReturnSpeed * dt);
                    m_wheelAngle = Mathf.Clamp(m_wheelAngle, -wheelTravel, wheelTravel);
                    steer = m_wheelAngle / wheelTravel;
                    break;
                }
            }

            if (target == null) return;
            target.throttleInput = throttle;
            target.brakeInput = brake;
            target.steerInput = Mathf.Clamp(steer, -1.0f, 1.0f);
            target.handbrakeInput = ruchnik ? 1.0f : 0.0f;
            target.driveReverse = reverse;
        }

        static bool KeyActive(string name)
        {
            KeyAction action = InputController.GetKeyAction(name);
            return action != null && action.IsActive();
        }

        static bool KeyDown(string name)
        {
            KeyAction action = InputController.GetKeyAction(name);
            return action != null && action.IsDown();
        }
    }
}
