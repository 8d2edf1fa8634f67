/*
 * Runs the menu scene's per-frame logic by polling flags and counters kept on the shared static
 * Main object, such as purchase results, feedback pop-ups, the restore-profile request and the
 * back-button cooldown, and answering each one by showing or hiding UI. It then branches on
 * menuState: the splash, logo and play-menu states return from Update early. The upgrades and
 * versus states each run a one-time entry setup, guarded by a doOnce flag, before their per-frame
 * update, and then share a block for the add-coin buttons, the stance animation and matchmaking.
 * Matchmaking waits for a networked opponent and falls back to a simulated opponent on timeout.
 * Both paths end by clearing the scene and loading LoadingScene with MultiPlayer as the target.
 * Several branches return early, so anything placed below a return is skipped for that frame.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using P31RestKit;
using I2.Loc;
using ArabicSupport;


public partial class logicScript : MonoBehaviour {
    void Update()
    {
        // A finished purchase reported through Main closes the in-app panel and clears the wait
        // state. The flag is reset here, so each result is handled once.
        if(Main.purchaseResultVar == true)
        {
            panelWait = 0;
            Main.purchaseResultVar = false;
            inappPanel.SetActive(false);
        }

        // A panelWait of -1 marks a purchase in progress. If no result arrives within 5 seconds of
        // buyTime (UTC), the panel is closed anyway, so the player is never left stuck behind it.
        if (panelWait == -1)
        {
            if((System.DateTime.UtcNow - buyTime).TotalSeconds > 5)
            {
                panelWait = 0;
                inappPanel.SetActive(false);
            }
        }

        // loadAtStart runs on the first Update only. The flag is set before the call, so it is not
        // entered again on later frames.
        if (doonceloadatstart == false)
        {
            doonceloadatstart = true;
            loadAtStart();
        }


        // The rank-up bar waits 4 seconds after the flag is raised, then eases displayXp and the
        // slider toward their targets. Each frame closes 3 × deltaTime of the remaining gap. At 60
        // fps (deltaTime ≈ 0.0167) that is about 5%, so a gap of 100 XP shrinks to 95 after one
        // frame.
        if (Main.showRankupBarAnim)
        {
            delayXpAnim += Time.deltaTime;
            if (delayXpAnim > 4.0f)
            {
                float offset = 1.0f;
                float sliderOffset = 1.0f;
                displayXp += ((newXp - displayXp) * offset * Time.deltaTime * 3);
                rankXPSlider.value += ((newSliderValue - rankXPSlider.value) * sliderOffset) * Time.deltaTime * 3;
                int dXp = Mathf.RoundToInt(displayXp);
                // Above level 0, the denominator is the width of the current level, which is the
                // gap between this level's threshold and the one before. For example, with
                // thresholds 100 and 250 at level 1, the text reads "dXp / 150 XP". Level 0 has no
                // earlier threshold, so its own threshold is used whole.
                if(Main.achievements.levelNumber > 0)
                {
                    rankXPText.text = dXp.ToString() + " / " + (Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]).ToString() + " " + ScriptLocalization.XP;
                }
                else
                {
                    rankXPText.text = dXp.ToString() + " / " + Main.xpRequired[Main.achievements.levelNumber].ToString() + " " + ScriptLocalization.XP;
                }
                // The animation flag is cleared only on exact equality of the floats, so the bar
                // keeps easing on every frame until then.
                if (displayXp == newXp)
                {
                    Main.showRankupBarAnim = false;
                }
            }
        }

        // While the name-entry canvas is shown, the field's focus picks the handler:
        // duringEditName runs on each frame the field has focus, and postEditName on each frame it
        // does not.
        if (nameEntryCanvas.isActiveAndEnabled)
        {
            if (nameEntryField.isFocused)
            {
                duringEditName();
            }
            else
            {
                postEditName();
            }
        }



        // The coin and gold feedback pop-ups are one-shot. Both the flag and the amount are reset
        // after triggering, so the same purchase cannot pop twice.
        if(Main.purchaseCoinFeedback == true)
        {
            feedbackInAppPops.triggerCoins(Main.purchaseCoinFeedbackValue);
            Main.purchaseCoinFeedback = false;
            Main.purchaseCoinFeedbackValue = 0;
        }

        if (Main.purchaseGoldFeedback == true)
        {
            feedbackInAppPops.triggerGold(Main.purchaseGoldFeedbackValue);
            Main.purchaseGoldFeedback = false;
            Main.purchaseGoldFeedbackValue = 0;
        }


        // A muteSound of 1 is a request to reapply the music, SFX and voice-over settings. All
        // three handlers run, and the request is cleared to 0 in the same frame.
        if (Main.muteSound == 1)
        {
            handleLogicsMusic();
            handleLogicsSFX();
            handleLogicsVO();
            Main.muteSound = 0;
        }

        // Until the menu level has loaded, Update stops here. The purchase, name-entry, feedback
        // and sound handling above still runs during loading; nothing below it does.
        if(menuLevelLoaded == false)
        {
            Debug.Log(" menulevelloadedreturn");
            return;
        }



        // When Main asks for the restore-profile dialog, the whole setup runs only on the first
        // frame the canvas is inactive. Activating it at the end makes later frames skip this
        // branch while the flag stays on.
        if(Main.showRestoreProfile == true)
        {
            if (!restoreProfileCanvas.gameObject.activeSelf)
            {
                // Every menu panel, pop-up and bar that could overlap the dialog is hidden, and
                // the in-app canvas is disabled. The no-Game-Center and no-internet requests are
                // dropped so they do not open over it.
                Main.showNoGameCenter = false;
                Main.showNoInternetDialog = false;
                stanceRightPanel.SetActive(false);
                skinRightPanel.SetActive(false);
                rightPanelCanvas.SetActive(false);
                newUpgradesObject.SetActive(false);
                menuAchievementObj.SetActive(false);
                armoryObject.SetActive(false);
                gearObject.SetActive(false);
                mainBottomObject.SetActive(false);
                tutorialBarCanvas.gameObject.SetActive(false);
                // The leaderboard is animated out rather than deactivated whenever any of its four
                // panels is showing. The same check-and-play pair recurs throughout this method.
                if (globalLeaderboardPanel.activeSelf == true || panelLeaderBoardItems.activeSelf == true || panelInfo.activeSelf == true || panelNoGameCenter.activeSelf == true)
                {
                    LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
                }
                upgradesPageOn = false;
                topBarCanvasPanelObj.SetActive(false);
                topBarEnergyPopUpObj.gameObject.SetActive(false);
                withoutAdtopBarEnergyPopUpObj.SetActive(false);
                topBarwithoutAdNTimerEnergyPopUpObj.SetActive(false);
                addNotAvailablePopUp.gameObject.SetActive(false);
                inappCanvas.enabled = false;


                // The menu is switched to the logo state behind the dialog, and gun visibility is
                // updated to match.
                SetMenuState(MENU_STATE_LOGO);
                setGunActiveStatus();

                restoreProfileCanvas.gameObject.SetActive(true);
                // The left card shows the profile stored on mainScriptRef, and the right card
                // shows the local one, built from the PlayerName preference, the player stats and
                // the current level. Both rank images index rankTextures directly, so each rank
                // must be within that array.
                storedProfileName.text = mainScriptRef.storedProfileName;
                storedProfileWins.text = ScriptLocalization.Wins + ": " + mainScriptRef.storedProfileWins;
                storedProfileKills.text = ScriptLocalization.Kills_ + (mainScriptRef.storedProfileKills);
                storedProfileRank.texture = rankTextures[mainScriptRef.storedProfileRank];

                localProfileName.text = PlayerPrefs.GetString("PlayerName");
                localProfileWins.text = ScriptLocalization.Wins + ":" + Main.playerStats.GetTotalWins();
                localProfileKills.text = ScriptLocalization.Kills_ + Main.playerStats.GetTotalKills();
                localProfileRank.texture = rankTextures[Main.achievements.levelNumber];

            }
            // Name entry is kept closed on every frame that the restore request is on.
            if(nameEntryCanvas.gameObject.activeSelf)
            {
                nameEntryCanvas.gameObject.SetActive(false);
            }
        }
        else
        {
            // Once the restore flag is off, a still-visible restore canvas is hidden and
            // restoreNotAvailable is called.
            if(restoreProfileCanvas.gameObject.activeSelf)
            {
                restoreProfileCanvas.gameObject.SetActive(false);
                restoreNotAvailable();
            }
        }

        // A cancelled restore is handled once: the flag is cleared before restoreNotAvailable
        // runs.
        if(Main.restoreCancel == true)
        {
            Main.restoreCancel = false;
            restoreNotAvailable();
        }

		// The Game Center and leaderboard buttons follow showNoGCIcon. The activeSelf checks mean
		// SetActive is called only when the state actually changes.
		if(Main.showNoGCIcon)
		{
			if(playMenuGameCenterButton.gameObject.activeSelf)
			{
                playMenuGameCenterButton.gameObject.SetActive(false);
            }
            if (playMenuLeaderboardButton.gameObject.activeSelf)
            {
                playMenuLeaderboardButton.gameObject.SetActive(false);
            }
        }
        else
        {

            if(!playMenuGameCenterButton.gameObject.activeSelf)
            {
                playMenuGameCenterButton.gameObject.SetActive(true);
            }
            if (!playMenuLeaderboardButton.gameObject.activeSelf)
            {
                playMenuLeaderboardButton.gameObject.SetActive(true);
            }
        }



        // The loading canvas stays up until deltaTime has summed to at least 1 second. It is then
        // hidden once, and the doonce flag stops the timer.
        if (!doonceLoadingcanvas)
        {
            if(loadingCanvasTimer < 1)
            {
                loadingCanvasTimer += Time.deltaTime;
            }
            else
            {
                doonceLoadingcanvas = true;
                loadingCanvas.gameObject.SetActive(false);
            }
        }

        if(menuLevelLoaded == true)
        {
            Main.SetLoadingOn(false);
        }

        updateMisc();

        // The back-button block clears itself once more than 1 second has passed since it was
        // raised, which gives presses a one-second cooldown.
        if(Main.backButtonClicked)
        {
            Main.backButtonClickedCounter += Time.deltaTime;
            if(Main.backButtonClickedCounter > 1)
            {
                Main.backButtonClickedCounter = 0;
                Main.backButtonClicked = false;
            }
        }


        // A press on the fight button is handled on a later frame. If the energy animation is
        // playing, the check waits until its timer passes 0.1 s.
        if((fightButtonStatus == true))
        {
            if(showingEnergyAnimOn == true)
            {
                waitTimerEnergyAnim += Time.deltaTime;
                if(waitTimerEnergyAnim > 0.1f)
                {
                    showingEnergyAnimOn = false;
                }
            }
            else
            {
                // The flag is cleared on both outcomes, so each press is checked against fuel
                // exactly once.
                if(Main.fuelCount >= (int)Main.energyPerMatch)
                {
                    fightButtonStatus = false;
                }
                else
                {
                    // With fuel below the per-match cost, the energy shop opens instead of a
                    // match, and Update returns after choosing a pop-up. The versus setup below is
                    // skipped.
                    fightButtonStatus = false;


                    //insufficient energy

                    Main.waitAfterbuttonClicked = false;
                    Main.waitAfterbuttonClickedCounter = 0;
                    BuyEnergyButton();
                    showInsufficientPopup = false;
                    buyPillPopUpOn = false;
                    SetAdCoinsStatus(false);
                    // If a rewarded ad can be shown, the ad pop-up opens with an empty timer text.
                    // Otherwise, the pop-up depends on how much fuel is left.
                    if(Main.checkIncentivizedAdAvailable())
                    {
                        topBarEnergyPopUpObj.SetActive(true);
                        topBarEnergyPopupWaitAdTimerText.text = string.Empty;
                    }
                    else
                    {

                        // Below 3 fuel, the wait text adds ten minutes for each unit under 2. For
                        // example, with energyTimerMin 4 and energyTimerSec "30", zero fuel shows
                        // "Wait for 24:30", one fuel "14:30" and two fuel "4:30". At 3 or more,
                        // the pop-up without a timer is used.
                        if (Main.fuelCount < 3)
                        {
                            topBarwithoutAdNTimerEnergyPopUpObj.SetActive(true);
                            if (Main.fuelCount == 0)
                            {
                                topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.Wait_for + " " + (energyTimerMin + 20).ToString() + ":" + energyTimerSec;
                            }
                            else if (Main.fuelCount == 1)
                            {
                                topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.Wait_for + " " + (energyTimerMin + 10).ToString() + ":" + energyTimerSec;
                            }
                            else if (Main.fuelCount == 2)
                            {
                                topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.Wait_for + " " + energyTimerMin.ToString() + ":" + energyTimerSec;
                            }
                        }
                        else
                        {
                            withoutAdtopBarEnergyPopUpObj.SetActive(true);
                        }

                    }
                    return;
                }

                // With enough fuel, the versus screen is prepared: the owned thermal and pill
                // counts go on the versus labels, the soldier crouches and the fog end distance is
                // set to 200.
                thermalVersusText.text = ScriptLocalization.Owned_ + ":" + Main.GetTotalThermalOwned().ToString();
                pillsVersusText.text = ScriptLocalization.Owned_ + ": " + Main.GetTotalPills().ToString();

                soldierObj.GetComponent<Animator>().CrossFade("crouchidle", 0.1f);
                fogEndValue = 200;
                // Leaving the upgrades page hides its panels. Otherwise, a visible leaderboard is
                // animated out.
                if (upgradesPageOn == true)
                {
                    stanceRightPanel.SetActive(false);
                    skinRightPanel.SetActive(false);
                    rightPanelCanvas.SetActive(false);
                    newUpgradesObject.SetActive(false);
                    upgradesPageOn = false;
                }
                else if (globalLeaderboardPanel.activeSelf == true || panelLeaderBoardItems.activeSelf == true || panelInfo.activeSelf == true || panelNoGameCenter.activeSelf == true)
                {
                    LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
                }
                doOnce = true;

                // The matchmaking start is skipped while the buy-pill pop-up is open. The click
                // sound is moved to the camera before playing, so it is heard at the listener.
                if (!buyPillPopUpOn)
                {
                    primaryClickSound.transform.position = Camera.main.transform.position;
                    primaryClickSound.Play();

                    Main.logEventWithParams("UpgradesClicked", clickIndexes);



                    loadFriends();
                    // The switch to the versus state is followed by matchmaking audio after 1
                    // second. The versus canvas's first two children then scale up from zero over
                    // 1 second each, the second starting 0.5 s later.
                    SetMenuState(MENU_STATE_VS);
                    doonce_makeActive = false;
                    matchmaking_sfx.PlayDelayed(1.0f);
                    vsScreenOpponentRankIconTexture.gameObject.SetActive(false);
                    vsScreenCanvas.gameObject.SetActive(true);
                    UIEffects.scaleElementFromZero(vsScreenCanvas.transform.GetChild(0).gameObject, vsScreenCanvas.transform.GetChild(0).gameObject.GetComponent<RectTransform>().localScale * 0.0f, vsScreenCanvas.transform.GetChild(0).gameObject.GetComponent<RectTransform>().localScale, 1f, 0f);
                    UIEffects.scaleElementFromZero(vsScreenCanvas.transform.GetChild(1).gameObject, vsScreenCanvas.transform.GetChild(1).gameObject.GetComponent<RectTransform>().localScale *0.0f, vsScreenCanvas.transform.GetChild(1).gameObject.GetComponent<RectTransform>().localScale, 1f, 0.5f);


                    // The camera's current position is recorded, and a fixed versus-screen
                    // position is set as the target.
                    currCamPos = Camera.main.transform.position;
                    newCamPos = new Vector3(2.51f, 1f, 1.5f);

                    // Both match flags and the search state are reset before onMultiPlayer starts
                    // a new search. The stuck timer and the versus wait timer are zeroed so the
                    // timeouts further down count from this moment.
                    Main.multiPlayerMatchOn = false;
                    Main.singlePlayerMatchOn = false;
                    Main.searchingForOpponent = 0;
                    mainScriptRef.onMultiPlayer();
                    multiPlayerMatchOnStuckTimer = 0;
                    Main.waitTimerVersusScreen = 0;
                    Main.SetCurrentGunId(Main.GetCurrentEquippedGunId());
                }
            }
        }



        // After 7 seconds of accumulated deltaTime, the impact intro stops and the menu music
        // starts once. The doonce flag on Main stops the timer from then on.
        if(Main.doonceImpactMusic == false)
        {
            if(impactmusictimer >= 7)
            {
                Main.doonceImpactMusic = true;
                startImpactMusic.Stop();

                menuMusic.Play();
                impactmusictimer = 6;
            }
            else
            {
                impactmusictimer += Time.deltaTime;
            }
        }

        // In each state, the doOnceState flag is cleared on the first frame after it is raised.
        // Splash, logo and play menu then return, so the shared upgrades/versus block below never
        // runs for them.
        if (menuState == MENU_STATE_SPLASH)
			{
				if (doOnceStateSplash == true)
				{
					doOnceStateSplash = false;
				}
				updateMenuState_Splash();
				return;
			}
			else if (menuState == MENU_STATE_LOGO)
			{
				if (doOnceStateLogo == true)
				{
					doOnceStateLogo = false;
				}
				updateMenuState_Logo();
				return;
			}
			else if (menuState == MENU_STATE_PLAYMENU)
			{
				// On entering the play menu, the main page and its bottom bar are hidden. The
				// leaderboard panels are reloaded when an update is pending, when there is no
				// PlayerID, or when a Facebook ID is stored.
				if (doOnceStatePlayMenu == true)
				{
					doOnceStatePlayMenu = false;;
					mainPageOn = false;
                    mainBottomObject.SetActive(false);
                    betaBlockerOnVideo.SetActive(false);

                    if (Main.leaderboardUpdated || Main.globalLeaderboardUpdate || !PlayerPrefs.HasKey("PlayerID") || PlayerPrefs.HasKey("FB_ID") == true)
                    {
                        loadLeaderboardPanels();
                        doOnceScrollLeaderboard = true;
                    }


                    rightPanelCanvas.SetActive(false);
                    // The play panel is placed above the screen at y 1100 and slides to y −50 over
                    // 1.2 s. Any earlier tween on it is cancelled first, so repeated entries do
                    // not stack.
                    playCanvas.transform.GetChild(0).transform.localPosition = new Vector3(400, 1100, 0);
                    LeanTween.cancel(playCanvas.transform.GetChild(0).gameObject);
                    LeanTween.moveLocal(playCanvas.transform.GetChild(0).gameObject, new Vector3(400, -50, 0), 1.2f).setEase(LeanTweenType.easeInOutQuad);

                    float delayFactor = 0.6f;
                    // The panel's sound plays 1.1 s in, just before the slide ends. SFXsoundIsOn
                    // is read when the callback fires, not when it is scheduled.
                    LeanTween.delayedCall(1.1f, () => 
                    {
                        if (Main.SFXsoundIsOn)
                        {
                            playCanvas.GetComponent<AudioSource>().Play();
                        }
                    });

                    // GetComponentsInChildren also returns the root transform, so scalPlayCanvas
                    // itself is scaled too. Each element pops in 0.13 s after the previous one:
                    // the delays run 0.6, 0.73, 0.86 seconds and onward.
                    foreach (Transform child in scalPlayCanvas.GetComponentsInChildren<Transform>())
                    {
                        child.localScale = Vector3.zero;
                        LeanTween.scale((child.gameObject), new Vector3(1f, 1f, 1f), 1f).setDelay(delayFactor).setEase(LeanTweenType.easeOutBack);
                        delayFactor = delayFactor + 0.13f;
                    }
                }
				updateMenuState_PlayMenu();
				return;

			}
			else if (menuState == MENU_STATE_UPGRADES)
			{
                // A button-click block in the upgrades state is cleared after more than 1 second.
                if (Main.waitAfterbuttonClicked)
                {
                    Main.waitAfterbuttonClickedCounter += Time.deltaTime;
                    if (Main.waitAfterbuttonClickedCounter > 1)
                    {
                        Main.waitAfterbuttonClicked = false;
                        Main.waitAfterbuttonClickedCounter = 0;
                    }
                }

				// The black panel offset is 20% of the screen height, for example 216 pixels on a
				// 1080-pixel-tall screen.
				topblackPanelOffset = Screen.height*0.2f;
                gamestartCanvas.enabled = false;

                // While either leaderboard is showing, its footer shows "reloading" during a
                // reset, or a countdown to Main.resetDateTime.
                if(globalLeaderboardPanel.activeSelf == true || panelLeaderBoardItems.activeSelf == true)
                {
                    if (Main.resettingBoard == true)
                    {
                        if (globalLeaderboardPanel.activeSelf == true)
                        {
                            globalleaderboardResetText.text = ScriptLocalization.Reloading_Leaderboard;
                        }
                        else
                        {
                            friendleaderboardResetText.text = ScriptLocalization.Reloading_Leaderboard;
                        }
                    }
                    else
                    {
                        // The countdown takes the whole-unit parts of the remaining time. Hours
                        // and minutes below 10 get a leading zero; days always get one. For
                        // example, 2 days 5 hours 7 minutes renders as "Resets in 02d 05h 07m."
                        // with the localised abbreviations.
                        TimeSpan leaderBoardResetDiff = Main.resetDateTime - DateTime.UtcNow;

                        if (globalLeaderboardPanel.activeSelf == true)
                        {
                            if (leaderBoardResetDiff.Hours > 9)
                            {
                                if (leaderBoardResetDiff.Minutes > 9)
                                {
                                    globalleaderboardResetText.text = ScriptLocalization.Resets_in + " 0" + leaderBoardResetDiff.Days + ScriptLocalization.daysAbb + " " + (leaderBoardResetDiff.Hours) + ScriptLocalization.hAbb + " " + (leaderBoardResetDiff.Minutes) + ScriptLocalization.mAbb + ". ";
                                }
                                else
                                {
                                    globalleaderboardResetText.text = ScriptLocalization.Resets_in + " 0" + leaderBoardResetDiff.Days + ScriptLocalization.daysAbb + " " + (leaderBoardResetDiff.Hours) + ScriptLocalization.hAbb + " 0" + (leaderBoardResetDiff.Minutes) + ScriptLocalization.mAbb + ". ";
                                }
                            }
                            else
                            {
                                if (leaderBoardResetDiff.Minutes > 9)
                                {
                                    globalleaderboardResetText.text = ScriptLocalization.Resets_in + " 0" + leaderBoardResetDiff.Days + ScriptLocalization.daysAbb + " 0" + (leaderBoardResetDiff.Hours) + ScriptLocalization.hAbb + " " + (leaderBoardResetDiff.Minutes) + ScriptLocalization.mAbb + ". ";
                                }
                                else
                                {
                                    globalleaderboardResetText.text = ScriptLocalization.Resets_in + " 0" + leaderBoardResetDiff.Days + ScriptLocalization.daysAbb + " 0" + (leaderBoardResetDiff.Hours) + ScriptLocalization.hAbb + " 0" + (leaderBoardResetDiff.Minutes) + ScriptLocalization.mAbb + ". ";
                                }
                            }

                        }
                        else
                        {
                            if (leaderBoardResetDiff.Hours > 9)
                            {
                                if (leaderBoardResetDiff.Minutes > 9)
                                {
                                    friendleaderboardResetText.text = ScriptLocalization.Resets_in + " 0" + leaderBoardResetDiff.Days + ScriptLocalization.daysAbb + " " + (leaderBoardResetDiff.Hours) + ScriptLocalization.hAbb + " " + (leaderBoardResetDiff.Minutes) + ScriptLocalization.mAbb + ".";
                                }
                                else
                                {
                                    friendleaderboardResetText.text = ScriptLocalization.Resets_in + " 0" + leaderBoardResetDiff.Days + ScriptLocalization.daysAbb + " " + (leaderBoardResetDiff.Hours) + ScriptLocalization.hAbb + " 0" + (leaderBoardResetDiff.Minutes) + ScriptLocalization.mAbb + ".";
                                }
                            }
                            else
                            {
                                if (leaderBoardResetDiff.Minutes > 9)
                                {
                                    friendleaderboardResetText.text = ScriptLocalization.Resets_in + " 0" + leaderBoardResetDiff.Days + ScriptLocalization.daysAbb + " 0" + (leaderBoardResetDiff.Hours) + ScriptLocalization.hAbb + " " + (leaderBoardResetDiff.Minutes) + ScriptLocalization.mAbb + ".";
                                }
                                else
                                {
                                    friendleaderboardResetText.text = ScriptLocalization.Resets_in + " 0" + leaderBoardResetDiff.Days + ScriptLocalization.daysAbb + " 0" + (leaderBoardResetDiff.Hours) + ScriptLocalization.hAbb + " 0" + (leaderBoardResetDiff.Minutes) + ScriptLocalization.mAbb + ".";
                                }
                            }

                        }

                        // When days, hours and minutes all reach zero or below, which can be up to
                        // 59 seconds before resetDateTime, both boards are requested once. Setting
                        // resettingBoard switches the text to "reloading" and stops repeat
                        // requests on the following frames.
                        if (leaderBoardResetDiff.Days <= 0 && leaderBoardResetDiff.Hours <= 0 && leaderBoardResetDiff.Minutes <= 0)
                        {
                            Main.resettingBoard = true;

                            mainScriptRef.GetComponent<Main>().getLeaderBoard();
                            mainScriptRef.GetComponent<Main>().getFBLeaderBoard(0);
                        }
                    }
                }


                // The upgrades entry setup starts by restoring a timed stance from preferences.
                // Expiry is therefore checked only when this state is entered, not on every frame.
                if (doOnceStateUpgrades == true)
				{

                    // An active prone stance marks prone as owned and crouch as not owned, and
                    // raises the fuel cap to the stance value. LastFuelTime is seeded with the
                    // current time if the stored string has fewer than 2 characters.
                    if(PlayerPrefs.GetInt("proneStanceOn") == 1)
                    {
                        Main.proneStanceOn = true;
                        Main.StanceOwned[Main.STANCE_PRONE] = 1;
                        Main.StanceOwned[Main.STANCE_CROUCH] = 0;
                        Main.MAX_FUEL_COUNT = Main.maxFuelCountStance;
                        topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString();
                        if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
                        {
                            PlayerPrefs.SetString("LastFuelTime", DateTime.UtcNow.ToString());
                            Main._lastSavedTime = DateTime.UtcNow;
                        }

                       
                        stanceLvlText.text = ScriptLocalization.Prone;

                        DateTime saveTimeData;
                        // The stance's end time is the saved start plus StanceTimer seconds. If
                        // parsing fails, the date defaults to DateTime.MinValue, so the end lies
                        // far in the past and the stance expires below.
                        DateTime.TryParse(PlayerPrefs.GetString("Prone_TimeDateInfo"), out saveTimeData);
                        saveTimeData = saveTimeData.AddSeconds(Main.StanceTimer[Main.STANCE_PRONE]);
                        DateTime nowData = DateTime.UtcNow;

                        TimeSpan difference = saveTimeData.Subtract(nowData);
                        string diffSec;
                        if (difference.Seconds < 10)
                        {
                            diffSec = ":0" + difference.Seconds.ToString();
                        }
                        else
                        {
                            diffSec = ":" + difference.Seconds.ToString();
                        }
                        string diffMin;
                        if (difference.Minutes < 10)
                        {
                            diffMin = ":0" + difference.Minutes.ToString();
                        }
                        else
                        {
                            diffMin = ":" + difference.Minutes.ToString();
                        }
                        // Days are folded into hours, so 1 day 2 h 5 m 9 s shows as "26:05:09".
                        int hour = difference.Hours + (difference.Days * 24);
                        string diffHour;
                        if (hour < 10)
                        {
                            diffHour = "0" + hour.ToString();
                        }
                        else
                        {
                            diffHour = hour.ToString();
                        }
                        stanceProneRightPanelTimerText.text = diffHour + diffMin + diffSec;

                        // The cast truncates toward zero, so 0.6 s left becomes 0 and the expiry
                        // branch already fires.
                        int delta = (int)difference.TotalSeconds;
                        if (delta <= 0)
                        {
                            // On expiry, the stance drops back to standing, the normal fuel cap
                            // returns and the preference is cleared. Both stance buy buttons
                            // reappear, and the ownership change is saved.
                            stanceLvlText.text = ScriptLocalization.Stand;

                            Main.proneStanceOn = false;
                            Main.MAX_FUEL_COUNT = Main.maxFuelCount;
                            topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString();
                            if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
                            {
                                PlayerPrefs.SetString("LastFuelTime", DateTime.UtcNow.ToString());
                                Main._lastSavedTime = DateTime.UtcNow;
                            }

                            PlayerPrefs.SetInt("proneStanceOn", 0);

                            stanceProneRightPanelBuyObject.SetActive(true);
                            stanceCrouchRightPanelBuyObject.SetActive(true);  //activated again when timer expires
                            stanceCrouchRightPanelLockObject.SetActive(false);
                            stanceProneRightPanelTimerText.text = " ";

                            Main.StanceOwned[Main.STANCE_PRONE] = 0;
                            mainScriptRef.SaveStanceOwnedData();
                        }


                    }
                    // Crouch mirrors the prone handling with its own preference, start time and
                    // timer text. If both preferences are 1, this block runs second and its
                    // ownership values win. Its expiry does not touch the energy label here; the
                    // label is rewritten further down.
                    if(PlayerPrefs.GetInt("crouchStanceOn") == 1)
                    {
                        Main.crouchStanceOn = true;
                        Main.StanceOwned[Main.STANCE_PRONE] = 0;
                        Main.StanceOwned[Main.STANCE_CROUCH] = 1;
                        Main.MAX_FUEL_COUNT = Main.maxFuelCountStance;
                        topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString();
                        if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
                        {
                            PlayerPrefs.SetString("LastFuelTime", DateTime.UtcNow.ToString());
                            Main._lastSavedTime = DateTime.UtcNow;
                        }

                        stanceLvlText.text = ScriptLocalization.Crouch;

                        DateTime saveTimeData;
                        DateTime.TryParse(PlayerPrefs.GetString("Crouch_TimeDateInfo"), out saveTimeData);
                        saveTimeData = saveTimeData.AddSeconds(Main.StanceTimer[Main.STANCE_CROUCH]);
                        DateTime nowData = DateTime.UtcNow;

                        TimeSpan difference = saveTimeData.Subtract(nowData);
                        string diffSec;
                        if (difference.Seconds < 10)
                        {
                            diffSec = ":0" + difference.Seconds.ToString();
                        }
                        else
                        {
                            diffSec = ":" + difference.Seconds.ToString();
                        }
                        string diffMin;
                        if (difference.Minutes < 10)
                        {
                            diffMin = ":0" + difference.Minutes.ToString();
                        }
                        else
                        {
                            diffMin = ":" + difference.Minutes.ToString();
                        }
                        int hour = difference.Hours + (difference.Days * 24);
                        string diffHour;
                        if (hour < 10)
                        {
                            diffHour = "0" + hour.ToString();
                        }
                        else
                        {
                            diffHour = hour.ToString();
                        }
                        stanceCrouchRightPanelTimerText.text = diffHour + diffMin + diffSec;

                        int delta = (int)difference.TotalSeconds;
                        if (delta <= 0)
                        {
                            stanceLvlText.text = ScriptLocalization.Stand;
                            Main.MAX_FUEL_COUNT = Main.maxFuelCount;
                            Main.crouchStanceOn = false;
                            PlayerPrefs.SetInt("crouchStanceOn", 0);
                            stanceCrouchRightPanelBuyObject.SetActive(true);
                            stanceProneRightPanelLockObject.SetActive(false);
                            stanceProneRightPanelBuyObject.SetActive(true);
                            stanceCrouchRightPanelTimerText.text = " ";

                            Main.StanceOwned[Main.STANCE_CROUCH] = 0;
                            mainScriptRef.SaveStanceOwnedData();
                        }

                    }

                    // When setRankText is raised, the rank text and slider are refreshed once,
                    // then the flag is cleared. For example, at level 0 with xpRequired[0] = 100
                    // and 40 XP, the text reads "40 / 100 XP" and the slider is 0.4.
                    if (Main.setRankText == true)
                    {
                        if(Main.achievements.levelNumber > 0)
                        {
                            rankXPText.text = Main.GetTotalXP().ToString() + " / " + (Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]).ToString() + " " + ScriptLocalization.XP;
                        }
                        else
                        {
                            rankXPText.text = Main.GetTotalXP().ToString() + " / " + Main.xpRequired[Main.achievements.levelNumber] + " " + ScriptLocalization.XP;
                        }
                        // The slider is the XP held in this level over the level's span, as the
                        // text above shows it.
                        rankXPSlider.value = (float)Main.GetTotalXP() / (float)(Main.xpRequired[Main.achievements.levelNumber] - (Main.achievements.levelNumber > 0 ? Main.xpRequired[Main.achievements.levelNumber - 1] : 0));
                        Main.setRankText = false;
                    }
                    thermalCostText.text = Main.thermalCost.ToString();
                    pillsCostText.text = Main.pillsCostGold[0].ToString();

                    // This runs after both stance checks, so the energy label reflects the fuel
                    // cap left by either expiry.
                    topBarEnergyRemainingText.text = string.Empty + Main.fuelCount + "/" + Main.MAX_FUEL_COUNT;

                    currCamPos = Camera.main.transform.position;
					
					menustate_upgrade_timer = 0.0f;
                    // The leaderboard slides back in only when the premium-currency pop-up is not
                    // about to open over it.
                    if(showPremiumCurrencyPopUpVersusBack == false)
                    {
                        if (globalLeaderboardPanel.activeSelf == true || panelLeaderBoardItems.activeSelf == true || panelInfo.activeSelf == true || panelNoGameCenter.activeSelf == true)
                        {
                            LeaderBoardPanel.GetComponent<Animator>().Play("LBPanelAnim");
                        }
                    }

                    mainBottomObject.GetComponent<Animator>().Play("BottomPanelDownToUp");
                    betaBlockerOnVideo.GetComponent<Animator>().Play("BetaBlockerOutIn");
					topBarCanvasPanelObj.GetComponent<Animator>().Play("TopBarDownAnim");

                    
                    

					// The selected gun index and Main's current gun are both reset to the equipped
					// gun, so a gun browsed earlier is not kept.
					gunSelectionIndex = Main.GetCurrentEquippedGunId();
                    Main.SetCurrentGunId(Main.GetCurrentEquippedGunId());
                    // A pending leaderboard update, a missing PlayerID or a stored Facebook ID
                    // also triggers the promotion check before the panels reload.
                    if ( Main.leaderboardUpdated || Main.globalLeaderboardUpdate || !PlayerPrefs.HasKey("PlayerID") || PlayerPrefs.HasKey("FB_ID") == true)
                    {
                        checkForPromotion();
                        loadLeaderboardPanels();
                        doOnceScrollLeaderboard = true;
                    }
                    // UpgradeTimers starts 1 second after entry.
                    LeanTween.delayedCall(1f, () =>
                    {
                        UpgradeTimers.Start();
                    });

					// During the buy-upgrade tutorial, the bullet upgrade is preselected, and the
					// current and previous hit indexes are set to the same value.
					if(Main.buyUpgradeTutorialOn == true)
					{
						indexOfHit = MENU_BULLET;
						prevHitIndex = indexOfHit;
						SetUpgrade(MENU_BULLET);
					}
                    if (PlayerPrefs.GetInt("GunUnlockedThisGame") == 1)
                    {
                        mainPageArmoryNotification.SetActive(true);
                    }

                    // When any tutorial is active, the main page is shown with the right panel
                    // closed. The top bar is hidden for the rifle and upgrade tutorials, along
                    // with the back button each one uses.
                    if (Main.buyRifleTutorialOn == true || Main.buyUpgradeTutorialOn == true || Main.scopeTutorialOn == true)
                    {
                        if (Main.buyRifleTutorialOn == true || Main.buyUpgradeTutorialOn == true)
                        {
                            topBarCanvasPanelObj.SetActive(false);
                        }
                        if (Main.buyRifleTutorialOn == true)
                        {
                            topBarBackButtonObject.SetActive(false);
                        }
                        if (Main.buyUpgradeTutorialOn == true)
                        {
                            upgradePageBackButton.SetActive(false);
                        }
                        mainPageOn = true;
                        mainBottomObject.SetActive(true);
                        mainBottomObject.GetComponent<Animator>().Play("BottomPanelDownToUp");
                        betaBlockerOnVideo.SetActive(true);
                        rightPanelLockedObj.SetActive(false);
                        rightPanelCanvas.SetActive(false);
                        if(Main.playerStats.GetTotalGamesPlayed() >= Main.numMatchesActivateAchievemnts)
                        {
                            Debug.Log("Enabling mission widget from here 1::"+Main.buyUpgradeTutorialOn+"::"+ Main.buyRifleTutorialOn + "::" + Main.scopeTutorialOn+"::"+Main.showWindDistancetutorial);
                            if (!Main.buyUpgradeTutorialOn && !Main.buyRifleTutorialOn && !Main.scopeTutorialOn && !Main.showWindDistancetutorial)
                                menuAchievementObj.SetActive(true);
                        }


                        // The camera target is the main-page position, and the camera eases there
                        // from its recorded current position.
                        newCamPos = new Vector3(0.81f, 0.77f, 1.95f);
                    }
                    else
                    {
                        // Without a tutorial, the top bar is shown and ad availability is
                        // refreshed before the page is chosen.
                        spawnAnimationDone = true;
                        pregamestartCanvas.enabled = false;
                        topBarCanvasPanelObj.SetActive(true);
                        Main.checkAdAvailable();
                        Main.checkIncentivizedAdAvailable();

                        // Returning from a match opens the armory if a gun was unlocked that game,
                        // and the upgrades page otherwise. The flag is cleared first, so this
                        // happens only on the first entry after a match.
                        if (Main.fromInGameToMenu == true)
						{
                            Main.fromInGameToMenu = false;
                            if (PlayerPrefs.GetInt("GunUnlockedThisGame") == 1)
                            {
                                if (globalLeaderboardPanel.activeSelf == true || panelLeaderBoardItems.activeSelf == true || panelInfo.activeSelf == true || panelNoGameCenter.activeSelf == true)
                                {
                                    LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
                                }
                                armoryObject.SetActive(true);
                                armoryPageOn = true;
                                rightPanelCanvas.SetActive(true);
                                mainPageArmoryNotification.SetActive(false);
                                handleMainArmoryButton();
                            }
                            else
                            {
                                //!<Energy Notification
                                if (PlayerPrefs.GetInt("EnergyTutorial") == 0 && Main.fuelCount < (int)Main.energyPerMatch)
                                {
                                    energyTutorialOn = true;
                                    tutorialBarCanvas.gameObject.SetActive(true);
                                    energyTutorialTimer = 0.0f;
                                    energyTutorialStoredFuelCount = Main.fuelCount;
                                    InGameMenu.setText_Animated(tutorialBarText, ScriptLocalization.Low_energy, 0.02f);
                                }
                                betaBlockerOnVideo.SetActive(false);
                                mainBottomObject.SetActive(false);
                                gearObject.SetActive(false);
                                newUpgradesObject.SetActive(true);
                                armoryObject.SetActive(false);
                                rightPanelCanvas.SetActive(true);
                                upgradesPageOn = true;
                                if (Main.playerStats.GetTotalGamesPlayed() >= Main.numMatchesActivateAchievemnts && !Main.buyUpgradeTutorialOn && !Main.buyRifleTutorialOn && !Main.scopeTutorialOn && !Main.showWindDistancetutorial)
                                    menuAchievementObj.SetActive(true);
                                mainPageOn = false;
                                gearPageOn = false;
                                armoryPageOn = false;
                                if (globalLeaderboardPanel.activeSelf == true || panelLeaderBoardItems.activeSelf == true || panelInfo.activeSelf == true || panelNoGameCenter.activeSelf == true)
                                {
                                    LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
                                }
                                handleMainUpgradesButton();
                                gunSelectionIndex = Main.GetCurrentEquippedGunId();
                                Main.SetCurrentGunId(gunSelectionIndex);
                                // Only the model for the equipped gun id is activated here. Models
                                // of other guns are left as they are.
                                if (gunSelectionIndex == Main.GUN_AP)
                                {
                                    _gun1Obj.SetActive(true);
                                }
                                if (gunSelectionIndex == Main.GUN_SSX)
                                {
                                    _gun2Obj.SetActive(true);
                                }
                                if (gunSelectionIndex == Main.GUN_MM)
                                {
                                    _gun3Obj.SetActive(true);

                                }
                                if (gunSelectionIndex == Main.GUN_WM)
                                {
                                    _gun4Obj.SetActive(true);
                                }
                                if (gunSelectionIndex == Main.GUN_T7)
                                {
                                    _gun5Obj.SetActive(true);

                                }
                                updateGunUpgrades();
                                InitSkins();
                                // The camera is snapped to the upgrades view, and the current and
                                // target positions are both set to it, so no camera move follows.
                                Camera.main.transform.position = new Vector3(0.81f, 0.77f, 1.95f);
                                currCamPos = new Vector3(0.81f, 0.77f, 1.95f);
                                newCamPos = new Vector3(0.81f, 0.77f, 1.95f);
                            }
						}
						else
						{
                            //!<Energy Notification
                            if (PlayerPrefs.GetInt("EnergyTutorial") == 0 && Main.fuelCount < (int)Main.energyPerMatch)
                            {
                                energyTutorialOn = true;
                                tutorialBarCanvas.gameObject.SetActive(true);
                                energyTutorialTimer = 0.0f;
                                energyTutorialStoredFuelCount = Main.fuelCount;
                                InGameMenu.setText_Animated(tutorialBarText, ScriptLocalization.Low_energy, 0.02f);
                            }
                            mainPageOn = true;
                            betaBlockerOnVideo.SetActive(true);
                            mainBottomObject.SetActive(true);
                            mainBottomObject.GetComponent<Animator>().Play("BottomPanelDownToUp");
                            rightPanelLockedObj.SetActive(false);
                            if (Main.playerStats.GetTotalGamesPlayed() >= Main.numMatchesActivateAchievemnts && !Main.buyUpgradeTutorialOn && !Main.buyRifleTutorialOn && !Main.scopeTutorialOn && !Main.showWindDistancetutorial)
                                menuAchievementObj.SetActive(true);
                            rightPanelCanvas.SetActive(false);

                            // Only the target changes here, so the camera moves from its recorded
                            // position to the main-page view.
                            newCamPos = new Vector3(0.81f, 0.77f, 1.95f);
						}

					}

					// The flag is cleared after the setup, so the scope tutorial and premium
					// pop-up handling below run in the same entry frame.
					doOnceStateUpgrades = false;

					// The scope tutorial forces the upgrades page open with the top bar and back
					// button hidden, overriding the page chosen above.
					if(Main.scopeTutorialOn == true)
					{
						topBarCanvasPanelObj.SetActive(false);
                        upgradePageBackButton.SetActive(false);
                        if (globalLeaderboardPanel.activeSelf == true || panelLeaderBoardItems.activeSelf == true || panelInfo.activeSelf == true || panelNoGameCenter.activeSelf == true)
                        {
                            LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
                        }
                        betaBlockerOnVideo.SetActive(false);
                        mainBottomObject.SetActive(false);
                        gearObject.SetActive(false);
                        newUpgradesObject.SetActive(true);
                        armoryObject.SetActive(false);
                        rightPanelCanvas.SetActive(true);
                        upgradesPageOn = true;
                        mainPageOn = false;
                        gearPageOn = false;
                        armoryPageOn = false;
                        handleUpgradeOnSoldierScope();
						
					}

                    // A request left by the versus screen opens the premium-currency shop once.
                    // The back-button and click cooldowns are cleared so the shop can be used
                    // immediately.
                    if(showPremiumCurrencyPopUpVersusBack == true)
                    {
                        showPremiumCurrencyPopUpVersusBack = false;
                        showInsufficientPopup = true;
                        inappGoldBuyText.SetActive(true);
                        Main.backButtonClicked = false;
                        Main.waitAfterbuttonClicked = false;
                        BuyPremiumCurrencyButton();
                        LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
                        SetAdCoinsStatus(true);
                    }

                    CheckIfUpgradeIsOn();
				}
				// The per-frame upgrades update is skipped while addCoinStatus is true. The page's
				// UI and the achievement widget still refresh on every frame.
				if (addCoinStatus == false)
				{
					updateMenuState_Upgrade();
				}
                NewUIUpdate();
                DisplayMenuAchievements();
			}

			// This is a separate if rather than an else if, so if the upgrades handling switched
			// the state to versus, the versus block runs in the same frame.
			if (menuState == MENU_STATE_VS)
			{
                gamestartCanvas.enabled = false;

                if (doOnceStateVersus == true)
				{
					// On entering versus, the pre-game canvas is enabled, and the thermal and
					// pills items are placed at 60% of the screen width (1152 pixels on a
					// 1920-pixel-wide screen). Their y and z are kept.
					pregamestartCanvas.enabled = true;
					doOnceStateVersus = false;
					versusThermalGO.transform.position = new Vector3( Screen.width * 0.6f, versusThermalGO.transform.position.y, versusThermalGO.transform.position.z );
					versusPillsGO.transform.position = new Vector3( Screen.width * 0.6f, versusPillsGO.transform.position.y, versusPillsGO.transform.position.z );

					updateVersusDoOnce();
				}
				if (addCoinStatus == false)
				{
					updateMenuState_Versus();
				}
			}



			// Clicks on the add-coin buttons are recorded as flags and consumed here. Each flag is
			// cleared when read.
			if (menuState == MENU_STATE_UPGRADES || menuState == MENU_STATE_VS)
			{

                if(addCoinsCrossButtonClicked == true)
                {
                    addCoinsCrossButtonClicked = false;
                    SetAdCoinsStatus(false);
                    showInsufficientPopup = false;
                }

                // Buttons 1 to 5 map to indexes 0 to 4. If several flags are set in one frame, the
                // later check wins, so the highest button is kept.
                if (addCoinsButton1Clicked == true)
                {
                    addCoinsButton1Clicked = false;
                    inappbutton = 0;
                }

                if (addCoinsButton2Clicked == true)
                {
                    addCoinsButton2Clicked = false;
                    inappbutton = 1;
                }

                if (addCoinsButton3Clicked == true)
                {
                    addCoinsButton3Clicked = false;
                    inappbutton = 2;
                }

                if (addCoinsButton4Clicked == true)
                {
                    addCoinsButton4Clicked = false;
                    inappbutton = 3;
                }

                if (addCoinsButton5Clicked == true)
                {
                    addCoinsButton5Clicked = false;
                    inappbutton = 4;
                }
				// A value of −1 in inappbutton means nothing is pending. A pending index is stored
				// on Main with the store loading flag set, and then reset to −1.
				if(inappbutton != -1)
				{
					Main.storeLoading = true;
                    string inAppItemIndex = string.Empty + inappbutton;
					Main.inAppPurchaseItem = inappbutton;
                    if (Application.platform == RuntimePlatform.Android) //phone
                    {

                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer) //Ipad
                    {

                    }
					inappbutton = -1;
				}
				// On the gear page, the counter grows each frame. When the stance option is the
				// hit index, the crouch-animation flag is set and more than 1 second has passed,
				// the soldier crouches once and the counter restarts.
				if (gearPageOn)
				{
					playCrouchStanceCounter += Time.deltaTime;

					if (indexOfHit == MENU_STANCE && playCrouchAnim && (playCrouchStanceCounter > 1))
					{
                        standShadow.SetActive(false);
                        crouchShadow.SetActive(true);
                        soldierObj.GetComponent<Animator>().CrossFade("crouchidle", 0.1f);
                        playCrouchAnim = false;
                        playCrouchStanceCounter = 0.0f;
                    }
				}


                if (menuState == MENU_STATE_VS)
                {
                    // While neither kind of match has started, the time on the versus screen is
                    // counted. The timeout is 5 s in the editor, 30 s on mobile data, and 20 s on
                    // a local network or any other reachability.
                    if (Main.multiPlayerMatchOn == false && Main.singlePlayerMatchOn == false)
                    {
                        Main.waitTimerVersusScreen += Time.deltaTime;
                        int waitTimeCheck = 20;
                        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)//editor
                        {
                            waitTimeCheck = 5;
                        }
                        else
                        {
                            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                            {
                                waitTimeCheck = 20;
                            }
                            else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                            {
                                waitTimeCheck = 30;
                            }
                        }

                        // On timeout, the search falls back to single player: the back button is
                        // hidden, the disconnect message is suppressed and the multiplayer room is
                        // left.
                        if (Main.waitTimerVersusScreen > waitTimeCheck)
                        {
                            Main.waitTimerVersusScreen = 0.0f;
                            showSinglePlayerDataTimer = 0.0f;
                            Main.multiPlayerMatchOn = false;
                            Main.singlePlayerMatchOn = true;
                            versusPageBackButton.SetActive(false);
                            Main.displayOpponentDisconnectedMsg = false;
                            mainScriptRef.leaveRoom(Main.LEAVEROOM_FROM_SINGLEPLAYER);
                        }

                    }

                    // While a multiplayer match is pending, the stuck timer runs. The opponent's
                    // rank badge is shown once Main signals that it can be loaded.
                    if (Main.multiPlayerMatchOn == true)
                    {
                        multiPlayerMatchOnStuckTimer += Time.deltaTime;
                        if (Main.loadOpponentBadge == true)
                        {
                            Main.loadOpponentBadge = false;
                            vsScreenOpponentRankIconTexture.gameObject.SetActive(true);
                            vsScreenOpponentRankIconTexture.GetComponentInChildren<RawImage>().texture = rankTextures[Main.opponentLevelNumber];
                        }
                        // The match starts only when the opponent is ready and the message has
                        // been received. The start time shifts by 3 seconds when the devices
                        // differ: with matchStartTime 5, a high-end player facing a low-end
                        // opponent waits until the shared counter passes 8, and the reverse case
                        // passes 2.
                        if (Main.multiplayerStatusID >= Main.OPPONENT_READY && Main.rMessageReceived) // dont change this check
                        {
                            versusPageBackButton.SetActive(false);
                            float waitAdditionalTimeBasedOnConnectingDeviceMatch = Main.matchStartTime;
                            if (Main.opponentDeviceStr == "lowend" && Main.playerDeviceStr == "highend")
                            {
                                waitAdditionalTimeBasedOnConnectingDeviceMatch = waitAdditionalTimeBasedOnConnectingDeviceMatch + 3.0f;
                            }
                            if (Main.opponentDeviceStr == "highend" && Main.playerDeviceStr == "lowend")
                            {
                                waitAdditionalTimeBasedOnConnectingDeviceMatch = waitAdditionalTimeBasedOnConnectingDeviceMatch - 3.0f;
                            }

                            if (Main.commonMatchTimerCounter > waitAdditionalTimeBasedOnConnectingDeviceMatch)
                            {
                                // Before the loading scene opens, the scene's objects are
                                // destroyed, unused assets are unloaded and a collection is
                                // forced. MultiPlayer is set as the scene to load, and
                                // matchStartTime is pushed to 1e9 so the start check cannot pass
                                // again.
                                Main.multiPlayerMatchOn = false;
                                Main.SetLoadingOn(true);
                                mainScriptRef.SetSinglePlayer(false);
                                Main.matchStartTime = 1000000000;
                                DestroyAllObjectsInScene();
                                Resources.UnloadUnusedAssets();
                                System.GC.Collect();
                                loadingCanvas.gameObject.SetActive(true);
                                LoadManager.sceneToLoad = "MultiPlayer";
                                Application.LoadLevel("LoadingScene");
                                Main.multiplayerStatus = ScriptLocalization.Matchmaking_in_progress;

                                Main.logEvent("MultiplayerMatch");

                                showPlayerDisconnectedMessage = false; // clear timer data
                                showPlayerDisconnectedMessageTimeCounter = 0.0f; // reset timer data
                                showPlayerDisconnectedDisplayCount = 0; // reset timer data

                                Main.rMessageReceived = false;
                            }
                        }
                        else
                        {
                            // If the opponent is not ready within 30 seconds of this timer
                            // starting, the match falls back to single player in the same way as
                            // the versus timeout.
                            if (multiPlayerMatchOnStuckTimer > 30.0f)
                            {
                                Debug.Log("MPT : Multiplayer Timer > 30 So Multiplayer False SP true");
                                multiPlayerMatchOnStuckTimer = 0.0f;
                                showSinglePlayerDataTimer = 0.0f;
                                Main.multiPlayerMatchOn = false;
                                Main.singlePlayerMatchOn = true;
                                mainScriptRef.leaveRoom(Main.LEAVEROOM_FROM_SINGLEPLAYER);
                            }
                        }
                    }
                    else if (Main.singlePlayerMatchOn == true && MULTIPLAYER_ONLY == false)
                    {
                        showSinglePlayerDataTimer += Time.deltaTime;
                        if (showSinglePlayerDataTimer < 2.0f)
                        {
                            calculateWinsPlayedForSinglePlayer = true;
                            if (showSinglePlayerDataTimer < 1.0f)
                            {
                                Main.SetMultiPlayerStatusId(Main.PLAYER_CONNECTED);
                                Main.multiplayerStatus = ScriptLocalization.Fetching_profile;
                            }
                            else
                            {
                                Main.SetMultiPlayerStatusId(Main.HANDSHAKING);
                                Main.multiplayerStatus = ScriptLocalization.Handshaking_with_Opponent;
                            }
                        }
                        else if (showSinglePlayerDataTimer < 4.0f)
                        {
                            if (calculateWinsPlayedForSinglePlayer == true)
                            {
                                Main.dataReceived = true;
                                calculateWinsPlayedForSinglePlayer = false;
                                // The opponent gets a random name and stats drawn from the
                                // player's own. Random.Range on ints excludes its maximum, so the
                                // level is the player's level or one below it; level 0 gives a
                                // level-0 opponent.
                                Main.opponentName = getRandomName();
                                Main.SetMultiPlayerStatusId(Main.OPPONENT_READY);
                                Main.multiplayerStatus = ScriptLocalization.Opponent_Ready__Let_s_rock_;
                                int p_totalGamesPlayed = Main.playerStats.GetTotalGamesPlayed();
                                int p_totalWins = Main.playerStats.GetTotalWins();
                                int p_totalKills = Main.playerStats.GetTotalKills();
                                if (Main.achievements.levelNumber > 0)
                                {
                                    Main.opponentLevelNumber = UnityEngine.Random.Range(Main.achievements.levelNumber - 1, Main.achievements.levelNumber + 1);
                                }
                                else
                                {
                                    Main.opponentLevelNumber = 0;
                                }
                                vsScreenOpponentRankIconTexture.gameObject.SetActive(true);
                                vsScreenOpponentRankIconTexture.GetComponentInChildren<RawImage>().texture = rankTextures[Main.opponentLevelNumber];
                                // Up to 10 games played gives the opponent 8 or 9. Otherwise, it
                                // gets between p−5 and p+9. For example, 30 games played yields 25
                                // to 39.
                                if (p_totalGamesPlayed <= 10)
                                {
                                    Main.opponentTotalPlayed = UnityEngine.Random.Range(8, 10);
                                }
                                else
                                {
                                    Main.opponentTotalPlayed = UnityEngine.Random.Range(p_totalGamesPlayed - 5, p_totalGamesPlayed + 10);
                                }
                                // Wins are drawn below the opponent's game count: 1 to played−1
                                // for players with up to 10 wins, otherwise from wins−5 upward.
                                // For example, with 12 wins and 28 games drawn, the result is 7 to
                                // 27. Kills are twice the wins.
                                if (p_totalWins <= 10)
                                {
                                    Main.opponentTotalWins = UnityEngine.Random.Range(1, Main.opponentTotalPlayed);
                                }
                                else
                                {
                                    Main.opponentTotalWins = UnityEngine.Random.Range(p_totalWins - 5, Main.opponentTotalPlayed);
                                }
                                Main.opponentTotalKills = Main.opponentTotalWins * 2;
                            }

                        }
                        else
                        {
                            // After 4 seconds, the single-player match is loaded the same way as a
                            // multiplayer one, with single-player mode set on mainScriptRef. The
                            // versus wait timer and the disconnect message state are reset.
                            Main.SetLoadingOn(true);
                            Main.singlePlayerMatchOn = false;
                            mainScriptRef.SetSinglePlayer(true);
                            Main.waitTimerVersusScreen = 0.0f;
                            DestroyAllObjectsInScene();
                            Resources.UnloadUnusedAssets();
                            System.GC.Collect();
                            loadingCanvas.gameObject.SetActive(true);
                            Main.logEvent("SingleplayerMatch");
                            LoadManager.sceneToLoad = "MultiPlayer";
                            Application.LoadLevel("LoadingScene");

                            showPlayerDisconnectedMessage = false; // clear timer data
                            showPlayerDisconnectedMessageTimeCounter = 0.0f; // reset timer data
                            showPlayerDisconnectedDisplayCount = 0; // reset timer data
                        }

                    }
                }
			}
	}


}
