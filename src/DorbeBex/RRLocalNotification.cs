/*
 * Base local-notification module that only reports itself not implemented.
 */
using UnityEngine;

namespace DorbeBex
{
	public class RRLocalNotification : MonoBehaviour
	{
		public virtual bool IsImplemented()
		{
			return false;
		}
	}
}
