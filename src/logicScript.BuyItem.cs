/*
 * Handles a buy or equip press in the menu shop, choosing a path by which screen is open. On the
 * armory page it either equips the selected rifle or buys it, paying cash for GUN_MM and GUN_T7
 * and coins for every other gun. Elsewhere it buys gear upgrades (accessories, stance, body, head
 * and knee armor) or parts of the current gun (skin, clip, scope, barrel and bullet). Most upgrade
 * tiers take two presses. The first press pays and starts a timer through
 * UpgradeTimers.ActivateUpgrade. A later press, or an equip press, marks the tier owned, calls
 * ItemBought and advances that part's index. Ownership and counters go to PlayerPrefs and to the
 * mainScriptRef save calls, and a final comparison of lastPanelId with totalPanelCount picks
 * between the fully-upgraded view and a text refresh.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public partial class logicScript : MonoBehaviour
{
	/// <summary>
	/// Entry point for the shop's buy button. It reads shared fields set by the menu (armoryPageOn,
	/// buyGunButtonClicked, indexOfHit, rightPanelEquipButtonClicked and the upgrade_*Index
	/// counters), changes them, and starts the purchase feedback that is driven from
	/// showPurchaseAnim and showpurchaseanimtime.
	/// </summary>
	void BuyItem () {
		// While the energy animation is showing, the press is ignored entirely. Nothing is charged
		// or saved, and neither the panel refresh at the end nor setGunActiveStatus runs.
		if(showingEnergyAnimOn)
			return;
		// The armory branch always ends with setGunActiveStatus and return. The upgrade code and
		// the final fully-upgraded check below therefore never run for rifle screens.
		if(armoryPageOn){

			// Acts only on a fresh press. The flag is cleared a few lines down, so a later call
			// without a new press only refreshes the gun active status.
			if(buyGunButtonClicked){
				// The three skin bonus flags are cleared, then each is set only if the matching
				// SKIN tier of the selected gun is owned in GunsOwnedData. For example, with tiers
				// 0 and 2 owned, skin1BonusOn and skin3BonusOn end up true and skin2BonusOn stays
				// false.
				Main.skin1BonusOn=false;
				Main.skin2BonusOn=false;
				Main.skin3BonusOn=false;
				if(Main.GunsOwnedData [gunSelectionIndex, Main.SKIN, 2] == 1){
					Main.skin3BonusOn = true;
				}
				if(Main.GunsOwnedData [gunSelectionIndex, Main.SKIN, 1] == 1){
					Main.skin2BonusOn = true;
				}
				if(Main.GunsOwnedData [gunSelectionIndex, Main.SKIN, 0] == 1){
					Main.skin1BonusOn = true;
				}

				// Every press starts with the label at x = 0. Only the purchase branch below moves
				// it to x = -13.2, so an equip press puts it back at 0.
				rifleBarStateCostText.transform.localPosition = new Vector3(0f, rifleBarStateCostText.transform.localPosition.y, 0f);
				buyGunButtonClicked = false;
				// The button's state is read from its own localized label. The Select text equips
				// the gun. The Equipped text does nothing. Any other text is treated as a price
				// and runs the purchase.
				if(rifleBarStateCostText.text == I2.Loc.ScriptLocalization.Select){
					rifleBarStateCostText.text = I2.Loc.ScriptLocalization.Equipped;
					// Both the equipped id and the current id are set before the panel refresh
					// calls. That way SetUpgrade, ShowAllUpgrades, CheckIfUpgradeIsOn and
					// InitSkins all work on this gun, with the barrel panel selected first.
					Main.SetCurrentEquippedGunId (gunSelectionIndex);
					Main.SetCurrentGunId (gunSelectionIndex);
					hideAllUpgrades = false;
					SetUpgrade(MENU_BARREL);
					ShowAllUpgrades ();
					CheckIfUpgradeIsOn ();
					InitSkins ();
				}
				else if(rifleBarStateCostText.text == I2.Loc.ScriptLocalization.Equipped){

				}
				else{
				// Shifts the label on the purchase path. The x = 0 reset above undoes this on the
				// next press.
				rifleBarStateCostText.transform.localPosition = new Vector3(-13.2f, rifleBarStateCostText.transform.localPosition.y, 0f);
				// The price comes from Main.GunsCost, indexed by gunSelectionIndex. The same value
				// is later deducted and shown as a negative popup.
				int cost = Main.GunsCost [gunSelectionIndex];

				// GUN_MM and GUN_T7 are paid from cash (GetTotalCash and SetTotalCash), feed the
				// premium expenditure stats and show a gold popup. Every other gun goes to the
				// coin path below.
				if(gunSelectionIndex == Main.GUN_MM || gunSelectionIndex == Main.GUN_T7){
					// The comparison is strict, so the balance must be larger than the price. With
					// a price of 500 and exactly 500 cash, the insufficient-funds branch runs.
					if (cost < Main.GetTotalCash ()) {
						// Logs the gun index together with the games-played count, separated by
						// "::", before any state changes.
						Main.logEventWithParams("Gun", "Gun" + gunSelectionIndex + "::" + Main.playerStats.GetTotalGamesPlayed());
						if(gunSelectionIndex == Main.GUN_MM){
							// variablesDictionary is shared by every event call in this method. It
							// is cleared first so that only the four entries added here go with
							// this event.
							Main.variablesDictionary.Clear();
							Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
							Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
							Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
							Main.variablesDictionary.Add("Transaction Amount", cost.ToString());
							Main.CallToFuseBox("Purchase Rifle", "Marksmann" , "Marksmann");
						}						
						else if(gunSelectionIndex == Main.GUN_T7){
							Main.variablesDictionary.Clear();
							Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
							Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
							Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
							Main.variablesDictionary.Add("Transaction Amount", cost.ToString());
							Main.CallToFuseBox("Purchase Rifle", "T7", "T7");
						}
						// When the IAPPurchaseActivated pref is 1, this purchase is logged as the
						// next in-game transaction. The pref is then reset to 0, so only the first
						// purchase after it gets that log.
						if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
							Main.logEventWithParams ("Next In-Game Transaction", "Gun " + gunSelectionIndex);
							PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
						}

						// gotAchvInMenu works as a one-way latch. The first matching check sets it
						// to 1 and stores the major and minor achievement ids, and every later
						// check in the same call sees 1 and is skipped.
						if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_GUN){
							PlayerPrefs.SetInt("gotAchvInMenu", 1);
							PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
							PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_GUN);
						}
						if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_T7_TERINATOR && gunSelectionIndex == Main.GUN_MS200){
							PlayerPrefs.SetInt("gotAchvInMenu", 1);
							PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
							PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_T7_TERINATOR);
						}

						// Purchase feedback: the sound plays, the anim timer restarts from 0 with
						// showPurchaseAnim on, and one particle is emitted at a fixed world
						// position before the system plays.
						purchase_sfx.Play();
						showPurchaseAnim = true;
						showpurchaseanimtime = 0f;
						purchaseFX.transform.position = new Vector3(0.6852422f, 0.92f, 2.994387f);				
						purchaseFX.Emit(1);
						purchaseFX.Play();

						// Ownership is written both in memory and under the PlayerPrefs key
						// "GunsOwned" plus the index. The gun is then equipped, and from here on
						// GetCurrentEquippedGunId returns gunSelectionIndex.
						Main.GunsOwned [gunSelectionIndex] = 1;
						PlayerPrefs.SetInt ("GunsOwned" + gunSelectionIndex, 1);
						Main.SetCurrentEquippedGunId (gunSelectionIndex);

						// Cash is deducted only after ownership is recorded. The premium totals
						// then grow by the same cost, and saveProfileForRestore runs after every
						// value has changed.
						Main.SetTotalCash (Main.GetTotalCash () - cost);
						Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium() + cost);
						Main.playerStats.SetTotalExpenditureRiflesPremium(Main.playerStats.GetTotalExpenditureRiflesPremium() + cost);
						mainScriptRef.saveProfileForRestore();
						// The popup flies from the cost button to a point 50 units left of the
						// top-bar currency text and shows the cost as a negative amount.
						Vector3 topBarCurrencyPos = topBarCurrencyText.transform.position;
						topBarCurrencyPos.x -= 50f;
						feedbackTextPops.triggerGold(rifleBarCostButton.transform.position, topBarCurrencyPos, -cost);

						// Resets the match counters of the gun just equipped, because
						// GetCurrentEquippedGunId now returns the new gun, and stores them in
						// prefs.
						Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()] = 0;
						Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()] = 0;

						PlayerPrefs.SetInt ("numMatchesFovSS" + Main.GetCurrentEquippedGunId (), Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]);
						PlayerPrefs.SetInt ("numMatchesStabilitySS" + Main.GetCurrentEquippedGunId (), Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]);
						
						// SetCurrentGunId runs before settingUpgradesIndex and SetUpgrade so that
						// the upgrade panels are rebuilt for the newly bought gun with the barrel
						// panel active.
						hideAllUpgrades = false;
						Main.SetCurrentGunId(gunSelectionIndex);
						hideAllUpgrades = false;
						settingUpgradesIndex ();
						SetUpgrade (MENU_BARREL);
						ShowAllUpgrades ();
						InitSkins ();
					}
					else {
						// Not enough cash: nothing is deducted. The code logs the event, raises
						// the popup flags, clears the back-button wait flags, opens the premium
						// currency store and turns on the ad-coins option.
						Main.logEvent ("Insufficient_Coins");
						showInsufficientPopup = true;
						inappGoldBuyText.SetActive (true);
						Main.backButtonClicked = false;
						Main.waitAfterbuttonClicked = false;
						BuyPremiumCurrencyButton ();
						SetAdCoinsStatus(true);
					}
				}
				else{
					// The coin path mirrors the cash path. It uses GetTotalCoins and
					// SetTotalCoins, the soft and rifle-soft expenditure totals, and a coin popup.
					// The comparison is again strict.
					if (cost < Main.GetTotalCoins ()) {
						Main.logEventWithParams("Gun", "Gun" + gunSelectionIndex + "::" + Main.playerStats.GetTotalGamesPlayed());
						// Only GUN_SSX and GUN_WM send the rifle purchase event here. Other
						// coin-priced guns get just the "Gun" log from the line above.
						if(gunSelectionIndex == Main.GUN_SSX){
							Main.variablesDictionary.Clear();
							Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
							Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
							Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
							Main.variablesDictionary.Add("Transaction Amount", cost.ToString());
							Main.CallToFuseBox("Purchase Rifle", "Scott Sx" , "Scott Sx");
						}
						else if(gunSelectionIndex == Main.GUN_WM){
							Main.variablesDictionary.Clear();
							Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
							Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
							Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
							Main.variablesDictionary.Add("Transaction Amount", cost.ToString());
							Main.CallToFuseBox("Purchase Rifle", "Weidman", "Weidman");
						}
						if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
							Main.logEventWithParams ("Next In-Game Transaction", "Gun " + gunSelectionIndex);
							PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
						}
						if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_GUN){
							PlayerPrefs.SetInt("gotAchvInMenu", 1);
							PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
							PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_GUN);
						}
						if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_T7_TERINATOR && gunSelectionIndex == Main.GUN_MS200){
							PlayerPrefs.SetInt("gotAchvInMenu", 1);
							PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
							PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_T7_TERINATOR);
						}

						// The same sound, anim flag and particle sequence as on the cash path, at
						// the same effect position.
						purchase_sfx.Play();
						showPurchaseAnim = true;
						showpurchaseanimtime = 0f;
						purchaseFX.transform.position = new Vector3(0.6852422f, 0.92f, 2.994387f);				
						purchaseFX.Emit(1);
						purchaseFX.Play();

						// Ownership, the prefs write and equipping happen before coins are
						// deducted, matching the order used on the cash path.
						Main.GunsOwned [gunSelectionIndex] = 1;
						PlayerPrefs.SetInt ("GunsOwned" + gunSelectionIndex, 1);
						Main.SetCurrentEquippedGunId (gunSelectionIndex);
						Main.SetTotalCoins (Main.GetTotalCoins () - cost);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost);
						Main.playerStats.SetTotalExpenditureRifles(Main.playerStats.GetTotalExpenditureRifles() + cost);
						mainScriptRef.saveProfileForRestore();
						Vector3 topBarCoinsPos = topBarCoinsText.transform.position;
						topBarCoinsPos.x -= 50f;
						feedbackTextPops.triggerCoins(rifleBarCostButton.transform.position, topBarCoinsPos, -cost);

						// Resets the match counters of the newly equipped gun, as on the cash
						// path.
						Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()] = 0;
						Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()] = 0;

						PlayerPrefs.SetInt ("numMatchesFovSS" + Main.GetCurrentEquippedGunId (), Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]);
						PlayerPrefs.SetInt ("numMatchesStabilitySS" + Main.GetCurrentEquippedGunId (), Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]);

						// Rebuilds the upgrade panels for the bought gun, as on the cash path.
						hideAllUpgrades = false;
						Main.SetCurrentGunId(gunSelectionIndex);
						hideAllUpgrades = false;
						settingUpgradesIndex ();
						SetUpgrade (MENU_BARREL);
						ShowAllUpgrades ();
						InitSkins ();
					} 
					else {
						// Not enough coins: this branch opens the coin store through
						// BuyCoinsButton rather than the premium store.
						Main.logEvent ("Insufficient_Coins");
						showInsufficientPopup = true;
						inappGoldBuyText.SetActive (true);
						Main.backButtonClicked = false;
						Main.waitAfterbuttonClicked = false;
						BuyCoinsButton ();
						SetAdCoinsStatus(true);
					}
				}
			}
			}
			// Runs after every armory call, including the Equipped case and calls without a fresh
			// press.
			setGunActiveStatus();
			return;
		}

		// cost1 starts large, and each branch that charges sets it from its own cost table.
		// lastPanelId and totalPanelCount start at 0, so when indexOfHit matches no menu, the
		// final check (0 >= 0) calls SetFullyUpgraded.
		int cost1 = 100000000;
		int lastPanelId = 0;
		int totalPanelCount = 0;
		// A pending upgrade notification for the selected timer is cleared on every press that
		// reaches this point, even when the purchase then fails for lack of coins.
		if(UpgradeTimers.getUpgradeNotificationStatus(GetCurrentItemSelectedUpgradeTimerId()) == 1){
			UpgradeTimers.resetUpgradeNotification(GetCurrentItemSelectedUpgradeTimerId());
		}
		// Gear branch. Each gear type sets totalPanelCount and, on delivery, copies its advanced
		// index into lastPanelId for the final check.
		if(indexOfHit == MENU_BODY || indexOfHit == MENU_HEAD || indexOfHit == MENU_KNEE || indexOfHit == MENU_ACCESSORIES || indexOfHit == MENU_STANCE){
			// Accessories have three panels.
			if(indexOfHit == MENU_ACCESSORIES){
				totalPanelCount = 3;
				cost1 = Main.AccessoriesCost [upgrade_accessoriesIndex];
				// An equip press skips the affordability test, because it delivers an already-paid
				// tier instead of paying. A buy press needs more coins than the cost.
				if (cost1 < Main.GetTotalCoins () || rightPanelEquipButtonClicked) {
					// First stage: no activation is running and this is a buy press. The timer
					// starts and coins are deducted, but ownership does not change and lastPanelId
					// stays 0.
					if (UpgradeTimers.IsUpgradeActivationOn (GetCurrentItemSelectedUpgradeTimerId ()) == 0 && !rightPanelEquipButtonClicked) {
						UpgradeTimers.ActivateUpgrade (GetCurrentItemSelectedUpgradeTimerId ());
						Main.SetTotalCoins (Main.GetTotalCoins () - cost1);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost1);
						Vector3 topBarCurrencyPos = topBarCoinsText.transform.position;
						feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position, topBarCurrencyPos, -cost1);
					}					
					else if(Main.AccessoriesOwned[upgrade_accessoriesIndex] == 0){
						// FirstPurchase is one prefs counter shared by every category. Accessories
						// log only while it is below 2, then increment it. At 1 the code logs
						// "Accessories1" and stores 2, and later accessory deliveries don't log.
						int fPurchase = PlayerPrefs.GetInt("FirstPurchase");
						if(fPurchase < 2){
							Main.logEventWithParams("FirstPurchase", "Accessories" + fPurchase);
							fPurchase++;
							PlayerPrefs.SetInt("FirstPurchase", fPurchase);
						}
						// The upgrade count is read from prefs and incremented, then written to
						// both Main.noOfUpgrades and prefs, so prefs holds the running total.
						Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
						PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
						Main.AccessoriesOwned[upgrade_accessoriesIndex] = 1;
						// Tells the timer system this tier was delivered, before the index moves on.
						UpgradeTimers.ItemBought (GetCurrentItemSelectedUpgradeTimerId ());
						// After advancing, tier 1 is marked owned and skipped automatically.
						// Delivering tier 0 moves the index to 1, marks tier 1 owned and moves it
						// to 2. Delivering tier 2 then gives 3, which equals the panel count and
						// triggers the fully-upgraded view.
						upgrade_accessoriesIndex++;
						if(upgrade_accessoriesIndex == 1){
							Main.AccessoriesOwned[upgrade_accessoriesIndex] = 1;
							upgrade_accessoriesIndex++;
						}
						lastPanelId = upgrade_accessoriesIndex;
						rightPanelEquipButtonClicked = false;
					}
					// The effect and sound sit outside the two inner branches. They play on the
					// paying press, on delivery, and on a press where neither stage applied.
					showPurchaseAnim = true;
					showpurchaseanimtime = 0f;
					purchaseFX.transform.position = new Vector3(0.643f, 0.72f, 3.128f);				
					purchaseFX.Emit(1);
					purchaseFX.Play();
					purchase_sfx.Play();

					// spotterOn follows ownership of accessory slot 2 and is recomputed on every
					// affordable or equip press.
					if(Main.AccessoriesOwned[2] == 1)
						Main.spotterOn = true;
					else Main.spotterOn = false;

					// Accessory ownership is saved only on the affordable or equip path, not when
					// coins are short.
					mainScriptRef.SaveAccessoriesOwnedData();
				} else {
					Main.logEvent ("Insufficient_Coins");
					showInsufficientPopup = true;
					inappGoldBuyText.SetActive (true);
					SetAdCoinsStatus(true);
					Main.backButtonClicked = false;
					Main.waitAfterbuttonClicked = false;
					BuyCoinsButton ();
				}
			}
			// Stance also has three panels. Its save call sits after the affordability branch, so
			// it runs for both outcomes.
			if(indexOfHit == MENU_STANCE){
				totalPanelCount = 3;
				cost1 = Main.StanceCost [upgrade_stanceIndex];
				if (cost1 < Main.GetTotalCoins () || rightPanelEquipButtonClicked) {
					if (UpgradeTimers.IsUpgradeActivationOn (GetCurrentItemSelectedUpgradeTimerId ()) == 0 && !rightPanelEquipButtonClicked) {
						// Paying stage for stance: the timer starts, a purchase event is sent with
						// the stance index, then coins are deducted and the popup is shown.
						UpgradeTimers.ActivateUpgrade (GetCurrentItemSelectedUpgradeTimerId ());
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
						Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
						Main.CallToFuseBox("Purchase Upgrade Component","Item Id", "Stance " + upgrade_stanceIndex);
						Main.SetTotalCoins (Main.GetTotalCoins () - cost1);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost1);
						Vector3 topBarCurrencyPos = topBarCoinsText.transform.position;
						feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position, topBarCurrencyPos, -cost1);
					}					
					else if(Main.StanceOwned[upgrade_stanceIndex] == 0){
						// Stance logs a first purchase while the shared FirstPurchase counter is
						// below 3, one more than the other gear branches allow.
						int fPurchase = PlayerPrefs.GetInt("FirstPurchase");
						if(fPurchase < 3){
							Main.logEventWithParams("FirstPurchase", "Stance" + fPurchase);
							fPurchase++;
							PlayerPrefs.SetInt("FirstPurchase", fPurchase);
						}
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
						// The delivery event reports the amount stored in
						// UpgradeTimers.PremiumCurrencyData for this timer, not cost1.
						Main.variablesDictionary.Add("Transaction Amount", UpgradeTimers.PremiumCurrencyData[GetCurrentItemSelectedUpgradeTimerId()].ToString());
						Main.CallToFuseBox("Deliver Upgrade Component","Item Id", "Stance " + upgrade_stanceIndex);
						if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
							Main.logEventWithParams ("Next In-Game Transaction", "Stance " + upgrade_stanceIndex);
							PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
						}
						Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
						PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
						Main.StanceOwned[upgrade_stanceIndex] = 1;
						UpgradeTimers.ItemBought (GetCurrentItemSelectedUpgradeTimerId ());
						// The index advances by one per delivery. Once it reaches 3, the final
						// check shows the fully-upgraded view.
						upgrade_stanceIndex++;
						lastPanelId = upgrade_stanceIndex;
						rightPanelEquipButtonClicked = false;
					}
					// The effect and sound play for any affordable or equip press on the stance
					// panel, whichever stage ran.
					showPurchaseAnim = true;
					showpurchaseanimtime = 0f;
					purchaseFX.transform.position = new Vector3(0.38f, 0.791f, 3.001f);				
					purchaseFX.Emit(1);
					purchaseFX.Play();
					purchase_sfx.Play();
				} else {
					// Not enough coins: the code logs, raises the popup flags and opens the coin
					// store. The stance save below still runs.
					Main.logEvent ("Insufficient_Coins");
					showInsufficientPopup = true;
					inappGoldBuyText.SetActive (true);
					Main.backButtonClicked = false;
					Main.waitAfterbuttonClicked = false;
					BuyCoinsButton ();
					SetAdCoinsStatus(true);
				}
				mainScriptRef.SaveStanceOwnedData();
			}

			// Body armor has NUM_HEALTH_UPGRADES panels. An index already at or past that count
			// returns at once, skipping the save and the final panel refresh.
			if(indexOfHit == MENU_BODY){
				totalPanelCount = Main.NUM_HEALTH_UPGRADES;
				if(upgrade_packIndex >= totalPanelCount)
					return;
				// The cost is read from the armor cost table, indexed by tier and by the body
				// column.
				cost1 = Main.ArmorCost [upgrade_packIndex, Main.Armor_BODY];
				if (cost1 < Main.GetTotalCoins () || rightPanelEquipButtonClicked) {
					if (UpgradeTimers.IsUpgradeActivationOn (GetCurrentItemSelectedUpgradeTimerId ()) == 0 && !rightPanelEquipButtonClicked) {
						UpgradeTimers.ActivateUpgrade (GetCurrentItemSelectedUpgradeTimerId ());
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
						Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
						Main.CallToFuseBox("Purchase Upgrade Component","Item Id", "Vests " + (upgrade_packIndex + 1));
						// One shared clock object serves all three armor types. Each branch moves
						// its parent to its own x (-333 for body, -670 for head, 0 for knee), then
						// shows it and starts the same rotation animation.
						gearClockObj.transform.parent.gameObject.transform.localPosition = new Vector3(-333f, gearClockObj.transform.parent.gameObject.transform.localPosition.y, gearClockObj.transform.parent.gameObject.transform.localPosition.z);
						gearClockObj.transform.parent.gameObject.SetActive(true);
						gearClockObj.GetComponent<Animator>().enabled = true;
						gearClockObj.GetComponent<Animator>().Play("ScopeClockRot");
						Main.SetTotalCoins (Main.GetTotalCoins () - cost1);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost1);
						Vector3 topBarCoinsPos = topBarCoinsText.transform.position;
						// Only the body branch nudges the popup target, by 0.125 units on x. The
						// head and knee branches use the top-bar coin position unchanged.
						topBarCoinsPos.x -= 0.125f;
						feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position, topBarCoinsPos, -cost1);
					}					
					else if(mainScriptRef.ArmorOwnedData[upgrade_packIndex, Main.Armor_BODY] == 0){
						// Body armor logs a first purchase while the shared counter is below 2.
						int fPurchase = PlayerPrefs.GetInt("FirstPurchase");
						if(fPurchase < 2){
							Main.logEventWithParams("FirstPurchase", "BodyArmor" + fPurchase);
							fPurchase++;
							PlayerPrefs.SetInt("FirstPurchase", fPurchase);
						}
						Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
						PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
						// doOnceStoreHealthVal is raised on each armor delivery and is consumed
						// outside this method.
						doOnceStoreHealthVal = true;
						if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
							Main.logEventWithParams ("Next In-Game Transaction", "Vests " + (upgrade_packIndex + 1));
							PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
						}
						// The tier is marked owned before ItemBought and before the index moves.
						// The save at the end of the branch writes it out.
						mainScriptRef.ArmorOwnedData [upgrade_packIndex, Main.Armor_BODY] = 1;
						UpgradeTimers.ItemBought (GetCurrentItemSelectedUpgradeTimerId ());
						upgrade_packIndex++;
						lastPanelId = upgrade_packIndex;
						rightPanelEquipButtonClicked = false;
					}
					// The effect and sound play for any affordable or equip press on this panel,
					// whichever stage ran.
					showPurchaseAnim = true;
					showpurchaseanimtime = 0f;
					purchaseFX.transform.position = new Vector3(0.38f, 1.0f, 3.001f);				
					purchaseFX.Emit(1);
					purchaseFX.Play();
					purchase_sfx.Play();
				} else {
					Main.logEvent ("Insufficient_Coins");
					showInsufficientPopup = true;
					inappGoldBuyText.SetActive (true);
					SetAdCoinsStatus(true);
					Main.backButtonClicked = false;
					Main.waitAfterbuttonClicked = false;
					BuyCoinsButton ();
				}

				// Armor ownership is saved for both the purchase and the insufficient outcome.
				mainScriptRef.SaveArmorOwnedData();
			}

			// Head armor follows the body armor flow, using the head column and its own log
			// labels.
			if(indexOfHit == MENU_HEAD){
				totalPanelCount = Main.NUM_HEALTH_UPGRADES;
				if(upgrade_helmetIndex >= totalPanelCount)
					return;

				// The cost is read from the armor cost table for this tier, head column.
				cost1 = Main.ArmorCost [upgrade_helmetIndex, Main.Armor_HEAD];
				if (cost1 < Main.GetTotalCoins () || rightPanelEquipButtonClicked) {
					if (UpgradeTimers.IsUpgradeActivationOn (GetCurrentItemSelectedUpgradeTimerId ()) == 0 && !rightPanelEquipButtonClicked) {
						UpgradeTimers.ActivateUpgrade (GetCurrentItemSelectedUpgradeTimerId ());
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
						Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
						Main.CallToFuseBox("Purchase Upgrade Component","Item Id", "Helmet " + (upgrade_helmetIndex + 1));
						// Places the shared clock at x = -670 for the head slot before showing it.
						gearClockObj.transform.parent.gameObject.transform.localPosition = new Vector3(-670f, gearClockObj.transform.parent.gameObject.transform.localPosition.y, gearClockObj.transform.parent.gameObject.transform.localPosition.z);
						gearClockObj.transform.parent.gameObject.SetActive(true);
						gearClockObj.GetComponent<Animator>().enabled = true;
						gearClockObj.GetComponent<Animator>().Play("ScopeClockRot");
						Main.SetTotalCoins (Main.GetTotalCoins () - cost1);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost1);
						Vector3 topBarCurrencyPos = topBarCoinsText.transform.position;
						feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position, topBarCurrencyPos, -cost1);
					}					
					else if(mainScriptRef.ArmorOwnedData[upgrade_helmetIndex, Main.Armor_HEAD] == 0){
						// Head armor logs a first purchase while the shared counter is below 2.
						int fPurchase = PlayerPrefs.GetInt("FirstPurchase");
						if(fPurchase < 2){
							Main.logEventWithParams("FirstPurchase", "HeadArmor" + fPurchase);
							fPurchase++;
							PlayerPrefs.SetInt("FirstPurchase", fPurchase);
						}
						Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
						PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
						doOnceStoreHealthVal = true;
						if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
							Main.logEventWithParams ("Next In-Game Transaction", "Helmet " + upgrade_helmetIndex);
							PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
						}
						// Marks the head tier owned before ItemBought and before the index
						// advances.
						mainScriptRef.ArmorOwnedData [upgrade_helmetIndex, Main.Armor_HEAD] = 1;
						UpgradeTimers.ItemBought (GetCurrentItemSelectedUpgradeTimerId ());
						upgrade_helmetIndex++;
						lastPanelId = upgrade_helmetIndex;
						rightPanelEquipButtonClicked = false;
					}
					// The effect and sound play for any affordable or equip press on this panel.
					showPurchaseAnim = true;
					showpurchaseanimtime = 0f;
					purchaseFX.transform.position = new Vector3(0.473f, 1.322f, 3.001f);				
					purchaseFX.Emit(1);
					purchaseFX.Play();
					purchase_sfx.Play();
				} else {
					Main.logEvent ("Insufficient_Coins");
					showInsufficientPopup = true;
					inappGoldBuyText.SetActive (true);
					SetAdCoinsStatus(true);
					Main.backButtonClicked = false;
					Main.waitAfterbuttonClicked = false;
					BuyCoinsButton ();
				}

				// The armor save runs here for both outcomes, as in the body branch.
				mainScriptRef.SaveArmorOwnedData();
			}

			// Knee armor follows the same flow, using the limbs column of the armor tables.
			if(indexOfHit == MENU_KNEE){
				totalPanelCount = Main.NUM_HEALTH_UPGRADES;
				if(upgrade_kneeIndex >= totalPanelCount)
					return;
				cost1 = Main.ArmorCost [upgrade_kneeIndex, Main.Armor_LIMBS];
				// Knee uses <=, so an exact balance is enough here, unlike the other branches. A
				// cost of 300 with 300 coins is accepted.
				if (cost1 <= Main.GetTotalCoins () || rightPanelEquipButtonClicked) {
					if (UpgradeTimers.IsUpgradeActivationOn (GetCurrentItemSelectedUpgradeTimerId ()) == 0 && !rightPanelEquipButtonClicked) {
						UpgradeTimers.ActivateUpgrade (GetCurrentItemSelectedUpgradeTimerId ());
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
						Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
						Main.CallToFuseBox("Purchase Upgrade Component","Item Id", "Knee " + (upgrade_kneeIndex + 1));
						// Places the shared clock at x = 0 for the knee slot.
						gearClockObj.transform.parent.gameObject.transform.localPosition = new Vector3(0f, gearClockObj.transform.parent.gameObject.transform.localPosition.y, gearClockObj.transform.parent.gameObject.transform.localPosition.z);
						gearClockObj.transform.parent.gameObject.SetActive(true);
						gearClockObj.GetComponent<Animator>().enabled = true;
						gearClockObj.GetComponent<Animator>().Play("ScopeClockRot");
						Main.SetTotalCoins (Main.GetTotalCoins () - cost1);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost1);
						Vector3 topBarCurrencyPos = topBarCoinsText.transform.position;
						feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position, topBarCurrencyPos, -cost1);
					} else if(mainScriptRef.ArmorOwnedData[upgrade_kneeIndex, Main.Armor_LIMBS] == 0){
						// Knee armor logs a first purchase while the shared counter is below 2.
						int fPurchase = PlayerPrefs.GetInt("FirstPurchase");
						if(fPurchase < 2){
							Main.logEventWithParams("FirstPurchase", "KneeArmor" + fPurchase);
							fPurchase++;
							PlayerPrefs.SetInt("FirstPurchase", fPurchase);
						}
						Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
						PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
						if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
							Main.logEventWithParams ("Next In-Game Transaction", "Knee " + (upgrade_kneeIndex + 1));
							PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
						}
						doOnceStoreHealthVal = true;
						// Marks the knee tier owned before ItemBought and before the index
						// advances.
						mainScriptRef.ArmorOwnedData [upgrade_kneeIndex, Main.Armor_LIMBS] = 1;
						UpgradeTimers.ItemBought (GetCurrentItemSelectedUpgradeTimerId ());
						upgrade_kneeIndex++;
						lastPanelId = upgrade_kneeIndex;
						rightPanelEquipButtonClicked = false;
					}
					// The effect and sound play for any affordable or equip press on this panel.
					showPurchaseAnim = true;
					showpurchaseanimtime = 0f;
					purchaseFX.transform.position = new Vector3(0.433f, 0.7f, 2.92f);				
					purchaseFX.Emit(1);
					purchaseFX.Play();
					purchase_sfx.Play();
				} else {
					Main.logEvent ("Insufficient_Coins");
					showInsufficientPopup = true;
					inappGoldBuyText.SetActive (true);
					SetAdCoinsStatus(true);
					Main.backButtonClicked = false;
					Main.waitAfterbuttonClicked = false;
					BuyCoinsButton ();
				}

				// Saves armor ownership for both outcomes.
				mainScriptRef.SaveArmorOwnedData();
			}
		}

		else if (indexOfHit == MENU_SKIN || indexOfHit == MENU_CLIP || indexOfHit == MENU_SCOPE || indexOfHit == MENU_BARREL || indexOfHit == MENU_BULLET){
			// Gun parts get a panel count from the current gun: GUN_AP 3, GUN_SSX 5, GUN_MM 7,
			// GUN_WM 9, GUN_T7 12. Any other gun leaves 0, and the check below then returns at
			// once, so nothing can be bought.
			int maxPanels = 0;
			if(Main.GetCurrentGunId() == Main.GUN_AP){
				maxPanels = 3;
			}
			if(Main.GetCurrentGunId() == Main.GUN_SSX){
				maxPanels = 5;
			}
			if(Main.GetCurrentGunId() == Main.GUN_MM){
				maxPanels = 7;
			}	
			if(Main.GetCurrentGunId() == Main.GUN_WM){
				maxPanels = 9;
			}
			if(Main.GetCurrentGunId() == Main.GUN_T7){
				maxPanels = 12;
			}

			// All parts of one gun share maxPanels. lastPanelId is the tier the part would buy
			// next.
			if(indexOfHit == MENU_SKIN){
				lastPanelId = upgrade_skinIndex;
				totalPanelCount = maxPanels;
			}
			if(indexOfHit == MENU_CLIP){
				lastPanelId = upgrade_clipIndex;
				totalPanelCount = maxPanels;
			}
			if(indexOfHit == MENU_SCOPE){
				lastPanelId = upgrade_scopeIndex;
				totalPanelCount = maxPanels;
			}
			if(indexOfHit == MENU_BARREL){
				lastPanelId = upgrade_barrelIndex;
				totalPanelCount = maxPanels;
			}
			if(indexOfHit == MENU_BULLET){
				lastPanelId = upgrade_bulletIndex;
				totalPanelCount = maxPanels;
			}
			// A part already at its cap returns here, before the final refresh. With GUN_AP and
			// upgrade_clipIndex at 3, the clip button does nothing.
			if(lastPanelId >= totalPanelCount)
				return;

			// This branch runs only when the gun at gunSelectionIndex is owned. Otherwise the
			// press does nothing and nothing is saved.
			if (Main.GunsOwned [gunSelectionIndex] == 1) {
				// The cost is looked up by current gun, current part and the tier in lastPanelId.
				cost1 = Main.GetUpgradesCostData (Main.GetCurrentGunId (), Main.GetCurrentGunPartId (), lastPanelId);
				if (cost1 < Main.GetTotalCoins () || rightPanelEquipButtonClicked) {
					// While the shared FirstPurchase counter is below 2, every affordable press
					// logs a first purchase for its part. Clip, scope, barrel and bullet also send
					// the pending IAP follow-up log from inside this block only. The counter grows
					// by one per call.
					int fPurchase = PlayerPrefs.GetInt("FirstPurchase");
					if(fPurchase < 2){
						if(indexOfHit == MENU_SKIN){
							Main.logEventWithParams("FirstPurchase", "Skin" + fPurchase);						
						}
						if(indexOfHit == MENU_CLIP) {
							Main.logEventWithParams("FirstPurchase", "Magazine" + fPurchase);
							if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
								Main.logEventWithParams ("Next In-Game Transaction", "Gun " + Main.GetCurrentEquippedGunId () + " Magazine " + upgrade_clipIndex);
								PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
							}
						}
						if(indexOfHit == MENU_SCOPE) {
							Main.logEventWithParams("FirstPurchase", "Scope" + fPurchase);
							if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
								Main.logEventWithParams ("Next In-Game Transaction", "Gun " + Main.GetCurrentEquippedGunId () + " Scope " + upgrade_scopeIndex);
								PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
							}
						}
						if(indexOfHit == MENU_BARREL) {
							Main.logEventWithParams("FirstPurchase", "Barrel" + fPurchase);
							if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
								Main.logEventWithParams ("Next In-Game Transaction", "Gun " + Main.GetCurrentEquippedGunId () + " Barrel " + upgrade_barrelIndex);
								PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
							}
						}
						if(indexOfHit == MENU_BULLET) {
							Main.logEventWithParams("FirstPurchase", "Bullet" + fPurchase);
							if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
								Main.logEventWithParams ("Next In-Game Transaction", "Gun " + Main.GetCurrentEquippedGunId () + " Bullet " + upgrade_bulletIndex);
								PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
							}
						}
						fPurchase++;
						PlayerPrefs.SetInt("FirstPurchase", fPurchase);
					}
					// Achievement checks run for any affordable press, including the paying stage.
					// This one needs the barrel tier being bought to be the last: with 9 panels,
					// lastPanelId must be 8.
					if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_FULLY_UPGRADE_BARREL && indexOfHit == MENU_BARREL && lastPanelId == totalPanelCount - 1){
						PlayerPrefs.SetInt("gotAchvInMenu", 1);
						PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_FULLY_UPGRADE_BARREL);
					}
					if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_HELMET_3 && indexOfHit == MENU_HEAD && lastPanelId == totalPanelCount - 1){
						PlayerPrefs.SetInt("gotAchvInMenu", 1);
						PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_HELMET_3);
					}
					// This check needs no part match. Any affordable gun-part press while the
					// counter is on this achievement sets the latch.
					if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_GUN_ONCE){
						PlayerPrefs.SetInt("gotAchvInMenu", 1);
						PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_GUN_ONCE);
					}
					// Each of the following checks pairs one part with its matching achievement
					// id, and the latch lets only the first match through.
					if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && indexOfHit == MENU_BARREL && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_BARREL){
						PlayerPrefs.SetInt("gotAchvInMenu", 1);
						PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_BARREL);
					}
					if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && indexOfHit == MENU_CLIP && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_CLIP){
						PlayerPrefs.SetInt("gotAchvInMenu", 1);
						PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_CLIP);
					}
					if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && indexOfHit == MENU_SCOPE && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_SCOPE){
						PlayerPrefs.SetInt("gotAchvInMenu", 1);
						PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_SCOPE);
					}
					if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && indexOfHit == MENU_BULLET && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_BULLET){
						PlayerPrefs.SetInt("gotAchvInMenu", 1);
						PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_BULLET);
					}

					if(PlayerPrefs.GetInt("gotAchvInMenu") == 0 && indexOfHit == MENU_SKIN && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_SKIN){
						PlayerPrefs.SetInt("gotAchvInMenu", 1);
						PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_SKIN);
					}

					// The scope tutorial pays and delivers in one press. ActivateUpgrade is not
					// called, tier 0 of the GUN_SVD scope is set directly, and upgrade_scopeIndex
					// is not advanced.
					if(buyScopeTutorialOn){
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
						Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.CallToFuseBox("Complete Tutorial Step", "Tutorial Step Number","Step 14");
						Main.timeForThisStep = 0f;
						scopeTutorialUpgradeTimerStateOn = true;
						// The tutorial deadline is the current UTC time plus 30 seconds.
						// scopeTutorialUpgradeTimerStateOn tells other code to watch it.
						upgradeTutorialDateTime = System.DateTime.UtcNow;
						upgradeTutorialDateTime = upgradeTutorialDateTime.AddSeconds(30);
						Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
						PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
						Main.SetTotalCoins (Main.GetTotalCoins () - cost1);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost1);
						Vector3 topBarCurrencyPos = topBarCoinsText.transform.position;
						feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position, topBarCurrencyPos, -cost1);
						purchase_sfx.Play();
						Main.GunsOwnedData [Main.GUN_SVD, Main.SCOPE, 0] = 1;
						UpgradeTimers.ItemBought (GetCurrentItemSelectedUpgradeTimerId ());
						lastPanelId = upgrade_scopeIndex;
						// The FOV counter is reset only when the selected part really is the
						// scope.
						if (Main.GetCurrentGunPartId () == Main.SCOPE) {
							Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()] = 0;
							PlayerPrefs.SetInt ("numMatchesFovSS" + Main.GetCurrentEquippedGunId (), Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]);
						}	
						showPurchaseAnim = true;
						showpurchaseanimtime = 0f;
						purchaseFX.transform.position = new Vector3(0.63f, 1.99f, 3.0159f);				
						purchaseFX.Emit(1);
						purchaseFX.Play();
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
						Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
						Main.CallToFuseBox("Purchase Upgrade Component","Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Scope " + (upgrade_scopeIndex + 1));
					}
					else if(buyBarrelTutorialOn){
						Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
						PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
						Main.SetTotalCoins (Main.GetTotalCoins () - cost1);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost1);
						Vector3 topBarCurrencyPos = topBarCoinsText.transform.position;
						topBarCurrencyPos.x -= 50f;
						feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position, topBarCurrencyPos, -cost1);
						purchase_sfx.Play();
						Main.GunsOwnedData [Main.GUN_SVD, Main.BARREL, 0] = 1;
						UpgradeTimers.ItemBought (GetCurrentItemSelectedUpgradeTimerId ());
						lastPanelId = upgrade_barrelIndex;
						showPurchaseAnim = true;
						showpurchaseanimtime = 0f;
						purchaseFX.transform.position = new Vector3(1.096f, 0.5762531f, 2.945f);				
						purchaseFX.Emit(1);
						purchaseFX.Play();
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
						Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.CallToFuseBox("Complete Tutorial Step", "Tutorial Step Number","Step 9");
						Main.timeForThisStep = 0f;
						tutorialUpgradeTimerOn = true;
						upgradeTutorialDateTime = System.DateTime.UtcNow;
						upgradeTutorialDateTime = upgradeTutorialDateTime.AddSeconds(30);
						rightPanelEquipButtonClicked = false;
						Main.variablesDictionary.Clear();
						Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
						Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
						Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
						Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
						Main.CallToFuseBox("Purchase Upgrade Component","Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Barrel " + (upgrade_barrelIndex + 1));
					}
					else if (UpgradeTimers.IsUpgradeActivationOn (GetCurrentItemSelectedUpgradeTimerId ()) == 0 && !rightPanelEquipButtonClicked) {
						if(indexOfHit == MENU_CLIP) {
							Main.variablesDictionary.Clear();
							Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
							Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
							Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
							Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
							Main.CallToFuseBox("Purchase Upgrade Component","Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Magazine " + (upgrade_clipIndex + 1));
							scopeUpgradeIsOn=false;
							barrelUpgradeIsOn =false;
							clipUpgradeIsOn=true;
							bulletUpgradeIsOn=false;
							clockBarrel.transform.parent.gameObject.SetActive(false);
							clockScope.transform.parent.gameObject.SetActive(false);
							clockClip.transform.parent.gameObject.SetActive(true);
							clockBullet.transform.parent.gameObject.SetActive(false);
							clockClip.GetComponent<Animator>().enabled = true;
							clockClip.GetComponent<Animator>().Play("ClipClockRot");
						}
						if(indexOfHit == MENU_SCOPE){
							Main.variablesDictionary.Clear();
							Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
							Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
							Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
							Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
							Main.CallToFuseBox("Purchase Upgrade Component","Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Scope " + (upgrade_scopeIndex + 1));
							scopeUpgradeIsOn = true;
							barrelUpgradeIsOn = false;
							clipUpgradeIsOn=false;
							bulletUpgradeIsOn=false;
							clockBarrel.transform.parent.gameObject.SetActive(false);
							clockScope.transform.parent.gameObject.SetActive(true);
							clockClip.transform.parent.gameObject.SetActive(false);
							clockBullet.transform.parent.gameObject.SetActive(false);
							clockScope.GetComponent<Animator>().enabled = true;
							clockScope.GetComponent<Animator>().Play("ScopeClockRot");
						}
						if(indexOfHit == MENU_BARREL){
							Main.variablesDictionary.Clear();
							Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
							Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
							Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
							Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
							Main.CallToFuseBox("Purchase Upgrade Component","Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Barrel " + (upgrade_barrelIndex + 1));
							scopeUpgradeIsOn=false;
							barrelUpgradeIsOn=true;
							clipUpgradeIsOn=false;
							bulletUpgradeIsOn=false;
							clockBarrel.transform.parent.gameObject.SetActive(true);
							clockScope.transform.parent.gameObject.SetActive(false);
							clockClip.transform.parent.gameObject.SetActive(false);
							clockBullet.transform.parent.gameObject.SetActive(false);
							clockBarrel.GetComponent<Animator>().enabled = true;
							clockBarrel.GetComponent<Animator>().Play("BarrelClockRot");
						}
						if(indexOfHit == MENU_BULLET){
							Main.variablesDictionary.Clear();
							Main.variablesDictionary.Add("Days since install", Main.playerStats.GetDaysSinceInstall().ToString());
							Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
							Main.variablesDictionary.Add("Total Matches", Main.playerStats.GetTotalGamesPlayed().ToString());
							Main.variablesDictionary.Add("Transaction Amount", cost1.ToString());
							Main.CallToFuseBox("Purchase Upgrade Component","Item Id", Main.GetGunName(Main.GetCurrentEquippedGunId()) + " Bullet " + (upgrade_bulletIndex + 1));
							scopeUpgradeIsOn = false;
							barrelUpgradeIsOn = false;
							clipUpgradeIsOn= false;
							bulletUpgradeIsOn=true;
							clockBarrel.transform.parent.gameObject.SetActive(false);
							clockScope.transform.parent.gameObject.SetActive(false);
							clockClip.transform.parent.gameObject.SetActive(false);
							clockBullet.transform.parent.gameObject.SetActive(true);
							clockBullet.GetComponent<Animator>().enabled = true;
							clockBullet.GetComponent<Animator>().Play("BulletClockRot");
						}
						// The timer starts before coins are deducted, and the popup target sits 50
						// units left of the coin text.
						UpgradeTimers.ActivateUpgrade (GetCurrentItemSelectedUpgradeTimerId ());
						Main.SetTotalCoins (Main.GetTotalCoins () - cost1);
						Main.playerStats.SetTotalExpenditureSoft(Main.playerStats.GetTotalExpenditureSoft() + cost1);
						Vector3 topBarCurrencyPos = topBarCoinsText.transform.position;
						topBarCurrencyPos.x -= 50f;
						feedbackTextPops.triggerCoins(rightPanelBuyButton.transform.position, topBarCurrencyPos, -cost1);
					} else {
						Debug.Log ("IsUpgradeActivationOn");
						scopeUpgradeIsOn = false;
						barrelUpgradeIsOn = false;
						clipUpgradeIsOn=false;
						bulletUpgradeIsOn=false;
						clockBarrel.transform.parent.gameObject.SetActive(false);
						clockScope.transform.parent.gameObject.SetActive(false);
						clockClip.transform.parent.gameObject.SetActive(false);
						clockBullet.transform.parent.gameObject.SetActive(false);
						if(indexOfHit == MENU_BULLET){
							doOnceStoreBulletVal = true;
						}
						if(indexOfHit == MENU_BARREL){
							doOnceStoreBarrelVal = true;
						}
						if(indexOfHit == MENU_CLIP){
							doOnceStoreClipVal = true;
						}
						if(indexOfHit == MENU_SCOPE){
							doOnceStoreScopeVal = true;
						}
						// Increments the shared upgrade count, read from prefs, as in the gear
						// branches.
						Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
						PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
						// Marks the tier held in lastPanelId as owned. That is the tier before the
						// index advances below.
						if(lastPanelId <= totalPanelCount)
							Main.GunsOwnedData [Main.GetCurrentGunId (), Main.GetCurrentGunPartId (), lastPanelId] = 1;
						UpgradeTimers.ItemBought (GetCurrentItemSelectedUpgradeTimerId ());

						if(indexOfHit == MENU_SKIN) {
							upgrade_skinIndex++;
							// The index cannot go past tier 2 for skins or 12 for other parts
							// (12 tiers at most, so 12 means all bought). Once at the cap it stays
							// there, and the count check above blocks further buys.
							if(upgrade_skinIndex > 2)
								upgrade_skinIndex = 2;
							// After advancing, lastPanelId takes the new index and SetUpgrade
							// redraws the skin panel.
							lastPanelId = upgrade_skinIndex;
							SetUpgrade(MENU_SKIN);
						}
						if(indexOfHit == MENU_CLIP){
							// Clip delivery advances the index and redraws the panel. It then
							// reports the three-gold achievement and starts the menu achievement
							// display with its counter at 0 if prefs show it earned but not yet
							// displayed.
							upgrade_clipIndex++;
							if(upgrade_clipIndex > 12)
								upgrade_clipIndex = 12;
							lastPanelId = upgrade_clipIndex;
							SetUpgrade(MENU_CLIP);
							Main.menuAchievements.SetAchievement(Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_UPGRADE_CLIP); 
							if(PlayerPrefs.GetInt("threeGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt("threeGoldAchievementDisplayDone") == 0)
								threeGoldAchievementAchieved = true;						
							if(threeGoldAchievementAchieved){
								doOnceMenuAchievements = true;
								displayMenuAchievements = true;
								displayMenuAchievementsCounter = 0f;
							}
						}
						if(indexOfHit == MENU_SCOPE){
							// Scope delivery follows the same steps as the clip, reporting the
							// scope achievement id.
							upgrade_scopeIndex++;
							if(upgrade_scopeIndex > 12)
								upgrade_scopeIndex = 12;
							lastPanelId = upgrade_scopeIndex;
							SetUpgrade(MENU_SCOPE);
							Main.menuAchievements.SetAchievement(Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_UPGRADE_SCOPE); 
							if(PlayerPrefs.GetInt("threeGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt("threeGoldAchievementDisplayDone") == 0)
								threeGoldAchievementAchieved = true;						
							if(threeGoldAchievementAchieved){
								doOnceMenuAchievements = true;
								displayMenuAchievements = true;
								displayMenuAchievementsCounter = 0f;
							}
						}
						if(indexOfHit == MENU_BARREL){
							// Barrel delivery follows the same steps, with its own achievement id.
							upgrade_barrelIndex++;
							if(upgrade_barrelIndex > 12)
								upgrade_barrelIndex = 12;
							lastPanelId = upgrade_barrelIndex;
							SetUpgrade(MENU_BARREL);
							Main.menuAchievements.SetAchievement(Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_UPGRADE_BARREL); 
							if(PlayerPrefs.GetInt("threeGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt("threeGoldAchievementDisplayDone") == 0)
								threeGoldAchievementAchieved = true;						
							if(threeGoldAchievementAchieved){
								doOnceMenuAchievements = true;
								displayMenuAchievements = true;
								displayMenuAchievementsCounter = 0f;
							}
						}
						if(indexOfHit == MENU_BULLET){
							// Bullet delivery follows the same steps, with its own achievement id.
							upgrade_bulletIndex++;
							if(upgrade_bulletIndex > 12)
								upgrade_bulletIndex = 12;
							lastPanelId = upgrade_bulletIndex;
							SetUpgrade(MENU_BULLET);
							Main.menuAchievements.SetAchievement(Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_UPGRADE_BULLET); 
							if(PlayerPrefs.GetInt("threeGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt("threeGoldAchievementDisplayDone") == 0)
								threeGoldAchievementAchieved = true;						
							if(threeGoldAchievementAchieved){
								doOnceMenuAchievements = true;
								displayMenuAchievements = true;
								displayMenuAchievementsCounter = 0f;
							}
						}
						// After a scope delivery, both match counters of the equipped gun are
						// reset and written to prefs.
						if (Main.GetCurrentGunPartId () == Main.SCOPE) {
							Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()] = 0;
							Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()] = 0;

							PlayerPrefs.SetInt ("numMatchesFovSS" + Main.GetCurrentEquippedGunId (), Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]);
							PlayerPrefs.SetInt ("numMatchesStabilitySS" + Main.GetCurrentEquippedGunId (), Main.numMatchesFovSS [Main.GetCurrentEquippedGunId ()]);
						}					
						// After a barrel delivery, only the stability counter is reset and saved.
						if (Main.GetCurrentGunPartId () == Main.BARREL) {
							Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()] = 0;
							PlayerPrefs.SetInt ("numMatchesStabilitySS" + Main.GetCurrentEquippedGunId (), Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()]);
						}
						// Clearing the equip flag keeps the next buy press from being treated as
						// an equip press.
						rightPanelEquipButtonClicked = false;
					}
					// Picks the effect position by part. The animation and sound below then play
					// for every affordable press, tutorial paths included.
					if(indexOfHit == MENU_SKIN)
						purchaseFX.transform.position = new Vector3(0.59f, 0.96f, 2.93f);										
					if(indexOfHit == MENU_CLIP)
						purchaseFX.transform.position = new Vector3(0.6852422f, 0.89f, 2.95f);
					if(indexOfHit == MENU_SCOPE) 
						purchaseFX.transform.position = new Vector3(0.659f, 1.015f, 2.96f);
					if(indexOfHit == MENU_BARREL)
						purchaseFX.transform.position = new Vector3(0.93f, 0.97f, 2.99f);
					if(indexOfHit == MENU_BULLET)
						purchaseFX.transform.position = new Vector3(1.096f, 0.5762531f, 2.945f);
	
					showPurchaseAnim = true;				
					showpurchaseanimtime = 0f;
					purchaseFX.Emit(1);
					purchaseFX.Play();
					purchase_sfx.Play();
				} else {
					Main.logEvent ("Insufficient_Coins");
					showInsufficientPopup = true;
					inappGoldBuyText.SetActive (true);
					SetAdCoinsStatus(true);
					Main.backButtonClicked = false;
					Main.waitAfterbuttonClicked = false;
					BuyCoinsButton ();
				}

				// Gun part ownership is saved for both outcomes whenever the selected gun is
				// owned.
				mainScriptRef.SaveGunsOwnedData();
			}
		}

		// The local lastPanelId shadows a field of the same name, and only this line copies it
		// into the field. Stance advancing from 2 to 3 gives 3 >= 3, so SetFullyUpgraded runs. A
		// paying stage in the gear branches leaves 0, below the count, so the text refreshes
		// instead.
		if (lastPanelId >= totalPanelCount) {
			this.lastPanelId = lastPanelId;
			SetFullyUpgraded ();
		}
		else
			updateTextForHitpoint ();
	}
}
