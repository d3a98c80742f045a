/*
 * When Steam is initialized at start, this logs the user's Steam ID and registers a handler that
 * logs whenever the Steam overlay opens or closes. It also prepares a call-result holder for the
 * player-count query. Each frame, pressing G asks Steam for the current player count and binds the
 * returned handle to that holder, so the answer arrives later through OnNumberOfCurrentPlayers.
 * FriendsStat logs each immediate friend with their persona state.
 */
using UnityEngine;
using Steamworks;


public class SteamScript : MonoBehaviour {




    /// <summary>
    /// Both handlers are kept in fields so their Steam registrations stay alive as long as this
    /// component does.
    /// </summary>
    protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;
    CallResult<NumberOfCurrentPlayers_t> m_NumberOfCurrentPlayers;

    // Use this for initialization
    void Start () {


        if (SteamManager.Initialized)
        {

            string name = SteamFriends.GetPersonaName();
            UnityEngine.Debug.Log(SteamUser.GetSteamID());

        }


        if (SteamManager.Initialized)
        {
            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
        }

        if (SteamManager.Initialized)
        {
            m_NumberOfCurrentPlayers = CallResult<NumberOfCurrentPlayers_t>.Create(OnNumberOfCurrentPlayers);
        }


    }

    private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        if (pCallback.m_bActive != 0)
        {
            UnityEngine.Debug.Log("Steam Overlay has been activated");
        }
        else
        {
            UnityEngine.Debug.Log("Steam Overlay has been closed");
        }
    }

    private void OnNumberOfCurrentPlayers(NumberOfCurrentPlayers_t pCallback, bool bIOFailure)
    {
        // Either flag marks the result as unusable, so m_cPlayers is logged only when m_bSuccess
        // is 1 and no I/O failure occurred.
        if (pCallback.m_bSuccess != 1 || bIOFailure)
        {
            UnityEngine.Debug.Log("There was an error retrieving the NumberOfCurrentPlayers.");
        }
        else
        {
            UnityEngine.Debug.Log("The number of players playing your game: " + pCallback.m_cPlayers);
        }
    }


    // Update is called once per frame
    void Update () {


        if (Input.GetKeyDown(KeyCode.G) == true)
        {
            SteamAPICall_t handle = SteamUserStats.GetNumberOfCurrentPlayers();
            // Set ties this handle to the holder created in Start, so the reply is routed to
            // OnNumberOfCurrentPlayers.
            m_NumberOfCurrentPlayers.Set(handle);
        }


       
    }

    void FriendsStat()
    {       
        int friendCount = SteamFriends.GetFriendCount(EFriendFlags.k_EFriendFlagImmediate);
        UnityEngine.Debug.Log("Listing " + friendCount + " Friends.");
        for (int i = 0; i < friendCount; i++)
        {
            CSteamID id = SteamFriends.GetFriendByIndex(i, EFriendFlags.k_EFriendFlagImmediate);
            string name = SteamFriends.GetFriendPersonaName(id);
            EPersonaState StateOnline = SteamFriends.GetFriendPersonaState(id);
            UnityEngine.Debug.Log(name + " is " + StateOnline);
        }
    }




       
}
