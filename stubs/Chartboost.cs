// Stand-in for the Chartboost SDK. No ad server is reachable: a cache request answers at once, and
// only fills while Chartboost.FillRequests is on; showing a cached rewarded video completes it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        public static bool FillRequests;
        public static Action<CBLocation, int> didCompleteRewardedVideo;
        static readonly HashSet<string> cached = new HashSet<string>();

        static void Cache(string kind, CBLocation location)
        {
            Debug.Log("Chartboost: cache " + kind + " at " + location + (FillRequests ? " filled" : " no fill"));
            if (FillRequests) cached.Add(kind + location);
        }

        public static void cacheInterstitial(CBLocation location) { Cache("interstitial", location); }
        public static bool hasInterstitial(CBLocation location) { return cached.Contains("interstitial" + location); }
        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove("interstitial" + location)) Debug.Log("Chartboost: interstitial shown");
        }

        public static void cacheRewardedVideo(CBLocation location) { Cache("video", location); }
        public static bool hasRewardedVideo(CBLocation location) { return cached.Contains("video" + location); }
        public static void showRewardedVideo(CBLocation location)
        {
            if (!cached.Remove("video" + location)) return;
            Debug.Log("Chartboost: rewarded video shown");
            // The reward amount is fixed at 1 in this stub, whereas the real SDK reports the
            // reward configured for the location.
            didCompleteRewardedVideo?.Invoke(location, 1);
        }
    }
}
