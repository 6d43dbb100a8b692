// Stand-in for the Prime31 Play Game Services plug-in: authenticating signs in; scores and achievements are
// kept for this player. Answers come on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// authenticate signs in on the next frame, passing the device id. Score submissions succeed a
	/// frame later even when signed out, unlocks report whether the achievement was new, increments
	/// are summed and only logged, and toast settings are ignored.
	/// </summary>
	public enum GPGToastPlacement
	{
		Top,
	}

	public static class GPGManager
	{
		public static Action<string> authenticationSucceededEvent;
		public static Action<string> authenticationFailedEvent;
		public static Action licenseCheckFailedEvent;
		public static Action<string, string> unlockAchievementFailedEvent;
		public static Action<string, bool> unlockAchievementSucceededEvent;
		public static Action<string, string> submitScoreFailedEvent;
		public static Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	}

	public static class PlayGameServices
	{
		private static bool s_signedIn;
		private static readonly List<string> s_unlocked = new List<string>();
		private static readonly Dictionary<string, int> s_steps = new Dictionary<string, int>();

		public static void setWelcomeBackToastSettings(GPGToastPlacement aPlacement, int aOffset)
		{
		}

		public static void setAchievementToastSettings(GPGToastPlacement aPlacement, int aOffset)
		{
		}

		public static void authenticate()
		{
			Engine.Later(() =>
			{
				s_signedIn = true;
				if (GPGManager.authenticationSucceededEvent != null)
					GPGManager.authenticationSucceededEvent(SystemInfo.deviceUniqueIdentifier);
			});
		}

		public static bool isSignedIn()
		{
			return s_signedIn;
		}

		public static void showLeaderboard(string aLeaderboardId)
		{
			Debug.Log("PlayGameServices: showing leaderboard " + aLeaderboardId);
		}

		public static void submitScore(string aLeaderboardId, long aScore, string aTag)
		{
			Engine.Later(() =>
			{
				if (GPGManager.submitScoreSucceededEvent != null)
					GPGManager.submitScoreSucceededEvent(aLeaderboardId, new Dictionary<string, object> { { "score", aScore } });
			});
		}

		public static void unlockAchievement(string aAchievementId, bool aShowsToast)
		{
			bool newlyUnlocked = !s_unlocked.Contains(aAchievementId);
			s_unlocked.Add(aAchievementId);
			Engine.Later(() =>
			{
				if (GPGManager.unlockAchievementSucceededEvent != null)
					GPGManager.unlockAchievementSucceededEvent(aAchievementId, newlyUnlocked);
			});
		}

		public static void incrementAchievement(string aAchievementId, int aSteps)
		{
			int steps;
			s_steps.TryGetValue(aAchievementId, out steps);
			s_steps[aAchievementId] = steps + aSteps;
			Debug.Log("PlayGameServices: achievement " + aAchievementId + " at " + s_steps[aAchievementId] + " steps");
		}

		public static void showAchievements()
		{
			Debug.Log("PlayGameServices: showing achievements");
		}
	}
}
