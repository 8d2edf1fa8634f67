/*
 * Each frame, refreshes the menu's top bar and then drives whichever of three tutorial sequences
 * is flagged: buying a rifle, upgrading a barrel, or upgrading a scope. Every sequence is split
 * into step flags that code elsewhere sets. Each step shows the tutorial bar and starts its
 * localized text once, through a doOnce flag that the next step flips back. It then blinks a
 * target using a shared counter. Finishing a step reports the seconds spent and player stats
 * through Main.CallToFuseBox, zeroes Main.timeForThisStep, and either switches step flags or
 * leaves the menu. drawTopBar animates changed currency counters and formats the energy refill
 * countdown from Main._diffTime.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;

public partial class logicScript : MonoBehaviour
{
	
	//UPGRADE TUTORIAL//

	void drawMenuState_UpgradesTutorial ()
	{
		// The top bar is drawn before any tutorial step, so its counters and energy timer stay
		// live during the tutorial.
		drawTopBar ();
		// Each step block below tests only its own flag. The step shown depends on which flags
		// other code has set, and a flag switched on earlier in the method takes effect in the
		// same frame.
		if (buySVDTutorialOn) {
			betaBlockerOnVideo.SetActive (false);
			if (buyRifleMainPageOn) {
				// Frame time builds up in Main.timeForThisStep while a step is shown. It is sent
				// as "Seconds to complete step" and reset to 0 when a step completes.
				Main.timeForThisStep += Time.deltaTime;
				// The AP gun's owned entry is forced to 0 on every frame of this step.
				Main.GunsOwned [Main.GUN_AP] = 0;
				tutorialBarCanvas.gameObject.SetActive (true);
				// doOnceItsTime works as a handoff. This step starts Tutorial_7 while the flag is
				// false and then sets it; the armory step starts Tutorial_8 while it is true and
				// then clears it. Each animation therefore starts once instead of restarting every
				// frame.
				if (!doOnceItsTime) {
					InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_7, 0.02f);
					doOnceItsTime = true;
				}
				mainPageOn = true;
				mainBottomObject.SetActive (true);
				mainBottomObject.GetComponent <Animator> ().Play ("BottomPanelDownToUp");
				rightPanelLockedObj.SetActive (false);
				// Blink cycle: the counter adds deltaTime, and the target shows while the counter
				// is below 1.0 s and hides from 1.0 to 1.5 s. Past 1.5 s the counter resets to 0,
				// for example 1.52 becomes 0, so the cycle is about 1 s on and 0.5 s off. The
				// counter is shared by every step, so a new step starts partway through the
				// previous step's cycle.
				newTutorialBlinkCounter += Time.deltaTime;
				if (newTutorialBlinkCounter < 1.0f) {
					mainPageArmoryHighlightImage.SetActive (true);
				} else {
					mainPageArmoryHighlightImage.SetActive (false);
					if (newTutorialBlinkCounter > 1.5f) {
						newTutorialBlinkCounter = 0.0f;
					}
				}
			}
			if (buyRifleArmoryPageAcePointClickBuyOn) {
				Main.timeForThisStep += Time.deltaTime;

				rifleBarStateCostText.transform.localPosition = new Vector3 (-13.2f, rifleBarStateCostText.transform.localPosition.y, 0);
				rifleBarStateCostText.text = "5000";
				rifleBarCoinsTexture.SetActive (true);

				mainPageArmoryHighlightImage.SetActive (false);
				rightPanelItemName.text = ScriptLocalization.Ace_point + " 7.62";
				rightPanelItemNameBottom.text = " ";
				tutorialBarCanvas.gameObject.SetActive (true);
				if (doOnceItsTime) {
					InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_8, 0.02f);
					doOnceItsTime = false;
				}

				// Price text, position and coins icon are restored before the blink test on every
				// frame. The off phase below blanks them, so without this the on phase would show
				// an empty cost button.
				rifleBarStateCostText.transform.localPosition = new Vector3 (-13.2f, rifleBarStateCostText.transform.localPosition.y, 0);
				rifleBarStateCostText.text = "5000";
				rifleBarCoinsTexture.SetActive (true);
				newTutorialBlinkCounter += Time.deltaTime;
				if (newTutorialBlinkCounter < 1.0f) {
					rifleBarCostButton.GetComponent <Image > ().enabled = true;
				} else {
					// During the off phase the price text, the coins icon and the button image all
					// disappear, so the whole cost button blinks as one.
					rifleBarStateCostText.text = "";
					rifleBarCoinsTexture.SetActive (false);
					rifleBarCostButton.GetComponent <Image > ().enabled = false;
					if (newTutorialBlinkCounter > 1.5f) {
						newTutorialBlinkCounter = 0.0f;
					}
				}
			}


			if (buyRifleArmoryPageBackButtonOn) {
				Main.timeForThisStep += Time.deltaTime;
				tutorialBarCanvas.gameObject.SetActive (true);
				if (!doOnceLetsGet) {
					InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_9, 0.02f);
					doOnceLetsGet = true;
					armoryPageBackButton.SetActive (true);
				}
				// The rifle now reads Equipped, so the label returns to x = 0 and the coins icon
				// stays hidden.
				rifleBarStateCostText.transform.localPosition = new Vector3 (0f, rifleBarStateCostText.transform.localPosition.y, 0);
				rifleBarCoinsTexture.SetActive (false);
				rifleBarCostButton.gameObject.SetActive (true);
				rifleBarStateCostText.text = ScriptLocalization.Equipped;
				newTutorialBlinkCounter += Time.deltaTime;
				if (newTutorialBlinkCounter < 1.0f) {
					armoryPageBackButton.GetComponent <Image > ().enabled = true;
				} else {
					armoryPageBackButton.GetComponent <Image > ().enabled = false;
					if (newTutorialBlinkCounter > 1.5f) {
						newTutorialBlinkCounter = 0.0f;
					}
				}
			}

			if (buyRifleMainPageBattleOn) {
				Main.timeForThisStep += Time.deltaTime;
				topBarBackButtonObject.SetActive (false);
				tutorialBarCanvas.gameObject.SetActive (true);
				if (doOnceLetsGet) {
					InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_10, 0.02f);
					doOnceLetsGet = false;
				}
				rifleBarStateCostText.transform.localPosition = new Vector3 (0f, rifleBarStateCostText.transform.localPosition.y, 0);
				rifleBarStateCostText.text = ScriptLocalization.Equipped;
				newTutorialBlinkCounter += Time.deltaTime;
				if (newTutorialBlinkCounter < 1.0f) {
					battleButtonImageMainPage.SetActive (true);
					mainPageBattleHighlightImage.SetActive (true);
				} else {
					battleButtonImageMainPage.SetActive (false);
					mainPageBattleHighlightImage.SetActive (false);
					if (newTutorialBlinkCounter > 1.5f) {
						newTutorialBlinkCounter = 0.0f;
					}
				}

				// fightButtonClicked is consumed here by resetting it below. The variables
				// dictionary is cleared and filled with exactly three entries just before
				// Main.CallToFuseBox reports step 7.
				if (fightButtonClicked) {
					Main.variablesDictionary.Clear ();

					Main.variablesDictionary.Add ("Seconds to complete step", Main.timeForThisStep.ToString ());
					Main.variablesDictionary.Add ("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime ().ToString ());
					Main.variablesDictionary.Add ("Total sessions", Main.playerStats.GetTotalSessions ().ToString ());

					Main.CallToFuseBox ("Complete Tutorial Step", "Tutorial Step Number", "Step 7");
					Main.timeForThisStep = 0.0f;

					fightButtonClicked = false;
					primaryClickSound.transform.position = Camera.main.transform.position;
					primaryClickSound.Play ();
					showInsufficientPopup = false;
					// Steps for leaving the menu for a match: turn loading on, select single
					// player, clear the opponent wait timer, pick a random opponent name, destroy
					// the scene's objects, unload unused assets and force a collection.
					// LoadManager.sceneToLoad is then set to "MultiPlayer" before LoadingScene is
					// requested.
					Main.SetLoadingOn (true);
					Main.singlePlayerMatchOn = false;
					mainScriptRef.SetSinglePlayer (true);
					Main.waitTimerVersusScreen = 0.0f;
						Main.opponentName =  getRandomName();
					DestroyAllObjectsInScene ();
					Resources.UnloadUnusedAssets ();
					GC.Collect ();
					loadingCanvas.gameObject.SetActive (true);
					Main.logEvent ("Tutorial Fight Button");
					LoadManager.sceneToLoad = "MultiPlayer";
					Application.LoadLevel ("LoadingScene");


					// These resets still run in this frame after the load is requested, because
					// Application.LoadLevel does not end the method.
					showPlayerDisconnectedMessage = false;
					showPlayerDisconnectedMessageTimeCounter = 0.0f;
					showPlayerDisconnectedDisplayCount = 0;
				}
			}

		}

		if (buyBarrelTutorialOn) {
			betaBlockerOnVideo.SetActive (false);
			// First barrel step: the top-bar back button is hidden, and the Upgrades entry on the
			// main page blinks with Tutorial_11.
			if (buyUpgradeMainPageOn) {
				topBarBackButtonObject.SetActive (false);
				Main.timeForThisStep += Time.deltaTime;
				mainPageOn = true;
				mainBottomObject.SetActive (true);
				mainBottomObject.GetComponent <Animator> ().Play ("BottomPanelDownToUp");
				rightPanelLockedObj.SetActive (false);
				tutorialBarCanvas.gameObject.SetActive (true);
				if (!doOnceUpgradeTut) {
					InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_11, 0.02f);
					doOnceUpgradeTut = true;
				}
				newTutorialBlinkCounter += Time.deltaTime;
				if (newTutorialBlinkCounter < 1.0f) {
					mainPageUpgradesHighlightImage.SetActive (true);
				} else {
					mainPageUpgradesHighlightImage.SetActive (false);
					if (newTutorialBlinkCounter > 1.5f) {
						newTutorialBlinkCounter = 0.0f;
					}
				}
			}

			// Under this flag the barrel highlight is the only upgrade highlight shown. On
			// completion upgrade_barrelIndex becomes 1. upgrade_scopeIndex is only held at 0 here.
			if (buyUpgradeUpgradePageScopeBuyOn) {
				upgradePageBackButton.SetActive (false);
				newCamPos = new Vector3 (1.157f, 1.027f, 2.887f);
				newUpgradeBarrelHighlightImage.SetActive (true);
				newUpgradeScopeHighlightImage.SetActive (false);
				newUpgradeBulletHighlightImage.SetActive (false);
				newUpgradeClipHighlightImage.SetActive (false);
				rightPanelItemName.text = ScriptLocalization.Level + " 0";
				// tutorialUpgradeTimerOn picks the sub-phase. When it is true, a countdown to
				// upgradeTutorialDateTime is shown with a premium "Instant" cost of 1. When it is
				// false, the buy button blinks under Tutorial_13.
				if (tutorialUpgradeTimerOn) {
					Main.timeForThisStep += Time.deltaTime;
					rightPanelDollar.SetActive (false);
					rightPanelPremiumIcon.SetActive (true);
					upgrade_scopeIndex = 0;
					tutorialBarCanvas.gameObject.SetActive (true);
					if (!doOnceSpeedUp) {
						InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_12, 0.02f);
						doOnceSpeedUp = true;
					}
					rightPanelPurchaseText.text = ScriptLocalization.Instant;
					DateTime now = DateTime.UtcNow;
					// The remaining time is the target time minus the current UTC time, and it
					// turns negative once the target has passed.
					TimeSpan remaining = upgradeTutorialDateTime.Subtract (now);
					rightPanelCostText.text = "1";
					// The timer uses its own blink counter, blinkBuyGunTutorialCounter, so its 1 s
					// on / 0.5 s off cycle runs separately from newTutorialBlinkCounter. During
					// the off phase the timer text and buy button image are blanked.
					blinkBuyGunTutorialCounter += Time.deltaTime;
					if (blinkBuyGunTutorialCounter < 1.0f) {
						string secondsText;
						string minutesText;
						string hoursText;
						if (remaining.Seconds < 10) {
							secondsText = ":0" + remaining.Seconds;
						} else {
							secondsText = ":" + remaining.Seconds;
						}
						if (remaining.Minutes < 10) {
							minutesText = ":0" + remaining.Minutes;
						} else {
							minutesText = ":" + remaining.Minutes;
						}
						// TimeSpan.Hours covers only 0 to 23, so days are folded into the hour
						// count. For example, 1 day 2 h 5 m 7 s gives 26 hours and displays as
						// "26:05:07". Single digits get a leading zero: 0 days 3 h 4 m 9 s
						// displays as "03:04:09".
						int totalHours = remaining.Hours + remaining.Days * 24;
						if (totalHours < 10) {
							hoursText = "0" + totalHours;
						} else {
							hoursText = totalHours.ToString ();
						}
						rightPanelTimerText.text = hoursText + minutesText + secondsText;
						rightPanelItemNameBottom.text = " ";
						rightPanelBuyButton.GetComponent <Image> ().enabled = true;
					} else {
						rightPanelTimerText.text = " ";
						rightPanelBuyButton.GetComponent <Image> ().enabled = false;
						if (blinkBuyGunTutorialCounter > 1.5f) {
							blinkBuyGunTutorialCounter = 0.0f;
						}
					}
					// The cast truncates toward zero, so 0.7 s remaining already counts as 0 and
					// completes the step.
					int remainingSeconds = (int)remaining.TotalSeconds;
					// The step finishes on a buy click or when the countdown runs out. It reports
					// step 10, clears the timer and buy flags, and switches this step off and the
					// battle step on. The battle block below therefore runs in this same frame.
					if (buyUpgradeTutorialBuyClicked || remainingSeconds <= 0) {
						rightPanelItemName.text = ScriptLocalization.Level + " 1";
						Main.variablesDictionary.Clear ();

						Main.variablesDictionary.Add ("Seconds to complete step", Main.timeForThisStep.ToString ());
						Main.variablesDictionary.Add ("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime ().ToString ());
						Main.variablesDictionary.Add ("Total sessions", Main.playerStats.GetTotalSessions ().ToString ());

						Main.CallToFuseBox ("Complete Tutorial Step", "Tutorial Step Number", "Step 10");
						Main.timeForThisStep = 0.0f;

						buyUpgradeTutorialBuyClicked = false;
						tutorialUpgradeTimerOn = false;
						tutorialIntelBuyIntelOn = false;
						buyUpgradeMainPageBattleOn = true;
						buyUpgradeUpgradePageScopeBuyOn = false;
						purchase_sfx.Play ();
						rightPanelBuyButton.GetComponent <Image> ().enabled = true;
						// The index is set before SetLevelOnBottomBar so the bottom bar reads the
						// new level.
						upgrade_barrelIndex = 1;
						SetLevelOnBottomBar ();
					}
				} else {
					Main.timeForThisStep += Time.deltaTime;
					rightPanelItemNameBottom.text = ScriptLocalization.Level + " 1";
					tutorialBarCanvas.gameObject.SetActive (true);
					if (doOnceUpgradeTut) {
						InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_13, 0.02f);
						doOnceUpgradeTut = false;
					}
					newTutorialBlinkCounter += Time.deltaTime;
					if (newTutorialBlinkCounter < 1.0f) {
						rightPanelBuyButton.GetComponent <Image> ().enabled = true;
					} else {
						rightPanelBuyButton.GetComponent <Image> ().enabled = false;
						if (newTutorialBlinkCounter > 1.5f) {
							newTutorialBlinkCounter = 0.0f;
						}
					}
				}
			}

			// Battle step: the purchase controls on the right panel are hidden, and the battle
			// button on the upgrades page blinks under Tutorial_14.
			if (buyUpgradeMainPageBattleOn) {
				Main.timeForThisStep += Time.deltaTime;
				newUpgradeBarrelHighlightImage.SetActive (false);
				rightPanelBuyButton.gameObject.SetActive (false);
				rightPanelDollar.SetActive (false);
				rightPanelPurchaseObject.gameObject.SetActive (false);
				rightPanelPurchaseText.gameObject.SetActive (false);
				rightPanelCostText.text = " ";
				rightPanelPremiumIcon.SetActive (false);
				mainPageUpgradesHighlightImage.SetActive (false);
				// doOnceLetsTry is set here and not cleared anywhere in this file.
				if (!doOnceLetsTry) {
					InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_14, 0.02f);
					doOnceLetsTry = true;
				}
				tutorialBarCanvas.gameObject.SetActive (true);
				rifleBarStateCostText.text = ScriptLocalization.Equipped;
				newTutorialBlinkCounter += Time.deltaTime;
				if (newTutorialBlinkCounter < 1.0f) {
					battleButtonImageUpgradesPage.SetActive (true);
					battleButtonHighligtImageUpgradesPage.SetActive (true);
				} else {
					battleButtonImageUpgradesPage.SetActive (false);
					battleButtonHighligtImageUpgradesPage.SetActive (false);
					if (newTutorialBlinkCounter > 1.5f) {
						newTutorialBlinkCounter = 0.0f;
					}
				}

				// Step 11 is reported and the upgrade panels and tutorial bar are hidden whenever
				// the button is clicked. The move to the VS screen and the tutorial's completion
				// happen only when buyPillPopUpOn is false.
				if (fightButtonClicked) {
					Main.variablesDictionary.Clear ();

					Main.variablesDictionary.Add ("Seconds to complete step", Main.timeForThisStep.ToString ());
					Main.variablesDictionary.Add ("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime ().ToString ());
					Main.variablesDictionary.Add ("Total sessions", Main.playerStats.GetTotalSessions ().ToString ());

					Main.CallToFuseBox ("Complete Tutorial Step", "Tutorial Step Number", "Step 11");
					Main.timeForThisStep = 0.0f;

					fightButtonClicked = false;
					thermalVersusText.text = ScriptLocalization.Owned_ + " " + Main.GetTotalThermalOwned ();
					pillsVersusText.text = ScriptLocalization.Owned_ + " " + Main.GetTotalPills ();
					soldierObj.GetComponent <Animator> ().CrossFade ("crouchidle", 0.1f);
					fogEndValue = 200f;
					stanceRightPanel.SetActive (false);
					skinRightPanel.SetActive (false);
					rightPanelCanvas.SetActive (false);
					newUpgradesObject.SetActive (false);
					upgradesPageOn = false;
					tutorialBarCanvas.gameObject.SetActive (false);
					if (!buyPillPopUpOn) {
						primaryClickSound.transform.position = Camera.main.transform.position;
						primaryClickSound.Play ();
						Main.logEventWithParams ("UpgradesClicked", clickIndexes);
						SetMenuState (MENU_STATE_VS);
						doonce_makeActive = false;
						matchmaking_sfx.PlayDelayed (1.0f);
						vsScreenOpponentRankIconTexture.gameObject.SetActive (false);
						// The tutorial is marked finished both in Main and in PlayerPrefs under
						// "buyUpgradeTutorialDone", and the profile is saved.
						Main.buyUpgradeTutorialOn = false;
						PlayerPrefs.SetInt ("buyUpgradeTutorialDone", 1);
						dontShowBackButtonForUpgradeTutorial = true;
						mainScriptRef.saveProfileForRestore ();
						loadFriends ();
						// The leaderboard slides out if any of its four panels is showing.
						if (globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf) {
							LeaderBoardPanel.GetComponent <Animator> ().Play ("LBDirectOut");
						}
						vsScreenCanvas.gameObject.SetActive (true);
						Main.multiPlayerMatchOn = false;
						Main.singlePlayerMatchOn = false;
						// Match flags and search state are cleared before
						// mainScriptRef.onMultiPlayer starts the VS flow. The equipped gun becomes
						// the current gun for the match.
						Main.searchingForOpponent = 0;
						mainScriptRef.onMultiPlayer ();
						multiPlayerMatchOnStuckTimer = 0.0f;
						Main.waitTimerVersusScreen = 0.0f;
						Main.SetCurrentGunId (Main.GetCurrentEquippedGunId ());
					}
				}
			}
		}

		// Scope sequence: the same two sub-phases as the barrel steps, with the camera target set
		// to the scope and only the scope highlight shown. scopeTutorialUpgradeTimerStateOn picks
		// between the countdown and the blinking buy button.
		if (buyScopeTutorialOn) {
			betaBlockerOnVideo.SetActive (false);
			if (scopeTutorialBuyStateOn) {
				battleButtonImageUpgradesPage.SetActive (false);
				newCamPos = new Vector3 (0.817f, 1.026f, 2.896f);
				newUpgradeBarrelHighlightImage.SetActive (false);
				newUpgradeScopeHighlightImage.SetActive (true);
				rightPanelItemName.text = ScriptLocalization.Level + " 0";
				if (scopeTutorialUpgradeTimerStateOn) {
					Main.timeForThisStep += Time.deltaTime;
					rightPanelDollar.SetActive (false);
					rightPanelPremiumIcon.SetActive (true);
					upgrade_scopeIndex = 0;
					tutorialBarCanvas.gameObject.SetActive (true);
					if (!doOnceSpeedUp) {
						InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_12, 0.02f);
						doOnceSpeedUp = true;
					}
					rightPanelPurchaseText.text = ScriptLocalization.Instant;
					DateTime now = DateTime.UtcNow;
					TimeSpan remaining = upgradeTutorialDateTime.Subtract (now);
					rightPanelCostText.text = "1";
					blinkBuyGunTutorialCounter += Time.deltaTime;
					if (blinkBuyGunTutorialCounter < 1.0f) {
						string secondsText;
						string minutesText;
						string hoursText;
						if (remaining.Seconds < 10) {
							secondsText = ":0" + remaining.Seconds;
						} else {
							secondsText = ":" + remaining.Seconds;
						}
						if (remaining.Minutes < 10) {
							minutesText = ":0" + remaining.Minutes;
						} else {
							minutesText = ":" + remaining.Minutes;
						}
						int totalHours = remaining.Hours + remaining.Days * 24;
						if (totalHours < 10) {
							hoursText = "0" + totalHours;
						} else {
							hoursText = totalHours.ToString ();
						}
						rightPanelTimerText.text = hoursText + minutesText + secondsText;
						rightPanelItemNameBottom.text = " ";
						rightPanelBuyButton.GetComponent <Image> ().enabled = true;
					} else {
						rightPanelTimerText.text = " ";
						rightPanelBuyButton.GetComponent <Image> ().enabled = false;
						if (blinkBuyGunTutorialCounter > 1.5f) {
							blinkBuyGunTutorialCounter = 0.0f;
						}
					}
					// As in the barrel step, truncation means any remaining time below one second,
					// or a negative value, completes the step.
					int remainingSeconds = (int)remaining.TotalSeconds;
					// The scope step finishes on a buy click or when the countdown runs out. It
					// reports step 15, switches off every scope tutorial flag, and stores
					// scopeTutorialIsActivated both in Main and in PlayerPrefs. It then restores
					// dollar pricing and the back button and saves the profile.
					if (buyUpgradeTutorialBuyClicked || remainingSeconds <= 0) {
						Main.variablesDictionary.Clear ();

						Main.variablesDictionary.Add ("Seconds to complete step", Main.timeForThisStep.ToString ());
						Main.variablesDictionary.Add ("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime ().ToString ());
						Main.variablesDictionary.Add ("Total sessions", Main.playerStats.GetTotalSessions ().ToString ());

						Main.CallToFuseBox ("Complete Tutorial Step", "Tutorial Step Number", "Step 15");
						Main.timeForThisStep = 0.0f;

						buyUpgradeTutorialBuyClicked = false;
						tutorialUpgradeTimerOn = false;
						battleButtonImageUpgradesPage.SetActive (true);
						Main.scopeTutorialOn = false;
						buyScopeTutorialOn = false;
						tutorialBarCanvas.gameObject.SetActive (false);
						scopeTutorialBuyStateOn = false;
						scopeTutorialUpgradeTimerStateOn = false;
						Main.scopeTutorialIsActivated = true;
						PlayerPrefs.SetInt ("scopeTutorialIsActivated", 1);
						purchase_sfx.Play ();
						rightPanelBuyButton.GetComponent <Image> ().enabled = true;
						rightPanelPremiumIcon.SetActive (false);
						rightPanelDollar.SetActive (true);
						updateTextForHitpoint ();
						rightPanelItemName.text = ScriptLocalization.Level + " 1";
						rightPanelItemNameBottom.text = ScriptLocalization.Level + " 2";
						// The cost table is queried with SCOPE and level 1, matching the
						// upgrade_scopeIndex of 1 set just below, while the labels show Level 1
						// and Level 2.
						rightPanelCostText.text = Main.GetUpgradesCostData (Main.GetCurrentEquippedGunId (), Main.SCOPE, 1).ToString ();
						upgradePageBackButton.SetActive (true);
						mainScriptRef.saveProfileForRestore ();
						upgrade_scopeIndex = 1;
						SetLevelOnBottomBar ();
					}
				} else {
					Main.timeForThisStep += Time.deltaTime;
					rightPanelItemNameBottom.text = ScriptLocalization.Level + " 1";
					tutorialBarCanvas.gameObject.SetActive (true);
					// Tutorial_15 starts only while doOnceScopeTutBuy is true, and that flag is
					// set outside this method. Clearing doOnceSpeedUp here lets the countdown
					// sub-phase show Tutorial_12 again.
					if (doOnceScopeTutBuy) {
						InGameMenu.setText_Animated (tutorialBarText, ScriptLocalization.Tutorial_15, 0.02f);
						doOnceScopeTutBuy = false;
						doOnceSpeedUp = false;
						tutorialBarCanvas.gameObject.SetActive (true);
					}
					newTutorialBlinkCounter += Time.deltaTime;
					if (newTutorialBlinkCounter < 1.0f) {
						rightPanelBuyButton.GetComponent <Image> ().enabled = true;
					} else {
						rightPanelBuyButton.GetComponent <Image> ().enabled = false;
						if (newTutorialBlinkCounter > 1.5f) {
							newTutorialBlinkCounter = 0.0f;
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Each change flag is cleared on the frame it is first seen, so one change plays one
	/// animation. The counter's grandparent scales to 1.2 in Y over 0.2 s after a 0.9 s delay. The
	/// completion callback scales it back and writes the new total, so the number changes about 1.1
	/// s after the flag, at the peak of the pulse.
	/// </summary>
	void updateTopBarCoins ()
	{
		if (Main.totalCoinsChanged) {
			Main.totalCoinsChanged = false;
			if (topBarCoinsText != null) {
				LeanTween.scale (topBarCoinsText.transform.parent.parent.gameObject, new Vector3 (1f, 1.2f, 1f), 0.2f).setDelay (0.9f).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
					// The text is checked again inside the callback because the object can be
					// destroyed during the delay before the callback runs.
					if (topBarCoinsText != null) {
						LeanTween.scale (topBarCoinsText.transform.parent.parent.gameObject, new Vector3 (1f, 1f, 1f), 0.2f).setEase (LeanTweenType.easeInOutQuad);
						topBarCoinsText.text = Main.GetTotalCoins ().ToString ();
						// A Shiner is looked up among the parent's children, and the shine plays
						// only if one is found.
						if (topBarCoinsText.transform.parent.GetComponentInChildren <Shiner> () != null) {
							topBarCoinsText.transform.parent.GetComponentInChildren <Shiner> ().makeItShine ();
						}
					}
				});
			}
		}
		if (Main.totalCashChanged) {
			Main.totalCashChanged = false;
			if (topBarCurrencyText != null) {
				LeanTween.scale (topBarCurrencyText.transform.parent.parent.gameObject, new Vector3 (1f, 1.2f, 1f), 0.2f).setDelay (0.9f).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
					if (topBarCurrencyText != null) {
						LeanTween.scale (topBarCurrencyText.transform.parent.parent.gameObject, new Vector3 (1f, 1f, 1f), 0.2f).setEase (LeanTweenType.easeInOutQuad);
						topBarCurrencyText.text = Main.GetTotalCash ().ToString ();
						if (topBarCurrencyText.transform.parent.GetComponentInChildren <Shiner> () != null) {
							topBarCurrencyText.transform.parent.GetComponentInChildren <Shiner> ().makeItShine ();
						}
					}
				});
			}
		}
		if (Main.totalPillsChanged) {
			Main.totalPillsChanged = false;
			if (topBarPillsText != null) {
				LeanTween.scale (topBarPillsText.transform.parent.parent.gameObject, new Vector3 (1f, 1.2f, 1f), 0.2f).setDelay (0.9f).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
					if (topBarPillsText != null) {
						LeanTween.scale (topBarPillsText.transform.parent.parent.gameObject, new Vector3 (1f, 1f, 1f), 0.2f).setEase (LeanTweenType.easeInOutQuad);
						topBarPillsText.text = Main.GetTotalPills ().ToString ();
						if (topBarPillsText.transform.parent.GetComponentInChildren <Shiner> () != null) {
							topBarPillsText.transform.parent.GetComponentInChildren <Shiner> ().makeItShine ();
						}
						// The pills update also refreshes the rank icon from rankTextures, indexed
						// by the current level number, and then runs checkForStars.
						topBarRankIconTexture.GetComponent <RawImage> ().texture = rankTextures [Main.achievements.levelNumber];
						checkForStars ();
					}
				});
			}
		}
	}

	void drawTopBar ()
	{
		updateTopBarCoins ();
		// The top bar is hidden on the VS screen and shown on every other menu state. The
		// activeSelf checks call SetActive only when the state actually changes.
		if (menuState == MENU_STATE_VS) {
			if (topBarCanvasPanelObj.activeSelf) {
				topBarCanvasPanelObj.SetActive (false);
			}
		} else if (!topBarCanvasPanelObj.activeSelf) {
			topBarCanvasPanelObj.SetActive (true);
		}
		topBarRankNameText.text = Main.achievements.LevelNamesAbbreviations [Main.achievements.levelNumber];
		topBarEnergySliderObj.value = (float)Main.fuelCount;
		if (!showingEnergyAnimOn && !energyTutorialOn) {
			topBarEnergyRemainingText.text = "" + Main.fuelCount + "/" + Main.MAX_FUEL_COUNT;
		}
		energyTimerMin = (int)Main.energyRefillTime - 1 - Main._diffTime.Minutes;
		energyTimerSec = 60 - Main._diffTime.Seconds;
		if (Main.fuelCount < Main.MAX_FUEL_COUNT) {
			if (!topBarEnergyClickButtonObj.activeSelf) {
				topBarEnergyClickButtonObj.SetActive (true);
			}
			topBarEnergyResetInText.text = ScriptLocalization.More_in;
			// The timer text sits at y = -46 under "More in" while energy refills, and moves to y
			// = -35 when it shows Full on its own.
			topBarEnergyTimerText.transform.localPosition = new Vector3 (topBarEnergyTimerText.transform.localPosition.x, -46f, topBarEnergyTimerText.transform.localPosition.z);
			if (energyTimerSec < 10) {
				topBarEnergyTimerText.text = "" + energyTimerMin + ":0" + energyTimerSec;
			} else if (energyTimerSec == 60) {
				if (energyTimerMin == (int)Main.energyRefillTime) {
					topBarEnergyTimerText.text = "" + energyTimerMin + ":00";
				} else {
					topBarEnergyTimerText.text = "" + (energyTimerMin + 1) + ":00";
				}
			} else {
				topBarEnergyTimerText.text = "" + energyTimerMin + ":" + energyTimerSec;
			}
		} else {
			topBarEnergyResetInText.text = "";
			topBarEnergyTimerText.text = ScriptLocalization.Full;
			if (topBarEnergyClickButtonObj.activeSelf) {
				topBarEnergyClickButtonObj.SetActive (false);
			}
			topBarEnergyTimerText.transform.localPosition = new Vector3 (topBarEnergyTimerText.transform.localPosition.x, -35f, topBarEnergyTimerText.transform.localPosition.z);
		}
		// The wait-for-ad text adds time to the current countdown: 20 minutes when fuel is 0 and
		// 10 when fuel is 1. For example, with 6:40 left and fuel at 0 it shows 26:40. Seconds
		// always get a two-digit pad here.
		if (Main.fuelCount < 3) {
			string secondsText;
			if (energyTimerSec < 10) {
				secondsText = "0" + energyTimerSec;
			} else {
				secondsText = energyTimerSec.ToString ();
			}
			if (Main.fuelCount == 0) {
				topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.waitForAdText + (energyTimerMin + 20) + ":" + secondsText;
			} else if (Main.fuelCount == 1) {
				topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.waitForAdText + (energyTimerMin + 10) + ":" + secondsText;
			} else if (Main.fuelCount == 2) {
				topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.waitForAdText + energyTimerMin + ":" + secondsText;
			}
		}
		// EnergyPillBuy runs on every top-bar draw, after the energy text has been updated.
		EnergyPillBuy ();
	}
}
