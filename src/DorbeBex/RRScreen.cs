/*
 * Base screen module; CanScreenResize stays false unless a subclass overrides it.
 */
using UnityEngine;

namespace DorbeBex
{
	public class RRScreen : MonoBehaviour
	{
		public virtual bool CanScreenResize
		{
			get { return false; }
		}
	}
}
