// Stand-in for Unity's value types, input, device and application services, debug log and immediate-mode GUI.
// Input, device and screen values are set by the host (Engine.Set); the platform defaults to the
// UNITY_PLATFORM environment setting, else Android.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float aX, float aY, float aZ)
		{
			x = aX;
			y = aY;
			z = aZ;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public float sqrMagnitude
		{
			get { return x * x + y * y + z * z; }
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		internal static Vector3 Parse(string aText)
		{
			string[] parts = aText.Split(',');
			Func<int, float> part = i => i < parts.Length ? float.Parse(parts[i], CultureInfo.InvariantCulture) : 0f;
			return new Vector3(part(0), part(1), part(2));
		}
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float aX, float aY, float aWidth, float aHeight)
		{
			x = aX;
			y = aY;
			width = aWidth;
			height = aHeight;
		}
	}

	public static class Mathf
	{
		public static float Abs(float aValue)
		{
			return Math.Abs(aValue);
		}
	}

	public class Gyroscope
	{
		public Vector3 gravity { get; set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

		public static float GetAxis(string aName)
		{
			float value;
			return s_axes.TryGetValue(aName, out value) ? value : 0f;
		}

		public static Vector3 acceleration { get; set; }

		public static Gyroscope gyro { get; } = new Gyroscope();
	}

	public static class SystemInfo
	{
		public static bool supportsGyroscope { get; set; }

		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}

		public static string deviceModel
		{
			get { return Environment.MachineName; }
		}

		public static string operatingSystem
		{
			get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// In Unity, Screen.width and Screen.height are read-only; this stub lets the host set
		/// them, and they start at 800 by 480.
		/// </summary>
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer,
		WindowsPlayer,
		OSXPlayer,
		WSAPlayerX86,
		WSAPlayerX64,
		WSAPlayerARM,
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		/// <summary>
		/// Unlike Unity, where Application.platform is read-only, this stub lets the platform be
		/// set while the program runs.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = DefaultPlatform();
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		internal static RuntimePlatform DefaultPlatform()
		{
			string setting = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
			return string.IsNullOrEmpty(setting) ? RuntimePlatform.Android : (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), setting);
		}

		public static void LoadLevel(string aName)
		{
			Debug.Log("Application.LoadLevel: " + aName);
			Engine.s_pendingLevel = aName;
		}

		public static void OpenURL(string aURL)
		{
			Debug.Log("Application.OpenURL: " + aURL);
			Engine.OpenedURLs.Add(aURL);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object aMessage)
		{
			Engine.Logged.Add("Log: " + aMessage);
		}

		public static void LogWarning(object aMessage)
		{
			Engine.Logged.Add("Warning: " + aMessage);
		}

		public static void LogError(object aMessage)
		{
			Engine.Logged.Add("Error: " + aMessage);
		}
	}

	public static class GUI
	{
		/// <summary>
		/// This stub ignores the rectangle. A click is matched on the button's text alone, as in
		/// GUILayout.Button below, whereas Unity hit-tests the given rectangle.
		/// </summary>
		public static bool Button(Rect aRect, string aText)
		{
			return GUILayout.Button(aText);
		}

		public static void Label(Rect aRect, string aText)
		{
			Engine.Drawn.Add("Label: " + aText);
		}
	}

	public static class GUILayout
	{
		public static bool Button(string aText)
		{
			string first = aText.Split('\n')[0].Trim();
			Engine.Drawn.Add("Button: " + aText.Replace("\n", ""));
			return first == Engine.Click;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string aHeader)
		{
		}
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string aOldName)
		{
		}
	}
}
