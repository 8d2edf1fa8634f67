/*
 * Drives the in-game combat UI each frame and turns touches and hit reports into UI state.
 * setHitBodyArea shows a body-part marker and a localized label on the player or enemy silhouette.
 * Update runs a thermal timer, waits for the level to load, and plays a five-second scope intro.
 * It then takes either the tutorial path or the normal path: pill expiry, fire-rate cooldown, the
 * heartbeat spark, the rematch timeout, wind and health counters, then the silhouette, hurt and
 * draw refreshes. handleMultitouchInput, on devices only, turns touches into click flags such as
 * _fireButtonClicked, which Update clears during fire-rate cooldowns.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;

/// <summary>
/// In game menu.
/// 
/// This Script deals with the showing and hiding UI Panels as well as deytecting user clicks and does the function the user wants.
/// </summary>
public partial class InGameMenu : MonoBehaviour {
	/// <summary>
	/// _whichOne 0 selects the player's markers (phitarea_*) and sets whoGotHit to 1; any other
	/// value selects the enemy's (ehitarea_*) and sets whoGotHit to 2. _name must match a part name
	/// exactly. An unknown name activates no marker, but it still turns on showHitArea and clears
	/// one label. Left and right parts share a label, so "Lf_Shin" and "Rt_Shin" both read Shin.
	/// </summary>
	public void setHitBodyArea(int _whichOne, string _name)
	{
		// Restarts the display timer from zero, so a repeated hit starts a fresh display period.
		showHitArea = true;
		showHitAreaTimer = 0;
		if(_whichOne==0){
			whoGotHit = 1;
		}else{
			whoGotHit = 2;
		}
		// The name checks are separate ifs rather than else-ifs. The names differ, so at most one
		// block runs; each block activates the marker, scales it up from zero, and writes the
		// label to both texts.
		if(_name=="Head" ){
			if(_whichOne==0){
				phitarea_head.SetActive(true);
			}else{
				ehitarea_head.SetActive(true);
			}
			if(_whichOne==0){
				// Every part passes the same zero-to-one scale vectors and the same 0.8f and 0.0f
				// arguments; only the target object changes.
				UIEffects.scaleElementFromZero (phitarea_head.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_head.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Headshot;
			enemySilHitAreaText.text = ScriptLocalization.Headshot;
		}
		if(_name == "Torso"){
			if(_whichOne==0){
				phitarea_torso.SetActive(true);
			}else{
				ehitarea_torso.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_torso.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_torso.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Abdomen;
			enemySilHitAreaText.text = ScriptLocalization.Abdomen;
		}
		if(_name == "Lf_Thighs"){
			if(_whichOne==0){
				phitarea_Lf_Thighs.SetActive(true);
			}else{
				ehitarea_Lf_Thighs.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Lf_Thighs.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Lf_Thighs.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Thigh;
			enemySilHitAreaText.text = ScriptLocalization.Thigh;
		}
		if(_name == "Lf_Shin"){
			if(_whichOne==0){
				phitarea_Lf_Shin.SetActive(true);
			}else{
				ehitarea_Lf_Shin.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Lf_Shin.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Lf_Shin.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Shin;
			enemySilHitAreaText.text = ScriptLocalization.Shin;
		}
		if(_name == "Lf_Shoe"){
			if(_whichOne==0){
				phitarea_Lf_Shoe.SetActive(true);
			}else{
				ehitarea_Lf_Shoe.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Lf_Shoe.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Lf_Shoe.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Feet;
			enemySilHitAreaText.text = ScriptLocalization.Feet;
		}
		if(_name == "Lf_Shoulder"){
			if(_whichOne==0){
				phitarea_Lf_Shoulder.SetActive(true);
			}else{
				ehitarea_Lf_Shoulder.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Lf_Shoulder.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Lf_Shoulder.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Upper_Arm;
			enemySilHitAreaText.text = ScriptLocalization.Upper_Arm;
		}
		if(_name == "Lf_Forarm"){
			if(_whichOne==0){
				phitarea_Lf_Forarm.SetActive(true);
			}else{
				ehitarea_Lf_Forarm.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Lf_Forarm.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Lf_Forarm.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Lower_Arm;
			enemySilHitAreaText.text = ScriptLocalization.Lower_Arm;
		}
		if(_name == "Lf_Wrist"){
			if(_whichOne==0){
				phitarea_Lf_Wrist.SetActive(true);
			}else{
				ehitarea_Lf_Wrist.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Lf_Wrist.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Lf_Wrist.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Fist;
			enemySilHitAreaText.text = ScriptLocalization.Fist;
		}
		if(_name == "Rt_Thighs"){
			if(_whichOne==0){
				phitarea_Rt_Thighs.SetActive(true);
			}else{
				ehitarea_Rt_Thighs.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Rt_Thighs.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Rt_Thighs.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Thigh;
			enemySilHitAreaText.text = ScriptLocalization.Thigh;
		}
		if(_name == "Rt_Shin"){
			if(_whichOne==0){
				phitarea_Rt_Shin.SetActive(true);
			}else{
				ehitarea_Rt_Shin.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Rt_Shin.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Rt_Shin.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Shin;
			enemySilHitAreaText.text = ScriptLocalization.Shin;
		}
		if(_name == "Rt_Shoe"){
			if(_whichOne==0){
				phitarea_Rt_Shoe.SetActive(true);
			}else{
				ehitarea_Rt_Shoe.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Rt_Shoe.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Rt_Shoe.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Feet;
			enemySilHitAreaText.text = ScriptLocalization.Feet;
		}
		if(_name == "Rt_Shoulder"){
			if(_whichOne==0){
				phitarea_Rt_Shoulder.SetActive(true);
			}else{
				ehitarea_Rt_Shoulder.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Rt_Shoulder.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Rt_Shoulder.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Upper_Arm;
			enemySilHitAreaText.text = ScriptLocalization.Upper_Arm;
		}
		if(_name == "Rt_Forarm"){
			if(_whichOne==0){
				phitarea_Rt_Forarm.SetActive(true);
			}else{
				ehitarea_Rt_Forarm.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Rt_Forarm.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Rt_Forarm.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Lower_Arm;
			enemySilHitAreaText.text = ScriptLocalization.Lower_Arm;
		}
		if(_name == "Rt_Wrist"){
			if(_whichOne==0){
				phitarea_Rt_Wrist.SetActive(true);
			}else{
				ehitarea_Rt_Wrist.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Rt_Wrist.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Rt_Wrist.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Fist;
			enemySilHitAreaText.text = ScriptLocalization.Fist;
		}
		if(_name == "Pelvis"){
			if(_whichOne==0){
				phitarea_Pelvis.SetActive(true);
			}else{
				ehitarea_Pelvis.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Pelvis.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Pelvis.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Pelvis;
			enemySilHitAreaText.text = ScriptLocalization.Pelvis;
		}
		if(_name == "Lf_Chest"){
			if(_whichOne==0){
				phitarea_Lf_Chest.SetActive(true);
			}else{
				ehitarea_Lf_Chest.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Lf_Chest.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Lf_Chest.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Heart;
			enemySilHitAreaText.text = ScriptLocalization.Heart;
		}
		if(_name == "Rt_Chest"){
			if(_whichOne==0){
				phitarea_Rt_Chest.SetActive(true);
			}else{
				ehitarea_Rt_Chest.SetActive(true);
			}
			if(_whichOne==0){
				UIEffects.scaleElementFromZero (phitarea_Rt_Chest.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}else{
				UIEffects.scaleElementFromZero (ehitarea_Rt_Chest.gameObject, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), 0.8f, 0.0f);
			}
			playerSilHitAreaText.text = ScriptLocalization.Lungs;
			enemySilHitAreaText.text = ScriptLocalization.Lungs;
		}
		// Blanks the label on the side that was not hit. Example: _whichOne 0 with "Head" first
		// writes Headshot to both texts, then empties enemySilHitAreaText, leaving the label on
		// the player silhouette only.
		if(_whichOne==0){
			enemySilHitAreaText.text = string.Empty;
		}else{
			playerSilHitAreaText.text = string.Empty;
		}
	}
	/// <summary>
	/// Disables only the Canvas component; its GameObject and children stay active.
	/// </summary>
	public void hideHealthCanvas(){
		healthCanvas.enabled = false;
	}
	//============================================Loop Method==================================================
	private void Update () {
		
		// This runs before the level-load check, so a thermal effect keeps progressing while
		// loading. The slider gains deltaTime / thermalTimeCounter per frame and fills from 0 to 1
		// in thermalTimeCounter seconds. The counter is cast to int first, so 5.9 becomes 5 and a
		// fill of 0.2 per second.
		if(Main.thermalActiveStatus){
			thermalSlider.value += (Time.deltaTime / ((int)Main.thermalTimeCounter));
			if(thermalSlider.value >=1)
			{
				// When the effect ends, the thermal button is disabled if none are owned.
				if(Main.GetTotalThermalOwned()<=0){
					thermalButton.GetComponent<Button>().interactable = false; 
				}
				// In the Windows or macOS editor an empty stock is refilled to 10 so the feature
				// can be tested repeatedly.
				if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
				{
					if(Main.GetTotalThermalOwned() == 0){
						Main.SetTotalThermalOwned(10);
					}
				}
				totalThermalCountText.text = Main.GetTotalThermalOwned().ToString();
				// Counts below 100 (two digits or fewer) use font size 32; larger counts such as
				// 150 use 24 to fit the label.
				if(Main.GetTotalThermalOwned() < 100){
					totalThermalCountText.GetComponent<Text>().fontSize = 32;
				}else{
					totalThermalCountText.GetComponent<Text>().fontSize = 24;
				}
				// Resetting the slider and clearing thermalActiveStatus makes this completion
				// block run once per activation. The multiplayer script is then told the effect is
				// complete, and fog is turned back on.
				thermalSlider.value = 0;
				Main.thermalActiveStatus = false;
				multiplayerScriptRef.ThermalEffectComplete();
				RenderSettings.fog = true;
			}
		}
		
		
		// Nothing after this point runs until the multiplayer script reports the level as loaded.
		if(!multiplayerScriptRef.IsLevelLoadComplete())
		{
			return ;
		}
		// Intro phase: the scope quad is forced on at 30x30 scale every frame. The timer is added
		// after the check, so shutdown happens on the first frame that starts with at least 5
		// accumulated seconds. It then turns off the scope, upgrades, wind overlays and scope
		// camera, and clears delayStartStatus. The return skips all other per-frame logic during
		// the intro.
		if(delayStartStatus){
			multiplayerScriptRef.scopeQuadObj.SetActive(true);
			multiplayerScriptRef.scopeQuadObj.transform.localScale = new Vector3(30, 30, 1);
			if(delayStatusTimer >= 5){
				inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
				scopeUpgradesCanvas.GetComponent<Animator>().Play("ScopeUpgradeSetOff");
				windDistanceAnimObj.SetActive(false);
				multiplayerScriptRef.scopeQuadObj.SetActive(false);
				distanceText.text = "";
				windText.text = "";
				windTutorialHorizontalLine.SetActive(false);
				windTutorialVerticalLine.SetActive(false);
				windTutorialCrossHairWhite.SetActive(false);
				windTutorialCrossHair.SetActive(false);
				Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);
				delayStartStatus=false;
			}
			delayStatusTimer +=Time.deltaTime;
			
			return;
		}
		
		
		if(noPillsEffectOn){
			
			// The no-pills flag clears itself once the counter passes 1.0 second, and the counter
			// restarts at zero.
			noPillsEffectCounter += Time.deltaTime;
			if(noPillsEffectCounter > 1.0f){
				noPillsEffectCounter = 0;
				noPillsEffectOn = false;
			}
		}
		
		// The crosshair is hidden while the back-button popup is open.
		if(multiplayerScriptRef.backButtonPopUp && crossHairRI.IsActive()){
			crossHairRI.gameObject.SetActive(false);
		}
		// While the camera is on the player or its close animation plays, the game is forced into
		// binocular view. This frame also closes the quit popup, cancels reload, hides the enemy
		// bullet trail, and hides any open scope UI and the player gun.
		if(Main.GetCameraOnPlayer() || Camera.main.GetComponent<MultiPlayerCamera>().GetCameraCloseAnim()){
			//this will occur only when player tries to escape but the opp decides to stay
			if(multiplayerScriptRef.backButtonPopUp){
				multiplayerScriptRef.backButtonPopUp = false;
				quitPopupObject.SetActive(false);
			}
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
			multiplayerScriptRef.reload = false;
			
			multiplayerScriptRef.bulletTrailEnemy.SetActive(false);
			animPlaying = false;
			
			
			if(panelScopeButtonObj.activeSelf){
				panelScopeButtonObj.SetActive(false);
				intelCanvas.gameObject.SetActive(false);
				thermalButton.SetActive(false);
				inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
				scopeUpgradesCanvas.GetComponent<Animator>().Play("ScopeUpgradeSetOff");
				Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);
			}
			if(crossHairRI.IsActive()){
				crossHairRI.gameObject.SetActive(false);
				multiplayerScriptRef.GetPlayerGunModel().SetActive(false);
			}
		}
		//HANDLE TUTORIAL
		if(Main.tutorialOn){
			// Tutorial path: the tutorial step logic and fire-rate countdown run, then Draw, then
			// return. The silhouettes, hurt canvas, wind offset, pill expiry and rematch timer
			// below are skipped. During a cooldown, fire and zoom-out clicks are discarded every
			// frame.
			TutorialUpdate();
			if(Main.opponentHealth>0){
				if(Main.fireRateIsOn){
					_fireButtonClicked=false;
					Main.fireRateCounter -=Time.deltaTime;
					if(Main.fireRateCounter<=0){
						Main.fireRateIsOn=false;
						Main.fireRateCounter = 0;
					}
					_zoomOutViewClicked = false;
				}
			}
			Draw();
			return;
		}
		// The wind guide lines and crosshair are only kept outside the scope view if something
		// re-enables them later.
		if(multiplayerScriptRef.currentViewId != multiplayerScriptRef.SCOPE_VIEW){
			windTutorialHorizontalLine.SetActive(false);
			windTutorialVerticalLine.SetActive(false);
			windTutorialCrossHair.SetActive(false);
		}
		
		// The screen is reclassified every frame from width/height. Below 1.4 is _IPAD (1024x768
		// gives 1.33); below 1.6 is _IPHONE4S (960x640 gives 1.5); anything else is _IPHONE5
		// (1136x640 gives 1.775). A portrait screen, with a ratio under 1, also lands in _IPAD.
		float width  = Screen.width;
		float height  = Screen.height;
		float aspectRatio = width/height;
		
		if(aspectRatio < 1.4f){
			Main.deviceAspectRatio = Main._IPAD;
		}
		else if(aspectRatio <1.6f)
		{
			Main.deviceAspectRatio = Main._IPHONE4S;
		}
		else
		{
			Main.deviceAspectRatio = Main._IPHONE5;
		}
		
		
		// The pill has expired once its counter drops below zero. Achievement progress is
		// recorded, the counter and flag are reset, and the heartbeat panel fades out while the
		// normal pill button fades back in.
		if(Main.steadyPillOn && Main.steadyPillTimeCounter< 0){
			Main.logEvent("SteadyPill");
			if(!Main.tutorialOn)
			{
				Main.achievements.SetAchievement(Main.achievements.TYPE_THREE_STAR, Main.achievements.ACHV_USE_ENHANCER_PILL);
				Main.achievements.UpdateAchievement(Main.achievements.TYPE_THREE_STAR, Main.achievements.ACHV_USE_ENHANCER_PILL_5_TIMES,0);
				Main.achievements.UpdateAchievement(Main.achievements.TYPE_THREE_STAR, Main.achievements.ACHV_USE_ENHANCER_PILL_50_TIMES,0);
				Main.menuAchievements.UpdateAchievement(Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_USE_4_PILLS,0);
				Main.menuAchievements.UpdateAchievement(Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_USE_6_PILLS,0);
				
				Main.steadyPillTimeCounter = 0;
				Main.steadyPillOn = false;
			}
			
			
			panelSteadyPillButtonObjHB.GetComponent<Animator>().Play("SteadyPillHBFadeOutAnim");
			sparkObj.SetActive(false);
			steadyPillText.text = Main.GetTotalPills().ToString();
			// This leaves the heartbeat label holding a single space.
			steadyPillTextHB.text =  " "+String.Empty;
			panelSteadyPillButtonObj.SetActive(true);
			panelSteadyPillButtonObj.GetComponent<Animator>().Play("SteadyPillFadeInAnim");
			// The pill button is interactable only while at least one pill is owned.
			if(Main.GetTotalPills()<=0){
				panelSteadyPillButtonObj.GetComponent<Button>().interactable = false; 
			}else{
				panelSteadyPillButtonObj.GetComponent<Button>().interactable = true;	 
			}
		}
		if(multiplayerScriptRef.fireRatePauseOn){
			// The multiplayer fire pause counts down by frame time and lifts at zero or below.
			multiplayerScriptRef.fireRateTimeCounter -= Time.deltaTime;
			if(multiplayerScriptRef.fireRateTimeCounter <= 0){
				multiplayerScriptRef.fireRatePauseOn = false;
			}
		}
		//if player is in Carbine mode, display the coreBalancemeter spark movement
		if(multiplayerScriptRef.currentViewId ==  multiplayerScriptRef.SCOPE_VIEW && Main.steadyPillOn){
			// The spark's x is startX (-30 - 23 = -53) plus movexheartbeat, which grows 30 units
			// per second while the pill is on. Once the previous frame's x exceeds 30, the offset
			// resets to 0. That happens after the offset passes 83, about 2.8 seconds per sweep.
			int currentStepIntegerVal = 23;
			float startX = ( ((-30)-currentStepIntegerVal));
			float speedAlongX = -20f;
			if(sparkObj.transform.localPosition.x > 30f ){
				movexheartbeat = 0;
			}else{
				if(Main.steadyPillOn){
					movexheartbeat += (Time.deltaTime * 30);
				}else{
					movexheartbeat += (Time.deltaTime * 60);
				}
			}
			
			float currentPosX  =startX + movexheartbeat;
			// Each x band, offset by -23, gives a fixed y: [-28,-18] gives 0, [-18,-9] gives -37,
			// [-9,4] gives 16, [4,12] gives -30, and [12,18] gives -20. Anything outside keeps the
			// default -20. Bands share endpoints and later checks win, so x = -18 gives -37.
			// Example: an offset of 40 gives x = -13 and y = -37.
			if(currentPosX  >= ((-5)- currentStepIntegerVal) && currentPosX  <= (5- currentStepIntegerVal)){
				//EASY
				speedAlongX = 0;
			}
			if(currentPosX >= (5 - currentStepIntegerVal) && currentPosX <= (14 - currentStepIntegerVal)){
				//QUI
				speedAlongX = -37;
			}
			if(currentPosX >= (14 - currentStepIntegerVal) && currentPosX <= (27 - currentStepIntegerVal)){
				//DONG
				speedAlongX = 16;
			}
			if(currentPosX >= (27 - currentStepIntegerVal) && currentPosX <= (35 - currentStepIntegerVal)){
				//HIT
				speedAlongX = -30;
			}
			if(currentPosX >= (35 - currentStepIntegerVal) && currentPosX <= (41 - currentStepIntegerVal)){
				//BLINK
				speedAlongX = -20;
			}
			
			sparkObj.transform.localPosition = new Vector3(startX + movexheartbeat, speedAlongX, 0);
		}
		// Waiting for an opponent's rematch answer is capped at 20 seconds. After that, the
		// exit-to-menu flag is set, both rematch flags are cleared, and the waiting text is
		// hidden.
		if(Main.readyForRematch){
			Main.waitingForOppTimer += Time.deltaTime;
			if(Main.waitingForOppTimer > 20.0f){
				Main.logEvent("EXIT TO MAIN MENU");
				Main.waitingForOppTimer = 0;
				Main.exitToMenu = true;
				Main.readyForRematch = false;
				Main.opponentReadyForRematch = false;
				multiplayerWaitTextObj.SetActive(false);
			}
		}
		
		
		
		//--------------------------wind------------------------------
		CalculateScopeWindOffset();
		
		// Only the elapsed time of the health deduction effects advances here; nothing in this
		// method resets these counters.
		if(Main.showHealthDeductionEffect){
			Main.showHealthDeductionEffectCounter += Time.deltaTime;
		}
		
		//Opponent's healthShow EFFECT
		if(Main.showOpponentHealthDeductionEffect){
			Main.showOpponentHealthDeductionEffectCounter += Time.deltaTime;
		}
		
		// The cooldown runs only while the opponent is alive. During it the fire button is hidden
		// and a spinner takes its position, turning at -150 degrees per second about z. Fire
		// clicks are cleared each frame, so touches during the cooldown are lost. At zero the
		// button returns and the spinner is hidden.
		if(Main.opponentHealth>0){
			if(Main.fireRateIsOn){
				_fireButtonClicked=false;
				Main.fireRateCounter -=Time.deltaTime;
				if(Main.fireRateCounter<=0){
					Main.fireRateIsOn=false;
					Main.fireRateCounter = 0;
					panelFireButtonObj.SetActive(true);
					fireRateImage.enabled = false;
				}else{
					fireRateImage.transform.localPosition = panelFireButtonObj.transform.localPosition;
					panelFireButtonObj.SetActive(false);
					fireRateImage.enabled = true;
					fireRateImage.transform.Rotate(new Vector3(0,0, -Time.deltaTime*150));
				}
			}
		}
		// These per-frame refreshes run only on the non-tutorial path, after all timers for the
		// frame are updated.
		updateSilhouttes();
		updateHurtCanvas();
		Draw();
	}
	
	/// <summary>
	/// Does nothing in the Windows or macOS editor. On devices it checks each touch against fixed
	/// screen rectangles and sets click flags. Some rectangles scale with screen size, and others
	/// have fixed 156x151 or 161x156 pixel sizes.
	/// </summary>
	private void handleMultitouchInput()
	{
		if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
		{
			// Rect coordinates use a top-left origin to match the flipped touch y. On 1136x640 the
			// fire area spans x 942.9 to 1101.9 and y 480 to 639. Its height also comes from
			// Screen.width, so it stays square.
			var fireViewRect = new Rect(Screen.width *0.83f, Screen.height * 0.75f, Screen.width*0.14f, Screen.width*0.14f);
			var zoomViewRect = new Rect(Screen.width *0.058f, Screen.height * 0.83f, 156,151);
			var steadyViewRect = new Rect(Screen.width *0.03f, Screen.height * 0.487f, Screen.width*0.14f, Screen.width*0.135f);
			var binocularViewRectHB = new Rect(Screen.width *0.86f, Screen.height * 0.73f,156,151);
			var scopeViewRectHB = new Rect(Screen.width *0.86f, Screen.height * 0.75f, 161,156);
			
			Touch[] touches = Input.touches;
			for(int i = 0; i < Input.touchCount; ++i) 
			{
				Vector2 touchPosition = touches[i].position;
				// Unity touch positions start at the bottom, so y is flipped to compare against
				// the top-origin rects.
				touchPosition.y = Screen.height - touchPosition.y;
				// The active view decides which buttons respond. Scope view, when not coming from
				// binoculars, responds to fire, zoom-out and steady. Binocular view, when not
				// coming from the scope, responds to the scope button. Any other state responds
				// only to the binocular button.
				if(multiplayerScriptRef.GetScopeStatus() && !fromBinoToScope){
					if (fireViewRect.Contains(touchPosition) && touches[i].phase == TouchPhase.Began)
					{
						// During the tutorial a fire tap counts only at the fire step, or at the
						// pill step with a pill active. Otherwise the return ends the whole
						// method, so later touches this frame are ignored.
						if(Main.tutorialOn){
							if(tutorialId==TUT_FIRE_BUTTON || (tutorialId==TUT_USE_PILL && Main.steadyPillOn)){
								_fireButtonClicked = true;
							}else{
								return;
							}
						}else{
							_fireButtonClicked = true;
						}
					}
					// Zoom-out fires when the finger lifts, while fire and steady respond as soon
					// as a touch begins.
					if (zoomViewRect.Contains(touchPosition) && touches[i].phase == TouchPhase.Ended)
					{
						_zoomOutViewClicked = true;
						
					}
					if (steadyViewRect.Contains(touchPosition) && touches[i].phase == TouchPhase.Began)
					{
						_steadyButtonlicked = true;
					}
				}else if(multiplayerScriptRef.GetBinocularStatus() && !fromScopeToBino){
					if (scopeViewRectHB.Contains(touchPosition) && touches[i].phase == TouchPhase.Began)
					{
						_scopeViewClicked = true;
					}
				}else{
					if (binocularViewRectHB.Contains(touchPosition) && touches[i].phase == TouchPhase.Began)
					{
						_binocularViewClicked = true;
					}
				}
			}
		}
	}
}
