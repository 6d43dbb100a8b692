/*
 * Base Twitter module that only reports itself not implemented.
 */
using UnityEngine;

namespace DorbeBex
{
	public class RRTwitter : MonoBehaviour
	{
		public virtual bool IsImplemented()
		{
			return false;
		}
	}
}
