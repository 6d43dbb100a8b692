// Stand-in for the Prime31 Flurry analytics plug-in: events are logged against the started session.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// Logs events with their parameters, or as dropped before startSession; crash reporting is
	/// ignored.
	/// </summary>
	public static class FlurryAnalytics
	{
		private static string s_apiKey;

		public static void startSession(string aApiKey, bool aEnableCrashReporting)
		{
			s_apiKey = aApiKey;
			Debug.Log("FlurryAnalytics: session started with key " + aApiKey);
		}

		public static void logEvent(string aEventName)
		{
			logEvent(aEventName, new Dictionary<string, string>());
		}

		public static void logEvent(string aEventName, Dictionary<string, string> aParameters)
		{
			string parameters = string.Join(", ", aParameters.Select(p => p.Key + "=" + p.Value));
			Debug.Log(s_apiKey == null ? "FlurryAnalytics: no session, event " + aEventName + " dropped" : "FlurryAnalytics: event " + aEventName + " (" + parameters + ") for " + s_apiKey);
		}
	}
}
