// Part of the engine stand-in: Instantiate's copying and the filling of a built scene's
// serialized fields (see Engine.cs). Serialized means what Unity serializes (src marks no field
// [SerializeField]): public instance fields, not readonly, of a serializable type (primitives, enums,
// string, engine structs, UnityEngine.Object references, [Serializable] classes, and arrays or
// List<T> of those).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Copies GameObject hierarchies for Instantiate and fills the null serialized fields of a
	/// built scene's components. Unity takes a scene's field values from the saved scene. Here a
	/// string becomes "", and an array or list gets the length Engine.TryGetArrayLength reports, or
	/// zero. A [Serializable] class gets a new instance with its own empty fields, and a reference
	/// field gets a newly made placeholder.
	/// </summary>
	internal static class Cloning
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly EngineAssembly = typeof(Object).Assembly;

		// ---- what is serialized ----

		internal static bool IsSerialized(FieldInfo f)
		{
			if (!f.IsPublic || f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
				return false;
			return IsSerializableType(f.FieldType, true);
		}

		static bool IsSerializableType(Type t, bool allowCollections)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string))
				return true;
			if (typeof(Object).IsAssignableFrom(t))
				return true;
			if (typeof(Delegate).IsAssignableFrom(t))
				return false;
			if (t.IsArray)
				return allowCollections && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return allowCollections && IsSerializableType(t.GetGenericArguments()[0], false);
			if (t.Assembly == typeof(object).Assembly || t.IsGenericType || t.IsAbstract || t.IsInterface)
				return false;
			if (t.IsValueType && t.Assembly == EngineAssembly)
				return true;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (Object.IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component)
				srcGo = ((Component)original).gameObject;
			if (srcGo == null)
			{
				// Unity's Instantiate on a plain asset copies only its serialized data, and it
				// gives the copy its own lists and arrays. This MemberwiseClone is shallow: it
				// copies every field, private and non-serialized ones included. Any list, array or
				// object a field holds stays shared with the original.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.m_Name = original.m_Name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			bool wasAsset = Engine.CreatingAsset;
			Engine.CreatingAsset = false;
			Engine.BeginDefer();
			GameObject clone;
			try
			{
				clone = CloneTree(srcGo, parent, map, pairs);
				foreach (KeyValuePair<Component, Component> p in pairs)
					CopyFields(p.Key, p.Value, map);
				clone.m_Name = srcGo.m_Name + "(Clone)";
				if (position.HasValue)
					clone.transform.position = position.Value;
				if (rotation.HasValue)
					clone.transform.rotation = rotation.Value;
			}
			finally
			{
				Engine.CreatingAsset = wasAsset;
				Engine.EndDefer();
			}
			if (original is GameObject)
				return clone;
			Object mapped;
			return map.TryGetValue(original, out mapped) ? mapped : null;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.m_Name, src.m_Transform.GetType());
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.m_Tag = src.m_Tag;
			go.m_Layer = src.m_Layer;
			Transform t = go.m_Transform, st = src.m_Transform;
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
				go.m_Scene = parent.m_GameObject.m_Scene;
			}
			map[src] = go;
			map[st] = t;
			pairs.Add(new KeyValuePair<Component, Component>(st, t));
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component nc = Engine.CreateComponentInstance(c.GetType());
				nc.m_GameObject = go;
				go.m_Components.Add(nc);
				if (c is Behaviour)
					((Behaviour)nc).m_Enabled = ((Behaviour)c).m_Enabled;
				Engine.RegisterClonedComponent(nc);
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in st.m_Children.ToArray())
				CloneTree(child.m_GameObject, t, map, pairs);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			Type type = src.GetType();
			bool engineType = type.Assembly == EngineAssembly;
			for (Type k = type; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Transform); k = k.BaseType)
			{
				foreach (FieldInfo f in k.GetFields(Fields))
				{
					if (f.IsStatic || f.IsLiteral)
						continue;
					if (!engineType && !IsSerialized(f))
						continue;
					f.SetValue(dst, CloneValue(f.GetValue(src), map, 0));
				}
			}
		}

		/// <summary>A copy as deserialising would make it: references into the cloned hierarchy are
		/// remapped, collections and plain objects are new, runtime delegates are dropped.</summary>
		static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null)
				return null;
			Object o = v as Object;
			if (o != null)
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : o;
			}
			Type t = v.GetType();
			if (t.IsValueType || v is string)
				return v;
			if (v is Delegate)
				return null;
			if (depth > 4)
				return v;
			Array a = v as Array;
			if (a != null)
			{
				if (a.Rank != 1)
					return a.Clone();
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					na.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
					if (!(e is Delegate))
						nl.Add(CloneValue(e, map, depth + 1));
				return nl;
			}
			if (t.Assembly == typeof(object).Assembly || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
				return v;
			object copy = Activator.CreateInstance(t, true);
			for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(Fields))
					if (!f.IsStatic && !f.IsLiteral)
						f.SetValue(copy, CloneValue(f.GetValue(v), map, depth + 1));
			return copy;
		}

		sealed class ReferenceComparer : IEqualityComparer<Object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();

			public bool Equals(Object x, Object y)
			{
				return ReferenceEquals(x, y);
			}

			public int GetHashCode(Object o)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
			}
		}

		// ---- a built scene's serialized fields ----

		internal static void FillSerializedFields(Component c)
		{
			if (Object.IsNull(c))
				return;
			Type type = c.GetType();
			if (type.Assembly == EngineAssembly)
				return;
			for (Type k = type; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
			{
				foreach (FieldInfo f in k.GetFields(Fields))
				{
					if (!IsSerialized(f) || f.GetValue(c) != null)
						continue;
					int length;
					if (!Engine.TryGetArrayLength(c, f.Name, out length))
						length = 0;
					object v = MakeValue(f.FieldType, f.Name, length, type.Assembly, 0);
					if (v != null)
						f.SetValue(c, v);
				}
			}
		}

		static object MakeValue(Type t, string name, int length, Assembly holder, int depth)
		{
			if (t == typeof(string))
				return "";
			if (typeof(Object).IsAssignableFrom(t))
				return depth == 0 ? MakePlaceholder(t, name, holder) : null;
			if (t.IsArray)
			{
				Type e = t.GetElementType();
				Array a = Array.CreateInstance(e, length);
				for (int i = 0; i < length; i++)
					a.SetValue(MakeValue(e, name + "[" + i + "]", 0, holder, depth), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type e = t.GetGenericArguments()[0];
				IList l = (IList)Activator.CreateInstance(t);
				for (int i = 0; i < length; i++)
					l.Add(MakeValue(e, name + "[" + i + "]", 0, holder, depth));
				return l;
			}
			if (t.IsValueType || depth >= 2)
				return null;
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
				return null;
			// A [Serializable] class: a new instance, its own null strings and collections filled.
			object o = Activator.CreateInstance(t, true);
			for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(Fields))
					if (IsSerialized(f) && f.GetValue(o) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
					{
						object v = MakeValue(f.FieldType, f.Name, 0, holder, depth + 1);
						if (v != null)
							f.SetValue(o, v);
					}
			return o;
		}

		static Type Concrete(Type t)
		{
			if (!t.IsAbstract)
				return t;
			foreach (Type s in t.Assembly.GetTypes())
				if (!s.IsAbstract && t.IsAssignableFrom(s) && s.IsPublic)
					return s;
			return null;
		}

		/// <summary>What a scene hands a reference field: a GameObject, a component on a new
		/// GameObject, or a blank asset. A game-script type (declared in the holder's assembly) is null.</summary>
		internal static Object MakePlaceholder(Type t, string name, Assembly holder)
		{
			// Unity hands a reference field the object the scene saved, or null. Here a GameObject
			// or Object field gets a new GameObject named after the field. An engine component
			// type gets that component on a new GameObject. Only a game-script type, or an
			// abstract type with no public concrete subclass, stays null.
			if (t == typeof(GameObject) || t == typeof(Object))
				return new GameObject(name);
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (t.Assembly == holder)
					return null;
				Type ct = Concrete(t);
				if (ct == null)
					return null;
				GameObject go = new GameObject(name);
				return go.AddComponent(ct);
			}
			return MakeAsset(t, name);
		}

		/// <summary>A blank instance of an asset type (Texture2D, Material ...), named.</summary>
		internal static Object MakeAsset(Type t, string name)
		{
			// A scene's texture reference is a real texture: a blank Texture2D.
			Type ct = t == typeof(Texture) ? typeof(Texture2D) : Concrete(t);
			if (ct == null)
				return null;
			// Every asset type (of the engine and of src) has a parameterless constructor.
			Object o = (Object)Activator.CreateInstance(ct, true);
			o.m_Name = name;
			return o;
		}
	}
}
