/*
 * Lets the player inspect the bus in the garage: each frame it spins the target about its up axis,
 * tilts the camera pivot up to yMaxRotation degrees, and zooms by scaling that pivot. Gamepad axes
 * take priority over the mouse, and mouse input needs a held button and a pointer that is not over
 * UI. GarageController gates rotation through IsGarageOpened and sets the per-bus zoom range
 * through SetBusCameraScaleFactor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using InputSystem;

namespace FreeMode.Garage
{
    public class GarageBusRotator : MonoBehaviour
    {
        [SerializeField] private bool invertRotationDirection;
        [SerializeField] private Transform target;
        [SerializeField] private Transform cameraTransform;
        [SerializeField] private Transform cameraCenterTransform;
        [SerializeField, Range(0.5f, 4.0f)] private float rotationSensivity = 2.0f;
        [SerializeField, Range(0.5f, 20.0f)] private float zoomSensivity = 2.0f;
        [SerializeField, Range(0.0f, 2.0f)] private float zoomMinValue = 1.0f;
        [SerializeField, Range(0.0f, 7.0f)] private float zoomMaxValue = 5.0f;
        [SerializeField, Range(0.0f, 1.0f)] private float zoomApplyTime = 0.25f;
        private float busScaleFactor = 1.0f;
        private float zoomValue;
        private Vector3 zoomPreviousScale;
        private Vector3 zoomNewScale;
        private Vector3 cameraStartPosition;

        private Vector3 cameraCenterInitialRotation;
        /// <summary>
        /// Upper tilt limit in degrees; YRotate fixes the lower limit at zero.
        /// </summary>
        private float yMaxRotation = 25.0f;
        private bool isRotatingNow;
        private float timeToNewZoomScale;
        private float yRotation;

        private void Start()
        {
            cameraStartPosition = cameraTransform.position;
            zoomPreviousScale = cameraTransform.position;
            zoomNewScale = zoomPreviousScale;
            cameraCenterInitialRotation = cameraCenterTransform.localEulerAngles;
        }

        private void Update()
        {
            Rotate();
            NewZoom();
            YRotate();
        }

        private void Rotate()
        {
            if (!GarageController.sceneSingleton.IsGarageOpened)
                return;

            float axis = InputController.GetAxisActionValue("HorizontalGamepad");
            if (axis == 0.0f)
                axis = Input.GetAxis("Mouse X");

            // A non-zero gamepad value passes this check even without the mouse button or with the
            // pointer over UI.
            if (Input.GetMouseButton(0) == false || EventSystem.current.IsPointerOverGameObject())
            {
                if (InputController.GetAxisActionValue("HorizontalGamepad") == 0.0f)
                    return;
            }

            if (invertRotationDirection)
                axis = -axis;

            // Degrees per frame, not scaled by deltaTime, so spin speed follows frame rate.
            target.Rotate(Vector3.up, axis * rotationSensivity, Space.Self);
        }

        private void YRotate()
        {
            if (!GarageController.sceneSingleton.IsGarageOpened)
                return;

            if (Input.GetMouseButton(1) == false || EventSystem.current.IsPointerOverGameObject())
            {
                if (InputController.GetAxisActionValue("VerticalGamepad") == 0.0f)
                    return;
            }

            float axis = InputController.GetAxisActionValue("VerticalGamepad");
            if (axis == 0.0f)
                axis = Input.GetAxis("Mouse Y");

            // Limits are checked before adding, so a single step can end beyond a bound, e.g. 24
            // with axis -3 gives 27; the next push that way is then zeroed.
            if (axis < 0.0f && yRotation >= yMaxRotation)
                axis = 0.0f;
            else if (axis > 0.0f && yRotation <= 0.0f)
                axis = 0.0f;

            // The axis is negated, so a negative axis (pulling down) raises the pitch toward
            // yMaxRotation.
            yRotation += -axis;
            cameraCenterTransform.localEulerAngles = new Vector3(yRotation, cameraCenterInitialRotation.y, cameraCenterInitialRotation.z);
        }

        private void NewZoom()
        {
            // With factor 1, zoomMinValue 1 and zoomMaxValue 5 the range is 0 to 6, and zoomValue
            // 0.5 gives a uniform scale of 3.
            float minZoom = busScaleFactor - zoomMinValue;
            float maxZoom = busScaleFactor + zoomMaxValue;
            float zoomResult = Mathf.Lerp(minZoom, maxZoom, zoomValue);

            if(timeToNewZoomScale < 1.0f)
            {
                // The blend completes zoomApplyTime seconds after the last change, e.g. a quarter
                // second with 0.25.
                timeToNewZoomScale += Time.deltaTime / zoomApplyTime;
                zoomNewScale = Vector3.one * zoomResult;
                cameraCenterTransform.localScale = Vector3.Lerp(zoomPreviousScale, zoomNewScale, timeToNewZoomScale);
            }

            // Scrolling up yields negative input and lowers zoomValue; unlike the rotations, zoom
            // does not check IsGarageOpened.
            float zoomInput = -Input.GetAxis("Mouse ScrollWheel") * zoomSensivity;
            if (zoomInput == 0.0f || EventSystem.current.IsPointerOverGameObject())
                return;

            zoomValue = Mathf.Clamp(zoomValue + zoomInput, 0.0f, 1.0f);
            // Each new scroll restarts the blend from wherever the scale is now.
            zoomPreviousScale = cameraCenterTransform.localScale;
            timeToNewZoomScale = 0.0f;
        }

        public void SetTarget(Transform target)
        {
            this.target = target;
        }

        public void SetBusCameraScaleFactor(float scaleFactor)
        {
            // Restarting the blend makes the pivot ease into the new bus's zoom range.
            busScaleFactor = scaleFactor;
            timeToNewZoomScale = 0.0f;
            zoomPreviousScale = cameraCenterTransform.localScale;
        }
    }
}
