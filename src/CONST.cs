/// <summary>
/// Holds one shared float constant, TILT_FACTOR, set to 1.5.
/// </summary>
public class CONST
{
	public const float TILT_FACTOR = 1.5f;
}
