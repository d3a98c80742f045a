/*
 * An empty marker component. StreetLightsController finds lamp objects by this type.
 */
using UnityEngine;

namespace FreeMode
{
	public class StreetLight : MonoBehaviour
	{
	}
}
