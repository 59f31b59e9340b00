/*
 * Stores the level, experience, gacha tickets and item counts in PlayerPrefs. It also gives one
 * random answer per question and color, which stays fixed for the life of this component. Level
 * starts at 1 and experience at 0 when nothing is saved.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager instance;
    public Material[] ColorMaterials;
    public string YesText = "Yes", NoText = "No";
    public bool IsJoinedActionReward;
    private Dictionary<string, string> answers = new Dictionary<string, string>();

    public int Level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    public ulong TotalExp
    {
        // Stored as an int: values up to int.MaxValue round-trip, and larger ones are truncated by
        // the cast.
        get { return (ulong)PlayerPrefs.GetInt("TotalExp", 0); }
        set { PlayerPrefs.SetInt("TotalExp", (int)value); }
    }

    private void Awake()
    {
        instance = this;
    }

    public void AddGachaTicket(int count)
    {
        PlayerPrefs.SetInt("GachaTickets", PlayerPrefs.GetInt("GachaTickets", 0) + count);
    }

    public void UseProperty(string property)
    {
        // Decrements a counter but never below 0: 3 becomes 2, and 0 stays 0.
        PlayerPrefs.SetInt(property, System.Math.Max(0, PlayerPrefs.GetInt(property, 0) - 1));
    }

    public string AnswerQuestion(string question, string colorId)
    {
        string answer;
        // The first request for a question and color draws one of the three answers (integer
        // Random.Range gives 0 to 2); later requests return the same answer.
        if (!answers.TryGetValue(question + colorId, out answer))
            answers[question + colorId] = answer = new[] { Constants.AssertCrewMate, Constants.MessageOnly, Constants.AssertImpostor }[Random.Range(0, 3)];
        return answer;
    }

    public string[] GetAnswerStrings(string color)
    {
        // Order matches the answer types: safe, no idea, sus.
        return new[] { color + " is safe", Constants.MessageOnly, color + " is sus" };
    }
}
