// Stand-in for the mobile ad plug-in (namespace GoogleMobileAds.Api): kept in memory, no network.
// Banners get ids; the interstitial and the rewarded video load at once and raise their events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum GADBannerSize { BANNER, SMART_BANNER }

	public class GoogleMobileAdBanner
	{
		public int id;
		public TextAnchor anchor;
		public GADBannerSize size;
	}

	public static class GoogleMobileAd
	{
		static int nextId = 1;
		public static readonly Dictionary<int, GoogleMobileAdBanner> Banners = new Dictionary<int, GoogleMobileAdBanner>();
		public static int InterstitialsShown;

		public static bool IsInited { get; private set; }
		public static bool IsInterstitialReady { get; private set; }
		public static bool IsRewardedVideoReady { get; private set; }

		public static event Action OnInterstitialLoaded, OnInterstitialFailedLoading, OnInterstitialClosed;
		public static event Action OnRewardedVideoLoaded, OnRewardedVideoAdClosed;
		public static event Action<string, int> OnRewarded;
		public static event Action<int> OnRewardedVideoAdFailedToLoad;

		/// <summary>Forgets all state; for the host and the tests.</summary>
		public static void Reset()
		{
			IsInited = IsInterstitialReady = IsRewardedVideoReady = false;
			Banners.Clear();
			InterstitialsShown = 0;
			OnInterstitialLoaded = OnInterstitialFailedLoading = OnInterstitialClosed = null;
			OnRewardedVideoLoaded = OnRewardedVideoAdClosed = null;
			OnRewarded = null;
			OnRewardedVideoAdFailedToLoad = null;
		}

		public static void Init() => IsInited = true;

		/// <summary>
		/// Ignores the ids, whereas the plug-in registers them as test devices.
		/// </summary>
		public static void AddTestDevices(string[] ids) { }

		public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
		{
			var banner = new GoogleMobileAdBanner { id = nextId++, anchor = anchor, size = size };
			Banners[banner.id] = banner;
			return banner;
		}

		public static void DestroyBanner(int id) => Banners.Remove(id);

		public static void LoadInterstitialAd()
		{
			if (!IsInited) { OnInterstitialFailedLoading?.Invoke(); return; }
			IsInterstitialReady = true;
			OnInterstitialLoaded?.Invoke();
		}

		public static void ShowInterstitialAd()
		{
			if (!IsInterstitialReady) return;
			IsInterstitialReady = false;
			InterstitialsShown++;
			OnInterstitialClosed?.Invoke();
		}

		public static void LoadRewardedVideo()
		{
			if (!IsInited) { OnRewardedVideoAdFailedToLoad?.Invoke(0); return; }
			IsRewardedVideoReady = true;
			OnRewardedVideoLoaded?.Invoke();
		}

		public static void ShowRewardedVideo()
		{
			if (!IsRewardedVideoReady) return;
			IsRewardedVideoReady = false;
			OnRewarded?.Invoke("reward", 1);
			OnRewardedVideoAdClosed?.Invoke();
		}

		public static void StartRewardedVideo()
		{
			LoadRewardedVideo();
			ShowRewardedVideo();
		}
	}
}
