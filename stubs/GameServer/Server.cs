// Stand-in for the game's own servers (https://scores.example/ and https://game-server.example/) and for
// the connection probe (https://www.google.com). The client's WWW stand-in sends those hosts here,
// keeping path and query. Everything is kept in memory and answered from what clients sent.
// Query fields are read from the URL; POST fields from the body (urlencoded or multipart form).
//
//   GET  /                    the connection probe: 200 "OK".
//   GET  /scorePost?ufi=&ufk=&uid=&una=&usw=&usk=&ura=&ups=&usc=
//        stores the player's score under uid: name una, Facebook id ufi, wins usw, kills usk, rank ura;
//        ups (the match score) adds to the player's score of this week. Answers "1" ("-1" without uid).
//   GET  /GetScoresNew?uid=   the global board: every player who posted, by this week's score:
//        {"globals":"<JSON list of {playerIndex (1-based position, string), playerID, playerName
//        (both URL-escaped), playerScore, playerRank, playerLbPos}>", "days","hours","minutes" (to the
//        week's reset, Monday 00:00 UTC), "pdFlag":0, "scoreWeek":"yyyy.MM.dd" (the week's Monday),
//        "lbNo": the player's league, 9 (Bronze III) .. 1 (Gold I): 9 - weekScore / LeagueStep, at least 1}.
//        At most 100 rows (a window holding the player). "-1" when nobody has posted yet.
//   GET  /GetScoresFBNew?ufi=&ufk=&ufw=   the friends' board: there is no friend graph here, so every
//        player who posted with a Facebook id is a friend: JSON list of {playerID (the ufi as posted,
//        URL-escaped), playerName, playerWins, playerKills, playerRank, playerLbNo}. "-1" if none, or no ufi.
//   POST /GetRefundsNew  udi (device id, 16 chars), uqt, uex (JSON {claimLocalRefund:[{refund_id}],
//        claimGlobalRefund:[{refund_id}]}: the refunds this device has claimed; the server marks them).
//        Answers {"localRefund":"<JSON list of {refund_id, refund_amt, refund_type, refund_claimed "0"/"1"}>",
//        "globalRefund":"<JSON list of {refund_id, refund_amt, refund_type}, those not yet claimed by udi>",
//        "datetime":"yyyy.MM.dd HH:mm:ss" (server time, UTC, plus ClockOffset)}.
//   POST /saveProfile  uid, udi, uso (the profile JSON): stores uso under uid. {"success":"Profile saved"}.
//   GET  /saveProfile?uid=    the stored profile JSON as sent, or {"error":"Profile not found"}.
//   GET  /postOffensive?upt=&uid=&upi=&upn=   stores the report (reporter uid, reported id upi, name upn). "1".
//   GET  /sniper?udi=&uri=&unm=   stores the notification id uri under udi (unm, the name, is not kept). "1".
//   GET  /images/tip.png      a blank 1x1 PNG.
//   /gpg/...                  the real-time room relay, see Relay.cs.
// Admin, for tests and for a person trying it (also methods of this class):
//   POST /admin/refund  udi (device id, first 16 chars used; empty = a global refund for every device),
//        amt, type, [id] -> {"refund_id":"..."}.     (AddRefund)
//   POST /admin/clock   days, hours (numbers, may be negative): sets the server clock's offset. (ClockOffset)
//   GET  /admin/state   everything stored, as JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace GameServer
{
	public class PlayerScore
	{
		public string Uid, Name, FbId;
		public long Wins, Kills, Rank, WeekScore;
		public string Week;
	}

	public class Refund
	{
		public string Id, Device, Amount, Type;	// Device null: a global refund
	}

	public class Server
	{
		HttpListener listener;
		readonly object gate = new object();
		readonly Dictionary<string, PlayerScore> scores = new Dictionary<string, PlayerScore>();
		readonly List<Refund> refunds = new List<Refund>();
		readonly HashSet<string> claimed = new HashSet<string>();	// device + "/" + refund id
		readonly Dictionary<string, string> profiles = new Dictionary<string, string>();
		readonly Dictionary<string, string> notificationIds = new Dictionary<string, string>();
		int nextRefund = 1;
		internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public readonly Relay Relay = new Relay();
		public readonly List<string[]> OffensiveReports = new List<string[]>();	// {reporter uid, reported id, reported name}
		public int Port { get; private set; }
		public string Url { get { return "http://127.0.0.1:" + Port; } }
		public TimeSpan ClockOffset;
		public int LeagueStep = 1000;
		public Action<string> Log;

		public DateTime Now { get { return DateTime.UtcNow + ClockOffset; } }

		/// <summary>Listens on 127.0.0.1:port (0 picks a free port); returns the port.</summary>
		public int Start(int port = 0)
		{
			if (port == 0) {
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			listener = new HttpListener();
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			Task.Run(Loop);
			return port;
		}

		public void Stop()
		{
			if (listener == null) return;
			listener.Close();
			listener = null;
			Relay.Close();
		}

		async Task Loop()
		{
			HttpListener l = listener;
			while (l != null && l.IsListening) {
				HttpListenerContext ctx;
				try { ctx = await l.GetContextAsync(); } catch (Exception) { return; }
				_ = Task.Run(() => Handle(ctx));
			}
		}

		async Task Handle(HttpListenerContext ctx)
		{
			int status = 200;
			string type = "text/plain; charset=utf-8";
			byte[] body;
			try {
				string path = ctx.Request.Url.AbsolutePath;
				Dictionary<string, string> f = Fields(ctx.Request);
				object answer;
				if (path.StartsWith("/gpg/")) answer = await Relay.Handle(path.Substring(5), f);
				else answer = Answer(ctx.Request.HttpMethod, path, f);
				if (answer == null) { status = 404; answer = "not found"; }
				if (answer is byte[]) { body = (byte[])answer; type = "image/png"; }
				else if (answer is string) body = Encoding.UTF8.GetBytes((string)answer);
				else { body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer, Json)); type = "application/json"; }
			} catch (Exception e) {
				status = e is ArgumentException || e is FormatException ? 400 : 500;
				body = Encoding.UTF8.GetBytes(e.Message);
			}
			if (Log != null) Log(ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " -> " + status);
			try {
				ctx.Response.StatusCode = status;
				ctx.Response.ContentType = type;
				ctx.Response.ContentLength64 = body.Length;
				await ctx.Response.OutputStream.WriteAsync(body, 0, body.Length);
				ctx.Response.Close();
			} catch (Exception) { }
		}

		object Answer(string method, string path, Dictionary<string, string> f)
		{
			bool post = method == "POST";
			lock (gate) {
				switch (path) {
				case "/": return "OK";
				case "/scorePost": return PostScore(f);
				case "/GetScoresNew": return GlobalBoard(Get(f, "uid"));
				case "/GetScoresFBNew": return FriendsBoard(Get(f, "ufi"));
				case "/GetRefundsNew": return GetRefunds(Get(f, "udi"), Get(f, "uex"));
				case "/saveProfile":
					string uid = Get(f, "uid");
					if (post) {
						if (uid.Length == 0 || !f.ContainsKey("uso")) return new Dictionary<string, string> { { "error", "uid and uso are needed" } };
						profiles[uid] = f["uso"];
						return new Dictionary<string, string> { { "success", "Profile saved" } };
					}
					string profile;
					return profiles.TryGetValue(uid, out profile) ? profile : "{\"error\":\"Profile not found\"}";
				case "/postOffensive":
					OffensiveReports.Add(new[] { Get(f, "uid"), Get(f, "upi"), Get(f, "upn") });
					return "1";
				case "/sniper":
					notificationIds[Get(f, "udi")] = Get(f, "uri");
					return "1";
				case "/images/tip.png": return BlankPng();
				case "/admin/refund": return new Dictionary<string, string> { { "refund_id", AddRefund(Get(f, "udi"), Get(f, "amt"), Get(f, "type"), Get(f, "id")) } };
				case "/admin/clock":
					ClockOffset = TimeSpan.FromDays(Dbl(Get(f, "days"))) + TimeSpan.FromHours(Dbl(Get(f, "hours")));
					return new Dictionary<string, string> { { "now", Now.ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture) } };
				case "/admin/state":
					return new Dictionary<string, object> {
						{ "scores", scores.Values.Select(s => new { s.Uid, s.Name, s.FbId, s.Wins, s.Kills, s.Rank, s.WeekScore, s.Week }).ToList() },
						{ "refunds", refunds.Select(r => new { r.Id, r.Device, r.Amount, r.Type }).ToList() },
						{ "claimed", claimed.ToList() }, { "profiles", profiles }, { "notificationIds", notificationIds },
						{ "offensiveReports", OffensiveReports }, { "now", Now.ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture) } };
				}
			}
			return null;
		}

		// ---- scores ----

		DateTime WeekStart { get { DateTime d = Now.Date; return d.AddDays(-(((int)d.DayOfWeek + 6) % 7)); } }
		string Week { get { return WeekStart.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture); } }
		long WeekScore(PlayerScore s) { return s.Week == Week ? s.WeekScore : 0; }
		int League(PlayerScore s) { return s == null ? 9 : (int)Math.Max(1, 9 - WeekScore(s) / Math.Max(1, LeagueStep)); }

		string PostScore(Dictionary<string, string> f)
		{
			string uid = Get(f, "uid");
			if (uid.Length == 0) return "-1";
			PlayerScore s;
			if (!scores.TryGetValue(uid, out s)) scores[uid] = s = new PlayerScore { Uid = uid };
			if (s.Week != Week) { s.Week = Week; s.WeekScore = 0; }
			s.Name = Get(f, "una");
			s.FbId = Get(f, "ufi");
			s.Wins = Num(Get(f, "usw"));
			s.Kills = Num(Get(f, "usk"));
			s.Rank = Num(Get(f, "ura"));
			s.WeekScore += Num(Get(f, "ups"));
			return "1";
		}

		object GlobalBoard(string uid)
		{
			List<PlayerScore> all = scores.Values.OrderByDescending(WeekScore).ThenBy(s => s.Name).ToList();
			if (all.Count == 0) return "-1";
			int me = all.FindIndex(s => s.Uid == uid);
			int start = Math.Max(0, Math.Min(me - 50, all.Count - 100));
			var rows = new List<object>();
			for (int i = start; i < all.Count && i < start + 100; i++)
				rows.Add(new { playerIndex = "" + (i + 1), playerID = Uri.EscapeDataString(all[i].Uid), playerName = Uri.EscapeDataString(all[i].Name ?? ""),
					playerScore = WeekScore(all[i]), playerRank = all[i].Rank, playerLbPos = (long)(i + 1) });
			TimeSpan left = WeekStart.AddDays(7) - Now;
			return new Dictionary<string, object> {
				{ "globals", JsonSerializer.Serialize(rows, Json) }, { "days", left.Days }, { "hours", left.Hours }, { "minutes", left.Minutes },
				{ "pdFlag", 0 }, { "scoreWeek", Week }, { "lbNo", League(me >= 0 ? all[me] : null) } };
		}

		object FriendsBoard(string ufi)
		{
			var rows = scores.Values.Where(s => !string.IsNullOrEmpty(s.FbId)).OrderByDescending(s => s.Wins)
				.Select(s => new { playerID = Uri.EscapeDataString(s.FbId), playerName = Uri.EscapeDataString(s.Name ?? ""),
					playerWins = s.Wins, playerKills = s.Kills, playerRank = s.Rank, playerLbNo = (long)League(s) }).ToList();
			return ufi.Length == 0 || rows.Count == 0 ? "-1" : (object)rows;
		}

		// ---- refunds ----

		/// <summary>Stores a refund for a device (its id's first 16 chars; empty or null: every device). Returns its id.</summary>
		public string AddRefund(string device, string amount, string type, string id = null)
		{
			lock (gate) {
				if (string.IsNullOrEmpty(id)) id = "" + nextRefund++;
				device = string.IsNullOrEmpty(device) ? null : device.Substring(0, Math.Min(16, device.Length));
				refunds.Add(new Refund { Id = id, Device = device, Amount = amount ?? "0", Type = type ?? "" });
				return id;
			}
		}

		object GetRefunds(string udi, string uex)
		{
			udi = Uri.UnescapeDataString(udi);
			if (uex.Length > 0) {
				try {
					using (JsonDocument doc = JsonDocument.Parse(uex))
						foreach (JsonProperty list in doc.RootElement.EnumerateObject())
							if (list.Value.ValueKind == JsonValueKind.Array)
								foreach (JsonElement e in list.Value.EnumerateArray())
									if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty("refund_id", out JsonElement rid))
										claimed.Add(udi + "/" + rid.ToString());
				} catch (JsonException) { }
			}
			var local = refunds.Where(r => r.Device == udi).Select(r => new { refund_id = r.Id, refund_amt = r.Amount, refund_type = r.Type,
				refund_claimed = claimed.Contains(udi + "/" + r.Id) ? "1" : "0" }).ToList();
			var global = refunds.Where(r => r.Device == null && !claimed.Contains(udi + "/" + r.Id))
				.Select(r => new { refund_id = r.Id, refund_amt = r.Amount, refund_type = r.Type }).ToList();
			return new Dictionary<string, string> {
				{ "localRefund", JsonSerializer.Serialize(local, Json) }, { "globalRefund", JsonSerializer.Serialize(global, Json) },
				{ "datetime", Now.ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture) } };
		}

		// ---- reading back, for tests ----

		public PlayerScore Score(string uid) { lock (gate) { PlayerScore s; return scores.TryGetValue(uid, out s) ? s : null; } }
		public string Profile(string uid) { lock (gate) { string p; return profiles.TryGetValue(uid, out p) ? p : null; } }
		public string NotificationId(string udi) { lock (gate) { string n; return notificationIds.TryGetValue(udi, out n) ? n : null; } }

		// ---- plumbing ----

		static string Get(Dictionary<string, string> f, string key) { string v; return f.TryGetValue(key, out v) ? v : ""; }
		static double Dbl(string s) { double d; return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0; }
		static long Num(string s) { return (long)Dbl(s); }

		/// <summary>Query fields, then body fields (urlencoded or multipart/form-data).</summary>
		internal static Dictionary<string, string> Fields(HttpListenerRequest req)
		{
			var f = new Dictionary<string, string>();
			string raw = req.RawUrl ?? "";
			int q = raw.IndexOf('?');
			if (q >= 0) ParseUrlEncoded(raw.Substring(q + 1), f);
			if (!req.HasEntityBody) return f;
			string body;
			using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
			string ct = req.ContentType ?? "";
			int b = ct.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (ct.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && b >= 0) {
				string boundary = "--" + ct.Substring(b + 9).Trim('"', ' ');
				foreach (string part in body.Split(boundary)) {
					int split = part.IndexOf("\r\n\r\n");
					var name = System.Text.RegularExpressions.Regex.Match(split < 0 ? "" : part.Substring(0, split), "\\bname=\"?([^\";\r\n]*)");
					if (!name.Success) continue;
					string value = part.Substring(split + 4);
					f[name.Groups[1].Value] = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
				}
			} else ParseUrlEncoded(body, f);
			return f;
		}

		static void ParseUrlEncoded(string s, Dictionary<string, string> f)
		{
			foreach (string pair in s.Split('&')) {
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string k = eq < 0 ? pair : pair.Substring(0, eq), v = eq < 0 ? "" : pair.Substring(eq + 1);
				f[WebUtility.UrlDecode(k)] = WebUtility.UrlDecode(v);
			}
		}

		static byte[] png;
		/// <summary>A 1x1 transparent PNG, built once.</summary>
		static byte[] BlankPng()
		{
			if (png != null) return png;
			var o = new MemoryStream();
			o.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(o, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(new byte[5]);	// filter 0, RGBA 0,0,0,0
			Chunk(o, "IDAT", z.ToArray());
			Chunk(o, "IEND", new byte[0]);
			return png = o.ToArray();
		}

		static void Chunk(Stream o, string type, byte[] data)
		{
			byte[] t = Encoding.ASCII.GetBytes(type);
			o.Write(BigEndian((uint)data.Length));
			o.Write(t);
			o.Write(data);
			uint crc = 0xFFFFFFFF;
			foreach (byte x in t.Concat(data)) {
				crc ^= x;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			o.Write(BigEndian(~crc));
		}

		static byte[] BigEndian(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
	}
}
