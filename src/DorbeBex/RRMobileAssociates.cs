/*
 * Base mobile-associates module. Start does nothing, IsImplemented returns false, and Initialize
 * and openLink throw NotImplementedException. IsActive stores and returns a flag that stays false
 * until set, and subclasses may override it.
 */
using System;
using UnityEngine;

namespace DorbeBex
{
	public class RRMobileAssociates : MonoBehaviour
	{
		protected bool isActive;

		protected virtual void Start()
		{
		}

		public virtual bool IsImplemented()
		{
			return false;
		}

		public virtual bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		public virtual void Initialize(string aAppKey)
		{
			throw new NotImplementedException(GetType().Name + ".Initialize is not supported on this platform.");
		}

		public virtual void openLink(string aSearchTerm, string aCategory)
		{
			throw new NotImplementedException(GetType().Name + ".openLink is not supported on this platform.");
		}
	}
}
