// The menu's start: splash and logo, the name prompt with its word list, the daily
// login bonus, the daily missions, rank and XP. The startup runs the player as a child process (a new
// launch: Main's statics fresh), against the stand-in server started in-process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuStartTests
	{
		// From the logo's "no Game Services" dialog, through its button (signed in to Play Games), to the
		// name prompt or the daily bonus or the play menu (restoreNotAvailable retries every 5 s until the logo has run 5.5 s).
		static readonly string[] ToMenu = { "wait 9", "call logicScript logicScript.authenticateGameCenter", "wait 12" };

		/// <summary>Runs the player (Player.dll beside the tests) on the prefs folder with the commands;
		/// returns its output.</summary>
		static string Play(string prefs, GameServer.Server server, params string[][] commands)
		{
			List<string> lines = new List<string>();
			foreach (string[] c in commands)
				lines.AddRange(c);
			string file = Path.Combine(prefs, "commands.txt");
			File.WriteAllLines(file, lines);
			ProcessStartInfo psi = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
			{
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
			};
			foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "Player.dll"), "--commands", file, "--quiet" })
				psi.ArgumentList.Add(a);
			psi.Environment["UNITY_PREFS_DIR"] = prefs;
			psi.Environment["GAME_SERVER_URL"] = server.Url;
			using (Process p = Process.Start(psi))
			{
				var error = p.StandardError.ReadToEndAsync();
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Assert.DoesNotContain("[exception]", output + error.Result);
				return output;
			}
		}

		/// <summary>The value printed by the first `field` command of that text after the marker.</summary>
		static string Answer(string output, string command, string after = null)
		{
			int from = after == null ? 0 : output.IndexOf("> " + after + "\n");
			int i = output.IndexOf("> " + command + "\n", Math.Max(from, 0));
			Assert.True(from >= 0 && i >= 0, command);
			string line = output.Substring(i + command.Length + 3).Split('\n')[0];
			return line.Substring(line.IndexOf(" = ") + 3);
		}

		/// <summary>Loads the prefs of the folder into this process (to read or set them).</summary>
		static void OpenPrefs(string prefs)
		{
			Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", prefs);
			Engine.Reset();
		}

		/// <summary>The stand-in server, its paths warmed up so the child's first requests answer at once.</summary>
		static GameServer.Server StartServer()
		{
			GameServer.Server server = new GameServer.Server();
			server.Start(0);
			using (HttpClient http = new HttpClient())
			{
				http.GetStringAsync(server.Url + "/").Wait();
				http.PostAsync(server.Url + "/GetRefundsNew", new FormUrlEncodedContent(new Dictionary<string, string> { { "udi", "warmup" } })).Wait();
			}
			return server;
		}

		/// <summary>A returning player: past the tutorial match, with a name.</summary>
		static string Returning(Action more = null)
		{
			string prefs = Harness.NewPrefsDir();
			OpenPrefs(prefs);
			PlayerPrefs.SetInt("tutorialOn", 1);
			PlayerPrefs.SetString("PlayerName", "Hawk");
			if (more != null)
				more();
			PlayerPrefs.Save();
			return prefs;
		}

		[Fact]
		public void NewPlayerGoesFromSplashAndLogoThroughSignInToNameBonusAndTutorialMatch()
		{
			GameServer.Server server = StartServer();
			try
			{
				string prefs = Harness.NewPrefsDir();
				string output = Play(prefs, server, new[] {
					"wait 3", "field logicScript.menuState",
					"wait 6", "field logicScript.menuState", "field showNoGameCenterObj Canvas.gameObject.activeSelf" },
					ToMenu, new[] {
					"field nameEntryCanvas Canvas.gameObject.activeSelf",
					"call logicScript logicScript.handleNameEntry",		// left empty: the Play Games name
					"field showDailyBonus Transform.gameObject.activeSelf",
					"call logicScript logicScript.handleDailyBonus",
					"field LoadManager.sceneToLoad", "scene" });
				Assert.Equal("0", Answer(output, "field logicScript.menuState"));		// splash
				Assert.Equal("1", Answer(output, "field logicScript.menuState", "wait 6"));	// logo
				Assert.Equal("true", Answer(output, "field showNoGameCenterObj Canvas.gameObject.activeSelf"));
				Assert.Equal("true", Answer(output, "field nameEntryCanvas Canvas.gameObject.activeSelf"));
				Assert.Equal("true", Answer(output, "field showDailyBonus Transform.gameObject.activeSelf"));
				Assert.Equal("\"MultiPlayer\"", Answer(output, "field LoadManager.sceneToLoad"));
				Assert.Contains("scenes: LoadingScene", output);
				OpenPrefs(prefs);
				Assert.True(PlayerPrefs.HasKey("PlayerID"));
				Assert.Matches("^Player[0-9]{4}$", PlayerPrefs.GetString("PlayerName"));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void NameWithAListedWordIsRefusedAndACleanOneSaved()
		{
			using (var s = Harness.Start("Start"))
			{
				s.Run("wait 1");
				logicScript menu = GameObject.Find("logicScript").GetComponent<logicScript>();
				foreach (string bad in new[] { "Stupid", "BigIdiot" })	// a whole-name word, a part word
				{
					menu.nameEntryText.text = bad;
					s.Run("call logicScript logicScript.handleNameEntry");
					Assert.True(menu.popupErrorForNameEntry.activeSelf);
					Assert.False(PlayerPrefs.HasKey("PlayerName"));
					s.Run("call logicScript logicScript.handleNameEntryPopup");
				}
				menu.nameEntryText.text = "Hawk";
				s.Run("call logicScript logicScript.handleNameEntry");
				Assert.False(menu.popupErrorForNameEntry.activeSelf);
				Assert.Equal("Hawk", PlayerPrefs.GetString("PlayerName"));
				Assert.Equal("Hawk", Main.playerName);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void DailyBonusPaysEachDayOnceThenThePlayMenuOpens()
		{
			GameServer.Server server = StartServer();
			try
			{
				string prefs = Returning();
				string[] claimTwice = { "field showDailyBonus Transform.gameObject.activeSelf",
					"call logicScript logicScript.handleDailyBonus", "call logicScript logicScript.handleDailyBonus",
					"field logicScript.menuState" };
				// Day 0: two thermals on top of the three a new profile has.
				string output = Play(prefs, server, ToMenu, claimTwice);
				Assert.Equal("true", Answer(output, "field showDailyBonus Transform.gameObject.activeSelf"));
				Assert.Equal("2", Answer(output, "field logicScript.menuState"));
				OpenPrefs(prefs);
				Assert.Equal(5, ObscuredPrefs.GetInt("totalThermalOwned"));
				Assert.Equal(1, ObscuredPrefs.GetInt("Bonus0Claimed"));

				// The next day (server date): day 1's 650 coins, once.
				server.ClockOffset = TimeSpan.FromDays(1);
				output = Play(prefs, server, ToMenu, claimTwice);
				Assert.Equal("true", Answer(output, "field showDailyBonus Transform.gameObject.activeSelf"));
				Assert.Equal("2", Answer(output, "field logicScript.menuState"));
				OpenPrefs(prefs);
				Assert.Equal(1, ObscuredPrefs.GetInt("DailyBonusDay"));
				Assert.Equal(1, ObscuredPrefs.GetInt("Bonus1Claimed"));
				Assert.Equal(650, ObscuredPrefs.GetInt("totalCoins"));

				// The same day again: no panel, the play menu at once.
				output = Play(prefs, server, ToMenu, new[] { "field showDailyBonus Transform.gameObject.activeSelf", "field logicScript.menuState" });
				Assert.Equal("false", Answer(output, "field showDailyBonus Transform.gameObject.activeSelf"));
				Assert.Equal("2", Answer(output, "field logicScript.menuState"));
				OpenPrefs(prefs);
				Assert.Equal(650, ObscuredPrefs.GetInt("totalCoins"));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void DailyMissionsShowPayWhenDoneAndRollOverAfterADay()
		{
			GameServer.Server server = StartServer();
			try
			{
				// Three games played (missions on), the mission period started now (server time).
				string prefs = Returning(() => {
					PlayerPrefs.SetInt("totalGamesPlayed", 3);
					PlayerPrefs.SetString("ServerDateTimeLocal", DateTime.UtcNow.ToString());
					PlayerPrefs.SetString("MissionStartDateTime", server.Now.ToString());
				});
				string[] toMainPage = { "call logicScript logicScript.handleDailyBonus",
					"call logicScript logicScript.handlePlayMenuPlayButton", "wait 3" };
				string[] missions = { "field mission1String Text.text", "field mission2String Text.text",
					"field mission3CounterString Text.text", "field timeForDailyMission Text.text" };
				string output = Play(prefs, server, ToMenu, toMainPage, missions, new[] {
					// The match's end completes "Play a death match"; back in the menu its tick shows.
					"call Main Main.menuAchievements.SetAchievement 0 0", "load Start", "wait 8",
					"field mission1TickMark Transform.gameObject.activeSelf" });
				Assert.Equal("\"Play X Death Match\"", Answer(output, "field mission1String Text.text"));
				Assert.Equal("\"10 X Limb Shots\"", Answer(output, "field mission2String Text.text"));
				Assert.Equal("\"0/20\"", Answer(output, "field mission3CounterString Text.text"));
				Assert.StartsWith("\"Daily Mission Resets in 23:59:", Answer(output, "field timeForDailyMission Text.text"));
				Assert.Equal("true", Answer(output, "field mission1TickMark Transform.gameObject.activeSelf"));
				OpenPrefs(prefs);
				Assert.Equal(1, ObscuredPrefs.GetInt("totalCash"));
				Assert.Equal(1, PlayerPrefs.GetInt("oneGoldAchievementDisplayDone"));

				// A day and an hour later (server date) the next set shows, its progress cleared.
				server.ClockOffset = TimeSpan.FromHours(25);
				output = Play(prefs, server, ToMenu, toMainPage, missions, new[] { "field mission1TickMark Transform.gameObject.activeSelf" });
				Assert.Equal("\"Use X Pills 2 Pills\"", Answer(output, "field mission1String Text.text"));
				Assert.Equal("\"win 6 deathmatches\"", Answer(output, "field mission2String Text.text"));
				Assert.Equal("false", Answer(output, "field mission1TickMark Transform.gameObject.activeSelf"));
				OpenPrefs(prefs);
				Assert.Equal(1, PlayerPrefs.GetInt("currentAchievementSetId"));
				Assert.Equal(0, PlayerPrefs.GetInt("oneGoldAchievementAchieved"));
				Assert.Equal(1, ObscuredPrefs.GetInt("totalCash"));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void MissionSetStartsAtTheFirstMenuAndStepsByOneAfterItsDay()
		{
			GameServer.Server server = StartServer();
			try
			{
				// Missions switch on at a launch's first menu, before the server answers (its last
				// answer was days ago); back at the menu (as after a match) the set is still the first.
				string prefs = Returning(() => {
					PlayerPrefs.SetInt("totalGamesPlayed", 3);
					PlayerPrefs.SetString("ServerDateTimeLocal", DateTime.UtcNow.AddDays(-3).ToString());
				});
				string[] backToMenu = { "wait 2", "load Start", "wait 3", "field Main.menuAchievements.currentAchievementSetId" };
				Assert.Equal("0", Answer(Play(prefs, server, backToMenu), "field Main.menuAchievements.currentAchievementSetId"));
				OpenPrefs(prefs);
				Assert.True(Math.Abs((DateTime.Parse(PlayerPrefs.GetString("MissionStartDateTime")) - DateTime.UtcNow).TotalMinutes) < 1);

				// Two days later by both clocks (the device's as Initialize last saw it): one step.
				PlayerPrefs.SetString("DailyMissionExitTime", DateTime.UtcNow.AddHours(-25).ToString());
				PlayerPrefs.Save();
				server.ClockOffset = TimeSpan.FromHours(49);
				Assert.Equal("1", Answer(Play(prefs, server, backToMenu), "field Main.menuAchievements.currentAchievementSetId"));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void XpRaisesTheRankAndTheBarRankNameAndStarsFollow()
		{
			using (var s = Harness.Start("Start"))
			{
				s.Run("wait 1");
				// A match's end adds its XP; the menu then opens again.
				Main.SetTotalXP(Main.GetTotalXP() + 60);		// rank 0 needs 50: rank 1, 10 XP kept
				Assert.Equal(1, PlayerPrefs.GetInt("levelNumber"));
				Main.SetTotalXP(Main.GetTotalXP() + 140);		// rank 1 needs 50 (100 - 50): rank 2, 100 kept
				Assert.Equal(2, Main.achievements.levelNumber);
				Assert.Equal(2, PlayerPrefs.GetInt("levelNumber"));
				Assert.Equal(100, Main.GetTotalXP());
				s.Run("load Start");
				s.Run("wait 1");
				logicScript menu = GameObject.Find("logicScript").GetComponent<logicScript>();
				Assert.Equal("100 / 200 XP", menu.rankXPText.text);		// rank 2 spans 300 - 100
				Assert.Equal(0.5f, menu.rankXPSlider.value, 3);
				Assert.Equal("[3] PFC", menu.topBarRankNameText.text);
				Assert.Equal(5, Array.FindAll(menu.starfillBg, g => g.activeSelf).Length);	// levelStars[2]
				Assert.Empty(Engine.Exceptions);
			}
		}
	}
}
