/*
 * Controls camera look, zoom and optional free movement by the control mode string on the parent
 * VehicleStandardInput. Each frame it refreshes sensitivity and field of view from prefs once per
 * second and stops while time is paused. It zooms on right mouse and accumulates yaw and pitch
 * from the current mode's axes. It then clamps them, rebuilds the rotation from the one saved in
 * Start and, if canMove is set, moves the camera, kept near Com when fixedCamera is set.
 */
using EVP;
using InputSystem;
using UnityEngine;

public class FlyCamera : MonoBehaviour {
	private Vector3 transfer;
	public float mouseSensitivity = 1f;
	public float speed = 0.5f;
	public bool canMove = false;
	private float rotationX;
	private float rotationY;
	/// <summary>
	/// Base rotation captured in Start. Look angles are applied on top of it rather than on the
	/// current rotation, so the offsets do not compound frame after frame.
	/// </summary>
	private Quaternion originalRotation;
	public float distance = 8f;
	public bool fixedCamera = false;
	public bool driverSeatCamera = false;
	public GameObject Com;
	public float minimumX = -360f;
	public float maximumX = 360f;
	public float minimumY = -60f;
	public float maximumY = 60f;
	/// <summary>
	/// Seconds until prefs are read again. It counts down with scaled deltaTime, so it does not
	/// advance while time is stopped.
	/// </summary>
	private float prefsOptionsUpdateTimer = 0.0f;
	private float FieldOfView = 72.0f;

	private bool SpecialCam;
	
	void Awake() {
	}
	
	void Start() {
		if (driverSeatCamera) {
			this.originalRotation = transform.localRotation;
		}
		else {
			this.originalRotation = transform.rotation;
		}
	}
	
