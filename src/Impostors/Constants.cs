/*
 * Shared game constants: three answer strings that also serve as keys in question and answer
 * tables, message and suspicion types, rates, loss experience amounts, mission names and the
 * assertion color.
 */
using UnityEngine;

public static class Constants
{
    public enum MessageType { Game }
    public enum SusType { Normal, Sus, Unknow, Vent }

    public const string AssertCrewMate = "Safe";
    public const string MessageOnly = "No idea";
    public const string AssertImpostor = "Sus";
    public const string MessageSus = "MessageSus";
    public const string EMPTY_VOTE = "EMPTY_VOTE";
    public const int ImpostorNonWitnessRate = 50;
    public const ulong LossExp = 30;
    public const ulong LossExpHasPrize = 111;
    public static string[] Missions = { "Play a match", "Win a match", "Call a meeting", "Vote out an impostor", "Win as impostor" };
    public static Color questionAssertColor = new Color(1f, 0.85f, 0.2f);
    /// <summary>
    /// Reads QuestionLine.All on each access, which loads the question file on first use; an empty
    /// question list makes index 0 throw.
    /// </summary>
    public static QuestionLine WhoMessageAnswer { get { return QuestionLine.All[0]; } }
}
