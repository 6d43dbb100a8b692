// Stand-in for the Google Play licensing plug-in: the licence server always refuses, on the next frame.
using System;
using UnityEngine;

public class RRGoogleLicenseManager : MonoBehaviour
{
	public static Action<string> onLicensingSuccessfulEvent;
	public static Action<string> onLicensingFailedEvent;
}

public static class RRGoogleLiceneBinding
{
	public static void checkLicense(string aPublicKey)
	{
		Debug.Log("RRGoogleLiceneBinding: checking the licence");
		Engine.Later(() => RRGoogleLicenseManager.onLicensingFailedEvent?.Invoke("NOT_LICENSED"));
	}
}
