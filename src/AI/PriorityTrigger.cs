/*
 * Turns a set of BrakeCarTrigger objects on while a car or the player is inside this box. Enter
 * and each Stay restart a two-second coroutine that activates them and then deactivates them, so
 * they stay on while contact continues and go off two seconds after the last contact even if no
 * exit event arrives.
 */
using System.Collections;
using UnityEngine;

namespace AI
{
    [RequireComponent(typeof(BoxCollider))]
    public class PriorityTrigger : MonoBehaviour
    {
        [SerializeField]
        private BrakeCarTrigger[] brakeTriggers;

        private Coroutine coroutine;

        private void Awake()
        {
            // The brake triggers start inactive until something occupies this box.
            ChangeActiveTriggers(false);
        }

        private void OnTriggerEnter(Collider col)
        {
            HandleCollision(col);
        }

        private void OnTriggerStay(Collider col)
        {
            HandleCollision(col);
        }
        
        private void OnTriggerExit(Collider col)
        {
            // Any one car or player leaving switches them off at once; one still inside turns them
            // back on at its next stay callback.
            if(col.CompareTag("Car") || col.CompareTag("Player"))
            {
                StopCoroutine();
                ChangeActiveTriggers(false);
            }
        }

        private void HandleCollision(Collider col)
        {
            if (col.CompareTag("Car") || col.CompareTag("Player"))
            {
                StopCoroutine();
                coroutine = StartCoroutine(ActivateBrakeTriggersCoroutine());
            }
        }

        /// <summary>
        /// Stops only the coroutine this component tracks and clears the handle, so a second call
        /// does nothing.
        /// </summary>
        private void StopCoroutine()
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
                coroutine = null;
            }
        }

        private IEnumerator ActivateBrakeTriggersCoroutine()
        {
            ChangeActiveTriggers(true);
            yield return new WaitForSeconds(2);
            ChangeActiveTriggers(false);
        }

        private void ChangeActiveTriggers(bool active)
        {
            foreach (var brakeTrigger in brakeTriggers)
            {
                if (brakeTrigger != null)
                    brakeTrigger.gameObject.SetActive(active);
            }
        }
    }
}
