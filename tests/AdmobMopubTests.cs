/*
 * Checks the AdMob and MoPub controllers. Each test sets which SDK classes fill requests and the
 * Configadmob or Configmp switches, then calls BuildAds. It then drives
 * AdsManagerMainMenu.instance, AdsMopubEventController or MoPubManager events and checks Log,
 * Rewards and the banner, native and availability flags. Log lines name the ad unit and whether a
 * load filled, so their counts show how many requests each unit received.
 */
using GoogleMobileAds.Api;
using PelderixAdSdk;
using UnityEngine;
using Xunit;

public class AdmobMopubTests : AdsWorld
{
    /// <summary>
    /// The trailing space leaves room for the filled or no fill suffix and keeps the backup units
    /// out, since their names continue with a hyphen after admob-interstitial.
    /// </summary>
    const string InterstitialLoad = "AdMob: interstitial load admob-interstitial ";

    [Fact]
    public void FilledInterstitialShowsAndTheNextIsRequested()
    {
        MobileAds.FillRequests = true;
        BuildAds();
        Assert.True(AdsManagerMainMenu.instance.check_interestitialAdmob);
        // Two filled loads are expected: the one made at build time and the one requested after
        // the show, which leaves check_interestitialAdmob true again.
        AdsManagerMainMenu.instance.showInterestitial();
        Assert.Equal(1, Count("AdMob: interstitial shown admob-interstitial"));
        Assert.Equal(2, Count(InterstitialLoad + "filled"));
        Assert.True(AdsManagerMainMenu.instance.check_interestitialAdmob);
    }

    [Fact]
    public void FailedInterstitialFallsBackToEachBackupOnceThenStops()
    {
        // With nothing filling, the main unit and the two backups are each asked once; the later
        // show sends no further request, so the total of interstitial loads stays at 3.
        BuildAds();
        Assert.Equal(1, Count(InterstitialLoad + "no fill"));
        Assert.Equal(1, Count("AdMob: interstitial load admob-interstitial-backup no fill"));
        Assert.Equal(1, Count("AdMob: interstitial load admob-interstitial-backup-one no fill"));
        Assert.False(AdsManagerMainMenu.instance.check_interestitialAdmob);
        AdsManagerMainMenu.instance.showInterestitial();
        Assert.Equal(3, Log.FindAll(l => l.StartsWith("AdMob: interstitial load")).Count);
    }

    [Fact]
    public void WithSmartAdsOffNothingLoads()
    {
        // Turning isadSmartEnable off before the build keeps every AdMob call silent, even though
        // AdMob would fill.
        Configadmob.isadSmartEnable = false;
        MobileAds.FillRequests = true;
        BuildAds();
        AdsManagerMainMenu.instance.showBanner3();
        AdsManagerMainMenu.instance.showAdmobVideo();
        Assert.DoesNotContain(Log, l => l.StartsWith("AdMob"));
    }

    [Fact]
    public void BannersLoadHiddenUntilShownAndNativeViewsComeAndGo()
    {
        MobileAds.FillRequests = true;
        BuildAds();
        // The banner is loaded at build time but hidden; RequestAdBannerNml shows it and
        // hidebanners hides it again.
        Assert.True(Manager.is_admobbaner);
        Assert.False(AdsManagerMainMenu.nml_bannerView.IsShowing);
        AdsManagerMainMenu.instance.RequestAdBannerNml();
        Assert.True(AdsManagerMainMenu.nml_bannerView.IsShowing);
        AdsManagerMainMenu.instance.hidebanners();
        Assert.False(AdsManagerMainMenu.nml_bannerView.IsShowing);

        // The big banner is expected to show while both Elnovexlocal panels stay inactive.
        AdsManagerMainMenu.instance.showBanner3();
        Assert.True(AdsManagerMainMenu.IsBigBannerShowing);
        Assert.False(Elnovexlocal.Elnovexlocal_ins.NativePopup.activeSelf || Elnovexlocal.Elnovexlocal_ins.panelhomead.activeSelf);

        AdsManagerMainMenu.instance.ShowNormalBannerBottom();
        Assert.True(AdsManagerMainMenu.nativeExpressAdView.IsLoaded);
        // Showing the native ad at the top replaces the one loaded for the bottom, giving two
        // filled loads and one destroy; hideNativeAd then leaves nothing loaded.
        AdsManagerMainMenu.instance.showNativeAdMob(AdPosition.Top);
        Assert.Equal(2, Count("AdMob: native load admob-native filled"));
        Assert.Equal(1, Count("AdMob: native destroyed admob-native"));
        AdsManagerMainMenu.instance.hideNativeAd();
        Assert.False(AdsManagerMainMenu.nativeExpressAdView.IsLoaded);
    }

