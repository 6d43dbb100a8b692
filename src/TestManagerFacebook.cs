/*
 * Facebook test screen whose buttons call Initialize, SharePost and ShareImagePost on the
 * DorbeBexs Facebook service with fixed test data. A Back button returns to the main menu. Share
 * results come back through RRFacebook's static success and failure events, which this component
 * listens to only while it is enabled. Exceptions thrown by each call are caught and logged, so a
 * failing button does not cut short the rest of the GUI pass.
 */
using UnityEngine;
using DorbeBex;
using System;

public class TestManagerFacebook : MonoBehaviour 
{
	private void OnEnable()
	{
		RRFacebook.OnFacebookSharedSucceededEvent += OnSuccess;
		RRFacebook.OnFacebookSharedFailedEvent += OnFail;
	}
	
	/// <summary>
	/// Unsubscribing stops the static events from keeping a reference to a disabled or destroyed
	/// component.
	/// </summary>
	private void OnDisable()
	{
		RRFacebook.OnFacebookSharedSucceededEvent -= OnSuccess;
		RRFacebook.OnFacebookSharedFailedEvent -= OnFail;
	}
	
	private void OnSuccess()
	{
		RRDebugLog.Log("Facebook post successful.");
	}
	
	private void OnFail(string aError)
	{
		RRDebugLog.LogError("Facebook post failed - Error: " + aError);
	}
	
	private void OnGUI()
	{
		if(GUI.Button(new Rect(0, 0, 200, 100), "Initialize"))
		{
			try
			{
				DorbeBexs.GetInstance().Facebook.Initialize();
			}
			catch(Exception aException)
			{
				RRDebugLog.LogError("Error: " + aException.Message);
			}
		}
		
		if(GUI.Button(new Rect(0, 100, 200, 100), "Share Post"))	
		{
			try
			{
				DorbeBexs.GetInstance().Facebook.SharePost("Test Message", "http://www.studio.example", "Sample Studio", "http://en.studio.example/wp-content/uploads/2011/10/aboutus_300.jpg", "Test Image");
			}
			catch(Exception aException)
			{
				RRDebugLog.LogError("Error: " + aException.Message);
			}
		}
		
		if(GUI.Button(new Rect(0, 200, 200, 100), "Share Image Post"))
		{
			try
			{
				DorbeBexs.GetInstance().Facebook.ShareImagePost("Test Message", "http://en.studio.example/wp-content/uploads/2011/10/aboutus_300.jpg", "http://www.studio.example");
			}
			catch(Exception aException)
			{
				RRDebugLog.LogError("Error: " + aException.Message);
			}
		}
		
		if(GUI.Button(new Rect(Screen.width - 200, Screen.height - 150, 200, 150), "Back"))
		{
			Application.LoadLevel("MainTestScene");
		}
	}
}
