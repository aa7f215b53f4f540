// Stand-in for the Audience Network SDK (AudienceNetwork): banner, interstitial and rewarded video. A
// load fills while AdFill.AudienceNetwork is on and answers through the ad's delegates.
using UnityEngine;

namespace AudienceNetwork
{
    public class AdView
    {
        readonly string placementId;
        public FBAdViewBridgeCallback AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
        public FBAdViewBridgeErrorCallback AdViewDidFailWithError;

        public AdView(string placementId, AdSize size) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            // The answer comes back inside LoadAd itself; the real SDK calls these delegates only
            // after its network request finishes.
            if (AdFill.AudienceNetwork)
            {
                AdViewDidLoad?.Invoke();
            }
            else
            {
                AdViewDidFailWithError?.Invoke("No fill");
            }
        }

        public bool Show(AdPosition position)
        {
            AdFill.Show("Audience Network", "banner", placementId + " shown");
            AdViewWillLogImpression?.Invoke();
            return true;
        }

        public void Dispose() => AdFill.Show("Audience Network", "banner", placementId + " removed");
    }

    public class InterstitialAd
    {
        readonly string placementId;
        bool loaded;
        public FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
        public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;

        public InterstitialAd(string placementId) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            loaded = AdFill.AudienceNetwork;
            if (loaded)
            {
                InterstitialAdDidLoad?.Invoke();
            }
            else
            {
                InterstitialAdDidFailWithError?.Invoke("No fill");
            }
        }

        public bool Show()
        {
            if (loaded)
            {
                AdFill.Show("Audience Network", "interstitial", placementId);
            }
            bool shown = loaded;
            loaded = false;
            return shown;
        }
    }

    public class RewardedVideoAd
    {
        readonly string placementId;
        bool loaded;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidLoad, RewardedVideoAdWillLogImpression, RewardedVideoAdDidClick, RewardedVideoAdComplete;
        public FBRewardedVideoAdBridgeErrorCallback RewardedVideoAdDidFailWithError;

        public RewardedVideoAd(string placementId) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            loaded = AdFill.AudienceNetwork;
            if (loaded)
            {
                RewardedVideoAdDidLoad?.Invoke();
            }
            else
            {
                RewardedVideoAdDidFailWithError?.Invoke("No fill");
            }
        }

        public bool Show()
        {
            if (!loaded)
            {
                return false;
            }
            loaded = false;
            AdFill.Show("Audience Network", "rewarded", placementId);
            RewardedVideoAdWillLogImpression?.Invoke();
            // Completion fires at once within Show, with no video played; the real ad reports it
            // only after the viewer finishes watching.
            RewardedVideoAdComplete?.Invoke();
            return true;
        }
    }
}
