/*
 * Drives the FenmeRen ad controller through its Amazon, AdDuplex, Smaato and PubCenter mediators,
 * checking the log lines and states each step produces. Helpers build a controller from mediator
 * and config pairs, and build typed placement definitions by overwriting fresh objects from JSON
 * text. The tests steer fill through AdNetworkFill.NoFill and screen size through Engine.Set, and
 * swap in PubCenter bridge delegates. They call controller methods, run Frames, then assert log
 * order with LoggedInOrder, so the order of calls and frame counts matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FenmeRen;
using UnityEngine;
using Xunit;

public class FenmeRenTests : EngineTest
{
	/// <summary>
	/// Arguments alternate mediator and config table; an odd count throws IndexOutOfRangeException
	/// on aMediators[i + 1]. One frame runs before the controller is returned.
	/// </summary>
	private static FenmeRenController Controller(params object[] aMediators)
	{
		FenmeRenController controller = new GameObject("Ads").AddComponent<FenmeRenController>();
		for (int i = 0; i < aMediators.Length; i += 2)
			controller.AddMediator((eMediator)aMediators[i], (Hashtable)aMediators[i + 1]);
		Frames(1);
		return controller;
	}

	/// <summary>
	/// Builds one definition per placement id, keyed by that id. aExtra must return either empty
	/// text or further JSON fields that begin with a comma.
	/// </summary>
	private static Dictionary<ePlacementId, T> Definitions<T>(Func<ePlacementId, string> aExtra, params ePlacementId[] aIds) where T : new()
	{
		return aIds.ToDictionary(aId => aId, aId =>
		{
			// Takes the size from the id's text after its last underscore. For example,
			// AdSize_Tablet_728x90 gives "728x90", then ["728","90"]. AdSize_SmaatoInterstitial
			// and PubCenterVideo yield one piece, so width and height fall back to 0.
			string[] size = aId.ToString().Split('_').Last().Split('x');
			T definition = new T();
			// For AdSize_320x50 with no extra, this parses
			// {"placementID":"AdSize_320x50","width":320,"height":50}.
			JsonUtility.FromJsonOverwrite("{\"placementID\":\"" + aId + "\",\"width\":" + (size.Length == 2 ? size[0] : "0") + ",\"height\":" + (size.Length == 2 ? size[1] : "0") + aExtra(aId) + "}", definition);
			return definition;
		});
	}

	private static Hashtable Amazon()
	{
		return PluginDatabase.Instance.Amazon.AmazonHashtable;
	}

	private static Hashtable AdDuplex()
	{
		return new Hashtable { { "appKey", "YOUR_ADDUPLEX_APP_KEY" }, { "appID", "YOUR_ADDUPLEX_APP_ID" }, { "appIDInterstitial", "YOUR_ADDUPLEX_INTERSTITIAL_ID" },
			{ "adDefinitions", Definitions<AdDuplexDefinition>(aId => "", ePlacementId.AdSize_Tablet_728x90, ePlacementId.AdSize_500x130, ePlacementId.AdSize_300x250, ePlacementId.AdSize_250x250, ePlacementId.AdSize_160x600) } };
	}

	private static Hashtable Smaato()
	{
		// The ad space id is the placement enum's integer value, which the Smaato banner test
		// expects to see in the log.
		return new Hashtable { { "publisherID", "1100012345" },
			{ "adDefinitions", Definitions<SmaatoDefinition>(aId => ",\"adSpaceID\":" + (int)aId, ePlacementId.AdSize_320x50, ePlacementId.AdSize_Tablet_728x90, ePlacementId.AdSize_SmaatoInterstitial) } };
	}

	[Fact]
	public void BannerWaterfallMovesOnAfterAFailureAndClosesTheBannerThatLoaded()
	{
		// Amazon is set to no fill before the controller exists, so the first banner goes down the
		// waterfall to AdDuplex.
		AdNetworkFill.NoFill.Add("Amazon");
		FenmeRenController ads = Controller(eMediator.Amazon, Amazon(), eMediator.AdDuplex, AdDuplex());
		ads.ShowBannerAd();
		Frames(3);
		LoggedInOrder("asking Amazon for the Banner", "RRAmazonAd: banner SIZE_320x50", "RRAmazonAd: banner SIZE_300x50", "Amazon could not fill the Banner",
			"asking AdDuplex for the Banner", "AdDuplexBridge: banner 728x90", "AdDuplex loaded the Banner");
		ads.CloseBannerAd();
		// Closing must remove the AdDuplex banner that loaded, as the last log line.
		Assert.EndsWith("AdDuplexBridge: banner removed", Engine.Logged.Last());

		AdNetworkFill.NoFill.Add("AdDuplex");
		Engine.Logged.Clear();
		ads.ShowBannerAd();
		Frames(3);
		// With both mediators empty, the failures are expected in waterfall order before the final
		// report.
		LoggedInOrder("Amazon could not fill the Banner", "AdDuplex could not fill the Banner", "no mediator could fill the Banner");
	}

	[Fact]
	public void AmazonFallsBackOnceOnTabletsBlocksWhilePendingAndServesMediumAndInterstitial()
	{
		// A 1280x800 screen makes Amazon try SIZE_600x90 first and fall back once to SIZE_320x50.
		Engine.Set("ScreenWidth", "1280");
		Engine.Set("ScreenHeight", "800");
		AdNetworkFill.NoFill.Add("Amazon");
		FenmeRenController ads = Controller(eMediator.Amazon, Amazon());
		ads.ShowBannerAd();
		Frames(3);
		LoggedInOrder("RRAmazonAd: banner SIZE_600x90", "RRAmazonAd: banner SIZE_320x50", "Amazon could not fill the Banner", "no mediator could fill the Banner");

		AdNetworkFill.NoFill.Clear();
		Engine.Logged.Clear();
		ads.ShowBannerAd();
		ads.ShowBannerAd();
		// The second call, made while the first request is pending, must not start another native
		// banner request. A failure report is expected instead.
		Assert.Single(Engine.Logged, l => l.Contains("RRAmazonAd: banner"));
		Assert.True(Logged("Amazon could not fill the Banner"));

		// Runs the frame that lets the pending banner finish before the medium banner and
		// interstitial are requested.
		Frames(1);
		ads.RequestRichMedia();
		ads.StartMediation(string.Empty);
		Frames(1);
		LoggedInOrder("RRAmazonAd: banner SIZE_300x250 at Centered", "asking Amazon for the Interstitial", "Amazon loaded the MediumBanner", "Amazon loaded the Interstitial");
		ads.ShowFullScreenAd();
		LoggedInOrder("RRAmazonAd: interstitial shown", "Amazon shows the Interstitial");
	}

	[Fact]
	public void AmazonDropsABannerClosedWhileItsRequestWasPending()
	{
		FenmeRenController ads = Controller(eMediator.Amazon, Amazon(), eMediator.AdDuplex, AdDuplex());
		ads.ShowBannerAd();
		Frames(1);
		// The first banner has loaded. The next request is made to fail and closed before it
		// resolves, so it must be destroyed without Amazon's fallback size or AdDuplex being
		// tried.
		AdNetworkFill.NoFill.Add("Amazon");
		Engine.Logged.Clear();
		ads.ShowBannerAd();
		ads.CloseBannerAd();
		Frames(3);
		LoggedInOrder("RRAmazonAd: banner SIZE_320x50", "HandleadFailedEvent", "RRAmazonAd: banner destroyed");
		Assert.False(Logged("SIZE_300x50"));
		Assert.False(Logged("AdDuplex"));
	}

	[Fact]
	public void AmazonWithoutAnAppKeySupportsNoBannerAndNoInterstitial()
	{
		// An empty app_key is expected to mean no Amazon ad type is supported, with no native call
		// at all.
		FenmeRenController ads = Controller(eMediator.Amazon, new Hashtable { { "app_key", "" } });
		ads.ShowBannerAd();
		ads.StartMediation(string.Empty);
		LoggedInOrder("no mediator could fill the Banner", "no mediator could fill the Interstitial");
		Assert.False(Logged("RRAmazonAd"));
	}

	[Fact]
	public void AdDuplexSkipsTheLeaderboardAndStepsDownTheMediumSizes()
	{
		AdNetworkFill.NoFill.Add("AdDuplex");
		FenmeRenController ads = Controller(eMediator.AdDuplex, AdDuplex());
		// Going by the expected log, a true argument skips the 728x90 size and starts at 500x130.
		// The medium request then steps through 300x250, 250x250 and 160x600 before failing.
		ads.ShowBannerAd(true);
		ads.RequestRichMedia();
		Frames(4);
		LoggedInOrder("AdDuplexBridge: banner 500x130", "medium ad 300x250", "medium ad 250x250", "medium ad 160x600", "AdDuplex could not fill the MediumBanner", "no mediator could fill the MediumBanner");

		// Takes the single AdDuplex mediator component so its banner state can be read directly.
		IFenmeRen adDuplex = ads.gameObject.m_components.OfType<FenmeRen.RRAdDuplex>().Single();
		AdNetworkFill.NoFill.Clear();
		ads.ShowBannerAd(true);
		Frames(1);
		Assert.True(adDuplex.IsActive(AdType.Banner));
		ads.CloseBannerAd();
		Assert.False(adDuplex.IsActive(AdType.Banner));

		// Fill is restored before the frames run, so only the already-issued medium request sees
		// no fill. The next plain banner is then expected to ask for 728x90.
		AdNetworkFill.NoFill.Add("AdDuplex");
		ads.RequestRichMedia();
		AdNetworkFill.NoFill.Clear();
		Frames(2);
		Engine.Logged.Clear();
		ads.ShowBannerAd();
		LoggedInOrder("AdDuplexBridge: banner 728x90");
	}

	[Fact]
	public void SmaatoShowsItsBannerAndItsInterstitialUntilClosedNatively()
	{
		List<bool> closeButtonHidden = new List<bool>();
		FenmeRenController ads = Controller(eMediator.Smaato, Smaato());
		// Records each value passed to HideCloseXAMLInterstitial.
		FenmeRenController.HideCloseXAMLInterstitial += closeButtonHidden.Add;
		ads.ShowBannerAd(true);
		ads.StartMediation(string.Empty);
		Frames(1);
		LoggedInOrder("SmaatoBridge: banner 320x50 in ad space " + (int)ePlacementId.AdSize_320x50 + " for 1100012345", "SmaatoBridge: banner shown", "Smaato loaded the Banner", "Smaato loaded the Interstitial");

		ads.ShowFullScreenAd();
		// Invoking the delegate directly stands for the native close. The show call adds false to
		// the list, and this call adds true.
		FenmeRenController.HideCloseXAMLInterstitial(true);
		LoggedInOrder("SmaatoBridge: interstitial shown", "Smaato shows the Interstitial", "SmaatoBridge: interstitial removed");
		Assert.Equal(new[] { false, true }, closeButtonHidden);
		ads.ShowFullScreenAd();
		// The second show finds nothing loaded, so it requests a new interstitial instead.
		LoggedInOrder("SmaatoBridge: interstitial removed", "asking Smaato for the Interstitial");

		IFenmeRen smaato = ads.gameObject.m_components.OfType<FenmeRen.RRSmaato>().Single();
		AdNetworkFill.NoFill.Add("Smaato");
		ads.ShowBannerAd();
		Frames(1);
		ads.ShowBannerAd();
		// The first request fails at 728x90. The next call starts a 320x50 request, which counts
		// as active until the following frame brings its failure.
		LoggedInOrder("SmaatoBridge: banner 728x90", "Smaato could not fill the Banner", "no mediator could fill the Banner", "SmaatoBridge: banner 320x50");
		Assert.True(smaato.IsActive(AdType.Banner));
		Frames(1);
		Assert.False(smaato.IsActive(AdType.Banner));
	}

	[Fact]
	public void PubCenterStepsDownItsSizesAndRewardsOrCancelsItsVideo()
	{
		List<string> created = new List<string>();
		// The bridges log each size requested and report results one step later through
		// Engine.Later, here always no fill.
		RRPubCenter.CreateBannerAdBridge = (aApp, aUnit, aWidth, aHeight, aTest) => { created.Add(aWidth + "x" + aHeight); Engine.Later(() => RRPubCenter.BannerAdError(aUnit, "NoAd", "no fill")); };
		RRPubCenter.CreateMediumAdBridge = (aApp, aUnit, aWidth, aHeight, aTest) => { created.Add(aWidth + "x" + aHeight); Engine.Later(() => RRPubCenter.MediumAdError(aUnit, "NoAd", "no fill")); };
		RRPubCenter.CreateVideoAdBridge = (aApp, aUnit) => Engine.Later(() => RRPubCenter.VideoAdLoaded(aUnit));
		RRPubCenter.ShowVideoAdBridge = () => Engine.Later(() => RRPubCenter.VideoAdCompleted("video"));
		Hashtable data = new Hashtable { { "appID", "YOUR_PUBCENTER_APP_ID" }, { "adDefinitions", Definitions<PubCenterDefinition>(aId => ",\"adUnitID\":\"unit_" + aId + "\"",
			ePlacementId.AdSize_Tablet_728x90, ePlacementId.AdSize_480x80, ePlacementId.AdSize_320x50, ePlacementId.AdSize_300x50, ePlacementId.AdSize_300x600, ePlacementId.AdSize_300x250, ePlacementId.AdSize_160x600, ePlacementId.AdSize_250x250, ePlacementId.PubCenterVideo) } };
		FenmeRenController ads = Controller(eMediator.PubCenter, data);

		ads.ShowBannerAd();
		Frames(4);
		ads.RequestRichMedia();
		Frames(4);
		// Each placement is tried once, from largest to smallest: four banner sizes, then four
		// medium sizes.
		Assert.Equal(new[] { "728x90", "480x80", "320x50", "300x50", "300x600", "300x250", "160x600", "250x250" }, created);
		LoggedInOrder("PubCenter could not fill the Banner", "PubCenter could not fill the MediumBanner");

		// From here only 728x90 fails, so the banner is expected to settle on 480x80.
		RRPubCenter.CreateBannerAdBridge = (aApp, aUnit, aWidth, aHeight, aTest) => { created.Add(aWidth + "x" + aHeight); Engine.Later(() => { if (aWidth == 728) RRPubCenter.BannerAdError(aUnit, "NoAd", "no fill"); else RRPubCenter.BannerAdLoaded(aUnit); }); };
		ads.ShowBannerAd();
		Frames(2);
		ads.RequestRichMedia();
		// Replaced after the medium request began, so 300x600 still fails and 300x250 is the first
		// to load.
		RRPubCenter.CreateMediumAdBridge = (aApp, aUnit, aWidth, aHeight, aTest) => { created.Add(aWidth + "x" + aHeight); Engine.Later(() => { if (aWidth == 300 && aHeight == 600) RRPubCenter.MediumAdError(aUnit, "NoAd", "no fill"); else RRPubCenter.MediumAdLoaded(aUnit); }); };
		Frames(2);
		ads.ShowBannerAd();
		// Skips the eight sizes from the first round. The trailing 728x90 shows that a new banner
		// starts again from the largest size.
		Assert.Equal(new[] { "728x90", "480x80", "300x600", "300x250", "728x90" }, created.Skip(8));
		LoggedInOrder("PubCenter loaded the Banner", "PubCenter loaded the MediumBanner");

		ads.StartMediation(string.Empty);
		Frames(1);

		ads.ShowVideoAd();
		Frames(1);
		// The completed video pays a reward of 0.
		LoggedInOrder("PubCenter shows the Video", "PubCenter rewarded 0");

		// Cancelling instead of completing is expected to log the cancel and no reward. A new
		// video is requested and shown by the later call.
		RRPubCenter.ShowVideoAdBridge = () => Engine.Later(() => RRPubCenter.VideoAdCancelled("video"));
		ads.ShowVideoAd();
		Frames(1);
		ads.ShowVideoAd();
		Frames(1);
		LoggedInOrder("PubCenter rewarded 0", "asking PubCenter for the Video", "PubCenter loaded the Video", "PubCenter shows the Video", "PubCenter video cancelled");
	}

	[Fact]
	public void FullScreenAdsShowTheFirstLoadedElseRequestDownTheWaterfall()
	{
		AdNetworkFill.NoFill.Add("Amazon");
		FenmeRenController ads = Controller(eMediator.Amazon, Amazon(), eMediator.Smaato, Smaato());
		// Nothing is loaded yet, so the first call requests down the waterfall. Amazon fails,
		// Smaato loads, and the second call shows Smaato's interstitial.
		ads.ShowFullScreenAd();
		Frames(2);
		ads.ShowFullScreenAd();
		LoggedInOrder("asking Amazon for the Interstitial", "Amazon could not fill the Interstitial", "asking Smaato for the Interstitial", "Smaato loaded the Interstitial", "Smaato shows the Interstitial");

		// The argument reorders the waterfall to Smaato then Amazon. Video and Offer are expected
		// to go unfilled twice each with these two mediators.
		ads.StartMediation("Smaato,Amazon");
		ads.ShowVideoAd();
		ads.ShowOffer();
		LoggedInOrder("waterfall Smaato, Amazon", "asking Smaato for the Interstitial", "no mediator could fill the Video", "no mediator could fill the Offer", "no mediator could fill the Video", "no mediator could fill the Offer");
	}
}
