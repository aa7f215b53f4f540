/*
 * Delegate signatures for ad event callbacks, grouped by ad kind: view, interstitial, rewarded
 * video and native. Each kind has a public parameterless callback and a public error callback
 * taking a string, plus internal variants that put an Int32 uniqueId ahead of the same arguments.
 */
using System;
using UnityEngine;

namespace AudienceNetwork
{
  public delegate void FBAdViewBridgeCallback();
  public delegate void FBAdViewBridgeErrorCallback(string error);
  internal delegate void FBAdViewBridgeExternalCallback(Int32 uniqueId);
  internal delegate void FBAdViewBridgeErrorExternalCallback(Int32 uniqueId, string error);

  public delegate void FBInterstitialAdBridgeCallback();
  public delegate void FBInterstitialAdBridgeErrorCallback(string error);
  internal delegate void FBInterstitialAdBridgeExternalCallback(Int32 uniqueId);
  internal delegate void FBInterstitialAdBridgeErrorExternalCallback(Int32 uniqueId, string error);

  public delegate void FBRewardedVideoAdBridgeCallback();
  public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
  internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(Int32 uniqueId, string error);
  internal delegate void FBRewardedVideoAdBridgeExternalCallback(Int32 uniqueId);

  public delegate void FBNativeAdBridgeCallback();
  public delegate void FBNativeAdBridgeErrorCallback(string error);
  internal delegate void FBNativeAdBridgeErrorExternalCallback(Int32 uniqueId, string error);
  internal delegate void FBNativeAdBridgeExternalCallback(Int32 uniqueId);
  /// <summary>
  /// Reports a validation result as a single bool rather than a message.
  /// </summary>
  public delegate void FBNativeAdHandlerValidationCallback(bool success);

}
