// The start of the game: `dotnet run --project player [-- [SCENE] [--commands FILE] [--quiet]]`.
// Starts on the scene "Start" (or SCENE), then runs the commands typed on standard input, one a
// line (or those of FILE, each echoed as "> command"); `help` lists them. The game advances only
// when a command says so. At the end of the input the game quits (OnApplicationQuit, prefs saved).
// --quiet drops the game's log lines from the output.
using System;
using System.IO;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = "Start";
			string commandFile = null;
			bool quiet = false;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--commands" && i + 1 < args.Length)
					commandFile = args[++i];
				else if (args[i] == "--quiet")
					quiet = true;
				else if (args[i] == "--help" || args[i] == "-h")
				{
					Console.WriteLine("usage: Player [SCENE] [--commands FILE] [--quiet]\n" + Session.Help);
					return 0;
				}
				else
					scene = args[i];
			}

			TextReader input = commandFile != null ? new StreamReader(commandFile) : Console.In;
			bool echo = commandFile != null || Console.IsInputRedirected;
			using (Session session = new Session())
			{
				Print(session.Start(scene), quiet);
				string line;
				while (!session.HasQuit && (line = input.ReadLine()) != null)
				{
					if (echo && line.Trim().Length > 0)
						Console.WriteLine("> " + line.Trim());
					Print(session.Run(line), quiet);
				}
				Print(session.Quit(), quiet);
			}
			return 0;
		}

		static void Print(string output, bool quiet)
		{
			if (string.IsNullOrEmpty(output))
				return;
			foreach (string line in output.Split('\n'))
			{
				if (quiet && line.StartsWith("[") && (line.StartsWith("[log]") || line.StartsWith("[warning]")))
					continue;
				Console.WriteLine(line);
			}
		}
	}
}
