/// <summary>
/// Adds serialized full and lite sender ids; the SenderID override returns the full one in place of
/// the base class's empty string.
/// </summary>
[System.Serializable]
public class PushNotificationAndroidDefinition : PushNotificationDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	private string SenderIdFull;
	[UnityEngine.SerializeField]
	private string SenderIdLite;
	
	#endregion
	
	#region Properties
	
  public override string SenderID
  {
    get { return SenderIdFull; }
  }
	
	#endregion
}
