// Engine, part 2: components' life (Awake, OnEnable, Start, OnDisable, OnDestroy), the frame
// step, coroutines and destroys. See Engine.cs for the API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Component> s_Deferred = new List<Component>();
		static int s_DeferDepth;

		/// <summary>True while Resources makes a prefab: new GameObjects are assets, not scene objects.</summary>
		internal static bool CreatingAsset;

		// ---- components ----

		internal static Component CreateComponentInstance(Type type)
		{
			return (Component)Activator.CreateInstance(type, true);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null)
				throw new ArgumentNullException("componentType");
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: " + type.Name + " is not a component type that can be added");
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(type))
				return ReplaceTransform(go, type);
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.GetComponent(rc.m_Type) == null)
					AddComponent(go, rc.m_Type);
			// No [DisallowMultipleComponent] check is made before a second instance is added.
			// Unity refuses such a duplicate with an error and returns null.
			Component c = CreateComponentInstance(type);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (c is MonoBehaviour)
				s_Behaviours.Add((MonoBehaviour)c);
			if (s_BuildCreated != null && !go.m_IsAsset)
				s_BuildCreated.Add(c);
			if (!go.m_IsAsset)
				Activate(c);
			return c;
		}

		/// <summary>Puts a Transform subclass (RectTransform) in place of the object's transform.</summary>
		static Component ReplaceTransform(GameObject go, Type type)
		{
			Transform old = go.m_Transform;
			if (type.IsInstanceOfType(old))
				return old;
			Transform t = (Transform)CreateComponentInstance(type);
			t.m_GameObject = go;
			t.m_LocalPosition = old.m_LocalPosition;
			t.m_LocalRotation = old.m_LocalRotation;
			t.m_LocalScale = old.m_LocalScale;
			t.m_Parent = old.m_Parent;
			if (old.m_Parent != null)
				old.m_Parent.m_Children[Object.IndexOfRef(old.m_Parent.m_Children, old)] = t;
			foreach (Transform c in old.m_Children)
			{
				c.m_Parent = t;
				t.m_Children.Add(c);
			}
			old.m_Children.Clear();
			old.m_Parent = null;
			old.m_Destroyed = true;
			go.m_Components[Object.IndexOfRef(go.m_Components, old)] = t;
			go.m_Transform = t;
			return t;
		}

		/// <summary>Awake (once) and OnEnable for a component on an active object; deferred while a
		/// scene is built or a clone is made.</summary>
		static void Activate(Component c)
		{
			if (s_DeferDepth > 0)
			{
				if (Object.IndexOfRef(s_Deferred, c) < 0)
					s_Deferred.Add(c);
				return;
			}
			ActivateNow(c);
		}

		static void ActivateNow(Component c)
		{
			GameObject go = c.m_GameObject;
			if (c.m_Destroyed || go == null || go.m_IsAsset || !go.activeInHierarchy)
				return;
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				if (c is MonoBehaviour)
					SendMessage(c, "Awake");
			}
			if (c.m_Destroyed || !go.activeInHierarchy || c.m_EnabledLive)
				return;
			Behaviour b = c as Behaviour;
			if (b != null && !b.m_Enabled)
				return;
			c.m_EnabledLive = true;
			if (c is MonoBehaviour)
				SendMessage(c, "OnEnable");
		}

		static void FlushDeferred()
		{
			if (s_DeferDepth > 0)
				return;
			while (s_Deferred.Count > 0)
			{
				Component[] list = s_Deferred.ToArray();
				s_Deferred.Clear();
				foreach (Component c in list)
					ActivateNow(c);
			}
		}

		internal static void BeginDefer()
		{
			s_DeferDepth++;
		}

		internal static void EndDefer()
		{
			s_DeferDepth--;
			FlushDeferred();
		}

		/// <summary>A component made by Instantiate: listed, and activated when the clone is complete.</summary>
		internal static void RegisterClonedComponent(Component c)
		{
			if (c is MonoBehaviour)
				s_Behaviours.Add((MonoBehaviour)c);
			if (s_BuildCreated != null)
				s_BuildCreated.Add(c);
			Activate(c);
		}

		static List<GameObject> Subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			Stack<Transform> stack = new Stack<Transform>();
			stack.Push(root.m_Transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				list.Add(t.m_GameObject);
				for (int i = t.m_Children.Count - 1; i >= 0; i--)
					stack.Push(t.m_Children[i]);
			}
			return list;
		}

		/// <summary>After SetActive or a reparent: Awake/OnEnable for what became active, OnDisable
		/// (and the end of its coroutines) for what became inactive.</summary>
		internal static void RefreshActiveState(GameObject root)
		{
			if (root.m_IsAsset || root.m_Destroyed)
				return;
			foreach (GameObject go in Subtree(root))
			{
				bool active = go.activeInHierarchy;
				foreach (Component c in go.m_Components.ToArray())
				{
					if (c.m_Destroyed)
						continue;
					if (active)
						Activate(c);
					else
					{
						if (c.m_EnabledLive)
						{
							c.m_EnabledLive = false;
							if (c is MonoBehaviour)
								SendMessage(c, "OnDisable");
						}
						StopCoroutines(c);
					}
				}
			}
		}

		internal static void OnBehaviourEnabledChanged(Behaviour b)
		{
			GameObject go = b.m_GameObject;
			if (go == null || go.m_IsAsset || b.m_Destroyed)
				return;
			if (b.m_Enabled)
			{
				if (b.m_Awoken && !b.m_EnabledLive && go.activeInHierarchy)
				{
					b.m_EnabledLive = true;
					if (b is MonoBehaviour)
						SendMessage(b, "OnEnable");
				}
			}
			else if (b.m_EnabledLive)
			{
				b.m_EnabledLive = false;
				if (b is MonoBehaviour)
					SendMessage(b, "OnDisable");
			}
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo FindMessage(Type type, string name)
		{
			MethodInfo m;
			if (s_Methods.TryGetValue((type, name), out m))
				return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition)
						continue;
					ParameterInfo[] ps = mi.GetParameters();
					if (ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType == typeof(bool)))
					{
						m = mi;
						break;
					}
				}
				if (m != null)
					break;
			}
			s_Methods[(type, name)] = m;
			return m;
		}

		/// <summary>Calls the message method if the component has one; an IEnumerator result runs as a coroutine.</summary>
		internal static void SendMessage(Component c, string name, bool? arg = null)
		{
			MethodInfo m = FindMessage(c.GetType(), name);
			if (m == null)
				return;
			object[] args = m.GetParameters().Length == 1 ? new object[] { arg ?? false } : null;
			object result;
			try
			{
				result = m.Invoke(c, args);
			}
			catch (Exception e)
			{
				ReportException(e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && c is MonoBehaviour)
				((MonoBehaviour)c).StartCoroutine(routine);
		}

		// ---- the frame ----

		public static void RunFrames(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		/// <summary>Runs frames for this many seconds (frames of FrameTime, whatever the timeScale).</summary>
		public static void RunSeconds(float seconds)
		{
			RunFrames(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4)));
		}

		public static void Step()
		{
			WWW.WaitPending();
			Time.BeginFrame();
			Input.BeginFrame();

			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Started && mb.m_EnabledLive && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
				{
					mb.m_Started = true;
					SendMessage(mb, "Start");
				}

			// Only Update, LateUpdate and OnGUI are sent each frame. Unity also calls FixedUpdate
			// on its fixed timestep, along with the physics and rendering callbacks; none of those
			// are ever sent here.
			RunMessage("Update");
			RunCoroutines();
			Action tick = FrameTick;
			if (tick != null)
			{
				try
				{
					tick();
				}
				catch (Exception e)
				{
					ReportException(e);
				}
			}
			RunMessage("LateUpdate");
			GUI.BeginFrame();
			// OnGUI is sent once per frame, so each button is drawn and tested once. Unity calls
			// OnGUI several times a frame, once per GUI event (a layout pass, a repaint, and input
			// events).
			RunMessage("OnGUI");
			GUI.EndFrame();

			ProcessDestroys();
			ProcessLoads();
			s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
			s_Coroutines.RemoveAll(co => co.m_Done);
		}

		static void RunMessage(string name)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && mb.m_EnabledLive && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
					SendMessage(mb, name);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		/// <summary>Runs the routine to its next yield; a yielded IEnumerator runs nested at once.</summary>
		static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				if (co.m_Stack.Count == 0)
				{
					co.m_Done = true;
					return;
				}
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					co.m_Done = true;
					ReportException(e);
					return;
				}
				if (co.m_Done)
					return;
				if (!moved)
				{
					co.m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null)
				{
					co.m_Stack.Push(nested);
					continue;
				}
				co.m_Wait = y;
				co.m_WaitFrame = Time.frameCount;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null)
					co.m_ResumeTime = Time.time + w.m_Seconds;
				return;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done)
					continue;
				MonoBehaviour owner = co.m_Owner;
				if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
				{
					co.m_Done = true;
					continue;
				}
				if (Time.frameCount <= co.m_WaitFrame)
					continue;
				object y = co.m_Wait;
				bool ready;
				// Any yielded value whose type is not checked below resumes in the next frame's
				// coroutine pass. In Unity, WaitForEndOfFrame resumes at the end of the same frame
				// and WaitForFixedUpdate resumes after the physics step.
				if (y is WaitForSeconds)
					ready = Time.time + 1e-4f >= co.m_ResumeTime;
				else if (y is AsyncOperation)
					ready = ((AsyncOperation)y).isDone;
				else if (y is Coroutine)
					ready = ((Coroutine)y).m_Done;
				else
					ready = true;
				if (ready)
					Advance(co);
			}
		}

		static void StopCoroutines(Component owner)
		{
			if (!(owner is MonoBehaviour))
				return;
			foreach (Coroutine co in s_Coroutines)
				if (co.m_Owner == (object)owner)
					co.m_Done = true;
		}

		// ---- destroys ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
		}

		static void ProcessDestroys()
		{
			List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
			for (int i = 0; i < s_Destroys.Count; i++)
				if (s_Destroys[i].Value <= Time.time + 1e-4f)
				{
					due.Add(s_Destroys[i]);
					s_Destroys.RemoveAt(i);
					i--;
				}
			foreach (KeyValuePair<Object, float> d in due)
				DestroyNow(d.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj))
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				DestroyGameObject(go);
				return;
			}
			if (obj is Transform)
			{
				Debug.LogError("Destroying the Transform of '" + obj.name + "' is not allowed; destroy the GameObject instead.");
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				DisableAndDestroy(c);
				Object.RemoveRef(c.m_GameObject.m_Components, c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DisableAndDestroy(Component c)
		{
			if (c.m_EnabledLive)
			{
				c.m_EnabledLive = false;
				if (c is MonoBehaviour)
					SendMessage(c, "OnDisable");
			}
			StopCoroutines(c);
			if (c.m_Awoken && c is MonoBehaviour)
				SendMessage(c, "OnDestroy");
			c.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject root)
		{
			List<GameObject> all = Subtree(root);
			foreach (GameObject go in all)
				foreach (Component c in go.m_Components.ToArray())
					if (c.m_EnabledLive && !c.m_Destroyed)
					{
						c.m_EnabledLive = false;
						if (c is MonoBehaviour)
							SendMessage(c, "OnDisable");
					}
			foreach (GameObject go in all)
			{
				foreach (Component c in go.m_Components.ToArray())
					if (!c.m_Destroyed)
						DisableAndDestroy(c);
				go.m_Destroyed = true;
			}
			Transform t = root.m_Transform;
			if (t.m_Parent != null)
			{
				Object.RemoveRef(t.m_Parent.m_Children, t);
				t.m_Parent = null;
			}
			s_Objects.RemoveAll(o => o.m_Destroyed);
		}
	}
}
