// Two players from matchmaking into the match: the stand-in server runs in the test,
// the second player is the player program as a child process (a device of its own), the first runs
// here. Both are returning players who sign in to Play Games by the menu's button; they press Fight and
// wait at the pace of the wall clock ("live") while the room relay matches them and carries the game's messages.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TwoPlayerTests
	{
		/// <summary>The menu as after a match, signed in, Fight pressed.</summary>
		static readonly string[] ToFight = {
			"wait 2", "load Start", "wait 3", "call logicScript logicScript.authenticateGameCenter", "live 1",
			"call logicScript logicScript.handleFightButtonClicked" };

		/// <summary>The second player: Player.dll on its own device and prefs, the same server; its output, as a task.</summary>
		static Process Second(string prefs, string url, string[] commands, out Task<string> output)
		{
			string file = Path.Combine(prefs, "commands.txt");
			File.WriteAllLines(file, commands);
			ProcessStartInfo psi = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardOutput = true };
			foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "Player.dll"), "--commands", file, "--quiet" })
				psi.ArgumentList.Add(a);
			psi.Environment["UNITY_DEVICE_ID"] = "bob";
			psi.Environment["LC_ALL"] = "de_DE.UTF-8";	// a device that writes 1,5 for 1.5
			psi.Environment["UNITY_PREFS_DIR"] = prefs;
			psi.Environment["GAME_SERVER_URL"] = url;
			Process p = Process.Start(psi);
			output = p.StandardOutput.ReadToEndAsync();
			return p;
		}

		/// <summary>Runs the in-process player live, half a second at a time, until done() or the limit.</summary>
		static bool LiveUntil(Session s, Func<bool> done, double seconds)
		{
			for (double t = 0; t < seconds && !done(); t += 0.5)
				s.Run("live 0.5");
			return done();
		}

		/// <summary>The server in the test; Bob (with 3 wins, 7 games, 9 kills) a child process running
		/// ToFight and then bobAfter; Alice (with aliceMore's prefs) here, through ToFight, then alice(session). Bob's output.</summary>
		static string Match(string[] bobAfter, Action<Session> alice, Action aliceMore = null)
		{
			GameServer.Server server = new GameServer.Server();
			server.Start(0);
			string before = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
			Process bob = null;
			try
			{
				string bobPrefs = Harness.Profile(() => {
					PlayerPrefs.SetString("PlayerName", "Bob");
					PlayerPrefs.SetInt("totalWins", 3);
					PlayerPrefs.SetInt("totalGamesPlayed", 7);
					PlayerPrefs.SetInt("totalKills", 9);
				});
				string alicePrefs = Harness.Profile(() => {
					PlayerPrefs.SetString("PlayerName", "Alice");
					if (aliceMore != null)
						aliceMore();
				});
				bob = Second(bobPrefs, server.Url, ToFight.Concat(bobAfter).ToArray(), out Task<string> bobOut);
				using (Session s = Harness.Start("Start", alicePrefs))
				{
					foreach (string c in ToFight)
						s.Run(c);
					alice(s);
					Assert.Empty(Engine.Exceptions);
				}
				Assert.True(bob.WaitForExit(60000));
				return bobOut.GetAwaiter().GetResult();
			}
			finally
			{
				if (bob != null && !bob.HasExited)
					bob.Kill();
				server.Stop();
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", before);
			}
		}

		static MultiplayerScript Game()
		{
			return GameObject.FindGameObjectWithTag("Player").GetComponent<MultiplayerScript>();
		}

		/// <summary>Until the match scene is up online and its first round has started.</summary>
		static bool InMatch(Session s)
		{
			return LiveUntil(s, () => Engine.LoadedScenes[0] == "MultiPlayer" && Game().roundStarted, 30);
		}

		[Fact]
		public void BothFightMeetInOneRoomSeeEachOtherOnTheVersusScreenAndStartTheMatchPayingEnergy()
		{
			string bob = Match(new[] { "live 3", "field logicScript.vsScreenTextOpponentName.text", "live 12",
				"field Main.fuelCount", "field MultiplayerScript.roundStarted", "exceptions" }, s => {
				int fuel = Main.fuelCount;
				logicScript menu = GameObject.Find("logicScript").GetComponent<logicScript>();
				// Bob's loadout (the R message) reaches the versus screen; then both are ready (I).
				Assert.True(LiveUntil(s, () => Main.dataReceived, 30));
				s.Run("live 1");
				Assert.Equal("Bob", menu.vsScreenTextOpponentName.text);
				Assert.Equal("3", menu.vsScreenTextOpponentWins.text);
				Assert.Equal("7", menu.vsScreenTextOpponentPlays.text);
				Assert.Equal("9", menu.vsScreenTextOpponentKills.text);
				Assert.True(Main.multiplayerStatusID >= Main.OPPONENT_READY);

				// The match scene loads online (not the bot's match), its first round starts, and
				// the match's energy is paid.
				Assert.True(InMatch(s));
				Assert.False(Main.isSinglePlayer);
				Assert.Equal(fuel - (int)Main.energyPerMatch, PlayerPrefs.GetInt("TotalFuel"));
			});
			Assert.Contains("vsScreenTextOpponentName.text = \"Alice\"", bob);
			Assert.Contains("Main.fuelCount = 4", bob);
			Assert.Contains("roundStarted = true", bob);
			Assert.Contains("0 exception(s)", bob);
		}

		[Fact]
		public void WhenTheOpponentQuitsTheMatchTheOtherIsToldAndWins()
		{
			// Bob, in the match, quits through the back button's popup: back to his menu.
			string bob = Match(new[] { "live 15", "field MultiplayerScript.roundStarted", "call InGameMenu InGameMenu.handleBackButton",
				"frames 2", "call InGameMenu InGameMenu.handleBackPopupYesButton", "live 4", "scene", "exceptions" }, s => {
				Assert.True(InMatch(s));
				Assert.True(LiveUntil(s, () => Main.opponentIsDisconnected, 30));
				s.Run("live 1");
				InGameMenu hud = GameObject.Find("InGameMenu").GetComponent<InGameMenu>();
				Assert.True(hud.multiplayerDisconnectedObj.activeSelf);
				Assert.Equal("Connection lost", hud.multiplayerDisconnectedText.text);
				// The message stays 3 s, then the match is over: won, the result screen up.
				Assert.True(LiveUntil(s, () => Main.GetIsResultScreenOn(), 10));
				Assert.True(Game().matchOver);
				Assert.True(Game().playerWonTheMatch);
			});
			Assert.Contains("roundStarted = true", bob);
			Assert.Contains("scenes: Start", bob);
			Assert.Contains("0 exception(s)", bob);
		}

		[Fact]
		public void WhenTheOpponentPausesPastItsLimitItLeavesAndTheOtherWins()
		{
			// Bob's app is paused 7 s (the limit is 5): on resume he is told, and back to his menu.
			string bob = Match(new[] { "live 15", "pause", "live 7", "resume", "live 2", "field InGameMenu.multiplayerDisconnectedText.text",
				"live 6", "scene" }, s => {
				Assert.True(InMatch(s));
				Assert.True(LiveUntil(s, () => Main.GetIsResultScreenOn(), 40));
				Assert.True(Game().playerWonTheMatch);
			});
			Assert.Contains("multiplayerDisconnectedText.text = \"Disconnected\"", bob);
			Assert.Contains("scenes: Start", bob);
		}

		/// <summary>Alice shoots Bob in both rounds until her VICTORY; each wounding hit takes the zone's
		/// share of her power against Bob's first armour tier (head 95, torso 76, limb 48 %, not 100/80/40).
		/// The silhouette's zone text of her last wounding hit.</summary>
		static string ShootToVictory(Session s, MultiplayerScript ms)
		{
			string zone = null;
			for (int shot = 0; shot < 20 && ms.GetWinRoundCount() < 2; shot++)
			{
				LiveUntil(s, () => !ms.GetRoundStarted() && !ms.displayWinMessage, 20);
				int before = Main.opponentHealth;
				MatchBotTests.AimAndFire(s, ms);	// the game's time runs ahead; the rounds' pauses are live
				if (Main.opponentHealth > 0 && Main.opponentHealth < before)
				{
					Assert.Contains(ms.healthDeductedByShot * 100 / Main.playerPower, new[] { Main.ArmorData[0, 3], Main.ArmorData[0, 4], Main.ArmorData[0, 5] });
					Assert.Equal(Math.Max(10, before - ms.healthDeductedByShot), Main.opponentHealth);
					zone = ms.inGameMenuRefScript.enemySilHitAreaText.text;
				}
			}
			Assert.Equal(2, ms.GetWinRoundCount());
			Assert.True(LiveUntil(s, () => ms.resultPanelHeadingText.text == "VICTORY", 10));
			Assert.True(ms.playerWonTheMatch);
			return zone;
		}

		[Fact]
		public void ShotsHitAndKillTheOpponentWhoSeesBothThenVictoryAndDefeatAndNextToTheMenu()
		{
			string zone = null;
			string bob = Match(new[] { "live 32", "field InGameMenu.playerSilHitAreaText.text", "field Main.playerHealth",
				"field MultiplayerScript.opponentWinRoundCount", "field MultiplayerScript.resultPanelHeadingText.text",
				"field MultiplayerScript.thisLevelHitsReceiveCount", "prefs", "call MultiplayerScript MultiplayerScript.handleResultsPanelNext", "live 4", "scene", "exceptions" }, s => {
				Assert.True(InMatch(s));
				zone = ShootToVictory(s, Game());
				Assert.Equal(2, Main.playerStats.GetTotalKills());
				s.Run("live 5");
			});
			// Bob's side: the H message showed the zone on his silhouette, the K messages killed him twice.
			Assert.Contains("playerSilHitAreaText.text = \"" + zone + "\"", bob);
			Assert.Contains("Main.playerHealth = 0", bob);
			Assert.Contains("opponentWinRoundCount = 2", bob);
			Assert.Contains("resultPanelHeadingText.text = \"DEFEAT\"", bob);
			// Each H hit counts for Bob as a bot's hit does: in the match and in his saved total.
			string hits = Regex.Match(bob, @"thisLevelHitsReceiveCount = (\d+)").Groups[1].Value;
			Assert.Matches("^[1-9]", hits);
			Assert.Equal(hits, Regex.Match(bob, @"totalHitsReceived = (\d+)").Groups[1].Value);
			Assert.Contains("scenes: Start", bob);
			Assert.Contains("0 exception(s)", bob);
		}

		[Fact]
		public void BothAskForARematchWhichChargesTheEnergyAndStartsANewMatch()
		{
			// Alice at rank 2, so that her win's XP brings no rank-up (which would hide the rematch).
			string bobPosition = null;
			string bob = Match(new[] { "live 30", "call MultiplayerScript MultiplayerScript.handleResultPanelRematch", "live 9",
				"field Main.fuelCount", "field Main.reMatchIsOn", "field MultiplayerScript.soldierPlayerObj.transform.position", "exceptions" }, s => {
				Assert.True(InMatch(s));
				MultiplayerScript ms = Game();
				ShootToVictory(s, ms);
				Assert.True(ms.resultPanelRematchButtonObj.activeSelf);
				int fuel = Main.fuelCount;
				s.Run("call MultiplayerScript MultiplayerScript.handleResultPanelRematch");
				// Waiting for Bob's Re message; then the countdown, the energy, a new match at round 1.
				Assert.True(LiveUntil(s, () => Main.reMatchIsOn, 30));
				Assert.Equal(fuel - (int)Main.energyPerMatch, Main.fuelCount);
				Assert.Equal(Main.fuelCount, PlayerPrefs.GetInt("TotalFuel"));
				Assert.False(Main.GetIsResultScreenOn());
				Assert.Equal(1, ms.roundCount);
				Assert.Equal(0, ms.GetWinRoundCount());
				s.Run("live 1");
				// Bob's soldier stands where Bob's rematch placed it (his EP message).
				Assert.Equal(Main.enemyPositionArray[0], ms.getOpponentTransform().position);
				Assert.True(LiveUntil(s, () => !ms.GetRoundStarted(), 10));
				s.Run("live 4");
				bobPosition = ms.getOpponentTransform().position.ToString();
			}, () => PlayerPrefs.SetInt("levelNumber", 2));
			Assert.Contains("Main.fuelCount = 3", bob);
			Assert.Contains("Main.reMatchIsOn = true", bob);
			Assert.Contains("soldierPlayerObj.transform.position = " + bobPosition, bob);
			Assert.Contains("0 exception(s)", bob);
		}
	}
}
