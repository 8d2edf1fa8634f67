/*
 * Handles the menu side of timed items and the player profile. It counts down three timed gun
 * skins and expires them, and raises flags and clock badges for the equipped gun's active timed
 * upgrades. It also runs the opponent-profile and report-name popups, restores a stored or local
 * profile, and routes a restored player to name entry, the daily bonus or play. It drives the
 * daily-mission panel and its staged tick animation. State is shared through static fields on Main
 * and PlayerPrefs keys. restoreNotAvailable keeps retrying until ads are allowed and
 * gameAlphaTimer reaches the 5.5 that both restore handlers set.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public partial class logicScript : MonoBehaviour
{
  /// <summary>
  /// Runs three blocks that differ only in skin index (0, 1, 2) and key prefix. Each reads the
  /// equipped gun's stored start time, adds the skin's duration from GunSkinTimer row 0, and
  /// subtracts UtcNow to get the time left, shown as hours:minutes:seconds. Row 0 is used whatever
  /// gun is equipped, so the duration depends only on the skin index.
  /// </summary>
  private void CheckNSetSkins()
  {
    if (PlayerPrefs.GetInt ("skin1BonusOn") == 1) {
      // If TryParse fails, the out value is DateTime.MinValue, so start plus duration lies far in
      // the past and the skin expires on this pass.
      DateTime dateTimeVal = new DateTime ();
      if (Main.GetCurrentEquippedGunId () == Main.GUN_AP) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin1_GunAP_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_SSX) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin1_GunSX_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_MM) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin1_GunMM_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_WM) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin1_GunWM_TimeDateInfo"), out dateTimeVal);
      } else {
        // Any gun id other than the four checked above reads the T7 key.
        DateTime.TryParse (PlayerPrefs.GetString ("Skin1_GunT7_TimeDateInfo"), out dateTimeVal);
      }
      dateTimeVal = dateTimeVal.AddSeconds ((double)Main.GunSkinTimer [0, 0]);
      DateTime to = DateTime.UtcNow;
      TimeSpan span = dateTimeVal.Subtract (to);
      string strSeconds;
      string strMinutes;
      string strHours;
      // Seconds and minutes are zero-padded to two digits. A negative span only occurs once time
      // is up, and then the expiry branch below blanks the label.
      if (span.Seconds < 10) {
        strSeconds = ":0" + span.Seconds.ToString ();
      } else {
        strSeconds = ":" + span.Seconds.ToString ();
      }
      if (span.Minutes < 10) {
        strMinutes = ":0" + span.Minutes.ToString ();
      } else {
        strMinutes = ":" + span.Minutes.ToString ();
      }
      // Days are folded into hours so the label never wraps at 24. For example, 1 day 2 h 5 min 7
      // s gives hourNo 26 and the label "26:05:07".
      int hourNo = span.Hours + (span.Days * 24);
      if (hourNo < 10) {
        strHours = "0" + hourNo.ToString ();
      } else {
        strHours = hourNo.ToString ();
      }
      skin1RightPanelTimerText.text = strHours + strMinutes + strSeconds;
      // The cast truncates toward zero, so 0.9 s left gives 0 and the skin expires with under one
      // second remaining.
      int tsVal = (int)span.TotalSeconds;

      // Expiry turns the static flag and the pref off, shows this skin's buy object and hides the
      // other two skins' locked objects. It blanks the timer, clears the SKIN ownership slot for
      // the equipped gun and persists it, so the next call skips this block.
      if (tsVal <= 0) {
        Main.skin1BonusOn = false;
        PlayerPrefs.SetInt ("skin1BonusOn", 0);
        skin1RightPanelBuyObject.SetActive (true);
        skin2RightPanelLockedObj.SetActive (false);
        skin3RightPanelLockedObj.SetActive (false);
        skin1RightPanelTimerText.text = " ";
        Main.GunsOwnedData [Main.GetCurrentEquippedGunId (), Main.SKIN, 0] = 0;
        mainScriptRef.SaveGunsOwnedData ();
      }
    }
    if (PlayerPrefs.GetInt ("skin2BonusOn") == 1) {
      DateTime dateTimeVal = new DateTime ();
      if (Main.GetCurrentEquippedGunId () == Main.GUN_AP) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin2_GunAP_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_SSX) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin2_GunSX_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_MM) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin2_GunMM_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_WM) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin2_GunWM_TimeDateInfo"), out dateTimeVal);
      } else {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin2_GunT7_TimeDateInfo"), out dateTimeVal);
      }

      // Same flow as the first block, using duration column 1 and the skin2 keys and objects.
      dateTimeVal = dateTimeVal.AddSeconds ((double)Main.GunSkinTimer [0, 1]);
      DateTime to = DateTime.UtcNow;
      TimeSpan span = dateTimeVal.Subtract (to);
      string strSeconds;
      string strMinutes;
      string strHours;
      if (span.Seconds < 10) {
        strSeconds = ":0" + span.Seconds.ToString ();
      } else {
        strSeconds = ":" + span.Seconds.ToString ();
      }
      if (span.Minutes < 10) {
        strMinutes = ":0" + span.Minutes.ToString ();
      } else {
        strMinutes = ":" + span.Minutes.ToString ();
      }
      int hourNo = span.Hours + (span.Days * 24);
      if (hourNo < 10) {
        strHours = "0" + hourNo.ToString ();
      } else {
        strHours = hourNo.ToString ();
      }
      skin2RightPanelTimerText.text = strHours + strMinutes + strSeconds;
      int tsVal = (int)span.TotalSeconds;

      if (tsVal <= 0) {
        Main.skin2BonusOn = false;
        PlayerPrefs.SetInt ("skin2BonusOn", 0);
        skin2RightPanelBuyObject.SetActive (true);
        skin1RightPanelLockedObj.SetActive (false);
        skin3RightPanelLockedObj.SetActive (false);
        skin2RightPanelTimerText.text = " ";
        Main.GunsOwnedData [Main.GetCurrentEquippedGunId (), Main.SKIN, 1] = 0;
        mainScriptRef.SaveGunsOwnedData ();
      }
    }
    if (PlayerPrefs.GetInt ("skin3BonusOn") == 1) {
      DateTime dateTimeVal = new DateTime ();
      if (Main.GetCurrentEquippedGunId () == Main.GUN_AP) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin3_GunAP_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_SSX) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin3_GunSX_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_MM) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin3_GunMM_TimeDateInfo"), out dateTimeVal);
      } else if (Main.GetCurrentEquippedGunId () == Main.GUN_WM) {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin3_GunWM_TimeDateInfo"), out dateTimeVal);
      } else {
        DateTime.TryParse (PlayerPrefs.GetString ("Skin3_GunT7_TimeDateInfo"), out dateTimeVal);
      }
      // Same flow again, using duration column 2 and the skin3 keys and objects.
      dateTimeVal = dateTimeVal.AddSeconds ((double)Main.GunSkinTimer [0, 2]);
      DateTime to = DateTime.UtcNow;
      TimeSpan span = dateTimeVal.Subtract (to);
      string strSeconds;
      string strMinutes;
      string strHours;
      if (span.Seconds < 10) {
        strSeconds = ":0" + span.Seconds.ToString ();
      } else {
        strSeconds = ":" + span.Seconds.ToString ();
      }
      if (span.Minutes < 10) {
        strMinutes = ":0" + span.Minutes.ToString ();
      } else {
        strMinutes = ":" + span.Minutes.ToString ();
      }
      int hourNo = span.Hours + (span.Days * 24);
      if (hourNo < 10) {
        strHours = "0" + hourNo.ToString ();
      } else {
        strHours = hourNo.ToString ();
      }
      skin3RightPanelTimerText.text = strHours + strMinutes + strSeconds;
      int tsVal = (int)span.TotalSeconds;

      if (tsVal <= 0) {
        Main.skin3BonusOn = false;
        PlayerPrefs.SetInt ("skin3BonusOn", 0);
        skin3RightPanelBuyObject.SetActive (true);
        skin1RightPanelLockedObj.SetActive (false);
        skin2RightPanelLockedObj.SetActive (false);
        skin3RightPanelTimerText.text = " ";
        Main.GunsOwnedData [Main.GetCurrentEquippedGunId (), Main.SKIN, 2] = 0;
        mainScriptRef.SaveGunsOwnedData ();
      }
    }
  }
  /// <summary>
  /// duringEditName and postEditName move the name-entry panel between two fixed local positions
  /// that differ only in y.
  /// </summary>
  public void duringEditName()
  {
    nameEntryPanel.gameObject.transform.localPosition = new Vector3 (-33.1f, 360f, 0f);
  }
  public void postEditName()
  {
    nameEntryPanel.gameObject.transform.localPosition = new Vector3 (-33.1f, -59.7f, 0f);
  }
  /// <summary>
  /// Recomputes which upgrade types have a running timer on the equipped gun. All seven flags and
  /// the shared ItemUpgradeIsOn pref are cleared first, so an early return leaves everything off.
  /// Clock badges are only switched on here and never hidden.
  /// </summary>
  public void CheckIfUpgradeIsOn()
  {
    scopeUpgradeIsOn = false;
    barrelUpgradeIsOn = false;
    clipUpgradeIsOn = false;
    bulletUpgradeIsOn = false;
    helmetUpgradeisOn = false;
    packUpgradeIsOn = false;
    kneeUpgradeIsOn = false;
    PlayerPrefs.SetInt ("ItemUpgradeIsOn", 0);
    // Each known gun has its own pref gate; if it is not 1, the method returns with everything
    // off. A gun id that matches none of the five falls through and is scanned without a gate.
    if (Main.GetCurrentEquippedGunId () == Main.GUN_AP) {
      if (PlayerPrefs.GetInt ("APItemUpgradeIsOn") == 1) {
        PlayerPrefs.SetInt ("ItemUpgradeIsOn", 1);
      } else {
        return;
      }
    } else if (Main.GetCurrentEquippedGunId () == Main.GUN_SSX) {
      if (PlayerPrefs.GetInt ("SSXItemUpgradeIsOn") == 1) {
        PlayerPrefs.SetInt ("ItemUpgradeIsOn", 1);
      } else {
        return;
      }
    } else if (Main.GetCurrentEquippedGunId () == Main.GUN_MM) {
      if (PlayerPrefs.GetInt ("MMItemUpgradeIsOn") == 1) {
        PlayerPrefs.SetInt ("ItemUpgradeIsOn", 1);
      } else {
        return;
      }
    } else if (Main.GetCurrentEquippedGunId () == Main.GUN_WM) {
      if (PlayerPrefs.GetInt ("WMItemUpgradeIsOn") == 1) {
        PlayerPrefs.SetInt ("ItemUpgradeIsOn", 1);
      } else {
        return;
      }
    } else if (Main.GetCurrentEquippedGunId () == Main.GUN_T7) {
      if (PlayerPrefs.GetInt ("T7ItemUpgradeIsOn") == 1) {
        PlayerPrefs.SetInt ("ItemUpgradeIsOn", 1);
      } else {
        return;
      }
    }
    // The activation index ranges are fixed per upgrade type, end index included. Skins (72 to
    // 86), accessories and stances (159 to 164) have no clock here.
    int startIndex = 0;
    int endIndex = 35;
    // Both range ends are included, so 0 to 35 checks 36 indexes. The loop does not stop at the
    // first hit; one active index is enough to set the flag.
    for (int x = startIndex; x <= endIndex; ++x) {
      if (UpgradeTimers.IsUpgradeActivationOn (x) == 1) {
        scopeUpgradeIsOn = true;
        clockScope.transform.parent.gameObject.SetActive (true);
      }
    }
    startIndex = 36;
    endIndex = 71;
    for (int x = startIndex; x <= endIndex; ++x) {
      if (UpgradeTimers.IsUpgradeActivationOn (x) == 1) {
        barrelUpgradeIsOn = true;
        clockBarrel.transform.parent.gameObject.SetActive (true);
      }
    }
    startIndex = 87;
    endIndex = 122;
    for (int x = startIndex; x <= endIndex; ++x) {
      if (UpgradeTimers.IsUpgradeActivationOn (x) == 1) {
        clipUpgradeIsOn = true;
        clockClip.transform.parent.gameObject.SetActive (true);
      }
    }
    startIndex = 123;
    endIndex = 158;
    for (int x = startIndex; x <= endIndex; ++x) {
      if (UpgradeTimers.IsUpgradeActivationOn (x) == 1) {
        bulletUpgradeIsOn = true;
        clockBullet.transform.parent.gameObject.SetActive (true);
      }
    }

    // Helmet, pack and knee share one clock object and move it to a fixed x for their type. They
    // are scanned in that order, so if several are active the last match wins its position: knee
    // over pack over helmet.
    startIndex = 165;
    endIndex = 174;
    for (int x = startIndex; x <= endIndex; ++x) {
      if (UpgradeTimers.IsUpgradeActivationOn (x) == 1) {
        helmetUpgradeisOn = true;
        gearClockObj.transform.parent.gameObject.transform.localPosition = new Vector3 (-670f, gearClockObj.transform.parent.gameObject.transform.localPosition.y, gearClockObj.transform.parent.gameObject.transform.localPosition.z);
        gearClockObj.transform.parent.gameObject.SetActive (true);
      }
    }

    startIndex = 175;
    endIndex = 184;
    for (int x = startIndex; x <= endIndex; ++x) {
      if (UpgradeTimers.IsUpgradeActivationOn (x) == 1) {
        packUpgradeIsOn = true;
        gearClockObj.transform.parent.gameObject.transform.localPosition = new Vector3 (-330f, gearClockObj.transform.parent.gameObject.transform.localPosition.y, gearClockObj.transform.parent.gameObject.transform.localPosition.z);
        gearClockObj.transform.parent.gameObject.SetActive (true);
      }
    }

    startIndex = 185;
    endIndex = 194;
    for (int x = startIndex; x <= endIndex; ++x) {
      if (UpgradeTimers.IsUpgradeActivationOn (x) == 1) {
        kneeUpgradeIsOn = true;
        gearClockObj.transform.parent.gameObject.transform.localPosition = new Vector3 (0f, gearClockObj.transform.parent.gameObject.transform.localPosition.y, gearClockObj.transform.parent.gameObject.transform.localPosition.z);
        gearClockObj.transform.parent.gameObject.SetActive (true);
      }
    }
  }
  //-----------
  public void handleResetProfileButton()
  {
    // Delegates the whole reset to Main.
    mainScriptRef.resetProfile ();
  }
  /// <summary>
  /// i indexes mainScriptRef.lstGlobal. The entry's playerRank indexes both LevelNames and
  /// rankTextures, so it must be in range for both arrays.
  /// </summary>
  private void handlePlayerProfile(int i) {
    Debug.Log("Player Profile:" + i);
    Debug.Log("Player Profile Name :" + mainScriptRef.lstGlobal[i].playerName + "::" + mainScriptRef.lstGlobal[i].playerScore + "::" + Main.achievements.LevelNames[mainScriptRef.lstGlobal[i].playerRank]);
    offensiveNameIndexText.text = "" + mainScriptRef.lstGlobal[i].playerIndex + ".";
    offensiveNameText.text = mainScriptRef.lstGlobal[i].playerName + ".";
    offensiveNameWinsText.text = "" + mainScriptRef.lstGlobal[i].playerScore + ".";
    offensiveNameRankText.text = Main.achievements.LevelNames[mainScriptRef.lstGlobal[i].playerRank] + ".";
    offensiveNameRankImage.texture = rankTextures[mainScriptRef.lstGlobal[i].playerRank];
    // The closure captures i, so the offensive-name button acts on the player shown here.
    offensiveButton.onClick.AddListener(delegate() {
      handleOffensiveNameButton(i);
    });
    opponentProfileCanvas.gameObject.SetActive(true);
  }
  public void closePlayerProfile() {
    opponentProfileCanvas.gameObject.SetActive(false);
  }
  public void handleOffensiveNameButton(int i) {
    // Clearing first leaves one listener, so the report button targets only the most recently
    // chosen player.
    reportAbuseButton.onClick.RemoveAllListeners();
    reportAbuseButton.onClick.AddListener(delegate() {
      postOffensive(i);
    });
    reportAbuseCanvas.gameObject.SetActive(true);
  }
  public void closeOffensiveNameCanvas() {
    reportAbuseCanvas.gameObject.SetActive(false);
  }
  private void postOffensive(int i) {
    Debug.Log("Post Offensive being Called with:" + i);
    // Reads lstGlobal[i] when the report is confirmed, not when the popup opened, so it posts
    // whatever entry is at i at that moment.
    mainScriptRef.postOffensiveName(mainScriptRef.lstGlobal[i].playerID, mainScriptRef.lstGlobal[i].playerName);
    reportAbuseCanvas.gameObject.SetActive(false);
  }
  /// <summary>
  /// Marks the profile to save, clears every local tutorial-step flag, and lets Main restore the
  /// stored profile. It then rebuilds tutorial state from the restored prefs, so the order matters:
  /// clearing after the restore would wipe the restored steps.
  /// </summary>
  public void handleRestoreProfileStored()
  {
    Debug.Log("Handle Restore Profile Stored");
    PlayerPrefs.SetInt("ProfileToSave", 1);
    buySVDTutorialOn = false;
    buyRifleMainPageOn = false;
    buyBarrelTutorialOn = false;
    buyUpgradeMainPageOn = false;
    buyScopeTutorialOn = false;
    scopeTutorialBuyStateOn = false;
    buyRifleArmoryPageAcePointClickBuyOn = false;
    buyRifleArmoryPageBackButtonOn = false;
    buyRifleMainPageBattleOn = false;
    buyUpgradeUpgradePageScopeClickOn = false;
    buyUpgradeUpgradePageScopeBuyOn = false;
    buyUpgradeUpgradePageBackButtonOn = false;
    buyUpgradeMainPageBattleOn = false;

    Main.showRestoreProfile = false;
    mainScriptRef.handleRestoreProfileStored();

    // A tutorial resumes only if its pref says it is on and not yet done; both platform branches
    // set the same value.
    if (PlayerPrefs.GetInt ("buyUpgradeTutorialDone") == 0 && PlayerPrefs.GetInt ("buyUpgradeTutorialOn") == 1) {
      if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
        Main.buyUpgradeTutorialOn = true;
      } else {
        Main.buyUpgradeTutorialOn = true;    
      }
    }
    if (PlayerPrefs.GetInt ("buyRifleTutorialDone") == 0 && PlayerPrefs.GetInt ("buyRifleTutorialOn") == 1) {
      if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
        Main.buyRifleTutorialOn = true;
      } else {
        Main.buyRifleTutorialOn = true;
      }
    }
    // Writes 0 when the key is absent so it exists from now on. The read below then yields 0 in
    // that case as well.
    bool hasWindKey = PlayerPrefs.HasKey ("windDistancetutorialOn");
    if (!hasWindKey) {
      PlayerPrefs.SetInt ("windDistancetutorialOn", 0);
      Main.windDistancetutorialOn = false;
    }
    int windVal = PlayerPrefs.GetInt ("windDistancetutorialOn");
    if (windVal == 1) {
      Main.windDistancetutorialOn = true;
    } else {
      Main.windDistancetutorialOn = false;
    }

    if (Main.buyRifleTutorialOn) {
      tutorialInternalId = TUT_TEXT_START_RIFLE_UPGRADES;
      buySVDTutorialOn = true;
      buyRifleMainPageOn = true;
      // Tops coins up to 12100 when below 10000, so the rifle tutorial can always afford its
      // purchase.
      if (Main.GetTotalCoins () < 10000) {
        Main.SetTotalCoins (12100);
      }
    }
    if (Main.buyUpgradeTutorialOn) {
      // Clears ownership of barrel slot 0 on the AP gun so the upgrade tutorial has something to
      // buy.
      Main.GunsOwnedData [Main.GUN_AP, Main.BARREL, 0] = 0;        
      buyBarrelTutorialOn = true;
      buyUpgradeMainPageOn = true;
    }
    if (Main.scopeTutorialOn) {
      buyScopeTutorialOn = true;
      scopeTutorialBuyStateOn = true;
      Main.timeForThisStep = 0;
    }
    // 5.5 is exactly the threshold restoreNotAvailable waits for, so setting it releases that
    // retry loop.
    gameAlphaTimer = 5.5f;
    swapLeaderboard ();
    mainScriptRef.GetComponent<Main> ().updateScores ();
  }
  /// <summary>
  /// Like the stored restore but with no tutorial rebuild. Main restores first and the result is
  /// then saved for later restores.
  /// </summary>
  public void handleRestoreProfileLocal()
  {
    PlayerPrefs.SetInt("ProfileToSave", 1);
    Debug.Log("Handle Restore Profile Local");
    Main.showRestoreProfile = false;
    mainScriptRef.handleRestoreProfileLocal();
    gameAlphaTimer = 5.5f;
    mainScriptRef.saveProfileForRestore();
    mainScriptRef.GetComponent<Main>().updateScores();
  }
  /// <summary>
  /// Waits for Main.adAllowed and gameAlphaTimer &gt;= 5.5, otherwise retries in 5 s. With no saved
  /// PlayerName it opens name entry; if a daily bonus is pending it shows that. Otherwise the
  /// tutorial path loads the MultiPlayer scene and the normal path moves to the play menu.
  /// </summary>
  public void restoreNotAvailable()
  {
    if (Main.adAllowed && gameAlphaTimer >= 5.5f) {
      if (Main.tutorialOn) {
        // The "nullString" default tells a missing PlayerName apart from any stored name.
        if (PlayerPrefs.GetString ("PlayerName", "nullString").Equals ("nullString")) {
          // A temporary name is offered back only if it has more than one character.
          if (PlayerPrefs.GetString ("TmpPlayerName").Length > 1) {
            nameEntryText.text = PlayerPrefs.GetString ("TmpPlayerName");
          }
          nameEntryCanvas.gameObject.SetActive (true);
        } else {
          Main.checkDailyBonus ();
          if (Main.bonusClaimed == 1) {
            DateTime prevRewardDate;
            // With no stored date, the default is the current server time, so elapsed days is 0
            // and 30 days are shown as left. Example: claimed 12 days ago gives 30 - 12 = 18;
            // .Days truncates partial days.
            DateTime.TryParse (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString ("DailyBonusDate", Main.serverDateTime.ToString ()), out prevRewardDate);
            DateTime currentTimeUtc = Main.serverDateTime;
            showDailyBonus.transform.GetChild (1).transform.GetChild (3).GetComponent<Text> ().text = ScriptLocalization.Days_Left_to_Complete_ + " " + (30 - ((currentTimeUtc.Subtract (prevRewardDate)).Days));

            // Rows before DailyBonusDay get children 2 and 5 switched on, and the current day's
            // row gets child 3. DailyBonusDay must therefore be below the panel's child count.
            for (int i = 0; i < CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("DailyBonusDay", 0); i++) {
              dailyBonusContentPanel.transform.GetChild (i).transform.GetChild (2).transform.gameObject.SetActive (true);
              dailyBonusContentPanel.transform.GetChild (i).transform.GetChild (5).transform.gameObject.SetActive (true);
            }

            dailyBonusContentPanel.transform.GetChild (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("DailyBonusDay")).transform.GetChild (3).transform.gameObject.SetActive (true);
            // State 2 keeps the bonus from being shown again by this path.
            Main.bonusClaimed = 2;
            if (!showDailyBonus.activeSelf) {
              showDailyBonus.SetActive (true);
            }  
          } else {
            showNoGameCenterObj.gameObject.SetActive (false);
            // Shows loading, switches to single player, resets lastLevelNo, then destroys scene
            // objects and frees memory before loading. sceneToLoad is set before LoadLevel so
            // LoadingScene already has its target.
            loadingCanvas.gameObject.SetActive (true);
            mainScriptRef.SetSinglePlayer (true);
            Main.lastLevelNo = -1;
            DestroyAllObjectsInScene ();
            Resources.UnloadUnusedAssets ();
            System.GC.Collect ();
            LoadManager.sceneToLoad = "MultiPlayer";
            Application.LoadLevel ("LoadingScene");
          }
        }
      } else {
        if (PlayerPrefs.GetString ("PlayerName", "nullString").Equals ("nullString")) {
          Debug.Log ("In here adallowed gamealphatimer and tutorial on else");
          if (PlayerPrefs.GetString ("TmpPlayerName").Length > 1) {
            placeholderText.text = PlayerPrefs.GetString ("TmpPlayerName");
          }
          nameEntryCanvas.gameObject.SetActive (true);
        } else {
          Main.checkDailyBonus ();
          if (Main.bonusClaimed == 1) {
            if (!showDailyBonus.activeSelf) {
              showDailyBonus.SetActive (true);
            }
            DateTime prevRewardDate;
            DateTime.TryParse (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString ("DailyBonusDate", Main.serverDateTime.ToString ()), out prevRewardDate);
            DateTime currentTimeUtc = Main.serverDateTime;
            showDailyBonus.transform.GetChild (1).transform.GetChild (3).GetComponent<Text> ().text = ScriptLocalization.Days_Left_to_Complete_ + " " + (30 - ((currentTimeUtc.Subtract (prevRewardDate)).Days));

            for (int i = 0; i < CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("DailyBonusDay", 0); i++) {
              dailyBonusContentPanel.transform.GetChild (i).transform.GetChild (2).transform.gameObject.SetActive (true);
              dailyBonusContentPanel.transform.GetChild (i).transform.GetChild (5).transform.gameObject.SetActive (true);
            }

            dailyBonusContentPanel.transform.GetChild (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("DailyBonusDay")).transform.GetChild (3).transform.gameObject.SetActive (true);
            Main.bonusClaimed = 2;
            if (!showDailyBonus.activeSelf) {
              showDailyBonus.SetActive (true);
            }  
          } else {
            Main.showNoGameCenter = false;
            // Only moves the menu forward to the play menu, never back from a later state.
            if (menuState < MENU_STATE_PLAYMENU) {
              SetMenuState (MENU_STATE_PLAYMENU);
            }
          }
        }
      }
    } else {
      // Reschedules itself every 5 s with no limit until the gate above passes.
      LeanTween.delayedCall (5f, () => {
        // restore not available 
        restoreNotAvailable ();
      });
    }
  }
  /// <summary>
  /// Called once per frame (it accumulates Time.deltaTime) and only acts on the main page. The
  /// first part shows the mission reset countdown and rolls over to the next mission set when it
  /// goes negative. The second part plays the staged tick animation while displayMenuAchievements
  /// is set.
  /// </summary>
  private void DisplayMenuAchievements()
  {
    if(mainPageOn) {
      // Components are not zero-padded, so 3 h 5 min 9 s shows as "3:5:9".
      timeForDailyMission.text = ScriptLocalization.Daily_Mission_Resets_in + " " + Main.menuAchievements.currentTimeRemaining.Hours + ":" + Main.menuAchievements.currentTimeRemaining.Minutes + ":"
                + Main.menuAchievements.currentTimeRemaining.Seconds;
      if(Main.menuAchievements.currentTimeRemaining.TotalSeconds < 0) {
        DateTime giverServerDateTimeLocal;
        DateTime.TryParse(PlayerPrefs.GetString("ServerDateTimeLocal"), out giverServerDateTimeLocal);
        DateTime currentTimeUtc = System.DateTime.UtcNow;
        // Server time now is estimated as the last server time plus the local UTC time elapsed
        // since the stored local timestamp. Example: stored 5 minutes ago gives serverDateTime +
        // 300 s as the new mission start.
        TimeSpan tsLocal = currentTimeUtc.Subtract(giverServerDateTimeLocal);
        var serverTime = Main.serverDateTime.AddSeconds(tsLocal.TotalSeconds);
        PlayerPrefs.SetString("MissionStartDateTime", serverTime.ToString());
        // Set ids cycle through the rows of achievementIdsSet.
        int id = Main.menuAchievements.GetCurrentSetId() + 1;
        // Example with 4 rows: set 3 becomes 4, which wraps to 0.
        if(id >= NewAchievements.achievementIdsSet.GetLength(0)) {
          id = 0;
        }
        Main.menuAchievements.SetCurrentSetId(id);
        // After the data reset, all ticks, achieved flags and display state are cleared and the
        // three mission texts and counters are refilled for the new set.
        Main.menuAchievements.ResetAchievementsData();
        mission1TickMark.SetActive(false);
        mission2TickMark.SetActive(false);
        mission3TickMark.SetActive(false);
        goldAchievementAnimImage.gameObject.SetActive(false);
        oneGoldAchievementAchieved = false;
        twoGoldAchievementAchieved = false;
        threeGoldAchievementAchieved = false;
        mission1String.text = Main.menuAchievements.GetOneStarAchievement(Main.menuAchievements.oneGoldAchievementId);
        mission2String.text = Main.menuAchievements.GetTwoStarAchievement(Main.menuAchievements.twoGoldAchievementId);
        mission3String.text = Main.menuAchievements.GetThreeStarAchievement(Main.menuAchievements.threeGoldAchievementId);
        mission1CounterString.text = Main.menuAchievements.GetOneStarCounterString(false);
        mission2CounterString.text = Main.menuAchievements.GetTwoStarCounterString(false);
        mission3CounterString.text = Main.menuAchievements.GetThreeStarCounterString(false);
        doOnceMenuAchievements = false;
        displayMenuAchievements = false;
        displayMenuAchievementsCounter = 0f;
      }
    }

    // Timeline on displayMenuAchievementsCounter: the overlay scales up after 2 s and the first
    // achieved tick after 3 s. Each further achieved tick comes 0.7 s later, and the panel closes
    // 1 s after the last. Thresholds grow only for achieved missions. All three give ticks at 3,
    // 3.7 and 4.4 and an end at 5.4; only the second gives a tick at 3 and an end at 3.7.
    if (mainPageOn && displayMenuAchievements) {     
      displayMenuAchievementsCounter += Time.deltaTime;
      if (doOnceMenuAchievements) {
        doOnceMenuAchievements = false;
        doOnceDisplayMission1Tick = true;
        doOnceDisplayMission2Tick = true;
        doOnceDisplayMission3Tick = true;
      }
      float tempIncrement = 2f;
      // The activeSelf check makes the scale-up start once.
      if (displayMenuAchievementsCounter > tempIncrement && !transparentAchievemntImage.activeSelf) {
        transparentAchievemntImage.SetActive (true);
        menuAchievementObj.GetComponent<Animator> ().Play ("MenuAchievementScaleUp");
      }
      tempIncrement += 1f;
      if (oneGoldAchievementAchieved) {
        if (displayMenuAchievementsCounter > tempIncrement && doOnceDisplayMission1Tick) {
          doOnceDisplayMission1Tick = false;
          achievementAnimText.text = "+1";
          mission1TickMark.SetActive (true);
          mission1TickMark.transform.localScale = new Vector3 (0f, 0f, 0f);
          // The tick pops from 0 to 1.2 and settles at 1 over 0.4 s.
          LeanTween.scale (mission1TickMark.gameObject, new Vector3 (1.2f, 1.2f, 1.2f), .2f).setOnComplete(() => {
            LeanTween.scale (mission1TickMark.gameObject, new Vector3 (1f, 1f, 1f), .2f);
          });
          // The pref records that this tick was shown; the end check below needs all three set.
          PlayerPrefs.SetInt ("oneGoldAchievementDisplayDone", 1);
        }
        tempIncrement += 0.7f;
      }
      if (twoGoldAchievementAchieved) {
        if (displayMenuAchievementsCounter > tempIncrement && doOnceDisplayMission2Tick) {
          achievementAnimText.text = "+2";
          doOnceDisplayMission2Tick = false;
          mission2TickMark.SetActive (true);
          mission2TickMark.transform.localScale = new Vector3 (0f, 0f, 0f);
          LeanTween.scale (mission2TickMark.gameObject, new Vector3 (1.2f, 1.2f, 1.2f), .2f).setOnComplete(() => {
            LeanTween.scale (mission2TickMark.gameObject, new Vector3 (1f, 1f, 1f), .2f);
          });
          PlayerPrefs.SetInt ("twoGoldAchievementDisplayDone", 1);
        }
        tempIncrement += 0.7f;
      }
      if (threeGoldAchievementAchieved) {
        if (displayMenuAchievementsCounter > tempIncrement && doOnceDisplayMission3Tick) {
          achievementAnimText.text = "+3";
          doOnceDisplayMission3Tick = false;
          mission3TickMark.SetActive (true);
          mission3TickMark.transform.localScale = new Vector3 (0f, 0f, 0f);
          LeanTween.scale (mission3TickMark.gameObject, new Vector3 (1.2f, 1.2f, 1.2f), .2f).setOnComplete(() => {
            LeanTween.scale (mission3TickMark.gameObject, new Vector3 (1f, 1f, 1f), .2f);
          });
          PlayerPrefs.SetInt ("threeGoldAchievementDisplayDone", 1);
        }
        tempIncrement += 1f;
      }
      if (displayMenuAchievementsCounter > tempIncrement) {
        // When all three ticks have been shown, the reward text grows, then turns green and larger
        // after 0.5 s, and the panel closes about 1.8 s after that. Otherwise it closes at once.
        if (PlayerPrefs.GetInt ("oneGoldAchievementDisplayDone") == 1 && PlayerPrefs.GetInt ("twoGoldAchievementDisplayDone") == 1 && PlayerPrefs.GetInt ("threeGoldAchievementDisplayDone") == 1) {
          displayAchvXpRewardText.fontSize = 26;
          LeanTween.delayedCall(0.5f, () => {
            displayAchvXpRewardText.fontSize = 30;
            displayAchvXpRewardText.color = new Color(0f, 1f, 0f);
            LeanTween.delayedCall(0.5f, () => {
              LeanTween.delayedCall(1.3f, () => {
                displayMenuAchievements = false;
                menuAchievementObj.GetComponent<Animator>().Play("MenuAchievementScaleDown");
                transparentAchievemntImage.SetActive(false);
                goldAchievementAnimImage.gameObject.SetActive(false);
              });
            });
          });
        } else {
          displayMenuAchievements = false;
          menuAchievementObj.GetComponent<Animator>().Play("MenuAchievementScaleDown");
          transparentAchievemntImage.SetActive(false);
          goldAchievementAnimImage.gameObject.SetActive(false);
        }
      }
    }
  }
}
