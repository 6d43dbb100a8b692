/*
 * Base analytics module. IsImplemented returns false, and both logging calls throw
 * NotImplementedException naming the runtime type; platform subclasses override these virtual
 * members.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DorbeBex
{
	public class RRAnalytics : MonoBehaviour
	{
		public virtual bool IsImplemented()
		{
			return false;
		}

		public virtual void LogEvent(string aEventName)
		{
			throw new NotImplementedException(GetType().Name + ".LogEvent is not supported on this platform.");
		}

		public virtual void LogEventWithParameters(string aEventName, Dictionary<string, string> aDict)
		{
			throw new NotImplementedException(GetType().Name + ".LogEventWithParameters is not supported on this platform.");
		}
	}
}
