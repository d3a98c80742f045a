/// <summary>
/// State of a play session as reported to SteamStatsAndAchievements.OnGameStateChange. A win or a
/// loss schedules a stats store; Active does not.
/// </summary>
public enum EClientGameState
{
    k_EClientGameActive,
    k_EClientGameWinner,
    k_EClientGameLoser
}
