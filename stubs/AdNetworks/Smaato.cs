// Stand-in for the Smaato ad plug-in's bridge: banners and interstitials become available on the next frame,
// unless AdNetworkFill says Smaato has no fill.
using System;
using UnityEngine;

namespace RRSmaato
{
	/// <summary>
	/// Create calls hand the ad space id, as text, through AdNetworkFill as Smaato to the available
	/// or error event; show and remove calls only log, and no medium ad event is raised.
	/// </summary>
	public static class SmaatoBridge
	{
		public static Action<string> bannerAdAvailableEvent;
		public static Action<string> bannerAdClickEvent;
		public static Action<string, string, string> bannerAdErrorEvent;
		public static Action<string> mediumAdAvailableEvent;
		public static Action<string> mediumAdClickEvent;
		public static Action<string, string, string> mediumAdErrorEvent;
		public static Action<string> interstitialAdAvailableEvent;
		public static Action<string> interstitialAdClickEvent;
		public static Action<string, string, string> interstitialAdErrorEvent;

		public static void CreateBannerAd(int aPublisherID, int aAdSpaceID, int aWidth, int aHeight, bool aTesting)
		{
			Debug.Log("SmaatoBridge: banner " + aWidth + "x" + aHeight + " in ad space " + aAdSpaceID + " for " + aPublisherID);
			string id = aAdSpaceID.ToString();
			AdNetworkFill.Answer("Smaato", () => bannerAdAvailableEvent?.Invoke(id), () => bannerAdErrorEvent?.Invoke(id, "NO_AD_AVAILABLE", "No ad available"));
		}

		public static void ShowBannerAd()
		{
			Debug.Log("SmaatoBridge: banner shown");
		}

		public static void RemoveBannerAd()
		{
			Debug.Log("SmaatoBridge: banner removed");
		}

		public static void RemoveMediumAd()
		{
			Debug.Log("SmaatoBridge: medium ad removed");
		}

		public static void CreateInterstitialAd(int aPublisherID, int aAdSpaceID, bool aTesting)
		{
			string id = aAdSpaceID.ToString();
			AdNetworkFill.Answer("Smaato", () => interstitialAdAvailableEvent?.Invoke(id), () => interstitialAdErrorEvent?.Invoke(id, "NO_AD_AVAILABLE", "No ad available"));
		}

		public static void ShowInterstitialAd()
		{
			Debug.Log("SmaatoBridge: interstitial shown");
		}

		public static void RemoveInterstitialAd()
		{
			Debug.Log("SmaatoBridge: interstitial removed");
		}
	}
}
