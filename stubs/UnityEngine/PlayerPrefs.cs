// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): typed values kept in PlayerPrefs.json in StandIn.DataFolder, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// key -> [type ("i", "f" or "s"), value]
		private static Dictionary<string, string[]> values;

		private static string FilePath
		{
			get { return Path.Combine(StandIn.DataFolder, "PlayerPrefs.json"); }
		}

		private static Dictionary<string, string[]> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)) : new Dictionary<string, string[]>();
				}
				return values;
			}
		}

		internal static void Reload()
		{
			values = null;
		}

		private static void Set(string key, string type, string value)
		{
			Values[key] = new[] { type, value };
			// Every change is written to the file at once, while Unity keeps changes in memory
			// until Save is called or the application quits.
			Save();
		}

		private static string Get(string key, string type)
		{
			return Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "i", value.ToString(CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "i");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, "f");
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value)
		{
			Set(key, "s", value ?? "");
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return Get(key, "s") ?? defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			string temp = FilePath + ".tmp";
			File.WriteAllText(temp, JsonSerializer.Serialize(Values));
			File.Move(temp, FilePath, true);
		}
	}
}
