// Stand-in for Prime31's Google Play Game Services plugin: PlayGameServices (sign-in, achievements,
// leaderboards), GPGManager (its events) and GPGPlayerInfo.
// authenticate() signs in this device's account (from SystemInfo.deviceUniqueIdentifier, so
// UNITY_DEVICE_ID gives each player its own): a player id "g" and 20 digits, a name "Player" and the
// id's last four digits; the success event comes on the next frame. A test may set
// PlayGameServices.testFailure first: authenticate() then reports that error instead.
// Leaderboards, achievements, score submissions and unlocks log what they were given.
// Events are plain static delegates, so a test can raise them too. Engine.Reset signs out, clears the
// test switch and drops the handlers.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Prime31
{
	public class GPGPlayerInfo
	{
		public string playerId = "";
		public string name = "";
		public string avatarUrl = "";
	}

	public static class PlayGameServices
	{
		/// <summary>Test-only: the error that authenticate() reports. Null (the default): it signs in.</summary>
		public static string testFailure;

		static GPGPlayerInfo signedIn;

		static PlayGameServices() { PluginLoop.OnReset(() => { signedIn = null; testFailure = null; }); }

		public static bool isSignedIn() { return signedIn != null; }

		public static void authenticate()
		{
			string error = testFailure;
			if (error == null) {
				string digits = ulong.Parse(SystemInfo.deviceUniqueIdentifier.Substring(0, 16), NumberStyles.HexNumber).ToString("D20");
				GPGPlayerInfo account = new GPGPlayerInfo { playerId = "g" + digits, name = "Player" + digits.Substring(16) };
				signedIn = account;
				PluginLoop.Later(() => { if (GPGManager.authenticationSucceededEvent != null) GPGManager.authenticationSucceededEvent(account.playerId); });
			} else {
				PluginLoop.Later(() => { if (GPGManager.authenticationFailedEvent != null) GPGManager.authenticationFailedEvent(error); });
			}
		}

		/// <summary>The signed-in player, or an empty info when nobody is signed in.</summary>
		public static GPGPlayerInfo getLocalPlayerInfo() { return signedIn ?? new GPGPlayerInfo(); }

		public static void showLeaderboard(string leaderboardId) { Debug.Log("PlayGameServices.showLeaderboard " + leaderboardId); }

		public static void showAchievements() { Debug.Log("PlayGameServices.showAchievements"); }

		public static void submitScore(string leaderboardId, long score)
		{
			Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score);
			if (signedIn != null)
				PluginLoop.Later(() => { if (GPGManager.submitScoreSucceededEvent != null) GPGManager.submitScoreSucceededEvent(leaderboardId, new Dictionary<string, object> { { "leaderboardId", leaderboardId }, { "score", score } }); });
			else
				PluginLoop.Later(() => { if (GPGManager.submitScoreFailedEvent != null) GPGManager.submitScoreFailedEvent(leaderboardId, "not signed in"); });
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Debug.Log("PlayGameServices.unlockAchievement " + achievementId);
			if (signedIn != null)
				PluginLoop.Later(() => { if (GPGManager.unlockAchievementSucceededEvent != null) GPGManager.unlockAchievementSucceededEvent(achievementId, true); });
			else
				PluginLoop.Later(() => { if (GPGManager.unlockAchievementFailedEvent != null) GPGManager.unlockAchievementFailedEvent(achievementId, "not signed in"); });
		}
	}

	public static class GPGManager
	{
		static GPGManager()
		{
			PluginLoop.OnReset(() => {
				authenticationSucceededEvent = null; authenticationFailedEvent = null; profileImageLoadedAtPathEvent = null;
				unlockAchievementFailedEvent = null; unlockAchievementSucceededEvent = null;
				submitScoreFailedEvent = null; submitScoreSucceededEvent = null;
			});
		}

		public static Action<string> authenticationSucceededEvent;		// player id
		public static Action<string> authenticationFailedEvent;		// error
		public static Action<string> profileImageLoadedAtPathEvent;	// path of the image
		public static Action<string, string> unlockAchievementFailedEvent;	// achievement id, error
		public static Action<string, bool> unlockAchievementSucceededEvent;	// achievement id, newly unlocked
		public static Action<string, string> submitScoreFailedEvent;		// leaderboard id, error
		public static Action<string, Dictionary<string, object>> submitScoreSucceededEvent;	// leaderboard id, report
	}
}
