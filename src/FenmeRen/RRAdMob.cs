/*
 * Adapts the RRAdNetworkMediation plug-in to the mediator contract for banners, medium rectangles
 * and interstitials. Initialize hands the admobid entry to the plug-in, and Start subscribes to
 * its static load and fail events. Each request first marks its type as requested through the base
 * class. Placement ids come from the base's m_adPlacementIds, chosen by whether the plug-in
 * reports a large or extra-large device.
 */
using System.Collections;
using UnityEngine;

namespace FenmeRen
{
	/// <summary>
	/// The AdMob mediator over the Android AdMob mediation plug-in: banner and medium rectangle sized by
	/// the device, and interstitials.
	/// </summary>
	public class RRAdMob : RRAdSystem
	{
		#region Unity functions

		private void Start()
		{
			RRAdNetworkMediation.bannerLoadedEvent += aAdUnitId => OnAdLoaded(BannerType());
			RRAdNetworkMediation.bannerFailedEvent += (aAdUnitId, aError) => OnAdFailed(BannerType());
			RRAdNetworkMediation.interstitialLoadedEvent += aAdUnitId => OnAdLoaded(AdType.Interstitial);
			RRAdNetworkMediation.interstitialFailedEvent += (aAdUnitId, aError) => OnAdFailed(AdType.Interstitial);
		}

		#endregion

		#region IFenmeRen

		public override void Initialize(string aName, Hashtable aData)
		{
			base.Initialize(aName, aData);
			// aData must hold an admobid string; a missing key or a non-string value passes null
			// to init.
			RRAdNetworkMediation.init(aData["admobid"] as string);
		}

		public override void ShowBannerAd(bool aSkipLBBanner = false)
		{
			m_skipLBBanner = aSkipLBBanner;
			OnAdRequested(AdType.Banner);
			// Example: a phone gets 320x50. A tablet gets 468x60 when aSkipLBBanner is true and
			// 728x90 otherwise. All three are placed at bottom left.
			if (!IsTablet())
				RRAdNetworkMediation.createBanner(m_adPlacementIds[ePlacementId.AdSize_320x50], eGoogleMobileAdsSize.BANNER_SIZE_320x50, eGoogleMobileAdPlacement.BottomLeft);
			else if (aSkipLBBanner)
				RRAdNetworkMediation.createBanner(m_adPlacementIds[ePlacementId.AdSize_Tablet_468x60], eGoogleMobileAdsSize.FULL_BANNER_SIZE_468x60, eGoogleMobileAdPlacement.BottomLeft);
			else
				RRAdNetworkMediation.createBanner(m_adPlacementIds[ePlacementId.AdSize_Tablet_728x90], eGoogleMobileAdsSize.LEADERBOARD_SIZE_728x90, eGoogleMobileAdPlacement.BottomLeft);
		}

		public override void ShowMediumAd()
		{
			OnAdRequested(AdType.MediumBanner);
			// Both device kinds use the 300x250 size; only the placement id differs between tablet
			// and phone.
			RRAdNetworkMediation.createBanner(m_adPlacementIds[IsTablet() ? ePlacementId.AdSize_Tablet_320x250 : ePlacementId.AdSize_320x250], eGoogleMobileAdsSize.MEDIUM_RECTANGLE_SIZE_300x250, eGoogleMobileAdPlacement.Centered);
		}

		public override void CloseBannerAd()
		{
			RRAdNetworkMediation.destroyBanner();
			OnAdClosed(AdType.Banner);
		}

		public override void CloseMediumAd()
		{
			RRAdNetworkMediation.destroyBanner();
			OnAdClosed(AdType.MediumBanner);
		}

		public override bool HasBannerAdSupport()
		{
			return true;
		}

		public override void RequestFullScreenAd()
		{
			OnAdRequested(AdType.Interstitial);
			RRAdNetworkMediation.requestInterstital(m_adPlacementIds[IsTablet() ? ePlacementId.AdSize_Tablet_1024x768 : ePlacementId.AdMobInterstitialId]);
		}

		public override bool DisplayFullScreenAd()
		{
			// Returns false, with no state change, when nothing is ready, which lets the
			// controller try the next adapter.
			if (!HasInterstitialLoaded())
				return false;

			RRAdNetworkMediation.displayInterstital();
			// Marked closed as soon as display is called, not when the user dismisses the ad.
			OnAdClosed(AdType.Interstitial);
			return true;
		}

		public override bool HasInterstitialLoaded()
		{
			return RRAdNetworkMediation.isInterstitalReady();
		}

		public override bool HasInterstitialSupport()
		{
			return true;
		}

		#endregion

		private bool IsTablet()
		{
			// Large and extra-large devices both count as tablets for every size choice in this
			// class.
			return RRAdNetworkMediation.isLargeDevice() || RRAdNetworkMediation.isXLargeDevice();
		}
	}
}
