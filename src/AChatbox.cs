using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AChatbox : MonoBehaviour
{
    private static AChatbox instance;
    public Text boxText;
    public List<string> lines = new List<string>();

    public static AChatbox Instance
    {
        get
        {
            if (instance == null)
                instance = new GameObject("AChatbox").AddComponent<AChatbox>();
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    public void AddTextToBox(string text, Constants.MessageType type)
    {
        AddTextToBox(text, type.ToString());
    }

    public void AddTextToBox(string text, string color)
    {
        lines.Add(color + ": " + text);
        Debug.Log("Chatbox " + color + ": " + text);
        if (boxText != null)
            boxText.text = string.Join("\n", lines);
    }
}
