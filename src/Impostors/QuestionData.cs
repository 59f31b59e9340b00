/// <summary>
/// Pairs a player index with a question text and its view.
/// </summary>
public class QuestionData
{
    public int playerIndex;
    public string question;
    public QuestionView questionView;
}
