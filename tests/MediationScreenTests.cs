/*
 * Runs the RRMediatorTestUI example by pressing its buttons in order, then checks the printed log
 * order. In the first test AdMob and Fyber fill every request and MoPub never logs. In the second,
 * AdMob and Fyber have no fill on a 1280x800 screen, so MoPub's tablet units serve everything but
 * the offer wall.
 */
using UnityEngine;
using Xunit;

public class MediationScreenTests : EngineTest
{
	/// <summary>
	/// Labels passed in order to RunExample, with empty entries between them.
	/// </summary>
	private static readonly string[] BUTTONS = { "Start Mediator", "", "Show Banner", "", "Request RichMedia", "", "Show Offerwall", "", "Show VideoAd", "", "Show Interstitial", "Destroy Banner" };

	[Fact]
	public void ScreenRunsAdMobAndFyberWhenTheyFill()
	{
		string output = RunExample("RRMediatorTestUI", BUTTONS);
		InOrder(output.Split('\n'), "waterfall AdMob, Fyber, MoPub", "asking AdMob for the Interstitial", "asking Fyber for the Video", "asking Fyber for the Offer",
			"AdMob loaded the Interstitial", "Fyber loaded the Video", "Fyber loaded the Offer",
			"banner BANNER_SIZE_320x50 YOUR_ADMOB_UNIT_ID_320x50", "AdMob loaded the Banner",
			"banner MEDIUM_RECTANGLE_SIZE_300x250 YOUR_ADMOB_UNIT_ID_320x250 at Centered", "AdMob loaded the MediumBanner",
			"Fyber: offer wall shown", "Fyber shows the Offer",
			"Fyber: video shown", "Fyber shows the Video", "Fyber rewarded " + Fyber.REWARD_AMOUNT,
			"interstitial YOUR_ADMOB_UNIT_ID_INTERSTITIAL shown", "AdMob shows the Interstitial",
			"RRAdNetworkMediation: banner YOUR_ADMOB_UNIT_ID_320x250 destroyed");
		// Since AdMob and Fyber filled, MoPub, third in the waterfall, must print nothing.
		Assert.DoesNotContain("MoPub:", output);
	}

	[Fact]
	public void ScreenFallsBackToMoPubOnATabletWhenAdMobAndFyberHaveNoFill()
	{
		// Without AdMob and Fyber, only MoPub is left, and it has no offer wall, so the Offer goes
		// unfilled.
		AdNetworkFill.NoFill.Add("AdMob");
		AdNetworkFill.NoFill.Add("Fyber");
		Engine.Set("ScreenWidth", "1280");
		Engine.Set("ScreenHeight", "800");
		string output = RunExample("RRMediatorTestUI", BUTTONS);
		InOrder(output.Split('\n'), "AdMob could not fill the Interstitial", "asking MoPub for the Interstitial", "MoPub loaded the Interstitial",
			"MoPub: banner YOUR_MOPUB_UNIT_ID_TABLET_728x90", "MoPub loaded the Banner",
			"MoPub: banner YOUR_MOPUB_UNIT_ID_TABLET_320x250", "MoPub loaded the MediumBanner",
			"no mediator could fill the Offer",
			"MoPub: rewarded video YOUR_MOPUB_UNIT_ID_REWARD_VIDEO_TABLET shown", "MoPub shows the Video", "MoPub rewarded " + MoPub.REWARD_AMOUNT,
			"MoPub: interstitial YOUR_MOPUB_UNIT_ID_TABLET_1024x768 shown", "MoPub shows the Interstitial",
			"MoPub: banner destroyed");
	}
}
