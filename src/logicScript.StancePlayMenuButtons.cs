/*
 * Handles the soldier-upgrade and play-menu buttons. Each handler first returns early while a back
 * press or another lock is pending, then switches highlight images, right-hand panels, the
 * soldier's animator pose, shadows and the camera target. The upgrade handlers register the chosen
 * menu through SetUpgrade, and the stance and skin handlers also fill their panel texts. The two
 * stance purchase handlers share one flow: the wait flag guards against repeat presses, then the
 * cost is checked, cash is deducted, analytics and PlayerPrefs counters are updated, ownership
 * becomes exclusive, and the fuel cap is raised. The play-menu handlers fade canvases with
 * LeanTween or open platform services.
 */
using UnityEngine;
using I2.Loc;


public partial class logicScript : MonoBehaviour {

	/// <summary>
	/// Selects the knee/limb upgrade: it resets the soldier to a standing pose facing 90 degrees
	/// and shows the generic upgrade panel.
	/// </summary>
	public void handleUpgradeOnSoldierKnee() {
		if (Main.backButtonClicked) {
			return;
		}
		// Resetting this counter makes a later crouch preview take its deferred branch
		// (playCrouchAnim = true) until the counter passes 1 again.
		playCrouchStanceCounter = 0;
		doOnceStoreHealthVal = true;
		CheckIfUpgradeIsOn ();
		rightPanelDisableBuyImage.SetActive (false);



		soldierObj.transform.rotation = Quaternion.Euler (0, 90, 0);
		soldierObj.GetComponent<Animator> ().speed = 1;


		stanceRightPanel.SetActive (false);
		skinRightPanel.SetActive (false);
		rightPanelCanvas.SetActive (true);

		soldierObj.GetComponent<Animator> ().CrossFade ("standidle", 0.1f);
		standShadow.SetActive (true);
		crouchShadow.SetActive (false);



		gearHeadHighlightImage.SetActive (false);
		gearBodyHighlightImage.SetActive (false);
		newUpgradeSkinHighlightImage.SetActive (false);
		gearStanceHighlightImage.SetActive (false);
		gearLimbHighlightImage.SetActive (true);





		// The visual reset above always runs, but once the spawn animation is done the menu
		// selection, skins and camera move are skipped.
		if (spawnAnimationDone) {
			return;
		}


		// A change is flagged only when switching from a different menu, so repeated taps on the
		// knee button leave checkTheItemChangeStatus untouched.
		if (indexOfHit != MENU_KNEE) {
			checkTheItemChangeStatus = true;
		}
		SetUpgrade (MENU_KNEE);

		
		InitSkins ();
		
		
		newCamPos = new Vector3 (0.59f, 0.6f, 2.72f);
		
	}
	public void handleUpgradeOnSoldierAccessory() {
		if (Main.backButtonClicked) {
			return;
		}
		if (spawnAnimationDone) {
			return;
		}
		if (indexOfHit != MENU_ACCESSORIES) {
			checkTheItemChangeStatus = true;
		}
		SetUpgrade (MENU_ACCESSORIES);
		
	}
	/// <summary>
	/// Selects the stance upgrade: it fills the crouch and prone description and duration texts,
	/// shows the stance panel with its entry animation, and then poses the soldier according to
	/// which stance, if any, is owned.
	/// </summary>
	public void handleUpgradeOnSoldierStance(){
		if (Main.backButtonClicked) {
			return;
		}
		stanceCrouchRightPanelTimerText.text = " ";
		stanceProneRightPanelTimerText.text = " ";
		// StanceTimer values are seconds, split into whole hours plus leftover seconds; e.g. 5400
		// gives hours = 1 and mins = 1800.
		int hours = Main.StanceTimer [Main.STANCE_CROUCH] / 3600;
		int mins = Main.StanceTimer [Main.STANCE_CROUCH] % 3600;
		string hText = string.Empty;
		string mText = string.Empty;

		hText = hours + ScriptLocalization.hAbb;
		// The leftover seconds become whole minutes (1800 -> 30). A remainder under 60 seconds
		// shows no minutes part, while the hours part always shows, even as 0.
		int mins1 = mins / 60;
		if (mins1 < 1) {
			mText = string.Empty;
		} else {
			mText = mins1 + "m";
		}
		
	
		// Both descriptions show the ratio of the stance fuel cap to the normal fuel cap as a
		// multiplier.
		stanceCrouchDescriptionText.text = ScriptLocalization.MonopodCapacityText + "x " + ((Main.maxFuelCountStance/Main.maxFuelCount)).ToString();
		stanceCrouchDurationText.text = hText + mText;
		hours = Main.StanceTimer [Main.STANCE_PRONE] / 3600;
		mins = Main.StanceTimer [Main.STANCE_PRONE] % 3600;
		hText = string.Empty;
		mText = string.Empty;



	



		hText = hours + ScriptLocalization.hAbb;
		mins1 = mins / 60;
		if (mins1 < 1) {
			mText = string.Empty;
		} else {
			mText = mins1 + ScriptLocalization.mAbb;;
		}
		stanceProneDescriptionText.text = ScriptLocalization.MonopodCapacityText  + "x " + ((Main.maxFuelCountStance/Main.maxFuelCount)).ToString();
		stanceProneDurationText.text = hText + mText;





		gearHeadHighlightImage.SetActive (false);
		gearBodyHighlightImage.SetActive (false);
		gearLimbHighlightImage.SetActive (false);
		gearStanceHighlightImage.SetActive (true);
		newUpgradeSkinHighlightImage.SetActive (false);
		skinRightPanel.SetActive (false);
		rightPanelCanvas.SetActive (false);
		stanceRightPanel.SetActive (true);
		stanceRightPanel.GetComponent<Animator> ().Play ("StanceComingInAnim");
		
		InitSkins ();
		
		// The labels and panel are already updated, so with the spawn animation done only the pose
		// and selection below are skipped.
		if (spawnAnimationDone) {
			return;
		}
		
		if (indexOfHit != MENU_STANCE) {
			checkTheItemChangeStatus = true;
		}
		SetUpgrade (MENU_STANCE);
	
		// Prone is checked before crouch. The owned stance has no buy button, and the other stance
		// shows as locked, matching the exclusive ownership that the buy handlers set.
		if (Main.proneStanceOn) {

			upgrade_stanceIndex = 2;
			standShadow.SetActive (false);
			crouchShadow.SetActive (false);
			soldierObj.GetComponent<Animator> ().CrossFade ("proneidle", 0.0f);
			// A very low animator speed holds the prone idle almost still, matching the prone
			// preview.
			soldierObj.GetComponent<Animator> ().speed = 0.03f;
			soldierObj.transform.rotation = Quaternion.Euler (0, 162, 0);
			stanceProneRightPanelBuyObject.SetActive (false);
			stanceProneRightPanelLockObject.SetActive (false);



			stanceCrouchRightPanelLockObject.SetActive (true);
			stanceCrouchRightPanelBuyObject.SetActive (false);
			
		} else if (Main.crouchStanceOn) {
			
			upgrade_stanceIndex = 1;			
			standShadow.SetActive (false);
			crouchShadow.SetActive (true);
			soldierObj.GetComponent<Animator> ().Play ("crouchidle");
			soldierObj.GetComponent<Animator> ().speed = 1;
			stanceCrouchRightPanelLockObject.SetActive (false);
			stanceProneRightPanelLockObject.SetActive (true);
			stanceCrouchRightPanelBuyObject.SetActive (false);
			stanceProneRightPanelBuyObject.SetActive (false);
			
		} else {



			stanceCrouchRightPanelLockObject.SetActive (false);
			stanceProneRightPanelLockObject.SetActive (false);
			stanceProneRightPanelBuyObject.SetActive (true);
			stanceCrouchRightPanelBuyObject.SetActive (true);
			stanceCrouchRightPanelCostText.text = Main.StanceCost [Main.STANCE_CROUCH].ToString ();
			stanceProneRightPanelCostText.text = Main.StanceCost [Main.STANCE_PRONE].ToString ();
			handleStanceCrouchPreviewButton ();

		}




		
		newCamPos = new Vector3 (-0.036f, 1.129f, 2.021f);
	}

