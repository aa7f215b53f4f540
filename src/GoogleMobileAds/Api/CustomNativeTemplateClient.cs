/*
 * Declares two enums in the Api namespace and two client interfaces in the Common namespace. One
 * interface reads a loaded custom template ad by asset key, as text or image bytes, lists its
 * asset names and reports clicks and impressions; the other loads an ad from a request and raises
 * a loaded or failed event.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }

    public interface IAdLoaderClient
    {
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
