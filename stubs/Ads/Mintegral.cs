// Stand-in for the Mintegral SDK for Unity (Mintegral, MintegralManager): interstitial and rewarded
// video. Only units registered through the load...PluginsForAdUnits calls load, and they fill while
// AdFill.Mintegral is on; the answers come through MintegralManager's events.
using System;
using System.Collections.Generic;
using System.Linq;

public static class Mintegral
{
    static readonly HashSet<string> units = new HashSet<string>(), loaded = new HashSet<string>();

    public static void initMTGSDK(string appId, string apiKey) { }

    public static void loadRewardedVideoPluginsForAdUnits(string[] adUnitIds) => units.UnionWith(adUnitIds);

    public static void loadInterstitialPluginsForAdUnits(MTGInterstitialInfo[] infos) => units.UnionWith(infos.Select(i => i.adUnitId));

    static bool Request(string unit, string kind)
    {
        if (units.Contains(unit) && AdFill.Mintegral)
        {
            loaded.Add(kind + unit);
            return true;
        }
        return false;
    }

    public static void requestInterstitialAd(string unit)
    {
        // Load results come back within the request call; the real SDK reports them later.
        if (Request(unit, "interstitial"))
        {
            MintegralManager.onInterstitialLoadedEvent?.Invoke();
        }
        else
        {
            MintegralManager.onInterstitialFailedEvent?.Invoke("No fill");
        }
    }

    public static void showInterstitialAd(string unit)
    {
        if (loaded.Remove("interstitial" + unit))
        {
            AdFill.Show("Mintegral", "interstitial", unit);
        }
        else
        {
            MintegralManager.onInterstitialShownFailedEvent?.Invoke(unit);
        }
    }

    public static void requestRewardedVideo(string unit)
    {
        if (!Request(unit, "rewarded"))
        {
            MintegralManager.onRewardedVideoFailedEvent?.Invoke("No fill");
        }
    }

    public static bool isVideoReadyToPlay(string unit) => loaded.Contains("rewarded" + unit);

    public static void showRewardedVideo(string unit, string rewardId, string userId)
    {
        if (loaded.Remove("rewarded" + unit))
        {
            AdFill.Show("Mintegral", "rewarded", unit);
            // Closed fires straight after the show line, with no video played or closed by a
            // viewer.
            MintegralManager.onRewardedVideoClosedEvent?.Invoke(rewardId);
        }
        else
        {
            MintegralManager.onRewardedVideoShownFailedEvent?.Invoke(unit);
        }
    }
}

public class MintegralManager
{
    public static Action onInterstitialLoadedEvent;
    public static Action<string> onInterstitialFailedEvent, onInterstitialShownFailedEvent;
    public static Action<string> onRewardedVideoFailedEvent, onRewardedVideoShownFailedEvent, onRewardedVideoClosedEvent;
}