	/// <summary>
	/// Previews the crouch pose when no stance is owned; it does nothing once either stance is
	/// owned.
	/// </summary>
	public void handleStanceCrouchPreviewButton() {
		if (Main.backButtonClicked) {
			return;
		}
		if (Main.crouchStanceOn || Main.proneStanceOn) {
			return;
		}
		soldierObj.GetComponent<Animator> ().StopPlayback ();
		// The crouch animation starts here only after the counter exceeds 1. Otherwise
		// playCrouchAnim is raised and the switch is left to code that reads that flag.
		if (playCrouchStanceCounter > 1.0f) {
			standShadow.SetActive (false);
			crouchShadow.SetActive (true);
			soldierObj.GetComponent<Animator> ().StartPlayback ();
			soldierObj.GetComponent<Animator> ().CrossFade ("crouchidle", 0.1f);
			playCrouchAnim = false;
		} else {
			playCrouchAnim = true;
		}
		// The preview index is set to crouch in either branch, and the normal animator speed is
		// restored after any slow prone preview.
		upgrade_stanceIndex = 1;
		soldierObj.GetComponent<Animator> ().speed = 1f;
	}

	/// <summary>
	/// Previews the prone pose, blocked while the energy animation runs or once a stance is owned;
	/// it turns the soldier to 162 degrees and slows the animator as in the owned-prone pose.
	/// </summary>
	public void handleStancePronePreviewButton() {
		if (Main.backButtonClicked) {
			return;
		}
		if (showingEnergyAnimOn) {
			return;
		}
		if (Main.crouchStanceOn || Main.proneStanceOn) {
			return;
		}

		standShadow.SetActive (false);
		crouchShadow.SetActive (false);
		soldierObj.GetComponent<Animator> ().CrossFade ("proneidle", 0.0f);
		soldierObj.transform.rotation = Quaternion.Euler (0, 162, 0);
		upgrade_stanceIndex = 2;
		soldierObj.GetComponent<Animator> ().speed = 0.03f;

	}

