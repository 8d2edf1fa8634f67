/*
 * Drives the end-of-match result panel, one frame at a time. On its first frame for a result,
 * updateResultScreen fills the XP bar, hides the in-match HUD, plays the victory or defeat
 * feedback and lays out the Next and Rematch buttons. On every frame it refreshes the reward texts
 * and the tip, and it acts on button-click flags that are set elsewhere. Next leads either to the
 * rank-up screen or back to the menu. Rematch resets the shared match state in Main and, in
 * multiplayer, tells the opponent the player is ready.
 */
using System;
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

public partial class MultiplayerScript : MonoBehaviour
{
    void updateResultScreen()
    {
        Main.thermalOn = false;
        // Thermal is switched off before these early returns, so it stays off while the mission or
        // rank-up screen is showing. Those screens take over, and the result panel is not
        // re-enabled.
        if (showMissionScreenStatus) return;
        if (showRankUpScreenStatus) return;

        resultPanelCanvas.gameObject.SetActive(true);
        // One-time setup, guarded by doonceresultsscreen, which is set further down; the texts
        // below the guard are refreshed every frame.
        if (!doonceresultsscreen)
        {
            // The XP bar is filled against the current level's span (the XP held is within the
            // level), as the menu's; the array must have an entry for levelNumber or this throws.
            resultPanelXpSliderText.text = (Main.GetTotalXP()).ToString() + " / " + (Main.xpRequired[Main.achievements.levelNumber] - (Main.achievements.levelNumber > 0 ? Main.xpRequired[Main.achievements.levelNumber - 1] : 0));
            // For example, with levelNumber 2, xpRequired[1] = 300, xpRequired[2] = 500 and a
            // total XP of 50, the span is 200 and the slider reads 0.25. At level 0 the whole of
            // xpRequired[0] is the span.
            resultPanelXpSlider.value = (float)Main.GetTotalXP() / (float)(Main.xpRequired[Main.achievements.levelNumber] - (Main.achievements.levelNumber > 0 ? Main.xpRequired[Main.achievements.levelNumber - 1] : 0));
            resultShowTimer = 0;
            doonceresultsscreen = true;
            inGameMenuRefScript.hideHealthCanvas();
            inGameMenuRefScript.panelScopeButtonObj.SetActive(false);
            inGameMenuRefScript.thermalButton.SetActive(false);
            inGameMenuRefScript.panelFireButtonObj.SetActive(false);
            inGameMenuRefScript.panelZoomOutButtonObj.SetActive(false);
            inGameMenuRefScript.targetEliminatedObject.SetActive(false);
            inGameMenuRefScript.playerHealthBarObj.SetActive(false);
            inGameMenuRefScript.enemyHealthBarObj.SetActive(false);
            inGameMenuRefScript.panelBackButtonObj.SetActive(false);
            inGameMenuRefScript.panelSteadyPillButtonObj.SetActive(false);
            inGameMenuRefScript.inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
            inGameMenuRefScript.scopeUpgradesCanvas.gameObject.SetActive(false);
            inGameMenuRefScript.inGamePopupCanvas.gameObject.SetActive(false);
            Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);
            inGameMenuRefScript.intelCanvas.gameObject.SetActive(false);
            inGameMenuRefScript.crossHairRI.gameObject.SetActive(false);
            inGameMenuRefScript.windDistanceAnimObj.SetActive(false);

            if (playerWonTheMatch)
            {
                playVictoryVO();
                resultPanelCanvas.GetComponent<ResultPanel>().triggerVictory();
            }
            else
            {
                playDefeatVO();
                resultPanelCanvas.GetComponent<ResultPanel>().triggerDefeat();
            }
            inGameMenuRefScript.windText.text=" ";
            inGameMenuRefScript.distanceText.text=" ";
           


            // Rematch starts hidden and is shown only in multiplayer, when fuel is strictly above
            // the per-match energy and rematch is not hidden. With fuelCount 5 and energyPerMatch
            // 5 it stays hidden.
            resultPanelRematchButtonObj.SetActive(false);
            if (!isSinglePlayer)
            {
                if (Main.fuelCount > (int)Main.energyPerMatch)
                {
                    if (!Main.hideRematch)
                       resultPanelRematchButtonObj.SetActive(true);
                }
            }
            // A level-up always removes Rematch and moves Next to x = 75. Otherwise Next goes to x
            // = 255, beside Rematch, only when Rematch is shown. In multiplayer with too little
            // fuel, the position is left unchanged.
            if (Main.achievements.GetLevelUp())
            {
                resultPanelRematchButtonObj.SetActive(false);
                resultPanelNextButton.transform.localPosition = new Vector3(75f, -473, 0);
            }
            else
            {
                if (!isSinglePlayer)
                {
                    if (Main.fuelCount > (int)Main.energyPerMatch)
                    {
                        if (!Main.hideRematch)
                        {
                            resultPanelNextButton.transform.localPosition = new Vector3(255, -473, 0);
                            resultPanelNextButton.SetActive(true);
                        }
                        else
                        {
                            resultPanelRematchButtonObj.SetActive(false);
                            resultPanelNextButton.transform.localPosition = new Vector3(75f, -473, 0);
                        }
                    }
                }
                else
                {
                    resultPanelRematchButtonObj.SetActive(false);
                    resultPanelNextButton.transform.localPosition = new Vector3(75f, -473, 0);
                }
            }

        }
        // Share and invite clicks are handled only while ads are allowed; until then their flags
        // stay set and are acted on later. Each flag is cleared before it is acted on, so one
        // click posts once.
        if (Main.adAllowed)
        {
            if (rankUpPanelFBShareButtonClicked)
            {
                rankUpPanelFBShareButtonClicked = false;
                string[] sniped = { "took down", "destroyed", "shot down", "wrecked" };
                // The post picks one of the four verbs at random. Random.Range with int bounds
                // excludes the upper bound, so index 3 is the highest.
                Main.postFB("Sniper Deathmatch is a 1v1 real-time multiplayer game. Do you have the Precision, Patience and Skill to take me down? Come challenge me, play now!", "I just " + sniped[UnityEngine.Random.Range(0, sniped.Length)] + " " + Main.opponentName + " in Sniper Deathmatch.");
                Main.menuAchievements.UpdateAchievement(Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_SHARE_ON_FACEBOOK_2_TIMES, 0);
            }
            if (rankUpPanelFBFiendsLBButtonClicked)
            {
                rankUpPanelFBFiendsLBButtonClicked = false;
                Main.inviteFBFriends();
            }
        }

