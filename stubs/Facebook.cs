// Stand-in for the Facebook SDK (Facebook.Unity.FB: app events, logged) and the Facebook Audience
// Network SDK (interstitial, rewarded video, banner view, native ad). No ad server is reachable: a
// load answers at once through the ad's callbacks, "no fill" unless AdSettings.FillRequests is on.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        /// <summary>
        /// IsInitialized is never set in this stub, so it always stays false; the real FB reports
        /// true once FB.Init has completed.
        /// </summary>
        public static bool IsInitialized { get; private set; }
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            // Only the event name is logged here, and valueToSum and parameters are ignored; the
            // real SDK sends all three to Facebook.
            Debug.Log("FB app event: " + logEvent);
        }
    }
}

namespace AudienceNetwork
{
    public static class AdSettings
    {
        public static bool FillRequests;
        internal static bool Load(string kind, string placementId, Action loaded, Action<string> failed)
        {
            Debug.Log("Audience Network: " + kind + " load " + placementId + (FillRequests ? " filled" : " no fill"));
            if (FillRequests) loaded?.Invoke(); else failed?.Invoke("No fill");
            return FillRequests;
        }
    }

    public enum AdSize { BANNER_HEIGHT_50 }

    public class InterstitialAd
    {
        readonly string placementId;
        bool loaded;
        public Action InterstitialAdDidLoad, InterstitialAdDidClose;
        public Action<string> InterstitialAdDidFailWithError;
        public InterstitialAd(string placementId) { this.placementId = placementId; }
        public void LoadAd() { loaded = AdSettings.Load("interstitial", placementId, InterstitialAdDidLoad, InterstitialAdDidFailWithError); }
        public bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            Debug.Log("Audience Network: interstitial shown " + placementId);
            // This stub raises InterstitialAdDidClose at once after showing, while the real ad
            // raises it only when the user dismisses the ad.
            InterstitialAdDidClose?.Invoke();
            return true;
        }
    }

    public class RewardedVideoAd
    {
        readonly string placementId;
        bool loaded;
        public Action RewardedVideoAdDidLoad, RewardedVideoAdComplete, RewardedVideoAdDidClose;
        public Action<string> RewardedVideoAdDidFailWithError;
        public RewardedVideoAd(string placementId) { this.placementId = placementId; }
        public void LoadAd() { loaded = AdSettings.Load("rewarded video", placementId, RewardedVideoAdDidLoad, RewardedVideoAdDidFailWithError); }
        public bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            Debug.Log("Audience Network: rewarded video shown " + placementId);
            RewardedVideoAdComplete?.Invoke();
            RewardedVideoAdDidClose?.Invoke();
            return true;
        }
    }

    public class AdView
    {
        readonly string placementId;
        public Action AdViewDidLoad;
        public Action<string> AdViewDidFailWithError;
        public AdView(string placementId, AdSize size) { this.placementId = placementId; }
        public void LoadAd() { AdSettings.Load("banner", placementId, AdViewDidLoad, AdViewDidFailWithError); }
        public void Show() { Debug.Log("Audience Network: banner shown " + placementId); }
        public void Dispose() { Debug.Log("Audience Network: banner removed " + placementId); }
    }

    public class NativeAd
    {
        readonly string placementId;
        public Action NativeAdDidLoad;
        public Action<string> NativeAdDidFailWithError;
        public NativeAd(string placementId) { this.placementId = placementId; }
        public void LoadAd() { AdSettings.Load("native", placementId, NativeAdDidLoad, NativeAdDidFailWithError); }
    }
}
