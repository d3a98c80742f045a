/*
 * Registers its icon at the object's start position with the scene's Minimap once, then disables
 * itself.
 */
using UnityEngine;

namespace FreeMode.Minimap
{
    public class ObjectToDrawOnMap : MonoBehaviour
    {
        [SerializeField] private Sprite icon;

        private void Start()
        {
            FindObjectOfType<Minimap>().AddObjectToMap(icon, transform.position);
            enabled = false;
        }
    }
}
