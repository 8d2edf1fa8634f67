// The jobs that talk to the game's own servers, each against the stand-in server started
// in-process on a free port, with GAME_SERVER_URL pointing at it for the test's duration. Sign-in
// is the sign-in prompt's button (this device's Play Games account); a returning player is stated through prefs.
using System;
using System.Net.Http;
using System.Threading;
using CodeStage.AntiCheat.ObscuredTypes;
using Player;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class ServerJobsTests
	{
		/// <summary>The stand-in server on a free port; GAME_SERVER_URL points at it until Dispose.</summary>
		sealed class ServerScope : IDisposable
		{
			public readonly GameServer.Server Server = new GameServer.Server();
			readonly string previous = Environment.GetEnvironmentVariable("GAME_SERVER_URL");

			public ServerScope()
			{
				Server.Start(0);
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Url);
			}

			/// <summary>A GET as another client would send it (e.g. another player's score post).</summary>
			public void Get(string pathAndQuery)
			{
				using (var http = new HttpClient())
					http.GetStringAsync(Server.Url + pathAndQuery).Wait();
			}

			public void Dispose()
			{
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", previous);
				Server.Stop();
			}
		}

		static logicScript Menu()
		{
			return GameObject.Find("logicScript").GetComponent<logicScript>();
		}

		static Main MainScript()
		{
			return GameObject.FindGameObjectWithTag("MainScript").GetComponent<Main>();
		}

		/// <summary>Starts the game on the prefs folder. A new folder resets the game's statics (Harness);
		/// a second start on the same folder (a relaunch) sets those these jobs read as a new process has them.</summary>
		static Session Launch(string prefs)
		{
			Main.firstTimeForMenu = true;
			Main.serverDateTime = default(DateTime);
			Main.bonusClaimed = 0;
			Main.promotionFlag = 1;
			Main.showNoInternetDialog = false;
			Main.showRestoreProfile = false;
			Main.restoreCancel = false;
			Main.leaderboardUpdated = false;
			Main.globalLeaderboardUpdate = false;
			return Harness.Start("Start", prefs);
		}

		/// <summary>Signs in to Play Games by the sign-in prompt's button, until the sign-in's restore
		/// check has its answer: a backup offered, or none (then StoredProfile2 is kept).</summary>
		static void SignIn(Session s)
		{
			s.Run("call logicScript logicScript.authenticateGameCenter");
			Until(s, () => PlayerPrefs.HasKey("TmpPlayerName") && (PlayerPrefs.HasKey("StoredProfile2") || Main.showRestoreProfile));
		}

		/// <summary>Runs frames until the condition holds (the server answers in real time).</summary>
		static void Until(Session s, Func<bool> done)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(10);
			while (!done() && DateTime.UtcNow < end)
			{
				s.Run("frames 1");
				Thread.Sleep(2);
			}
			Assert.True(done());
		}

		static string Device16
		{
			get { return SystemInfo.deviceUniqueIdentifier.Substring(0, 16); }
		}

		[Fact]
		public void WithoutTheServerTheNoInternetDialogShowsAndItsRetryGoesOnOnceTheServerIsThere()
		{
			string previous = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
			try
			{
				using (var s = Launch(Harness.NewPrefsDir()))
				{
					s.Run("wait 9");	// the studio logo, then the game logo's connection check
					Assert.True(Main.showNoInternetDialog);
					Assert.True(Menu().showNoInternetObj.gameObject.activeSelf);

					using (var server = new ServerScope())
					{
						int probes = 0;
						server.Server.Log = line => { if (line.StartsWith("GET / ")) Interlocked.Increment(ref probes); };
						// The retry signs in again from scratch and checks the connection.
						s.Run("call logicScript logicScript.noInternetRetry");
						Until(s, () => probes > 0);
						Assert.False(Menu().showNoInternetObj.gameObject.activeSelf);
						// The menu goes on past the logo: a new player is asked for a name.
						Until(s, () => Menu().nameEntryCanvas.gameObject.activeSelf);
						Assert.False(Main.showNoInternetDialog);
						Assert.False(Menu().showNoInternetObj.gameObject.activeSelf);
					}
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", previous);
			}
		}

		[Fact]
		public void DailyBonusAndDailyMissionsGoByTheServersDate()
		{
			using (var server = new ServerScope())
			{
				// A returning player (signed in before, restore check done, 5 matches played) who
				// took today's bonus and started today's missions an hour ago, by the device clock.
				string prefs = Harness.NewPrefsDir();
				using (var s = Launch(prefs))
				{
					SignIn(s);
					PlayerPrefs.SetString("PlayerName", "Hawk");
					PlayerPrefs.SetInt("StoredProfile2", 1);
					Main.playerStats.SetTotalGamesPlayed(5);
					PlayerPrefs.SetString("MissionStartDateTime", DateTime.UtcNow.AddHours(-1).ToString());
					ObscuredPrefs.SetString("DailyBonusDate", DateTime.UtcNow.AddDays(-2).ToString());
					ObscuredPrefs.SetString("LastBonusDate", DateTime.UtcNow.ToString());
					ObscuredPrefs.SetInt("DailyBonusDay", 2);
					s.Quit();
				}
				// The server's clock is two days ahead of the device's.
				server.Server.ClockOffset = TimeSpan.FromDays(2);
				using (var s = Launch(prefs))
				{
					SignIn(s);
					Until(s, () => Main.serverDateTime.Year > 1);
					Assert.True(Math.Abs((Main.serverDateTime - server.Server.Now).TotalMinutes) < 1);

					// The restore check is done, so the menu goes on to the daily bonus: due by the server.
					Until(s, () => Menu().showDailyBonus.activeSelf);
					Assert.Equal(3, ObscuredPrefs.GetInt("DailyBonusDay"));
					Assert.Equal(server.Server.Now.Date, DateTime.Parse(ObscuredPrefs.GetString("LastBonusDate")).Date);

					// Back at the menu (as after a match) the missions' day is over by the server's
					// clock: the next set, started on the server's timeline.
					s.Run("load Start");
					s.Run("wait 1");
					Assert.NotEqual(0, Main.menuAchievements.GetCurrentSetId());
					Assert.True(DateTime.Parse(PlayerPrefs.GetString("MissionStartDateTime")) > DateTime.UtcNow.AddDays(1));
					Assert.NotEqual("", Menu().mission1String.text);
				}
			}
		}

		[Fact]
		public void ScorePostedAfterAMatchShowsOnTheBoardsWithTheLeaguePromotion()
		{
			using (var server = new ServerScope())
			{
				string prefs = Harness.NewPrefsDir();
				string me;
				using (var s = Launch(prefs))
				{
					SignIn(s);
					Main main = MainScript();
					me = PlayerPrefs.GetString("PlayerID");
					// Another player, a Facebook friend, has posted this week.
					server.Get("/scorePost?uid=g-ace&una=Ace&usw=12&usk=30&ura=4&ups=2500&ufi=" + Uri.EscapeDataString(main.Encrypt("fb-ace")));
					// A returning player (signed in and restored his cloud profile before), who logs in to
					// Facebook by the play menu's button (its popup, then the login): the user's id is kept.
					PlayerPrefs.SetString("PlayerName", "Hawk");
					PlayerPrefs.SetInt("StoredProfile2", 2);
					s.Run("call logicScript logicScript.handlePlayMenuFacebookButton");
					s.Run("wait 1");
					s.Run("call logicScript logicScript.connectToFacebookAlt");
					Until(s, () => PlayerPrefs.HasKey("FB_ID"));
					// The match end (MultiplayerScript.RoundReset): the score is kept, then posted with the id; the
					// first post after the login loads the friends' board: the friend and the player.
					Main.playerStats.setBestScore(1500);
					main.postScoreFB(1);
					Until(s, () => main.lstFriendsWeekly != null);
					Assert.Equal(2, main.lstFriendsWeekly.Count);
					Assert.NotNull(server.Server.Score(me));
					s.Quit();
				}
				using (var s = Launch(prefs))
				{
					// A relaunch: the boot loads the friends' board for the kept FB_ID; the sign-in the global one.
					SignIn(s);
					Until(s, () => MainScript().lstGlobal != null && MainScript().lstFriendsWeekly != null);
					s.Run("load Start");				// the menu, as after a match
					s.Run("wait 1");
					logicScript menu = Menu();

					// The global board: Ace first, the player second (highlighted), Bronze Squad II.
					Text[] row = menu.globalLeaderBoardItemObj[1].GetComponentsInChildren<Text>();
					Assert.Equal(new[] { "2", "Hawk", "1500" }, new[] { row[0].text, row[1].text, row[2].text });
					Assert.Equal(new Color(1f, 0.64f, 0f), row[1].color);
					Assert.Equal("Ace", menu.globalLeaderBoardItemObj[0].GetComponentsInChildren<Text>()[1].text);
					Assert.Equal("Bronze Squad II", menu.LeaderboardName.GetComponent<Text>().text);
					// The friends' board: both friends by wins.
					Assert.Equal(2, menu.leaderBoardItemObj.Length);
					Assert.Equal("Ace", menu.leaderBoardItemObj[0].GetComponentsInChildren<Text>()[1].text);
					Assert.Equal("Hawk", menu.leaderBoardItemObj[1].GetComponentsInChildren<Text>()[1].text);

					// 1500 this week moved the player up from Bronze III: the promotion popup; its OK keeps it.
					Assert.True(menu.promotionCanvas.gameObject.activeSelf);
					Assert.Equal("Bronze II", menu.promotionLeagueName.GetComponent<Text>().text);
					s.Run("call logicScript logicScript.handleOkForPromotion");
					Assert.False(menu.promotionCanvas.gameObject.activeSelf);
					Assert.Equal(8, PlayerPrefs.GetInt("PromotionLBNo"));
				}
			}
		}

		[Fact]
		public void RefundStoredForThisDevicePopsUpInTheMenuAndItsOkCreditsItOnce()
		{
			using (var server = new ServerScope())
			{
				server.Server.AddRefund(Device16, "500", "1");	// 500 coins
				string prefs = Harness.NewPrefsDir();
				int coins;
				using (var s = Launch(prefs))
				{
					s.Run("wait 1");
					coins = Main.GetTotalCoins();
					s.Run("load Start");		// the menu, as after a match
					Until(s, () => Menu().rewardCanvas.gameObject.activeSelf);
					Assert.Equal("500 Coins.", Menu().rewardText.text);
					s.Run("call logicScript logicScript.handleOkForReward");
					Assert.False(Menu().rewardCanvas.gameObject.activeSelf);
					Assert.Equal(coins + 500, Main.GetTotalCoins());
					// No board has answered (never signed in): no league popup follows.
					s.Run("wait 1");
					Assert.False(Menu().promotionCanvas.gameObject.activeSelf);
					s.Quit();
				}
				using (var s = Launch(prefs))
				{
					Until(s, () => Main.serverDateTime.Year > 1);
					s.Run("load Start");
					s.Run("wait 2");
					Assert.False(Menu().rewardCanvas.gameObject.activeSelf);
					Assert.Equal(coins + 500, Main.GetTotalCoins());
					Assert.Equal("1", MainScript().localRefund[0].refund_claimed);
				}
			}
		}

		[Fact]
		public void RankRefundIsKeptAfterARestart()
		{
			using (var server = new ServerScope())
			{
				server.Server.AddRefund(Device16, "5", "4");	// rank 5
				string prefs = Harness.NewPrefsDir();
				using (var s = Launch(prefs))
				{
					s.Run("wait 1");
					s.Run("load Start");
					Until(s, () => Menu().rewardCanvas.gameObject.activeSelf);
					s.Run("call logicScript logicScript.handleOkForReward");
					Assert.Equal(5, Main.achievements.levelNumber);
					s.Quit();
				}
				using (var s = Launch(prefs))
					Assert.Equal(5, Main.achievements.levelNumber);
			}
		}

		[Fact]
		public void SavedProfileIsBackedUpAndANewInstallOffersItsRestore()
		{
			using (var server = new ServerScope())
			{
				using (var s = Launch(Harness.NewPrefsDir()))
				{
					// A new player signs in at the logo: no backup to restore yet.
					SignIn(s);
					Main.SetTotalCoins(4571);
					// The name entry saves the profile, and with it the cloud backup.
					s.Run("call nameEntryText Text.set_text Hawk");
					s.Run("call logicScript logicScript.handleNameEntry");
					Until(s, () => server.Server.Profile(SystemInfo.deviceUniqueIdentifier) != null);
					Assert.Contains("\"PlayerName\":\"Hawk\"", server.Server.Profile(SystemInfo.deviceUniqueIdentifier));
					// Back at the menu, later purchases are backed up too: the first barrel upgrade (250
					// coins), then its finish at once for cash.
					PlayerPrefs.SetInt("tutorialOn", 1);
					Main.SetTotalCash(10);
					s.Run("load Start");
					s.Run("wait 3");
					s.Run("call logicScript logicScript.handleMainUpgradesButton");
					s.Run("wait 1");
					s.Run("call logicScript logicScript.handleUpgradeOnSoldierBarrel");
					s.Run("frames 2");
					s.Run("call logicScript logicScript.handleRightPanelBuyItemClick");
					s.Run("wait 1.2");
					s.Run("call logicScript logicScript.handleUpgradeOnSoldierBarrel");
					s.Run("call logicScript logicScript.handleRightPanelBuyItemClick");
					Until(s, () => server.Server.Profile(SystemInfo.deviceUniqueIdentifier).Contains("\"Gun0BarrelUpgrade0\":1"));
					Assert.Contains("\"coins\":4321", server.Server.Profile(SystemInfo.deviceUniqueIdentifier));
				}
				// A new install on the same device: signing in finds the backup and offers it.
				using (var s = Launch(Harness.NewPrefsDir()))
				{
					Assert.NotEqual(4321, Main.GetTotalCoins());
					SignIn(s);
					Until(s, () => Menu().restoreProfileCanvas.gameObject.activeSelf);
					Assert.Equal("Hawk", Menu().storedProfileName.text);
					s.Run("call logicScript logicScript.handleRestoreProfileStored");
					Assert.False(Main.showRestoreProfile);
					Assert.Equal(4321, Main.GetTotalCoins());
					Assert.Equal("Hawk", PlayerPrefs.GetString("PlayerName"));
					Assert.Equal(2, PlayerPrefs.GetInt("StoredProfile2"));
				}
			}
		}

		[Fact]
		public void OffensiveNameOnTheGlobalBoardIsReported()
		{
			using (var server = new ServerScope())
			{
				using (var s = Launch(Harness.NewPrefsDir()))
				{
					server.Get("/scorePost?uid=g-rude&una=Rude&ura=2&ups=900");
					SignIn(s);
					Until(s, () => MainScript().lstGlobal != null);
					s.Run("load Start");
					s.Run("wait 1");
					// The row's name opens the player's profile; its report button, then the report's.
					s.Run("call \"globalScrollViewViewPort/scrollViewGlobal(Clone)/globalLeaderboardItem(Clone)/Name\" Button.onClick.Invoke");
					Assert.Equal("Rude.", Menu().offensiveNameText.text);
					s.Run("call offensiveButton Button.onClick.Invoke");
					s.Run("call reportAbuseButton Button.onClick.Invoke");
					Until(s, () => server.Server.OffensiveReports.Count > 0);
					Assert.Equal(new[] { PlayerPrefs.GetString("PlayerID"), "g-rude", "Rude" }, server.Server.OffensiveReports[0]);
				}
			}
		}

		[Fact]
		public void NotificationRegistrationReachesTheServer()
		{
			using (var server = new ServerScope())
			{
				string prefs = Harness.NewPrefsDir();
				using (var s = Launch(prefs))
				{
					s.Run("wait 1");
					PlayerPrefs.SetString("PlayerID", MainScript().Encrypt("g-hawk"));
					PlayerPrefs.SetString("PlayerName", "Hawk");
					s.Quit();
				}
				using (var s = Launch(prefs))
				{
					Main main = MainScript();
					string udi = main.Encrypt(PlayerPrefs.GetString("PlayerID"));
					Until(s, () => server.Server.NotificationId(udi) != null);
					Assert.Equal("stand-in-registration-id", PlayerPrefs.GetString("NotifID"));
					Assert.Equal("stand-in-registration-id", main.Decrypt(server.Server.NotificationId(udi)));
				}
			}
		}
	}
}
