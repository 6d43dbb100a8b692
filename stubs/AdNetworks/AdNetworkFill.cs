// Stand-in switch shared by the ad network stand-ins: a network fills every request unless a test names it
// in NoFill or, for a run, the AD_NO_FILL environment setting does ("Amazon,AdMob"). A screen whose shorter
// side is 600 or more is a large device, 720 or more an extra-large one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AdNetworkFill
{
	public static readonly List<string> NoFill = new List<string>();

	public static bool Fills(string aNetwork)
	{
		return !NoFill.Contains(aNetwork) && !(Environment.GetEnvironmentVariable("AD_NO_FILL") ?? string.Empty).Split(',').Contains(aNetwork);
	}

	public static bool IsLarge()
	{
		return Math.Min(Screen.width, Screen.height) >= 600;
	}

	public static bool IsXLarge()
	{
		return Math.Min(Screen.width, Screen.height) >= 720;
	}

	/// <summary>Answers a request on the next frame: aLoaded when the network fills, else aFailed.</summary>
	public static void Answer(string aNetwork, Action aLoaded, Action aFailed)
	{
		bool fills = Fills(aNetwork);
		Engine.Later(fills ? aLoaded : aFailed);
	}
}
