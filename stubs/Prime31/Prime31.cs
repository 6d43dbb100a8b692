// Stand-in for the Prime31 plug-ins' shared pieces: the manager and GUI base classes, object logging and the error type.
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// The base classes and P31Error are empty; logObject prints dictionaries and lists recursively
	/// and other values via ToString.
	/// </summary>
	public class AbstractManager : MonoBehaviour
	{
	}

	public class MonoBehaviourGUI : MonoBehaviour
	{
		protected void beginColumn()
		{
		}

		protected void endColumn()
		{
		}

		protected void endColumn(bool aHasSecondColumn)
		{
		}
	}

	public class P31Error
	{
	}

	public static class Utils
	{
		public static void logObject(object aObject)
		{
			Debug.Log(Describe(aObject));
		}

		private static string Describe(object aObject)
		{
			IDictionary dictionary = aObject as IDictionary;
			if (dictionary != null)
				return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => k + ": " + Describe(dictionary[k]))) + "}";
			if (aObject is IEnumerable && !(aObject is string))
				return "[" + string.Join(", ", ((IEnumerable)aObject).Cast<object>().Select(Describe)) + "]";
			return aObject == null ? "null" : aObject.ToString();
		}
	}
}
