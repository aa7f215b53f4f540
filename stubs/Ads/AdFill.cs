// Stand-in switches for the ad network stand-ins in this folder and the Android side's AppLovin: whether
// each network fills a load. All fill by default; a test turns one off to follow a fallback.
using UnityEngine;

public static class AdFill
{
    public static bool AdMob = true, AudienceNetwork = true, Presage = true, Mintegral = true, AppLovin = true;

    internal static void Show(string network, string kind, string id) => Debug.Log("ad: " + network + " " + kind + " " + id);
}
