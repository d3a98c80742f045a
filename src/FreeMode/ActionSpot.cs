/*
 * Turns a trigger zone into a spot where the player's bus can act. When an object on the "Bus"
 * layer enters the zone, the spot shows a localized prompt. While the bus stays inside, Update
 * checks each frame for a Submit press and calls DoAction. A countdown delay blocks input right
 * after the scene starts, after a pause and while the input canvas is open. Subclasses customise
 * the spot by overriding DoAction, CheckInput, IsNeedCheckInput or OnTriggerEnter.
 */
using FreeMode.Localization;
using UnityEngine;

namespace FreeMode
{
    public class ActionSpot : MonoBehaviour
    {
        [SerializeField]
        [LocalizedText]
        protected string actionTextId;

        [SerializeField]
        protected Color color;

        [SerializeField]
        protected Renderer[] coloredRenderers;

        [SerializeField]
        protected Transform model;

        protected bool isBusInActionZone = false;
        /// <summary>
        /// Starting at 1 means Submit is ignored for the first second of unpaused play, because
        /// Update only counts the timer down while timeScale is above zero.
        /// </summary>
        protected float inputDelayTimer = 1;

        private ControlInput controlInput;

        private void Start()
        {
            for (int i = 0; i < coloredRenderers.Length; i++)
            {
                // Accessing Renderer.material gives each renderer its own material instance, so
                // the "_TintColor" change does not touch the shared asset.
                coloredRenderers[i].material.SetColor("_TintColor", color);
            }
            controlInput = FindObjectOfType<ControlInput>();
        }

        protected virtual void Update()
        {
            if (Time.timeScale > 0 && inputDelayTimer > 0)
            {
                inputDelayTimer -= Time.deltaTime;
            }
            // The model spins at 30 degrees per second around Y. This happens whether or not the
            // bus is in the zone.
            model.Rotate(0, 30f * Time.deltaTime, 0);
            if (!IsNeedCheckInput())
            {
                return;
            }
            CheckInput();
        }

        protected virtual void CheckInput()
        {
            // While the game is paused or the input canvas is open, the delay is held at 0.5.
            // Submit then needs half a second of unpaused time after these end before it can act.
            if (Time.timeScale == 0 || (controlInput && controlInput.inputcanvas.activeSelf))
            {
                inputDelayTimer = 0.5f;
                return;
            }

            if (inputDelayTimer > 0)
            {
                return;
            }

            if (InputSystem.InputController.GetKeyActionIsDown("Submit"))
            {
                DoAction();
            }
        }

        protected virtual void DoAction()
        {
            // The base action only clears the prompt. Overrides that call it hide the text once
            // the action runs.
            UI.FreeModeUIController.sceneSingleton.SetSpotActionText("");
        }

        protected virtual void OnTriggerEnter(Collider other)
        {
            if (!IsPlayerObject(other.gameObject))
            {
                return;
            }
            isBusInActionZone = true;
            UI.FreeModeUIController.sceneSingleton.SetSpotActionText(LocalizationStorage.GetTranslation(actionTextId));
        }

        private void OnTriggerExit(Collider other)
        {
            if (!IsPlayerObject(other.gameObject))
            {
                return;
            }
            isBusInActionZone = false;
            UI.FreeModeUIController.sceneSingleton.SetSpotActionText("");
        }

        protected bool IsPlayerObject(GameObject testingGameObject)
        {
            // NameToLayer returns -1 when no "Bus" layer exists, and no GameObject layer is -1, so
            // in that case nothing counts as the player.
            return testingGameObject.layer == LayerMask.NameToLayer("Bus");
        }

        protected virtual bool IsNeedCheckInput()
        {
            // Input is only polled while the bus is inside the trigger. Overrides can widen or
            // narrow this.
            return isBusInActionZone;
        }
    }
}
