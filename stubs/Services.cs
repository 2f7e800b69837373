// Stand-in for Unity's services, not Unity itself: scene loading, saved preferences in a file,
// resources from files beside the program, keys, time, screen, log and the leaderboard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName => Engine.scenes[Engine.scene].name;
        public static int loadedLevel => Engine.scene;

        // Loads at the end of the frame.
        public static void LoadLevel(string name) => Engine.pending = name;
        public static void LoadLevel(int index) => Engine.pending = index;

        public static void Quit()
        {
            Host.quit = true;
            Console.WriteLine("quit");
        }

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt in the working folder, so progress stays between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        internal static readonly SortedDictionary<string, string> all = new SortedDictionary<string, string>(
            File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>());

        public static int GetInt(string key) => all.TryGetValue(key, out string v) ? int.Parse(v) : 0;
        public static string GetString(string key) => all.TryGetValue(key, out string v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            all[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            all.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(FileName, all.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Resources
    {
        // One Sprite per file of Resources/path beside the program, named after the file.
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            return Directory.Exists(dir)
                ? Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray()
                : new T[0];
        }
    }

    public enum KeyCode { LeftArrow, RightArrow, Space, R }

    public static class Input
    {
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
        // True on the first frame a key is held.
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !before.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => timeScale / 60;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>
    /// The leaderboard service is not rebuilt.
    /// </summary>
    public static class Social
    {
        public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard shown");
    }

    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public sealed class HideInInspector : Attribute { }
}
