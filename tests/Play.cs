using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as `dotnet run --project example` does and types commands into it.
/// </summary>
static class Play
{
    static Action<string> command;
    static StringWriter output;

    /// <summary>
    /// From cleared PlayerPrefs, with what prefs saves first, as a fresh process would start.
    /// </summary>
    public static void Start(bool extensions = false, Action prefs = null)
    {
        PlayerPrefs.DeleteAll();
        ToolsCounter.tools = 0;
        prefs?.Invoke();
        Restart(extensions);
    }

    /// <summary>
    /// A new start that keeps what PlayerPrefs saved.
    /// </summary>
    public static void Restart(bool extensions = false)
    {
        Console.SetOut(output = new StringWriter());
        command = Program.Start(extensions);
    }

    /// <summary>
    /// Types the lines; returns all that the program printed since it started.
    /// </summary>
    public static string Type(params string[] lines)
    {
        foreach (var line in lines) command(line);
        return output.ToString();
    }

    public static int Scene => SceneManager.GetActiveScene().buildIndex;
    public static GameObject Find(string name) => Program.Find(name);
    public static ulong Money => MoneyCounter.money[Scene];
    public static RocketController Rocket(int n) => Find("Planet").GetComponent<PlanetBehavior>().rockets[n - 1].GetComponent<RocketController>();

    public static void Saved(string key, int value) => PlayerPrefs.SetInt(key, value);
}
