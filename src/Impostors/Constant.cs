/// <summary>
/// Idle and walk states, an average task count, and a player count read from GameState each time.
/// </summary>
public static class Constant
{
    public enum State { Idle, Walk }

    public const int AveTasks = 2;
    public static int NumPlayers { get { return GameState.playerDatas.Count; } }
}
