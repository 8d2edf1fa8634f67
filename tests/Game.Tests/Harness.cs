// Test helpers: each test starts the player on a scene with its own empty prefs folder.
using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public static class Harness
	{
		/// <summary>Points PlayerPrefs at a new empty folder and starts a session on the scene.</summary>
		public static Session Start(string scene, string prefsDir = null)
		{
			Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", prefsDir ?? NewPrefsDir());
			Session s = new Session();
			s.Start(scene);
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
