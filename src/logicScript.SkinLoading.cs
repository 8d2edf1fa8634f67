using System;
using UnityEngine;
using UnityEngine.UI;

public partial class logicScript : MonoBehaviour {

	private void LoadSkin(){
		if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX){
			scottSkin = null;
			if (Main.GunsOwnedData [Main.GUN_SSX, Main.SKIN, 2] == 1) {
				scottDefault = null;
				scottDefault = (Texture)Resources.Load ("SKINS/Scott_Diff03");
			} else if (Main.GunsOwnedData [Main.GUN_SSX, Main.SKIN, 1] == 1) {
				scottSkin = (Texture)Resources.Load ("SKINS/Scott_Diff03");
				scottDefault = null;
				scottDefault = (Texture)Resources.Load ("SKINS/Scott_Diff02");
			} else if (Main.GunsOwnedData [Main.GUN_SSX, Main.SKIN, 0] == 1) {
				scottSkin = (Texture)Resources.Load ("SKINS/Scott_Diff02");
				scottDefault = null;
				scottDefault = (Texture)Resources.Load ("SKINS/Scott_Diff01");
			} else {
				scottSkin = (Texture)Resources.Load ("SKINS/Scott_Diff01");
			}
		}

		if(Main.GetCurrentEquippedGunId() == Main.GUN_AP){
			acePointSkin = null;
			if (Main.GunsOwnedData [Main.GUN_AP, Main.SKIN, 2] == 1) {
				acePointDefault = null;
				acePointDefault = (Texture)Resources.Load ("SKINS/AcePoint_Diff03");
			} else if (Main.GunsOwnedData [Main.GUN_AP, Main.SKIN, 1] == 1) {
				acePointSkin = (Texture)Resources.Load ("SKINS/AcePoint_Diff03");
				acePointDefault = null;
				acePointDefault = (Texture)Resources.Load ("SKINS/AcePoint_Diff02");
			} else if (Main.GunsOwnedData [Main.GUN_AP, Main.SKIN, 0] == 1) {
				acePointSkin = (Texture)Resources.Load ("SKINS/AcePoint_Diff02");
				acePointDefault = null;
				acePointDefault = (Texture)Resources.Load ("SKINS/AcePoint_Diff01");
			} else {
				acePointSkin = (Texture)Resources.Load ("SKINS/AcePoint_Diff01");
			}
		}

		if(Main.GetCurrentEquippedGunId() == Main.GUN_MM){
			mmSkin = null;
			if (Main.GunsOwnedData [Main.GUN_MM, Main.SKIN, 2] == 1) {
				mmDefault = null;
				mmDefault = (Texture)Resources.Load ("SKINS/Marksman_Diff03");
			} else if (Main.GunsOwnedData [Main.GUN_MM, Main.SKIN, 1] == 1) {
				mmSkin = (Texture)Resources.Load ("SKINS/Marksman_Diff03");
				mmDefault = null;
				mmDefault = (Texture)Resources.Load ("SKINS/Marksman_Diff02");
			} else if (Main.GunsOwnedData [Main.GUN_MM, Main.SKIN, 0] == 1) {
				mmSkin = (Texture)Resources.Load ("SKINS/Marksman_Diff02");
				mmDefault = null;
				mmDefault = (Texture)Resources.Load ("SKINS/Marksman_Diff01");
			} else {
				mmSkin = (Texture)Resources.Load ("SKINS/Marksman_Diff01");
			}
		}

