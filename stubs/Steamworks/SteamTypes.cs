// Stand-in for Steamworks.NET: the id structs, enums and callback structs the game uses.
using System;

namespace Steamworks
{
    /// <summary>An application id.</summary>
    public struct AppId_t : IEquatable<AppId_t>
    {
        public uint m_AppId;
        public AppId_t(uint value) { m_AppId = value; }
        public static explicit operator uint(AppId_t that) { return that.m_AppId; }
        public static explicit operator AppId_t(uint value) { return new AppId_t(value); }
        public bool Equals(AppId_t other) { return m_AppId == other.m_AppId; }
        public override bool Equals(object other) { return other is AppId_t && Equals((AppId_t)other); }
        public override int GetHashCode() { return m_AppId.GetHashCode(); }
        public static bool operator ==(AppId_t x, AppId_t y) { return x.m_AppId == y.m_AppId; }
        public static bool operator !=(AppId_t x, AppId_t y) { return x.m_AppId != y.m_AppId; }
        public override string ToString() { return m_AppId.ToString(); }
    }

    /// <summary>A game id; for a Steam application it is the application id.</summary>
    public struct CGameID
    {
        public ulong m_GameID;
        public CGameID(ulong gameId) { m_GameID = gameId; }
        public CGameID(AppId_t appId) { m_GameID = appId.m_AppId; }
        public static explicit operator ulong(CGameID that) { return that.m_GameID; }
        public static explicit operator CGameID(ulong value) { return new CGameID(value); }
        public override string ToString() { return m_GameID.ToString(); }
    }

    /// <summary>A Steam user id.</summary>
    public struct CSteamID : IEquatable<CSteamID>
    {
        public static readonly CSteamID Nil = new CSteamID();
        public ulong m_SteamID;
        public CSteamID(ulong id) { m_SteamID = id; }
        public static explicit operator ulong(CSteamID that) { return that.m_SteamID; }
        public bool Equals(CSteamID other) { return m_SteamID == other.m_SteamID; }
        public override bool Equals(object other) { return other is CSteamID && Equals((CSteamID)other); }
        public override int GetHashCode() { return m_SteamID.GetHashCode(); }
        public static bool operator ==(CSteamID x, CSteamID y) { return x.m_SteamID == y.m_SteamID; }
        public static bool operator !=(CSteamID x, CSteamID y) { return x.m_SteamID != y.m_SteamID; }
        public override string ToString() { return m_SteamID.ToString(); }
    }

    /// <summary>The handle of an asynchronous call, answered through a CallResult.</summary>
    public struct SteamAPICall_t
    {
        public ulong m_SteamAPICall;
        public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }
        public override string ToString() { return m_SteamAPICall.ToString(); }
    }

    /// <summary>
    /// Only three results are defined here; Steamworks.NET defines many more, so any other value
    /// cast to EResult prints as a bare number.
    /// </summary>
    public enum EResult
    {
        k_EResultOK = 1,
        k_EResultFail = 2,
        k_EResultInvalidParam = 8,
    }

    /// <summary>
    /// Steamworks.NET also defines busy, away and other persona states.
    /// </summary>
    public enum EPersonaState
    {
        k_EPersonaStateOffline = 0,
        k_EPersonaStateOnline = 1,
    }

    [Flags]
    public enum EFriendFlags
    {
        k_EFriendFlagNone = 0,
        k_EFriendFlagImmediate = 4,
        k_EFriendFlagAll = 0xFFFF,
    }

    public struct GameOverlayActivated_t
    {
        public byte m_bActive;
    }

    public struct NumberOfCurrentPlayers_t
    {
        public byte m_bSuccess;
        public int m_cPlayers;
    }

    public struct UserStatsReceived_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
        public CSteamID m_steamIDUser;
    }

    public struct UserStatsStored_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    public struct UserAchievementStored_t
    {
        public ulong m_nGameID;
        public string m_rgchAchievementName;
        public uint m_nCurProgress;
        public uint m_nMaxProgress;
    }
}
