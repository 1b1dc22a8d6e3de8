/*
 * Gives ad tests a menu scene built from scratch. The constructor sets the shared static ad flags,
 * served ad lists and network fill switches back to false or empty. It also drops every delegate
 * left on the reward-video and manager events, then counts completed videos in Rewards. A test
 * lists served networks with Serve before BuildAds adds the ad components and runs a frame, then
 * reads results through Manager, Rewards and Count.
 */
using System.Linq;
using System.Reflection;
using AudienceNetwork;
using ChartboostSDK;
using GoogleMobileAds.Api;
using PelderixAdSdk;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>The menu scene's ad objects, with the ad settings and the networks' switches at their defaults.</summary>
public abstract class AdsWorld : World
{
    protected GameObject ads;
    protected int Rewards;

    protected AdsWorld()
    {
        // These are statics, so without this reset one test's purchase or ordering flags would
        // carry into the next.
        USER_DATA.isPurchsed = USER_DATA.USER_DEFAULT_ADS_ORDER = USER_DATA.USER_DEFAULT_BANNER_ORDER = false;
        USER_DATA.USER_OFF_ALL_BANNER_PURCAHSED = USER_DATA.USER_ERROR_IRONSOURCE = false;
        USER_DATA.USER_GUESS_GIF.Clear();
        USER_DATA.USER_GUESS_IMAGE.Clear();
        USER_DATA.Ads_Server.Ads_Data.Ads_type.Clear();
        Elnovexlocal.Ads_purchase = Elnovexlocal.admanagercreated = Elnovexlocal.fourthcheck = false;
        Elnovexlocal.ShowstartAppFlag = string.Empty;
        Configadmob.isadSmartEnable = true;
        Configadmob.google_iap = splashSettings.IsShowStartappSplash = Configmp.isShow = false;
        MobileAds.FillRequests = MoPub.FillRequests = AdSettings.FillRequests = Advertisement.FillRequests = false;
        Chartboost.FillRequests = StartAppWrapper.FillRequests = IronSource.FillRequests = AppLovin.FillRequests = false;
        // With a target, only its instance delegate fields are cleared; with null, only the type's
        // static ones, as the IsStatic filter in ClearEvents picks.
        ClearEvents(typeof(RewardBasedVideoAd), RewardBasedVideoAd.Instance);
        ClearEvents(typeof(AdsMainManagerController), null);
        // Subscribed after the clearing above, so this is the manager's one videocomplete listener
        // and Rewards counts only this test's completions.
        AdsMainManagerController.videocomplete += (sender, args) => Rewards++;
    }

    /// <summary>The SDKs' and the manager's static listeners outlive a scene: each test starts without them.</summary>
    static void ClearEvents(System.Type type, object target)
    {
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
            .Where(f => typeof(System.Delegate).IsAssignableFrom(f.FieldType) && f.IsStatic == (target == null)))
            f.SetValue(target, null);
    }

    /// <summary>
    /// Each non-null name's priority is its index in the call, so Serve(1, "a", null, "b") adds "a"
    /// at 0 and "b" at 2.
    /// </summary>
    protected void Serve(int category, params string[] names)
    {
        for (int i = 0; i < names.Length; i++)
            if (names[i] != null) USER_DATA.Ads_Server.Ads_Data.Ads_type.Add(new AdsItem { name = names[i], category = category, priority = i });
    }

    protected AdsMainManagerController Manager
    {
        get { return AdsMainManagerController.instance; }
    }

    protected void BuildAds()
    {
        ads = Make("AdsManager");
        Elnovexlocal local = ads.AddComponent<Elnovexlocal>();
        local.NativePopup = Make("NativePopup");
        local.panelhomead = Make("PanelHomeAd");
        foreach (System.Type t in new[] { typeof(AdsMainManagerController), typeof(AdsManagerMainMenu), typeof(AdsMopubEventController),
            typeof(AdsFBInterstitialController), typeof(AdsFB_RewardVideoController), typeof(AdsFB_BannerController), typeof(AdsUnityAdsController),
            typeof(AdsChartboostController), typeof(AdsStartappAdController), typeof(NativeAdTest), typeof(PopupView), typeof(MyGifHandler),
            typeof(FuLLInster_ImageSaver), typeof(InApp_Manager) })
            ads.AddComponent(t);
        // The frame gives the added components their first update once all of them exist.
        EngineHost.Frame();
    }

    /// <summary>
    /// Only whole lines equal to the given text are counted.
    /// </summary>
    protected int Count(string line) { return Log.Count(l => l == line); }
}
