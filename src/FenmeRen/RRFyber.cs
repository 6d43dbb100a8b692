/*
 * Adapts the Fyber SDK to the mediator contract for offer walls and rewarded videos. Initialize
 * starts Fyber with the app_id and token entries, and Start subscribes to Fyber's static events.
 * The overridden methods report only video and offer support; other ad types fall to the base
 * class.
 */
using System.Collections;
using UnityEngine;

namespace FenmeRen
{
	/// <summary>
	/// The Fyber mediator: the offer wall and rewarded videos.
	/// </summary>
	public class RRFyber : RRAdSystem
	{
		#region Unity functions

		private void Start()
		{
			Fyber.offerWallLoadedEvent += () => OnAdLoaded(AdType.Offer);
			Fyber.offerWallFailedEvent += aError => OnAdFailed(AdType.Offer);
			Fyber.offerWallClosedEvent += () => OnAdClosed(AdType.Offer);
			Fyber.videoLoadedEvent += () => OnAdLoaded(AdType.Video);
			Fyber.videoFailedEvent += aError => OnAdFailed(AdType.Video);
			// A finished video goes straight to the base reward handler.
			Fyber.videoFinishedEvent += OnRewardReceived;
		}

		#endregion

		#region IFenmeRen

		public override void Initialize(string aName, Hashtable aData)
		{
			base.Initialize(aName, aData);
			Fyber.start(aData["app_id"] as string, aData["token"] as string);
		}

		public override void RequestVideoAd()
		{
			OnAdRequested(AdType.Video);
			Fyber.requestVideo();
		}

		public override bool DisplayVideoAd()
		{
			// Returning false with nothing loaded lets ShowOrRequest move on to the next adapter.
			if (!HasVideoAdLoaded())
				return false;

			Fyber.showVideo();
			return true;
		}

		public override bool HasVideoAdSupport()
		{
			return true;
		}

		public override void RequestOffer()
		{
			OnAdRequested(AdType.Offer);
			Fyber.requestOfferWall();
		}

		public override bool PresentOffer()
		{
			if (!HasOfferLoaded())
				return false;

			Fyber.showOfferWall();
			return true;
		}

		public override bool HasOfferSupport()
		{
			return true;
		}

		#endregion
	}
}
