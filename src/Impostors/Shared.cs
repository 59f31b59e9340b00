/*
 * Holds fixed UI text constants and one shared instance that stores values as PlayerPrefs ints and
 * passes sound keys on to SoundManager.
 */
using System;
using UnityEngine;

public class Shared
{
    public const string KEY_COMPLETE_STAGE7 = "KEY_COMPLETE_STAGE7";
    public const string SOUND_CHAT = "SOUND_CHAT";
    public const string LANG_CREWMATE = "Crewmate", LANG_IMPOSTOR = "Impostor", LANG_ALL_LOST = "The crewmates lost";
    public const string LANG_MATCH_ENDED = "The vote has ended", LANG_THE_MAX_CREWMATES = "Crewmates left", LANG_VOTE_DEFEATED = "Voted out: ";
    public const string LANG_OPTIMIST = "Stay alert", LANG_VOTE_RESULT_TIE = "Tie, no one was ejected", LANG_SKIPPED = "Skipped, no one was ejected";
    public const string LANG_MEETING_LEFT = "Meetings left:", LANG_CALL_LEFT = "Calls left", LANG_NO_MORE_CALLS = "No more emergency calls";
    public static Shared Instance = new Shared();

    public void Save<T>(string key, T value)
    {
        // Convert.ToInt32 turns true into 1 and false into 0; a number outside the int range
        // throws OverflowException.
        PlayerPrefs.SetInt(key, Convert.ToInt32(value));
    }

    public T Load<T>(string key)
    {
        // Missing keys read as 0, converted to T: Load<bool> gives false and Load<int> gives 0.
        return (T)Convert.ChangeType(PlayerPrefs.GetInt(key, 0), typeof(T));
    }

    public void PlaySound(string key)
    {
        SoundManager.Instance.PlaySound(key);
    }
}
