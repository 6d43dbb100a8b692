/// <summary>
/// Ad positions of the iOS AdMob mediation plug-in; the values cross to native code as integers.
/// </summary>
public enum AdMobMedAdPosition
{
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight,
}
