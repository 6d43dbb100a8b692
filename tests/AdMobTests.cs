/*
 * Drives the AdMob mediation code in three ways: through the testSceneUIManager example, whose
 * script lines are handed to Program.Run as its input; through AdMobMediationBinding called
 * directly; and through a FenmeRenController with AdMob and Amazon mediators, stepped frame by
 * frame. The assertions search the returned output, or Engine.Logged, for the calls the plug-in
 * received. EngineTest gives each test a fresh engine and its own PlayerPrefs file, so no state
 * carries over between tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FenmeRen;
using UnityEngine;
using Xunit;

public class AdMobTests : EngineTest
{
	[Fact]
	public void TestSceneOnAPhoneDrivesThePlugIn()
	{
		string output = RunExample("testSceneUIManager", "", "Set Test Devices", "Create 320x50 Banner", "Create 300x250 Banner", "Destroy Banner",
			"Is Interstitial Ready?", "Request Interstitial", "", "Is Interstitial Ready?", "Display Interstitial");
		Assert.Contains("conversion YOUR_CONVERSION_ID YOUR_CONVERSION_LABEL worth 0.00", output);
		Assert.Contains("RRAdNetworkMediation: 9 test devices: TEST_DEVICE_ID_1, TEST_DEVICE_ID_2, TEST_DEVICE_ID_3, 0123456789ABCDEF,", output);
		Assert.Contains("banner BANNER_SIZE_320x50 YOUR_ADMOB_UNIT_ID_320x50 at BottomLeft\n", output);
		Assert.Contains("banner MEDIUM_RECTANGLE_SIZE_300x250 YOUR_ADMOB_UNIT_ID_320x250 at Centered on a splash background", output);
		Assert.Contains("banner YOUR_ADMOB_UNIT_ID_320x250 destroyed", output);
		// IndexOf gives -1 for a missing text. With 0 <= before, a missing line fails the ordered
		// comparison: if requested is -1, before < requested is false, and if after is -1,
		// requested < after is false.
		int before = output.IndexOf("is interstitial ready? False");
		int requested = output.IndexOf("interstitial YOUR_ADMOB_UNIT_ID_INTERSTITIAL requested");
		int after = output.IndexOf("is interstitial ready? True");
		Assert.True(0 <= before && before < requested && requested < after, output);
		Assert.Contains("interstitial YOUR_ADMOB_UNIT_ID_INTERSTITIAL shown", output);
	}

	[Fact]
	public void TestSceneOnALargeScreenUsesTheTabletIds()
	{
		// The 1280 by 800 screen must switch every banner and the interstitial to the TABLET unit
		// ids.
		string output = RunExample("testSceneUIManager", "ScreenWidth=1280", "ScreenHeight=800", "Create 320x50 Banner", "Create 468x60 Banner", "Create 728x90 Banner", "Create 300x250 Banner", "Request Interstitial");
		Assert.Contains("banner BANNER_SIZE_320x50 YOUR_ADMOB_UNIT_ID_TABLET_320x50 at BottomLeft", output);
		Assert.Contains("banner FULL_BANNER_SIZE_468x60 YOUR_ADMOB_UNIT_ID_TABLET_468x60 at BottomLeft", output);
		Assert.Contains("banner LEADERBOARD_SIZE_728x90 YOUR_ADMOB_UNIT_ID_TABLET_728x90 at BottomLeft", output);
		Assert.Contains("banner MEDIUM_RECTANGLE_SIZE_300x250 YOUR_ADMOB_UNIT_ID_TABLET_320x250 at Centered on a splash background", output);
		Assert.Contains("interstitial YOUR_ADMOB_UNIT_ID_TABLET_1024x768 requested", output);
	}

	[Fact]
	public void IOSBindingDoesNothingElsewhereAndCallsTheNativePlugInOnIOS()
	{
		AdMobMediationBinding.init("YOUR_ADMOB_PUBLISHER_ID");
		AdMobMediationBinding.setTestDevices(new[] { "TEST_DEVICE_ID_1" });
		AdMobMediationBinding.createBanner(AdMobMedBannerType.Banner_320x50, true);
		AdMobMediationBinding.requestInterstital("YOUR_ADMOB_UNIT_ID_INTERSTITIAL");
		// The platform defaults to Android, so on this path the iOS binding calls must return
		// without effect and report no interstitial ready.
		Assert.False(AdMobMediationBinding.isInterstitialAdReady());

		Engine.Set("Platform", "IPhonePlayer");
		// Once the platform is IPhonePlayer, the same kind of call is expected to end in a
		// TypeLoadException instead of returning quietly, which shows the iOS path was taken.
		Assert.ThrowsAny<TypeLoadException>(() => AdMobMediationBinding.createBanner(AdMobMedBannerType.Banner_320x50, AdMobMedAdPosition.BottomLeft));
	}

	[Fact]
	public void MediatorReachesThePlugInAndItsFailureMovesTheWaterfallOn()
	{
		Dictionary<ePlacementId, string> ids = new Dictionary<ePlacementId, string>
		{
			{ ePlacementId.AdSize_320x50, "unit_320x50" }, { ePlacementId.AdSize_320x250, "unit_320x250" }, { ePlacementId.AdMobInterstitialId, "unit_interstitial" },
		};
		FenmeRenController ads = new GameObject("Ads").AddComponent<FenmeRenController>();
		ads.AddMediator(eMediator.AdMob, new Hashtable { { "ids", ids }, { "admobid", "YOUR_ADMOB_PUBLISHER_ID" } });
		ads.AddMediator(eMediator.Amazon, PluginDatabase.Instance.Amazon.AmazonHashtable);
		// Each Frames(1) advances the engine once between steps, so work started by one call can
		// run before the next call is made.
		Frames(1);
		ads.ShowBannerAd();
		ads.StartMediation(string.Empty);
		Frames(1);
		ads.RequestRichMedia();
		Frames(1);
		ads.ShowFullScreenAd();
		// LoggedInOrder needs each text in a later log line than the one before, so these calls
		// must happen in this sequence, although other lines may fall between them.
		LoggedInOrder("RRAdNetworkMediation: initialized for YOUR_ADMOB_PUBLISHER_ID", "banner BANNER_SIZE_320x50 unit_320x50", "interstitial unit_interstitial requested",
			"AdMob loaded the Banner", "AdMob loaded the Interstitial", "banner MEDIUM_RECTANGLE_SIZE_300x250 unit_320x250 at Centered", "AdMob loaded the MediumBanner",
			"interstitial unit_interstitial shown", "AdMob shows the Interstitial");

		// From here AdMob gives no fill, so the next banner request is expected to fail there and
		// go on to Amazon, the second mediator added.
		AdNetworkFill.NoFill.Add("AdMob");
		ads.ShowBannerAd();
		Frames(1);
		LoggedInOrder("AdMob could not fill the Banner", "asking Amazon for the Banner");
	}
}
