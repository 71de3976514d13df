// Stand-in for the Heyzap ad SDK, not the SDK itself: there is no ad network, so an interstitial
// that is shown is only printed.
using System;
using System.Collections.Generic;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;
    public static string publisherId;

    public static void start(string publisherId, int flags) => HeyzapAds.publisherId = publisherId;
}

public static class HZInterstitialAd
{
    static readonly HashSet<string> ready = new HashSet<string>();

    /// <summary>Readies an ad for the tag once the SDK is started.</summary>
    public static void fetch(string tag)
    {
        if (HeyzapAds.publisherId != null) ready.Add(tag);
    }

    /// <summary>Shows the tag's ad when one is ready; showing uses it up.</summary>
    public static void show(string tag)
    {
        if (ready.Remove(tag)) Console.WriteLine("interstitial shown: " + tag);
    }
}
