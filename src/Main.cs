/*
 * Sets up the game's persistent singleton. Start keeps the first Main instance across scene loads
 * and destroys any later copy, then writes first-run defaults to PlayerPrefs and ObscuredPrefs and
 * loads them into static state. Order matters inside Start: owned gun, armor, stance and accessory
 * data are initialized only when their marker key is missing but are always loaded, and the scope
 * tutorial check later reads the loaded gun data. chillingoSetup leads into
 * OnAgeVerificationCriteriaMet, which handles analytics, the Facebook object and Play Game
 * Services sign-in, and postAuthenticationStart schedules notifications and loads per-gun match
 * counters. The remaining methods cover leaderboards, the rating reply, the multiplayer tier, and
 * currency and XP storage, with ObscuredPrefs holding the values and static fields caching them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Prime31;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;

public partial class Main : MonoBehaviour
{
	void Start ()
	{
		// Singleton guard. A second Main, such as one from reloading the scene holding it,
		// destroys its own GameObject and returns before touching any prefs. Only the first
		// instance runs the rest of Start.
		if (instance)
		{
			Destroy (this.gameObject);
			return;
		}
		else
		{
			instance = this;
			// Passing the component makes Unity keep its whole GameObject alive across scene
			// loads.
			DontDestroyOnLoad (instance);
		}

		MAX_FUEL_COUNT = maxFuelCount;
				
        // GCL is reset on every launch, so the sign-in check in OnAgeVerificationCriteriaMet runs
        // once per launch. Later calls in the same session find GCL set to 1 and skip it.
        PlayerPrefs.SetInt("GCL", 0);

		variablesDictionary = new Hashtable ();
		variablesDictionary.Clear ();

        if (!PlayerPrefs.HasKey("Gun1UnlockShown"))
        {
            PlayerPrefs.SetInt("Gun1UnlockShown", 0);
            PlayerPrefs.SetInt("Gun2UnlockShown", 0);
            PlayerPrefs.SetInt("Gun3UnlockShown", 0);
            PlayerPrefs.SetInt("Gun4UnlockShown", 0);
        }

		if (Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			getLeaderBoard();
		}

		_debugInit = false;

		testTim = new DateTime (1, 2, 2, 3, 0, 10);

		checkForInternetConnection ();

		registerPlayServicesListeners ();
		chillingoSetup ();

		bool found = false;


		// A missing TotalFuel key marks a first run, which starts with a full tank. LastFuelTime
		// is stamped with the current UTC time only if no usable value is stored (length 1 or
		// less).
		if (!PlayerPrefs.HasKey ("TotalFuel")) {
			PlayerPrefs.SetInt("TotalFuel",MAX_FUEL_COUNT);
			if(PlayerPrefs.GetString("LastFuelTime").Length <= 1)
				PlayerPrefs.SetString("LastFuelTime",DateTime.UtcNow.ToString());
		}

		// If parsing fails, TryParse leaves _lastSavedTime at default(DateTime), which is
		// DateTime.MinValue.
		DateTime.TryParse (PlayerPrefs.GetString ("LastFuelTime"), out _lastSavedTime);

		sessionCount = PlayerPrefs.GetInt ("SessionCount",0);
		// The pre-increment stores the count including this session. On a first run the read gives
		// 0 and 1 is stored.
		PlayerPrefs.SetInt("SessionCount",++sessionCount);

		sessionCountAfterRefill = PlayerPrefs.GetInt ("SessionCountAfterRefill", 0);
		PlayerPrefs.SetInt ("SessionCountAfterRefill", ++sessionCountAfterRefill);

		localRefund = new List<LocalRefund> ();
		globalRefund = new List<GlobalRefund> ();
		StartCoroutine (getRefunds ());

		// The product catalog is rewritten on every launch as twelve indexed entries (0–11), each
		// with id, title, price, description and currency code. The count stored under "Products"
		// must match the number of indices written.
		PlayerPrefs.SetString("ProductIds0","com.lanmeno.sniperdm.coins1");
		PlayerPrefs.SetString("ProductTitles0","A bag of coins");
		PlayerPrefs.SetString("ProductPrices0","1.99");
		PlayerPrefs.SetString("ProductDescriptions0","A bag of coins to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode0","$");
		
		
		PlayerPrefs.SetString("ProductIds1","com.lanmeno.sniperdm.coins2");
		PlayerPrefs.SetString("ProductTitles1","A bucket of coins");
		PlayerPrefs.SetString("ProductPrices1","4.99");
		PlayerPrefs.SetString("ProductDescriptions1","A bucket of coins to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode1","$");
		
		
		PlayerPrefs.SetString("ProductIds2","com.lanmeno.sniperdm.coins3");
		PlayerPrefs.SetString("ProductTitles2","A crate of coins");
		PlayerPrefs.SetString("ProductPrices2","9.99");
		PlayerPrefs.SetString("ProductDescriptions2","A crate of coins to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode2","$");
		
		
		PlayerPrefs.SetString("ProductIds3","com.lanmeno.sniperdm.coins4");
		PlayerPrefs.SetString("ProductTitles3","A pile of coins");
		PlayerPrefs.SetString("ProductPrices3","19.99");
		PlayerPrefs.SetString("ProductDescriptions3","A pile of coins to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode3","$");
		
		
		PlayerPrefs.SetString("ProductIds4","com.lanmeno.sniperdm.coins5");
		PlayerPrefs.SetString("ProductTitles4","A hill of coins");
		PlayerPrefs.SetString("ProductPrices4","49.99");
		PlayerPrefs.SetString("ProductDescriptions4","A hill of coins to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode4","$");
		
		PlayerPrefs.SetString("ProductIds5","com.lanmeno.sniperdm.coins6");
		PlayerPrefs.SetString("ProductTitles5","A mountain of coins");
		PlayerPrefs.SetString("ProductPrices5","99.99");
		PlayerPrefs.SetString("ProductDescriptions5","A mountain of coins to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode5","$");
		
		
		PlayerPrefs.SetString("ProductIds6","com.lanmeno.sniperdm.gold1");
		PlayerPrefs.SetString("ProductTitles6","A bag of gold");
		PlayerPrefs.SetString("ProductPrices6","1.99");
		PlayerPrefs.SetString("ProductDescriptions6","A bag of gold to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode6","$");
		
		
		PlayerPrefs.SetString("ProductIds7","com.lanmeno.sniperdm.gold2");
		PlayerPrefs.SetString("ProductTitles7","A bucket of gold");
		PlayerPrefs.SetString("ProductPrices7","4.99");
		PlayerPrefs.SetString("ProductDescriptions7","A bucket of gold to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode7","$");
		
		
		PlayerPrefs.SetString("ProductIds8","com.lanmeno.sniperdm.gold3");
		PlayerPrefs.SetString("ProductTitles8","A crate of gold");
		PlayerPrefs.SetString("ProductPrices8","9.99");
		PlayerPrefs.SetString("ProductDescriptions8","A crate of gold to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode8","$");
		
		
		PlayerPrefs.SetString("ProductIds9","com.lanmeno.sniperdm.gold4");
		PlayerPrefs.SetString("ProductTitles9","A pile of gold");
		PlayerPrefs.SetString("ProductPrices9","19.99");
		PlayerPrefs.SetString("ProductDescriptions9","A pile of gold to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode9","$");
		
		
		PlayerPrefs.SetString("ProductIds10","com.lanmeno.sniperdm.gold5");
		PlayerPrefs.SetString("ProductTitles10","A hill of gold");
		PlayerPrefs.SetString("ProductPrices10","49.99");
		PlayerPrefs.SetString("ProductDescriptions10","A hill of gold to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode10","$");
		
		PlayerPrefs.SetString("ProductIds11","com.lanmeno.sniperdm.gold6");
		PlayerPrefs.SetString("ProductTitles11","A mountain of gold");
		PlayerPrefs.SetString("ProductPrices11","99.99");
		PlayerPrefs.SetString("ProductDescriptions11","A mountain of gold to use in-game");
		PlayerPrefs.SetString("ProductCurrencyCode11","$");

		PlayerPrefs.SetInt("Products",12);

		if (!PlayerPrefs.HasKey ("MusicSoundIsOn")) {
			PlayerPrefs.SetInt ("MusicSoundIsOn", 1);
			PlayerPrefs.SetInt ("SFXSoundIsOn", 1);
			PlayerPrefs.SetInt ("VOSoundIsOn", 1);
		}

		// A value of 1 means a language was just chosen. It is logged once and then moved to 2 so
		// later launches do not log it again.
		if (PlayerPrefs.GetInt ("langSelected", 0) == 1) {
			Main.logEventWithParams ("LanguageSelected", LocalizationManager.CurrentLanguage);
			PlayerPrefs.SetInt ("langSelected", 2);
		}

		found = PlayerPrefs.HasKey ("userHelpMatchCount");
		if (!found) {
			PlayerPrefs.SetInt ("userHelpMatchCount", 0);
		}

		userHelpMatchCount = PlayerPrefs.GetInt ("userHelpMatchCount");

		found = PlayerPrefs.HasKey ("userHelpMatchCount66");
		if (!found) {
			PlayerPrefs.SetInt ("userHelpMatchCount66", 0);
		}
		
		userHelpMatchCount66 = PlayerPrefs.GetInt ("userHelpMatchCount66");
		found = PlayerPrefs.HasKey ("facebookconnected");
		if (!found) {
			PlayerPrefs.SetInt ("facebookconnected", 0);
		}

		found = PlayerPrefs.HasKey ("currentAILevel");
		if (!found)
			PlayerPrefs.SetInt ("currentAILevel",0);


		currentAILevel = PlayerPrefs.GetInt("currentAILevel");
		
		// A stored value of 0, which includes a missing key, is treated as tier 1.
		currMultiplayerlevel = (uint)PlayerPrefs.GetInt ("MultiplayerLevel");
		if (currMultiplayerlevel == 0)
			currMultiplayerlevel = 1;
		purchaseDone = PlayerPrefs.GetInt ("PurchaseDone");

		float width = Screen.width;
		float height = Screen.height;
		float ratio = width / height;

		// The ratio is width/height. For example, 2048×1536 gives 1.33, which maps to _IPAD;
		// 960×640 gives 1.5, which maps to _IPHONE4S; and 1136×640 gives 1.78, which maps to
		// _IPHONE5. In portrait the ratio is below 1, so it always maps to _IPAD.
		if (ratio < 1.4f)
			deviceAspectRatio = _IPAD;
		else if (ratio < 1.6f)
			deviceAspectRatio = _IPHONE4S;
		else
			deviceAspectRatio = _IPHONE5;

		found = PlayerPrefs.HasKey ("tutorialOn");
		if (!found) {
			PlayerPrefs.SetInt ("tutorialOn", 0);
			PlayerPrefs.SetInt ("buyUpgradeTutorialDone", 0);
			PlayerPrefs.SetInt ("buyUpgradeTutorialOn", 0);
			PlayerPrefs.SetInt ("buyRifleTutorialDone", 0);
			PlayerPrefs.SetInt ("buyRifleTutorialOn", 0);
		}

		if (Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform == RuntimePlatform.WindowsEditor) {
			// The meaning is inverted: a stored 0 means the tutorial has not been completed, so
			// the runtime flags are turned on.
			if (PlayerPrefs.GetInt ("tutorialOn") == 0) {
				tutorialOn = true;
				tutorialFirstPlayOn = true;
			} else {
				tutorialOn = false;
				tutorialFirstPlayOn = false;
			}
		} else {
			if (PlayerPrefs.GetInt ("tutorialOn") == 0) {
				tutorialOn = true;
				tutorialFirstPlayOn = true;
			} else {
				tutorialOn = false;
				tutorialFirstPlayOn = false;
			}
		}

		// The flag is set only while the tutorial is pending (Done 0, On 1). Otherwise
		// buyUpgradeTutorialOn keeps whatever value it already had.
		if (PlayerPrefs.GetInt ("buyUpgradeTutorialDone") == 0 &&
			PlayerPrefs.GetInt ("buyUpgradeTutorialOn") == 1) {
			if (Application.platform == RuntimePlatform.OSXEditor ||
				Application.platform == RuntimePlatform.WindowsEditor)
				buyUpgradeTutorialOn = true;
			else
				buyUpgradeTutorialOn = true;
		}

		if (PlayerPrefs.GetInt ("buyRifleTutorialDone") == 0 &&
			PlayerPrefs.GetInt ("buyRifleTutorialOn") == 1) {
			if (Application.platform == RuntimePlatform.OSXEditor ||
				Application.platform == RuntimePlatform.WindowsEditor)
				buyRifleTutorialOn = true;
			else
				buyRifleTutorialOn = true;
		}

		found = PlayerPrefs.HasKey ("windDistancetutorialOn");
		if (!found) {
			PlayerPrefs.SetInt ("windDistancetutorialOn", 0);
			windDistancetutorialOn = false;
		}
		
		// Only a stored 1 turns the wind/distance tutorial on. Any other value, including the
		// default 0 written just above, leaves it off.
		int windTutorialPref = PlayerPrefs.GetInt ("windDistancetutorialOn");
		
		if (windTutorialPref == 1) {
			windDistancetutorialOn = true;
		} else {
			windDistancetutorialOn = false;
		}

		// Stops the screen from dimming or locking during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		initEssentials ();

		smallTextStyle = new GUIStyle ();
		smallTextStyle.font = (Font)Resources.Load ("trebuc");
		smallTextStyle.fontSize = 25;
		smallTextStyle.alignment = TextAnchor.MiddleCenter;
		smallTextStyle.wordWrap = true;
		smallTextStyle.normal.textColor = Color.white;         
		
		buttonStyle = new GUIStyle ();
		buttonStyle.font = (Font)Resources.Load ("trebuc");
		buttonStyle.fontSize = 45;
		buttonStyle.alignment = TextAnchor.MiddleCenter;
		buttonStyle.wordWrap = true;
		buttonStyle.normal.background = buttonTexture;
		buttonStyle.normal.textColor = Color.black;
		buttonStyle.active.background = buttonTexture;
		buttonStyle.active.textColor = Color.blue;

		participants = new string[MAX_PLAYERS];

		// Each block checks one marker key to see whether defaults were ever written. If not, it
		// initializes them, and it then always loads from prefs. A partly written set whose marker
		// exists is loaded as it is.
		found = PlayerPrefs.HasKey ("Gun1BarrelUpgrade0");
		if (!found) 
			InitializeGunsOwnedData ();		
		LoadGunsOwnedData ();

		found = PlayerPrefs.HasKey ("ArmorHeadUpgrade0");
		// The armor array is allocated before InitializeArmorOwnedData and LoadArmorOwnedData run.
		ArmorOwnedData = new int[10, 3];
		if (!found)
			InitializeArmorOwnedData ();

		LoadArmorOwnedData ();

		found = PlayerPrefs.HasKey ("StanceStand");
		if (!found)
			InitializeStanceOwnedData ();
		
		LoadStanceOwnedData ();

		found = PlayerPrefs.HasKey ("AccessoryThermal");
		if (!found)
			InitializeAccessoriesOwnedData ();
		
		LoadAccessoriesOwnedData ();


		player_profile_pic = new Texture2D (300, 300);
		opponent_profile_pic = new Texture2D (300, 300);

		player_profile_pic = Resources.Load ("fbempty", typeof(Texture2D)) as Texture2D;
		opponent_profile_pic = Resources.Load ("fbempty", typeof(Texture2D)) as Texture2D;

		ResetOpponentOwnedData ();

		OpponentArmorOwnedData = new int[10, 3];

		
		// Range with int arguments excludes the maximum, so player_Index falls in 0–6.
		player_Index = UnityEngine.Random.Range (0, 7);
		
		playerList = new List<GPGMultiplayerParticipant> ();
		
		playerStats = new PlayerStats ();
		playerStats.Initialize ();

		achvRef = new achvScript ();
		achvRef.Initialize ();
		
		// The reset runs after Initialize, so stats are cleared when RESET_ALL is set.
		if (Main.RESET_ALL) {
			playerStats.Reset ();
		}

		achievements = new Achievements ();
		achievements.levelNumber = PlayerPrefs.GetInt ("levelNumber");
		achievements.Initialize ();

		menuAchievements = new NewAchievements ();
		menuAchievements.Initialize ();

		// Starting coins, cash and pills are seeded only on macOS player or editor. The thermal
		// count below is seeded on every platform.
		if (Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform == RuntimePlatform.OSXPlayer) {
			if (!ObscuredPrefs.HasKey ("totalCoins"))
				SetTotalCoins ((int)initialCoins);

			if (!ObscuredPrefs.HasKey ("totalCash"))
				SetTotalCash ((int)initialCash);

			if (!ObscuredPrefs.HasKey ("totalPills"))
				SetTotalPills ((int)initialPills);
		}
		if (!ObscuredPrefs.HasKey ("totalThermalOwned"))
			ObscuredPrefs.SetInt ("totalThermalOwned", (int)thermalInitialValue);

		// On first launch, storeFuelParametersOnExit is called before checkFuelTimer.
		found = PlayerPrefs.HasKey ("OnQuitFuelDay");
		if (!found)
			storeFuelParametersOnExit ();

		checkFuelTimer ();

		found = PlayerPrefs.HasKey ("levelSequentialId");
		if (!found)
			PlayerPrefs.SetInt ("levelSequentialId", 0);


		// The upgrade timer objects are loaded before postAuthenticationStart and before the
		// one-time upgrade notification call that follows.
		UpgradeTimers.LoadObjects ();

		postAuthenticationStart ();


		UpgradeTimers.SetUpgradeNotificationOnceAtStart ();


		
		
		// The defaults written earlier in Start make all three sound channels on for a first run.
		VOsoundIsOn = PlayerPrefs.GetInt ("VOSoundIsOn") == 1 ? true : false;
		
		MusicsoundIsOn = PlayerPrefs.GetInt ("MusicSoundIsOn") == 1 ? true : false;
		
		SFXsoundIsOn = PlayerPrefs.GetInt ("SFXSoundIsOn") == 1 ? true : false;
		
		PlayerPrefs.SetInt ("doOnceLevelSelection", 0);
		
		playerPositionsArray [0] = new Vector3 (0.0f, 0.0f, 0.0f);
		playerPositionsArray [1] = new Vector3 (0.0f, 0.0f, 0.0f);
		playerPositionsArray [2] = new Vector3 (0.0f, 0.0f, 0.0f);
		enemyPositionArray [0] = new Vector3 (0.0f, 0.0f, 0.0f);
		enemyPositionArray [1] = new Vector3 (0.0f, 0.0f, 0.0f);
		enemyPositionArray [2] = new Vector3 (0.0f, 0.0f, 0.0f);

		// A stored 1 means the scope tutorial was already activated, so it is not offered again.
		found = PlayerPrefs.HasKey ("scopeTutorialIsActivated");
		if (!found) {
			PlayerPrefs.SetInt ("scopeTutorialIsActivated", 0);
			scopeTutorialIsActivated = false;
		}
		
		int scopeTutorialPref = PlayerPrefs.GetInt ("scopeTutorialIsActivated");
		
		if (scopeTutorialPref == 1) {
			scopeTutorialIsActivated = true;
			scopeTutorialOn = false;
		} else {
			scopeTutorialIsActivated = false;
			// The tutorial is offered once the win count reaches winsUntilScopeTutorial and the
			// equipped gun does not own scope upgrade slot 0.
			if (playerStats.GetTotalWins () >= winsUntilScopeTutorial &&
				!scopeTutorialIsActivated &&
				GunsOwnedData [GetCurrentEquippedGunId (), SCOPE, 0] == 0)
				scopeTutorialOn = true;
		}

		InitMaxPowerForAllGuns ();
		InitMaxStabilityForAllGuns ();
		InitMaxZoomForAllGuns ();
		InitMaxFireRateForAllGuns ();
		InitMaxReloadTimeForAllGuns ();
		InitMaxCapacityForAllGuns ();
		
		// Skin ownership is rebuilt from the bonus prefs for gun ids 0–4 on every launch.
		for (int i=0; i<5; i++) {
			CheckNSetSkinsData (i);
		}
        // This is a separate counter from the SessionCount pref incremented earlier. Both rise by
        // one per launch.
        playerStats.SetTotalSessions(playerStats.GetTotalSessions() + 1);

		found = PlayerPrefs.HasKey ("gotAchvInMenu");
		
		if (!found) {
			PlayerPrefs.SetInt ("gotAchvInMenu", 0);
			// A value of -1 for the major and minor ids means no achievement is pending.
			PlayerPrefs.SetInt ("menuAchvMajorId", -1);
			PlayerPrefs.SetInt ("menuAchvMinorId", -1);
		}


		if (PlayerPrefs.GetInt("gotAchvInMenu") == 1) {	
		}

        PlayerPrefs.SetString("CurrSession_StartTime", System.DateTime.UtcNow.ToString());

		// This is computed last, after all owned-item data has been loaded.
		maxPlayerHealth = GetMaxPlayerHealth ();

	}

	/// <summary>
	/// The three skin slots are cleared first, so a bonus whose pref is no longer 1 is dropped.
	/// Slot index is the skin number minus one. For example, skin2BonusOn3 equal to 1 sets [3,
	/// SKIN, 1] to 1.
	/// </summary>
	public static void CheckNSetSkinsData(int _gunId)
	{
		GunsOwnedData [_gunId, SKIN, 0] = 0;
		GunsOwnedData [_gunId, SKIN, 1] = 0;
		GunsOwnedData [_gunId, SKIN, 2] = 0;

		if(PlayerPrefs.GetInt("skin3BonusOn"+_gunId)==1)
		{
			GunsOwnedData [_gunId, SKIN, 2] = 1;
		}
		if(PlayerPrefs.GetInt("skin2BonusOn"+_gunId)==1)
		{
			GunsOwnedData [_gunId, SKIN, 1] = 1;
		}
		if(PlayerPrefs.GetInt("skin1BonusOn"+_gunId)==1)
		{
			GunsOwnedData [_gunId, SKIN, 0] = 1;
		}
	}




	void Awake ()
	{
	}

	void FuseSDK_AdDidShow (int arg1, int arg2)
	{
	}

	void FuseSDK_AdFailedToDisplay ()
	{
		// Clears the in-progress flag when an ad could not be displayed.
		adBeingShown = false;
	}

	private void chillingoSetup ()
	{
		adAllowed = true;

		// Ads are allowed at once, and the age-verification path runs straight away during Start.
		OnAgeVerificationCriteriaMet ("From chillingoSetup()");

	}


	public void OnAgeVerificationCriteriaMet (string message)
	{
		adAllowed = true;
		
		initializeFlurry ();

		// This requires an active scene object tagged fbObj that carries FacebookBehaviourScript.
		// Otherwise the lookup yields null and GetComponent throws.
		fbObj = GameObject.FindGameObjectWithTag ("fbObj").GetComponent<FacebookBehaviourScript> ();
		fbObj.init ();

		UnityEngine.Debug.Log ("Play Game Services authentication onageverificationcriteriamet 2pl");

		if (PlayerPrefs.GetInt ("GCL") == 0) {
			// When the player is not signed in, the no-Game-Center flags are raised instead of
			// starting authentication. Authentication is only called when already signed in.
			if (!PlayGameServices.isSignedIn ()) {
				showNoGameCenter = true;
				showNoGCIcon = true;
			} else {
				PlayGameServices.authenticate ();
			}
		}
		PlayerPrefs.SetInt ("GCL", 1);


		
	}
	
	
	public static void TriggerNotificationDialog ()
	{

	}
	
	
	private void postAuthenticationStart ()
	{
		// The badge count is reset to zero at every launch.
		PlayerPrefs.SetInt ("SniperBadgeNumber", 0);

		if (Application.platform == RuntimePlatform.Android) {
			cancelNotificationAlarms ();
		}

		// The five notification slots are scheduled once per install. The SetNotif marker stops
		// them being scheduled again on later launches.
		if (PlayerPrefs.GetInt ("SetNotif") != 1) {
			for (int i = 0; i < 5; i++) {
				scheduleNotifications (i, "", "", 0);
			}
			PlayerPrefs.SetInt ("SetNotif", 1);
		}

		bool found = false;
		
		// Loads per-gun counters for guns 0–4, first writing 0 for any missing key so the arrays
		// never read an absent pref.
		for (int i=0; i<5; i++) {
			found = PlayerPrefs.HasKey ("numMatchesFovSS" +i);
			if (!found)
				PlayerPrefs.SetInt ("numMatchesFovSS" +i, 0); 
			numMatchesFovSS [i] = PlayerPrefs.GetInt ("numMatchesFovSS" +i); 

			found = PlayerPrefs.HasKey ("numMatchesStabilitySS" +i);
			if (!found)
				PlayerPrefs.SetInt ("numMatchesStabilitySS" +i, 0); 
			numMatchesStabilitySS [i] = PlayerPrefs.GetInt ("numMatchesStabilitySS" +i); 
		}

		found = PlayerPrefs.HasKey ("numMatchesWindDistance");
		if (!found)
			PlayerPrefs.SetInt ("numMatchesWindDistance", 0); 
		numMatchesWindDistance = PlayerPrefs.GetInt ("numMatchesWindDistance");
		
		logEvent ("GameLaunch");
	}
	
	
	/// <summary>
	/// If the player is not signed in, this only starts authentication. The leaderboard is not
	/// shown afterwards, so the caller must request it again.
	/// </summary>
	public static void showGameCenterLeaderboard ()
	{
				
		if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.showLeaderboard ("YOUR_WINS_LEADERBOARD_ID");
		} else {
			PlayGameServices.authenticate ();
		}
	}
	
	public static void showGameCenterAchievements ()
	{
		if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.showAchievements ();
		} else {
			PlayGameServices.authenticate ();
		}
	}

	public void postGameCenterLeaderboardScore_Wins (int _score)
	{		
		// Scores submitted while signed out are dropped, not queued.
		if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.submitScore ("YOUR_WINS_LEADERBOARD_ID", _score);
		}
	}

	public void postGameCenterLeaderboardScore_Kills (int _score)
	{	
	    if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.submitScore ("YOUR_KILLS_LEADERBOARD_ID", _score);
		}
	}
	
	public static void DrawQuad (Rect position, Color color)
	{
	}

    // === RATING ====
    private void ratingCallBack(string ret)
    {
            // Replies "1", "2" and "3" are stored as the RatingDialog state, and "3" also opens
            // the store's review page. Any other reply changes nothing.
            if (ret.Equals("1"))
                {
                    PlayerPrefs.SetInt("RatingDialog", 1);
                }
            else if (ret.Equals("2"))
                {
                    PlayerPrefs.SetInt("RatingDialog", 2);
            }
             else if (ret.Equals("3"))
                {
                    PlayerPrefs.SetInt("RatingDialog", 3);
                    Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_STORE_ID");
                }
    }




	
	
	
	
	
	private void InitializeBucket ()
	{
		// Thresholds are checked in rising order and each one overwrites the last, so the highest
		// tier reached wins. For example, level 8 with 300 games and 100 kills gets 3 from the
		// level check, then 4 from games > 250, and ends at 4.
		currMultiplayerlevel = 1;
		
		
		if (playerStats.GetTotalGamesPlayed () > 20)
			currMultiplayerlevel = 2;
		if (GetCurrentGunId () > GUN_SVD)
			currMultiplayerlevel = 2;
		if (purchaseDone == 1)
			currMultiplayerlevel = 2;
		if (noOfUpgrades > 3)
			currMultiplayerlevel = 2;
		
		
		if (achievements.levelNumber > 4)
			currMultiplayerlevel = 3;
		
		// Per-gun upgrade count: gun 0→3, 1→5, 2→7, 3→9, 4→12. Index upgradeSlots-1 is the gun's
		// last upgrade slot. The current gun id must be 0–4, otherwise upgradeSlots stays 0 and
		// index -1 throws.
		int upgradeSlots = 0;
		if (GetCurrentGunId () == GUN_AP)
			upgradeSlots = 3;
		if (GetCurrentGunId () == GUN_SSX)
			upgradeSlots = 5;
		if (GetCurrentGunId () == GUN_MM)
			upgradeSlots = 7;
		if (GetCurrentGunId () == GUN_WM)
			upgradeSlots = 9;
		if (GetCurrentGunId () == GUN_T7)
			upgradeSlots = 12;
		
		
		if (GunsOwnedData [GetCurrentGunId (), BARREL, upgradeSlots - 1] == 1 ||
			GunsOwnedData [GetCurrentGunId (), SCOPE, upgradeSlots - 1] == 1 || 
			GunsOwnedData [GetCurrentGunId (), BULLET, upgradeSlots - 1] == 1 ||
			GunsOwnedData [GetCurrentGunId (), CLIP, upgradeSlots - 1] == 1)
					currMultiplayerlevel = 3;
		
		
		if (playerStats.GetTotalGamesPlayed () > 80)
			currMultiplayerlevel = 3;
		
		
		if (achievements.levelNumber > 10)
			currMultiplayerlevel = 4;
		
		if (playerStats.GetTotalGamesPlayed () > 250)
			currMultiplayerlevel = 4;
		
		if (playerStats.GetTotalKills () > 150)
			currMultiplayerlevel = 4;
		
		if (achievements.levelNumber > 15)
			currMultiplayerlevel = 5;
		
		if (playerStats.GetTotalGamesPlayed () > 500)
			currMultiplayerlevel = 5;
		
		if (playerStats.GetTotalKills () > 300)
			currMultiplayerlevel = 5;
		
		if (achievements.levelNumber > 20)
			currMultiplayerlevel = 6;
		
		if (playerStats.GetTotalGamesPlayed () > 1000)
			currMultiplayerlevel = 6;
		
		if (playerStats.GetTotalKills () > 700)
			currMultiplayerlevel = 6;
		

		// The tier is persisted here, and Start reads it back into currMultiplayerlevel on the
		// next launch.
		PlayerPrefs.SetInt ("MultiplayerLevel", (int)currMultiplayerlevel);
		
	}


	public static void SetTotalCoins (int _value)
	{
		// The value is stored under ObscuredPrefs, cached in the static field and flagged as
		// changed, so the cache stays in step with storage.
		ObscuredPrefs.SetInt ("totalCoins", _value);
		totalCoins = _value;
		totalCoinsChanged = true;
	}

	public static void SetTotalCash (int _value)
	{
		ObscuredPrefs.SetInt ("totalCash", _value);
		totalCash = _value;
		totalCashChanged = true;
	}

	public static void SetTotalPills (int _value)
	{
		ObscuredPrefs.SetInt ("totalPills", _value);
		totalPillsChanged = true;
	}

	public static void SetTotalXP (int _value)
	{
		// Level and XP storage are updated by CheckLevelUp before totalXPChanged is raised.
		CheckLevelUp (_value);
		totalXPChanged = true;
	}

	private static void CheckLevelUp (int _value)
	{
		// At or beyond the second-to-last level, the call returns without storing any XP.
		if (achievements.levelNumber >= achievements.MAX_LEVEL_NUMBER - 1)
			return;

		int nextLevelXP = 0;
		// xpRequired holds a running total per level, so the cost of the current level is the
		// difference between neighbouring entries. For example, if entries 0 and 1 were 100 and
		// 250, level 1 would need 150 XP, and a value of 180 would store 30 and advance to level
		// 2.
		if (achievements.levelNumber > 0)
			nextLevelXP = xpRequired [achievements.levelNumber] - xpRequired [achievements.levelNumber - 1];
		else
			nextLevelXP = xpRequired [achievements.levelNumber];

		// Only one level is gained per call. Surplus XP beyond that level stays stored for the
		// next call.
		if (_value >= nextLevelXP) {
			if (achievements.levelNumber > 0)
				ObscuredPrefs.SetInt ("totalXP", (_value - (xpRequired [achievements.levelNumber] - xpRequired [achievements.levelNumber - 1])));
            else
                ObscuredPrefs.SetInt("totalXP", (_value - (xpRequired[achievements.levelNumber])));
			if (achievements.levelNumber < achievements.LevelNames.Length) {
				SetLevelUp (true);
				achievements.levelNumber += 1;
				// Both achievements.levelNumber and the levelNumber pref are updated, which keeps
				// GetLevelNumber in step with the in-memory level.
				PlayerPrefs.SetInt ("levelNumber", achievements.levelNumber);
			}
		} else {
			ObscuredPrefs.SetInt ("totalXP", _value);
		}
	}
	
	public static void SetLevelUp (bool _val)
	{
		achievements.SetLevelUp (true);
	}
	
	public static bool GetLevelUp ()
	{
		return achievements.GetLevelUp ();
	}


	public static void SetTotalThermalOwned (int _value)
	{
		ObscuredPrefs.SetInt ("totalThermalOwned", _value);
		totalThermalOwnedChanged = true;
	}

	
	public static int GetLevelNumber ()
	{
		return PlayerPrefs.GetInt ("levelNumber");
	}

	public static int GetTotalCoins ()
	{
		// Refreshes the static cache from ObscuredPrefs on each read.
		totalCoins = ObscuredPrefs.GetInt ("totalCoins");
		return ObscuredPrefs.GetInt ("totalCoins");
	}
	
	public static int GetTotalCash ()
	{
		totalCash = ObscuredPrefs.GetInt ("totalCash");
		return ObscuredPrefs.GetInt ("totalCash");
	}
}
