/*
 * Initializes Dolby audio on start only when the device reports it available, and then creates a
 * "_Dolby" GameObject that hosts the DolbyManager component.
 */
using UnityEngine;

namespace DorbeBex
{
	public class RRDolbyAndroid : RRDolby
	{
		
		protected override void Start ()
		{
			Debug.Log("Dolby sound: " + DolbyBinding.isAvailable());
			if( IsAvailable() ) {
				DolbyBinding.initialize();
				var go = new GameObject("_Dolby");
				go.AddComponent(typeof(DolbyManager));
			}
			
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}

		public override bool IsImplemented ()
		{
			return true;
		}

		public override bool IsAvailable ()
		{
			return DolbyBinding.isAvailable();
		}
	}
}
