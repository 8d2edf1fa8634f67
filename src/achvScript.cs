/*
 * Tracks 28 achievements. Each one's unlocked state is kept in an int array that is mirrored to
 * PlayerPrefs under the keys "achv0" to "achv27". A parallel array holds the Google Play
 * achievement ID for the same index. Start and Initialize both run checkAtStart first, which sets
 * the count and loads the states, and then setupRewardsXP, which must come second because it sizes
 * the ID array from that count. The public checkAchievementComplete tests each locked achievement
 * against player stats, owned gear and PlayerPrefs flags. On a match it stores 1 in memory and in
 * PlayerPrefs and, on Android, reports the unlock to Play Game Services.
 */
using UnityEngine;

public class achvScript : MonoBehaviour {
	
	int currAchvCount;
	/// <summary>
	/// One entry per achievement, where 0 means locked and 1 means unlocked. An index here matches
	/// the same index in achGooglePlay and the PlayerPrefs key "achv" + index.
	/// </summary>
	int[] achvStatus; 
	int[] achvRewardXP;
	int achStateShow = -1;
	
	/// <summary>
	/// Play Games achievement IDs filled by setupRewardsXP. The array is sized by
	/// totalAchievementCount, so it stays empty until checkAtStart has set that count.
	/// </summary>
	string[] achGooglePlay;
	string[] achGameCenter;
	GameObject playerObjRef;
	string[] dataLines;
	int totalAchievementCount;
	float checkAchvTimer;
	bool triggerAchvStatus;
	int triggerAchvIndex;
	
	void Start () {
		checkAtStart ();
		setupRewardsXP ();
	}
	
	/// <summary>
	/// Runs the same load as Start, then seeds the two flags read by achievements 26 and 27. Only
	/// killgroin is tested, so hitgroin is set to 0 whenever killgroin is missing, whatever
	/// hitgroin held before.
	/// </summary>
	public void Initialize () {
		checkAtStart ();
		setupRewardsXP ();
		if(!PlayerPrefs.HasKey("killgroin")){
		
			PlayerPrefs.SetInt("killgroin", 0);
			PlayerPrefs.SetInt("hitgroin", 0);
		}
	}
	
	void Awake () {
	}
	
