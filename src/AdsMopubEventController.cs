/*
 * Tracks MoPub ad availability for one persistent object, with a flag for each of three
 * interstitial units and one for rewarded video. MoPubManager event callbacks set a flag on load
 * and clear it on failure, show or expiry; OnEnable resets the flags and subscribes, and OnDisable
 * unsubscribes. Start creates the banner and requests the interstitials unless
 * USER_DATA.isPurchsed is set. Static helpers wrap MoPub calls; ShowInterstitial reads this
 * instance's flags and requests the unit again, and banner state goes to
 * AdsMainManagerController.instance.is_mpbaner.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsMopubEventController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the static helpers that read it work from the first frame.
    /// </summary>
    public static AdsMopubEventController instance;
	public bool isAvailable_SelectionAd{
		get;set;
	}
	public bool isAvailable_GpAd{
		get;set;
	}
	public bool isAvailable_ExitAd{
		get;set;
	}

	public bool isAvailable_VideoAd{
		get;set;
	}

	private bool isVideoComplete_VideoAd{
		get;set;
	}

    private int _InterstitialExitFailCnt = 0;
    private int _InterstitialGooglePlayFailCnt = 0;
    private int _InterstitialGameSelectionFailCnt = 0;
    private int _rewardVideoFailCnt = 0;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(instance);
    }
    
    void OnEnable()
    {
		// Resetting on each enable means availability comes only from events received while
		// subscribed.
		isAvailable_SelectionAd = false;
		isAvailable_GpAd = false;
		isAvailable_ExitAd = false;
		isAvailable_VideoAd= false;

        // Handlers are added on every enable and removed on disable, so each event fires once.
        MoPubManager.onAdLoadedEvent +=           onAdLoadedEvent;
        MoPubManager.onAdFailedEvent +=           onAdFailedEvent;
        
        MoPubManager.onInterstitialLoadedEvent +=   onInterstitialLoadedEvent;
        MoPubManager.onInterstitialFailedEvent +=   onInterstitialFailedEvent;
        MoPubManager.onInterstitialShownEvent +=    onInterstitialShownEvent;
        MoPubManager.onInterstitialExpiredEvent +=  onInterstitialExpiredEvent;
        
        MoPubManager.onRewardedVideoLoadedEvent += onRewardedVideoLoadedEvent;
        MoPubManager.onRewardedVideoFailedEvent += onRewardedVideoFailedEvent;
        MoPubManager.onRewardedVideoShownEvent +=   onRewardedVideoShownEvent;
        MoPubManager.onRewardedVideoClosedEvent +=  onRewardedVideoClosedEvent;
    }

    void OnDisable()
    {
        MoPubManager.onAdLoadedEvent -=           onAdLoadedEvent;
        MoPubManager.onAdFailedEvent -=           onAdFailedEvent;
        
        MoPubManager.onInterstitialLoadedEvent -=   onInterstitialLoadedEvent;
        MoPubManager.onInterstitialFailedEvent -=   onInterstitialFailedEvent;
        MoPubManager.onInterstitialShownEvent -=    onInterstitialShownEvent;
        MoPubManager.onInterstitialExpiredEvent -=  onInterstitialExpiredEvent;
        
        MoPubManager.onRewardedVideoLoadedEvent -= onRewardedVideoLoadedEvent;
        MoPubManager.onRewardedVideoFailedEvent -= onRewardedVideoFailedEvent;
        MoPubManager.onRewardedVideoShownEvent -=   onRewardedVideoShownEvent;
        MoPubManager.onRewardedVideoClosedEvent -=  onRewardedVideoClosedEvent;
    }

    /// <summary>
    /// Requests the banner and the three interstitial units, as AdsManagerMainMenu.Start requests
    /// Admob's. Users who paid are never shown Mopub ads.
    /// </summary>
    void Start()
    {
        if (USER_DATA.isPurchsed) { return; }

        MoPub.CreateBanner(Configmp.bannerKey);
        MoPub.RequestInterstitialAd(Configmp.AD_Selection);
        MoPub.RequestInterstitialAd(Configmp.AD_GooglePlay);
        MoPub.RequestInterstitialAd(Configmp.AD_Exit);
    }

    ////////////////////////////////////
    /// 1. Banner
    ////////////////////////////////////
    
    //이벤트 호출
    private void onAdLoadedEvent(float height)
	{
		
		print("onAdLoadedEvent. height: " + height);
        AdsMainManagerController.instance.is_mpbaner = true;

        // When Configmp.isShow is false, a banner that has just loaded is hidden again.
        if (!Configmp.isShow) {
            Configmp.hideBanner (Configmp.bannerKey);
        }
		
	}

    //이벤트 호출
    private void onAdFailedEvent(string error)
    {
        AdsMainManagerController.instance.is_mpbaner = false;
		print("onAdFailedEvent: " + error);
    }
    
    ////////////////////////////////////
    /// 2.Interstitial
    ////////////////////////////////////
    
    private void onInterstitialLoadedEvent(string adUnitId) {
		
		print("onInterstitialLoadedEvent: " + adUnitId);

		// The unit id is matched against the three Configmp keys; an id matching none changes no
		// flag.
		if(adUnitId == Configmp.AD_Selection){
			isAvailable_SelectionAd = true;
			_InterstitialGameSelectionFailCnt = 0;

		}else if(adUnitId == Configmp.AD_GooglePlay){
			isAvailable_GpAd = true;
			_InterstitialGooglePlayFailCnt = 0;
		}else if(adUnitId == Configmp.AD_Exit){
			isAvailable_ExitAd = true;
			_InterstitialExitFailCnt = 0;
		}
    }
    
    private void onInterstitialFailedEvent(string error) {
        
        print ("onInterstitialFailedEvent: " + error);

		// The failure event gives only an error message, so the unit id is parsed from it; a null
		// result is turned into an empty string by the concatenation.
		string intestital_id = string.Empty+getLastAddUnitIdFromString(error);

		if(intestital_id == Configmp.AD_Selection){
			isAvailable_SelectionAd = false;

        }else if(intestital_id == Configmp.AD_GooglePlay){
            isAvailable_GpAd = false;

        }else if(intestital_id == Configmp.AD_Exit)
        {
            isAvailable_ExitAd = false;

        }
    }
    
    private void onInterstitialShownEvent(string adUnitId) {
        
        print ("onInterstitialShownEvent: " + adUnitId);

		// Clearing the flag when shown stops ShowInterstitial from showing the same ad twice.
		if (adUnitId == Configmp.AD_Selection) {

			isAvailable_SelectionAd = false;

		}else if(adUnitId == Configmp.AD_GooglePlay){

			isAvailable_GpAd = false;

		}else if(adUnitId == Configmp.AD_Exit){

			isAvailable_ExitAd = false;

		}
    }
    
    private void onInterstitialExpiredEvent(string adUnitId) {
        
        print ("onInterstitialExpiredEvent: " + adUnitId);
		if(adUnitId == Configmp.AD_Selection){
			isAvailable_SelectionAd = false;
			
		}else if(adUnitId == Configmp.AD_GooglePlay){
			isAvailable_GpAd = false;

		}else if(adUnitId == Configmp.AD_Exit){
			isAvailable_ExitAd = false;

		}
    }

    ////////////////////////////////////
    /// 3.Video
    ////////////////////////////////////
    
    private void onRewardedVideoLoadedEvent(string adUnitId) {
		// The loaded event does not check the unit id, so one flag covers whatever rewarded unit
		// was requested.
		isAvailable_VideoAd = true;
		isVideoComplete_VideoAd = false;
        _rewardVideoFailCnt = 0;
        print ("onRewardedVideoLoadedEvent: " + adUnitId);
    }
    
    private void onRewardedVideoFailedEvent(string error)
	{
		isAvailable_VideoAd = false;
        print ("onRewardedVideoFailedEvent: " + error);
    }
    
    void onRewardedVideoShownEvent(string adUnitId)
	{		
		isAvailable_VideoAd = false;
        print ("onRewardedVideoShownEvent: " + adUnitId);
    }
    
    void onRewardedVideoClickedEvent(string adUnitId)
	{
        
        print ("onRewardedVideoClickedEvent: " + adUnitId);
    }
    
    void onRewardedVideoClosedEvent(string adUnitId)
	{
		// The reward runs whenever the video closes; no completion check is made here.
		AdsMainManagerController.instance.RewardGiving ();
        print ("onRewardedVideoClosedEvent" + adUnitId);
    }

    ////////////////////////////////////
    /// func
    ////////////////////////////////////
    string getLastAddUnitIdFromString(string error)
	{
		string error_str = error;
	  
		
		// Skips 9 characters after the last "Unit", then keeps text up to but not including the
		// last comma, which must come after them. Example: "Unit id: X1, failed" gives "X1".
		if(error_str.Contains("Unit") && error_str.LastIndexOf(",", StringComparison.Ordinal) >= error_str.LastIndexOf("Unit", StringComparison.Ordinal) + 9)
		{
			int index = error_str.LastIndexOf("Unit", StringComparison.Ordinal) + 9;
			
			error_str = error_str.Substring(index, error_str.Length-index);
			
			index = error_str.LastIndexOf(",", StringComparison.Ordinal) + 1;
			
			// Length-(Length-index+1) is index-1, the last comma's position. Example: "X1, failed"
			// has the comma at 2, so index is 3 and 10-(10-3+1) gives a length of 2, keeping "X1".
			return error_str.Substring(0, error_str.Length-(error_str.Length-index+1));

		}else{
			
			print ("value of string-"+error_str);

			// Callers get null when the message has no "Unit" or no comma after the skipped
			// characters.
			return null;

		}

	}
    
    ////////////////////////////////////
    /// calls
    ////////////////////////////////////
    public static string AD_UNIT_ID_BANNER_TOP { get { return Configmp.bannerKey; } }
    public static string AD_UNIT_ID_REWARDEDVIDEO = "mopub-rewarded-video";

    // True while the MoPub banner shows.
    public static bool isBannerLoaded;

    /// <summary>
    /// isBannerLoaded follows the last call to this method or hideBanner, not MoPub's load events.
    /// </summary>
    public static void DisplayBottomBanner(string adUnitId)
    {
        MoPub.ShowBanner(adUnitId, true);
        isBannerLoaded = true;
    }

    public static void hideBanner(string adUnitId)
    {
        MoPub.ShowBanner(adUnitId, false);
        isBannerLoaded = false;
    }

    public static void DisplayRewardedVideoAdUnityId(string adUnitId)
    {
        MoPub.ShowRewardedVideo(adUnitId);
    }

    public static void RequestRewardedVideoAdUnityId(string adUnitId)
    {
        MoPub.RequestRewardedVideo(adUnitId);
    }

    /// <summary>
    /// Shows that unit's interstitial when its flag says it is available, and answers whether it
    /// did. The unit is requested again either way, so a later call can show it.
    /// </summary>
    public static bool ShowInterstitial(string adUnitId)
    {
        // Only the flag for the matching unit counts; an id that is none of the three returns
        // false but is still requested.
        bool available = (adUnitId == Configmp.AD_Selection && instance.isAvailable_SelectionAd)
            || (adUnitId == Configmp.AD_GooglePlay && instance.isAvailable_GpAd)
            || (adUnitId == Configmp.AD_Exit && instance.isAvailable_ExitAd);
        if (available)
        {
            MoPub.ShowInterstitialAd(adUnitId);
        }
        MoPub.RequestInterstitialAd(adUnitId);
        return available;
    }
}
