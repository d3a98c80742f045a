/*
 * Base for one settings row: it caches its RectTransform in Awake, sets the name label and moves
 * the row. Start and Update are empty hooks for subclasses.
 */
using InputSystem;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    public class SettingsEntry : MonoBehaviour
    {
        [SerializeField] private Text nameText;

        protected RectTransform rectTransform;

        /// <summary>
        /// Subclasses that override Awake must call this, or the position setters have no
        /// RectTransform.
        /// </summary>
        protected virtual void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
        }

        protected virtual void Start() { }

        protected virtual void Update() { }

        public void SetName(string value) => nameText.text = value;

        public void SetAnchoredPosition(Vector2 position) => rectTransform.anchoredPosition = position;

        /// <summary>
        /// Only y changes; x stays as it was.
        /// </summary>
        public void SetVerticalPosition(float position) => rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, position);
    }
}
