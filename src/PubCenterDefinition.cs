/*
 * Serializable, read-only settings for one ad placement: its id, width, height, an ad unit id and
 * a separate test unit id.
 */
using FenmeRen;

[System.Serializable]
public class PubCenterDefinition : BasePluginDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	private ePlacementId placementID;
	[UnityEngine.SerializeField]
	private int width;
	[UnityEngine.SerializeField]
	private int height;
	[UnityEngine.SerializeField]
	private string adUnitID;
	[UnityEngine.SerializeField]
	private string testUnitID;
	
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

	public string AdUnitID
	{
		get { return adUnitID; }
	}

	/// <summary>
	/// Kept apart from AdUnitID; nothing here chooses between them, so the reader picks which one
	/// to use.
	/// </summary>
	public string TestUnitID
	{
		get { return testUnitID; }
	}

	#endregion
}
