// Stands in for the Google Analytics plug-in, which no registry serves: it prints each screen's name
// and sends nothing.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    /// <summary>The one added to the loaded scene.</summary>
    public static GoogleAnalytics instance;

    public GoogleAnalytics()
    {
        instance = this;
    }

    public void LogScreen(string title) => Console.WriteLine("GoogleAnalytics.LogScreen " + title);
}
