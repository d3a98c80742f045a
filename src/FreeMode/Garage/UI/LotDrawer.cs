using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Base of a shop tile ("lot"): name, icon and bought mark. A click on the tile's Button runs
    /// ClickAction.
    /// </summary>
    public abstract class LotDrawer : MonoBehaviour
    {
        [SerializeField] protected Text textName;
        [SerializeField] protected Image imageIcon;
        [SerializeField] protected Text boughtText;

        /// <summary>
        /// Wired here, on every spawned copy, since listeners added from code are not copied by
        /// Instantiate.
        /// </summary>
        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(ClickAction);
        }

        public abstract void ClickAction();

        protected abstract void Redraw();
    }
}
