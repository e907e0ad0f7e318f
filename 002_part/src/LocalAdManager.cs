/*
 * Drives banner, interstitial and rewarded-video ads through the GoogleMobileAd wrapper, gated by
 * the saved ads-removed flag. Awake reads that flag and initialises the ad SDK only when ads are
 * on or rewarded video is allowed. Start then creates the banner, preloads an interstitial and
 * subscribes to ad and remove-ads events. Update polls launch flags in JCBridge and shows the
 * requested ad, reloading one that is not ready or has just closed. OnDestroy removes every
 * handler it may have added.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class LocalAdManager : MonoBehaviour {

	public delegate void AdRewarded();
	public static event AdRewarded OnAdRewarded;

	/// <summary>
	/// Static, so it is shared across instances and scenes; CreateBannerAd builds a banner only
	/// while this is null, and DestroyBannerAd sets it back to null.
	/// </summary>
	private static GoogleMobileAdBanner banner1;
	private static bool isSubscribe=false;

	/// <summary>
	/// While this is false, rewarded-video events are never subscribed and LoadRewardVideoAd never
	/// loads.
	/// </summary>
	private static bool allowRewardVideoToLoad = false;
	void Awake () {
		JCBridge.isAdsRemovedVal= PlayerPrefs.GetInt(JCBridge.IS_ADS_REMOVED);
		if(JCBridge.isAdsRemovedVal ==0 || allowRewardVideoToLoad){
			if(!GoogleMobileAd.IsInited)
				GoogleMobileAd.Init();
		}else{
			if(banner1!=null)
				DestroyBannerAd();
		}
		
	}
	
	void Start () {
		AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_DEV_KEY_HERE");
		AppsFlyer.setAppID ("com.Landelin.Dirtbikemotocrossstunts"); 
		AppsFlyer.init ("APPSFLYER_DEV_KEY_PLACEHOLDER", "AppsFlyerTrackerCallbacks");

		
		if(JCBridge.isAdsRemovedVal == 0){
			CreateBannerAd();
			LoadInterstitialAd();
			SubscribeToRemoveAdsEvent();
			SubscribeToAdsEvents();
		}


		if (allowRewardVideoToLoad) {
		SubscribeToRewardAdsEvents ();
		LoadRewardVideoAd ();
	} else {
			Debug.Log (	"...............finishedRewardVideoAd");
	}
	}
	
	void Update () {
		// The ads-removed check guards only the interstitial block; the rewarded-video flag below
		// is handled whatever that value is.
		if (JCBridge.isAdsRemovedVal == 0)
		if (JCBridge.interstitialLaunch) {
			// Clearing the flag before showing means each request is acted on once.
			JCBridge.interstitialLaunch = false;
			ShowInterstitialAd();		
		}
		if(JCBridge.rewardvideoAdLaunched){
			JCBridge.rewardvideoAdLaunched = false;
			ShowRewardVideoAd();
		}
		
	}



	private void SubscribeToRewardAdsEvents() {
		GoogleMobileAd.OnRewardedVideoLoaded += OnRewardedVideoLoaded;
		GoogleMobileAd.OnRewarded += OnRewarded;
		GoogleMobileAd.OnRewardedVideoAdClosed += OnRewardedVideoAdClosed;
		GoogleMobileAd.OnRewardedVideoAdFailedToLoad += OnRewardedVideoAdFailedToLoad;
			
	}


	private void SubscribeToRemoveAdsEvent() {
		
		// A completed ad-removal purchase in InAppHandler then tears down the banner at once.
		InAppHandler.OnRemoveAds +=DestroyBannerAd;
	}

	private void SubscribeToAdsEvents() {
		GoogleMobileAd.AddTestDevices(new string[] {
			"54823ba52d5755a2e4d8ed062c50a581", "a5a5ff4c974c0e72dcee000d8cc96d25"});
		GoogleMobileAd.OnInterstitialLoaded += OnInterstitialLoaded;
		GoogleMobileAd.OnInterstitialFailedLoading += OnInterstitialFailedLoading;
		GoogleMobileAd.OnInterstitialClosed += OnInterstitialClosed;
	}
	
	private void CreateBannerAd() {
			if(banner1 == null)
				banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter,GADBannerSize.SMART_BANNER);

		
}
	
	private void LoadInterstitialAd() 	{
		if (Application.isMobilePlatform && !GoogleMobileAd.IsInterstitialReady) {
			GoogleMobileAd.LoadInterstitialAd();
			
		}
	}

	private void LoadRewardVideoAd() 	{

		if (allowRewardVideoToLoad && Application.isMobilePlatform && !GoogleMobileAd.IsRewardedVideoReady) {
			GoogleMobileAd.LoadRewardedVideo();
			print("Loading Reward video");
		}
		
	}

	private void ShowInterstitialAd() {
		if (GoogleMobileAd.IsInterstitialReady) {
			GoogleMobileAd.ShowInterstitialAd();
		} else {
			// If the interstitial is not ready, a load is started instead, so a later request can
			// show it.
			LoadInterstitialAd();
		}
	}

	private void ShowRewardVideoAd(){
		if (GoogleMobileAd.IsRewardedVideoReady) {
			print ("........RewardedVideoReadyToShow");
			GoogleMobileAd.ShowRewardedVideo();
		} else {
			print ("........LoadRewardAdAndShow");
			LoadRewardAdAndShow();
		}
	}
	private void LoadRewardAdAndShow() {
		GoogleMobileAd.StartRewardedVideo();
	}
	private void OnInterstitialLoaded() {
		print("........OnInterstitialLoaded");
	}
	
	private void OnInterstitialFailedLoading() {
		print("........OnInterstitialFailedLoading");
	}
	
	private void OnInterstitialClosed() {
		print("........OnInterstitialClosed");
		// Preload the next interstitial so it is ready for the following launch request.
		LoadInterstitialAd();
	}
	private void OnRewardedVideoLoaded() {
		Debug.Log("*********OnRewardedVideoLoaded");
		
	}
	private void OnRewardedVideoAdClosed() {
		Debug.Log("*********OnRewardedVideoAdClosed");
		// Queue the next video, but only if rewarded video is allowed.
		LoadRewardVideoAd();
	}
	private void OnRewardedVideoAdFailedToLoad(int i) {
		Debug.Log("*********OnRewardedVideoAdFailedToLoad");
		
	}
	/// <summary>
	/// Listeners are told about the reward first, then the next video is queued.
	/// </summary>
	private void OnRewarded(string str,int i){
		if (OnAdRewarded != null) {
			OnAdRewarded ();				
		}
		LoadRewardVideoAd ();
		Debug.Log("OnRewarded "+str+" i "+i);
	}


	void DestroyBannerAd(){
		Debug.Log("REmoveAdssDestroyed..............");
		GoogleMobileAd.DestroyBanner(banner1.id);
		banner1 = null;
	}

	void OnDestroy(){
		GoogleMobileAd.OnInterstitialLoaded -= OnInterstitialLoaded;
		GoogleMobileAd.OnInterstitialFailedLoading -= OnInterstitialFailedLoading;
		GoogleMobileAd.OnInterstitialClosed -= OnInterstitialClosed;
		GoogleMobileAd.OnRewardedVideoLoaded -= OnRewardedVideoLoaded;
		GoogleMobileAd.OnRewarded -= OnRewarded;
		GoogleMobileAd.OnRewardedVideoAdClosed -= OnRewardedVideoAdClosed;
		GoogleMobileAd.OnRewardedVideoAdFailedToLoad -= OnRewardedVideoAdFailedToLoad;
		Debug.Log("UNSCBScribeDestroyBannerAd..............");
		InAppHandler.OnRemoveAds -=DestroyBannerAd;
		
		
	}
}
