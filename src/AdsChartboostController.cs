/*
 * Wraps Chartboost interstitials and rewarded videos at the default location behind a static
 * instance that Awake sets. Each ad kind has a request method that caches one, a bool method that
 * reports whether one is ready, and a show method. Every completed rewarded video is passed on to
 * AdsMainManagerController.RewardGiving.
 */
using UnityEngine;
using ChartboostSDK;

public class AdsChartboostController : MonoBehaviour
{
    public static AdsChartboostController instance;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a disabled or destroyed controller
        // grants no rewards, and enabling it again does not grant one twice.
        Chartboost.didCompleteRewardedVideo += OnCompleteRewardedVideo;
    }

    void OnDisable()
    {
        Chartboost.didCompleteRewardedVideo -= OnCompleteRewardedVideo;
    }

    void OnCompleteRewardedVideo(CBLocation location, int reward)
    {
        AdsMainManagerController.instance.RewardGiving();
    }

    public bool ADShow_Chartboost()
    {
        return Chartboost.hasInterstitial(CBLocation.Default);
    }

    public void ADShow_Chartboost1()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void AdsRequests1_Chartboost()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public bool is_Requestvideo()
    {
        return Chartboost.hasRewardedVideo(CBLocation.Default);
    }

    public void AdsShow_Chartboostvedio()
    {
        Chartboost.showRewardedVideo(CBLocation.Default);
    }

    /// <summary>
    /// This requests a rewarded video to be cached and returns nothing; is_Requestvideo is the
    /// method that reports readiness.
    /// </summary>
    public void is_videoavailable()
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }
}
