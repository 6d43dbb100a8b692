/*
 * Starts a Flurry analytics session with the configured key when the component starts, then passes
 * plain and parameterised event logs straight to the Flurry plugin.
 */
using System.Collections.Generic;
using UnityEngine;

using Prime31;

namespace DorbeBex
{
	public class RRAnalyticsAndroid : RRAnalytics
	{

		void Start(){
			FlurryAnalytics.startSession( PluginDatabase.Instance.Analytics.Key, false);
			
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}

		
		public override bool IsImplemented ()
		{
			return true;
		}
		
		
		public override void LogEvent (string aEventName)
		{
			FlurryAnalytics.logEvent(aEventName);
		}
		
		
		public override void LogEventWithParameters (string aEventName, Dictionary<string, string> aDict)
		{
			FlurryAnalytics.logEvent(aEventName, aDict);
		}
	}
}
