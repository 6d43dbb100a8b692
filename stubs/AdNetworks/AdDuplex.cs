// Stand-in for the AdDuplex ad plug-in's bridge: banners and medium ads load on the next frame, unless
// AdNetworkFill says AdDuplex has no fill.
using System;
using UnityEngine;

namespace RRAdDuplex
{
	/// <summary>
	/// Logs each create and remove call and answers a create through AdNetworkFill, firing the
	/// banner or medium loaded or failed event; show calls and interstitial removal do nothing
	/// here.
	/// </summary>
	public static class AdDuplexBridge
	{
		public static Action<string> bannerAdClicked;
		public static Action<string> bannerAdClosedEvent;
		public static Action<string> bannerAdLoadedEvent;
		public static Action<string, string> bannerAdFailedEvent;
		public static Action<string> mediumAdClicked;
		public static Action<string> mediumAdClosedEvent;
		public static Action<string> mediumAdLoadedEvent;
		public static Action<string, string> mediumAdFailedEvent;
		public static Action<string> interstitialAdClicked;
		public static Action<string> interstitialAdClosedEvent;
		public static Action<string> interstitialAdLoadedEvent;
		public static Action<string, string> interstitialAdFailedEvent;

		public static void CreateBannerAd(string aAppID, int aWidth, int aHeight, bool aTesting)
		{
			Debug.Log("AdDuplexBridge: banner " + aWidth + "x" + aHeight + " for " + aAppID);
			AdNetworkFill.Answer("AdDuplex", () => bannerAdLoadedEvent?.Invoke(aAppID), () => bannerAdFailedEvent?.Invoke(aAppID, "No ad available"));
		}

		public static void ShowBannerAd()
		{
		}

		public static void RemoveBannerAd()
		{
			Debug.Log("AdDuplexBridge: banner removed");
		}

		public static void CreateMediumAd(string aAppID, int aWidth, int aHeight, bool aTesting)
		{
			Debug.Log("AdDuplexBridge: medium ad " + aWidth + "x" + aHeight + " for " + aAppID);
			AdNetworkFill.Answer("AdDuplex", () => mediumAdLoadedEvent?.Invoke(aAppID), () => mediumAdFailedEvent?.Invoke(aAppID, "No ad available"));
		}

		public static void ShowMediumAd()
		{
		}

		public static void RemoveMediumAd()
		{
			Debug.Log("AdDuplexBridge: medium ad removed");
		}

		public static void RemoveInterstitialAd()
		{
		}
	}
}
