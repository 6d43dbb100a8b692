/*
 * The contract each ad adapter meets for the mediation controller. Every event passes the adapter
 * itself, so one handler can serve many adapters. The Has...Support methods say which ad types an
 * adapter serves, the Request and Show methods start loading, and the Has...Loaded methods report
 * readiness. The Display and Present methods return whether an ad was actually shown.
 */
using System;
using System.Collections;

namespace FenmeRen
{
	/// <summary>
	/// One ad network's adapter, as the mediation controller drives it.
	/// </summary>
	public interface IFenmeRen
	{
		#region Events

		event Action<IFenmeRen> bannerAdLoadedEvent;
		event Action<IFenmeRen> mediumAdLoadedEvent;
		event Action<IFenmeRen> interstitialAdLoadedEvent;
		event Action<IFenmeRen> interstitialAdClosedEvent;
		event Action<IFenmeRen> videoLoadedEvent;
		event Action<IFenmeRen> videoCancelledEvent;
		event Action<IFenmeRen> offerRequestAdLoadedEvent;
		event Action<IFenmeRen> offerRequestFinishedEvent;

		event Action<IFenmeRen> bannerAdFailedEvent;
		event Action<IFenmeRen> mediumAdFailedEvent;
		event Action<IFenmeRen> interstitialAdFailedEvent;
		event Action<IFenmeRen> videoFailedEvent;
		event Action<IFenmeRen> offerRequestAdFailedEvent;
		event Action<IFenmeRen> adSystemBlockedEvent;

		event Action<IFenmeRen> bannerAdClosed;

		event Action<IFenmeRen, int> rewardReceivedEvent;

		#endregion

		#region Methods

		string Name();
		void Initialize(string aName, Hashtable aData);
		bool IsActive(AdType aType);

		/// <summary>
		/// In the AdMob and MoPub adapters, true picks the 468x60 tablet banner instead of the
		/// 728x90 one.
		/// </summary>
		void ShowBannerAd(bool aSkipLBBanner = false);
		void ShowMediumAd();
		void CloseBannerAd();
		void CloseMediumAd();
		bool HasBannerAdSupport();

		void RequestFullScreenAd();
		bool DisplayFullScreenAd();
		void CloseFullScreenAd();
		bool HasInterstitialLoaded();
		bool HasInterstitialSupport();

		void RequestVideoAd();
		bool DisplayVideoAd();
		bool HasVideoAdLoaded();
		bool HasVideoAdSupport();

		void RequestOffer();
		bool PresentOffer();
		bool HasOfferLoaded();
		bool HasOfferSupport();

		#endregion
	}
}
