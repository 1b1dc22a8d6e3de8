/*
 * Checks and shows Unity Ads on two placement names through a static instance set in Awake. Each
 * bool method only reports whether its placement is ready, and the matching method ending in 1
 * shows it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsUnityAdsController : MonoBehaviour
{
    public static AdsUnityAdsController instance;
    public string InterstitialPlacement = "video";
    public string VideoPlacement = "rewardedVideo";

    void Awake()
    {
        instance = this;
    }

    public bool ADShow_UnityInterstitial()
    {
        return Advertisement.IsReady(InterstitialPlacement);
    }

    public void ADShow_UnityInterstitial1()
    {
        Advertisement.Show(InterstitialPlacement);
    }

    public bool ADShow_UnityVideoAd()
    {
        return Advertisement.IsReady(VideoPlacement);
    }

    public void ADShow_UnityVideoAd1()
    {
        ShowOptions options = new ShowOptions();
        // Only a finished view grants the reward; a skipped or failed result gives nothing.
        options.resultCallback = result =>
        {
            if (result == ShowResult.Finished)
                AdsMainManagerController.instance.RewardGiving();
        };
        Advertisement.Show(VideoPlacement, options);
    }
}
