using System.Collections.Generic;
using UnityEngine;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Base of a list of spawned UI elements under contentArea; subclasses spawn the elements and
    /// record them in spawnedChildUIElements.
    /// </summary>
    public abstract class LostListDrawer : MonoBehaviour
    {
        [SerializeField] protected Transform contentArea;

        protected List<GameObject> spawnedChildUIElements = new List<GameObject>();

        /// <summary>
        /// Destroys every element spawned so far; subclasses call it first and then spawn anew.
        /// </summary>
        public virtual void Redraw()
        {
            foreach (GameObject element in spawnedChildUIElements)
                Destroy(element);
            spawnedChildUIElements.Clear();
        }
    }
}
