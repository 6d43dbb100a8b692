/// <summary>
/// Holds the serialized settings of one in-app purchase product: a consumable flag, a product
/// identifier and one key string per store target in a full and a lite set. Each field has a
/// matching read-only getter, so values come only from serialized data or their defaults, and every
/// string field is initialised to string.Empty rather than null. ProductKey does not pick a key by
/// platform or edition: it always returns androidKeyFull, the same value as AndroidKeyFull. Any
/// other key must be read through its own property. The Full and Lite headers only group the fields
/// in the Inspector.
/// </summary>
[System.Serializable]
public class IAPDefinition : BasePluginDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	private bool 	isConsumable;
	[UnityEngine.SerializeField]
	private string 	productIdentifier = string.Empty;
	
	[UnityEngine.Header("Full")]
	[UnityEngine.SerializeField]
	private string 	androidKeyFull = string.Empty;
	[UnityEngine.SerializeField]
	private string 	amazonKeyFull = string.Empty;
	[UnityEngine.SerializeField]
	private string 	iOSKeyFull = string.Empty;
	[UnityEngine.SerializeField]
	private string 	wsaKeyFull = string.Empty;
	[UnityEngine.SerializeField]
	private string 	wpKeyFull = string.Empty;

	[UnityEngine.Header("Lite")]
	[UnityEngine.SerializeField]
	private string 	androidKeyLite = string.Empty;
	[UnityEngine.SerializeField]
	private string 	amazonKeyLite = string.Empty;
	[UnityEngine.SerializeField]
	private string 	iOSKeyLite = string.Empty;
	[UnityEngine.SerializeField]
	private string 	wsaKeyLite = string.Empty;
	[UnityEngine.SerializeField]
	private string 	wpKeyLite = string.Empty;
	
	#endregion

	#region Properties
	
	public bool IsConsumable
	{
		get { return isConsumable; }
	}
	
	public string ProductIdentifier
	{
		get { return productIdentifier; }
	}

	public string AndroidKeyFull
	{
		get { return androidKeyFull; }
	}
	
	public string AmazonKeyFull
	{
		get { return amazonKeyFull; }
	}
	
	public string IOSKeyFull
	{
		get { return iOSKeyFull; }
	}
	
	public string WSAKeyFull
	{
		get { return wsaKeyFull; }
	}
	
	public string WPKeyFull
	{
		get { return wpKeyFull; }
	}
	
	public string AndroidKeyLite
	{
		get { return androidKeyLite; }
	}
	
	public string AmazonKeyLite
	{
		get { return amazonKeyLite; }
	}
	
	public string IOSKeyLite
	{
		get { return iOSKeyLite; }
	}
	
	public string WSAKeyLite
	{
		get { return wsaKeyLite; }
	}
	
	public string WPKeyLite
	{
		get { return wpKeyLite; }
	}
	
	public string ProductKey
	{
		get { return androidKeyFull; }
	}

	#endregion
}
