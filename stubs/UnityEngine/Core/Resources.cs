// Stand-in for UnityEngine.Resources and TextAsset. Assets are files Resources/<path>.<ext> beside
// the assemblies (Game.csproj copies src/Resources there); the extension gives the type, and a
// missing art path gives a blank placeholder of the type asked for (see Engine.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] m_Bytes = new byte[0];

		public string text
		{
			get
			{
				// A UTF-8 byte order mark is not part of the text.
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		static string s_Root;

		static readonly string[] TextExt = { ".txt", ".xml", ".json", ".csv", ".bytes" };
		static readonly string[] ImageExt = { ".png", ".jpg" };
		static readonly Dictionary<string, string> OtherExt = new Dictionary<string, string>
		{
			{ ".prefab", "UnityEngine.GameObject" },
			{ ".ttf", "UnityEngine.Font" },
			{ ".otf", "UnityEngine.Font" },
			{ ".mat", "UnityEngine.Material" },
			{ ".wav", "UnityEngine.AudioClip" },
			{ ".mp3", "UnityEngine.AudioClip" },
			{ ".ogg", "UnityEngine.AudioClip" },
		};

		/// <summary>The Resources folder: beside the assemblies, else src/Resources found upwards.</summary>
		public static string Root
		{
			get
			{
				if (s_Root != null)
					return s_Root;
				string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
				for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); !Directory.Exists(dir) && d != null; d = d.Parent)
				{
					string s = Path.Combine(d.FullName, "src", "Resources");
					if (Directory.Exists(s))
						dir = s;
				}
				s_Root = dir;
				return dir;
			}
		}

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null)
				return null;
			Type asked = systemTypeInstance;
			string key = path + "|" + (asked == null ? "" : asked.FullName);
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached)
				return cached;
			Object o = LoadFile(path, asked);
			if (o == null && asked != null && asked != typeof(Object) && asked != typeof(TextAsset) && typeof(Object).IsAssignableFrom(asked))
				o = MakeAsset(asked, Path.GetFileName(path));
			if (o != null)
				s_Cache[key] = o;
			return o;
		}

		/// <summary>Done at once, with the asset Load would give.</summary>
		public static ResourceRequest LoadAsync(string path)
		{
			ResourceRequest r = new ResourceRequest();
			r.m_Asset = Load(path);
			r.m_IsDone = true;
			return r;
		}

		/// <summary>
		/// The body is empty, so the asset stays in the load cache and keeps its data, whereas
		/// Unity's UnloadAsset frees the asset's loaded data from memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload)
		{
		}

		/// <summary>
		/// Nothing is freed and the operation is done at once, whereas Unity unloads the assets no
		/// longer referenced as an operation that runs over later frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_IsDone = true;
			return op;
		}

		internal static void ClearCache()
		{
			s_Cache.Clear();
		}

		static string FindFile(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string file = Path.GetFileName(path);
			if (!Directory.Exists(dir))
				return null;
			string found = null;
			foreach (string f in Directory.GetFiles(dir))
			{
				string n = Path.GetFileNameWithoutExtension(f);
				if (n == file)
					return f;
				if (found == null && string.Equals(n, file, StringComparison.OrdinalIgnoreCase))
					found = f;
			}
			return found;
		}

		static Object LoadFile(string path, Type asked)
		{
			string f = FindFile(path);
			if (f == null)
				return null;
			string ext = Path.GetExtension(f).ToLowerInvariant();
			string name = Path.GetFileNameWithoutExtension(f);
			if (asked == typeof(TextAsset) || Array.IndexOf(TextExt, ext) >= 0)
			{
				if (asked != null && !asked.IsAssignableFrom(typeof(TextAsset)))
					return null;
				TextAsset t = new TextAsset();
				t.m_Bytes = File.ReadAllBytes(f);
				t.m_Name = name;
				return t;
			}
			Type natural = null;
			if (Array.IndexOf(ImageExt, ext) >= 0)
				natural = asked == null || asked.IsAssignableFrom(typeof(Texture2D)) ? typeof(Texture2D) : (asked == typeof(Sprite) ? typeof(Sprite) : null);
			else
			{
				string tn;
				if (OtherExt.TryGetValue(ext, out tn))
					natural = typeof(Object).Assembly.GetType(tn);
			}
			if (natural == null || (asked != null && !asked.IsAssignableFrom(natural)))
				return null;
			Object o = MakeAsset(natural, name);
			Texture2D tex = o as Texture2D;
			if (tex != null)
				tex.LoadImage(File.ReadAllBytes(f));
			return o;
		}

		/// <summary>A blank asset of the type; a GameObject is an empty prefab (in no scene).</summary>
		static Object MakeAsset(Type t, string name)
		{
			if (t == typeof(GameObject))
			{
				bool was = Engine.CreatingAsset;
				Engine.CreatingAsset = true;
				try
				{
					return new GameObject(name);
				}
				finally
				{
					Engine.CreatingAsset = was;
				}
			}
			// A Component type gives null here, and a prefab file matches only GameObject and its
			// base types, whereas Unity's Resources.Load with a Component type returns that
			// component from the loaded prefab.
			if (typeof(Component).IsAssignableFrom(t))
				return null;
			return Cloning.MakeAsset(t, name);
		}
	}
}
