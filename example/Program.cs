// Plays the Unity player's part: registers the build's scenes with the engine stand-in, loads
// scene 0, then reads one command a line from standard input until "quit" or the end of input.
// `dotnet run --project example` starts the game; with the argument "extensions", the UI
// Extensions examples.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        var command = Start(args.Length > 0 && args[0] == "extensions");
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";) command(line);
    }

    /// <summary>
    /// Loads scene 0 and runs until the first level is up; returns what handles a command line.
    /// </summary>
    public static Action<string> Start(bool extensions)
    {
        if (extensions) ExtensionsScene.Register();
        else GameScenes.Register();
        Engine.LoadScene(0);
        Engine.Run(0.1f);
        return extensions ? ExtensionsScene.Command : GameScenes.Command;
    }

    /// <summary>
    /// One frame after a command, and the first frame of a scene that it loaded.
    /// </summary>
    public static void Frame()
    {
        int scene = SceneManager.GetActiveScene().buildIndex;
        Engine.Step();
        if (SceneManager.GetActiveScene().buildIndex != scene) Engine.Step();
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    public static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// What a press on target does, when the player can reach it.
    /// </summary>
    public static void Press(GameObject target, Action<GameObject> press, bool mustBeShown = true)
    {
        if (target == null || mustBeShown && !target.activeInHierarchy) Console.WriteLine("not on screen");
        else press(target);
    }

    /// <summary>
    /// Runs one command line: wait and show, else the player's action that handle does, followed
    /// by a frame; handle returns false for a command it does not know.
    /// </summary>
    public static void Command(string line, Func<string[], bool> handle, Action show)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (w.Length > 0 && w[0] == "wait") Engine.Run(Number(w[1]));
            else if (w.Length > 0 && w[0] == "show") show();
            else if (w.Length > 0 && handle(w)) Frame();
            else Console.WriteLine("unknown command: " + line);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("unknown command: " + line);
        }
    }
}
