/*
 * Base mail module: IsImplemented returns false, and SharePost throws NotImplementedException
 * naming the runtime type.
 */
using System;
using UnityEngine;

namespace DorbeBex
{
	public class RRMail : MonoBehaviour
	{
		public virtual bool IsImplemented()
		{
			return false;
		}

		public virtual void SharePost(string aSubject, string aMessage)
		{
			throw new NotImplementedException(GetType().Name + ".SharePost is not supported on this platform.");
		}
	}
}