	/// <summary>
	/// Buys the crouch stance with premium currency. Any open armory, upgrade or gear panel, a
	/// pending back press, or an unfinished earlier click blocks it.
	/// </summary>
	public void handleStanceCrouchBuyButton() {
		if(Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked){
			return;
		}
		if (Main.backButtonClicked) {
			return;
		}
		
		if (Main.waitAfterbuttonClicked) {

			return;
		}
		
		// The wait flag is raised before the ownership check, and in this handler only the
		// insufficient-cash branch lowers it again.
		Main.waitAfterbuttonClicked = true;

		if (Main.crouchStanceOn || Main.proneStanceOn) {
			return;
		}
		
		int itemCost = Main.StanceCost [Main.STANCE_CROUCH];




		// The comparison is strict: cash equal to the cost goes to the insufficient branch. For
		// example, cost 50 with cash 50 is refused, while cash 51 buys and leaves 1.
		if (itemCost < Main.GetTotalCash ()) {


			
			// The shared dictionary is cleared and refilled right before CallToFuseBox so the
			// event carries only this purchase's player stats and amount.
			Main.variablesDictionary.Clear ();
			Main.variablesDictionary.Add ("Days since install", Main.playerStats.GetDaysSinceInstall ().ToString ());
			Main.variablesDictionary.Add ("Total sessions", Main.playerStats.GetTotalSessions ().ToString ());
			Main.variablesDictionary.Add ("Total Matches", Main.playerStats.GetTotalGamesPlayed ().ToString ());			
			Main.variablesDictionary.Add ("Transaction Amount", itemCost.ToString());
			Main.CallToFuseBox ("Purchase Upgrade Component",
				"Item Id", "Stance Crouch");
			Main.SetTotalCash (Main.GetTotalCash () - itemCost);

			/// Adding it for tracking premium currency purchase statistics.
			Main.playerStats.SetTotalExpenditurePremium (Main.playerStats.GetTotalExpenditurePremium () + itemCost);

			Vector3 worldCashPosition = topBarCashButtonObject.transform.position;										
			feedbackTextPops.triggerGold (stanceCrouchRightPanelBuyObject.transform.position, worldCashPosition, -itemCost);


			
			//If new player premium currency purchase BO2 transaction event is called.
			int noFurtherFirstPurchaseLogging = PlayerPrefs.GetInt ("FirstPurchase");
			// The stored counter defaults to 0, so "FirstPurchase" is logged at most three times
			// across purchases, tagged Stance0, Stance1 and Stance2, and the counter then stays at
			// 3.
			if (noFurtherFirstPurchaseLogging < 3) {
				Main.logEventWithParams ("FirstPurchase", "Stance" + noFurtherFirstPurchaseLogging);
				noFurtherFirstPurchaseLogging++;
				PlayerPrefs.SetInt ("FirstPurchase", noFurtherFirstPurchaseLogging);
			}
			
			
			//If player purichase foillowing popular_IAP, then call to analytics event.
			if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
				// The flag is cleared after logging so only the first in-game transaction after it
				// was set is reported.
				Main.logEventWithParams ("Next In-Game Transaction", "Stance " + upgrade_stanceIndex);
				PlayerPrefs.SetInt ("IAPPurchaseActivated", 0);
			}
			
			// The persisted upgrade count is incremented by one per purchase and mirrored in
			// Main.noOfUpgrades.
			Main.noOfUpgrades = 1 + PlayerPrefs.GetInt ("UpgradesNos");
			PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);

			
			PlayerPrefs.SetString ("Crouch_TimeDateInfo", System.DateTime.UtcNow.ToString ());
			// Ownership is exclusive: buying crouch clears prone, and the prone handler does the
			// reverse.
			Main.StanceOwned [Main.STANCE_PRONE] = 0;
			Main.StanceOwned [Main.STANCE_CROUCH] = 1;	
			
