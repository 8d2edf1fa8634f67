// The stand-in server as a program: `dotnet run --project stubs/GameServer -- [PORT]` (default 5055;
// 0 picks a free port). It listens on 127.0.0.1 until Ctrl+C and logs each request. Point the player at
// it with GAME_SERVER_URL=http://127.0.0.1:PORT. The URLs are listed in Server.cs, the room relay in Relay.cs.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 5055;
			if (args.Length > 0 && !int.TryParse(args[0], out port)) {
				Console.Error.WriteLine("usage: GameServer [PORT]");
				return 2;
			}
			var server = new Server { Log = Console.WriteLine };
			server.Start(port);
			Console.WriteLine("GameServer listening on " + server.Url + "  (Ctrl+C stops it)");
			var done = new ManualResetEventSlim();
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (s, e) => done.Set();
			done.Wait();
			server.Stop();
			return 0;
		}
	}
}
