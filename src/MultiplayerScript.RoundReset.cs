/*
 * Ends a round, then either finishes the match or sets up the next round. resetGame restores the
 * time scale and per-round flags, sends beta blocker and thermal usage events through
 * Main.CallToFuseBox, advances roundCount (wrapping past 4 to 0), records the shot time and stops
 * the level's ambient sounds. It then decides whether the match is over: two round wins, no wins
 * by round 3, a disconnect, a tutorial ending or roundCount reaching 4. A finished match posts
 * leaderboard scores, updates persisted counters and achievements, runs CalculateScore, then takes
 * a win or loss branch that grants coins and XP and opens the result panel; otherwise the level,
 * players, camera and bot are reset for another round. Most of the state it touches is in static
 * fields on Main and in PlayerPrefs, so it outlasts this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class MultiplayerScript : MonoBehaviour
{
	/// <summary>
	/// Each call advances roundCount by one and consumes the disconnect flags, so it must run
	/// exactly once per finished round.
	/// </summary>
	public void resetGame ()
	{
		// Puts Time.timeScale back to 1, so the results screen or the next round runs at normal
		// speed whatever scale the round ended with.
		Time.timeScale = 1;
		Main.steadyPillTimeCounter = -1f;

		// Thermal view is switched off at round end: the UI count is refreshed from the stored
		// total and the slider set back to 0 before the flag is cleared.
		if (Main.thermalActiveStatus) {
			// Only in the Windows or macOS editor, an empty thermal stock is set to 10 before it
			// is shown; device builds never enter this check.
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
				if (Main.GetTotalThermalOwned () == 0) {
					Main.SetTotalThermalOwned (10);
				}
			}
			inGameMenuRefScript.totalThermalCountText.text = Main.GetTotalThermalOwned ().ToString ();
			inGameMenuRefScript.thermalSlider.value = 0;
			Main.thermalActiveStatus = false;
		}

		// Send FuseBox event when beta blocker player used was used
		if (betaBlockerPillUsed) {
			// Each usage event is sent only when its flag is set; the shared
			// Main.variablesDictionary is cleared first, so the event carries only the Round Win
			// entry, 1 when playerWon is true and 0 otherwise, with the per-round count as the
			// value.
			if (playerWon) {
				Main.variablesDictionary.Clear ();
				Main.variablesDictionary.Add ("Round Win", "1");
				Main.CallToFuseBox ("Use Beta Blockers", "Beta Blocker Used", betaBlockerPillUsedThisRound.ToString ());
			} else {
				Main.variablesDictionary.Clear ();
				Main.variablesDictionary.Add ("Round Win", "0");
				Main.CallToFuseBox ("Use Beta Blockers", "Beta Blocker Used", betaBlockerPillUsedThisRound.ToString ());
			}

			// The flag and the count are both cleared right after sending, so the next round
			// counts from zero.
			betaBlockerPillUsed = false; // Reset 
			betaBlockerPillUsedThisRound = 0; // Reset 
		}

		// Send FuseBox event when thermals was used
		if (thermalUsed) {
			// Same pattern as the beta blocker event, keyed on thermalUsed and
			// thermalUsedThisRound.
			if (playerWon) {
				Main.variablesDictionary.Clear ();
				Main.variablesDictionary.Add ("Round Win", "1");
				Main.CallToFuseBox ("Use Thermals", "Thermals Used", thermalUsedThisRound.ToString ());
			} else {
				Main.variablesDictionary.Clear ();
				Main.variablesDictionary.Add ("Round Win", "0");
				Main.CallToFuseBox ("Use Thermals", "Thermals Used", thermalUsedThisRound.ToString ());
			}

			thermalUsed = false; // Reset 
			thermalUsedThisRound = 0; // Reset 
		}

		// Per-round one-shot guards and touch state are cleared on every path, the match-over ones
		// included, and roundOverStatus is set to true.
		Main.enemyFirstShotFired = false;
		doonceresultsscreen = false;
		doonceplayerspotsenemy = false;
		dooncespottedbyenemy = false;
		gameTimer = 0f;
		doubleTapStatus = false;
		roundOverStatus = true;
		touchDownStatus = false;
		// roundCount is both the index into roundsTimer and the counter the match-over checks
		// below compare against.
		roundCount++;

		// Prevent roundCount from going over 4
		if (roundCount > 4) {
			// The index wraps after it passes 4: 4 becomes 5, which is over 4, so it returns to 0,
			// and roundsTimer is only ever indexed 0 to 4.
			roundCount = 0;
		}

		// Stores the player's shot time in the slot just advanced to; roundsTimer needs at least
		// five entries.
		roundsTimer [roundCount] = Main.playerShotTime;

		// Stops the high and low ambient loops of the current environment; any id other than
		// desert or harbour falls through to the mountain pair.
		if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
			if (sound_deserthigh.isPlaying) {
				sound_deserthigh.Stop ();
			}
			if (sound_desertlow.isPlaying) {
				sound_desertlow.Stop ();
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.HARBOUR_LEVEL) {
			if (sound_dockhigh.isPlaying) {
				sound_dockhigh.Stop ();
			}
			if (sound_docklow.isPlaying) {
				sound_docklow.Stop ();
			}
		} else {
			if (sound_mountainhigh.isPlaying) {
				sound_mountainhigh.Stop ();
			}
			if (sound_mountainlow.isPlaying) {
				sound_mountainlow.Stop ();
			}
		}
		// Clears the flags and timer that gate the ambient low and high sounds.
		dooncePlayLow = false;
		dooncePlayHigh = false;
		desertLowTimer = 0f;
		playLowSound = false;
		playHighSound = false;

		// Two or more round wins end the match as a player win.
		if (winRoundCount >= 2) {
			playerWonTheMatch = true;
			matchOver = true;
		}

		// No round won by the time roundCount reaches 3 also ends the match; playerWonTheMatch is
		// left as it is, so this path reaches the loss branch unless a later check sets it.
		if (winRoundCount == 0 && roundCount == 3) {
			matchOver = true;
		}

		// Opponent disconnect is checked before player disconnect, both only outside single
		// player; this else-if chain sends at most one matchmaking event per call.
		if (Main.GetOpponentIsDisconnected () && !mainScriptRef.GetIsSinglePlayerOn ()) {
			// The matchmaking event carries the matchmaking time and 1 or 0 entries for thermal,
			// beta blocker and booster use, where any of the three skin bonuses counts as a
			// booster.
			Main.variablesDictionary.Clear ();
			Main.variablesDictionary.Add ("Time to find match", Main.timeForMatchmaking.ToString ());
			if (thermalUsed) {
				Main.variablesDictionary.Add ("Thermal Used", "1");
			} else {
				Main.variablesDictionary.Add ("Thermal Used", "0");
			}
			if (betaBlockerPillUsed) {
				Main.variablesDictionary.Add ("Beta Used", "1");
			} else {
				Main.variablesDictionary.Add ("Beta Used", "0");
			}
			// boosters used?
			if (Main.skin2BonusOn || Main.skin1BonusOn || Main.skin3BonusOn) {
				Main.variablesDictionary.Add ("Booster Used", "1");
			} else {
				Main.variablesDictionary.Add ("Booster Used", "0");
			}

			Main.CallToFuseBox ("Matchmaking", "Find Match", "Connection lost in-game");

			// If the app was paused when the opponent dropped, the pause flag is consumed and the
			// match is scored as a loss; otherwise the player is given the win.
			if (inGameMenuRefScript.applicationIsPause) {
				inGameMenuRefScript.applicationIsPause = false;
				playerWonTheMatch = false;
			} else {
				playerWonTheMatch = true;
			}
			matchOver = true;
			// The flag is cleared so the next call does not report the same disconnect again.
			Main.SetOpponentIsDisconnected (false);

			// Logging checks the isSinglePlayer field, not the mainScriptRef single-player check
			// used above.
			if (!isSinglePlayer) {
				Main.logEvent ("MultiplayerMatchOpponentDisconnected");
			}

		} else if (Main.GetPlayerIsDisconnected () && !mainScriptRef.GetIsSinglePlayerOn ()) {
			Main.variablesDictionary.Clear ();
			Main.variablesDictionary.Add ("Time to find match", Main.timeForMatchmaking.ToString ());
			if (thermalUsed) {
				Main.variablesDictionary.Add ("Thermal Used", "1");
			} else {
				Main.variablesDictionary.Add ("Thermal Used", "0");
			}
			if (betaBlockerPillUsed) {
				Main.variablesDictionary.Add ("Beta Used", "1");
			} else {
				Main.variablesDictionary.Add ("Beta Used", "0");
			}
			// boosters used?
			if (Main.skin2BonusOn || Main.skin1BonusOn || Main.skin3BonusOn) {
				Main.variablesDictionary.Add ("Booster Used", "1");
			} else {
				Main.variablesDictionary.Add ("Booster Used", "0");
			}

			Main.CallToFuseBox ("Matchmaking", "Find Match", "Connection lost in-game");

			// Losing your own connection ends the match with playerWonTheMatch false and clears
			// the flag the same way.
			playerWonTheMatch = false;
			matchOver = true;
			Main.SetPlayerIsDisconnected (false);

			if (!isSinglePlayer) {
				Main.logEvent ("MultiplayerMatchPlayerDisconnected");
			}

		} else if (matchOver || roundCount >= 4) {
			if (isSinglePlayer) {
				Main.logEvent ("SinglePlayerMatchCompleted");
				Main.variablesDictionary.Clear ();
				Main.variablesDictionary.Add ("Time to find match", Main.timeForMatchmaking.ToString ());
				if (thermalUsed) {
					Main.variablesDictionary.Add ("Thermal Used", "1");
				} else {
					Main.variablesDictionary.Add ("Thermal Used", "0");
				}
				if (betaBlockerPillUsed) {
					Main.variablesDictionary.Add ("Beta Used", "1");
				} else {
					Main.variablesDictionary.Add ("Beta Used", "0");
				}
				// boosters used?
				if (Main.skin2BonusOn || Main.skin1BonusOn || Main.skin3BonusOn) {
					Main.variablesDictionary.Add ("Booster Used", "1");
				} else {
					Main.variablesDictionary.Add ("Booster Used", "0");
				}

				Main.CallToFuseBox ("Matchmaking", "Find Match", "Not Found");
			} else {
				Main.logEvent ("MultiplayerMatchCompleted");
				Main.variablesDictionary.Clear ();
				Main.variablesDictionary.Add ("Time to find match", Main.timeForMatchmaking.ToString ());
				if (thermalUsed) {
					Main.variablesDictionary.Add ("Thermal Used", "1");
				} else {
					Main.variablesDictionary.Add ("Thermal Used", "0");
				}
				if (betaBlockerPillUsed) {
					Main.variablesDictionary.Add ("Beta Used", "1");
				} else {
					Main.variablesDictionary.Add ("Beta Used", "0");
				}
				// boosters used?
				if (Main.skin2BonusOn || Main.skin1BonusOn || Main.skin3BonusOn) {
					Main.variablesDictionary.Add ("Booster Used", "1");
				} else {
					Main.variablesDictionary.Add ("Booster Used", "0");
				}

				Main.CallToFuseBox ("Matchmaking", "Find Match", "Match Complete");
			}
		}

		// TUTORIAL
		if (Main.tutorialFirstPlayOnEnd) {
			// A tutorial ending forces a finished, won match; it is set after the chain above, so
			// it sends no matchmaking event by itself.
			matchOver = true;
			playerWonTheMatch = true;
		}

		// Same test as the analytics branch, now also true for the tutorial case.
		if (roundCount >= 4 || matchOver) {
			// Leaderboards get the stored kill and win totals as they stand now; this match's win
			// and games-played counts are added further down.
			mainScriptRef.GetComponent<Main> ().postGameCenterLeaderboardScore_Kills (Main.playerStats.GetTotalKills ());
			mainScriptRef.GetComponent<Main> ().postGameCenterLeaderboardScore_Wins (Main.playerStats.GetTotalWins ());

			// The current scope texture is released and then loaded again through the in-game
			// menu.
			Resources.UnloadAsset (inGameMenuRefScript.GetCurrentScopeTexture ());
			inGameMenuRefScript.LoadCurrentScope ();

			// Match counters live both in static Main fields and in PlayerPrefs; the per-gun
			// stability counter is indexed by the equipped gun id and stored under a key with that
			// id appended.
			Main.numMatchesWindDistance++;
			PlayerPrefs.SetInt ("numMatchesWindDistance", Main.numMatchesWindDistance);

			Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()]++;
			PlayerPrefs.SetInt ("numMatchesStabilitySS" + Main.GetCurrentEquippedGunId (),
				Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()]);
			// Tutorial-ending matches skip every achievement update here; count-based achievements
			// are advanced with 0 as the last argument and one-match achievements are set
			// outright.
			if (!Main.tutorialFirstPlayOnEnd) {
				Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLAY_15_DEATHMATCHES, 0);
				Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLAY_8_DEATHMATCHES, 0);
				Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_50_DEATHMATCHES, 0);
				Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_100_DEATHMATCHES, 0);
				Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_150_DEATHMATCHES, 0);
				Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_250_DEATHMATCHES, 0);
				Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_500_DEATHMATCHES, 0);
				Main.achievements.SetAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLAY_1_DEATHMATCH);

				Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_PLAY_1_DEATHMATCH);
				Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_PLAY_5_DEATHMATCH, 0);
				Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_PLAY_7_DEATHMATCHES, 0);
				Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_PLAY_10_DEATHMATCH, 0);
				Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_PLAY_20_DEATHMATCH, 0);
				Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_PLAY_7_DEATHMATCH, 0);
				Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_PLAY_25_DEATHMATCH, 0);

				// checkAchievementComplete runs after the play-count updates above.
				Main.achvRef.checkAchievementComplete ();

				// Rematch achievements are advanced only while reMatchIsOn is set.
				if (Main.reMatchIsOn) {
					Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_REMATCH_ONCE);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_REMATCH_TWICE, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_REMATCH_3_TIMES, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_REMATCH_4_TIMES, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_REMATCH_5_TIMES, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_REMATCH_6_TIMES, 0);
				}
			}

			// disable wind assist tutorial upon end of match
			if (Main.showWindDistancetutorial == true && Main.windDistancetutorialOn == false) {
				// Only when the tutorial was shown but not yet marked on; windDistancetutorialOn
				// is stored as 1 in PlayerPrefs, so the change outlasts the session.
				Main.showWindDistancetutorial = false;
				Main.windDistancetutorialOn = true;
				PlayerPrefs.SetInt ("windDistancetutorialOn", 1);
			}

			// CalculateScore runs before the win or loss branch and its coin and XP awards.
			CalculateScore ();

			// Taken on more than one round win or a won match. After a player disconnect
			// winRoundCount can still be 2 while playerWonTheMatch is false; the win branch then
			// runs but posts 0 to postScoreFB.
			if (winRoundCount > 1 || playerWonTheMatch) {

				int leaderboardWon = 0;
				if (playerWonTheMatch) {
					leaderboardWon = 1;
				}
				mainScriptRef.GetComponent<Main> ().postScoreFB (leaderboardWon);
				Main.leaderboardUpdated = true;
				Main.globalLeaderboardUpdate = true;

				// WinSpree counts consecutive match wins in PlayerPrefs; the loss branch sets it
				// back to 0.
				PlayerPrefs.SetInt ("WinSpree", PlayerPrefs.GetInt ("WinSpree") + 1);

				Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]++;
				PlayerPrefs.SetInt ("numMatchesFovSS" + Main.GetCurrentEquippedGunId (),
					Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]);

				// Ambient sound stops first, and sound_gamewin starts only if it is not already
				// playing.
				StopEnvironmentSound ();
				if (!sound_gamewin.isPlaying) {
					sound_gamewin.Play ();
				}

				// Persisted MatchesWon and the stats totals for wins and games played each grow by
				// one.
				if (Main.playerStats != null) {
					PlayerPrefs.SetInt ("MatchesWon", PlayerPrefs.GetInt ("MatchesWon", 0) + 1);
					Main.playerStats.AddTotalWins (1);
					Main.playerStats.AddTotalGamesPlayed (1);
				}

				// A tutorial ending skips the win, consecutive-win and per-level achievements, and
				// the per-level win and played stats.
				if (!Main.tutorialFirstPlayOnEnd) {
					Main.achievements.SetAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_1_DEATHMATCH);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_TOTAL_10_MATCHES, 0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_TOTAL_150_MATCHES, 0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_3_WINS, 0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_5_WINS, 0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_15_WINS, 0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_30_WINS, 0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_50_WINS, 0);

					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_2_MATCHES_CONSECUTIVELY, 0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_5_MATCHES_CONSECUTIVELY, 0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_10_MATCHES_CONSECUTIVELY, 0);

					Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_WIN_1_DEATHMATCH);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_WIN_3_DEATHMATCHES, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_CONSECUTIVE_WIN_2_TIMES, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_CONSECUTIVE_WIN_3_TIMES, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_CONSECUTIVE_WIN_4_TIMES, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_WIN_6_DEATHMATCH, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_WIN_12_DEATHMATCH, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_WIN_10_DEATHMATCH, 0);

					Main.playerStats.AddTotalWinsLevels (mainScriptRef.GetLevelEnvironmentId (), 1);
					Main.playerStats.AddTotalPlayedLevels (mainScriptRef.GetLevelEnvironmentId (), 1);
				}

				// When entries 1 and 2 of winRoundIds are both 1, vengefulachv is stored as 1.
				if (winRoundIds [1] == 1 && winRoundIds [2] == 1) {
					PlayerPrefs.SetInt ("vengefulachv", 1);
				}

				// Entries 0 and 1 of winRoundIds both being 1 grant the dominate achievements in
				// both achievement sets.
				if (winRoundIds [0] == 1 && winRoundIds [1] == 1) {


					Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_DOMINATE_A_MATCH);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_DOMINATE_3_MATCHES, 0);
					Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_DOMINATE_5_MATCHES, 0);

					Main.achievements.SetAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_DOMINATE_1_MATCH);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_DOMINATE_3_MATCHES,
						0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_DOMINATE_5_MATCHES,
						0);
					Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_DOMINATE_15_MATCHES,
						0);
				}
				// Records 1 in the last-25 win and loss data; the loss branch records 0.
				Main.playerStats.UpdateLast25MatchWLData (1);


				// A zero shot count and a zero roundCount are each raised to 1, which also covers
				// a roundCount that wrapped to 0.
				if (thisLevelShotsFiredCount == 0) {
					thisLevelShotsFiredCount = 1;
				}

				if (roundCount == 0) {
					roundCount = 1;
				}

				resultPanelWinBonusText.text = I2.Loc.ScriptLocalization.Win_Bonus;

				float[] winMoneyBonusPercentages = new float[25] {
				0.05f, 	//r1 - 5%
				0.06f,
				0.07f,
				0.08f, //r4 - 8%
				0.10f,
				0.12f,
				0.14f,
				0.16f,
				0.18f,
				0.20f, 	//r10 - 20%
				0.22f,
				0.24f,
				0.26f,
				0.28f,
				0.30f, 	//r15 - 30%
				0.32f,
				0.34f,
				0.36f,
				0.38f,
				0.40f, 	//r20 - 40%
				0.42f,
				0.44f,
				0.46f,
				0.48f,
				0.50f 	//r25 - 50%
			};
				if (Main.playerStats.GetTotalGamesPlayed () <= 30) {
					thisLevelWinBonusCoins = 100; //flat victory is here and now
					headShotsCoins = thisLevelHeadShotsCount * 50;
					rankBonusCoins = Mathf.RoundToInt ((thisLevelWinBonusCoins + headShotsCoins) * winMoneyBonusPercentages [Main.achievements.levelNumber]);
					thisLevelCoinsEarned =
						Mathf.RoundToInt (headShotsCoins + rankBonusCoins + thisLevelWinBonusCoins);
				} else if (Main.playerStats.GetTotalGamesPlayed () <= 50) {
					thisLevelWinBonusCoins = 200; //flat victory is here and now
					headShotsCoins = thisLevelHeadShotsCount * 50;
					rankBonusCoins = Mathf.RoundToInt ((thisLevelWinBonusCoins + headShotsCoins) * winMoneyBonusPercentages [Main.achievements.levelNumber]);
					thisLevelCoinsEarned =
						Mathf.RoundToInt (headShotsCoins + rankBonusCoins + thisLevelWinBonusCoins);
				} else {
					thisLevelWinBonusCoins = 500; //flat victory is here and now
					headShotsCoins = thisLevelHeadShotsCount * 50;
					rankBonusCoins = Mathf.RoundToInt ((thisLevelWinBonusCoins + headShotsCoins) * winMoneyBonusPercentages [Main.achievements.levelNumber]);
					thisLevelCoinsEarned =
						Mathf.RoundToInt (headShotsCoins + rankBonusCoins + thisLevelWinBonusCoins);
				}

				// Win coins grow by 10% of winBonusValue per level: winBonusValue 100 at
				// levelNumber 5 gives 100 + 10 * 5 = 150.
				thisLevelWinBonusCoins = Mathf.RoundToInt (Main.winBonusValue + (Main.winBonusValue * 0.1f) * Main.achievements.levelNumber);

				// The headshot bonus is one level-scaled amount whenever there was at least one
				// headshot, not an amount per headshot; with none it is 0.
				if (thisLevelHeadShotsCount > 0) {
					headShotsCoins = Mathf.RoundToInt ((Main.headShotBonusValue + (Main.headShotBonusValue * 0.1f) * Main.achievements.levelNumber));
				} else {
					headShotsCoins = 0;
				}

				// Same 10% per level growth: rankBonusValue 50 at level 5 gives 75, and with no
				// headshot the total is 150 + 0 + 75 = 225 coins.
				rankBonusCoins = Mathf.RoundToInt (Main.rankBonusValue + (Main.rankBonusValue * 0.1f) * Main.achievements.levelNumber);

				thisLevelCoinsEarned =
					Mathf.RoundToInt (headShotsCoins + rankBonusCoins + thisLevelWinBonusCoins);

				// lastXp keeps the total before this match; the reward is the battle XP plus the
				// win bonus XP for the current level, both indexed by levelNumber.
				Main.lastXp = Main.GetTotalXP ();
				int battleXp = Main.xpPerBattle [Main.achievements.levelNumber];
				int winBonusXp = Main.xpWinBonus [Main.achievements.levelNumber];
				Main.xpRewardThisMatch = battleXp + winBonusXp;

				// Skin bonus XP
				skinBonusXP = 0;
				// Only the first active skin bonus in the order 1, 2, 3 applies. Its percentage is
				// row 0 of GunSkinPercentage divided by 100, and the int cast truncates: 120 XP at
				// 15 gives 18, and 125 XP at 15 gives 18.75, kept as 18.
				if (Main.skin1BonusOn) {
					Main.skin1BonusPercentage = (float)Main.GunSkinPercentage [0, 0] / 100f;
					skinBonusXP = (int)(Main.xpRewardThisMatch * Main.skin1BonusPercentage);

				} else if (Main.skin2BonusOn) {
					Main.skin2BonusPercentage = (float)Main.GunSkinPercentage [0, 1] / 100f;
					skinBonusXP = (int)(Main.xpRewardThisMatch * Main.skin2BonusPercentage);

				} else if (Main.skin3BonusOn) {
					Main.skin3BonusPercentage = (float)Main.GunSkinPercentage [0, 2] / 100f;
					skinBonusXP = (int)(Main.xpRewardThisMatch * Main.skin3BonusPercentage);
				}
				// The new total adds battle, win bonus and skin XP; xpRequired must have an entry
				// at levelNumber + 1.
				int tempXP = Main.GetTotalXP () + battleXp + winBonusXp + skinBonusXP;

				// showRankupBarAnim is raised only when the new total stays below the next level's
				// requirement; reaching it leaves the flag as it was.
				if (tempXP >= Main.xpRequired [(Main.achievements.levelNumber + 1)]) {
				} else {
					Main.showRankupBarAnim = true;
				}

				Main.SetTotalXP (tempXP);

				// Coins and lifetime soft earnings both grow by thisLevelCoinsEarned.
				Main.SetTotalCoins (Main.GetTotalCoins () + thisLevelCoinsEarned);
				Main.playerStats.SetTotalEarningsSoft (Main.playerStats.GetTotalEarningsSoft () + thisLevelCoinsEarned);

				// A win clears the defeat streak and extends the win streak; winAdCount grows only
				// once sessionCount has reached sessionsBeforeAd.
				Main.defeatCount = 0;
				Main.winCount++;

				if (Main.sessionCount >= Main.sessionsBeforeAd) {
					Main.winAdCount++;
				}

				// The result screen flag is set before the panel's first child is scaled up from
				// zero to its current scale.
				Main.SetResultScreenOn (true);

				UIEffects.scaleElementFromZero (
					resultPanelCanvas.transform.GetChild (0).gameObject,
					resultPanelCanvas.transform.GetChild (0).gameObject.GetComponent<RectTransform> ().localScale * 0,
					resultPanelCanvas.transform.GetChild (0).gameObject.GetComponent<RectTransform> ().localScale, 1, 0);


				// The last-3 counters run as streaks: a win adds to the win count and zeroes the
				// lose count, and the loss branch does the reverse.
				Main.last3MatchesWinCount++;
				Main.last3MatchesLoseCount = 0;

			} else {
				// A lost match posts 0, clears WinSpree and restarts every consecutive-win
				// achievement and counter in both sets.
				mainScriptRef.GetComponent<Main> ().postScoreFB (0);

				PlayerPrefs.SetInt ("WinSpree", 0);
				StopEnvironmentSound ();
				if (!sound_gamelose.isPlaying) {
					sound_gamelose.Play ();
				}
				Main.achievements.ResetAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_2_MATCHES_CONSECUTIVELY);
				Main.achievements.ResetAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_5_MATCHES_CONSECUTIVELY);
				Main.achievements.ResetAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_WIN_10_MATCHES_CONSECUTIVELY);

				Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_CONSECUTIVE_WIN_2_TIMES);
				Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_CONSECUTIVE_WIN_3_TIMES);
				Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_CONSECUTIVE_WIN_4_TIMES);

				// A loss adds to the played level and game counts but not to wins, and records 0
				// in the last-25 data.
				Main.playerStats.AddTotalPlayedLevels (mainScriptRef.GetLevelEnvironmentId (), 1);
				Main.playerStats.AddTotalGamesPlayed (1);
				Main.playerStats.UpdateLast25MatchWLData (0);

				// Same floor of 1 for the shot count and roundCount as in the win branch.
				if (thisLevelShotsFiredCount == 0) {
					thisLevelShotsFiredCount = 1;
				}

				if (roundCount == 0) {
					roundCount = 1;
				}

				// The result panel label switches to the lose bonus text.
				resultPanelWinBonusText.text = I2.Loc.ScriptLocalization.Lose_bonus;

				float[] loseMoneyBonusPercentages = new float[25] {
				0.05f, 	//r1 - 5%
				0.06f,
				0.07f,
				0.08f, //r4 - 8%
				0.10f,
				0.12f,
				0.14f,
				0.16f,
				0.18f,
				0.20f, 	//r10 - 20%
				0.22f,
				0.24f,
				0.26f,
				0.28f,
				0.30f, 	//r15 - 30%
				0.32f,
				0.34f,
				0.36f,
				0.38f,
				0.40f, 	//r20 - 40%
				0.42f,
				0.44f,
				0.46f,
				0.48f,
				0.50f 	//r25 - 50%
			};
				if (Main.playerStats.GetTotalGamesPlayed () <= 30) {
					thisLevelWinBonusCoins = Mathf.RoundToInt (100 * Main.losePercentage);
					headShotsCoins = thisLevelHeadShotsCount * 50;
					rankBonusCoins = Mathf.RoundToInt ((thisLevelWinBonusCoins + headShotsCoins) * loseMoneyBonusPercentages [Main.achievements.levelNumber]);
					thisLevelCoinsEarned =
						Mathf.RoundToInt (headShotsCoins + rankBonusCoins + thisLevelWinBonusCoins);
				} else if (Main.playerStats.GetTotalGamesPlayed () <= 50) {
					thisLevelWinBonusCoins = Mathf.RoundToInt (200 * Main.losePercentage);
					headShotsCoins = thisLevelHeadShotsCount * 50;
					rankBonusCoins = Mathf.RoundToInt ((thisLevelWinBonusCoins + headShotsCoins) * loseMoneyBonusPercentages [Main.achievements.levelNumber]);
					thisLevelCoinsEarned =
						Mathf.RoundToInt (headShotsCoins + rankBonusCoins + thisLevelWinBonusCoins);
				} else {
					thisLevelWinBonusCoins = Mathf.RoundToInt (500 * Main.losePercentage);
					headShotsCoins = thisLevelHeadShotsCount * 50;
					rankBonusCoins = Mathf.RoundToInt ((thisLevelWinBonusCoins + headShotsCoins) * loseMoneyBonusPercentages [Main.achievements.levelNumber]);
					thisLevelCoinsEarned =
						Mathf.RoundToInt (headShotsCoins + rankBonusCoins + thisLevelWinBonusCoins);
				}

				// Loss coins scale the level-adjusted win bonus by losePercentage: winBonusValue
				// 100 at levelNumber 2 with losePercentage 0.5 gives (100 + 20) * 0.5 = 60.
				// Headshot and rank bonuses use the win formulas.
				thisLevelWinBonusCoins = Mathf.RoundToInt((Main.winBonusValue + (Main.winBonusValue * 0.1f) * Main.achievements.levelNumber) * Main.losePercentage);

				if (thisLevelHeadShotsCount > 0) {
					headShotsCoins = Mathf.RoundToInt ((Main.headShotBonusValue + (Main.headShotBonusValue * 0.1f) * Main.achievements.levelNumber));
				} else {
					headShotsCoins = 0;
				}

				rankBonusCoins = Mathf.RoundToInt(Main.rankBonusValue + (Main.rankBonusValue * 0.1f) * Main.achievements.levelNumber);

				thisLevelCoinsEarned = Mathf.RoundToInt(headShotsCoins + rankBonusCoins + thisLevelWinBonusCoins);

				// Loss XP is the battle XP only, with no win bonus, so the skin bonus is taken
				// from that smaller amount.
				Main.lastXp = Main.GetTotalXP ();
				int battleXp = Main.xpPerBattle [Main.achievements.levelNumber];
				Main.xpRewardThisMatch = battleXp;

				// Skin bonus XP
				skinBonusXP = 0;
				if (Main.skin1BonusOn) {
					Main.skin1BonusPercentage = (float)Main.GunSkinPercentage [0, 0] / 100f;
					skinBonusXP = (int)(Main.xpRewardThisMatch * Main.skin1BonusPercentage);
				} else if (Main.skin2BonusOn) {
					Main.skin2BonusPercentage = (float)Main.GunSkinPercentage [0, 1] / 100f;
					skinBonusXP = (int)(Main.xpRewardThisMatch * Main.skin2BonusPercentage);
				} else if (Main.skin3BonusOn) {
					Main.skin3BonusPercentage = (float)Main.GunSkinPercentage [0, 2] / 100f;
					skinBonusXP = (int)(Main.xpRewardThisMatch * Main.skin3BonusPercentage);
				}
				int tempXP = Main.GetTotalXP () + battleXp + skinBonusXP;

				// Same rank-up bar rule as the win branch, against xpRequired at levelNumber + 1.
				if (tempXP >= Main.xpRequired [Main.achievements.levelNumber + 1]) {
				} else {
					Main.showRankupBarAnim = true;
				}
				Main.SetTotalXP (tempXP);

				Main.SetTotalCoins (Main.GetTotalCoins () + thisLevelCoinsEarned);
				Main.playerStats.SetTotalEarningsSoft (Main.playerStats.GetTotalEarningsSoft () + thisLevelCoinsEarned);

				// defeatCount grows and winCount returns to 0; defeatAdCount uses the same session
				// gate as winAdCount.
				Main.defeatCount++;

				if (Main.sessionCount >= Main.sessionsBeforeAd) {
					Main.defeatAdCount++;
				}

				Main.winCount = 0;

				// The result screen opens with the same scale-from-zero animation as a win.
				Main.SetResultScreenOn (true);

				UIEffects.scaleElementFromZero (
					resultPanelCanvas.transform.GetChild (0).gameObject,
					resultPanelCanvas.transform.GetChild (0).gameObject.GetComponent<RectTransform> ().localScale * 0,
					resultPanelCanvas.transform.GetChild (0).gameObject.GetComponent<RectTransform> ().localScale, 1, 0);

				Main.last3MatchesLoseCount++;
				Main.last3MatchesWinCount = 0;
			}

		} else {
			// Match not over, so another round is prepared; the round timers and kill flags are
			// cleared before the level is set up again.
			Main.commonMatchTimerCounter = 0f;
			Main.youKilledOpponent = false;
			Main.opponentKilledYou = false;

			// The level is set up, killPlayerOn raised, the gun placed and total health
			// recalculated; the opponent is refilled to its maximum health.
			SetupLevelResetGame ();
			killPlayerOn = true;
			SetGunPosition ();
			CalculateTotalHealth ();
			Main.opponentHealth = Main.opponentMaxHealth;
			// The view returns to NORMAL_VIEW and the round is marked started before the idle
			// animations and the opponent's gun are switched on.
			SetCurrentViewId (NORMAL_VIEW);


			SetRoundStarted (true);

			PlayIdleAnimation (2);
			PlayIdleAnimation (1);

			gunOpponentObject.SetActive (true);
			playOnceAndStop = true;

			// The camera angle is applied again and wind and distance are set up for the new
			// round.
			MultiPlayerCamera.SetCameAngleAgain (true);
			SetWindDistance_v02 ();

			// Both timing flags are cleared and the close camera animation is turned off.
			Main.opponentTimingIsLess = false;
			Main.playerTimingIsLess = false;
			Camera.main.GetComponent<MultiPlayerCamera> ().SetCameraCloseAnim (false);

			// The bot picks its next kill time and starts searching for the player again.
			botAIScriptRef.NextKillTimeVer2 ();
			botAIScriptRef.SetStartFindingPlayer (true);

			// The round timer and the spotted and won flags restart for the new round.
			Main.oneRoundTimeCounter = 0f;

			playerSpottedYou = false;
			playerWon = false;
			opponentWon = false;

			// The camera leaves the player and its on-player parameters are reset.
			Main.SetCameraOnPlayer (false);
			Camera.main.GetComponent<MultiPlayerCamera> ().ResetCameraOnPlayerParams ();

			// Ammo is refilled to the capacity of the equipped gun.
			gunCapacity = mainScriptRef.GetCapacity (Main.GetCurrentEquippedGunId ());

			//ANALYTICS - Accurate Win Percentage
			botAIScriptRef.SetPlayerFoundYouFirst (false);

			//ANALYTICS - Player Quality XP
			missedShotCountContinuos = 0;

			// The menu's wind distance animation and silhouettes, and the wind assist count and
			// flag, are reset for the next round.
			inGameMenuRefScript.ResetWindDistanceAnimVariables ();
			inGameMenuRefScript.resetSilhoutes ();
			Main.assistWindDistCount = 0;
			Main.assistWindDistanceOn = false;

		}
	}
}
