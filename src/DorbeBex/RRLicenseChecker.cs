/*
 * Base license-check module; it reports not implemented, and AppURL starts empty.
 */
using UnityEngine;

namespace DorbeBex
{
	public class RRLicenseChecker : MonoBehaviour
	{
		protected string AppURL = string.Empty;

		public virtual bool IsImplemented()
		{
			return false;
		}
	}
}
