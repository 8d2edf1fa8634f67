/*
 * Drives the shop screens for the menu pages: opening the premium-currency and coin purchase
 * lists, closing them again, starting store purchases, spending premium cash on pill packs, and
 * opening the energy refill popup. Each opening method runs the same series of guard flags from
 * Main and from this class, then hides whichever menu page is showing (main, gear, upgrades or
 * armory) and fills the shop panel. closeInAppPage brings those page objects back, so it relies on
 * the same page flags being unchanged since the shop was opened. Store purchases only hand a
 * product index to Main.purchaseProduct. Pill purchases are settled here against the cash total,
 * and when cash is short they fall back into BuyPremiumCurrencyButton.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

using ArabicSupport;

using P31RestKit;
using I2.Loc;

using UnityEngine.UI;

public partial class logicScript : MonoBehaviour {

	/// <summary>
	/// Opens the shop on the premium list. The back object and its text are shown before any guard,
	/// so they appear even when the call returns early. Main.waitAfterbuttonClicked is set only
	/// after the first three guards pass. It stays set when a later guard (energy tutorial, energy
	/// animation, other tutorials) returns, so a second tap does nothing until something else
	/// clears it.
	/// </summary>
	public void BuyPremiumCurrencyButton() {
		inappBackObj.SetActive( true );
		inappTextObj.SetActive( true );

		if(Main.backButtonClicked) {
			return;
		}

		if(Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked) {
			return;
		}

		if(Main.waitAfterbuttonClicked) {
			return;
		}

		Main.waitAfterbuttonClicked = true;

		if(energyTutorialOn) {
			return;
		}

		if(showingEnergyAnimOn) {
			return;
		}

		if(Main.tutorialOn || buySVDTutorialOn || buyBarrelTutorialOn || Main.scopeTutorialOn) {			
			return;
		}

		// On the main page the bottom bar is hidden and the leaderboard is animated out here
		// without checking whether any leaderboard panel is open. BuyCoinsButton does make that
		// check.
		if(mainPageOn) {			
			
			mainBottomObject.SetActive(false);

			betaBlockerOnVideo.SetActive(false);

			LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
		}

		addNotAvailablePopUp.gameObject.SetActive( false );

		if(gearPageOn) {			
			gearObject.SetActive(false);
		}

		if(upgradesPageOn) {			
			newUpgradesObject.SetActive(false);
		}

		if(armoryPageOn) {			
			armoryObject.SetActive(false);
		}

		primaryClickSound.Play();

		buyEnergyPopUpOn = false;
		buyPillPopUpOn = false;

		SetAdCoinsStatus(true);

		inappCanvas.enabled = true;
		inappGold.SetActive(false);
		inappBullion.SetActive(true);
		inappPills.SetActive(false);

		// Amounts use the "#,##0" format, so 12500 shows as "12,500" followed by the localized
		// currency word. Label slots 1 to 6 show goldIAP[0] to goldIAP[5].
		goldText1.text = "" + string.Format("{0:#,##0}", Main.goldIAP[0]) + " "+ScriptLocalization.Gold;
		goldText2.text = "" + string.Format("{0:#,##0}", Main.goldIAP[1]) + " "+ScriptLocalization.Gold;
		goldText3.text = "" + string.Format("{0:#,##0}", Main.goldIAP[2]) + " "+ScriptLocalization.Gold;
		goldText4.text = "" + string.Format("{0:#,##0}", Main.goldIAP[3]) + " "+ScriptLocalization.Gold;
		goldText5.text = "" + string.Format("{0:#,##0}", Main.goldIAP[4]) + " "+ScriptLocalization.Gold;
		goldText6.text = "" + string.Format("{0:#,##0}", Main.goldIAP[5]) + " "+ScriptLocalization.Gold;

		// Price label n shows store product 5+n, that is products 6 to 11. The currency code is
		// placed straight in front of the price with no separator.
		goldPriceText1.text = Main.getProductCurrencyCode(6) + Main.getProductPrice(6);
		goldPriceText2.text = Main.getProductCurrencyCode(7) + Main.getProductPrice(7);
		goldPriceText3.text = Main.getProductCurrencyCode(8) + Main.getProductPrice(8);
		goldPriceText4.text = Main.getProductCurrencyCode(9) + Main.getProductPrice(9);
		goldPriceText5.text = Main.getProductCurrencyCode(10) + Main.getProductPrice(10);
		goldPriceText6.text = Main.getProductCurrencyCode(11) + Main.getProductPrice(11);

		// The scroll view's content is pointed at the list just made active, so scrolling moves
		// the premium list and not the coin list.
		scrollViewObj.GetComponent<ScrollRect>().content = inappBullion.GetComponent<RectTransform>();
		menuAchievementObj.SetActive(false);
		rightPanelCanvas.gameObject.SetActive(false);

		// The skin and stance side panels exist only on the gear page. closeInAppPage reopens one
		// of them based on indexOfHit.
		if(gearPageOn) {
			skinRightPanel.gameObject.SetActive( false );		
			stanceRightPanel.gameObject.SetActive( false );	
		}

		buyEnergyPopUpOn = false;
		topBarEnergyPopUpObj.SetActive(false);
		withoutAdtopBarEnergyPopUpObj.SetActive(false);
		topBarwithoutAdNTimerEnergyPopUpObj.SetActive(false);

		gunLockCanvas.disable();


	}

	/// <summary>
	/// Opens the shop on the coin list, with the same guards and the same order of flag handling as
	/// BuyPremiumCurrencyButton. The two differ in which list is active, which labels are filled,
	/// and the leaderboard check on the main page.
	/// </summary>
	public void BuyCoinsButton() {
		inappBackObj.SetActive( true );
		inappTextObj.SetActive( true );

		if(Main.backButtonClicked) {
			return;
		}

		if(Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked) {
			return;
		}

		if(Main.waitAfterbuttonClicked) {
			return;
		}

		Main.waitAfterbuttonClicked = true;

		if(energyTutorialOn) {
			return;
		}

		if(showingEnergyAnimOn) {
			return;
		}

		if(Main.tutorialOn || buySVDTutorialOn || buyBarrelTutorialOn || Main.scopeTutorialOn) {			
			return;
		}

		if(mainPageOn) {			
			
			mainBottomObject.SetActive(false);

			betaBlockerOnVideo.SetActive(false);

			// The leaderboard out-animation is played only when one of its four panels is open, so
			// a hidden leaderboard is not animated.
			if(globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf){
				LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
			}
		}

		addNotAvailablePopUp.gameObject.SetActive( false );

		if(gearPageOn) {			
			gearObject.SetActive(false);
		}

		if(upgradesPageOn) {			
			newUpgradesObject.SetActive(false);
		}

		if(armoryPageOn) {			
			armoryObject.SetActive(false);
		}

		primaryClickSound.Play();

		buyEnergyPopUpOn = false;
		buyPillPopUpOn = false;

		SetAdCoinsStatus(true);
		menuAchievementObj.SetActive(false);
		rightPanelCanvas.gameObject.SetActive(false);

		if(gearPageOn) {
			skinRightPanel.gameObject.SetActive( false );		
			stanceRightPanel.gameObject.SetActive( false );		
		}

		inappCanvas.enabled = true;
		inappGold.SetActive(true);
		inappBullion.SetActive(false);
		inappPills.SetActive(false);

		// The " Coins" suffix is a fixed literal, while the premium labels use
		// ScriptLocalization.Gold.
		coinsText1.text = "" + string.Format("{0:#,##0}", Main.coinsIAP[0]) + " Coins";
		coinsText2.text = "" + string.Format("{0:#,##0}", Main.coinsIAP[1]) + " Coins";
		coinsText3.text = "" + string.Format("{0:#,##0}", Main.coinsIAP[2]) + " Coins";
		coinsText4.text = "" + string.Format("{0:#,##0}", Main.coinsIAP[3]) + " Coins";
		coinsText5.text = "" + string.Format("{0:#,##0}", Main.coinsIAP[4]) + " Coins";
		coinsText6.text = "" + string.Format("{0:#,##0}", Main.coinsIAP[5]) + " Coins";

		// Coin price labels 1 to 6 read store products 0 to 5.
		coinsPriceText1.text = Main.getProductCurrencyCode(0) + Main.getProductPrice(0);
		coinsPriceText2.text = Main.getProductCurrencyCode(1) + Main.getProductPrice(1);
		coinsPriceText3.text = Main.getProductCurrencyCode(2) + Main.getProductPrice(2);
		coinsPriceText4.text = Main.getProductCurrencyCode(3) + Main.getProductPrice(3);
		coinsPriceText5.text = Main.getProductCurrencyCode(4) + Main.getProductPrice(4);
		coinsPriceText6.text = Main.getProductCurrencyCode(5) + Main.getProductPrice(5);

		scrollViewObj.GetComponent<ScrollRect>().content = inappGold.GetComponent<RectTransform>();

		buyEnergyPopUpOn = false;
		topBarEnergyPopUpObj.SetActive(false);
		withoutAdtopBarEnergyPopUpObj.SetActive(false);
		topBarwithoutAdNTimerEnergyPopUpObj.SetActive(false);

		gunLockCanvas.disable();

		
	}	

	/// <summary>
	/// Reverses what the opening methods hid, choosing what to show from mainPageOn, gearPageOn,
	/// upgradesPageOn and armoryPageOn. These flags must still match the page that was open when
	/// the shop was entered. The insufficient-funds message is hidden first so it is not left
	/// behind for the next opening.
	/// </summary>
	public void closeInAppPage() {

		inappGoldBuyText.SetActive(false);

		primaryClickSound.Play();

		SetAdCoinsStatus(false);

		inappCanvas.enabled = false;

		if(mainPageOn) {
			
			betaBlockerOnVideo.SetActive(true);

			mainBottomObject.SetActive(true);
			mainBottomObject.GetComponent<Animator>().Play("BottomPanelDownToUp");

			// The achievements button returns only after Main.numMatchesActivateAchievemnts games
			// have been played, and only while none of the four listed tutorials is running.
			if(Main.playerStats.GetTotalGamesPlayed() >= Main.numMatchesActivateAchievemnts && !Main.buyUpgradeTutorialOn && !Main.buyRifleTutorialOn && !Main.scopeTutorialOn && !Main.showWindDistancetutorial) {
				menuAchievementObj.SetActive( true );
			}

		}

		if(gearPageOn) {			
			gearObject.SetActive(true);
		}

		if(upgradesPageOn) {			
			newUpgradesObject.SetActive(true);
		}

		if(armoryPageOn) {			
			armoryObject.SetActive(true);
		}

		if(mainPageOn) {			
			LeaderBoardPanel.GetComponent<Animator>().Play("LBAnimRightToLeft");
		}
		else if(gearPageOn || upgradesPageOn || armoryPageOn) {

			// indexOfHit picks which right-hand panel to restore on the gear page. Skin and stance
			// each get their own panel and entry animation, and any other index, or the upgrades
			// and armory pages, gets the shared rightPanelCanvas.
			if(gearPageOn && indexOfHit == MENU_SKIN) {
				skinRightPanel.gameObject.SetActive(true);				
				skinRightPanel.GetComponent<Animator>().Play("SkinPanelInAnim");
			}
			else if(gearPageOn && indexOfHit == MENU_STANCE) {
				stanceRightPanel.gameObject.SetActive(true);
				stanceRightPanel.GetComponent<Animator>().Play("StanceComingInAnim");
			}
			else {
				rightPanelCanvas.gameObject.SetActive( true );
			}

			// The gun lock overlay, which the opening methods disable, comes back on the armory
			// page only when the player's level is below the unlock level of the gun at
			// gunSelectionIndex. For example, level 3 against an unlock level of 5 shows it, and
			// level 5 does not.
			if(armoryPageOn && Main.achievements.levelNumber < Main.gunLockLevels[gunSelectionIndex]) {
				gunLockCanvas.enable();
			}
		}

		topBarBackButtonObject.SetActive(true);

	}

	/// <summary>
	/// Each store buy button follows the same four steps: record the UTC time of the tap in
	/// buyTime, set panelWait to -1, show inappPanel, and ask Main to buy one product. The coin
	/// buttons buy products 5 down to 0 (Coins1 buys 5, Coins6 buys 0).
	/// </summary>
	public void inappCoins1Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(5);
	}

	public void inappCoins2Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(4);
	}

	public void inappCoins3Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(3);
	}

	public void inappCoins4Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(2);
	}

	public void inappCoins5Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(1);
	}

	public void inappCoins6Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(0);
	}

	/// <summary>
	/// The gold buttons buy products 11 down to 6 in the same reversed order: Gold1 buys 11 and
	/// Gold6 buys 6.
	/// </summary>
	public void inappGold1Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(11);
	}

	public void inappGold2Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(10);
	}

	public void inappGold3Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(9);
	}

	public void inappGold4Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(8);
	}

	public void inappGold5Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(7);
	}

	public void inappGold6Buy() {
		buyTime = System.DateTime.UtcNow;
		panelWait = -1;
		inappPanel.SetActive(true);
		primaryClickSound.Play();
		Main.purchaseProduct(6);
	}

	/// <summary>
	/// Hides the panel that every store buy button shows. Nothing in this file calls it.
	/// </summary>
	public void resetInappPanel() {
		inappPanel.SetActive(false);
	}


	/// <summary>
	/// Buys a pill pack with premium cash instead of through the store. Pills1 uses pack index 5,
	/// and each later button uses one index lower, down to Pills6 at index 0. pillsCostGold and
	/// pillsIAP are read at the same index. For example, with cash 100, a cost of 60 and a pack of
	/// 5 pills, cash becomes 40 and the pill total rises by 5. The check is &gt;=, so cash equal to
	/// the cost is enough and leaves 0.
	/// </summary>
	public void inappPills1Buy() {

		if(Main.GetTotalCash() >= Main.pillsCostGold[5]) {
			int tempCash = Main.GetTotalCash();		
			tempCash = tempCash - Main.pillsCostGold[5];					
			Main.SetTotalCash(tempCash);

			// The cost is added to two running totals, one for all premium spending and one for
			// pill spending.
			Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + Main.pillsCostGold[5]);
			Main.playerStats.SetTotalExpenditureBetaBlockers(Main.playerStats.GetTotalExpenditureBetaBlockers() + Main.pillsCostGold[5]);

			// The shared dictionary is emptied before the amount is added, so only this
			// transaction's amount is present when CallToFuseBox runs next.
			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Transaction Amount", Main.pillsCostGold[5].ToString());
			Main.CallToFuseBox("Purchase Beta Blockers", "Pack ID", Main.pillsIAP[5].ToString() + " Pack");

			// The "IAPPurchaseActivated" pref works as a one-shot marker: the first pill purchase
			// that finds it at 1 logs the event and sets it back to 0, and later purchases log
			// nothing until it is set again.
			if(PlayerPrefs.GetInt("IAPPurchaseActivated") == 1) {			
				Main.logEventWithParams("Next In-Game Transaction", Main.pillsIAP[5].ToString() + " Pills Pack");
				PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
			}

			int tempPills = Main.GetTotalPills();
			tempPills = tempPills + Main.pillsIAP[5];
			Main.SetTotalPills(tempPills);
			feedbackInAppPops.triggerPills(Main.pillsIAP[5]);

			// A menu achievement is queued only if none is already pending ("gotAchvInMenu" is 0)
			// and the player's current three-star goal is the buy-pills one. The major and minor
			// ids are stored so the pending achievement can be looked up later.
			if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_BUY_PILLS )) { //Buy Pills
				PlayerPrefs.SetInt("gotAchvInMenu", 1);		
				PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
				PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_BUY_PILLS);
			}

			purchase_other_sfx.Play();


		}
		else {			
			// When cash is short, the player is sent to the premium shop with the
			// insufficient-funds text showing.
			Main.logEvent("Insufficient_Coins");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive(true);

			// Both flags are cleared so the back-button and wait guards in
			// BuyPremiumCurrencyButton let this call through. The remaining guards there can still
			// stop it.
			Main.backButtonClicked = false;
			Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton();

			// This repeats a call BuyPremiumCurrencyButton makes itself, so the ad coins state is
			// set even when that method returned at one of its later guards.
			SetAdCoinsStatus(true);
		}

	}

	/// <summary>
	/// Same steps as inappPills1Buy, using pack index 4 for the cost, the pill count and the
	/// analytics labels.
	/// </summary>
	public void inappPills2Buy() {

		if(Main.GetTotalCash() >= Main.pillsCostGold[4]) {
			int tempCash = Main.GetTotalCash();		
			tempCash = tempCash - Main.pillsCostGold[4];					
			Main.SetTotalCash(tempCash);

			Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + Main.pillsCostGold[4]);
			Main.playerStats.SetTotalExpenditureBetaBlockers(Main.playerStats.GetTotalExpenditureBetaBlockers() + Main.pillsCostGold[4]);

			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Transaction Amount", Main.pillsCostGold[4].ToString());
			Main.CallToFuseBox("Purchase Beta Blockers", "Pack ID", Main.pillsIAP[4].ToString() + " Pack");

			if(PlayerPrefs.GetInt("IAPPurchaseActivated") == 1) {			
				Main.logEventWithParams("Next In-Game Transaction", Main.pillsIAP[4].ToString() + " Pills Pack");
				PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
			}

			int tempPills = Main.GetTotalPills();
			tempPills = tempPills + Main.pillsIAP[4];
			Main.SetTotalPills(tempPills);
			feedbackInAppPops.triggerPills(Main.pillsIAP[4]);

			if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_BUY_PILLS )) { //Buy Pills
				PlayerPrefs.SetInt("gotAchvInMenu", 1);		
				PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
				PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_BUY_PILLS);
			}

			purchase_other_sfx.Play();


		}
		else {			
			Main.logEvent("Insufficient_Coins");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive(true);

			Main.backButtonClicked = false;
			Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton();

			SetAdCoinsStatus(true);
		}

	}

	/// <summary>
	/// Same steps as inappPills1Buy, using pack index 3.
	/// </summary>
	public void inappPills3Buy() {

		if(Main.GetTotalCash() >= Main.pillsCostGold[3]) {
			int tempCash = Main.GetTotalCash();		
			tempCash = tempCash - Main.pillsCostGold[3];					
			Main.SetTotalCash(tempCash);

			Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + Main.pillsCostGold[3]);
			Main.playerStats.SetTotalExpenditureBetaBlockers(Main.playerStats.GetTotalExpenditureBetaBlockers() + Main.pillsCostGold[3]);

			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Transaction Amount", Main.pillsCostGold[3].ToString());
			Main.CallToFuseBox("Purchase Beta Blockers", "Pack ID", Main.pillsIAP[3].ToString() + " Pack");

			if(PlayerPrefs.GetInt("IAPPurchaseActivated") == 1) {			
				Main.logEventWithParams("Next In-Game Transaction", Main.pillsIAP[3].ToString() + " Pills Pack");
				PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
			}

			int tempPills = Main.GetTotalPills();
			tempPills = tempPills + Main.pillsIAP[3];
			Main.SetTotalPills(tempPills);
			feedbackInAppPops.triggerPills(Main.pillsIAP[3]);

			if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_BUY_PILLS )) { //Buy Pills
				PlayerPrefs.SetInt("gotAchvInMenu", 1);		
				PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
				PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_BUY_PILLS);
			}

			purchase_other_sfx.Play();


		}
		else {			
			Main.logEvent("Insufficient_Coins");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive(true);

			Main.backButtonClicked = false;
			Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton();

			SetAdCoinsStatus(true);
		}

	}

	/// <summary>
	/// Same steps as inappPills1Buy, using pack index 2.
	/// </summary>
	public void inappPills4Buy() {

		if(Main.GetTotalCash() >= Main.pillsCostGold[2]) {
			int tempCash = Main.GetTotalCash();		
			tempCash = tempCash - Main.pillsCostGold[2];					
			Main.SetTotalCash(tempCash);

			Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + Main.pillsCostGold[2]);
			Main.playerStats.SetTotalExpenditureBetaBlockers(Main.playerStats.GetTotalExpenditureBetaBlockers() + Main.pillsCostGold[2]);

			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Transaction Amount", Main.pillsCostGold[2].ToString());
			Main.CallToFuseBox("Purchase Beta Blockers", "Pack ID", Main.pillsIAP[2].ToString() + " Pack");

			if(PlayerPrefs.GetInt("IAPPurchaseActivated") == 1) {			
				Main.logEventWithParams("Next In-Game Transaction", Main.pillsIAP[2].ToString() + " Pills Pack");
				PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
			}

			int tempPills = Main.GetTotalPills();
			tempPills = tempPills + Main.pillsIAP[2];
			Main.SetTotalPills(tempPills);
			feedbackInAppPops.triggerPills(Main.pillsIAP[2]);

			if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_BUY_PILLS )) { //Buy Pills
				PlayerPrefs.SetInt("gotAchvInMenu", 1);		
				PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
				PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_BUY_PILLS);
			}

			purchase_other_sfx.Play();


		}
		else {			
			Main.logEvent("Insufficient_Coins");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive(true);

			Main.backButtonClicked = false;
			Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton();

			SetAdCoinsStatus(true);
		}

	}

	/// <summary>
	/// Same steps as inappPills1Buy, using pack index 1.
	/// </summary>
	public void inappPills5Buy() {

		if(Main.GetTotalCash() >= Main.pillsCostGold[1]) {
			int tempCash = Main.GetTotalCash();		
			tempCash = tempCash - Main.pillsCostGold[1];					
			Main.SetTotalCash(tempCash);

			Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + Main.pillsCostGold[1]);
			Main.playerStats.SetTotalExpenditureBetaBlockers(Main.playerStats.GetTotalExpenditureBetaBlockers() + Main.pillsCostGold[1]);

			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Transaction Amount", Main.pillsCostGold[1].ToString());
			Main.CallToFuseBox("Purchase Beta Blockers", "Pack ID", Main.pillsIAP[1].ToString() + " Pack");

			if(PlayerPrefs.GetInt("IAPPurchaseActivated") == 1) {			
				Main.logEventWithParams("Next In-Game Transaction", Main.pillsIAP[1].ToString() + " Pills Pack");
				PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
			}

			int tempPills = Main.GetTotalPills();
			tempPills = tempPills + Main.pillsIAP[1];
			Main.SetTotalPills(tempPills);
			feedbackInAppPops.triggerPills(Main.pillsIAP[1]);

			if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_BUY_PILLS )) { //Buy Pills
				PlayerPrefs.SetInt("gotAchvInMenu", 1);		
				PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
				PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_BUY_PILLS);
			}

			purchase_other_sfx.Play();


		}
		else {			
			Main.logEvent("Insufficient_Coins");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive(true);

			Main.backButtonClicked = false;
			Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton();

			SetAdCoinsStatus(true);
		}

	}

	/// <summary>
	/// Same steps as inappPills1Buy, using pack index 0, the last entry of pillsCostGold and
	/// pillsIAP.
	/// </summary>
	public void inappPills6Buy() {

		if(Main.GetTotalCash() >= Main.pillsCostGold[0]) {
			int tempCash = Main.GetTotalCash();		
			tempCash = tempCash - Main.pillsCostGold[0];					
			Main.SetTotalCash(tempCash);

			Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + Main.pillsCostGold[0]);
			Main.playerStats.SetTotalExpenditureBetaBlockers(Main.playerStats.GetTotalExpenditureBetaBlockers() + Main.pillsCostGold[0]);

			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Transaction Amount", Main.pillsCostGold[0].ToString());
			Main.CallToFuseBox("Purchase Beta Blockers", "Pack ID", Main.pillsIAP[0].ToString() + " Pack");

			if(PlayerPrefs.GetInt("IAPPurchaseActivated") == 1) {			
				Main.logEventWithParams("Next In-Game Transaction", Main.pillsIAP[0].ToString() + " Pills Pack");
				PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
			}

			int tempPills = Main.GetTotalPills();
			tempPills = tempPills + Main.pillsIAP[0];
			Main.SetTotalPills(tempPills);
			feedbackInAppPops.triggerPills(Main.pillsIAP[0]);

			if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_BUY_PILLS )) { //Buy Pills
				PlayerPrefs.SetInt("gotAchvInMenu", 1);		
				PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
				PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_BUY_PILLS);
			}

			purchase_other_sfx.Play();
		}
		else {			
			Main.logEvent("Insufficient_Coins");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive(true);

			Main.backButtonClicked = false;
			Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton();

			SetAdCoinsStatus(true);
		}

	}

	/// <summary>
	/// Opens the energy refill popup. The guard order matches the shop buttons, except that the
	/// blinking energy text is shown after the wait flag is set but before the tutorial guard. If
	/// the popup is already marked open, only the two cost labels are refreshed and nothing else
	/// changes.
	/// </summary>
	public void BuyEnergyButton() {		

		if(Main.backButtonClicked) {
			return;
		}

		if(Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked) {
			return;
		}

		if(Main.waitAfterbuttonClicked) {
			return;
		}

		Main.waitAfterbuttonClicked = true;

		if(energyTutorialOn) {
			return;
		}

		if(showingEnergyAnimOn) {
			return;
		}

		energyBlinkText.gameObject.SetActive( true );

		if(Main.tutorialOn || buySVDTutorialOn || buyBarrelTutorialOn || Main.scopeTutorialOn) {			
			return;
		}

		betaBlockerOnVideo.SetActive(false);

		// Both cost labels are filled, because the popup variant chosen below depends on ad
		// availability.
		energyCostText.text = Main.energyCost.ToString();
		energyCostTextWithoutAd.text = Main.energyCost.ToString();

		if(!buyEnergyPopUpOn) {

			if(mainPageOn) {
				
				mainBottomObject.SetActive(false);

				betaBlockerOnVideo.SetActive(false);

				if(globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf){
					LeaderBoardPanel.GetComponent<Animator>().Play("LBDirectOut");
				}
			}

			if(gearPageOn) {			
				gearObject.SetActive(false);
			}

			if(upgradesPageOn) {			
				newUpgradesObject.SetActive(false);
			}

			if(armoryPageOn) {			
				armoryObject.SetActive(false);
			}

			// Leaving the shop state matters because this popup can be opened from the shop.
			// adFinished is reset and the insufficient-funds and pill popup flags are cleared, so
			// an earlier result or state does not carry over.
			inappCanvas.enabled = false;
			buyEnergyPopUpOn = true;
			Main.adFinished = false;
			showInsufficientPopup = false;
			buyPillPopUpOn = false;

			SetAdCoinsStatus(false);

			// When a rewarded ad is available the popup offers it and the wait-timer text is
			// cleared. Otherwise the variant depends on Main.fuelCount.
			if(Main.checkIncentivizedAdAvailable()) {

				topBarEnergyPopUpObj.SetActive(true);
				topBarEnergyPopupWaitAdTimerText.text = "";

			}
			else {

				// With fewer than 3 fuel, the popup shows a wait time. It adds 10 minutes for each
				// missing unit beyond the one currently on the timer, so fuelCount 0 adds 20, 1
				// adds 10 and 2 adds none. For example, 4 minutes 30 seconds on the timer with
				// fuelCount 0 reads 24:30. Seconds are printed as a plain integer.
				if(Main.fuelCount < 3) {

					topBarwithoutAdNTimerEnergyPopUpObj.SetActive(true);

					if(Main.fuelCount == 0) {
						topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.Wait_for + " " + (energyTimerMin+20) + ":" + energyTimerSec;
					}
					else if(Main.fuelCount == 1) {
						topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.Wait_for + " " + (energyTimerMin+10) + ":" + energyTimerSec;
					}
					else if(Main.fuelCount == 2) {
						topBarEnergyPopupWaitAdTimerText.text = ScriptLocalization.Wait_for + " " + (energyTimerMin) + ":" + energyTimerSec;
					}

				}
				else {

					// At 3 or more fuel, the variant with no ad and no timer is shown.
					withoutAdtopBarEnergyPopUpObj.SetActive(true);

				}

			}

			menuAchievementObj.SetActive(false);
			rightPanelCanvas.gameObject.SetActive(false);

			if(gearPageOn) {
				skinRightPanel.gameObject.SetActive( false );		
				stanceRightPanel.gameObject.SetActive( false );		
			}

			// All three shop lists are switched off as well as the canvas, so reopening the shop
			// starts from whichever list its button activates.
			inappCanvas.enabled = false;
			inappGold.SetActive(false);
			inappBullion.SetActive(false);
			inappPills.SetActive(false);

			gunLockCanvas.disable();


		}


	}


}
