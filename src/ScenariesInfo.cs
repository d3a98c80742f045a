/*
 * Serializable data holder pairing a UI button and label with a sprite and bus index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ScenariesInfo
{
    public UnityEngine.UI.Button button;
    public UnityEngine.UI.Text text;
    public UnityEngine.Sprite image;
    public int busIndex;
}
