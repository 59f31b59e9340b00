/// <summary>
/// Builds a new config on each read from GameState: the player count, plus the impostor count and
/// color from the first player data, which must exist.
/// </summary>
public static class Sconfig
{
    public static int personalityDifficulty;
    public static SconfigData config { get { return myConfig; } }
    public static SconfigData myConfig
    {
        get { return new SconfigData { numPlayers = GameState.playerDatas.Count, numImpostors = GameState.playerDatas[0].numImpostors, color = GameState.playerDatas[0].colorIndex }; }
    }
}