        // This runs every frame, after the one-time layout, so hiding rematch always wins and Next
        // sits at x = -18.
        if (Main.hideRematch)
        {
            if (resultPanelRematchButtonObj.activeSelf)
                resultPanelRematchButtonObj.SetActive(false);
            resultPanelNextButton.transform.localPosition = new Vector3(-18f, -473, 0);
        }

        // Accumulates time since the one-time setup reset it to zero.
        resultShowTimer += Time.deltaTime;


        // The heading and reward texts are rewritten every frame, so values that change after
        // setup still show.
        if (playerWonTheMatch)
            resultPanelHeadingText.text = ScriptLocalization.VICTORY;
        else
            resultPanelHeadingText.text = ScriptLocalization.DEFEAT;

        resultPanelWinBonusValueText.text = thisLevelWinBonusCoins.ToString();
        resultPanelHeadShotsBonusValueText.text = headShotsCoins.ToString();
        // The XP line adds the skin bonus to the match reward; the skin bonus also has its own
        // line below.
        resultPanelXpRewardText.text = "+" + (Main.xpRewardThisMatch + skinBonusXP).ToString() + " " + ScriptLocalization.XP;
        resultPanelRankBonusValueText.text = rankBonusCoins.ToString();
        resultPanelSkinBonusValueText.text = skinBonusXP.ToString() + " " + ScriptLocalization.XP;

        resultPanelTotalWonCoinsValueText.text = thisLevelCoinsEarned.ToString();



