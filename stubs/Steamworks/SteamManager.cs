// Stand-in for Steamworks.NET's SteamManager script: the object that starts the Steam API and runs
// its callbacks every frame.
using Steamworks;
using UnityEngine;

/// <summary>
/// Reading Initialized creates the manager if there is none: a "SteamManager" object kept across
/// scene loads. It starts SteamAPI (always successful here) and calls SteamAPI.RunCallbacks()
/// every Update, which is how answers to RequestCurrentStats and StoreStats reach the game.
/// </summary>
public class SteamManager : MonoBehaviour
{
    protected static SteamManager s_instance;

    protected bool m_bInitialized;

    protected static SteamManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                return new GameObject("SteamManager").AddComponent<SteamManager>();
            }
            return s_instance;
        }
    }

    public static bool Initialized
    {
        get { return Instance.m_bInitialized; }
    }

    protected virtual void Awake()
    {
        if (s_instance != null && s_instance != this)
        {
            Destroy(gameObject);
            return;
        }
        s_instance = this;
        DontDestroyOnLoad(gameObject);
        m_bInitialized = SteamAPI.Init();
    }

    protected virtual void OnDestroy()
    {
        if (s_instance != this) return;
        s_instance = null;
        if (m_bInitialized) SteamAPI.Shutdown();
    }

    protected virtual void Update()
    {
        if (!m_bInitialized) return;
        SteamAPI.RunCallbacks();
    }
}
