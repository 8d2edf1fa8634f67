// The match (scene "MultiPlayer"): the first-play tutorial match of a new player, from the menu's
// play button through the loading scene to the kill, the result and back to the menu.
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MatchTests
	{
		[Fact]
		public void NewPlayerWinsTheTutorialMatchAndReturnsToTheMenu()
		{
			using (Session s = Harness.Start("Start"))
			{
				foreach (string c in new[] {
					"wait 3", "call logicScript logicScript.handlePlayButton", "wait 6",
					// Two taps through the welcome texts, then pan the binoculars onto the enemy.
					"tap 640 360", "wait 2", "tap 640 360", "wait 2",
					"drag 640 360 560 360 10", "wait 1", "drag 640 360 640 320 10", "wait 1",
					// Scope in, hold for the wind, fire.
					"call InGameMenu InGameMenu.handleScopeButton", "wait 3",
					"drag 640 360 680 360 10", "wait 1", "call InGameMenu InGameMenu.handleFireButton", "wait 1" })
					s.Run(c);
				MultiplayerScript match = GameObject.FindGameObjectWithTag("Player").GetComponent<MultiplayerScript>();
				Assert.True(Main.youKilledOpponent);
				Assert.Equal(0, Main.opponentHealth);

				s.Run("wait 15");
				Assert.True(Main.GetIsResultScreenOn());
				Assert.Equal(1, match.GetWinRoundCount());
				Assert.Equal("VICTORY", match.resultPanelHeadingText.text);
				// The tutorial charges no energy.
				Assert.Equal(Main.maxFuelCount, PlayerPrefs.GetInt("TotalFuel"));

				// The first win ranks the player up: the rank-up screen plays before the menu.
				s.Run("call MultiplayerScript MultiplayerScript.handleResultsPanelNext");
				s.Run("wait 15");
				Assert.True(match.showRankUpScreenStatus);
				s.Run("call MultiplayerScript MultiplayerScript.handleRankUpPanelNext");
				s.Run("wait 8");
				Assert.Equal("Start", Engine.LoadedScenes[0]);
				Assert.Equal(1, PlayerPrefs.GetInt("tutorialOn"));
				Assert.Equal(1, PlayerPrefs.GetInt("buyRifleTutorialOn"));
				Assert.Empty(Engine.Exceptions);
			}
		}
	}
}
