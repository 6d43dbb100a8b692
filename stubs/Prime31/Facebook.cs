// Stand-in for the Prime31 Facebook plug-in for Android: signing in succeeds and opens a session with the
// asked permissions; the share dialog posts only with an open session. Answers come on the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// Logins open a session on the next frame and merge the asked permissions; logout clears both.
	/// The share dialog and permission query answer from that state, and loginFailedEvent is never
	/// raised.
	/// </summary>
	public static class FacebookManager
	{
		public static Action sessionOpenedEvent;
		public static Action<P31Error> loginFailedEvent;
	}

	public static class FacebookAndroid
	{
		private static bool s_sessionValid;
		internal static readonly List<string> s_permissions = new List<string>();
		private static int s_posts;

		public static void init(bool aPrintDebugLogs)
		{
			Debug.Log("FacebookAndroid: initialized");
		}

		public static bool isSessionValid()
		{
			return s_sessionValid;
		}

		public static void login()
		{
			loginWithReadPermissions(new string[0]);
		}

		public static void loginWithReadPermissions(string[] aPermissions)
		{
			Debug.Log("FacebookAndroid: login with " + string.Join(", ", aPermissions));
			Engine.Later(() =>
			{
				s_sessionValid = true;
				s_permissions.AddRange(aPermissions.Except(s_permissions));
				if (FacebookManager.sessionOpenedEvent != null)
					FacebookManager.sessionOpenedEvent();
			});
		}

		public static void loginWithPublishPermissions(string[] aPermissions)
		{
			loginWithReadPermissions(aPermissions);
		}

		public static void logout()
		{
			s_sessionValid = false;
			s_permissions.Clear();
		}

		public static void showFacebookShareDialog(Dictionary<string, object> aParameters, Action<string, object> aCompletionHandler)
		{
			Debug.Log("FacebookAndroid: share dialog " + string.Join(", ", aParameters.Select(p => p.Key + "=" + p.Value)));
			Engine.Later(() =>
			{
				if (s_sessionValid)
					aCompletionHandler(null, new Dictionary<string, object> { { "postId", "post_" + ++s_posts } });
				else
					aCompletionHandler("The share dialog needs an open session.", null);
			});
		}
	}

	public class Facebook
	{
		public static Facebook instance { get; } = new Facebook();

		public void getSessionPermissionsOnServer(Action<string, object> aCompletionHandler)
		{
			Engine.Later(() =>
			{
				if (FacebookAndroid.isSessionValid())
					aCompletionHandler(null, FacebookAndroid.s_permissions.ToList());
				else
					aCompletionHandler("No open session.", null);
			});
		}
	}
}
