/*
 * Turns this object around its local z axis as a steering wheel, with 180 degrees as center, and
 * turns a speedometer needle by vehicle speed. Each frame Update reads the wheel-degree setting
 * and sets the needle. It then runs the branch for the control string that setControl picks. Keys
 * and mouse stop at 10 and 350 degrees, and keys and gamepad turn back toward 180 when input
 * stops.
 */
using UnityEngine;
using EVP;

public class Rotate : MonoBehaviour
{
	
		public float left, right;
		public GameObject speedometer;
		public bool invertSpeedometer;
		public EVP.VehicleController VehCont;
		/// <summary>
		/// Needle degrees per unit of speed: a speed of 10 or -10 with the default 8 turns the
		/// needle 80 degrees.
		/// </summary>
		public int speedometermultiplier = 8;
		public string control = "Key";
		/// <summary>
		/// Last steering input: -1 or 1 from keys, or the raw axis from the wheel; mouse and
		/// gamepad leave it unchanged.
		/// </summary>
		public float actualWheelInputValue { get; protected set; }

		public bool is900Degree;

		void Start ()
		{

				// VehCont must be assigned before Start; this resolves it to the VehicleController
				// on that same object.
				VehCont = VehCont.GetComponent<EVP.VehicleController> ();

		}

		void Update ()
		{

				// Read every frame, with 360 passed as the default, so a changed setting applies
				// at once.
				int degrees = FileBasedPrefs.GetInt ("WheelDegrees", 360);
				is900Degree = (degrees == 900) ? true : false;

				if (invertSpeedometer) {
						// Only z is replaced, using the magnitude of speed, so reversing moves the
						// needle the same way as driving forward; the flag picks the turn
						// direction.
						speedometer.transform.localRotation = Quaternion.Euler (speedometer.transform.localEulerAngles.x, speedometer.transform.localEulerAngles.y, Mathf.Abs (VehCont.speed) * speedometermultiplier);
				} else {
						speedometer.transform.localRotation = Quaternion.Euler (speedometer.transform.localEulerAngles.x, speedometer.transform.localEulerAngles.y, -Mathf.Abs (VehCont.speed) * speedometermultiplier);
				}

				if (control == "Key") {

						// Keys turn 50 degrees per second; the 10 and 350 tests keep travel within
						// 170 degrees of center.
						if (InputSystem.InputController.GetKeyAction ("Left").IsActive () && transform.localEulerAngles.z > 10) {
								transform.Rotate (0f, 0f, -Time.deltaTime * 50);
								actualWheelInputValue = -1;
						}             
						if (InputSystem.InputController.GetKeyAction ("Right").IsActive () && transform.localEulerAngles.z < 350) {
								transform.Rotate (0f, 0f, Time.deltaTime * 50);
								actualWheelInputValue = 1;
						}             

						// Above 180 with Right released, the wheel returns at 100 degrees per
						// second and is set to 180 once a step would reach 181: z 181.5 at dt 0.02
						// snaps instead of passing center.
						if (!InputSystem.InputController.GetKeyAction ("Right").IsActive () && transform.localEulerAngles.z > 180 && transform.localEulerAngles.z - Time.deltaTime * 100 <= 181) {
								transform.localRotation = Quaternion.Euler (transform.localEulerAngles.x, transform.localEulerAngles.y, 180);
						} else if (!InputSystem.InputController.GetKeyAction ("Right").IsActive () && transform.localEulerAngles.z > 180 && transform.localEulerAngles.z - Time.deltaTime * 100 > 181) {
								transform.Rotate (0f, 0f, -Time.deltaTime * 100);
						}
                
						if (!InputSystem.InputController.GetKeyAction ("Left").IsActive () && transform.localEulerAngles.z < 180 && transform.localEulerAngles.z - Time.deltaTime * 100 >= 179) {
								transform.localRotation = Quaternion.Euler (transform.localEulerAngles.x, transform.localEulerAngles.y, 180);
						} else if (!InputSystem.InputController.GetKeyAction ("Left").IsActive () && transform.localEulerAngles.z < 180 && transform.localEulerAngles.z - Time.deltaTime * 100 < 179) {
								transform.Rotate (0f, 0f, Time.deltaTime * 100);
						}

				}

				// Mouse X is applied as degrees with no centering, and only while the right button
				// is up and time scale is not 0.
				if (control == "Mouse" && !Input.GetMouseButton (1) && Time.timeScale != 0) {
						if (Input.GetAxis ("Mouse X") < 0 && transform.localEulerAngles.z > 10) {
								transform.Rotate (0f, 0f, Input.GetAxis ("Mouse X"));
						}             
						if (Input.GetAxis ("Mouse X") > 0 && transform.localEulerAngles.z < 350) {
								transform.Rotate (0f, 0f, Input.GetAxis ("Mouse X"));
						}  
			
				}

				if (control == "Gamepad" && Time.timeScale != 0) {
						if (InputSystem.InputController.GetAxisActionValue ("SteeringWheel") < 0 && transform.localEulerAngles.z > 10) {
								// Full stick adds 3 degrees per frame, so this turn rate follows
								// frame rate, unlike the key branch.
								transform.Rotate (0f, 0f, 3f * InputSystem.InputController.GetAxisActionValue ("SteeringWheel"));
						}             
						if (InputSystem.InputController.GetAxisActionValue ("SteeringWheel") > 0 && transform.localEulerAngles.z < 350) {
								transform.Rotate (0f, 0f, 3f * InputSystem.InputController.GetAxisActionValue ("SteeringWheel"));
						}             
						if (InputSystem.InputController.GetAxisActionValue ("SteeringWheel") == 0) {

								if (transform.localEulerAngles.z < 180 && transform.localEulerAngles.z - Time.deltaTime * 100 > 180) {
										transform.localRotation = Quaternion.Euler (transform.localEulerAngles.x, transform.localEulerAngles.y, 180);
								} else if (transform.localEulerAngles.z < 180 && transform.localEulerAngles.z - Time.deltaTime * 100 <= 180) {
										transform.Rotate (0f, 0f, Time.deltaTime * 100);
								}
                
								if (transform.localEulerAngles.z > 181 && transform.localEulerAngles.z - Time.deltaTime * 100 <= 181) {
										transform.localRotation = Quaternion.Euler (transform.localEulerAngles.x, transform.localEulerAngles.y, 180);
								} else if (transform.localEulerAngles.z > 181 && transform.localEulerAngles.z - Time.deltaTime * 100 > 181) {
										transform.Rotate (0f, 0f, -Time.deltaTime * 100);
								}
						}
				}

				if (control == "Rul" && Time.timeScale != 0) {
						// The wheel axis sets the angle outright; an axis of 0 leaves the last
						// angle in place.
						var inputValue = InputSystem.InputController.GetAxisActionValue ("SteeringWheel");
						actualWheelInputValue = inputValue;
						if (inputValue != 0f) {
								var mul = inputValue;
								if (degrees == 1080) {
										mul *= 3.5f;
								} else if (degrees == 900) {
										mul *= 3f;

								}
								// Input 0.2 at 900 degrees gives mul 0.6 and z 0.3*350+180 = 285;
								// input 1 at 360 gives 355.
								transform.localRotation = Quaternion.Euler (transform.localEulerAngles.x, transform.localEulerAngles.y, (mul / 2) * 350 + 180);
						}
				}

		}

		/// <summary>
		/// 1 keys, 2 mouse, 3 gamepad, 4 wheel axis; any other number keeps the current mode.
		/// </summary>
		public void setControl (int type)
		{

				if (type == 1) {
						control = "Key";
				}
				if (type == 2) {
						control = "Mouse";
				}
				if (type == 3) {
						control = "Gamepad";
				}
				if (type == 4) {
						control = "Rul";
				}

		}
}
