/*
 * Serialized full and lite consumer key and secret; the two getters return only the full values,
 * and the lite ones have no getter.
 */
using UnityEngine;

[System.Serializable]
public class TwitterDefinition : BasePluginDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	private string 	ConsumerKeyFull;
	[UnityEngine.SerializeField]
	private string 	ConsumerKeyLite;
	[UnityEngine.SerializeField]
	private string 	ConsumerSecretFull;
	[UnityEngine.SerializeField]
	private string 	ConsumerSecretLite;
	
	#endregion
	
	#region Properties

	public string ConsumerKey
	{
		get { return ConsumerKeyFull; }
	}
	
	public string ConsumerSecret
	{
		get { return ConsumerSecretFull; }
	}

	#endregion
}
