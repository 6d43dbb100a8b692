/*
 * Loads the plug-in settings asset once through Resources and exposes its platform, Google Play,
 * Amazon and product settings, plus shortcuts into the nested definitions.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plug-in settings asset, loaded once from Resources/PluginDatabase.
/// </summary>
public class PluginDatabase : ScriptableObject
{
	#region Fields

	private static PluginDatabase instance;

	[SerializeField]
	private PlatformDefinition platform = null;
	[SerializeField]
	private GooglePlayDefinition googlePlay = null;
	[SerializeField]
	private AmazonDefinition amazon = null;
	[SerializeField]
	private List<IAPDefinition> iapProducts = new List<IAPDefinition>();

	#endregion

	#region Properties

	public static PluginDatabase Instance
	{
		get
		{
			// The load is retried on every access while it returns null, as happens when no asset
			// sits at Resources/PluginDatabase.
			if (instance == null)
				instance = Resources.Load<PluginDatabase>("PluginDatabase");
			return instance;
		}
	}

	public PlatformDefinition Platform
	{
		get { return platform; }
	}

	public GooglePlayDefinition GooglePlay
	{
		get { return googlePlay; }
	}

	public AmazonDefinition Amazon
	{
		get { return amazon; }
	}

	public AnalyticsDefinition Analytics
	{
		// The shortcut properties dereference a nested definition, so they throw if platform or
		// googlePlay was left unassigned in the asset.
		get { return platform.Analytics; }
	}

	public List<IAPDefinition> IAPProducts
	{
		get { return iapProducts; }
	}

	public string Base64Key
	{
		get { return googlePlay.Base64Key; }
	}

	public LicenseCheckerDefinition LicenseChecker
	{
		get { return googlePlay.LicenseChecker; }
	}

	public PushNotificationAndroidDefinition PushNotification
	{
		get { return googlePlay.PushNotification; }
	}

	#endregion
}