        if (resultPanelNextButtonClicked)
        {
            // The flag is cleared first, so one press is handled once, even though the rank-up
            // branch below keeps the screen alive.
            resultPanelNextButtonClicked = false;

            // Finishing the buy-rifle tutorial arms the upgrade tutorial, and both states are
            // persisted in PlayerPrefs so they survive a restart.
            if (Main.buyRifleTutorialOn)
            {
                Main.buyRifleTutorialOn = false;
                PlayerPrefs.SetInt("buyRifleTutorialDone", 1);
                Main.buyUpgradeTutorialOn = true;
                PlayerPrefs.SetInt("buyUpgradeTutorialOn", 1);
            }


            // At the end of the first tutorial play, Next goes straight to the menu and arms the
            // buy-rifle tutorial. It also writes a tutorialOn preference.
            if (Main.tutorialFirstPlayOnEnd)
            {

                Main.exitToMenu = true;
                Main.tutorialFirstPlayOnEnd = false;
                PlayerPrefs.SetInt("tutorialOn", 1);

              
                Main.buyRifleTutorialOn = true;
                PlayerPrefs.SetInt("buyRifleTutorialOn", 1);
            }
            else
            {
                Main.tutorialContinue = false;
                panelAngleOffset = 90f;
                panel3dZoonOffset = -5f;
                inGameMenuRefScript.primaryClickSound.transform.position = Camera.main.transform.position;
                inGameMenuRefScript.primaryClickSound.Play();
            }

            // In multiplayer, the dictionary is cleared before the "Battle End" call so that it
            // carries only the "Rematch: No" choice.
            if (!Main.isSinglePlayer)
            {
                Main.variablesDictionary.Clear();
                Main.CallToFuseBox("Battle End", "Rematch", "No");
            }


            inGameMenuRefScript.primaryClickSound.transform.position = Camera.main.transform.position;
            inGameMenuRefScript.primaryClickSound.Play();

            panelAngleOffset = 90f;
            panel3dZoonOffset = -5f;

            // On a level-up, the rank-up flag makes later calls return at its early-return check
            // above, and the rank-up panel's first child grows from zero to its current scale.
            // Otherwise the result screen is switched off and the game exits to the menu with
            // loading text, with the disconnect message suppressed.
            if (Main.achievements.GetLevelUp())
            {
                resultPanelCanvas.gameObject.SetActive(false);
                showRankUpScreenStatus = true;
                UIEffects.scaleElementFromZero(rankupPanelCanvas.transform.GetChild(0).gameObject, rankupPanelCanvas.transform.GetChild(0).gameObject.GetComponent<RectTransform>().localScale * 0f, rankupPanelCanvas.transform.GetChild(0).gameObject.GetComponent<RectTransform>().localScale, 1.0f, 0);
            }
            else
            {
                Main.SetResultScreenOn(false);
                Main.exitToMenu = true;
                dontDisplayDisconnectMessage = true;
                showLoadingText = true;
                inGameMenuRefScript.ShowLoadingTextWhileExiting();
            }
            // Runs on every Next press, whichever branch was taken.
            Main.achievements.IncrementAchievement();
        }
        if (resultPanelRematchButtonClicked)
        {
            // The same report as for Next, but with "Yes", so each choice sends its own answer.
            if (!Main.isSinglePlayer)
            {
                Main.variablesDictionary.Clear();
                Main.CallToFuseBox("Battle End", "Rematch", "Yes");
            }
            // Clears the mission animations and the per-match state in Main (blood, kill flags,
            // position, health update, level-up display) so that the next round starts fresh.
            animateMission1Status = false;
            animateMission2Status = false;
            animateMission3Status = false;
            inGameMenuRefScript.multiplayerWaitTextObj.SetActive(true);
            inGameMenuRefScript.multiplayerText.text=" ";
            inGameMenuRefScript.multiplayerTimerText.text=" ";
            resultPanelRematchButtonClicked = false;
            inGameMenuRefScript.primaryClickSound.transform.position = Camera.main.transform.position;
            inGameMenuRefScript.primaryClickSound.Play();
            panelAngleOffset = 90f;
            panel3dZoonOffset = -5f;
            Main.logEvent("Rematch");
            Main.SetResultScreenOn(false);

            Main.showBloodForPlayer = false;
            Main.opponentKilledYou = false;
            Main.youKilledOpponent = false;
            Main.opponentKillTime = 0f;
            Main.playerPosition = new Vector3(0, 0, 0);
            Main.playerRotation = Quaternion.identity;
            Main.updatePlayerHealth = false;

            Main.SetResultScreenOn(false);

            Main.levelUp = false;
            Main.levelUpDisplayCounter = 0;



            Main.showOpponentShootSpark = false;
            if (!mainScriptRef.GetIsSinglePlayerOn())
            {
                Main.waitingForOppTimer = 0;
                Main.readyForRematch = true;
                // bool.ToString gives "True", so the opponent receives "Re~True". The wait timer
                // is zeroed before this, so waiting for the opponent starts from zero.
                Main.sendReliableMessage("Re~" + true);
                ResetMultiplayer();
            }


            // Returns the view to normal in both single and multiplayer.
            SetCurrentViewId(NORMAL_VIEW);
        }
        if (resultPanelLeaderBoardButtonClicked)
        {
            resultPanelLeaderBoardButtonClicked = false;
            Main.showGameCenterLeaderboard();
        }


        // The tip follows the games played. Game 1 gives index 0 (the binoculars tip), and game 11
        // gives index 10 (the new rifle tip). With 0 games, or more than 11, the index matches no
        // branch and the tip texts keep whatever they held.
        tipIndex = Main.playerStats.GetTotalGamesPlayed() - 1;


        // No tip is written while the first tutorial play is ending.
        if (!Main.tutorialFirstPlayOnEnd)
        {

            if (tipIndex == 0)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Binocs;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.BinocsText;
            }
            else if (tipIndex == 1)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Scope;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_1;
            }
            else if (tipIndex == 2)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Bullet;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_2;
            }
            else if (tipIndex == 3)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Pills;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_3;
            }
            else if (tipIndex == 4)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Body_armour;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_4;
            }
            else if (tipIndex == 5)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Magazine;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_5;
            }
            else if (tipIndex == 6)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Barrel;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_6;
            }
            else if (tipIndex == 7)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Helmet;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_7;
            }
            else if (tipIndex == 8)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Thermal;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_8;
            }
            else if (tipIndex == 9)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.Crouch;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_9;
            }
            else if (tipIndex == 10)
            {
                resultPanelTipsHeadingText.text = ScriptLocalization.NewRifle;
                resultPanelTipsHeadingDescription.text = ScriptLocalization.Hint_10;
            }

        }
    }   // update results screen
}
