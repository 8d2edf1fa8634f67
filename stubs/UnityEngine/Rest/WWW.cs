// Stand-in for UnityEngine.WWW, WWWForm, Caching and AssetBundle. WWW does real HTTP with
// System.Net.Http in the background; isDone turns true when the response is in, and a coroutine that
// yields a WWW waits for that. The frame loop waits for the pending answers before each frame, so an
// answer arrives within the frame after its request, whatever the machine's speed. Outside network: none. The hosts that the game names
// (scores.example, game-server.example, www.google.com) go to the address in the environment
// variable GAME_SERVER_URL (e.g. the stand-in server), keeping path and query; when it is unset, or
// for any other host, the request fails at once as with no connection ("Could not resolve host").
// file:// (and jar:file://) URLs read a local file. An HTTP status of 400 or more sets error to
// "<code> <reason>" and keeps the body in text, as Unity does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly string[] gameHosts = { "scores.example", "game-server.example", "www.google.com" };
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		static readonly List<Task> pending = new List<Task>();

		volatile bool done;
		string err;
		byte[] body;
		bool wantBundle;

		public WWW(string url) : this(url, null, false)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form != null ? form.data : null, false)
		{
		}

		WWW(string url, byte[] postData, bool bundle)
		{
			this.url = url;
			wantBundle = bundle;
			Start(postData);
		}

		public string url { get; private set; }

		public bool isDone { get { return done; } }

		public override bool keepWaiting { get { return !done; } }

		/// <summary>Null while loading and on success.</summary>
		public string error { get { return done ? err : null; } }

		public byte[] bytes { get { return done && body != null ? body : new byte[0]; } }

		public string text
		{
			get
			{
				string s = Encoding.UTF8.GetString(bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}

		/// <summary>Reads the downloaded PNG or JPEG into tex (its size; no pixels are kept).</summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			tex.LoadImage(bytes);
		}

		/// <summary>The bundle of a WWW from LoadFromCacheOrDownload that loaded without error.</summary>
		public AssetBundle assetBundle
		{
			get { return wantBundle && done && err == null ? new AssetBundle() : null; }
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url, null, true);
		}

		public void Dispose()
		{
		}

		void Finish(string error, byte[] data)
		{
			err = error;
			body = data;
			done = true;
		}

		void Start(byte[] postData)
		{
			string u = url ?? "";
			if (u.StartsWith("jar:", StringComparison.OrdinalIgnoreCase))
				u = u.Substring(4);
			if (u.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				ReadFile(u);
				return;
			}
			Uri uri;
			if (!Uri.TryCreate(u, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
			{
				Finish("Invalid URL: " + u, null);
				return;
			}
			string target = Route(uri);
			if (target == null)
			{
				Finish("Could not resolve host: " + uri.Host, null);
				return;
			}
			pending.Add(Task.Run(() => Send(target, postData)));
		}

		/// <summary>Called by the frame loop before each frame: waits for the requests sent so far.</summary>
		internal static void WaitPending()
		{
			Task.WaitAll(pending.ToArray());
			pending.Clear();
		}

		void ReadFile(string u)
		{
			string path = Uri.UnescapeDataString(u.Substring("file://".Length));
			// "file:///" + "/abs/path" has extra slashes; keep one.
			while (path.StartsWith("//"))
				path = path.Substring(1);
			try
			{
				Finish(null, File.ReadAllBytes(path));
			}
			catch (Exception)
			{
				Finish("Couldn't open file " + path, null);
			}
		}

		/// <summary>The URL to ask for a game host, or null when it cannot be reached.</summary>
		static string Route(Uri uri)
		{
			if (Array.IndexOf(gameHosts, uri.Host.ToLowerInvariant()) < 0)
				return null;
			string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(server))
				return null;
			return server.TrimEnd('/') + uri.PathAndQuery;
		}

		async Task Send(string target, byte[] postData)
		{
			try
			{
				HttpResponseMessage res;
				if (postData != null)
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					res = await client.PostAsync(target, content).ConfigureAwait(false);
				}
				else
				{
					res = await client.GetAsync(target).ConfigureAwait(false);
				}
				using (res)
				{
					byte[] data = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					int code = (int)res.StatusCode;
					Finish(code >= 400 ? code + " " + res.ReasonPhrase : null, data);
				}
			}
			catch (Exception e)
			{
				Finish(e is TaskCanceledException ? "Request timeout" : e.Message, null);
			}
		}
	}

	/// <summary>Form fields, sent as application/x-www-form-urlencoded.</summary>
	public class WWWForm
	{
		readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0)
				fields.Append('&');
			fields.Append(Uri.EscapeDataString(fieldName ?? "")).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(fields.ToString()); } }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
	}

	/// <summary>No bundle content is here: the game only loads level prefabs from bundles, so an
	/// asset asked for is the prefab GameObject of that name from Resources (an empty prefab when
	/// the project does not hold it).</summary>
	public class AssetBundle : Object
	{
		public Object LoadAsset(string name)
		{
			return Resources.Load(name, typeof(GameObject));
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}
}
