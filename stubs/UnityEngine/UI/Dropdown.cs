// Stands in for Unity's UnityEngine.UI.Dropdown: options, a clamped value that fires onValueChanged when it changes, the caption,
// and Show/Hide, which build and remove a "Dropdown List" child holding one Toggle item per option (clicking one selects it).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;
            [SerializeField] Sprite m_Image;
            public string text { get => m_Text; set => m_Text = value; }
            public Sprite image { get => m_Image; set => m_Image = value; }
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        [Serializable]
        public class OptionDataList
        {
            [SerializeField] List<OptionData> m_Options = new List<OptionData>();
            public List<OptionData> options { get => m_Options; set => m_Options = value; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] RectTransform m_Template;
        [SerializeField] Text m_CaptionText;
        [SerializeField] Image m_CaptionImage;
        [SerializeField] Image m_ItemImage;
        [SerializeField] int m_Value;
        [SerializeField] OptionDataList m_Options = new OptionDataList();
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();
        [NonSerialized] GameObject m_Dropdown;

        public Text captionText { get => m_CaptionText; set { m_CaptionText = value; RefreshShownValue(); } }
        public List<OptionData> options { get => m_Options.options; set { m_Options.options = value; RefreshShownValue(); } }
        public DropdownEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public int value { get => m_Value; set => Set(value, true); }

        /// <summary>Clamps to the options; fires onValueChanged only when the value changes. No options: ignored.</summary>
        void Set(int input, bool sendCallback)
        {
            if (options.Count == 0) return;
            int v = Mathf.Clamp(input, 0, options.Count - 1);
            if (v == m_Value) { RefreshShownValue(); return; }
            m_Value = v;
            RefreshShownValue();
            if (sendCallback) m_OnValueChanged.Invoke(m_Value);
        }

        protected override void Start() { base.Start(); RefreshShownValue(); }
        protected override void OnDisable() { ImmediateDestroyDropdownList(); base.OnDisable(); }

        public void RefreshShownValue()
        {
            OptionData data = m_Value >= 0 && m_Value < options.Count ? options[m_Value] : null;
            if (m_CaptionText != null) m_CaptionText.text = data != null && data.text != null ? data.text : "";
            if (m_CaptionImage != null)
            {
                m_CaptionImage.sprite = data?.image;
                m_CaptionImage.enabled = m_CaptionImage.sprite != null;
            }
        }
        public void AddOptions(List<OptionData> options) { this.options.AddRange(options); RefreshShownValue(); }
        public void ClearOptions()
        {
            options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        public virtual void OnPointerClick(PointerEventData eventData) { Show(); }
        public virtual void OnSubmit(BaseEventData eventData) { Show(); }
        public virtual void OnCancel(BaseEventData eventData) { Hide(); }

        /// <summary>Builds the "Dropdown List" child: a clone of the template if set (its first Toggle is the item
        /// prototype), else plain objects; one item "Item i: text" with a Toggle per option, the current one on.</summary>
        public void Show()
        {
            // Unity's Show also builds a full-screen blocker that closes the list on a click
            // outside it; this stub builds none, so only an item click, OnCancel or Hide closes
            // the list.
            if (!IsActive() || !IsInteractable() || m_Dropdown != null) return;
            GameObject list;
            Toggle proto = null;
            if (m_Template != null)
            {
                list = Instantiate(m_Template.gameObject, transform, false);
                list.SetActive(true);
                proto = list.GetComponentInChildren<Toggle>(true);
            }
            else
            {
                list = new GameObject("Dropdown List", typeof(RectTransform));
                list.transform.SetParent(transform, false);
            }
            list.name = "Dropdown List";
            m_Dropdown = list;
            var canvas = list.GetComponent<Canvas>() ?? list.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = 30000;
            if (list.GetComponent<CanvasGroup>() == null) list.AddComponent<CanvasGroup>();

            Transform itemParent = proto != null ? proto.transform.parent : list.transform;
            for (int i = 0; i < options.Count; i++)
            {
                var data = options[i];
                Toggle toggle;
                Text label;
                if (proto != null)
                {
                    var go = Instantiate(proto.gameObject, itemParent, false);
                    go.SetActive(true);
                    toggle = go.GetComponent<Toggle>();
                    label = go.GetComponentInChildren<Text>(true);
                    var img = m_ItemImage != null ? go.GetComponentInChildren<Image>(true) : null;
                    if (img != null && data.image != null) img.sprite = data.image;
                }
                else
                {
                    var go = new GameObject("Item", typeof(RectTransform));
                    go.transform.SetParent(itemParent, false);
                    toggle = go.AddComponent<Toggle>();
                    var lgo = new GameObject("Item Label", typeof(RectTransform));
                    lgo.transform.SetParent(go.transform, false);
                    label = lgo.AddComponent<Text>();
                }
                toggle.gameObject.name = "Item " + i + (data.text != null ? ": " + data.text : "");
                if (label != null) label.text = data.text ?? "";
                toggle.SetIsOnWithoutNotify(i == m_Value);
                toggle.onValueChanged.RemoveAllListeners();
                var t = toggle;
                toggle.onValueChanged.AddListener(_ => OnSelectItem(t));
            }
            if (proto != null) proto.gameObject.SetActive(false);
        }

        void OnSelectItem(Toggle toggle)
        {
            if (!toggle.isOn) toggle.SetIsOnWithoutNotify(true);
            int index = -1;
            var parent = toggle.transform.parent;
            if (parent != null)
            {
                int n = 0;
                for (int i = 0; i < parent.childCount; i++)
                {
                    var child = parent.GetChild(i);
                    var t = child.GetComponent<Toggle>();
                    if (t == null || !child.gameObject.activeSelf) continue;
                    if (t == toggle) { index = n; break; }
                    n++;
                }
            }
            if (index < 0) return;
            value = index;
            Hide();
        }

        /// <summary>Removes the list (destroyed at the end of the frame).</summary>
        public void Hide()
        {
            // Unity first fades the list out over a short time before destroying it; here it goes
            // at once with no fade.
            if (m_Dropdown != null) Destroy(m_Dropdown);
            m_Dropdown = null;
            if (IsActive()) Select();
        }
        void ImmediateDestroyDropdownList()
        {
            // Unity destroys the list immediately at this point; this stub still uses the deferred
            // Destroy, so the list object lingers until the end of the frame.
            if (m_Dropdown != null) Destroy(m_Dropdown);
            m_Dropdown = null;
        }
    }
}