	void Update() {
		if(this.prefsOptionsUpdateTimer <= 0.0f) {
			this.mouseSensitivity = FileBasedPrefs.GetFloat("MouseSens", 0.5f);
			this.FieldOfView = FileBasedPrefs.GetFloat("FieldOfView", 72.0f);
			this.prefsOptionsUpdateTimer = 1.0f;
		}
		else {
			this.prefsOptionsUpdateTimer -= Time.deltaTime;
		}

		if(Time.timeScale == 0.0f) {
			return;
		}
		// Right mouse zooms in at 100 degrees per second down to about 30, except in Mouse mode,
		// where right mouse is used for looking.
		if (Input.GetMouseButton (1) && gameObject.GetComponentInParent<VehicleStandardInput>().control != "Mouse") {
			if (transform.GetComponent<Camera> ().fieldOfView > 30.0f) {
				transform.GetComponent<Camera> ().fieldOfView -= 100.0f * Time.deltaTime;
			}
		}
		else {
			// Zooming back out moves toward the saved field of view and clamps any overshoot. For
			// example, 71.5 plus 2 becomes 72 when the limit is 72. The second check also lowers a
			// value left above a reduced preference.
			if (transform.GetComponent<Camera> ().fieldOfView < this.FieldOfView) {
				transform.GetComponent<Camera> ().fieldOfView += 100.0f * Time.deltaTime;
                if(transform.GetComponent<Camera>().fieldOfView > this.FieldOfView) {
					transform.GetComponent<Camera>().fieldOfView = this.FieldOfView;
				}
			}
            if(transform.GetComponent<Camera>().fieldOfView > this.FieldOfView) {
				transform.GetComponent<Camera>().fieldOfView = this.FieldOfView;
			}
		}
		
		// Holding left mouse, or a sensitivity of 0, freezes both look and movement for the frame.
		if (!Input.GetMouseButton (0) && mouseSensitivity != 0.0f) {
			if (gameObject.GetComponentInParent<VehicleStandardInput>().control == "Key" || gameObject.GetComponentInParent<VehicleStandardInput>().control == "Rul") {
				if (InputController.GetAxisActionValue("Horizontal") != 0 || InputController.GetAxisActionValue("Vertical") != 0) {
					rotationX += ( InputController.GetAxisActionValue("Horizontal") ) * mouseSensitivity;
					rotationY += ( InputController.GetAxisActionValue("Vertical")) * mouseSensitivity;
				}
			}
			if (gameObject.GetComponentInParent<VehicleStandardInput>().control == "Gamepad") {
				if (InputController.GetAxisActionValue("HorizontalGamepad") != 0 || InputController.GetAxisActionValue("VerticalGamepad") != 0) {
					rotationX += InputController.GetAxisActionValue("HorizontalGamepad") * mouseSensitivity * 3;
					rotationY += InputController.GetAxisActionValue("VerticalGamepad") * mouseSensitivity * 3;	
				}
			}
			if (gameObject.GetComponentInParent<VehicleStandardInput>().control == "Mouse") {
				if (Input.GetMouseButton(1)) {
					if (InputController.GetAxisActionValue("Horizontal") != 0 || InputController.GetAxisActionValue("Vertical") != 0) {
						rotationX += InputController.GetAxisActionValue("Horizontal") * mouseSensitivity * 3;
						rotationY += InputController.GetAxisActionValue("Vertical") * mouseSensitivity * 3;
					}
				}
			}
			rotationX = FlyCamera.ClampAngle(rotationX, minimumX, maximumX);
			rotationY = FlyCamera.ClampAngle(rotationY, minimumY, maximumY);
			Quaternion xQuaternion = Quaternion.AngleAxis(this.rotationX, Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis(this.rotationY, Vector3.left);
			// The driver seat camera updates only while some look axis is non-zero, and otherwise
			// keeps its last orientation.
			if (driverSeatCamera) {
				if (InputController.GetAxisActionValue("Horizontal") != 0 || InputController.GetAxisActionValue("Vertical") != 0 || InputController.GetAxisActionValue("HorizontalGamepad") != 0 || InputController.GetAxisActionValue("VerticalGamepad") != 0) {
					transform.localRotation = this.originalRotation * xQuaternion * yQuaternion;
				}
			}
			else {
				this.transform.localRotation = this.originalRotation * xQuaternion * yQuaternion;
			}
			if (canMove) {
				if (gameObject.GetComponentInParent<VehicleStandardInput>().control != "Gamepad") {
					this.transfer = new Vector3(0f, 0f, 0f);
					// Forward and backward replace transfer, with backward taking effect if both
					// are held. Strafing adds to it, so diagonal vectors have a length above 1.
					if (InputController.GetKeyAction("FreeCameraUp").IsActive()) {
						this.transfer = this.transform.forward * 1f;
					}
					if (InputController.GetKeyAction("FreeCameraDown").IsActive()) {
						this.transfer = -this.transform.forward * 1f;
					}
					if (InputController.GetKeyAction("FreeCameraLeft").IsActive()) {
						this.transfer -= this.transform.right * 1f;
					}
					if (InputController.GetKeyAction("FreeCameraRight").IsActive()) {
						this.transfer += this.transform.right * 1f;
					}
				}

				if (gameObject.GetComponentInParent<VehicleStandardInput>().control == "Gamepad") {
					this.transfer = this.transform.forward *
					InputController.GetAxisActionValue("CameraMoveUpDown");
					this.transfer += this.transform.right *
						InputController.GetAxisActionValue("CameraMoveLeftRight");
				}


				// The step is taken only if the new position stays within distance of Com and no
				// more than 1 unit below it. Otherwise the camera holds still that frame.
				if (fixedCamera) {
					Vector3 check;
					check.x = this.transform.position.x + this.transfer.x * this.speed * Time.deltaTime;
					check.y = this.transform.position.y + this.transfer.y * this.speed * Time.deltaTime;
					check.z = this.transform.position.z + this.transfer.z * this.speed * Time.deltaTime;
					if (Vector3.Distance(Com.transform.position, check) < distance && check.y > Com.transform.position.y - 1) {
						this.transform.position += this.transfer * this.speed * Time.deltaTime;
					}
				}
				else {
					this.transform.position += this.transfer * this.speed * Time.deltaTime;
				}
			}
		}
	}

	/// <summary>
	/// Wraps the angle by one turn, then clamps it. For example, -370 becomes -10, and clamping to
	/// -60 and 60 leaves -10.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) {
		if (angle < -360f) {
			angle += 360f;
		}
		if (angle > 360f) {
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
