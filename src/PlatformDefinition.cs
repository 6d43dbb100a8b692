/// <summary>
/// Serialized set of general feature switches (in-app purchases, Facebook, Twitter, mail,
/// analytics, recording, screen resize and overscan) plus nested Twitter and analytics settings.
/// Every field is private with a getter only, so values come from serialized data or the false and
/// null field defaults. IAPEnabled is the getter for inAppPurchasesEnabled. The switches and the
/// nested objects are separate fields: TwitterEnabled does not look at Twitter and AnalyticsEnabled
/// does not look at Analytics, so a switch can be true while its object is still null.
/// </summary>
[System.Serializable]
public class PlatformDefinition : BasePluginDefinition
{
	#region Fields

	[UnityEngine.SerializeField]
	[UnityEngine.Header("GENERAL PLUGINS")]
	private bool	inAppPurchasesEnabled = false;
	[UnityEngine.SerializeField]
	private bool 	facebookEnabled = false;
	[UnityEngine.SerializeField]
	private bool 	twitterEnabled = false;
	[UnityEngine.SerializeField]
	private bool 	mailEnabled = false;
	[UnityEngine.SerializeField]
	private bool 	analyticsEnabled = false;
	
	[UnityEngine.SerializeField]
	private TwitterDefinition 	twitter = null;
	[UnityEngine.SerializeField]
	private AnalyticsDefinition analytics = null;
	
	[UnityEngine.SerializeField]
	private bool 	recordingEnabled = false;
	[UnityEngine.SerializeField]
	private bool 	screenResizeEnabled = false;
	[UnityEngine.SerializeField]
	private bool 	overscanEnabled = false;
  
	#endregion
  
	#region Properties
	
  public bool IAPEnabled
  {
    get { return inAppPurchasesEnabled; }
  }

	public bool FacebookEnabled
	{
		get { return facebookEnabled; }
	}
	
	public bool TwitterEnabled
	{
		get { return twitterEnabled; }
	}

	public bool MailEnabled
	{
		get { return mailEnabled; }
	}

	public bool AnalyticsEnabled
	{
		get { return analyticsEnabled; }
	}
	
	public TwitterDefinition Twitter
	{
		get { return twitter; }
	}
	
	public AnalyticsDefinition Analytics
	{
		get { return analytics; }
	}
	
	public bool RecordingEnabled
	{
		get { return recordingEnabled; }
	}
	
	public bool ScreenResizeEnabled
	{
		get { return screenResizeEnabled; }
	}
	
	public bool OverscanEnabled
	{
		get { return overscanEnabled; }
	}
	
	#endregion
}
