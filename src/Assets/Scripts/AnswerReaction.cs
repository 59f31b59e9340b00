/*
 * Builds a 100-entry answer table weighted toward one answer type and records whether the latest
 * update carried an assertion.
 */
using System.Linq;

public class AnswerReaction
{
    public string[] AnswerRate;
    private bool changed;

    public AnswerReaction(string answerType)
    {
        var answerTypes = new[] { Constants.AssertCrewMate, Constants.MessageOnly, Constants.AssertImpostor };
        // Entries 0 to 49 hold answerType; entries 50 to 99 cycle by i % 3, so 50 gives the
        // impostor assertion and 51 the crewmate one.
        AnswerRate = Enumerable.Range(0, 100).Select(i => i < 50 ? answerType : answerTypes[i % 3]).ToArray();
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
