/*
 * Static logging front end: Log, LogWarning and LogError each pass the message straight to Unity's
 * console at the matching severity.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class RRDebugLog : MonoBehaviour
{
	private static List<LogItem> DebugLog = new List<LogItem>();
	
	/// <summary>
	/// Accepts any object; Unity's console prints its string form.
	/// </summary>
	public static void Log(object aMessage)
	{
		Debug.Log(aMessage);
	}
	
	public static void LogWarning(object aMessage)
	{
		Debug.LogWarning(aMessage);
	}
	
	public static void LogError(object aMessage)
	{
		Debug.LogError(aMessage);
	}
	
	private static void AddLog(object aMessage, Color aColor)
	{
	}
	
    private void OnGUI()
    {

    }
	
	private void Update()
	{

	}
}
