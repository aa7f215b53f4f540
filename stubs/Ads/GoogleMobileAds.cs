// Stand-in for Google Mobile Ads for Unity (GoogleMobileAds.Api): banner and interstitial. A load fills
// while AdFill.AdMob is on.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("admob: initialized");
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly string adUnitId;
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            shown = AdFill.AdMob;
            if (shown)
            {
                AdFill.Show("AdMob", "banner", adUnitId + " shown");
            }
        }

        public void Destroy()
        {
            if (shown)
            {
                AdFill.Show("AdMob", "banner", adUnitId + " removed");
            }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        /// <summary>
        /// IsLoaded is true straight after LoadAd here while AdMob fill is on; with the real SDK it
        /// turns true only once the request finishes.
        /// </summary>
        public void LoadAd(AdRequest request) { loaded = AdFill.AdMob; }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                AdFill.Show("AdMob", "interstitial", adUnitId);
            }
            loaded = false;
        }
    }
}
