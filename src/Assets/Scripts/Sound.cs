/*
 * Shared holder of a system language and a string-to-string table of text contents.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sound
{
    public static Sound instance = new Sound();

    public SystemLanguage systemLanguage;
    public Dictionary<string, string> textContents = new Dictionary<string, string>();
}
