/*
 * Base game-network module for leaderboards and achievements. IsImplemented and IsAuthenticated
 * return false, and every action method throws NotImplementedException naming the runtime type, so
 * callers check IsImplemented first.
 */
using System;
using UnityEngine;

namespace DorbeBex
{
	public class RRGameNetwork : MonoBehaviour
	{
		#region Events

		/// <summary>
		/// Static and shared by all instances; this class never raises it.
		/// </summary>
		public static Action OnNotAuthenticatedEvent;

		#endregion

		#region Methods

		public virtual bool IsImplemented()
		{
			return false;
		}

		public virtual bool IsAuthenticated()
		{
			return false;
		}

		public virtual void Login()
		{
			throw new NotImplementedException(GetType().Name + ".Login is not supported on this platform.");
		}

		public virtual void ShowLeaderboard(string aID)
		{
			throw new NotImplementedException(GetType().Name + ".ShowLeaderboard is not supported on this platform.");
		}

		/// <summary>
		/// The score is a long and aID picks the board; this version throws whatever the values
		/// are.
		/// </summary>
		public virtual void ReportLeaderboardScore(long aScore, string aID)
		{
			throw new NotImplementedException(GetType().Name + ".ReportLeaderboardScore is not supported on this platform.");
		}

		public virtual void ReportAchievements(string aID)
		{
			throw new NotImplementedException(GetType().Name + ".ReportAchievements is not supported on this platform.");
		}

		public virtual void ReportIncrementalAchievements(string aID, long aCurrentSteps, long aTotalSteps)
		{
			throw new NotImplementedException(GetType().Name + ".ReportIncrementalAchievements is not supported on this platform.");
		}

		public virtual void ShowAchievements()
		{
			throw new NotImplementedException(GetType().Name + ".ShowAchievements is not supported on this platform.");
		}

		#endregion
	}
}
