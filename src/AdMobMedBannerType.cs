/// <summary>
/// Banner types of the iOS AdMob mediation plug-in; the values cross to native code as integers.
/// </summary>
public enum AdMobMedBannerType
{
	Banner_320x50,
	FullBanner_468x60,
	Leaderboard_728x90,
	MediumRectangle_300x250,
	SmartBanner,
}
