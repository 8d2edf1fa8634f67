// Stand-in for UnityEngine.Application (the Android player), RuntimePlatform, NetworkReachability
// and UnityEngine.SceneManagement. Loads go through the player's scene table (Engine.cs) at the end
// of the frame.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>The build stands for the Android player.</summary>
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		/// <summary>Where the player's data would be: a "Data" folder beside the assemblies.</summary>
		public static string dataPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Data"); }
		}

		public static int targetFrameRate { get; set; } = -1;

		/// <summary>Engine.InternetReachability (see there).</summary>
		public static NetworkReachability internetReachability
		{
			get { return Engine.InternetReachability; }
		}

		/// <summary>Nothing is opened: the URL is logged ("Application.OpenURL: ...").</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void LoadLevel(string name)
		{
			SceneManager.LoadScene(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.RequestLoad(name, LoadSceneMode.Single);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame (Single: unloads all but DontDestroyOnLoad objects).</summary>
		public static void LoadScene(string sceneName)
		{
			LoadScene(sceneName, LoadSceneMode.Single);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Engine.RequestLoad(sceneName, mode);
		}
	}
}
