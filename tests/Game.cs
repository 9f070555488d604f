using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the host, in a new empty scene over the PlayerPrefs given, and drives it
// with the host's commands.
static class Game
{
    public static void start(params (string key, int value)[] prefs)
    {
        // Prefs are cleared first, so keys left by an earlier test don't carry over.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Host.start();
    }

    // A run after the first, its intro skipped.
    public static void menu(params (string key, int value)[] prefs)
    {
        // With firstgame at 1 the intro offers skip_button, which a first run does not.
        start(prefs.Append(("firstgame", 1)).ToArray());
        run("wait 0.5", "tap skip_button", "wait 1");
    }

    // Level started from the menu, its setup done.
    public static void play(params (string key, int value)[] prefs)
    {
        menu(prefs);
        run("tap GameButton", "wait 1");
    }

    // What the game printed while running the commands.
    public static string run(params string[] commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands) Host.run(command);
        }
        finally
        {
            // The console is restored in finally, so a command that throws does not leave it
            // captured.
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static string label(string name) => GameObject.Find(name).GetComponent<UILabel>().text;

    /// <summary>
    /// GameObject.Find returns only active objects, so a hidden object counts as not shown.
    /// </summary>
    public static bool shown(string name) => GameObject.Find(name) != null;

    public static int coins => GameManager.instance.get_total_coins();
    public static int diamonds => GameManager.instance.get_total_diamond();
}
