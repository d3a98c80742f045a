using System;
using System.IO;
using UnityEngine;

public class TestLoader : MonoBehaviour
{
    [SerializeField]
    private bool useFile;
    /// <summary>
    /// Seconds to wait before the single load.
    /// </summary>
    private float delay = 1;
    private bool done;

    private void Update()
    {
        // done makes Load run only once.
        if (this.done) return;

        if (this.delay > 0)
        {
            this.delay -= Time.deltaTime;
            return;
        }

        this.Load();

        this.done = true;
    }

    private void Load()
    {
        string path = Application.streamingAssetsPath + "/Buses/LIAZ/TestTex.png";

        for (int i = 0; i < 10; i++)
        {
            if (this.useFile)
            {
                Texture2D tex = new Texture2D(4096, 4096);
                var data = File.ReadAllBytes(path);
                // LoadImage resizes the texture to the image, so the 4096 size is replaced.
                tex.LoadImage(data);
            }

            else
            {
                WWW www = new WWW("file://" + path);
                int timeoutThreshold = 0;
                // This loop blocks the frame. The limit counts loop passes, not time, so how long
                // it waits depends on the CPU.
                while (!www.isDone)
                {
                    timeoutThreshold++;
                    if (timeoutThreshold >= 600000)
                    {
                        Debug.LogWarning("Timeout");
                        break; // timeout
                    }
                }

                if (!String.IsNullOrEmpty(www.error))
                {
                    Debug.LogWarning(www.error);
                    // On error, the message is logged and the next pass is tried.
                    continue;
                }

                Texture2D tex = www.texture;
            }
        }
    }
}
