/// <summary>
/// AppURL returns the full URL; FormerlySerializedAs loads data saved under the old name appURL
/// into appFullURL.
/// </summary>
[System.Serializable]
public class LicenseCheckerDefinition : BasePluginDefinition
{
	#region Fields

	[UnityEngine.Serialization.FormerlySerializedAs("appURL")]
	[UnityEngine.SerializeField]
	private string 	appFullURL;
	[UnityEngine.SerializeField]
	private string 	appLiteURL;

	#endregion

	#region Properties

	public string AppURL
	{
		get { return appFullURL; }
	}

	#endregion
}
