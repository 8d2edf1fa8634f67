// Engine: the frame-loop driver of the engine stand-in (not a Unity class). The player and the
// tests drive the game through it; the other stand-ins hook into it.
//
// Scene table
//   Engine.RegisterScene(name, build)   build() creates the scene's GameObjects and components
//                                       (new GameObject(..), AddComponent<T>(), set fields, tags,
//                                       layers, children). A name not registered loads empty.
//   Engine.SetArrayLength(component, "field", n)   called inside build(): the serialized array or
//                                       List field, if build() leaves it null, gets n placeholders.
//   After build() returns, every serialized field (public; src marks none [SerializeField]) of the
//   game's components that is still null is filled as a deserialised scene would fill it:
//     - GameObject: a new root GameObject named after the field;
//     - a Component type of the engine or of a plug-in (Transform, Text, Camera ...): a new
//       GameObject named after the field carrying that component; a game-script type (declared
//       in the same assembly as the component holding the field) stays null: build() sets it;
//     - other engine objects (Texture2D, Sprite, Material, AudioClip ...): a blank new instance;
//     - arrays and List<T>: SetArrayLength's length (Object elements become placeholders named
//       "field[i]"), else empty; strings: ""; [Serializable] classes (GUIStyle ...): new instances.
//     Placeholders' own fields are not filled. Then the new components get Awake and OnEnable.
//   Engine.LoadScene(name[, mode])  loads at once (for the start); the game's own
//                                   SceneManager.LoadScene / Application.LoadLevel(Async) load at
//                                   the end of the frame. Single unloads every object not under
//                                   DontDestroyOnLoad; Additive adds. Engine.LoadedScenes lists them.
//
// Frame loop (one frame = Engine.FrameTime = 1/30 s; Time.deltaTime = that * Time.timeScale)
//   Engine.Step() / RunFrames(n) / RunSeconds(s): per frame: the answers of the WWW requests sent
//   so far (it waits for them), Start for new behaviours, Update,
//   coroutines, Engine.FrameTick (the hook list, e.g. LeanTween's tweens: `Engine.FrameTick +=
//   Tick;`), LateUpdate, OnGUI, then destroys and scene loads. Awake/OnEnable are sent at
//   creation (AddComponent, Instantiate, SetActive(true)) on active objects, as in Unity.
//   Coroutine yields: null (or any other value) waits a frame; WaitForSeconds (scaled time);
//   AsyncOperation until isDone; a Coroutine until it ends; an IEnumerator runs nested;
//   CustomYieldInstruction (WWW's base) waits while keepWaiting. Deactivating or destroying the
//   object stops its coroutines. Messages are found by reflection, private methods included.
//   Exceptions thrown by game code are logged and kept in Engine.Exceptions; the frame goes on.
//
// Input and GUI: Engine.Tap(x, y) (a touch, screen pixels, origin bottom-left, Screen is
//   1280x720): down next frame, up the frame after; also a mouse click unless the game set
//   Input.simulateMouseWithTouches = false. Engine.Drag(x1, y1, x2, y2, frames).
//   Engine.PressGuiButton(label): the next frame, the OnGUI button drawn with that label (or an
//   unlabelled button under a GUI.Label with that text, in the last frame) returns true.
//   Engine.GuiPressDone: whether that frame drew and pressed it. Engine.LastGui: the OnGUI
//   labels/buttons/textures of the last frame.
//
// Application events: Engine.Pause(bool) sends OnApplicationPause(bool) and OnApplicationFocus(!bool);
//   Engine.Quit() sends OnApplicationQuit and saves PlayerPrefs.
//
// Transforms: a GameObject starts with a plain Transform. AddComponent<RectTransform>() (or
//   new GameObject(name, typeof(RectTransform)), or a component type marked
//   [RequireComponent(typeof(RectTransform))]) replaces it, keeping parent, children and values.
//   GetComponent<RectTransform>() on an object that has none returns null, as in Unity.
//
// Resources.Load(path[, type]): Resources/path.* beside the assemblies (Game.csproj copies
//   src/Resources). By extension: .txt .xml .json .csv .bytes → TextAsset; .png .jpg → Texture2D
//   (Sprite if asked); .prefab → an empty prefab GameObject named after the file; .ttf .otf →
//   Font; .mat → Material; .wav .mp3 .ogg → AudioClip. A missing path: null if no type or TextAsset
//   is asked, else a blank placeholder of the type (GameObject: an empty prefab). A prefab is in no
//   scene and never updated; Instantiate puts a copy in the scene.
//
// PlayerPrefs: one JSON file, $UNITY_PREFS_DIR/prefs.json (default ./UnityPrefs), loaded at first
//   use, written on PlayerPrefs.Save, Engine.Pause(true) and Engine.Quit. PlayerPrefsStore keeps
//   the keys in named spaces: PlayerPrefs uses PlayerPrefsStore.Plain, ObscuredPrefs
//   PlayerPrefsStore.Obscured (Get/Set/HasKey/DeleteKey/Entries take the space first).
//
// Logs: Debug.Log → stdout "[log] ...", LogWarning "[warning] ...", LogError/LogException →
//   stderr "[error] ..."/"[exception] ...". Engine.LogToConsole = false silences the console;
//   Engine.LogReceived(kind, text) sees every line (kind: log, warning, error, exception).
//
// Tests: Engine.Reset() destroys every object without messages, clears time, input, loads,
//   coroutines, resource cache and exceptions, reloads PlayerPrefs from UNITY_PREFS_DIR (set it to
//   an empty folder first) and raises Engine.Resetting so stand-ins (LeanTween ...) clear their
//   state. The scene table is kept. Static fields of the game are not reset. The player's
//   Player.Session (player/Session.cs) wraps all this behind typed commands.
// Other stand-ins: Engine.SceneObjects() (all GameObjects of the loaded scenes, creation order),
//   Engine.SceneOf(go), Engine.InternetReachability, Engine.Exceptions.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal const string DontDestroyScene = "DontDestroyOnLoad";

		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<string> s_Loaded = new List<string>();
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly Dictionary<(Component, string), int> s_ArrayLengths = new Dictionary<(Component, string), int>();
		static string s_BuildingScene;
		static List<Component> s_BuildCreated;

		/// <summary>Game exceptions caught by the frame loop (also logged).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>Ticked once a frame after the coroutines, before LateUpdate.</summary>
		public static event Action FrameTick;

		/// <summary>Raised by Reset, so that stand-ins clear their own static state.</summary>
		public static event Action Resetting;

		/// <summary>What Application.internetReachability answers: reachable by LAN when the
		/// stand-in server is set (GAME_SERVER_URL), else not reachable.</summary>
		public static NetworkReachability InternetReachability =
			string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

		// ---- scene table ----

		public static void RegisterScene(string name, Action build)
		{
			s_Scenes[name] = build;
		}

		public static bool HasScene(string name)
		{
			return s_Scenes.ContainsKey(name);
		}

		public static void SetArrayLength(Component component, string field, int length)
		{
			s_ArrayLengths[(component, field)] = length;
		}

		internal static bool TryGetArrayLength(Component component, string field, out int length)
		{
			return s_ArrayLengths.TryGetValue((component, field), out length);
		}

		public static IReadOnlyList<string> LoadedScenes
		{
			get { return s_Loaded; }
		}

		/// <summary>The GameObjects of the loaded scenes (DontDestroyOnLoad included), in creation order.</summary>
		public static GameObject[] SceneObjects()
		{
			List<GameObject> list = new List<GameObject>(s_Objects.Count);
			foreach (GameObject go in s_Objects)
				if (!go.m_Destroyed)
					list.Add(go);
			return list.ToArray();
		}

		/// <summary>The scene a GameObject belongs to ("DontDestroyOnLoad" for those moved there, "" for prefabs).</summary>
		public static string SceneOf(GameObject go)
		{
			return go == null ? null : go.m_Scene;
		}

		internal static string SceneForNewObjects
		{
			get { return s_BuildingScene ?? (s_Loaded.Count > 0 ? s_Loaded[0] : ""); }
		}

		/// <summary>The live list (no copy) for the finds; callers must not create or destroy while iterating.</summary>
		internal static List<GameObject> ObjectList
		{
			get { return s_Objects; }
		}

		internal static void RegisterGameObject(GameObject go)
		{
			s_Objects.Add(go);
		}

		/// <summary>Loads a scene now (the player's start). The game's loads wait for the end of the frame.</summary>
		public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in SceneObjects())
					if (go.m_Scene != DontDestroyScene && go.m_Transform.m_Parent == null && !go.m_Destroyed)
						DestroyGameObject(go);
				s_Loaded.Clear();
			}
			s_Loaded.Add(name);
			BuildScene(name);
			// What the new scene's Awake destroyed (a second singleton) goes before its first Start.
			ProcessDestroys();
		}

		static void BuildScene(string name)
		{
			Action build;
			s_Scenes.TryGetValue(name, out build);
			string prevScene = s_BuildingScene;
			List<Component> prevCreated = s_BuildCreated;
			List<Component> created = new List<Component>();
			s_BuildingScene = name;
			s_BuildCreated = created;
			s_DeferDepth++;
			try
			{
				if (build != null)
					build();
			}
			catch (Exception e)
			{
				ReportException(e);
			}
			finally
			{
				try
				{
					foreach (Component c in created.ToArray())
						Cloning.FillSerializedFields(c);
				}
				catch (Exception e)
				{
					ReportException(e);
				}
				foreach (Component c in created)
					foreach (var key in new List<(Component, string)>(s_ArrayLengths.Keys))
						if (key.Item1 == (object)c)
							s_ArrayLengths.Remove(key);
				s_BuildingScene = prevScene;
				s_BuildCreated = prevCreated;
				s_DeferDepth--;
				FlushDeferred();
			}
		}

		sealed class PendingLoad
		{
			public string Name;
			public LoadSceneMode Mode;
			public AsyncOperation Op;
		}

		static readonly List<PendingLoad> s_Loads = new List<PendingLoad>();

		/// <summary>Queues a load for the end of the frame; the AsyncOperation is done once it ran.</summary>
		internal static AsyncOperation RequestLoad(string name, LoadSceneMode mode)
		{
			PendingLoad p = new PendingLoad { Name = name, Mode = mode, Op = new AsyncOperation() };
			s_Loads.Add(p);
			return p.Op;
		}

		static void ProcessLoads()
		{
			while (s_Loads.Count > 0)
			{
				PendingLoad p = s_Loads[0];
				s_Loads.RemoveAt(0);
				LoadScene(p.Name, p.Mode);
				p.Op.m_IsDone = true;
			}
		}

		// ---- application events ----

		public static void Pause(bool paused)
		{
			// The Android player writes PlayerPrefs when the app goes to the background.
			if (paused)
				PlayerPrefsStore.Save();
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Awoken && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
				{
					SendMessage(mb, "OnApplicationPause", paused);
					SendMessage(mb, "OnApplicationFocus", !paused);
				}
		}

		public static void Quit()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Awoken && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
					SendMessage(mb, "OnApplicationQuit");
			PlayerPrefsStore.Save();
		}

		// ---- logs ----

		/// <summary>False silences Debug output on the console (LogReceived still sees it).</summary>
		public static bool LogToConsole = true;

		/// <summary>Every Debug line: (kind, text), kind is log, warning, error or exception.</summary>
		public static event Action<string, string> LogReceived;

		internal static void WriteLog(string kind, string text)
		{
			Action<string, string> h = LogReceived;
			if (h != null)
				h(kind, text);
			if (!LogToConsole)
				return;
			string line = "[" + kind + "] " + text;
			if (kind == "error" || kind == "exception")
				Console.Error.WriteLine(line);
			else
				Console.Out.WriteLine(line);
		}

		internal static void ReportException(Exception e)
		{
			if (e is System.Reflection.TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		// ---- reset for tests ----

		public static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components)
					c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Destroys.Clear();
			s_Deferred.Clear();
			s_DeferDepth = 0;
			s_Loads.Clear();
			s_Loaded.Clear();
			s_ArrayLengths.Clear();
			s_BuildingScene = null;
			s_BuildCreated = null;
			Exceptions.Clear();
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			GUI.Reset();
			Resources.ClearCache();
			PlayerPrefsStore.Reload();
			InternetReachability = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			Action h = Resetting;
			if (h != null)
				h();
		}
	}
}
