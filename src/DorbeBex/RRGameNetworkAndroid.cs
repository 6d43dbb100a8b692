/*
 * Connects the game to Google Play Game Services. Start subscribes logging-only handlers to the
 * plugin's authentication, license, achievement and score events, and Login sets toast placement
 * and then starts sign-in. Each method that shows a board or reports progress checks sign-in
 * first. When the player is signed out, it raises OnNotAuthenticatedEvent instead of calling the
 * service, so no service call and no result event follow in that case.
 */
using System.Collections.Generic;

using Prime31;

using UnityEngine;

namespace DorbeBex
{

	public class RRGameNetworkAndroid : RRGameNetwork
	{
		
		void Start()
		{
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent += authenticationFailedEvent;
			GPGManager.licenseCheckFailedEvent += licenseCheckFailedEvent;
			GPGManager.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
			GPGManager.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
			GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
			GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
			
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}
		
		
		public override void Login ()
		{
			// The toast settings are applied before authenticate so that the welcome-back toast
			// shown on sign-in already uses the top placement.
			PlayGameServices.setWelcomeBackToastSettings( GPGToastPlacement.Top, 50);
			PlayGameServices.setAchievementToastSettings(GPGToastPlacement.Top, 50);
			
			PlayGameServices.authenticate();
		}
		
		public override bool IsImplemented ()
		{
			return true;
		}
		
		public override bool IsAuthenticated ()
		{
			return PlayGameServices.isSignedIn();
		}
		
		public override void ShowLeaderboard (string aID)
		{
			if( PlayGameServices.isSignedIn())
				PlayGameServices.showLeaderboard(aID);
			else if (OnNotAuthenticatedEvent != null) 
				OnNotAuthenticatedEvent();
		}
		
		public override void ReportLeaderboardScore (long aScore, string aID)
		{
			// When the player is signed out, the score is not kept for later; it is lost even if
			// no handler is attached to OnNotAuthenticatedEvent.
			if( PlayGameServices.isSignedIn()) 
				PlayGameServices.submitScore(aID, aScore,string.Empty);
			else if (OnNotAuthenticatedEvent != null) 
				OnNotAuthenticatedEvent();
		}

		public override void ReportAchievements (string aID)
		{
			Debug.Log ("ReportAchievements: " + aID);
			if( PlayGameServices.isSignedIn())
				PlayGameServices.unlockAchievement(aID, true);
			else if (OnNotAuthenticatedEvent != null) 
				OnNotAuthenticatedEvent();
		}

		/// <summary>
		/// aCurrentSteps and aTotalSteps are not read: every call adds exactly one step, so a
		/// caller reporting 3 of 10 steps twice advances the achievement by 2.
		/// </summary>
		public override void ReportIncrementalAchievements (string aID, long aCurrentSteps, long aTotalSteps)
		{
			Debug.Log ("ReportAchievements: " + aID + " with increment of 1 step");
			if( PlayGameServices.isSignedIn()) 
				PlayGameServices.incrementAchievement(aID,1);
			else if (OnNotAuthenticatedEvent != null) 
				OnNotAuthenticatedEvent();

		}
		
		public override void ShowAchievements ()
		{
			if( PlayGameServices.isSignedIn())
				PlayGameServices.showAchievements();
			else if (OnNotAuthenticatedEvent != null) 
				OnNotAuthenticatedEvent();
		}

		#region Listener
		void authenticationSucceededEvent(string param)
		{
			Debug.Log( "authenticationSucceededEvent: " + param);
		}
		
		
		void authenticationFailedEvent(string error)
		{
			Debug.LogError( "authenticationFailedEvent: " + error);
		}
		
		
		void licenseCheckFailedEvent()
		{
			Debug.LogError( "licenseCheckFailedEvent");
		}
		
		/// <summary>
		/// Achievement and score results, success or failure, are only logged; no delegate tells
		/// callers about them.
		/// </summary>
		void unlockAchievementFailedEvent( string achievementId, string error )
		{
			Debug.LogError( "unlockAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error );
		}
		
		
		void unlockAchievementSucceededEvent( string achievementId, bool newlyUnlocked )
		{
			Debug.Log( "unlockAchievementSucceededEvent. achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked );
		}
		
		
		void submitScoreFailedEvent( string leaderboardId, string error )
		{
			Debug.LogError( "submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error );
		}
		
		
		void submitScoreSucceededEvent( string leaderboardId, Dictionary<string,object> scoreReport )
		{
			Debug.Log( "submitScoreSucceededEvent" );
			Utils.logObject( scoreReport );
		}
		#endregion
	}
}
