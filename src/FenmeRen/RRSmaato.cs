using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmaatoBridge = global::RRSmaato.SmaatoBridge;

#if UNITY_EDITOR
using UnityEditor;
#endif

namespace FenmeRen
{
	public class RRSmaato : MonoBehaviour, IFenmeRen
	{
		#region Events

		public event System.Action<IFenmeRen>	bannerAdLoadedEvent;
		public event System.Action<IFenmeRen>	mediumAdLoadedEvent;
		public event System.Action<IFenmeRen>	interstitialAdLoadedEvent;
		public event System.Action<IFenmeRen>	videoLoadedEvent;
		public event System.Action<IFenmeRen>	offerRequestAdLoadedEvent;
		public event System.Action<IFenmeRen>	offerRequestFinishedEvent;
	 
		public event System.Action<IFenmeRen>	bannerAdFailedEvent;
		public event System.Action<IFenmeRen>	mediumAdFailedEvent;
		public event System.Action<IFenmeRen>	interstitialAdFailedEvent;
		public event System.Action<IFenmeRen>	interstitialAdClosedEvent;
		public event System.Action<IFenmeRen>	videoFailedEvent;
		public event System.Action<IFenmeRen>	videoCancelledEvent;
		public event System.Action<IFenmeRen>	offerRequestAdFailedEvent;
		public event System.Action<IFenmeRen>	adSystemBlockedEvent;
		
		#endregion
		
		#region Fields
		
		private string 						m_name = string.Empty;
		private string 						m_publisherID = string.Empty;
		private bool						m_isInterstitialLoaded = false;
		private Dictionary<ePlacementId, SmaatoDefinition>	adDefinitions;
		
		private ePlacementId				currentID;
		private ePlacementId				fallbackID;
		
		#endregion
		
		#region Unity functions

		private void Start()
		{
			// register for the events
			SmaatoBridge.bannerAdAvailableEvent			+= SmaatoBridge_bannerAdAvailableEvent;
			SmaatoBridge.bannerAdErrorEvent			+= SmaatoBridge_bannerAdErrorEvent;
			SmaatoBridge.bannerAdClickEvent			+= SmaatoBridge_bannerAdClickEvent;
			
			// register for the events
			SmaatoBridge.mediumAdAvailableEvent		+= SmaatoBridge_mediumAdAvailableEvent;
			SmaatoBridge.mediumAdErrorEvent			+= SmaatoBridge_mediumAdErrorEvent;
			SmaatoBridge.mediumAdClickEvent			+= SmaatoBridge_mediumAdClickEvent;
			
			// register for the events
			SmaatoBridge.interstitialAdAvailableEvent	+= SmaatoBridge_interstitialAdAvailableEvent;
			SmaatoBridge.interstitialAdErrorEvent		+= SmaatoBridge_interstitialAdErrorEvent;
			SmaatoBridge.interstitialAdClickEvent		+= SmaatoBridge_interstitialAdClickEvent;
			
			// FenmeRenController related
			FenmeRenController.HideCloseXAML += OnCloseAdNatively;
			FenmeRenController.HideCloseXAMLInterstitial += OnCloseAdNatively;
		}
		
		private void OnCloseAdNatively(bool aHide)
		{
			if(aHide == true)
			{
				SmaatoBridge.RemoveMediumAd();
				SmaatoBridge.RemoveInterstitialAd();
				m_isInterstitialLoaded = false;
				currentID = ePlacementId.None;
				fallbackID = ePlacementId.None;
			}
		}
		 
		#endregion
		
		#region IFenmeRen

		public string Name()
		{
			return m_name;
		}

		public void Initialize(string aName, Hashtable aData)
		{
			m_name = aName;
			m_publisherID = aData["publisherID"] as string;
			adDefinitions = aData["adDefinitions"] as Dictionary<ePlacementId, SmaatoDefinition>;
		}

		public bool IsActive(AdType aType)
		{
			switch(aType)
			{
			case AdType.Banner:
				if(currentID == ePlacementId.AdSize_Tablet_728x90 || 
					currentID == ePlacementId.AdSize_320x50 || 
					currentID == ePlacementId.AdSize_300x50)
				{
					return true;
				}
				else
				{
					return false;
				}
			case AdType.Interstitial:
				if(currentID == ePlacementId.AdSize_SmaatoInterstitial)
				{
					return true;
				}
				else
				{
					return false;
				}
			case AdType.MediumBanner:
				return false;
			case AdType.Video:
				return false;
			}
			
			return false;
		}
		
		public bool Enabled { get; set; }
	 
