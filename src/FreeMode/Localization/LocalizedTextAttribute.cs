/*
 * Marker attribute with no members, placed on LocalizedUIText's text id field.
 */
using UnityEngine;

namespace FreeMode.Localization
{
    public class LocalizedTextAttribute : PropertyAttribute
    {
    }
}