			showPurchaseAnim = true;
			showpurchaseanimtime = 0;
			purchaseFX.transform.position = new Vector3 (0.38f, 0.791f, 3.001f);
			purchaseFX.Emit (1);
			purchaseFX.Play ();
			purchase_sfx.Play ();

			Main.crouchStanceOn = true;
			// Owning a stance raises the fuel cap, and current fuel gains the difference, clamped
			// to the new cap. For example, a cap of 5 raised to 10 turns 3 fuel into 8, and 9 fuel
			// into 10 after clamping.
			Main.MAX_FUEL_COUNT = Main.maxFuelCountStance;
			Main.fuelCount += (Main.maxFuelCountStance - Main.maxFuelCount);
			if (Main.fuelCount > Main.MAX_FUEL_COUNT) {
				Main.fuelCount = Main.MAX_FUEL_COUNT;
			}
			PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
			// A stored fuel time of length 0 or 1 counts as unset, so it is initialised to now
			// together with the in-memory copy.
			if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
				PlayerPrefs.SetString ("LastFuelTime", System.DateTime.UtcNow.ToString ());
				Main._lastSavedTime = System.DateTime.UtcNow;
			}
			topBarEnergyRemainingText.text = Main.fuelCount.ToString () + "/" + Main.MAX_FUEL_COUNT.ToString ();

			stanceCrouchRightPanelBuyObject.SetActive (false);
			stanceProneRightPanelLockObject.SetActive (true);
			stanceProneRightPanelBuyObject.SetActive (false);
			PlayerPrefs.SetInt ("crouchStanceOn", 1);

			upgrade_stanceIndex = 1;
			standShadow.SetActive (false);
			crouchShadow.SetActive (true);
			soldierObj.GetComponent<Animator> ().CrossFade ("crouchidle", 0.1f);
			soldierObj.GetComponent<Animator> ().speed = 1;

			// The achievement is recorded first. The popup flags are raised only when PlayerPrefs
			// shows it achieved but not yet displayed, or when the field was already set.
			Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_USE_MONOPOD);
			if ((PlayerPrefs.GetInt ("threeGoldAchievementAchieved") == 1) && (PlayerPrefs.GetInt ("threeGoldAchievementDisplayDone") == 0)) {
				
				threeGoldAchievementAchieved = true;
			}
			
			if (threeGoldAchievementAchieved) {
				doOnceMenuAchievements = true;
				displayMenuAchievements = true;
				displayMenuAchievementsCounter = 0.0f;
			}
			
			// Because crouchStanceOn is already true, this call returns at its ownership check,
			// and the crouch pose comes from the lines above.
			handleStanceCrouchPreviewButton ();
			stanceLvlText.text = ScriptLocalization.Crouch;
		
		} else {
			// On insufficient cash, the back and wait flags are cleared so later presses are not
			// blocked, and the premium-currency purchase flow opens with ad coins enabled.
			Main.logEvent ("Insufficient_Cash");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive (true);		
			
			
			
			Main.backButtonClicked = false;
			Main.waitAfterbuttonClicked = false;


			BuyPremiumCurrencyButton ();
			SetAdCoinsStatus (true);

		}
	}

	/// <summary>
	/// Buys the prone stance. It follows the crouch purchase flow, with an extra block while the
	/// energy animation runs, which also comes after the wait flag is raised.
	/// </summary>
	public void handleStanceProneBuyButton() {
		if(Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked){
			return;
		}
		if (Main.backButtonClicked) {
			return;
		}
		
		if (Main.waitAfterbuttonClicked) {
			return;
		}		
		
		Main.waitAfterbuttonClicked = true;

		if (showingEnergyAnimOn) {
			return;
		}
		if (Main.crouchStanceOn || Main.proneStanceOn) {
			return;
		}
		
		int itemCost = Main.StanceCost [Main.STANCE_PRONE];




		// Same strict comparison as crouch: cash must exceed the cost.
		if (itemCost < Main.GetTotalCash ()) {
			
			
			
			Main.variablesDictionary.Clear ();
			Main.variablesDictionary.Add ("Days since install", Main.playerStats.GetDaysSinceInstall ().ToString ());
			Main.variablesDictionary.Add ("Total sessions", Main.playerStats.GetTotalSessions ().ToString ());
			Main.variablesDictionary.Add ("Total Matches", Main.playerStats.GetTotalGamesPlayed ().ToString ());			
			Main.variablesDictionary.Add ("Transaction Amount", itemCost.ToString());
			Main.CallToFuseBox ("Purchase Upgrade Component",
				"Item Id", "Stance Prone");
			Main.SetTotalCash (Main.GetTotalCash () - itemCost);

			/// Adding it for tracking premium currency purchase statistics.
			Main.playerStats.SetTotalExpenditurePremium (Main.playerStats.GetTotalExpenditurePremium () + itemCost);

			Vector3 worldCashPosition = topBarCashButtonObject.transform.position;										
			feedbackTextPops.triggerGold (stanceProneRightPanelBuyObject.transform.position, worldCashPosition, -itemCost);


			
			//If new player premium currency purchase BO2 transaction event is called.
			int noFurtherFirstPurchaseLogging = PlayerPrefs.GetInt ("FirstPurchase");
			// This shares the "FirstPurchase" counter with the crouch purchase, so both stances
			// together log at most three times.
			if (noFurtherFirstPurchaseLogging < 3) {
				Main.logEventWithParams ("FirstPurchase", "Stance" + noFurtherFirstPurchaseLogging);
				noFurtherFirstPurchaseLogging++;
				PlayerPrefs.SetInt ("FirstPurchase", noFurtherFirstPurchaseLogging);
			}		
			
			

			
			//If player purichase foillowing popular_IAP, then call to analytics event.
			if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
				Main.logEventWithParams ("Next In-Game Transaction", "Stance Prone");
				PlayerPrefs.SetInt ("IAPPurchaseActivated", 0);				
			}			
			
			Main.noOfUpgrades = 1 + PlayerPrefs.GetInt ("UpgradesNos");
			PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
			// Prone ownership is set and crouch ownership cleared, keeping exactly one stance
			// owned after a purchase.
			Main.StanceOwned [Main.STANCE_PRONE] = 1;
			Main.StanceOwned [Main.STANCE_CROUCH] = 0;
			PlayerPrefs.SetString ("Prone_TimeDateInfo", System.DateTime.UtcNow.ToString ());
			
			showPurchaseAnim = true;
			showpurchaseanimtime = 0;
			purchaseFX.transform.position = new Vector3 (0.38f, 0.791f, 3.001f);
			purchaseFX.Emit (1);
			purchaseFX.Play ();
			purchase_sfx.Play ();
			Main.proneStanceOn = true;
			Main.MAX_FUEL_COUNT = Main.maxFuelCountStance;
			// Same fuel cap raise and clamp as the crouch purchase.
			Main.fuelCount += (Main.maxFuelCountStance - Main.maxFuelCount);
			if (Main.fuelCount > Main.MAX_FUEL_COUNT) {
				Main.fuelCount = Main.MAX_FUEL_COUNT;
			}
			PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
			if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
				PlayerPrefs.SetString ("LastFuelTime", System.DateTime.UtcNow.ToString ());
				Main._lastSavedTime = System.DateTime.UtcNow;
			}
			topBarEnergyRemainingText.text = Main.fuelCount.ToString () + "/" + Main.MAX_FUEL_COUNT.ToString ();

			stanceProneRightPanelBuyObject.SetActive (false);
			stanceCrouchRightPanelLockObject.SetActive (true);
			stanceCrouchRightPanelBuyObject.SetActive (false);
			PlayerPrefs.SetInt ("proneStanceOn", 1);
			Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_USE_BIPOD);
			if ((PlayerPrefs.GetInt ("threeGoldAchievementAchieved") == 1) && (PlayerPrefs.GetInt ("threeGoldAchievementDisplayDone") == 0)) {
				
				threeGoldAchievementAchieved = true;
			}
			
			if (threeGoldAchievementAchieved) {
				doOnceMenuAchievements = true;
				displayMenuAchievements = true;
				displayMenuAchievementsCounter = 0.0f;
			}


			upgrade_stanceIndex = 2;
			standShadow.SetActive (false);
			crouchShadow.SetActive (false);
			soldierObj.GetComponent<Animator> ().CrossFade ("proneidle", 0.0f);
			soldierObj.GetComponent<Animator> ().speed = 0.03f;
			soldierObj.transform.rotation = Quaternion.Euler (0, 162, 0);
			// prone is already owned, so this preview call returns at its ownership check, and the
			// pose comes from the lines above.
			handleStancePronePreviewButton ();
			stanceLvlText.text = ScriptLocalization.Prone;
		
		} else {
			Main.logEvent ("Insufficient_Cash");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive (true);
			
			
			Main.backButtonClicked = false;
			Main.waitAfterbuttonClicked = false;
			
			
			BuyPremiumCurrencyButton ();
			SetAdCoinsStatus (true);

		}
	}

	/// <summary>
	/// Selects the bullet upgrade; it is blocked while the upgraded-item panel is showing, during a
	/// back press, the energy animation, or the barrel or scope tutorials.
	/// </summary>
	public void handleUpgradeOnSoldierBullet() {

		if (rightPanelItemUpgradedObj.activeSelf) {
			return;
		}
		if (Main.backButtonClicked) {
			return;
		}
		if (showingEnergyAnimOn) {
			return;
		}
		if (buyBarrelTutorialOn || buyScopeTutorialOn) {
			return;
		}
		doOnceStoreBulletVal = true;
		CheckIfUpgradeIsOn ();
		rightPanelDisableBuyImage.SetActive (false);

		newUpgradeScopeHighlightImage.SetActive (false);
		newUpgradeBarrelHighlightImage.SetActive (false);
		newUpgradeBulletHighlightImage.SetActive (true);
		newUpgradeSkinHighlightImage.SetActive (false);
		newUpgradeClipHighlightImage.SetActive (false);
		
		// Unlike the gear handlers, this one has no spawn-animation check, so the selection and
		// camera move always apply once the guards pass.
		if (indexOfHit != MENU_BULLET) {
			checkTheItemChangeStatus = true;
		}
		SetUpgrade (MENU_BULLET);
		
		
		newCamPos = new Vector3 (1.0257f, 0.8473f, 2.952f);

	}

	/// <summary>
	/// Selects the gun skin menu. It fills three skin descriptions, shows the skin panel, and then
	/// sets the buy and locked state of each skin from the active bonus flags.
	/// </summary>
	public void handleUpgradeOnSoldierSkin() {
		if (rightPanelItemUpgradedObj.activeSelf) {
			return;
		}
		if (Main.backButtonClicked) {
			return;
		}
		
		LoadDisplaySkinPattern ();
		
		// Row 0 of the percentage and timer tables supplies the three skin columns. Each
		// description reads like "10% XP bonus, 2h30m", with the time split as in the stance
		// texts.
		int skinPercentage = Main.GunSkinPercentage [0, 0];
		int hours = Main.GunSkinTimer [0, 0] / 3600;
		int mins = Main.GunSkinTimer [0, 0] % 3600;
		string hText = string.Empty;
		string mText = string.Empty;
		
		hText = hours + ScriptLocalization.hAbb;
		int mins1 = mins / 60;
		if (mins1 < 1) {
			
			mText = string.Empty;
		} else {
			
			mText = mins1 + ScriptLocalization.mAbb;;
		}
		

		skin1RightPanelDescriptionText.text = skinPercentage + "% " + ScriptLocalization.XP_Bonus + ", " + hText + mText;
		
		skinPercentage = Main.GunSkinPercentage [0, 1];
		hours = Main.GunSkinTimer [0, 1] / 3600;
		mins = Main.GunSkinTimer [0, 1] % 3600;
		hText = string.Empty;
		mText = string.Empty;
		


		hText = hours + ScriptLocalization.hAbb;
		mins1 = mins / 60;
		if (mins1 < 1) {
			mText = string.Empty;
		} else {
			mText = mins1 + ScriptLocalization.mAbb;;
		}
		skin2RightPanelDescriptionText.text = skinPercentage + "% " + ScriptLocalization.XP_Bonus + ", " + hText + mText;
		




		
		skinPercentage = Main.GunSkinPercentage [0, 2];
		hours = Main.GunSkinTimer [0, 2] / 3600;
		mins = Main.GunSkinTimer [0, 2] % 3600;
		hText = string.Empty;
		mText = string.Empty;
		



		
		hText = hours + ScriptLocalization.hAbb;
		mins1 = mins / 60;
		if (mins1 < 1) {
			mText = string.Empty;
		} else {
			mText = mins1 + ScriptLocalization.mAbb;;
		}
		skin3RightPanelDescriptionText.text = skinPercentage + "% " + ScriptLocalization.XP_Bonus + ", " + hText + mText;
		
		soldierObj.transform.rotation = Quaternion.Euler (0, 90, 0);
		soldierObj.GetComponent<Animator> ().speed = 1;
		
		soldierObj.GetComponent<Animator> ().CrossFade ("standidle", 0.1f);
		standShadow.SetActive (true);
		crouchShadow.SetActive (false);


		stanceRightPanel.SetActive (false);
		skinRightPanel.SetActive (true);
		skinRightPanel.GetComponent<Animator> ().Play ("SkinPanelInAnim");
		rightPanelCanvas.SetActive (false);
		
		gearHeadHighlightImage.SetActive (false);
		gearBodyHighlightImage.SetActive (false);
		gearLimbHighlightImage.SetActive (false);
		gearStanceHighlightImage.SetActive (false);
		newUpgradeSkinHighlightImage.SetActive (true);

		// The panel and texts above are always refreshed, but the selection, skin loading, camera
		// move, costs and buy buttons below are skipped once the spawn animation is done.
		if (spawnAnimationDone) {
			return;
		}
		
		if (indexOfHit != MENU_SKIN) {
			checkTheItemChangeStatus = true;
		}
		
		SetUpgrade (MENU_SKIN);


		
		// If the equipped gun owns any of its three skins, the owned skins are initialised;
		// otherwise LoadSkin is used.
		if ((Main.GunsOwnedData [Main.GetCurrentEquippedGunId(), Main.SKIN, 0] == 1) ||
		    (Main.GunsOwnedData [Main.GetCurrentEquippedGunId(), Main.SKIN, 1] == 1) || (Main.GunsOwnedData [Main.GetCurrentEquippedGunId(), Main.SKIN, 2] == 1)) {
			InitSkins ();
		} else {
			LoadSkin ();
		}
		
		newCamPos = new Vector3 (0.82f, 1.25f, 2.63f);
		skin1RightPanelCostText.text = Main.GetUpgradesCostData(Main.GetCurrentEquippedGunId(), Main.SKIN, 0).ToString ();
		skin2RightPanelCostText.text = Main.GetUpgradesCostData(Main.GetCurrentEquippedGunId(), Main.SKIN, 1).ToString ();
		skin3RightPanelCostText.text = Main.GetUpgradesCostData(Main.GetCurrentEquippedGunId(), Main.SKIN, 2).ToString ();
		
		skin1RightPanelTimerText.text = string.Empty;
		skin2RightPanelTimerText.text = string.Empty;
		skin3RightPanelTimerText.text = string.Empty;
		
		// All skins start buyable and unlocked. Each active bonus then hides its own buy button
		// and locks the other two, so with skin 2 active, skins 1 and 3 show as locked.
		skin1RightPanelBuyObject.SetActive (true);
		skin2RightPanelBuyObject.SetActive (true);
		skin3RightPanelBuyObject.SetActive (true);
		skin1RightPanelLockedObj.SetActive (false);
		skin2RightPanelLockedObj.SetActive (false);
		skin3RightPanelLockedObj.SetActive (false);
		if (Main.skin1BonusOn) {
			skin1RightPanelBuyObject.SetActive (false);
			skin2RightPanelLockedObj.SetActive (true);
			skin3RightPanelLockedObj.SetActive (true);
		}
		if (Main.skin2BonusOn) {
			skin2RightPanelBuyObject.SetActive (false);
			skin1RightPanelLockedObj.SetActive (true);
			skin3RightPanelLockedObj.SetActive (true);
		}
		if (Main.skin3BonusOn) {
			skin3RightPanelBuyObject.SetActive (false);
			skin1RightPanelLockedObj.SetActive (true);
			skin2RightPanelLockedObj.SetActive (true);
		}

	}
	

	/// <summary>
	/// Opens the info canvas: the play canvas is hidden, and the info canvas is shown at zero alpha
	/// and faded to full over 0.25 seconds.
	/// </summary>
	public void handlePlayMenuInfoButton() {
		if (Main.backButtonClicked) {
			return;
		}
		primaryClickSound.Play ();		
		playMenuInfoClicked = true;
		playCanvas.gameObject.SetActive (false);
		cv.GetComponent<CanvasGroup> ().alpha = 0.0f;
		cv.gameObject.SetActive (true);
		LeanTween.value (cv.gameObject, 0.0f, 1.0f, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
			cv.GetComponent<CanvasGroup> ().alpha = newVal;
		});

	}

	/// <summary>
	/// Reverses the info fade and only re-enables the play canvas when the tween completes. It does
	/// not check the back flag.
	/// </summary>
	public void handlePlayMenuInfoButtonBack() {
		primaryClickSound.Play ();
		
		
		cv.GetComponent<CanvasGroup> ().alpha = 1.0f;
		cv.gameObject.SetActive (true);
		
		LeanTween.value (cv.gameObject, 1.0f, 0.0f, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
			cv.GetComponent<CanvasGroup> ().alpha = newVal;
		}).setOnComplete (() => {
			cv.gameObject.SetActive (false);
			playCanvas.gameObject.SetActive (true);
		});;
		
	}
		
	/// <summary>
	/// Opens the profile canvas, fills its stats from playerStats and PlayerPrefs, and fades it in
	/// over 0.25 seconds.
	/// </summary>
	public void handlePlayMenuProfileButton() {
		if (Main.backButtonClicked) {
			return;
		}

		primaryClickSound.Play ();
		
		playMenuProfileClicked = true;
		
		playCanvas.gameObject.SetActive (false);
		profileDataCanvas.GetComponent<CanvasGroup> ().alpha = 0.0f;
		profileDataCanvas.gameObject.SetActive (true);
		
		
		profilePanelTotalMatchesText.text = Main.playerStats.GetTotalGamesPlayed ().ToString ();
		profilePanelTotalWinsText.text = Main.playerStats.GetTotalWins ().ToString ();
		profilePanelTotalKillsText.text = Main.playerStats.GetTotalKills ().ToString ();
		profilePanelTotalHeadshotsText.text = Main.playerStats.GetTotalHeadShots ().ToString ();
		playerNameText.text = PlayerPrefs.GetString ("PlayerName", "Player Name");
		
		// Integer percentage that truncates: 7 wins in 9 games gives 77. With zero games the text
		// is left unchanged, which avoids dividing by zero.
		if (Main.playerStats.GetTotalGamesPlayed () != 0) {
			profilePanelWinPercentageText.text = ((Main.playerStats.GetTotalWins () * 100 / Main.playerStats.GetTotalGamesPlayed ())).ToString ();
		}
		// A stored fastest time of exactly 999 is shown as a dash. Other values are formatted with
		// two decimals.
		if (Main.playerStats.GetFastestKillTime () == 999.0f) {
			profilePanelFastestKillText.text = "-";
		} else {
			profilePanelFastestKillText.text = string.Format ("{0:0.00}", Main.playerStats.GetFastestKillTime ());
		}
		
		
		// The rank name and texture are both indexed by the achievements level number, so
		// rankTextures needs an entry for every level.
		profilePanelRankText.text = (Main.achievements.LevelNames [Main.achievements.levelNumber]).ToString ();

		profilePanelRankImage.texture = rankTextures [Main.achievements.levelNumber];
		
		LeanTween.value (cv.gameObject, 0.0f, 1.0f, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
			profileDataCanvas.GetComponent<CanvasGroup> ().alpha = newVal;
		});
	}
	
	public void handlePlayMenuFacebookButton() {
		if (Main.backButtonClicked) {
			return;
		}
		playMenuFacebookClicked = true;
		connectToFacebookAlt ();
	}
	
	public void handlePlayMenuLeaderboardButton() {
		if (Main.backButtonClicked) {
			return;
		}
		
		playMenuLeaderboardClicked = true;
		primaryClickSound.Play ();	
		Main.showGameCenterLeaderboard ();
	}
	
	public void handlePlayMenuGamecenterButton() {
		if (Main.backButtonClicked) {
			return;
		}
		playMenuGamecenterClicked = true;
		primaryClickSound.Play ();
		Main.showGameCenterAchievements ();
	}
	
	/// <summary>
	/// Both platform branches set the same flags, marking the upgrade screen as entered from play
	/// game rather than from versus.
	/// </summary>
	public void handlePlayMenuPlayButton() {
		if (Main.backButtonClicked) {
			return;
		}

		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {

			fromPlayGameToUpg = true;
			fromVersusToUpg = false;
			primaryClickSound.Play ();
			playMenuPlayClicked = true;
		} else {

			fromPlayGameToUpg = true;
			fromVersusToUpg = false;
			primaryClickSound.Play ();
			playMenuPlayClicked = true;

		}
	}
	
	
	

	
	
	/// <summary>
	/// Stores the ad-coin flag; the insufficient-cash branches of both stance purchases set it to
	/// true.
	/// </summary>
	public void SetAdCoinsStatus(bool _val){
		addCoinStatus = _val;
	}


}
