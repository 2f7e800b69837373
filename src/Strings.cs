/*
 * Holds compile-time string constants for the title, build label, status, menu and ending text.
 */
using UnityEngine;

public class Strings
{
    // Fixed Strings

    public const string GameTitle    = "Rambo ...";
    /// <summary>
    /// const values are copied into code that uses them at compile time, so other assemblies must
    /// rebuild to see a change.
    /// </summary>
    public const string BuildVersion = "Version 0.1";

    // Status Strings
    public const string GameOverPlayerDied = "Arrrg";

    // Menu Strings
    public const string Play = "Play!";
    public const string GamePaused = "Game Paused";
    public const string ResumeGame = "Resume";

    //exit
    public const string EndMessage = "...fin";


    //tutorial
    public const string Tutorial = "";
}
