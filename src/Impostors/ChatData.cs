/// <summary>
/// Chat entry pairing a sender with message text; ql stays null unless assigned.
/// </summary>
public class ChatData
{
    public CPlayer sender;
    public string message;
    public QuestionLine ql;

    public ChatData(CPlayer sender, string message)
    {
        this.sender = sender;
        this.message = message;
    }
}
