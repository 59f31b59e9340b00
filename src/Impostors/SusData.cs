/// <summary>
/// Holds a message and its type, plus a second message that stays null unless one is given.
/// </summary>
public class SusData
{
    public string message, messageOnly;
    public Constants.SusType type;

    public SusData(string message, Constants.SusType type, string messageOnly = null)
    {
        this.message = message;
        this.type = type;
        this.messageOnly = messageOnly;
    }
}
