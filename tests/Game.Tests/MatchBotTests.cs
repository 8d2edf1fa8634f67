// The match against the bot (single player): a returning player's play menu Play
// loads the match against the bot (Fight looks for a second player only); the bot shoots back; the player scopes, pans onto the
// bot and fires until the match ends; the result pays coins and XP, the rank-up screen its reward,
// and Next returns to the menu.
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MatchBotTests
	{
		/// <summary>The play menu's Play loads a match against the bot.</summary>
		static MultiplayerScript StartBotMatch(Session s)
		{
			s.Run("wait 3");
			s.Run("call logicScript logicScript.handlePlayButton");
			s.Run("wait 40");
			Assert.Equal("MultiPlayer", Engine.LoadedScenes[0]);
			Assert.True(Main.isSinglePlayer);
			return GameObject.FindGameObjectWithTag("Player").GetComponent<MultiplayerScript>();
		}

		/// <summary>Scope in (once), pan the bot's chest onto the scope's aim mark by drags, fire.</summary>
		internal static void AimAndFire(Session s, MultiplayerScript ms)
		{
			if (!ms.GetScopeStatus())
			{
				s.Run("call InGameMenu InGameMenu.handleScopeButton");
				s.Run("wait 2");
			}
			for (int i = 0; i < 6; i++)
			{
				Vector3 e = Camera.main.WorldToScreenPoint(ms.getOpponentTransform().position + new Vector3(0, 1.2f, 0));
				Vector3 a = new Vector3(Camera.main.WorldToScreenPoint(ms.windOffsetScopePos).x, Camera.main.WorldToScreenPoint(ms.distanceOffsetScopePos).y, 0);
				s.Run("drag 640 360 " + (640 + (int)((e.x - a.x) * 0.3f)) + " " + (360 + (int)((e.y - a.y) * 0.3f)) + " 10");
				s.Run("wait 1");
			}
			s.Run("call InGameMenu InGameMenu.handleFireButton");
			s.Run("wait 2");
		}

		[Fact]
		public void BotMatchShootsBackAndEndsInTheResultWithItsPayout()
		{
			using (Session s = Harness.Start("Start", Harness.Profile()))
			{
				UnityEngine.Random.InitState(1);
				MultiplayerScript ms = StartBotMatch(s);
				int lowestHealth = 100;
				for (int shot = 0; shot < 20 && !Main.GetIsResultScreenOn(); shot++)
				{
					while ((ms.GetRoundStarted() || ms.displayWinMessage) && !Main.GetIsResultScreenOn())
						s.Run("wait 1");
					if (Main.GetIsResultScreenOn())
						break;
					AimAndFire(s, ms);
					lowestHealth = Math.Min(lowestHealth, Main.playerHealth);
					s.Run("wait 3");
				}
				// On this seed the bot kills the player in round 2; the player takes rounds 1 and 3.
				Assert.Equal(0, lowestHealth);
				Assert.Equal(2, ms.GetWinRoundCount());
				s.Run("wait 10");
				Assert.Equal("VICTORY", ms.resultPanelHeadingText.text);
				Assert.Equal(ms.resultPanelTotalWonCoinsValueText.text, Main.GetTotalCoins().ToString());
				Assert.Equal(4, PlayerPrefs.GetInt("TotalFuel"));
				Assert.Equal(1, PlayerPrefs.GetInt("MatchesWon"));
				// PlayerStats: two kills, each after a first wounding hit, the win, the bot match, the streak.
				Assert.Equal(2, Main.playerStats.GetTotalKills());
				Assert.Equal(2, Main.playerStats.GetTotalInjuredKills());
				Assert.Equal(1, Main.playerStats.GetTotalWins());
				Assert.Equal(1, Main.playerStats.GetTotalMatchesVsBots());
				Assert.Equal(1, PlayerPrefs.GetInt("WinSpree"));
				// The win's 50 XP reach rank 1: the XP bar counts within rank 1's span, as the menu's;
				// Next opens the rank-up screen and its reward.
				Assert.Equal(1, PlayerPrefs.GetInt("levelNumber"));
				Assert.Equal(Main.GetTotalXP() + " / " + (Main.xpRequired[1] - Main.xpRequired[0]), ms.resultPanelXpSliderText.text);
				int coins = Main.GetTotalCoins();
				s.Run("call MultiplayerScript MultiplayerScript.handleResultsPanelNext");
				s.Run("wait 15");
				Assert.True(ms.showRankUpScreenStatus);
				Assert.Equal(coins + 500, Main.GetTotalCoins());
				Assert.Equal(Main.maxFuelCount, PlayerPrefs.GetInt("TotalFuel"));
				s.Run("call MultiplayerScript MultiplayerScript.handleRankUpPanelNext");
				s.Run("wait 8");
				Assert.Equal("Start", Engine.LoadedScenes[0]);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void ARankUpPastRankOneKeepsTheRestOfTheRewardForTheNewRank()
		{
			// Rank 1 (span 50) with 40 XP: the win's 60 XP finish it with 10 and leave 50 in rank 2.
			using (Session s = Harness.Start("Start", Harness.Profile(() => { PlayerPrefs.SetInt("levelNumber", 1); ObscuredPrefs.SetInt("totalXP", 40); })))
			{
				UnityEngine.Random.InitState(1);
				MultiplayerScript ms = StartBotMatch(s);
				PlayToTheResult(s, ms);
				s.Run("call MultiplayerScript MultiplayerScript.handleResultsPanelNext");
				s.Run("wait 15");
				Assert.True(ms.showRankUpScreenStatus);
				Assert.Equal(2, Main.achievements.levelNumber);
				Assert.Equal(50, Main.GetTotalXP());
				Assert.Equal(50, Main.xpRewardThisMatch);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void ScottSxEquippedPlaysARoundOfTheBotMatch()
		{
			// The match skins the Scott SX's body through the second material of its renderers.
			// (Main keeps the stored guns when their upgrade table is there.)
			string dir = Harness.Profile(() =>
			{
				PlayerPrefs.SetInt("Gun1BarrelUpgrade0", 0);
				PlayerPrefs.SetInt("GunsOwned1", 1);
				PlayerPrefs.SetInt("currentGunId", 1);
				PlayerPrefs.SetInt("currentEquippedGunId", 1);
			});
			using (Session s = Harness.Start("Start", dir))
			{
				UnityEngine.Random.InitState(1);
				MultiplayerScript ms = StartBotMatch(s);
				Assert.Equal(Main.GUN_SSX, Main.GetCurrentGunId());
				while (ms.GetRoundStarted())
					s.Run("wait 1");
				AimAndFire(s, ms);
				for (int i = 0; i < 60 && ms.roundCount == 1; i++)
					s.Run("wait 1");
				Assert.Equal(2, ms.roundCount);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void ModeSelectionSinglePlayerButtonReachesTheBotMatchThroughTheLoadingScene()
		{
			using (Session s = Harness.Start("Start", Harness.Profile()))
			{
				s.Run("wait 3");
				s.Run("load ModeSelection");
				s.Run("frames 2");
				Assert.Equal("pressed 'SinglePlayer'", s.Run("gui SinglePlayer"));
				Assert.Equal("LoadingScene", Engine.LoadedScenes[0]);
				s.Run("wait 6");
				Assert.Equal("MultiPlayer", Engine.LoadedScenes[0]);
				Assert.True(Main.isSinglePlayer);
				Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<MultiplayerScript>().getSinglePlayer());
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void HudScopeWindReadoutPillThermalMagazineAndSilhouettes()
		{
			// Five wins bring the wind and distance readout; two pills and the three thermals.
			string dir = Harness.Profile(() => { PlayerPrefs.SetInt("totalWins", 6); ObscuredPrefs.SetInt("totalPills", 2); });
			using (Session s = Harness.Start("Start", dir))
			{
				UnityEngine.Random.InitState(1);
				MultiplayerScript ms = StartBotMatch(s);
				InGameMenu m = ms.inGameMenuRefScript;
				while (ms.GetRoundStarted())
					s.Run("wait 1");
				Assert.True(ms.GetBinocularStatus());
				s.Run("call InGameMenu InGameMenu.handleScopeButton");
				s.Run("wait 3");
				Assert.True(ms.GetScopeStatus());
				Assert.True(Camera.main.fieldOfView < 11f);
				// The wind and distance readout types itself in the scope.
				Assert.StartsWith("Wind", m.windText.text);
				Assert.EndsWith(" M", m.distanceText.text);
				// Zoom out to the binoculars, and back into the scope.
				s.Run("call InGameMenu InGameMenu.handleScopeOutButton");
				s.Run("wait 2");
				Assert.True(ms.GetBinocularStatus());
				s.Run("call InGameMenu InGameMenu.handleScopeButton");
				s.Run("wait 3");
				Assert.True(ms.GetScopeStatus());
				s.Run("call InGameMenu InGameMenu.handleSteadyPillButton");
				Assert.True(Main.steadyPillOn);
				Assert.Equal(1, Main.GetTotalPills());
				s.Run("call InGameMenu InGameMenu.handleThermalButton");
				Assert.True(Main.thermalActiveStatus);
				Assert.False(RenderSettings.fog);
				Assert.Equal("2", m.totalThermalCountText.text);
				s.Run("wait 11");
				Assert.False(Main.thermalActiveStatus);
				Assert.True(RenderSettings.fog);
				// Three shots empty the magazine (the shot also ends the pill); the reload fills it again.
				for (int shot = 0; shot < 3; shot++)
				{
					s.Run("call InGameMenu InGameMenu.handleFireButton");
					s.Run("wait 2.5");
				}
				Assert.False(Main.steadyPillOn);
				Assert.Equal(0, ms.gunCapacity);
				Assert.True(ms.reload);
				s.Run("wait 4");
				Assert.Equal(3, ms.gunCapacity);
				Assert.False(ms.reload);
				// The bot has hit the player meanwhile: the player's silhouette names the zone.
				Assert.True(Main.playerHealth < 100);
				Assert.NotEqual("", m.playerSilHitAreaText.text);
				Assert.Empty(Engine.Exceptions);
			}
		}

		// The rest of the match's jobs.

		/// <summary>Aim and fire, shot after shot, until the match's result screen is up.</summary>
		static void PlayToTheResult(Session s, MultiplayerScript ms)
		{
			for (int shot = 0; shot < 20 && !Main.GetIsResultScreenOn(); shot++)
			{
				while ((ms.GetRoundStarted() || ms.displayWinMessage) && !Main.GetIsResultScreenOn())
					s.Run("wait 1");
				if (!Main.GetIsResultScreenOn())
					AimAndFire(s, ms);
				s.Run("wait 3");
			}
			Assert.True(Main.GetIsResultScreenOn());
		}

		[Fact]
		public void TheBotsHitsCountInTheHitsReceivedStat()
		{
			using (Session s = Harness.Start("Start", Harness.Profile()))
			{
				UnityEngine.Random.InitState(1);
				MultiplayerScript ms = StartBotMatch(s);
				for (int i = 0; i < 60 && ms.thisLevelHitsReceiveCount == 0; i++)
					s.Run("wait 1");
				Assert.True(ms.thisLevelHitsReceiveCount > 0);
				Assert.Equal(ms.thisLevelHitsReceiveCount, Main.playerStats.GetTotalHitsReceived());
				Assert.Equal(ms.thisLevelHitsReceiveCount, PlayerPrefs.GetInt("totalHitsReceived"));
			}
		}

		[Fact]
		public void TheBotsShotPlaysItsFireClipAndFliesItsTracerToThePlayer()
		{
			using (Session s = Harness.Start("Start", Harness.Profile()))
			{
				UnityEngine.Random.InitState(1);
				MultiplayerScript ms = StartBotMatch(s);
				for (int i = 0; i < 1800 && !Main.enemyFirstShotFired; i++)
					s.Run("frames 1");
				s.Run("frames 1");
				Assert.EndsWith("fire", ms.getOpponentTransform().GetComponent<Animator>().currentStateName);
				Assert.True(ms.bulletTrailEnemy.activeSelf);
				float before = Vector3.Distance(ms.GetOpponentPosition(), ms.getPlayerTransform().position);
				s.Run("wait 0.5");
				Assert.True(Vector3.Distance(ms.bulletTrailEnemy.transform.position, ms.getPlayerTransform().position) < before);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void TheMatchsEndUnlocksPlayGamesAchievementsAndPaysTheDailyMission()
		{
			// Ten games played: achvScript's ten-games achievement, and the daily missions are on (from 3).
			using (Session s = Harness.Start("Start", Harness.Profile(() => PlayerPrefs.SetInt("totalGamesPlayed", 10))))
			{
				System.Collections.Generic.List<string> unlocked = new System.Collections.Generic.List<string>();
				Prime31.GPGManager.unlockAchievementFailedEvent += (id, error) => unlocked.Add(id);
				UnityEngine.Random.InitState(1);
				MultiplayerScript ms = StartBotMatch(s);
				int cash = Main.GetTotalCash();
				PlayToTheResult(s, ms);
				// Signed out, the unlock reaches Play Games and fails there; the game keeps it in its prefs.
				Assert.Equal(1, PlayerPrefs.GetInt("achv4"));
				Assert.Contains("GOOGLE_PLAY_ACHIEVEMENT_ID_04", unlocked);
				// The day's one-gold mission, "play a deathmatch": its toast and its gold.
				Assert.Equal("+1", ms.notificationGoldDisplayText.text);
				Assert.Equal(Main.menuAchievements.GetOneStarAchievement(NewAchievements.NEWACHV_PLAY_1_DEATHMATCH), ms.notificationDisplayText.text);
				Assert.Equal(cash + 1, Main.GetTotalCash());
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void TheBackButtonQuitLeavesTheMatchForTheMenu()
		{
			// The disconnect message's way out is TwoPlayerTests' pause past the limit.
			using (Session s = Harness.Start("Start", Harness.Profile()))
			{
				StartBotMatch(s);
				s.Run("call InGameMenu InGameMenu.handleBackButton");
				s.Run("call InGameMenu InGameMenu.handleBackPopupYesButton");
				s.Run("wait 6");
				Assert.Equal("Start", Engine.LoadedScenes[0]);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void TheTierFollowsTheWinsAndTheSpawnsComeFromItsAreaOfTheRotationsMap()
		{
			// 0 wins, past the 33 threshold, past the 66 one; the rotation's fourth map is industry,
			// whose spawn strip (Main.LevelAreas.cs) is the 33 tier's first area (id 2), the 66 area, the whole map.
			int[] wins = { 0, Main.thirtythreeWinMatchesCount + 1, Main.sixtysixWinMatchesCount + 1 };
			float[,] strip = { { 0, 70 }, { -50, 5 }, { -101, 56 } };
			for (int t = 0; t < 3; t++)
				using (Session s = Harness.Start("Start", Harness.Profile(() => { PlayerPrefs.SetInt("totalWins", wins[t]); PlayerPrefs.SetInt("levelSequentialId", 3); })))
				{
					MultiplayerScript ms = StartBotMatch(s);
					Assert.Equal(new[] { "MultiPlayer", "industry" }, Engine.LoadedScenes);
					Assert.Equal(new[] { t == 0, t == 1 }, new[] { Main.thirtythreeOn, Main.sixtySixOn });
					GameObject[] points = GameObject.FindGameObjectsWithTag("Industry_Player_Stand");
					foreach (Vector3 p in Main.playerPositionsArray)
						Assert.Contains(points, g => g.transform.position == p && p.x > strip[t, 0] && p.x < strip[t, 1]);
					Assert.Contains(ms.getPlayerTransform().position, Main.playerPositionsArray);
					Assert.Empty(Engine.Exceptions);
				}
		}
	}
}