	void setupRewardsXP(){
	
		// If totalAchievementCount is still 0, this array is empty and the first write below
		// throws IndexOutOfRangeException, so checkAtStart must run before this method.
		achGooglePlay = new string[totalAchievementCount];
		
		achGooglePlay[0] = "GOOGLE_PLAY_ACHIEVEMENT_ID_00"; 
		
		achGooglePlay[1] = "GOOGLE_PLAY_ACHIEVEMENT_ID_01"; 
		
		achGooglePlay[2] = "GOOGLE_PLAY_ACHIEVEMENT_ID_02"; 
		
		achGooglePlay[3] = "GOOGLE_PLAY_ACHIEVEMENT_ID_03"; 
		
		achGooglePlay[4] = "GOOGLE_PLAY_ACHIEVEMENT_ID_04"; 
		
		achGooglePlay[5] = "GOOGLE_PLAY_ACHIEVEMENT_ID_05"; 
		
		achGooglePlay[6] = "GOOGLE_PLAY_ACHIEVEMENT_ID_06"; 
		
		achGooglePlay[7] = "GOOGLE_PLAY_ACHIEVEMENT_ID_07"; 
		
		achGooglePlay[8] = "GOOGLE_PLAY_ACHIEVEMENT_ID_08"; 
		
		achGooglePlay[9] = "GOOGLE_PLAY_ACHIEVEMENT_ID_09"; 
		
		achGooglePlay[10] = "GOOGLE_PLAY_ACHIEVEMENT_ID_10"; 
		
		achGooglePlay[11] = "GOOGLE_PLAY_ACHIEVEMENT_ID_11"; 
		
		achGooglePlay[12] = "GOOGLE_PLAY_ACHIEVEMENT_ID_12"; 
		
		achGooglePlay[13] = "GOOGLE_PLAY_ACHIEVEMENT_ID_13"; 
		
		achGooglePlay[14] = "GOOGLE_PLAY_ACHIEVEMENT_ID_14"; 
		
		achGooglePlay[15] = "GOOGLE_PLAY_ACHIEVEMENT_ID_15"; 
		
		achGooglePlay[16] = "GOOGLE_PLAY_ACHIEVEMENT_ID_16"; 
		
		achGooglePlay[17] = "GOOGLE_PLAY_ACHIEVEMENT_ID_17"; 
		
		achGooglePlay[18] = "GOOGLE_PLAY_ACHIEVEMENT_ID_18"; 
		
		achGooglePlay[19] = "GOOGLE_PLAY_ACHIEVEMENT_ID_19"; 
		
		achGooglePlay[20] = "GOOGLE_PLAY_ACHIEVEMENT_ID_20"; 
		
		achGooglePlay[21] = "GOOGLE_PLAY_ACHIEVEMENT_ID_21"; 
		
		achGooglePlay[22] = "GOOGLE_PLAY_ACHIEVEMENT_ID_22"; 
		
		achGooglePlay[23] = "GOOGLE_PLAY_ACHIEVEMENT_ID_23"; 
		
		achGooglePlay[24] = "GOOGLE_PLAY_ACHIEVEMENT_ID_24"; 
		
		achGooglePlay[25] = "GOOGLE_PLAY_ACHIEVEMENT_ID_25"; 
		
		achGooglePlay[26] = "GOOGLE_PLAY_ACHIEVEMENT_ID_26"; 
		
		achGooglePlay[27] = "GOOGLE_PLAY_ACHIEVEMENT_ID_27"; 
		
		
	}
	/// <summary>
	/// Reads the first-run flag before setting it. PlayerPrefs.GetInt returns 0 for a missing key,
	/// so achvSeenBefore is 0 only when achvFirstTime has never been written on this device.
	/// </summary>
	void checkAtStart(){
		
		int j;
		int achvSeenBefore = 0;
		achvSeenBefore = PlayerPrefs.GetInt("achvFirstTime");
		{
			PlayerPrefs.SetInt("achvFirstTime",1);
			
			// The count is fixed at 28 whatever is stored, and both arrays take their length from
			// it.
			totalAchievementCount = 28;
		
			achvStatus = new int[totalAchievementCount];
			for(j=0;j<totalAchievementCount;j++){
				// The load happens before the reset. On a first run the missing key already reads
				// as 0, so the loaded value matches the 0 written next.
				achvStatus[j] = PlayerPrefs.GetInt ("achv" + j);
				if(achvSeenBefore == 0) PlayerPrefs.SetInt ("achv" + (j), 0);
			}
			
			
			
		}
	}
	
	/// <summary>
	/// Counts frame time up to one second, then restarts from zero and drops any overshoot. For
	/// example, 0.98 plus a 0.05 s frame gives 1.03, and the next frame sets the timer to 0.
	/// </summary>
	void Update(){
	
		if (checkAchvTimer >= 1f) {
			checkAchvTimer = 0f;
		} else
			checkAchvTimer += Time.deltaTime;
	}

