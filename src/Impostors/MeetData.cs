/// <summary>
/// Meeting record holding a single float time value.
/// </summary>
public class MeetData
{
    public float time;
}
