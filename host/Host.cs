// The start: Unity's part. It builds the scene and runs it, 30 frames a second of game time, by the
// player's commands (see README.md).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the game from text commands. start makes a fresh scene and builds it, and Program calls
/// it before the first run. run then takes one command line at a time: it advances game time in
/// fixed 1/30-second frames, sends messages to objects found by name, presses or releases the
/// simulated mouse button, or prints the active hierarchy. find and show are shared helpers; find
/// prints a miss and returns null, so a command on a missing object does nothing more.
/// </summary>
public static class Host
{
    const int frames_per_second = 30;

    public static void start()
    {
        Engine.NewScene();
        Scene.build();
    }

    // One command line; false once the player quits.
    public static bool run(string line)
    {
        // Empty entries are dropped, so "  tap   x " gives two words, and a blank line gives none,
        // leaving command empty so that no branch prints anything.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "quit") return false;
        // InvariantCulture makes "0.5" parse the same whatever the machine's locale.
        if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Seconds become a whole number of frames: wait 0.5 runs 15 frames, wait 0.01 rounds
            // 0.3 down to none, and a negative time runs none.
            for (int i = (int)Math.Round(seconds * frames_per_second); i > 0; i--) Engine.RunFrame(1f / frames_per_second);
        }
        else if (command == "tap" && words.Length == 2)
        {
            // Stands in for a touch on the object, which receives the same OnClick message a click
            // would send.
            find(words[1])?.SendMessage("OnClick");
        }
        else if (command == "send" && words.Length == 3)
        {
            find(words[1])?.SendMessage(words[2]);
        }
        else if (command == "press" && words.Length == 1)
        {
            Input.Press();
        }
        else if (command == "release" && words.Length == 1)
        {
            Input.Release();
        }
        else if (command == "show" && words.Length <= 2)
        {
            if (words.Length == 1)
            {
                foreach (Transform root in Engine.Roots) show(root, "");
            }
            else if (find(words[1]) is GameObject go)
            {
                string prefix = "";
                // Builds the ancestors' path so the output matches the full listing: an object C
                // under A/B is printed as A/B/C.
                for (Transform p = go.transform.parent; p; p = p.parent) prefix = p.name + "/" + prefix;
                show(go.transform, prefix);
            }
        }
        else if (command != "")
        {
            // A known command with the wrong number of words also ends here, so "tap" alone is
            // reported as unknown.
            Console.WriteLine("unknown command: " + line.Trim());
        }
        return true;
    }

    static GameObject find(string name)
    {
        GameObject go = GameObject.Find(name);
        // GameObject.Find sees active objects only, so an inactive object is reported here as
        // missing.
        if (!go) Console.WriteLine("no active object " + name);
        return go;
    }

    // Each active object: path, position, and its label's text or slider's value.
    static void show(Transform t, string prefix)
    {
        // An inactive object is skipped with its whole subtree, even where a child is itself
        // active.
        if (!t.gameObject.activeSelf) return;
        string path = prefix + t.name;
        // A label wins over a slider; a slider's value is printed with two decimals.
        string text = t.GetComponent<UILabel>() ? " " + t.GetComponent<UILabel>().text
            : t.GetComponent<UISlider>() ? " " + t.GetComponent<UISlider>().value.ToString("0.00", CultureInfo.InvariantCulture) : "";
        Console.WriteLine(path + " " + t.position + text);
        foreach (Transform child in t) show(child, path + "/");
    }
}
