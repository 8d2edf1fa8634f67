// Rules the menu's jobs rest on, where plain slips had broken them: the profile's
// counters, unlocks and daily mission set across a launch; the daily challenges' targets; a fully
// upgraded T7 part; the refund popup.
using System;
using System.Collections.Generic;
using UnityEngine;
using Player;
using Xunit;

namespace Game.Tests
{
	public class SlipsTests
	{
		static logicScript Logic()
		{
			return GameObject.Find("logicScript").GetComponent<logicScript>();
		}

		[Fact]
		public void ResetCountersUnlocksAndTheDailySetHoldAcrossALaunch()
		{
			string prefs = Harness.NewPrefsDir();
			using (Session s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				// Reset, then a win: the count starts again from zero.
				Main.playerStats.AddTotalWins(5);
				Main.playerStats.AddTotalKills(7);
				Main.playerStats.AddTotalWinsLevels(1, 3);
				Main.playerStats.SetTotalHitsReceived(4);
				Main.playerStats.Reset();
				Main.playerStats.AddTotalWins(1);
				Main.playerStats.AddTotalWinsLevels(1, 1);
				Assert.Equal(1, PlayerPrefs.GetInt("totalWins"));
				Assert.Equal(1, PlayerPrefs.GetInt("levelsTotalWins1"));
				Assert.Equal(0, Main.playerStats.GetTotalKills());

				// The first achievement unlocked, as the match's check stores it.
				PlayerPrefs.SetInt("achv0", 1);

				// The last daily set (missions on after three games), its time long past.
				Main.playerStats.SetTotalGamesPlayed(3);
				Main.menuAchievements.SetCurrentSetId(NewAchievements.achievementIdsSet.GetLength(0) - 1);
				PlayerPrefs.SetString("MissionStartDateTime", DateTime.UtcNow.AddDays(-3).ToString());
				s.Quit();
			}
			using (Session s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				Assert.Equal(1, PlayerPrefs.GetInt("achv0"));
				Assert.Equal(1, Main.playerStats.GetTotalWins());
				Assert.Equal(0, Main.playerStats.GetTotalHitsReceived());
				// The set after the last wraps to the first.
				Assert.Equal(0, Main.menuAchievements.GetCurrentSetId());
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void DailyChallengesAreWonAtTheCountTheirTextsName()
		{
			// Missions on (three games): each set's challenge is counted as the match's events call it.
			using (Session s = Harness.Start("Start", Harness.Profile(() => PlayerPrefs.SetInt("totalGamesPlayed", 3))))
			{
				s.Run("wait 2");
				NewAchievements a = Main.menuAchievements;
				// Set 11's three-gold "dominate 5 matches", set 23's "30 kills", set 21's two-gold
				// "4 kills with a lung shot".
				int[,] cases = { { 11, a.TYPE_THREE_GOLD, NewAchievements.NEWACHV_DOMINATE_5_MATCHES, 5 },
					{ 23, a.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_30_KILLS, 30 },
					{ 21, a.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_LUNGS_SHOT_4_TIMES, 4 } };
				for (int c = 0; c < cases.GetLength(0); c++)
				{
					a.SetCurrentSetId(cases[c, 0]);
					a.ResetAchievementsData();
					for (int i = 1; i < cases[c, 3]; i++)
						a.UpdateAchievement(cases[c, 1], cases[c, 2], 0);
					Assert.False(a.twoGoldAchievementAchieved || a.threeGoldAchievementAchieved);
					a.UpdateAchievement(cases[c, 1], cases[c, 2], 0);
					Assert.True(cases[c, 1] == a.TYPE_TWO_GOLD ? a.twoGoldAchievementAchieved : a.threeGoldAchievementAchieved);
				}
				a.SetCurrentSetId(11);
				a.ResetAchievementsData();
				a.UpdateAchievement(a.TYPE_THREE_GOLD, NewAchievements.NEWACHV_DOMINATE_5_MATCHES, 0);
				Assert.Equal("1/5", a.GetThreeStarCounterString(false));
				a.SetCurrentSetId(21);
				a.ResetAchievementsData();
				a.UpdateAchievement(a.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_LUNGS_SHOT_4_TIMES, 0);
				Assert.Equal("1/4", a.GetTwoStarCounterString(false));
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void AFullyUpgradedT7PartReadsFullyUpgradedAndIsNotChargedAgain()
		{
			string prefs = Harness.NewPrefsDir();
			using (Session s = Harness.Start("Start", prefs))
			{
				s.Run("wait 1");
				Main.SetTotalCoins(100000);
				PlayerPrefs.SetInt("levelNumber", 20);
				PlayerPrefs.SetInt("tutorialOn", 1);
				PlayerPrefs.SetString("PlayerName", "Tester");
				PlayerPrefs.SetInt("GunsOwned4", 1);
				PlayerPrefs.SetInt("currentGunId", Main.GUN_T7);
				PlayerPrefs.SetInt("currentEquippedGunId", Main.GUN_T7);
				for (int k = 0; k < 12; k++)
					PlayerPrefs.SetInt("Gun4ClipUpgrade" + k, 1);
				s.Quit();
			}
			using (Session s = Harness.Menu(prefs))
			{
				try
				{
					s.Run("call logicScript logicScript.handleMainUpgradesButton");
					s.Run("wait 3");	// the soldier's spawn animation, which holds the part buttons
					s.Run("call logicScript logicScript.handleUpgradeOnSoldierClip");
					s.Run("frames 2");
					logicScript m = Logic();
					Assert.Equal(I2.Loc.ScriptLocalization.Fully_Upgraded, m.rightPanelItemNameBottom.text);
					s.Run("call logicScript logicScript.handleRightPanelBuyItemClick");
					s.Run("frames 2");
					Assert.Equal(100000, Main.GetTotalCoins());
					Assert.Empty(Engine.Exceptions);
				}
				finally
				{
					// Main's statics outlive the session in-process: a later new profile starts on gun 0.
					Main.SetCurrentGunId(Main.GUN_AP);
					Main.SetCurrentEquippedGunId(Main.GUN_AP);
				}
			}
		}

		[Fact]
		public void ALocalRefundShowsBeforeAGlobalOneAndEnergyIsSavedOnce()
		{
			string prefs = Harness.NewPrefsDir();
			using (Session s = Harness.Start("Start", prefs))
			{
				s.Run("wait 1");
				PlayerPrefs.SetInt("tutorialOn", 1);
				PlayerPrefs.SetString("PlayerName", "Tester");
				s.Quit();
			}
			using (Session s = Harness.Menu(prefs))
			{
				Main main = GameObject.FindGameObjectWithTag("MainScript").GetComponent<Main>();
				Main.fuelCount = 2;
				main.localRefund = new List<Main.LocalRefund> { new Main.LocalRefund { refund_id = "L1", refund_type = "3", refund_amt = "3", refund_claimed = "0" } };
				main.globalRefund = new List<Main.GlobalRefund> { new Main.GlobalRefund { refund_id = "G1", refund_type = "1", refund_amt = "50" } };
				s.Run("frames 2");
				logicScript m = Logic();
				Assert.Equal("3 Energy.", m.rewardText.text);

				s.Run("call logicScript logicScript.handleOkForReward");
				s.Run("frames 2");
				Assert.Equal(5, Main.fuelCount);
				Assert.Equal(5, PlayerPrefs.GetInt("TotalFuel"));
				Assert.StartsWith("50 ", m.rewardText.text);
				Assert.Empty(Engine.Exceptions);
			}
		}
	}
}
