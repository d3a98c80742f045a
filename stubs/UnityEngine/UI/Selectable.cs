// Stands in for Unity's UnityEngine.UI.Selectable and Button. Other widgets (Toggle, Slider, Dropdown...) derive from Selectable.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        [SerializeField] Mode m_Mode;
        public Mode mode { get => m_Mode; set => m_Mode = value; }
        public static Navigation defaultNavigation => new Navigation { m_Mode = Mode.Automatic };
    }

    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        [SerializeField] Navigation m_Navigation = Navigation.defaultNavigation;

        public bool interactable { get => m_Interactable; set { m_Interactable = value; OnInteractableChanged(); } }
        /// <summary>
        /// The graphic is only stored. Unlike Unity, no color or sprite transition is applied to it
        /// on hover, press, selection or disable.
        /// </summary>
        public Graphic targetGraphic { get => m_TargetGraphic; set => m_TargetGraphic = value; }

        protected virtual void OnInteractableChanged()
        {
            if (!m_Interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                EventSystem.current.SetSelectedGameObject(null);
        }
        /// <summary>Interactable and allowed by every CanvasGroup above (a later CanvasGroup hooks in here).</summary>
        public virtual bool IsInteractable() => m_Interactable && GroupsAllowInteraction();
        internal virtual bool GroupsAllowInteraction() => ParentGroupsAllowInteraction(this);
        /// <summary>Seam for CanvasGroup: returns false when a parent group blocks interaction.</summary>
        internal static Func<Component, bool> ParentGroupsAllowInteraction = c => true;

        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es == null || es.alreadySelecting) return;
            es.SetSelectedGameObject(gameObject);
        }

        /// <summary>
        /// Unlike Unity, a move event never hands selection to a neighbouring Selectable, so
        /// Navigation.mode only matters in OnPointerDown.
        /// </summary>
        public virtual void OnMove(AxisEventData eventData) { }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && m_Navigation.mode != Navigation.Mode.None && EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

        void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            Press();
        }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }
}
