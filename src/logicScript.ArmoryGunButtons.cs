/*
 * Drives the home-screen buttons that open the armory, upgrades and gear pages, and the five
 * gun-selection buttons inside the armory. Each page button moves through two stages: when neither
 * of its page's two state flags is set, it starts the outgoing animations and sets the first flag.
 * When either flag is already set, it plays the incoming animations, swaps the page flags, shows
 * the page objects and picks a part or gun to focus. The static Main.*ButtonClicked flags are
 * shared among the page buttons, so while one is set the other two return early. The gun buttons
 * share gunSelectionIndex, the last and current gun costs and their difference, and per-gun
 * PlayerPrefs blink keys that the armory sets to 1 and the buttons move to 2.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

//Used to animate icons in the home screen
public partial class logicScript : MonoBehaviour {

    public void handleMainArmoryButton()
    {
        
		// The three guards stop the armory from opening during a back-button transition, while the
		// upgrades or gear page has claimed the menu, or while the energy animation runs.
		if (Main.backButtonClicked)
		    return;

        if (Main.gearButtonClicked || Main.upgradeButtonClicked)
            return;

        if (showingEnergyAnimOn)
            return;

        menuAchievementObj.SetActive(false);

        // All four lock icons are hidden first and then re-shown one by one, so each icon ends up
        // matching the current level. The AP gun has no lock icon here.
        lockScott.SetActive(false);
        lockMM.SetActive(false);
        lockWm.SetActive(false);
        lockT7.SetActive(false);
        // The comparison is strict: if gunLockLevels[GUN_SSX] is 5, the lock shows at levels 0 to
        // 4 and is hidden from level 5 on.
        if(Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_SSX])
        {
            lockScott.SetActive(true);
        }

        if(   Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_MM])
        {
            lockMM.SetActive(true);
        }

        if(Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_WM])
       {
            lockWm.SetActive(true);
        }

        if(Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_T7])
        {
            lockT7.SetActive(true);
        }




		// The click sound is moved to the camera position offset on x and y; the integer overload
		// of Random.Range excludes its upper bound, so each offset is a whole number from -3 to 2.
		primaryClickSound.transform.position = new Vector3(Camera.main.transform.position.x + Random.Range(-3,3),Camera.main.transform.position.y + Random.Range(-3,3),Camera.main.transform.position.z);
		primaryClickSound.Play();
        
        // This flag and the disable-buy image change are applied before the tutorial check below.
        // They therefore take effect even when a tutorial stops the page from opening.
        doOnceMPToAP = true;
        rightPanelDisableBuyImage.SetActive(false);
        // During these tutorial steps the lock icons and sound still update, but no page
        // transition starts and armoryButtonClicked stays unchanged.
        if(buyBarrelTutorialOn || buyRifleMainPageBattleOn)
            return;
        
		// Setting this before the branch means it stays true only after the first-stage call. The
		// second stage clears it again, which releases the guards in the upgrades and gear
		// handlers.
		Main.armoryButtonClicked = true;
        
        // First stage: with both flags clear, only outgoing animations are started and mPaPUD is
        // set, so the next call that reaches here takes the else branch.
        if (mPaPUD == false && mPaPDU == false)
        {
            commonStateChangeTimer = 0f;
            // The leaderboard slide-out is played only when one of its panels is visible, so a
            // hidden leaderboard is not animated.
            if(globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf)
            {
                LeaderBoardPanel.GetComponent<Animator>().Play("LBLeftToRight");
            }
            mainBottomObject.GetComponent<Animator>().Play("BottomPanelUpToDown");
            Debug.Log("here 1");

            betaBlockerOnVideo.GetComponent<Animator>().Play("BetaBlockerInOut");


            mPaPUD = true;
        }
        else
        {
            // Second stage: the armory bar and right panel animate in, and the main-page objects
            // are deactivated.
            Main.armoryButtonClicked = false;
            rightPanelCanvas.GetComponent<Animator>().Play("RightPanelOutIn");
            armoryObject.GetComponent<Animator> ().Play ("ArmoryBarDownToUp");
            rightPanelLockedObj.SetActive(false);
            fogEndValue = 3f;
            

          // This tutorial step moves the rifle-buy tutorial from the main page to the armory buy
          // prompt and resets its blink counter.
          if (buySVDTutorialOn && buyRifleMainPageOn)
          {
              buyRifleMainPageOn = false;
              newTutorialBlinkCounter = 0f;
              buyRifleArmoryPageAcePointClickBuyOn = true;
              
              // The shared analytics dictionary is cleared before the Adds, because Dictionary.Add
              // throws on a key that is already present from an earlier event.
              Main.variablesDictionary.Clear();
              Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
              Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
              Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
              Main.CallToFuseBox("Complete Tutorial Step", "Tutorial Step Number", "Step 4");
              // The step timer is reset after it has been reported, so the next tutorial step
              // measures its own time.
              Main.timeForThisStep = 0f;

              armoryPageBackButton.SetActive(false);
          }

            // Page flags are swapped so that the main page is no longer marked as on once the
            // armory is active.
            armoryPageOn = true;
            mainPageOn = false;

            mainBottomObject.SetActive(false);
            betaBlockerOnVideo.SetActive(false);

            armoryObject.SetActive(true);
            rightPanelCanvas.SetActive(true);
		
		// All five highlights are turned off first, then the one matching the equipped gun is
		// turned on below. Exactly one highlight shows when the equipped id is one of these five.
		armorySvdHighlightImage.SetActive (false);
		armorySXHighlightImage.SetActive (false);
		armoryMMHighlightImage.SetActive (false);
		armoryWMHighlightImage.SetActive (false);
		armoryT7HighlightImage.SetActive (false);
			newCamPos = new Vector3(00.853f,00.954f,02.387f);
			// Both costs start from the equipped gun, so diffGunsCost begins at 0 until another
			// gun button is pressed.
			lastSelectedGunsCost = Main.GunsCost[Main.GetCurrentEquippedGunId()];
            currentSelectedGunsCost = Main.GunsCost[Main.GetCurrentEquippedGunId()];
            diffGunsCost = 0;
			// The armory opens with the equipped gun selected, and the current gun id is synced to
			// it before the active status and upgrades refresh.
			gunSelectionIndex = Main.GetCurrentEquippedGunId();
			Main.SetCurrentGunId(gunSelectionIndex);
			setGunActiveStatus();	updateGunUpgrades();
			if(Main.GetCurrentEquippedGunId()==Main.GUN_AP)
			{
				armorySvdHighlightImage.SetActive (true);
			}
			if(Main.GetCurrentEquippedGunId()==Main.GUN_SSX)
			{
				armorySXHighlightImage.SetActive (true);
			}
			if(Main.GetCurrentEquippedGunId()==Main.GUN_MM)
			{
				armoryMMHighlightImage.SetActive (true);
			}
			if(Main.GetCurrentEquippedGunId()==Main.GUN_WM)
			{
				armoryWMHighlightImage.SetActive (true);
            }
			if(Main.GetCurrentEquippedGunId()==Main.GUN_T7)
			{
				armoryT7HighlightImage.SetActive (true);
            }
            

            // The unlock flag is consumed by writing 0, so the blink is played on one armory visit
            // only. PlayerPrefs.GetInt returns 0 for a key that was never set.
            if (PlayerPrefs.GetInt("GunUnlockedThisGame") == 1)
            {
                PlayerPrefs.SetInt("GunUnlockedThisGame", 0);
                mainPageArmoryNotification.SetActive(false);

                int blinkingRifles = 0;

                // A gun blinks only when its unlock level equals the current level exactly; at
                // level 5 with gunLockLevels[GUN_SSX] equal to 5, the Scott blink starts. Writing
                // 1 to its blink key lets the gun button later stop the blink.
                if (Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_SSX])
                {
                    armorySXHighlightImageUnlock.SetActive(true);
                    armorySXHighlightImageUnlock.GetComponent<Animator>().Play("BlinkScottUnlock");
                    PlayerPrefs.SetInt("BlinkScottUnlock", 1);
                    blinkingRifles = blinkingRifles + 1;
                }

                if (Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_MM])
                {
                    armoryMMHighlightImageUnlock.SetActive(true);
                    armoryMMHighlightImageUnlock.GetComponent<Animator>().Play("BlinkMMUnlock");
                    PlayerPrefs.SetInt("BlinkMMUnlock", 1);
                    blinkingRifles = blinkingRifles + 1;
                }

                if (Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_WM])
                {
                    armoryWMHighlightImageUnlock.SetActive(true);
                    armoryWMHighlightImageUnlock.GetComponent<Animator>().Play("BlinkWMUnlock");
                    PlayerPrefs.SetInt("BlinkWMUnlock", 1);
                    blinkingRifles = blinkingRifles + 1;
                }

                if (Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_T7])
                {
                    armoryT7HighlightImageUnlock.SetActive(true);
                    armoryT7HighlightImageUnlock.GetComponent<Animator>().Play("BlinkT7Unlock");
                    PlayerPrefs.SetInt("BlinkT7Unlock", 1);
                    blinkingRifles = blinkingRifles + 1;
                }
            }
            
            
            
        }

    }

    /// <summary>
    /// Follows the armory's two-stage pattern with mPuPUD and mPuPDU. Here the click sound and
    /// bottom-bar level update happen before the tutorial guard, which checks different tutorial
    /// flags from the armory.
    /// </summary>
    public void handleMainUpgradesButton()
    {
		if (Main.backButtonClicked)
            return;

        if (Main.armoryButtonClicked || Main.gearButtonClicked)
            return;

        if (showingEnergyAnimOn)
            return;

		menuAchievementObj.SetActive(false);

		primaryClickSound.transform.position = new Vector3(Camera.main.transform.position.x + Random.Range(-3,3),Camera.main.transform.position.y + Random.Range(-3,3),Camera.main.transform.position.z);
		primaryClickSound.Play();

        SetLevelOnBottomBar();
        if(buySVDTutorialOn || buyUpgradeMainPageBattleOn)
        {
            return;
        }


        Main.upgradeButtonClicked = true;
		// First stage: outgoing animations only, then mPuPUD is set so the next call that reaches
		// this point opens the page.
		if (mPuPUD == false && mPuPDU == false)
        {
            commonStateChangeTimer = 0f;
            if (globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf)
            {
                LeaderBoardPanel.GetComponent<Animator>().Play("LBLeftToRight");
            }

            // The bottom panel animation is skipped when the panel is already inactive.
            if (mainBottomObject.activeSelf)
            {
                mainBottomObject.GetComponent<Animator>().Play("BottomPanelUpToDown");
            }
            betaBlockerOnVideo.GetComponent<Animator>().Play("BetaBlockerInOut");
            mPuPUD = true;
        }
        else{
            // Second stage clears upgradeButtonClicked so the armory and gear buttons work again.
            Main.upgradeButtonClicked = false;
            rightPanelCanvas.GetComponent<Animator>().Play("RightPanelOutIn");
            newUpgradesObject.GetComponent<Animator> ().Play ("UpgradeBarDownToUp");
            // In the barrel tutorial the step is moved to the scope-buy prompt and step 8 is
            // reported. newCamPos is left unchanged on this path, so the camera keeps its earlier
            // target.
            if(buyBarrelTutorialOn)
            {
                buyUpgradeMainPageOn = false;
                buyUpgradeUpgradePageScopeBuyOn = true;
                
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
                Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.CallToFuseBox("Complete Tutorial Step", "Tutorial Step Number", "Step 8");
                Main.timeForThisStep = 0f;
                
            }

            else
            {
                newCamPos = new Vector3(01.157f,01.027f,02.887f);
            }



           
            upgradesPageOn = true;
            // The upgrades page uses a closer fog end than the armory, which uses 3.
            fogEndValue = 1.5f;

            mainPageOn = false;

            mainBottomObject.SetActive(false);
            betaBlockerOnVideo.SetActive(false);

            newUpgradesObject.SetActive(true);
            rightPanelCanvas.SetActive(true);
			// The barrel highlight is the default on entry. The part handler chosen below may
			// change which part is focused.
			newUpgradeScopeHighlightImage.SetActive (false);
			newUpgradeBarrelHighlightImage.SetActive (true);
			newUpgradeBulletHighlightImage.SetActive (false);
			newUpgradeSkinHighlightImage.SetActive (false);
			newUpgradeClipHighlightImage.SetActive (false);
			// The soldier crouches on this page, so the crouch shadow replaces the standing one.
			soldierObj.GetComponent<Animator>().CrossFade ("crouchidle",0.1f);
            standShadow.SetActive(false);
            crouchShadow.SetActive(true);
            // The tutorial always opens the barrel, with indexOfHit set to MENU_BARREL first.
            if (buyBarrelTutorialOn)
            {
				indexOfHit = MENU_BARREL;
	            handleUpgradeOnSoldierBarrel();
            }
            else
            {
				// Random.Range(1, 6) yields 1 to 5. Each case opens one part unless that part's
				// exclamation flag is set, in which case it opens a fallback part. Example: ran is
				// 3 and clipExclamationOn is true, so barrel opens instead of clip. With no flags
				// set, cases 1 and 5 both open barrel.
				int ran = Random.Range (1, 6);
				if(ran==1){
					if(barrelExclamationOn)
						handleUpgradeOnSoldierScope();
					else
						handleUpgradeOnSoldierBarrel();
				}

				if(ran==2){
					if(scopeExclamationOn)
						handleUpgradeOnSoldierBarrel();
					else
						handleUpgradeOnSoldierScope();
				}

				if(ran==3){
					if(clipExclamationOn)
						handleUpgradeOnSoldierBarrel();
					else
						handleUpgradeOnSoldierClip();
				}

				if(ran==4){
					if(bulletExclamationOn)
						handleUpgradeOnSoldierBarrel();
					else
						handleUpgradeOnSoldierBullet();
				}

				if(ran==5){
					if(barrelExclamationOn)
						handleUpgradeOnSoldierBullet();
					else
						handleUpgradeOnSoldierBarrel();
				}

	            
				
			}

        }
    }

    /// <summary>
    /// Same two-stage pattern with mPgPUD and mPgPDU. Here the tutorial guard comes before the
    /// clicked flag and the click sound, so a blocked press plays no sound.
    /// </summary>
    public void handleMainGearButton()
    {
		if (Main.backButtonClicked)
            return;

        if (Main.armoryButtonClicked || Main.upgradeButtonClicked)
            return;

        if (showingEnergyAnimOn)
            return;

		menuAchievementObj.SetActive(false);

		
        
		if(buySVDTutorialOn || buyBarrelTutorialOn)
		{
			return;
		}
		
		Main.gearButtonClicked = true;
		
		primaryClickSound.transform.position = new Vector3(Camera.main.transform.position.x + Random.Range(-3,3),Camera.main.transform.position.y + Random.Range(-3,3),Camera.main.transform.position.z);
		primaryClickSound.Play();
        SetLevelOnBottomBar();

        // The locked overlay on the right panel is hidden in both stages.
        rightPanelLockedObj.SetActive(false);

		// First stage: outgoing animations only, then mPgPUD is set.
		if(mPgPUD==false && mPgPDU==false)
        {
            commonStateChangeTimer = 0f;
            if (globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf)
            {
                LeaderBoardPanel.GetComponent<Animator>().Play("LBLeftToRight");
            }
            Debug.Log("here 3");
            mainBottomObject.GetComponent<Animator> ().Play ("BottomPanelUpToDown");
            betaBlockerOnVideo.GetComponent<Animator>().Play("BetaBlockerInOut");
            mPgPUD = true;
        }
        else{
            // Second stage releases gearButtonClicked, shows the gear bar and sets the head as the
            // hit index with its highlight on.
            Main.gearButtonClicked = false;
            rightPanelCanvas.GetComponent<Animator>().Play("RightPanelOutIn");
            gearObject.GetComponent<Animator> ().Play ("GearBarDownToUp");
			fogEndValue = 1.5f;
            gearPageOn = true;
            mainPageOn = false;
            mainBottomObject.SetActive(false);
            betaBlockerOnVideo.SetActive(false);
            gearObject.SetActive(true);
			rightPanelCanvas.SetActive(true);
			gearHeadHighlightImage.SetActive (true);
			gearStanceHighlightImage.SetActive (false);
			gearLimbHighlightImage.SetActive (false);
			indexOfHit = MENU_HEAD;
			gearBodyHighlightImage.SetActive (false);
			// The soldier stands on this page, the opposite of the upgrades page, so the shadows
			// are swapped back.
			soldierObj.GetComponent<Animator>().CrossFade ("standidle",0.1f);
            standShadow.SetActive(true);
            crouchShadow.SetActive(false);
			newCamPos = new Vector3(00.6f,01.332f,02.765f);

			// Random.Range(1, 5) yields 1 to 4. The helmet is the fallback for pack, knee and
			// skin, and the pack is the fallback for the helmet. Example: ran is 4 and
			// skinExclamationOn is true, so the helmet opens.
			int ran = Random.Range (1,5);
			if(ran==1){
				if(helmetExclamationOn)
					handleUpgradeOnSoldierPack();
				else
					handleUpgradeOnSoldierHelmet();
			}
			
			if(ran==2){
				if(packExclamationOn)
					handleUpgradeOnSoldierHelmet();
				else
					handleUpgradeOnSoldierPack();
			}

			if(ran==3){
				if(kneeExclamationOn)
					handleUpgradeOnSoldierHelmet();
				else
					handleUpgradeOnSoldierKnee();
			}

			if(ran==4){
				if(skinExclamationOn)
					handleUpgradeOnSoldierHelmet();
				else
					handleUpgradeOnSoldierSkin();
			}

            

        }
            

    }

    /// <summary>
    /// Selects the AP gun. Its cost bookkeeping differs from the other four buttons: the previous
    /// cost is read from GunsCost at the old gunSelectionIndex, not from currentSelectedGunsCost.
    /// </summary>
    public void handleGunSVDButton(){
		if (Main.backButtonClicked)
            return;
		// This flag is set before the tutorial guard, so it is set even when the tutorial blocks
		// the switch.
		doOnceAPGunSwitch = true;
        if (buySVDTutorialOn)
        {
            return;
        }

        armorySvdHighlightImage.SetActive(true);
        armorySXHighlightImage.SetActive(false);
        armoryMMHighlightImage.SetActive(false);
        armoryWMHighlightImage.SetActive(false);
        armoryT7HighlightImage.SetActive(false);
		
		newCamPos = new Vector3(00.89f,00.954f,02.337f);

		// The selection sound always plays from one fixed world position, unlike the
		// camera-relative click sound.
		gunSelecSound.transform.position = new Vector3(0.62f,0.99f,3.0159f);
		gunSelecSound.Play();

		// This must be read before gunSelectionIndex is overwritten on the next step, or it would
		// hold the new gun's cost.
		lastSelectedGunsCost = Main.GunsCost[gunSelectionIndex];

		gunSelectionIndex = Main.GUN_AP;

        currentSelectedGunsCost = Main.GunsCost[gunSelectionIndex];

        // diffGunsCost is the absolute difference: a cost change from 500 to 200, or from 200 to
        // 500, both give 300.
        if(lastSelectedGunsCost > currentSelectedGunsCost)
        {
            diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
        }
        else{
            diffGunsCost = currentSelectedGunsCost-lastSelectedGunsCost;
        }
        
		// For a locked gun, the lock canvas shows the rank abbreviation and rank texture at the
		// gun's unlock level. Both arrays are indexed by that level, so they need at least that
		// many entries.
		if(Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_AP])
		{
				gunLockCanvas.enable();
				gunLockCanvas.contentText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNamesAbbreviations[Main.gunLockLevels[Main.GUN_AP]] + ScriptLocalization.to_unlock_this_gun ;
				gunLockCanvas.rankImage.GetComponent<RawImage>().texture = rankTextures[Main.gunLockLevels[Main.GUN_AP]];
		}
		else
			gunLockCanvas.disable();


		
		// The current gun id follows the selection even when the gun is locked or not equipped.
		// settingUpgradesIndex then runs for that id.
		Main.SetCurrentGunId(gunSelectionIndex);
		settingUpgradesIndex();
		
		// fullyupgradedOnArrow is consumed once: when it is set, it is cleared and the hit-point
		// text refresh is skipped for this press.
		if (fullyupgradedOnArrow) {
				fullyupgradedOnArrow = false;
			}
			else{
				updateTextForHitpoint();
			}

			// Upgrades are shown only for the equipped gun, and hideAllUpgrades records which
			// state was chosen.
			if (gunSelectionIndex != Main.GetCurrentEquippedGunId()) {
				hideAllUpgrades = true;
				HideAllUpgrades();

			}
			else{
				hideAllUpgrades = false;
				ShowAllUpgrades();
			}

			setGunActiveStatus();	}

	/// <summary>
	/// Selects the Scott gun using the same steps as the AP button, plus clearing its unlock blink.
	/// </summary>
	public void handleGunScottSXButton(){
		if (Main.backButtonClicked)
            return;
		doOnceAPGunSwitch = true;
        if (buySVDTutorialOn)
        {
            return;
        }

        // Moving the key from 1 to 2 stops the blink on the first press. Later presses skip this
        // block until the armory writes 1 again.
        if (PlayerPrefs.GetInt("BlinkScottUnlock") == 1)
        {
            PlayerPrefs.SetInt("BlinkScottUnlock", 2);
            armorySXHighlightImageUnlock.SetActive(false);
            
        }
        
        armorySvdHighlightImage.SetActive (false);
		armorySXHighlightImage.SetActive (true);
		armoryMMHighlightImage.SetActive (false);
		armoryWMHighlightImage.SetActive (false);
		armoryT7HighlightImage.SetActive (false);
		newCamPos = new Vector3(00.97f,00.954f,02.287f);

		gunSelecSound.transform.position = new Vector3(0.62f,0.99f,3.0159f);
		gunSelecSound.Play();

        // The previous cost is taken from currentSelectedGunsCost, which the armory opening or the
        // last gun press set.
        lastSelectedGunsCost = currentSelectedGunsCost;
        gunSelectionIndex = Main.GUN_SSX;
        currentSelectedGunsCost = Main.GunsCost[gunSelectionIndex];

        if (lastSelectedGunsCost > currentSelectedGunsCost)
        {
            diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
        }
        else {
            diffGunsCost = currentSelectedGunsCost - lastSelectedGunsCost;
        }

        // A strict comparison, the same as the lock icons, so the canvas is hidden from the unlock
        // level upward.
        if (Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_SSX])
		{
				gunLockCanvas.enable();
				gunLockCanvas.contentText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNamesAbbreviations[Main.gunLockLevels[Main.GUN_SSX]] + ScriptLocalization.to_unlock_this_gun ;
				gunLockCanvas.rankImage.GetComponent<RawImage>().texture = rankTextures[Main.gunLockLevels[Main.GUN_SSX]];
		}
		else
			gunLockCanvas.disable();

		// The remaining steps match the AP button: sync the gun id, refresh upgrades and hit-point
		// text, then show or hide upgrades depending on whether this gun is equipped.
		Main.SetCurrentGunId(gunSelectionIndex);
		settingUpgradesIndex();
		if (fullyupgradedOnArrow) {
				fullyupgradedOnArrow = false;
			}
			else{
				updateTextForHitpoint();
			}

			if (gunSelectionIndex != Main.GetCurrentEquippedGunId()) {
				hideAllUpgrades = true;
				HideAllUpgrades();

			}
			else{
				hideAllUpgrades = false;
				ShowAllUpgrades();
			}

			setGunActiveStatus();	}

	/// <summary>
	/// Selects the MM gun, with the same blink, cost, lock and upgrade steps as the Scott button.
	/// </summary>
	public void handleGunMMButton(){
		if (Main.backButtonClicked)
            return;
		doOnceAPGunSwitch = true;
        if (buySVDTutorialOn)
        {
            return;
        }

        // The blink key goes from 1 to 2, so the unlock highlight is removed once.
        if (PlayerPrefs.GetInt("BlinkMMUnlock") == 1)
        {
            PlayerPrefs.SetInt("BlinkMMUnlock", 2);
            armoryMMHighlightImageUnlock.SetActive(false);

        }

        armorySvdHighlightImage.SetActive (false);
		armorySXHighlightImage.SetActive (false);
		armoryMMHighlightImage.SetActive (true);
		armoryWMHighlightImage.SetActive (false);
		armoryT7HighlightImage.SetActive (false);
		newCamPos = new Vector3(00.88f,00.954f,02.3f);
	
		gunSelecSound.transform.position = new Vector3(0.62f,0.99f,3.0159f);
		gunSelecSound.Play();

        // The cost difference is the absolute gap between the previous selection and MM.
        lastSelectedGunsCost = currentSelectedGunsCost;
        gunSelectionIndex = Main.GUN_MM;
        currentSelectedGunsCost = Main.GunsCost[gunSelectionIndex];

        if (lastSelectedGunsCost > currentSelectedGunsCost)
        {
            diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
        }
        else {
            diffGunsCost = currentSelectedGunsCost - lastSelectedGunsCost;
        }

        if (Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_MM])
		{
				gunLockCanvas.enable();
				gunLockCanvas.contentText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNamesAbbreviations[Main.gunLockLevels[Main.GUN_MM]] + ScriptLocalization.to_unlock_this_gun ;
				gunLockCanvas.rankImage.GetComponent<RawImage>().texture = rankTextures[Main.gunLockLevels[Main.GUN_MM]];
		}
		else
			gunLockCanvas.disable();



		// Upgrades are hidden unless MM is the equipped gun.
		Main.SetCurrentGunId(gunSelectionIndex);
		settingUpgradesIndex();
		if (fullyupgradedOnArrow) {
				fullyupgradedOnArrow = false;
			}
			else{
				updateTextForHitpoint();
			}

			if (gunSelectionIndex != Main.GetCurrentEquippedGunId()) {
				hideAllUpgrades = true;
				HideAllUpgrades();

			}
			else{
				hideAllUpgrades = false;
				ShowAllUpgrades();
			}

			setGunActiveStatus();	}

	/// <summary>
	/// Selects the WM gun, using the same steps as the other gun buttons, with its own camera
	/// target.
	/// </summary>
	public void handleGunWMButton(){
		if (Main.backButtonClicked)
            return;
		doOnceAPGunSwitch = true;
        if (buySVDTutorialOn)
        {
            return;
        }

        // The blink key goes from 1 to 2, so the unlock highlight is removed once.
        if (PlayerPrefs.GetInt("BlinkWMUnlock") == 1)
        {
            PlayerPrefs.SetInt("BlinkWMUnlock", 2);
            armoryWMHighlightImageUnlock.SetActive(false);
            
        }

        armorySvdHighlightImage.SetActive (false);
		armorySXHighlightImage.SetActive (false);
		armoryMMHighlightImage.SetActive (false);
		armoryWMHighlightImage.SetActive (true);
		armoryT7HighlightImage.SetActive (false);
		newCamPos = new Vector3(00.85f,00.954f,02.4f);
	
		gunSelecSound.transform.position = new Vector3(0.62f,0.99f,3.0159f);
		gunSelecSound.Play();

        lastSelectedGunsCost = currentSelectedGunsCost;
        gunSelectionIndex = Main.GUN_WM;
        currentSelectedGunsCost = Main.GunsCost[gunSelectionIndex];

        if (lastSelectedGunsCost > currentSelectedGunsCost)
        {
            diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
        }
        else {
            diffGunsCost = currentSelectedGunsCost - lastSelectedGunsCost;
        }

        // The lock canvas is shown while the level is below WM's unlock level.
        if (Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_WM])
		{
				gunLockCanvas.enable();
				gunLockCanvas.contentText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNamesAbbreviations[Main.gunLockLevels[Main.GUN_WM]] + ScriptLocalization.to_unlock_this_gun ;
				gunLockCanvas.rankImage.GetComponent<RawImage>().texture = rankTextures[Main.gunLockLevels[Main.GUN_WM]];
		}
		else
			gunLockCanvas.disable();


		// Upgrades are hidden unless WM is the equipped gun.
		Main.SetCurrentGunId(gunSelectionIndex);
		settingUpgradesIndex();
		if (fullyupgradedOnArrow) {
				fullyupgradedOnArrow = false;
			}
			else{
				updateTextForHitpoint();
			}

			if (gunSelectionIndex != Main.GetCurrentEquippedGunId()) {
				hideAllUpgrades = true;
				HideAllUpgrades();

			}
			else{
				hideAllUpgrades = false;
				ShowAllUpgrades();
			}

			setGunActiveStatus();	}
	
	/// <summary>
	/// Selects the T7 gun, using the same steps as the other gun buttons.
	/// </summary>
	public void handleGunT7Button(){
		if (Main.backButtonClicked)
            return;
		doOnceAPGunSwitch = true;
        if (buySVDTutorialOn)
        {
            return;
        }

        // The blink key goes from 1 to 2, so the unlock highlight is removed once.
        if (PlayerPrefs.GetInt("BlinkT7Unlock") == 1)
        {
            PlayerPrefs.SetInt("BlinkT7Unlock", 2);
            armoryT7HighlightImageUnlock.SetActive(false);

        }

        armorySvdHighlightImage.SetActive (false);
		armorySXHighlightImage.SetActive (false);
		armoryMMHighlightImage.SetActive (false);
		armoryWMHighlightImage.SetActive (false);
		armoryT7HighlightImage.SetActive (true);
		newCamPos = new Vector3(00.98f,00.954f,02.2f);

		gunSelecSound.transform.position = new Vector3(0.62f,0.99f,3.0159f);
		gunSelecSound.Play();

        // lastSelectedGunsCost takes the prior current cost before T7's cost replaces it.
        lastSelectedGunsCost = currentSelectedGunsCost;
        gunSelectionIndex = Main.GUN_T7;
        currentSelectedGunsCost = Main.GunsCost[gunSelectionIndex];

        if (lastSelectedGunsCost > currentSelectedGunsCost)
        {
            diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
        }
        else {
            diffGunsCost = currentSelectedGunsCost - lastSelectedGunsCost;
        }

        if (Main.achievements.levelNumber<Main.gunLockLevels[Main.GUN_T7])
		{
				gunLockCanvas.enable();
				gunLockCanvas.contentText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNamesAbbreviations[Main.gunLockLevels[Main.GUN_T7]] + ScriptLocalization.to_unlock_this_gun ;
				gunLockCanvas.rankImage.GetComponent<RawImage>().texture = rankTextures[Main.gunLockLevels[Main.GUN_T7]];
		}
		else
			gunLockCanvas.disable();



		// setGunActiveStatus runs last, after the gun id and upgrade visibility have been updated.
		Main.SetCurrentGunId(gunSelectionIndex);
		settingUpgradesIndex();
		if (fullyupgradedOnArrow) {
				fullyupgradedOnArrow = false;
			}
			else{
				updateTextForHitpoint();
			}

			if (gunSelectionIndex != Main.GetCurrentEquippedGunId()) {
				hideAllUpgrades = true;
				HideAllUpgrades();

			}
			else{
				hideAllUpgrades = false;
				ShowAllUpgrades();
			}

			setGunActiveStatus();	}

}
