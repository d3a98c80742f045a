using UnityEngine;

namespace AI.Road
{
    /// <summary>
    /// A traffic light with its red, yellow and green lamps; subclasses decide what the stoppers
    /// are. A light has yellow only when it has yellow lamps.
    /// </summary>
    public abstract class TrafficLight : MonoBehaviour
    {
        [Header("Lamps")]
        [SerializeField]
        private GameObject[] redLamps;
        [SerializeField]
        private GameObject[] yellowLamps;
        [SerializeField]
        private GameObject[] greenLamps;

        public bool HaveYellow => yellowLamps.Length > 0;

        public abstract void EnableStoppers();

        public abstract void DisableStoppers();

        /// <summary>
        /// Shows the lamps of one colour and hides the other two.
        /// </summary>
        public void EnableLight(LightColor lightColor)
        {
            SetActive(redLamps, lightColor == LightColor.Red);
            SetActive(yellowLamps, lightColor == LightColor.Yellow);
            SetActive(greenLamps, lightColor == LightColor.Green);
        }

        protected void SetActive(GameObject[] objects, bool active)
        {
            foreach (GameObject obj in objects)
                obj.SetActive(active);
        }
    }
}
