// Stand-in for Prime31's Facebook plugin: Facebook (graph calls), FacebookCombo (session), P31Error.
// Never signed in, unless a test sets FacebookCombo.testSessionValid: login does nothing, graph calls
// answer on the next frame with an error / no picture. Engine.Reset clears the test switch.
using System;
using System.Collections.Generic;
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

		/// <summary>Calls back on the next frame with an error and no result.</summary>
		public void getMe(Action<string, object> completionHandler)
		{
			PluginLoop.Later(() => completionHandler("not signed in to Facebook", null));
		}
	}

	public static class FacebookCombo
	{
		/// <summary>Test-only: the session counts as open while true; logout clears it.</summary>
		public static bool testSessionValid;

		static FacebookCombo() { PluginLoop.OnReset(() => testSessionValid = false); }

		public static bool isSessionValid() { return testSessionValid; }

		public static void loginWithReadPermissions(string[] permissions)
		{
			Debug.Log("FacebookCombo.loginWithReadPermissions: no Facebook here");
		}

		public static void logout() { testSessionValid = false; }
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

		public static void getMe(Action<string, object> completionHandler)
		{
			Prime31.Facebook.instance.getMe(completionHandler);
		}
	}
}
