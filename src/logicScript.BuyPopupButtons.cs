/*
 * Handles the store's buy buttons and popups in the menu scene. A right-panel buy click goes to
 * one of four outcomes: the armory gun purchase, one of two tutorial deliveries, an instant finish
 * of the selected item's running upgrade timer, or a plain purchase flag. Purchases take cash
 * through Main, add to playerStats expenditure counters, and clear and refill
 * Main.variablesDictionary just before calling Main.CallToFuseBox. They also fire a gold pop
 * toward the top-bar currency text. Most popup, add-coins and fight handlers only raise flags for
 * other parts of the class, and the cross handlers restore whatever panels the popup hid. The
 * soldier upgrade and gear handlers choose a category, move the highlights, call SetUpgrade and
 * set a new camera target.
 */
using UnityEngine;
using System;
using UnityEngine.UI;



public partial class logicScript : MonoBehaviour
{
    /// <summary>
    /// Routes the right-panel buy button. The branches are checked in order: armory page, scope
    /// tutorial, barrel tutorial, selected item's timer already running, and otherwise a new
    /// purchase. At most one of them runs per click.
    /// </summary>
    public void handleRightPanelBuyItemClick()
    {
        // Debounce flag shared with the other handlers. It is set before the following guards, so
        // a return on the next two lines still leaves it set. In this file only the
        // insufficient-cash paths clear it.
        if (Main.waitAfterbuttonClicked)
        {
            return;
        }
        Main.waitAfterbuttonClicked = true;
        if (Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked) return;
        if (Main.buyButtonIsOn) return;
        // On the armory page the click only raises the gun and item flags. No cash changes here.
        if (armoryPageOn)
        {
            buyGunButtonClicked = true;
            buyItemButtonClicked = true;
        }
        else if (scopeTutorialUpgradeTimerStateOn)
        {
            buyUpgradeTutorialBuyClicked = true;
            // The tutorial scope delivery deducts the fixed GUN1_SCOPE1 price with no balance check,
            // so the cash total can go below zero here.
            Main.SetTotalCash(Main.GetTotalCash() - UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.GUN1_SCOPE1]);
            // Both expenditure counters grow by the same fixed GUN1_SCOPE1 price that was just
            // taken from cash, so stats and balance move together.
            Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.GUN1_SCOPE1]);
            Main.playerStats.SetTotalExpenditurePremiumDeliveries(Main.playerStats.GetTotalExpenditurePremiumDeliveries() + UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.GUN1_SCOPE1]);

            // Target of the gold pop: the currency text's position, nudged left.
            Vector3 screenWorldToPos = topBarCurrencyText.transform.position;
            screenWorldToPos.x = screenWorldToPos.x - 0.2f;

            // The amount passed here is a fixed -1, not the price, unlike InstantBuy, which passes
            // the negated real price.
            feedbackTextPops.triggerGold(rightPanelBuyButton.transform.position, screenWorldToPos, -1);
            // The dictionary is cleared first so no keys from an earlier transaction reach this
            // FuseBox event.
            Main.variablesDictionary.Clear();
            Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
            Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
            Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
            Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.GUN1_SCOPE1].ToString());
            // The item label uses the tier about to be bought. With upgrade_scopeIndex 0, it reads
            // "<gun name> Scope 1", and then the index becomes 1.
            Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Scope " + (upgrade_scopeIndex + 1));
            // Runs before the scope index is increased, so the hitpoint text is refreshed while
            // the index still names the tier just bought.
            updateTextForHitpoint();
            upgrade_scopeIndex += 1;
            // The index is capped at 12, the most tiers a gun has (12 means all bought).
            if (upgrade_scopeIndex > 12)
            {
                upgrade_scopeIndex = 12;
            }
        }
        else if (tutorialUpgradeTimerOn)
        {
            // Barrel tutorial delivery. It mirrors the scope branch with the GUN1_BARREL1 price
            // and upgrade_barrelIndex, and it also deducts without checking the balance.
            buyUpgradeTutorialBuyClicked = true;
            Main.SetTotalCash(Main.GetTotalCash() - UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.GUN1_BARREL1]);
            Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.GUN1_BARREL1]);
            Main.playerStats.SetTotalExpenditurePremiumDeliveries(Main.playerStats.GetTotalExpenditurePremiumDeliveries() + UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.GUN1_BARREL1]);

            Vector3 screenWorldToPos = topBarCurrencyText.transform.position;
            screenWorldToPos.x = screenWorldToPos.x - 50;

            feedbackTextPops.triggerGold(rightPanelBuyButton.transform.position, screenWorldToPos, -1);

            Main.variablesDictionary.Clear();
            Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
            Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
            Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
            Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.GUN1_BARREL1].ToString());
            Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Barrel " + (upgrade_barrelIndex + 1));

            // Same cap of 12 as the scope index.
            upgrade_barrelIndex += 1;
            if (upgrade_barrelIndex > 12)
            {
                upgrade_barrelIndex = 12;
            }
        }
        else if (UpgradeTimers.IsUpgradeActivationOn(GetCurrentItemSelectedUpgradeTimerId()) == 1)
        {
            Debug.Log("Aut ");
            // Instant Buy
            buyButtonWaitTimer = 0;
            InstantBuy();
        }
        else
        {
            // Scans all 195 timer ids. If any other upgrade is running, a new purchase is refused
            // and a notification names that upgrade. The notification is skipped when
            // upgradeProgressNotIfInProgress is set, and the click returns either way.
            for (int i = 0; i < 195; i++)
            {
                if (UpgradeTimers.IsUpgradeActivationOn(i) == 1)
                {
                    if (!UpgradeNotifications.getInstance().upgradeProgressNotIfInProgress)
                    {
                        UpgradeNotifications.getInstance().addNotifications(I2.Loc.ScriptLocalization.upgradeinProgress + " - " + UpgradeTimers.upgradeNotificationText[i]);
                    }
                    return;
                }
            }
            // Reached only when no timer is active. The purchase itself is left to code that reads
            // this flag.
            buyItemButtonClicked = true;
        }
    }

    /// <summary>
    /// Same active-timer scan as the last branch of handleRightPanelBuyItemClick. The notification
    /// is posted for the first active id found and the loop stops there.
    /// </summary>
    void UpdateInProgress()
    {
        for (int i = 0; i < 195; i++)
        {
            if (UpgradeTimers.IsUpgradeActivationOn(i) == 1)
            {
                if (!UpgradeNotifications.getInstance().upgradeProgressNotIfInProgress)
                {
                    UpgradeNotifications.getInstance().addNotifications(I2.Loc.ScriptLocalization.upgradeinProgress + " - " + UpgradeTimers.upgradeNotificationText[i]);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Finishes the selected item's running upgrade for its premium price. Example: with cash 100
    /// and a price of 30, SetInstantBuy marks the timer, cash becomes 70, both premium expenditure
    /// counters grow by 30, and the gold pop shows -30. GetCurrentItemSelectedUpgradeTimerId is
    /// read again at each use, so it must return the same id throughout the call.
    /// </summary>
    void InstantBuy()
    {
        // The price comparison uses >=, so a balance exactly equal to the price is enough.
        if (Main.GetTotalCash() >= UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()])
        {
            // Per-category offsets below shift this target left before the pop is fired. Body,
            // skin and stance keep the unshifted position.
            Vector3 screenWorldToPos = topBarCurrencyText.transform.position;
            UpgradeTimers.SetInstantBuy(GetCurrentItemSelectedUpgradeTimerId(), 1);
            Main.SetTotalCash(Main.GetTotalCash() - UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()]);
            Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()]);
            Main.playerStats.SetTotalExpenditurePremiumDeliveries(Main.playerStats.GetTotalExpenditurePremiumDeliveries() + UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()]);
            // boughtInstantly is set before the category analytics. The category blocks below are
            // separate ifs, so an indexOfHit matching none of them still spends cash and fires the
            // pop, with no FuseBox event.
            boughtInstantly = true;

            // Body, knee and head purchases also hide the parent of gearClockObj, the gear timer
            // display. Gun upgrades leave it alone.
            if (indexOfHit == MENU_BODY)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                gearClockObj.transform.parent.gameObject.SetActive(false);
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", "Vests " + (upgrade_packIndex + 1));
            }
            if (indexOfHit == MENU_KNEE)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", "Guards " + (upgrade_kneeIndex + 1));
                gearClockObj.transform.parent.gameObject.SetActive(false);
                // Knee and head set doOnceStoreHealthVal here. The body branch does not.
                doOnceStoreHealthVal = true;
                screenWorldToPos.x -= 0.16f;
            }
            if (indexOfHit == MENU_HEAD)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", "Helmet " + (upgrade_helmetIndex + 1));
                gearClockObj.transform.parent.gameObject.SetActive(false);
                doOnceStoreHealthVal = true;
                screenWorldToPos.x -= 0.135f;
            }

            if (indexOfHit == MENU_BARREL)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Barrel " + (upgrade_barrelIndex + 1));
                screenWorldToPos.x -= 0.13f;
            }
            if (indexOfHit == MENU_BULLET)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Bullet " + (upgrade_bulletIndex + 1));
                screenWorldToPos.x -= 0.125f;
            }
            if (indexOfHit == MENU_SCOPE)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Scope " + (upgrade_scopeIndex + 1));
                screenWorldToPos.x -= 0.12f;
            }
            if (indexOfHit == MENU_CLIP)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Magazine " + (upgrade_clipIndex + 1));
                screenWorldToPos.x -= 0.115f;
            }
            if (indexOfHit == MENU_SKIN)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                // Skin and stance labels use the index as it stands. The other categories add 1.
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Skin " + (upgrade_skinIndex));
            }
            if (indexOfHit == MENU_STANCE)
            {
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
                Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
                Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
                Main.CallToFuseBox("Deliver Upgrade Component", "Item Id", "Stance " + (upgrade_stanceIndex));
            }
            // The pop amount is the negated price. This uses the same id as the deduction, so the
            // figure matches the cash change.
            feedbackTextPops.triggerGold(rightPanelBuyButton.transform.position, screenWorldToPos, -UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()]);
        }

        else
        {
            // Shortfall path. It logs the event, shows the insufficient-funds popup and gold text,
            // and clears the back and debounce flags so the purchase screen's buttons respond.
            // Then it opens premium-currency purchase and the ad-coins option.
            Main.logEvent("Insufficient_Coins");
            showInsufficientPopup = true;
            inappGoldBuyText.SetActive(true);
            // buy now for gold
            Main.backButtonClicked = false;
            Main.waitAfterbuttonClicked = false;
            BuyPremiumCurrencyButton();
            SetAdCoinsStatus(true);
        }
    }


    /// <summary>
    /// Only raises a flag. The scroll itself happens where the flag is read.
    /// </summary>
    public void handleLeftButtonRifleBarClicked()
    {
        leftButtonRifleBarClicked = true;
    }
    public void handleRightButtonRifleBarClicked()
    {
        rightButtonRightBarClicked = true;
    }


    /// <summary>
    /// Ignored while a back transition is in progress. During the SVD tutorial only the flag is
    /// raised and BuyItem is not called.
    /// </summary>
    public void handleBuyGunButton()
    {
        if (Main.backButtonClicked)
        {
            return;
        }
        buyGunButtonClicked = true;
        //Check Tutorial off
        if (!buySVDTutorialOn)
        {
            BuyItem();
        }
    }// end of handleBuyGunButton

    /// <summary>
    /// Fades the profile panel out and hands over to the play canvas.
    /// </summary>
    public void handleProfilePanelOkButton()
    {
        primaryClickSound.Play();
        profilePanelOkButtonClicked = true;
        // Alpha is reset to 1 and the canvas enabled first, so the 0.25 s easeInOutQuad fade
        // always starts fully visible, even if an earlier fade ended at 0.
        profileDataCanvas.GetComponent<CanvasGroup>().alpha = 1;
        profileDataCanvas.gameObject.SetActive(true);

        LeanTween.value(profileDataCanvas.gameObject, 1.0f, 0.0f, 0.25f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate((float newVal) =>
        {
            profileDataCanvas.GetComponent<CanvasGroup>().alpha = newVal;

        }).setOnComplete(() =>
        {
            // The canvas is turned off only when the tween completes, so the play canvas appears
            // after the fade rather than under it.
            profileDataCanvas.gameObject.SetActive(false);
            playCanvas.gameObject.SetActive(true);
        });
    }// end of handleProfilePanelOkButton

    public void handleProfilePanelShareButton()
    {

    }//end of handleProfilePanelShareButton


    /// <summary>
    /// Buys energy with soft cash. Nothing happens while the add-coins view is showing
    /// (addCoinStatus) or when fuel is already at MAX_FUEL_COUNT.
    /// </summary>
    public void handleEnergyPopUpBuyButton()
    {
        if (Main.backButtonClicked)
        {
            return;
        }
        if (!addCoinStatus && Main.fuelCount < Main.MAX_FUEL_COUNT)
        {
            if (Main.GetTotalCash() >= (int)Main.energyCost)
            {
                // The refill is clamped to the maximum. Example: with fuel 3, numEnergyPerBuy 5
                // and a maximum of 5, 3 + 5 = 8 is cut to 5, yet the full energyCost is still
                // charged.
                Main.fuelCount += (int)Main.numEnergyPerBuy;
                if (Main.fuelCount > Main.MAX_FUEL_COUNT)
                {
                    Main.fuelCount = Main.MAX_FUEL_COUNT;
                }
                // The clamped count is saved to PlayerPrefs and shown as "count/max" before cash
                // is taken.
                PlayerPrefs.SetInt("TotalFuel", Main.fuelCount);
                topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString();
                // GetString returns an empty string for a missing key, so a length of 0 or 1 means
                // no regen start time is stored yet. The current UTC time is then saved as the
                // starting point, both in prefs and in Main._lastSavedTime.
                if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
                {
                    PlayerPrefs.SetString("LastFuelTime", DateTime.UtcNow.ToString());
                    Main._lastSavedTime = DateTime.UtcNow;
                }

                Main.SetTotalCash(Main.GetTotalCash() - (int)Main.energyCost);
                // Energy is counted as soft expenditure, while upgrade deliveries above count as
                // premium.
                Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + (int)Main.energyCost);
                Main.playerStats.SetTotalExpenditureEnergy(Main.playerStats.GetTotalExpenditureEnergy() + (int)Main.energyCost);
                Main.variablesDictionary.Clear();
                Main.variablesDictionary.Add("Transaction Amount", Main.energyCost.ToString());
                Main.CallToFuseBox("Refill Energy", "Purchase Type", "Premium");
                // A one-shot marker: the first in-game spend after an in-app purchase is logged as
                // energy, then the marker is cleared so later spends are not logged.
                if (PlayerPrefs.GetInt("IAPPurchaseActivated") == 1)
                {
                    Main.logEventWithParams("Next In-Game Transaction", "Energy");
                    PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
                }

                Vector3 screenWorldToPos = topBarCurrencyText.transform.position;
                screenWorldToPos.x = screenWorldToPos.x - 50;
                feedbackTextPops.triggerGold(topBarEnergyPopUpObj.transform.position, screenWorldToPos, -(int)Main.energyCost);

                purchase_other_sfx.Play();
                // Closes the popup through the cross handler, which also restores the page panels.
                // It passes the back-button guard because this method has already checked it.
                handleEnergyPopUpCrossButton();
            }
            else
            {
                // Same shortfall path as InstantBuy, including clearing both click guards.
                Main.logEvent("Insufficient_Coins");
                showInsufficientPopup = true;
                inappGoldBuyText.SetActive(true);
                // buy now for gold
                Main.backButtonClicked = false;
                Main.waitAfterbuttonClicked = false;
                BuyPremiumCurrencyButton();
                SetAdCoinsStatus(true);
            }
        }
    }// end of handleEnergyPopUpBuyButton

    /// <summary>
    /// Closes every energy popup variant and puts back what the popup covered, based on which page
    /// flag is set. The back button is shown again in every case that passes the first guard.
    /// </summary>
    public void handleEnergyPopUpCrossButton()
    {
        if (Main.backButtonClicked)
        {
            return;
        }
        addNotAvailablePopUp.gameObject.SetActive(false);
        // On the main page the bottom panel is re-enabled and animated back in, and
        // betaBlockerOnVideo is shown. On any other page the blocker is hidden.
        if (mainPageOn)
        {
            betaBlockerOnVideo.SetActive(true);
            mainBottomObject.SetActive(true);
            mainBottomObject.GetComponent<Animator>().Play("BottomPanelDownToUp");
        }
        else
        {
            betaBlockerOnVideo.SetActive(false);
        }

        // These page flags are checked separately, so each page that is flagged gets its root
        // object back.
        if (gearPageOn)
        {
            gearObject.SetActive(true);
        }
        if (upgradesPageOn)
        {
            newUpgradesObject.SetActive(true);
        }
        if (armoryPageOn)
        {
            armoryObject.SetActive(true);
        }
        buyEnergyPopUpOn = false;
        topBarEnergyPopUpObj.SetActive(false);
        withoutAdtopBarEnergyPopUpObj.SetActive(false);
        topBarwithoutAdNTimerEnergyPopUpObj.SetActive(false);
        SetAdCoinsStatus(false);
        inappCanvas.enabled = false;

        if (mainPageOn)
        {
            // If any leaderboard panel was left open, its slide animation is replayed so the panel
            // returns to view.
            if (globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf)
            {
                LeaderBoardPanel.GetComponent<Animator>().Play("LBAnimRightToLeft");
            }
            // The mission widget appears only after numMatchesActivateAchievemnts matches have
            // been played, and only when none of the four tutorials is running.
            if (Main.playerStats.GetTotalGamesPlayed() >= Main.numMatchesActivateAchievemnts)
            {
                Debug.Log("Enabling mission widget from here 6::" + Main.buyUpgradeTutorialOn + "::" + Main.buyRifleTutorialOn + "::" + Main.scopeTutorialOn + "::" + Main.showWindDistancetutorial);

                if (!Main.buyUpgradeTutorialOn &&
                    !Main.buyRifleTutorialOn &&
                    !Main.scopeTutorialOn &&
                    !Main.showWindDistancetutorial)
                {
                    menuAchievementObj.SetActive(true);
                }
            }

        }
        else if (gearPageOn || upgradesPageOn || armoryPageOn)
        {
            // On the gear page the skin and stance items have their own right panels with entry
            // animations. Every other selection reopens the shared right panel.
            if (gearPageOn && indexOfHit == MENU_SKIN)
            {
                skinRightPanel.gameObject.SetActive(true);
                skinRightPanel.GetComponent<Animator>().Play("SkinPanelInAnim");
            }
            else if (gearPageOn && indexOfHit == MENU_STANCE)
            {
                stanceRightPanel.gameObject.SetActive(true);
                stanceRightPanel.GetComponent<Animator>().Play("StanceComingInAnim");
            }
            else
            {
                rightPanelCanvas.gameObject.SetActive(true);
            }
            // The armory lock overlay returns when the player's level is below the unlock level of
            // the gun at gunSelectionIndex.
            if (armoryPageOn && Main.achievements.levelNumber < Main.gunLockLevels[gunSelectionIndex])
            {
                gunLockCanvas.enable();
            }
        }
        topBarBackButtonObject.SetActive(true);
    }// end of handleEnergyPopUpCrossButton

    public void handleEnergyPopUpWatchAd()
    {
        if (Main.backButtonClicked)
        {
            return;
        }
        energyPopupWatchAdButtonClicked = true;
    }// end of handleEnergyPopUpWatchAd

    /// <summary>
    /// Lighter version of the energy cross handler. It clears the pill popup flag and restores only
    /// the leaderboard, the mission widget and the shared right panel, without a back-button guard.
    /// </summary>
    public void handlePillPopUpCrossButton()
    {
        buyPillPopUpOn = false;
        if (mainPageOn)
        {
            if (globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf)
            {
                LeaderBoardPanel.GetComponent<Animator>().Play("LBAnimRightToLeft");
            }
            if (Main.playerStats.GetTotalGamesPlayed() >= Main.numMatchesActivateAchievemnts)
            {
                Debug.Log("Enabling mission widget from here 7::" + Main.buyUpgradeTutorialOn + "::" + Main.buyRifleTutorialOn + "::" + Main.scopeTutorialOn + "::" + Main.showWindDistancetutorial);


                if (!Main.buyUpgradeTutorialOn &&
                    !Main.buyRifleTutorialOn &&
                    !Main.scopeTutorialOn &&
                    !Main.showWindDistancetutorial)
                {
                    menuAchievementObj.SetActive(true);
                }
            }
        }
        else if (gearPageOn || upgradesPageOn || armoryPageOn)
        {
            rightPanelCanvas.gameObject.SetActive(true);
        }
    }// end of handlePillPopUpCrossButton

    public void handlePillPopUpWatchAd()
    {
        pillPopupWatchAdButtonClicked = true;
    }// end of handlePillPopUpWatchAd

    #region NEW_GEMS_CANVAS_Scripts
    /// <summary>
    /// Each add-coins button only raises its own flag. The packs are handled where the flags are
    /// read.
    /// </summary>
    public void handleAddCoinsButton1()
    {
        addCoinsButton1Clicked = true;
    }
    public void handleAddCoinsButton2()
    {
        addCoinsButton2Clicked = true;
    }
    public void handleAddCoinsButton3()
    {
        addCoinsButton3Clicked = true;
    }
    public void handleAddCoinsButton4()
    {
        addCoinsButton4Clicked = true;
    }
    public void handleAddCoinsButton5()
    {
        addCoinsButton5Clicked = true;
    }
    public void handleAddCoinsCrossButton()
    {
        addCoinsCrossButtonClicked = true;
        // Closing the add-coins view also brings back the right panel it covered.
        rightPanelCanvas.gameObject.SetActive(true);
    }
    #endregion

    /// <summary>
    /// Starts a match only when no energy tutorial, back transition or page-button transition is in
    /// progress. The debounce guard comes before the energy animation and tutorial checks, so those
    /// later returns leave it set.
    /// </summary>
    public void handleFightButtonClicked()
    {
        if (energyTutorialOn)
        {
            return;
        }
        if (Main.backButtonClicked)
        {
            return;
        }
        if (Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked) return;
        if (Main.waitAfterbuttonClicked) return;
        Main.waitAfterbuttonClicked = true;
        // fromVersusToUpg is cleared on every click that passes the debounce, even when a later
        // check refuses the fight.
        fromVersusToUpg = false;
        if (showingEnergyAnimOn)
        {
            return;
        }
        if (buyRifleMainPageOn || buyUpgradeMainPageOn || buyUpgradeUpgradePageScopeBuyOn || buyScopeTutorialOn)
        {
            return;
        }
        fightButtonClicked = true;
    }// end of handleFightButtonClicked

    /// <summary>
    /// Records the selected timer item as bought, then runs BuyItem.
    /// </summary>
    public void handleRightPanelEquipButton()
    {
        rightPanelEquipButtonClicked = true;
        UpgradeTimers.ItemBought(GetCurrentItemSelectedUpgradeTimerId());
        BuyItem();
        // Unless the item name now reads the localized Fully_Upgraded text, the panel is reset to
        // a soft-currency BUY state for the next tier: the dollar icon is shown, the premium icon
        // hidden, and the hitpoint text refreshed.
        if (rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
        {
            rightPanelPurchaseObject.SetActive(true);
            rightPanelPurchaseText.gameObject.SetActive(true);
            rightPanelBuyButton.SetActive(true);
            rightPanelDollar.SetActive(true);
            rightPanelPurchaseText.text = I2.Loc.ScriptLocalization.BUY;
            rightPanelPremiumIcon.SetActive(false);
            updateTextForHitpoint();
        }
    }//end of handleRightPanelEquipButton

    public void handleNotEnoughCoinsBuyButton()
    {
    }

    public void handleNotEnoughCoinsOkButton()
    {
    }
    // Upgrade

    public void handleUpgradeOnSoldierScope()
    {
        // Scope selection is blocked during an instant buy, while an upgrade update is running,
        // during a back transition, while the upgraded overlay is shown, or in the barrel
        // tutorial.
        if (doInstantBuy || upgradeInProgressUpdate)
        {
            return;
        }
        if (Main.backButtonClicked)
        {
            return;
        }
        if (rightPanelItemUpgradedObj.activeSelf)
        {
            return;
        }
        if (buyBarrelTutorialOn)
        {
            return;
        }
        CheckIfUpgradeIsOn();
        rightPanelDisableBuyImage.SetActive(false);
        // Only the scope highlight stays on. The other four upgrade highlights are turned off.
        doOnceStoreScopeVal = true;
        newUpgradeScopeHighlightImage.SetActive(true);
        newUpgradeBarrelHighlightImage.SetActive(false);
        newUpgradeBulletHighlightImage.SetActive(false);
        newUpgradeSkinHighlightImage.SetActive(false);
        newUpgradeClipHighlightImage.SetActive(false);
        // checkTheItemChangeStatus is raised only when the selection moves to another category.
        // Re-clicking the scope does not raise it.
        if (indexOfHit != MENU_SCOPE)
        {
            checkTheItemChangeStatus = true;
        }
        // Unlike barrel and clip, this handler has no spawnAnimationDone check, so SetUpgrade and
        // the camera move run even then.
        SetUpgrade(MENU_SCOPE);
        // Each known gun gets its own camera target near its scope. Any other gun id leaves
        // newCamPos as it was.
        if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
        {
            newCamPos = new Vector3(0.84f, 1.06f, 2.896f);
        }
        else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
        {
            newCamPos = new Vector3(0.84f, 1.04f, 2.896f);
        }
        else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
        {
            newCamPos = new Vector3(0.86f, 1.04f, 2.896f);
        }
        else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
        {
            newCamPos = new Vector3(0.84f, 1.045f, 2.896f);
        }
        else if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
        {
            newCamPos = new Vector3(0.917f, 1.04f, 2.896f);
        }
    }

    /// <summary>
    /// Barrel selection has the same guards as scope, except that it is blocked during the scope
    /// tutorial rather than the barrel one.
    /// </summary>
    public void handleUpgradeOnSoldierBarrel()
    {
        if (doInstantBuy || upgradeInProgressUpdate)
        {
            return;
        }
        if (Main.backButtonClicked)
        {
            return;
        }
        if (rightPanelItemUpgradedObj.activeSelf)
        {
            return;
        }
        if (buyScopeTutorialOn)
        {
            return;
        }
        CheckIfUpgradeIsOn();
        rightPanelDisableBuyImage.SetActive(false);
        doOnceStoreBarrelVal = true;
        // Moves the tutorial from its scope-click step to its scope-buy step and points the camera
        // for it. The later camera assignment replaces this unless spawnAnimationDone returns
        // first.
        if (buyUpgradeUpgradePageScopeClickOn)
        {
            buyUpgradeUpgradePageScopeClickOn = false;
            buyUpgradeUpgradePageScopeBuyOn = true;
            newCamPos = new Vector3(1.55f, 0.646f, 2.651f);
        }
        newUpgradeScopeHighlightImage.SetActive(false);
        newUpgradeBarrelHighlightImage.SetActive(true);
        newUpgradeBulletHighlightImage.SetActive(false);
        newUpgradeSkinHighlightImage.SetActive(false);
        newUpgradeClipHighlightImage.SetActive(false);
        // While spawnAnimationDone is set, the highlights change but the selection and camera stay
        // put.
        if (spawnAnimationDone)
        {
            return;
        }
        if (indexOfHit != MENU_BARREL)
        {
            checkTheItemChangeStatus = true;
        }
        SetUpgrade(MENU_BARREL);
        newCamPos = new Vector3(1.157f, 1.027f, 2.887f);
    }
    /// <summary>
    /// Blocked during both the barrel and scope tutorials. Otherwise it follows the barrel
    /// handler's order: highlight first, then the spawn check, then SetUpgrade and the camera.
    /// </summary>
    public void handleUpgradeOnSoldierClip()
    {
        if (doInstantBuy || upgradeInProgressUpdate)
        {
            return;
        }
        if (Main.backButtonClicked)
        {
            return;
        }
        if (rightPanelItemUpgradedObj.activeSelf)
        {
            return;
        }
        if (buyBarrelTutorialOn || buyScopeTutorialOn)
        {
            return;
        }
        doOnceStoreClipVal = true;
        CheckIfUpgradeIsOn();
        rightPanelDisableBuyImage.SetActive(false);
        newUpgradeScopeHighlightImage.SetActive(false);
        newUpgradeBarrelHighlightImage.SetActive(false);
        newUpgradeBulletHighlightImage.SetActive(false);
        newUpgradeSkinHighlightImage.SetActive(false);
        newUpgradeClipHighlightImage.SetActive(true);
        if (spawnAnimationDone)
        {
            return;
        }
        if (indexOfHit != MENU_CLIP)
        {
            checkTheItemChangeStatus = true;
        }
        SetUpgrade(MENU_CLIP);
        newCamPos = new Vector3(0.642f, 0.857f, 2.78f);
    }
    // Gear

    public void handleUpgradeOnSoldierHelmet()
    {
        if (Main.backButtonClicked)
        {
            return;
        }
        if (rightPanelItemUpgradedObj.activeSelf)
        {
            return;
        }
        // Returns the soldier to the standing pose before the head is selected. The crouch counter
        // is reset, the model turns to 90 degrees, the animator runs at full speed, the stand idle
        // cross-fades in over 0.1 s, and the stand shadow replaces the crouch shadow.
        playCrouchStanceCounter = 0;
        doOnceStoreHealthVal = true;
        CheckIfUpgradeIsOn();
        rightPanelDisableBuyImage.SetActive(false);
        soldierObj.transform.rotation = Quaternion.Euler(0, 90, 0);
        soldierObj.GetComponent<Animator>().speed = 1;
        // The stance and skin panels are hidden so only the shared right panel shows the helmet
        // item.
        stanceRightPanel.SetActive(false);
        skinRightPanel.SetActive(false);
        rightPanelCanvas.SetActive(true);
        gearHeadHighlightImage.SetActive(true);

        soldierObj.GetComponent<Animator>().CrossFade("standidle", 0.1F);
        standShadow.SetActive(true);
        crouchShadow.SetActive(false);

        gearStanceHighlightImage.SetActive(false);
        gearLimbHighlightImage.SetActive(false);
        newUpgradeSkinHighlightImage.SetActive(false);
        gearBodyHighlightImage.SetActive(false);
        // The pose and panel reset above still apply when spawnAnimationDone is set. Only the
        // category change, skin setup and camera move are skipped.
        if (spawnAnimationDone)
        {
            return;
        }
        if (indexOfHit != MENU_HEAD)
        {
            checkTheItemChangeStatus = true;
        }
        SetUpgrade(MENU_HEAD);
        InitSkins();
        newCamPos = new Vector3(0.6f, 1.332f, 2.765f);
    }
    /// <summary>
    /// Same flow as the helmet handler for the body item. It has no upgraded-overlay guard, so it
    /// still runs while rightPanelItemUpgradedObj is active.
    /// </summary>
    public void handleUpgradeOnSoldierPack()
    {
        if (Main.backButtonClicked)
        {
            return;
        }

        playCrouchStanceCounter = 0;
        doOnceStoreHealthVal = true;
        CheckIfUpgradeIsOn();
        rightPanelDisableBuyImage.SetActive(false);
        soldierObj.transform.rotation = Quaternion.Euler(0, 90, 0);
        soldierObj.GetComponent<Animator>().speed = 1;
        stanceRightPanel.SetActive(false);
        skinRightPanel.SetActive(false);
        rightPanelCanvas.SetActive(true);

        soldierObj.GetComponent<Animator>().CrossFade("standidle", 0.1F);
        standShadow.SetActive(true);
        crouchShadow.SetActive(false);

        gearHeadHighlightImage.SetActive(false);
        gearStanceHighlightImage.SetActive(false);
        gearLimbHighlightImage.SetActive(false);
        newUpgradeSkinHighlightImage.SetActive(false);
        gearBodyHighlightImage.SetActive(true);
        if (spawnAnimationDone)
        {
            return;
        }
        if (indexOfHit != MENU_BODY)
        {
            checkTheItemChangeStatus = true;
        }
        // InitSkins runs after SetUpgrade, as in the helmet handler, and is followed by the camera
        // target for the body.
        SetUpgrade(MENU_BODY);
        InitSkins();
        newCamPos = new Vector3(0.265f, 0.95f, 2.41f);
    }
    // end of Gear
}
