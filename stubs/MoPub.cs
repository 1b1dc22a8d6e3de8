// Stand-in for the MoPub Unity SDK (MoPub's calls and MoPubManager's events). No ad server is
// reachable: each request answers at once through MoPubManager's events, a failure ("no fill")
// unless MoPub.FillRequests is on; a failure's text names the unit as "Unit id: <id>, ...".
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPubManager
{
    public static Action<float> onAdLoadedEvent;
    public static Action<string> onAdFailedEvent;
    public static Action<string> onInterstitialLoadedEvent, onInterstitialFailedEvent, onInterstitialShownEvent, onInterstitialExpiredEvent;
    public static Action<string> onRewardedVideoLoadedEvent, onRewardedVideoFailedEvent, onRewardedVideoShownEvent, onRewardedVideoClosedEvent;
}

public static class MoPub
{
    public static bool FillRequests;
    static readonly HashSet<string> ready = new HashSet<string>();

    static string Failure(string adUnitId) { return "Failed to load: no fill. Unit id: " + adUnitId + ", error: NO_FILL"; }

    public static void CreateBanner(string adUnitId)
    {
        Debug.Log("MoPub: banner request " + adUnitId);
        // A filled banner here always reports a height of 50, where the real event carries the
        // loaded banner's actual height.
        if (FillRequests) MoPubManager.onAdLoadedEvent?.Invoke(50f);
        else MoPubManager.onAdFailedEvent?.Invoke(Failure(adUnitId));
    }

    public static void ShowBanner(string adUnitId, bool shouldShow)
    {
        Debug.Log("MoPub: banner " + adUnitId + (shouldShow ? " shown" : " hidden"));
    }

    static void Request(string adUnitId, Action<string> loaded, Action<string> failed)
    {
        if (FillRequests) { ready.Add(adUnitId); loaded?.Invoke(adUnitId); }
        else failed?.Invoke(Failure(adUnitId));
    }

    static bool Show(string kind, string adUnitId)
    {
        if (!ready.Remove(adUnitId)) return false;
        Debug.Log("MoPub: " + kind + " shown " + adUnitId);
        return true;
    }

    public static void RequestInterstitialAd(string adUnitId)
    {
        Request(adUnitId, MoPubManager.onInterstitialLoadedEvent, MoPubManager.onInterstitialFailedEvent);
    }

    public static void ShowInterstitialAd(string adUnitId)
    {
        if (Show("interstitial", adUnitId)) MoPubManager.onInterstitialShownEvent?.Invoke(adUnitId);
    }

    public static void RequestRewardedVideo(string adUnitId)
    {
        Request(adUnitId, MoPubManager.onRewardedVideoLoadedEvent, MoPubManager.onRewardedVideoFailedEvent);
    }

    public static void ShowRewardedVideo(string adUnitId)
    {
        if (!Show("rewarded video", adUnitId)) return;
        MoPubManager.onRewardedVideoShownEvent?.Invoke(adUnitId);
        // Closed follows Shown at once in this stub, and no reward event is raised; the real SDK
        // raises closed when the user closes the video.
        MoPubManager.onRewardedVideoClosedEvent?.Invoke(adUnitId);
    }
}
