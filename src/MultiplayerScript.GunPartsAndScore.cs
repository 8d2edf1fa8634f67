/*
 * Works out the equipped gun's parts and the end-of-match score for the multiplayer screen, using
 * fields shared across this partial class. InitializeGunsBarrelsScopeMagazine checks the gun id
 * from Main, finds that gun's camera object by tag and indexes its direct children named Scope_NN
 * and Barrel_NN into one pair of arrays per gun. CalculateScore reads the hit counts, round
 * timers, kill flags and a WinSpree value stored in PlayerPrefs. It writes each count and value
 * into UI Text labels and sums the values into _finalScore. If the player lost, it rebuilds the
 * total without the winner-only parts, and in either case it passes the result to
 * Main.playerStats.setBestScore.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MultiplayerScript : MonoBehaviour {

	void InitializeGunsBarrelsScopeMagazine () {

		// Each gun id matches one branch, so only the equipped gun's object field is set and the
		// other gun fields keep whatever they held. FindGameObjectWithTag returns null when no
		// active object has the tag. The child loop further down needs the tagged camera gun to be
		// active in the scene when this runs.
		if( Main.GetCurrentEquippedGunId() == Main.GUN_AP ) {
			_gun1Obj = new GameObject ();
			_gun1Obj = GameObject.FindGameObjectWithTag ("CameraGunAP");
		}
		if( Main.GetCurrentEquippedGunId() == Main.GUN_SSX ) {
			_gun2Obj = new GameObject ();
			_gun2Obj = GameObject.FindGameObjectWithTag ("CameraGunSX");
		}
		if( Main.GetCurrentEquippedGunId() == Main.GUN_MM ) {
			_gun3Obj = new GameObject ();
			_gun3Obj = GameObject.FindGameObjectWithTag ("CameraGunMM");
		}
		if( Main.GetCurrentEquippedGunId() == Main.GUN_WM ) {
			_gun4Obj = new GameObject ();
			_gun4Obj = GameObject.FindGameObjectWithTag ("CameraGunWM");
		}
		if( Main.GetCurrentEquippedGunId() == Main.GUN_T7 ) {
			_gun5Obj = new GameObject ();
			_gun5Obj = GameObject.FindGameObjectWithTag ("CameraGunT7");
		} 

		//---AcePoint---
		if( Main.GetCurrentEquippedGunId() == Main.GUN_AP ) {
			// Slot n takes the direct child named Scope_0n or Barrel_0n. A name with no matching
			// child leaves its slot null, and deeper descendants are not searched. Children with
			// other names are skipped, and if two children share a name, the later one in the
			// hierarchy wins.
			cameraGunAcePointBarrels = new GameObject[4];
			cameraGunAcePointScopes = new GameObject[4];
			
			for (int i=0; i < _gun1Obj.transform.childCount; i++) {
				GameObject c = _gun1Obj.transform.GetChild (i).gameObject;
				if( c.name == "Scope_00" ) cameraGunAcePointScopes [0] = c;
				if( c.name == "Scope_01" ) cameraGunAcePointScopes [1] = c;
				if( c.name == "Scope_02" ) cameraGunAcePointScopes [2] = c;
				if( c.name == "Scope_03" ) cameraGunAcePointScopes [3] = c;
				
				if( c.name == "Barrel_00" ) cameraGunAcePointBarrels [0] = c;
				if( c.name == "Barrel_01" ) cameraGunAcePointBarrels [1] = c;
				if( c.name == "Barrel_02" ) cameraGunAcePointBarrels [2] = c;
				if( c.name == "Barrel_03" ) cameraGunAcePointBarrels [3] = c;
			}
		}

		//---Scott---
		if( Main.GetCurrentEquippedGunId() == Main.GUN_SSX ) {
			// Same scheme with six slots, matching Scope_00 to Scope_05 and Barrel_00 to
			// Barrel_05.
			cameraGunScottBarrels = new GameObject[6];
			cameraGunScottScopes = new GameObject[6];
			
			for (int i=0; i < _gun2Obj.transform.childCount; i++) {
				GameObject c = _gun2Obj.transform.GetChild (i).gameObject;
				if( c.name == "Scope_00" ) cameraGunScottScopes [0] = c;
				if( c.name == "Scope_01" ) cameraGunScottScopes [1] = c;
				if( c.name == "Scope_02" ) cameraGunScottScopes [2] = c;
				if( c.name == "Scope_03" ) cameraGunScottScopes [3] = c;
				if( c.name == "Scope_04" ) cameraGunScottScopes [4] = c;
				if( c.name == "Scope_05" ) cameraGunScottScopes [5] = c;
				
				if( c.name == "Barrel_00" ) cameraGunScottBarrels [0] = c;
				if( c.name == "Barrel_01" ) cameraGunScottBarrels [1] = c;
				if( c.name == "Barrel_02" ) cameraGunScottBarrels [2] = c;
				if( c.name == "Barrel_03" ) cameraGunScottBarrels [3] = c;
				if( c.name == "Barrel_04" ) cameraGunScottBarrels [4] = c;
				if( c.name == "Barrel_05" ) cameraGunScottBarrels [5] = c;
			}
		}

		//---MarksMan---
		if( Main.GetCurrentEquippedGunId() == Main.GUN_MM ) {
			// Same scheme with eight slots, matching suffixes 00 to 07.
			cameraGunMarksManBarrels = new GameObject[8];
			cameraGunMarksManScopes = new GameObject[8];
			
			for (int i=0; i < _gun3Obj.transform.childCount; i++) {
				GameObject c = _gun3Obj.transform.GetChild (i).gameObject;
				if( c.name == "Scope_00" ) cameraGunMarksManScopes [0] = c;
				if( c.name == "Scope_01" ) cameraGunMarksManScopes [1] = c;
				if( c.name == "Scope_02" ) cameraGunMarksManScopes [2] = c;
				if( c.name == "Scope_03" ) cameraGunMarksManScopes [3] = c;
				if( c.name == "Scope_04" ) cameraGunMarksManScopes [4] = c;
				if( c.name == "Scope_05" ) cameraGunMarksManScopes [5] = c;
				if( c.name == "Scope_06" ) cameraGunMarksManScopes [6] = c;
				if( c.name == "Scope_07" ) cameraGunMarksManScopes [7] = c;
				
				if( c.name == "Barrel_00" ) cameraGunMarksManBarrels [0] = c;
				if( c.name == "Barrel_01" ) cameraGunMarksManBarrels [1] = c;
				if( c.name == "Barrel_02" ) cameraGunMarksManBarrels [2] = c;
				if( c.name == "Barrel_03" ) cameraGunMarksManBarrels [3] = c;
				if( c.name == "Barrel_04" ) cameraGunMarksManBarrels [4] = c;
				if( c.name == "Barrel_05" ) cameraGunMarksManBarrels [5] = c;
				if( c.name == "Barrel_06" ) cameraGunMarksManBarrels [6] = c;
				if( c.name == "Barrel_07" ) cameraGunMarksManBarrels [7] = c;
			}
			
		}

		//---Weidmann---
		if( Main.GetCurrentEquippedGunId() == Main.GUN_WM ) {
			// Same scheme with ten slots, matching suffixes 00 to 09.
			cameraGunWeidmannBarrels = new GameObject[10];
			cameraGunWeidmannScopes = new GameObject[10];
			
			for (int i=0; i < _gun4Obj.transform.childCount; i++) {
				GameObject c = _gun4Obj.transform.GetChild (i).gameObject;
				if( c.name == "Scope_00" ) cameraGunWeidmannScopes [0] = c;
				if( c.name == "Scope_01" ) cameraGunWeidmannScopes [1] = c;
				if( c.name == "Scope_02" ) cameraGunWeidmannScopes [2] = c;
				if( c.name == "Scope_03" ) cameraGunWeidmannScopes [3] = c;
				if( c.name == "Scope_04" ) cameraGunWeidmannScopes [4] = c;
				if( c.name == "Scope_05" ) cameraGunWeidmannScopes [5] = c;
				if( c.name == "Scope_06" ) cameraGunWeidmannScopes [6] = c;
				if( c.name == "Scope_07" ) cameraGunWeidmannScopes [7] = c;
				if( c.name == "Scope_08" ) cameraGunWeidmannScopes [8] = c;
				if( c.name == "Scope_09" ) cameraGunWeidmannScopes [9] = c;
				
				if( c.name == "Barrel_00" ) cameraGunWeidmannBarrels [0] = c;
				if( c.name == "Barrel_01" ) cameraGunWeidmannBarrels [1] = c;
				if( c.name == "Barrel_02" ) cameraGunWeidmannBarrels [2] = c;
				if( c.name == "Barrel_03" ) cameraGunWeidmannBarrels [3] = c;
				if( c.name == "Barrel_04" ) cameraGunWeidmannBarrels [4] = c;
				if( c.name == "Barrel_05" ) cameraGunWeidmannBarrels [5] = c;
				if( c.name == "Barrel_06" ) cameraGunWeidmannBarrels [6] = c;
				if( c.name == "Barrel_07" ) cameraGunWeidmannBarrels [7] = c;
				if( c.name == "Barrel_08" ) cameraGunWeidmannBarrels [8] = c;
				if( c.name == "Barrel_09" ) cameraGunWeidmannBarrels [9] = c;
			}
			
		}
		//---T7---
		if( Main.GetCurrentEquippedGunId() == Main.GUN_T7 ) {
			// Thirteen slots, with suffixes running to 12, so Scope_10 to Scope_12 and Barrel_10
			// to Barrel_12 land in slots 10 to 12.
			cameraGunT7Barrels = new GameObject[13];
			cameraGunT7Scopes = new GameObject[13];
			
			for (int i=0; i < _gun5Obj.transform.childCount; i++) {
				GameObject c = _gun5Obj.transform.GetChild (i).gameObject;
				if( c.name == "Scope_00" ) cameraGunT7Scopes [0] = c;
				if( c.name == "Scope_01" ) cameraGunT7Scopes [1] = c;
				if( c.name == "Scope_02" ) cameraGunT7Scopes [2] = c;
				if( c.name == "Scope_03" ) cameraGunT7Scopes [3] = c;
				if( c.name == "Scope_04" ) cameraGunT7Scopes [4] = c;
				if( c.name == "Scope_05" ) cameraGunT7Scopes [5] = c;
				if( c.name == "Scope_06" ) cameraGunT7Scopes [6] = c;
				if( c.name == "Scope_07" ) cameraGunT7Scopes [7] = c;
				if( c.name == "Scope_08" ) cameraGunT7Scopes [8] = c;
				if( c.name == "Scope_09" ) cameraGunT7Scopes [9] = c;
				if( c.name == "Scope_10" ) cameraGunT7Scopes [10] = c;
				if( c.name == "Scope_11" ) cameraGunT7Scopes [11] = c;
				if( c.name == "Scope_12" ) cameraGunT7Scopes [12] = c;
				
				if( c.name == "Barrel_00" ) cameraGunT7Barrels [0] = c;
				if( c.name == "Barrel_01" ) cameraGunT7Barrels [1] = c;
				if( c.name == "Barrel_02" ) cameraGunT7Barrels [2] = c;
				if( c.name == "Barrel_03" ) cameraGunT7Barrels [3] = c;
				if( c.name == "Barrel_04" ) cameraGunT7Barrels [4] = c;
				if( c.name == "Barrel_05" ) cameraGunT7Barrels [5] = c;
				if( c.name == "Barrel_06" ) cameraGunT7Barrels [6] = c;
				if( c.name == "Barrel_07" ) cameraGunT7Barrels [7] = c;
				if( c.name == "Barrel_08" ) cameraGunT7Barrels [8] = c;
				if( c.name == "Barrel_09" ) cameraGunT7Barrels [9] = c;
				if( c.name == "Barrel_10" ) cameraGunT7Barrels [10] = c;
				if( c.name == "Barrel_11" ) cameraGunT7Barrels [11] = c;
				if( c.name == "Barrel_12" ) cameraGunT7Barrels [12] = c;
			}
			
		}
	}

	public void onFacebookConnect() {
	}

	/// <summary>
	/// Every label is rewritten and _finalScore starts from 0 on each call, so repeating the call
	/// with the same fields and the same stored WinSpree gives the same total.
	/// </summary>
	private void CalculateScore() {
		_finalScore = 0;

		//---NewScore---

		//calculate time
		newScoreTime = 45 - ((int)roundsTimer[2] + (int)roundsTimer[3] + (int)roundsTimer[4]);
		
		// newScoreTime is 45 minus the whole-number parts of roundsTimer[2], [3] and [4], each
		// truncated before summing, so 10.7, 12.2 and 8.9 give 45 - 30 = 15. A sum above 45 is
		// clamped here to 0, so the time score never goes negative.
		if (newScoreTime < 0)
			newScoreTime = 0;
	
		// Counter labels show how many of each hit landed, such as "x3". Time, first blood,
		// comeback kill, fastest kill, dominance and win bonus show only "-".
		newScoreTimeCounterText.text = "-";
		newScoreHeartCounterText.text = "x" + thisLevelHeartShotsCount.ToString ();
		newScoreLungsCounterText.text = "x" + thisLevelLungsShotsCount.ToString ();
		newScoreHeadCounterText.text = "x" + thisLevelHeadShotsCount.ToString ();
		newScorePelvisCounterText.text = "x" + thisLevelPelvisShotsCount.ToString ();
		newScoreTorsoCounterText.text = "x" + thisLevelTorsoShotsCount.ToString ();
		newScoreLimbsCounterText.text = "x" + thisLevelLimbsShotsCount.ToString ();
		newScoreShotsCounterText.text = "x" + thisLevelShotshitCount.ToString ();
		newScoreRankCounterText.text = "-";
		
		// Shown only when the opponent's level is higher: player level 3 against 7 shows "x4". An
		// equal or lower opponent level keeps "-".
		if(Main.achievements.levelNumber < Main.opponentLevelNumber)
			newScoreRankCounterText.text = "x" + (Main.opponentLevelNumber - Main.achievements.levelNumber).ToString ();

		newScoreFirstBloodCounterText.text = "-";
		newScoreComeBackKillCounterText.text = "-";
		newScoreFastestKillCounterText.text = "-";

		// PlayerPrefs.GetInt returns 0 for a missing key, so a profile with no WinSpree shows
		// "x0". A stored WinSpree of 4 shows "x3".
		if (PlayerPrefs.GetInt("WinSpree") - 1 > 0)
						newScoreSpreeBonusCounterText.text = "x" + (PlayerPrefs.GetInt("WinSpree") - 1).ToString ();
		else
						newScoreSpreeBonusCounterText.text = "x0";

		newScoreDominanceCounterText.text = "-";
		newScoreWinBonusCounterText.text = "-";

		//---Values---
		newScoreTimeValueText.text = ((int)(newScoreTime * Main.scoreTimeMultiPlier)).ToString ();
		// Each value label is the hit count times its Main multiplier. The sum below repeats
		// exactly these products plus the time value truncated to an int, so label and total agree
		// only if both formulas change together.
		newScoreHeartValueText.text = (thisLevelHeartShotsCount * Main.scoreHeartMultiPlier).ToString ();
		newScoreLungsValueText.text = (thisLevelLungsShotsCount * Main.scoreLungsMultiPlier).ToString ();
		newScoreHeadValueText.text = (Main.scoreHeadMultiPlier * thisLevelHeadShotsCount).ToString ();
		newScorePelvisValueText.text = (Main.scorePelvisMultiPlier * thisLevelPelvisShotsCount).ToString ();
		newScoreTorsoValueText.text = (Main.scoreTorsoMultiPlier * thisLevelTorsoShotsCount).ToString ();
		newScoreLimbsValueText.text = (Main.scoreLimbsMultiPlier * thisLevelLimbsShotsCount).ToString ();

		_finalScore = (int)(newScoreTime * Main.scoreTimeMultiPlier) + thisLevelHeartShotsCount * Main.scoreHeartMultiPlier + thisLevelLungsShotsCount * Main.scoreLungsMultiPlier + Main.scoreHeadMultiPlier * thisLevelHeadShotsCount + Main.scorePelvisMultiPlier * thisLevelPelvisShotsCount + Main.scoreTorsoMultiPlier * thisLevelTorsoShotsCount + Main.scoreLimbsMultiPlier * thisLevelLimbsShotsCount;

		int bonus = 0;
		// The shot-count bonus is stepped: up to 2 gives scoreShotsHitMultiPlier1, exactly 3 gives
		// Multiplier2, exactly 4 gives Multiplier3, and 5 or more gives Multiplier4. The first
		// branch also catches 0, so a match with no counted shots still gets Multiplier1.
		if (thisLevelShotshitCount <= 2)
						bonus = Main.scoreShotsHitMultiPlier1;
		else if (thisLevelShotshitCount <= 3)
						bonus = Main.scoreShotsHitMultiPlier2;
		else if (thisLevelShotshitCount <= 4)
						bonus = Main.scoreShotsHitMultiPlier3;
		else
						bonus = Main.scoreShotsHitMultiPlier4;
		
		_finalScore += bonus;
		newScoreShotsValueText.text = bonus.ToString ();

		// The rank bonus scales with the level gap. For example, a multiplier of 50 and a gap of 4
		// would add 200, and no gap adds 0.
		if(Main.achievements.levelNumber < Main.opponentLevelNumber)
			bonus = Main.scoreRankDiffMultiPlier * (Main.opponentLevelNumber - Main.achievements.levelNumber);
		else
			bonus = 0;

		_finalScore += bonus;
		newScoreRankValueText.text = bonus.ToString ();

		// Each of the three kill flags adds a fixed multiplier or nothing. bonus is reused at
		// every step, so each branch must assign it before it is added and written to its label.
		if (newScoreFirstBlood == true)
						bonus = Main.scoreFirstBloodMultiPlier;
		else
						bonus = 0;

		newScoreFirstBloodValueText.text = bonus.ToString ();
		_finalScore += bonus;

		if (newScoreComeBackKill == true)
						bonus = Main.scoreComeBackKillMultiPlier;
		else
						bonus = 0;

		_finalScore += bonus;
		newScoreComeBackKillValueText.text = bonus.ToString ();

		if (newScorefastestKill == true)
						bonus = Main.scoreFastestKillMultiPlier;
		else
						bonus = 0;

		_finalScore += bonus;
		newScoreFastestKillValueText.text = bonus.ToString ();

		// Uses the same WinSpree rule as the counter: a stored 4 adds three times
		// scoreWinSpreeMultiPlier, while 0 or 1 adds nothing.
		if (PlayerPrefs.GetInt("WinSpree") > 1)
						bonus = Main.scoreWinSpreeMultiPlier * (PlayerPrefs.GetInt("WinSpree") - 1);
		else
						bonus = 0;

		_finalScore += bonus;
		newScoreSpreeBonusValueText.text = bonus.ToString ();

		// Dominance shows 0 unless the win branch below overwrites it.
		newScoreDominanceValueText.text = "0";
		// On a loss, the winner-only labels are blanked and the total is rebuilt from scratch. The
		// time, shot-count, rank and spree bonuses are dropped, leaving only the hit-zone scores
		// plus the three kill bonuses. The hit-zone labels keep the values set earlier.
		if (!playerWonTheMatch) { //Opponent won the match
						newScoreTimeValueText.text="0"; 
						newScoreShotsCounterText.text="-"; 
						newScoreShotsValueText.text="0";  
						newScoreRankValueText.text="0"; 
						newScoreRankCounterText.text="-"; 
						newScoreSpreeBonusValueText.text="0"; 
						newScoreSpreeBonusCounterText.text="-"; 
						newScoreWinBonusValueText.text="0"; 
						 
						
						// Same hit-zone products as the earlier sum, without the time term.
						_finalScore = thisLevelHeartShotsCount * Main.scoreHeartMultiPlier + thisLevelLungsShotsCount * Main.scoreLungsMultiPlier + Main.scoreHeadMultiPlier * thisLevelHeadShotsCount + Main.scorePelvisMultiPlier * thisLevelPelvisShotsCount + Main.scoreTorsoMultiPlier * thisLevelTorsoShotsCount + Main.scoreLimbsMultiPlier * thisLevelLimbsShotsCount;
						
						// The kill bonuses are read back from the value labels set above, so those
						// labels must keep holding plain integers. If a parse fails, TryParse
						// leaves bonus at 0 and that bonus adds nothing.
						int.TryParse (newScoreFastestKillValueText.text, out bonus); 
						_finalScore += bonus; 

						int.TryParse (newScoreComeBackKillValueText.text, out bonus); 
						_finalScore += bonus; 

						int.TryParse (newScoreFirstBloodValueText.text, out bonus); 
						_finalScore += bonus;
		}
		else { //Player won the match
						// Dominance is added only when both winRoundIds[0] and winRoundIds[1]
						// equal 1. The win bonus below is added on every win.
						if (winRoundIds [0] == 1 && winRoundIds [1] == 1) {
										_finalScore += Main.scoreDominanceMultiPlier; 
										newScoreDominanceValueText.text = Main.scoreDominanceMultiPlier.ToString (); 
						}

						_finalScore += Main.scoreWinBonusMultiPlier; 
						newScoreWinBonusValueText.text = Main.scoreWinBonusMultiPlier.ToString ();
		}

		// Runs for both outcomes with the finished total, after all bonuses and any loss rebuild
		// have been applied.
		Main.playerStats.setBestScore (_finalScore);
		newScoreFinalScoreText.text = _finalScore.ToString ();   
	}
}
