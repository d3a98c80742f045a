/*
 * For 1.5 seconds after each enable, any collider tagged Car entering this trigger destroys the
 * Car on the parent object; the trigger then switches itself off until it is enabled again.
 */
using System.Collections;
using AI.Cars;
using UnityEngine;

namespace AI
{
    public class AntiRespTrigger : MonoBehaviour
    {
        private Car car;

        private void Awake()
        {
            car = transform.parent.GetComponent<Car>();
        }

        private void OnEnable()
        {
            StartCoroutine(HideAntiRespTriggerCouroutine());
        }

        private void OnTriggerEnter(Collider col)
        {
            if (col.CompareTag("Car"))
                car.DestroyCar();
        }

        private IEnumerator HideAntiRespTriggerCouroutine()
        {
            yield return new WaitForSeconds(1.5f);
            gameObject.SetActive(false);
        }
    }
}
