// Stands in for Unity's UnityEngine.UI.ScrollRect: content and viewport rects, normalized positions that move the content, no inertia.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IScrollHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IInitializePotentialDragHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] float m_ScrollSensitivity = 1f;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] Scrollbar m_HorizontalScrollbar;
        [SerializeField] Scrollbar m_VerticalScrollbar;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public Vector2 velocity { get; set; }

        RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;

        /// <summary>0 = content at its left/bottom end, 1 = right/top end (content as a child of the viewport).</summary>
        float Get(int axis)
        {
            if (m_Content == null) return 0f;
            Rect view = viewRect.rect, c = m_Content.rect;
            float cMin = m_Content.anchoredPosition[axis] + (axis == 0 ? c.xMin : c.yMin);
            float vMin = axis == 0 ? view.xMin : view.yMin;
            float hidden = (axis == 0 ? c.width - view.width : c.height - view.height);
            if (Mathf.Abs(hidden) < 1e-4f) return vMin > cMin + 1e-4f ? 1f : 0f;
            return (vMin - cMin) / hidden;
        }
        void Set(int axis, float value)
        {
            if (m_Content == null) return;
            float old = Get(axis);
            Rect view = viewRect.rect, c = m_Content.rect;
            float cMin = m_Content.anchoredPosition[axis] + (axis == 0 ? c.xMin : c.yMin);
            float vMin = axis == 0 ? view.xMin : view.yMin;
            float hidden = (axis == 0 ? c.width - view.width : c.height - view.height);
            float offset = vMin - value * hidden - cMin;
            var p = m_Content.anchoredPosition; p[axis] += offset;
            if (Mathf.Abs(offset) > 1e-3f) m_Content.anchoredPosition = p;
            // Here onValueChanged fires at once; Unity raises it from LateUpdate once the content
            // has moved.
            if (Get(axis) != old) { UpdateScrollbars(); m_OnValueChanged.Invoke(normalizedPosition); }
        }
        void UpdateScrollbars()
        {
            if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.SetValueWithoutNotify(Get(0));
            if (m_VerticalScrollbar != null) m_VerticalScrollbar.SetValueWithoutNotify(Get(1));
        }
        public Vector2 normalizedPosition
        {
            get => new Vector2(Get(0), Get(1));
            set { Set(0, value.x); Set(1, value.y); }
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || m_Content == null) return;
            Vector2 delta = data.scrollDelta; delta.y *= -1;
            if (m_Vertical && !m_Horizontal && Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) delta.y = delta.x;
            if (m_Horizontal && !m_Vertical && Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) delta.x = delta.y;
            var p = m_Content.anchoredPosition + delta * m_ScrollSensitivity;
            if (!m_Horizontal) p.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) p.y = m_Content.anchoredPosition.y;
            m_Content.anchoredPosition = p;
            if (m_MovementType == MovementType.Clamped)
            {
                if (m_Horizontal) Set(0, Mathf.Clamp01(Get(0)));
                if (m_Vertical) Set(1, Mathf.Clamp01(Get(1)));
            }
            UpdateScrollbars();
            m_OnValueChanged.Invoke(normalizedPosition);
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        /// <summary>
        /// Dragging does nothing in this stub. In Unity a drag moves the content and a release can
        /// start inertia, and since there is no LateUpdate here, Elastic content is never pulled
        /// back either.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
