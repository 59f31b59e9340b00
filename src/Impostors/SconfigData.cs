/// <summary>
/// Setup counts. randomMissionId starts at -1 and the number of mission choices at 3.
/// </summary>
public class SconfigData
{
    public int numPlayers, numImpostors, color;
    public int randomMissionId = -1, numMissionsChoices = 3;
}
