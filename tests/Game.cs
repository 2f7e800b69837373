using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example as its command loop does: a scene, typed commands, the screen and the log.
/// </summary>
static class Game
{
    static StringWriter log;

    public static string Log => log.ToString();

    public static void Start(string scene, params (string key, int value)[] prefs)
    {
        Console.SetOut(log = new StringWriter());
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
        foreach (var pref in prefs)
            PlayerPrefs.SetInt(pref.key, pref.value);
        Program.Start(scene);
    }

    public static string Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
        return Host.Show();
    }

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;

    // Runs frames one by one while holding the keys, and returns the highest y the object reached.
    public static float Highest(string name, string keys, int frames)
    {
        float highest = float.MinValue;
        for (int i = 0; i < frames; i++)
        {
            Run(keys == "" ? "frames 1" : "hold " + keys + " 1");
            highest = Math.Max(highest, At(name).y);
        }
        return highest;
    }
}
