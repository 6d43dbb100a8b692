// Stand-in for the Fyber SDK, designed from the calls of the Fyber mediator: the offer wall and the rewarded
// video load on the next frame once the SDK is started (no fill where AdNetworkFill says so for Fyber); the
// offer wall closes when shown, and a watched video rewards the amount the app is set up with.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Fyber
{
	public const int REWARD_AMOUNT = 10;

	public static Action offerWallLoadedEvent;
	public static Action<string> offerWallFailedEvent;
	public static Action offerWallClosedEvent;
	public static Action videoLoadedEvent;
	public static Action<string> videoFailedEvent;
	public static Action<int> videoFinishedEvent;

	private static string s_appId;
	private static readonly List<string> s_ready = new List<string>();

	public static void start(string aAppId, string aSecurityToken)
	{
		s_appId = aAppId;
		Debug.Log("Fyber: started for " + aAppId);
	}

	public static void requestOfferWall()
	{
		Request("offer wall", () => offerWallLoadedEvent?.Invoke(), () => offerWallFailedEvent?.Invoke("No offers"));
	}

	public static void showOfferWall()
	{
		if (Show("offer wall"))
			Engine.Later(() => offerWallClosedEvent?.Invoke());
	}

	public static void requestVideo()
	{
		Request("video", () => videoLoadedEvent?.Invoke(), () => videoFailedEvent?.Invoke("No video"));
	}

	public static void showVideo()
	{
		if (Show("video"))
			Engine.Later(() => videoFinishedEvent?.Invoke(REWARD_AMOUNT));
	}

	private static void Request(string aAd, Action aLoaded, Action aFailed)
	{
		if (s_appId == null)
			Engine.Later(aFailed);
		else
			AdNetworkFill.Answer("Fyber", () =>
			{
				s_ready.Add(aAd);
				aLoaded();
			}, aFailed);
	}

	private static bool Show(string aAd)
	{
		bool ready = s_ready.Remove(aAd);
		Debug.Log(ready ? "Fyber: " + aAd + " shown" : "Fyber: no " + aAd + " loaded");
		return ready;
	}
}
