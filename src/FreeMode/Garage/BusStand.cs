/*
 * Shows one bus model on a garage stand: DrawNewBus destroys the previous copy and instantiates
 * the new prefab under busPoint, while SetScaleFactor resizes the stand horizontally from the size
 * recorded in Awake.
 */
using UnityEngine;

namespace FreeMode.Garage
{
    public class BusStand : MonoBehaviour
    {
        [SerializeField] private Transform busPoint;
        [SerializeField] private Transform standTransform;
        private GameObject currentBus;
        private Vector3 defaultScale;

        private void Awake()
        {
            defaultScale = standTransform.localScale;
        }

        public void SetScaleFactor(float scaleFactor)
        {
            Vector3 newScale = defaultScale * scaleFactor;
            // Height keeps its Awake value, so factor 2 on a (1, 0.1, 1) stand gives (2, 0.1, 2).
            newScale.y = defaultScale.y;
            standTransform.localScale = newScale;
        }

        public void DrawNewBus(GameObject bus)
        {
            HideBus();
            currentBus = Instantiate(bus, busPoint.position, busPoint.rotation, busPoint);
        }

        public BusCustomizer GetCustomizerOfDrawnBus()
        {
            return currentBus.GetComponent<BusCustomizer>();
        }

        public void HideBus()
        {
            if(currentBus)
                Destroy(currentBus);
        }
    }
}
