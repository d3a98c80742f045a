using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Minimap
{
    /// <summary>
    /// Points the player to a target place (the first stop of the chosen route): an arrow turned
    /// toward the target as seen from the bus, and the distance. Vector3.zero means no target and
    /// hides both.
    /// </summary>
    public class Navigator : MonoBehaviour
    {
        [Tooltip("Shown only while there is a target.")]
        [SerializeField] private GameObject targetIndicator;
        [SerializeField] private RectTransform arrow;
        [SerializeField] private Text distanceText;
        [Tooltip("The target counts as reached, and is dropped, within this distance of the bus.")]
        [SerializeField] private float arrivalDistance = 15.0f;

        private Vector3 targetPoint = Vector3.zero;
        private Transform playerBus;

        private void Start()
        {
            DrawTarget();
        }

        public void SetTargetPoint(Vector3 newTargetPoint)
        {
            targetPoint = newTargetPoint;
            DrawTarget();
        }

        private void Update()
        {
            DrawTarget();
        }

        private void DrawTarget()
        {
            bool hasTarget = targetPoint != Vector3.zero;
            if (hasTarget && !playerBus)
                FindPlayerBus();

            if (hasTarget && playerBus)
            {
                Vector3 toTarget = targetPoint - playerBus.position;
                toTarget.y = 0;
                if (toTarget.magnitude <= arrivalDistance)
                {
                    targetPoint = Vector3.zero;
                    hasTarget = false;
                }
                else
                {
                    // Angle of the target from the bus's heading, clockwise positive.
                    Vector3 localDirection = playerBus.InverseTransformDirection(toTarget);
                    float angle = Mathf.Atan2(localDirection.x, localDirection.z) * Mathf.Rad2Deg;
                    if (arrow)
                        arrow.localEulerAngles = new Vector3(0, 0, -angle);
                    if (distanceText)
                        distanceText.text = Mathf.RoundToInt(toTarget.magnitude) + " m";
                }
            }

            // Without a bus (in the garage) nothing is pointed at.
            bool isShown = hasTarget && playerBus;
            if (targetIndicator)
                targetIndicator.SetActive(isShown);
            else if (arrow)
                arrow.gameObject.SetActive(isShown);
        }

        private void FindPlayerBus()
        {
            BusControl bus = FindObjectOfType<BusControl>();
            playerBus = bus ? bus.transform : null;
        }
    }
}
