/*
 * Extends AndroidDefinition with serialized switches for push notifications, license checking and
 * a game network, the nested settings for the first two, and full and lite key strings. Every
 * field is private with a getter only, so values come from serialized data or the field defaults.
 * A switch and its nested object are separate fields; nothing here ties one to the other.
 */
using UnityEngine;

[System.Serializable]
public class GooglePlayDefinition : AndroidDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	[UnityEngine.Header("GOOGLE PLAY PLUGINS")]
	private bool 		   pushNotificationEnabled = false;
	[UnityEngine.SerializeField]
	private bool 		   licenseCheckerEnabled = false;
	[UnityEngine.SerializeField]
	private bool 		   gameNetworkEnabled = false;

	/// <summary>
	/// Starts as null in code, so a reader that gets here before serialization fills it sees null.
	/// </summary>
	[UnityEngine.SerializeField]
	private PushNotificationAndroidDefinition 	 	pushNotification = null;
	[UnityEngine.SerializeField]
	private LicenseCheckerDefinition licenseChecker = null;
	
	[UnityEngine.SerializeField]
	private string		   Base_64_Key_Full = string.Empty;
	[UnityEngine.SerializeField]
	private string		   Base_64_Key_Lite = string.Empty;
	
	#endregion
	
	#region Properties
	
	public bool PushNotificationEnabled
	{
		get { return pushNotificationEnabled; }
	}
	
	public bool LicenseCheckerEnabled
	{
		get { return licenseCheckerEnabled; }
	}
	
	public bool GameNetworkEnabled
	{
		get { return gameNetworkEnabled; }
	}

	public PushNotificationAndroidDefinition PushNotification
	{
		get { return pushNotification; }
	}
	
	public LicenseCheckerDefinition LicenseChecker
	{
		get { return licenseChecker; }
	}
	
	/// <summary>
	/// Base64Key is an alias for Base64KeyFull; the lite key is reachable only through
	/// Base64KeyLite.
	/// </summary>
	public string Base64Key
	{
		get { return Base64KeyFull; }
	}

	public string Base64KeyFull
	{
		get { return Base_64_Key_Full; }
	}

	public string Base64KeyLite
	{
		get { return Base_64_Key_Lite; }
	}
	
	#endregion
}
