/*
 * Registers the device for Google Cloud Messaging push notifications at start, and again on
 * Register once the saved registration age runs out. On a successful registration it joins device
 * details with '#' and passes the result through SimpleTripleDes. It then hands the data, with the
 * app name, to the StartJob coroutine in a form and saves an expiry ten days ahead in PlayerPrefs.
 * Received notifications and unregistration results are only logged.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;

using UnityEngine;
using Prime31;

namespace DorbeBex
{
	public class RRPushNotificationAndroid : RRPushNotification
	{
		/// <summary>
		/// Only prod is used in this class, where it is sent as the push_mode field.
		/// </summary>
		public enum ePushNotificationMode
		{
			dev,
			prod,
			qty,
		}

		private string SENDER_ID = string.Empty;
		
		void Start()
		{
			SERVER_URL = "http://push.example/push_notification_android/save_apn_data.php";
			APP_NAME = PluginDatabase.Instance.PushNotification.AppName;
			SENDER_ID = PluginDatabase.Instance.PushNotification.SenderID;

			GoogleCloudMessagingManager.notificationReceivedEvent += notificationReceivedEvent;
			GoogleCloudMessagingManager.registrationSucceededEvent += registrationSucceededEvent;
			GoogleCloudMessagingManager.unregistrationFailedEvent += unregistrationFailedEvent;
			GoogleCloudMessagingManager.registrationFailedEvent += registrationFailedEvent;
			GoogleCloudMessagingManager.unregistrationSucceededEvent += unregistrationSucceededEvent;
			
			GoogleCloudMessaging.checkForNotifications();
			GoogleCloudMessaging.register(SENDER_ID);   
			
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}
	

		public override void Register ()
		{
			// Skips registering while the saved expiry is still ahead, so repeated calls within
			// ten days do nothing.
			if (IsCacheExpire()) {
				GoogleCloudMessaging.register(SENDER_ID);   
			}
		}
		
		public override bool IsImplemented ()
		{
			return true;
		}
		
		private static int VALID_DAYS = 10;
		private static string KEY_VALID_TIME = "GoogleCloudMessage_Saved_Time";
		
		#region Listeners
		void notificationReceivedEvent (Dictionary<string,object> dict)
		{
			Debug.Log("notificationReceivedEvent");
			Utils.logObject(dict);
		}
		
		
		void registrationSucceededEvent (string registrationId)
		{
			Debug.Log("registrationSucceededEvent: " + registrationId);
			
			// The fields are, in order, device id, sender id, registration id, model, short date
			// and OS, each followed by '#', including the last one.
			string strSend = SystemInfo.deviceUniqueIdentifier + "#" + SENDER_ID + "#" + registrationId + "#" + SystemInfo.deviceModel
				+ "#" + DateTime.Now.ToShortDateString() + "#" + SystemInfo.operatingSystem + "#";
			string encryptedSend = SimpleTripleDes(strSend);
			
			WWWForm form = new WWWForm();
			form.AddField("app_name", APP_NAME);
			form.AddField("data", encryptedSend);
			form.AddField("push_mode", ePushNotificationMode.prod.ToString());
			
			StartCoroutine(StartJob(form));
			
			// The expiry is saved as soon as the upload coroutine starts, so the next registration
			// waits ten days whatever the upload's outcome.
			DateTime newDate = DateTime.Now.AddDays(VALID_DAYS);
			long saveLong = newDate.ToBinary();  
			PlayerPrefs.SetString( KEY_VALID_TIME, saveLong.ToString()); 
		}
		
		
		void unregistrationFailedEvent (string error)
		{
			Debug.Log("unregistrationFailedEvent: " + error);
		}
		
		
		void registrationFailedEvent (string error)
		{
			Debug.Log("registrationFailedEvent: " + error);
		}
		
		
		void unregistrationSucceededEvent()
		{
			Debug.Log("UnregistrationSucceededEvent");
		}

		#endregion
		
		#region Utils
		private bool IsCacheExpire()
	    {
			string strSaveDate = PlayerPrefs.GetString(KEY_VALID_TIME);
			// A missing value counts as expired, so Register registers when nothing has been saved
			// yet.
			if( !string.IsNullOrEmpty(strSaveDate)) {
				long saveDate = long.Parse(strSaveDate);
				DateTime date = DateTime.FromBinary(saveDate);
				
				if(DateTime.Now.CompareTo(date) > 0)
				{
					return true;
				}
				return false;
			}
			else {
				return true;	
			}
		}
		
		
		#endregion
	}
}
