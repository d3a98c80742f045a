/*
 * Per-element cache UpgradeMoveNew uses to trim and restore colliders.
 */
using System;
using UnityEngine;

[Serializable]
public class infoElement
{
    public BoxCollider collider;
    public float startHeight;
    public RectTransform rectTransform;
    public float outTop;
    public float outBot;
}
