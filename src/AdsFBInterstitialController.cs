/*
 * Loads and shows one Facebook Audience Network interstitial through a static instance set in
 * Awake. LoadInterstitial must run first, because its load callbacks set isLoaded, and
 * ShowInterstitial checks that flag.
 */
using UnityEngine;
using AudienceNetwork;

public class AdsFBInterstitialController : MonoBehaviour
{
    public static AdsFBInterstitialController instance;
    public string PlacementId = "fb-interstitial";
    public bool isLoaded { get; set; }
    InterstitialAd interstitialAd;

    void Awake()
    {
        instance = this;
    }

    public void LoadInterstitial()
    {
        // Each load replaces the ad object and its callbacks.
        interstitialAd = new InterstitialAd(PlacementId);
        interstitialAd.InterstitialAdDidLoad = () => { isLoaded = true; };
        interstitialAd.InterstitialAdDidFailWithError = error => { isLoaded = false; print("FB interstitial failed: " + error); };
        interstitialAd.LoadAd();
    }

    public void ShowInterstitial()
    {
        if (isLoaded)
        {
            // The flag is cleared before the show, so each load serves at most one show.
            isLoaded = false;
            interstitialAd.Show();
        }
    }
}
