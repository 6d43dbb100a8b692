// Stand-in for the Unity engine's object model and player loop (Object, GameObject, MonoBehaviour,
// coroutines, scene loading). Host members, not Unity's: Engine.Frame, Reset, Later, Set, SceneLoader,
// Click, Drawn, Logged, OpenedURLs, QuitRequested.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's objects and player loop: each Engine.Frame runs pending Start calls, Later
	/// callbacks, Update, OnGUI, then coroutine steps, advances Time.time and last performs a
	/// queued scene load by unloading unkept objects. Coroutines resume after OnGUI, where Unity
	/// resumes them after Update, and unloading calls OnDisable but no OnDestroy, unlike Unity.
	/// </summary>
	public class Object
	{
		internal bool m_destroyed;
		public string name;

		public static void DontDestroyOnLoad(Object aTarget)
		{
			((aTarget as GameObject) ?? ((Component)aTarget).gameObject).m_keepOnLoad = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		private static bool IsNull(Object a)
		{
			return ReferenceEquals(a, null) || a.m_destroyed;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;
		internal readonly List<IEnumerator> m_coroutines = new List<IEnumerator>();

		/// <summary>
		/// Returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine that can be
		/// yielded or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator aRoutine)
		{
			if (Engine.Step(aRoutine))
				m_coroutines.Add(aRoutine);
		}

		internal void Call(string aMethod)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(aMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					// A message method returning IEnumerator, such as a coroutine Start, is only
					// invoked, so its body never runs, unlike Unity, which starts it as a
					// coroutine.
					Engine.Guard(() => method.Invoke(this, null));
					return;
				}
			}
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class GameObject : Object
	{
		internal bool m_keepOnLoad;
		internal readonly List<Component> m_components = new List<Component>();

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string aName)
		{
			name = aName;
			Engine.s_objects.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type aType)
		{
			Component component = (Component)Activator.CreateInstance(aType, true);
			component.gameObject = this;
			// The name is copied once, so renaming the GameObject later leaves the component's
			// name behind, unlike Unity, where a component's name is its GameObject's.
			component.name = name;
			m_components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				behaviour.Call("Awake");
				behaviour.Call("OnEnable");
			}
			return component;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float m_until;

		public WaitForSeconds(float aSeconds)
		{
			m_until = Time.time + aSeconds;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Engine
	{
		public const float FRAME_TIME = 0.1f;

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		private static List<Action> s_later = new List<Action>();
		internal static string s_pendingLevel;

		public static Action<string> SceneLoader;
		public static string Click;
		public static readonly List<string> Drawn = new List<string>();
		public static readonly List<string> Logged = new List<string>();
		public static readonly List<string> OpenedURLs = new List<string>();
		public static bool QuitRequested;

		/// <summary>Runs aCallback in the next frame, after its Start calls and before Update, as a native plug-in's answer comes back.</summary>
		public static void Later(Action aCallback)
		{
			s_later.Add(aCallback);
		}

		public static void Frame()
		{
			Drawn.Clear();
			List<Action> due = s_later;
			s_later = new List<Action>();
			foreach (MonoBehaviour behaviour in Behaviours(false))
			{
				behaviour.m_started = true;
				behaviour.Call("Start");
			}
			foreach (Action callback in due)
				Guard(callback);
			foreach (MonoBehaviour behaviour in Behaviours(true))
				behaviour.Call("Update");
			foreach (MonoBehaviour behaviour in Behaviours(true))
				behaviour.Call("OnGUI");
			foreach (MonoBehaviour behaviour in Behaviours(true))
				foreach (IEnumerator routine in behaviour.m_coroutines.ToList())
					if (!Step(routine))
						behaviour.m_coroutines.Remove(routine);
			// Time.time grows by a fixed 0.1 s per frame here, unlike Unity, where it follows real
			// elapsed time.
			Time.time += FRAME_TIME;
			Click = null;
			if (s_pendingLevel != null)
			{
				string level = s_pendingLevel;
				s_pendingLevel = null;
				Unload(s_objects.Where(o => !o.m_keepOnLoad).ToList());
				if (SceneLoader != null)
					SceneLoader(level);
			}
		}

		/// <summary>Drops every object, pending callback and static event handler, as a fresh start of the player.</summary>
		public static void Reset()
		{
			Unload(s_objects.ToList());
			s_later.Clear();
			s_pendingLevel = null;
			SceneLoader = null;
			Click = null;
			Drawn.Clear();
			Logged.Clear();
			OpenedURLs.Clear();
			QuitRequested = false;
			Time.time = 0f;
			Input.s_axes.Clear();
			Input.acceleration = Vector3.zero;
			Input.gyro.gravity = Vector3.zero;
			SystemInfo.supportsGyroscope = false;
			Screen.width = 800;
			Screen.height = 480;
			Application.platform = Application.DefaultPlatform();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Assembly stubs = typeof(Engine).Assembly;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => a == stubs || a.GetReferencedAssemblies().Any(n => n.Name == stubs.GetName().Name)))
				foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral))
						ResetField(field, assembly == stubs && type.Namespace != "UnityEngine");
		}

		/// <summary>Static handlers are dropped; a stand-in plug-in's own state goes back to its defaults.</summary>
		private static void ResetField(FieldInfo aField, bool aPlugInState)
		{
			IList list = aField.GetValue(null) as IList;
			IDictionary dictionary = aField.GetValue(null) as IDictionary;
			if (typeof(Delegate).IsAssignableFrom(aField.FieldType) && !aField.IsInitOnly)
				aField.SetValue(null, null);
			else if (aPlugInState && list != null)
				list.Clear();
			else if (aPlugInState && dictionary != null)
				dictionary.Clear();
			else if (aPlugInState && !aField.IsInitOnly)
				aField.SetValue(null, aField.FieldType.IsValueType ? Activator.CreateInstance(aField.FieldType) : null);
		}

		/// <summary>Sets an input or device value by name, as the host's "Name=value" lines do.</summary>
		public static void Set(string aName, string aValue)
		{
			switch (aName)
			{
			case "Platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), aValue); break;
			case "Acceleration": Input.acceleration = Vector3.Parse(aValue); break;
			case "Gravity": Input.gyro.gravity = Vector3.Parse(aValue); break;
			case "SupportsGyroscope": SystemInfo.supportsGyroscope = bool.Parse(aValue); break;
			case "ScreenWidth": Screen.width = int.Parse(aValue); break;
			case "ScreenHeight": Screen.height = int.Parse(aValue); break;
			case "Reachability": Application.internetReachability = (NetworkReachability)Enum.Parse(typeof(NetworkReachability), aValue); break;
			default: Input.s_axes[aName] = float.Parse(aValue, System.Globalization.CultureInfo.InvariantCulture); break;
			}
		}

		internal static bool Step(IEnumerator aRoutine)
		{
			WaitForSeconds wait = aRoutine.Current as WaitForSeconds;
			WWW request = aRoutine.Current as WWW;
			if ((wait != null && Time.time < wait.m_until) || (request != null && !request.isDone))
				return true;
			bool more = false;
			Guard(() => more = aRoutine.MoveNext());
			return more;
		}

		internal static void Guard(Action aAction)
		{
			try
			{
				aAction();
			}
			catch (Exception exception)
			{
				Debug.LogError(exception is TargetInvocationException ? exception.InnerException : exception);
			}
		}

		private static List<MonoBehaviour> Behaviours(bool aStarted)
		{
			return s_objects.ToList().SelectMany(o => o.m_components).OfType<MonoBehaviour>().Where(b => !b.m_destroyed && b.m_started == aStarted).ToList();
		}

		private static void Unload(List<GameObject> aObjects)
		{
			foreach (GameObject gameObject in aObjects)
			{
				foreach (MonoBehaviour behaviour in gameObject.m_components.OfType<MonoBehaviour>())
					behaviour.Call("OnDisable");
				gameObject.m_destroyed = true;
				gameObject.m_components.ForEach(c => c.m_destroyed = true);
				s_objects.Remove(gameObject);
			}
		}
	}
}
