// Stand-ins for the StartApp, ironSource and AppLovin SDKs. No ad server is reachable: each
// network's requests fill only while its FillRequests switch is on (ironSource and AppLovin preload
// by themselves, so they are ready exactly when it is on).
using System;
using UnityEngine;

namespace StartApp
{
    public enum AdMode { AUTOMATIC, REWARDED_VIDEO }

    public static class StartAppWrapper
    {
        public enum BannerPosition { BOTTOM, TOP }
        public static bool FillRequests;

        /// <summary>No banner is ever added through this stand-in.</summary>
        public static bool checkIfBannerExists(BannerPosition position) { return false; }

        public static void loadAd(AdMode mode, Action onReceiveAd, Action onFailedToReceiveAd)
        {
            Debug.Log("StartApp: load " + mode + (FillRequests ? " filled" : " no fill"));
            if (FillRequests) onReceiveAd(); else onFailedToReceiveAd();
        }

        public static void showAd() { Debug.Log("StartApp: interstitial shown"); }
    }
}

public class IronSource
{
    public static bool FillRequests;
    public static readonly IronSource Agent = new IronSource();
    bool interstitialLoaded;

    public void loadInterstitial() { interstitialLoaded = FillRequests; }
    public bool isInterstitialReady() { return interstitialLoaded; }
    public void showInterstitial()
    {
        if (!interstitialLoaded) return;
        interstitialLoaded = false;
        Debug.Log("ironSource: interstitial shown");
    }
    public bool isRewardedVideoAvailable() { return FillRequests; }
    public void showRewardedVideo() { Debug.Log("ironSource: rewarded video shown"); }
}

public static class AppLovin
{
    public static bool FillRequests;
    public static bool HasPreloadedInterstitial() { return FillRequests; }
    public static bool IsIncentInterstitialReady() { return FillRequests; }
}
