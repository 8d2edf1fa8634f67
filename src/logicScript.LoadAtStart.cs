/*
 * Prepares the menu scene when it loads, working from saved PlayerPrefs values and static state on
 * Main. For the equipped gun, it checks up to three skin bonus timers and clears any that have run
 * out. It then applies the saved stance and its fuel cap, resets panels, popups, fog and camera
 * values, and sets up any active shop tutorial. Next it shows the right gun panel, chooses the
 * splash or upgrades menu state and fills the rank XP bar. Last, it rolls the timed mission set
 * forward when its period has passed and flags finished missions for display. The steps run in one
 * fixed order, and mainScriptRef must be found before any step that calls it.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using P31RestKit;
using ArabicSupport;
using I2.Loc;



public partial class logicScript : MonoBehaviour {

  /// <summary>
  /// Runs once per menu load. Most of its work is writing static flags on Main and turning UI
  /// objects on or off, so later menu code sees the state it leaves behind.
  /// </summary>
  private void loadAtStart()
  {
      menuSweepSound.Play();

      // Found first because the skin-expiry branches below call SaveGunsOwnedData on it, and
      // SetGamePlayOn is called on it further down. FindGameObjectWithTag returns null when no
      // active object has the tag.
      mainScriptRef = GameObject.FindGameObjectWithTag("MainScript").GetComponent<Main>();

      System.DateTime functionTimeStart = System.DateTime.UtcNow;

      #region PREVIOUS_CODE_APPLICATIONSTART
      InitIAppDiscountValues();

      Main.timeForThisStep = 0f;


      // Default skin label. Each active skin block below overwrites it, and the last active one
      // wins. An expiring block sets it back to Nil even if an earlier block had set a skin name.
      skinLvlText.text = ScriptLocalization.Nil;

      // The bonus flag key has the equipped gun id appended, so each gun keeps its own skin 1
      // state.
      if (PlayerPrefs.GetInt("skin1BonusOn" + Main.GetCurrentEquippedGunId()) == 1)
      {

          Main.skin1BonusOn = true;

          skinLvlText.text = ScriptLocalization.Skin + " 1";
          System.DateTime gunTimerDate;

          // Picks the saved start time for the equipped gun. Any id not matched here falls through
          // to the T7 key. If TryParse fails, gunTimerDate holds DateTime.MinValue, so the timer
          // reads as long expired and the bonus is cleared below.
          if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunAP_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunSX_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunMM_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunWM_TimeDateInfo"), out gunTimerDate);
          else
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin1_GunT7_TimeDateInfo"), out gunTimerDate);

          // The end time is the saved start plus GunSkinTimer[0, 0] seconds. Row 0 is used
          // whatever gun is equipped. For example, a start of 10:00 plus 3600 s gives an end of
          // 11:00.
          gunTimerDate = gunTimerDate.AddSeconds(Main.GunSkinTimer[0, 0]);

          System.DateTime now = System.DateTime.UtcNow;

          // Time left until the end. Continuing the example, at 10:15 this is 45 minutes.
          System.TimeSpan diff = gunTimerDate.Subtract(now);

          string seconds,minutes,hours;

          if (diff.Seconds < 10)
              seconds = ":0" + diff.Seconds;
          else
              seconds = ":" + diff.Seconds;

          if (diff.Minutes < 10)
              minutes = ":0" + diff.Minutes;
          else
              minutes = ":" + diff.Minutes;

          // TimeSpan.Hours only runs from 0 to 23, so whole days are folded into the hour count. A
          // span of 1 day 2 h 5 m 7 s shows as "26:05:07"; 45 minutes shows as "00:45:00".
          int hoursx = diff.Hours + diff.Days * 24;

          if (hoursx < 10)
              hours = "0" + hoursx;
          else
              hours = hoursx.ToString();

          skin1RightPanelTimerText.text = hours + minutes + seconds;

          // The cast truncates toward zero, so 0.7 s left becomes 0. The bonus therefore expires
          // once less than one whole second remains.
          int skin1DateDiff = (int)diff.TotalSeconds;

          // On expiry, the bonus is turned off in memory and in PlayerPrefs, and the buy button
          // comes back. The other two skins' locked overlays are hidden. Skin slot 0 ownership is
          // cleared and saved at once.
          if (skin1DateDiff <= 0)
          {
              skinLvlText.text = ScriptLocalization.Nil;
              Main.skin1BonusOn = false;
              PlayerPrefs.SetInt("skin1BonusOn" + Main.GetCurrentEquippedGunId(), 0);
              skin1RightPanelBuyObject.SetActive(true);
              skin2RightPanelLockedObj.SetActive(false);
              skin3RightPanelLockedObj.SetActive(false);
              skin1RightPanelTimerText.text = " ";
              Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SKIN, 0] = 0;
              mainScriptRef.SaveGunsOwnedData();

          }


      }


      // Same steps as the skin 1 check, using the Skin2 keys, timer column 1 and ownership slot 1.
      if (PlayerPrefs.GetInt("skin2BonusOn" + Main.GetCurrentEquippedGunId()) == 1)
      {

          Main.skin2BonusOn = true;

          skinLvlText.text = ScriptLocalization.Skin + " 2";
          System.DateTime gunTimerDate;

          if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunAP_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunSX_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunMM_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunWM_TimeDateInfo"), out gunTimerDate);
          else
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin2_GunT7_TimeDateInfo"), out gunTimerDate);

          gunTimerDate = gunTimerDate.AddSeconds(Main.GunSkinTimer[0, 1]);

          System.DateTime now = System.DateTime.UtcNow;

          System.TimeSpan diff = gunTimerDate.Subtract(now);

          string seconds, minutes, hours;

          if (diff.Seconds < 10)
              seconds = ":0" + diff.Seconds;
          else
              seconds = ":" + diff.Seconds;

          if (diff.Minutes < 10)
              minutes = ":0" + diff.Minutes;
          else
              minutes = ":" + diff.Minutes;

          int hoursx = diff.Hours+diff.Days*24;

          if (hoursx < 10)
              hours = "0" + hoursx;
          else
              hours = hoursx.ToString();

          skin2RightPanelTimerText.text = hours + minutes + seconds;

          int skin2DateDiff = (int)diff.TotalSeconds;

          // On expiry, skin 2's buy button returns and the skin 1 and 3 locked overlays are
          // hidden.
          if (skin2DateDiff <= 0)
          {
              skinLvlText.text = ScriptLocalization.Nil;
              Main.skin2BonusOn = false;
              PlayerPrefs.SetInt("skin2BonusOn" + Main.GetCurrentEquippedGunId(), 0);
              skin2RightPanelBuyObject.SetActive(true);
              skin1RightPanelLockedObj.SetActive(false);
              skin3RightPanelLockedObj.SetActive(false);
              skin2RightPanelTimerText.text = " ";
              Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SKIN, 1] = 0;
              mainScriptRef.SaveGunsOwnedData();

          }


      }


      // Same steps again for skin 3, using the Skin3 keys, timer column 2 and ownership slot 2.
      // Because it runs last, an active skin 3 sets the final label.
      if (PlayerPrefs.GetInt("skin3BonusOn" + Main.GetCurrentEquippedGunId()) == 1)
      {

          Main.skin3BonusOn = true;

          skinLvlText.text = ScriptLocalization.Skin + " 3";

          System.DateTime gunTimerDate;

          if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunAP_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunSX_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunMM_TimeDateInfo"), out gunTimerDate);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunWM_TimeDateInfo"), out gunTimerDate);
          else
              System.DateTime.TryParse(PlayerPrefs.GetString("Skin3_GunT7_TimeDateInfo"), out gunTimerDate);

          gunTimerDate = gunTimerDate.AddSeconds(Main.GunSkinTimer[0, 2]);

          System.DateTime now = System.DateTime.UtcNow;

          System.TimeSpan diff = gunTimerDate.Subtract(now);

          string seconds, minutes, hours;

          if (diff.Seconds < 10)
              seconds = ":0" + diff.Seconds;
          else
              seconds = ":" + diff.Seconds;

          if (diff.Minutes < 10)
              minutes = ":0" + diff.Minutes;
          else
              minutes = ":" + diff.Minutes;

          int hoursx = diff.Hours + diff.Days * 24;

          if (hoursx < 10)
              hours = "0" + hoursx;
          else
              hours = hoursx.ToString();
         
          skin3RightPanelTimerText.text = hours + minutes + seconds;

          int skin3DateDiff = (int)diff.TotalSeconds;

          if (skin3DateDiff <= 0)
          {
              skinLvlText.text = ScriptLocalization.Nil;
              Main.skin3BonusOn = false;
              PlayerPrefs.SetInt("skin3BonusOn" + Main.GetCurrentEquippedGunId(), 0);
              skin3RightPanelBuyObject.SetActive(true);
              skin1RightPanelLockedObj.SetActive(false);
              skin2RightPanelLockedObj.SetActive(false);
              skin3RightPanelTimerText.text = " ";
              Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SKIN, 2] = 0;
              mainScriptRef.SaveGunsOwnedData();

          }

      }


      // Unlock highlights on the armory gun entries start hidden.
      armorySXHighlightImageUnlock.SetActive(false);
      armoryMMHighlightImageUnlock.SetActive(false);
      armoryWMHighlightImageUnlock.SetActive(false);
      armoryT7HighlightImageUnlock.SetActive(false);

      rightPanelDisableBuyImage.SetActive(false);

      rightPanelItemUpgradedObj.SetActive(false);
      // Stance ownership is cleared here and rebuilt from PlayerPrefs just below, so a stance
      // whose flag is not 1 ends up unowned.
      Main.StanceOwned[Main.STANCE_PRONE] = 0;
      Main.StanceOwned[Main.STANCE_CROUCH] = 0;

      stanceLvlText.text = ScriptLocalization.Stand;


      // Prone is checked before crouch, so if both flags are 1, prone wins and crouch stays
      // unowned.
      if (PlayerPrefs.GetInt("proneStanceOn") == 1)
      {
          Main.proneStanceOn = true;
          Main.StanceOwned[Main.STANCE_PRONE] = 1;
          Main.StanceOwned[Main.STANCE_CROUCH] = 0;

          // Either owned stance uses maxFuelCountStance as the fuel cap; standing uses
          // maxFuelCount. The label reads fuelCount/cap, for example "3/5".
          Main.MAX_FUEL_COUNT = Main.maxFuelCountStance;
          topBarEnergyRemainingText.text = Main.fuelCount + "/" + Main.MAX_FUEL_COUNT;

          // PlayerPrefs returns an empty string for a missing key, so a length of 1 or less seeds
          // the fuel clock with the current UTC time.
          if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
          {
              PlayerPrefs.SetString("LastFuelTime", System.DateTime.UtcNow.ToString());
              Main._lastSavedTime = System.DateTime.UtcNow;
          }

          stanceLvlText.text = ScriptLocalization.Prone;

      }
      else if (PlayerPrefs.GetInt("crouchStanceOn") == 1)
      {
          Main.crouchStanceOn = true;
          Main.StanceOwned[Main.STANCE_PRONE] = 0;
          Main.StanceOwned[Main.STANCE_CROUCH] = 1;

          Main.MAX_FUEL_COUNT = Main.maxFuelCountStance;
          topBarEnergyRemainingText.text = Main.fuelCount + "/" + Main.MAX_FUEL_COUNT;
          if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
          {
              PlayerPrefs.SetString("LastFuelTime", System.DateTime.UtcNow.ToString());
              Main._lastSavedTime = System.DateTime.UtcNow;
          }

          stanceLvlText.text = ScriptLocalization.Crouch;

      }
      else
      {
          Main.MAX_FUEL_COUNT = Main.maxFuelCount;
          topBarEnergyRemainingText.text = Main.fuelCount + "/" + Main.MAX_FUEL_COUNT;
          if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
          {
              PlayerPrefs.SetString("LastFuelTime", System.DateTime.UtcNow.ToString());
              Main._lastSavedTime = System.DateTime.UtcNow;
          }

          stanceLvlText.text = ScriptLocalization.Stand;
      }


      stanceRightPanel.SetActive(false);
      skinRightPanel.SetActive(false);

      // Counts of owned thermal items and pills shown on the menu.
      thermalVersusText.text = ScriptLocalization.Owned_ + " " + Main.GetTotalThermalOwned();
      pillsVersusText.text = ScriptLocalization.Owned_ + " " + Main.GetTotalPills();

      // currCamPos keeps the camera's current position.
      camRotUpg = new Vector3(0, 360, 0);
      currCamPos = Camera.main.transform.position;

      // Popups start hidden, and stale disconnect messages from a previous match are cleared so
      // they do not show on the menu.
      showNoGameCenterObj.gameObject.SetActive(false);
      showNoInternetObj.gameObject.SetActive(false);
      facebookPopupObj.gameObject.SetActive(false);
      Main.displayOpponentDisconnectedMsg = false;
      Main.displayPlayerDisconnectedMsg = false;

      // Linear fog uses the start and end distances, so objects fade out between 1 and 10 units.
      // Unity applies fogDensity only in the exponential modes. The colour is an RGB triple scaled
      // from 0–255 down to the 0–1 range Color expects.
      RenderSettings.fog = true;
      RenderSettings.fogDensity = 0.03f;
      RenderSettings.fogMode = FogMode.Linear;
      RenderSettings.fogStartDistance = 1f;
      RenderSettings.fogEndDistance = 10f;
      RenderSettings.fogColor = new Color(208.0f / 255.0f, 180.0f / 255.0f, 145.0f / 255.0f);

      nameEntryCanvas.gameObject.SetActive(false);
      playCanvas.enabled = false;
      gamelogoCanvas.enabled = false;
      Main.vfxStatus = false;
     

      functionTimeStart = System.DateTime.UtcNow;
      // Loads level scene 0 for the menu background.
      loadLevelScene(0);
      functionTimeStart = System.DateTime.UtcNow;
      // The same fog values as above are applied again after the level scene call. Keep both sets
      // the same when changing them.
      RenderSettings.fog = true;
      RenderSettings.fogDensity = 0.03f;
      RenderSettings.fogMode = FogMode.Linear;
      RenderSettings.fogStartDistance = 1f;
      RenderSettings.fogEndDistance = 10f;
      RenderSettings.fogColor = new Color(208.0f / 255.0f, 180.0f / 255.0f, 145.0f / 255.0f);



      pregamestartCanvas.enabled = false;

	  spawnAnimationDone = true;
      notEnoughCoinsCanvas.gameObject.SetActive(false);
      topBarEnergyPopUpObj.SetActive(false);
      withoutAdtopBarEnergyPopUpObj.SetActive(false);
      topBarwithoutAdNTimerEnergyPopUpObj.SetActive(false);
      profileDataCanvas.gameObject.SetActive(false);
      // The value is set to -20 here at the start of each load.
      bottomOffset = -20;
      // The menu takes single-touch input only.
      Input.multiTouchEnabled = false;

      // -1 means no debug override for the level or the opponent stance.
      Main.debugLevelId = -1;
      Main.debugOppStanceId = -1;

      tutorialBarCanvas.gameObject.SetActive(false);
      vsScreenCanvas.gameObject.SetActive (false);

      // Tutorial setup. More than one tutorial flag can be set at once, and each runs its own
      // block.
      if (Main.buyRifleTutorialOn || Main.buyUpgradeTutorialOn || Main.scopeTutorialOn)
      {
          if (Main.buyRifleTutorialOn)
          {
              tutorialInternalId = TUT_TEXT_START_RIFLE_UPGRADES;
              buySVDTutorialOn = true;
              buyRifleMainPageOn = true;
              // Makes sure the rifle tutorial purchase is affordable. A balance of 3000 becomes
              // 12100, while 15000 stays as it is. The check is against 10000, but the top-up is
              // 12100.
              if (Main.GetTotalCoins() < 10000)
                  Main.SetTotalCoins(12100);

          }

          if (Main.buyUpgradeTutorialOn)
          {
              // Clears the Acepoint's first barrel ownership so the upgrade tutorial has something
              // to buy.
              Main.GunsOwnedData[Main.GUN_AP, Main.BARREL, 0] = 0;
              buyBarrelTutorialOn = true;
              buyUpgradeMainPageOn = true;

          }

          if (Main.scopeTutorialOn)
          {
              buyScopeTutorialOn = true;
              scopeTutorialBuyStateOn = true;
              Main.timeForThisStep = 0f;
          }


      }
      else
      {
          // Outside tutorials, the top bar buttons are made usable. During a tutorial they are
          // left in whatever state they already had.
          topBarBackButtonObject.GetComponent<Button>().interactable = true;
          topBarPillButtonObject.GetComponent<Button>().interactable = true;
          topBarEnergyButtonObject.GetComponent<Button>().interactable = true;
          topBarCoinsButtonObject.GetComponent<Button>().interactable = true;
          topBarCashButtonObject.GetComponent<Button>().interactable = true;

      }


      crouchLight.enabled = false;
      standingLight.enabled = true;

  
      // The impact music plays while doonceImpactMusic is false; otherwise the normal menu music
      // plays.
      if (!Main.doonceImpactMusic)
      {
          startImpactMusic.Play();
      }
      else
      {
          menuMusic.Play();

      }


      functionTimeStart = System.DateTime.UtcNow;

      // Refreshes both ad availability checks on Main.
      Main.checkAdAvailable();
	  Main.checkIncentivizedAdAvailable ();

	  functionTimeStart = System.DateTime.UtcNow;


      rightPanelLockedObj.SetActive(false);
      gearObject.SetActive(false);
      newUpgradesObject.SetActive(false);
      armoryObject.SetActive(false);


	  functionTimeStart = System.DateTime.UtcNow;


      _gun1Obj = new GameObject();
      _gun2Obj = new GameObject();
      _gun3Obj = new GameObject();
      _gun4Obj = new GameObject();
      _gun5Obj = new GameObject();

      #region GUN_OBJ_TAGS_SET
      // Each tag has to be on an active object in the scene, since FindGameObjectWithTag only
      // finds active objects. The results are used below without null checks.
      _gun1Obj = GameObject.FindGameObjectWithTag("guninterface_1");
      _gun2Obj = GameObject.FindGameObjectWithTag("guninterface_2");
      _gun3Obj = GameObject.FindGameObjectWithTag("guninterface_3");
      _gun4Obj = GameObject.FindGameObjectWithTag("guninterface_4");
      _gun5Obj = GameObject.FindGameObjectWithTag("guninterface_5");


      #endregion

      functionTimeStart = System.DateTime.UtcNow;

      InitializeGunsBarrelsScopeMagazine();
      
	  functionTimeStart = System.DateTime.UtcNow;

      #region GUNS_SELECTION_SINGLE
      // All five gun panels are hidden first. The tutorial blocks below then turn on only the one
      // each needs.
      _gun1Obj.SetActive(false);
      _gun2Obj.SetActive(false);
      _gun3Obj.SetActive(false);
      _gun4Obj.SetActive(false);
      _gun5Obj.SetActive(false);

     
     
      // The rifle tutorial shows the first gun panel with a cost label reading "5000", shifted to
      // x = -13.2.
      if (Main.buyRifleTutorialOn)
      {
          _gun1Obj.SetActive(true);
          rifleBarStateCostText.transform.localPosition = new Vector3(-13.2f, rifleBarStateCostText.transform.localPosition.y,0);
          rifleBarStateCostText.text ="5000";
          _gun2Obj.SetActive(false);
          _gun3Obj.SetActive(false);
          _gun4Obj.SetActive(false);
          _gun5Obj.SetActive(false);

        
      }

      // The upgrade tutorial shows the first gun panel with the label centred at x = 0 and reading
      // Equipped. If the rifle tutorial is also on, this block runs after it, so its text and
      // position win.
      if (Main.buyUpgradeTutorialOn)
      {
          _gun1Obj.SetActive(true);
          rifleBarStateCostText.text = ScriptLocalization.Equipped;

          rifleBarStateCostText.transform.localPosition = new Vector3(0, rifleBarStateCostText.transform.localPosition.y, 0);

          _gun2Obj.SetActive(false);
          _gun3Obj.SetActive(false);
          _gun4Obj.SetActive(false);
          _gun5Obj.SetActive(false);

          rightPanelCanvas.SetActive(true);

      }

      // The scope tutorial shows the panel for the equipped gun. An id matching none of the five
      // constants shows no panel.
      if (Main.scopeTutorialOn)
      {
          if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
              _gun1Obj.SetActive(true);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
              _gun2Obj.SetActive(true);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
              _gun3Obj.SetActive(true);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
              _gun4Obj.SetActive(true);
          else if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
              _gun5Obj.SetActive(true);


      }

      #endregion

      rightPanelCanvas.SetActive(false);

      // Starts the leaderboard panel's "LBLeftToRight" animation state.
      LeaderBoardPanel.GetComponent<Animator>().Play("LBLeftToRight");
      topBarCanvasPanelObj.SetActive(false);

      inappCanvas.enabled = false;

      // Asks Unity to cap rendering at 60 frames per second.
      Application.targetFrameRate = 60;


      camPos = new Vector3(0.51f, 1, -40.49f);



	  functionTimeStart = System.DateTime.UtcNow;


      #region METERS_SETUP
      setupMeters();
      #endregion

      playerObjRef = GameObject.FindGameObjectWithTag("Player");

      #region UPGRADES_FOR_MENU
      CheckIfUpgradeIsAlreadyBought();
      #endregion
      


      #region UI_MENU_SWIPING

      // Holds three positions, one per small panel.
      smallPanelPos = new Vector3[3];

      #region PREV_LEVEL_CAMERA
      // Keeps the camera's current pitch and yaw as Euler angles in degrees, from 0 to 360.
      camAngleX = Camera.main.transform.localRotation.eulerAngles.x;
      camAngle = Camera.main.transform.localRotation.eulerAngles.y;
      #endregion

      adjustFontSize();

      #endregion

      #region INITIAL_BG_STATE
      mainPageOn = false;
      mainBottomObject.SetActive(false);
      betaBlockerOnVideo.SetActive(false);
      // Tells Main that gameplay is not running while the menu is shown.
      mainScriptRef.SetGamePlayOn(false);
      #endregion

      // Uses Main.GetCurrentGunId, not the equipped-gun call used above.
      gunSelectionIndex = Main.GetCurrentGunId();

      // The first menu of a session clears the flag and opens the splash state, with the soldier
      // standing at a yaw of 137°. Later visits go straight to the upgrades state with the soldier
      // crouched at 90°, and the matching shadow is shown in each case.
      if (Main.firstTimeForMenu)
      {
          Main.firstTimeForMenu = false;
          SetMenuState(MENU_STATE_SPLASH);

          soldierObj.GetComponent<Animator>().CrossFade("standidle", 0.1f);
          soldierObj.transform.rotation = Quaternion.Euler(new Vector3(0, 137, 0));

          standShadow.SetActive(true);
          crouchShadow.SetActive(false);
      }
      else
      {
          // Equal to 20% of the screen height; on a 1080-pixel-tall screen this is 216.
          topblackPanelOffset = Screen.height * 0.2f;


          // The menu soldier's gun is hidden on return visits. The lookup must find an active
          // object, because SetActive is called on the result directly.
          GameObject gun = GameObject.FindGameObjectWithTag("menusoldiergun");

          gun.SetActive(false);
          playButtonTimer = 0f;
          Main.checkAdAvailable();
		  Main.checkIncentivizedAdAvailable ();


          SetMenuState(MENU_STATE_UPGRADES);
          playButtonStatus = false;
          leftPanelOffset = -2;

          soldierObj.GetComponent<Animator>().CrossFade("crouchidle", 0.2f);

          standShadow.SetActive(false);
          crouchShadow.SetActive(true);

          soldierObj.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
      }

      Main.SetOpponentIsDisconnected(false);
      Main.SetPlayerIsDisconnected(false);

      functionTimeStart = System.DateTime.UtcNow;

      Main.exitToMenu = false;
      Camera.main.fieldOfView = 48f;


      // In the macOS or Windows editor, the player name is set to "Player".
      if (Application.platform == RuntimePlatform.OSXEditor
          || Application.platform == RuntimePlatform.WindowsEditor)
      {
          Main.playerName = "Player";
      }

       settingUpgradesIndex();

      Main.multiPlayerMatchOn = false;
      Main.singlePlayerMatchOn = false;


      // Turns the selected menu index into a gun part id. An index matching none of the five
      // leaves the current part id unchanged.
      if (indexOfHit == MENU_BARREL)
          Main.SetCurrentGunPartId(Main.BARREL);
      else if (indexOfHit == MENU_BULLET)
          Main.SetCurrentGunPartId(Main.BULLET);
      else if (indexOfHit == MENU_SCOPE)
          Main.SetCurrentGunPartId(Main.SCOPE);
      else if (indexOfHit == MENU_SKIN)
          Main.SetCurrentGunPartId(Main.SKIN);
      else if (indexOfHit == MENU_CLIP)
          Main.SetCurrentGunPartId(Main.CLIP);


      #region STARS_LVL_PLAY
      checkForStars();
      #endregion

      Main.thermalOn = false;
      // Uses the rank level as an index, so rankTextures needs an entry for every level reachable
      // through levelNumber.
      topBarRankIconTexture.GetComponent<RawImage>().texture = rankTextures[Main.achievements.levelNumber];

      energyCostText.text = Main.energyCost.ToString();
      energyCostTextWithoutAd.text = Main.energyCost.ToString();

      SetLevelOnBottomBar();
      functionTimeStart = System.DateTime.UtcNow;

      InitSkins();

      functionTimeStart = System.DateTime.UtcNow;


      // The rank bar measures XP within the current level. The level's span is xpRequired[level]
      // minus xpRequired[level - 1], and level 0 spans xpRequired[0]. For example, with xpRequired
      // {1000, 2500}, level 1, lastXp 600 and a reward of 300, the span is 1500, the slider starts
      // at 0.4 and newSliderValue is 0.6.
      if (Main.showRankupBarAnim)
      {
          displayXp = Main.lastXp;

          // displayXp, newXp and diffXp are kept in fields. In the example they are 600, 900 and
          // 300.
          newXp = (displayXp + Main.xpRewardThisMatch);

          diffXp = newXp - displayXp;

          if (Main.achievements.levelNumber > 0)
          {
              rankXPSlider.value = (float)Main.lastXp / (float)(Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]);

              newSliderValue = rankXPSlider.value + ((float)Main.xpRewardThisMatch / (float)(Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]));
          }
          else
          {
              rankXPSlider.value = (float)Main.lastXp / (float)Main.xpRequired[Main.achievements.levelNumber];

              newSliderValue = rankXPSlider.value + ((float)Main.xpRewardThisMatch / (float)Main.xpRequired[Main.achievements.levelNumber]);
          }


          // Writes the label as XP / span, for example "600 / 1500" followed by the localized XP
          // word.
          if (Main.achievements.levelNumber > 0)
              rankXPText.text = displayXp + " / " + (Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]).ToString() + " " + ScriptLocalization.XP;
          else
              rankXPText.text = displayXp + " / " + Main.xpRequired[Main.achievements.levelNumber].ToString() + " " + ScriptLocalization.XP;

          if (Main.achievements.levelNumber > 0)
              rankXPSlider.value = displayXp / (Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]);
          else
              rankXPSlider.value = displayXp / Main.xpRequired[Main.achievements.levelNumber];

      }
      else
      {
          // Without the match animation, the label shows GetTotalXP against the same level span.
          if (Main.achievements.levelNumber > 0)
              rankXPText.text = Main.GetTotalXP() + " / " + (Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]).ToString() + " " + ScriptLocalization.XP;
          else
              rankXPText.text = Main.GetTotalXP() + " / " + Main.xpRequired[Main.achievements.levelNumber] + " " + ScriptLocalization.XP;

          // Without the animation, the bar divides the XP held in this level by the level's span,
          // as the text above does.
          rankXPSlider.value = (float)Main.GetTotalXP() / (float)(Main.xpRequired[Main.achievements.levelNumber] - (Main.achievements.levelNumber > 0 ? Main.xpRequired[Main.achievements.levelNumber - 1] : 0));
      }

      functionTimeStart = System.DateTime.UtcNow;

      inappBackObj.SetActive(false);
      inappTextObj.SetActive(false);


      // The parents of the four part clocks and the gear clock are hidden, taking each whole clock
      // group with them.
      clockBarrel.transform.parent.gameObject.SetActive(false);
      clockScope.transform.parent.gameObject.SetActive(false);
      clockClip.transform.parent.gameObject.SetActive(false);
      clockBullet.transform.parent.gameObject.SetActive(false);
      gearClockObj.transform.parent.gameObject.SetActive(false);

      #region MENU_ACHIEVEMENTS
      // The mission panel, its three tick marks and the gold animation start hidden. The three
      // achieved flags start false and are set again below only when needed.
      menuAchievementObj.SetActive(false);
      mission1TickMark.SetActive(false);
      mission2TickMark.SetActive(false);
      mission3TickMark.SetActive(false);

      goldAchievementAnimImage.gameObject.SetActive(false);
      oneGoldAchievementAchieved = false;
      twoGoldAchievementAchieved = false;
      threeGoldAchievementAchieved = false;

      // Missions only run once the player has played at least numMatchesActivateAchievemnts games.
      // Otherwise this whole block is skipped.
      if (Main.playerStats.GetTotalGamesPlayed() >= Main.numMatchesActivateAchievemnts)
      {

          #region MENU_ACHIEVEMENTS_TIMER_SYNC_ADD
          // On first use, the mission period starts at the device's UTC time, as
          // NewAchievements.Initialize starts its first set: a launch's first menu runs before the
          // server has answered, so Main.serverDateTime is not known yet. The rollovers below put
          // later periods on the server's timeline.
          if (!PlayerPrefs.HasKey("MissionStartDateTime")) //init add first time
          {
              PlayerPrefs.GetString("ServerDateTimeLocal");

              System.DateTime previousTime, myCurrentTime;
              System.DateTime.TryParse(PlayerPrefs.GetString("ServerDateTimeLocal"),out previousTime);

              myCurrentTime = System.DateTime.UtcNow;

              // Saved with DateTime.ToString and read back below with TryParse, both using the
              // current culture's date format.
              PlayerPrefs.SetString("MissionStartDateTime", myCurrentTime.ToString());
          }
          #endregion

          #region MENU_ACHIEVEMENTS_TIMER_INFO_DIFF_CAL
          else    //every time game is recreated
          {
              System.DateTime previousTime, myCurrentTime;
              System.DateTime.TryParse(PlayerPrefs.GetString("ServerDateTimeLocal"), out previousTime);

              myCurrentTime = System.DateTime.UtcNow;
              System.TimeSpan diff = myCurrentTime.Subtract(previousTime);
              // Estimates the current server time. The device time that passed since
              // ServerDateTimeLocal was saved is added to Main.serverDateTime. For example, saved
              // at 10:00, now 10:30 and serverDateTime 09:58 gives 10:28.
              System.DateTime nextServerTime = Main.serverDateTime.AddSeconds(diff.TotalSeconds);

              System.DateTime missionStartDateTime;
              System.DateTime.TryParse(PlayerPrefs.GetString("MissionStartDateTime"), out missionStartDateTime);

              System.TimeSpan diff1 = nextServerTime.Subtract(missionStartDateTime);

              // The rollover needs strictly more than one full period. At exactly one period, the
              // set stays as it is.
              if (diff1.TotalSeconds > Main.missionTimeInSeconds)
              {
                  // The loop leaves the elapsed seconds modulo the period. With an 86400 s period
                  // and 200000 s elapsed, the remainder is 27200.
                  double remainder = diff1.TotalSeconds;
                  while(remainder >= Main.missionTimeInSeconds)
                      remainder -= Main.missionTimeInSeconds;

                  // Moving back by the remainder puts the new start on a period boundary. In the
                  // example that is the old start plus two full periods.
                  nextServerTime = nextServerTime.AddSeconds((-(remainder)));

                  PlayerPrefs.SetString("MissionStartDateTime", nextServerTime.ToString());

                  // The set moves forward by one, however many periods have passed.
                  int missionGroup = Main.menuAchievements.GetCurrentSetId() + 1;

                  // Set ids wrap to 0 after the last row of achievementIdsSet.
                  if (missionGroup >= NewAchievements.achievementIdsSet.GetLength(0))
                      missionGroup = 0;

                  Main.menuAchievements.SetCurrentSetId(missionGroup);
                  // Progress is cleared for the new set, so the mission texts below show the new
                  // set's goals and counters. The countdown is recomputed from the new start, so
                  // DisplayMenuAchievements does not roll the set again from the old one.
                  Main.menuAchievements.ResetAchievementsData();
                  Main.menuAchievements.Update();
              }
          }
          #endregion

          // Mission texts and counters come from the current set. After a rollover above, that is
          // the new set.
          mission1String.text = Main.menuAchievements.GetOneStarAchievement(Main.menuAchievements.oneGoldAchievementId);
          mission2String.text = Main.menuAchievements.GetTwoStarAchievement(Main.menuAchievements.twoGoldAchievementId);
          mission3String.text = Main.menuAchievements.GetThreeStarAchievement(Main.menuAchievements.threeGoldAchievementId);
          mission1CounterString.text = Main.menuAchievements.GetOneStarCounterString(false);
          mission2CounterString.text = Main.menuAchievements.GetTwoStarCounterString(false);
          mission3CounterString.text = Main.menuAchievements.GetThreeStarCounterString(false);

          // A mission that has been achieved but not yet shown is flagged for the gold display.
          if (PlayerPrefs.GetInt("oneGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt("oneGoldAchievementDisplayDone") == 0)
          {
              oneGoldAchievementAchieved = true;
          }

          if (PlayerPrefs.GetInt("twoGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt("twoGoldAchievementDisplayDone") == 0)
          {
              twoGoldAchievementAchieved = true;
          }

          if (PlayerPrefs.GetInt("threeGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt("threeGoldAchievementDisplayDone") == 0)
          {
              threeGoldAchievementAchieved = true;
          }



          // If any mission is waiting to be shown, the menu display is armed and its counter
          // starts at 0; otherwise the display is turned off.
          if (oneGoldAchievementAchieved || twoGoldAchievementAchieved || threeGoldAchievementAchieved)
          {
              doOnceMenuAchievements = true;
              displayMenuAchievements = true;
              displayMenuAchievementsCounter = 0;
          }
          else
          {
              doOnceMenuAchievements = false;
              displayMenuAchievements = false;
              displayMenuAchievementsCounter = 0;
          }


          // Missions whose gold display has already been shown keep their tick mark.
          if (PlayerPrefs.GetInt("oneGoldAchievementDisplayDone") == 1)
          {
              mission1TickMark.SetActive(true);
          }

          if (PlayerPrefs.GetInt("twoGoldAchievementDisplayDone") == 1)
          {
              mission2TickMark.SetActive(true);
          }

          if (PlayerPrefs.GetInt("threeGoldAchievementDisplayDone") == 1)
          {
              mission3TickMark.SetActive(true);
          }


      }


      #endregion

      // Clears the multiplayer script reference on the achievements. This runs whether or not the
      // mission block above ran.
      Main.menuAchievements.SetMultiplayerScriptReference(null);

      #endregion
  }
}
