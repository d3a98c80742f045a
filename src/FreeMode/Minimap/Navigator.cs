using UnityEngine;

namespace FreeMode.Minimap
{
    /// <summary>
    /// Points the player to a target place (the first stop of the chosen route) with an arrow
    /// turned toward it as seen from the bus. Vector3.zero means no target and hides the arrow.
    /// </summary>
    public class Navigator : MonoBehaviour
    {
        [SerializeField] private RectTransform arrow;

        private Vector3 targetPoint = Vector3.zero;
        private Transform playerBus;

        public void SetTargetPoint(Vector3 newTargetPoint)
        {
            targetPoint = newTargetPoint;
            DrawTarget();
        }

        private void Start()
        {
            DrawTarget();
        }

        private void Update()
        {
            DrawTarget();
        }

        private void DrawTarget()
        {
            if (targetPoint != Vector3.zero && !playerBus)
            {
                BusControl bus = FindObjectOfType<BusControl>();
                playerBus = bus ? bus.transform : null;
            }

            // Without a bus (in the garage) nothing is pointed at.
            bool isShown = targetPoint != Vector3.zero && playerBus;
            arrow.gameObject.SetActive(isShown);

            if (isShown)
            {
                // Angle of the target from the bus's heading, clockwise positive.
                Vector3 localDirection = playerBus.InverseTransformDirection(targetPoint - playerBus.position);
                float angle = Mathf.Atan2(localDirection.x, localDirection.z) * Mathf.Rad2Deg;
                arrow.localEulerAngles = new Vector3(0, 0, -angle);
            }
        }
    }
}
