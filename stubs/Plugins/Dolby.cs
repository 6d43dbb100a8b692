// Stand-in for the Dolby audio plug-in: this device has no Dolby processing unless a test sets deviceHasDolby.
using UnityEngine;

public static class DolbyBinding
{
	public static bool deviceHasDolby;

	public static bool isAvailable()
	{
		return deviceHasDolby;
	}

	public static void initialize()
	{
		Debug.Log("DolbyBinding: Dolby audio processing initialized");
	}
}

public class DolbyManager : MonoBehaviour
{
}