    [Fact]
    public void BigBannerFailureHandsTheSlotToFacebookThenToTheCrossPromotion()
    {
        // AdMob does not fill, so the big banner slot first asks for an Audience Network native
        // ad, which fails, and then the native dialog opens.
        BuildAds();
        AdsManagerMainMenu.instance.showBanner3();
        Assert.Equal(1, Count("Audience Network: native load fb-native no fill"));
        Assert.Contains(Log, l => l.StartsWith("Native dialog:"));

        Log.Clear();
        // With fbFail already set, the Audience Network request is skipped and the dialog opens
        // directly.
        NativeAdTest.native_ins.fbFail = true;
        AdsManagerMainMenu.instance.showBanner3();
        Assert.Equal(0, Count("Audience Network: native load fb-native no fill"));
        Assert.Contains(Log, l => l.StartsWith("Native dialog:"));
    }

    [Fact]
    public void EachAdmobAndMopubVideoPaysOnceAndTheNextIsRequested()
    {
        MobileAds.FillRequests = MoPub.FillRequests = true;
        BuildAds();
        // Each AdMob video pays once; LoadAdmobVideo is needed before the second show, which
        // brings Rewards to 2.
        AdsManagerMainMenu.instance.showAdmobVideo();
        Assert.Equal(1, Rewards);
        AdsManagerMainMenu.instance.LoadAdmobVideo();
        AdsManagerMainMenu.instance.showAdmobVideo();
        Assert.Equal(2, Rewards);

        AdsMopubEventController mopub = AdsMopubEventController.instance;
        // In the stub, toggling enabled goes through EngineHost.Disable and then
        // EngineHost.WakeOne, provided the controller has woken and its object is active in the
        // scene.
        mopub.enabled = false;
        mopub.enabled = true;
        AdsMopubEventController.RequestRewardedVideoAdUnityId(AdsMopubEventController.AD_UNIT_ID_REWARDEDVIDEO);
        Assert.True(mopub.isAvailable_VideoAd);
        // Each display pays one reward and leaves isAvailable_VideoAd true, so a second display
        // pays again: Rewards goes to 3, then 4.
        AdsMopubEventController.DisplayRewardedVideoAdUnityId(AdsMopubEventController.AD_UNIT_ID_REWARDEDVIDEO);
        Assert.Equal(3, Rewards);
        Assert.True(mopub.isAvailable_VideoAd);
        AdsMopubEventController.DisplayRewardedVideoAdUnityId(AdsMopubEventController.AD_UNIT_ID_REWARDEDVIDEO);
        Assert.Equal(4, Rewards);
    }

    [Fact]
    public void MopubUnitsAreRequestedAtStartShownByTheGameAndRequestedAgain()
    {
        USER_DATA.USER_DEFAULT_BANNER_ORDER = true;
        BuildAds();
        AdsMopubEventController mopub = AdsMopubEventController.instance;
        // MoPub does not fill in this first build, so the banner turn, the selection exit and the
        // exit button show nothing from MoPub, and every availability flag stays false.
        Manager.Counter_event_show();
        Manager.exit_Adsevent(Configmp.AD_Selection);
        AdsManagerMainMenu.instance.BtnExitAdmobAds();
        Assert.DoesNotContain(Log, l => l.StartsWith("MoPub") && l.Contains(" shown"));
        Assert.False(Manager.is_mpbaner || mopub.isAvailable_SelectionAd || mopub.isAvailable_GpAd || mopub.isAvailable_ExitAd);

        // The hierarchy is rebuilt with MoPub filling, and instance is read again because the
        // earlier reference belongs to the destroyed build.
        Object.Destroy(ads);
        MoPub.FillRequests = true;
        BuildAds();
        mopub = AdsMopubEventController.instance;
        // The banner is created hidden once during the build; the banner turn then shows it.
        Assert.Equal(1, Count("MoPub: banner mopub-banner hidden"));
        Manager.Counter_event_show();
        Assert.Equal(1, Count("MoPub: banner mopub-banner shown"));
        Manager.exit_Adsevent(Configmp.AD_Selection);
        Assert.Equal(1, Count("MoPub: interstitial shown mopub-selection"));
        // Two exit presses show the exit interstitial twice, so it is requested again after each
        // show; the selection and exit units are both available afterwards.
        AdsManagerMainMenu.instance.BtnExitAdmobAds();
        AdsManagerMainMenu.instance.BtnExitAdmobAds();
        Assert.Equal(2, Count("MoPub: interstitial shown mopub-exit"));
        Assert.True(mopub.isAvailable_ExitAd && mopub.isAvailable_SelectionAd);

        // With isShow set, creating the banner again logs no second hidden line, so the count
        // stays at 1.
        Configmp.isShow = true;
        MoPub.CreateBanner(Configmp.bannerKey);
        Assert.Equal(1, Count("MoPub: banner mopub-banner hidden"));
        MoPub.FillRequests = false;
        // A failure without a unit id and one naming the Google Play unit both leave
        // isAvailable_GpAd set; only the new unfilled request clears it.
        MoPubManager.onInterstitialFailedEvent("timeout, no id");
        MoPubManager.onInterstitialFailedEvent("timeout, Unit id: " + Configmp.AD_GooglePlay);
        Assert.True(mopub.isAvailable_GpAd);
        MoPub.RequestInterstitialAd(Configmp.AD_GooglePlay);
        Assert.False(mopub.isAvailable_GpAd);
    }
}
