/*
 * Runs the per-frame logic of the upgrade menu state on this partial MonoBehaviour, with
 * updateMenuState_Upgrade as the entry point that calls the stage methods in a fixed order.
 * upgrade_stage4 eases the main camera's position and rotation toward targets chosen by the open
 * page and the selected item. It also completes the tutorial rifle purchase, drives the
 * rewarded-ad offer widget and its rewards, and counts down timed stance and skin bonuses stored
 * as PlayerPrefs timestamps. It ends with the menu fade-in and the star animation.
 * updatePurchaseAnim times the purchase popup that upgrade_stage4 starts through the shared
 * showPurchaseAnim flag, and all state lives in fields on this class or the static Main.
 */
using UnityEngine;
using System;
using I2.Loc;

public partial class logicScript : MonoBehaviour
{
	
	/// <summary>
	/// Called every frame from updateMenuState_Upgrade on both the tutorial and the normal path,
	/// after stages 2 and 3 and before updateGunUpgrades.
	/// </summary>
	private void upgrade_stage4()
	{
		// With camSpeed at 0 the sweep below leaves camPos.x unchanged, and only changeDirec flips
		// when camPos.x is already at or past ±4.
		float camSpeed = 0.0f;
		if (changeDirec == false) {
			if (camPos.x >= 4f) {
				changeDirec = true;
			} else {
				camPos.x += camSpeed;
			}
		} else {
			if (camPos.x <= -4f) {
				changeDirec = false;
			} else {
				camPos.x -= camSpeed;
			}
		}
		// Each frame closes a deltaTime fraction of the gap to -4, so at 60 fps camAngle moves
		// about 1/60 of the remaining distance.
		camAngle += (-4f - camAngle) * Time.deltaTime;

		// Exponential easing at 0.99 * 2 = 1.98 per second: with deltaTime 0.016 each axis closes
		// about 3.2% of its gap to newCamPos that frame.
		currCamPos.x += (newCamPos.x - currCamPos.x) * 0.99f * Time.deltaTime * 2f;
		currCamPos.y += (newCamPos.y - currCamPos.y) * 0.99f * Time.deltaTime * 2f;
		currCamPos.z += (newCamPos.z - currCamPos.z) * 0.99f * Time.deltaTime * 2f;
		Camera.main.transform.position = currCamPos;

		// The empty branch skips the purchase step when neither buy tutorial is on. Otherwise the
		// purchase runs only when the SVD tutorial is active, the buy button was clicked, and the
		// cost label text equals "5000".
		if(!Main.buyRifleTutorialOn && !Main.buyUpgradeTutorialOn){

		}else if (buySVDTutorialOn == true && buyGunButtonClicked == true && (rifleBarStateCostText.text == "5000"))
		{
			// Moves the cost label to local x 0 and keeps its y.
			rifleBarStateCostText.transform.localPosition = new Vector3(0f, rifleBarStateCostText.transform.localPosition.y, 0);

			// Clearing the click flag makes this block run once per click rather than every frame.
			buyGunButtonClicked = false;
			// The dictionary is cleared so the step event carries only the three keys added next.
			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Seconds to complete step",Main.timeForThisStep.ToString());
			Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
			Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
			Main.CallToFuseBox("Complete Tutorial Step", "Tutorial Step Number", "Step 5");
			// The step timer restarts after its value has been reported.
			Main.timeForThisStep = 0.0f;

			buyRifleArmoryPageAcePointClickBuyOn = false;
			buyRifleArmoryPageBackButtonOn = true;

			
			// The same cost drives the coin debit, the expenditure stat, the coin popup and the
			// purchase analytics below.
			var gunCost = 0;
			gunCost = Main.GunsCost[gunSelectionIndex];

			tutorialOwnedGunOn = true;
			
			// Ownership is recorded in memory and under the PlayerPrefs key "GunsOwned" plus the
			// index, e.g. "GunsOwned2" for index 2.
			Main.GunsOwned [gunSelectionIndex] = (1);
			PlayerPrefs.SetInt ("GunsOwned" + gunSelectionIndex, 1);
			
			Main.SetCurrentEquippedGunId (gunSelectionIndex);
			
			// Coins drop by the cost, and lifetime soft expenditure rises by the same amount.
			Main.SetTotalCoins(Main.GetTotalCoins () - gunCost);
			Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft () + gunCost);
			// The popup flies to a point 50 units left of the top-bar coin label, and passing
			// -gunCost displays the change as a loss.
			var pointEndPosLeft = topBarCoinsText.transform.position; pointEndPosLeft.x -= 50.0f;
			
			feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position,pointEndPosLeft, -gunCost);
			
