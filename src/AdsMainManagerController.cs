/*
 * Chooses which ad network shows a banner, an interstitial or a rewarded video, and falls back to
 * in-house ads when no network is ready. Each public entry point works in one of two modes. One
 * walks the server list in USER_DATA.Ads_Server by category and priority, passing each name to a
 * per-network method that returns true only when it accepted the request. The other, chosen by a
 * USER_DATA flag, steps through a fixed local rotation whose counters live on the single
 * persistent instance. Most per-network methods check readiness, log the same event name to
 * Facebook (when initialized) and Flurry, then call the network's show method. When every network
 * fails, ADShow_MyinterstitialExitAD cycles through StartApp, a gif scene, a saved image scene and
 * a Mopub interstitial, and rewards reach listeners through the static videocomplete event.
 */
using UnityEngine;


using Analytics;

using Facebook.Unity;

using StartApp;

using System;

using UnityEngine.Advertisements;

using UnityEngine.SceneManagement;


using PelderixAdSdk;



/// <summary>
/// Meant to sit on a GameObject. Awake makes the first copy the process-wide singleton reached
/// through instance, so all rotation and fallback counters below are kept on that one object for
/// the whole session.
/// </summary>
public class AdsMainManagerController : MonoBehaviour {



    /// <summary>
    /// Raised by crossclick with a null sender and null arguments. Subscribers are outside this
    /// class, and any number can attach.
    /// </summary>
    public static event EventHandler crossbtn;

    /// <summary>
    /// Raised by RewardGiving after a reward is granted. RemoveRewardEvent and
    /// AdsShow_IronSource_FirstVideo drop every subscriber at once, so a listener must subscribe
    /// again after either runs if it still wants the next reward.
    /// </summary>
    public static event EventHandler videocomplete;



    /// <summary>
    /// Assigned only in Awake for the surviving copy. Code here and elsewhere reaches the manager
    /// through this static, so it stays null until the first Awake has run.
    /// </summary>
    public static AdsMainManagerController instance;



    /// <summary>
    /// Awake sets this to false. The purchase checks in this class read Elnovexlocal.Ads_purchase
    /// and the USER_DATA flags, not this property.
    /// </summary>
    public bool Ads_Purchase { get; set; }



    /// <summary>
    /// Start sets this to false, and nothing in this class sets it to true.
    /// </summary>
    public bool is_banner { get; set; }



    /// <summary>
    /// AdMob banner readiness, read by ADShow_admbnr_event and the local banner rotation. Only
    /// Start writes it here, and it is public, so another script has to set it true before an AdMob
    /// banner can be shown.
    /// </summary>
    public bool is_admobbaner { get; set; }



    /// <summary>
    /// AppLovin banner readiness. When it is true, ADShow_Applobner and rotation slot 3 only log
    /// and return.
    /// </summary>
    public bool is_ApLovinbaner { get; set; }



    /// <summary>
    /// Facebook banner readiness. Counter_event_show, ADShow_FBBanner and hideAllBanner all test it
    /// before touching the Facebook banner.
    /// </summary>
    public bool is_facebookbaner { get; set; }



    /// <summary>
    /// Mopub banner readiness, checked together with USER_DATA.isPurchsed before a Mopub banner is
    /// displayed.
    /// </summary>
    public bool is_mpbaner { get; set; }



    /// <summary>
    /// Start sets this to false, and nothing in this class sets it to true.
    /// </summary>
    public bool is_nativebanercheck { get; set; }



    /// <summary>
    /// Position in the six-slot local rotation, shared by exit_Adsevent, Event_AD_show and
    /// Event_video_ad_show. Every slot increments it before testing readiness, and it is never
    /// reset, so only its remainder modulo rotationSlots matters.
    /// </summary>
    int rotationCount;

    /// <summary>
    /// Count of rotation slots in a row that found nothing ready, shared by all three rotation
    /// callers. Reaching failedSlotLimit sends the request to the in-house fallback.
    /// </summary>
    int failedSlots;

    /// <summary>
    /// Next in-house fallback step, from 0 to 3. A value of 4 means the steps ran out, and the
    /// method wraps it back to 0.
    /// </summary>
    int fallbackStep;

    /// <summary>
    /// Number of fallback steps tried since one last succeeded or the limit was last hit. It is
    /// compared with fallbackLimit by equality.
    /// </summary>
    int fallbackTries;

    int perr;

    int bannerSlot;

    /// <summary>
    /// rotationSlots must equal the six slot branches in each rotation method. With a larger value,
    /// a remainder of 6 or more would match no branch, so neither rotationCount nor failedSlots
    /// would change and the recursive retry would never stop.
    /// </summary>
    int rotationSlots=6, failedSlotLimit=12, fallbackLimit=6;

    bool fill=true;

    void Awake()

    {
        // Singleton: the first Awake wins and a reloaded scene's copy removes itself. The object
        // survives scene loads, so the rotation counters last for the whole session.
        if (instance != null && instance != this)

            Destroy(this);

        else
        {
            instance = this;

            // DontDestroyOnLoad is passed the component. Unity then keeps its GameObject alive
            // across scene loads, which is why the counters last between scenes.
            DontDestroyOnLoad(instance);
        }

        // This runs for a duplicate too, before its deferred Destroy happens, so it writes the
        // duplicate's property and not the surviving instance's.
        Ads_Purchase = false;

        // Every Awake sets this shared flag, including a duplicate's, so it only says that a
        // manager has been created at least once.
        Elnovexlocal.admanagercreated = true;

    }

    public static string priorityNative= string.Empty;

    /// <summary>
    /// Start runs once, after every Awake and before the first frame update. A banner flag that
    /// another script set during its own Awake would be cleared here.
    /// </summary>
    void Start()

    {

        is_nativebanercheck = false;

        is_banner = false;

        is_admobbaner = false;

        is_ApLovinbaner = false;

        is_mpbaner = false;

        is_facebookbaner = false;

    }



    public void crossclick()
    {
        // The null check avoids a NullReferenceException when no handler is attached. Handlers get
        // null for both the sender and the event arguments.
        if (crossbtn != null)

            crossbtn(null, null);
    }



