// Stands in for Unity's CanvasGroup: alpha, interactable and blocksRaycasts; a non-interactable group disables the Selectables under it.
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [DisallowMultipleComponent]
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        [SerializeField] bool m_Interactable = true;
        [SerializeField] bool m_BlocksRaycasts = true;
        [SerializeField] bool m_IgnoreParentGroups;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public bool blocksRaycasts { get => m_BlocksRaycasts; set => m_BlocksRaycasts = value; }
        public bool ignoreParentGroups { get => m_IgnoreParentGroups; set => m_IgnoreParentGroups = value; }
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => m_BlocksRaycasts;

        /// <summary>As Unity's Selectable: walking up from the component, an enabled group on an active object that is not
        /// interactable forbids interaction; a group with ignoreParentGroups ends the walk.</summary>
        internal static bool AllowsInteraction(Component c)
        {
            for (var t = c != null ? c.transform : null; t != null; t = t.parent)
            {
                foreach (var comp in t.gameObject.m_Components)
                {
                    if (!(comp is CanvasGroup g) || g.m_Destroyed || !g.enabled || !t.gameObject.activeInHierarchy) continue;
                    if (!g.m_Interactable) return false;
                    if (g.m_IgnoreParentGroups) return true;
                }
            }
            return true;
        }

#pragma warning disable CA2255 // the stand-in registers its seams when the assembly loads
        [ModuleInitializer]
        internal static void Hook() { UI.Selectable.ParentGroupsAllowInteraction = AllowsInteraction; }
    }
}
