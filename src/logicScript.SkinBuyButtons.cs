/*
 * Handles menu actions for account, language and skin purchases on the shared logicScript
 * component, mostly by flipping UI objects and writing shared static state on Main and
 * PlayerPrefs. Facebook connect shows a popup on the first tap and, while that popup is showing, a
 * second tap fades it out and starts login. Language selection maps a button index to a
 * localization language and then refreshes achievement and mission data. The three skin buy
 * handlers share a click lock, a rule that only one skin bonus may be active, a cash check, and a
 * long run of bookkeeping that ends by saving gun data and refreshing the skin panels.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;
using I2.Loc;
public partial class logicScript : MonoBehaviour {

	public void restoreCompletedTransactions(){
	
	}





	/// <summary>
	/// Clears both leaderboard flags, ends the Facebook session, deletes the stored FB_ID key,
	/// hides the logout button, has the main script refresh the weekly friend list, and shows the
	/// logout popup.
	/// </summary>
	public void logoutFacebook(){
				Main.updateLeaderboard = false;
				Main.leaderboardUpdated = false;
				FacebookCombo.logout ();
				PlayerPrefs.DeleteKey ("FB_ID");
				fbLogoutButton.SetActive (false);
				mainScriptRef.addFriendToWeekly ();
				fbLogoutPopup.gameObject.SetActive (true);
	}
	public void setLangCanvas(){
		langCanvas.gameObject.SetActive (true);
	}



	/// <summary>
	/// Indices 0 to 7 each select one language and move the highlighter onto the matching entry of
	/// languageButtons, so that array needs at least eight entries for every case to work.
	/// </summary>
	public void setLang(int lang){
		switch (lang) {
		case 0:
			LocalizationManager.CurrentLanguage = "English";
			langHighlighterObj.transform.position=languageButtons[0].transform.position;
			break;


		case 1:
			LocalizationManager.CurrentLanguage = "French";
			langHighlighterObj.transform.position=languageButtons[1].transform.position;
			break;


		case 2:
			LocalizationManager.CurrentLanguage = "Spanish";
			langHighlighterObj.transform.position=languageButtons[2].transform.position;
			break;


		case 3:
			LocalizationManager.CurrentLanguage = "Italian";
			langHighlighterObj.transform.position=languageButtons[3].transform.position;
			break;


		case 4:
			LocalizationManager.CurrentLanguage = "Japanese";
			langHighlighterObj.transform.position=languageButtons[4].transform.position;
			break;


		case 5:
			LocalizationManager.CurrentLanguage = "German";
			langHighlighterObj.transform.position=languageButtons[5].transform.position;
			break;


		case 6:
			LocalizationManager.CurrentLanguage = "Korean";
			langHighlighterObj.transform.position=languageButtons[6].transform.position;
			break;


		case 7:
			LocalizationManager.CurrentLanguage = "Russian";
			langHighlighterObj.transform.position=languageButtons[7].transform.position;
			break;


		// An out-of-range index leaves the language and highlighter as they were, but the code
		// after the switch still runs: it closes the canvas, refreshes data and marks a language
		// as selected.
		default:
			
			break;
		}

		Debug.Log("LANG SET");
		langCanvas.gameObject.SetActive (false);
		// Achievements and missions are rebuilt only after CurrentLanguage has been set, so both
		// see the new language.
		Main.menuAchievements.resetAchievementArray ();
		updateMissions ();

		

		PlayerPrefs.SetInt ("langSelected", 1);
		// For an out-of-range index, the logged value is the language that was already active.
		Main.logEventWithParams ("LanguageSelectedReset", LocalizationManager.CurrentLanguage);
	}




	/// <summary>
	/// Before the Facebook step, leaves the versus room and performs the main back action.
	/// </summary>
	public void connectToFacebook(){
		mainScriptRef.leaveRoom (Main.LEAVEROOM_FROM_VERSUSBACK);
		MainBackButton ();
		// Nothing happens unless ads are allowed and there is no valid session.
		if (Main.adAllowed && !FacebookCombo.isSessionValid()) {
						Main.displayOffer ();
						// The popup's active state works as a two-tap toggle: if it is hidden it
						// fades in, and if it is already showing it fades out and starts login.
						if(facebookPopupObj.gameObject.activeSelf) {
								primaryClickSound.Play ();
								facebookPopupObj.GetComponent<CanvasGroup> ().alpha = 1;
								facebookPopupObj.gameObject.SetActive (true);
								// Fades the CanvasGroup from 1 to 0 over 0.25 seconds and
								// deactivates the object only when the tween completes, so the
								// popup stays visible while it fades.
								LeanTween.value (facebookPopupObj.gameObject, 1, 0, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
										facebookPopupObj.GetComponent<CanvasGroup> ().alpha = newVal;
								}).setOnComplete (() => {
										facebookPopupObj.gameObject.SetActive (false);
								});
								string[] perms = new string[] {
										"user_friends",
										"email"
								};

								// Login starts right away, at the same time as the fade-out tween,
								// and does not wait for it to finish.
								FacebookCombo.loginWithReadPermissions (perms);
						}
						else {
								// Alpha is set to 0 before the object is activated, so the popup
								// first appears transparent and then tweens up to 1 over 0.25
								// seconds.
								facebookPopupObj.GetComponent<CanvasGroup> ().alpha = 0;
								facebookPopupObj.gameObject.SetActive (true);
								primaryClickSound.Play ();

								LeanTween.value (facebookPopupObj.gameObject, 0, 1, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
										facebookPopupObj.GetComponent<CanvasGroup> ().alpha = newVal;
								});
						}
				}
	}

	/// <summary>
	/// Same two-tap popup and login flow as connectToFacebook, but it neither leaves the room nor
	/// calls MainBackButton.
	/// </summary>
	public void connectToFacebookAlt(){
		if (Main.adAllowed && !FacebookCombo.isSessionValid()) {
						Main.displayOffer ();
						if(facebookPopupObj.gameObject.activeSelf) {
								primaryClickSound.Play ();
								facebookPopupObj.GetComponent<CanvasGroup> ().alpha = 1;
								facebookPopupObj.gameObject.SetActive (true);
								LeanTween.value (facebookPopupObj.gameObject, 1, 0, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
										facebookPopupObj.GetComponent<CanvasGroup> ().alpha = newVal;
								}).setOnComplete (() => {
										facebookPopupObj.gameObject.SetActive (false);
								});
								string[] perms = new string[] {
										"user_friends",
										"email"
								};
								
								FacebookCombo.loginWithReadPermissions (perms);
						}
						else {
								facebookPopupObj.GetComponent<CanvasGroup> ().alpha = 0;
								facebookPopupObj.gameObject.SetActive (true);
								primaryClickSound.Play ();

								LeanTween.value (facebookPopupObj.gameObject, 0, 1, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
										facebookPopupObj.GetComponent<CanvasGroup> ().alpha = newVal;
								});
						}
				}
	}






	/// <summary>
	/// Buys skin slot 0 for the equipped gun, which makes this skin's bonus the active one.
	/// </summary>
	public void handleSkin1BuyButton(){
		
		// Acts as a click lock: while waitAfterbuttonClicked is true, the handler returns at once.
		if (Main.waitAfterbuttonClicked) {
						return;
				}

		// The lock is set before the checks below, so an early return here leaves it set; within
		// this handler, only the insufficient-cash branch clears it.
		Main.waitAfterbuttonClicked = true;
		if (Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked) {
			return;
		}
		
		// Only one skin bonus may be active at a time, so buying is refused while skin 2 or skin 3
		// is on.
		if (Main.skin2BonusOn || Main.skin3BonusOn) {
			return;
		}

		// The third index picks the skin slot; skin 1 is slot 0 in the cost table.
		int cost = Main.GetUpgradesCostData (Main.GetCurrentEquippedGunId (), Main.SKIN, 0);
				// The comparison is strict, so cash must exceed the cost. For example, with a cost
				// of 500, a balance of 500 goes to the insufficient branch, while 501 buys the
				// skin and leaves 1.
				if (cost < Main.GetTotalCash ()) {
			// Logs only the first two purchases: a stored 0 logs "Skin0" and stores 1, a stored 1
			// logs "Skin1" and stores 2, and after that nothing is logged.
			int cnt=PlayerPrefs.GetInt("FirstPurchase");
			if(cnt<2) {
				Main.logEventWithParams("FirstPurchase","Skin"+cnt);
				cnt++;
				PlayerPrefs.SetInt("FirstPurchase",cnt);
			}


			// Queues the skin-purchase achievement for the menu only if no menu achievement is
			// pending and the three-star counter is currently at ACHV_PURCHASE_SKIN.
			if (PlayerPrefs.GetInt ("gotAchvInMenu") == 0 && 
			    Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_SKIN) {
				
				PlayerPrefs.SetInt ("gotAchvInMenu", 1);
				PlayerPrefs.SetInt ("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
					PlayerPrefs.SetInt ("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_SKIN);
				
			}

				// Main.noOfUpgrades is reloaded from PlayerPrefs and incremented, so the persisted
				// count and the static count stay equal.
				Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
				PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);
			// The first in-game purchase after the IAPPurchaseActivated flag was set logs the gun
			// and skin, then clears the flag so later purchases are not logged this way.
			if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
				Main.logEventWithParams("Next In-Game Transaction","Gun "+Main.GetCurrentEquippedGunId().ToString()+" Skin 1");
				PlayerPrefs.SetInt("IAPPurchaseActivated",0);
			}

			// The shared dictionary is cleared before this call so that only the transaction
			// amount goes with the event.
			Main.variablesDictionary.Clear ();
			Main.variablesDictionary.Add ("Transaction Amount", cost.ToString());
			Main.CallToFuseBox ("Purchase Performance Boosters","Item ID"," Skin 1");
				
		
			// reset all performance boosters
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,2]=0;
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,1]=0;
			// After the other two slots are zeroed, exactly one skin slot of this gun is marked
			// owned.
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,0]=1;

			// Cash is deducted only after the strict check above, so the balance stays at 1 or
			// more.
			Main.SetTotalCash (Main.GetTotalCash () - cost);
			Main.playerStats.SetTotalExpenditurePremium (Main.playerStats.GetTotalExpenditurePremium () + cost);
			Main.playerStats.SetTotalExpenditureCoinBoosters (Main.playerStats.GetTotalExpenditureCoinBoosters () + cost);

			SetUpgrade (MENU_SKIN);

					Vector3 endPos = topBarCurrencyText.transform.position;

					// Shows a negative gold amount traveling from the skin's cost text to the
					// top-bar currency.
					feedbackTextPops.triggerGold (skin1RightPanelCostText.transform.position, endPos, -cost);
			
			
					purchaseFX.transform.position = new Vector3(0.59f, 0.96f, 2.93f);
					
					
					// showPurchaseAnim and showpurchaseanimtime are reset here and, as the names
					// suggest, probably drive the purchase animation elsewhere; the particle
					// system emits once and then plays.
					showPurchaseAnim = true;
					showpurchaseanimtime = 0;
					purchaseFX.Emit(1);
					purchaseFX.Play();
					purchase_sfx.Play();
				

			// Saved after GunsOwnedData has been updated, so the new skin ownership is what gets
			// written.
			mainScriptRef.SaveGunsOwnedData ();

			Main.skin1BonusOn = true;
			// The key carries the gun id; for example, gun id 3 writes "skin1BonusOn3" = 1.
			PlayerPrefs.SetInt ("skin1BonusOn"+Main.GetCurrentEquippedGunId(), 1);
			skin1BonusOnDoOnce = true;



					skin1RightPanelBuyObject.SetActive (false);

				// Records the purchase time in UTC for the five listed guns only; any other gun id
				// stores no timestamp.
				if(Main.GetCurrentEquippedGunId() == Main.GUN_AP)
				{
					PlayerPrefs.SetString("Skin1_GunAP_TimeDateInfo",System.DateTime.UtcNow.ToString());
				}
				if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
				{
					PlayerPrefs.SetString("Skin1_GunSX_TimeDateInfo",System.DateTime.UtcNow.ToString());
				}
				if(Main.GetCurrentEquippedGunId() == Main.GUN_MM)
				{
					PlayerPrefs.SetString("Skin1_GunMM_TimeDateInfo",System.DateTime.UtcNow.ToString());
				}
				if(Main.GetCurrentEquippedGunId() == Main.GUN_WM)
				{
					PlayerPrefs.SetString("Skin1_GunWM_TimeDateInfo",System.DateTime.UtcNow.ToString());
				}
				if(Main.GetCurrentEquippedGunId() == Main.GUN_T7)
				{
					PlayerPrefs.SetString("Skin1_GunT7_TimeDateInfo",System.DateTime.UtcNow.ToString());
				}

					// Locks the other two skin panels, which matches the rule above that only one
					// skin bonus may be active.
					skin2RightPanelLockedObj.SetActive (true);
					skin3RightPanelLockedObj.SetActive (true);

					// InitSkins runs after the flags and panels have changed, so it works from the
					// new state.
					InitSkins ();

					skinLvlText.text = ScriptLocalization.Skin + " 1";

			Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_USE_SKIN);
			
			// The achievement is shown only when it has been achieved and its display has not yet
			// been marked as done.
			if (PlayerPrefs.GetInt ("threeGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt ("threeGoldAchievementDisplayDone") == 0) {
				
				threeGoldAchievementAchieved = true;
				
			}
			
			// The field is checked, not just the PlayerPrefs test above, so a value that was
			// already true from earlier also starts the display.
			if (threeGoldAchievementAchieved) {
				
				doOnceMenuAchievements = true;
				displayMenuAchievements = true;
				displayMenuAchievementsCounter = 0f;
				
			}
		}
				else {

			// Logs the shortfall, shows the insufficient-funds popup and premium currency offer,
			// and enables ad coins.
			Main.logEvent ("Insufficient_Cash");
						showInsufficientPopup = true;
						inappGoldBuyText.SetActive (true);
			Main.backButtonClicked = false;
						// Releasing the lock here lets the player tap again after the currency
						// screen.
						Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton ();
			SetAdCoinsStatus (true);

				}

	}




	/// <summary>
	/// Buys skin slot 1 with the same flow as the skin 1 handler, except that the IAP follow-up
	/// event is logged after the analytics call.
	/// </summary>
	public void handleSkin2BuyButton(){
		
		if (Main.waitAfterbuttonClicked) {
			return;
		}
		
		Main.waitAfterbuttonClicked = true;
		if (Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked) {
			return;
		}
		
		// Refused while skin 1 or skin 3 is active.
		if (Main.skin1BonusOn || Main.skin3BonusOn) {
			return;
		}
		
		// Skin 2 reads cost slot 1.
		int cost = Main.GetUpgradesCostData (Main.GetCurrentEquippedGunId (), Main.SKIN, 1);
		
		if (cost < Main.GetTotalCash ()) {

			int cnt=PlayerPrefs.GetInt("FirstPurchase");
			if(cnt<2) {
				Main.logEventWithParams("FirstPurchase","Skin"+cnt);
				cnt++;
				PlayerPrefs.SetInt("FirstPurchase",cnt);
			}

			if (PlayerPrefs.GetInt ("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_SKIN) {
				
				PlayerPrefs.SetInt ("gotAchvInMenu", 1);
				PlayerPrefs.SetInt ("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
				PlayerPrefs.SetInt ("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_SKIN);
				
			}
			
			Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
			PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);

			Main.variablesDictionary.Clear ();
			Main.variablesDictionary.Add ("Transaction Amount", cost.ToString());
			Main.CallToFuseBox ("Purchase Performance Boosters","Item ID"," Skin 2");
			if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
				Main.logEventWithParams("Next In-Game Transaction","Gun "+Main.GetCurrentEquippedGunId().ToString()+" Skin 2");
				PlayerPrefs.SetInt("IAPPurchaseActivated",0);
			}
			// reset all performance boosters
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,0]=0;
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,2]=0;
			// Slots 0 and 2 are cleared and slot 1 becomes the only owned skin for this gun.
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,1]=1;

			Main.SetTotalCash (Main.GetTotalCash () - cost);
			Main.playerStats.SetTotalExpenditurePremium (Main.playerStats.GetTotalExpenditurePremium () + cost);
			Main.playerStats.SetTotalExpenditureCoinBoosters (Main.playerStats.GetTotalExpenditureCoinBoosters () + cost);
			
			SetUpgrade (MENU_SKIN);
			
			// Unlike the skin 1 handler, the effect position is set before the gold popup; the
			// same fixed position is used in all three handlers.
			purchaseFX.transform.position = new Vector3(0.59f, 0.96f, 2.93f);
			
			Vector3 endPos = topBarCurrencyText.transform.position;
			feedbackTextPops.triggerGold (skin2RightPanelCostText.transform.position, endPos, -cost);
			
			showPurchaseAnim = true;
			showpurchaseanimtime = 0;
			purchaseFX.Emit (1);
			purchaseFX.Play ();
			purchase_sfx.Play ();
			
			mainScriptRef.SaveGunsOwnedData ();
			
			Main.skin2BonusOn = true;
			// For example, gun id 2 writes "skin2BonusOn2" = 1.
			PlayerPrefs.SetInt ("skin2BonusOn" + Main.GetCurrentEquippedGunId (), 1);
			skin2BonusOnDoOnce = true;
			skin2RightPanelBuyObject.SetActive (false);
					// Timestamps are again limited to the five listed gun ids, under Skin2 keys.
					if(Main.GetCurrentEquippedGunId() == Main.GUN_AP)
					{
						PlayerPrefs.SetString("Skin2_GunAP_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
					if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
					{
						PlayerPrefs.SetString("Skin2_GunSX_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
					if(Main.GetCurrentEquippedGunId() == Main.GUN_MM)
					{
						PlayerPrefs.SetString("Skin2_GunMM_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
					if(Main.GetCurrentEquippedGunId() == Main.GUN_WM)
					{
						PlayerPrefs.SetString("Skin2_GunWM_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
					if(Main.GetCurrentEquippedGunId() == Main.GUN_T7)
					{
						PlayerPrefs.SetString("Skin2_GunT7_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
			// Locks the skin 1 and skin 3 panels, keeping the one-active-skin rule.
			skin1RightPanelLockedObj.SetActive (true);
			skin3RightPanelLockedObj.SetActive (true);
			
			InitSkins ();
			
			skinLvlText.text = ScriptLocalization.Skin + " 2";
			
			Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_USE_SKIN);
			
			if (PlayerPrefs.GetInt ("threeGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt ("threeGoldAchievementDisplayDone") == 0) {
				
				threeGoldAchievementAchieved = true;
				
			}
			
			if (threeGoldAchievementAchieved) {
				
				doOnceMenuAchievements = true;
				displayMenuAchievements = true;
				displayMenuAchievementsCounter = 0f;
				
			}
			
		} else {
			Main.logEvent ("Insufficient_Cash");
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive (true);
			Main.backButtonClicked = false;
			// Releases the click lock, as in the skin 1 insufficient branch.
			Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton ();
			SetAdCoinsStatus (true);
			
		}
		
	}






	/// <summary>
	/// Buys skin slot 2 with the same flow as the other two handlers.
	/// </summary>
	public void handleSkin3BuyButton(){
		
		if (Main.waitAfterbuttonClicked) {
			return;
		}
		
		Main.waitAfterbuttonClicked = true;
		if (Main.armoryButtonClicked || Main.upgradeButtonClicked || Main.gearButtonClicked) {
			return;
		}
		
		// Refused while skin 1 or skin 2 is active.
		if (Main.skin1BonusOn || Main.skin2BonusOn) {
			return;
		}
		
		// Skin 3 reads cost slot 2.
		int cost = Main.GetUpgradesCostData (Main.GetCurrentEquippedGunId (), Main.SKIN, 2);
		
		if (cost < Main.GetTotalCash ()) {

			int cnt=PlayerPrefs.GetInt("FirstPurchase");
			if(cnt<2) {
				Main.logEventWithParams("FirstPurchase","Skin"+cnt);
				cnt++;
				PlayerPrefs.SetInt("FirstPurchase",cnt);
			}

			if (PlayerPrefs.GetInt ("gotAchvInMenu") == 0 && Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_SKIN) {
				
				PlayerPrefs.SetInt ("gotAchvInMenu", 1);
				PlayerPrefs.SetInt ("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
				PlayerPrefs.SetInt ("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_SKIN);
				
			}
			
			Main.noOfUpgrades = PlayerPrefs.GetInt ("UpgradesNos") + 1;
			PlayerPrefs.SetInt ("UpgradesNos", Main.noOfUpgrades);

			Main.variablesDictionary.Clear ();
			Main.variablesDictionary.Add ("Transaction Amount", cost.ToString());
			Main.CallToFuseBox ("Purchase Performance Boosters","Item ID"," Skin 3");
			if (PlayerPrefs.GetInt ("IAPPurchaseActivated") == 1) {
				Main.logEventWithParams("Next In-Game Transaction","Gun "+Main.GetCurrentEquippedGunId().ToString()+" Skin 3");
				PlayerPrefs.SetInt("IAPPurchaseActivated",0);
			}
			// reset all performance boosters
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,0]=0;
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,1]=0;
			// Slots 0 and 1 are cleared and slot 2 becomes the only owned skin for this gun.
			Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SKIN,2]=1;

			Main.SetTotalCash (Main.GetTotalCash () - cost);
			Main.playerStats.SetTotalExpenditurePremium (Main.playerStats.GetTotalExpenditurePremium () + cost);
			Main.playerStats.SetTotalExpenditureCoinBoosters (Main.playerStats.GetTotalExpenditureCoinBoosters () + cost);
			
			SetUpgrade (MENU_SKIN);
			
			purchaseFX.transform.position = new Vector3(0.59f, 0.96f, 2.93f);
			
			showPurchaseAnim = true;
			showpurchaseanimtime = 0;
			purchaseFX.Emit(1);
			purchaseFX.Play();
			purchase_sfx.Play();
			
					
			Vector3 endPos = topBarCurrencyText.transform.position;
			// The gold popup starts from the skin 3 cost text and is shown after the effects
			// start.
			feedbackTextPops.triggerGold (skin3RightPanelCostText.transform.position, endPos, -cost);
			
			mainScriptRef.SaveGunsOwnedData ();
			
			Main.skin3BonusOn = true;
			// For example, gun id 1 writes "skin3BonusOn1" = 1.
			PlayerPrefs.SetInt ("skin3BonusOn" + Main.GetCurrentEquippedGunId (), 1);
			skin3BonusOnDoOnce = true;
			skin3RightPanelBuyObject.SetActive (false);
					// Only the five listed gun ids record a purchase time under Skin3 keys.
					if(Main.GetCurrentEquippedGunId() == Main.GUN_AP)
					{
						PlayerPrefs.SetString("Skin3_GunAP_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
					if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
					{
						PlayerPrefs.SetString("Skin3_GunSX_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
					if(Main.GetCurrentEquippedGunId() == Main.GUN_MM)
					{
						PlayerPrefs.SetString("Skin3_GunMM_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
					if(Main.GetCurrentEquippedGunId() == Main.GUN_WM)
					{
						PlayerPrefs.SetString("Skin3_GunWM_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
					if(Main.GetCurrentEquippedGunId() == Main.GUN_T7)
					{
						PlayerPrefs.SetString("Skin3_GunT7_TimeDateInfo",System.DateTime.UtcNow.ToString());
					}
			// Locks the skin 1 and skin 2 panels, keeping the one-active-skin rule.
			skin1RightPanelLockedObj.SetActive (true);
			skin2RightPanelLockedObj.SetActive (true);
			
			InitSkins ();
			
			skinLvlText.text = ScriptLocalization.Skin + " 3";
			
			Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_USE_SKIN);
			
			if (PlayerPrefs.GetInt ("threeGoldAchievementAchieved") == 1 && PlayerPrefs.GetInt ("threeGoldAchievementDisplayDone") == 0) {
				
				threeGoldAchievementAchieved = true;
				
			}
			
			if (threeGoldAchievementAchieved) {
				
				doOnceMenuAchievements = true;
				displayMenuAchievements = true;
				displayMenuAchievementsCounter = 0f;
				
			}
			
		} else {
			Main.logEvent ("Insufficient_Cash");
			
			showInsufficientPopup = true;
			inappGoldBuyText.SetActive (true);
			Main.backButtonClicked = false;
			// Releases the click lock so the purchase can be tried again.
			Main.waitAfterbuttonClicked = false;
			BuyPremiumCurrencyButton ();
			SetAdCoinsStatus (true);
			
		}
		
	}

}
