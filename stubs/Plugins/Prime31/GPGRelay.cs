// Stand-in for the network side of Google Play Games real-time rooms: the client of the stand-in server's
// room relay (stubs/GameServer/Relay.cs gives the protocol), over System.Net.Http. GPGMultiplayer uses it
// when the environment variable GAME_SERVER_URL (the stand-in server, as for WWW) is set; unset, there is
// none and rooms fail to connect.
// createRoom joins (/gpg/join: the variant, the signed-in player's id and name) and then long-polls
// /gpg/poll on a background task. Joins, sends and leaves go out one after another, in call order.
// The relay's events become GPGMultiplayerManager reports, raised on the next frame:
//   join fails      -> onRoomCreatedEvent(no data, STATUS_REAL_TIME_CONNECTION_FAILED)
//   created         -> onRoomCreatedEvent(hasData, wait estimate -1, STATUS_OK)
//   peer_joined     -> onRoomConnectingEvent, onPeerConnectedEvent(peer pid)
//   connected       -> onRoomConnectedEvent(hasData, STATUS_OK); participantId is already this client's pid
//   message         -> onRealTimeMessageReceivedEvent(sender pid, bytes)
//   peer_left       -> onPeerDisconnectedEvent(peer pid)
//   leaveRoom's answer, or the relay losing us (poll 404 or unreachable) -> onLeftRoomEvent
// leaveRoom outside a room does nothing (so Main's leave -> left -> leave ends). A new createRoom quietly
// leaves the room before. Engine.Reset ends every room: polls stop, the relay is told, nothing is reported.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Prime31
{
	public class GPGRelay
	{
		class Session
		{
			public GPGRelay owner;
			public string pid;
			public volatile bool ended, quiet;	// ended: no more polls or reports of relay events; quiet: no reports at all
			public readonly CancellationTokenSource stop = new CancellationTokenSource();
		}

		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		static readonly object gate = new object();
		static readonly List<Session> live = new List<Session>();
		static GPGRelay fromEnvironment;

		readonly string server;
		Session current;
		Task chain = Task.CompletedTask;

		static GPGRelay()
		{
			PluginLoop.OnReset(() => {
				List<Session> all;
				lock (gate) all = new List<Session>(live);
				foreach (Session s in all) End(s, true, false);
			});
		}

		/// <summary>The relay at GAME_SERVER_URL (one instance per address), or null when it is unset.</summary>
		public static GPGRelay FromEnvironment()
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(url)) return null;
			lock (gate) {
				if (fromEnvironment == null || fromEnvironment.server != url.TrimEnd('/')) fromEnvironment = new GPGRelay(url);
				return fromEnvironment;
			}
		}

		public GPGRelay(string serverUrl) { server = serverUrl.TrimEnd('/'); }

		public string participantId { get { Session s = Current(); return s != null && s.pid != null ? s.pid : ""; } }

		Session Current() { lock (gate) return current; }

		public void createRoom(int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitMask, int variant)
		{
			Session old, s = new Session { owner = this };
			lock (gate) { old = current; current = s; live.Add(s); }
			if (old != null) End(old, true, false);
			GPGPlayerInfo me = PlayGameServices.getLocalPlayerInfo();
			Queue(async () => {
				string pid;
				try {
					pid = (await Call(HttpMethod.Post, "join", CancellationToken.None, "variant", variant.ToString(), "player", me.playerId, "name", me.name)).GetProperty("pid").GetString();
				} catch (Exception e) {
					if (s.ended) return;
					End(s, false, false);
					GPGMultiplayerManager.post(() => GPGMultiplayerManager.onRoomCreatedEvent?.Invoke(new GPGRoom { statusString = "could not connect: " + e.Message }, GPGRoomUpdateStatus.STATUS_REAL_TIME_CONNECTION_FAILED));
					return;
				}
				lock (gate) s.pid = pid;
				if (!s.ended) _ = Task.Run(() => Poll(s));	// else left while joining: the leave queued after this tells the relay
			});
		}

		public void sendToAll(byte[] message)
		{
			Session s = Current();
			if (s == null) return;
			string data = Convert.ToBase64String(message ?? new byte[0]);
			Queue(async () => {
				if (s.pid == null || s.ended) return;
				try { await Call(HttpMethod.Post, "send", CancellationToken.None, "pid", s.pid, "data", data); } catch (Exception) { }
			});
		}

		public void leaveRoom()
		{
			Session s = Current();
			if (s != null) End(s, true, true);
		}

		void Queue(Func<Task> op)
		{
			lock (gate) chain = chain.ContinueWith(_ => op(), TaskScheduler.Default).Unwrap();
		}

		static void End(Session s, bool tellRelay, bool report)
		{
			GPGRelay owner = s.owner;
			lock (gate) {
				if (s.ended) return;
				s.ended = true;
				s.quiet = !report;
				live.Remove(s);
				if (owner.current == s) owner.current = null;
			}
			s.stop.Cancel();
			Action left = () => GPGMultiplayerManager.onLeftRoomEvent?.Invoke();
			if (!tellRelay) { if (report) Report(s, left); return; }
			owner.Queue(async () => {	// after the sends queued before it
				if (s.pid != null) try { await owner.Call(HttpMethod.Post, "leave", CancellationToken.None, "pid", s.pid); } catch (Exception) { }
				if (report) Report(s, left);
			});
		}

		async Task Poll(Session s)
		{
			while (!s.ended) {
				JsonElement events;
				try {
					events = await Call(HttpMethod.Get, "poll", s.stop.Token, "pid", s.pid, "wait", "20000");
				} catch (Exception) {
					End(s, false, true);	// the relay is gone (or we stopped: then End does nothing)
					return;
				}
				if (events.ValueKind != JsonValueKind.Array) { End(s, false, true); return; }	// 404: the relay forgot us
				foreach (JsonElement e in events.EnumerateArray()) if (!s.ended) Dispatch(s, e);
			}
		}

		static void Dispatch(Session s, JsonElement e)
		{
			string type = Field(e, "type"), pid = Field(e, "pid");
			var room = new GPGRoom { hasData = true, statusString = type, autoMatchWaitEstimateSeconds = -1 };
			switch (type) {
			case "created": Report(s, () => GPGMultiplayerManager.onRoomCreatedEvent?.Invoke(room, GPGRoomUpdateStatus.STATUS_OK)); break;
			case "peer_joined":
				Report(s, () => { GPGMultiplayerManager.onRoomConnectingEvent?.Invoke(room); GPGMultiplayerManager.onPeerConnectedEvent?.Invoke(pid); });
				break;
			case "connected": Report(s, () => GPGMultiplayerManager.onRoomConnectedEvent?.Invoke(room, GPGRoomUpdateStatus.STATUS_OK)); break;
			case "message":
				string from = Field(e, "from");
				byte[] data = Convert.FromBase64String(Field(e, "data"));
				Report(s, () => GPGMultiplayerManager.onRealTimeMessageReceivedEvent?.Invoke(from, data));
				break;
			case "peer_left": Report(s, () => GPGMultiplayerManager.onPeerDisconnectedEvent?.Invoke(pid)); break;
			}
		}

		static string Field(JsonElement e, string name)
		{
			JsonElement v;
			return e.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
		}

		/// <summary>Raises a report on the next frame, unless the session was ended quietly by then.</summary>
		static void Report(Session s, Action report)
		{
			GPGMultiplayerManager.post(() => { if (!s.quiet) report(); });
		}

		/// <summary>/gpg/op with the fields (name, value, ...); the JSON answer, or an undefined element on 404.</summary>
		async Task<JsonElement> Call(HttpMethod method, string op, CancellationToken stop, params string[] fields)
		{
			var pairs = new List<KeyValuePair<string, string>>();
			for (int i = 0; i + 1 < fields.Length; i += 2) pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1] ?? ""));
			var form = new FormUrlEncodedContent(pairs);
			var req = method == HttpMethod.Get
				? new HttpRequestMessage(method, server + "/gpg/" + op + "?" + await form.ReadAsStringAsync())
				: new HttpRequestMessage(method, server + "/gpg/" + op) { Content = form };
			using (HttpResponseMessage res = await http.SendAsync(req, stop).ConfigureAwait(false)) {
				if (res.StatusCode == HttpStatusCode.NotFound) return default(JsonElement);
				res.EnsureSuccessStatusCode();
				return JsonDocument.Parse(await res.Content.ReadAsStringAsync(stop).ConfigureAwait(false)).RootElement;
			}
		}
	}
}
