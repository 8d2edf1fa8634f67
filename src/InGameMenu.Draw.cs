/*
 * Runs the in-game HUD once per frame: Draw first waits for the level to load, then hands control
 * to the tutorial while one is running, handles opponent and player disconnect messages with timed
 * exits, and runs the multiplayer rematch countdown. After that, while no result screen is up, it
 * switches HUD buttons between the normal, binocular and scope views and plays the round-end win
 * or loss popup and the reload indicator. State passes between frames through static flags on Main
 * (exitToMenu, readyForRematch and the tutorial flags), through fields on multiplayerScriptRef,
 * and through class fields such as transitionTimer, fromBinoToScope and fromScopeToBino.
 * DrawIncreDecreAnim and DrawIncreAnim step five staggered height offsets, and DrawWindPointer
 * advances a wrap-around timer whose period depends on the wind offset. The achievement helpers
 * forward to Main.achievements when its display flags are set.
 */
using System;
using UnityEngine;
using UnityEngine.iOS;
using I2.Loc;
using UnityEngine.UI;


public partial class InGameMenu : MonoBehaviour {
	/// <summary>
	/// Every timer here grows by Time.deltaTime, so the method expects one call per frame. Its
	/// early returns decide which later sections run: the tutorial, a pending rematch, an exit to
	/// menu and the round-start phase each stop the rest of the frame.
	/// </summary>
	public void Draw()
	{
        // Until the level finishes loading, nothing is drawn and no timer advances.
        if (!multiplayerScriptRef.IsLevelLoadComplete())
        {
            return;
        }

        // While either tutorial flag is set, only the tutorial HUD runs. The return at the end of
        // this block skips all normal HUD logic.
        if(Main.tutorialOn || Main.tutorialFirstPlayOn)
        {
            TutorialDraw();
            // Once delayScopeDisplay is set, the scope closes after more than 0.2 s, which is
            // about 12 to 13 frames at 60 fps. Then every tutorial flag is cleared and the view
            // goes back to binoculars.
            if(delayScopeDisplay)
            {
                delayScopeDisplayTimer += Time.deltaTime;
                if(delayScopeDisplayTimer > 0.2f)
                {
                    inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
                    scopeUpgradesCanvas.GetComponent<Animator>().Play("ScopeUpgradeSetOff");
                    Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);
                    delayScopeDisplayTimer = 0.0f;
                    delayScopeDisplay = false;
                    tutorialMajorCanvas.gameObject.SetActive(false);
                    // The back button is shown only when tutorialFirstPlayOnEnd is false, so
                    // setting it true here keeps that button hidden in the later checks.
                    Main.tutorialFirstPlayOnEnd = true;
                    Main.tutorialOn = false;
                    Main.tutorialFirstPlayOn = false;
                    multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
                }
            }
            return;
        }
        // Disconnect messages are handled only while the result screen is off.
        if (!Main.GetIsResultScreenOn())
        {
            // The opponent's disconnect forces the binocular view and closes the scope and intel
            // panels. It then counts how long the message has been shown.
            if (Main.displayOpponentDisconnectedMsg)
            {
                multiplayerDisconnectedObj.SetActive(true);
                multiplayerWaitTextObj.SetActive(false);

                multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
                scopeUpgradesCanvas.gameObject.SetActive(false);
                intelCanvas.gameObject.SetActive(false);
                Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);

                // The text depends on the state: a pending rematch shows the opponent-disconnected
                // text; otherwise a paused application shows Disconnected and anything else shows
                // DisconnectedText.
                if (Main.readyForRematch)
                {
                    multiplayerDisconnectedText.text = ScriptLocalization.Opponent_disconnected;
                }
                else
                {
                    if (applicationIsPause)
                    {
                        multiplayerDisconnectedText.text = ScriptLocalization.Disconnected;
 	                }
                    else
                    {
                      multiplayerDisconnectedText.text = ScriptLocalization.DisconnectedText;
                    }
                }

                // This counter builds up across frames. It is reset only in the branch for no
                // round in progress.
                Main.opponentDisconnectedMsgTimerCounter += Time.deltaTime;


                // Inside a started round, the game leaves for the menu once the message has been
                // up for more than 10 s. The counter and the message flag are not cleared in this
                // branch.
                if (multiplayerScriptRef.roundStarted)
                {
                    if (Main.opponentDisconnectedMsgTimerCounter > 10.0f)
                    {
                        Main.logEvent("OPPONENT DISCONNECTED FROM INGAME");
                        Main.exitToMenu = true;
                        Main.readyForRematch = false;
                        Main.opponentReadyForRematch = false;
                    }
                }
                else
                {
                    // Outside a round, the message is dismissed after 3 s and the game is reset.
                    // It exits to the menu only if a rematch was pending.
                    if (Main.opponentDisconnectedMsgTimerCounter > 3.0f)
                    {
                        Main.opponentDisconnectedMsgTimerCounter = 0.0f;
                        Main.displayOpponentDisconnectedMsg = false;

                        multiplayerDisconnectedObj.SetActive(false);
                        multiplayerWaitTextObj.SetActive(false);

                        if (Main.readyForRematch || multiplayerScriptRef.roundStarted)
                        {
                            Main.logEvent("OPPONENT DISCONNECTED FROM INGAME");
                            Main.exitToMenu = true;
                            Main.readyForRematch = false;
                            Main.opponentReadyForRematch = false;
                        }
                        multiplayerScriptRef.resetGame();
                    }
                }
            }