    // Event filter for interstitial Ads

    bool check_event_intrerstital_ad(string network)
    {
        // Maps a server network name to its interstitial method. Names are compared exactly and
        // case-sensitively, so an unknown spelling returns false and the caller moves on to the
        // next priority. The interstitial names handled are admob, fb, unityad, chartboost and
        // ironsource.
        if (network == "admob")

            return AdsShowInterstitialOnExit();

        if (network == "fb")

            return ADShow_FBInterstitial();

        if (network == "unityad") {

            return ADShow_UnityInterstitital();

        }

		if (network == "chartboost")
        {
            return ADShow_Chartboost();
		}


        if (network == "ironsource")

            return AdsShow_Ironss_Interstitial();

        return false;

    }



    // Event filter for Video Ads
    bool show_RewardVideo_event(string network)
    {
        // Rewarded-video mapping. It also handles mopub, and like the interstitial mapping, any
        // other name returns false.
        if (network == "admob")

            return AddManager_VideoShow_Admobevent();

        if (network == "fb")

            return ADShow_FBVideoAd();

        if (network == "mopub")

            return AddManager_VideoShow_Mopubevent();

        if (network == "unityad")

            return ADShow_UnityVidoAD();

        if (network == "chartboost") {

            return AdsShow_VideoAd_Chartboost();

        }

        if (network == "ironsource")

            return AdsShow_IronSourceVideo();

        return false;

    }
    
    // Event filter for banner Ads

    bool show_Banner_event(string network)
    {
        // Banner mapping handles only admob, fb and mopub. Any other name from category 3 returns
        // false, so Counter_event_show goes on to the next priority.
        if (network == "admob") {

            Debug.Log ("show admob network");

			return ADShow_admbnr_event ();
        }

        if (network == "fb") {

			return ADShow_FBBanner ();
        }

        if (network == "mopub") {
			return ADShow_Mopubbnertool ();
        }



        return false;

    }



    // Check Admob Interstitial and showing

    bool AdsShowInterstitialOnExit()
    {
        // AdMob readiness comes from AdsManagerMainMenu. A ready ad is shown and true is returned.
        // Otherwise a new request starts and false is returned, and the ad is not waited for; a
        // later call checks again.
        if (AdsManagerMainMenu.instance.check_interestitialAdmob)
        {

            // Facebook logging is skipped until the SDK is initialized, while Flurry is called
            // either way. Both use the same event name, so their counts can be compared.
            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow Admob",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Admob");

			AdsManagerMainMenu.instance.showInterestitial ();

            return true;

        }

        else

