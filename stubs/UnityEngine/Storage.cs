// Stand-in for Unity's PlayerPrefs, Resources, JsonUtility, WWW and WWWForm.
// PlayerPrefs persist to the file that UNITY_PLAYERPREFS names (default ~/.games-playerprefs.json);
// Resources read Resources/<name>.json beside the program; WWW posts for real to the hosts that UNITY_WWW_HOSTS
// ("host=127.0.0.1:port,...") maps to an address on this machine, and reaches no other.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> s_values;
		private static string s_path;

		private static Dictionary<string, string> Values
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".games-playerprefs.json");
				if (s_values == null || s_path != path)
				{
					s_path = path;
					s_values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				}
				return s_values;
			}
		}

		public static int GetInt(string aKey, int aDefault)
		{
			return int.Parse(GetString(aKey, aDefault.ToString()));
		}

		public static void SetInt(string aKey, int aValue)
		{
			SetString(aKey, aValue.ToString());
		}

		public static string GetString(string aKey)
		{
			return GetString(aKey, string.Empty);
		}

		public static string GetString(string aKey, string aDefault)
		{
			string value;
			return Values.TryGetValue(aKey, out value) ? value : aDefault;
		}

		/// <summary>
		/// In this stub every call writes the whole dictionary to the file at once, while Unity
		/// keeps changes in memory until PlayerPrefs.Save or the application quits.
		/// </summary>
		public static void SetString(string aKey, string aValue)
		{
			Values[aKey] = aValue;
			File.WriteAllText(s_path, JsonSerializer.Serialize(s_values));
		}
	}

	public static class Resources
	{
		public static T Load<T>(string aName) where T : Object
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", aName + ".json");
			if (!File.Exists(path))
				return null;
			T asset = (T)Activator.CreateInstance(typeof(T), true);
			JsonUtility.FromJsonOverwrite(File.ReadAllText(path), asset);
			return asset;
		}
	}

	public static class JsonUtility
	{
		public static void FromJsonOverwrite(string aJson, object aTarget)
		{
			using (JsonDocument document = JsonDocument.Parse(aJson))
				Fill(document.RootElement, aTarget);
		}

		private static void Fill(JsonElement aElement, object aTarget)
		{
			for (Type type = aTarget.GetType(); type != null; type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					JsonElement value;
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && aElement.TryGetProperty(field.Name, out value))
						field.SetValue(aTarget, Read(value, field.FieldType));
				}
		}

		private static object Read(JsonElement aValue, Type aType)
		{
			if (aType == typeof(string))
				return aValue.GetString();
			if (aType == typeof(bool))
				return aValue.GetBoolean();
			if (aType.IsEnum)
				return Enum.Parse(aType, aValue.ToString());
			if (aType.IsPrimitive)
				return Convert.ChangeType(aValue.GetDouble(), aType);
			if (aType.IsGenericType && aType.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(aType);
				foreach (JsonElement item in aValue.EnumerateArray())
					list.Add(Read(item, aType.GetGenericArguments()[0]));
				return list;
			}
			// Nested objects are filled whether or not their class is marked Serializable, unlike
			// Unity's JsonUtility, which skips fields of custom classes that lack that attribute.
			object target = Activator.CreateInstance(aType, true);
			Fill(aValue, target);
			return target;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string aName, string aValue)
		{
			m_fields.Add(new KeyValuePair<string, string>(aName, aValue));
		}
	}

	public class WWW
	{
		private readonly Task<string[]> m_request;

		public WWW(string aURL, WWWForm aForm)
		{
			m_request = Post(aURL, aForm);
		}

		public bool isDone
		{
			get { return m_request.IsCompleted; }
		}

		public string text
		{
			get { return m_request.Result[0]; }
		}

		public string error
		{
			get { return m_request.Result[1]; }
		}

		private static async Task<string[]> Post(string aURL, WWWForm aForm)
		{
			try
			{
				UriBuilder uri = new UriBuilder(aURL);
				string hosts = Environment.GetEnvironmentVariable("UNITY_WWW_HOSTS") ?? string.Empty;
				string[] pair = hosts.Split(',').Select(h => h.Split('=')).FirstOrDefault(p => p.Length == 2 && p[0] == uri.Host);
				if (pair == null)
					return new[] { string.Empty, "No route to " + uri.Host + ": UNITY_WWW_HOSTS maps it to no address on this machine" };
				Uri mapped = new Uri("http://" + pair[1]);
				uri.Host = mapped.Host;
				uri.Port = mapped.Port;
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage response = await client.PostAsync(uri.Uri, new FormUrlEncodedContent(aForm.m_fields));
					string body = await response.Content.ReadAsStringAsync();
					return new[] { body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase };
				}
			}
			catch (Exception exception)
			{
				return new[] { string.Empty, exception.Message };
			}
		}
	}
}
