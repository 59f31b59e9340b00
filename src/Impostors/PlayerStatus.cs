/// <summary>
/// Two player states: Alive, the default value, and Dead.
/// </summary>
public enum PlayerStatus
{
    Alive,
    Dead
}
