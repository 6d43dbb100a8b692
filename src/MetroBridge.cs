using UnityEngine;

public class MetroBridge : MonoBehaviour
{
	public bool HasCarDeviceControls = default(bool);

	public MetroBridge() 
	{

	}

	public static MetroBridge GetInstance()
	{
		return null;
	}
}
