/*
 * Logs chat lines to the Unity console, tagged with a colour string or a message type name,
 * through one AChatbox that is created on first use.
 */
using UnityEngine;

public class AChatbox : MonoBehaviour
{
    private static AChatbox instance;

    public static AChatbox Instance
    {
        get
        {
            // Unity's null check also treats a destroyed instance as null, so a new one is made in
            // its place.
            if (instance == null)
                instance = new GameObject("AChatbox").AddComponent<AChatbox>();
            return instance;
        }
    }

    public void AddTextToBox(string text, Constants.MessageType type)
    {
        // The enum name becomes the tag, so MessageType.Game logs as "Chatbox Game: ...".
        AddTextToBox(text, type.ToString());
    }

    public void AddTextToBox(string text, string color)
    {
        Debug.Log("Chatbox " + color + ": " + text);
    }
}
