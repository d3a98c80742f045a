/*
 * Inspector attribute for string fields that hold tag names.
 */
using UnityEngine;

namespace AI
{
    public class TagSelectorAttribute : PropertyAttribute
    {
        public bool UseDefaultTagFieldDrawer = false;
    }
}
