/*
 * Loads the question lines once from the "Questions" text resource and caches them. Each line
 * gives a question and four answers, keyed by the Constants answer strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestionLine
{
    static List<QuestionLine> all;
    public string question;
    public Dictionary<string, string> answerDictionary = new Dictionary<string, string>();

    public static List<QuestionLine> All
    {
        get
        {
            if (all != null)
                return all;
            all = new List<QuestionLine>();
            // Resources.Load gives null for a missing asset, and reading .text then throws.
            foreach (var line in Resources.Load<TextAsset>("Questions").text.Split('\n'))
            {
                // Fields are separated by pipes in the order question, safe, no idea, sus, sus
                // message; Trim also drops the \r of Windows line endings.
                var f = line.Trim().Split('|');
                // Blank or short lines are skipped, and fields after the fifth are ignored.
                if (f.Length < 5)
                    continue;
                var ql = new QuestionLine { question = f[0] };
                ql.answerDictionary[Constants.AssertCrewMate] = f[1];
                ql.answerDictionary[Constants.MessageOnly] = f[2];
                ql.answerDictionary[Constants.AssertImpostor] = f[3];
                ql.answerDictionary[Constants.MessageSus] = f[4];
                all.Add(ql);
            }
            return all;
        }
    }
}
