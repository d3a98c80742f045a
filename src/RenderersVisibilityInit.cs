using UnityEngine;

public class RenderersVisibilityInit : MonoBehaviour
{
		private Renderer[] renderers;

		/// <summary>
		/// Hides every child renderer, then shows them all 2 seconds later.
		/// </summary>
		private void Start ()
		{
				renderers = GetComponentsInChildren<Renderer> ();

				for (int i = 0; i < renderers.Length; i++) {
						renderers [i].enabled = false;
				}
		
				// Invoke finds the method by its name, so this string must match the method name.
				Invoke ("Enable", 2f);
		}
	
		//задержка для того, что бы не было неравномерности в появлении объектов, то есть нужна подготовка сначала.
		void Enable ()
		{
				for (int i = 0; i < renderers.Length; i++) {
						renderers [i].enabled = true;
				}
		}



}
