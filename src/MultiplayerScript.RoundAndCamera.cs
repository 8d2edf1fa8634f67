/*
 * Part of the match controller: it switches between binocular and scope views, runs the change
 * into and out of each round, and picks a random starting camera yaw. SetRoundStarted(true) shows
 * the localized round banner, clears the fire, scope and zoom input flags, and re-arms the camera
 * positioning. SetRoundStarted(false) restores the HUD with scale-in animations, calls
 * SetCameraRotation and lets the bot start searching for the player. SetCameraRotation writes its
 * pick into the shared static Main.cameraAreaAngle and passes it to the main camera's
 * MultiPlayerCamera. The remaining members are flag accessors, a rank prefab loader and a helper
 * that hides the result canvases.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;
using TapjoyUnity;
using ArabicSupport;

public partial class MultiplayerScript : MonoBehaviour
{

	int playerID = -1;

	public Vector3 distanceOffsetScopePos = new Vector3 (0, 0, 0);
	public Vector3 windOffsetScopePos = new Vector3 (0, 0, 0);
	/// <summary>
	/// GetWindOffset and GetDistanceOffset return these two values. Because the fields are public,
	/// values saved in the scene or prefab replace the -15 and 300 initializers.
	/// </summary>
	public float windOffset = -15;
	public float distanceOffset = 300;
	public string distanceOffsetString = "-1";
	public string windOffsetString = "-1";

	/// <summary>
	/// SetRoundStarted treats 1 as the first round. The intro resets and the start voice-over run
	/// only at 1, the field-of-view and shadow change run only above 1, and the banner prints this
	/// number.
	/// </summary>
	public int roundCount = 1;
	bool killPlayerOn = true;

	float[] roundsTimer = new float[5];

	int DESERT_PRONE_COUNTER = 7;
	int DESERT_STAND_COUNTER = 14;
	int DESERT_CROUCH_COUNTER = 7;

	/// <summary>
	/// SetCurrentViewId compares against these two ids, and any other id turns both views off.
	/// currentViewId starts at 1 (binocular), but a plain field assignment does not run
	/// SetCurrentViewId's side effects.
	/// </summary>
	public int BINOCULOR_VIEW = 1;
	public int SCOPE_VIEW = 2;
	public int currentViewId = 1;

	int[] winRoundIds = new int[3];

	public float roundTextX = -Screen.width * 0.2f;
	/// <summary>
	/// Screen.width / 2 is integer division, so it truncates before the float part is subtracted.
	/// For example, a width of 1000 gives 500 - 125 = 375, and 1001 also gives 500 minus 125.125.
	/// </summary>
	public float targetRoundX = Screen.width / 2 - Screen.width * 0.25f / 2;
	public bool firstHalfAnimOn = true;
	public float scopeScaleFactor = 0.1f;
	public float gunCapacity = 1;

	public float GetOpponentKillTime(){
		return opponentKillTime;
	}

	public float GetWindOffset(){
		return windOffset;
	}
	public float GetDistanceOffset(){
		return distanceOffset;
	}

	public void SetCameraJerkAfterShoot(bool _val){
		startCameraJerkAfterShoot = _val;
	}
	
	public bool GetCameraGunJerkAfterShoot(){
		return startCameraJerkAfterShoot;
	}

	public int GetCurrentViewId(){
		return currentViewId;
	}

	/// <summary>
	/// Entering one view sets the other view's doOnce flag on the menu script, so that view's
	/// one-time setup can run again the next time it is entered. The scope quad and setScopeQuadOn
	/// are kept in step: both are on only for SCOPE_VIEW.
	/// </summary>
	public void SetCurrentViewId(int _val){
		currentViewId = _val;

		if (currentViewId == SCOPE_VIEW) {
			inGameMenuRefScript.doOnceBinocularView = true;
			scopeQuadObj.SetActive(true);
			setScopeQuadOn = true;
			SetBinocularStatus (false);
			SetScopeStatus (true);
		} else if (currentViewId == BINOCULOR_VIEW) {
			inGameMenuRefScript.doOnceScopeView = true;
			SetScopeStatus (false);
			SetBinocularStatus (true);
			scopeQuadObj.SetActive(false);
			setScopeQuadOn = false;
		} else {
			inGameMenuRefScript.doOnceScopeView = true;
			inGameMenuRefScript.doOnceBinocularView = true;
			SetBinocularStatus (false);
			scopeQuadObj.SetActive(false);
			SetScopeStatus (false);
			setScopeQuadOn = false;
		}
	}
	public bool IsReloading(){
		return reload;
	}
	public bool IsFireRatePauseOn(){
		return fireRatePauseOn;
	}

    public bool GetRoundStarted(){
		return roundStarted;
	}

	public void SetRoundStarted(bool _val){

		// Each round change first restores normal time flow and disables the FxPro colour effects
		// and component on the main camera. The main camera must carry an FxPro component, or
		// these calls throw.
		Time.timeScale = 1;
		Camera.main.gameObject.GetComponent<FxPro> ().ColorEffectsEnabled = false;
		Camera.main.gameObject.GetComponent<FxPro> ().enabled = false;

		//reset
		inGameMenuRefScript.resetSilhouttes ();
		resetGunlightPos();


			roundStarted = _val;

			// The branch depends on both inputs. Only (true, round 1) takes the first block.
			// (false, any round) and (true, round above 1) take the else block, so playStartVO
			// runs only for (false, round 1).
			if(roundStarted && roundCount == 1){
				animate_victoryText = 1;
				rematchDelayTimer = 0;
				fullScreenAlpha = 0;
				desertLowTimer = 0;
			}
			else {
				inGameMenuRefScript.showTopBar();
				desertLowTimer = 0;
				showAchievementsAtStart = false; 
				showMissionScreenStatus = false;
				setResultScreenStatus(false);

				fullScreenAlpha = 0;
				rematchDelayTimer = 0;
				animate_victoryText = 1;

				// Forcing binocular view through SetCurrentViewId also turns the scope quad off,
				// so a round never resumes looking through the scope.
				SetCurrentViewId(BINOCULOR_VIEW);

				if(roundCount == 1){
					playStartVO();
				}
			}

			// From round 2 onward, starting a round narrows the main camera to 30 degrees and
			// calls HideShadows for 1 and 2.
			if(_val && roundCount > 1){


				Camera.main.fieldOfView = 30;
				HideShadows(1);
				HideShadows(2);
			}

			// The false path brings the HUD back: the health canvas, gun lights, gun model, popup
			// canvas, scope, thermal and back buttons, and both health bars.
			if(!_val){

				inGameMenuRefScript.healthCanvas.enabled = true;

				setGunLightsStatus(true);

				GetPlayerGunModel().SetActive(true);

				inGameMenuRefScript.multiplayerWaitTextObj.SetActive(false);
				missionpanelRoundObj.SetActive(false);

				inGameMenuRefScript.inGamePopupCanvas.gameObject.SetActive(true);
				inGameMenuRefScript.panelScopeButtonObj.SetActive(true);
				inGameMenuRefScript.thermalButton.SetActive(true);
				inGameMenuRefScript.panelBackButtonObj.SetActive(true);

				inGameMenuRefScript.playerHealthBarObj.SetActive(true);
				inGameMenuRefScript.enemyHealthBarObj.SetActive(true);

				// Each call passes localScale * 0 (a zero vector) as the start and the element's
				// current localScale as the target. The third argument steps 1.25, 1.35, 1.45,
				// 1.55 across the four elements.
				UIEffects.scaleElementFromZero (inGameMenuRefScript.multiplayerWaitTextObj.gameObject, new Vector3 (inGameMenuRefScript.multiplayerWaitTextObj.gameObject.GetComponent<RectTransform> ().localScale.x * 0, inGameMenuRefScript.multiplayerWaitTextObj.gameObject.GetComponent<RectTransform> ().localScale.y * 0, inGameMenuRefScript.multiplayerWaitTextObj.gameObject.GetComponent<RectTransform> ().localScale.z * 0), inGameMenuRefScript.multiplayerWaitTextObj.gameObject.GetComponent<RectTransform> ().localScale, 1.25f, 0);
				UIEffects.scaleElementFromZero (inGameMenuRefScript.panelScopeButtonObj.gameObject, new Vector3 (inGameMenuRefScript.panelScopeButtonObj.gameObject.GetComponent<RectTransform> ().localScale.x * 0, inGameMenuRefScript.panelScopeButtonObj.gameObject.GetComponent<RectTransform> ().localScale.y * 0, inGameMenuRefScript.panelScopeButtonObj.gameObject.GetComponent<RectTransform> ().localScale.z * 0), inGameMenuRefScript.panelScopeButtonObj.gameObject.GetComponent<RectTransform> ().localScale, 1.35f, 0);

				UIEffects.scaleElementFromZero (inGameMenuRefScript.playerHealthBarObj.gameObject, new Vector3 (inGameMenuRefScript.playerHealthBarObj.gameObject.GetComponent<RectTransform> ().localScale.x * 0, inGameMenuRefScript.playerHealthBarObj.gameObject.GetComponent<RectTransform> ().localScale.y * 0, inGameMenuRefScript.playerHealthBarObj.gameObject.GetComponent<RectTransform> ().localScale.z * 0), inGameMenuRefScript.playerHealthBarObj.gameObject.GetComponent<RectTransform> ().localScale, 1.45f, 0);
				UIEffects.scaleElementFromZero (inGameMenuRefScript.enemyHealthBarObj.gameObject, new Vector3 (inGameMenuRefScript.enemyHealthBarObj.gameObject.GetComponent<RectTransform> ().localScale.x * 0, inGameMenuRefScript.enemyHealthBarObj.gameObject.GetComponent<RectTransform> ().localScale.y * 0, inGameMenuRefScript.enemyHealthBarObj.gameObject.GetComponent<RectTransform> ().localScale.z * 0), inGameMenuRefScript.enemyHealthBarObj.gameObject.GetComponent<RectTransform> ().localScale, 1.55f, 0);

				missionPanelRoundText.text = " ";
				missionpanelRoundObj.SetActive(false);

				// The start yaw is chosen before the bot is told to begin searching.
				SetCameraRotation();
				botAIScriptRef.SetStartFindingPlayer(true);
				if(isSinglePlayer){
					// The tutorial prompt is set only when the tutorial is continuing and the
					// round being released is round 2. Single player resets the per-round timer,
					// while multiplayer resets the shared match timer instead.
					if(Main.tutorialContinue && roundCount == 2){
						inGameMenuRefScript.tutorialInternalId = inGameMenuRefScript.TUT_TEXT_BE_ALERT_AND_FIND_ENEMY;
					}
					Main.oneRoundTimeCounter = 0;
				}
				else {
					Main.commonMatchTimerCounter = 0;
				}
			}else {
			
			// The true path re-arms the camera positioning, restarts the centre wait timer and
			// shows the banner. For example, roundCount 3 gives the localized "Round" text
			// followed by " 3".
			Camera.main.GetComponent<MultiPlayerCamera>().SetDoOnceSetCameraPosition();
				roundCenterWaitTimer = 0;
				missionPanelRoundText.text = ScriptLocalization.Round + " " + roundCount;
				missionpanelRoundObj.SetActive(true);

				UIEffects.scaleElementFromZero (missionPanelRoundText.gameObject, new Vector3 (missionPanelRoundText.gameObject.GetComponent<RectTransform> ().localScale.x * 0, missionPanelRoundText.gameObject.GetComponent<RectTransform> ().localScale.y * 0, missionPanelRoundText.gameObject.GetComponent<RectTransform> ().localScale.z * 0), missionPanelRoundText.gameObject.GetComponent<RectTransform> ().localScale, 1, 0);
				UIEffects.scaleElementFromZero (missionpanelRoundObj.gameObject, new Vector3 (missionpanelRoundObj.GetComponent<RectTransform> ().localScale.x * 0, missionpanelRoundObj.GetComponent<RectTransform> ().localScale.y * 0, missionpanelRoundObj.GetComponent<RectTransform> ().localScale.z * 0), missionpanelRoundObj.GetComponent<RectTransform> ().localScale, 1.5f, 0);

				// Fire, scope and zoom clicks left over from the previous round are cleared, so
				// they do not carry into the new one. The intel area is shown again with its timer
				// restarted from 0.
				inGameMenuRefScript._fireButtonClicked = false;
				inGameMenuRefScript._scopeViewClicked = false;
				inGameMenuRefScript._zoomOutViewClicked = false;
				inGameMenuRefScript.showIntelArea = true;
				inGameMenuRefScript.showIntelAreaTimeCounter = 0;
				Main.intelOn = true;
				comingFromRoundStarted = true;
				botAIScriptRef.playIdleOnceBeforeShoot = true;
			}
	}

	/// <summary>
	/// The result is left in Main.cameraAreaAngle and then passed to SetStartRotationAngle.
	/// Random.Range with int arguments includes min and excludes max, so Range(-50, 50) gives
	/// -50..49. If the environment matches none of the listed levels, the previous angle stays.
	/// </summary>
	public void SetCameraRotation(){
		if(isSinglePlayer){
			#region suvar if,else
			if (Main.thirtythreeOn) {
				if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
					// Each table is read as a min/max pair at areaIdForAngles and areaIdForAngles
					// + 1. For example, desert with index 0 gives Range(20, 30), which is 20..29.
					// If the guard fails, the earlier angle is kept.
					int[] angleBasesPositions = new int[10] {20, 30, 13, 26, 8, 18, 345, 355, 327, 340};
					if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 9) {
						Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
					} 
				}

				if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
					int[] angleBasesPositions = new int[8] {335, 345, 336, 346, -5, 6, 0, 15};
					if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 7) {
						Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
					} 
				}

				if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
					int[] angleBasesPositions = new int[10] {316, 331, 332, 344, 342, 352, 0, 14, 3, 15};
					if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 7) {
						Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
					} 
				}

				if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {
					int[] angleBasesPositions = new int[8] {323, 335, 339, 350, 350, 359, 5, 20};
					if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 7) {
						Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
					} 
				}

				if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {
					int[] angleBasesPositions = new int[10] {320, 350, 330, 350, -4, 8, 0, 20, 45, 55};
					if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 9) {
						Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
					} 
				}

			}
		else if( Main.sixtySixOn) {
				Main.cameraAreaAngle = UnityEngine.Random.Range (-30, 20);
			} else {

				Main.cameraAreaAngle = UnityEngine.Random.Range (-50, 50);
			}
			#endregion
				// In single player, a false playerServerStatus turns the camera to the opposite
				// side. For example, 25 becomes 205 and 345 becomes 525; the sum is not wrapped to
				// 0..359.
				if (Main.playerServerStatus) {

				} else {
					Main.cameraAreaAngle = Main.cameraAreaAngle + 180;
				}
	
		}else{
			// In multiplayer, the server side uses the same tables as single player but without
			// the +180.
			if(Main.playerServerStatus){
				if (Main.thirtythreeOn) {
					if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
						int[] angleBasesPositions = new int[10] {20, 30, 13, 26, 8, 18, 345, 355, 327, 340};
						if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 9) {
							Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
						} 
					}

					if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
						int[] angleBasesPositions = new int[8] {335, 345, 336, 346, -5, 6, 0, 15};
						if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 7) {
							Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
						} 
					}

					if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
						int[] angleBasesPositions = new int[10] {316, 331, 332, 344, 342, 352, 0, 14, 3, 15};
						if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 7) {
							Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
						} 
					}

					if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {
						int[] angleBasesPositions = new int[8] {323, 335, 339, 350, 350, 359, 5, 20};
						if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 7) {
							Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
						} 
					}

					if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {
						int[] angleBasesPositions = new int[10] {320, 350, 330, 350, -4, 8, 0, 20, 45, 55};
						if (Main.areaIdForAngles >= 0 && Main.areaIdForAngles < 9) {
							Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
						} 
					}

				}
			else if( Main.sixtySixOn) {

					Main.cameraAreaAngle = UnityEngine.Random.Range (-30, 20);
				} else {


					Main.cameraAreaAngle = UnityEngine.Random.Range (-50, 50);
				}
				 
			}else{
				#region no change in camera
			// These tables are not bounds-checked. areaIdForAngles must be 0..8 for the 10-entry
			// tables and 0..6 for the 8-entry ones, or the array read throws.
			if (Main.thirtythreeOn) {
				if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
					int[] angleBasesPositions = new int[10] {141, 151, 156, 166, 160, 170, 183, 194, 197, 210};
					Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
				}

				if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
					int[] angleBasesPositions = new int[8] {197, 203, 186, 203, 169, 183, 154, 171};
					Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
				}

				if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
					int[] angleBasesPositions = new int[10] {208, 223, 194, 208, 174, 195, 161, 187, 157, 176};
					Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
				}

				if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {
					int[] angleBasesPositions = new int[8] {193, 214, 194, 209, 167, 187, 155, 175};
					Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
				}
					

				if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {
					int[] angleBasesPositions = new int[10] {197, 230, 190, 210, 170, 180, 145, 170, 125, 135};
					Main.cameraAreaAngle = UnityEngine.Random.Range (angleBasesPositions [Main.areaIdForAngles], angleBasesPositions [Main.areaIdForAngles + 1]);
				}

			}else if( Main.sixtySixOn) {
					// For sixtySixOn the range is 150..209, and otherwise it is 140..219.
					Main.cameraAreaAngle = UnityEngine.Random.Range (150, 210);
				} else {
					Main.cameraAreaAngle = UnityEngine.Random.Range (140, 220);
				}
				#endregion
			}
		}			
			Camera.main.GetComponent<MultiPlayerCamera>().SetStartRotationAngle(Main.cameraAreaAngle);
	}

	public bool GetShowSplashAfterShoot(){
		return showSplashValue;
	}
	public void SetShowSplashAfterShoot(bool _val){
		showSplashValue = _val;
	}

	/// <summary>
	/// _rankNum 0..22 loads the prefab numbered _rankNum + 1 with two digits; for example, 4 loads
	/// ranks/Rank05. Any other value returns the empty GameObject created on the first line.
	/// </summary>
	private GameObject setupRankObj(int _rankNum){
		GameObject currentRankObj = new GameObject ();
		
		if (_rankNum == 0) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank01", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 1) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank02", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 2) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank03", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 3) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank04", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 4) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank05", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 5) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank06", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 6) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank07", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 7) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank08", typeof(GameObject))) as GameObject;
		}		
		if (_rankNum == 8) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank09", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 9) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank10", typeof(GameObject))) as GameObject;
		}		
		if (_rankNum == 10) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank11", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 11) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank12", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 12) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank13", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 13) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank14", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 14) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank15", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 15) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank16", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 16) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank17", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 17) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank18", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 18) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank19", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 19) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank20", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 20) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank21", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 21) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank22", typeof(GameObject))) as GameObject;
		}
		if (_rankNum == 22) {
			currentRankObj = Instantiate(Resources.Load("ranks/Rank23", typeof(GameObject))) as GameObject;
		}
		return currentRankObj;
	}

	void setupMenuObjects(){
		
	}
	bool onlyLimbsShot = true,winWithHeadShot = true;
	/// <summary>
	/// Only the false value does anything here. It resets the panel angle and zoom offsets to 90
	/// and -5 and hides the rank-up, result and mission canvases. Passing true leaves everything
	/// unchanged.
	/// </summary>
	void setResultScreenStatus(bool _status){
		if (_status == false) {
			


			panelAngleOffset = 90;
			panel3dZoonOffset = -5;

			rankupPanelCanvas.gameObject.SetActive (false);
			resultPanelCanvas.gameObject.SetActive (false);
			missionPanelCanvas.gameObject.SetActive (false);

		}
	}

	bool doOnceSetUpRank = true;
	

	bool incrementProneY = true;
	string prevAnimation = "idle";


	///////mission panel/result panel
	float speedGunRotationVal = 1.6f;
	/// <summary>
	/// SetRoundStarted sets this back to 1 on every path.
	/// </summary>
	float animate_victoryText = 1;
	/// <summary>
	/// These starting values, 90 and -5, are the same ones setResultScreenStatus(false) restores,
	/// so a hidden result panel starts again from identical offsets.
	/// </summary>
	float panelAngleOffset = 90, panel3dZoonOffset = -5, rankScaleAnim = 10;


	/// /result panel
	bool prevRankAnim = true, beforelevelup = true, beforeLevelUpScaleRankAndNameDown = true;

	int version = 242;

	public int GET_AIM_TO_IDLE = 1,GET_IDLE_TO_AIM = 3,GET_RELOAD = 4;

	float dogSoundLimit = 5,windSoundLimit = 7;
	Vector3 posMissParticle = new Vector3(0, 0, 0);

	bool playAnimTest = true;
    bool doOnceSetPoLightOverGun = true;
 
}
