// Test helpers: each test starts the player on a scene with its own empty prefs folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public static class Harness
	{
		static List<KeyValuePair<FieldInfo, object>> s_Statics;
		static string s_LastPrefsDir;

		/// <summary>Points PlayerPrefs at a new empty folder and starts a session on the scene. A new
		/// prefs folder stands for a new launch of the game: its static fields go back to their first
		/// values, as in a new process; a start on the same folder keeps them.</summary>
		public static Session Start(string scene, string prefsDir = null)
		{
			prefsDir = prefsDir ?? NewPrefsDir();
			if (prefsDir != s_LastPrefsDir)
				RestoreGameStatics();
			s_LastPrefsDir = prefsDir;
			Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", prefsDir);
			Session s = new Session();
			s.Start(scene);
			return s;
		}

		static void RestoreGameStatics()
		{
			if (s_Statics == null)
			{
				s_Statics = new List<KeyValuePair<FieldInfo, object>>();
				foreach (Type t in typeof(Main).Assembly.GetTypes())
				{
					if (t.IsGenericTypeDefinition || t.IsDefined(typeof(CompilerGeneratedAttribute), false))
						continue;
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly)
							s_Statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
				}
				return;
			}
			foreach (KeyValuePair<FieldInfo, object> kv in s_Statics)
				kv.Key.SetValue(null, Copy(kv.Value));
		}

		static object Copy(object v)
		{
			if (v is Array a)
			{
				Array c = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < c.Length; i++)
						c.SetValue(Copy(c.GetValue(i)), i);
				return c;
			}
			if (v is IList || v is IDictionary)
				return Activator.CreateInstance(v.GetType(), v);
			return v;
		}

		/// <summary>A prefs folder holding a returning player past the tutorials, plus what set() adds.</summary>
		public static string Profile(Action set = null)
		{
			string dir = NewPrefsDir();
			Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", dir);
			Engine.Reset();
			PlayerPrefs.SetString("PlayerName", "Tester");
			PlayerPrefs.SetInt("tutorialOn", 1);
			PlayerPrefs.SetInt("EnergyTutorial", 1);
			PlayerPrefs.SetInt("buyRifleTutorialDone", 1);
			PlayerPrefs.SetInt("buyUpgradeTutorialDone", 1);
			PlayerPrefs.SetInt("windDistancetutorialOn", 1);
			if (set != null)
				set();
			PlayerPrefs.Save();
			return dir;
		}

		/// <summary>Starts "Start" on the prefs and comes back to the menu as after a match: its main page.</summary>
		public static Session Menu(string prefs)
		{
			Session s = Start("Start", prefs);
			s.Run("wait 2");
			s.Run("load Start");
			s.Run("wait 3");
			return s;
		}

		public static string NewPrefsDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}
