// Stand-in for Unity's Time, Input (the mouse button the host presses; no touches), Debug and
// PlayerPrefs, kept in the file PlayerPrefs.txt of the directory the program runs in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool pending_down;
        static bool pending_up;
        static bool down;
        static bool up;

        public static int touchCount => 0;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        /// <summary>
        /// Returns a default Touch for any index; Unity throws when the index is out of range.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch();

        // The host's finger: down or up on the next frame.
        public static void Press() => pending_down = true;

        public static void Release() => pending_up = true;

        internal static void next_frame()
        {
            down = pending_down;
            up = pending_up;
            pending_down = pending_up = false;
        }

        internal static void reset()
        {
            pending_down = pending_up = down = up = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> all
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) => all.TryGetValue(key, out int v) ? v : defaultValue;

        /// <summary>
        /// Writes the file on every change; Unity keeps changes in memory until PlayerPrefs.Save or
        /// quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            all[key] = value;
            save();
        }

        public static void DeleteAll()
        {
            all.Clear();
            save();
        }

        static void save() => File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
    }
}
