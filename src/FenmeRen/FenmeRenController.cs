/*
 * Runs one waterfall per ad type over the ad adapters. AddMediator attaches an adapter component,
 * initializes it and hooks its events. StartMediation should follow the last AddMediator, since it
 * sorts the list and preloads interstitial, video and offer ads. Request asks the first supporting
 * adapter from a start index and records that index per type. A failure from the recorded adapter
 * resumes the search one index further, while load events only log. The show methods use any
 * adapter with a loaded ad, and request again when none has one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FenmeRen
{
	/// <summary>
	/// Mediates the ad networks' adapters as one waterfall per ad type: a request goes to the first
	/// mediator that supports it and, when that one fails or is blocked, to the next.
	/// </summary>
	public class FenmeRenController : MonoBehaviour
	{
		#region Fields

		public static Action<bool> HideCloseXAML;
		public static Action<bool> HideCloseXAMLInterstitial;

		/// <summary>
		/// List order is the waterfall that Request walks and that m_askedMediator indexes into.
		/// </summary>
		private List<IFenmeRen> m_mediators = new List<IFenmeRen>();
		/// <summary>
		/// One slot per AdType value from Banner to Offer. A value of -1 means no request is
		/// pending for that type, so OnFailed drops every failure for it.
		/// </summary>
		private int[] m_askedMediator = { -1, -1, -1, -1, -1 };
		private IFenmeRen m_bannerMediator;
		/// <summary>
		/// Kept so that a banner request passed down the waterfall keeps the caller's size choice.
		/// </summary>
		private bool m_skipLBBanner;

		#endregion

		#region Mediation

		public void AddMediator(eMediator aMediator, Hashtable aData)
		{
			IFenmeRen mediator;
			switch (aMediator)
			{
			case eMediator.AdMob: mediator = gameObject.AddComponent<RRAdMob>(); break;
			case eMediator.Fyber: mediator = gameObject.AddComponent<RRFyber>(); break;
			case eMediator.MoPub: mediator = gameObject.AddComponent<RRMoPub>(); break;
			case eMediator.Amazon: mediator = gameObject.AddComponent<RRAmazonAdSystem>(); break;
			case eMediator.Smaato: mediator = gameObject.AddComponent<RRSmaato>(); break;
			case eMediator.AdDuplex: mediator = gameObject.AddComponent<RRAdDuplex>(); break;
			case eMediator.PubCenter: mediator = gameObject.AddComponent<RRPubCenter>(); break;
			default:
				Debug.LogWarning(GetType().Name + ": no adapter for " + aMediator);
				return;
			}
			mediator.Initialize(aMediator.ToString(), aData);

			mediator.bannerAdLoadedEvent += OnBannerAdLoaded;
			mediator.mediumAdLoadedEvent += aSource => OnLoaded(aSource, AdType.MediumBanner);
			mediator.interstitialAdLoadedEvent += aSource => OnLoaded(aSource, AdType.Interstitial);
			mediator.videoLoadedEvent += aSource => OnLoaded(aSource, AdType.Video);
			mediator.offerRequestAdLoadedEvent += aSource => OnLoaded(aSource, AdType.Offer);
			mediator.bannerAdFailedEvent += aSource => OnFailed(aSource, AdType.Banner);
			// A blocked ad system counts as a banner failure and moves the banner request on to
			// the next adapter.
			mediator.adSystemBlockedEvent += aSource => OnFailed(aSource, AdType.Banner);
			mediator.mediumAdFailedEvent += aSource => OnFailed(aSource, AdType.MediumBanner);
			mediator.interstitialAdFailedEvent += aSource => OnFailed(aSource, AdType.Interstitial);
			mediator.videoFailedEvent += aSource => OnFailed(aSource, AdType.Video);
			mediator.offerRequestAdFailedEvent += aSource => OnFailed(aSource, AdType.Offer);
			mediator.videoCancelledEvent += aSource => Debug.Log(GetType().Name + ": " + aSource.Name() + " video cancelled");
			mediator.rewardReceivedEvent += (aSource, aAmount) => Debug.Log(GetType().Name + ": " + aSource.Name() + " rewarded " + aAmount);

			m_mediators.Add(mediator);
		}

		/// <summary>
		/// aOrder lists mediator names, comma-separated, first first; empty keeps the order they were added in.
		/// </summary>
		public void StartMediation(string aOrder)
		{
			List<string> order = aOrder.Split(',').Select(aName => aName.Trim()).ToList();
			// Example: for "MoPub, AdMob", MoPub ranks 0, AdMob ranks 1, and every other mediator
			// gets order.Count, which is 2. OrderBy is stable, so the unnamed ones keep their
			// added order after the named ones. A null aOrder throws on Split.
			m_mediators = m_mediators.OrderBy(aMediator => order.Contains(aMediator.Name()) ? order.IndexOf(aMediator.Name()) : order.Count).ToList();
			Debug.Log(GetType().Name + ": waterfall " + string.Join(", ", m_mediators.Select(aMediator => aMediator.Name())));

			// Preloads the full-screen types so that later show calls can find a loaded ad; banner
			// types wait for their own calls.
			Request(AdType.Interstitial, 0);
			Request(AdType.Video, 0);
			Request(AdType.Offer, 0);
		}

		#endregion

		#region Ads

		public void ShowBannerAd(bool skipLBBanner = false)
		{
			m_skipLBBanner = skipLBBanner;
			Request(AdType.Banner, 0);
		}

		public void CloseBannerAd()
		{
			// Only the adapter that last reported a banner load is closed; with none recorded,
			// nothing happens.
			if (m_bannerMediator != null)
			{
				m_bannerMediator.CloseBannerAd();
				m_bannerMediator = null;
			}
		}

		public void RequestRichMedia()
		{
			Request(AdType.MediumBanner, 0);
		}

		public void ShowFullScreenAd()
		{
			ShowOrRequest(AdType.Interstitial);
		}

		public void ShowVideoAd()
		{
			ShowOrRequest(AdType.Video);
		}

		public void ShowOffer()
		{
			ShowOrRequest(AdType.Offer);
		}

		#endregion

		#region Waterfall

		private void ShowOrRequest(AdType aType)
		{
			foreach (IFenmeRen mediator in m_mediators)
			{
				if (Show(mediator, aType))
				{
					Debug.Log(GetType().Name + ": " + mediator.Name() + " shows the " + aType);
					return;
				}
			}
			// No adapter was ready, so a new request starts from the top of the waterfall and
			// nothing is shown by this call.
			Request(aType, 0);
		}

		private void Request(AdType aType, int aFirst)
		{
			// Only one adapter is asked per type at a time; adapters without support for the type
			// are skipped.
			for (int i = aFirst; i < m_mediators.Count; i++)
			{
				if (Supports(m_mediators[i], aType))
				{
					m_askedMediator[(int)aType] = i;
					Debug.Log(GetType().Name + ": asking " + m_mediators[i].Name() + " for the " + aType);
					Ask(m_mediators[i], aType);
					return;
				}
			}
			m_askedMediator[(int)aType] = -1;
			Debug.Log(GetType().Name + ": no mediator could fill the " + aType);
		}

		private static bool Supports(IFenmeRen aMediator, AdType aType)
		{
			switch (aType)
			{
			case AdType.Interstitial: return aMediator.HasInterstitialSupport();
			case AdType.Video: return aMediator.HasVideoAdSupport();
			case AdType.Offer: return aMediator.HasOfferSupport();
			default: return aMediator.HasBannerAdSupport();
			}
		}

		private void Ask(IFenmeRen aMediator, AdType aType)
		{
			switch (aType)
			{
			case AdType.Banner: aMediator.ShowBannerAd(m_skipLBBanner); break;
			case AdType.MediumBanner: aMediator.ShowMediumAd(); break;
			case AdType.Interstitial: aMediator.RequestFullScreenAd(); break;
			case AdType.Video: aMediator.RequestVideoAd(); break;
			default: aMediator.RequestOffer(); break;
			}
		}

		private static bool Show(IFenmeRen aMediator, AdType aType)
		{
			switch (aType)
			{
			case AdType.Interstitial: return aMediator.HasInterstitialLoaded() && aMediator.DisplayFullScreenAd();
			case AdType.Video: return aMediator.HasVideoAdLoaded() && aMediator.DisplayVideoAd();
			// Offer lands here. The && operator calls the display method only when the adapter
			// reports an ad loaded.
			default: return aMediator.HasOfferLoaded() && aMediator.PresentOffer();
			}
		}

		private void OnBannerAdLoaded(IFenmeRen aMediator)
		{
			m_bannerMediator = aMediator;
			OnLoaded(aMediator, AdType.Banner);
		}

		private void OnLoaded(IFenmeRen aMediator, AdType aType)
		{
			Debug.Log(GetType().Name + ": " + aMediator.Name() + " loaded the " + aType);
		}

		private void OnFailed(IFenmeRen aMediator, AdType aType)
		{
			// Example: with AdMob, MoPub and Fyber in that order and the interstitial slot at 0,
			// an AdMob failure resumes the search at index 1 and asks MoPub. Failures from an
			// adapter that is not currently asked, or that is not in the list, are dropped.
			int index = m_mediators.IndexOf(aMediator);
			if (index >= 0 && index == m_askedMediator[(int)aType])
			{
				Debug.Log(GetType().Name + ": " + aMediator.Name() + " could not fill the " + aType);
				Request(aType, index + 1);
			}
		}

		#endregion
	}
}
