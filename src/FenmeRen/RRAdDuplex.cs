/*
 * Adapts the static AdDuplexBridge calls and callbacks to the IFenmeRen ad-system interface for
 * banner and medium ads, and reports no interstitial, video or offer support. Initialize stores
 * the app ID and a table of sizes per placement. The Show methods pick a placement, look up its
 * width and height and ask the bridge to create and show it. Start must run before bridge
 * callbacks can arrive, since it attaches the handlers. currentID records the placement last shown
 * and drives IsActive, while fallbackID carries the next medium size to try after a failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RRAdDuplex;
using DorbeBex;
using UnityEngine;

namespace FenmeRen
{
	public class RRAdDuplex : MonoBehaviour, IFenmeRen
	{
		private string m_name = string.Empty;
		private string m_appKey = string.Empty;
		private string m_appID = string.Empty;
		private string m_appIDInterstitial = string.Empty;
		private bool m_isInterstitialLoaded;
		/// <summary>
		/// Maps each placement to its size; it is filled by Initialize and read by the Show
		/// methods, whose dictionary indexer throws KeyNotFoundException if the chosen placement
		/// has no entry.
		/// </summary>
		private Dictionary<ePlacementId, AdDuplexDefinition> adDefinitions;
		/// <summary>
		/// Placement last requested, or None once closed; IsActive classifies it as a banner,
		/// medium or interstitial placement.
		/// </summary>
		private ePlacementId currentID;
		/// <summary>
		/// Size to request on the next Show call instead of the default; None means start at the
		/// default size. It is set by the medium failure chain and cleared on a medium load or a
		/// native close.
		/// </summary>
		private ePlacementId fallbackID;

		public event Action<IFenmeRen> bannerAdLoadedEvent;
		public event Action<IFenmeRen> mediumAdLoadedEvent;
		public event Action<IFenmeRen> interstitialAdLoadedEvent;
		public event Action<IFenmeRen> videoLoadedEvent;
		public event Action<IFenmeRen> offerRequestAdLoadedEvent;
		public event Action<IFenmeRen> offerRequestFinishedEvent;

		public event Action<IFenmeRen> bannerAdFailedEvent;
		public event Action<IFenmeRen> mediumAdFailedEvent;
		public event Action<IFenmeRen> interstitialAdFailedEvent;
		public event Action<IFenmeRen> interstitialAdClosedEvent;
		public event Action<IFenmeRen> videoFailedEvent;
		public event Action<IFenmeRen> videoCancelledEvent;
		public event Action<IFenmeRen> offerRequestAdFailedEvent;
		public event Action<IFenmeRen> adSystemBlockedEvent;

		public event Action<IFenmeRen> bannerAdClosed;

		public event Action<IFenmeRen, int> rewardReceivedEvent;

		private void Start()
		{
			// The bridge events are reached through the type name, so these handlers receive
			// callbacks for whichever ad the bridge reports, attached once when the component
			// starts.
			global::RRAdDuplex.AdDuplexBridge.bannerAdClicked += AdDuplexBridge_bannerAdClicked;
			global::RRAdDuplex.AdDuplexBridge.bannerAdClosedEvent += AdDuplexBridge_bannerAdClosedEvent;
			global::RRAdDuplex.AdDuplexBridge.bannerAdFailedEvent += AdDuplexBridge_bannerAdFailedEvent;
			global::RRAdDuplex.AdDuplexBridge.bannerAdLoadedEvent += AdDuplexBridge_bannerAdLoadedEvent;
			global::RRAdDuplex.AdDuplexBridge.mediumAdClicked += AdDuplexBridge_mediumAdClicked;
			global::RRAdDuplex.AdDuplexBridge.mediumAdClosedEvent += AdDuplexBridge_mediumAdClosedEvent;
			global::RRAdDuplex.AdDuplexBridge.mediumAdFailedEvent += AdDuplexBridge_mediumAdFailedEvent;
			global::RRAdDuplex.AdDuplexBridge.mediumAdLoadedEvent += AdDuplexBridge_mediumAdLoadedEvent;
			global::RRAdDuplex.AdDuplexBridge.interstitialAdClicked += AdDuplexBridge_interstitialAdClicked;
			global::RRAdDuplex.AdDuplexBridge.interstitialAdClosedEvent += AdDuplexBridge_interstitialAdClosedEvent;
			global::RRAdDuplex.AdDuplexBridge.interstitialAdFailedEvent += AdDuplexBridge_interstitialAdFailedEvent;
			global::RRAdDuplex.AdDuplexBridge.interstitialAdLoadedEvent += AdDuplexBridge_interstitialAdLoadedEvent;

			// Both controller delegates reach the same handler, so a true from either one removes
			// the medium and interstitial ads and resets both IDs.
			FenmeRenController.HideCloseXAML += OnCloseAdNatively;
			FenmeRenController.HideCloseXAMLInterstitial += OnCloseAdNatively;
		}

		private void OnCloseAdNatively(bool aHide)
		{
			// A false argument, as raised when a medium ad loads, leaves the ads and IDs in place.
			if(aHide)
           	{
				global::RRAdDuplex.AdDuplexBridge.RemoveMediumAd();
           		global::RRAdDuplex.AdDuplexBridge.RemoveInterstitialAd();
           		currentID = ePlacementId.None;
           		fallbackID = ePlacementId.None;
           	}
		}

		public string Name()
		{
			return m_name;
		}

		public void Initialize(string aName, Hashtable aData)
		{
			m_name = aName;
			// The as casts give null when a key is missing or holds another type, so nothing fails
			// here; a null adDefinitions only surfaces when ShowBannerAd or ShowMediumAd indexes
			// it.
			m_appKey = aData["appKey"] as string;
			m_appID = aData["appID"] as string;
			m_appIDInterstitial = aData["appIDInterstitial"] as string;
			adDefinitions = aData["adDefinitions"] as Dictionary<ePlacementId, AdDuplexDefinition>;
		}

		public bool IsActive(AdType aType)
		{
			// Activity is derived only from currentID: after ShowMediumAd sets AdSize_300x250,
			// IsActive(MediumBanner) is true and IsActive(Banner) is false.
			switch (aType)
			{
				case AdType.Banner:
				{
					if (currentID == ePlacementId.AdSize_Tablet_728x90 || currentID == ePlacementId.AdSize_500x130 || currentID == ePlacementId.AdSize_292x60 || currentID == ePlacementId.AdSize_WP)
					{
						return true;
					}
					
					return false;
				}
				case AdType.Interstitial:
				{
					if (currentID == ePlacementId.AdSize_AdDuplexInterstitial)
					{
						return true;	
					}

					return false;
				}
				case AdType.MediumBanner:
				{
					if (currentID == ePlacementId.AdSize_300x250 || currentID == ePlacementId.AdSize_250x250 || currentID == ePlacementId.AdSize_160x600)
					{
						return true;
					}

					return false;
				}
				default:
				{
					return false;
				}
			}
		}

		public bool Enabled { get; set; }

		public void ShowBannerAd(bool aSkipLBBanner = false)
		{
			// A pending fallback size takes precedence over the defaults; with no fallback,
			// aSkipLBBanner true picks 500x130 instead of 728x90.
			if(fallbackID == ePlacementId.None)
			{
				if (aSkipLBBanner)
				{
					currentID = ePlacementId.AdSize_500x130;	
				}
				else
				{
					currentID = ePlacementId.AdSize_Tablet_728x90;	
				}
			}
			else
			{
				currentID = fallbackID;
			}

			// Width and Height come from the definition for currentID, and the banner is created
			// with m_appID before it is shown.
			global::RRAdDuplex.AdDuplexBridge.CreateBannerAd(m_appID, adDefinitions[currentID].Width, adDefinitions[currentID].Height, false);
			global::RRAdDuplex.AdDuplexBridge.ShowBannerAd();
		}

		public void ShowMediumAd()
		{
			if(fallbackID == ePlacementId.None)
			{
				// Default first medium size; failures then step through 250x250 and 160x600 by way
				// of fallbackID.
				currentID = ePlacementId.AdSize_300x250;	
			}
			else
			{
				currentID = fallbackID;
			}
			
			global::RRAdDuplex.AdDuplexBridge.CreateMediumAd(m_appID, adDefinitions[currentID].Width, adDefinitions[currentID].Height, false);
			global::RRAdDuplex.AdDuplexBridge.ShowMediumAd();
		}

		public void CloseBannerAd()
		{
			global::RRAdDuplex.AdDuplexBridge.RemoveBannerAd();

			// Only banner placements are cleared, so closing a banner leaves a medium ad's
			// currentID intact.
			if (IsActive(AdType.Banner))
			{
				currentID = ePlacementId.None;
			}

			if (bannerAdClosed != null)
			{
				bannerAdClosed(this);
			}
		}

		public void CloseMediumAd()
		{
			// Raising HideCloseXAML(true) lets OnCloseAdNatively remove the medium and
			// interstitial ads and reset both IDs; the direct RemoveMediumAd below still runs when
			// the delegate is null.
			if (FenmeRenController.HideCloseXAML != null)
			{
				FenmeRenController.HideCloseXAML(true);	
			}
			
			global::RRAdDuplex.AdDuplexBridge.RemoveMediumAd();
		}

		public bool HasBannerAdSupport()
		{
			return true;
		}

		public void RequestFullScreenAd()
		{
			
		}

		public bool DisplayFullScreenAd()
		{
			return false;
		}

		public void CloseFullScreenAd()
		{
			
		}

		public bool HasInterstitialLoaded()
		{
			return m_isInterstitialLoaded;
		}

		public bool HasInterstitialSupport()
		{
			return false;
		}

		public void RequestVideoAd()
		{

		}

		public bool DisplayVideoAd()
		{
			return false;
		}

		public bool HasVideoAdLoaded()
		{
			return false;
		}

		public bool HasVideoAdSupport()
		{
			return false;
		}

		public void RequestOffer()
		{

		}

		public bool PresentOffer()
		{
			return false;
		}

		public bool HasOfferLoaded()
		{
			return false;
		}

		public bool HasOfferSupport()
		{
			return false;
		}

		#region Interstitial AdDuplex Callbacks

		private void AdDuplexBridge_interstitialAdLoadedEvent(string aID)
		{
			Debug.Log("AdDuplex interstital ad " + aID + " loaded.");

			if (interstitialAdLoadedEvent != null)
			{
				interstitialAdLoadedEvent(this);
			}
		}

		private void AdDuplexBridge_interstitialAdFailedEvent(string aID, string aError)
		{
			Debug.Log("AdDuplex interstital ad " + aID + " failed with message: " + aError);

			// The flag is cleared before listeners hear of the failure, so HasInterstitialLoaded
			// already reports false to them.
			m_isInterstitialLoaded = false;
			CloseFullScreenAd();

			if (interstitialAdFailedEvent != null)
			{
				interstitialAdFailedEvent(this);
			}
		}

		private void AdDuplexBridge_interstitialAdClosedEvent(string aID)
		{
			Debug.Log("AdDuplex interstital ad " + aID + " closed.");

			// Listeners run before the flag is reset, so during this callback
			// HasInterstitialLoaded still returns the earlier value.
			if (interstitialAdClosedEvent != null)
			{
				interstitialAdClosedEvent(this);
			}

			CloseFullScreenAd ();
			m_isInterstitialLoaded = false;
		}

		private void AdDuplexBridge_interstitialAdClicked(string aID)
		{
			Debug.Log("AdDuplex interstital ad " + aID + " clicked.");
		}

		#endregion

		#region Medium AdDuplex Callbacks

		private void AdDuplexBridge_mediumAdLoadedEvent(string aID)
		{
			if (FenmeRenController.HideCloseXAML != null)
			{
				// The false value reaches OnCloseAdNatively, which ignores it and keeps the medium
				// ad on screen.
				FenmeRenController.HideCloseXAML(false);	
			}

			Debug.Log("AdDuplex medium ad " + aID + " loaded.");
			// Clearing fallbackID here ends any retry chain, so the next ShowMediumAd starts again
			// at 300x250.
			fallbackID = ePlacementId.None;

			if (mediumAdLoadedEvent != null)
			{
				mediumAdLoadedEvent(this);
			}
		}

		private void AdDuplexBridge_mediumAdFailedEvent(string aID, string aError)
		{
			Debug.Log("AdDuplex medium ad " + aID + " failed with message: " + aError);

			// CloseMediumAd raises HideCloseXAML(true), whose handler here sets currentID to None,
			// so the failed size is kept first for the checks below.
			ePlacementId failedID = currentID;
			// Trace: 300x250 fails, so 250x250 is shown; if that fails, 160x600 is shown; if that
			// fails too, the IDs are reset and mediumAdFailedEvent is raised once. A failedID
			// outside these three sizes, such as None, stops after this close with no event.
			CloseMediumAd();

			// CurrentAd mediumBanner gets changed to the next size
			if(failedID == ePlacementId.AdSize_300x250)
			{
				fallbackID = ePlacementId.AdSize_250x250;
				ShowMediumAd();
			}
			else if(failedID == ePlacementId.AdSize_250x250)
			{
				fallbackID = ePlacementId.AdSize_160x600;
				ShowMediumAd();
			}
			else if(failedID == ePlacementId.AdSize_160x600)
			{
				// The IDs are reset here as well, so the end state holds even when HideCloseXAML
				// has no subscriber to do it.
				currentID = ePlacementId.None;
				fallbackID = ePlacementId.None;

				if (mediumAdFailedEvent != null)
				{
					mediumAdFailedEvent(this);
				}
			}
		}

		private void AdDuplexBridge_mediumAdClosedEvent(string aID)
		{
			Debug.Log("AdDuplex medium ad " + aID + " closed.");
		}

		private void AdDuplexBridge_mediumAdClicked(string aID)
		{
			Debug.Log("AdDuplex medium ad " + aID + " clicked.");
		}

		#endregion

		#region Banner AdDuplexCallbacks

		private void AdDuplexBridge_bannerAdLoadedEvent(string aID)
		{
			Debug.Log("AdDuplex banner ad " + aID + " loaded.");

			if (bannerAdLoadedEvent != null)
			{
				bannerAdLoadedEvent(this);
			}
		}

		private void AdDuplexBridge_bannerAdFailedEvent(string aID, string aError)
		{
			Debug.Log("AdDuplex banner ad " + aID + " failed with message: " + aError);

			// CloseBannerAd raises bannerAdClosed first, so listeners see the close before
			// bannerAdFailedEvent.
			CloseBannerAd();

			if(bannerAdFailedEvent != null)
			{
				bannerAdFailedEvent(this);
			}
		}

		private void AdDuplexBridge_bannerAdClosedEvent(string aID)
		{
			Debug.Log("AdDuplex banner ad " + aID + " closed.");
		}

		private void AdDuplexBridge_bannerAdClicked(string aID)
		{
			Debug.Log("AdDuplex banner ad " + aID + " clicked.");
		}

		#endregion

	}
}
