/*
 * Loads and shows one Facebook rewarded video through a static instance set in Awake. The load
 * callbacks set isLoaded, which gates ShowRewardedVideo. The completion callback hands the reward
 * to AdsMainManagerController.RewardGiving.
 */
using UnityEngine;
using AudienceNetwork;

public class AdsFB_RewardVideoController : MonoBehaviour
{
    public static AdsFB_RewardVideoController instance;
    public string PlacementId = "fb-rewarded-video";
    public bool isLoaded { get; set; }
    RewardedVideoAd rewardedVideoAd;

    void Awake()
    {
        instance = this;
    }

    public void LoadRewardedVideo()
    {
        rewardedVideoAd = new RewardedVideoAd(PlacementId);
        rewardedVideoAd.RewardedVideoAdDidLoad = () => { isLoaded = true; };
        rewardedVideoAd.RewardedVideoAdDidFailWithError = error => { isLoaded = false; print("FB video failed: " + error); };
        rewardedVideoAd.RewardedVideoAdComplete = () => { AdsMainManagerController.instance.RewardGiving(); };
        rewardedVideoAd.LoadAd();
    }

    public void ShowRewardedVideo()
    {
        if (isLoaded)
        {
            // The flag is cleared before the show, so one load serves one show and a new load is
            // needed after it.
            isLoaded = false;
            rewardedVideoAd.Show();
        }
    }
}
