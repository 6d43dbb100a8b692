// Stand-in for the Android AdMob mediation plug-in: it keeps the banner shown and the interstitial loaded,
// answers requests on the next frame (no fill where AdNetworkFill says so for AdMob) and sizes the device by
// the stand-in screen.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Banner and interstitial requests are answered through AdNetworkFill under the name AdMob. The
/// loaded banner and interstitial unit ids are kept in two static fields. isInterstitalReady reads
/// the interstitial one and displayInterstital clears it, and device size checks defer to
/// AdNetworkFill's screen test.
/// </summary>
public enum eGoogleMobileAdsSize
{
	BANNER_SIZE_320x50,
	FULL_BANNER_SIZE_468x60,
	LEADERBOARD_SIZE_728x90,
	MEDIUM_RECTANGLE_SIZE_300x250,
}

public enum eGoogleMobileAdPlacement
{
	BottomLeft,
	Centered,
}

public static class RRAdNetworkMediation
{
	public static Action<string> bannerLoadedEvent;
	public static Action<string, string> bannerFailedEvent;
	public static Action<string> interstitialLoadedEvent;
	public static Action<string, string> interstitialFailedEvent;

	private static string s_banner;
	private static string s_interstitial;

	public static void init(string aPublisherId)
	{
		Debug.Log("RRAdNetworkMediation: initialized for " + aPublisherId);
	}

	public static void ConversionReport(string aConversionId, string aLabel, string aValue, bool aIsRepeatable)
	{
		Debug.Log("RRAdNetworkMediation: conversion " + aConversionId + " " + aLabel + " worth " + aValue);
	}

	public static void setTestDevices(string[] aDeviceIds)
	{
		Debug.Log("RRAdNetworkMediation: " + aDeviceIds.Length + " test devices: " + string.Join(", ", aDeviceIds));
	}

	public static void createBanner(string aAdUnitId, eGoogleMobileAdsSize aSize, eGoogleMobileAdPlacement aPlacement)
	{
		createBanner(aAdUnitId, aSize, aPlacement, 0);
	}

	public static void createBanner(string aAdUnitId, eGoogleMobileAdsSize aSize, eGoogleMobileAdPlacement aPlacement, int aBackgroundSplash)
	{
		Debug.Log("RRAdNetworkMediation: banner " + aSize + " " + aAdUnitId + " at " + aPlacement + (aBackgroundSplash == 1 ? " on a splash background" : ""));
		AdNetworkFill.Answer("AdMob", () =>
		{
			s_banner = aAdUnitId;
			bannerLoadedEvent?.Invoke(aAdUnitId);
		}, () => bannerFailedEvent?.Invoke(aAdUnitId, "No fill"));
	}

	public static void destroyBanner()
	{
		Debug.Log("RRAdNetworkMediation: banner " + (s_banner ?? "none") + " destroyed");
		s_banner = null;
	}

	public static void requestInterstital(string aAdUnitId)
	{
		Debug.Log("RRAdNetworkMediation: interstitial " + aAdUnitId + " requested");
		AdNetworkFill.Answer("AdMob", () =>
		{
			s_interstitial = aAdUnitId;
			interstitialLoadedEvent?.Invoke(aAdUnitId);
		}, () => interstitialFailedEvent?.Invoke(aAdUnitId, "No fill"));
	}

	public static bool isInterstitalReady()
	{
		return s_interstitial != null;
	}

	public static void displayInterstital()
	{
		Debug.Log(s_interstitial == null ? "RRAdNetworkMediation: no interstitial loaded" : "RRAdNetworkMediation: interstitial " + s_interstitial + " shown");
		s_interstitial = null;
	}

	public static bool isLargeDevice()
	{
		return AdNetworkFill.IsLarge();
	}

	public static bool isXLargeDevice()
	{
		return AdNetworkFill.IsXLarge();
	}
}
