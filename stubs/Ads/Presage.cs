// Stand-in for the Presage SDK (PresageLib): interstitial and opt-in video. A load fills only after
// Presage.Initialize and while AdFill.Presage is on, and answers through the callback.
using UnityEngine;

namespace PresageLib
{
    public static class Presage
    {
        internal static bool initialized;

        public static void Initialize(string apiKey) { initialized = true; }
    }

    public class PresageInterstitial
    {
        protected readonly string id;
        protected PresageInterstitialCallback callback;
        protected bool loaded;

        public interface PresageInterstitialCallback
        {
            void OnAdAvailable();
            void OnAdNotAvailable();
            void OnAdLoaded();
            void OnAdNotLoaded();
            void OnAdClosed();
            void OnAdError(int code);
            void OnAdDisplayed();
        }

        public PresageInterstitial(string id) { this.id = id; }

        public void SetPresageInterstitialCallback(PresageInterstitialCallback callback) { this.callback = callback; }

        public void Load()
        {
            loaded = Presage.initialized && AdFill.Presage;
            if (loaded)
            {
                callback?.OnAdLoaded();
            }
            else
            {
                callback?.OnAdNotLoaded();
            }
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            AdFill.Show("Presage", this is PresageOptinVideo ? "rewarded" : "interstitial", id);
            // Displayed, rewarded and closed all fire inside this one call, whereas the real SDK
            // reports each as the ad plays and is dismissed.
            callback?.OnAdDisplayed();
            (callback as PresageOptinVideo.PresageOptinVideoCallback)?.OnAdRewarded(new PresageOptinVideo.RewardItem());
            callback?.OnAdClosed();
        }
    }

    public class PresageOptinVideo : PresageInterstitial
    {
        public interface PresageOptinVideoCallback : PresageInterstitialCallback
        {
            void OnAdRewarded(RewardItem rewardItem);
        }

        public class RewardItem { }

        public PresageOptinVideo(string id) : base(id) { }

        public void SetPresageOptinVideoCallback(PresageOptinVideoCallback callback) { this.callback = callback; }
    }
}
