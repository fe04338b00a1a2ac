// Stand-in of the ad network's plug-in (not the plug-in): it shows no ad and writes one line for
// each call.
using System;

public static class MoPubAds
{
    public static string _interstitialOnGpEndId = "interstitialOnGpEnd";

    public static void loadAd(string adUnitId)
    {
        Console.WriteLine("MoPubAds.loadAd " + adUnitId);
    }

    public static void hideBanner()
    {
        Console.WriteLine("MoPubAds.hideBanner");
    }

    public static void showAd(string adUnitId)
    {
        Console.WriteLine("MoPubAds.showAd " + adUnitId);
    }
}
