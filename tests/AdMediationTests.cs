/*
 * Drives the ad mediation end to end against the SDK classes. A test sets their FillRequests flags
 * and the USER_DATA order switches, then calls Serve and BuildAds. It then drives Manager or a
 * controller instance and checks Count of log lines, Rewards and the scenes SceneManager holds.
 * Log entries build up through a test until Log.Clear, so a later count includes the earlier ones,
 * as in the fb counts that go from 2 to 5.
 */
using System.Linq;
using AudienceNetwork;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class AdMediationTests : AdsWorld
{
    /// <summary>
    /// Log line for one Audience Network interstitial request that did not fill; its count shows
    /// how many times the mediation asked that network.
    /// </summary>
    const string FbLoad = "Audience Network: interstitial load fb-interstitial no fill";

    [Fact]
    public void ServerOrderShowsTheFirstReadyNetworkAndAsksTheOthersToLoad()
    {
        MobileAds.FillRequests = true;
        Serve(1, "fb", "admob");
        BuildAds();
        // AdMob fills and fb comes first in what Serve is given, so one failed fb request is
        // expected before the AdMob interstitial shows.
        Manager.Event_AD_show("level end");
        Assert.Equal(1, Count(FbLoad));
        Assert.Equal(1, Count("AdMob: interstitial shown admob-interstitial"));
    }

    [Fact]
    public void WithNothingFillingTheFallbackWalksToStartAppThenTheInHouseAds()
    {
        Serve(0, "fb");
        BuildAds();
        // No network is set to fill here, so the exit path is expected to ask fb three times and
        // StartApp twice, and sceneCount staying at 1 means no further scene has been loaded yet.
        Manager.exit_Adsevent("exit");
        Assert.Equal(3, Count(FbLoad));
        Assert.Equal(2, Count("StartApp: load AUTOMATIC no fill"));
        Assert.Equal(1, SceneManager.sceneCount);

        // Giving the user and the gif handler the same gif entry lets the video fallback end in a
        // scene load: StartApp's count rises from 2 to 3, and scene index 1 has build index 2.
        USER_DATA.USER_GUESS_GIF.Add("gif");
        MyGifHandler.instance.Gifs.allGifs.Add("gif");
        Manager.Event_video_ad_show("video");
        Assert.Equal(3, Count("StartApp: load AUTOMATIC no fill"));
        Assert.Equal(2, SceneManager.GetSceneAt(1).buildIndex);
    }

    [Fact]
    public void LocalOrderTurnsTheRotationUntilANetworkShows()
    {
        // With the local order and only Chartboost set to fill, fb is expected to fail twice on
        // the way to the one Chartboost show.
        USER_DATA.USER_DEFAULT_ADS_ORDER = true;
        Chartboost.FillRequests = true;
        BuildAds();
        Manager.Event_AD_show("level end");
        Assert.Equal(2, Count(FbLoad));
        Assert.Equal(1, Count("Chartboost: interstitial shown"));
    }

    [Fact]
    public void TwelveFailedSlotsFallBackAndAGapInThePrioritiesEndsAPass()
    {
        USER_DATA.USER_DEFAULT_ADS_ORDER = true;
        USER_DATA.USER_GUESS_IMAGE.Add("image");
        BuildAds();
        // Set after BuildAds, on the instance the build leaves in place, so that the exit fallback
        // ends at a scene with build index 3.
        FuLLInster_ImageSaver.instance.is_firstAvailable = true;
        Manager.exit_Adsevent("exit");
        Assert.Equal(2, Count(FbLoad));
        Assert.Equal(3, SceneManager.GetSceneAt(1).buildIndex);

        USER_DATA.USER_DEFAULT_ADS_ORDER = false;
        MobileAds.FillRequests = true;
        // The null entry leaves a gap between fb and admob: fb's count rises from 2 to 5, three
        // more failed requests, and AdMob is never shown although it fills.
        Serve(1, "fb", null, "admob");
        Manager.Event_AD_show("level end");
        Assert.Equal(5, Count(FbLoad));
        Assert.DoesNotContain(Log, l => l.StartsWith("AdMob: interstitial shown"));
    }

    [Fact]
    public void BannerTurnShowsTheLoadedAdmobBannerAndNoSecondBanner()
    {
        MobileAds.FillRequests = AdSettings.FillRequests = true;
        Serve(3, "mopub", "admob", "fb");
        BuildAds();
        // The first call shows the AdMob banner; the second must not log the First Banner event
        // again.
        Manager.Counter_event_show();
        Assert.True(AdsManagerMainMenu.instance.is_admobban_show && AdsManagerMainMenu.nml_bannerView.IsShowing);
        Manager.Counter_event_show();
        Assert.Equal(1, Count("Flurry event: First Banner"));

        Manager.hideAllBanner();
        Assert.False(AdsManagerMainMenu.nml_bannerView.IsShowing);
        // After hideAllBanner the local banner order gets two calls: the AdMob banner returns,
        // First Banner is logged a second time, and neither the smart banner nor the Audience
        // Network banner appears.
        USER_DATA.USER_DEFAULT_BANNER_ORDER = true;
        Manager.Counter_event_show();
        Manager.Counter_event_show();
        Assert.True(AdsManagerMainMenu.instance.is_admobban_show && AdsManagerMainMenu.nml_bannerView.IsShowing);
        Assert.Equal(2, Count("Flurry event: First Banner"));
        Assert.Equal(0, Count("request to smart banner") + Count("Audience Network: banner shown fb-banner"));
    }

    [Fact]
    public void LocalBannerTurnAsksTheNextNetworksAndABuyerGetsNoBanner()
    {
        USER_DATA.USER_DEFAULT_BANNER_ORDER = true;
        AdSettings.FillRequests = true;
        BuildAds();
        Manager.Counter_event_show();
        // AdMob does not fill, so the local order makes two unfilled AdMob banner loads and sets
        // is_facebookbaner, and the next call shows the Audience Network banner.
        Assert.Equal(2, Count("AdMob: banner load admob-banner no fill"));
        Assert.True(Manager.is_facebookbaner);
        Manager.Counter_event_show();
        Assert.Equal(1, Count("Audience Network: banner shown fb-banner"));

        Log.Clear();
        // Both banner flags are reset so that Ads_purchase alone is expected to keep the log empty
        // through a show and a hide.
        Elnovexlocal.Ads_purchase = true;
        Manager.is_facebookbaner = false;
        AdsFB_BannerController.instance.is_fb_bannershow = false;
        Manager.Counter_event_show();
        Manager.hideAllBanner();
        Assert.Empty(Log);
    }

    [Fact]
    public void FinishedVideosOfEachNetworkRewardOnceAndRefill()
    {
        AdSettings.FillRequests = Advertisement.FillRequests = Chartboost.FillRequests = MobileAds.FillRequests = true;
        Serve(2, "admob");
        BuildAds();
        AdsFB_RewardVideoController.instance.LoadRewardedVideo();
        // Rewards counts payouts: 1 after the Audience Network video, 3 once Unity Ads and
        // Chartboost each pay, and 4 after the manager's video event, which must not show an AdMob
        // interstitial.
        AdsFB_RewardVideoController.instance.ShowRewardedVideo();
        Assert.Equal(1, Rewards);
        Assert.True(AdsFB_RewardVideoController.instance.isLoaded);

        AdsUnityAdsController.instance.ADShow_UnityVideoAd1();
        AdsChartboostController.instance.is_videoavailable();
        AdsChartboostController.instance.AdsShow_Chartboostvedio();
        Assert.Equal(3, Rewards);
        Manager.Event_video_ad_show("video");
        Assert.Equal(4, Rewards);
        Assert.Equal(0, Count("AdMob: interstitial shown admob-interstitial"));

        // After RemoveRewardEvent a direct RewardGiving call pays nothing, so Rewards stays at 4.
        Manager.RemoveRewardEvent();
        Manager.RewardGiving();
        Assert.Equal(4, Rewards);
    }

    [Fact]
    public void IronSourceVideoShowsOnlyWhenTheUserFlagIsSet()
    {
        IronSource.FillRequests = true;
        BuildAds();
        // The ironSource video stays unshown until USER_ERROR_IRONSOURCE is set, even with
        // ironSource filling.
        Manager.AdsShow_IronSource_VideoAndImageEvent();
        Assert.Equal(0, Count("ironSource: rewarded video shown"));
        USER_DATA.USER_ERROR_IRONSOURCE = true;
        Manager.AdsShow_IronSource_VideoAndImageEvent();
        Assert.Equal(1, Count("ironSource: rewarded video shown"));

        Serve(5, "gif");
        Assert.Equal("gif", Manager.Check_ImageName_Priority());
        int closed = 0;
        // The handler counts how often crossbtn is raised; one crossclick is expected to raise it
        // exactly once.
        AdsMainManagerController.crossbtn += (s, a) => closed++;
        Manager.crossclick();
        Assert.Equal(1, closed);
    }
}
