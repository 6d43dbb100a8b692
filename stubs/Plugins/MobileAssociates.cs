// Stand-in for the Amazon Mobile Associates plug-in: a search opens the store's results for this app key.
using UnityEngine;

public static class RRMobileAssociatesAmazon
{
	private static string s_appKey;

	public static void init(string aAppKey)
	{
		s_appKey = aAppKey;
		Debug.Log("RRMobileAssociatesAmazon: initialized with " + aAppKey);
	}

	public static void directLinkSearchUsingKeywords(string aSearchTerm, string aCategory)
	{
		Debug.Log(s_appKey == null ? "RRMobileAssociatesAmazon: not initialized, search dropped" : "RRMobileAssociatesAmazon: search \"" + aSearchTerm + "\" in " + aCategory + " for " + s_appKey);
	}
}
