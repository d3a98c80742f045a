// Stand-in for Utils, the logging helper of a settings template asset (CustomSettings.cs uses it).
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// Logs one line: the tag, then the message. The colour is for Unity's console, which shows
    /// rich text; on a plain text log it is left out.
    /// </summary>
    public static void CLog(string tag, string message, string colour)
    {
        Debug.Log(tag + " " + message);
    }
}
