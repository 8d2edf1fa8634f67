/*
 * Resets a sniper duel to its starting state and drives the two soldiers' animations, shadows and
 * the damage the player takes from AI shots. ResetMultiplayer clears the round, scope, shot and
 * timer state on this component and on the static Main fields. It picks a difficulty tier from win
 * counts, restores health, sends the spawn positions to the other side as one "EP" message and
 * places the lock planes for that tier. The three AI hit handlers share one damage rule: a
 * percentage of Main.opponentPower, set by the last owned armor tier. The animation helpers take
 * _id 1 for the player's soldier and any other value for the enemy, and choose clips from the
 * owned-stance arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Globalization;


public partial class MultiplayerScript : MonoBehaviour
{
	/// <summary>
	/// Puts the component and the shared Main state back to the start of a match. Some resets and
	/// calls appear more than once, so removing one copy does not by itself drop that reset.
	/// </summary>
	public void ResetMultiplayer()
	{
		// Read before IncrementAchievement runs further down, so it keeps the level number from
		// before this reset's achievement update.
		levelAtStart = Main.achievements.levelNumber;

		Main.achievements.doubleLevelUp = false;
		
		setEnemyPosition = false;
		
		Main.youKilledOpponent = false;
		Main.opponentKilledYou = false;
	
		killPlayerOn = true;
	
		SetGunPosition();
	
		CalculateTotalHealth();
		
		SetCurrentViewId(NORMAL_VIEW);
		
		SetRoundStarted(true);
		
		PlayIdleAnimation(2);
		PlayIdleAnimation(1);
		
		gunOpponentObject.SetActive(true);

		playOnceAndStop = true;

		MultiPlayerCamera.SetCameAngleAgain(true);
		
		SetWindDistance();
		
		Main.opponentTimingIsLess = false;
		Main.playerTimingIsLess = false;
		
		Camera.main.GetComponent<MultiPlayerCamera>().SetCameraCloseAnim(false);
		
		botAIScriptRef.NextKillTimeVer2();
		botAIScriptRef.SetStartFindingPlayer(true);
		
		Main.oneRoundTimeCounter = 0.0f;
		
		playerSpottedYou = false;
		playerWon = false;
		opponentWon = false;
		
		Main.SetCameraOnPlayer(false);
		
		Camera.main.GetComponent<MultiPlayerCamera>().ResetCameraOnPlayerParams();
		
		botAIScriptRef.SetPlayerFoundYouFirst(false);
		
		Main.enemyFirstShotFired = false;
		
		SetScopeStatus(false);
		
		SetBinocularStatus(false);
		
		inGameMenuRefScript.ResetWindDistanceAnimVariables();
		
		missedShotCountContinuos = 0;
		
		dontShowMission1CounterString = false;
		dontShowMission2CounterString = false;
		dontShowMission3CounterString = false;
		
	
	
		// Picks the tier flags from the player's stored wins. At or below
		// thirtythreeWinMatchesCount gives thirtythreeOn, at or below sixtysixWinMatchesCount
		// gives sixtySixOn, and above both clears both flags. With example counts of 10 and 20, 15
		// wins turns on sixtySixOn only.
		if (isSinglePlayer)
		{  
			if (playerStoredWinsCountForCurrentMultiplayerMatch <= Main.thirtythreeWinMatchesCount)
			{
				Main.thirtythreeOn = true;
				Main.sixtySixOn = false;
			}
			else if (playerStoredWinsCountForCurrentMultiplayerMatch <= Main.sixtysixWinMatchesCount)
			{
				Main.thirtythreeOn = false;
				Main.sixtySixOn = true;
			}
			else
			{
				Main.thirtythreeOn = false;
				Main.sixtySixOn = false;
			}
			
		}
		else
		{
			// The tier comes from the smaller of the two win counts. When the player has fewer,
			// the player's count is used. On a tie or more, opponentTotalWins is used. For
			// example, player 5 and opponent 40 tests 5 against the thresholds.
			if (playerStoredWinsCountForCurrentMultiplayerMatch < Main.opponentTotalWins)
			{
				if (playerStoredWinsCountForCurrentMultiplayerMatch <= Main.thirtythreeWinMatchesCount)
				{
					Main.thirtythreeOn = true;
					Main.sixtySixOn = false;
				}
				else if (playerStoredWinsCountForCurrentMultiplayerMatch <= Main.sixtysixWinMatchesCount)
				{
					Main.thirtythreeOn = false;
					Main.sixtySixOn = true;
				}
				else
				{
					Main.thirtythreeOn = false;
					Main.sixtySixOn = false;
				}
			}
			else
			{
				if (Main.opponentTotalWins <= Main.thirtythreeWinMatchesCount)
				{
					Main.thirtythreeOn = true;
					Main.sixtySixOn = false;
				}
				else if (Main.opponentTotalWins <= Main.sixtysixWinMatchesCount)
				{
					Main.thirtythreeOn = false;
					Main.sixtySixOn = true;
				}
				else
				{
					Main.thirtythreeOn = false;
					Main.sixtySixOn = false;
				}
			}
		
		}
		
		// Stores the current fuel count so it persists across sessions.
		PlayerPrefs.SetInt("TotalFuel", Main.fuelCount);
		
		// PlayerPrefs.GetString returns an empty string for a missing key, so a first run stores
		// the current UTC time. DateTime.ToString() formats that time in the current culture. The
		// same time is mirrored into Main._lastSavedTime.
		if(PlayerPrefs.GetString("LastFuelTime").Length<=1)
		{
			PlayerPrefs.SetString("LastFuelTime", DateTime.UtcNow.ToString());
			Main._lastSavedTime = DateTime.UtcNow;
		}
		
		// Clears the mission-row animation offsets and flags, so the mission screen animates from
		// its start again.
		animatemission1_offset = 0.0f;
		animatemission2_offset = 0.0f;
		animatemission3_offset = 0.0f;
		animateMission1Status = false;
		animateMission2Status = false;
		animateMission3Status = false;
		
		
		// SetLevelUp(false) runs before IncrementAchievement, and alreadyAchievedStars is read
		// after it, so the snapshot includes that increment.
		doOnceSetUpRank = true;
		Main.achievements.SetLevelUp(false);
		Main.achievements.IncrementAchievement();
		Main.thisGamechievedStars = 0;
		Main.alreadyAchievedStars = Main.achievements.achievedStars;
		
		dooncecleankill = false;
		doonce_checkwind = false;
		dooncegoodluck = false;
		
		// Stops the ambient high and low loops for the current environment. Any environment other
		// than desert or harbour stops the mountain pair.
		if (mainScriptRef.GetLevelEnvironmentId() == Main.DESERT_LEVEL)
		{
			if (sound_deserthigh.isPlaying)
			{
				sound_deserthigh.Stop();
			}
			if (sound_desertlow.isPlaying)
			{
				sound_desertlow.Stop();
			}
		}
		else if (mainScriptRef.GetLevelEnvironmentId() == Main.HARBOUR_LEVEL)
		{
			if (sound_dockhigh.isPlaying)
			{
				sound_dockhigh.Stop();
			}
			if (sound_docklow.isPlaying)
			{
				sound_docklow.Stop();
			}
		}
		else
		{
			if (sound_mountainhigh.isPlaying)
			{
				sound_mountainhigh.Stop();
			}
			if (sound_mountainlow.isPlaying)
			{
				sound_mountainlow.Stop();
			}
		}
		
		dooncePlayLow = false;
		dooncePlayHigh = false;
		
		desertLowTimer = 0.0f;
		playLowSound = false;
		playHighSound = false;
		
		showMissionScreenStatus = false;
		startResultScreenTransitionStatus = false;
		missionScreenTimer = 0.0f;
			
		showRankUpScreenStatus = false;
		startMissionScreenTransitionStatus = false;
		rankupScreenTimer = 0.0f;
			
		fullScreenAlpha = 0.0f;
		
		rematchDelayTimer = 0.0f;
		
		animate_victoryText = 1.0f;
			
		SetGunPosition();
			
		//for stats screen
		thisLevelShotsFiredCount = 0;
		thisLevelHeadShotsCount = 0;
		thisLevelShotshitCount = 0;
		thisLevelCoinsEarned = 0;
		thisLevelHitsReceiveCount = 0;
		thisLevelWinBonusCoins = 0;
	
		// Rounds are counted from 1, while both win-round counters start at 0.
		roundCount = 1;
	
		SetRoundStarted(true);
	
		bloodOnEnemyObj.SetActive(false);
	
		playerWonTheMatch = false;
		matchOver = false;
	
		Main.exitToMenu = false;
		
		bloodOnEnemyTimer = 0.0f;
		showBloodOnEnemy = false;
	
		touchDownStatus = false;
		doubleTapStatus = false;
		tapCount = 0;
		tapDelayTimer = 0.0f;
	
		shootBulletStatus = false;
		
		bulletTimer = 0.0f;
		
		startBulletPos = new Vector3(0.0f, 0.0f, 0.0f);
		endBulletPos = new Vector3(0.0f, 0.0f, 0.0f);
		
		muzzleVelocity = 0.0f;
	
		Main.youKilledOpponent = false;
	
		targetDistance = 0.0f;
	
		startShootingStatus = false;
	
		distanceFactor.Set(0.0f, 0.0f, 0.0f);
	
		headShot = false;
		torsoShot = false;
		legShot = false;
	
		playerWonThisRound = false;
	
		opponentKillTime = 0.0f;
	
		SetWindDistance_v02();
	
		gameoverdelaytimer = 0.0f;
		roundOverStatus = false;
	
		killPlayerOn = true;
	
		playBulletHitAnim = false;
		playBulletHitAnimCounter = 0.0f;
	
	
		gameTimer = 0.0f;
		syncDataTimer = 0.0f;

		playOnceAndStop = false;
	
		winRoundCount = 0;
		opponentWinRoundCount = 0;
	
		Main.youKilledOpponent = false;
		Main.opponentKilledYou = false;
		killPlayerOn = true;

		MultiPlayerCamera.SetCameAngleAgain(true);

		Main.opponentTimingIsLess = false;
		Main.playerTimingIsLess = false;
	
		Camera.main.GetComponent<MultiPlayerCamera>().SetCameraCloseAnim(false);
	
		botAIScriptRef.NextKillTimeVer2();
		botAIScriptRef.SetStartFindingPlayer(true);
	
		Main.oneRoundTimeCounter = 0.0f;

		playerSpottedYou = false;
		playerWon = false;
		opponentWon = false;
	
		Main.SetCameraOnPlayer(false);
	
		Camera.main.GetComponent<MultiPlayerCamera>().ResetCameraOnPlayerParams();
	
		botAIScriptRef.SetPlayerFoundYouFirst(false);
	
		CalculateTotalHealth();
	
		startScopeAnimation = false;
	
		startCameraJerkAfterShoot = false;
	
		SetCurrentViewId(NORMAL_VIEW);
		reload = false;
		fireRatePauseOn = false;
	
		zoomCounter = 0;
	
		randomMovementScope = 0;
	
		backButtonClicked = false;
		fireButtonClicked = false;
	
		_playerBarWidth = 0.0f;
	
		roundStarted = true;

		firstHalfAnimOn = true;
		startScopeAnimation = false;
	
		scopeScaleFactor = 0.1f;
		scopeScaleIncre = false;
		scopeScaledecre = false;
		waitTimerTemp = 0.0f;
	
		rotScopeAngle=0.0f;
		rotScopeAngleIncre = false;
		rotScopeAngleDecre = false;
	
		showFireFeedback = false;
		showFireFeedbackTimer = 0.0f;

		spotterScopeAngle = 0.0f;

		onlyLimbsShot = true;

		// Single player refills the opponent to opponentMaxHealth. Otherwise health is restored to
		// the value captured on entering the room, and the maximum is set to match. Both paths
		// start with health equal to max, which the crouch and stand idle checks in
		// PlayIdleAnimation depend on.
		if (mainScriptRef.GetIsSinglePlayerOn())
		{
			Main.opponentHealth = Main.opponentMaxHealth;
		}
		else
		{
			Main.opponentHealth = Main.opponentOriginalHealthOnceInRoom;
			Main.opponentMaxHealth = Main.opponentHealth;
		}
	
	
		// Clears all three winRoundIds slots and the counter that indexes them.
		for(int Index=0;Index<3;Index++)
		{
			winRoundIds[Index] = 0;
		}
	
		winRoundIdCounter = 0;
	
		Main.commonMatchTimerCounter = 0.0f;
	
	
		doOnceSetUpRank = true;
	
		PlayIdleAnimation(2);
    	PlayIdleAnimation(1);
	
		gunOpponentObject.SetActive(true);

		playOnceAndStop = true;

		playerSpottedYou = false;
		playerWon = false;
		opponentWon = false;
	
		Main.SetCameraOnPlayer(false);
	
		Camera.main.GetComponent<MultiPlayerCamera>().ResetCameraOnPlayerParams();
	
		// Reloads the magazine size from the currently equipped gun.
		gunCapacity = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId());
	
		botAIScriptRef.SetPlayerFoundYouFirst(false);
	
		// Only single player selects an AI difficulty.
		if (mainScriptRef.GetIsSinglePlayerOn())
		{
			botAIScriptRef.SelectAILevelVer2();
		}
	
		SetLockPlanesPositions();
	
		inGameMenuRefScript.resetSilhoutes();
		// The spawn-position read below comes after this level setup call.
		mainScriptRef.SetupLevelMultiplayer(true, true);


		// Moves the player's soldier to slot 0, then sends the x, y and z of slots 0, 1 and 2 as
		// nine '~'-separated fields after "EP". InvariantCulture keeps '.' as the decimal mark, so
		// 1.5 is sent as "1.5" and not "1,5" on devices with other locales.
		soldierPlayerObj.transform.position = Main.playerPositionsArray[0];
		Main.sendReliableMessage("EP~" + Main.playerPositionsArray[0].x.ToString(CultureInfo.InvariantCulture) + "~" + Main.playerPositionsArray[0].y.ToString(CultureInfo.InvariantCulture) 
		                         + "~" + Main.playerPositionsArray[0].z.ToString(CultureInfo.InvariantCulture) + "~" + Main.playerPositionsArray[1].x.ToString(CultureInfo.InvariantCulture) 
		                         + "~" + Main.playerPositionsArray[1].y.ToString(CultureInfo.InvariantCulture) + "~" + Main.playerPositionsArray[1].z.ToString(CultureInfo.InvariantCulture) 
		                         + "~" + Main.playerPositionsArray[2].x.ToString(CultureInfo.InvariantCulture) + "~" + Main.playerPositionsArray[2].y.ToString(CultureInfo.InvariantCulture) + "~" + Main.playerPositionsArray[2].z.ToString(CultureInfo.InvariantCulture)
		                         );

		
		// Walks every child of lockPlanes and moves only the two children whose names match the
		// chosen tier. Only the local x changes; y and z are kept. Children with other names stay
		// where they are.
		int planeIndex = 0;
	
		for(planeIndex = 0;planeIndex<lockPlanes.transform.childCount;planeIndex++)
		{
			GameObject lockPlane = lockPlanes.transform.GetChild(planeIndex).gameObject;
			
		
			// With playerServerStatus set, the plain "Desert" planes are used: right gets
			// lockPlaneRightX and left gets lockPlaneLeftX. Otherwise the "Enemy" planes are used
			// with the two x values swapped.
			if (Main.playerServerStatus)
			{
				// These starting names equal the 33 tier, and one of the branches below always
				// replaces them.
				string amRightPlane="RightDesert33";
				string amLeftPlane="LeftDesert33";
				if (Main.thirtythreeOn)
				{
					amRightPlane = "RightDesert33";
					amLeftPlane = "LeftDesert33";
				}
				else if (Main.sixtySixOn)
				{
					amRightPlane = "RightDesert66";
					amLeftPlane = "LeftDesert66";
				}
				else
				{
					amRightPlane = "RightDesert";
					amLeftPlane = "LeftDesert";
				}
				
				
				if (lockPlane.name==amRightPlane)
				{
				
					lockPlane.transform.localPosition = new Vector3(Main.lockPlaneRightX,
					                                              lockPlane.transform.localPosition.y,
					                                              lockPlane.transform.localPosition.z);
			
				}
			
				if (lockPlane.name==amLeftPlane)
				{
				
					lockPlane.transform.localPosition = new Vector3(Main.lockPlaneLeftX,
					                                              lockPlane.transform.localPosition.y,
					                                              lockPlane.transform.localPosition.z);
			
				}
				
			}
			else
			{
				string amRightPlane="RightDesertEnemy33";
				string amLeftPlane="LeftDesertEnemy33";
				if (Main.thirtythreeOn)
				{
					amRightPlane = "RightDesertEnemy33";
					amLeftPlane = "LeftDesertEnemy33";
				}
				else if (Main.sixtySixOn)
				{
					amRightPlane = "RightDesertEnemy66";
					amLeftPlane = "LeftDesertEnemy66";
				}
				else
				{
					amRightPlane = "RightDesertEnemy";
					amLeftPlane = "LeftDesertEnemy";
				}
				
				
				if (lockPlane.name==amRightPlane)
				{
				
					// The right enemy plane takes the left x value and the left one takes the
					// right x value, the reverse of the branch above.
					lockPlane.transform.localPosition = new Vector3(Main.lockPlaneLeftX,
					                                              lockPlane.transform.localPosition.y,
					                                              lockPlane.transform.localPosition.z);
			
				}
			
				if (lockPlane.name==amLeftPlane)
				{
				
					lockPlane.transform.localPosition = new Vector3(Main.lockPlaneRightX,
					                                              lockPlane.transform.localPosition.y,
					                                              lockPlane.transform.localPosition.z);
			
				}
				
			}
			
		}
		
	
		// Clears the flags and timer for the bonus score events.
		newScoreTime = 0.0f;
		newScoreFirstBlood = false;
		newScoreComeBackKill = false;
		newScorefastestKill = false;
	
		// roundsTimer has five slots; rounds one to three are stored at 2, 3 and 4.
		roundsTimer[0] = 0.0f;
		roundsTimer[1] = 0.0f;
		roundsTimer[2] = 0.0f;
		roundsTimer[3] = 0.0f;
		roundsTimer[4] = 0.0f;
		
	}
	
	
	public void updatePlayerDeadAnimation()
	{
	}
	
	/// <summary>
	/// Puts the animator speed back to 1 so the death clip plays at normal rate, then plays the
	/// player-side death.
	/// </summary>
	public void PlayPlayerDeathAnimation()
	{
		soldierPlayerObj.GetComponent<Animator>().speed = 1.0f;
		
		PlayDeathAnimation(1);
	}
	
	/// <summary>
	/// Applies a torso hit from the AI to the player: counts the hit, deals damage and flags death
	/// when health runs out.
	/// </summary>
	public void AIBodyShot()
	{
		inGameMenuRefScript.triggerHurtCanvas();
		
		Main.enemyFirstShotFired = true;
		
		thisLevelHitsReceiveCount++;
		Main.playerStats.SetTotalHitsReceived(Main.playerStats.GetTotalHitsReceived() + 1);
		
		// The base damage is 80 percent of opponentPower. The loop checks every armor tier, and
		// each owned tier overwrites factor, so the highest-index owned tier sets the percent.
		// That percent is read from column BODY_UPGRADE+3 of ArmorData.
		int factor = 80;
		for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++)
		{
			if ((mainScriptRef.ArmorOwnedData != null))
			{
				if (mainScriptRef.ArmorOwnedData[i, Main.BODY_UPGRADE] == 1)
				{
					factor = Main.ArmorData[i, Main.BODY_UPGRADE+3];
				}
			}
		}
		
		// Any of these tutorials caps a hit at 5 percent, whatever armor is owned.
		if (Main.buyRifleTutorialOn || Main.buyUpgradeTutorialOn || Main.showWindDistancetutorial)
		{
			factor = 5;
		}
		
		// FloorToInt rounds down. With opponentPower 37 and factor 80, 29.6 becomes 29, so health
		// 100 drops to 71.
		Main.playerHealth -= Mathf.FloorToInt(Main.opponentPower * factor / 100.0f);
		
		// Health that lands between 1 and 9 is raised to 10. A body hit therefore leaves at least
		// 10 or kills; it never leaves a smaller remainder.
		if (Main.playerHealth > 0 && Main.playerHealth < 10)
		{
			Main.playerHealth = 10;
		}
		
		// Death clamps health to 0, records the kill time from the round counter and moves the
		// camera onto the player.
		if (Main.playerHealth <= 0)
		{
			Main.playerHealth = 0;
			Main.opponentKilledYou = true;
			Main.opponentKillTime = Main.oneRoundTimeCounter;

			Main.SetCameraOnPlayer(true);
		}
		
		// Raises flags for the health bar, the blood effect and the muzzle spark; other code reads
		// and acts on them.
		Main.updatePlayerHealth = true;
		Main.showBloodForPlayer = true;
		Main.showOpponentShootSpark = true;
		
		inGameMenuRefScript.setHitBodyArea(0, "Torso");
	}
	
	/// <summary>
	/// Works like AIBodyShot, but the base is 50 percent, the armor column is HAND_UPGRADE+3 and
	/// the minimum surviving health is 5.
	/// </summary>
	public void AILimbsShot()
	{
		inGameMenuRefScript.triggerHurtCanvas();
		
		Main.enemyFirstShotFired = true;
		
		thisLevelHitsReceiveCount++;
		Main.playerStats.SetTotalHitsReceived(Main.playerStats.GetTotalHitsReceived() + 1);
		
		int factor = 50;
		for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++)
		{
			if ((mainScriptRef.ArmorOwnedData != null))
			{
				if (mainScriptRef.ArmorOwnedData[i, Main.HAND_UPGRADE] == 1)
				{
					factor = Main.ArmorData[i, Main.HAND_UPGRADE+3];
				}
			}
		}
		
		if (Main.buyRifleTutorialOn || Main.buyUpgradeTutorialOn || Main.showWindDistancetutorial)
		{
			factor = 5;
		}
		
		Main.playerHealth -= Mathf.FloorToInt(Main.opponentPower * factor / 100.0f);
		
		// A limb hit leaves at least 5 health unless it kills. For example, 7 minus 4 gives 3,
		// which is raised to 5.
		if (Main.playerHealth > 0 && Main.playerHealth < 5)
		{
			Main.playerHealth = 5;
		}
		
		if (Main.playerHealth <= 0)
		{
			Main.playerHealth = 0;
			Main.opponentKilledYou = true;
			Main.opponentKillTime = Main.oneRoundTimeCounter;
			
			Main.SetCameraOnPlayer(true);
		}
		
		Main.updatePlayerHealth = true;
		Main.showBloodForPlayer = true;
		Main.showOpponentShootSpark = true;
		
		// Integer Random.Range excludes its upper bound, so randomPart is 0 to 11.
		int randomPart = UnityEngine.Random.Range(0, 12);
		// Each of the twelve values names one limb, with 0 to 5 on the left side and 6 to 11 on
		// the right. Each limb is reported with equal chance.
		if (randomPart==0)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Lf_Thighs");
		}
		if (randomPart==1)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Lf_Shin");
		}
		if (randomPart==2)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Lf_Shoe");
		}
		if (randomPart==3)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Lf_Shoulder");
		}
		if (randomPart==4)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Lf_Forarm");
		}
		if (randomPart==5)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Lf_Wrist");
		}
		if (randomPart==6)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Rt_Thighs");
		}
		if (randomPart==7)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Rt_Shin");
		}
		if (randomPart==8)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Rt_Shoe");
		}
		if (randomPart==9)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Rt_Shoulder");
		}
		if (randomPart==10)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Rt_Forarm");
		}
		if (randomPart==11)
		{
			inGameMenuRefScript.setHitBodyArea(0, "Rt_Wrist");
		}
	}
	
	/// <summary>
	/// Works like AIBodyShot, but the base is 100 percent, so an unarmored head hit removes
	/// opponentPower rounded down. The armor column is HEAD_UPGRADE+3, and the minimum surviving
	/// health is 10.
	/// </summary>
	public void AIHeadShot()
	{
		inGameMenuRefScript.triggerHurtCanvas();
		
		Main.enemyFirstShotFired = true;
		
		thisLevelHitsReceiveCount++;
		Main.playerStats.SetTotalHitsReceived(Main.playerStats.GetTotalHitsReceived() + 1);
		
		int factor = 100;
		for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++)
		{
			if ((mainScriptRef.ArmorOwnedData != null))
			{
				if (mainScriptRef.ArmorOwnedData[i, Main.HEAD_UPGRADE] == 1)
				{
					factor = Main.ArmorData[i, Main.HEAD_UPGRADE+3];
				}
			}
		}
		
		if (Main.buyRifleTutorialOn || Main.buyUpgradeTutorialOn || Main.showWindDistancetutorial)
		{
			factor = 5;
		}
		
		Main.playerHealth -= Mathf.FloorToInt(Main.opponentPower * factor / 100.0f);
		
		if (Main.playerHealth > 0 && Main.playerHealth < 10)
		{
			Main.playerHealth = 10;
		}
		
		if (Main.playerHealth <= 0)
		{
			Main.playerHealth = 0;
			Main.opponentKilledYou = true;
			Main.opponentKillTime = Main.oneRoundTimeCounter;
			
			Main.SetCameraOnPlayer(true);
		}
		
		Main.updatePlayerHealth = true;
		Main.showBloodForPlayer = true;
		Main.showOpponentShootSpark = true;
		
		inGameMenuRefScript.setHitBodyArea(0, "Head");
	}
	
	/// <summary>
	/// Random.Range(0, 11) returns 0 to 10. Values 0–2, 3–5 and 6–8 each pick one clip, and 9–10
	/// picks the last clip, which therefore plays 2 times in 11. The clip is found by its localized
	/// asset name and then played.
	/// </summary>
	private void playNearMissVO()
	{
		int vo_id = UnityEngine.Random.Range(0,11);
		
		if (vo_id>=0 && vo_id<=2)
		{
			VO_nearmiss.clip = (AudioClip)LocalizationManager.FindAsset(ScriptLocalization.ButterFingersVO);
		}
		else if (vo_id>2 && vo_id<=5)
		{
			VO_nearmiss.clip = (AudioClip)LocalizationManager.FindAsset(ScriptLocalization.GlassesVO);
		}
		else if (vo_id>5 && vo_id<=8)
		{
			VO_nearmiss.clip = (AudioClip)LocalizationManager.FindAsset(ScriptLocalization.GrandmaVO);
		}
		else
		{
			VO_nearmiss.clip = (AudioClip)LocalizationManager.FindAsset(ScriptLocalization.AlmostHadHimVO);
		}
		
		VO_nearmiss.Play();
	}
	
	/// <summary>
	/// A miss marks that the enemy has fired and shows the muzzle spark; player health is not
	/// reduced.
	/// </summary>
	public void AIMissedShot()
	{
		Main.enemyFirstShotFired = true;
		
		Main.playerHealth = Main.playerHealth;
		
		Main.showOpponentShootSpark = true;
	}
	
	/// <summary>
	/// Applies the current scope texture, then tints it by environment. Ruins and industry leave
	/// the material color unchanged, snow sets green, downtown sets red, and every other
	/// environment sets opaque black.
	/// </summary>
	public void SetQuadTex()
	{
		scopeQuadObj.GetComponent<Renderer>().material.mainTexture = inGameMenuRefScript.GetCurrentScopeTexture();
		
		if (mainScriptRef.GetLevelEnvironmentId() == Main.RUINS_LEVEL || 
			mainScriptRef.GetLevelEnvironmentId() == Main.INDUSTRY_LEVEL)
		{
		}
		else if (mainScriptRef.GetLevelEnvironmentId() == Main.SNOW_LEVEL)
		{
			scopeQuadObj.GetComponent<Renderer>().material.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
		}
		else if (mainScriptRef.GetLevelEnvironmentId() == Main.DOWNTOWN_LEVEL)
		{
			scopeQuadObj.GetComponent<Renderer>().material.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
		}
		else  //desert, mountain and harbour level
		{
			scopeQuadObj.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		}
	}
	
	/// <summary>
	/// Deactivates all four named shadow children on both soldiers. Transform.Find returns null for
	/// a missing child, so each of these names must exist under both objects or .gameObject throws.
	/// </summary>
	public void HideAllShadows()
	{
		soldierPlayerObj.transform.Find("ProneShadow").gameObject.SetActive(false);
		soldierPlayerObj.transform.Find("StandShadow").gameObject.SetActive(false);
		soldierPlayerObj.transform.Find("CrouchShadow").gameObject.SetActive(false);
		soldierPlayerObj.transform.Find("SoldierRoundShadow").gameObject.SetActive(false);

		soldierEnemyObj.transform.Find("SoldierRoundShadow").gameObject.SetActive(false);
		soldierEnemyObj.transform.Find("ProneShadow").gameObject.SetActive(false);
		soldierEnemyObj.transform.Find("StandShadow").gameObject.SetActive(false);
		soldierEnemyObj.transform.Find("CrouchShadow").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Turns on SoldierRoundShadow for the player (_id 1) or, for any other _id, for the enemy. The
	/// player path also puts animator speed back to 1. In the ruins level the shadow's local y is
	/// set to 0.08 while x and z are kept.
	/// </summary>
	public void HideShadows(int _id)
	{
		if (_id ==1)
		{	
			soldierPlayerObj.GetComponent<Animator>().speed = 1.0f;
		
			var soldierRoundShadow = soldierPlayerObj.transform.Find("SoldierRoundShadow").gameObject;
			
			soldierRoundShadow.SetActive(true);

			if (mainScriptRef.GetLevelEnvironmentId() == Main.RUINS_LEVEL)
			{
				soldierRoundShadow.transform.localPosition = new Vector3(soldierRoundShadow.transform.localPosition.x,
				                                                         0.08f,
				                                                         soldierRoundShadow.transform.localPosition.z);
			}
		}
		else
		{
			var soldierRoundShadow = soldierEnemyObj.transform.Find("SoldierRoundShadow").gameObject;
			
			soldierRoundShadow.SetActive(true);
			
			if (mainScriptRef.GetLevelEnvironmentId() == Main.RUINS_LEVEL)
			{
				soldierRoundShadow.transform.localPosition = new Vector3(soldierRoundShadow.transform.localPosition.x,
				                                                         0.08f,
				                                                         soldierRoundShadow.transform.localPosition.z);
			}
		}
	}
	
	
	/// <summary>
	/// Counts down the enemy hit reaction that PlayHurtAnimation starts. While startAnimResetTimer
	/// is set, each call adds Time.deltaTime; after more than 0.5 s in total, the flag and counter
	/// are cleared and idleLeftToHit goes false. The timing is only real time if this runs once per
	/// frame. All three stance branches do the same work.
	/// </summary>
	private void UpdateIdleAnimations(int _id)
	{
			if (Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1)
			{
				if (startAnimResetTimer)
				{
					startAnimResetTimerCounter += Time.deltaTime;
				
					if (startAnimResetTimerCounter > 0.5f)
					{
						startAnimResetTimer = false;
						startAnimResetTimerCounter = 0f;
						soldierEnemyObj.GetComponent<Animator>().SetBool("idleLeftToHit", false);
					}
				}
			}
			else if (Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1)
			{
				if (startAnimResetTimer)
				{
					startAnimResetTimerCounter += Time.deltaTime;
					
					if (startAnimResetTimerCounter > 0.5f)
					{
						startAnimResetTimer = false;
						startAnimResetTimerCounter = 0f;
						soldierEnemyObj.GetComponent<Animator>().SetBool("idleLeftToHit", false);
					}
				}
			}
			else
			{
				if (startAnimResetTimer)
				{
					startAnimResetTimerCounter += Time.deltaTime;
					
					if (startAnimResetTimerCounter > 0.5f)
					{
						startAnimResetTimer = false;
						startAnimResetTimerCounter = 0f;
						soldierEnemyObj.GetComponent<Animator>().SetBool("idleLeftToHit", false);
					}
				}
			}
	}
	
	/// <summary>
	/// Stance priority is prone, then crouch, then stand, where an entry of 1 in the owned-stance
	/// array means that stance. The player's soldier always plays an idle clip at speed 1. For the
	/// enemy, prone plays proneidle and, while incrementProneY is set, raises the soldier by 1 unit
	/// once and clears the flag. Crouch and stand only start their idle when opponentHealth equals
	/// opponentMaxHealth, so a damaged enemy keeps its current clip.
	/// </summary>
	public void PlayIdleAnimation(int _id)
	{
		if (_id == 1)
		{
			soldierPlayerObj.GetComponent<Animator>().speed = 1.0f;
			
			if(Main.StanceOwned[Main.STANCE_PRONE] == 1)
			{
				soldierPlayerObj.GetComponent<Animator>().Play("proneidle");
			}
			else if (Main.StanceOwned[Main.STANCE_CROUCH] == 1)
			{
				soldierPlayerObj.GetComponent<Animator>().Play("crouchidle");
			}
			else
			{
				soldierPlayerObj.GetComponent<Animator>().Play("standidle");
			}
		}
		else
		{
			if (Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1)
			{
					soldierEnemyObj.GetComponent<Animator>().Play("proneidle");

				if (incrementProneY)
				{
					incrementProneY = false;

					soldierEnemyObj.transform.position = new Vector3(soldierEnemyObj.transform.position.x,
					                                                 soldierEnemyObj.transform.position.y + 1f,
					                                                 soldierEnemyObj.transform.position.z); 
				}
			}
			else if (Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1)
			{
				if (Main.opponentHealth == Main.opponentMaxHealth)
				{
						soldierEnemyObj.GetComponent<Animator>().Play("crouch_idle_right");
				}
				else
				{
				}
			}
			else  //stand
			{
				if (Main.opponentHealth == Main.opponentMaxHealth)
				{
						soldierEnemyObj.GetComponent<Animator>().Play("stand_idle_right");
				}
				else
				{
				}
			}
			
		}
	}
	
	/// <summary>
	/// Marks the hit area, then plays a stance-based hurt clip; the standing player cross-fades
	/// over 0.1. A prone enemy plays pronehurt. A crouching or standing enemy instead sets the
	/// idleLeftToHit animator bool and starts the 0.5 s timer that UpdateIdleAnimations uses to
	/// clear it.
	/// </summary>
	private void PlayHurtAnimation(int _id)
	{
		inGameMenuRefScript.triggerHitAreaStatus();
		
		if (_id == 1)
		{
			if (Main.StanceOwned[Main.STANCE_PRONE] == 1)
			{
				soldierPlayerObj.GetComponent<Animator>().Play("pronehurt");
			}
			else if (Main.StanceOwned[Main.STANCE_CROUCH] == 1)
			{
				soldierPlayerObj.GetComponent<Animator>().Play("crouchhurt");
			}
			else
			{
				soldierPlayerObj.GetComponent<Animator>().CrossFade("standhurt", 0.1f);
			}
		}
		else
		{
			if (Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1)
			{
				soldierEnemyObj.GetComponent<Animator>().Play("pronehurt");
			}
			else if (Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1)
			{
				soldierEnemyObj.GetComponent<Animator>().SetBool("idleLeftToHit", true);
				startAnimResetTimer = true;
			}
			else
			{
				soldierEnemyObj.GetComponent<Animator>().SetBool("idleLeftToHit", true);
				startAnimResetTimer = true;
			}
		}
	}
	
	public void setRagDoll(bool _status)
	{

	}
	
	
	/// <summary>
	/// Hides all four shadows of the chosen soldier before the death clip starts. For a crouching
	/// or standing enemy, lastShotHeadShot chooses between a head-shot clip and a body clip. The
	/// standing head-shot case uses "standdeath", the same clip the standing player uses.
	/// </summary>
	public void PlayDeathAnimation(int _id)
	{
		inGameMenuRefScript.triggerHitAreaStatus();
		
		if (_id == 1)
		{
			soldierPlayerObj.transform.Find("CrouchShadow").gameObject.SetActive(false);
			soldierPlayerObj.transform.Find("StandShadow").gameObject.SetActive(false);
			soldierPlayerObj.transform.Find("ProneShadow").gameObject.SetActive(false);
			soldierPlayerObj.transform.Find("SoldierRoundShadow").gameObject.SetActive(false);
		
			if (Main.StanceOwned[Main.STANCE_PRONE] == 1)
			{
				soldierPlayerObj.GetComponent<Animator>().Play("pronedeath");

			}
			else if (Main.StanceOwned[Main.STANCE_CROUCH] == 1)
			{
				soldierPlayerObj.GetComponent<Animator>().Play("crouchdeath");
			
			}
			else
			{
				soldierPlayerObj.GetComponent<Animator>().CrossFade("standdeath", 0.1f);
				
			}
				
		}
		else
		{
			soldierEnemyObj.transform.Find("CrouchShadow").gameObject.SetActive(false);
			soldierEnemyObj.transform.Find("StandShadow").gameObject.SetActive(false);
			soldierEnemyObj.transform.Find("ProneShadow").gameObject.SetActive(false);
			soldierEnemyObj.transform.Find("SoldierRoundShadow").gameObject.SetActive(false);
			
			if (Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1)
			{
				soldierEnemyObj.GetComponent<Animator>().Play("pronedeath");
			}
			else if (Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1)
			{
				if (lastShotHeadShot)
				{
					soldierEnemyObj.GetComponent<Animator>().Play("crouch_death_headshot");
				}
				else
				{
					soldierEnemyObj.GetComponent<Animator>().Play("crouchdeath");
				}
			}
			else  //stand 
			{
				if (lastShotHeadShot)
				{
					soldierEnemyObj.GetComponent<Animator>().CrossFade("standdeath", 0.1f);
				}
				else
				{
					soldierEnemyObj.GetComponent<Animator>().CrossFade("stand_death_bodyshot", 0.1f);
				}
			}
			
		}
	}
	
	
	/// <summary>
	/// Animator.speed scales playback: 0 freezes the enemy's animation, 1 is normal and 2 doubles
	/// the rate.
	/// </summary>
	public void setEnemyAnimSpeed(float _speed)
	{
		soldierEnemyObj.GetComponent<Animator>().speed = _speed;
	}
	
	/// <summary>
	/// Cross-fades over 0.1 into the fire clip for the soldier's stance, using the same prone, then
	/// crouch, then stand priority.
	/// </summary>
	private void PlayFireAnimation(int _id)
	{
		if (_id == 1)
		{
			if (Main.StanceOwned[Main.STANCE_PRONE] == 1)
			{
				soldierPlayerObj.GetComponent<Animator>().CrossFade("pronefire", 0.1f);
			}
			else if (Main.StanceOwned[Main.STANCE_CROUCH] == 1)
			{
				soldierPlayerObj.GetComponent<Animator>().CrossFade("crouchfire", 0.1f);
			}
			else
			{
				soldierPlayerObj.GetComponent<Animator>().CrossFade("standfire", 0.1f);
			}
		}
		else
		{
			if (Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1)
			{
				soldierEnemyObj.GetComponent<Animator>().CrossFade("pronefire", 0.1f);
			}
			else if (Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1)
			{
				soldierEnemyObj.GetComponent<Animator>().CrossFade("crouchfire", 0.1f);
			}
			else
			{
				soldierEnemyObj.GetComponent<Animator>().CrossFade("standfire", 0.1f);
			}
		}
	}
	
	/// <summary>
	/// Stops both ambient loops for desert, harbour or snow. Unlike the stop in ResetMultiplayer,
	/// the mountain pair is stopped here only for SNOW_LEVEL, and other environments stop nothing.
	/// </summary>
	private void StopEnvironmentSound()
	{
			if (mainScriptRef.GetLevelEnvironmentId() == Main.DESERT_LEVEL)
			{
				if (sound_desertlow.isPlaying)
				{
					sound_desertlow.Stop();
				}
				
				if (sound_deserthigh.isPlaying)
				{
					sound_deserthigh.Stop();
				}
			}
			
			if (mainScriptRef.GetLevelEnvironmentId() == Main.HARBOUR_LEVEL)
			{
				if (sound_docklow.isPlaying)
				{
					sound_docklow.Stop();
				}
				
				if (sound_dockhigh.isPlaying)
				{
					sound_dockhigh.Stop();
				}
			}
			
			if (mainScriptRef.GetLevelEnvironmentId() == Main.SNOW_LEVEL)
			{
				if (sound_mountainlow.isPlaying)
				{
					sound_mountainlow.Stop();
				}
				
				if (sound_mountainhigh.isPlaying)
				{
					sound_mountainhigh.Stop();
				}
			}
	}
	
	private void disableAllStars()
	{
	}
	
	private void drawStars()
	{
	}
	
}
