/*
 * Adds a game network flag and an app key to the settings inherited from AndroidDefinition.
 */
using System.Collections;

[System.Serializable]
public class AmazonDefinition : AndroidDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	[UnityEngine.Header("AMAZON PLUGINS")]
	private bool 	gameNetworkEnabled;
	[UnityEngine.SerializeField]
	private string 	amazonAppKey;
	
	#endregion
	
	#region Properties
	
	public bool GameNetworkEnabled
	{
		get { return gameNetworkEnabled; }
	}
	
	public string AmazonAppKey
	{
		get { return amazonAppKey; }
	}
	
	/// <summary>
	/// Each read builds a new Hashtable holding only "app_key" mapped to amazonAppKey, so edits to
	/// the table never reach this object.
	/// </summary>
	public Hashtable AmazonHashtable
	{
		get
		{
			var data = new Hashtable();
			
			data.Add("app_key", amazonAppKey);

			return data;
		}
	}
	
	#endregion
}
