using System.Linq;

public class AnswerReaction
{
    public string[] AnswerRate;
    private bool changed;

    public AnswerReaction(string answerType)
    {
        AnswerRate = Enumerable.Repeat(answerType, 100).ToArray();
    }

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
