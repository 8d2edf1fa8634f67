/*
 * Runs the per-frame menu work for logicScript, branching on menuState: the splash, logo and
 * play-menu states do nothing here, the upgrades state drives the item panel, and the versus state
 * refreshes its status line. On the upgrades screen it shows the selected item's upgrade countdown
 * and premium cost, auto-buys the item once its timer completes, then holds an upgraded display
 * for 1.5 seconds before restoring the buy controls. A fight click either launches a multiplayer
 * match through the loading scene or starts the energy animation.
 */
using UnityEngine;
using System;
using I2.Loc;
using UnityEngine.UI;
using HidenPoints;


public partial class logicScript : MonoBehaviour
{
	
	// Updates all the misc stuff
	void updateMisc() {
		
		if (menuState == MENU_STATE_SPLASH) {
			return;
		}
		
		if (menuState == MENU_STATE_LOGO) {
			return;
		}
		
		if (menuState == MENU_STATE_PLAYMENU) {
			return;
		}
		
		if (menuState == MENU_STATE_UPGRADES) {
			if (Main.buyRifleTutorialOn ||
			    Main.buyUpgradeTutorialOn ||
			    Main.scopeTutorialOn) {
				// We need to show the tutorial to guide the player to buy.			
				drawMenuState_UpgradesTutorial();
			} else {
				drawMenuState_Upgrades();
			}
			
			// Check to see if we need to show the time remaining.
			if (UpgradeTimers.IsUpgradeActivationOn(GetCurrentItemSelectedUpgradeTimerId()) == 1) {
				UpgradeTimers.GetTimeRemaining(GetCurrentItemSelectedUpgradeTimerId());
				TimeSpan ts = UpgradeTimers.GetTimeRemaining(GetCurrentItemSelectedUpgradeTimerId());
				
				string seconds;
				string minutes;
				string hours;
				if (ts.Seconds < 10) {
					seconds = ":0" + ts.Seconds;
				} else {
					seconds = ":" + ts.Seconds;
				}
				
				if (ts.Minutes < 10) {
					minutes = ":0" + ts.Minutes;
				} else {
					minutes = ":" + ts.Minutes;
				}
				
				// Days are folded into hours so a countdown longer than a day keeps counting up in
				// the hours field. For example, 1 day, 3 hours, 5 minutes and 7 seconds gives 27
				// hours and is shown as "27:05:07".
				int totalHoursRemaining = ts.Hours + ts.Days * 24;
				if (totalHoursRemaining < 10) {
					hours = "0" + totalHoursRemaining;
				} else {
					hours = "" + totalHoursRemaining;
				}
				
								
				// Completion is checked only while the timer is active, so ActivationCompleted
				// runs for the selected timer id inside this branch.
				if (UpgradeTimers.IsUpgradeActivationComplete(GetCurrentItemSelectedUpgradeTimerId()) == 1) {
					UpgradeTimers.ActivationCompleted(GetCurrentItemSelectedUpgradeTimerId());
				}
				// Check to make sure the time remaining timer is show.
				rightPanelTimerText.text = hours + minutes + seconds;
				rightPanelPurchaseText.text = ScriptLocalization.Instant;
				rightPanelPremiumIcon.SetActive(true);

				rightPanelDollar.SetActive(false);
				// The cost shown is the premium currency entry indexed by the same timer id, and
				// the dollar icon is hidden in its place.
				rightPanelCostText.text = "" + UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()];
				rightPanelItemNameBottom.text = " ";
			} else {
				// The timer text is blanked only when neither tutorial timer flag is set, which
				// leaves any tutorial timer text in place.
				if (!tutorialUpgradeTimerOn && !scopeTutorialUpgradeTimerStateOn) {
					rightPanelTimerText.text = " ";
				}
			}
			
			// We check to see if the item needs to be bought.
			if (UpgradeTimers.IsUpgradeActivationComplete(GetCurrentItemSelectedUpgradeTimerId()) == 
			    1 && UpgradeTimers.IsItemBought(GetCurrentItemSelectedUpgradeTimerId()) == 0) {
				// We need to auto buy the item.
				rightPanelEquipButtonClicked = true;
				// The auto-buy marks an equip click, buys the item, saves the profile and updates
				// the bottom bar level. It reloads the skin only when the skin menu is the one
				// selected.
				BuyItem();
				mainScriptRef.saveProfileForRestore();
				SetLevelOnBottomBar();
				if (indexOfHit == MENU_SKIN) {
					LoadSkin();
				}
				
				// This part is to show the no thanks/ Upgrade Now UI.
				rightPanelPurchaseObject.SetActive(false);
				rightPanelPurchaseText.gameObject.SetActive(false);
				rightPanelDollar.SetActive(false);
				rightPanelBuyButton.SetActive(false);
				rightPanelPremiumIcon.SetActive(false);
				rightPanelCostText.text = " ";
				
				// This flag starts the 1.5 second upgraded display that the branches below count
				// down on later frames.
				Main.buyButtonIsOn = true;
				
			}
			
			else if (rightPanelItemNameBottom.text != ScriptLocalization.Fully_Upgraded) {
				// While the display is held, frame time accumulates. Once it passes 1.5 seconds,
				// the upgraded object is hidden and the buy controls and hitpoint text are
				// restored.
				if (Main.buyButtonIsOn) {
					buyButtonWaitTimer += Time.deltaTime;
					if (rightPanelItemUpgradedObj.activeSelf == false) {
						rightPanelItemUpgradedObj.SetActive(true);
					}
					if (buyButtonWaitTimer > 1.5f) {
						buyButtonWaitTimer = 0f;
						Main.buyButtonIsOn = false;
						
						
						rightPanelItemUpgradedObj.SetActive(false);
						rightPanelPurchaseText.text = ScriptLocalization.BUY;
						rightPanelPurchaseObject.SetActive(true);
						rightPanelPurchaseText.gameObject.SetActive(true);
						rightPanelBuyButton.SetActive(true);
						rightPanelDollar.SetActive(true);
						rightPanelPremiumIcon.SetActive(false);
						updateTextForHitpoint();
					}
					
				} else {
					
					// The flag is cleared at once, so the buy controls are reset a single time per
					// change rather than on every frame.
					if (checkTheItemChangeStatus) {
					
						checkTheItemChangeStatus = false;
						rightPanelPurchaseObject.SetActive(true);
						rightPanelPurchaseText.gameObject.SetActive(true);
						rightPanelPurchaseText.text = ScriptLocalization.BUY;		
						rightPanelBuyButton.SetActive(true);
						rightPanelDollar.SetActive(true);
						rightPanelPremiumIcon.SetActive(false);
						
						updateTextForHitpoint();

					}
				}
			}else {
				// We need to display that no thanks/ upgrade now denotea item upgraded.
				if (Main.buyButtonIsOn) {
					// For a fully upgraded item the hold still times out and clears buyButtonIsOn,
					// but the buy controls are not brought back.
					buyButtonWaitTimer += Time.deltaTime;
					if (buyButtonWaitTimer > 1.5f) {
						buyButtonWaitTimer = 0f;
						Main.buyButtonIsOn = false;
					}
				}
			}
			
			IsUpgradeTimerActivationComplete();
			
			return;
		}
		
		
		if (menuState == MENU_STATE_VS) {
			drawMenuState_Versus();
			return;
		}
	}
	
	/// <summary>
	/// Work happens only when no coin add is in progress and a fight click is pending. The click
	/// flag is cleared first, so each click is handled once.
	/// </summary>
	private void drawMenuState_Upgrades() {
		
		drawTopBar();
		
		if (!addCoinStatus) {
			if (fightButtonClicked) {
				fightButtonClicked = false;
				if (Main.playerStats.GetTotalWins() >= Main.winsUntilWind &&
				    !Main.windDistancetutorialOn) {
					
					
				        primaryClickSound.transform.position = Camera.main.transform.position;
							
						primaryClickSound.Play();

					
					Main.showWindDistancetutorial = true;
					showInsufficientPopup = false;
					
					// The match is set up by turning loading on, setting the single-player flags,
					// picking an opponent name and clearing the scene and unused assets.
					// sceneToLoad is then assigned before the loading scene is loaded.
					Main.SetLoadingOn(true);
					
					Main.singlePlayerMatchOn = false;
					mainScriptRef.SetSinglePlayer(true);
					Main.waitTimerVersusScreen = 0f;
					
					Main.opponentName = getRandomName();
					
					DestroyAllObjectsInScene();
					Resources.UnloadUnusedAssets();
					System.GC.Collect();
					
					// We need to active the loading screen.
					loadingCanvas.gameObject.SetActive(true);
					
					// Log to DNA
					Main.logEventWithParams("Play Deathmatch", Main.achievements.LevelNames[Main.achievements.levelNumber]);
					LoadManager.sceneToLoad = "MultiPlayer";
					Application.LoadLevel("LoadingScene");
					// The disconnect-notice state is reset here, so the versus screen begins
					// without the notice.
					showPlayerDisconnectedMessage = false;
					showPlayerDisconnectedMessageTimeCounter = 0f;
					showPlayerDisconnectedDisplayCount = 0;
					return;
				} else {
					
					fightButtonStatus = true;
					showInsufficientPopup = false;
					// The energy animation starts only when fuel covers the per-match cost. For
					// example, 5 fuel against a cost of 1 shows "5/" followed by MAX_FUEL_COUNT.
					if (Main.fuelCount >= (int)Main.energyPerMatch) {
						showingEnergyAnimOn = true;
						waitTimerEnergyAnim = 0f;
						topBarEnergyRemainingText.text = "" + Main.fuelCount + "/" + Main.MAX_FUEL_COUNT;
					}
				}
			}
		}
	}
	

	
	/// <summary>
	/// The disconnect notice cycles every 2.5 seconds: it shows for the first 1.5 seconds, then
	/// stays blank until the counter resets. Each cycle raises the display count. After the third
	/// cycle the count of 3 exceeds 2.5, so the notice ends and Main.multiplayerStatus is shown
	/// again.
	/// </summary>
	private void drawMenuState_Versus() {
		drawTopBar();
		
		if (showPlayerDisconnectedMessage) {
			showPlayerDisconnectedMessageTimeCounter += Time.deltaTime; 
			if (showPlayerDisconnectedMessageTimeCounter < 1.5f) {
				vsScreenStatusText.text = "Opponent Disconnected. Finding Another Match.";
			} else {
				vsScreenStatusText.text = "";
				if (showPlayerDisconnectedMessageTimeCounter > 2.5f) {
					showPlayerDisconnectedMessageTimeCounter = 0f;
					showPlayerDisconnectedDisplayCount++;
					if (showPlayerDisconnectedDisplayCount > 2.5f) {
						showPlayerDisconnectedMessage = false;
						showPlayerDisconnectedMessageTimeCounter = 0f;
						showPlayerDisconnectedDisplayCount = 0;
					}
				}
			}
		} else {
			vsScreenStatusText.text = (Main.multiplayerStatus);
		}
	}
}
