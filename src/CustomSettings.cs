/*
 * Serializable settings data: a window resolution that defaults to 1024x576 and can log itself,
 * and a set of configurable key bindings.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenResolution
{
    public int width = 1024;
    public int height = 576;

    public void ShowCurrentResolution()
    {
        Utils.CLog("[SETTINGS]", "(Build only) Display resolution: " + width + "x" + height, "green");
    }
}

[Serializable]
public class CustomInput
{
    public KeyCode KEY_TOGGLE_RUN_WALK;
    public KeyCode KEY_RELOAD;
    public KeyCode KEY_TRY_ATTACK;
    public KeyCode KEY_TOGGLE_VIEW;
    public KeyCode KEY_TOGGLE_CROUCH;
    public KeyCode KEY_JUMP;
}