		public void ShowBannerAd(bool aSkipLBBanner = false)
		{
			if(fallbackID == ePlacementId.None)
			{
				if(aSkipLBBanner)	// no lb banner added (e.g. main menu)
				{
					currentID = ePlacementId.AdSize_320x50;
				}
				else
				{
					currentID = ePlacementId.AdSize_Tablet_728x90;
				}
			}
			else	// use plan B, e.g. lb failed
			{
				currentID = fallbackID;
			}
			
			SmaatoBridge.CreateBannerAd(int.Parse(m_publisherID), adDefinitions[currentID].AdSpaceID, adDefinitions[currentID].Width, adDefinitions[currentID].Height, false);
		}
		
		public void ShowMediumAd()
		{
			if(mediumAdFailedEvent != null)
			{
				mediumAdFailedEvent(this);
			}
		}

		public void CloseBannerAd()
		{
			SmaatoBridge.RemoveBannerAd();
			
			if(IsActive(AdType.Banner))
			{
				currentID = ePlacementId.None;
			}
			
			if(bannerAdClosed != null)
			{
				bannerAdClosed(this);
			}
		}
		
		public void CloseMediumAd()
		{
		}
		
		public bool HasBannerAdSupport()
		{
			return true;
		}
		
		public void RequestFullScreenAd()
		{
			currentID = ePlacementId.AdSize_SmaatoInterstitial;
			SmaatoBridge.CreateInterstitialAd(int.Parse(m_publisherID), adDefinitions[currentID].AdSpaceID, false);
		}
		
		public bool DisplayFullScreenAd()
		{
			if(HasInterstitialLoaded() == true)
			{
				SmaatoBridge.ShowInterstitialAd();
				
				if(FenmeRenController.HideCloseXAMLInterstitial != null)
				{
					FenmeRenController.HideCloseXAMLInterstitial(false);
				}

				return true;
			}
			else
			{
				return false;
			}
		}
		
		public void CloseFullScreenAd()
		{
			SmaatoBridge.RemoveInterstitialAd();

			if(FenmeRenController.HideCloseXAMLInterstitial != null)
			{
				FenmeRenController.HideCloseXAMLInterstitial(true);
			}
		}
		
		public bool HasInterstitialLoaded()
		{
			return m_isInterstitialLoaded;
		}
		
		public bool HasInterstitialSupport()
		{
			return true;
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

		public event System.Action<IFenmeRen> bannerAdClosed;

		public event System.Action<IFenmeRen, int> rewardReceivedEvent;
		#endregion
		
		#region Events
		
		private void SmaatoBridge_interstitialAdClickEvent(string aID)
		{
			Debug.Log("Smaato interstital ad " + aID + " clicked.");
		}

		private void SmaatoBridge_interstitialAdErrorEvent(string aID, string aErrorCode, string aError)
		{
			Debug.Log("Smaato interstital ad " + aID + " failed with error code - " + aErrorCode + ": " + aError);
			m_isInterstitialLoaded = false;
			CloseFullScreenAd();
			if(interstitialAdFailedEvent != null)
			{
				interstitialAdFailedEvent(this);
			}
		}

		private void SmaatoBridge_interstitialAdAvailableEvent(string aID)
		{
			Debug.Log("Smaato interstital ad " + aID + " loaded.");
			m_isInterstitialLoaded = true;
			if(interstitialAdLoadedEvent != null)
			{
				interstitialAdLoadedEvent(this);
			}
		}
		
		private void SmaatoBridge_mediumAdClickEvent(string aID)
		{
			Debug.Log("Smaato medium ad " + aID + " clicked.");
		}

		private void SmaatoBridge_mediumAdErrorEvent(string aID, string aErrorCode, string aError)
		{
			Debug.Log("Smaato medium ad " + aID + " failed with error code - " + aErrorCode + ": " + aError);
		}

		private void SmaatoBridge_mediumAdAvailableEvent(string aID)
		{
			Debug.Log("Smaato medium ad " + aID + " loaded.");
		}

		private void SmaatoBridge_bannerAdClickEvent(string aID)
		{
			Debug.Log("Smaato banner ad " + aID + " clicked.");
		}

		private void SmaatoBridge_bannerAdErrorEvent(string aID, string aErrorCode, string aError)
		{
			Debug.Log("Smaato banner ad " + aID + " failed with error code - " + aErrorCode + ": " + aError);
			
			if(currentID == ePlacementId.AdSize_Tablet_728x90)
			{
				fallbackID = ePlacementId.AdSize_320x50;
			}
			
			CloseBannerAd();

			if(bannerAdFailedEvent != null)
			{
				bannerAdFailedEvent(this);
			}
		}

		private void SmaatoBridge_bannerAdAvailableEvent(string aID)
		{
			Debug.Log("Smaato banner ad " + aID + " loaded.");
			SmaatoBridge.ShowBannerAd();
			
			if(bannerAdLoadedEvent != null)
			{
				bannerAdLoadedEvent(this);
			}
		}
		 
		#endregion
	}
}