	/// <summary>
	/// Each block is guarded by a status of 0, so an achievement is stored and reported at most
	/// once while the array stays loaded, and nothing here sets it back to 0. A block changes only
	/// its own index. achvStatus must already be loaded, or the first read fails.
	/// </summary>
	public void checkAchievementComplete(){
		
		if(achvStatus[0] == 0){
			if(Main.playerStats.GetTotalKills() > 0){
				achvStatus[0] = 1;
				PlayerPrefs.SetInt ("achv" + (0), 1);
				// Outside Android the unlock is recorded only locally in PlayerPrefs.
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[0], true); 
				}
			}
		}
		if(achvStatus[1] == 0){
			if(Main.playerStats.GetTotalHeadShots() > 0){
				achvStatus[1] = 1;
				PlayerPrefs.SetInt ("achv" + (1), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[1], true); 
				}
			}
		}
		
		if(achvStatus[2] == 0){
			// Needs a GameObject tagged Player that carries MultiplayerScript. With no such
			// object, win stays false and this achievement stays locked.
			GameObject go = GameObject.FindGameObjectWithTag("Player");
			bool win = false;
			if(go != null){
				win = go.GetComponent<MultiplayerScript>().playerWon;
			}
			// At 80 of 100 health with playerWon set, this unlocks. At full health it does not,
			// even after a win.
			if(Main.playerHealth < Main.playerMaxHealth && win){
				achvStatus[2] = 1;
				PlayerPrefs.SetInt ("achv" + (2), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[2], true); 
				}
			}
		}
		if(achvStatus[3] == 0){
			GameObject go = GameObject.FindGameObjectWithTag("Player");
			int win = 0;
			if(go != null){
				// The vengefulachv flag is read only while a Player-tagged object exists.
				// Otherwise win stays 0 for this call.
				win = PlayerPrefs.GetInt ("vengefulachv");
			}
			if(win == 1){
				achvStatus[3] = 1;
				PlayerPrefs.SetInt ("achv" + (3), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[3], true); 
				}
			}
		}
		
		// The games-played milestones are 10 here and 250 at index 16.
		if(achvStatus[4] == 0 && Main.playerStats.GetTotalGamesPlayed() >= 10){
			achvStatus[4] = 1;
			PlayerPrefs.SetInt ("achv" + (4), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[4], true); 
			}
		}
		// The headshot milestones in this method are more than 0 (index 1), 10 (index 5) and 500
		// (index 25).
		if(achvStatus[5] == 0 && Main.playerStats.GetTotalHeadShots() >= 10){
			achvStatus[5] = 1;
			PlayerPrefs.SetInt ("achv" + (5), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[5], true); 
			}
		}
		
		if(achvStatus[6] == 0){
		
			bool gotSCOPE = false;
			// Scans gun rows 0 to 4 and the first three columns of the SCOPE slot, and any single
			// 1 unlocks. CLIP and SKIN below use the same test.
			for(int i = 0; i < 5; i++){
				
				if(Main.GunsOwnedData[i, Main.SCOPE, 0] == 1 || Main.GunsOwnedData[i, Main.SCOPE, 1] == 1 || 
					 Main.GunsOwnedData[i, Main.SCOPE, 2] == 1){
					gotSCOPE = true;
				}
				
			}
			if(gotSCOPE == true){
				achvStatus[6] = 1;
				PlayerPrefs.SetInt ("achv" + (6), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[6], true); 
				}
			}
			
		}
		if(achvStatus[7] == 0){
			int fbStatus = 0;
			
			fbStatus = PlayerPrefs.GetInt ("facebookconnected");
			
			if(fbStatus == 1){
				achvStatus[7] = 1;
				PlayerPrefs.SetInt ("achv" + (7), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[7], true); 
				}
			}
		}
		
		if(achvStatus[8] == 0){
			if(Main.playerStats.GetTotalKills() >= 50){
				achvStatus[8] = 1;
				PlayerPrefs.SetInt ("achv" + (8), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[8], true); 
				}
			}
		}
		if(achvStatus[9] == 0){
			// Uses the separate injured-kill counter, with 25 as the threshold.
			if(Main.playerStats.GetTotalInjuredKills() >= 25){
				achvStatus[9] = 1;
				PlayerPrefs.SetInt ("achv" + (9), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[9], true); 
				}
			}
		}
		
		if(achvStatus[10] == 0){
			bool gotCLIP = false;
			for(int i = 0; i < 5; i++){
				
				if(Main.GunsOwnedData[i, Main.CLIP, 0] == 1 || Main.GunsOwnedData[i, Main.CLIP, 1] == 1 || 
					Main.GunsOwnedData[i, Main.CLIP, 2] == 1){
					gotCLIP = true;
				}
				
			}
			if(gotCLIP == true){
				achvStatus[10] = 1;
				PlayerPrefs.SetInt ("achv" + (10), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[10], true); 
				}
			}
		}
		
		if(achvStatus[11] == 0){
			if(Main.playerStats.GetTotalKills() >= 100){
				achvStatus[11] = 1;
				PlayerPrefs.SetInt ("achv" + (11), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[11], true); 
				}
			}
		}
		if(achvStatus[12] == 0){
		
			bool gotBARREL = false;
			// Each gun is tested at its own column (2, 4, 6, 8 or 11), and only on the loop pass
			// where i equals that gun's constant. A gun whose constant falls outside 0 to 4 is
			// therefore never tested.
			for(int i = 0; i < 5; i++){
				
				if(i == Main.GUN_AP && Main.GunsOwnedData[i, Main.BARREL, 2] == 1){
					gotBARREL = true;
				}
				if(i == Main.GUN_SSX && Main.GunsOwnedData[i, Main.BARREL, 4] == 1){
					gotBARREL = true;
				}
				if(i == Main.GUN_MM && Main.GunsOwnedData[i, Main.BARREL, 6] == 1){
					gotBARREL = true;
				}
				if(i == Main.GUN_WM && Main.GunsOwnedData[i, Main.BARREL, 8] == 1){
					gotBARREL = true;
				}
				if(i == Main.GUN_T7 && Main.GunsOwnedData[i, Main.BARREL, 11] == 1){
					gotBARREL = true;
				}
			}
			if(gotBARREL == true){
				achvStatus[12] = 1;
				PlayerPrefs.SetInt ("achv" + (12), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[12], true); 
				}
			}
				
		}
		
		if(achvStatus[13] == 0){
		
			bool gotSKIN = false;
			for(int i = 0; i < 5; i++){
				
				if(Main.GunsOwnedData[i, Main.SKIN, 0] == 1 || Main.GunsOwnedData[i, Main.SKIN, 1] == 1 || 
				Main.GunsOwnedData[i, Main.SKIN, 2] == 1){
					gotSKIN = true;
				}
				
			}
			if(gotSKIN == true){
				achvStatus[13] = 1;
				PlayerPrefs.SetInt ("achv" + (13), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[13], true); 
				}
			}
		}
		
		if(achvStatus[14] == 0){
		
			bool gotBULLET = false;
			// Same gun-to-column pairing as the BARREL check above, applied to the BULLET slot.
			for(int i = 0; i < 5; i++){
				
				if(i == Main.GUN_AP && Main.GunsOwnedData[i, Main.BULLET, 2] == 1){
					gotBULLET = true;
				}
				if(i == Main.GUN_SSX && Main.GunsOwnedData[i, Main.BULLET, 4] == 1){
					gotBULLET = true;
				}
				if(i == Main.GUN_MM && Main.GunsOwnedData[i, Main.BULLET, 6] == 1){
					gotBULLET = true;
				}
				if(i == Main.GUN_WM && Main.GunsOwnedData[i, Main.BULLET, 8] == 1){
					gotBULLET = true;
				}
				if(i == Main.GUN_T7 && Main.GunsOwnedData[i, Main.BULLET, 11] == 1){
					gotBULLET = true;
				}
				
			}
			if(gotBULLET == true){
				achvStatus[14] = 1;
				PlayerPrefs.SetInt ("achv" + (14), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[14], true); 
				}
			}
		}
		
		if(achvStatus[15] == 0){
		
			bool gotALL = false;
			// Unlocks when one gun has BULLET, BARREL, CLIP and SCOPE all set to 1 at that gun's
			// column. For GUN_SSX, all four must be 1 at column 4. Parts spread across different
			// guns do not count.
			for(int i = 0; i < 5; i++){
				
				if(i == Main.GUN_AP && Main.GunsOwnedData[i, Main.BULLET, 2] == 1 && Main.GunsOwnedData[i, Main.BARREL, 2] == 1 &&
					 Main.GunsOwnedData[i, Main.CLIP, 2] == 1 && Main.GunsOwnedData[i, Main.SCOPE, 2] == 1){
					gotALL = true;
				}
				if(i == Main.GUN_SSX && Main.GunsOwnedData[i, Main.BULLET, 4] == 1 && Main.GunsOwnedData[i, Main.BARREL, 4] == 1 &&
					Main.GunsOwnedData[i, Main.CLIP, 4] == 1 && Main.GunsOwnedData[i, Main.SCOPE, 4] == 1){
					gotALL = true;
				}
				if(i == Main.GUN_MM && Main.GunsOwnedData[i, Main.BULLET, 6] == 1 && Main.GunsOwnedData[i, Main.BARREL, 6] == 1 &&
					Main.GunsOwnedData[i, Main.CLIP, 6] == 1 && Main.GunsOwnedData[i, Main.SCOPE, 6] == 1){
					gotALL = true;
				}
				if(i == Main.GUN_WM && Main.GunsOwnedData[i, Main.BULLET, 8] == 1 && Main.GunsOwnedData[i, Main.BARREL, 8] == 1 &&
					Main.GunsOwnedData[i, Main.CLIP, 8] == 1 && Main.GunsOwnedData[i, Main.SCOPE, 8] == 1){
					gotALL = true;
				}
				if(i == Main.GUN_T7 && Main.GunsOwnedData[i, Main.BULLET, 11] == 1 && Main.GunsOwnedData[i, Main.BARREL, 11] == 1 &&
					Main.GunsOwnedData[i, Main.CLIP, 11] == 1 && Main.GunsOwnedData[i, Main.SCOPE, 11] == 1){
					gotALL = true;
				}
				
			}
			if(gotALL == true){
				achvStatus[15] = 1;
				PlayerPrefs.SetInt ("achv" + (15), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[15], true); 
				}
			}
			
		}
		
		if(achvStatus[16] == 0 && Main.playerStats.GetTotalGamesPlayed() >= 250){
			achvStatus[16] = 1;
			PlayerPrefs.SetInt ("achv" + (16), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[16], true); 
			}
		}
		
		// The pill thresholds are checked as more than 0, then at least 100, then at least 50,
		// each on its own. A count of 120 seen in one call unlocks 17, 18 and 19 together.
		if(achvStatus[17] == 0 && Main.playerStats.GetTotalPillsUsed() > 0){
			achvStatus[17] = 1;
			PlayerPrefs.SetInt ("achv" + (17), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[17], true); 
			}
		}
		
		if(achvStatus[18] == 0 && Main.playerStats.GetTotalPillsUsed() >= 100){
			achvStatus[18] = 1;
			PlayerPrefs.SetInt ("achv" + (18), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[18], true); 
			}
		}
		
		if(achvStatus[19] == 0 && Main.playerStats.GetTotalPillsUsed() >= 50){
			achvStatus[19] = 1;
			PlayerPrefs.SetInt ("achv" + (19), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[19], true); 
			}
		}
		
		// The kill milestones in this method are more than 0 (index 0), 50 (8), 100 (11), 500 (20)
		// and 2000 (21). With 600 kills on the first check, indexes 0, 8, 11 and 20 all unlock in
		// the same call.
		if(achvStatus[20] == 0 && Main.playerStats.GetTotalKills() >= 500){
			achvStatus[20] = 1;
			PlayerPrefs.SetInt ("achv" + (20), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[20], true); 
			}
		}
		
		if(achvStatus[21] == 0 && Main.playerStats.GetTotalKills() >= 2000){
			achvStatus[21] = 1;
			PlayerPrefs.SetInt ("achv" + (21), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[21], true); 
			}
		}
		
		if(achvStatus[22] == 0){
			bool gotAcc = false;
			// Both accessory slots 1 and 2 must be owned, and either one alone is not enough.
			if(Main.AccessoriesOwned[1] == 1){
				if(Main.AccessoriesOwned[2] == 1){
					gotAcc = true;
				}
			}
			if(gotAcc == true){
				achvStatus[22] = 1;
				PlayerPrefs.SetInt ("achv" + (22), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[22], true); 
				}
			}
		}
		
		if(achvStatus[23] == 0){
			bool gotAcc = false;
			// Indexes 23 and 24 each look at a single stance slot in Main.StanceOwned, crouch here
			// and prone below.
			if(Main.StanceOwned[Main.STANCE_CROUCH] == 1){
				gotAcc = true;
			}
			if(gotAcc == true){
				achvStatus[23] = 1;
				PlayerPrefs.SetInt ("achv" + (23), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[23], true); 
				}
			}
		}
		
		if(achvStatus[24] == 0){
			bool gotAcc = false;
			if(Main.StanceOwned[Main.STANCE_PRONE] == 1){
				gotAcc = true;
			}
			if(gotAcc == true){
				achvStatus[24] = 1;
				PlayerPrefs.SetInt ("achv" + (24), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[24], true); 
				}
			}
		}
		
		if(achvStatus[25] == 0 && Main.playerStats.GetTotalHeadShots() >= 500){
			achvStatus[25] = 1;
			PlayerPrefs.SetInt ("achv" + (25), 1);
			if(Application.platform == RuntimePlatform.Android){
				Prime31.PlayGameServices.unlockAchievement(achGooglePlay[25], true); 
			}
		}
		
		if(achvStatus[26] == 0){
			int status = 0;
			
			// Reads the hitgroin flag that Initialize seeds to 0. Only the exact value 1 unlocks.
			status = PlayerPrefs.GetInt ("hitgroin");
			
			if(status == 1){
				achvStatus[26] = 1;
				PlayerPrefs.SetInt ("achv" + (26), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[26], true); 
				}
			}
		}
		
		if(achvStatus[27] == 0){
			int status = 0;
			
			// Reads the killgroin flag the same way. It is independent of hitgroin, so either
			// achievement can unlock without the other.
			status = PlayerPrefs.GetInt ("killgroin");
			
			if(status == 1){
				achvStatus[27] = 1;
				PlayerPrefs.SetInt ("achv" + (27), 1);
				if(Application.platform == RuntimePlatform.Android){
					Prime31.PlayGameServices.unlockAchievement(achGooglePlay[27], true); 
				}
			}
		}
		
	}

}
