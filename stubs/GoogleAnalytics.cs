// Stand-in of the analytics service (not the service): it sends nothing and writes one line for
// each call.
using System;

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void SendlogForView(string view)
    {
        Console.WriteLine("GoogleAnalytics view " + view);
    }
}

public static class GameAnalytics_Views
{
    public const string LEVEL_START = "Level Start";
}