		if(Main.GetCurrentEquippedGunId() == Main.GUN_WM){
			wmSkin = null;
			if (Main.GunsOwnedData [Main.GUN_WM, Main.SKIN, 2] == 1) {
				wmDefault = null;
				wmDefault = (Texture)Resources.Load ("SKINS/wiedman_Diff03");
			} else if (Main.GunsOwnedData [Main.GUN_WM, Main.SKIN, 1] == 1) {
				wmSkin = (Texture)Resources.Load ("SKINS/wiedman_Diff03");
				wmDefault = null;
				wmDefault = (Texture)Resources.Load ("SKINS/wiedman_Diff02");
			} else if (Main.GunsOwnedData [Main.GUN_WM, Main.SKIN, 0] == 1) {
				wmSkin = (Texture)Resources.Load ("SKINS/wiedman_Diff02");
				wmDefault = null;
				wmDefault = (Texture)Resources.Load ("SKINS/wiedman_Diff01");
			} else {
				wmSkin = (Texture)Resources.Load ("SKINS/wiedman_Diff01");
			}
		}

		if(Main.GetCurrentEquippedGunId() == Main.GUN_T7){
			t7Skin = null;
			if (Main.GunsOwnedData [Main.GUN_T7, Main.SKIN, 2] == 1) {
				t7Default = null;
				t7Default = (Texture)Resources.Load ("SKINS/T7_Terminator_Diff03");
			} else if (Main.GunsOwnedData [Main.GUN_T7, Main.SKIN, 1] == 1) {
				t7Skin = (Texture)Resources.Load ("SKINS/T7_Terminator_Diff03");
				t7Default = null;
				t7Default = (Texture)Resources.Load ("SKINS/T7_Terminator_Diff02");
			} else if (Main.GunsOwnedData [Main.GUN_T7, Main.SKIN, 0] == 1) {
				t7Skin = (Texture)Resources.Load ("SKINS/T7_Terminator_Diff02");
				t7Default = null;
				t7Default= (Texture)Resources.Load ("SKINS/T7_Terminator_Diff01");
			} else {
				t7Skin = (Texture)Resources.Load ("SKINS/T7_Terminator_Diff01");
			}
		}
	}

	private void LoadDisplaySkinPattern(){
		if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX){
			skin1Image.GetComponent<Image>().sprite = scottSkinSprite[0];
			skin2Image.GetComponent<Image>().sprite = scottSkinSprite[1];
			skin3Image.GetComponent<Image>().sprite = scottSkinSprite[2];
		}

		if(Main.GetCurrentEquippedGunId() == Main.GUN_AP){
			skin1Image.GetComponent<Image>().sprite = acepointSkinSprite[0];
			skin2Image.GetComponent<Image>().sprite = acepointSkinSprite[1];
			skin3Image.GetComponent<Image>().sprite = acepointSkinSprite[2];
		}

		if(Main.GetCurrentEquippedGunId() == Main.GUN_MM){
			skin1Image.GetComponent<Image>().sprite = mmSkinSprite[0];
			skin2Image.GetComponent<Image>().sprite = mmSkinSprite[1];
			skin3Image.GetComponent<Image>().sprite = mmSkinSprite[2];
		}

		if(Main.GetCurrentEquippedGunId() == Main.GUN_WM){
			skin1Image.GetComponent<Image>().sprite = wmSkinSprite[0];
			skin2Image.GetComponent<Image>().sprite = wmSkinSprite[1];
			skin3Image.GetComponent<Image>().sprite = wmSkinSprite[2];
		}

		if(Main.GetCurrentEquippedGunId() == Main.GUN_T7){
			skin1Image.GetComponent<Image>().sprite = t7SkinSprite[0];
			skin2Image.GetComponent<Image>().sprite = t7SkinSprite[1];
			skin3Image.GetComponent<Image>().sprite = t7SkinSprite[2];
		}
	}

	private void updateSkin(){
		if (!gearPageOn) {
			return;
		}
		if (Main.GetCurrentGunId () == Main.GUN_SSX) {
			Texture skinTexture;
			if (indexOfHit == MENU_SKIN) {
				if (Main.GunsOwnedData [Main.GUN_SSX, Main.SKIN, 2] == 1) {
					skinTexture = scottDefault;
				} else if (Main.GunsOwnedData [Main.GUN_SSX, Main.SKIN, 1] == 1) { 
					skinTexture = scottDefault;
				} else if (Main.GunsOwnedData [Main.GUN_SSX, Main.SKIN, 0] == 1) { 
					skinTexture = scottDefault;
				} else {
					skinTexture = scottSkin;
				}
			} else {
				skinTexture = scottDefault;
			}

			if(skinTexture != null){	
				for(int i=0; i<_gun2Obj.transform.childCount; i++){
					GameObject child = _gun2Obj.transform.GetChild (i).gameObject;
						if(child.name=="Body"){
							if(child.GetComponent<Renderer>()){
								foreach (Material material in child.GetComponent<Renderer>().materials){
									if(material.name != "Scott_lazer"){
										material.mainTexture = skinTexture;
									}
								}
									
							}
						}
				}
			}
		}

		if (Main.GetCurrentGunId () == Main.GUN_MM) { //marksman
			Texture skinTexture;
			if (indexOfHit == MENU_SKIN) {
				if (Main.GunsOwnedData [Main.GUN_MM, Main.SKIN, 2] == 1) {
					skinTexture = mmDefault;
				} else if (Main.GunsOwnedData [Main.GUN_MM, Main.SKIN, 1] == 1) { 
					skinTexture = mmDefault;
				} else if (Main.GunsOwnedData [Main.GUN_MM, Main.SKIN, 0] == 1) { 
					skinTexture = mmDefault;
				} else {
					skinTexture = mmSkin;
				}
			} else {
				skinTexture = mmDefault;
			}
			if(skinTexture != null){	
				for(int i=0; i<_gun3Obj.transform.childCount; i++){
					GameObject child = _gun3Obj.transform.GetChild (i).gameObject;
						if(child.name=="Body"){
							if(child.GetComponent<Renderer>()){
								foreach (Material material in child.GetComponent<Renderer>().materials){
									material.mainTexture = skinTexture;
								}
									
							}
						}
					
				}
			}
		}

		if (Main.GetCurrentGunId() == Main.GUN_WM) {
			Texture skinTexture;
			if (indexOfHit == MENU_SKIN) {
				if (Main.GunsOwnedData [Main.GUN_WM, Main.SKIN, 2] == 1) {
					skinTexture = wmDefault;
				} else if (Main.GunsOwnedData [Main.GUN_WM, Main.SKIN, 1] == 1) { 
					skinTexture = wmDefault;	
				} else if (Main.GunsOwnedData [Main.GUN_WM, Main.SKIN, 0] == 1) { 
					skinTexture = wmDefault;
				} else {
					skinTexture = wmSkin;
				}
			} else {
				skinTexture = wmDefault;
			}
			if(skinTexture != null){	
				for(int i=0; i<_gun4Obj.transform.childCount; i++){
					GameObject child = _gun4Obj.transform.GetChild (i).gameObject;
						if(child.name=="Body"){
							if(child.GetComponent<Renderer>()){
								foreach (Material material in child.GetComponent<Renderer>().materials){
									material.mainTexture = skinTexture;
								}
									
							}
						}
					
				}
			}
		}

		if (Main.GetCurrentGunId () == Main.GUN_T7) {
			Texture skinTexture;
			if (indexOfHit == MENU_SKIN) {
				if (Main.GunsOwnedData [Main.GUN_T7, Main.SKIN, 2] == 1) {
					skinTexture = t7Default;
				} else if (Main.GunsOwnedData [Main.GUN_T7, Main.SKIN, 1] == 1) { 
					skinTexture = t7Default; 
				} else if (Main.GunsOwnedData [Main.GUN_T7, Main.SKIN, 0] == 1) { 
					skinTexture = t7Default; 
				} else {
					skinTexture = t7Skin;
				}
			} else {
				skinTexture = t7Default;
			}
			if(skinTexture != null){	
				for(int i=0; i<_gun5Obj.transform.childCount; i++){
					GameObject child = _gun5Obj.transform.GetChild (i).gameObject;
						if(child.name=="Body"){
							if(child.GetComponent<Renderer>()){
								foreach (Material material in child.GetComponent<Renderer>().materials){
									material.mainTexture = skinTexture;
								}
									
							}
						}
					
				}
			}
		}

		if (Main.GetCurrentGunId () == Main.GUN_AP) { //AcePoint
			Texture skinTexture;
			if (indexOfHit == MENU_SKIN) {
				if (Main.GunsOwnedData [Main.GUN_AP, Main.SKIN, 2] == 1) {
					skinTexture = acePointDefault;
				} else if (Main.GunsOwnedData [Main.GUN_AP, Main.SKIN, 1] == 1) { 
					skinTexture = acePointDefault;
				} else if (Main.GunsOwnedData [Main.GUN_AP, Main.SKIN, 0] == 1) { 
					skinTexture = acePointDefault;
				} else {
					skinTexture = acePointSkin;
				}
			} else {
				skinTexture = acePointDefault;
			}
			if(skinTexture != null){
				for(int i=0; i<_gun1Obj.transform.childCount; i++){
					GameObject child = _gun1Obj.transform.GetChild (i).gameObject;
						if(child.name=="Body"){
							if(child.GetComponent<Renderer>()){
								foreach (Material material in child.GetComponent<Renderer>().materials){
									material.mainTexture = skinTexture;
								}
									
							}
						}
					
				}
			}
		}
	}

	void ShowAllUpgrades(){
		if (addCoinStatus == false) {
			rightPanelCanvas.SetActive (true);
		} else {
			rightPanelCanvas.SetActive (false);
		}
	}

	private void DestroyAllObjectsInScene(){
		Destroy (desertLevel);

		Destroy(facebookPopupObj.gameObject);

		Destroy(purchaseFX);
		

		for(int i=0; i<3; i++){
			Destroy(acePointBarrels[i]);
			Destroy(acePointScope[i]);
			Destroy(acePointMagazine[i]);
		}

		for(int i=0; i<5; i++){
			Destroy(scottScope[i]);
			Destroy(scottBarrels[i]);
			Destroy(scottMagazine[i]);
		}

		for(int i=0; i<7; i++){
			Destroy(marksmanScope[i]);
			Destroy(marksmanMagazine[i]);
			Destroy(marksmanBarrels[i]);
		}

		for(int i=0; i<9; i++){
			Destroy(weidmannScope[i]);
			Destroy(weidmannMagazine[i]);
			Destroy(weidmannBarrels[i]);
		}

		for(int i=0; i<12; i++){
			Destroy(t7Barrels[i]);
			Destroy(t7Scope[i]);
			Destroy(t7Magazine[i]);
		}
		
		Destroy (gunFireSpot);
		Destroy(gunFirePS);
		
		Destroy (crouchShadow);
		Destroy (standShadow);
		Destroy(mainBottomObject.gameObject);
		Destroy(soldierObj);

		Destroy (playerProfilePic);
		Destroy(oppProfilePic);
	}

	private void setupMeters(){
	}

	private void checkForStars(){
		int achievedStars = PlayerPrefs.GetInt ("achievedStars");
		for (int i = 0; i < 7; i++) {
			starfill[i].SetActive(false);
			starfillBg [i].SetActive (false);
		}
		for (int i = 0; i < Main.achievements.levelStars[Main.achievements.levelNumber]; i++) {
			starfillBg[i].SetActive(true);
		}
		for (int i = 0; i < achievedStars; i++) {
			starfill[i].SetActive(true);
		}

		
		if (Main.achievements.levelNumber == Main.achievements.MAX_LEVEL_NUMBER - 1) {
			for (int i = 0; i < Main.achievements.levelStars[Main.achievements.levelNumber]; i++) {
				starfillBg[i].SetActive(true);
				starfill[i].SetActive(true);
			}
		}
	}

	private void EnergyPillBuy(){
		bool isRewardedAdReady = false;
		float temp = 0.35f;

		if (buyEnergyPopUpOn) {
			if (Main.fuelCount < (int)Main.energyPerMatch) {
				energyTextBlinkTimer += Time.deltaTime;
				if (energyTextBlinkTimer < 1f) {
					energyBlinkText.gameObject.SetActive (true);
				} else {
					energyBlinkText.gameObject.SetActive (false);
					if (energyTextBlinkTimer > 2f) {
						energyTextBlinkTimer = 0f;
					}
				}
			} else {
				energyBlinkText.gameObject.SetActive (true);
			}
			
			if (Main.fuelCount < Main.MAX_FUEL_COUNT) {
				if (Main.rewardedAdAvailable) {
					if(energyPopupWatchAdButtonClicked){
						energyPopupWatchAdButtonClicked = false;
						
						#if UNITY_ANDROID
						Main.logEvent("AdStarted");
						Main.displayIncentivizedAd();
						#endif
						
						Main.rewardedAdAvailable = false;						
					}
				} else {
					if(energyPopupWatchAdButtonClicked){
						Main.checkIncentivizedAdAvailable();
						
						topBarEnergyPopUpObj.gameObject.SetActive(false);
						withoutAdtopBarEnergyPopUpObj.SetActive(false);
						topBarwithoutAdNTimerEnergyPopUpObj.SetActive(false);
						
						addNotAvailablePopUp.gameObject.SetActive(true);
						
						energyPopupWatchAdButtonClicked = false;
					}
				}
			}
			
		}

		if (Main.adFinished && buyEnergyPopUpOn) {
			Main.adFinished = false;
			if (Main.adViewedSuccessful && buyEnergyPopUpOn) {
				buyEnergyPopUpOn = false;
				topBarEnergyPopUpObj.SetActive (false);
				withoutAdtopBarEnergyPopUpObj.SetActive (false);
				topBarwithoutAdNTimerEnergyPopUpObj.SetActive (false);
				handleEnergyPopUpCrossButton ();
				Main.fuelCount += Main.adRewardValue;
				if (Main.fuelCount > Main.MAX_FUEL_COUNT) {
					Main.fuelCount = Main.MAX_FUEL_COUNT;
				}
				//achv for "One Gold Energy Drop" - Watch Ad to Refill Energy
				Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_WATCH_AD_TO_REFILL_ENERGY);
				//achv for "Two Gold Energy Drops" - Watch Ad to Refill Energy 3 times
				Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_WATCH_AD_TO_REFILL_ENERGY_3_TIMES);
				//achv for "Three Gold Energy Drops" - Watch Ad to Refill 5 times
				Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_WATCH_AD_TO_REFILL_ENERGY_5_TIMES);

				PlayerPrefs.SetInt ("TotalFuel", Main.fuelCount);
				if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
					PlayerPrefs.SetString ("LastFuelTime",System.DateTime.UtcNow.ToString());
					Main._lastSavedTime = System.DateTime.UtcNow;
				}

				topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT;
				
				Main.variablesDictionary.Clear ();
				Main.variablesDictionary.Add ("Transaction Amount", "0");
				Main.CallToFuseBox ("Refill Energy", "Purchase Type", "Rewarded Video");
			
			}
		}
	}
	
	public void betaBlockerOnVideoAd(){
		if (Main.thermalOnVideoAd == 1 && Main.rewardedAdAvailable) {
			if(thermalOrBeta < 3){
				betaBlockerAd = 1;
			} else {
				betaBlockerAd = 2;
			}
			
			Main.logEvent("AdStarted");
			Main.rewardedAdAvailable = false;
			betaBlockerOnVideo.gameObject.SetActive(false);
			Main.displayIncentivizedAd();
			Main.rewardedAdAvailable = Main.checkIncentivizedAdAvailable ();
		}
	}

}
