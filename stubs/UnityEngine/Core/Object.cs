// Stand-in for UnityEngine.Object: the base of every engine object. A destroyed object compares
// equal to null (==, != and the implicit bool), as in Unity. Destroy takes effect at the end of the
// frame; Instantiate clones a GameObject with its children and components (see Cloning.cs).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;

		internal string m_Name = "";
		internal bool m_Destroyed;
		readonly int m_InstanceID = ++s_NextId;

		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null)
					return c.gameObject != null ? c.gameObject.m_Name : m_Name;
				return m_Name;
			}
			set
			{
				Component c = this as Component;
				if (c != null && c.gameObject != null)
					c.gameObject.m_Name = value;
				else
					m_Name = value;
			}
		}

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		/// <summary>List lookups by reference (Equals treats destroyed objects as null).</summary>
		internal static int IndexOfRef<T>(List<T> list, T item) where T : class
		{
			for (int i = 0; i < list.Count; i++)
				if (ReferenceEquals(list[i], item))
					return i;
			return -1;
		}

		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = IndexOfRef(list, item);
			if (i >= 0)
				list.RemoveAt(i);
		}

		internal static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_Destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (ReferenceEquals(o, null) && other != null)
				return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>Destroys at the end of the current frame (or after t seconds of game time).</summary>
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
				return;
			Engine.ScheduleDestroy(obj, t);
		}

		/// <summary>The old name of Destroy.</summary>
		public static void DestroyObject(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>Destroys now; a prefab handed out by Resources is destroyed too (it is not on disk).</summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj))
				return;
			Engine.DestroyNow(obj);
		}

		/// <summary>Moves the object's root GameObject out of the scenes that a Single load unloads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go == null)
				return;
			go.transform.root.gameObject.SetSceneRecursive(Engine.DontDestroyScene);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloning.Instantiate(original, null, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloning.Instantiate(original, position, rotation, null);
		}
	}
}
