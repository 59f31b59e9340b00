/*
 * This test harness runs scenes through Host on isolated prefs and captures what they print.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Play
{
    public static string NewPrefs(string prefs = "")
    {
        // A unique temp directory per call, so no two runs share saved prefs.
        string dir = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        Engine.Reset();
        // Resets every static field of GameState to its default: zero for value types, null
        // otherwise.
        foreach (var field in typeof(GameState).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        foreach (string pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = pref.Split('=');
            // A value is stored as an int when it parses as one, otherwise as an invariant-culture
            // float.
            if (int.TryParse(pair[1], out int value))
                PlayerPrefs.SetInt(pair[0], value);
            else
                PlayerPrefs.SetFloat(pair[0], float.Parse(pair[1], CultureInfo.InvariantCulture));
        }
        return dir;
    }

    public static string Customize(string prefs, params string[] commands) => Run("MainMenu", NewPrefs(prefs), new[] { "wait 0.6", "click GameTab" }.Concat(commands).ToArray());

    public static string[] Rep(string command, int times) => Enumerable.Repeat(command, times).ToArray();

    public static string Run(string scene, string prefs, params string[] commands) => More(() => Host.Start(scene, 0, prefs), commands);

    public static string More(params string[] commands) => More(() => { }, commands);

    /// <summary>
    /// Console.Out is swapped for a StringWriter, and the finally block restores it even if a
    /// command throws.
    /// </summary>
    static string More(Action start, string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            start();
            foreach (string command in commands)
                Host.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