        {

			AdsManagerMainMenu.instance.requestInterestitial ();

            return false;

        }

    }



    //Check Admob Video Ads And show

    bool AddManager_VideoShow_Admobevent()
    {
        // Same pattern for AdMob rewarded video: show and return true when ready, otherwise start
        // LoadAdmobVideo and return false so the caller tries the next network.
        if (AdsManagerMainMenu.instance.check_VideoAdmob)
        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "RewardVideo Admob",

                    1f

                );

            Flurry.Instance.LogEvent("RewardVideo Admob");

			AdsManagerMainMenu.instance.showAdmobVideo ();

            return true;

        }

        else

        {

			AdsManagerMainMenu.instance.LoadAdmobVideo ();

            return false;

        }

    }



    //Check admob Banner Is loaded And show on Not

    bool ADShow_admbnr_event()
    {
        print("admob banner");

        // is_admobbaner is the only readiness source. When it is false, RequestAdBannerNml asks
        // for a banner, and the flag is read again on the next call.
        if (is_admobbaner)

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(
                    "ADShow Banner Admob",

                1f

            );

            Flurry.Instance.LogEvent("ADShow Banner Admob");

            AdsManagerMainMenu.instance.showbanner();

            return true;

        }

        else

        {

			AdsManagerMainMenu.instance.RequestAdBannerNml ();

            return false;

        }

    }



    //Check Aplovin Banner Loaded

    bool ADShow_Applobner()
    {
        // When is_ApLovinbaner is set, this only logs and returns true; there is no show call.
        // When the flag is false it starts no load either.
        if (is_ApLovinbaner)

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow Banner Aplovin",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Banner Aplovin");

            return true;

        }

        else {

            return false;
        }
    }



    //Check Aplovin Interstitial Is ready

    bool ADShow_AplovinInterstiotial()
    {
        // Same as the AppLovin banner check: it returns true after logging when an interstitial is
        // preloaded, without showing it.
        if (AppLovin.HasPreloadedInterstitial())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow Aplovin",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Aplovin");

            return true;

        }

        else {

            return false;
        }
    }



    //Check aplovin Video ready

    bool ADShow_ApplovinVideo()
    {
        // Checks AppLovin rewarded readiness with IsIncentInterstitialReady, then logs and returns
        // true, with no show call.
        if (AppLovin.IsIncentInterstitialReady())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "RewardVideo Applovin",

                    1f

                );

            Flurry.Instance.LogEvent("RewardVideo Applovin");

            return true;

        }

        else {

            return false;
        }
    }



    //Ironsource interstitital Show

    bool AdsShow_Ironss_Interstitial()
    {
        // ironSource interstitial: show it when it is ready, otherwise start loadInterstitial and
        // return false.
        if (IronSource.Agent.isInterstitialReady())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow ironsource",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow ironsource");

            IronSource.Agent.showInterstitial();

            return true;

        }

        else

        {

            IronSource.Agent.loadInterstitial();

            return false;

        }

    }

    // video show ironsource

    bool AdsShow_IronSourceVideo()
    {
        // Unlike the interstitial path, a missing rewarded video starts no load here, so its
        // availability depends on ironSource's own loading.
        if (IronSource.Agent.isRewardedVideoAvailable())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "RewardVideo ironsource",

                    1f

                );

            Flurry.Instance.LogEvent("RewardVideo ironsource");

            IronSource.Agent.showRewardedVideo();

            return true;

        }

        else {

            return false;
        }
    }



    //mopub Banner

    bool ADShow_Mopubbnertool()
    {
        print("mopub banner");

        // Purchasers get false before readiness is checked. Counter_event_show tests the same flag
        // in its Mopub slot.
        if (USER_DATA.isPurchsed) { return false; }

        if (is_mpbaner)

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow Banner Mopub",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Banner Mopub");

			// The top banner unit id is passed to DisplayBottomBanner. hideAllBanner hides that
			// same id, so the two calls must keep using the same unit.
			AdsMopubEventController.DisplayBottomBanner (AdsMopubEventController.AD_UNIT_ID_BANNER_TOP);

            return true;

        }

        else {

            return false;
        }
    }



    // mopub video

    bool AddManager_VideoShow_Mopubevent()
    {
        // Purchasers get false without a readiness check and without a video request.
        if (USER_DATA.isPurchsed) { return false; }

        if (AdsMopubEventController.instance.isAvailable_VideoAd)

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow Video Mopub",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Video Mopub");

			AdsMopubEventController.DisplayRewardedVideoAdUnityId (AdsMopubEventController.AD_UNIT_ID_REWARDEDVIDEO);

            return true;

        }

        else

        {
            // Requests a rewarded video for the same unit id, so a later call can find
            // isAvailable_VideoAd set.
            AdsMopubEventController.RequestRewardedVideoAdUnityId (

                AdsMopubEventController.AD_UNIT_ID_REWARDEDVIDEO

            );

            return false;

        }

    }



    // FB Banner Show

    bool ADShow_FBBanner()
    {
        print("fb banner");

        // is_facebookbaner decides between ShowBanner and LoadBanner. The flag itself is not
        // changed here.
        if (is_facebookbaner)

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow Banner Facebook",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Banner Facebook");

            AdsFB_BannerController.instance.ShowBanner();

            return true;

        }

        else

        {

            AdsFB_BannerController.instance.LoadBanner();

            return false;

        }

    }



    //FB interstitial

    bool ADShow_FBInterstitial()
    {
        // Readiness comes from the interstitial controller's isLoaded. Show when loaded, otherwise
        // start LoadInterstitial and return false.
        if (AdsFBInterstitialController.instance.isLoaded)

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow Facebook",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Facebook");

            AdsFBInterstitialController.instance.ShowInterstitial();

            return true;

        }

        else

        {

            AdsFBInterstitialController.instance.LoadInterstitial();

            return false;

        }

    }



    // FB Video Show

    bool ADShow_FBVideoAd()
    {
        // Same pattern for the Facebook rewarded video controller.
        if (AdsFB_RewardVideoController.instance.isLoaded)

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "RewardVideo Facebook",

                    1f

                );

            Flurry.Instance.LogEvent("RewardVideo Facebook");

            AdsFB_RewardVideoController.instance.ShowRewardedVideo();

            return true;

        }

        else

        {

            AdsFB_RewardVideoController.instance.LoadRewardedVideo();

            return false;

        }

    }



    //Unity Interstitial

    bool ADShow_UnityInterstitital()
    {
        // ADShow_UnityInterstitial acts as the readiness test and ADShow_UnityInterstitial1 as the
        // show call. A false result starts no load here.
        if (AdsUnityAdsController.instance.ADShow_UnityInterstitial())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow UnityAD",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow UnityAD");

            AdsUnityAdsController.instance.ADShow_UnityInterstitial1();

            return true;

        }

        else {

            return false;
        }
    }



    // UnityVideo Ad

    bool ADShow_UnityVidoAD()
    {
        if (AdsUnityAdsController.instance.ADShow_UnityVideoAd())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "RewardVideo Unity",

                    1f

                );

            Flurry.Instance.LogEvent("RewardVideo Unity");

            AdsUnityAdsController.instance.ADShow_UnityVideoAd1();

            return true;

        }

        else {

            return false;
        }
    }



    //Chart boost interstitial show

    bool ADShow_Chartboost()
    {
        // Chartboost follows the Unity pattern: ADShow_Chartboost tests readiness and
        // ADShow_Chartboost1 shows. A false result only returns.
        if (AdsChartboostController.instance.ADShow_Chartboost())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "ADShow Chartboost",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Chartboost");

            AdsChartboostController.instance.ADShow_Chartboost1();

            return true;

        }

        else

        {

            return false;

        }

    }



    /// <summary>
    /// The video path tests is_Requestvideo and calls is_videoavailable on failure. It logs under
    /// the same event name as the Chartboost interstitial.
    /// </summary>
    bool AdsShow_VideoAd_Chartboost()
    {
        if (AdsChartboostController.instance.is_Requestvideo())

        {

            if (FB.IsInitialized)
                FB.LogAppEvent(

                    "ADShow Chartboost",

                    1f

                );

            Flurry.Instance.LogEvent("ADShow Chartboost");
            AdsChartboostController.instance.AdsShow_Chartboostvedio();

            return true;

        }

        else
        {
            AdsChartboostController.instance.is_videoavailable();
            return false;
        }

    }



    // ad network name for the given category and priority

    string check_imagename(int category, int priority)
    {
        // A linear scan in list order, where the first item with matching category and priority
        // wins, so a repeated priority hides the later entries. A null Ads_Server, Ads_Data or
        // Ads_type makes this throw. Example: with fb at (1,0) and admob at (1,1), (1,1) returns
        // admob and (1,2) returns no_namefound.
        foreach (AdsItem item in USER_DATA.Ads_Server.Ads_Data.Ads_type)
        {

            if (item.category == category && item.priority == priority)

                return item.name;

        }

        // This string is the sentinel that every priority loop stops on. Priorities must run 0,1,2
        // with no gap: with 0, 1 and 3 present, priority 3 is never tried.
        return "no_namefound";

    }



    //Get the first name of category 5

    public string Check_ImageName_Priority()
    {
        // The first log always prints an empty name because it runs before the lookup. The result
        // is the category 5, priority 0 name, or no_namefound.
        string name = string.Empty;

        Debug.Log("**********************************" + name);

        name = check_imagename(5, 0);

        Debug.Log("**********************************" + name);

        return name;

    }



    //Shows a banner from the priority list or the banner rotation

    public void Counter_event_show()
    {
        // Returns at once for a purchaser, or when the AdMob, Facebook or Mopub flag reports a
        // banner already shown or loaded, so repeated calls do not show a second banner over the
        // first.
        if (Elnovexlocal.Ads_purchase) { return; }

        if (AdsManagerMainMenu.instance.is_admobban_show || AdsFB_BannerController.instance.is_fb_bannershow || AdsMopubEventController.isBannerLoaded) { return; }

        if (FB.IsInitialized)

            FB.LogAppEvent(

                "First Banner",

                1f

            );

        Flurry.Instance.LogEvent("First Banner");

        // Server priority order for category 3, unless the user default selects the local
        // rotation.
        if (!USER_DATA.USER_DEFAULT_BANNER_ORDER)

        {

            // Walks the category 3 priorities from 0 upward until a show method returns true.
            // Unlike the interstitial loops it makes a single pass, then falls back to
            // ADShow_MyBanner.
            int counter = 0;

			string network = check_imagename(3, counter);

            while (network != "no_namefound")

            {

                // A false result may already have started a load for that network (AdMob and
                // Facebook do), so the same priority can succeed on the next call.
                if (show_Banner_event(network))

					return;
				counter++;
				network = check_imagename(3, counter);

            }

            ADShow_MyBanner();
		}
		else
		{
			
			// bannerSlot keeps its place in the local banner rotation between calls: 0 Mopub, 1
			// Admob, 2 Facebook, 3 AppLovin. Several steps can run in one call as bannerSlot
			// advances.
			if (bannerSlot == 0)
			{
				if (is_mpbaner && !USER_DATA.isPurchsed)

				{
					// Keeps bannerSlot at Mopub while its banner stays ready. The slot only moves
					// forward past a network that is not ready.
					bannerSlot = 0;

					if (FB.IsInitialized)

						FB.LogAppEvent(

							"ADShow Banner Mopub",

							1f

						);

					Flurry.Instance.LogEvent("ADShow Banner Mopub");

					AdsMopubEventController.DisplayBottomBanner(AdsMopubEventController.AD_UNIT_ID_BANNER_TOP);

					return;
				}

				else
				{
					bannerSlot++;
				}
			}
			if (bannerSlot == 1)
			{
				if (is_admobbaner)
				{
					// After an AdMob show the next call starts again from Mopub. A failure
					// requests an AdMob banner and moves on to Facebook in this same call.
					bannerSlot = 0;
					if (FB.IsInitialized)

						FB.LogAppEvent(

							"ADShow Banner Admob",

							1f

						);

					Flurry.Instance.LogEvent("ADShow Banner Admob");

					AdsManagerMainMenu.instance.showbanner();

					return;
				}
				else
				{
					AdsManagerMainMenu.instance.RequestAdBannerNml();
					bannerSlot++;
				}
			}
			if(bannerSlot == 2)
			{
				// A Facebook success leaves bannerSlot at 2, so the next call tries Facebook first
				// and skips Mopub and AdMob.
				if (is_facebookbaner)
				{
					if (FB.IsInitialized)

						FB.LogAppEvent(

							"ADShow Banner Facebook",

							1f

						);

					Flurry.Instance.LogEvent("ADShow Banner Facebook");

					AdsFB_BannerController.instance.ShowBanner();

					return;
				}

				else {

					// Facebook is not ready: bannerSlot moves to the AppLovin slot, a Facebook load
					// is started, and the in-house banner is shown in the meantime.
					bannerSlot++;

					AdsFB_BannerController.instance.LoadBanner();

					ADShow_MyBanner();

				}


			}

			// Example: bannerSlot 0 with nothing ready. Mopub moves on, AdMob requests and moves
			// on, Facebook loads and shows the in-house banner, then this slot resets bannerSlot
			// to 0 and finds AppLovin not ready. The call ends without a network banner, and the
			// next call starts at Mopub.
			if (bannerSlot == 3)
			{
				bannerSlot = 0;
				// AppLovin success only logs and returns; this slot has no show call.
				if (is_ApLovinbaner)

				{
					if (FB.IsInitialized)

						FB.LogAppEvent(

							"ADShow Banner applovin",

							1f

						);

					Flurry.Instance.LogEvent("ADShow Banner applovin");

					return;

				}
			}	
		}
    }



    //Fallback when no banner network is available

    void ADShow_MyBanner()
    {
        // Users who bought banner removal skip the fallback entirely. Otherwise it logs the
        // fallback and asks StartApp whether a bottom banner already exists.
        if (USER_DATA.USER_OFF_ALL_BANNER_PURCAHSED) { return; }

        if (FB.IsInitialized)

            FB.LogAppEvent(

                "NotATALL Banner",

                1f

            );

        Flurry.Instance.LogEvent("NotATALL Banner");

        if (!StartAppWrapper.checkIfBannerExists(StartAppWrapper.BannerPosition.BOTTOM))

        {

        }

    }



    //Hide All Banner

    public void hideAllBanner()
    {
        if (Elnovexlocal.Ads_purchase) { return; }

		// Both AdMob hide methods are called, and AdsManagerMainMenu must exist for this to run.
		AdsManagerMainMenu.instance.hidebanners();

        AdsManagerMainMenu.instance.hidebanner();

        // Facebook is hidden only when both flags report its banner. It is reloaded at once, so
        // the next Counter_event_show can find it ready again.
        if (is_facebookbaner && AdsFB_BannerController.instance.is_fb_bannershow)

        {

            AdsFB_BannerController.instance.HideBanner();

            AdsFB_BannerController.instance.LoadBanner();
        }
        // Mopub is hidden by the same top unit id that the Mopub banner paths display, without
        // checking whether that banner is showing.
        AdsMopubEventController.hideBanner (AdsMopubEventController.AD_UNIT_ID_BANNER_TOP);
    }



    //Events to call When Game Exit

    public void exit_Adsevent(string event1)
    {
        // Category 0 is the server priority list for this path; Event_AD_show uses 1 and
        // Event_video_ad_show uses 2.
        if (!USER_DATA.USER_DEFAULT_ADS_ORDER)

        {

            int counter = 0;

            int passes = 0;

            // With an empty list for category 0, this is already no_namefound, the loop is skipped
            // and the in-house fallback runs straight away.
            string network = check_imagename(0, counter);

            while (network != "no_namefound")

            {

                // Example: admob at 0 and fb at 1, neither ready. Pass one tries admob then fb,
                // passes becomes 1 and the list restarts; pass two does the same; pass three ends
                // with passes at 3, after six attempts and their load requests.
                if (check_event_intrerstital_ad(network))

                    return;

                counter = counter + 1;

                network = check_imagename(0, counter);

                // When the list runs out, it restarts from priority 0. passes limits this to three
                // passes over the list in total before falling back.
                if (network == "no_namefound")

                {

                    passes = passes + 1;

                    // On the third pass, passes is 3, network stays "no_namefound", and the while
                    // loop ends.
                    if (passes != 3)

                    {

                        counter = 0;

                        network = check_imagename(0, counter);
                    }
                }
            }
            // Reached after three failed passes or an empty list. The in-house fallback keeps its
            // own counters, separate from the rotation's.
            ADShow_MyinterstitialExitAD(event1);
        }
        else {

            // Rotation slot chosen by rotationCount % rotationSlots (6): 0 Facebook, 1 Unity, 2
            // Admob, 3 Chartboost, 4 ironSource, 5 AppLovin. rotationCount is shared with
            // Event_AD_show and Event_video_ad_show, so one counter drives the rotation for all
            // three callers.
            if (rotationCount % rotationSlots == 0)
            {
                // rotationCount is advanced before the readiness check, so the next call (or
                // recursive pass) moves to the next slot even when this one shows.
                rotationCount++;
                if (AdsFBInterstitialController.instance.isLoaded)

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ADShow Facebook",

                            1f

                        );

                    Flurry.Instance.LogEvent("ADShow Facebook");

                    AdsFBInterstitialController.instance.ShowInterstitial();

                    failedSlots = 0;

                    return;

                }

                else {

                    AdsFBInterstitialController.instance.LoadInterstitial();

                    // failedSlots counts slots tried in a row with nothing ready, and it persists
                    // across calls. A successful show resets it to 0 (the Unity branches do not
                    // reset it).
                    failedSlots++;
                    // Example: with failedSlotLimit = 12, two full turns of the six-slot rotation
                    // with nothing ready send the user to the in-house fallback ad instead.
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            // The slot tests are consecutive ifs, not else-ifs: a failed slot 0 leaves
            // rotationCount at 1, so this test passes in the same call. Example: entering at
            // rotationCount 4 with failedSlots 0 and nothing ready tries slots 4 and 5 (2
            // failures), recurses through 0 to 5 (8), then recurses again and reaches 12 at slot
            // 3, which falls back.
            if (rotationCount % rotationSlots == 1)
            {
                rotationCount++;
                if (AdsUnityAdsController.instance.ADShow_UnityInterstitial())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ADShow UnityAD",

                            1f

                        );

                    Flurry.Instance.LogEvent("ADShow UnityAD");

                    AdsUnityAdsController.instance.ADShow_UnityInterstitial1();

                    return;

                }

                else {

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 2)
            {
                rotationCount++;
                // AdMob resets failedSlots before it logs, where the other slots reset it after
                // showing; both orders give the same result.
                if (AdsManagerMainMenu.instance.check_interestitialAdmob)

                {
                    failedSlots = 0;
                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ADShow Admob",

                            1f

                        );

                    Flurry.Instance.LogEvent("ADShow Admob");

                    AdsManagerMainMenu.instance.showInterestitial();

                    return;

                }

                else

                {

                    AdsManagerMainMenu.instance.requestInterestitial();

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 3)
            {
                rotationCount++;
                if (AdsChartboostController.instance.ADShow_Chartboost())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "Chartboost Ad show",

                            1f

                        );

                    Flurry.Instance.LogEvent("Chartboost Ad show");

                    AdsChartboostController.instance.ADShow_Chartboost1();

                    failedSlots = 0;

                    return;

                }

                else

                {

                    AdsChartboostController.instance.AdsRequests1_Chartboost();

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }

                }

            }
            if (rotationCount % rotationSlots == 4)
            {
                rotationCount++;
                if (IronSource.Agent.isInterstitialReady())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ironSource Ad show",

                            1f

                        );

                    Flurry.Instance.LogEvent("ironSource Ad show");

                    IronSource.Agent.showInterstitial();

                    failedSlots = 0;

                    return;

                }

                else

                {

                    IronSource.Agent.loadInterstitial();

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }

                }

            }

            if (rotationCount % rotationSlots == 5)
            {
                rotationCount++;
                // AppLovin success only logs and resets failedSlots, with no show call, and the
                // method returns as if an ad had been shown.
                if (AppLovin.HasPreloadedInterstitial())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "aplovin Ad show",

                            1f

                        );

                    Flurry.Instance.LogEvent("aplovin Ad show");

                    failedSlots = 0;

                    return;

                }

                else

                {

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }

                }

            }

            // No network was picked on this pass (each slot's failure path only counts up
            // failedSlots), so the method calls itself again with the next slot. If fewer than
            // failedSlotLimit (12) passes in a row fail, the recursion keeps going. At 12 failures
            // in a row it falls back to the in-house ad.
            exit_Adsevent(event1);
        }
 
    }



    //Event for Interstitial Ads

    public void Event_AD_show(string event1)
    {
        // Same two modes as exit_Adsevent, but the server list uses category 1. The rotation
        // shares rotationCount and failedSlots with the exit and video paths, so an in-game
        // request continues the sequence where an exit request left it.
        if (!USER_DATA.USER_DEFAULT_ADS_ORDER)

        {

            int counter = 0;

            int passes = 0;

            string network = check_imagename(1, counter);

            while (network != "no_namefound")

            {

                if (check_event_intrerstital_ad(network))

                    return;

                counter = counter + 1;

                network = check_imagename(1, counter);

                if (network == "no_namefound")

                {

                    passes = passes + 1;

                    if (passes != 3)

                    {

                        counter = 0;

                        network = check_imagename(1, counter);

                    }

                }

            }

            // Reached after three passes over category 1, or at once when that category is empty.
            ADShow_MyinterstitialExitAD(event1);
        }
        else
        {

            // The rotation order and limits match exit_Adsevent slot for slot, so a change to one
            // method's slots should be mirrored in the others.
            if (rotationCount % rotationSlots == 0)
            {
                rotationCount++;
                if (AdsFBInterstitialController.instance.isLoaded)

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ADShow Facebook",

                            1f

                        );

                    Flurry.Instance.LogEvent("ADShow Facebook");

                    AdsFBInterstitialController.instance.ShowInterstitial();

                    failedSlots = 0;

                    return;

                }

                else {

                    AdsFBInterstitialController.instance.LoadInterstitial();

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 1)
            {
                rotationCount++;
                // Unity failures count toward failedSlots here as well, and a Unity success does
                // not reset it.
                if (AdsUnityAdsController.instance.ADShow_UnityInterstitial())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ADShow UnityAD",

                            1f

                        );

                    Flurry.Instance.LogEvent("ADShow UnityAD");

                    AdsUnityAdsController.instance.ADShow_UnityInterstitial1();

                    return;

                }

                else {

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 2)
            {
                rotationCount++;
                if (AdsManagerMainMenu.instance.check_interestitialAdmob)

                {
                    failedSlots = 0;
                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ADShow Admob",

                            1f

                        );

                    Flurry.Instance.LogEvent("ADShow Admob");

                    AdsManagerMainMenu.instance.showInterestitial();

                    return;

                }

                else

                {

                    AdsManagerMainMenu.instance.requestInterestitial();

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 3)
            {

                rotationCount++;

                if (AdsChartboostController.instance.ADShow_Chartboost())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                                                "Chartboost Ad show",

                        1f

                    );

                    Flurry.Instance.LogEvent("Chartboost Ad show");

                    AdsChartboostController.instance.ADShow_Chartboost1();

                    failedSlots = 0;

                    return;

                }

                else
                {

                    AdsChartboostController.instance.AdsRequests1_Chartboost();

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 4)
            {

                rotationCount++;

                if (IronSource.Agent.isInterstitialReady())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ironSource Ad show",

                            1f

                        );

                    Flurry.Instance.LogEvent("ironSource Ad show");

                    IronSource.Agent.showInterstitial();

                    failedSlots = 0;

                    return;

                }

                else

                {

                    IronSource.Agent.loadInterstitial();

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 5)
            {

                rotationCount++;

                if (AppLovin.HasPreloadedInterstitial())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "aplovin Ad show",

                            1f

                        );

                    Flurry.Instance.LogEvent("aplovin Ad show");

                    failedSlots = 0;

                    return;

                }

                else
                {

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            // Recursive retry like the exit path: each pass advances rotationCount to the next slot
            // until one shows or failedSlots reaches failedSlotLimit (12).
            Event_AD_show(event1);

        }
    }

 

    //Event for video Ads To Show

    public void Event_video_ad_show(string event1)
    {
        // Server mode reads category 2 and passes names through the rewarded-video filter, so
        // mopub and the other video methods are reachable only from this mode.
        if (!USER_DATA.USER_DEFAULT_ADS_ORDER)

        {

            int counter = 0;

            int passes = 0;

            string network = check_imagename(2, counter);

            while (network != "no_namefound")

            {

                // Category 2 names go through the video filter, so each network shows its rewarded video.
                if (show_RewardVideo_event(network))

                    return;

                counter++;

                network = check_imagename(2, counter);

                if (network == "no_namefound")

                {

                    passes++;

                    if (passes != 3)

                    {

                        counter = 0;

                        network = check_imagename(2, counter);
                    }
                }
            }

            // After three failed passes or an empty category, the fallback is the same full-screen
            // chain used by the interstitial paths.
            ADShow_MyinterstitialExitAD(event1);
        }
        else {

            // In rotation mode the slots test and show interstitial placements for Facebook,
            // Unity, Chartboost, ironSource and AppLovin, with no AdMob slot.
            if (rotationCount % rotationSlots == 0)
            {

                rotationCount++;

                if (AdsFBInterstitialController.instance.isLoaded)

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ADShow Facebook",

                            1f

                        );

                    Flurry.Instance.LogEvent("ADShow Facebook");

                    AdsFBInterstitialController.instance.ShowInterstitial();

                    failedSlots = 0;

                    return;

                }

                else

                {

                    AdsFBInterstitialController.instance.LoadInterstitial();

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            // Slot 1 tests no network: it only counts a failure, so each full turn of this
            // rotation adds at least one to failedSlots.
            if (rotationCount % rotationSlots == 1)
            {

                rotationCount++;

                failedSlots++;
                if (failedSlots >= failedSlotLimit)
                {
                    failedSlots = 0;

                    ADShow_MyinterstitialExitAD(event1);

                    return;
                }

            }

            if (rotationCount % rotationSlots == 2)
            {
                rotationCount++;

                // Unity sits in slot 2 in this method, where the other two rotations place AdMob.
                if (AdsUnityAdsController.instance.ADShow_UnityInterstitial())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ADShow UnityAD",

                            1f

                        );

                    Flurry.Instance.LogEvent("ADShow UnityAD");

                    AdsUnityAdsController.instance.ADShow_UnityInterstitial1();

                    return;

                }

                else {

                    failedSlots++;
                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 3)
            {

                rotationCount++;

                if (AdsChartboostController.instance.ADShow_Chartboost())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                        "Chartboost Ad show",

                        1f

                    );

                    Flurry.Instance.LogEvent("Chartboost Ad show");

                    AdsChartboostController.instance.ADShow_Chartboost1();

                    failedSlots = 0;

                    return;

                }

                else
                {

                    AdsChartboostController.instance.AdsRequests1_Chartboost();

                    failedSlots++;

                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }
            if (rotationCount % rotationSlots == 4)
            {

                rotationCount++;

                if (IronSource.Agent.isInterstitialReady())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "ironSource Ad show",

                            1f

                        );

                    Flurry.Instance.LogEvent("ironSource Ad show");

                    IronSource.Agent.showInterstitial();

                    failedSlots = 0;

                    return;

                }

                else

                {

                    IronSource.Agent.loadInterstitial();

                    failedSlots++;

                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }
                }

            }

            if (rotationCount % rotationSlots == 5)
            {

                rotationCount++;

                if (AppLovin.HasPreloadedInterstitial())

                {

                    if (FB.IsInitialized)

                        FB.LogAppEvent(

                            "aplovin Ad show",

                            1f

                        );

                    Flurry.Instance.LogEvent("aplovin Ad show");

                    failedSlots = 0;

                    return;

                }

                else
                {

                    failedSlots++;

                    if (failedSlots >= failedSlotLimit)
                    {
                        failedSlots = 0;

                        ADShow_MyinterstitialExitAD(event1);

                        return;
                    }

                }

            }

            // Recursive retry: slot 1 only counts up failedSlots, so a run of slots with nothing
            // ready recurses until failedSlots reaches 12.
            Event_video_ad_show(event1);
        }


    }

    /// <summary>
    /// The caller's event1 string is passed through as the Mopub ad unit id. Purchasers get false
    /// without any Mopub call.
    /// </summary>
    public bool event_custombanners(string adUnitId)
    {
        if (!USER_DATA.isPurchsed)
        {
            return AdsMopubEventController.ShowInterstitial(adUnitId);
        }
        else
        {
            return false;
        }
    }



    //Low Priority for full screen AD and fall back ad loading

    public void ADShow_MyinterstitialExitAD(string event1)
    {
        // Each call tries fallback steps from where the last call stopped. The step tests are
        // consecutive ifs, so a failed step drops into the next one in the same call.
        Debug.Log("static fullscreen AD");

        if (FB.IsInitialized)

            FB.LogAppEvent(

                "ADShow Not AT ALL",

                1f

            );

        Flurry.Instance.LogEvent("ADShow Not AT ALL");

        // fallbackStep walks the in-house fallbacks in turn: 0 StartApp, 1 gif scene, 2 saved
        // full-screen image, 3 Mopub custom interstitial. It keeps its value between calls, so
        // each call resumes where the last one stopped.
        if (fallbackStep == 0)

        {

            // fallbackTries counts fallback steps tried since one last showed. Reaching
            // fallbackLimit (6) ends the attempt without showing anything, which stops the
            // recursion at the end.
            fallbackStep++;

            fallbackTries++;

            // fallbackStep and fallbackTries have already advanced, so a purchased "no banners"
            // user still moves on to the next step on the next call.
            if (USER_DATA.USER_OFF_ALL_BANNER_PURCAHSED)
            { return; }

            // Purchasers of banner removal have already returned above, so this readiness test
            // runs only for other users.
            if (AdsStartappAdController.instance.is_interstAvailable)

            {

                if (FB.IsInitialized)

                    FB.LogAppEvent(

                        "ADShow StartApp",

                        1f

                    );

                Flurry.Instance.LogEvent("ADShow StartApp");

                AdsStartappAdController.instance.ShowInterstitial_IfLoaded();

                // A success resets fallbackTries but leaves fallbackStep advanced, so the next
                // fallback starts at the gif step.
                fallbackTries = 0;

                return;

            }

            else {

                // Starts a StartApp request for a later call. Control then continues into step 1,
                // because fallbackStep is now 1.
                AdsStartappAdController.instance.RequestInterstitial();

                // The == test only fires on the exact count. fallbackTries is reset to 0 at every
                // success or limit.
                if (fallbackTries == fallbackLimit)

                {

                    fallbackTries = 0;

                    return;

                }
            }

        }

        if (fallbackStep == 1)

        {

            fallbackStep++;

            fallbackTries++;

            // Both the user's gif list and the loaded gif set must be non-empty, and
            // MyGifHandler.instance must exist.
            if (USER_DATA.USER_GUESS_GIF.Count > 0 && MyGifHandler.instance.Gifs.allGifs.Count > 0)
            {

                if (FB.IsInitialized)

                    FB.LogAppEvent(

                        "ADShow Gif",

                        1f

                    );

                Flurry.Instance.LogEvent("ADShow Gif");

                hideAllBanner();

                // Banners are hidden first. Build index 2 then loads additively, so the current
                // scene stays loaded underneath.
                SceneManager.LoadScene(2, LoadSceneMode.Additive);

                fallbackTries = 0;

                return;

            }

            else

            {

                if (fallbackTries == fallbackLimit)

                {

                    fallbackTries = 0;

                    return;

                }

            }

        }

        if (fallbackStep == 2)

        {

            fallbackStep++;

            fallbackTries++;

            // Needs saved images in USER_DATA and the first image flagged available by
            // FuLLInster_ImageSaver.
            if (USER_DATA.USER_GUESS_IMAGE.Count > 0 && FuLLInster_ImageSaver.instance.is_firstAvailable)

            {

                if (FB.IsInitialized)

                    FB.LogAppEvent(

                        "ADShow fullscreen",

                        1f

                    );

                Flurry.Instance.LogEvent("ADShow fullscreen");

                hideAllBanner();

                // Build index 3 loads additively, the same way as the gif step.
                SceneManager.LoadScene(3, LoadSceneMode.Additive);

                fallbackTries = 0;

                return;

            }

            else
            {

                if (fallbackTries == fallbackLimit)

                {

                    fallbackTries = 0;

                    return;

                }
            }

        }

        if (fallbackStep == 3)

        {

            fallbackStep++;

            fallbackTries++;

            // isPurchsed is checked here and again inside event_custombanners, so a purchaser
            // always fails this step.
            if (!USER_DATA.isPurchsed && event_custombanners(event1))

            {

                if (FB.IsInitialized)

                    FB.LogAppEvent(

                        "ADShow Mopub request",

                        1f

                    );

                Flurry.Instance.LogEvent("ADShow Mopub request");

                fallbackTries = 0;

                return;

            }

            else

            {

                if (fallbackTries == fallbackLimit)

                {

                    fallbackTries = 0;

                    return;

                }
            }

        }

        // After the last step, fallbackStep wraps to 0 and the method calls itself to try again
        // from StartApp. It stops only when something shows or fallbackTries reaches fallbackLimit.
        // Example: from fallbackTries = 0 with nothing available, steps run 0,1,2,3, then the wrap,
        // then steps 0,1; fallbackTries reaches 6 at the second step and returns.
        if (fallbackStep >= 4)
        {

            fallbackStep = 0;

            if (fallbackTries == fallbackLimit)

            {

                fallbackTries = 0;

                return;

            }

            // The recursion restarts at StartApp with fallbackTries carried over, so one top-level
            // call runs at most fallbackLimit steps when nothing succeeds.
            ADShow_MyinterstitialExitAD(event1);

        }

    }



    //Clears reward listeners and shows an ironSource video if one is ready

    void AdsShow_IronSource_FirstVideo()
    {
        // Clears every videocomplete subscriber before anything is shown, so only handlers added
        // after this call hear about the reward.
        RemoveRewardEvent();

        if (FB.IsInitialized)

            FB.LogAppEvent(

                "First RewardVideo Call",

                1f

            );

        Flurry.Instance.LogEvent("First RewardVideo Call");

        // Shows an ironSource rewarded video when one is available. Otherwise nothing is loaded or
        // returned.
        if (IronSource.Agent.isRewardedVideoAvailable())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "RewardVideo ironsource",

                    1f

                );

            Flurry.Instance.LogEvent("RewardVideo ironsource");

            IronSource.Agent.showRewardedVideo();

        }

    }

    

    //video ad failure

    void ADShow_FaiLLVideoAD()
    {
        // Logs each network's video readiness on one line before the chain below runs.
        Debug.Log("fb-" + AdsFB_RewardVideoController.instance.isLoaded + "Un-" + AdsUnityAdsController.instance.ADShow_UnityVideoAd() + "St-" + AdsStartappAdController.instance.is_videoAvailble + "Ad-" + AdsManagerMainMenu.instance.check_VideoAdmob + "Mp-" + AdsMopubEventController.instance.isAvailable_VideoAd + "Irs-" + IronSource.Agent.isRewardedVideoAvailable () + "Applo-" + AppLovin.IsIncentInterstitialReady ());

        // Stops at the first network that already has a video ready. Each network passed on the
        // way gets a load request where one exists. Example: Facebook not loaded and Unity ready
        // starts a Facebook load and then returns.
        if (AdsFB_RewardVideoController.instance.isLoaded) { return; }

        AdsFB_RewardVideoController.instance.LoadRewardedVideo();

        if (AdsUnityAdsController.instance.ADShow_UnityVideoAd()) { return; }

        if (AdsManagerMainMenu.instance.check_VideoAdmob) { return; }

		// Reached only when neither Facebook, Unity nor AdMob has a ready video.
		AdsManagerMainMenu.instance.LoadAdmobVideo ();

        if (AdsMopubEventController.instance.isAvailable_VideoAd) { return; }

        // A Mopub request is made only for users who have not purchased.
        if (!USER_DATA.isPurchsed)

            AdsMopubEventController.RequestRewardedVideoAdUnityId(AdsMopubEventController.AD_UNIT_ID_REWARDEDVIDEO);

        if (IronSource.Agent.isRewardedVideoAvailable()) { return; }
    }


   

    public void AdsShow_IronSource_VideoAndImageEvent()
    {
        if (FB.IsInitialized)

            FB.LogAppEvent(

                "First RewardVideo Call",

                1f

            );

        Flurry.Instance.LogEvent("First RewardVideo Call");

        // Everything after the logging runs only when USER_ERROR_IRONSOURCE is true. Only then is
        // an available ironSource video shown.
        if (!USER_DATA.USER_ERROR_IRONSOURCE) { return; }

        if (IronSource.Agent.isRewardedVideoAvailable())

        {

            if (FB.IsInitialized)

                FB.LogAppEvent(

                    "RewardVideo ironsource",

                    1f

                );

            Flurry.Instance.LogEvent("RewardVideo ironsource");

            IronSource.Agent.showRewardedVideo();

            return;

        }

    }



    //startapp

    void AdsStartApp_rewardedVideo_Request()
    {
        // Users who bought banner removal skip both the log and the StartApp rewarded request.
        if (USER_DATA.USER_OFF_ALL_BANNER_PURCAHSED) { return; }

        if (FB.IsInitialized)

            FB.LogAppEvent(

                "RewardVideo StartApp",

                1f

            );

        Flurry.Instance.LogEvent("RewardVideo StartApp");

		AdsStartappAdController.instance.RequestRewardedVideo();

    }



    public void RewardGiving()
    {
        // Raises videocomplete for its current subscribers, then calls ADShow_FaiLLVideoAD so
        // another video is requested for the next reward.
        Debug.Log("Manager Controller Give Reward.");

        if (FB.IsInitialized)

            FB.LogAppEvent(

                "Video Reward",

                1f

            );

        Flurry.Instance.LogEvent("Video Reward");

        // The null check avoids an exception when RemoveRewardEvent has cleared every listener.
        if (videocomplete != null)

            videocomplete(null, null);

        ADShow_FaiLLVideoAD();
    }

    //Hides the in-house ad dialog

    public void HideAdDialog()
    {
        // Deactivates both in-house ad panels on the Elnovexlocal instance. That instance and both
        // panels must exist, and nothing in this class reactivates them.
        Elnovexlocal.Elnovexlocal_ins.NativePopup.SetActive(false);

        Elnovexlocal.Elnovexlocal_ins.panelhomead.SetActive(false);
    }



    public void RemoveRewardEvent()
    {
        // Assigning null inside the declaring class clears the whole invocation list, so every
        // handler is dropped, not just one.
        videocomplete = null;
    }
}
