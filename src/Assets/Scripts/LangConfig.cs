/*
 * Serializable pair linking a Unity SystemLanguage to a name string.
 */
using System;
using UnityEngine;

[Serializable]
public class LangConfig
{
    public SystemLanguage language;
    public string name;
}
