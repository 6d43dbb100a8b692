/*
 * Serializable, read-only pairing of one ad placement id with its ad id string, filled only from
 * serialized data.
 */
using FenmeRen;

[System.Serializable]
public class AdMobDefinition : BasePluginDefinition
{
	#region Fields

	[UnityEngine.SerializeField]
	private ePlacementId	placementID;
	[UnityEngine.SerializeField]
	private string 			adID;
	 
	#endregion
	
	#region Properties
	
	public ePlacementId PlacementID
	{
		get { return placementID; }
	}

	public string AdID
	{
		get { return adID; }
	}
	 
	#endregion
}
