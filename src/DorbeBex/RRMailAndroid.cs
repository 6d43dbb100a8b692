/*
 * Opens the Android email composer with the given subject and message and an empty recipient
 * address.
 */
using UnityEngine;

namespace DorbeBex
{
	public class RRMailAndroid : RRMail 
	{
		
		void Start ()
		{
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}
		
		
		public override bool IsImplemented ()
		{
			return true;
		}
		
		
		public override void SharePost (string aSubject, string aMessage)
		{
			Prime31.EtceteraAndroid.showEmailComposer( string.Empty, aSubject,aMessage,true);
		}
	}
}
