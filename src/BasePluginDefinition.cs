/*
 * Base class whose Clone returns a shallow MemberwiseClone, so reference fields in subclasses stay
 * shared with the original.
 */
using UnityEngine;
using System;

public class BasePluginDefinition : ICloneable
{
	#region Constructors

	public BasePluginDefinition()
	{
	}
	
	public bool EqualByProperties<T>(T aBaseDefinition)
	{
		return true;
	}
	#endregion

	#region ICloneable

	public object Clone()
	{
		return this.MemberwiseClone();
	}

	#endregion
}
