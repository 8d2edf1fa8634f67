/*
 * Glue code for the main game object: Google Play real-time multiplayer setup and messaging, a
 * persisted fuel refill timer, app pause and quit handling, ad and push-notification setup,
 * Facebook sharing, leaderboard download and upload, and lookups of cached in-app product data.
 * Leaderboard data moves in one direction: getLeaderBoard and getFBLeaderBoard start web requests,
 * their coroutines decode the JSON into lstGlobal or lstFriendsWeekly, and then updateScores
 * merges in local stats, removes duplicates and sorts. The methods share state through fields of
 * Main and through PlayerPrefs keys such as LastFuelTime, GlobalStart, FB_ID and the
 * ProductIds/ProductTitles/ProductPrices entries. The UI reads flags such as leaderboardUpdated,
 * globalLeaderboardUpdate and updateFuelText to decide when to redraw.
 */
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public partial class Main : MonoBehaviour {
/// <summary>
/// Starts a new matchmaking attempt. It clears both disconnect flags, the message timers and
/// dataReceived, so nothing from the previous match leaks into this one. It then shows the
/// matchmaking status and calls InitializeBucket before any room is requested.
/// </summary>
public void onMultiPlayer() {
    SetOpponentIsDisconnected(false);
    SetPlayerIsDisconnected(false);
    commonMatchTimerCounter = 0.0f;
    displayOpponentDisconnectedMsg = false;
    displayPlayerDisconnectedMsg = false;
    opponentDisconnectedMsgTimerCounter = 0.0f;
    playerDisconnectedMsgTimerCounter = 0.0f;
    dataReceived = false;
    matchStartTime = 1000000000.0f;
    SetMultiPlayerStatus(I2.Loc.ScriptLocalization.Matchmaking_in_progress, CREATING_ROOM);
    InitializeBucket();
    // A room is requested only while the player is signed in to Play Games. If they are not, the
    // status text still shows matchmaking but no room is created.
    if (PlayGameServices.isSignedIn ()) {
		// The current multiplayer level is cast to int and passed as the last argument.
		GPGMultiplayer.createRoomProgrammatically(1, 
				1, 
				0L, (int) currMultiplayerlevel);
	}
    Debug.Log("Play Services: " + (int) currMultiplayerlevel + "::" + PlayGameServices.isSignedIn());
}
/// <summary>
/// Encodes the text as UTF-8 and sends the bytes to every participant in the room. The receiver has
/// to decode them with the same encoding.
/// </summary>
public static void sendReliableMessage(string _message) {
    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(_message);
    GPGMultiplayer.sendReliableRealtimeMessageToAll(bytes);
}
public static void sendUnreliableMessage(string _message) {
    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(_message);
    GPGMultiplayer.sendReliableRealtimeMessageToAll(bytes);
}
/// <summary>
/// Uses GUI.Label, so this must be called from an OnGUI pass. It draws the status only on Android,
/// and only when the status is longer than one character, so an empty or one-character status is
/// hidden.
/// </summary>
public static void showMessageReceivedText() {
    if (Application.platform == RuntimePlatform.Android && multiplayerStatus.Length > 1) {
        GUI.Label(new Rect(0.0f, Screen.height * 0.01f, Screen.width, Screen.height * 0.2f), "" + multiplayerStatus, smallTextStyle);
    }
}
/// <summary>
/// Adds at most one fuel unit per call, based on how long it has been since _lastSavedTime. The
/// LastFuelTime preference works as a state flag: a stored timestamp means a refill is pending, "0"
/// (length 1) means the timer is idle at full fuel, and an empty value means nothing was ever
/// stored.
/// </summary>
private void checkFuelTimer() {
    int RefilledFuel = 0;
    RefilledFuel = PlayerPrefs.GetInt("RefilledEnergy", 0);
    fuelCount = PlayerPrefs.GetInt("TotalFuel");
    // Fuel has dropped below the maximum while the timer was idle ("0"), so the timer is restarted
    // from the current time.
    if (PlayerPrefs.GetString("LastFuelTime").Length == 1 && fuelCount < MAX_FUEL_COUNT) {
        PlayerPrefs.SetString("LastFuelTime", System.DateTime.UtcNow.ToString());
        _lastSavedTime = System.DateTime.UtcNow;
    }
    if (PlayerPrefs.GetString("LastFuelTime").Length > 1) {
        _diffTime = System.DateTime.UtcNow.Subtract(_lastSavedTime);
        // Example with energyRefillTime 30: if the last save was 10:00 and it is now 11:05, the
        // difference is 65 minutes, so one unit is added here.
        if (_diffTime.TotalMinutes >= (int) energyRefillTime) {
            if (fuelCount < MAX_FUEL_COUNT) {
                fuelCount++;
                updateFuelText = true;
                RefilledFuel++;
                PlayerPrefs.SetInt("RefilledEnergy", RefilledFuel);
                PlayerPrefs.SetInt("TotalFuel", fuelCount);
                sessionCountAfterRefill = 0;
                PlayerPrefs.SetInt("SessionCountAfterRefill", sessionCountAfterRefill);
                // The saved time moves forward by exactly one interval instead of jumping to now,
                // so missed refills are caught up over later calls. In the example, 10:00 becomes
                // 10:30; the next call sees 35 minutes and refills again (saving 11:00); the call
                // after that sees 5 minutes and does nothing.
                _lastSavedTime = _lastSavedTime.AddMinutes((int) energyRefillTime * 1f);
                // Once the refill reaches MAX_FUEL_COUNT, "0" is stored so the timer goes idle
                // until fuel is spent again.
                if (fuelCount < MAX_FUEL_COUNT) {
                    PlayerPrefs.SetString("LastFuelTime", _lastSavedTime.ToString());
                } else {
                    PlayerPrefs.SetString("LastFuelTime", "0");
                }
            } else {
                // The interval has elapsed but fuel is already full. The count is clamped to the
                // maximum and the timer is set back to idle.
                fuelCount = MAX_FUEL_COUNT;
                updateFuelText = true;
                RefilledFuel++;
                sessionCountAfterRefill = 0;
                PlayerPrefs.SetInt("SessionCountAfterRefill", sessionCountAfterRefill);
                PlayerPrefs.SetInt("RefilledEnergy", RefilledFuel);
                PlayerPrefs.SetString("LastFuelTime", "0");
            }
        }
    } else if (PlayerPrefs.GetString("LastFuelTime").Length == 0) {
        Debug.Log("Fuel count reset when LastFuelTime reset to 0.");
        fuelCount = (int) initialEnergy;
    }
}
private void storeFuelParametersOnExit() {
}
/// <summary>
/// Unity calls this with true when the app goes to the background and with false when it returns.
/// </summary>
void OnApplicationPause(bool pauseStatus) {
    if (pauseStatus) {
        stopFlurry();
    }
    if (pauseStatus) {
        PlayerPrefs.SetInt("SniperBadgeNumber", 0);
        if (Application.platform == RuntimePlatform.Android) {
            cancelNotificationAlarms();
        }
        // The SetNotif flag makes the eight notification slots get scheduled only once. Later
        // pauses skip this loop until the flag is cleared.
        if (PlayerPrefs.GetInt("SetNotif") != 1) {
            for (int i = 0; i < 8; i++) {
                scheduleNotifications(i, string.Empty, string.Empty, 0);
            }
            PlayerPrefs.SetInt("SetNotif", 1);
        }
        // The pause time is recorded only during an online match, so that resuming can tell how
        // long the player was away.
        if (gamePlayOn && !isSinglePlayer) {
            gamePaused = true;
            pauseTime = System.DateTime.UtcNow;
        }
    } else {
        if (gamePaused) {
            System.TimeSpan diffTime = System.DateTime.UtcNow.Subtract(pauseTime);
            // An absence of more than 5 seconds during an online match raises the
            // player-disconnected message. Shorter pauses resume silently.
            if(diffTime.TotalSeconds > 5) {
                displayPlayerDisconnectedMsg = true;
            }
            gamePaused = false;
        }
    }
}
/// <summary>
/// Upgrade timers are saved before analytics is stopped on quit.
/// </summary>
void OnApplicationQuit() {
    UpgradeTimers.StoreParametersOnExit();
    stopFlurry();
}
private void updateFuelPanel() {
    checkFuelTimer();
}
/// <summary>
/// Clears the per-match combat, position, health-update, result-screen and level-up state so the
/// next match starts from neutral values.
/// </summary>
public void ResetAfterMatch()
{
    showBloodForPlayer = false;
    opponentKilledYou = false;
    youKilledOpponent = false;
    opponentKillTime = 0;
    playerPosition = new Vector3(0, 0, 0);
    playerRotation = Quaternion.identity;
    enemyPosition = new Vector3(0, 0, 0);
    enemyRotation = Quaternion.identity;
    updatePlayerHealth = false;
    resultScreenOn = false;
    levelUp = false;
    levelUpDisplayCounter = 0;
    showOpponentShootSpark = false;
}
/// <summary>
/// Returns the level number paired with a specific armor slot and upgrade, or -1 for any other
/// pair. For example, Armor_BODY with UPGRADE2 gives 7.
/// </summary>
public int GetUnLockedArmorLevelNumber(int _ArmorId, int _upgradeId) {
    int level = -1;
    if (_ArmorId == Armor_HEAD && _upgradeId == UPGRADE3) {
        level = 5;
    }
    if (_ArmorId == Armor_BODY && _upgradeId == UPGRADE2) {
        level = 7;
    }
    if (_ArmorId == Armor_LIMBS && _upgradeId == UPGRADE3) {
        level = 9;
    }
    return level;
}
/// <summary>
/// Returns the level number paired with a gun part and upgrade, or -1 when there is no pairing.
/// Whole-gun entries are looked up with -1 as both part and upgrade: for example, GUN_MS11 with
/// (-1, -1) gives 5. Part-specific entries exist only for GUN_AS50.
/// </summary>
public int GetUnLockedLevelNumber(int _currentGunId, int _gunPartId, int _upgradeId) {
    int level = -1;
    if (_currentGunId == GUN_AS50) {
        if (_gunPartId == BARREL && _upgradeId == UPGRADE3) {
            level = 5;
        }
        if (_gunPartId == SCOPE && _upgradeId == UPGRADE3) {
            level = 4;
        }
        if (_gunPartId == SKIN && _upgradeId == UPGRADE2) {
            level = 2;
        }
    }
    if (_currentGunId == GUN_DSR50 && _gunPartId == -1 && _upgradeId == -1) {
        level = 2;
    }
    if (_currentGunId == GUN_MS11 && _gunPartId == -1 && _upgradeId == -1) {
        level = 5;
    }
    if (_currentGunId == GUN_MS200 && _gunPartId == -1 && _upgradeId == -1) {
        level = 8;
    }
    if (_currentGunId == GUN_SVD && _gunPartId == -1 && _upgradeId == -1) {
        level = 10;
    }
    return level;
}
void notificationReceivedEvent( Dictionary<string,object> dict )
{
    Prime31.Utils.logObject( dict );
}
/// <summary>
/// Initializes in-app purchases and push registration, then sets up interstitial and rewarded ads
/// from two networks. Each network has its own flag (fanAd/uanAd for Audience Network and AdMob
/// interstitials, rewardedFanAd/rewardedUanAd for rewarded ads). adAvailable and
/// rewardedAdAvailable are combined flags: a successful load sets them, and a failure clears them
/// only when the other network has no ad loaded.
/// </summary>
void initEssentials() {
    string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
    Prime31.IAP.init(publicKey);
    Prime31.GoogleCloudMessaging.register("YOUR_GCM_SENDER_ID");
    // The new registration id is stored only if it differs from the saved NotifID. getAdOrder runs
    // after every successful registration, changed or not.
    Prime31.GoogleCloudMessagingManager.registrationSucceededEvent += regId => {
        if (!regId.Equals(PlayerPrefs.GetString("NotifID"))) {
            PlayerPrefs.SetString("NotifID", regId);
        }
        getAdOrder();
    };
    Prime31.GoogleCloudMessagingManager.notificationReceivedEvent += notificationReceivedEvent;
    interstitialAd = new AudienceNetwork.InterstitialAd("YOUR_FB_INTERSTITIAL_PLACEMENT_ID");
    interstitialAd.Register(gameObject);
    
    // Set delegates to get notified on changes or when the user interacts with the ad.
    interstitialAd.InterstitialAdDidLoad = (delegate() {
        Debug.Log("Interstitial ad loaded.");
        adAvailable = true;
        fanAd = true;
    });
    interstitialAd.InterstitialAdDidFailWithError = (delegate(string error) {
        Debug.Log("Interstitial ad failed to load with error: " + error);
        // An AdMob interstitial that is already loaded keeps adAvailable true even though this
        // network failed.
        if (!uanAd) {
            adAvailable = false;
        }
        fanAd = false;
    });
    interstitialAd.InterstitialAdWillLogImpression = (delegate() {
        Debug.Log("Interstitial ad logged impression.");
    });
    interstitialAd.InterstitialAdDidClick = (delegate() {        
        Debug.Log("Interstitial ad clicked.");
    });
        
    // Initiate a request to load an ad.
    interstitialAd.LoadAd();
    
    rewardedVideoAd = new AudienceNetwork.RewardedVideoAd("YOUR_FB_REWARDED_PLACEMENT_ID");   
    
    // Register the ad with the manager object 
    rewardedVideoAd.Register(gameObject);
    
    // Set delegates to get notified on changes or when the user interacts with the ad.
    rewardedVideoAd.RewardedVideoAdDidLoad = (delegate() {
        Debug.Log("RewardedVideo ad loaded.");
        rewardedFanAd = true;
        rewardedAdAvailable = true;
    });
    rewardedVideoAd.RewardedVideoAdDidFailWithError = (delegate(string error) {
        Debug.Log("RewardedVideo ad failed to load with error: " + error);
        rewardedFanAd = false;
        if (!rewardedUanAd) {
            rewardedAdAvailable = false;
        }
    });
    rewardedVideoAd.RewardedVideoAdWillLogImpression = (delegate() {
        Debug.Log("RewardedVideo ad logged impression.");
    });
    rewardedVideoAd.RewardedVideoAdDidClick = (delegate() {
        Debug.Log("RewardedVideo ad clicked.");
    });
    rewardedVideoAd.RewardedVideoAdComplete = (delegate() {
        // The reward is granted on completion, and both rewarded flags are cleared because this ad
        // has now been used.
        onIncentivizedAdWatched(true);
        rewardedFanAd = false;
        rewardedAdAvailable = false;
    });
    
    // Initiate a request to load an ad.
    rewardedVideoAd.LoadAd();

    // Google Ads Initialization
    // Interstitial Ad initialization
    admobInterstitialAd = new GoogleMobileAds.Api.InterstitialAd("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
    
    // Called when an ad request has successfully loaded.
    admobInterstitialAd.OnAdLoaded += (sender, args) => {
        Debug.Log("Admob Interstitial ad loaded.");
        adAvailable = true;
        uanAd = true;
    };
    // Called when an ad request failed to load.
    admobInterstitialAd.OnAdFailedToLoad += (sender, args) => {
        Debug.Log("Admob Interstitial ad failed to load with error: " + args.Message);
        // This mirrors the Audience Network failure handler: a loaded Audience Network ad keeps
        // the shared flag set.
        if (!fanAd) {
            adAvailable = false;
        }
        uanAd = false;
    };
    
    admobInterstitialRequest = new GoogleMobileAds.Api.AdRequest.Builder().Build();
    admobInterstitialAd.LoadAd(admobInterstitialRequest);
    
    // Rewarded Video Ad initialization
    admobRewardedVideoAd = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
    // Called when an ad request has successfully loaded.
    admobRewardedVideoAd.OnAdLoaded += (sender, args) => {
        Debug.Log("Admob Rewarded ad loaded.");
        rewardedUanAd = true;
        rewardedAdAvailable = true;
    };
    // Called when an ad request failed to load.
    admobRewardedVideoAd.OnAdFailedToLoad += (sender, args) => {
        Debug.Log("Admob Rewarded ad failed to load." + args.Message);
        rewardedUanAd = false;
        if (!rewardedFanAd) {
            rewardedAdAvailable = false;
        }
    };
    // Called when the user should be rewarded for watching a video.
    admobRewardedVideoAd.OnAdRewarded += (sender, args) => {
        Debug.Log("Admob Rewarded ad Completed." + args.Amount);
        onIncentivizedAdWatched(true);
        rewardedUanAd = false;
        rewardedAdAvailable = false;
    };
    // Called when the ad is closed.
    admobRewardedVideoAd.OnAdClosed += (sender, args) => {
        Debug.Log("Admob Rewarded ad Closed.");
        rewardedUanAd = false;
        rewardedAdAvailable = false;
    };
    
    admobRewardBasedVideoAdRequest = new GoogleMobileAds.Api.AdRequest.Builder().Build();
    admobRewardedVideoAd.LoadAd(admobRewardBasedVideoAdRequest, "YOUR_ADMOB_REWARDED_AD_UNIT_ID");
}
/// <summary>
/// The description is passed as the first argument and the caption as the second, which is the
/// reverse of this method's parameter order.
/// </summary>
public static void postFB(string _caption, string _desc) {
    fbObj.postFB(_desc, _caption);
}
public static void postRankFB(string _caption, string _desc, int rank) {    
    fbObj.postRankFB(_desc, _caption, rank);
}
public static void inviteFBFriends() {
    fbObj.inviteFBFriends();
}
/// <summary>
/// Runs only after a PlayerID has been stored. resettingBoard stays true until getScore decodes a
/// response that does not start with "-1".
/// </summary>
public void getLeaderBoard() {
    if (PlayerPrefs.HasKey("PlayerID")) {
        string globalURL = "https://scores.example/GetScoresNew?uid=" + System.Uri.EscapeDataString(PlayerPrefs.GetString("PlayerID"));
        Debug.Log("URL:::" + globalURL);

        resettingBoard = true;
        WWW _www = new WWW(globalURL);
        StartCoroutine(getScore(_www));
    }
}
/// <summary>
/// Waits for the request and then decodes a two-level JSON response: the outer ScoresGlobal object
/// holds the board in its globals field as another JSON string. The time until the board resets is
/// turned into an absolute UTC time; for example, days 1, hours 2, minutes 30 gives now plus 26.5
/// hours.
/// </summary>
IEnumerator getScore(WWW _www) {
    yield return _www;
    if (_www.error == null) {
        getBoard = 0;
        Debug.Log("Response from GetScores::" + _www.text);
        // A body that starts with "-1" is treated as a server-side refusal. No state changes, and
        // resettingBoard stays true.
        if (_www.text.StartsWith("-1")) {
        } else {
            resettingBoard = false;
            globalScore = new ScoresGlobal();
            lstGlobal = new System.Collections.Generic.List<GlobalLeaderboard>();

            globalScore = Json.decode<ScoresGlobal>(_www.text);
            lstGlobal = Json.decode<System.Collections.Generic.List<GlobalLeaderboard>>(globalScore.globals);
            resetDateTime = System.DateTime.UtcNow.AddDays(globalScore.days).AddHours(globalScore.hours).AddMinutes(globalScore.minutes);
            promotionFlag = globalScore.pdFlag;
            promotionScoreWeek = globalScore.scoreWeek;
            leaderBoardNo = globalScore.lbNo;

            if (lstGlobal != null) {
                for (int i = 0; i < lstGlobal.Count; i++) {
                    // Names and ids are unescaped only when they are longer than one character, so
                    // empty or single-character values are left as they are.
                    if (lstGlobal[i].playerID.Length > 1) {
                        lstGlobal[i].playerID = System.Uri.UnescapeDataString(lstGlobal[i].playerID);
                    }
                    if (lstGlobal[i].playerName.Length > 1) {
                        lstGlobal[i].playerName = System.Uri.UnescapeDataString(lstGlobal[i].playerName);
                    }
                }
                int playerindex = 0;
                // The first entry's playerIndex is the board position where this page starts. It
                // is saved as GlobalStart so that updateScores can renumber the rows after
                // sorting. If it does not parse, 0 is stored.
                int.TryParse(lstGlobal[0].playerIndex, out playerindex);
                PlayerPrefs.SetInt("GlobalStart", playerindex);
                globalLeaderboardUpdate = true;
            }
            updateScores();
        }
    } else {
        // On a transport error it retries through getLeaderBoard. getBoard is compared before it
        // is incremented, so at most three retries follow one failure. The counter is reset to 0
        // by any response that arrives without a transport error.
        if (getBoard++ < 3) {
            getLeaderBoard();
        }
    }

}
/// <summary>
/// Merges the local player's latest stats into whichever boards are loaded, removes duplicate
/// player ids, and sorts. The friends boards are handled only when an FB_ID is stored; the stored
/// value is decrypted so it can be compared with the decrypted ids in the lists.
/// </summary>
public void updateScores() {
    if (PlayerPrefs.GetString("FB_ID").Length > 0) {
        string userid = Decrypt(PlayerPrefs.GetString("FB_ID"));
        if (lstFriendsWeekly != null) {
            for (int i = 0; i < lstFriendsWeekly.Count; i++) {
                if (lstFriendsWeekly[i].playerID.Equals(userid)) {
                    // The player's own row is overwritten with local wins, kills and level, so the
                    // board shows current stats even before the server has them.
                    lstFriendsWeekly[i].playerWins = playerStats.GetTotalWins();
                    lstFriendsWeekly[i].playerKills = playerStats.GetTotalKills();
                    lstFriendsWeekly[i].playerRank = achievements.levelNumber;
                }
            }

            // Each later row with the same playerID as row x is removed, so the first occurrence
            // is the one kept.
            for (int x = 0; x < lstFriendsWeekly.Count - 1; x++) {
                for (int y = x + 1; y < lstFriendsWeekly.Count; y++) {
                    if (lstFriendsWeekly[x].playerID.Equals(lstFriendsWeekly[y].playerID)) {
                        lstFriendsWeekly.RemoveAt(y);
                    }
                }
            }
            leaderboardUpdated = true;

            // Sorted by wins from highest to lowest.
            lstFriendsWeekly.Sort(delegate(FriendLeaderBoard a, FriendLeaderBoard b) {
                return b.playerWins.CompareTo(a.playerWins);
            });
        }

        if (lstFriends != null) {
            for (int i = 0; i < lstFriends.Count; i++) {
                if (lstFriends[i].playerID.Equals(userid)) {
                    lstFriends[i].playerWins = playerStats.GetTotalWins();
                    lstFriends[i].playerKills = playerStats.GetTotalKills();
                    lstFriends[i].playerRank = achievements.levelNumber;
                }
            }
            for (int x = 0; x < lstFriends.Count - 1; x++) {
                for (int y = x + 1; y < lstFriends.Count; y++) {
                    if (lstFriends[x].playerID.Equals(lstFriends[y].playerID)) {
                        lstFriends.RemoveAt(y);
                    }
                }
            }
            lstFriends.Sort(delegate(FriendLeaderBoard x, FriendLeaderBoard y) {
                return y.playerWins.CompareTo(x.playerWins);
            });
            leaderboardUpdated = true;
        }
    }
    if (lstGlobal != null) {
        int pStart = PlayerPrefs.GetInt("GlobalStart");
        for (int i = 0; i < lstGlobal.Count; i++) {
            if (lstGlobal[i].playerID.Equals(PlayerPrefs.GetString("PlayerID"))) {
                // If the server returned the placeholder name "Anonymous" for this player and a
                // local PlayerName exists, the local name is shown instead.
                if (lstGlobal[i].playerName.Equals("Anonymous") && PlayerPrefs.GetString("PlayerName").Length > 1) {
                    lstGlobal[i].playerName = System.Uri.UnescapeDataString(PlayerPrefs.GetString("PlayerName"));
                }
                lstGlobal[i].playerRank = achievements.levelNumber;
            }
        }
        for (int x = 0; x < lstGlobal.Count - 1; x++) {
            for (int y = x + 1; y < lstGlobal.Count; y++) {
                if (lstGlobal[x].playerID.Equals(lstGlobal[y].playerID)) {
                    lstGlobal.RemoveAt(y);
                }
            }
        }

        // Sorted by score from highest to lowest, then given consecutive positions starting at
        // GlobalStart. For example, GlobalStart 41 with three rows gives "41", "42", "43".
        lstGlobal.Sort(delegate(GlobalLeaderboard x, GlobalLeaderboard y) {
            return y.playerScore.CompareTo(x.playerScore);
        });

        for (int i = 0; i < lstGlobal.Count; i++) {
            lstGlobal[i].playerIndex = "" + pStart;
            pStart++;
        }
        globalLeaderboardUpdate = true;
    }
}
/// <summary>
/// Runs only when the stored FB_ID is longer than one character. week is passed through to the
/// coroutine for retries, but the request always sends 0 for the week parameter.
/// </summary>
public void getFBLeaderBoard(int week) {
    if (PlayerPrefs.GetString("FB_ID").Length > 1) {
        string fbURL = "https://scores.example/GetScoresFBNew?ufi=" + System.Uri.EscapeDataString(PlayerPrefs.GetString("FB_ID")) + "&ufk=" + PlayerPrefs.GetString("FB_KEY") + "&ufw=" + 0;
        // The logged URL is cut at the key parameter, so FB_KEY and everything after it stay out
        // of the log.
        Debug.Log("URL:::" + fbURL.Substring(0, fbURL.IndexOf("&ufk=")));
        WWW _www = new WWW(fbURL);
        StartCoroutine(getScoreFB(week,_www));
    }
}
/// <summary>
/// Decodes the friends board, unescapes each id and then decrypts it, and unescapes each name. It
/// then starts loading profile pictures from row 0 and merges local stats through updateScores.
/// </summary>
IEnumerator getScoreFB(int week, WWW _www) {
    yield return _www;
    if (_www.error == null) {
        Debug.Log("Response From GetScoresFB::" + _www.text);
        if (_www.text.StartsWith("-1")) {
        } else {
            lstFriendsWeekly = new System.Collections.Generic.List<FriendLeaderBoard>();
            lstFriendsWeekly = Json.decode<System.Collections.Generic.List<FriendLeaderBoard>>(_www.text);
            if (lstFriendsWeekly != null) {
                for (int i = 0; i < lstFriendsWeekly.Count; i++) {
                    lstFriendsWeekly[i].playerID = Decrypt(System.Uri.UnescapeDataString(lstFriendsWeekly[i].playerID));
                    lstFriendsWeekly[i].playerName = System.Uri.UnescapeDataString(lstFriendsWeekly[i].playerName);
                }
                leaderboardUpdated = true;
                loadFBLeaderboardPanelItem(0);
            }
            updateScores();
        }
    } else if(loginCount++ < 2) {
        getFBLeaderBoard(week);
    }
}
/// <summary>
/// Loads profile pictures one at a time: each fetch callback moves to the next index and starts the
/// next fetch. A null texture leaves the existing picture in place. allImagesLoadedFB is set only
/// after the callback for the last row has run.
/// </summary>
private void loadFBLeaderboardPanelItem(int i) {
    if (lstFriendsWeekly != null) {
        Prime31.Facebook.instance.fetchProfileImageForUserId(lstFriendsWeekly[i].playerID, delegate (Texture2D tex) {
            if (tex != null) {
                lstFriendsWeekly[i].profilePic = tex;
            }
            i++;
            if (i < lstFriendsWeekly.Count) {
                loadFBLeaderboardPanelItem(i);
            } else {
                leaderboardUpdated = true;
                allImagesLoadedFB = true;
            }
        });
    }
}
/// <summary>
/// Same chained, one-at-a-time loading for lstFriends, which sets allImagesLoaded when it finishes.
/// Callers must pass an index that exists in lstFriends.
/// </summary>
private void loadFBLeaderboardImage(int i) {
    Prime31.Facebook.instance.fetchProfileImageForUserId(lstFriends[i].playerID, delegate (Texture2D tex) {
        if (tex != null) {
            lstFriends[i].profilePic = tex;
        }
        i++;
        if (i < lstFriends.Count) {
            loadFBLeaderboardImage(i);
        } else {
            allImagesLoaded = true;
        }
    });
}
/// <summary>
/// Drops both friends lists and raises leaderboardUpdated, so the UI shows empty friends boards
/// until they are fetched again.
/// </summary>
public void addFriendToWeekly() {
    if (lstFriendsWeekly != null) {
        lstFriendsWeekly = null;
    }

    if (lstFriends != null) {
        lstFriends = null;
    }
    leaderboardUpdated = true;
}
/// <summary>
/// The encrypted value is wins, kills, level and last score joined with no separators. For example,
/// 12, 30, 4 and 950 give "12304950"; without achievements the level is the literal "0". The same
/// figures are also sent in plain form in the query.
/// </summary>
public void postScoreFB(int won) {
    string stringToEncrypt = string.Empty;
    if (achievements != null) {
        stringToEncrypt = string.Empty + playerStats.GetTotalWins() + string.Empty + playerStats.GetTotalKills() + string.Empty + achievements.levelNumber + string.Empty + playerStats.getLastScore();
    } else {
        stringToEncrypt = string.Empty + playerStats.GetTotalWins() + string.Empty + playerStats.GetTotalKills() + "0" + playerStats.getLastScore();
    }
    string ScorePost = string.Empty;
    string encVal = System.Uri.EscapeDataString(Encrypt(stringToEncrypt));
    if (achievements != null) {
        ScorePost = "https://scores.example/scorePost?ufi=" + System.Uri.EscapeDataString(PlayerPrefs.GetString("FB_ID")) + "&ufk=" + PlayerPrefs.GetString("FB_KEY") + "&uid=" + System.Uri.EscapeDataString(PlayerPrefs.GetString("PlayerID")) + "&una=" + System.Uri.EscapeDataString(PlayerPrefs.GetString("PlayerName")) + "&usw=" + playerStats.GetTotalWins() + "&usk=" + playerStats.GetTotalKills() + "&ura=" + achievements.levelNumber + "&ups=" + playerStats.getLastScore() + "&usc=" + encVal;
    } else {
        ScorePost = "https://scores.example/scorePost?ufi=" + System.Uri.EscapeDataString(PlayerPrefs.GetString("FB_ID")) + "&ufk=" + PlayerPrefs.GetString("FB_KEY") + "&uid=" + System.Uri.EscapeDataString(PlayerPrefs.GetString("PlayerID")) + "&una=" + System.Uri.EscapeDataString(PlayerPrefs.GetString("PlayerName")) + "&usw=" + playerStats.GetTotalWins() + "&usk=" + playerStats.GetTotalKills() + "&ura=0&ups=" + playerStats.getLastScore() + "&usc=" + encVal;
    }

    WWW _www = new WWW(ScorePost);
    StartCoroutine(postedScoreFB(_www));
}
/// <summary>
/// A first successful post, marked by FirstTime still being "firsttime", switches the flag and
/// fetches the Facebook board once. Every successful post then calls updateScores.
/// </summary>
IEnumerator postedScoreFB(WWW _www) {
    yield return _www;
    if (_www.error == null) {
        if (_www.text.StartsWith("-1")) {
        } else {
            if (PlayerPrefs.GetString("FirstTime").Equals("firsttime")) {
                PlayerPrefs.SetString("FirstTime", "firsttime1");
                getFBLeaderBoard(1);
            }
            updateScores();
        }
    }

}
/// <summary>
/// Product ids 0 to 5 index coinsIAP, and higher ids index goldIAP with an offset of 6. For
/// example, id 7 reads goldIAP[1].
/// </summary>
public static string getProductValue(int productID) {
    if (productID <= 5) {
        return "" + coinsIAP[productID];
    } else {
        return "" + goldIAP[productID - 6];
    }
}
/// <summary>
/// The store product data cached in PlayerPrefs is a count under "Products" plus indexed keys such
/// as ProductIds0 and ProductTitles0. The lookup matches the SKU in androidSKUs against each cached
/// id. When nothing is cached, no id matches, or the platform is not mobile, it returns "CASH".
/// </summary>
public static string getProductTitle(int productID) {
    if (PlayerPrefs.GetInt("Products") == 0) {
        return "CASH";
    }
    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
        for (int i = 0; i < PlayerPrefs.GetInt("Products"); i++) {
            if (PlayerPrefs.GetString("ProductIds" + i).Equals(androidSKUs[productID])) {
                return " " + PlayerPrefs.GetString("ProductTitles" + i);
            }
        }
    }
    return "CASH";
}
/// <summary>
/// Same lookup for the price, which is returned with a leading space. The OSX editor is also
/// allowed, and "99.99" is the fallback.
/// </summary>
public static string getProductPrice(int productID) {
    if (PlayerPrefs.GetInt("Products") == 0) {
        return "99.99";
    }
    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor) {
        for (int i = 0; i < PlayerPrefs.GetInt("Products"); i++) {
            if (PlayerPrefs.GetString("ProductIds" + i).Equals(androidSKUs[productID])) {
                return " " + PlayerPrefs.GetString("ProductPrices" + i);
            }
        }
    }
    return "99.99";
}
/// <summary>
/// Returns the cached currency code without any padding, and "$" when there is no match.
/// </summary>
public static string getProductCurrencyCode(int productID) {
    if (PlayerPrefs.GetInt("Products") == 0) {
        return "$";
    }
    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
        for (int i = 0; i < PlayerPrefs.GetInt("Products"); i++) {
            if (PlayerPrefs.GetString("ProductIds" + i).Equals(androidSKUs[productID])) {
                return PlayerPrefs.GetString("ProductCurrencyCode" + i);
            }
        }
    }
    return "$";
}
/// <summary>
/// Returns the cached slot of the product's SKU, or -1 when nothing is cached, nothing matches, or
/// the platform is not mobile.
/// </summary>
public static int getProductIndex(int productID) {
    if (PlayerPrefs.GetInt("Products") == 0) {
        return -1;
    }
    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
        for (int i = 0; i < PlayerPrefs.GetInt("Products"); i++) {
            if (PlayerPrefs.GetString("ProductIds" + i).Equals(androidSKUs[productID])) {
                return i;
            }
        }
    }
    return -1;

}
/// <summary>
/// Same as the int overload, but matches a raw store product id instead of looking it up in
/// androidSKUs.
/// </summary>
public static int getProductIndex(string productID) {
    if (PlayerPrefs.GetInt("Products") == 0) {
        return -1;
    }
    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
        for (int i = 0; i < PlayerPrefs.GetInt("Products"); i++) {
            if (PlayerPrefs.GetString("ProductIds" + i).Equals(productID)) {
                return i;
            }
        }
    }
    return -1;

}
/// <summary>
/// Starts a consumable purchase for the SKU of this product. The analytics event is logged inside
/// the callback, after the store responds, and purchaseResult receives the outcome together with
/// the original product id.
/// </summary>
public static void purchaseProduct(int productID) {
    Debug.Log("Purchase initiated::" + productID);
    Prime31.IAP.purchaseConsumableProduct(androidSKUs[productID], (bool didSucceed, string error) =>
            {
                logEventWithParams("Purchase_Initiated", androidSKUs[productID]);
                if (didSucceed)
                {
                    purchaseResult(productID, true);
                }
                else
                {
                    purchaseResult(productID, false);
                }
            });
}
}
