/*
 * Base Facebook module whose virtual members subclasses override. This class returns false from
 * IsImplemented and IsSessionValid, and each initialize, login, logout and share call throws
 * NotImplementedException naming the runtime type. The static Action fields are shared by all
 * instances and subclasses, and this class never invokes them.
 */
using System;
using UnityEngine;

namespace DorbeBex
{
	public class RRFacebook : MonoBehaviour
	{
		#region Events

		/// <summary>
		/// Static, so subscriptions outlive any one module. Nothing is subscribed by default, so an
		/// invoker must check for null first.
		/// </summary>
		public static Action OnFacebookSharedSucceededEvent;
		public static Action<string> OnFacebookSharedFailedEvent;
		public static Action OnFacebookLoginSuccessfulEvent;
		public static Action OnFacebookLoginFailedEvent;

		#endregion

		#region Fields

		/// <summary>
		/// Protected state for subclasses; this class never reads or writes either flag.
		/// </summary>
		protected bool hasInitialized;
		protected bool isLogging;

		#endregion

		#region Methods

		public virtual bool IsImplemented()
		{
			return false;
		}

		public virtual bool IsSessionValid()
		{
			return false;
		}

		public virtual void Initialize()
		{
			throw new NotImplementedException(GetType().Name + ".Initialize is not supported on this platform.");
		}

		public virtual void Login()
		{
			throw new NotImplementedException(GetType().Name + ".Login is not supported on this platform.");
		}

		public virtual void LoginWithReadPermissions(string[] aPermissions)
		{
			throw new NotImplementedException(GetType().Name + ".LoginWithReadPermissions is not supported on this platform.");
		}

		public virtual void LoginWithPublishPermissions(string[] aPermissions)
		{
			throw new NotImplementedException(GetType().Name + ".LoginWithPublishPermissions is not supported on this platform.");
		}

		public virtual void Logout()
		{
			throw new NotImplementedException(GetType().Name + ".Logout is not supported on this platform.");
		}

		public virtual void SharePost(string aMessage, string aLink, string aLinkName, string aImageLink, string aImageCaption)
		{
			throw new NotImplementedException(GetType().Name + ".SharePost is not supported on this platform.");
		}

		public virtual void ShareImagePost(string aMessage, string aImageLink, string aLink)
		{
			throw new NotImplementedException(GetType().Name + ".ShareImagePost is not supported on this platform.");
		}

		#endregion
	}
}
