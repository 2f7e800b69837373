// Stand-in for the Google Analytics plugin, not the plugin itself: a screen view is printed.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title) => Console.WriteLine("screen view: " + title);
}
