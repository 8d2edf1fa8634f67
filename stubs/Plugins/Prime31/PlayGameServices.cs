// Stand-in for Prime31's Google Play Game Services plugin: PlayGameServices (sign-in, achievements,
// leaderboards), GPGManager (its events) and GPGPlayerInfo.
// Never signed in: authenticate() reports failure through GPGManager.authenticationFailedEvent on the
// next frame, unless a test has set PlayGameServices.testAccount first. The failure text names
// SERVICE_VERSION_UPDATE_REQUIRED (no usable Play Games on this device), the one failure after which
// Main does not call authenticate() again at once (any other text would retry every frame).
// Events are plain static delegates, so a test can raise them too. Engine.Reset signs out, clears the
// test switch and drops the handlers.
using System;
using System.Collections.Generic;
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
		/// <summary>Test-only: the account that authenticate() signs in. Null (the default): sign-in fails.</summary>
		public static GPGPlayerInfo testAccount;

		static GPGPlayerInfo signedIn;

		static PlayGameServices() { PluginLoop.OnReset(() => { signedIn = null; testAccount = null; }); }

		public static bool isSignedIn() { return signedIn != null; }

		public static void authenticate()
		{
			GPGPlayerInfo account = testAccount;
			if (account != null) {
				signedIn = account;
				PluginLoop.Later(() => { if (GPGManager.authenticationSucceededEvent != null) GPGManager.authenticationSucceededEvent(account.playerId); });
			} else {
				PluginLoop.Later(() => { if (GPGManager.authenticationFailedEvent != null) GPGManager.authenticationFailedEvent("SERVICE_VERSION_UPDATE_REQUIRED: Google Play Games is not available (stand-in)"); });
			}
		}

		/// <summary>The signed-in player, or an empty info when nobody is signed in.</summary>
		public static GPGPlayerInfo getLocalPlayerInfo() { return signedIn ?? new GPGPlayerInfo(); }

		public static void showLeaderboard(string leaderboardId) { Debug.Log("PlayGameServices.showLeaderboard " + leaderboardId); }

		public static void showAchievements() { Debug.Log("PlayGameServices.showAchievements"); }

		public static void submitScore(string leaderboardId, long score)
		{
			if (signedIn != null)
				PluginLoop.Later(() => { if (GPGManager.submitScoreSucceededEvent != null) GPGManager.submitScoreSucceededEvent(leaderboardId, new Dictionary<string, object> { { "leaderboardId", leaderboardId }, { "score", score } }); });
			else
				PluginLoop.Later(() => { if (GPGManager.submitScoreFailedEvent != null) GPGManager.submitScoreFailedEvent(leaderboardId, "not signed in"); });
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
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
