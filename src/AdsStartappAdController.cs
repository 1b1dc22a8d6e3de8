/*
 * Requests and shows StartApp ads through a static instance set in Awake. Each request's success
 * callback sets an availability flag and its failure callback clears it. The interstitial flag
 * gates the show and is cleared on showing. The video request only updates is_videoAvailble.
 */
using UnityEngine;
using StartApp;

public class AdsStartappAdController : MonoBehaviour
{
    public static AdsStartappAdController instance;
    public bool is_interstAvailable { get; set; }
    public bool is_videoAvailble { get; set; }

    void Awake()
    {
        instance = this;
    }

    public void RequestInterstitial()
    {
        StartAppWrapper.loadAd(AdMode.AUTOMATIC, () => { is_interstAvailable = true; }, () => { is_interstAvailable = false; });
    }

    public void ShowInterstitial_IfLoaded()
    {
        if (is_interstAvailable)
        {
            is_interstAvailable = false;
            StartAppWrapper.showAd();
        }
    }

    public void RequestRewardedVideo()
    {
        StartAppWrapper.loadAd(AdMode.REWARDED_VIDEO, () => { is_videoAvailble = true; }, () => { is_videoAvailble = false; });
    }
}
