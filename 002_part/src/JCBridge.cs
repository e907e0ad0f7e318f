using UnityEngine;

/// <summary>
/// The game's bridge between its screens and the ad and purchase managers: screens raise
/// requests here, LocalAdManager, LocalPaymentManager and InAppHandler act on them.
/// </summary>
public class JCBridge {

	public const string IS_ADS_REMOVED = "IS_ADS_REMOVED";

	// 1 removes the ads, 2 to 7 unlock that bike; LocalPaymentManager buys product inAppRequest.
	public static int inAppRequest;
	// The product bought (1 based), -1 when the purchase failed; InAppHandler clears it.
	public static int inAppResponse;
	public static int isAdsRemovedVal;
	public static bool interstitialLaunch;
	public static bool rewardvideoAdLaunched;

	public static void LaunchAdInterstitial(){
		interstitialLaunch = true;
	}
}
