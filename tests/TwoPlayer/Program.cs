// Test code: one player of the two-player tests (tests/Game.Tests/TwoPlayerTests.cs), as a process of
// its own. `TwoPlayer PLAYERID NAME COMMANDFILE`: starts a Session on "Start" (prefs from
// UNITY_PREFS_DIR, the relay from GAME_SERVER_URL), signs the test account PLAYERID/NAME in on the
// Play Games stand-in (its test switch, set here by the test side, never by the player or the game),
// then runs the file's commands, echoing each as "> command" with its output, and quits.
// Besides the player's commands: `live SECONDS` runs the game at the pace of the wall clock (a frame
// each 1/30 s), so that the relay's answers come while the game waits for them, as on a phone.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Player;
using Prime31;
using UnityEngine;

namespace TwoPlayer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			using (Session s = new Session())
			{
				Console.WriteLine(s.Start("Start"));
				SignIn(args[0], args[1]);
				foreach (string line in File.ReadAllLines(args[2]))
				{
					if (line.Trim().Length == 0)
						continue;
					Console.WriteLine("> " + line.Trim());
					Console.WriteLine(Run(s, line));
					Console.Out.Flush();
				}
				Console.WriteLine(s.Quit());
			}
			return 0;
		}

		/// <summary>The account the next authenticate() signs in (set after Session.Start: Engine.Reset clears it).</summary>
		public static void SignIn(string playerId, string name)
		{
			PlayGameServices.testAccount = new GPGPlayerInfo { playerId = playerId, name = name };
		}

		/// <summary>A player command, or `live SECONDS`.</summary>
		public static string Run(Session s, string line)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length != 2 || w[0] != "live")
				return s.Run(line);
			int frames = (int)Math.Round(double.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture) * 30);
			Stopwatch clock = Stopwatch.StartNew();
			for (int i = 1; i <= frames; i++)
			{
				Engine.Step();
				int ahead = (int)(i * 1000L / 30 - clock.ElapsedMilliseconds);
				if (ahead > 0)
					Thread.Sleep(ahead);
			}
			return s.Run("frames 0");
		}
	}
}
