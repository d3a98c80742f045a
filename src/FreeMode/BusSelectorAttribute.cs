/*
 * Marker attribute with no data, placed on the bus index fields of BusCustomizer and
 * BusTextureLoader.
 */
using UnityEngine;

namespace FreeMode
{
    public class BusSelectorAttribute : PropertyAttribute
    {
        #region Constructor

        public BusSelectorAttribute()
        {
        }

        #endregion
    }
}
