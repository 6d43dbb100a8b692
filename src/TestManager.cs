/*
 * Draws the main test menu as a grid of 200×100 buttons, one per service of the DorbeBexs
 * singleton, and asks each service on every OnGUI pass whether it is implemented. An implemented
 * service gets a button that loads its own test scene. Otherwise the button's label says it is not
 * supported, and clicking it only writes a console message. The buttons sit in columns at x = 0,
 * 200 and 400.
 */
using UnityEngine;
using DorbeBex;

public class TestManager : MonoBehaviour 
{
	private void OnGUI()
	{	
		// GUI.Button returns true only on the pass where the click happens, so the scene loads
		// once per click.
		if(DorbeBexs.GetInstance().Facebook.IsImplemented())
		{
			if(GUI.Button(new Rect(0, 0, 200, 100), "Facebook"))
			{
				Application.LoadLevel("FacebookTestScene");
			}
		}
		else
		{
			// The \n splits the label over two lines inside the same 200×100 rectangle.
			if(GUI.Button(new Rect(0, 0, 200, 100), "Facebook \n(Not Supported)"))
			{
				RRDebugLog.Log("Not supported on this platform.");
			}	
		}
		
		if(DorbeBexs.GetInstance().Twitter.IsImplemented())
		{
			if(GUI.Button(new Rect(0, 100, 200, 100), "Twitter"))
			{
				Application.LoadLevel("TwitterTestScene");
			}
		}
		else
		{
			if(GUI.Button(new Rect(0, 100, 200, 100), "Twitter \n(Not Supported)"))
			{
				RRDebugLog.Log("Not supported on this platform.");
			}	
		}
		
		if(DorbeBexs.GetInstance().Mail.IsImplemented())
		{
			if(GUI.Button(new Rect(0, 200, 200, 100), "Mail"))
			{
				Application.LoadLevel("MailTestScene");
			}
		}
		else
		{
			if(GUI.Button(new Rect(0, 200, 200, 100), "Mail \n(Not Supported)"))
			{
				RRDebugLog.Log("Not supported on this platform.");
			}	
		}
		
		// Second column starts here: x = 200, with rows at y = 0, 100 and 200.
		if(DorbeBexs.GetInstance().GameNetwork.IsImplemented())
		{
			if(GUI.Button(new Rect(200, 0, 200, 100), "Game Network"))
			{
				Application.LoadLevel("GameNetworkTestScene");
			}
		}
		else
		{
			if(GUI.Button(new Rect(200, 0, 200, 100), "Game Network \n(Not Supported)"))
			{
				RRDebugLog.Log("Not supported on this platform.");
			}	
		}
		
		if(DorbeBexs.GetInstance().IAP.IsImplemented())
		{
			if(GUI.Button(new Rect(200, 100, 200, 100), "IAP"))
			{
				Application.LoadLevel("IAPTestScene");
			}
		}
		else
		{
			if(GUI.Button(new Rect(200, 100, 200, 100), "IAP \n(Not Supported)"))
			{
				RRDebugLog.Log("Not supported on this platform.");
			}	
		}
		
		if(DorbeBexs.GetInstance().Dolby.IsImplemented())
		{
			if(GUI.Button(new Rect(200, 200, 200, 100), "Dolby"))
			{
				Application.LoadLevel("DolbyTestScene");
			}
		}
		else
		{
			if(GUI.Button(new Rect(200, 200, 200, 100), "Dolby \n(Not Supported)"))
			{
				RRDebugLog.Log("Not supported on this platform.");
			}	
		}
		
		// The third column holds two buttons, at y = 100 and y = 200.
		if(DorbeBexs.GetInstance().LocalNotification.IsImplemented())
		{
			if(GUI.Button(new Rect(400, 100, 200, 100), "Local Notification"))
			{
				Application.LoadLevel("LocalNotificationTestScene");
			}
		}
		else
		{
			if(GUI.Button(new Rect(400, 100, 200, 100), "Local Notification \n(Not Supported)"))
			{
				RRDebugLog.Log("Not supported on this platform.");
			}	
		}
		
		// Scene names are passed as plain strings, so each one must match a scene added to the
		// build.
		if(DorbeBexs.GetInstance().PushNotification.IsImplemented())
		{
			if(GUI.Button(new Rect(400, 200, 200, 100), "Push Notification"))
			{
				Application.LoadLevel("PushNotificationTestScene");
			}
		}
		else
		{
			if(GUI.Button(new Rect(400, 200, 200, 100), "Push Notification \n(Not Supported)"))
			{
				RRDebugLog.Log("Not supported on this platform.");
			}	
		}
	}
}
