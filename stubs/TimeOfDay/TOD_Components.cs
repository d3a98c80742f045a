// Stand-in for the Time of Day asset: TOD_Components, the references to the sky's parts.
using UnityEngine;

/// <summary>The sky's parts; Light is the object that carries the sun/moon Light.</summary>
public class TOD_Components : MonoBehaviour
{
    public GameObject Light;
}
