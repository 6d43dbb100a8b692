/*
 * Base Dolby module with an empty Start hook; it reports neither implemented nor available.
 */
using UnityEngine;

namespace DorbeBex
{
	public class RRDolby : MonoBehaviour
	{
		protected virtual void Start()
		{
		}

		public virtual bool IsImplemented()
		{
			return false;
		}

		public virtual bool IsAvailable()
		{
			return false;
		}
	}
}
