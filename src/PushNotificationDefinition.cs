/// <summary>
/// Base push settings: AppName returns the full app name, and virtual SenderID returns string.Empty
/// unless a subclass overrides it.
/// </summary>
[System.Serializable]
public class PushNotificationDefinition : BasePluginDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	private string AppNameFull;
	[UnityEngine.SerializeField]
	private string AppNameLite;
	
	#endregion
	
	#region Properties
	
  public string AppName
  {
    get { return AppNameFull; }
  }

  public virtual string SenderID
  {
    get { return string.Empty; }
  }
	
	#endregion
}
