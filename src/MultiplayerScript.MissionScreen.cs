/*
 * Runs the mission (achievement) screen step by step and holds the scope and binocular status
 * flags. updateMissionScreen advances subpanelTimer by Time.deltaTime, so it is meant to be called
 * once per frame. Each call passes a few early-exit guards, runs a one-time reset keyed on
 * doOnceMissionScreen, slides the three mission sub panels in on a timer, and lays out the Next
 * and Rematch buttons. It then refreshes mission texts and starts a chained LeanTween celebration
 * per achieved tier, and finally consumes the Next and Rematch click flags.
 * showAchievementsAtStart picks between a start-of-match layout and an end-of-match layout
 * throughout.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Runtime.InteropServices;
using UnityEngine.UI;

public partial class MultiplayerScript : MonoBehaviour
{
    /// <summary>
    /// All three early returns happen before subpanelTimer is advanced, so the slide-in schedule
    /// pauses while the delay is on, while the screen is not requested, or while the rank-up screen
    /// is up. Setting showRankUpScreenStatus in the Next handler below is what stops this method
    /// for good after a level up.
    /// </summary>
    private void updateMissionScreen()
    {
        //Avoid mission screen when delay on
        if (inGameMenuRefScript.GetComponent<InGameMenu>().getDelayStatus())
            return;

        /* Show mission screen if availble */
        if (showMissionScreenStatus == false)
            return;

        /* No mission screen when showing rank up screen */
        if (showRankUpScreenStatus == true)
            return;

        // Activated on every call; repeating SetActive(true) on an already active object has no
        // further effect.
        missionPanelCanvas.gameObject.SetActive(true);

        /* Init all variable once */
        if (doOnceMissionScreen == true)
        {
            // Multiplayer only, and only when total wins is exactly 5 and the tutorial pref reads
            // 0 (PlayerPrefs.GetInt returns 0 for a missing key). Nothing in this method clears
            // hideRematch again.
            if (!isSinglePlayer && Main.playerStats.GetTotalWins() == 5 && PlayerPrefs.GetInt("windDistancetutorialOn") == 0)
            {
                Main.hideRematch = true;
            }
            // Resetting the timer makes every threshold below count from this first pass of the
            // current showing.
            nextMissionAnimStatus = false;
            subpanelTimer = 0f;
            doOnceMissionScreen = false;
            // Sub panels must start inactive because each slide-in block below fires only while
            // its panel's activeSelf is false; activating it is what marks it as done.
            missionSubPanel1.SetActive(false);
            missionSubPanel2.SetActive(false);
            missionSubPanel3.SetActive(false);
            missionPanelOneStarHighlight.SetActive(false);
            missionPanelTwoStar1Highlight.SetActive(false);
            missionPanelTwoStar2Highlight.SetActive(false);
            missionPanelThreeStar1Highlight.SetActive(false);
            missionPanelThreeStar2Highlight.SetActive(false);
            missionPanelThreeStar3Highlight.SetActive(false);
            missionPanelNextButtonObj.SetActive(false);
            //Set achievement sub panel initial pos
            missionSubPanel1.transform.parent.localPosition = new Vector3(1000f, 126.1f, 0f);
            missionSubPanel3.transform.parent.localPosition = new Vector3(1000f, -212f, 0f);
            missionSubPanel2.transform.parent.localPosition = new Vector3(-1000f, -43f, 0f);

            // The parent container of the sub panels gets a height of 865 in start mode and 1000
            // at the end of a match; the width is 885 in both.
            if (showAchievementsAtStart == true)
            {
                missionSubPanel3.transform.parent.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(885.0f, 865.0f);
            }
            else
            {
                missionSubPanel3.transform.parent.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(885.0f, 1000f);
            }
        }

        /* Animate achievement panels */
        float delay_time = 0f;

        // delay_time is 0, so these are plain seconds since the reset. Start mode shows the panels
        // at 0.5, 0.9 and 1.3 s, and the end-of-match mode at 0.1, 0.7 and 1.4 s.
        if (showAchievementsAtStart == true)
        {
            // Each panel plays its sound, tweens its parent back on screen over 1 s with an
            // overshooting easeOutBack, and triggers its Shiner 0.7 s later, while the slide is
            // still running.
            if (subpanelTimer >= delay_time + 0.5f && missionSubPanel1.activeSelf == false)
            {
                missionSubPanel1.SetActive(true);
                LeanTween.delayedCall(0.7f, () =>
                {
                    missionSubPanel1.transform.parent.GetComponentInChildren<Shiner>().makeItShine();
                });
                missionSubPanel1.GetComponent<AudioSource>().Play();
                LeanTween.moveLocal(missionSubPanel1.transform.parent.gameObject, new Vector3(0f, 126.1f, 0f), 1f).setEase(LeanTweenType.easeOutBack);
            }
            if (subpanelTimer >= delay_time + 0.9f && missionSubPanel2.activeSelf == false)
            {
                missionSubPanel2.SetActive(true);
                LeanTween.delayedCall(0.7f, () =>
                {
                    missionSubPanel2.transform.parent.GetComponentInChildren<Shiner>().makeItShine();
                });
                missionSubPanel2.GetComponent<AudioSource>().Play();
                LeanTween.moveLocal(missionSubPanel2.transform.parent.gameObject, new Vector3(0f, -43f, 0f), 1f).setEase(LeanTweenType.easeOutBack);
            }
            if (subpanelTimer >= delay_time + 1.3f && missionSubPanel3.activeSelf == false)
            {
                missionSubPanel3.SetActive(true);
                LeanTween.delayedCall(0.7f, () =>
                {
                    missionSubPanel3.transform.parent.GetComponentInChildren<Shiner>().makeItShine();
                });
                missionSubPanel3.GetComponent<AudioSource>().Play();
                LeanTween.moveLocal(missionSubPanel3.transform.parent.gameObject, new Vector3(000f, -212f, 0f), 1f).setEase(LeanTweenType.easeOutBack);
            }
        }
        else
        {
            // Same sequence as the start-mode branch but on the end-of-match timings; these
            // delayed shine calls also check the panel before using it.
            if (subpanelTimer >= delay_time + 0.1f && missionSubPanel1.activeSelf == false)
            {
                missionSubPanel1.SetActive(true);
                LeanTween.delayedCall(0.7f, () =>
                {
                    if (missionSubPanel1.gameObject != null)
                        missionSubPanel1.transform.parent.GetComponentInChildren<Shiner>().makeItShine();
                });
                missionSubPanel1.GetComponent<AudioSource>().Play();
                LeanTween.moveLocal(missionSubPanel1.transform.parent.gameObject, new Vector3(0f, 126.1f, 0f), 1f).setEase(LeanTweenType.easeOutBack);
            }
            if (subpanelTimer >= delay_time + 0.7f && missionSubPanel2.activeSelf == false)
            {
                missionSubPanel2.SetActive(true);
                LeanTween.delayedCall(0.7f, () =>
                {
                    if (missionSubPanel2.gameObject != null)
                        missionSubPanel2.transform.parent.GetComponentInChildren<Shiner>().makeItShine();
                });
                missionSubPanel2.GetComponent<AudioSource>().Play();
                LeanTween.moveLocal(missionSubPanel2.transform.parent.gameObject, new Vector3(0f, -43f, 0f), 1f).setEase(LeanTweenType.easeOutBack);
            }
            if (subpanelTimer >= delay_time + 1.4f && missionSubPanel3.activeSelf == false)
            {
                missionSubPanel3.SetActive(true);
                LeanTween.delayedCall(0.7f, () =>
                {
                    if (missionSubPanel3.gameObject != null)
                        missionSubPanel3.transform.parent.GetComponentInChildren<Shiner>().makeItShine();
                });
                missionSubPanel3.GetComponent<AudioSource>().Play();
                LeanTween.moveLocal(missionSubPanel3.transform.parent.gameObject, new Vector3(000f, -212f, 0f), 1f).setEase(LeanTweenType.easeOutBack);
            }

            /* Show next button after some delay */

            if (subpanelTimer >= delay_time + 2.6f && nextMissionAnimStatus == false)
            {
                nextMissionAnimStatus = true;
                // In multiplayer with more fuel than one match costs, the scale is set back to 1
                // first; the button is activated on the following line in every case.
                if (!isSinglePlayer && Main.fuelCount > Main.energyPerMatch)
                {
                    missionPanelNextButtonObj.transform.localScale = new Vector3(1f, 1f, 1f);
                    missionPanelNextButtonObj.SetActive(true);
                }
                missionPanelNextButtonObj.SetActive(true);
            }
        }
        // The timer moves only after the threshold checks, so the very first pass compares against
        // 0 and even the 0.1 s step waits at least one frame.
        subpanelTimer += Time.deltaTime;
        bool is_both_visible =false;
        /* Don't show next button at start */
        if (showAchievementsAtStart == true)
        {
            // In start mode this runs every frame, so the leaderboard, Next and Rematch stay
            // hidden even if something above turned them on.
            missionPanelPanel.transform.localPosition = new Vector3(-387f, -11f, 0f);
            panelLeaderboard.SetActive(false);
            missionPanelNextButtonObj.gameObject.SetActive(false);
            resultPanelRematchButtonObj.gameObject.SetActive(false);
        }
        else
        {
            // Button layout for the end-of-match mode. After a level up, Rematch is hidden and
            // Next sits at (-12, -347). In multiplayer with fuel above energyPerMatch, Next sits
            // at x = 190 next to Rematch unless hideRematch is set. In single player, Next is
            // centred at x = 12. In multiplayer with fuel at or below energyPerMatch, neither
            // button is touched here.
            missionPanelPanel.transform.localPosition = new Vector3(-387f, -11f, 0f);
            if (Main.achievements != null)
            {

                if (Main.achievements.GetLevelUp())
                {

                    resultPanelRematchButtonObj.SetActive(false);
                    missionPanelNextButtonObj.transform.localPosition = new Vector3(-12f, -347f, 0f);


                }
                else if (!isSinglePlayer)
                {
                    if (Main.fuelCount > Main.energyPerMatch)
                    {
                        if (!Main.hideRematch)
                        {
                            is_both_visible=true;
                            missionPanelNextButtonObj.transform.localPosition = new Vector3(190f, -360f, 0f);
                            missionPanelNextButtonObj.SetActive(true);
                        }
                        else
                        {
                            resultPanelRematchButtonObj.SetActive(false);
                            missionPanelNextButtonObj.transform.localPosition = new Vector3(12f, -360f, 0f);
                        }
                    }
                }
                else
                {
                    resultPanelRematchButtonObj.SetActive(false);
                    missionPanelNextButtonObj.transform.localPosition = new Vector3(12f, -360f, 0f);
                }
            }
        }

        // Applied in both modes and after the layout above, so hideRematch always wins: Rematch is
        // hidden and Next is moved back to the centre.
        if (Main.hideRematch == true)
        {
            if (resultPanelRematchButtonObj.activeSelf)
                resultPanelRematchButtonObj.SetActive(false);

            missionPanelNextButtonObj.transform.localPosition = new Vector3(12f, -360f, 0f);
        }

        if(showAchievementsAtStart == true)
        {

        }
        else if(PlayerPrefs.GetInt("gotAchvInMenu") == 1)
        {
            Main.achievements.SetAchievement(PlayerPrefs.GetInt("menuAchvMajorId"), PlayerPrefs.GetInt("menuAchvMinorId"));
            Main.achievements.Update();

            PlayerPrefs.SetInt("gotAchvInMenu", 0);
            PlayerPrefs.SetInt("menuAchvMajorId", -1);
            PlayerPrefs.SetInt("menuAchvMinorId", -1);
        }
            

        // A tier's text is refreshed each frame only while that tier is not achieved; once it is,
        // the celebration sequence below owns the text and swaps in the next mission.
        if (Main.achievements != null)
        {
            if (Main.achievements.oneStarAchievementAchieved == false)
            {
                missionPanelOneStarMissionText.text = Main.achievements.GetCurrentOneStarAchievement();
            }

            if (Main.achievements.twoStarAchievementAchieved == false)
            {
                missionPanelTwoStarMissionText.text = Main.achievements.GetCurrentTwoStarAchievement();
            }

            if (Main.achievements.threeStarAchievementAchieved == false)
            {
                missionPanelThreeStarMissionText.text = Main.achievements.GetCurrentThreeStarAchievement();
            }
        }

        // The counter getters are passed false in start mode and true at the end of a match. Once
        // a celebration has swapped in the next mission, the counter is blanked with a single
        // space.
        if (dontShowMission1CounterString == false)
        {
            if (showAchievementsAtStart)
            {
                missionPanelOneStarCounterString.text = Main.achievements.GetOneStarCounterString(false);
            }
            else
            {
                missionPanelOneStarCounterString.text = Main.achievements.GetOneStarCounterString(true);
            }
        }
        else
        {
            missionPanelOneStarCounterString.text = " ";
        }

        if (dontShowMission2CounterString == false)
        {
            if (showAchievementsAtStart)

            {
                missionPanelTwoStarCounterString.text = Main.achievements.GetTwoStarCounterString(false);
            }
            else
            {
                missionPanelTwoStarCounterString.text = Main.achievements.GetTwoStarCounterString(true);
            }
        }
        else
        {
            missionPanelTwoStarCounterString.text = " ";
        }

        if (dontShowMission3CounterString == false)
        {
            if (showAchievementsAtStart)
            {
                missionPanelThreeStarCounterString.text = Main.achievements.GetThreeStarCounterString(false);
            }
            else
            {
                missionPanelThreeStarCounterString.text = Main.achievements.GetThreeStarCounterString(true);
            }
        }
        else
        {
            missionPanelThreeStarCounterString.text = " ";
        }

        //one star mission acheived, start animation
        if (Main.achievements.oneStarAchievementAchieved == true && missionSubPanel1.activeSelf == true)
        {
            if (animateMission1Status == false)
            {
                missionPanelOneStarMissionText.text = Main.achievements.GetCurrentOneStarAchievement();
                animateMission1Status = true;
                mission1TextScaleDown = true;
                LeanTween.delayedCall(2f, () =>
                {
                    // The callbacks run seconds later; UnityEngine.Object overloads != so that a
                    // destroyed panel compares equal to null, and these checks skip the work in
                    // that case.
                    if (missionSubPanel1 != null)
                    {
                        missionPanelOneStarHighlight.SetActive(true);
                        // The highlight is passed 1.2 times its current scale and its current
                        // scale, so it pops in from slightly larger than its normal size over 1 s
                        // with no delay.
                        UIEffects.scaleElementFromZero(missionPanelOneStarHighlight, missionPanelOneStarHighlight.GetComponent<RectTransform>().localScale * 1.2f, missionPanelOneStarHighlight.GetComponent<RectTransform>().localScale, 1f, 0f);
                        missionPanelOneStarHighlight.GetComponent<AudioSource>().Play();
                        star1PS.Emit(1);
                        star1PS.Play(true);

                        LeanTween.delayedCall(1.0f, () =>
                            {
                                if (missionSubPanel1 != null) { 
                                    // The width stays fixed at 890 while only the height is
                                    // tweened, so the panel folds shut vertically before the text
                                    // changes.
                                    LeanTween.value(missionSubPanel1.transform.parent.gameObject, 175f, 0f, 0.3f).setEase(LeanTweenType.easeOutQuad).setOnUpdate((float newVal) =>
                                {
                                    if (missionSubPanel1 != null)
                                        missionSubPanel1.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(890f, newVal);
                                });
                                    }
                                    /* This wait (0.3s) is to switch to next string after the size of ach.panel collapses */
                                    LeanTween.delayedCall(0.3f, () =>
                                {
                                    if (missionSubPanel1 != null)
                                    {
                                        missionPanelOneStarHighlight.SetActive(false);
                                        // The next one-star mission is looked up by the current
                                        // counter value at the moment the panel is fully
                                        // collapsed, not when the celebration started.
                                        missionPanelOneStarMissionText.text = Main.achievements.GetOneStarAchievement(Main.achievements.oneStarCurrentCounter);
                                        dontShowMission1CounterString = true;
                                    }
                                });
                                    if (missionSubPanel1 != null)
                                    {
                                /* In 0.3s, size of ach. panel expands with new ach. text */
                                LeanTween.value(missionSubPanel1.transform.parent.gameObject, 0f, 175f, 0.3f).setDelay(0.3f).setEase(LeanTweenType.easeOutQuad).setOnUpdate((float newVal) =>
                                {
                                    if (missionSubPanel1 != null)
                                        missionSubPanel1.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(890f, newVal);
                                });
                            }
                            });
                 }
                });  
                animatemission1_timer = 0f;
                animatemission1_offset = 0f;
            }
        }
        else
        {
            // Keeps the highlight off every frame until the tier is achieved and its panel is
            // visible, so a leftover highlight from a previous showing cannot linger.
            if (missionSubPanel1 != null)
                missionPanelOneStarHighlight.SetActive(false);
        }

        /* two star mission acheived, show highlight */
        if (Main.achievements.twoStarAchievementAchieved == true && missionSubPanel2.activeSelf == true)
        {
            if (animateMission2Status == false)
            {
                animateMission2Status = true;
                mission2TextScaleDown = true;
                missionPanelTwoStarMissionText.text = Main.achievements.GetCurrentTwoStarAchievement();
                delayFor2ndMisson = 0;
                LeanTween.delayedCall(1.5f, () =>
                            {
                                if (missionSubPanel2 != null)
                                {
                                    // Both star highlights scale in together, while only the first
                                    // one's AudioSource is played.
                                    missionPanelTwoStar1Highlight.SetActive(true);
                                    missionPanelTwoStar2Highlight.SetActive(true);
                                    UIEffects.scaleElementFromZero(missionPanelTwoStar1Highlight, missionPanelTwoStar1Highlight.GetComponent<RectTransform>().localScale * 1.2f, missionPanelTwoStar1Highlight.GetComponent<RectTransform>().localScale, 1f, 0f);
                                    UIEffects.scaleElementFromZero(missionPanelTwoStar2Highlight, missionPanelTwoStar2Highlight.GetComponent<RectTransform>().localScale * 1.2f, missionPanelTwoStar2Highlight.GetComponent<RectTransform>().localScale, 1f, 0f);
                                    star2PS.Emit(1);
                                    star2PS.Play(true);
                                    missionPanelTwoStar1Highlight.GetComponent<AudioSource>().Play();

                                    LeanTween.delayedCall(1.0f, () =>
                                   {
                                       // Unlike tier 1, this collapse tween is started without
                                       // first checking the panel; only its per-update callback
                                       // checks it.
                                       LeanTween.value(missionSubPanel2.transform.parent.gameObject, 175f, 0f, 0.3f).setEase(LeanTweenType.easeOutQuad).setOnUpdate((float newVal) =>
                                   {
                                       if (missionSubPanel2 != null)
                                           missionSubPanel2.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(890f, newVal);
                                   });
                                   /* This wait (0.3s) is to switch to next string after the size of ach.panel collapses */
                                   LeanTween.delayedCall(0.3f, () =>
                                   {
                                       if (missionSubPanel2 != null)
                                       {
                                           missionPanelTwoStar1Highlight.SetActive(false);
                                           missionPanelTwoStar2Highlight.SetActive(false);
                                           // Both highlights are hidden and the text is swapped in
                                           // the same step, after the 0.3 s collapse.
                                           missionPanelTwoStarMissionText.text = Main.achievements.GetTwoStarAchievement(Main.achievements.twoStarCurrentCounter);
                                           dontShowMission2CounterString = true;
                                       }
                                   });
                                   if (missionSubPanel2 != null)
                                   {
                                    /* In 0.3s, size of ach. panel expands with new ach. text */
                                    LeanTween.value(missionSubPanel2.transform.parent.gameObject, 0f, 175f, 0.3f).setDelay(0.3f).setEase(LeanTweenType.easeOutQuad).setOnUpdate((float newVal) =>
                                                {
                                                    if (missionSubPanel2 != null)
                                                        missionSubPanel2.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(890f, newVal);
                                                });
                                    }
                                   });
                                }
                            });
                animatemission2_timer = 0f;
                animatemission2_offset = 0f;
            }
        }
        else
        {
            if (missionSubPanel2 != null)
            {
                missionPanelTwoStar1Highlight.SetActive(false);
                missionPanelTwoStar2Highlight.SetActive(false);
            }
        }

        /* three star mission acheived, show highlight */
        if (Main.achievements.threeStarAchievementAchieved == true && missionSubPanel3.activeSelf == true)
        {
            if (animateMission3Status == false)
            {
                animateMission3Status = true;
                mission3TextScaleDown = true;
                delayFor3rdMisson = 0;
                missionPanelThreeStarMissionText.text = Main.achievements.GetCurrentThreeStarAchievement();
                animateMission3Status = true;
                LeanTween.delayedCall(1.0f, () =>
                {
                    if (missionSubPanel3 != null)
                    {
                        missionPanelThreeStar1Highlight.SetActive(true);
                        missionPanelThreeStar2Highlight.SetActive(true);
                        missionPanelThreeStar3Highlight.SetActive(true);
                        UIEffects.scaleElementFromZero(missionPanelThreeStar1Highlight, missionPanelThreeStar1Highlight.GetComponent<RectTransform>().localScale * 1.2f, missionPanelThreeStar1Highlight.GetComponent<RectTransform>().localScale, 1f, 0f);
                        UIEffects.scaleElementFromZero(missionPanelThreeStar2Highlight, missionPanelThreeStar2Highlight.GetComponent<RectTransform>().localScale * 1.2f, missionPanelThreeStar2Highlight.GetComponent<RectTransform>().localScale, 1f, 0f);
                        UIEffects.scaleElementFromZero(missionPanelThreeStar3Highlight, missionPanelThreeStar3Highlight.GetComponent<RectTransform>().localScale * 1.2f, missionPanelThreeStar3Highlight.GetComponent<RectTransform>().localScale, 1f, 0f);
                        // Only the third highlight's AudioSource is played for the three-star pop.
                        missionPanelThreeStar3Highlight.GetComponent<AudioSource>().Play();
                        star3PS.Emit(1);
                        star3PS.Play(true);
                        LeanTween.delayedCall(1.0f, () =>
                        {
                            LeanTween.value(missionSubPanel3.transform.parent.gameObject, 175f, 0f, 0.3f).setEase(LeanTweenType.easeOutQuad).setOnUpdate((float newVal) =>
                            {
                                if (missionSubPanel3 != null)
                                    missionSubPanel3.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(890f, newVal);
                            });
                            /* This wait (0.3s) is to switch to next string after the size of ach.panel collapses */
                            LeanTween.delayedCall(0.3f, () =>
                            {
                                if (missionSubPanel3 != null)
                                {
                                    // Here the text is swapped before the highlights are hidden,
                                    // the reverse of the tier 1 and tier 2 order; both happen in
                                    // the same callback.
                                    missionPanelThreeStarMissionText.text = Main.achievements.GetThreeStarAchievement(Main.achievements.threeStarCurrentCounter);
                                    dontShowMission3CounterString = true;
                                    missionPanelThreeStar1Highlight.SetActive(false);
                                    missionPanelThreeStar2Highlight.SetActive(false);
                                    missionPanelThreeStar3Highlight.SetActive(false);
                                }
                            });
                            if (missionSubPanel3 != null)
                            {
                                /* In 0.3s, size of ach. panel expands with new ach. text */
                                LeanTween.value(missionSubPanel3.transform.parent.gameObject, 0f, 175f, 0.3f).setDelay(0.3f).setEase(LeanTweenType.easeOutQuad).setOnUpdate((float newVal) =>
                                {
                                    if (missionSubPanel3 != null)
                                        missionSubPanel3.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(890f, newVal);
                                });
                            }
                        });
                    }
                });
                animatemission3_timer = 0f;
                animatemission3_offset = 0f;
            }
        }
        else
        {
            // Keeps all three highlights hidden every frame until the tier is achieved and its
            // panel is visible.
            if (missionSubPanel3 != null)
            {
                missionPanelThreeStar1Highlight.SetActive(false);
                missionPanelThreeStar2Highlight.SetActive(false);
                missionPanelThreeStar3Highlight.SetActive(false);
            }
        }

        // Local to this call, so it is true only on a frame where the button went down and did not
        // also come up in the same frame.
        bool mouseMenuEndScreenBtns = false;
        Ray rayLocation = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            mouseMenuEndScreenBtns = true;
        }

        if(Input.GetMouseButtonUp(0))
        {
            mouseMenuEndScreenBtns = false;
        }

        /* Fetch raycast btn only single click*/
        if (mouseMenuEndScreenBtns == true)
        {
            // Casts at most 100 units from the camera through the cursor and only against the
            // endscreenbuttons layer mask; the hit point is kept in a field, and on a miss the
            // previous point is left as it was.
            if (Physics.Raycast(rayLocation, out rayHitInfoEndScreenClick, 100f, endscreenbuttons.value))
            {
                rayPointEndScreenClick = rayHitInfoEndScreenClick.point;
            }
        }

        // The Next click is only acted on at the end of a match; in start mode the Next object is
        // forced off each frame instead.
        if(showAchievementsAtStart == false)
        {
            if (missionPanelNextButtonClicked == true)
            {
                // In multiplayer the dictionary is cleared before a "Battle End" event is sent
                // with the rematch choice "No".
                if (Main.isSinglePlayer == false)
                {
                    Main.variablesDictionary.Clear();
                    Main.CallToFuseBox("Battle End", "Rematch", "No");
                }

                // Clearing the three celebration guards lets the animations run again the next
                // time the screen is shown; the click flag is cleared so this block runs once per
                // click.
                animateMission1Status = false;
                animateMission2Status = false;
                animateMission3Status = false; 
                missionPanelNextButtonClicked = false;
                inGameMenuRefScript.primaryClickSound.transform.position = Camera.main.transform.position;
                inGameMenuRefScript.primaryClickSound.Play();
                panelAngleOffset = 90f;
                panel3dZoonOffset = -5f;
                // Finishing the buy-rifle tutorial here marks it done and starts the upgrade
                // tutorial, and both steps are saved in PlayerPrefs so they survive a restart.
                if (Main.buyRifleTutorialOn)
                {
                    Main.buyRifleTutorialOn = false;
                    PlayerPrefs.SetInt("buyRifleTutorialDone", 1);
                    Main.buyUpgradeTutorialOn = true;
                    PlayerPrefs.SetInt("buyUpgradeTutorialOn", 1);
                }

                // After a level up the rank-up panel takes over; setting showRankUpScreenStatus
                // makes the guard at the top of this method return early from now on. Otherwise
                // the result screen is turned off and the game heads back to the menu with a
                // loading text.
                if (Main.achievements.GetLevelUp() == true)
                {
                    showRankUpScreenStatus = true;
                    UIEffects.scaleElementFromZero(rankupPanelCanvas.transform.GetChild(0).gameObject, rankupPanelCanvas.transform.GetChild(0).gameObject.GetComponent<RectTransform>().localScale * 0.0f, rankupPanelCanvas.transform.GetChild(0).gameObject.GetComponent<RectTransform>().localScale, 1f, 0f);
                }
                else
                {
                    Main.SetResultScreenOn(false);
                    Main.exitToMenu = true;
                    dontDisplayDisconnectMessage = true;
                    showLoadingText = true;
                    inGameMenuRefScript.ShowLoadingTextWhileExiting();
                }

                // Runs on both paths, before the mission canvas is hidden.
                Main.achievements.IncrementAchievement();
                missionPanelCanvas.gameObject.SetActive(false);
            }
        }
        else
        {
            missionPanelNextButtonObj.SetActive(false);
        }

        // Checked in both modes. In start mode the Rematch button is hidden every frame, so this
        // only acts if the flag was already set.
        if (resultPanelRematchButtonClicked == true)
        {
            if (Main.isSinglePlayer == false)
            {
                Main.variablesDictionary.Clear();
                Main.CallToFuseBox("Battle End", "Rematch", "Yes");
            }
            animateMission1Status = false;
            animateMission2Status = false;
            animateMission3Status = false;
            inGameMenuRefScript.multiplayerWaitTextObj.SetActive(true);
            inGameMenuRefScript.multiplayerText.text = " ";
            inGameMenuRefScript.multiplayerTimerText.text = " ";
            resultPanelRematchButtonClicked = false;
            inGameMenuRefScript.primaryClickSound.transform.position = Camera.main.transform.position;
            inGameMenuRefScript.primaryClickSound.Play();
            panelAngleOffset = 90f;
            panel3dZoonOffset = -5f;
            // Clears the per-match kill, health, transform and level-up state on Main so that the
            // next round starts from neutral values.
            Main.logEvent("Rematch");
            Main.SetResultScreenOn(false);
            Main.showBloodForPlayer = false;
            Main.opponentKilledYou = false;
            Main.youKilledOpponent = false;
            Main.opponentKillTime = 0;
            Main.playerPosition = new Vector3(0, 0, 0);
            Main.playerRotation = Quaternion.identity;
            Main.updatePlayerHealth = false;
            Main.SetResultScreenOn(false);
            Main.levelUp = false;
            Main.levelUpDisplayCounter = 0f;
            Main.showOpponentShootSpark = false;

            /* In multiplayer, send rematch request */
            if (mainScriptRef.GetIsSinglePlayerOn() == false)
            {
                Main.waitingForOppTimer = 0f;
                Main.readyForRematch = true;
                Main.sendReliableMessage("Re~" + true);
                ResetMultiplayer();
            }
            // Both single-player and multiplayer rematches return the camera to the normal view.
            SetCurrentViewId(NORMAL_VIEW);
        }
    }

    /// <summary>
    /// Turning the scope on hides the player's gun model and its lights. Turning it off only turns
    /// the lights back on; the gun model is not reactivated here.
    /// </summary>
    public void SetScopeStatus(bool _val)
    {
        scopeStatus = _val;

        if (scopeStatus == true)
        {
            GetPlayerGunModel().SetActive(false);
            setGunLightsStatus(false);
        }
        else
        {
            setGunLightsStatus(true);
        }
    }

    public bool GetScopeStatus()
    {
        return scopeStatus;
    }

    /// <summary>
    /// Only stores the flag; unlike the scope setter, it changes no objects.
    /// </summary>
    public void SetBinocularStatus(bool _val)
    {
        binoCularStatus = _val;
    }

    public bool GetBinocularStatus()
    {
        return binoCularStatus;
    }
}
