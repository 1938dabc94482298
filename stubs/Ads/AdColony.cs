// Stand-in for the AdColony SDK: configuring and requesting do nothing, so no interstitial ad ever arrives.
using System;
using System.Collections.Generic;

namespace AdColony
{
	public enum AdOrientationType { AdColonyOrientationLandscape }

	public class Zone { }

	public class InterstitialAd { public bool Expired; }

	public class AppOptions
	{
		public AdOrientationType AdOrientation;
		public string ToJsonString() { return "{\"orientation\":\"" + AdOrientation + "\"}"; }
	}

	public class AdOptions
	{
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public static class Ads
	{
		public static event Action<List<Zone>> OnConfigurationCompleted;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<InterstitialAd> OnExpiring;
		public static event Action<string, bool, string, int> OnRewardGranted;

		/// <summary>
		/// Only logs. Unlike the AdColony SDK, nothing here ever raises OnConfigurationCompleted or
		/// any ad event.
		/// </summary>
		public static void Configure(string appId, AppOptions appOptions, string[] zoneIds) { UnityEngine.Debug.Log("AdColony: not available"); }
		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions) { }
		public static void ShowAd(InterstitialAd ad) { }
	}
}
