/*
 * Paints a parked car in one random color. Awake collects, once, the MeshRenderers of all
 * descendants whose names contain body_color, and every enable picks one entry of colors and
 * applies it to all of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AI
{
	public class ColorChangerForStaticCars : MonoBehaviour
    {
        [SerializeField]
        private Color[] colors;
        
        private MeshRenderer[] bodyColors;

        private void Awake()
        {
            bodyColors = FindBodyColors(transform).ToArray();
        }

        private void OnEnable()
        {
            ChangeColoring();
        }

        private void ChangeColoring()
        {
            // An empty palette or a car with no body_color parts leaves the materials untouched
            // instead of indexing an empty array.
            if (colors.Length == 0 || bodyColors == null || bodyColors.Length == 0)
                return;

            var color = colors[Random.Range(0, colors.Length)];

            foreach (var bc in bodyColors)
                bc.material.color = color;
        }

        private List<MeshRenderer> FindBodyColors(Transform parent)
        {
            List<MeshRenderer> meshRenderers = new List<MeshRenderer>();

            int childCount = parent.childCount;

            for (int i = 0; i < childCount; i++)
            {
                Transform seekTransform = parent.GetChild(i);
                MeshRenderer mr = seekTransform.GetComponent<MeshRenderer>();

                // The search keeps descending below a matching part, so nested body_color parts
                // are found too; the root transform itself is never tested.
                if (seekTransform.name.Contains("body_color") && mr != null)
                    meshRenderers.Add(mr);
                if (seekTransform.childCount != 0)
                    meshRenderers.AddRange(FindBodyColors(seekTransform));
            }
            
            return meshRenderers;
        }
    }
}
