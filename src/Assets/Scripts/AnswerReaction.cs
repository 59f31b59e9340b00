using System.Linq;

public class AnswerReaction
{
    public string[] AnswerRate = Enumerable.Repeat(Constants.MessageOnly, 100).ToArray();
    private bool changed;

    public bool UpdateReactionMatrix(string answerType)
    {
        changed = answerType != Constants.MessageOnly;
        return answerType == Constants.AssertImpostor;
    }

    public bool GetIsChanged()
    {
        return changed;
    }
}
