/*
 * Loads, shows and hides one Facebook banner 50 units high through a static instance set in Awake.
 * The load result is written to AdsMainManagerController's is_facebookbaner, while
 * is_fb_bannershow tracks showing. LoadBanner must run before ShowBanner or HideBanner, since both
 * use the view it creates.
 */
using UnityEngine;
using AudienceNetwork;

public class AdsFB_BannerController : MonoBehaviour
{
    public static AdsFB_BannerController instance;
    public string PlacementId = "fb-banner";
    public bool is_fb_bannershow { get; set; }
    AdView adView;

    void Awake()
    {
        instance = this;
    }

    public void LoadBanner()
    {
        adView = new AdView(PlacementId, AdSize.BANNER_HEIGHT_50);
        adView.AdViewDidLoad = () => { AdsMainManagerController.instance.is_facebookbaner = true; };
        adView.AdViewDidFailWithError = error => { AdsMainManagerController.instance.is_facebookbaner = false; print("FB banner failed: " + error); };
        adView.LoadAd();
    }

    public void ShowBanner()
    {
        // The flag is set whether or not the load succeeded.
        is_fb_bannershow = true;
        adView.Show();
    }

    /// <summary>
    /// The view is removed, so the banner must load again before it shows.
    /// </summary>
    public void HideBanner()
    {
        is_fb_bannershow = false;
        AdsMainManagerController.instance.is_facebookbaner = false;
        adView.Dispose();
    }
}
