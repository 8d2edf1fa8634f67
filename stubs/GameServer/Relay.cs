// Stand-in for Google Play Game Services real-time rooms: a relay on the stand-in server that matches
// the first two clients asking for a room with the same variant and passes their messages across.
//
// Protocol (plain HTTP on the same server; fields as query or urlencoded/multipart form; answers JSON):
//   POST /gpg/join   variant=<int>, player=<player id>, name=<display name>
//        -> {"pid":"p1","room":"r1"}: this client's participant id and its room. The first event queued
//        for it is {"type":"created","room":"r1"} (the room is made and waits for an opponent).
//        The first waiting client with the same variant is matched with it (a client waiting more than
//        60 s without polling is dropped). On a match both get, in this order:
//          {"type":"peer_joined","pid":"<other pid>","player":"<other player id>","name":"<other name>"}
//          {"type":"connected","room":"r1","peer":"<other pid>"}
//   GET  /gpg/poll?pid=p1[&wait=MS]
//        -> JSON array of the events queued for p1 since its last poll (oldest first), removing them.
//        Waits up to MS milliseconds (default 10000, at most 30000) for one if none is queued; [] when the
//        wait runs out. 404 once p1 has left or is unknown. Besides the above, events are:
//          {"type":"message","from":"<sender pid>","data":"<base64 bytes>"}
//          {"type":"peer_left","pid":"<other pid>"}   the other client left
//   POST /gpg/send   pid=p1, data=<base64 bytes>
//        -> {"delivered":1} when p1 has a connected peer (the peer gets a "message" event), else {"delivered":0}.
//   POST /gpg/leave  pid=p1
//        -> {"left":true}; the peer gets "peer_left". p1 is forgotten: its pending poll ends with [],
//        later polls get 404. A client raises its own "left room" report when this answers.
// Mapping to the Prime31 GPGMultiplayerManager events (client side): created -> onRoomCreatedEvent
// (hasData, STATUS_OK); peer_joined -> onRoomConnectingEvent, onPeerConnectedEvent(pid); connected ->
// onRoomConnectedEvent (hasData, STATUS_OK), getCurrentPlayerParticipantId = own pid; message ->
// onRealTimeMessageReceivedEvent(from, bytes); peer_left -> onPeerDisconnectedEvent(pid);
// leave's answer -> onLeftRoomEvent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GameServer
{
	public class Relay
	{
		class Participant
		{
			public string Id, Room, Variant, Player, Name;
			public Participant Peer;
			public DateTime LastSeen = DateTime.UtcNow;
			public readonly List<object> Events = new List<object>();
			public TaskCompletionSource<bool> Signal;
		}

		readonly object gate = new object();
		readonly Dictionary<string, Participant> participants = new Dictionary<string, Participant>();
		readonly List<Participant> waiting = new List<Participant>();
		int next = 1;

		/// <summary>Answers /gpg/{op}; null (404) for an unknown op or participant.</summary>
		public async Task<object> Handle(string op, Dictionary<string, string> f)
		{
			string v;
			if (op == "poll") {
				int wait = f.TryGetValue("wait", out v) && int.TryParse(v, out int w) ? Math.Clamp(w, 0, 30000) : 10000;
				return await Poll(f.TryGetValue("pid", out v) ? v : "", wait);
			}
			lock (gate) {
				Participant p = f.TryGetValue("pid", out v) && participants.ContainsKey(v) ? participants[v] : null;
				switch (op) {
				case "join":
					return Join(f.TryGetValue("variant", out v) ? v : "0", f.TryGetValue("player", out v) ? v : "", f.TryGetValue("name", out v) ? v : "");
				case "send":
					if (p == null) return null;
					byte[] data = Convert.FromBase64String(f.TryGetValue("data", out v) ? v : "");	// bad base64: 400
					if (p.Peer == null) return new Dictionary<string, int> { { "delivered", 0 } };
					Push(p.Peer, new Dictionary<string, object> { { "type", "message" }, { "from", p.Id }, { "data", Convert.ToBase64String(data) } });
					return new Dictionary<string, int> { { "delivered", 1 } };
				case "leave":
					if (p == null) return null;
					Leave(p);
					return new Dictionary<string, bool> { { "left", true } };
				}
			}
			return null;
		}

		object Join(string variant, string player, string name)
		{
			waiting.RemoveAll(w => (DateTime.UtcNow - w.LastSeen).TotalSeconds > 60 && Forget(w));
			var p = new Participant { Id = "p" + next++, Variant = variant, Player = player, Name = name };
			participants[p.Id] = p;
			Participant other = waiting.FirstOrDefault(w => w.Variant == variant);
			p.Room = other != null ? other.Room : "r" + p.Id.Substring(1);
			Push(p, new Dictionary<string, object> { { "type", "created" }, { "room", p.Room } });
			if (other == null) waiting.Add(p);
			else {
				waiting.Remove(other);
				p.Peer = other;
				other.Peer = p;
				foreach (var pair in new[] { new[] { p, other }, new[] { other, p } }) {
					Push(pair[0], new Dictionary<string, object> { { "type", "peer_joined" }, { "pid", pair[1].Id }, { "player", pair[1].Player }, { "name", pair[1].Name } });
					Push(pair[0], new Dictionary<string, object> { { "type", "connected" }, { "room", p.Room }, { "peer", pair[1].Id } });
				}
			}
			return new Dictionary<string, string> { { "pid", p.Id }, { "room", p.Room } };
		}

		async Task<object> Poll(string pid, int wait)
		{
			Task signal;
			lock (gate) {
				Participant p;
				if (!participants.TryGetValue(pid, out p)) return null;
				p.LastSeen = DateTime.UtcNow;
				if (p.Events.Count > 0) return Drain(p);
				if (p.Signal == null) p.Signal = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
				signal = p.Signal.Task;
			}
			await Task.WhenAny(signal, Task.Delay(wait));
			lock (gate) {
				Participant p;
				if (!participants.TryGetValue(pid, out p)) return new List<object>();
				p.LastSeen = DateTime.UtcNow;
				return Drain(p);
			}
		}

		static List<object> Drain(Participant p)
		{
			var list = new List<object>(p.Events);
			p.Events.Clear();
			p.Signal = null;
			return list;
		}

		static void Push(Participant p, object e)
		{
			p.Events.Add(e);
			if (p.Signal != null) p.Signal.TrySetResult(true);
		}

		void Leave(Participant p)
		{
			if (p.Peer != null) {
				Push(p.Peer, new Dictionary<string, object> { { "type", "peer_left" }, { "pid", p.Id } });
				p.Peer.Peer = null;
			}
			waiting.Remove(p);
			Forget(p);
		}

		bool Forget(Participant p)
		{
			participants.Remove(p.Id);
			if (p.Signal != null) p.Signal.TrySetResult(true);
			return true;
		}

		/// <summary>Server stop: everyone is forgotten; pending polls return.</summary>
		public void Close()
		{
			lock (gate) {
				foreach (Participant p in participants.Values.ToList()) Forget(p);
				waiting.Clear();
			}
		}
	}
}
