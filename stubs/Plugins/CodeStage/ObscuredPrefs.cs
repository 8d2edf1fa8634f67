// Stand-in for Code Stage Anti-Cheat Toolkit's ObscuredPrefs (namespace CodeStage.AntiCheat.ObscuredTypes):
// saved prefs kept apart from the plain PlayerPrefs keys, in the same prefs file (the engine stand-in's
// PlayerPrefsStore, space "obscured"); a key set here is not seen by PlayerPrefs, nor the other way.
// Nothing is encrypted. Written to disk with PlayerPrefs.Save and at quit, as PlayerPrefs is.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		const string Space = PlayerPrefsStore.Obscured;

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v = PlayerPrefsStore.Get(Space, key);
			return v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { PlayerPrefsStore.Set(Space, key, value); }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			object v = PlayerPrefsStore.Get(Space, key);
			return v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) { PlayerPrefsStore.Set(Space, key, value ?? ""); }

		public static bool HasKey(string key) { return PlayerPrefsStore.HasKey(Space, key); }
	}
}
