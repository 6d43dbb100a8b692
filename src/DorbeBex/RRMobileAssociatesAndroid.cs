/*
 * Forwards Mobile Associates initialization and keyword searches to the RRMobileAssociatesAmazon
 * binding.
 */
using UnityEngine;

namespace DorbeBex
{
	public class RRMobileAssociatesAndroid : RRMobileAssociates
	{
		protected override void Start ()
		{
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}
		
		public override bool IsImplemented ()
		{
			return true;
		}
		
		public override bool IsActive 
		{
			set { isActive = value; }
			
			// The stored flag alone is not enough: with no network reachability this reports false
			// even when it was set to true.
			get { return isActive && Application.internetReachability != NetworkReachability.NotReachable;}
		}
		
		public override void Initialize (string appKey)
		{
			RRMobileAssociatesAmazon.init (appKey);
		}
		
		public override void openLink (string searchTerm, string category)
		{
			RRMobileAssociatesAmazon.directLinkSearchUsingKeywords (searchTerm, category);
		}
	}
}
