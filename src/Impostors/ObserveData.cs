/// <summary>
/// Observation record built on MeetData; the four-argument constructor sets the observing AI as
/// witness and sets the body as victim, or Player.instance when the body is null.
/// </summary>
public class ObserveData : MeetData
{
    public Player_AI ai;
    public CPlayer who, victim, witness;
    public int type;

    public ObserveData()
    {
    }

    public ObserveData(Player_AI ai, Player_AI body, Vent vent, float distance)
    {
        this.ai = ai;
        witness = ai;
        victim = body != null ? (CPlayer)body : Player.instance;
    }
}
