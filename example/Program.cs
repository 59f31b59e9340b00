/*
 * Starts the command host with the scene, seed and preferences folder from the arguments,
 * defaulting to MainMenu, 0 and ./.prefs, then reads commands from standard input.
 */
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "MainMenu";
        int seed = args.Length > 1 ? int.Parse(args[1]) : 0;
        string prefs = args.Length > 2 ? args[2] : Path.Combine(Directory.GetCurrentDirectory(), ".prefs");
        Host.Start(scene, seed, prefs);
        Host.Run(Console.In);
    }
}
