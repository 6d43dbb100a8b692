/*
 * Subclasses wrap a network plug-in and report its results through the protected State hooks.
 * OnAdRequested marks a type pending; OnAdLoaded and OnAdFailed clear that flag, set or clear the
 * active flag and raise the matching event; OnAdClosed clears only the active flag. IsActive and
 * the Has…Loaded queries read nothing but these arrays, so they answer correctly only when a
 * subclass calls the hooks as its plug-in responds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FenmeRen
{
	/// <summary>
	/// Per-ad bookkeeping; the float fields hold times of the loading and closing steps.
	/// </summary>
	public class AdStatus
	{
		public eAdState CurrentState;
		public float LoadingStarted;
		public float LoadingFinished;
		public float CloseRequested;
	}

	/// <summary>
	/// What the mediators over a network's plug-in share: the name, the placement ids from "ids", the
	/// active and pending state per ad type and the events; what a network lacks answers no support.
	/// </summary>
	public abstract class RRAdSystem : MonoBehaviour, IFenmeRen
	{
		protected bool m_skipLBBanner;
		protected Dictionary<ePlacementId, string> m_adPlacementIds;
		/// <summary>
		/// Arrays of five, meant to be indexed by ad type.
		/// </summary>
		protected bool[] m_activeState = new bool[5];
		protected bool[] m_pendingState = new bool[5];

		protected AdType m_requestedType = AdType.None;
		protected string m_name = string.Empty;

		#region Events

		public event Action<IFenmeRen> bannerAdLoadedEvent;
		public event Action<IFenmeRen> mediumAdLoadedEvent;
		public event Action<IFenmeRen> interstitialAdLoadedEvent;
		public event Action<IFenmeRen> interstitialAdClosedEvent;
		public event Action<IFenmeRen> videoLoadedEvent;
		public event Action<IFenmeRen> videoCancelledEvent;
		public event Action<IFenmeRen> offerRequestAdLoadedEvent;
		public event Action<IFenmeRen> offerRequestFinishedEvent;

		public event Action<IFenmeRen> bannerAdFailedEvent;
		public event Action<IFenmeRen> mediumAdFailedEvent;
		public event Action<IFenmeRen> interstitialAdFailedEvent;
		public event Action<IFenmeRen> videoFailedEvent;
		public event Action<IFenmeRen> offerRequestAdFailedEvent;
		public event Action<IFenmeRen> adSystemBlockedEvent;

		public event Action<IFenmeRen> bannerAdClosed;

		public event Action<IFenmeRen, int> rewardReceivedEvent;

		#endregion

		#region IFenmeRen

		public string Name()
		{
			return m_name;
		}

		public virtual void Initialize(string aName, Hashtable aData)
		{
			m_name = aName;
			// If the "ids" entry is missing or holds another type, the as cast leaves the
			// dictionary null instead of throwing.
			m_adPlacementIds = aData["ids"] as Dictionary<ePlacementId, string>;
		}

		public bool IsActive(AdType aType)
		{
			// None is excluded before indexing; any other type whose integer value falls outside 0
			// to 4 throws IndexOutOfRangeException.
			return aType != AdType.None && m_activeState[(int)aType];
		}

		public virtual void ShowBannerAd(bool aSkipLBBanner = false)
		{
		}

		public virtual void ShowMediumAd()
		{
		}

		public virtual void CloseBannerAd()
		{
		}

		public virtual void CloseMediumAd()
		{
		}

		public virtual bool HasBannerAdSupport()
		{
			return false;
		}

		public virtual void RequestFullScreenAd()
		{
		}

		public virtual bool DisplayFullScreenAd()
		{
			return false;
		}

		public virtual void CloseFullScreenAd()
		{
		}

		public virtual bool HasInterstitialLoaded()
		{
			// This stays true from OnAdLoaded until OnAdClosed or OnAdFailed clears the
			// interstitial's active flag.
			return IsActive(AdType.Interstitial);
		}

		public virtual bool HasInterstitialSupport()
		{
			return false;
		}

		public virtual void RequestVideoAd()
		{
		}

		public virtual bool DisplayVideoAd()
		{
			return false;
		}

		public virtual bool HasVideoAdLoaded()
		{
			return IsActive(AdType.Video);
		}

		public virtual bool HasVideoAdSupport()
		{
			return false;
		}

		public virtual void RequestOffer()
		{
		}

		public virtual bool PresentOffer()
		{
			return false;
		}

		public virtual bool HasOfferLoaded()
		{
			return IsActive(AdType.Offer);
		}

		public virtual bool HasOfferSupport()
		{
			return false;
		}

		#endregion

		#region State

		protected void OnAdRequested(AdType aType)
		{
			// Only the pending flag is set here; the active flag keeps its earlier value until a
			// load or failure arrives.
			m_pendingState[(int)aType] = true;
		}

		protected void OnAdLoaded(AdType aType)
		{
			m_pendingState[(int)aType] = false;
			m_activeState[(int)aType] = true;
			// Types are matched in turn, so Video raises videoLoadedEvent, while Offer and any
			// type not listed fall through to offerRequestAdLoadedEvent.
			Raise(aType == AdType.Banner ? bannerAdLoadedEvent : aType == AdType.MediumBanner ? mediumAdLoadedEvent : aType == AdType.Interstitial ? interstitialAdLoadedEvent : aType == AdType.Video ? videoLoadedEvent : offerRequestAdLoadedEvent);
		}

		protected void OnAdFailed(AdType aType)
		{
			m_pendingState[(int)aType] = false;
			m_activeState[(int)aType] = false;
			// Clearing both flags makes the matching Has…Loaded query answer false after a
			// failure.
			Raise(aType == AdType.Banner ? bannerAdFailedEvent : aType == AdType.MediumBanner ? mediumAdFailedEvent : aType == AdType.Interstitial ? interstitialAdFailedEvent : aType == AdType.Video ? videoFailedEvent : offerRequestAdFailedEvent);
		}

		protected void OnAdClosed(AdType aType)
		{
			m_activeState[(int)aType] = false;
			// MediumBanner and Video map to null, which Raise skips, so closing them changes only
			// the active flag.
			Raise(aType == AdType.Banner ? bannerAdClosed : aType == AdType.Interstitial ? interstitialAdClosedEvent : aType == AdType.Offer ? offerRequestFinishedEvent : null);
		}

		protected void OnRewardReceived(int aAmount)
		{
			// A reward also ends the video, clearing its active flag without any close event,
			// before the amount is passed on.
			OnAdClosed(AdType.Video);
			if (rewardReceivedEvent != null)
				rewardReceivedEvent(this, aAmount);
		}

		/// <summary>
		/// Banners and medium rectangles come back through the same plug-in callbacks; a pending medium
		/// rectangle is the one that answers.
		/// </summary>
		protected AdType BannerType()
		{
			// Medium's pending flag clears only through OnAdLoaded or OnAdFailed for MediumBanner,
			// so until then every banner callback is treated as medium.
			return m_pendingState[(int)AdType.MediumBanner] ? AdType.MediumBanner : AdType.Banner;
		}

		private void Raise(Action<IFenmeRen> aEvent)
		{
			// The null check covers both events with no subscribers and the null branch chosen in
			// OnAdClosed.
			if (aEvent != null)
				aEvent(this);
		}

		#endregion
	}
}
