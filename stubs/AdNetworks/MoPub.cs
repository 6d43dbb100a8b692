// Stand-in for the MoPub SDK, designed from the calls of the MoPub mediator: banners, interstitials and
// rewarded videos load on the next frame (no fill where AdNetworkFill says so for MoPub); a rewarded video
// that is watched rewards the amount its ad unit is set up with.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPub
{
	public const int REWARD_AMOUNT = 1;

	public static Action<string> bannerLoadedEvent;
	public static Action<string, string> bannerFailedEvent;
	public static Action<string> interstitialLoadedEvent;
	public static Action<string, string> interstitialFailedEvent;
	public static Action<string> rewardedVideoLoadedEvent;
	public static Action<string, string> rewardedVideoFailedEvent;
	public static Action<string, int> rewardedVideoRewardEvent;

	private static readonly List<string> s_loaded = new List<string>();

	public static bool isTablet()
	{
		return AdNetworkFill.IsLarge();
	}

	public static void createBanner(string aAdUnitId)
	{
		Debug.Log("MoPub: banner " + aAdUnitId);
		AdNetworkFill.Answer("MoPub", () => bannerLoadedEvent?.Invoke(aAdUnitId), () => bannerFailedEvent?.Invoke(aAdUnitId, "No fill"));
	}

	public static void destroyBanner()
	{
		Debug.Log("MoPub: banner destroyed");
	}

	public static void requestInterstitialAd(string aAdUnitId)
	{
		Request(aAdUnitId, () => interstitialLoadedEvent?.Invoke(aAdUnitId), () => interstitialFailedEvent?.Invoke(aAdUnitId, "No fill"));
	}

	public static void showInterstitialAd(string aAdUnitId)
	{
		Debug.Log("MoPub: interstitial " + aAdUnitId + (s_loaded.Remove(aAdUnitId) ? " shown" : " not loaded"));
	}

	public static void requestRewardedVideo(string aAdUnitId)
	{
		Request(aAdUnitId, () => rewardedVideoLoadedEvent?.Invoke(aAdUnitId), () => rewardedVideoFailedEvent?.Invoke(aAdUnitId, "No fill"));
	}

	public static void showRewardedVideo(string aAdUnitId)
	{
		bool loaded = s_loaded.Remove(aAdUnitId);
		Debug.Log("MoPub: rewarded video " + aAdUnitId + (loaded ? " shown" : " not loaded"));
		if (loaded)
			Engine.Later(() => rewardedVideoRewardEvent?.Invoke(aAdUnitId, REWARD_AMOUNT));
	}

	private static void Request(string aAdUnitId, Action aLoaded, Action aFailed)
	{
		Debug.Log("MoPub: " + aAdUnitId + " requested");
		AdNetworkFill.Answer("MoPub", () =>
		{
			s_loaded.Add(aAdUnitId);
			aLoaded();
		}, aFailed);
	}
}
