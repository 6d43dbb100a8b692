// Stand-in for the Prime31 Etcetera plug-in's dialogs: a one-button alert is acknowledged with that button
// on the next frame; the mail composer shows what it was handed.
using System;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroidManager
	{
		public static Action<string> alertButtonClickedEvent;
		public static Action alertCancelledEvent;
	}

	public static class EtceteraAndroid
	{
		public static void showAlert(string aTitle, string aMessage, string aButton)
		{
			Debug.Log("EtceteraAndroid: alert \"" + aTitle + "\": " + aMessage + " [" + aButton + "]");
			Engine.Later(() => EtceteraAndroidManager.alertButtonClickedEvent?.Invoke(aButton));
		}

		public static void showEmailComposer(string aToAddress, string aSubject, string aText, bool aIsHTML)
		{
			Debug.Log("EtceteraAndroid: mail composer to \"" + aToAddress + "\", subject \"" + aSubject + "\": " + aText);
		}
	}
}
