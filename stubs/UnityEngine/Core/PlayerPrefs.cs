// Stand-in for UnityEngine.PlayerPrefs, kept in one JSON file, $UNITY_PREFS_DIR/prefs.json
// (default: ./UnityPrefs). PlayerPrefsStore holds the keys in named spaces, so that ObscuredPrefs
// (space "obscured") keeps its keys apart from PlayerPrefs (space "plain") in the same file.
// The file is read at first use and written on PlayerPrefs.Save and at quit (Engine.Quit).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v = PlayerPrefsStore.Get(PlayerPrefsStore.Plain, key);
			return v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefsStore.Set(PlayerPrefsStore.Plain, key, value);
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v = PlayerPrefsStore.Get(PlayerPrefsStore.Plain, key);
			return v is float ? (float)v : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			PlayerPrefsStore.Set(PlayerPrefsStore.Plain, key, value);
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v = PlayerPrefsStore.Get(PlayerPrefsStore.Plain, key);
			return v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefsStore.Set(PlayerPrefsStore.Plain, key, value ?? "");
		}

		public static bool HasKey(string key)
		{
			return PlayerPrefsStore.HasKey(PlayerPrefsStore.Plain, key);
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefsStore.DeleteKey(PlayerPrefsStore.Plain, key);
		}

		public static void Save()
		{
			PlayerPrefsStore.Save();
		}
	}

	/// <summary>The prefs file: values (int, float or string) by space and key.</summary>
	public static class PlayerPrefsStore
	{
		public const string Plain = "plain";
		public const string Obscured = "obscured";

		static Dictionary<string, SortedDictionary<string, object>> s_Spaces;

		/// <summary>$UNITY_PREFS_DIR, else ./UnityPrefs.</summary>
		public static string Folder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("UNITY_PREFS_DIR");
				return string.IsNullOrEmpty(dir) ? Path.Combine(Directory.GetCurrentDirectory(), "UnityPrefs") : dir;
			}
		}

		public static string FilePath
		{
			get { return Path.Combine(Folder, "prefs.json"); }
		}

		static SortedDictionary<string, object> Space(string space)
		{
			if (s_Spaces == null)
				Load();
			SortedDictionary<string, object> d;
			if (!s_Spaces.TryGetValue(space, out d))
			{
				d = new SortedDictionary<string, object>(StringComparer.Ordinal);
				s_Spaces[space] = d;
			}
			return d;
		}

		public static object Get(string space, string key)
		{
			object v;
			return key != null && Space(space).TryGetValue(key, out v) ? v : null;
		}

		/// <summary>value: an int, float or string.</summary>
		public static void Set(string space, string key, object value)
		{
			if (key != null)
				Space(space)[key] = value;
		}

		public static bool HasKey(string space, string key)
		{
			return key != null && Space(space).ContainsKey(key);
		}

		public static void DeleteKey(string space, string key)
		{
			if (key != null)
				Space(space).Remove(key);
		}

		/// <summary>The keys and values of a space, sorted by key.</summary>
		public static IEnumerable<KeyValuePair<string, object>> Entries(string space)
		{
			return new List<KeyValuePair<string, object>>(Space(space));
		}

		/// <summary>Drops what is in memory and reads the file again (tests: after changing UNITY_PREFS_DIR).</summary>
		public static void Reload()
		{
			s_Spaces = null;
		}

		static readonly string[] TypeNames = { "int", "float", "string" };

		static string TypeName(object v)
		{
			return v is int ? "int" : v is float ? "float" : "string";
		}

		/// <summary>The file: { space: { type: { key: value } } }, type one of int float string.</summary>
		static void Load()
		{
			s_Spaces = new Dictionary<string, SortedDictionary<string, object>>();
			string path = FilePath;
			if (!File.Exists(path))
				return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				foreach (JsonProperty space in doc.RootElement.EnumerateObject())
				{
					SortedDictionary<string, object> d = new SortedDictionary<string, object>(StringComparer.Ordinal);
					foreach (JsonProperty group in space.Value.EnumerateObject())
						foreach (JsonProperty e in group.Value.EnumerateObject())
						{
							JsonElement v = e.Value;
							switch (group.Name)
							{
								case "int": d[e.Name] = v.GetInt32(); break;
								case "float": d[e.Name] = (float)v.GetDouble(); break;
								default: d[e.Name] = v.GetString(); break;
							}
						}
					s_Spaces[space.Name] = d;
				}
			}
		}

		public static void Save()
		{
			if (s_Spaces == null)
				return;
			Directory.CreateDirectory(Folder);
			JsonWriterOptions options = new JsonWriterOptions { Indented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
			using (MemoryStream ms = new MemoryStream())
			{
				using (Utf8JsonWriter w = new Utf8JsonWriter(ms, options))
				{
					w.WriteStartObject();
					foreach (KeyValuePair<string, SortedDictionary<string, object>> space in s_Spaces)
					{
						w.WriteStartObject(space.Key);
						foreach (string type in TypeNames)
						{
							bool any = false;
							foreach (KeyValuePair<string, object> e in space.Value)
							{
								if (TypeName(e.Value) != type)
									continue;
								if (!any)
									w.WriteStartObject(type);
								any = true;
								object v = e.Value;
								if (v is int)
									w.WriteNumber(e.Key, (int)v);
								else if (v is float)
									w.WriteNumber(e.Key, float.IsFinite((float)v) ? (float)v : 0f);
								else
									w.WriteString(e.Key, (string)v);
							}
							if (any)
								w.WriteEndObject();
						}
						w.WriteEndObject();
					}
					w.WriteEndObject();
				}
				File.WriteAllBytes(FilePath, ms.ToArray());
			}
		}
	}
}
