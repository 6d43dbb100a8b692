/*
 * Placeholder component; callers of GetInstance always receive null, never an instance.
 */
using UnityEngine;

public class MetroBridge : MonoBehaviour
{
	public bool HasCarDeviceControls;

	public MetroBridge() 
	{

	}

	public static MetroBridge GetInstance()
	{
		return null;
	}
}
