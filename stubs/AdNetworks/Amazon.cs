// Stand-in for the Amazon mobile ads plug-in: banners and interstitials load on the next frame, unless
// AdNetworkFill says Amazon has no fill.
using System;
using UnityEngine;

/// <summary>
/// Requests go through AdNetworkFill as Amazon and report to RRAmazonAdManager's events; a loaded
/// interstitial sets a flag that displayInterstitial clears, and the testing and keyword arguments
/// are ignored.
/// </summary>
public enum eAmazonAdSize
{
	NONE,
	SIZE_300x50,
	SIZE_320x50,
	SIZE_300x250,
	SIZE_600x90,
}

public enum eAmazonAdPlacement
{
	TopLeft,
	Centered,
}

public static class RRAmazonAdManager
{
	public static Action adCollapsedEvent;
	public static Action adExpandedEvent;
	public static Action interstitialLoadEvent;
	public static Action interstitialFailedEvent;
	public static Action<string> adFailedEvent;
	public static Action<string> adLoadSucceededEvent;
}

public static class RRAmazonAd
{
	private static bool s_interstitialReady;

	public static void init(string aAppKey, bool aTesting)
	{
		Debug.Log("RRAmazonAd: initialized with " + aAppKey);
	}

	public static bool isLargeDevice()
	{
		return AdNetworkFill.IsLarge();
	}

	public static bool isXLargeDevice()
	{
		return AdNetworkFill.IsXLarge();
	}

	public static void createBanner(eAmazonAdSize aSize, eAmazonAdPlacement aPlacement, bool aTesting, string aKeywords)
	{
		Debug.Log("RRAmazonAd: banner " + aSize + " at " + aPlacement);
		AdNetworkFill.Answer("Amazon", () => RRAmazonAdManager.adLoadSucceededEvent?.Invoke(aSize.ToString()), () => RRAmazonAdManager.adFailedEvent?.Invoke("No fill for " + aSize));
	}

	public static void destroyBanner()
	{
		Debug.Log("RRAmazonAd: banner destroyed");
	}

	public static void requestInterstital()
	{
		AdNetworkFill.Answer("Amazon", () =>
		{
			s_interstitialReady = true;
			RRAmazonAdManager.interstitialLoadEvent?.Invoke();
		}, () => RRAmazonAdManager.interstitialFailedEvent?.Invoke());
	}

	public static void displayInterstitial()
	{
		Debug.Log(s_interstitialReady ? "RRAmazonAd: interstitial shown" : "RRAmazonAd: no interstitial loaded");
		s_interstitialReady = false;
	}
}
