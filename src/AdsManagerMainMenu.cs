/*
 * Manages Google Mobile Ads for one object that persists across scenes. It handles three banner
 * views (smart, standard bottom and medium rectangle), an interstitial that falls back through
 * three unit ids, native express views and the shared rewarded video. Start sets the singleton and
 * loads the video. Unless Elnovexlocal.Ads_purchase is set, Start also requests the interstitial
 * and the standard banner. Each banner request method creates and loads a new view, or shows the
 * existing one once its load handler has set its loaded flag; these flags are the state shared
 * between calls and callbacks. Most requests also need PelderixAdSdk.Configadmob.isadSmartEnable,
 * and rewards and dialog hiding go through AdsMainManagerController.instance.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManagerMainMenu : MonoBehaviour
{
	/// <summary>
	/// Set in Start rather than Awake, so it stays null until this object's first frame;
	/// HandleAdLoaded reads instance.is_admobban_show.
	/// </summary>
	public static AdsManagerMainMenu instance = null;
	/// <summary>
	/// Whether the standard banner is wanted on screen: showbanner sets it and hidebanners clears
	/// it, and HandleAdLoaded hides a freshly loaded banner unless it is true.
	/// </summary>
	public bool is_admobban_show{
		get;set;
	}

	//check Admob inte video is loaded
	public bool check_interestitialAdmob{
		get;set;
	}

	//check admob video is loaded
	public bool check_VideoAdmob{
		get;set;
	}

	/// <summary>
	/// The views are static and each is replaced by its request method, which destroys the previous
	/// view before creating a new one.
	/// </summary>
	public static BannerView bannerView;
	public static BannerView nml_bannerView;
	public static BannerView big_bannerView;
	public static InterstitialAd InterstitialView;
	public static NativeExpressAdView nativeExpressAdView;
	public static RewardBasedVideoAd rewardBasedVideo;

	/// <summary>
	/// Set to true only by HandleAdLoaded_Smart; once it is true, showBanner shows the existing
	/// view instead of requesting another.
	/// </summary>
	private bool isSmartBannerLoaded;

	/// <summary>
	/// Set by HandleAdLoaded and cleared by HandleAdFailedToLoad, so after a failure the next
	/// RequestAdBannerNml builds a fresh view.
	/// </summary>
	private bool isBannerLoaded;

	/// <summary>
	/// Set by HandleAdLoaded_BigBanner and cleared by HandleAdFailedToLoad_BigBanner; it decides
	/// whether showBanner3 loads or shows.
	/// </summary>
	private bool isBigBannerLoaded;

	/// <summary>
	/// Set by showbanner3 even before the big banner has loaded, and again when it loads.
	/// </summary>
	public static bool IsBigBannerShowing =false;

    void Awake()
    {
        // Awake runs before Start sets instance, so this object itself is kept across scene loads.
        DontDestroyOnLoad(gameObject);
    }

	/// <summary>
	/// The video is loaded before the purchase check, so buyers of ad removal still get rewarded
	/// video, but no interstitial or banner.
	/// </summary>
	void Start (){
		
		instance = this;
		is_admobban_show = false;
		check_interestitialAdmob = false;
		check_VideoAdmob = false;

		LoadAdmobVideo ();
		
		if (Elnovexlocal.Ads_purchase) {
			return;
		}
		
		requestInterestitial ();
		
		RequestAdBannerNml ();
		
	}
	

	
	public void showsmartbanner()
	{
		// Both conditions are needed; when the flag is true, bannerView is the view whose load
		// handler set it.
		if(PelderixAdSdk.Configadmob.isadSmartEnable && isSmartBannerLoaded )
		{
			bannerView.Show ();
		}

	}

	public void hidebanner()
	{
		if(PelderixAdSdk.Configadmob.isadSmartEnable && isSmartBannerLoaded )
		{
			bannerView.Hide ();
		}

	}


	public void showbanner()
	{
		

		// Setting is_admobban_show first keeps HandleAdLoaded from hiding this banner after a
		// later reload.
		if (PelderixAdSdk.Configadmob.isadSmartEnable && isBannerLoaded ){
			is_admobban_show = true;
			nml_bannerView.Show ();
		}
	}

	public void hidebanners()
	{

		// No loaded check here, unlike showbanner; HandleAdFailedToLoad also calls this to hide a
		// banner that failed.
		if (PelderixAdSdk.Configadmob.isadSmartEnable) {
			is_admobban_show = false;
			nml_bannerView.Hide ();
		}

	}

	public void showbanner3()
	{
		// The dialog from AdsMainManagerController is closed before the medium rectangle appears
		// on top, and only when the view has loaded.
		IsBigBannerShowing = true;
		if (isBigBannerLoaded)
		{
			AdsMainManagerController.instance.HideAdDialog ();
			AdsMainManagerController.instance.HideAdDialog ();
			big_bannerView.Show ();
		}

	}

	public void hideallbanner()
	{
		print ("hide big banner");
		// Hides only big_bannerView; the null check lets this run before showBanner3 has created
		// one.
		if (big_bannerView != null) {
			big_bannerView.Hide ();
		}
	}

	/// <summary>
	/// Standard bottom banner: while isBannerLoaded is false, each call destroys and re-creates the
	/// view and loads it; once loaded, a call only shows it.
	/// </summary>
	public void RequestAdBannerNml()
	{

		if (PelderixAdSdk.Configadmob.isadSmartEnable)
		{
			if (!isBannerLoaded)
			{
                Debug.Log("request to normal banner");
                if (nml_bannerView != null)
				{
					nml_bannerView.Destroy ();
				}
				nml_bannerView = new BannerView (PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_Banner, AdSize.Banner, AdPosition.Bottom);
				// Register for ad events.
				nml_bannerView.OnAdLoaded += HandleAdLoaded;
				nml_bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
				nml_bannerView.OnAdClosed += HandleAdClosed;
				nml_bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
				
				// Load a banner ad.
				AdRequest request = new AdRequest.Builder().Build();
				nml_bannerView.LoadAd(request);
			}
			else
			{
				showbanner();
			}
		}
	}

	/// <summary>
	/// Smart banner path, separate from showbanner (lowercase), which shows the standard bottom
	/// banner; buyers of ad removal get no request.
	/// </summary>
	public void showBanner()
	{
		if (Elnovexlocal.Ads_purchase) {
			return;
		}

		if(PelderixAdSdk.Configadmob.isadSmartEnable)
		{
			if (!isSmartBannerLoaded)
			{
				Debug.Log("request to smart banner");
				if(bannerView != null)
				{
					bannerView.Destroy();
				}
				bannerView = new BannerView(PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_SmartBanner, AdSize.SmartBanner, AdPosition.Bottom);
				// Register for ad events.
				bannerView.OnAdLoaded += HandleAdLoaded_Smart;
				bannerView.OnAdFailedToLoad += HandleAdFailedToLoad_Smart;
				bannerView.OnAdClosed += HandleAdClosed_Smart;
				bannerView.OnAdLeavingApplication += HandleAdLeftApplication_Smart;
				
				// Load a banner ad.
				AdRequest request = new AdRequest.Builder().Build();
				bannerView.LoadAd(request);
			}
			else
			{
				showsmartbanner();
			}
		}
	}

	/// <summary>
	/// Medium rectangle at the top left; HandleAdLoaded_BigBanner hides the dialog when it loads,
	/// and HandleAdFailedToLoad_BigBanner hands over to NativeAdTest when it fails.
	/// </summary>
	public void showBanner3()
	{

		if (Elnovexlocal.Ads_purchase) {
			return;
		}

		if(PelderixAdSdk.Configadmob.isadSmartEnable)
		{
			if (!isBigBannerLoaded)
			{
				Debug.Log("request to big banner");

				if(big_bannerView != null)
				{
					big_bannerView.Destroy();
				}
				big_bannerView = new BannerView(PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_Banner3, AdSize.MediumRectangle, AdPosition.TopLeft);
				// Register for ad events.
				big_bannerView.OnAdLoaded += HandleAdLoaded_BigBanner;
				big_bannerView.OnAdFailedToLoad += HandleAdFailedToLoad_BigBanner;
				big_bannerView.OnAdClosed += HandleAdClosed_BigBanner;
				big_bannerView.OnAdLeavingApplication += HandleAdLeftApplication_BigBanner;
				
				// Load a banner ad.
				AdRequest request = new AdRequest.Builder().Build();
				big_bannerView.LoadAd(request);
			}
			else
			{
				showbanner3 ();
			}
		}
	}


	//======================interestitial ad admob=================================




	private bool isMainInterstitialLoadFail;
	/// <summary>
	/// Both flags are reset by requestInterestitial and set in turn by
	/// Interstitial_HandleAdFailedToLoad to pick the next unit id.
	/// </summary>
	private bool isInterstitialLoadFail;


	/// <summary>
	/// Both flags start false, so LoadAdmobInterstitial picks AD_UNIT_ID_Interstitial; each failure
	/// sets the next flag and requests again, through InterestitialBackup to InterestitialBackupOne.
	/// </summary>
	public void requestInterestitial(){

		isMainInterstitialLoadFail = false;
		isInterstitialLoadFail = false;

		LoadAdmobInterstitial();
	}

	private void LoadAdmobInterstitial()
	{
		
		if(PelderixAdSdk.Configadmob.isadSmartEnable){

			// Initialize an InterstitialAd.

			if(check_interestitialAdmob){
				
				// A loaded but unshown interstitial is kept, so a repeated request does not
				// discard it.
				return;
			} 

			string ads_key = string.Empty;


        	// The old view is destroyed before its replacement is created; its handlers stay
        	// attached to the old object only.
        	if(InterstitialView != null){
				InterstitialView.Destroy ();
			}

			if(!isMainInterstitialLoadFail){
				
				ads_key = PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_Interstitial;
				
			}else if(!isInterstitialLoadFail){

				ads_key = PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_InterestitialBackup;

			}else{
				ads_key = PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_InterestitialBackupOne;
			}

            InterstitialView = new InterstitialAd(ads_key);
            // Register for ad events.
			InterstitialView.OnAdClosed += Interstitial_HandleAdClosed;
			InterstitialView.OnAdFailedToLoad += Interstitial_HandleAdFailedToLoad;
			InterstitialView.OnAdLoaded += Interstitial_HandleAdLoaded;
			InterstitialView.OnAdOpening += Interstitial_HandleAdOpened;
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the InterstitialAd with the request.
			InterstitialView.LoadAd(request);
		}
		
	}

	//show Interestitial
	public void showInterestitial(){
		
		Debug.Log ("show interestitial");
		
		// Nothing happens if no interstitial has loaded; the flag is set only by
		// Interstitial_HandleAdLoaded, so InterstitialView is not null when it is true.
		if(check_interestitialAdmob){

			// The flag is cleared before the show; the next interstitial is requested once this one
			// closes, since a request destroys the view on screen.
			check_interestitialAdmob = false;

			InterstitialView.Show();
			
		}
	}

	//normal banner========

	public void ShowNormalBannerBottom()
	{
		// The three native methods share nativeExpressAdView, so each call destroys whatever view
		// another one showed; this one is 300 by 250 at the bottom.
		if(PelderixAdSdk.Configadmob.isadSmartEnable)
		{

			if(nativeExpressAdView != null)
			{
				nativeExpressAdView.Destroy();
			}
			nativeExpressAdView = new NativeExpressAdView(PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_NativeId, new AdSize(300, 250), AdPosition.Bottom);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the native ad with the request.
			nativeExpressAdView.LoadAd(request);
		}
	}

	/// <summary>
	/// Unlike the other native methods, this does not check isadSmartEnable; the size is 320 by 150
	/// at the given position.
	/// </summary>
	public void showNativeAdMob(AdPosition position)
	{
		if(nativeExpressAdView != null)
		{
			nativeExpressAdView.Destroy();
		}
		nativeExpressAdView = new NativeExpressAdView(PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_NativeId, new AdSize(320, 150), position);
		AdRequest request = new AdRequest.Builder().Build();
		nativeExpressAdView.LoadAd(request);
	}

	public void showNativeAd5()
	{
		if(PelderixAdSdk.Configadmob.isadSmartEnable)
		{
			
			if(nativeExpressAdView != null)
			{
				nativeExpressAdView.Destroy();
			}
			// Same shared view, 320 by 320 at the bottom.
			nativeExpressAdView = new NativeExpressAdView(PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_NativeId, new AdSize(320, 320), AdPosition.Bottom);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the native ad with the request.
			nativeExpressAdView.LoadAd(request);
		}
	}

	public void hideNativeAd()
	{
		if(PelderixAdSdk.Configadmob.isadSmartEnable)
		{
			// The view is destroyed, not hidden, so showing it again means calling one of the
			// native methods, which creates a new view.
			nativeExpressAdView.Destroy();
		}
	}

	//======= Video =======

	public bool isRewardVideoLoaded(){
		// Asks the SDK directly rather than reading check_VideoAdmob; rewardBasedVideo is set only
		// once LoadAdmobVideo has run with isadSmartEnable.
		return rewardBasedVideo.IsLoaded ();
	}

	public void LoadAdmobVideo(){

		// A video already reported loaded is not requested again.
		if(PelderixAdSdk.Configadmob.isadSmartEnable && !check_VideoAdmob)
		{
			string rewardedVideoid = string.Empty+PelderixAdSdk.ConfigadmobIds.AD_UNIT_ID_Video;

			// RewardBasedVideoAd.Instance is a single shared object, so the handlers are removed
			// before they are added: each stays added once, however often this is called.
			rewardBasedVideo = RewardBasedVideoAd.Instance;
			rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
			rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
			rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
			rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
			rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
			rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;

			AdRequest request = new AdRequest.Builder().Build();
			// The unit id is passed with the request because the video object is shared and not
			// bound to one unit.
			rewardBasedVideo.LoadAd (request, rewardedVideoid);
		}
	}

	void HandleRewardBasedVideoOpened(object sender, EventArgs args){
		Debug.Log ("onvideo adopened");

	}
	
	void HandleRewardBasedVideoRewarded(object sender, Reward args){
		Debug.Log ("onvideo give reward");
		// The reward is granted on the SDK's rewarded event, not when the video closes.
		AdsMainManagerController.instance.RewardGiving ();

	}
	
	void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args){
		Debug.Log ("onvideo failedtoload");
		// Clearing the flag lets the next LoadAdmobVideo call request again.
		check_VideoAdmob = false;
	}
	
	void HandleRewardBasedVideoLoaded(object sender, EventArgs args){
		Debug.Log ("onvideo load");
		check_VideoAdmob = true;
	}

	public void showAdmobVideo()
	{
		if(PelderixAdSdk.Configadmob.isadSmartEnable)
		{
			// The SDK's own loaded state is checked here; clearing check_VideoAdmob after the show
			// lets the next LoadAdmobVideo request a new video.
			if (rewardBasedVideo.IsLoaded()) {
				rewardBasedVideo.Show();
				
				check_VideoAdmob = false;
			}
		}
	}

	public void BtnExitAdmobAds()
	{
		// Exits through Configmp only when google_iap is off; otherwise the call does nothing.
		if (!PelderixAdSdk.Configadmob.google_iap)
		{
			Configmp.ExitGames(Configmp.exitGameKey);
		}
	}

	//======== event ========== 

	//======banner event ========

	void HandleAdLoaded(object sender, EventArgs args)
	{
		isBannerLoaded = true;
		// Load state is shared with AdsMainManagerController through is_admobbaner; the banner is
		// then hidden unless showbanner asked for it.
		AdsMainManagerController.instance.is_admobbaner = true;
		if(!instance.is_admobban_show){
			hidebanners();
		}
		
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		isBannerLoaded = false;
		AdsMainManagerController.instance.is_admobbaner = false;
		// A failed banner is hidden and reported as unavailable, so the next RequestAdBannerNml
		// builds a new view.
		hidebanners();
		print ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	void HandleAdClosed(object sender, EventArgs args) { print("HandleAdClosed event received"); }
	
	void HandleAdLeftApplication(object sender, EventArgs args) { print("HandleAdLeftApplication event received"); }

	//=======big banner event =======
	void HandleAdLoaded_BigBanner(object sender, EventArgs args)
	{
        isBigBannerLoaded = true;
		IsBigBannerShowing = true;
		// The big banner's arrival closes the AdsMainManagerController dialog, as showbanner3
		// does.
		AdsMainManagerController.instance.HideAdDialog ();
		AdsMainManagerController.instance.HideAdDialog ();
		MonoBehaviour.print("BigHandleAdLoaded event received.");
	}

	void HandleAdFailedToLoad_BigBanner(object sender, AdFailedToLoadEventArgs args)
	{
		isBigBannerLoaded = false;

		// Records the failure on NativeAdTest.native_ins; if fbFail is already set, ChangePacket
		// runs, otherwise facebook_Load is tried.
		NativeAdTest.native_ins.admobFail = true;
		if (NativeAdTest.native_ins.fbFail) {
			NativeAdTest.native_ins.ChangePacket ();
		}
		else {
			NativeAdTest.native_ins.facebook_Load();
		}
		print("BigHandleFailedToReceiveAd event received with message: "+ args.Message);
	}

	void HandleAdClosed_BigBanner(object sender, EventArgs args) { print("BigHandleAdClosed event received"); }

	void HandleAdLeftApplication_BigBanner(object sender, EventArgs args) { print("BigHandleAdLeftApplication event received"); }

	//========smart banner event =========


	void HandleAdLoaded_Smart(object sender, EventArgs args)
	{
		isSmartBannerLoaded = true;
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	void HandleAdFailedToLoad_Smart(object sender, AdFailedToLoadEventArgs args)
	{
		// Failure leaves isSmartBannerLoaded unchanged, so a false flag lets the next showBanner
		// request again.
		print("HandleFailedToReceiveAd event received with message: "+ args.Message);
	}
	
	void HandleAdClosed_Smart(object sender, EventArgs args) { print("HandleAdClosed event received"); }
	
	void HandleAdLeftApplication_Smart(object sender, EventArgs args) { print("HandleAdLeftApplication event received"); }


    #region Interstitial callback handlers

	private void Interstitial_HandleAdLoaded(object sender, EventArgs e)
	{
		check_interestitialAdmob = true;
		MonoBehaviour.print("Interstitial_HandleAdLoaded event received.");
	}
	

	private void Interstitial_HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		check_interestitialAdmob = false;
		// Example: the main unit fails, so the backup is requested; it fails, so the second backup
		// is requested; if that fails too, both flags are set, neither branch runs and no retry
		// happens until requestInterestitial resets them.
		if (!isMainInterstitialLoadFail)
		{
			isMainInterstitialLoadFail = true;
			LoadAdmobInterstitial();
		}
		else if (!isInterstitialLoadFail)
		{
			isInterstitialLoadFail = true;
			LoadAdmobInterstitial();
		}

	}
	
	private void Interstitial_HandleAdOpened(object sender, EventArgs e)
	{
		
		// Cleared again on opening, so the ad is not reported as available while it is on screen.
		check_interestitialAdmob = false;
		
		MonoBehaviour.print("Interestital_HandleAdClosing event received");
	}
	
	private void Interstitial_HandleAdClosed(object sender, EventArgs e)
	{
		MonoBehaviour.print("Interstitial_HandleAdClosed event received");

		// Each close starts the chain again from the main unit.
		requestInterestitial ();
	}
	
	private void Interstitial_HandleAdLeftApplication(object sender, EventArgs e)
	{
		MonoBehaviour.print("Interstitial_HandleAdLeftApplication event received");
	}
	
    #endregion



}
