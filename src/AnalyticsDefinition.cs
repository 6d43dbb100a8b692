/// <summary>
/// Holds two serialized key strings, full and lite, and Key returns the full one.
/// </summary>
[System.Serializable]
public class AnalyticsDefinition : BasePluginDefinition
{
	#region Fields

	[UnityEngine.SerializeField]
	private string 	KeyFull;
	[UnityEngine.SerializeField]
	private string 	KeyLite;

	#endregion

	#region Properties
	
	public string Key
	{
		get { return KeyFull; }
	}
	
	#endregion
}
