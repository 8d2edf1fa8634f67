/*
 * Saves the player profile to a game server, restores it from there, resets it to starting values,
 * and advances a daily bonus day. restoreProfileFromStored starts restoreProfile, which parses the
 * reply into the shared responseNode field and then either ends the restore through restoreCancel
 * or raises showRestoreProfile. The player's answer then calls handleRestoreProfileStored, which
 * reads responseNode again, or handleRestoreProfileLocal. The StoredProfile2 key ends up 1 after
 * the not-found path, the local choice or a reset, and 2 after a server restore; once it exists,
 * no further server queries are made. Restore and reset write the same key set and then reload
 * cached gun, armor and achievement data.
 */
using System;
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using SimpleJSON;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class Main : MonoBehaviour {

    /// <summary>
    /// Posts the profile held in storedObj to the server as form fields. The uid is the device
    /// identifier on Android and iOS and the stored PlayerID elsewhere, the same identity rule that
    /// restoreProfileFromStored uses for its query.
    /// </summary>
    IEnumerator saveProfile()
    {
        string urlMessage = "https://game-server.example/saveProfile";

        WWWForm form = new WWWForm();
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            form.AddField("uid", SystemInfo.deviceUniqueIdentifier);
        }
        else
        {
            form.AddField("uid", PlayerPrefs.GetString("PlayerID"));
        }

		// udi carries the first 16 characters of the device identifier on every platform, and
		// Substring throws if the identifier is shorter than 16.
		form.AddField("udi", SystemInfo.deviceUniqueIdentifier.Substring(0, 16));
        form.AddField("uso", storedObj.ToString());
        WWW w = new WWW(urlMessage, form);
        yield return w;

        if (!String.IsNullOrEmpty(w.error))
        {
            print(w.error); // Errors
        }
        else
        {
            // Only a non-blank reply reaches the ProfileToSave update, so a transport error or an
            // empty body leaves that key unchanged.
            if (w.text.Trim().Length > 0)
            {

                // ProfileToSave moves from 0, or from unset, which GetInt reads as 0, to -1 after
                // the first non-empty reply. Other values, such as the 2 written by
                // restoreProfile, are left as they are.
                if (PlayerPrefs.GetInt("ProfileToSave", 0) == 0)
                {
                    PlayerPrefs.SetInt("ProfileToSave", -1);
                }

                JSONNode responseNode = new JSONNode();
                responseNode = JSON.Parse(w.text);
                if (responseNode["success"].Value != null && responseNode["success"].Value.Length > 1)
                {
                }
                else if (responseNode["error"].Value != null && responseNode["error"].Value.Length > 1)
                {
                }
            }
        }
    }

    /// <summary>
    /// Queries the server only while StoredProfile2 is absent. Once any path has written that key,
    /// this method only sets restoreCancel after a 5 second LeanTween delay.
    /// </summary>
    public void  restoreProfileFromStored(){
        Debug.Log("Restore Profile from Stored:" + PlayerPrefs.HasKey("StoredProfile2"));
		if (!PlayerPrefs.HasKey("StoredProfile2"))
        {
            string urlMessage;
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // The query uses the same platform rule as saveProfile: the device identifier on
                // mobile and PlayerID elsewhere.
                urlMessage = "https://game-server.example/saveProfile?uid=" + SystemInfo.deviceUniqueIdentifier;
            }
            else
            {

                urlMessage = "https://game-server.example/saveProfile?uid=" + PlayerPrefs.GetString("PlayerID");
            }
            WWW request = new WWW(urlMessage);
            StartCoroutine(restoreProfile(request));
        }
        else
        {
            LeanTween.delayedCall(5f, () =>
            {
                restoreCancel = true;
            });
        }
    }

    /// <summary>
    /// Waits for the GET and then sorts the reply into outcomes. On a transport error nothing is
    /// set. A null parse result or a reply with at most one entry counts as no profile. A reply
    /// with more entries and an error value ends the restore and sets ProfileToSave to 2. A success
    /// key ends the restore without writing anything. Any other reply fills the storedProfile
    /// summary fields and waits for the player's choice.
    /// </summary>
    private IEnumerator restoreProfile(WWW _www)
    {
        yield return _www;
        if (_www.error == null)
        {

            // The reply is kept in the responseNode field because handleRestoreProfileStored reads
            // it later, after the player answers.
            responseNode = JSON.Parse(_www.text);
            Debug.Log("Restore Profile from Stored:" + (responseNode != null ? responseNode.ToString() + "::" + responseNode.Count : "null"));
            if (responseNode != null && responseNode.Count > 1)
            {
                // Length > 1 means a one-character error value is not treated as an error; for
                // example, "x" falls through to the success check.
                if (responseNode["error"].Value != null && responseNode["error"].Value.Length > 1)
                {
                    Debug.Log("Response from Profile resulted in an error::" + responseNode["error"].Value);
                    restoreCancel = true;
                    PlayerPrefs.SetInt("ProfileToSave", 2);
                }
                else if (responseNode["success"] != null)
                {
                    Debug.Log("Profile loaded success. " + responseNode["success"].Value);
                    restoreCancel = true;
                }
                else
                {
                    PlayerPrefs.SetInt("RestoreProfile2", 1);
                    if (responseNode["PlayerName"] != null)
                    {
                        // Replace removes the double quotes from the node's text form, so a quoted
                        // "Ann" is stored as Ann.
                        storedProfileName = responseNode["PlayerName"].ToString().Replace("\"", string.Empty);
                    }
                     storedProfileWins = responseNode["totalWins"].AsInt;
                     storedProfileKills = responseNode["totalKills"].AsInt;
                     storedProfileRank = responseNode["rank"].AsInt;
                    // showRestoreProfile stays set until handleRestoreProfileStored or
                    // handleRestoreProfileLocal clears it.
                    showRestoreProfile = true;
                    Debug.Log("Profile stored now trying to load.:" + storedProfileName+"::"+storedProfileWins+"::"+storedProfileKills+"::"+storedProfileRank);

                }
            }
            else
            {
                // Writing StoredProfile2 here means later calls to restoreProfileFromStored skip
                // the server query.
                Debug.Log("Profile not found");
                restoreCancel = true;
                PlayerPrefs.SetInt("RestoreProfile2", 1);
                PlayerPrefs.SetInt("ProfileToSave", 2);
                PlayerPrefs.SetInt("StoredProfile2", 1);
            }
        }
    }

    /// <summary>
    /// Copies the profile in responseNode into preferences and fields, so restoreProfile must
    /// already have parsed a profile reply into responseNode. Each value is read by the same key
    /// name that resetProfile writes, with the exceptions noted below.
    /// </summary>
    public void handleRestoreProfileStored()
    {
        showRestoreProfile = false;

          // StoredProfile2 = 2 records that the server profile was taken, which also stops
          // restoreProfileFromStored from querying again.
          PlayerPrefs.SetInt("StoredProfile2", 2);
            PlayerPrefs.SetInt("levelNumber", responseNode["rank"].AsInt);
            SetTotalCoins(responseNode["coins"].AsInt);
			ObscuredPrefs.SetInt("totalXP", responseNode["xp"].AsInt);
            SetTotalCash(responseNode["cash"].AsInt);
            SetTotalPills(responseNode["pills"].AsInt);
            SetTotalThermalOwned(responseNode["thermal"].AsInt);
            playerStats.SetTotalGamesPlayed(responseNode["totalMatches"].AsInt);
            playerStats.SetTotalWins(responseNode["totalWins"].AsInt);
            playerStats.SetTotalKills(responseNode["totalKills"].AsInt);
            playerStats.SetTotalHeadShots(responseNode["totalHeadShots"].AsInt);
            playerStats.SetFastestKillTime(responseNode["fastestKillTime"].AsFloat);

            // Local GunsOwned keys count from 0 while the server keys count from 1, so GunsOwned0
            // takes gun1 and GunsOwned4 takes gun5.
            for (int boughtGunIndex = 0; boughtGunIndex < 5; boughtGunIndex++)
            {
                string key = "GunsOwned" + boughtGunIndex;
                string gunKey = "gun" + (boughtGunIndex+1);
                PlayerPrefs.SetInt(key, responseNode[gunKey].AsInt);
            }

            PlayerPrefs.SetInt("currentEquippedGunId", responseNode["currentEquippedGunId"].AsInt);

            // Upgrade keys have the same name on both sides, built as Gun{gun}{mod}Upgrade{n}; for
            // example, gun 2, mod index 1 and upgrade 7 give Gun2ScopeUpgrade7. The loops cover 5
            // × 5 × 12 = 300 keys.
            string [] gunMods = {"Barrel", "Scope", "Bullet", "Clip", "Skin"};
            for (int gunIndex = 0; gunIndex < 5; gunIndex++)
            {
                for (int modIndex = 0; modIndex < 5; modIndex++)
                {
                    for (int upgradeIndex = 0; upgradeIndex < 12; upgradeIndex++)
                    {
                        string key = "Gun" + gunIndex + gunMods[modIndex] + "Upgrade" + upgradeIndex;
                        PlayerPrefs.SetInt(key, responseNode[key].AsInt);
                    }
                }
            }
            // LoadGunsOwnedData is called only after every gun and upgrade key is written, so it
            // runs against the restored values.
            LoadGunsOwnedData();


            for (int armorIndex = 0; armorIndex < NUM_HEALTH_UPGRADES; armorIndex++)
            {
                PlayerPrefs.SetInt("ArmorHeadUpgrade" + armorIndex, responseNode["ArmorHeadUpgrade" + armorIndex].AsInt);
                PlayerPrefs.SetInt("ArmorBodyUpgrade" + armorIndex, responseNode["ArmorBodyUpgrade" + armorIndex].AsInt);
                PlayerPrefs.SetInt("ArmorLimbsUpgrade" + armorIndex, responseNode["ArmorLimbsUpgrade" + armorIndex].AsInt);
            }
            LoadArmorOwnedData();


			PlayerPrefs.SetInt("StanceStand", responseNode["StanceStand"].AsInt);
		    // Two stance names differ between server and local: StanceCrouch feeds crouchStanceOn
		    // and StanceProne feeds proneStanceOn.
		    PlayerPrefs.SetInt("crouchStanceOn", responseNode["StanceCrouch"].AsInt);
		    PlayerPrefs.SetInt("proneStanceOn", responseNode["StanceProne"].AsInt);

			for (int i = 0; i < 5; i++) {
				PlayerPrefs.SetInt("numMatchesFovSS" + i,responseNode["numMatchesFovSS"+i].AsInt);
				PlayerPrefs.SetInt("numMatchesStabilitySS" + i, responseNode["numMatchesStabilitySS"+i].AsInt);       
			}

			 // The loop bounds come from the achievement counts on achievements, so the key range
			 // follows those constants.
			 for (int i = 0; i < achievements.TOTAL_ONE_STAR_ACHV; i++) {
                PlayerPrefs.SetInt("oneStarAchivementDone"+i, responseNode["oneStarAchivementDone"+i].AsInt);
                PlayerPrefs.SetInt("oneStarAchivementCounters"+i, responseNode["oneStarAchivementCounters"+i].AsInt);
            }
            for (int i = 0; i < achievements.TOTAL_TWO_STAR_ACHV; i++) {
                PlayerPrefs.SetInt("twoStarAchivementDone" + i, responseNode["twoStarAchivementDone"+i].AsInt);
                PlayerPrefs.SetInt("twoStarAchivementCounters" + i, responseNode["twoStarAchivementCounters"+i].AsInt);
            }
            for (int i = 0; i < achievements.TOTAL_THREE_STAR_ACHV; i++) {
                PlayerPrefs.SetInt("threeStarAchivementDone" + i, responseNode["threeStarAchivementDone"+i].AsInt);
                PlayerPrefs.SetInt("threeStarAchivementCounters" + i, responseNode["threeStarAchivementCounters"+i].AsInt);
            }

            PlayerPrefs.SetInt("achievedStars", responseNode["achievedStars"].AsInt);
            PlayerPrefs.SetInt("oneStarCurrentCounter", responseNode["oneStarCurrentCounter"].AsInt);
            PlayerPrefs.SetInt("twoStarCurrentCounter", responseNode["twoStarCurrentCounter"].AsInt);
            PlayerPrefs.SetInt("threeStarCurrentCounter", responseNode["threeStarCurrentCounter"].AsInt);

			PlayerPrefs.SetInt("tutorialOn", responseNode["tutorialOn"].AsInt);
            PlayerPrefs.SetInt("buyUpgradeTutorialDone", responseNode["buyUpgradeTutorialDone"].AsInt);
            PlayerPrefs.SetInt("buyRifleTutorialDone", responseNode["buyRifleTutorialDone"].AsInt);
            PlayerPrefs.SetInt("windDistancetutorialOn", responseNode["windDistancetutorialOn"].AsInt);
            PlayerPrefs.SetInt("scopeTutorialIsActivated", responseNode["scopeTutorialIsActivated"].AsInt);
            PlayerPrefs.SetInt("SubsTrigger", responseNode["SubsTrigger"].AsInt);

            // winCount and defeatCount are set only in memory, not through preferences.
            winCount = responseNode["winCount"].AsInt;
            defeatCount = responseNode["defeatCount"].AsInt;

            if (responseNode["PlayerName"] != null)
            {
                PlayerPrefs.SetString("PlayerName", responseNode["PlayerName"].ToString().Replace("\"", string.Empty));
            }

			// These checks copy the just-restored tutorial keys into fields. Only a value of 1
			// changes a field; any other value leaves the field as it was.
			if (PlayerPrefs.GetInt("scopeTutorialIsActivated") ==1 ) {
				scopeTutorialIsActivated = true;
				scopeTutorialOn = false;
			}

			if (PlayerPrefs.GetInt("buyUpgradeTutorialDone") ==1 ) {
				buyUpgradeTutorialOn = false;
			}

			if (PlayerPrefs.GetInt("buyRifleTutorialDone") ==1 ) {
				buyRifleTutorialOn = false;
			}

			if (PlayerPrefs.GetInt("tutorialOn") ==1 ) {
				tutorialOn = false;
				tutorialFirstPlayOn = false;
			}

			if (PlayerPrefs.GetInt("windDistancetutorialOn") ==1 ) {
				windDistancetutorialOn = true;
			}

            // Achievement data is reloaded last, after all the achievement keys above have been
            // written.
            achievements.LoadAchievementsData();

			setRankText = true;

        Debug.Log("Profile got Loaded");
    }

    /// <summary>
    /// Keeps the local profile. StoredProfile2 = 1 stops future server queries, and no values from
    /// responseNode are written.
    /// </summary>
    public void handleRestoreProfileLocal()
    {
        showRestoreProfile = false;
        PlayerPrefs.SetInt("StoredProfile2", 1);
    }

    /// <summary>
    /// Writes starting values to the same key set that handleRestoreProfileStored restores.
    /// Currencies take initialCoins, initialCash, initialPills and thermalInitialValue, and
    /// StoredProfile2 is set to 1 so no server restore is offered afterwards.
    /// </summary>
    public void resetProfile()
    {
            PlayerPrefs.SetInt("StoredProfile2", 1);
            PlayerPrefs.SetInt("levelNumber", 0);
			ObscuredPrefs.SetInt("totalXP", 0);
            SetTotalCoins((int)initialCoins);
            SetTotalCash((int)initialCash);
            SetTotalPills((int)initialPills);
            SetTotalThermalOwned((int)thermalInitialValue);
            playerStats.SetTotalGamesPlayed(0);
            playerStats.SetTotalWins(0);
            playerStats.SetTotalKills(0);
            playerStats.SetTotalHeadShots(0);
            playerStats.SetFastestKillTime(999.0f);

            // Unlike the restore path, every gun slot, including GunsOwned0, is set to 0.
            for (int boughtGunIndex = 0; boughtGunIndex < 5; boughtGunIndex++)
            {
                string key = "GunsOwned" + boughtGunIndex;
                PlayerPrefs.SetInt(key, 0);   
            }
            PlayerPrefs.SetInt("currentEquippedGunId", 0);

            string [] gunMods = {"Barrel", "Scope", "Bullet", "Clip", "Skin"};
            for (int gunIndex = 0; gunIndex < 5; gunIndex++)
            {
                for (int modIndex = 0; modIndex < 5; modIndex++)
                {
                    for (int upgradeIndex = 0; upgradeIndex < 12; upgradeIndex++)
                    {
                        PlayerPrefs.SetInt("Gun" + gunIndex + gunMods[modIndex] + "Upgrade" + upgradeIndex, 0);
                    }
                }
            }
            LoadGunsOwnedData();

            for (int temp = 0; temp < NUM_HEALTH_UPGRADES; temp++)
            {
                PlayerPrefs.SetInt("ArmorHeadUpgrade" + temp, 0);
                PlayerPrefs.SetInt("ArmorBodyUpgrade" + temp, 0);
                PlayerPrefs.SetInt("ArmorLimbsUpgrade" + temp, 0);
            }
            LoadArmorOwnedData();


            // StanceStand starts at 1 while the crouch and prone stances start at 0.
            PlayerPrefs.SetInt("StanceStand", 1);
		    PlayerPrefs.SetInt("crouchStanceOn", 0);
		    PlayerPrefs.SetInt("proneStanceOn", 0);

			for (int i = 0; i < 5; i++) {
				PlayerPrefs.SetInt("numMatchesFovSS" + i, 0);
				PlayerPrefs.SetInt("numMatchesStabilitySS" + i, 0);       
			}

			for (int i = 0; i < achievements.TOTAL_ONE_STAR_ACHV; i++) {
                PlayerPrefs.SetInt("oneStarAchivementDone"+i, 0);
                PlayerPrefs.SetInt("oneStarAchivementCounters"+i, 0);
            }
            for (int i = 0; i < achievements.TOTAL_TWO_STAR_ACHV; i++) {
                PlayerPrefs.SetInt("twoStarAchivementDone" + i, 0);
                PlayerPrefs.SetInt("twoStarAchivementCounters" + i, 0);
            }
            for (int i = 0; i < achievements.TOTAL_THREE_STAR_ACHV; i++) {
                PlayerPrefs.SetInt("threeStarAchivementDone" + i, 0);
                PlayerPrefs.SetInt("threeStarAchivementCounters" + i, 0);
            }

            PlayerPrefs.SetInt("achievedStars", 0);
            PlayerPrefs.SetInt("oneStarCurrentCounter", 0);
            PlayerPrefs.SetInt("twoStarCurrentCounter", 0);
            PlayerPrefs.SetInt("threeStarCurrentCounter", 0);
			PlayerPrefs.SetInt("tutorialOn", 0);
            PlayerPrefs.SetInt("buyUpgradeTutorialDone", 0);
            PlayerPrefs.SetInt("buyRifleTutorialDone", 0);
            PlayerPrefs.SetInt("windDistancetutorialOn", 0);
            PlayerPrefs.SetInt("scopeTutorialIsActivated", 0);
            PlayerPrefs.SetInt("SubsTrigger", 0);

			// Unlike the restore path, the tutorial fields are switched back on directly.
			tutorialOn = true;
			tutorialFirstPlayOn = true;
			winCount = 0;
			defeatCount = 0;

			if (PlayerPrefs.GetInt("scopeTutorialIsActivated") ==1 ) {
				scopeTutorialIsActivated = true;
				scopeTutorialOn = false;
			}

			if (PlayerPrefs.GetInt("buyUpgradeTutorialDone") ==1 ) {
				buyUpgradeTutorialOn = false;
			}

			if (PlayerPrefs.GetInt("buyRifleTutorialDone") ==1 ) {
				buyRifleTutorialOn = false;
			}
			if (PlayerPrefs.GetInt("tutorialOn") ==1 ) {
				tutorialOn = false;
				tutorialFirstPlayOn = false;
			}
			if (PlayerPrefs.GetInt("windDistancetutorialOn") ==1 ) {
				windDistancetutorialOn = true;
			}

            achievements.LoadAchievementsData();

			// The per-match arrays and numMatchesWindDistance are reloaded from the zeroed keys so
			// the in-memory values match the preferences.
			for (int i = 0; i < 5; i++) 
			{
				PlayerPrefs.SetInt("numMatchesFovSS" + i, 0);
				numMatchesFovSS[i] = PlayerPrefs.GetInt("numMatchesFovSS" + i);
				PlayerPrefs.SetInt("numMatchesStabilitySS" + i, 0);
				numMatchesStabilitySS[i] = PlayerPrefs.GetInt("numMatchesStabilitySS" + i);
			}

			PlayerPrefs.SetInt("numMatchesWindDistance", 0);
			numMatchesWindDistance = PlayerPrefs.GetInt("numMatchesWindDistance");
			PlayerPrefs.SetInt("scopeTutorialIsActivated", 0);
			Debug.Log("Fuel Reset to MAX");
			// Fuel is refilled to MAX_FUEL_COUNT and saved under TotalFuel.
			fuelCount = MAX_FUEL_COUNT;
			PlayerPrefs.SetInt("TotalFuel", fuelCount);
			promotionFlag = 1;
    }

    public static void CallToFuseBox(string _event, string _paramaeter = "", string _parameterValue = "")
    {
        switch (_event)
        {
            case "Refill Energy":
                break;
            case "Use Thermals":
            case "Purchase Thermals":
            case "Purchase Performance Boosters":
            case "Use Beta Blockers":
            case "Purchase Beta Blockers":
            case "Purchase IAP":
			case "First IAP Purchase":
            case "Matchmaking":
            case "Complete Tutorial Step":
            case "Deliver Upgrade Component":
            case "Purchase Upgrade Component":
            case "Purchase Rifle":
            case "Complete Deathmatch":
            case "Player Rank Up":
                break;
            case "Reward Ad":
            case "Landing screen - available Ad":
            case "Battle End":
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps a gun index to a name; only 0 to 4 are valid, and any other index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string GetGunName(int _id)
    {
        string[] gun_Name = { "Acepoint", "ScottSx", "Marksmann", "Weidman", "T7" };
        return gun_Name[_id];
    }

	public void SetAreasForTesting(){
	}

	/// <summary>
	/// Raises showNoInternetDialog only when the probe fails. Success leaves the flag as it was, so
	/// this method never clears it.
	/// </summary>
	public void checkForInternetConnection() {
		StartCoroutine (checkInternetConnection((bool isConnected) => {
			if (!isConnected) {	
				showNoInternetDialog = true;
			}
		}));
	}

	/// <summary>
	/// Treats any request error against a fixed external address as no connection. The callback
	/// runs once, after the request completes.
	/// </summary>
	private IEnumerator checkInternetConnection(Action<bool> action){
		WWW www = new WWW ("https://www.google.com");
		yield return www;
		if (www.error != null) {
			action (false);
		} else {
			action (true);
		}
	}

    /// <summary>
    /// Starts from 100 and adds the head, body and hand values of each armor row in ArmorData,
    /// flooring each value before summing. For example, two rows of (2.7, 5.2, 1.9) give head 4,
    /// body 10 and hand 2, for 116. When ArmorOwnedData is null, nothing is added and the result is
    /// 100.
    /// </summary>
    public int GetMaxPlayerHealth()
    {
        int health = 100;
        int head = 0, body = 0, hand = 0;

        for (int temp = 0; temp < NUM_HEALTH_UPGRADES; temp++)
        {
            if (ArmorOwnedData != null)
            {
                head += Mathf.FloorToInt(ArmorData[temp, HEAD_UPGRADE]);
                body += Mathf.FloorToInt(ArmorData[temp, BODY_UPGRADE]);
                hand += Mathf.FloorToInt(ArmorData[temp, HAND_UPGRADE]);
            }
        }

        health += head + body + hand;
        return health;
    }


	/// <summary>
	/// Sends the local PlayerID and the other player's ID and name as escaped query parameters,
	/// with upt fixed at 0; the reply is only logged.
	/// </summary>
	public void postOffensiveName(string oppplayerID, string oppplayerName){
		string  urlMessage= "https://game-server.example/postOffensive?upt=0&uid=" + Uri.EscapeDataString(PlayerPrefs.GetString("PlayerID"))
			+"&upi="+Uri.EscapeDataString(oppplayerID)+"&upn="+Uri.EscapeDataString(oppplayerName);

		Debug.Log("Post Offensive URL:::" + urlMessage);
		WWW request = new WWW(urlMessage);
		StartCoroutine(postedOffensiveName(request));
	}

	private IEnumerator postedOffensiveName(WWW _www)
	{
		yield return _www;
		// A reply starting with -1 is not logged, the same as a transport error.
		if (_www.error == null && !_www.text.StartsWith("-1"))
		{
			Debug.Log("postOffensive request Added" + _www.text);
		}
	}

	#region "Daily Reward Calculation"
	/// <summary>
	/// Runs only while bonusClaimed is 0 and compares serverDateTime with two stored stamps,
	/// DailyBonusDate and LastBonusDate. A missing stamp, a DailyBonusDate more than 30 days back,
	/// or reaching day 28 starts over: both stamps take the server time, DailyBonusDay and the
	/// Bonus{n}Claimed flags go to 0, and bonusClaimed becomes 1. Otherwise, once a whole day has
	/// passed since LastBonusDate, the day rises by one and bonusClaimed becomes 1 if that day's
	/// claimed flag is 0, else 2. With under a day passed, nothing changes.
	/// </summary>
	public static void checkDailyBonus() {
		DateTime currentDateStored;
		DateTime lastDateStored;
		DateTime serverTime;
		int currentDay=0;
		if (bonusClaimed == 0) {
			serverTime = serverDateTime;
			if (ObscuredPrefs.GetString ("DailyBonusDate", "").Length > 1) {
				DateTime.TryParse (ObscuredPrefs.GetString ("DailyBonusDate"), out currentDateStored);

				// Days counts whole days, truncated; for example, 23 hours gives 0 and 47 hours
				// gives 1. A DailyBonusDate later than serverTime gives a negative count, which
				// skips both this branch and the over-30 branch, so nothing changes.
				if (serverTime.Subtract (currentDateStored).Days >=0) {
					if (serverTime.Subtract (currentDateStored).Days <= 30) {
						if (ObscuredPrefs.GetString ("LastBonusDate", "").Length > 1) {
							DateTime.TryParse (ObscuredPrefs.GetString ("LastBonusDate"), out lastDateStored);

							if (serverTime.Subtract (lastDateStored).Days >= 1) {
								currentDay = ObscuredPrefs.GetInt ("DailyBonusDay", 0) + 1;
								// For example, DailyBonusDay 5 with a day passed gives currentDay
								// 6, which is stored. At DailyBonusDay 27 the next day would be
								// 28, which restarts the cycle at day 0 instead.
								if (currentDay < 28) {
									ObscuredPrefs.SetInt ("DailyBonusDay", currentDay);
									ObscuredPrefs.SetString ("LastBonusDate", serverTime.ToString ());
									if(ObscuredPrefs.GetInt("Bonus" + currentDay + "Claimed",0)==0){
										bonusClaimed=1;
									}else{
										bonusClaimed=2;
									}
								
								} else {
									ObscuredPrefs.SetString ("DailyBonusDate", serverTime.ToString ());
									ObscuredPrefs.SetString ("LastBonusDate", serverTime.ToString ());
									ObscuredPrefs.SetInt ("DailyBonusDay", 0);
									currentDay = 0;
									bonusClaimed=1;

									// The claimed flags are cleared for indexes 0 to 29, which
									// covers every day the counter can reach.
									for (int i = 0; i < 30; i++) {
										ObscuredPrefs.SetInt("Bonus"+i+"Claimed" , 0);
									}
								}
							}

						} else {
							
							currentDay = 0;
							ObscuredPrefs.SetString ("DailyBonusDate", serverTime.ToString ());
							ObscuredPrefs.SetString ("LastBonusDate", serverTime.ToString ());
							ObscuredPrefs.SetInt ("DailyBonusDay", currentDay);
							bonusClaimed =1;

							for (int i = 0; i < 30; i++) {
								ObscuredPrefs.SetInt("Bonus"+i+"Claimed" , 0);
							}
						}

					}
				}

				// This check runs separately from the branches above, so a DailyBonusDate more
				// than 30 days back, which those branches skip, is restarted here.
				if (serverTime.Subtract (currentDateStored).Days > 30) {

					ObscuredPrefs.SetString ("DailyBonusDate", serverTime.ToString ());
					ObscuredPrefs.SetString ("LastBonusDate", serverTime.ToString ());
					ObscuredPrefs.SetInt ("DailyBonusDay", 0);
					currentDay = 0;
					bonusClaimed=1;
					for (int i = 0; i < 30; i++) {
						ObscuredPrefs.SetInt("Bonus"+i+"Claimed" , 0);
					}
				}
			} else {
				// A DailyBonusDate that is missing or only one character long starts a new cycle
				// at day 0.
				currentDay = 0;
				ObscuredPrefs.SetString ("DailyBonusDate", serverTime.ToString ());
				ObscuredPrefs.SetString ("LastBonusDate", serverTime.ToString ());
				ObscuredPrefs.SetInt ("DailyBonusDay", currentDay);
				bonusClaimed =1;

				for (int i = 0; i < 30; i++) {
					ObscuredPrefs.SetInt("Bonus"+i+"Claimed" , 0);
				}
			}
		}
	}
	#endregion
}