            // The player's own disconnect always ends in an exit to the menu after more than 5 s.
            // The counter and the flag are cleared in that same step.
            if (Main.displayPlayerDisconnectedMsg)
            {
                multiplayerDisconnectedObj.SetActive(true);
                multiplayerWaitTextObj.SetActive(false);

                scopeUpgradesCanvas.gameObject.SetActive(false);
                intelCanvas.gameObject.SetActive(false);
                Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);

                multiplayerDisconnectedText.text = ScriptLocalization.Disconnected;

                Main.playerDisconnectedMsgTimerCounter += Time.deltaTime;

                if (Main.playerDisconnectedMsgTimerCounter > 5.0f)
                {
                    Main.playerDisconnectedMsgTimerCounter = 0.0f;
                    Main.displayPlayerDisconnectedMsg = false;
                    Main.logEvent("PLAYER DISCONNECTED FROM INGAME");
                    Main.exitToMenu = true;

                    multiplayerDisconnectedObj.SetActive(false);
                    multiplayerWaitTextObj.SetActive(false);
                }
            }
        }

        float leftAdjustment = 0.0f;
        float topAdjustment = 0.0f;
        // The single-player branch does nothing here, so the rematch handling below applies to
        // multiplayer only.
        if (mainScriptRef.GetIsSinglePlayerOn())
        {
        }
        else
        {
            // While a rematch is pending, only the wait text and countdown are drawn. The return
            // at the end of this block skips the rest of the HUD.
            if (Main.readyForRematch)
            {
                multiplayerWaitTextObj.SetActive(true);
                multiplayerScriptRef.missionpanelRoundObj.SetActive(false);
                multiplayerText.text = ScriptLocalization.Waiting_for_Opponent;

                // In the editor, the opponent counts as ready at once, so the countdown runs
                // without a second player.
                if (Application.platform == RuntimePlatform.OSXEditor ||
                  Application.platform == RuntimePlatform.WindowsEditor)
                {
                    Main.opponentReadyForRematch = true;
                }

                if (Main.opponentReadyForRematch)
                {
                    // The countdown starts from the 5.0 restored below and is shown floored. After
                    // 2.3 s it reads 2. When it drops below zero the match starts and the timer
                    // goes back to 5, so the display reads 5 on that same frame.
                    Main.readyMatchTimer -= Time.deltaTime;
                    if (Main.readyMatchTimer < 0.0f)
                    {

                        // Starting a rematch subtracts energyPerMatch, truncated to int, from
                        // fuelCount and saves the result under TotalFuel.
                        Main.fuelCount -= (int)Main.energyPerMatch;
                        PlayerPrefs.SetInt("TotalFuel", Main.fuelCount);

                        // GetString returns an empty string for a missing key. When the stored
                        // LastFuelTime has one character or fewer, the current UTC time is stored
                        // there and also kept in Main._lastSavedTime.
                        if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
                        {
                            PlayerPrefs.SetString("LastFuelTime", DateTime.UtcNow.ToString());
                            Main._lastSavedTime = DateTime.UtcNow;
                        }

                        // The energy-decrease label stays visible for 2 s and is then hidden by a
                        // LeanTween delayed call.
                        multiplayerScriptRef.energyDecreText.gameObject.SetActive(true);
                        LeanTween.delayedCall(2.0f, () =>
                            {
                                multiplayerScriptRef.energyDecreText.gameObject.SetActive(false);
                            });

                        // All rematch flags are cleared and the countdown is rearmed.
                        // setEnemyPosition and reMatchIsOn are left set for other code to act on.
                        Main.readyMatchTimer = 5.0f;
                        Main.readyForRematch = false;
                        Main.opponentReadyForRematch = false;
                        multiplayerScriptRef.setEnemyPosition = true;
                        multiplayerDisconnectedObj.SetActive(false);
                        multiplayerWaitTextObj.SetActive(false);
                        Main.reMatchIsOn = true;

                    }
                    int value = Mathf.FloorToInt(Main.readyMatchTimer);
                    multiplayerTimerText.text = value.ToString();

                }
                return;
            }
        }
        // After an exit to the menu has been requested, nothing below runs.
        if (Main.exitToMenu)
        {
            return;
        }
        if (!Main.GetIsResultScreenOn())
        {
            // While the round-start phase is active, the gun model is shown again from round 2
            // onward. In round 1 the camera is asked to set its position instead.
            if (multiplayerScriptRef.roundStarted)
            {
                if (multiplayerScriptRef.roundCount > 1)
                {
                    if (multiplayerScriptRef.GetPlayerGunModel().activeSelf == false)
                    {
                        multiplayerScriptRef.GetPlayerGunModel().SetActive(true);
                    }
                }
                else
                {
                    Camera.main.GetComponent<MultiPlayerCamera>().SetDoOnceSetCameraPosition();

                }

                // This timer measures the round-start phase. In multiplayer, the game exits to the
                // menu if the phase lasts more than 15 s.
                multiplayerScriptRef.roundCenterWaitTimer += Time.deltaTime;

                int doorWaitTimer = 3;

                // In single player, continueFromMisionScreen stays set for every frame of this
                // phase and is cleared when the phase ends.
                if (mainScriptRef.GetIsSinglePlayerOn())
                {
                    Main.continueFromMisionScreen = true;
                }
                else
                {
                    if (multiplayerScriptRef.roundCenterWaitTimer > 15.0f)
                    {
                        Main.logEvent("EXIT TO MAIN MENU");
                        Main.exitToMenu = true;
                    }
                }

                if (multiplayerScriptRef.roundCount == 1)
                {
                    doorWaitTimer = 4;
                }

                doorWaitTimer = 2;
                // With doorWaitTimer at 2 here, the phase ends on the first frame after 2 s. The
                // popup canvas opens, the eliminated panel hides, and roundStarted goes false.
                if (multiplayerScriptRef.roundCenterWaitTimer > doorWaitTimer)
                {
                    Main.continueFromMisionScreen = false;
                    inGamePopupCanvas.gameObject.SetActive(true);
                    targetEliminatedObject.SetActive(false);
                    multiplayerScriptRef.SetRoundStarted(false);
                }


                // The return keeps all view-specific HUD code from running during the round-start
                // phase.
                showBinocularImage = false;
                return;
            }
            // currentViewId is tested separately for each view. If a Display call changes the
            // view, a later block can also run in the same frame.
            if (multiplayerScriptRef.currentViewId == multiplayerScriptRef.NORMAL_VIEW)
            {
                DisplayNormalView();
            }

            // The binocular view hides the fire, zoom-out and steady-pill controls. Only the
            // steady-pill variant that matches steadyPillOn is hidden.
            if (multiplayerScriptRef.currentViewId == multiplayerScriptRef.BINOCULOR_VIEW)
            {
                if (!Main.tutorialOn)
                {
                    panelFireButtonObj.SetActive(false);
                    fireRateImage.enabled = false;

                    panelZoomOutButtonObj.SetActive(false);

                    if (Main.steadyPillOn == true)
                    {
                        panelSteadyPillButtonObjHB.SetActive(false);
                    }
                    else
                    {
                        panelSteadyPillButtonObj.SetActive(false);
                    }
                }
                // Setting fromBinoToScope makes the next switch to the scope run its 1 s
                // transition before the fire controls appear.
                fromBinoToScope = true;

                DisplayBinocularView();

                // After a switch back from the scope, the gun model reappears after 0.2 s if the
                // camera is not on the player and no close animation is playing. After 1 s the
                // scope and thermal buttons return, but only when no result screen is on.
                if (fromScopeToBino)
                {
                    transitionTimer += Time.deltaTime;
                    if (transitionTimer > 0.2f && !Main.GetCameraOnPlayer() && !Camera.main.GetComponent<MultiPlayerCamera>().GetCameraCloseAnim())
                    {
                        multiplayerScriptRef.GetPlayerGunModel().SetActive(true);
                    }
                    if (transitionTimer > 1.0f)
                    {
                        transitionTimer = 0.0f;
                        fromScopeToBino = false;
                        if (!Main.tutorialOn)
                        {
                            SetDoOnceWindDistLinesPosition(false);


                            if (Main.GetIsResultScreenOn() == false)
                            {
                                
                                thermalButton.SetActive(true);
    
                                panelScopeButtonObj.SetActive(true);

                            }
                            // The back button returns only when no tutorial flag is set and no
                            // reload is running.
                            if (!Main.tutorialOn && !Main.buyRifleTutorialOn && !Main.showWindDistancetutorial && !Main.tutorialFirstPlayOnEnd)
                            {
                                if (!multiplayerScriptRef.reload)
                                {
                                    panelBackButtonObj.SetActive(true);
                                }
                            }
                        }

                    }
                }
            }

            // The scope view hides the binocular buttons and sets fromScopeToBino, which mirrors
            // the binocular branch.
            if (multiplayerScriptRef.currentViewId == multiplayerScriptRef.SCOPE_VIEW)
            {
                if (!Main.tutorialOn)
                {
                    panelScopeButtonObj.SetActive(false);
                    panelBackButtonObj.SetActive(false);
                    thermalButton.SetActive(false);

                }
                fromScopeToBino = true;

                DisplayScopeView();

                // One second after entering the scope, the fire and zoom-out buttons appear. The
                // matching steady-pill button also appears with the current pill count, and the
                // other variant is hidden.
                if (fromBinoToScope)
                {
                    transitionTimer += Time.deltaTime;

                    if (transitionTimer > 1.0f)
                    {
                        transitionTimer = 0.0f;
                        fromBinoToScope = false;
                        if (!Main.tutorialOn)
                        {
                            panelFireButtonObj.SetActive(true);

                            panelZoomOutButtonObj.SetActive(true);

                            if (Main.steadyPillOn == true)
                            {
                                panelSteadyPillButtonObjHB.SetActive(true);
                                sparkObj.SetActive(true);
                                steadyPillTextHB.text = Main.GetTotalPills().ToString();
                                panelSteadyPillButtonObj.SetActive(false);
                            }
                            else
                            {
                                panelSteadyPillButtonObj.SetActive(true);
                                steadyPillText.text = Main.GetTotalPills().ToString();
                                panelSteadyPillButtonObjHB.SetActive(false);

                            }
                        }


                    }
                }
            }


            // The rifle tutorial tip stays up for 5 s while no round is starting. After that,
            // showTutorialTip goes false and the canvas is hidden.
            if (Main.buyRifleTutorialOn && !multiplayerScriptRef.GetRoundStarted() && showTutorialTip)
            {

                tutorialMajorCanvasRifle.gameObject.SetActive(true);
                


                tutorialTipTimer += Time.deltaTime;
                if (tutorialTipTimer > 5.0f)
                {
                    tutorialTipTimer = 0.0f;
                    showTutorialTip = false;
                    tutorialMajorCanvasRifle.gameObject.SetActive(false);
                }
                float height = Screen.width * 0.6f;
                float width = Screen.height * 0.07f;
                float displayTutorialAdjust = 0.0f;
                float displayTutorialAdjust2 = 0.0f;
                float displayTutorialAdjustY = 0.0f;
                float displayTutorialAdjustY2 = 0.0f;
                // The offsets depend on deviceAspectRatio, and _IPHONE5 keeps all of them at zero.
                // For example, on an iPad with Screen.height 1536, Y is -1536*0.12 = -184.32 and
                // Y2 is -184.32 + 107.52 = -76.8.
                if (Main.deviceAspectRatio == Main._IPAD)
                {
                    displayTutorialAdjustY = -Screen.height * (0.35f - 0.23f);
                    displayTutorialAdjustY2 = displayTutorialAdjustY + Screen.height * (0.12f - 0.05f);
                    displayTutorialAdjust = Screen.width * 0.005f;
                }
                else if (Main.deviceAspectRatio == Main._IPHONE5)
                {

                }
                else if (Main.deviceAspectRatio == Main._IPHONE4S)
                {
                    displayTutorialAdjustY = -Screen.height * 0.05f;
                    displayTutorialAdjustY2 = displayTutorialAdjustY + Screen.height * 0.045f;
                    displayTutorialAdjust = Screen.width * 0.005f;
                }

                // doOnceSpotEnemy limits the slide-in to one run. The image starts at x -1800 and,
                // after a 0.3 s delay, eases to -950 over 0.7 s. The text is blanked first and
                // then animated to Tutorial_1 after 1 s.
                if (!doOnceSpotEnemy)
                {
                    RawImage msgTutorial = tutorialMajorCanvasRifle.GetComponentInChildren<RawImage>();

                    GameObject tempObj = msgTutorial.gameObject;
                    Vector3 displayObjLocalPos = tempObj.transform.localPosition;
                    tempObj.transform.localPosition = new Vector3(-1800.0f, displayObjLocalPos.y, displayObjLocalPos.z);
                    LeanTween.moveLocalX(tempObj, -950.0f, 0.7f).setDelay(0.3f).setEase(LeanTweenType.easeInOutQuad);

                    setText_Animated(tutorialMajorTextRifle, "  ", 0.02f);

                    LeanTween.delayedCall(1.0f, () =>
                    {
                        setText_Animated(tutorialMajorTextRifle, ScriptLocalization.Tutorial_1, 0.02f);
                    });

                    doOnceSpotEnemy = true;
                }

            }
            // The intel-area timer builds up for as long as showIntelArea stays set.
            if (showIntelArea)
            {
                showIntelAreaTimeCounter += Time.deltaTime;
            }


            if (Main.tutorialContinue)
            {
                TutorialContinueUpdate();
            }
            DrawHealthBars();


            // rankAdjust changes only in the loss branch, and only on an iPad.
            float rankAdjust = 0.0f;
           
            // The round-end popup runs on one counter. A loss shows from 3 s and a win from 1 s,
            // and both close at 4 s, so a loss stays up for 1 s and a win for 3 s.
            if (multiplayerScriptRef.displayWinMessage)
            {
                crossHairRI.gameObject.SetActive(false);
                multiplayerScriptRef.displayWinMessageCounter += Time.deltaTime;


                if (multiplayerScriptRef.opponentWon && multiplayerScriptRef.displayWinMessageCounter >= 3.00f)
                {
                    targetEliminatedHeadingText.text = ScriptLocalization.You_got_killed;
                    inGamePopupCanvas.gameObject.SetActive(true);
                    // The scale-in effect plays only while the panel is still inactive. The panel
                    // is activated right after, so the effect plays once per popup.
                    if (!targetEliminatedObject.activeSelf)
                    {
                        UIEffects.scaleElementFromZero(targetEliminatedHeadingText.gameObject, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), 0.8f, 0.0f);
                        UIEffects.scaleElementFromZero(targetEliminatedText.gameObject, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, 0.0f);
                    }

                    targetEliminatedObject.SetActive(true);
                    panelScopeButtonObj.SetActive(false);
                    thermalButton.SetActive(false);
                    panelFireButtonObj.SetActive(false);
                    fireRateImage.enabled = false;
                    panelZoomOutButtonObj.SetActive(false);
                    panelSteadyPillButtonObj.SetActive(false);
                    panelSteadyPillButtonObjHB.SetActive(false);
                    playerHealthBarObj.SetActive(false);
                    enemyHealthBarObj.SetActive(false);
                    panelBackButtonObj.SetActive(false);
                    intelCanvas.gameObject.SetActive(false);
                    scopeUpgradesCanvas.gameObject.SetActive(false);
                    Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);
                    // Seconds are truncated and split into minutes and seconds. For example, 75.8
                    // becomes 75, which shows as 01:15, and 7 shows as 00:07. The extra 0 pads
                    // seconds below 10.
                    int killSeconds = (int)Main.opponentKillTime;
                    int min1 = 0;
                    int sec1 = killSeconds;
                    if (killSeconds > 59)
                    {
                        min1 = killSeconds / 60;
                        sec1 = killSeconds - (min1 * 60);
                    }
                    if (Main.deviceAspectRatio == Main._IPAD)
                    {
                        rankAdjust = -Screen.height * 0.032f;
                    }
                    if (sec1 < 10)
                    {

                        targetEliminatedText.text = "0" + (min1).ToString("F0") + ":0" + sec1.ToString();
                    }
                    else
                    {
                        targetEliminatedText.text = "0" + (min1).ToString("F0") + ":" + sec1.ToString();
                    }

                }
                if (multiplayerScriptRef.playerWon && multiplayerScriptRef.displayWinMessageCounter >= 1.00f)
                {
                    crossHairRI.gameObject.SetActive(false);
                    targetEliminatedHeadingText.text = ScriptLocalization.Target_eliminated;
                    inGamePopupCanvas.gameObject.SetActive(true);
                    if (!targetEliminatedObject.activeSelf)
                    {
                        UIEffects.scaleElementFromZero(targetEliminatedHeadingText.gameObject, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), 0.8f, 0.0f);
                        UIEffects.scaleElementFromZero(targetEliminatedText.gameObject, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), 1.0f, 0.0f);
                    }
                    
                    targetEliminatedObject.SetActive(true);

                    panelScopeButtonObj.SetActive(false);
                    thermalButton.SetActive(false);
                    panelFireButtonObj.SetActive(false);
                    fireRateImage.enabled = false;
                    panelZoomOutButtonObj.SetActive(false);
                    panelSteadyPillButtonObj.SetActive(false);
                    panelSteadyPillButtonObjHB.SetActive(false);
                    playerHealthBarObj.SetActive(false);
                    enemyHealthBarObj.SetActive(false);
                    panelBackButtonObj.SetActive(false);
                    intelCanvas.gameObject.SetActive(false);
                    scopeUpgradesCanvas.gameObject.SetActive(false);
                    Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);


                    // The win time is formatted the same way from playerShotTime. For example,
                    // 59.9 s becomes 59 and shows as 00:59.
                    int shotSeconds = (int)Main.playerShotTime;
                    int min = 0;
                    int sec = shotSeconds;
                    if (shotSeconds > 59)
                    {
                        min = shotSeconds / 60;
                        sec = shotSeconds - (min * 60);
                    }
                    if (sec < 10)
                    {
                        targetEliminatedText.text = "0" + (min).ToString("F0") + ":0" + sec.ToString();
                    }
                    else
                    {
                        targetEliminatedText.text = "0" + (min).ToString("F0") + ":" + sec.ToString();
                    }

                }

                // At 4 s the game is reset, the ragdoll is turned off and the popup is cleared.
                // The scope, thermal and back buttons and the health bars are restored under the
                // same conditions as after a view transition.
                if (multiplayerScriptRef.displayWinMessageCounter >= 4.0f)
                {
                    multiplayerScriptRef.resetGame();
                    multiplayerScriptRef.GetComponent<MultiplayerScript>().setRagDoll(false);

                    multiplayerScriptRef.displayWinMessage = false;
                    multiplayerScriptRef.displayWinMessageCounter = 0.0f;

                    targetEliminatedObject.SetActive(false);
                    if (Main.GetIsResultScreenOn() == false)
                    {
                        
                        panelScopeButtonObj.SetActive(true);
                        thermalButton.SetActive(true);
                    }
                    if (!Main.tutorialOn && !Main.buyRifleTutorialOn && !Main.showWindDistancetutorial && !Main.tutorialFirstPlayOnEnd)
                    {
                        if (!multiplayerScriptRef.reload)
                        {
                            panelBackButtonObj.SetActive(true);
                        }

                    }
                    playerHealthBarObj.SetActive(true);
                    enemyHealthBarObj.SetActive(true);
                }
            }


            // The reload indicator is updated only when no scope animation after firing and no gun
            // jerk is running.
            if (multiplayerScriptRef.scopeAnimAfterFire == false && multiplayerScriptRef.GetCameraGunJerkAfterShoot() == false)
            {
                // The indicator appears only while reloading in the binocular view, placed on the
                // scope button. On its first frame, doOnceReloadAnim resets the angle, the
                // progress and the rotation.
                if (multiplayerScriptRef.reload && multiplayerScriptRef.GetCurrentViewId() == multiplayerScriptRef.BINOCULOR_VIEW)
                {
                    reloadImage.transform.localPosition = panelScopeButtonObj.transform.localPosition;
                    if (doOnceReloadAnim)
                    {
                        doOnceReloadAnim = false;
                        reloadCircleAng = 0.0f;
                        reloadBulletAlpha = 0.0f;
                        reloadImage.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    reloadImage.enabled = true;

                    // The image turns at 150 degrees per second, in the negative direction about
                    // Z.
                    reloadImage.transform.Rotate(new Vector3(0.0f, 0.0f, -Time.deltaTime * 150.0f));
                    float length = Screen.width * 0.2f;
                    float reloadTime = mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId());

                    // The bands are tested from the highest fraction down. With reloadTime 2 and a
                    // counter of 1.5, the ratio 0.75 falls in the above-0.7 band, so the angle
                    // grows at 45 degrees per second. Every other band adds nothing.
                    if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.9f)
                    {
                        reloadCircleAng += Time.deltaTime * (15.0f);
                    }
                    else if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.8f)
                    {
                        reloadCircleAng += Time.deltaTime * (0.0f);
                    }
                    else if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.7f)
                    {
                        reloadCircleAng += Time.deltaTime * (45.0f);
                    }
                    else if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.6f)
                    {
                        reloadCircleAng += Time.deltaTime * (0.0f);
                    }
                    else if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.5f)
                    {
                        reloadCircleAng += Time.deltaTime * (135.0f);
                    }
                    else if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.4f)
                    {
                        reloadCircleAng += Time.deltaTime * (0.0f);
                    }
                    else if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.3f)
                    {
                        reloadCircleAng += Time.deltaTime * (200.0f);
                    }
                    else if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.2f)
                    {
                        reloadCircleAng += Time.deltaTime * (0.0f);
                    }
                    else if (multiplayerScriptRef.reloadTimeCounter > reloadTime * 0.1f)
                    {
                        reloadCircleAng += Time.deltaTime * (350.0f);
                    }
                    else
                    {
                        reloadCircleAng += Time.deltaTime * (0.0f);
                    }

                    Vector2 pivot = new Vector2(Screen.width / 2, Screen.height / 2);
                    length *= 0.458f;
                    // The progress grows by deltaTime and is clamped at reloadTime, which gives a
                    // fraction from 0 to 1. With reloadTime 2 and 0.5 s elapsed it is 0.25.
                    reloadBulletAlpha += Time.deltaTime;
                    if (reloadBulletAlpha > (mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId())))
                    {
                        reloadBulletAlpha = mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId());
                    }
                    float reloadProgress = reloadBulletAlpha / (mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId()));
				}
				else				
				{
                    // Outside a reload, doOnceReloadAnim is rearmed and the reload and fire-rate
                    // images are hidden.
                    doOnceReloadAnim = true;
					reloadImage.enabled = false;
					fireRateImage.enabled = false;
                }
			}

            #region checking for shot hit
            if (Main.showBloodForPlayer)                        //shows blood when hit by Sniper
            {
                DisplayBloodWhenPlayerIsHit();
            }
            #endregion
            // Fire feedback runs on every frame that the result screen is off.
            showFireFeedback();
		}
	}
	/// <summary>
	/// This animates five offsets, _htAt to _htAt4. Each offset falls from 0 to below -yOffFac and
	/// then climbs back, where it snaps to 0. The offsets start 0, 0.25, 0.5, 0.75 and 1.0 s apart,
	/// because aSpeed is 0.5.
	/// </summary>
	void DrawIncreDecreAnim()
	{
		// Frames longer than 0.1 s do not advance the start timer, so a hitch cannot shift the
		// stagger.
		if (Time.deltaTime < 0.1f)
		{
			_aTManualAnimTimer += Time.deltaTime;
		}

		_aTColorChangeTimer += Time.deltaTime;
		float aSpeed = 0.5f;
		// speedFactor is 20 + 20*0.5 = 30 units per second. With Screen.height 1080, yOffFac is
		// 75.6, so one descent takes about 2.5 s.
		float speedFactor = 20.0f + (20.0f * aSpeed);
		float xOffFac = Screen.width * 0.014f;
		float xOffFac2 = Screen.width * 0.007f;
		float yOffFac = Screen.height * 0.07f;
		if (_aTManualAnimTimer > 0.0f)
		{
			_wdAt = Screen.width * 0.01f;
			if (_increAt)
			{
				_htAt -= Time.deltaTime * (speedFactor);

			}
			if (_decreAt)
			{
				_htAt += Time.deltaTime * (speedFactor);
			}
			if (_increAt && _htAt < -yOffFac)
			{
				_increAt = false;
				_decreAt = true;
			}
			if (_decreAt && _htAt >= 0.0f)
			{
				_increAt = true;
				_decreAt = false;
				_htAt = 0.0f;
			}

		}
		if (_aTManualAnimTimer > (0.5f - (0.5f * aSpeed)))
		{
			if (_increAt1)
			{
				_htAt1 -= Time.deltaTime * (speedFactor);

			}
			if (_decreAt1)
			{
				_htAt1 += Time.deltaTime * (speedFactor);
			}
			if (_increAt1 && _htAt1 < -yOffFac)
			{
				_increAt1 = false;
				_decreAt1 = true;
			}
			if (_decreAt1 && _htAt1 >= 0.0f)
			{
				_increAt1 = true;
				_decreAt1 = false;
				_htAt1 = 0.0f;
			}

		}


		if (_aTManualAnimTimer > (1.0f - (1.0f * aSpeed)))
		{
			if (_increAt2)
			{
				_htAt2 -= Time.deltaTime * (speedFactor);

			}
			if (_decreAt2)
			{
				_htAt2 += Time.deltaTime * (speedFactor);
			}
			if (_increAt2 && _htAt2 < -yOffFac)
			{
				_increAt2 = false;
				_decreAt2 = true;
			}
			if (_decreAt2 && _htAt2 >= 0.0f)
			{
				_increAt2 = true;
				_decreAt2 = false;
				_htAt2 = 0.0f;

			}
		}


		if (_aTManualAnimTimer > (1.5f - (1.5f * aSpeed)))
		{
			if (_increAt3)
			{
				_htAt3 -= Time.deltaTime * (speedFactor);

			}
			if (_decreAt3)
			{
				_htAt3 += Time.deltaTime * (speedFactor);
			}
			if (_increAt3 && _htAt3 < -yOffFac)
			{
				_increAt3 = false;
				_decreAt3 = true;
			}
			if (_decreAt3 && _htAt3 >= 0.0f)
			{
				_increAt3 = true;
				_decreAt3 = false;
				_htAt3 = 0.0f;
			}

		}


		if (_aTManualAnimTimer > (2.0f - (2.0f * aSpeed)))
		{
			if (_increAt4)
			{
				_htAt4 -= Time.deltaTime * (speedFactor);

			}
			if (_decreAt4)
			{
				_htAt4 += Time.deltaTime * (speedFactor);
			}
			if (_increAt4 && _htAt4 < -yOffFac)
			{
				_increAt4 = false;
				_decreAt4 = true;
			}
			if (_decreAt4 && _htAt4 >= 0.0f)
			{
				_increAt4 = true;
				_decreAt4 = false;
				_htAt4 = 0.0f;
			}

		}
		// The colour timer wraps every 6 s.
		if (_aTColorChangeTimer > 6.0f)
		{
			_aTColorChangeTimer = 0.0f;

		}
	}
	/// <summary>
	/// Each of the five offsets rises toward 0 at speedFactor 36, because aSpeed is 0.8. The
	/// offsets start 0, 0.1, 0.2, 0.3 and 0.4 s after the timer restarts. An offset that reaches 0
	/// stops there.
	/// </summary>
	void DrawIncreAnim()
	{
		if (Time.deltaTime < 0.1f)
		{
			_aTManualAnimTimer += Time.deltaTime;
		}
		float yAdj = Screen.width * 0.46f;
		float yAdj2 = Screen.height * 0.13f;

		_aTColorChangeTimer += Time.deltaTime;
		float aSpeed = 0.8f;
		float speedFactor = 20.0f + (20.0f * aSpeed);
		float xOffFac = Screen.width * 0.017f;
		float xOffFac2 = Screen.width * 0.007f;
		float yOffFac = Screen.height * 0.04f;
		if (_aTManualAnimTimer > 0.0f)
		{
			_wdAt = Screen.width * 0.01f;
			if (_increAt)
			{
				_htAt += Time.deltaTime * (speedFactor);

			}
			if (_decreAt)
			{
				_htAt += Time.deltaTime * (speedFactor);
			}
			if (_increAt && _htAt > 0.0f)
			{
				_increAt = false;
				_htAt = 0.0f;
			}
			if (_decreAt && _htAt >= 0.0f)
			{
				_increAt = true;
				_decreAt = false;
				_htAt = 0.0f;
			}

		}
		if (_aTManualAnimTimer > (0.5f - (0.5f * aSpeed)))
		{
			if (_increAt1)
			{
				_htAt1 += Time.deltaTime * (speedFactor);

			}
			if (_decreAt1)
			{
				_htAt1 += Time.deltaTime * (speedFactor);
			}
			if (_increAt1 && _htAt1 > 0.0f)
			{
				_increAt1 = false;
				_htAt1 = 0.0f;
			}
			if (_decreAt1 && _htAt1 >= 0.0f)
			{
				_increAt1 = true;
				_decreAt1 = false;
				_htAt1 = 0.0f;
			}

		}


		if (_aTManualAnimTimer > (1.0f - (1.0f * aSpeed)))
		{
			if (_increAt2)
			{
				_htAt2 += Time.deltaTime * (speedFactor);

			}
			if (_decreAt2)
			{
				_htAt2 += Time.deltaTime * (speedFactor);
			}
			if (_increAt2 && _htAt2 > 0.0f)
			{
				_increAt2 = false;
				_htAt2 = 0.0f;
			}
			if (_decreAt2 && _htAt2 >= 0.0f)
			{
				_increAt2 = true;
				_decreAt2 = false;
				_htAt2 = 0.0f;

			}
		}


		if (_aTManualAnimTimer > (1.5f - (1.5f * aSpeed)))
		{
			if (_increAt3)
			{
				_htAt3 += Time.deltaTime * (speedFactor);

			}
			if (_decreAt3)
			{
				_htAt3 += Time.deltaTime * (speedFactor);
			}
			if (_increAt3 && _htAt3 > 0.0f)
			{
				_increAt3 = false;
				_htAt3 = 0.0f;
			}
			if (_decreAt3 && _htAt3 >= 0.0f)
			{
				_increAt3 = true;
				_decreAt3 = false;
				_htAt3 = 0.0f;
			}

		}


		if (_aTManualAnimTimer > (2.0f - (2.0f * aSpeed)))
		{
			if (_increAt4)
			{
				_htAt4 += Time.deltaTime * (speedFactor);

			}
			if (_decreAt4)
			{
				_htAt4 += Time.deltaTime * (speedFactor);
			}
			// When the last offset passes 0, all five offsets return to -yOffFac and the first
			// four are rearmed. The start timer also restarts. With Screen.height 1080, yOffFac is
			// 43.2, so one cycle is 0.4 s plus 43.2/36 = 1.2 s, about 1.6 s.
			if (_increAt4 && _htAt4 > 0.0f)
			{
				_increAt3 = true;
				_increAt2 = true;
				_increAt1 = true;
				_increAt = true;
				_aTManualAnimTimer = 0.0f;
				_htAt4 = -yOffFac;
				_htAt = -yOffFac;
				_htAt1 = -yOffFac;
				_htAt2 = -yOffFac;
				_htAt3 = -yOffFac;
			}
			if (_decreAt4 && _htAt4 >= 0.0f)
			{
				_increAt4 = true;
				_decreAt4 = false;
				_htAt4 = 0.0f;
			}

		}
		if (_aTColorChangeTimer > 6.0f)
		{
			_aTColorChangeTimer = 0.0f;

		}
	}	



	/// <summary>
	/// The pointer timer wraps at four times pointerAnimSpeed. A wind offset of ±5 gives 2.4 s and
	/// ±10 gives 1.8 s. Any other nonzero wind gives 1.4 s. At zero wind the timer never wraps.
	/// </summary>
	void DrawWindPointer()
	{
		float yAdj = Screen.width * 0.46f;
		float yAdj2 = Screen.height * 0.13f;

		float pointerLength = Screen.width * 0.015f;
		float pointerWidth = Screen.height * 0.018f;
		float pointerAnimSpeed = 0.35f;
		float pointerAnimWidthOffset = Screen.width * 0.01f;

		windPointerTimer += Time.deltaTime;
		if (multiplayerScriptRef.GetWindOffset() == -5.0f || multiplayerScriptRef.GetWindOffset() == 5.0f)
		{
			pointerAnimSpeed = 0.6f;
		}

		if (multiplayerScriptRef.GetWindOffset() == -10.0f || multiplayerScriptRef.GetWindOffset() == 10.0f)
		{
			pointerAnimSpeed = 0.45f;
		}
		float pointerAnimYOff = 20.0f;

		if (multiplayerScriptRef.GetWindOffset() > 0.0f)
		{
			if (windPointerTimer >= 4 * pointerAnimSpeed)
			{
				windPointerTimer = 0.0f;
			}

		}
		// With negative wind, yAdj moves to half the screen width.
		if (multiplayerScriptRef.GetWindOffset() < 0.0f)
		{
			yAdj = Screen.width * 0.50f;
			if (windPointerTimer >= 4 * pointerAnimSpeed)
			{

				windPointerTimer = 0.0f;
			}
		}

	}

	/// <summary>
	/// The banner is drawn only while Main.achievements has displayAchievementOn set.
	/// </summary>
	void DisplayAchievementAnim()
	{
		if (Main.achievements.displayAchievementOn)
		{
			Main.achievements.DisplayAchievement(0, 0);
		}
	}

	/// <summary>
	/// The immediate achievement display is drawn only while displayNowAchvOn is set. The star-type
	/// branches after it do nothing.
	/// </summary>
	void DisplayAchievementNowAnim()
	{
		if (Main.achievements.displayNowAchvOn)
		{
			Main.achievements.DisplayAchievementNow(0, 0);

			if (Main.achievements.displayNowType == Main.achievements.TYPE_ONE_STAR)
			{
			}
			else if (Main.achievements.displayNowType == Main.achievements.TYPE_TWO_STAR)
			{
			}
			else if (Main.achievements.displayNowType == Main.achievements.TYPE_THREE_STAR)
			{
			}
		}
	}


}
