/*
 * Checks ads and purchases through the Play helpers. The first test starts the menu as a phone and
 * counts banners and shown interstitials before and after the ads-removed pref is set. The second
 * writes a product number into JCBridge.inAppRequest and reads back inAppResponse and the prefs.
 * Frames are advanced after each request because the bridge fields change only on later frames.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsAndPurchasesTests
{
	[Fact]
	public void AdManagerShowsTheCrashInterstitialUntilAdsAreRemoved()
	{
		Play.Start("Menu", true);
		Play.Frames(1);
		Assert.True(GoogleMobileAd.IsInited);
		Assert.Single(GoogleMobileAd.Banners);
		Assert.True(GoogleMobileAd.IsInterstitialReady);
		JCBridge.LaunchAdInterstitial();
		Play.Frames(1);
		// One interstitial is counted as shown, and another is still ready afterwards.
		Assert.Equal(1, GoogleMobileAd.InterstitialsShown);
		Assert.True(GoogleMobileAd.IsInterstitialReady);

		PlayerPrefs.SetInt(JCBridge.IS_ADS_REMOVED, 1);
		Play.Load("Menu");
		Play.Frames(1);
		Assert.Empty(GoogleMobileAd.Banners);
		JCBridge.LaunchAdInterstitial();
		Play.Frames(1);
		// The count stays at 1, because with ads removed the request shows nothing.
		Assert.Equal(1, GoogleMobileAd.InterstitialsShown);

		// Starting fresh with the pref already set means the ad SDK is never initialised.
		Play.Start("Menu", true, (JCBridge.IS_ADS_REMOVED, 1));
		Play.Frames(1);
		Assert.False(GoogleMobileAd.IsInited);
		Assert.Empty(GoogleMobileAd.Banners);
	}

	[Fact]
	public void PurchasesUnlockOnlyWhenTheStoreAnswersPaid()
	{
		Play.Start("Shop", true);
		JCBridge.inAppRequest = 3;
		Play.Frames(1);
		Assert.Equal(0, JCBridge.inAppRequest);
		// The answer takes two frames: -1 while waiting, then 0 for unpaid, and the vehicle stays
		// locked.
		Assert.Equal(-1, JCBridge.inAppResponse);
		Play.Frames(1);
		Assert.Equal(0, JCBridge.inAppResponse);
		Assert.Equal(0, Play.Pref("vehicleStatus3"));

		UM_InAppPurchaseManager.Client.AnswerPaid = true;
		JCBridge.inAppRequest = 3;
		Play.Frames(2);
		Assert.Equal(1, Play.Pref("vehicleStatus3"));

		new GameObject("ads").AddComponent<LocalAdManager>();
		Play.Frames(1);
		Assert.Single(GoogleMobileAd.Banners);
		JCBridge.inAppRequest = 1;
		Play.Frames(2);
		Assert.Equal(1, Play.Pref(JCBridge.IS_ADS_REMOVED));
		Assert.Equal(1, JCBridge.isAdsRemovedVal);
		Assert.Empty(GoogleMobileAd.Banners);

		JCBridge.inAppRequest = 8;
		Play.Frames(2);
		Assert.Equal(0, JCBridge.inAppRequest);
		Assert.Equal(0, JCBridge.inAppResponse);
	}
}
