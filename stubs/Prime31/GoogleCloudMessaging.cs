// Stand-in for the Prime31 Google Cloud Messaging plug-in: registering yields, on the next frame, a
// registration id made from the sender id and this device; no notification is waiting.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleCloudMessagingManager
	{
		public static Action<Dictionary<string, object>> notificationReceivedEvent;
		public static Action<string> registrationSucceededEvent;
		public static Action<string> unregistrationFailedEvent;
		public static Action<string> registrationFailedEvent;
		public static Action unregistrationSucceededEvent;
	}

	public static class GoogleCloudMessaging
	{
		public static void checkForNotifications()
		{
		}

		public static void register(string aSenderId)
		{
			Debug.Log("GoogleCloudMessaging: registering with sender " + aSenderId);
			Engine.Later(() => GoogleCloudMessagingManager.registrationSucceededEvent?.Invoke(aSenderId + ":" + SystemInfo.deviceUniqueIdentifier));
		}
	}
}
