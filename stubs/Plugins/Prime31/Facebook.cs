// Stand-in for Prime31's Facebook plugin: Facebook (graph calls), FacebookCombo (session),
// FacebookManager (its events), FacebookMeResult, P31Error. The user is this device's own (from
// SystemInfo.deviceUniqueIdentifier, so UNITY_DEVICE_ID gives each player its own): an id of 15
// digits, a name "Player" and the id's last four digits. loginWithReadPermissions opens the session
// and raises sessionOpenedEvent on the next frame; logout closes it. Graph calls answer on the next
// frame: getMe the user (an error when no session is open), no picture. Engine.Reset closes the session.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Prime31
{
	public class P31Error
	{
		public int code;
		public string message = "";
		public Dictionary<string, object> userInfo;
	}

	public class Facebook
	{
		public static Facebook instance { get; } = new Facebook();

		/// <summary>Calls back on the next frame with null: no picture.</summary>
		public void fetchProfileImageForUserId(string userId, Action<Texture2D> completionHandler)
		{
			PluginLoop.Later(() => completionHandler(null));
		}

		/// <summary>Calls back on the next frame with the user, or with an error when no session is open.</summary>
		public void getMe(Action<string, FacebookMeResult> completionHandler)
		{
			bool open = FacebookCombo.isSessionValid();
			PluginLoop.Later(() => {
				if (!open) {
					completionHandler("not logged in to Facebook", null);
					return;
				}
				string id = ulong.Parse(SystemInfo.deviceUniqueIdentifier.Substring(16, 12), NumberStyles.HexNumber).ToString("D15");
				completionHandler(null, new FacebookMeResult { id = id, name = "Player" + id.Substring(11) });
			});
		}
	}

	public class FacebookMeResult
	{
		public string id;
		public string name;
	}

	public static class FacebookManager
	{
		static FacebookManager() { PluginLoop.OnReset(() => sessionOpenedEvent = null); }

		public static Action sessionOpenedEvent;
	}

	public static class FacebookCombo
	{
		static bool sessionValid;

		static FacebookCombo() { PluginLoop.OnReset(() => sessionValid = false); }

		public static bool isSessionValid() { return sessionValid; }

		public static void loginWithReadPermissions(string[] permissions)
		{
			Debug.Log("FacebookCombo.loginWithReadPermissions " + string.Join(",", permissions));
			sessionValid = true;
			PluginLoop.Later(() => { if (FacebookManager.sessionOpenedEvent != null) FacebookManager.sessionOpenedEvent(); });
		}

		public static void logout() { sessionValid = false; }
	}
}

// The Facebook SDK's MiniJSON namespace: src names it in two usings and uses nothing of it.
namespace Facebook.MiniJSON
{
	internal static class Namespace { }
}

// Because namespace Facebook exists (above), the expression `Facebook.instance` in src files that
// import Prime31 binds to the namespace, not to Prime31.Facebook (C# looks at namespaces before
// using-imported types). This class keeps those calls working by handing them to Prime31.Facebook.
namespace Facebook
{
	public static class instance
	{
		public static void fetchProfileImageForUserId(string userId, Action<Texture2D> completionHandler)
		{
			Prime31.Facebook.instance.fetchProfileImageForUserId(userId, completionHandler);
		}

		public static void getMe(Action<string, Prime31.FacebookMeResult> completionHandler)
		{
			Prime31.Facebook.instance.getMe(completionHandler);
		}
	}
}
