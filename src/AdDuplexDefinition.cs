/*
 * Serializable settings for one ad placement: the placement id plus a width and height, readable
 * only through getters and filled from serialized data.
 */
using FenmeRen;

[System.Serializable]
public class AdDuplexDefinition : BasePluginDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	private ePlacementId	placementID;
	[UnityEngine.SerializeField]
	private int 			width;
	[UnityEngine.SerializeField]
	private int 			height;
	 
	#endregion
	
	#region Properties
	
	public ePlacementId PlacementID
	{
		get { return placementID; }
	}
	
	public int Width
	{
		get { return width; }
	}
	
	public int Height
	{
		get { return height; }
	}
	
	#endregion
}
