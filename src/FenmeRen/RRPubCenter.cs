/*
 * Adapts the PubCenter plugin to the IFenmeRen ad interface for banner, medium and rewarded video
 * ads, while interstitial and offer calls do nothing or return false. Show and Request methods
 * choose a placement into currentID and call the static Create bridge delegates, which stay null,
 * and so are skipped, until something assigns them. The plugin reports back through the static
 * callback methods, which only store a message string and the video loaded flag. Update then polls
 * each string on the next frame, logs it, acts on it and clears it. Banner and medium failures
 * step down through fixed size chains via fallbackID, so Initialize must run before any Show call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FenmeRen {
	// Although we have no plans to support something other than PubCenter, we still wrap the classes inside a namespace to
	// be safe.
	// This script handles all interaction with the PubCenter plugin adapter
	public class RRPubCenter : MonoBehaviour, IFenmeRen {
		/// <summary>
		/// Five-parameter delegate that the banner and medium create bridges use, taking app id, ad
		/// unit id, width, height and a flag. The other Action types in this class resolve to the
		/// System ones.
		/// </summary>
		public delegate void Action<T1, T2, T3, T4, T5>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5);
		/// <summary>
		/// Every call site checks its bridge for null, so a bridge that has not been assigned makes
		/// the matching call do nothing.
		/// </summary>
		public static Action<string,string,int,int,bool> CreateBannerAdBridge;
		public static Action<string,string,int,int,bool> CreateMediumAdBridge;
		public static Action<string, string> CreateVideoAdBridge;
		public static Action ShowBannerAdBridge;
		public static Action ShowMediumAdBridge;
		public static Action ShowVideoAdBridge;
		public static Action RemoveBannerAdBridge;
		public static Action RemoveMediumAdBridge;
		public static Action RemoveVideoAdBridge;
		/// <summary>
		/// Set by the static video callbacks as soon as they run, not in Update, so
		/// HasVideoAdLoaded changes before the next frame.
		/// </summary>
		private static bool m_isVideoLoaded = false;
		private Dictionary<ePlacementId, PubCenterDefinition> adDefinitions;
		/// <summary>
		/// currentID is the placement last requested and the only thing IsActive reads. fallbackID,
		/// when not None, is the next size the banner or medium chain should try.
		/// </summary>
		private ePlacementId currentID = ePlacementId.None;
		private ePlacementId fallbackID = ePlacementId.None;
		private string m_name = String.Empty;
		private string m_appID = String.Empty;
		private string m_testAppId = "YOUR_PUBCENTER_TEST_APP_ID";
		/// <summary>
		/// Each string is a mailbox: a static callback writes a message, and Update handles it if
		/// it is non-empty and then resets it. A second callback of the same kind before Update
		/// overwrites the first, so at most one is handled per frame.
		/// </summary>
		private static string m_bannerAdIsEngaged = String.Empty;
		private static string m_bannerAdRefreshed = String.Empty;
		private static string m_bannerAdError = String.Empty;
		private static string m_bannerAdLoaded = String.Empty;
		private static string m_bannerAdClicked = String.Empty;
		private static string m_mediumAdIsEngaged = String.Empty;
		private static string m_mediumAdRefreshed = String.Empty;
		private static string m_mediumAdError = String.Empty;
		private static string m_mediumAdLoaded = String.Empty;
		private static string m_mediumAdClicked = String.Empty;
		private static string m_videoAdLoaded = String.Empty;
		private static string m_videoAdError = String.Empty;
		private static string m_videoAdCompleted = String.Empty;
		private static string m_videoAdCancelled = String.Empty;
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
		/// <summary>
		/// Both controller hide events route into OnCloseAdNatively, including the
		/// HideCloseXAML(true) that CloseMediumAd raises itself.
		/// </summary>
		private void Start() {
			FenmeRenController.HideCloseXAML += OnCloseAdNatively;
			FenmeRenController.HideCloseXAMLInterstitial += OnCloseAdNatively;
		}
		// When a user closes the ad natively, we will need to clean our internals and remove the ad.
		private void OnCloseAdNatively(bool aHide) {
			// A false argument, which MediumAdLoaded raises, changes nothing. True removes the
			// medium ad and clears both IDs whatever ad type they held.
			if(aHide) {
				if(RemoveMediumAdBridge != null) {
					RemoveMediumAdBridge();
				}
				currentID = ePlacementId.None;
				fallbackID = ePlacementId.None;
			}
		}
		
		/// <summary>
		/// Runs the queued plugin callbacks each frame in a fixed order: banner, then medium, then
		/// video. Within each group an error is handled before a load that arrived in the same
		/// frame.
		/// </summary>
		private void Update() {
			if(m_bannerAdIsEngaged != String.Empty) {
				Debug.Log(m_bannerAdIsEngaged);
				m_bannerAdIsEngaged = String.Empty;
			}
			if(m_bannerAdRefreshed != String.Empty) {
				Debug.Log(m_bannerAdRefreshed);
				m_bannerAdRefreshed = String.Empty;
			}
			if(m_bannerAdError != String.Empty) {
				Debug.Log(m_bannerAdError);
				// CloseBannerAd removes the native banner and raises bannerAdClosed on every
				// error, including ones that go on to retry. It leaves currentID alone, which the
				// chain below depends on.
				CloseBannerAd();
				// Each error steps down one banner size, 728x90 to 480x80 to 320x50 to 300x50, setting
				// fallbackID so ShowBannerAd loads that size next. Only after 300x50 fails is the
				// failure reported; an error for any other currentID is logged and dropped with no
				// retry and no event.
				if(currentID == ePlacementId.AdSize_Tablet_728x90) {
					// Example: ShowBannerAd(true) sets currentID to 480x80. An error here sets
					// fallbackID to 320x50 and ShowBannerAd requests 320x50, and a later load
					// clears fallbackID.
					fallbackID = ePlacementId.AdSize_480x80;
					ShowBannerAd();
				} else if(currentID == ePlacementId.AdSize_480x80) {
					fallbackID = ePlacementId.AdSize_320x50;
					ShowBannerAd();
				} else if(currentID == ePlacementId.AdSize_320x50) {
					fallbackID = ePlacementId.AdSize_300x50;
					ShowBannerAd();
				} else if(currentID == ePlacementId.AdSize_300x50) {
					currentID = ePlacementId.None;
					fallbackID = ePlacementId.None;
					if(bannerAdFailedEvent != null) bannerAdFailedEvent(this);
				}
				m_bannerAdError = String.Empty;
			}
			if(m_bannerAdLoaded != String.Empty) {
				Debug.Log(m_bannerAdLoaded);
				// Clearing fallbackID on success makes the next ShowBannerAd start from the top of
				// the chain instead of at the last size that worked. The show bridge is called
				// before bannerAdLoadedEvent is raised.
				fallbackID = ePlacementId.None;
				if(ShowBannerAdBridge != null) ShowBannerAdBridge();
				if(bannerAdLoadedEvent != null) bannerAdLoadedEvent(this);
				m_bannerAdLoaded = String.Empty;
			}
			if(m_bannerAdClicked != String.Empty) {
				Debug.Log(m_bannerAdClicked);
				m_bannerAdClicked = String.Empty;
			}
			if(m_mediumAdIsEngaged != String.Empty) {
				Debug.Log(m_mediumAdIsEngaged);
				m_mediumAdIsEngaged = String.Empty;
			}
			if(m_mediumAdRefreshed != String.Empty) {
				Debug.Log(m_mediumAdRefreshed);
				m_mediumAdRefreshed = String.Empty;
			}
			if(m_mediumAdError != String.Empty) {
				Debug.Log(m_mediumAdError);
				ePlacementId failedID = currentID;
				CloseMediumAd();
				// Medium ads step down 300x600 to 300x250 to 160x600 to 250x250, and
				// mediumAdFailedEvent fires only when the last size fails. CloseMediumAd runs
				// first, which raises HideCloseXAML(true) and so OnCloseAdNatively, clearing
				// currentID and fallbackID, so the failed size is kept before it.
				if(failedID == ePlacementId.AdSize_300x600) {
					fallbackID = ePlacementId.AdSize_300x250;
					ShowMediumAd();
				} else if(failedID == ePlacementId.AdSize_300x250) {
					fallbackID = ePlacementId.AdSize_160x600;
					ShowMediumAd();
				} else if(failedID == ePlacementId.AdSize_160x600) {
					fallbackID = ePlacementId.AdSize_250x250;
					ShowMediumAd();
				} else if(failedID == ePlacementId.AdSize_250x250) {
					currentID = ePlacementId.None;
					fallbackID = ePlacementId.None;
					if(mediumAdFailedEvent != null) mediumAdFailedEvent(this);
				}
				m_mediumAdError = String.Empty;
			}
			if(m_mediumAdLoaded != String.Empty) {
				Debug.Log(m_mediumAdLoaded);
				// Same as the banner load: the chain resets to 300x600 for the next ShowMediumAd.
				fallbackID = ePlacementId.None;
				if(ShowMediumAdBridge != null) ShowMediumAdBridge();
				if(mediumAdLoadedEvent != null) mediumAdLoadedEvent(this);
				m_mediumAdLoaded = String.Empty;
			}
			if(m_mediumAdClicked != String.Empty) {
				Debug.Log(m_mediumAdClicked);
				m_mediumAdClicked = String.Empty;
			}
			// Only logs and raises videoLoadedEvent, because VideoAdLoaded has already set the
			// loaded flag.
			if(m_videoAdLoaded != String.Empty) {
				Debug.Log(m_videoAdLoaded);
				if(videoLoadedEvent != null) videoLoadedEvent(this);
				m_videoAdLoaded = String.Empty;
			}
			if(m_videoAdError != String.Empty) {
				Debug.Log(m_videoAdError);
				// Video has no size chain. An error resets both IDs and raises videoFailedEvent
				// before the native video is removed.
				currentID = ePlacementId.None;
				fallbackID = ePlacementId.None;
				if(videoFailedEvent != null) videoFailedEvent(this);
				if(RemoveVideoAdBridge != null) RemoveVideoAdBridge();
				m_videoAdError = String.Empty;
			}
			if(m_videoAdCompleted != String.Empty) {
				Debug.Log(m_videoAdCompleted);
				// currentID is cleared only if it still names the video, so a banner or medium ad
				// requested after the video keeps its ID.
				if(currentID == ePlacementId.PubCenterVideo) currentID = ePlacementId.None;
				// The reward amount passed to listeners is always 0.
				if(rewardReceivedEvent != null) rewardReceivedEvent(this, 0);
				if(RemoveVideoAdBridge != null) RemoveVideoAdBridge();
				m_videoAdCompleted = String.Empty;
			}
			if(m_videoAdCancelled != String.Empty) {
				Debug.Log(m_videoAdCancelled);
				if(currentID == ePlacementId.PubCenterVideo) currentID = ePlacementId.None;
				if(videoCancelledEvent != null) videoCancelledEvent(this);
				if(RemoveVideoAdBridge != null) RemoveVideoAdBridge();
				m_videoAdCancelled = String.Empty;
			}
		}
		public string Name() {
			return m_name;
		}
		/// <summary>
		/// aData needs a string under "appID" and a Dictionary&lt;ePlacementId,
		/// PubCenterDefinition&gt; under "adDefinitions". With the wrong type the as casts yield
		/// null. The dictionary needs an entry for every size the chains reach and for
		/// PubCenterVideo, because the Show and Request methods index it directly whenever their
		/// bridge is set.
		/// </summary>
		public void Initialize(string aName, Hashtable aData) {
			m_name = aName;
			m_appID = aData["appID"] as string;
			adDefinitions = aData["adDefinitions"] as Dictionary<ePlacementId, PubCenterDefinition>;
		}
		/// <summary>
		/// Answers from currentID alone, so a type counts as active as soon as it is requested,
		/// before any load callback. AdType values not listed fall through to false.
		/// </summary>
		public bool IsActive(AdType aType) {
			switch(aType) {
				case AdType.Banner:
					if(currentID == ePlacementId.AdSize_Tablet_728x90 || currentID == ePlacementId.AdSize_480x80 || currentID == ePlacementId.AdSize_320x50 || currentID == ePlacementId.AdSize_300x50) {
						return true;
					} 
					break;
				case AdType.Interstitial:
					return false;
				case AdType.MediumBanner:
					if(currentID == ePlacementId.AdSize_300x600 || currentID == ePlacementId.AdSize_300x250 || currentID == ePlacementId.AdSize_160x600 || currentID == ePlacementId.AdSize_250x250) {
						return true;
					}
					break;
				case AdType.Video:
					if(currentID == ePlacementId.PubCenterVideo) {
						return true;
					}
					break;
			}
			return false;
		}
		public bool Enabled {
			get;set;
		}
		
		public void ShowBannerAd(bool aSkipLBBanner = false) {
			// A fallback size, once set, wins over the caller's choice. With no fallback the
			// banner starts at 728x90, or at 480x80 when the leaderboard is to be skipped.
			if(fallbackID == ePlacementId.None) {
				if(aSkipLBBanner) {
					currentID = ePlacementId.AdSize_480x80;
				} else {
					currentID = ePlacementId.AdSize_Tablet_728x90;
				}
			} else {
				currentID = fallbackID;
			}
			if(CreateBannerAdBridge != null) {
			CreateBannerAdBridge(m_appID,
					adDefinitions[currentID].AdUnitID,
					adDefinitions[currentID].Width,
					adDefinitions[currentID].Height,
					true );
			}
		}
		/// <summary>
		/// Unlike ShowBannerAd, there is no option to skip the largest size: without a fallback the
		/// chain always starts at 300x600.
		/// </summary>
		public void ShowMediumAd() {
			if(fallbackID == ePlacementId.None) {
				currentID = ePlacementId.AdSize_300x600;
			} else {
				currentID = fallbackID;
			}
			if(CreateMediumAdBridge != null) {
			CreateMediumAdBridge(m_appID,
					adDefinitions[currentID].AdUnitID,
					adDefinitions[currentID].Width,
					adDefinitions[currentID].Height,
					true );
			}
		}
		/// <summary>
		/// Does not reset currentID, so IsActive(Banner) stays true after a close until something
		/// else changes currentID.
		/// </summary>
		public void CloseBannerAd() {
			if(RemoveBannerAdBridge != null) {
				RemoveBannerAdBridge();
			}
			if(bannerAdClosed != null) {
				bannerAdClosed(this);
			}
		}
		/// <summary>
		/// With Start's subscription in place, raising HideCloseXAML(true) runs OnCloseAdNatively,
		/// which calls RemoveMediumAdBridge and clears both IDs before the bridge call below.
		/// </summary>
		public void CloseMediumAd() {
			if(FenmeRenController.HideCloseXAML != null) {
				FenmeRenController.HideCloseXAML(true);
			}
			if(RemoveMediumAdBridge != null) {
				RemoveMediumAdBridge();
			}
		}
		public bool HasBannerAdSupport() {
			return true;
		}
		/// <summary>
		/// The full-screen and interstitial members are fixed: requests do nothing, and the queries
		/// report no support or nothing loaded.
		/// </summary>
		public void RequestFullScreenAd() {
			
		}
		public bool DisplayFullScreenAd() {
			return false;
		}
		public void CloseFullScreenAd() {
			
		}
		public bool HasInterstitialLoaded() {
			return false;
		}
		public bool HasInterstitialSupport() {
			return false;
		}
		/// <summary>
		/// Removes any earlier native video and clears the loaded flag before creating the new one.
		/// DisplayVideoAd therefore returns false until VideoAdLoaded fires for this request.
		/// </summary>
		public void RequestVideoAd() {
			currentID = ePlacementId.PubCenterVideo;
			if(RemoveVideoAdBridge != null) {
				RemoveVideoAdBridge();
			}
			m_isVideoLoaded = false;
			
			if(CreateVideoAdBridge != null) {
				CreateVideoAdBridge(m_appID, adDefinitions[currentID].AdUnitID);
			}
		}
		/// <summary>
		/// The outcome of showing arrives later through VideoAdCompleted or VideoAdCancelled, which
		/// Update turns into rewardReceivedEvent or videoCancelledEvent.
		/// </summary>
		public bool DisplayVideoAd() {
			if (HasVideoAdLoaded())
			{
				if (ShowVideoAdBridge != null) ShowVideoAdBridge();
				return true;
			}
			return false;
		}
		public bool HasVideoAdLoaded() {
			return m_isVideoLoaded;
		}
		public bool HasVideoAdSupport() {
			return true;
		}
		
		/// <summary>
		/// Offers are not supported: the request does nothing and every offer query returns false.
		/// </summary>
		public void RequestOffer() {
		}
		public bool PresentOffer() {
			return false;
		}
		public bool HasOfferLoaded() {
			return false;
		}
		public bool HasOfferSupport() {
			return false;
		}
		/// <summary>
		/// The static plugin callbacks only format a message into the matching mailbox, and the
		/// real handling waits for Update. The ad ID and error text reach nothing but the log.
		/// </summary>
		public static void BannerAdIsEngaged(string aAdID, bool aIsEngaged) {
			m_bannerAdIsEngaged = "PubCenter banner ad "+aAdID+" is engaged: "+aIsEngaged;
		}
		public static void BannerAdRefreshed(string aAdID) {
			m_bannerAdRefreshed = "PubCenter banner ad "+aAdID+" has refreshed.";
		}
		public static void BannerAdError(string aAdID, string aErrorCode, string aErrorMessage) {
			m_bannerAdError = "PubCenter banner ad "+aAdID+" has encountered an error: "+aErrorCode+" - "+aErrorMessage;
		}
		public static void BannerAdLoaded(string aAdID) {
			m_bannerAdLoaded = "PubCenter banner ad "+aAdID+" has loaded.";
		}
		public static void BannerAdClicked(string aAdID) {
			m_bannerAdClicked = "PubCenter banner ad "+aAdID+" has been clicked.";
		}
		public static void MediumAdIsEngaged(string aAdID, bool aIsEngaged) {
			m_mediumAdIsEngaged = "PubCenter medium ad "+aAdID+" is engaged: "+aIsEngaged;
		}
		public static void MediumAdRefreshed(string aAdID) {
			m_mediumAdRefreshed = "PubCenter medium ad "+aAdID+" has refreshed.";
		}
		public static void MediumAdError(string aAdID, string aErrorCode, string aErrorMessage) {
			m_mediumAdError = "PubCenter medium ad "+aAdID+" has encountered an error: "+aErrorCode+" - "+aErrorMessage;
		}
		public static void MediumAdLoaded(string aAdID) {
			// Unlike the other callbacks, this raises HideCloseXAML(false) at callback time rather
			// than in Update, and OnCloseAdNatively ignores false.
			if(FenmeRenController.HideCloseXAML != null) {
				FenmeRenController.HideCloseXAML(false);
			}
			m_mediumAdLoaded = "PubCenter medium ad "+aAdID+" has loaded.";
		}
		public static void MediumAdClicked(string aAdID) {
			m_mediumAdClicked = "PubCenter medium ad "+aAdID+" has been clicked.";
		}
		public static void VideoAdLoaded(string aAdID) {
			m_videoAdLoaded = "PubCenter video ad "+aAdID+" has loaded.";
			m_isVideoLoaded = true;
		}
		public static void VideoAdError(string aAdID, string aErrorCode, string aErrorMessage) {
			m_videoAdError = "PubCenter video ad "+aAdID+" has encountered an error: "+aErrorCode+" - "+aErrorMessage;
			// Error, completion and cancel all clear the flag, so a video that failed or was
			// played must be requested again before DisplayVideoAd succeeds.
			m_isVideoLoaded = false;
		}
		public static void VideoAdCompleted(string aAdID) {
			m_videoAdCompleted = "PubCenter video ad "+aAdID+" has completed.";
			m_isVideoLoaded = false;
		}
		public static void VideoAdCancelled(string aAdID) {
			m_videoAdCancelled = "PubCenter video ad "+aAdID+" has been cancelled.";
			m_isVideoLoaded = false;
		}
	}
}
