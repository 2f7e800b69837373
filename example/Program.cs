// The host's part, as Unity would do it: loads a scene, reads commands from standard input, one a
// line, runs frames and prints the screen when the input ends.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Without an argument the game opens at the Menu scene, which Scenes.Register adds first.
        Start(args.Length > 0 ? args[0] : "Menu");
        string line;
        // Stops at the end of input or once a script sets Host.quit; the screen is printed either
        // way.
        while (!Host.quit && (line = Console.ReadLine()) != null)
            Run(line);
        Console.Write(Host.Show());
    }

    /// <summary>
    /// The scenes are registered before Main runs, so the first Load can find them by name.
    /// </summary>
    static Program() => Scenes.Register();

    public static void Start(string scene)
    {
        Host.quit = false;
        Host.keys.Clear();
        Host.Load(scene);
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one, and a blank line yields no words, which falls to the empty
        // case.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "hold":
                // "hold LeftArrow+Space 30" holds both keys for 30 frames and then releases every
                // held key.
                foreach (string key in words[1].Split('+'))
                    Host.keys.Add(Enum.Parse<KeyCode>(key));
                Frames(int.Parse(words[2]));
                Host.keys.Clear();
                break;
            case "click":
            case "down":
            case "up":
                if (GameObject.Find(words[1]) == null)
                    Console.WriteLine("no active object " + words[1]);
                else if (words[0] == "click")
                    GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                else
                    Host.Pointer(words[1], words[0] == "down");
                break;
            case "show":
                Console.Write(Host.Show());
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: frames N, hold KEY[+KEY] N, click OBJECT METHOD [ARG], down OBJECT, up OBJECT, show");
                break;
        }
    }

    static void Frames(int count)
    {
        // Stops early once Host.quit turns true, so the frames left over are not run.
        for (int i = 0; i < count && !Host.quit; i++)
            Host.Frame();
    }
}
