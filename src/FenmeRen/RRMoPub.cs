/*
 * Adapts the MoPub SDK to the mediator contract for banners, medium rectangles, interstitials and
 * rewarded videos. Start subscribes to MoPub's static events and forwards loads, failures and
 * rewards to the base class. Each request first marks its type as requested. Placement ids come
 * from the base's m_adPlacementIds, chosen by MoPub.isTablet, and Initialize is left to the base
 * class.
 */
using UnityEngine;

namespace FenmeRen
{
	/// <summary>
	/// The MoPub mediator: banner and medium rectangle sized by the device, interstitials and rewarded
	/// videos from its ids.
	/// </summary>
	public class RRMoPub : RRAdSystem
	{
		#region Unity functions

		private void Start()
		{
			MoPub.bannerLoadedEvent += aAdUnitId => OnAdLoaded(BannerType());
			MoPub.bannerFailedEvent += (aAdUnitId, aError) => OnAdFailed(BannerType());
			MoPub.interstitialLoadedEvent += aAdUnitId => OnAdLoaded(AdType.Interstitial);
			MoPub.interstitialFailedEvent += (aAdUnitId, aError) => OnAdFailed(AdType.Interstitial);
			MoPub.rewardedVideoLoadedEvent += aAdUnitId => OnAdLoaded(AdType.Video);
			MoPub.rewardedVideoFailedEvent += (aAdUnitId, aError) => OnAdFailed(AdType.Video);
			// The reward amount goes to the base handler, and the ad unit id is dropped.
			MoPub.rewardedVideoRewardEvent += (aAdUnitId, aAmount) => OnRewardReceived(aAmount);
		}

		#endregion

		#region IFenmeRen

		public override void ShowBannerAd(bool aSkipLBBanner = false)
		{
			m_skipLBBanner = aSkipLBBanner;
			OnAdRequested(AdType.Banner);
			// Example: phones use the 320x50 id, and tablets use the 468x60 id when aSkipLBBanner
			// is true and the 728x90 id otherwise.
			if (!MoPub.isTablet())
				MoPub.createBanner(m_adPlacementIds[ePlacementId.AdSize_320x50]);
			else
				MoPub.createBanner(m_adPlacementIds[aSkipLBBanner ? ePlacementId.AdSize_Tablet_468x60 : ePlacementId.AdSize_Tablet_728x90]);
		}

		public override void ShowMediumAd()
		{
			OnAdRequested(AdType.MediumBanner);
			MoPub.createBanner(m_adPlacementIds[MoPub.isTablet() ? ePlacementId.AdSize_Tablet_320x250 : ePlacementId.AdSize_320x250]);
		}

		public override void CloseBannerAd()
		{
			MoPub.destroyBanner();
			OnAdClosed(AdType.Banner);
		}

		public override void CloseMediumAd()
		{
			MoPub.destroyBanner();
			OnAdClosed(AdType.MediumBanner);
		}

		public override bool HasBannerAdSupport()
		{
			return true;
		}

		public override void RequestFullScreenAd()
		{
			OnAdRequested(AdType.Interstitial);
			MoPub.requestInterstitialAd(InterstitialId());
		}

		public override bool DisplayFullScreenAd()
		{
			if (!HasInterstitialLoaded())
				return false;

			MoPub.showInterstitialAd(InterstitialId());
			// Marked closed right after the show call, not when the user dismisses the ad.
			OnAdClosed(AdType.Interstitial);
			return true;
		}

		public override bool HasInterstitialSupport()
		{
			return true;
		}

		public override void RequestVideoAd()
		{
			OnAdRequested(AdType.Video);
			MoPub.requestRewardedVideo(VideoId());
		}

		public override bool DisplayVideoAd()
		{
			if (!HasVideoAdLoaded())
				return false;

			MoPub.showRewardedVideo(VideoId());
			return true;
		}

		public override bool HasVideoAdSupport()
		{
			return true;
		}

		#endregion

		private string InterstitialId()
		{
			// The phone interstitial id reads the AdMobInterstitialId key, the same key the AdMob
			// adapter uses; tablets read AdSize_Tablet_1024x768.
			return m_adPlacementIds[MoPub.isTablet() ? ePlacementId.AdSize_Tablet_1024x768 : ePlacementId.AdMobInterstitialId];
		}

		private string VideoId()
		{
			// Both the request and the show call go through this, so the same device class gets
			// the same id each time.
			return m_adPlacementIds[MoPub.isTablet() ? ePlacementId.RewardVideoTablet : ePlacementId.RewardVideo];
		}
	}
}
