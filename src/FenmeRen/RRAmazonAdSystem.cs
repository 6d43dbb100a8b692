/*
 * Drives the RRAmazonAd banner, medium and interstitial calls behind the IFenmeRen interface and
 * turns RRAmazonAdManager callbacks into its events. A single m_isActive flag stands for every ad
 * type, and m_isRequestPending blocks a second banner request until the current one completes.
 * ShowBannerAd tries a primary size chosen by device class, and a failure callback retries once
 * with the stored fallback before reporting failure. PendingRequestTracker ends a request that
 * gets no callback within about 30 seconds. PendingRequestComplete destroys an ad that was closed
 * while its request was pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FenmeRen;
using UnityEngine;


namespace FenmeRen
{
	public class RRAmazonAdSystem : MonoBehaviour, IFenmeRen
	{
		private string m_name = string.Empty;
		private string m_appKey = string.Empty;

		private bool m_isLarge = false;
		private bool m_isXLarge = false;
		private bool m_isActive = false;
		private bool m_skipLBBanner = false;
		private bool m_isRequestPending = false;
		private bool m_hasInitialized = false;
		/// <summary>
		/// Generation counter; each tracker coroutine compares its own number with it to tell
		/// whether a newer request has replaced it.
		/// </summary>
		private int m_requestCount = 0;

		/// <summary>
		/// NONE here means the next ShowBannerAd picks fresh sizes; any other value means the next
		/// call is a retry that uses m_fallBackAd.
		/// </summary>
		private eAmazonAdSize m_currentAd = eAmazonAdSize.NONE;
		private eAmazonAdSize m_fallBackAd = eAmazonAdSize.NONE;
		private bool m_interstitialLoaded;
		
		protected AdType m_requestedType = AdType.None;

		#region events

		//Banner
		public event Action<IFenmeRen> bannerAdLoadedEvent;
		public event Action<IFenmeRen> mediumAdLoadedEvent;
		public event Action<IFenmeRen> interstitialAdLoadedEvent;
		public event Action<IFenmeRen> interstitialAdClosedEvent;
		public event Action<IFenmeRen> videoLoadedEvent;
		public event Action<IFenmeRen> offerRequestAdLoadedEvent;
		public event Action<IFenmeRen> offerRequestFinishedEvent;

		public event Action<IFenmeRen> bannerAdFailedEvent;
		public event Action<IFenmeRen> mediumAdFailedEvent;
		public event Action<IFenmeRen> interstitialAdFailedEvent;
		public event Action<IFenmeRen> videoFailedEvent;
		public event Action<IFenmeRen> videoCancelledEvent;
		public event Action<IFenmeRen> offerRequestAdFailedEvent;
		public event Action<IFenmeRen> adSystemBlockedEvent;

		//Close Event
		public event Action<IFenmeRen> bannerAdClosed;

		public event Action<IFenmeRen, int> rewardReceivedEvent;
		#endregion

		#region events

		
	
		private void Start()
		{
			// The object is kept across scene loads so that the manager subscriptions below keep
			// reaching a live component.
			DontDestroyOnLoad(gameObject);
			RRAmazonAdManager.adCollapsedEvent += HandleadCollapsedEvent;
			RRAmazonAdManager.adExpandedEvent += HandleadExpandedEvent;
			RRAmazonAdManager.adFailedEvent += HandleadFailedEvent;
			RRAmazonAdManager.adLoadSucceededEvent += HandleadLoadSucceededEvent;
			RRAmazonAdManager.interstitialLoadEvent += HandleinterstitialLoadEvent;
			RRAmazonAdManager.interstitialFailedEvent += HandleinterstitialFailedEvent;
		}

		private void HandleinterstitialFailedEvent()
		{
			m_isActive = false;
			m_interstitialLoaded = false;
			Debug.Log("HandleinterstitialFailedEvent ");

			if (interstitialAdFailedEvent != null)
			{
				interstitialAdFailedEvent(this);
			}
		}

		private void HandleinterstitialLoadEvent()
		{
			m_interstitialLoaded = true;
			Debug.Log("HandleinterstitialLoadEvent");
			if (interstitialAdLoadedEvent != null)
			{
				interstitialAdLoadedEvent(this);
			}
		}

		private void HandleadLoadSucceededEvent(string obj)
		{
			Debug.Log("HandleadLoadSucceededEvent: " + obj);
			// Completing first clears the pending flag and destroys the ad if it was closed
			// meanwhile; IsActive is then false and no loaded event is raised.
			PendingRequestComplete();
			
			if(IsActive(m_requestedType))
			{	
				if (m_currentAd == eAmazonAdSize.SIZE_300x250)
				{
					if(mediumAdLoadedEvent != null)
					{
						mediumAdLoadedEvent.Invoke(this);
					}
				}
				else
				{
					if(bannerAdLoadedEvent != null)
					{
						bannerAdLoadedEvent.Invoke(this);
					}
				}
			}

			// Reset so the next ShowBannerAd picks sizes afresh instead of treating the call as a
			// retry.
			m_currentAd = eAmazonAdSize.NONE;
		}
		
		private void HandleadFailedEvent(string obj)
		{
			Debug.Log("HandleadFailedEvent: " + obj);
			PendingRequestComplete();
			
			// As with a late load, a request closed while pending is dropped, with no retry and no event.
			if(!IsActive(m_requestedType))
			{
				return;
			}

			// Trace on a large device: 600x90 fails with fallback 320x50 set, so ShowBannerAd,
			// unblocked because the pending flag was just cleared, requests 320x50 and clears the
			// fallback. If that fails too, the else branch raises bannerAdFailedEvent.
			if(m_fallBackAd != eAmazonAdSize.NONE)
			{
				ShowBannerAd(m_skipLBBanner);
			}
			else
			{
				// send message to application
				if (m_currentAd == eAmazonAdSize.SIZE_300x250)
				{
					if(mediumAdFailedEvent != null)
					{
						mediumAdFailedEvent.Invoke (this);
					}	
				}
				else
				{
					if(bannerAdFailedEvent != null)
					{
						bannerAdFailedEvent.Invoke (this);
					}
				}
				m_currentAd = eAmazonAdSize.NONE;
			}
			
		}

		private void HandleadExpandedEvent()
		{
			Debug.Log("HandleadExpandedEvent");
		}

		private void HandleadCollapsedEvent()
		{
			Debug.Log("HandleadCollapsedEvent");
		}



		#endregion

		#region IFenmeRen Interface

		public string Name()
		{
			return m_name;
		}

		public void Initialize(string name, Hashtable data)
		{
			m_name = name;
			m_appKey = data["app_key"] as string;

			if(!string.IsNullOrEmpty(m_appKey))
			{
				// Only a non-empty key initializes the SDK and sets m_hasInitialized, which both
				// support queries return.
				RRAmazonAd.init(m_appKey, false);
				m_isLarge = RRAmazonAd.isLargeDevice();
				m_isXLarge = RRAmazonAd.isXLargeDevice();

				m_hasInitialized = true;
			}
		}

		public bool IsActive(AdType type)
		{
			return m_isActive;
		}

		public void ShowBannerAd(bool skipLBBanner = false)
		{
			// While a request is pending, callers get adSystemBlockedEvent instead of a new
			// request.
			if (m_isRequestPending)
			{
				if(adSystemBlockedEvent != null)
				{
					adSystemBlockedEvent.Invoke(this);
				}
				
				return;
			}
			
			m_isActive = true;
			m_isRequestPending = true;
			m_skipLBBanner = skipLBBanner;

			// The tracker starts after the flags are set, since it reads m_isRequestPending and
			// takes the next request number.
			StartCoroutine(PendingRequestTracker());

			if (m_currentAd == eAmazonAdSize.NONE)
			{
				if (m_isLarge || m_isXLarge)
				{
					m_currentAd = eAmazonAdSize.SIZE_600x90;
					m_fallBackAd = eAmazonAdSize.SIZE_320x50;
					
					RRAmazonAd.createBanner(m_currentAd, eAmazonAdPlacement.TopLeft, false, string.Empty);
				}
				else
				{
					m_currentAd = eAmazonAdSize.SIZE_320x50;
					m_fallBackAd = eAmazonAdSize.SIZE_300x50;

					RRAmazonAd.createBanner(m_currentAd, eAmazonAdPlacement.TopLeft, false, string.Empty);
				}
	
			}
			else if (m_fallBackAd != eAmazonAdSize.NONE)
			{
				m_currentAd = m_fallBackAd;
				m_fallBackAd = eAmazonAdSize.NONE;

				RRAmazonAd.createBanner(m_currentAd, eAmazonAdPlacement.TopLeft, false, string.Empty);
			}
			else
			{
				// A size is already set and no fallback is left, so the loaded event is raised
				// without a new createBanner call.
				if(bannerAdLoadedEvent != null)
				{
					bannerAdLoadedEvent.Invoke(this);
				}
			}
		}

		public void ShowMediumAd()
		{
			// DestroyAd tears down any banner and clears the pending flag first. No fallback is
			// set, so a single failure raises mediumAdFailedEvent.
			DestroyAd();
			m_isActive = true;
			m_isRequestPending = true;
			m_currentAd = eAmazonAdSize.SIZE_300x250;
			m_fallBackAd = eAmazonAdSize.NONE;
			
			RRAmazonAd.createBanner(m_currentAd, eAmazonAdPlacement.Centered, false, string.Empty);
		}

		public void CloseMediumAd()
		{
		}

		public void CloseBannerAd()
		{
			m_isActive = false;
			
			// While a request is in flight, the ad is left alone; PendingRequestComplete, run by
			// its callback or by the tracker, sees m_isActive false and destroys it then.
			if(!m_isRequestPending)
			{
				DestroyAd();
			}
		}

		public bool HasBannerAdSupport()
		{
			return m_hasInitialized;
		}

		public void RequestFullScreenAd()
		{
			m_isActive = true;
			RRAmazonAd.requestInterstital();
		}

		public bool DisplayFullScreenAd()
		{
			// The interstitial is shown only after the load callback has set the flag, and the
			// return value tells whether it was shown.
			if (m_interstitialLoaded)
			{
				RRAmazonAd.displayInterstitial();
				return true;
			}

			return false;
		}

		public void CloseFullScreenAd()
		{
			m_isActive = false;
			m_interstitialLoaded = false;
		}

		public bool  HasInterstitialLoaded()
		{

			return m_interstitialLoaded;

		}

		public bool HasInterstitialSupport()
		{
			return m_hasInitialized;

		}

		public void RequestVideoAd()
		{
			m_isActive = false;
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

		#endregion

		public void PendingRequestComplete()
		{
			if(!IsActive(m_requestedType))
			{
				DestroyAd();
			}

			m_isRequestPending = false;
		}

		private void DestroyAd()
		{
			m_isActive = false;
			m_isRequestPending = false;
			m_currentAd = eAmazonAdSize.NONE;
		
			RRAmazonAd.destroyBanner();

			// Raised on every destroy, including when a medium ad or a request closed while
			// pending is torn down.
			if(bannerAdClosed != null)
			{
				bannerAdClosed(this);
			}
		}
		
		private IEnumerator PendingRequestTracker()
		{
			float startTime = Time.time;
			// Timeout example: a request made at Time.time 10 with no callback leaves the loop
			// once Time.time reaches 40.
			int request = ++m_requestCount;
			
			// Polls once per second; exits early as soon as a callback clears the pending flag or a
			// newer request takes it over.
			while (Time.time - startTime < 30f && m_isRequestPending && request == m_requestCount)
			{
				yield return new WaitForSeconds(1f);
			}
			
			// A tracker whose request number has been overtaken does nothing here, so only the
			// newest request can be completed by timeout.
			if (m_isRequestPending && request == m_requestCount)
			{
				PendingRequestComplete();
			}
		}
		
		protected bool IsTablet()
		{
			if(m_isLarge || m_isXLarge)
			{
				return true;
			}

			return false;
		}
	}
}
