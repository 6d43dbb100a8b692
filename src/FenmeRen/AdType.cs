namespace FenmeRen
{
	/// <summary>
	/// The kinds of ad; every kind but None indexes the per-type state arrays.
	/// </summary>
	public enum AdType
	{
		None = -1,
		Banner,
		MediumBanner,
		Interstitial,
		Video,
		Offer,
	}
}
