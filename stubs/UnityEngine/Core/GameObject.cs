// Stand-in for UnityEngine.GameObject: name, tag, layer, active state, components and the
// static finds over the active objects of the loaded scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal string m_Tag = "Untagged";
		internal int m_Layer;
		/// <summary>Name of the scene the object belongs to ("" for assets, see m_IsAsset).</summary>
		internal string m_Scene;
		/// <summary>An asset (a prefab handed out by Resources): in no scene, never updated, found by no Find.</summary>
		internal bool m_IsAsset;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, null)
		{
		}

		public GameObject(string name, params Type[] components)
		{
			m_Name = name;
			Type transformType = typeof(Transform);
			if (components != null)
				foreach (Type t in components)
					if (t != null && typeof(Transform).IsAssignableFrom(t))
						transformType = t;
			m_Transform = (Transform)Engine.CreateComponentInstance(transformType);
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (Engine.CreatingAsset)
			{
				m_IsAsset = true;
				m_Scene = "";
			}
			else
			{
				m_Scene = Engine.SceneForNewObjects;
				Engine.RegisterGameObject(this);
			}
			if (components != null)
				foreach (Type t in components)
					if (t != null && !typeof(Transform).IsAssignableFrom(t))
						AddComponent(t);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return m_Tag; }
			set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public int layer
		{
			get { return m_Layer; }
			set { m_Layer = value; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed)
					return false;
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf)
						return false;
				return true;
			}
		}

		public bool CompareTag(string tag)
		{
			return m_Tag == tag;
		}

		/// <summary>Sends OnEnable/OnDisable (and a first Awake) to the components whose hierarchy state changes.</summary>
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			m_ActiveSelf = value;
			Engine.RefreshActiveState(this);
		}

		internal void SetSceneRecursive(string scene)
		{
			m_Scene = scene;
			foreach (Transform c in m_Transform.m_Children)
				c.m_GameObject.SetSceneRecursive(scene);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			return Engine.AddComponent(this, componentType);
		}

		public T GetComponent<T>()
		{
			Component c = GetComponent(typeof(T));
			return c == null ? default(T) : (T)(object)c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!IsNull(c) && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		/// <summary>The object's own components of type T (the player lists them with T = Component).</summary>
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
				if (!IsNull(c) && c is T)
					list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			foreach (T c in GetComponentsInChildren<T>(includeInactive))
				return c;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		/// <summary>This object and its descendants, depth first; inactive objects only if includeInactive.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(this, list, includeInactive);
			return list.ToArray();
		}

		static void CollectInChildren<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			foreach (Component c in go.m_Components)
				if (!IsNull(c) && c is T)
					list.Add((T)(object)c);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				CollectInChildren(child.m_GameObject, list, includeInactive);
		}

		// ---- static finds (active objects of the loaded scenes) ----

		/// <summary>By name, or by a path "a/b" (b whose parent is named a; a leading "/" means a root).</summary>
		public static GameObject Find(string name)
		{
			if (name == null)
				return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.ObjectList)
			{
				if (go.m_Destroyed || !go.activeInHierarchy || go.m_Name != parts[parts.Length - 1])
					continue;
				Transform t = go.m_Transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.m_Parent;
					ok = t != null && t.m_GameObject.m_Name == parts[i];
				}
				if (ok && rooted && t.m_Parent != null)
					ok = false;
				if (ok)
					return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.ObjectList)
				if (go.m_Tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.ObjectList)
				if (go.m_Tag == tag && go.activeInHierarchy)
					list.Add(go);
			return list.ToArray();
		}
	}
}
