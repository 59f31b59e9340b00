using System;
using System.IO;

static class Play
{
    public static string NewPrefs()
    {
        string dir = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static string Run(string scene, string prefs, params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Host.Start(scene, 0, prefs);
            foreach (string command in commands)
                Host.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string More(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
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
