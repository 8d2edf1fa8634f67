/*
 * Runs timed menu sequences for logicScript: a scripted first-time energy refill, the delayed
 * switches between the main page and the armory, upgrades and gear pages, and the left arrow on
 * the gun selector. Each routine advances its timers by Time.deltaTime, so it expects to be called
 * once per frame. The routines share state with the rest of the class through its fields and store
 * fuel state in PlayerPrefs. Page switches use paired flags: a pending flag waits 0.55 seconds on
 * one timer shared by all six pending flags, then calls a handler and raises a follow-up flag that
 * a later call clears.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class logicScript : MonoBehaviour {

	/// <summary>
	/// Plays the energy tutorial as a timeline driven by energyTutorialTimer. After a blinking
	/// phase, each half-second window from 6.5 to 11.5 seconds sets fuel to
	/// energyTutorialStoredFuelCount plus 1 through 10. The tutorial ends at the fuel cap or past
	/// 11.5 seconds, whichever comes first.
	/// </summary>
	void FirstTimeEnergyAnim() {
		if (energyTutorialOn) {
			// The three energy pop-ups are hidden again on every call while the tutorial runs, so
			// any that open during the sequence are closed on the next frame.
			topBarEnergyPopUpObj.SetActive (false);
			withoutAdtopBarEnergyPopUpObj.SetActive (false);
			topBarwithoutAdNTimerEnergyPopUpObj.SetActive (false);

			energyTutorialTimer += Time.deltaTime;

			if (energyTutorialTimer < 6.5f) {
				// The timer is advanced a second time here, so during this phase it grows by twice
				// the frame time and the phase lasts about 3.25 seconds of real time.
				energyTutorialTimer += Time.deltaTime;

				energyTutorialBlinkTimer+=Time.deltaTime;
				// The blink cycle lasts 1.5 seconds: the count shows for the first second and is
				// blank until 1.5. For example, at 1.2 the text is blank, and at 1.6 the timer
				// resets to 0 while the text stays blank for that frame.
				if (energyTutorialBlinkTimer < 1f) {
					topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();
				} else {
					if (energyTutorialBlinkTimer > 1.5f) {
						energyTutorialBlinkTimer = 0f;
					}
					topBarEnergyRemainingText.text = " ";
				}
				// Leaving this phase with the flag set to true starts the alternation. Each later
				// window fires its effects once, when the flag differs from the value that window
				// expects, and then flips the flag.
				energyTutorialDoOnce = true;

			} else if (energyTutorialTimer < 7f) {
				if (energyTutorialDoOnce) {
					energyTutorialDoOnce = false;

					// The animated Free_refill tutorial text starts only on entry to the first
					// refill window. The later windows only replay the pop effect and sound.
					InGameMenu.setText_Animated (tutorialBarText, I2.Loc.ScriptLocalization.Free_refill, 0.02f);

					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					// The particle burst is moved onto the fuel counter before it emits, so it
					// appears where the number changes. Resetting showpurchaseanimtime restarts
					// the purchase animation that showPurchaseAnim enables.
					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				// Fuel is computed from the count stored at the start rather than incremented, so
				// it can be reapplied every frame in the window without adding up. For example,
				// with 2 stored and a timer of 7.2, the next window applies and fuel becomes 4.
				Main.fuelCount = energyTutorialStoredFuelCount + 1;
				PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
				// The current UTC time is written only when the saved LastFuelTime string is at
				// most one character long. An existing timestamp is kept as it is.
				if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
					PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
					Main._lastSavedTime=DateTime.UtcNow;
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			} else if (energyTutorialTimer < 7.5f) {
				if (!energyTutorialDoOnce) {
					energyTutorialDoOnce = true;
					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				// This is the second refill window. It fires on the opposite flag value to the one
				// before it, so the pop runs once on entry.
				Main.fuelCount = energyTutorialStoredFuelCount + 2;
				PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
				if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
					PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
					Main._lastSavedTime=DateTime.UtcNow;
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			} else if (energyTutorialTimer < 8f) {
				if (energyTutorialDoOnce) {
					energyTutorialDoOnce = false;
					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				// This is the third refill window. Like the first two, it sets fuel without
				// comparing it to MAX_FUEL_COUNT.
				Main.fuelCount = energyTutorialStoredFuelCount + 3;
				PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
				if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
					PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
					Main._lastSavedTime=DateTime.UtcNow;
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			} else if (energyTutorialTimer < 8.5f) {
				if (!energyTutorialDoOnce) {
					energyTutorialDoOnce = true;
					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				// This is the fourth refill window, and the last one that does not test the cap.
				Main.fuelCount = energyTutorialStoredFuelCount + 4;
				PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
				if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
					PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
					Main._lastSavedTime=DateTime.UtcNow;
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			} else if (energyTutorialTimer < 9f) {
				if (energyTutorialDoOnce) {
					energyTutorialDoOnce = false;
					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				// From this window on, the current fuel is compared to the cap before the next
				// step. A player already at MAX_FUEL_COUNT ends the tutorial here instead of
				// gaining more.
				if (Main.fuelCount < Main.MAX_FUEL_COUNT) {
					Main.fuelCount = energyTutorialStoredFuelCount + 5;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				} else {
					// Ending the tutorial stores EnergyTutorial as 1, hides the tutorial bar, runs
					// the pop-up close handler and pins fuel to the cap. Clearing energyTutorialOn
					// stops every later call at the outer check.
					energyTutorialOn = false;
					PlayerPrefs.SetInt ("EnergyTutorial", 1);
					tutorialBarCanvas.gameObject.SetActive (false);
					handleEnergyPopUpCrossButton ();
					Main.fuelCount = Main.MAX_FUEL_COUNT;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			} else if (energyTutorialTimer < 9.5f) {
				if (!energyTutorialDoOnce) {
					energyTutorialDoOnce = true;
					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				if (Main.fuelCount < Main.MAX_FUEL_COUNT) {
					// This is the sixth refill window. It follows the same cap test and ending
					// path as the fifth.
					Main.fuelCount = energyTutorialStoredFuelCount + 6;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				} else {
					energyTutorialOn = false;
					PlayerPrefs.SetInt ("EnergyTutorial", 1);
					tutorialBarCanvas.gameObject.SetActive (false);
					handleEnergyPopUpCrossButton ();
					Main.fuelCount = Main.MAX_FUEL_COUNT;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			} else if (energyTutorialTimer < 10f) {
				if (energyTutorialDoOnce) {
					energyTutorialDoOnce = false;
					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				if (Main.fuelCount < Main.MAX_FUEL_COUNT) {
					// This is the seventh refill window, with the same cap test.
					Main.fuelCount = energyTutorialStoredFuelCount + 7;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				} else {
					energyTutorialOn = false;
					PlayerPrefs.SetInt ("EnergyTutorial", 1);
					tutorialBarCanvas.gameObject.SetActive (false);
					handleEnergyPopUpCrossButton ();
					Main.fuelCount = Main.MAX_FUEL_COUNT;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			} else if (energyTutorialTimer < 10.5f) {
				if (!energyTutorialDoOnce) {
					energyTutorialDoOnce = true;
					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				if (Main.fuelCount < Main.MAX_FUEL_COUNT) {
					// This is the eighth refill window, with the same cap test.
					Main.fuelCount = energyTutorialStoredFuelCount + 8;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				} else {
					energyTutorialOn = false;
					PlayerPrefs.SetInt ("EnergyTutorial", 1);
					tutorialBarCanvas.gameObject.SetActive (false);
					handleEnergyPopUpCrossButton ();
					Main.fuelCount = Main.MAX_FUEL_COUNT;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			} else if (energyTutorialTimer < 11f) {
				if (energyTutorialDoOnce) {
					energyTutorialDoOnce = false;

					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (1f, 1f, 1f),
						new Vector3 (1.2f, 1.2f, 1.2f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				if (Main.fuelCount < Main.MAX_FUEL_COUNT) {
					// This is the ninth refill window, with the same cap test.
					Main.fuelCount = energyTutorialStoredFuelCount + 9;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				} else {
					energyTutorialOn = false;
					PlayerPrefs.SetInt ("EnergyTutorial", 1);
					tutorialBarCanvas.gameObject.SetActive (false);
					handleEnergyPopUpCrossButton ();
					Main.fuelCount = Main.MAX_FUEL_COUNT;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			}else if (energyTutorialTimer < 11.5f) {
				if (!energyTutorialDoOnce) {
					energyTutorialDoOnce = true;

					// The final pop scales from 0.9 to 1 instead of from 1 to 1.2, which gives the
					// last refill a smaller bounce.
					UIEffects.scaleElementFromZero (topBarEnergyRemainingText.gameObject,
						new Vector3 (0.9f, 0.9f, 0.9f),
						new Vector3 (1f, 1f, 1f),
						0.4f);

					purchaseFX.transform.position = topBarEnergyRemainingText.transform.position;
					purchaseFX.Emit (1);
					purchaseFX.Play ();
					showPurchaseAnim =true;
					showpurchaseanimtime = 0f;
					purchase_sfx.Play();
				}
				if (Main.fuelCount < Main.MAX_FUEL_COUNT) {
					// This is the tenth and final refill step, at the stored count plus 10, unless
					// the cap was already reached.
					Main.fuelCount = energyTutorialStoredFuelCount + 10;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				} else {
					energyTutorialOn = false;
					PlayerPrefs.SetInt ("EnergyTutorial", 1);
					tutorialBarCanvas.gameObject.SetActive (false);
					handleEnergyPopUpCrossButton ();
					Main.fuelCount = Main.MAX_FUEL_COUNT;
					PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
						Main._lastSavedTime=DateTime.UtcNow;
					}
				}
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();

			}else {
				// This branch writes the EnergyTutorial key, like the capped branches above.
				energyTutorialOn = false;
				// Past 11.5 seconds the tutorial ends whatever the fuel was, and fuel is set to
				// MAX_FUEL_COUNT.
				PlayerPrefs.SetInt ("EnergyTutorial", 1);
				tutorialBarCanvas.gameObject.SetActive (false);
				handleEnergyPopUpCrossButton ();
				Main.fuelCount = Main.MAX_FUEL_COUNT;
				PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString ();
				if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
					PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString ());
					Main._lastSavedTime=DateTime.UtcNow;
				}
			}
		}
	}


	/// <summary>
	/// Advances the delayed page switches. Each pending flag counts 0.55 seconds, then clears
	/// itself, sets its follow-up flag and calls the matching button handler.
	/// </summary>
	void UpdateUpgradePageTransitions(){
		// The upgrade timer runs only while the main page is shown and no uPvPTrans transition is
		// active.
		if (mainPageOn && !uPvPTrans) {
			menustate_upgrade_timer += Time.deltaTime;
		}

		if(armoryPageOn || gearPageOn || upgradesPageOn){
			if (armoryPageOn) {
				// The armory Animator is turned on each frame while the armory page is open.
				armoryObject.GetComponent<Animator> ().enabled = true;
			}

				// The follow-up flags raised when a main-to-page switch completes stay set until
				// one of the three pages is reported open.
				if (mPaPDU) {
					mPaPDU = false;
				}
				if (mPuPDU) {
					mPuPDU = false;
				}
				if (mPgPDU) {
					mPgPDU = false;
				}
			
		}
		if (mPaPUD) {
			// The three main-to-page flags and the three page-to-main flags all add to
			// commonStateChangeTimer. If two are pending at once, the shared timer grows twice as
			// fast and both can fire sooner.
			commonStateChangeTimer			+= Time.deltaTime;

			if (commonStateChangeTimer > 0.55f) {
				commonStateChangeTimer		=0f;
				mPaPUD = false;
				mPaPDU = true;
				// The armory handler runs only after the 0.55 second delay and after the flag
				// swap. Because of that order, the follow-up flag is already set when the handler
				// runs.
				handleMainArmoryButton ();

			}
		}
		if (mPuPUD) {
			commonStateChangeTimer			+= Time.deltaTime;

			if (commonStateChangeTimer > 0.55f) {
				commonStateChangeTimer		=0f;
				mPuPUD = false;
				mPuPDU = true;
				handleMainUpgradesButton ();

			}
		}
		if (mPgPUD) {
			commonStateChangeTimer			+= Time.deltaTime;

			if (commonStateChangeTimer > 0.55f) {
				commonStateChangeTimer		=0f;
				mPgPUD = false;
				mPgPDU = true;
				handleMainGearButton ();

			}
		}


		// These follow-up flags are cleared at the top of every call, before the checks below can
		// set them. A flag set during this call therefore survives only until the next call.
		if (aPmPDU) {
			aPmPDU =false;
		}
		if (uPmPDU) {
			uPmPDU =false;
		}
		if (gPmPDU) {
			gPmPDU =false;
		}
		if ( aPmPUD ) {
			commonStateChangeTimer			+= Time.deltaTime;
			if (commonStateChangeTimer > 0.55f) {
				commonStateChangeTimer		=0f;
				aPmPUD = false;
				aPmPDU = true;
				MainBackButton ();
			}
		}
		if ( uPmPUD ) {
			commonStateChangeTimer			+= Time.deltaTime;
			// While the upgrades page closes, the right panel eases toward 1.3 screen widths,
			// moving 0.99 × 5 × deltaTime of the remaining gap each frame. For example, with a
			// 1000 px screen, x at 500 and a 0.02 s frame, the gap is 800 and x moves to 579.2.
			Vector3 rightP = rightPanelCanvas.transform.position;
			rightP.x += ((float)Screen.width * 1.3f - rightP.x) * 0.990f * Time.deltaTime*5.0f;
			rightPanelCanvas.transform.position = rightP;

			if (commonStateChangeTimer > 0.55f) {
				commonStateChangeTimer		=0f;
				uPmPUD = false;
				uPmPDU = true;
				// All three page-to-main switches end in the same MainBackButton handler.
				MainBackButton ();
			}
		}
		if ( gPmPUD ) {
			commonStateChangeTimer			+= Time.deltaTime;
			if (commonStateChangeTimer > 0.55f) {
				commonStateChangeTimer		=0f;
				gPmPUD = false;
				gPmPDU = true;
				MainBackButton ();
			}
		}

	}
	// sets the index for the right panel upgrades
	private void drawGunSelectionArrows( ) {
		// The click flag is consumed here, so each press is handled once, on the next call.
		if (leftButtonRifleBarClicked) {
			leftButtonRifleBarClicked =false;
			// The selection sound plays from a fixed world position rather than from the button.
			gunSelecSound.transform.position= new Vector3(0.62f,0.99f,3.0159f);
			gunSelecSound.Play();

			// Moving left from index 0 wraps to 4, so the selector cycles through indexes 0 to 4.
			// Any index at or below 0 wraps the same way.
			if (gunSelectionIndex <= 0) {
				gunSelectionIndex = 4;
			} else {
				gunSelectionIndex--;
			}

			// The ten upgrade sub-indexes are reset to 0 only when the gun actually changes, so
			// the previous gun's upgrade positions do not carry over.
			if (prevGunSelectedId != gunSelectionIndex) {
				prevGunSelectedId = gunSelectionIndex;

				upgrade_skinIndex = 0;
				upgrade_stanceIndex = 0;
				upgrade_scopeIndex = 0;
				upgrade_packIndex = 0;
				upgrade_kneeIndex = 0;
				upgrade_helmetIndex = 0;
				upgrade_clipIndex = 0;
				upgrade_bulletIndex = 0;
				upgrade_barrelIndex = 0;
				upgrade_accessoriesIndex = 0;
			}
			// The current gun is set before settingUpgradesIndex runs, so the upgrade indexes are
			// computed for the new gun.
			Main.SetCurrentGunId (gunSelectionIndex);

			settingUpgradesIndex ();

			// The fullyupgradedOnArrow flag skips the hitpoint text update once and is cleared
			// when used.
			if (fullyupgradedOnArrow) {
				fullyupgradedOnArrow = false;
			} else {
				updateTextForHitpoint ();
			}

			// Upgrades are shown only for the gun that is currently equipped. Browsing to any
			// other gun hides them and records that in hideAllUpgrades.
			if (gunSelectionIndex != Main.GetCurrentEquippedGunId()) {
				
				hideAllUpgrades = true;
				HideAllUpgrades ();

			} else {
				hideAllUpgrades = false;
				ShowAllUpgrades ();
			}
		}
	}
}
