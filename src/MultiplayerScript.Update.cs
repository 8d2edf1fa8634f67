using UnityEngine;

/// <summary>
/// The game loop of the match: the per-frame parts of the other pieces, in the order that their
/// flags pass from one to the next.
/// </summary>
public partial class MultiplayerScript : MonoBehaviour
{
	void Update ()
	{
		// Start asks for the arena (loadLevelScene sets levelassetloaded). The match is set up once,
		// on the next frame, which also charges the match's energy.
		if (!levelassetloaded) {
			return;
		}
		if (!doonceloadAfterABSuccess) {
			doonceloadAfterABSuccess = true;
			setupAfterLoadLevelComplete ();
		}

		// A fire press (InGameMenu stores the ray and raises fireButtonClicked) arms the shot that
		// checkTargetKill takes and scores, and uses a round of the magazine.
		if (fireButtonClicked) {
			fireButtonClicked = false;
			doubleTapStatus = true;
			startShootingStatus = true;
			UpdateCapacity ();
			PlayFireAnimation (1);
		}
		// Each shot of the opponent (the bot's AI*Shot, the H and K messages online) raises
		// showOpponentShootSpark: its soldier plays the fire clip and its tracer flies to the player.
		if (Main.showOpponentShootSpark) {
			Main.showOpponentShootSpark = false;
			PlayFireAnimation (2);
			startBulletPosEnemy = GetOpponentPosition ();
			endBulletPosEnemy = getPlayerTransform ().position;
			muzzleVelocityEnemy = 0f;
			bulletTimerEnemy = 0f;
			bulletTrailEnemy.SetActive (true);
			shootBulletEnemyStatus = true;
		}
		// The opponent's spawn points (its I message; EP, sent by its rematch) place its soldier as the match
		// and a rematch start.
		if (setEnemyPosition) {
			setEnemyPosition = false;
			soldierEnemyObj.transform.position = Main.enemyPositionArray [0];
			soldierEnemyObj.transform.LookAt (Camera.main.transform.position);
		}
		// The round's clock (the bot's shot times, the kill times shown) runs once the banner is gone.
		if (!roundStarted) {
			Main.oneRoundTimeCounter += Time.deltaTime;
		}
		checkTargetKill ();
		updateBullet ();
		updateBulletEnemy ();

		// A miss shows its dust and the near-miss line once the bullet has had time to get there.
		if (bulletHitMissOn) {
			bulletHitDelayCounter += Time.deltaTime;
			if (bulletHitDelayCounter >= 0.2f) {
				bulletHitMissOn = false;
				playBulletHitMissFX (posMissParticle);
				playNearMissVO ();
			}
		}

		// The reload that UpdateCapacity started counts down, then the magazine is full again.
		if (reload) {
			reloadTimeCounter -= Time.deltaTime;
			if (reloadTimeCounter <= 0f) {
				reload = false;
				reloadTimeCounter = 0f;
				gunCapacity = mainScriptRef.GetCapacity (Main.GetCurrentEquippedGunId ());
			}
		}

		// A kill ends the round: the round goes to its winner, and the in-game menu shows the
		// message and then calls resetGame (next round or the result).
		if (!displayWinMessage && !Main.GetIsResultScreenOn ()) {
			if (playerWonThisRound) {
				playerWonThisRound = false;
				playerWon = true;
				winRoundCount++;
				winRoundIds [winRoundIdCounter++] = 1;
				displayWinMessage = true;
				displayWinMessageCounter = 0f;
			} else if (Main.opponentKilledYou && !opponentWon) {
				opponentWon = true;
				opponentWinRoundCount++;
				winRoundIdCounter++;
				displayWinMessage = true;
				displayWinMessageCounter = 0f;
			}
		}

		UpdateIdleAnimations (2);

		// The end screens: the result, and the mission (star) and rank-up screens, which take over
		// from it while their flags are up.
		if (Main.GetIsResultScreenOn ()) {
			updateResultScreen ();
		}
		updateMissionScreen ();
		updateRankUpScreen ();

		// The quit popup's yes (InGameMenu raises backButtonClicked with the loading text): back to the menu.
		if (backButtonClicked) {
			backButtonClicked = false;
			Main.exitToMenu = true;
		}

		// Next on the last end screen asks for the menu (exitToMenu with the loading text), and so do
		// a disconnect and a wait given up (exitToMenu alone); the end of the first tutorial match
		// raises exitToMenu before its rank-up screen, whose Next then adds the loading text. The
		// menu loads behind the loading screen, once; the menu clears exitToMenu when it starts.
		if (Main.exitToMenu && (showLoadingText || !showRankUpScreenStatus) && !doonceLoadingCanvas) {
			doonceLoadingCanvas = true;
			mainScriptRef.leaveRoom ();	// leaving the match leaves its room: the opponent is told
			LoadManager.sceneToLoad = "Start";
			Application.LoadLevel ("LoadingScene");
		}
	}
}
