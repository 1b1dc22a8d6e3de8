// Stand-in for the Google Mobile Ads (AdMob) Unity SDK. No ad server is reachable: a load answers at
// once through the ad's own events, "No fill" unless MobileAds.FillRequests is on. Showing a loaded
// interstitial or rewarded video raises its opening and closed events (and the reward).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static bool FillRequests;

        internal static bool Load(string kind, string adUnitId, object sender = null,
            EventHandler<EventArgs> loaded = null, EventHandler<AdFailedToLoadEventArgs> failed = null)
        {
            Debug.Log("AdMob: " + kind + " load " + adUnitId + (FillRequests ? " filled" : " no fill"));
            if (FillRequests) loaded?.Invoke(sender, EventArgs.Empty);
            else failed?.Invoke(sender, new AdFailedToLoadEventArgs { Message = "No fill" });
            return FillRequests;
        }
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdSize
    {
        public int Width, Height;
        public AdSize(int width, int height) { Width = width; Height = height; }
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize SmartBanner = new AdSize(0, 0);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

    public class Reward : EventArgs { public string Type; public double Amount; }

    public class BannerView
    {
        readonly string adUnitId;
        public bool IsShowing { get; private set; }
        /// <summary>
        /// OnAdClosed and OnAdLeavingApplication are never raised in this stub; the real banner
        /// raises them on user interaction.
        /// </summary>
        public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            IsShowing = MobileAds.FillRequests;
            MobileAds.Load("banner", adUnitId, this, OnAdLoaded, OnAdFailedToLoad);
        }
        public void Show() { IsShowing = true; Debug.Log("AdMob: banner shown " + adUnitId); }
        public void Hide() { IsShowing = false; }
        public void Destroy() { IsShowing = false; }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = MobileAds.Load("interstitial", adUnitId, this, OnAdLoaded, OnAdFailedToLoad);
        }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob: interstitial shown " + adUnitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            // This stub raises OnAdClosed right after OnAdOpening, while the real interstitial
            // raises it only when the user dismisses the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        public void Destroy() { loaded = false; }
    }

    public class NativeExpressAdView
    {
        readonly string adUnitId;
        public bool IsLoaded { get; private set; }
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { IsLoaded = MobileAds.Load("native", adUnitId); }
        public void Destroy() { IsLoaded = false; Debug.Log("AdMob: native destroyed " + adUnitId); }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = MobileAds.Load("rewarded video", adUnitId, this, OnAdLoaded, OnAdFailedToLoad);
        }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob: rewarded video shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            // The reward is fixed here as type "reward" with amount 1, and it comes before
            // OnAdClosed at once; the real SDK passes the values set for the ad unit once the user
            // has watched the video.
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
