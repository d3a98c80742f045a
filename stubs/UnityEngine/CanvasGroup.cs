// Stands in for Unity's CanvasGroup: alpha and interactable; a non-interactable group disables the Selectables under it.
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [DisallowMultipleComponent]
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        [SerializeField] bool m_Interactable = true;
        [SerializeField] bool m_IgnoreParentGroups;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }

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
