/*
 * Per-frame menu animation for a partial logicScript, plus button handlers for the menu dialogs
 * and popups. Each updateMenuState_ and upgrade_ method advances its state by Time.deltaTime. They
 * share fields that carry over between frames and between states: camPos, camAngle, the fog end
 * distance, the logo alphas and their timers. The splash state moves itself to the logo state
 * through SetMenuState once its fade-out ends. The play menu moves to upgrades through a two-step
 * flag handoff: playMenuPlayClicked sets playButtonStatus, which is acted on the next frame.
 * Static Main flags decide whether the no-internet or no-game-center dialogs block a state's
 * update.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

using Prime31;

public partial class logicScript : MonoBehaviour
{
    private void setActiveUpgrade(int _gunID, int _gunPart, int _index)
    {
    }

    private void updateMenuState_Splash()
    {
        // Turns on linear fog each frame; fogEndDistance then grows from its current value, so the
        // scene fades in out of the fog.
        RenderSettings.fog = true;
        RenderSettings.fogMode = FogMode.Linear;
        gamestartCanvas.enabled = true;
        rooshlogoImg.enabled = true;
        sniperlogoImg.enabled = false;

        // The clamp is checked before the increment, so fogEndDistance can pass fogEndValue by one
        // frame's step and is pulled back to it on the next frame.
        if (RenderSettings.fogEndDistance >= fogEndValue)
        {
            RenderSettings.fogEndDistance = fogEndValue;
        }
        else
        {
            RenderSettings.fogEndDistance += Time.deltaTime * 1.2f;
        }
        if (blackFillAlpha <= 0f)
        {
            blackFillAlpha = 0f;
        }
        else
        {
            blackFillAlpha -= Time.deltaTime * 0.2f;
        }

        lanmenoLogoPos.x = camPos.x;
        lanmenoLogoPos.y = camPos.y;
        // The logo starts 5 units in front of the camera and slides 3 units closer over about 3
        // seconds as lanmenoLogoOffset grows to its cap.
        lanmenoLogoPos.z = camPos.z + 5 - lanmenoLogoOffset;
        if (lanmenoLogoOffset >= 3f)
        {
            lanmenoLogoOffset = 3f;
        }
        else
        {
            lanmenoLogoOffset += Time.deltaTime;
        }

        // Logo alpha timeline by lanmenoAlphaTimer: before 5s it fades in at 0.7 per second; from
        // 5s to 5.5s it is held at 1; after 5.5s it fades out at 0.5 per second. Starting from 1,
        // the fade-out reaches 0 about 2 seconds later, near 7.5s.
        if (lanmenoAlphaTimer >= 5f)
        {
            if (lanmenoAlphaTimer >= 5.5f)
            {
                if (lanmenoLogoAlpha <= 0f)
                {
                    lanmenoLogoAlpha = 0f;
                    // Runs on the frame the alpha reaches zero. It switches to the logo state,
                    // plays the welcome sound and starts the internet check that can later set
                    // Main.showNoInternetDialog, which updateMenuState_Logo checks.
                    SetMenuState(MENU_STATE_LOGO);
                    splashTimer = 0;
                    welcome_sfx.Play();
                    mainScriptRef.GetComponent<Main>().checkForInternetConnection();
                }
                else
                {
                    lanmenoLogoAlpha -= Time.deltaTime * 0.5f;
                }
            }
            else
            {
                lanmenoLogoAlpha = 1f;
            }
        }
        else
        {
            if (lanmenoLogoAlpha >= 1f)
            {
                lanmenoLogoAlpha = 1f;
            }
            else
            {
                lanmenoLogoAlpha += Time.deltaTime * 0.7f;
            }
        }
        lanmenoAlphaTimer += Time.deltaTime;
        rooshlogoImg.color = new Color(1, 1, 1, lanmenoLogoAlpha);

        // This step is a fixed fraction per frame, not scaled by Time.deltaTime. camPos moves
        // 0.0835% of the way toward (0.51, 1, 1.49) each frame, so the approach speed follows the
        // frame rate.
        camSpeedIntro = 0.835f * 0.001f;
        camPos.x += (0.51f - camPos.x) * camSpeedIntro;
        camPos.y += (1f - camPos.y) * camSpeedIntro;
        camPos.z += (1.49f - camPos.z) * camSpeedIntro;
        // The position is reset to camPos before the orbit rotations, so the yaw and pitch offsets
        // never build up across frames. LookAt then aims the camera just above and beside the
        // soldier.
        Camera.main.transform.position = camPos;
        Camera.main.transform.RotateAround(soldierObj.transform.position, new Vector3(0f, 1f, 0f), camAngle);
        Camera.main.transform.RotateAround(soldierObj.transform.position, new Vector3(1f, 0f, 0f), camAngleX);
        Camera.main.transform.LookAt(new Vector3(soldierObj.transform.position.x + 0.1f, soldierObj.transform.position.y + 0.5f, soldierObj.transform.position.z));
    }

    private void updateMenuState_Logo()
    {
        RenderSettings.fog = true;
        RenderSettings.fogMode = FogMode.Linear;

        // While either dialog flag is set, the method returns early and the logo animation, fog
        // and camera stay frozen. The internet dialog takes priority over the game center dialog.
        if (Main.showNoInternetDialog)
        {
            if (!showNoInternetObj.gameObject.activeSelf)
            {
                showNoInternetObj.gameObject.SetActive(true);
            }
            return;
        }
        if (Main.showNoGameCenter)
        {
            if (!showNoGameCenterObj.gameObject.activeSelf)
            {
                showNoGameCenterObj.gameObject.SetActive(true);
            }
            return;
        }

        showNoGameCenterObj.gameObject.SetActive(false);
            gamestartCanvas.enabled = true;
            rooshlogoImg.enabled = false;
            sniperlogoImg.enabled = true;

            // Reset to the slow approach speed every frame; the zeroing further down only affects
            // the camera move on that same frame.
            camSpeedIntro = 0.835f * 0.001f;

            // && binds tighter than ||, so the logo fades out once the timer passes 4.5s, or on a
            // click made while neither restore-profile nor first-play tutorial is active.
            if (gameAlphaTimer >= 4.5f || Input.GetMouseButtonDown(0) && (!Main.showRestoreProfile && !Main.tutorialFirstPlayOn))
            {
                if (RenderSettings.fogEndDistance >= fogEndValue)
                {
                    RenderSettings.fogEndDistance = fogEndValue;
                }
                else
                {
                    RenderSettings.fogEndDistance += Time.deltaTime * 1f;
                }

                // The logo fades out at 1 per second. A full fade from 1 takes one second, which
                // lines up with the 5.5s threshold below.
                if (gameLogoAlpha <= 0f)
                {
                    gameLogoAlpha = 0f;
                }
                else
                {
                    gameLogoAlpha -= Time.deltaTime * 1f;
                }
                sniperlogoImg.color = new Color(1, 1, 1, gameLogoAlpha);
                gameNameImg.color = new Color(1, 1, 1, gameLogoAlpha);

                // After 5.5s, or on a click outside the first-play tutorial, the camera approach
                // stops and the age-verification flag is cleared. This method does not switch the
                // menu state here.
                if (gameAlphaTimer >= 5.5f || Input.GetMouseButtonDown(0) && (!Main.tutorialFirstPlayOn))
                {
                    camSpeedIntro = 0;

                    if (Main.displayAgeVerification)
                    {
                        Main.displayAgeVerification = false;
                    }

                    // Only inside the Unity editor, and only the first time, it marks the restore
                    // step as cancelled and sets editorPlay so this branch doesn't repeat.
                    if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
                    {
                        if (Main.editorPlay == false)
                        {
                            Main.restoreCancel = true;
                            Main.editorPlay = true;
                        }
                    }
                }
            }
            else
            {

                // The fade-in phase before 4.5s: fog opens at 1.2 per second, the logo slides up
                // to 2 units closer, and the alpha rises at 0.5 per second, reaching 1 after 2
                // seconds.
                if (RenderSettings.fogEndDistance >= fogEndValue)
                {
                    RenderSettings.fogEndDistance = fogEndValue;
                }
                else
                {
                    RenderSettings.fogEndDistance += Time.deltaTime * 1.2f;
                }

                gameLogoPos.x = camPos.x;
                gameLogoPos.y = camPos.y;
                gameLogoPos.z = camPos.z + 5 - gameLogoOffset;
                if (gameLogoOffset >= 2f)
                {
                    gameLogoOffset = 2f;
                }
                else
                {
                    gameLogoOffset += Time.deltaTime;
                }

                if (gameLogoAlpha >= 1f)
                {
                    gameLogoAlpha = 1f;
                }
                else
                {
                    gameLogoAlpha += Time.deltaTime * 0.5f;
                }
            }
            gameAlphaTimer += Time.deltaTime;
            sniperlogoImg.color = new Color(1, 1, 1, gameLogoAlpha);
            gameNameImg.color = new Color(1, 1, 1, gameLogoAlpha);

            camPos.x += (0.51f - camPos.x) * camSpeedIntro;
            camPos.y += (1 - camPos.y) * camSpeedIntro;
            camPos.z += (1.49f - camPos.z) * camSpeedIntro;
            Camera.main.transform.position = camPos;
            Camera.main.transform.RotateAround(soldierObj.transform.position, new Vector3(0f, 1f, 0f), camAngle);
            Camera.main.transform.RotateAround(soldierObj.transform.position, new Vector3(1f, 0f, 0f), camAngleX);
            Camera.main.transform.LookAt(new Vector3(soldierObj.transform.position.x + 0.1f, soldierObj.transform.position.y + 0.5f, soldierObj.transform.position.z));
    }

    public void noInternetRetry()
    {
        // Hides the dialog and clears its flag before retrying, so the logo or play menu update
        // stops blocking. loginCount is reset so the new attempt starts its count from zero.
        showNoInternetObj.gameObject.SetActive(false);
        Main.showNoInternetDialog = false;
        Main.loginCount = 0;
        Main.attemptLogin();
    }

    public void authenticateGameCenter()
    {
        // The flag is cleared even when the player is already signed in; authenticate is only
        // requested when not signed in.
        Main.showNoGameCenter = false;
        if (!PlayGameServices.isSignedIn())
        {
            PlayGameServices.authenticate();
        }
    }

    public void handlePlayButton()
    {
        // Hides the menu and shows the loading canvas before tearing down the scene. It then
        // destroys scene objects, unloads assets no longer referenced and forces a garbage
        // collection before the level change.
        playCanvas.enabled = false;
        gamelogoCanvas.enabled = false;
        playMenuPlayClicked = true;
        loadingCanvas.gameObject.SetActive(true);
        mainScriptRef.SetSinglePlayer(true);
        DestroyAllObjectsInScene();
        Resources.UnloadUnusedAssets();
        GC.Collect();
        // Assigned before Application.LoadLevel so the target scene name is set when LoadingScene
        // starts.
        LoadManager.sceneToLoad = "MultiPlayer";
        Application.LoadLevel("LoadingScene");
    }

    private void updateMenuState_PlayMenu()
    {
        rooshlogoImg.enabled = false;
        sniperlogoImg.enabled = false;
        gamestartCanvas.enabled = false;
        if (gameLogoAlpha <= 0f)
        {
            gameLogoAlpha = 0f;
        }
        else
        {
            gameLogoAlpha -= Time.deltaTime;
        }
        // In the editor only the game center flag is checked; on devices the no-internet dialog is
        // checked first. An early return skips all of the play-menu animation below.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (Main.showNoGameCenter == true)
            {
                if (!showNoGameCenterObj.gameObject.activeSelf)
                {
                    showNoGameCenterObj.gameObject.SetActive(true);
                }
                playCanvas.enabled = false;
                return;
            }
            else
            {
                showNoGameCenterObj.gameObject.SetActive(false);
                playCanvas.enabled = true;
            }
        }
        else
        {
            if (Main.showNoInternetDialog)
            {
                if (!showNoInternetObj.gameObject.activeSelf)
                {
                    showNoInternetObj.gameObject.SetActive(true);
                }
                playCanvas.enabled = false;
                return;
            }

            if (Main.showNoGameCenter)
            {
                if (!showNoGameCenterObj.gameObject.activeSelf)
                {
                    showNoGameCenterObj.gameObject.SetActive(true);
                }
                playCanvas.enabled = false;
                return;
            }
            showNoGameCenterObj.gameObject.SetActive(false);
            playCanvas.enabled = true;
        }

        showInsufficientPopup = false;
        SetAdCoinsStatus(false);

        crouchLight.enabled = false;
        standingLight.enabled = true;
        playCanvas.enabled = true;
        gamelogoCanvas.enabled = true;

        // Every 5 seconds the soldier fires: the sound plays, the muzzle effect moves to the gun
        // tip and the standfire animation starts. One second later the soldier returns to
        // standidle.
        if (shootAnimTimer >= 5f)
        {
            fireSound.Play();
            gunFirePS.transform.position = gunFireSpot.transform.position;
            shootAnimTimer = 0;
            soldierObj.GetComponent<Animator>().Play("standfire");
            fireanimTimer = 0;
            fireanimstatus = true;
        }
        else
        {
            shootAnimTimer += Time.deltaTime;
        }

        if (fireanimstatus == true)
        {
            if (fireanimTimer >= 1f)
            {
                fireanimstatus = false;
                soldierObj.GetComponent<Animator>().Play("standidle");
            }
            else
            {
                fireanimTimer += Time.deltaTime;
            }
        }

        backButtonStatus = false;
        doonce_makeActive = true;

        if (menuState == MENU_STATE_PLAYMENU)
        {
            // The top black panel slides in at 20 pixels per second until it reaches 20% of the
            // screen height. For example, on a 1080-pixel screen it stops at 216.
            if (topblackPanelOffset >= Screen.height * 0.2f)
            {
                topblackPanelOffset = Screen.height * 0.2f;
            }
            else
            {
                topblackPanelOffset += Time.deltaTime * 20f;
            }
        }

        if (RenderSettings.fogEndDistance >= fogEndValue)
        {
            RenderSettings.fogEndDistance = fogEndValue;
        }
        else
        {
            RenderSettings.fogEndDistance += Time.deltaTime * 30;
        }

        // Acts on the flag set by the playMenuPlayClicked block further down, so the move to the
        // upgrades state happens one frame after the click is handled. It crouches the soldier,
        // swaps the shadows, turns him to 90 degrees and hides the menu gun before the gun status
        // is refreshed.
        if (playButtonStatus == true)
        {
            playButtonTimer = 0;
            SetMenuState(MENU_STATE_UPGRADES);
            playButtonStatus = false;
            leftPanelOffset = -2;
            soldierObj.GetComponent<Animator>().CrossFade("crouchidle", 0.2f);
            standShadow.SetActive(false);
            crouchShadow.SetActive(true);
            soldierObj.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));

            GameObject menuSoldierGun = GameObject.FindGameObjectWithTag("menusoldiergun");
            if (menuSoldierGun)
            {
                menuSoldierGun.SetActive(false);
            }

            setGunActiveStatus();
        }

        if (showProfileStatus)
        {
            // Closing the profile panel resets the delay timer and drops bottomOffset to -20,
            // which the easing line below brings back to 0.
            if (profilePanelOkButtonClicked)
            {
                profilePanelOkButtonClicked = false;
                if (showProfileStatus)
                {
                    profilescreendelaytimer = 0f;
                    bottomOffset = -20f;
                    showProfileStatus = false;
                    profileDataCanvas.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (profilescreendelaytimer >= 5f)
            {
                profilescreendelaytimer = 5f;
            }
            else
            {
                profilescreendelaytimer += Time.deltaTime;
            }
        }

            // Exponential ease toward 0. At a 0.02s frame, -20 becomes -20 + 20 × 0.09 = -18.2,
            // and each later frame closes 9% of the remaining gap.
            bottomOffset += (0f - bottomOffset) * Time.deltaTime * 4.5f;

            if (playButtonAlphaTimer >= 3f)
            {
                playButtonAlpha = 1f;
            }
            else
            {
                if (playButtonAlpha >= 1f)
                {
                    playButtonAlpha = 1f;
                }
                else
                {
                    playButtonAlpha += Time.deltaTime * 0.5f;
                }
            }
            if (playMenuPlayClicked)
            {
                playMenuPlayClicked = false;
                // The playButtonStatus check keeps a repeated click from replaying the sounds
                // before the transition has consumed the flag.
                if (!playButtonStatus)
                {
                    primaryClickSound.Play();
                    menuSweepSound.Play();
                    playButtonStatus = true;
                    doonce_makeActive = false;
                }
            }

            if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
            {
                // On phones the camera yaw eases toward the device's sideways tilt times 15
                // degrees, so a tilt of 0.5 aims for 7.5 degrees. On other platforms it eases back
                // to 0.
                camAngle += ((Input.acceleration.x * 15f) - camAngle) * Time.deltaTime;
                camAngleX = 0f;
                Camera.main.fieldOfView = 48;
            }
            else
            {
                camAngle += (0 - camAngle) * Time.deltaTime;
                camAngleX = 0f;
                Camera.main.fieldOfView = 48;
            }

            // Unlike the splash and logo states, this approach is time-based: 3 × deltaTime of the
            // remaining distance toward (0.71, 1, 1.89) per frame.
            camSpeedIntro = 3f * Time.deltaTime;
            camPos.x += (0.71f - camPos.x) * camSpeedIntro;
            camPos.y += (1 - camPos.y) * camSpeedIntro;
            camPos.z += (1.89f - camPos.z) * camSpeedIntro;

            if (playMenuSoldierOffset >= 0.3f)
            {
                playMenuSoldierOffset = 0.3f;
            }
            else
            {
                playMenuSoldierOffset += Time.deltaTime * 0.3f * 3;
            }

            Camera.main.transform.position = camPos;

            camRotUpg.x += ((0) - camRotUpg.x) * 0.9f * Time.deltaTime * 3f;
            // The yaw target of 363 degrees is the same heading as 3 degrees, but Euler values are
            // eased numerically, so the camera turns from its current value toward 363 rather than
            // toward 3.
            camRotUpg.y += ((363) - camRotUpg.y) * 0.9f * Time.deltaTime * 3f;
            camRotUpg.z += ((0) - camRotUpg.z) * 0.9f * Time.deltaTime * 3f;
            Camera.main.transform.rotation = Quaternion.Euler(camRotUpg);

            delayTimerCrouchState = 0; //weapon select animation restart
    }

    public void onFacebookLeaderBoardBackButton()
    {
        primaryClickSound.Play();
        // Shows the canvas at full alpha, then fades it to 0 over 0.25 seconds and deactivates it
        // when the tween completes.
        fbLeaderboardcv.GetComponent<CanvasGroup>().alpha = 1;
        fbLeaderboardcv.gameObject.SetActive(true);
        LeanTween.value(fbLeaderboardcv.gameObject, 1.0f, 0.0f, 0.25f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate((float newVal) =>
        {
            fbLeaderboardcv.GetComponent<CanvasGroup>().alpha = newVal;
        }).setOnComplete(() =>
        {
            fbLeaderboardcv.gameObject.SetActive(false);
        });
    }

    public void onFacebookPopupOkClicked()
    {
        // Only acts when ads are allowed. With a valid Facebook session it just plays the click
        // sound.
        if (Main.adAllowed)
        {
            if (!FacebookCombo.isSessionValid())
            {
                // displayOffer is called before the popup logic. If the popup is already showing,
                // it fades out and a login asking for friends and email read permissions starts.
                // Otherwise the popup is activated at alpha 0 and faded in. So the first click
                // shows the popup and the next click logs in.
                Main.displayOffer();
                if (facebookPopupObj.gameObject.activeSelf)
                {
                    primaryClickSound.Play();
                    facebookPopupObj.GetComponent<CanvasGroup>().alpha = 1.0f;
                    facebookPopupObj.gameObject.SetActive(true);
                    LeanTween.value(facebookPopupObj.gameObject, 1.0f, 0.0f, 0.25f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate((float newVal) =>
                    {
                        facebookPopupObj.GetComponent<CanvasGroup>().alpha = newVal;
                    }).setOnComplete(() =>
                    {
                        facebookPopupObj.gameObject.SetActive(false);
                    });
                    FacebookCombo.loginWithReadPermissions(new[] { "user_friends", "email" });
                }
                else
                {
                    facebookPopupObj.GetComponent<CanvasGroup>().alpha = 0f;
                    facebookPopupObj.gameObject.SetActive(true);
                    primaryClickSound.Play();
                    LeanTween.value(facebookPopupObj.gameObject, 0.0f, 1.0f, 0.25f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate((float newVal) =>
                        {
                            facebookPopupObj.GetComponent<CanvasGroup>().alpha = newVal;
                        });
                }
            }
            else
            {
                primaryClickSound.Play();
            }
        }
    }

    public void onFacebookPopupCancelClicked()
    {
        primaryClickSound.Play();
        // Same fade-out as the popup's OK path, but without starting a login.
        facebookPopupObj.GetComponent<CanvasGroup>().alpha = 1.0f;
        facebookPopupObj.gameObject.SetActive(true);
        LeanTween.value(facebookPopupObj.gameObject, 1.0f, 0.0f, 0.25f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate((float newVal) =>
        {
            facebookPopupObj.GetComponent<CanvasGroup>().alpha = newVal;
        }).setOnComplete(() =>
        {
            facebookPopupObj.gameObject.SetActive(false);
        });
    }

    // Upgrade Tutorial
    private void upgrade_Tutorial()
    {
        // Same tilt-driven yaw as the play menu, so the camera keeps following the device while
        // the tutorial runs.
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            camAngle += ((Input.acceleration.x * 15f) - camAngle) * Time.deltaTime;
            camAngleX = 0f;
            Camera.main.fieldOfView = 48;
        }
        else
        {
            camAngle += (0 - camAngle) * Time.deltaTime;
            camAngleX = 0f;
            Camera.main.fieldOfView = 48;
        }

        crouchLight.enabled = true;
        standingLight.enabled = false;
        // The play button's x and y ease toward a point beside the camera at half of the remaining
        // gap per second, while its tilt eases toward 90 degrees.
        playButtonPos.x += (camPos.x + 12.75f - playButtonPos.x) * Time.deltaTime * 0.5f;
        playButtonPos.y += (camPos.y - playButtonPos.y) * Time.deltaTime * 0.5f;
        playButtonPos.z += (camPos.z - 3.5f - playButtonOffset) * Time.deltaTime * 0.5f;
        playButtonXRot += (90f - playButtonXRot) * Time.deltaTime * 3f;

        doonce_makeActive = true;

        // Counts up the time spent in the crouch tutorial; the play menu resets this to 0 each
        // frame.
        delayTimerCrouchState += Time.deltaTime;
    }

    private void upgrade_stage1()
    {
        crouchLight.enabled = true;
        standingLight.enabled = false;

        playButtonPos.x += (camPos.x + 12.75f - playButtonPos.x) * Time.deltaTime * 0.5f;
        playButtonPos.y += (camPos.y - playButtonPos.y) * Time.deltaTime * 0.5f;
        playButtonPos.z += (camPos.z - 3.5f - playButtonOffset) * Time.deltaTime * 0.5f;
        playButtonXRot += (90f - playButtonXRot) * Time.deltaTime * 3f;

        spawnAnimationDone = false;

        // Runs while doOnceScrollLeaderboard is still set. That flag is cleared only inside the
        // tween update callbacks, so it stays set until a tween first ticks.
        if (mainPageOn && doOnceScrollLeaderboard)
        {
            if (mainScriptRef.lstGlobal != null && mainScriptRef.lstGlobal.Count > 0)
            {
                // Rows past the fourth scroll down 0.06 each. Position 10 gives 0.36, so the bar
                // tweens from 1 (top) to 0.64 over 0.75 seconds. From position 21, 17 × 0.06 =
                // 1.02 exceeds 1, so the value is capped at 1 and the bar goes to 0.
                if (playerGlobalPosition > 4)
                {
                    scrollBarValue = (float)(playerGlobalPosition - 4) * 0.06f;
                }
                else
                {
                    scrollBarValue = 0;
                }

                if (1f - scrollBarValue < 0f)
                {
                    scrollBarValue = 1f;
                }

                LeanTween.value(globalScrollBar.gameObject, 1f, 1 - scrollBarValue, 0.75f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate((float newVal) =>
                {
                    globalScrollBar.value = newVal;
                    doOnceScrollLeaderboard = false;
                });
            }

            // The friends list reuses scrollBarValue. Each tween receives its end value when it is
            // created, so the two lists don't interfere with each other.
            if (mainScriptRef.lstFriendsWeekly != null && mainScriptRef.lstFriendsWeekly.Count > 0)
            {
                if (playerFriendPosition > 4)
                {
                    scrollBarValue = (float)(playerFriendPosition - 4) * 0.06f;
                }
                else
                {
                    scrollBarValue = 0;
                }

                if (1f - scrollBarValue < 0f)
                {
                    scrollBarValue = 1f;
                }

                LeanTween.value(friendScrollBar.gameObject, 1f, 1 - scrollBarValue, 0.75f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate((float newVal) =>
                {
                    friendScrollBar.value = newVal;
                    doOnceScrollLeaderboard = false;
                });
            }
        }

        if (spawnAnimationDone == true)
        {
            doonce_makeActive = true;

            if (addCoinStatus == false)
            {
                if (rightPanelCanvas.activeSelf == false)
                {
                    rightPanelCanvas.SetActive(true);
                }
            }
            else
            {
                rightPanelCanvas.SetActive(false);
            }

            if (addCoinStatus == false)
            {

                mainPageOn = true;
                mainBottomObject.SetActive(true);
                mainBottomObject.GetComponent<Animator>().Play("BottomPanelDownToUp");
                betaBlockerOnVideo.SetActive(false);
                rightPanelLockedObj.SetActive(false);
                rightPanelCanvas.SetActive(false);
                skinRightPanel.SetActive(false);
                stanceRightPanel.SetActive(false);

            }
            else
            {
                mainPageOn = false;
                mainBottomObject.SetActive(false);
                betaBlockerOnVideo.SetActive(false);
            }

            if (addCoinStatus == false)
            {
                rightPanelCanvas.SetActive(true);
            }
            delayTimerCrouchState = 0;
            spawnAnimationDone = false;
            settingUpgradesIndex();
            delayTimerCrouchState += Time.deltaTime;
        }
    }
       
    private void upgrade_stage2()
    {
        playCanvas.enabled = false;
        gamelogoCanvas.enabled = false;

        updatePurchaseAnim();

        // The left panel eases in from its offset toward 0 on every platform except iPhone, where
        // it is left as it is.
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            leftPanelOffset += (0 - leftPanelOffset) * Time.deltaTime * 4.5f;
        }

        // The fog end eases toward fogEndValue by about 2.97 × deltaTime of the gap per frame.
        // This approaches the value from either side without a clamp.
        RenderSettings.fogEndDistance += (fogEndValue - RenderSettings.fogEndDistance) * 0.99f * Time.deltaTime * 3f;

        updateSmallPanels();

        // The secondary factor is kept at 70% of _accelFactor each frame, so 1.0 gives 0.7.
        _second_accelFactor = _accelFactor * 0.7f;
    }

    private void upgrade_stage3()
    {
        // The gun display is refreshed every frame unless the start tutorial text or the buy-SVD
        // tutorial is showing. The upgrade timers still advance in either case.
        if (!tutorialStartText && !buySVDTutorialOn)
        {
            setGunActiveStatus();
        }
        UpgradeTimers.Update();
    }
}