			purchase_sfx.Play ();
			
			// Starts the two-second popup that updatePurchaseAnim counts from zero.
			showPurchaseAnim = true;
			showpurchaseanimtime = 0.0f;
			
			// The profile is saved only after ownership, equipped gun and coins have all changed.
			mainScriptRef.saveProfileForRestore();
			
			// The effect is placed at a fixed world position, emits one particle, then plays.
			purchaseFX.transform.position = new Vector3 (0.6852422f, 0.92f, 2.994387f);
			purchaseFX.Emit (1);
			purchaseFX.Play ();
		
			//go to main upgrade page but using tutorial steps from now on...
			tutorialInternalId = -1;
			
			// A second, separate analytics event records the rifle purchase together with its
			// transaction amount.
			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
			Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
			Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
			Main.variablesDictionary.Add("Transaction Amount",gunCost.ToString());
			Main.CallToFuseBox("Purchase Rifle", "Acepoint", "Acepoint");
		}
		
		// The main page shows the rewarded-ad offer widget, handles finished ads, and eases the
		// camera toward the front view.
		if (mainPageOn) {
			// The offer appears only when thermalOnVideoAd is 1 and none of the SVD, barrel or
			// scope tutorials is running.
			if(Main.thermalOnVideoAd == 1 && !buySVDTutorialOn && !buyBarrelTutorialOn && !buyScopeTutorialOn)
			{
				if(Main.rewardedAdAvailable == true)
				{
					betaBlockerBuyButton.SetActive(true);
					
					// flickerBlocker cycles over two seconds: below 1 s the "Incoming" title and
					// offer name show, from 1 to 2 s both are blank, and above 2 s it resets, e.g.
					// at 2.01 it returns to 0.
					flickerBlocker += Time.deltaTime;
					
					// The video panel is hidden while the energy purchase popup is open.
					if(buyEnergyPopUpOn == true)
					{
						betaBlockerOnVideo.SetActive(false);
					}else{
						betaBlockerOnVideo.SetActive(true);
					}
					
					incomingPanel.enabled = true;
					
					if(flickerBlocker < 1.0f)
					{
						betaBlockerOnVideoActive.gameObject.SetActive(true);
						
						betaBlockerOnVideoTitleText.text = ScriptLocalization.Incoming;
						
						// thermalOrBeta is drawn from 0–9 after each ad, so 0–2 (3 in 10) label
						// Beta Blocker and 3–9 label Thermal.
						if(thermalOrBeta < 3)
						{
							betaBlockerOnVideoBuyText.text = ScriptLocalization.Beta_Blocker;
						}else{
							betaBlockerOnVideoBuyText.text = ScriptLocalization.Thermal;
						}
						
					}else{
						
						betaBlockerOnVideoActive.gameObject.SetActive(false);
						
						betaBlockerOnVideoTitleText.text = string.Empty;
						betaBlockerOnVideoBuyText.text = string.Empty;
					
						if(flickerBlocker > 2.0f){
							flickerBlocker = 0.0f;
						}
					}
					
				}else{
					
					// With no rewarded ad available, the buy button and flicker are hidden, and
					// the label shows No offers.
					betaBlockerBuyButton.SetActive(false);
					
					if(buyEnergyPopUpOn == true)
					{
						betaBlockerOnVideo.SetActive(false);
					}else{
						betaBlockerOnVideo.SetActive(true);
					}
					betaBlockerOnVideoActive.gameObject.SetActive(false);
					incomingPanel.enabled = false;
					betaBlockerOnVideoTitleText.text = string.Empty;
					betaBlockerOnVideoBuyText.text = ScriptLocalization.No_offers;
				}
			}else{
				
				// When the offer is disabled or a tutorial is running, every part of the widget is
				// hidden.
				betaBlockerOnVideo.SetActive(false);
				betaBlockerOnVideoActive.gameObject.SetActive(false);
				incomingPanel.enabled = false;
				betaBlockerOnVideoTitleText.text = string.Empty;
				betaBlockerOnVideoBuyText.text = ScriptLocalization.No_offers;
			}
			
			// ad on video store check
			
			if(Main.adFinished == true && betaBlockerAd != 0)
			{
				// The finished-ad flag is consumed once and the ad marked unavailable. The label
				// roll is redone, and a reward is granted only for a successful view:
				// betaBlockerAd 1 gives a pill, 2 gives a thermal, and any other nonzero value
				// gives nothing.
				Main.adFinished = false;
				Main.rewardedAdAvailable = false;
				thermalOrBeta = UnityEngine.Random.Range(0,10);
				
				if(Main.adViewedSuccessful == true)
				{
					if(betaBlockerAd == 1)
					{
						Main.CallToFuseBox("Reward Ad", "Beta Blocker", "Viewed");
						Main.SetTotalPills(Main.GetTotalPills() + 1);
						adRewardCanvas.gameObject.SetActive(true);
						adRewardPillIcon.gameObject.SetActive(true);
						adRewardText.GetComponent<UnityEngine.UI.Text>().text = ScriptLocalization.Pills;
					}else if(betaBlockerAd == 2)
					{
						Main.CallToFuseBox("Reward Ad", "Thermal", "Viewed");
						Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 1);
						adRewardCanvas.gameObject.SetActive(true);
						adRewardThermalIcon.gameObject.SetActive(true);
						adRewardText.GetComponent<UnityEngine.UI.Text>().text = ScriptLocalization.Thermal;
						
					}
				}
			}
			
			// -1 means idle. Any other value counts up, and past 0.5 s the soldier crossfades to
			// crouchidle, the shadows swap and the timer returns to -1.
			if(standAnimErrorTimer != -1){
				standAnimErrorTimer += Time.deltaTime;
			}
			
			if( standAnimErrorTimer > 0.5f){
				soldierObj.GetComponent<Animator>().CrossFade("crouchidle", 0.1f);
				standShadow.SetActive(false);
				crouchShadow.SetActive(true);
				standAnimErrorTimer = -1;
			}
			
			// The offset decays by 1.5 per second and is clamped to 0 on the frame after it
			// reaches or passes zero.
			if (playMenuSoldierOffset <= 0.0f) {
				playMenuSoldierOffset = 0.0f;
			} else {
				playMenuSoldierOffset -= Time.deltaTime * 1.5f;
			}
			
			camPos.y = 0.79f;
			
			// Rotation eases toward (0, 360, 0), where 360 degrees of yaw is the same heading as
			// 0; y here uses a 0.9 rate, not 0.99.
			camRotUpg.x += (0.0f - camRotUpg.x) * 0.99f * Time.deltaTime;
			camRotUpg.y += (360.0f - camRotUpg.y) * 0.9f * Time.deltaTime;
			camRotUpg.z += (0.0f - camRotUpg.z) * 0.99f * Time.deltaTime;
			
			Camera.main.transform.rotation = Quaternion.Euler(camRotUpg);

		} else if (armoryPageOn) {
			// The armory page uses the same target as the main page.
			camRotUpg.x += (0.0f - camRotUpg.x) * 0.99f * Time.deltaTime;
			camRotUpg.y += (360.0f - camRotUpg.y) * 0.99f * Time.deltaTime;
			camRotUpg.z += (0.0f - camRotUpg.z) * 0.99f * Time.deltaTime;
			
			Camera.main.transform.rotation = Quaternion.Euler(camRotUpg);

		} else if (upgradesPageOn) {
			// Each selected part has its own target. If indexOfHit matches none of them, camRotUpg
			// keeps its value, and yaw targets above 360 such as 381.7 render as 21.7 degrees but
			// are reached by counting up from around 360.
			if (indexOfHit == MENU_BARREL) {

				camRotUpg.x += (16.86f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (309.3f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (1.338f - camRotUpg.z) * 0.99f * Time.deltaTime;
			}
			if (indexOfHit == MENU_SCOPE) {
				camRotUpg.x += (9.8f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (307.5f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (5.37f - camRotUpg.z) * 0.99f * Time.deltaTime;
			}
			
			if (indexOfHit == MENU_CLIP) {
				camRotUpg.x += (-18f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (381.7f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (5.32f - camRotUpg.z) * 0.99f * Time.deltaTime;
			}
			if (indexOfHit == MENU_BULLET) {
				camRotUpg.x += (54.1f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (363.7f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (5.51f - camRotUpg.z) * 0.99f * Time.deltaTime;
			}
			if (indexOfHit == MENU_SKIN) {
				camRotUpg.x += (20.6f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (406.4f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (5.31f - camRotUpg.z) * 0.99f * Time.deltaTime;
			}
			
			Camera.main.transform.rotation = Quaternion.Euler(camRotUpg);
			
		} else if (gearPageOn) {
			// The gear page uses an else-if chain, so exactly one target applies, and any
			// unmatched index falls back to the body view.
			if (indexOfHit == MENU_HEAD) {

				camRotUpg.x += (8.4f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (334.0f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (2.15f - camRotUpg.z) * 0.99f * Time.deltaTime;
			} else if (indexOfHit == MENU_BODY) {
				camRotUpg.x += (-15.0f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (388.5f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (0.0f - camRotUpg.z) * 0.99f * Time.deltaTime;
			} else if (indexOfHit == MENU_KNEE) {
				camRotUpg.x += (-26f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (342.2f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (0.0f - camRotUpg.z) * 0.99f * Time.deltaTime;
			} else if (indexOfHit == MENU_STANCE) {
				
				// The crouch expiry is the parsed start time plus StanceTimer seconds; if the
				// stored string fails to parse, TryParse leaves the default DateTime value.
				if(Main.crouchStanceOn == true){
					DateTime expireTime;
					DateTime.TryParse(PlayerPrefs.GetString("Crouch_TimeDateInfo"),out expireTime);
					expireTime = expireTime.AddSeconds(Main.StanceTimer[Main.STANCE_CROUCH]);
					DateTime currentTime = DateTime.UtcNow;
					
					TimeSpan t = expireTime.Subtract(currentTime);
					string secs;
					string mins;
					string hrs;
					// Minutes and seconds are zero-padded, and hours fold in whole days, so 1 day
					// 2 h 5 m 7 s shows as "26:05:07".
					if (t.Seconds < 10){ secs = ":0"+t.Seconds.ToString();}else{secs = ":"+t.Seconds.ToString();}
					if (t.Minutes < 10){mins = ":0"+t.Minutes.ToString();}else{mins = ":"+t.Minutes.ToString();}
					int hours = t.Hours + (t.Days*24);
					if (hours < 10){hrs = "0"+hours.ToString();}else{hrs = hours.ToString();}
					
					
					stanceCrouchRightPanelTimerText.text = hrs+mins+secs;
					
					// TotalSeconds is truncated toward zero. At or below 0, the fuel cap is
					// restored, the stance flag is cleared in memory and PlayerPrefs, the buy
					// objects reappear, and ownership is cleared and saved.
					int secsLeft  = (int) t.TotalSeconds;
					if(secsLeft <= 0)
					{
						stanceLvlText.text = ScriptLocalization.Stand;
						Main.MAX_FUEL_COUNT = Main.maxFuelCount;
						Main.crouchStanceOn = false;
						PlayerPrefs.SetInt("crouchStanceOn",0);
						stanceCrouchRightPanelBuyObject.SetActive(true);
						stanceProneRightPanelLockObject.SetActive(false);
						stanceProneRightPanelBuyObject.SetActive(true);
						stanceCrouchRightPanelTimerText.text = " ";
						Main.StanceOwned[Main.STANCE_CROUCH] = 0;
						mainScriptRef.SaveStanceOwnedData();
						
					}
					
				}
				
				// The prone countdown mirrors crouch, and on expiry it also refreshes the energy
				// label with the restored cap.
				if(Main.proneStanceOn == true){
					DateTime expireTime;
					DateTime.TryParse(PlayerPrefs.GetString("Prone_TimeDateInfo"),out expireTime);
					expireTime = expireTime.AddSeconds(Main.StanceTimer[Main.STANCE_PRONE]);
					DateTime currentTime = DateTime.UtcNow;
					
					TimeSpan t = expireTime.Subtract(currentTime);
					string secs;
					string mins;
					string hrs;
					if (t.Seconds < 10){ secs = ":0"+t.Seconds.ToString();}else{secs = ":"+t.Seconds.ToString();}
					if (t.Minutes < 10){mins = ":0"+t.Minutes.ToString();}else{mins = ":"+t.Minutes.ToString();}
					int hours = t.Hours + (t.Days*24);
					if (hours < 10){hrs = "0"+hours.ToString();}else{hrs = hours.ToString();}
					
					
					stanceProneRightPanelTimerText.text = hrs+mins+secs;
					
					int secsLeft  = (int) t.TotalSeconds;
					if(secsLeft <= 0)
					{
						stanceLvlText.text = ScriptLocalization.Stand;
						Main.proneStanceOn = false;
						Main.MAX_FUEL_COUNT = Main.maxFuelCount;
						topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString();
						// LastFuelTime is seeded with the current UTC time only when the stored
						// string has at most one character.
						if(PlayerPrefs.GetString("LastFuelTime").Length <= 1){
							PlayerPrefs.SetString("LastFuelTime",System.DateTime.UtcNow.ToString());
							Main._lastSavedTime = System.DateTime.UtcNow;
						}
						
						PlayerPrefs.SetInt("proneStanceOn",0);
						stanceProneRightPanelBuyObject.SetActive(true);
						stanceCrouchRightPanelBuyObject.SetActive(true);
						stanceCrouchRightPanelLockObject.SetActive(false);
						stanceProneRightPanelTimerText.text = " ";
						Main.StanceOwned[Main.STANCE_PRONE] = 0;
						mainScriptRef.SaveStanceOwnedData();
						
					}
					
				}

				// upgrade_stanceIndex 1 and 2 each have a camera target, and any other value uses
				// the third.
				if (upgrade_stanceIndex == 1) {
					camRotUpg.x += (17.82f - camRotUpg.x) * 0.99f * Time.deltaTime;
					camRotUpg.y += (400.0f - camRotUpg.y) * 0.99f * Time.deltaTime;
					camRotUpg.z += (1.33f - camRotUpg.z) * 0.99f * Time.deltaTime;
				} else if (upgrade_stanceIndex == 2) {
					camRotUpg.x += (21.82f - camRotUpg.x) * 0.99f * Time.deltaTime;
					camRotUpg.y += (404.0f - camRotUpg.y) * 0.99f * Time.deltaTime;
					camRotUpg.z += (1.33f - camRotUpg.z) * 0.99f * Time.deltaTime;
				}else{
						camRotUpg.x += (8.82f - camRotUpg.x) * 0.99f * Time.deltaTime;
						camRotUpg.y += (398f - camRotUpg.y) * 0.99f * Time.deltaTime;
						camRotUpg.z += (1.33f - camRotUpg.z) * 0.99f * Time.deltaTime;
				}
				
			} else if (indexOfHit == MENU_SKIN) {

				camRotUpg.x += (0.0f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (350.2f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (0.0f - camRotUpg.z) * 0.99f * Time.deltaTime;
				
				
				// The expiry key is chosen by the equipped gun, and ids other than AP, SSX, MM and
				// WM read the T7 key. The duration comes from row 0 of GunSkinTimer for every gun.
				if (Main.skin1BonusOn == true) {
					if(skin1BonusOnDoOnce == true){
						skin1BonusOnDoOnce = false;
					}
					
					DateTime expireTime;
					if(Main.GetCurrentEquippedGunId() == Main.GUN_AP){
						DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunAP_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX){
						DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunSX_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_MM){
						DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunMM_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_WM){
						DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunWM_TimeDateInfo"),out expireTime);
					}else{
						DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunT7_TimeDateInfo"),out expireTime);
					}
					
					expireTime = expireTime.AddSeconds(Main.GunSkinTimer[0,0]);
					DateTime currentTime = DateTime.UtcNow;
					
					TimeSpan t = expireTime.Subtract(currentTime);
					string secs;
					string mins;
					string hrs;
					if (t.Seconds < 10){ secs = ":0"+t.Seconds.ToString();}else{secs = ":"+t.Seconds.ToString();}
					if (t.Minutes < 10){mins = ":0"+t.Minutes.ToString();}else{mins = ":"+t.Minutes.ToString();}
					int hours = t.Hours + (t.Days*24);
					if (hours < 10){hrs = "0"+hours.ToString();}else{hrs = hours.ToString();}
					
					
					skin1RightPanelTimerText.text = hrs+mins+secs;
					
					int secsLeft  = (int) t.TotalSeconds;
					// On expiry the per-gun key "skin1BonusOn" plus the gun id is reset and slot 0
					// of the gun's skin data is cleared and saved. The other two skins' lock
					// objects are hidden, and InitSkins rebuilds the panel from the new data.
					if(secsLeft <= 0)
					{
						skinLvlText.text = ScriptLocalization.Nil;
						Main.skin1BonusOn = false;
						PlayerPrefs.SetInt("skin1BonusOn" + Main.GetCurrentEquippedGunId(),0);
						
						skin1RightPanelBuyObject.SetActive(true);
						skin2RightPanelLockedObj.SetActive(false);
						skin3RightPanelLockedObj.SetActive(false);
						skin1RightPanelTimerText.text = " ";
						Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,0] = 0;
						mainScriptRef.SaveGunsOwnedData();
						InitSkins();
					}
					
				}
				
				// Skin 2 follows the same steps using timer column 1 and skin slot 1.
				if (Main.skin2BonusOn == true) {
					if(skin2BonusOnDoOnce == true){
						skin2BonusOnDoOnce = false;
					}
					
					DateTime expireTime;
					if(Main.GetCurrentEquippedGunId() == Main.GUN_AP){
						DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunAP_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX){
						DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunSX_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_MM){
						DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunMM_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_WM){
						DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunWM_TimeDateInfo"),out expireTime);
					}else{
						DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunT7_TimeDateInfo"),out expireTime);
					}
					
					expireTime = expireTime.AddSeconds(Main.GunSkinTimer[0,1]);
					DateTime currentTime = DateTime.UtcNow;
					
					TimeSpan t = expireTime.Subtract(currentTime);
					string secs;
					string mins;
					string hrs;
					if (t.Seconds < 10){ secs = ":0"+t.Seconds.ToString();}else{secs = ":"+t.Seconds.ToString();}
					if (t.Minutes < 10){mins = ":0"+t.Minutes.ToString();}else{mins = ":"+t.Minutes.ToString();}
					int hours = t.Hours + (t.Days*24);
					if (hours < 10){hrs = "0"+hours.ToString();}else{hrs = hours.ToString();}
					
					skin2RightPanelTimerText.text = hrs+mins+secs;
					
					int secsLeft  = (int) t.TotalSeconds;
					if(secsLeft <= 0)
					{
						skinLvlText.text = ScriptLocalization.Nil;
						Main.skin2BonusOn = false;
						PlayerPrefs.SetInt("skin2BonusOn" + Main.GetCurrentEquippedGunId(),0);
						
						skin2RightPanelBuyObject.SetActive(true);
						skin1RightPanelLockedObj.SetActive(false);
						skin3RightPanelLockedObj.SetActive(false);
						skin2RightPanelTimerText.text = " ";
						Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,1] = 0;
						mainScriptRef.SaveGunsOwnedData();
						InitSkins();
					}
					
				}
				
				
				// Skin 3 follows the same steps using timer column 2 and skin slot 2.
				if (Main.skin3BonusOn == true) {
					if(skin3BonusOnDoOnce == true){
						skin3BonusOnDoOnce = false;
					}
					
					DateTime expireTime;
					if(Main.GetCurrentEquippedGunId() == Main.GUN_AP){
						DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunAP_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX){
						DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunSX_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_MM){
						DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunMM_TimeDateInfo"),out expireTime);
					}else if(Main.GetCurrentEquippedGunId() == Main.GUN_WM){
						DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunWM_TimeDateInfo"),out expireTime);
					}else{
						DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunT7_TimeDateInfo"),out expireTime);
					}
					
					expireTime = expireTime.AddSeconds(Main.GunSkinTimer[0,2]);
					DateTime currentTime = DateTime.UtcNow;
					
					TimeSpan t = expireTime.Subtract(currentTime);
					string secs;
					string mins;
					string hrs;
					if (t.Seconds < 10){ secs = ":0"+t.Seconds.ToString();}else{secs = ":"+t.Seconds.ToString();}
					if (t.Minutes < 10){mins = ":0"+t.Minutes.ToString();}else{mins = ":"+t.Minutes.ToString();}
					int hours = t.Hours + (t.Days*24);
					if (hours < 10){hrs = "0"+hours.ToString();}else{hrs = hours.ToString();}
					
					
					skin3RightPanelTimerText.text = hrs+mins+secs;
					
					int secsLeft  = (int) t.TotalSeconds;
					if(secsLeft <= 0)
					{
						skinLvlText.text = ScriptLocalization.Nil;
						Main.skin3BonusOn = false;
						PlayerPrefs.SetInt("skin3BonusOn" + Main.GetCurrentEquippedGunId(),0);
						
						skin3RightPanelBuyObject.SetActive(true);
						skin1RightPanelLockedObj.SetActive(false);
						skin2RightPanelLockedObj.SetActive(false);
						skin3RightPanelTimerText.text = " ";
						Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,2] = 0;
						mainScriptRef.SaveGunsOwnedData();
						InitSkins();
					}
					
				}
			} else {
				// An unmatched gear index uses the same target as MENU_BODY.
				camRotUpg.x += (-15.0f - camRotUpg.x) * 0.99f * Time.deltaTime;
				camRotUpg.y += (388.5f - camRotUpg.y) * 0.99f * Time.deltaTime;
				camRotUpg.z += (0.0f - camRotUpg.z) * 0.99f * Time.deltaTime;
			}
			
			// The rotation is applied once, after whichever branch ran.
			Camera.main.transform.rotation = Quaternion.Euler(camRotUpg);
			
		}
		
		// UI enter fade
		if (menuPanelAlpha >= 1.0f) {
			// Alpha rises by 1 per second and is clamped at 1, so the fade-in takes about a
			// second.
			menuPanelAlpha = 1.0f;
		} else {
			menuPanelAlpha += Time.deltaTime;
		}
	
		// The star animation runs only when this game earned stars and the animation has not
		// finished, after a 3 s delay that is clamped once reached.
		if(Main.thisGamechievedStars != 0 && starAnimOverStatus == false){
			if(startStarAnimationDelay >= 3.0f){
				startStarAnimationDelay = 3.0f;
			}else{
				startStarAnimationDelay += Time.deltaTime;
			}
			
			if(showStarAnimation == true && startStarAnimationDelay >= 3.0f)
			{
				// The size offset shrinks toward 0 at 7 per second, making each star settle from
				// large to normal.
				starSizeOffset +=  (0.0f - starSizeOffset) * 0.7f * Time.deltaTime*10;
				
				
				// Every second a star pops at 30% of the screen width, e.g. 324 px on a 1080 px
				// screen. With starCountToAnimate at 3, the ticks count 3→2→1→0, and the fourth
				// tick ends the animation and zeroes the offset.
				if(starAnimTime >= 1.0f)
				{
					starAnimTime = 0.0f;
					
					
					starSizeOffset = Screen.width*0.3f;//initial size of star and then reduce size to normal
					
					if(starCountToAnimate <= 0){
						starAnimOverStatus = true;
						showStarAnimation = false;
						starCountToAnimate = 0;
						starSizeOffset = 0.0f;

					}else{
						starCountToAnimate--;
					}
				}else{
					starAnimTime += Time.deltaTime;
				}
			}
		}
}

	/// <summary>
	/// While showPurchaseAnim is set, purchaseScale climbs by 1 per second and is clamped at 0, so
	/// from -0.2 it settles after 0.2 s. After 2 s the popup ends, lastPanelId resets to 0 and the
	/// scale is rearmed at -0.2 for the next purchase.
	/// </summary>
	private void updatePurchaseAnim()
	{
		if (showPurchaseAnim == true)
		{
			if(showpurchaseanimtime >= 2.00f)
			{
				showpurchaseanimtime = 0.0f;
				
				showPurchaseAnim = false;
				
				lastPanelId = 0;
				purchaseScale = -0.2f;
			}else{
				
				if(purchaseScale >= 0.0f){
					purchaseScale  = 0.0f;
				}else{
					purchaseScale += Time.deltaTime;
					
				}
				showpurchaseanimtime += Time.deltaTime;
			}
		}
	}
	


	/// <summary>
	/// checkForReward always runs first, and the tip sounds run only on the upgrades page. Tutorial
	/// mode swaps upgrade_stage1 for upgrade_Tutorial and skips the upgradeDone check and
	/// FirstTimeEnergyAnim, while stages 2–4, gun upgrades and page transitions run in the same
	/// order on both paths.
	/// </summary>
	private void updateMenuState_Upgrade()
	{	
		checkForReward();
		if(upgradesPageOn) updateButtonTipSounds();

		if(Main.buyRifleTutorialOn || Main.buyUpgradeTutorialOn){
			upgrade_Tutorial ();
			upgrade_stage2();
			upgrade_stage3();
			upgrade_stage4 ();
			updateGunUpgrades();
			
			UpdateUpgradePageTransitions();
			
		}else{
			upgrade_stage1();
			upgrade_stage2();
			upgrade_stage3();
			upgrade_stage4 ();
			updateGunUpgrades();
			
			UpdateUpgradePageTransitions();
			
			// The upgrade-finished flag is consumed once, and consuming it hides the image that
			// disables the right panel's buy button.
			if(UpgradeTimers.upgradeDone == true){
				UpgradeTimers.upgradeDone = false;
				rightPanelDisableBuyImage.SetActive(false);
			}
			
			FirstTimeEnergyAnim();
		}

	}
	
	
}
