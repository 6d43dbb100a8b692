/*
 * Wraps the Facebook Android plugin for login, logout and sharing. A share made without a valid
 * session is stored as a closure, the isLogging flag is set and a read-permission login starts.
 * When the session opens, sessionOpenedEvent asks the server for the session's permissions, and
 * the permission callback clears the flag and runs the stored post. Share and login outcomes reach
 * callers through the On...Event delegates.
 */
using Prime31;
using UnityEngine;

namespace DorbeBex
{
	public class RRFacebookAndroid : RRFacebook
	{
		/// <summary>
		/// Each deferred share replaces this, so only the most recent pending post runs after
		/// login.
		/// </summary>
		private System.Action m_pendingPost;

		void Start()
		{
			FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
			FacebookManager.loginFailedEvent += loginFailedEvent;
		}
		
		public override bool IsImplemented ()
		{
			return true;
		}
		
		
		public override bool IsSessionValid ()
		{
			// Reports false until Initialize has run, whatever the plugin says.
			return hasInitialized && FacebookAndroid.isSessionValid();
		}
		
		
		public override void Initialize ()
		{
			hasInitialized = true;
			FacebookAndroid.init(true);
			
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}
		
		
		public override void Login ()
		{
			FacebookAndroid.login();
		}
		
		
		public override void LoginWithReadPermissions (string[] aPermissions)
		{
			FacebookAndroid.loginWithReadPermissions(aPermissions);
		}
		
		
		public override void LoginWithPublishPermissions (string[] aPermissions)
		{
			FacebookAndroid.loginWithPublishPermissions(aPermissions);
		}
		
		
		public override void Logout ()
		{
			FacebookAndroid.logout();
		}
		
		
		public override void SharePost (string aMessage, string aLink, string aLinkName, string aImageLink, string aImageCaption)
		{
			if(FacebookAndroid.isSessionValid()) {
				PostFacebookMessage( aMessage, aLink, aLinkName, aImageLink, aImageCaption);
			}
			else {
				// The isLogging flag separates a login started for sharing from one started
				// through Login; only the former triggers the permission lookup and the post.
				isLogging = true;
				m_pendingPost = () => PostFacebookMessage( aMessage, aLink, aLinkName, aImageLink, aImageCaption);
				string[] permissions = { "email"};
				FacebookAndroid.loginWithReadPermissions(permissions);
			}
		}

		private void PostFacebookMessage(string aMessage, string aLink, string aLinkName, string aImageLink, string aImageCaption)
		{
			var dict = new System.Collections.Generic.Dictionary<string,object>();
			dict.Add("link", aLink );
			dict.Add("name", aLinkName );
			dict.Add("picture", aImageLink );
			dict.Add("caption", aImageCaption );
			dict.Add("description", aMessage );
			
			// The dictionary keys are the share-dialog fields, with the message sent as the
			// description; the outcome arrives in onFacebookPostHandler.
			FacebookAndroid.showFacebookShareDialog(dict, onFacebookPostHandler);
		}
		#region Listener
		
		void onFacebookPostHandler( string error, object result )
		{
			if( error != null ) 
			{
				Debug.LogError( error );
				if (OnFacebookSharedFailedEvent != null) 
					OnFacebookSharedFailedEvent(error);
			}
			else
			{
				Utils.logObject( result );
				if (OnFacebookSharedSucceededEvent != null)
					OnFacebookSharedSucceededEvent();
			}
		}
		
		void onFacebookPermissionHandler( string error, object result)
		{
			if( error != null ) 
			{
				Debug.LogError( error );
				if (OnFacebookSharedFailedEvent != null) 
					OnFacebookSharedFailedEvent(error);
			}
			else if(isLogging)
			{
				isLogging = false;
				m_pendingPost();
			}
		}
		
		
		void sessionOpenedEvent()
		{
			Debug.Log( "Successfully logged in to Facebook" );
			
			if(isLogging){
				Facebook.instance.getSessionPermissionsOnServer(onFacebookPermissionHandler);
			}
			
			if( OnFacebookLoginSuccessfulEvent != null) 
				OnFacebookLoginSuccessfulEvent();
		}
		
		
		void loginFailedEvent( P31Error error )
		{
			Debug.LogError( "Facebook login failed: " + error );
			if( OnFacebookLoginFailedEvent != null) 
				OnFacebookLoginFailedEvent();
		}
		#endregion
	}
}
