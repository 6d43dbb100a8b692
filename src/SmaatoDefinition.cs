using System;

using UnityEngine;

using FenmeRen;

#if UNITY_EDITOR
using UnityEditor;
#endif

[System.Serializable]
public class SmaatoDefinition : BasePluginDefinition
{
	#region Fields
	
	[UnityEngine.SerializeField]
	private ePlacementId placementID;
	[UnityEngine.SerializeField]
	private int width;
	[UnityEngine.SerializeField]
	private int height;
	[UnityEngine.SerializeField]
	private int adSpaceID;
	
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

	public int AdSpaceID
	{
		get { return adSpaceID; }
	}

	#endregion
}
