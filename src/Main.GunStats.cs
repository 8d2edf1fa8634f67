/*
 * Seeds, loads and saves the player's currency, tutorial flags and owned guns, armor, stances and
 * accessories in PlayerPrefs and ObscuredPrefs, and works out gun stats from base values plus
 * upgrades. The startup routine gives each missing key a default, then reads each inventory into
 * in-memory arrays; the matching Save methods write those arrays back under the same key names.
 * Update runs per-frame timers, achievements and the fuel panel. Each stat getter adds the
 * per-slot bonuses from newGetGunParameters for the owned slots to the base value in
 * GunDefaultValues, while each InitMax method adds every slot to give the ceiling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using ArabicSupport;
using Prime31;

public partial class Main : MonoBehaviour
{
    /// <summary>
    /// Reads straight from ObscuredPrefs with no cached field, so it returns the latest stored
    /// value. The startup routine sets this key to 5 when it is missing.
    /// </summary>
    public static int GetTotalPills()
    {
        return ObscuredPrefs.GetInt("totalPills");
    }

    /// <summary>
    /// The startup routine sets this key to 0 when it is missing.
    /// </summary>
    public static int GetTotalXP()
    {
        return ObscuredPrefs.GetInt("totalXP");
    }

    /// <summary>
    /// No code here gives this key a starting value.
    /// </summary>
    public static int GetTotalThermalOwned()
    {
        return ObscuredPrefs.GetInt("totalThermalOwned");
    }

    /// <summary>
    /// Levels are zero-based, and LevelUpdateXP needs at least 24 entries. As an example, with
    /// thresholds starting 100, 250, an _xp of 100 returns 0 and an _xp of 120 fails index 0 and
    /// returns 1.
    /// </summary>
    public static int GetLevelNumberFromXP(int _xp)
    {
        int totalLevels = 24;
        for (int i = 0; i < totalLevels; i++)
        {
            // Returns the first level whose XP threshold is at or above _xp. XP above all 24
            // thresholds falls through and returns the top level.
            if (_xp <= LevelUpdateXP[i])
                return i;
        }

        return totalLevels - 1;
    }

    public bool GetIsSinglePlayerOn()
    {
        return isSinglePlayer;
    }
    public void SetSinglePlayer(bool _val)
    {
        isSinglePlayer = _val;
    }
    /// <summary>
    /// gamePlayOn controls whether Update polls CheckMessageResponse, which it does only while
    /// gameplay is off.
    /// </summary>
    public void SetGamePlayOn(bool _val)
    {
        gamePlayOn = _val;
    }

    public bool GetGamePlayOn()
    {
        return gamePlayOn;
    }

    /// <summary>
    /// Startup routine that gives stored keys their defaults, sets the singleton and loads all
    /// inventories. Update also calls it in the editor whenever achievements is still null. Some
    /// prefs are written before the singleton check at the instance test, so a duplicate instance
    /// still writes them and runs the setup calls before it destroys itself.
    /// </summary>
    void TempFunctinoForDebugAndContinue()
    {
        testTim = new System.DateTime(1, 2, 2, 3, 0, 10);
        // The internet connection check is skipped on the macOS editor and player.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
        {
        }
        else
        {
            checkForInternetConnection();
        }
        chillingoSetup();


        bool haskey2 = false;
        bool haskey3 = false;



        // Each key follows the same pattern: write 0 if the key is absent, then read it into its
        // field. As a result the read never sees a missing key.
        haskey2 = PlayerPrefs.HasKey("userHelpMatchCount");
        if (!haskey2)
        {
            PlayerPrefs.SetInt("userHelpMatchCount", 0);
        }
        userHelpMatchCount = PlayerPrefs.GetInt("userHelpMatchCount");
        haskey3 = PlayerPrefs.HasKey("userHelpMatchCount66");
        if (!haskey3)
        {
            PlayerPrefs.SetInt("userHelpMatchCount66", 0);
        }
        userHelpMatchCount66 = PlayerPrefs.GetInt("userHelpMatchCount66");

        // This key is given a starting value here but is not read into a field.
        haskey2 = PlayerPrefs.HasKey("facebookconnected");
        if (!haskey2)
        {
            PlayerPrefs.SetInt("facebookconnected", 0);
        }

        haskey2 = PlayerPrefs.HasKey("currentAILevel");
        if (!haskey2)
        {
            PlayerPrefs.SetInt("currentAILevel", 0);
        }
        currentAILevel = PlayerPrefs.GetInt("currentAILevel");
        // This key is never given a starting value, and PlayerPrefs.GetInt returns 0 for a missing
        // key. That 0 is raised to 1, so the multiplayer level starts at 1.
        currMultiplayerlevel = (uint)PlayerPrefs.GetInt("MultiplayerLevel");
        if (currMultiplayerlevel == 0)
            currMultiplayerlevel = 1;


        // This key has no starting value either, so a missing key reads as 0.
        purchaseDone = PlayerPrefs.GetInt("PurchaseDone");

        float scrWidth = Screen.width;
        float scrHeight = Screen.height;
        // Classifies the screen by width over height. For example, 1024x768 gives 1.33 and maps to
        // _IPAD, 960x640 gives 1.5 and maps to _IPHONE4S, and 1136x640 gives 1.78 and maps to
        // _IPHONE5. A portrait screen gives a ratio below 1 and maps to _IPAD.
        float aspRat = scrWidth / scrHeight;

        if (aspRat < 1.4f)
        {
            deviceAspectRatio = _IPAD;
        }
        else if (aspRat < 1.6f)
        {
            deviceAspectRatio = _IPHONE4S;
        }
        else
        {
            deviceAspectRatio = _IPHONE5;
        }

        // haskey2 is captured before the key is written, so on a first run it stays false. The
        // platform branch below relies on it, so nothing may reassign haskey2 in between.
        haskey2 = PlayerPrefs.HasKey("tutorialOn");
        if (!haskey2)
        {
            // first time - > tutorial playing
            PlayerPrefs.SetInt("tutorialOn", 0);
            PlayerPrefs.SetInt("tutorialOn", 0);
        }

        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {

        }
        else
        {
            // On devices the tutorial runs only when the tutorialOn key was absent at startup. In
            // the editor both tutorial flags keep whatever values they already held.
            if (!haskey2)
            {
                tutorialOn = true;
                tutorialFirstPlayOn = true;
            }
            else
            {
                tutorialOn = false;
                tutorialFirstPlayOn = false;
            }
        }

        haskey2 = PlayerPrefs.HasKey("windDistancetutorialOn");

        if (!haskey2)
        {
            PlayerPrefs.SetInt("windDistancetutorialOn", 0);
            windDistancetutorialOn = false;
        }
        // Only a stored value of exactly 1 turns the wind-distance tutorial on. The value 0
        // written on a first run leaves it off.
        int wdtutOn = PlayerPrefs.GetInt("windDistancetutorialOn");
        if (wdtutOn == 1)
            windDistancetutorialOn = true;
        else
            windDistancetutorialOn = false;
        // Keeps the device screen from dimming or locking while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;



        // Singleton guard. A second instance destroys its own GameObject and returns, so it skips
        // every step below. The first instance registers itself and survives scene loads through
        // DontDestroyOnLoad.
        if (instance)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(instance); //prevent main scripts from being destroyed
        }

        // Both styles load the "trebuc" font from Resources. A missing asset leaves the font
        // unset.
        smallTextStyle = new GUIStyle();
        smallTextStyle.font = (Font)Resources.Load("trebuc");
        smallTextStyle.fontSize = 25;
        smallTextStyle.alignment = TextAnchor.MiddleCenter;
        smallTextStyle.wordWrap = true;
        smallTextStyle.normal.textColor = Color.white;

        buttonStyle = new GUIStyle();
        buttonStyle.font = (Font)Resources.Load("trebuc");
        buttonStyle.fontSize = 45;
        buttonStyle.alignment = TextAnchor.MiddleCenter;
        buttonStyle.wordWrap = true;
        // buttonTexture is used as the background for both the normal and the pressed state.
        // DrawTextureAsButton takes its size from the normal background.
        buttonStyle.normal.background = buttonTexture;
        buttonStyle.normal.textColor = Color.black;
        buttonStyle.active.background = buttonTexture;
        buttonStyle.active.textColor = Color.blue;

        // Holds one slot for each possible player, up to MAX_PLAYERS.
        participants = new string[MAX_PLAYERS];

        // "Gun1BarrelUpgrade0" marks the first run for guns. When it is absent,
        // InitializeGunsOwnedData writes all 300 upgrade keys (5 guns x 5 parts x 12 slots) plus
        // the ownership and id keys. LoadGunsOwnedData runs in either case.
        haskey2 = PlayerPrefs.HasKey("Gun1BarrelUpgrade0");
        if (!haskey2)
        {
            InitializeGunsOwnedData();
        }
        LoadGunsOwnedData();

        // The array is allocated before loading. NUM_HEALTH_UPGRADES must not exceed 10, and the
        // HEAD, BODY and HAND column constants must be below 3.
        ArmorOwnedData = new int[10, 3];
        haskey2 = PlayerPrefs.HasKey("ArmorHeadUpgrade0");
        if (!haskey2)
        {
            InitializeArmorOwnedData();
        }
        LoadArmorOwnedData();

        // StanceStand marks the first run for stances, and AccessoryThermal does the same for
        // accessories.
        haskey2 = PlayerPrefs.HasKey("StanceStand");
        if (!haskey2)
        {
            InitializeStanceOwnedData();
        }
        LoadStanceOwnedData();

        haskey2 = PlayerPrefs.HasKey("AccessoryThermal");
        if (!haskey2)
        {
            InitializeAccessoriesOwnedData();
        }
        LoadAccessoriesOwnedData();

        // The two new textures are replaced at once by the loaded "fbempty" asset. The `as` cast
        // gives null if the asset is missing or is not a Texture2D.
        player_profile_pic = new Texture2D(300, 300);
        opponent_profile_pic = new Texture2D(300, 300);
        player_profile_pic = Resources.Load("fbempty", typeof(Texture2D)) as Texture2D;
        opponent_profile_pic = Resources.Load("fbempty", typeof(Texture2D)) as Texture2D;

        // ResetOpponentOwnedData runs before OpponentArmorOwnedData is allocated on the next line.
        ResetOpponentOwnedData();

        OpponentArmorOwnedData = new int[10, 3];
        // The int overload of Random.Range excludes its upper bound, so the result is between 0
        // and 6.
        player_Index = Random.Range(0, 7);

        playerList = new List<GPGMultiplayerParticipant>();

        playerStats = new PlayerStats();
        playerStats.Initialize();

        achvRef = new achvScript();
        achvRef.Initialize();
        // The reset runs after both playerStats and achvRef are initialized, so it acts on a fully
        // set-up stats object.
        if (RESET_ALL)
        {
            playerStats.Reset();
        }

        achievements = new Achievements();
        achievements.Initialize();

        // When no quit-time fuel data exists yet, it is stored first so that checkFuelTimer has
        // values to read.
        haskey2 = PlayerPrefs.HasKey("OnQuitFuelDay");
        if (!haskey2)
        {
            storeFuelParametersOnExit();
        }
        checkFuelTimer();
        if (!ObscuredPrefs.HasKey("totalXP"))
        {
            ObscuredPrefs.SetInt("totalXP", 0);
        }

        // The coin balance starts at 10500 on a first run. It is also reset to 10500 whenever
        // tutorialOn is true, which on devices happens only on a first run.
        if (!ObscuredPrefs.HasKey("totalCoins"))
        {
            ObscuredPrefs.SetInt("totalCoins", 10500);
        }
        if (tutorialOn)
        {
            ObscuredPrefs.SetInt("totalCoins", 10500);
        }
        totalCoins = ObscuredPrefs.GetInt("totalCoins");

        if (!ObscuredPrefs.HasKey("totalCash"))
        {
            ObscuredPrefs.SetInt("totalCash", 50);
        }
        totalCash = ObscuredPrefs.GetInt("totalCash");

        if (!ObscuredPrefs.HasKey("totalPills"))
        {
            ObscuredPrefs.SetInt("totalPills", 5);
        }

        // This block runs after the coin and pill defaults, so RESET_ALL wins: coins become 800
        // and pills 5 whatever was stored before.
        if (RESET_ALL)
        {
            ObscuredPrefs.SetInt("totalCoins", 800);
            totalCoins = ObscuredPrefs.GetInt("totalCoins");
            ObscuredPrefs.SetInt("totalPills", 5);
        }

        UpgradeTimers.LoadObjects();
        // In either editor the server status is forced to true, with no check.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            playerServerStatus = true;
        }
        SetAreasForTesting();
    }

    /// <summary>
    /// Order each frame: an editor-only re-run of the startup routine, message polling when not in
    /// gameplay, the match timer, achievement updates, the fuel panel, and then the running time.
    /// </summary>
    void Update()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (achievements == null)
            {
                _debugInit = false;
                TempFunctinoForDebugAndContinue();
            }
        }
        updateNotifications();
        if (!gamePlayOn)
            CheckMessageResponse();

        // Adds elapsed seconds only while commonMatchTimerOn is set. The counter is never reset
        // here.
        if (commonMatchTimerOn)
            commonMatchTimerCounter += Time.deltaTime;

        if (achievements != null)
            achievements.Update();
        if (menuAchievements != null)
            menuAchievements.Update();

        updateFuelPanel();
        // Adds Time.deltaTime, which is in seconds, on every frame the game is not paused.
        if (!gamePaused)
            totalMinsFromStart += Time.deltaTime;
    }

    /// <summary>
    /// Coroutine that must be started with StartCoroutine. After the delay it calls
    /// achievements.Update with no null check, unlike Update, so achievements must already exist by
    /// then.
    /// </summary>
    IEnumerator updateAchievementsNFuel(float _delayVal)
    {
        yield return new WaitForSeconds(_delayVal);
        achievements.Update();
        updateFuelPanel();
    }

    void updateNotifications()
    {

    }

    /// <summary>
    /// Key format is "Gun" + gun index + part name + "Upgrade" + slot; for example gun 2, part
    /// Clip, slot 4 gives "Gun2ClipUpgrade4". A part's position in gunParts is the second index of
    /// GunsOwnedData, so the part constants used elsewhere must follow the same order.
    /// </summary>
    public void SaveGunsOwnedData()
    {
        string[] gunParts = { "Barrel", "Scope", "Bullet", "Clip", "Skin" };
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 12; k++)
                {
                    PlayerPrefs.SetInt("Gun" + i + gunParts[j] + "Upgrade" + k, GunsOwnedData[i, j, k]);
                }
            }
        }
    }

    /// <summary>
    /// Clears every upgrade slot, marks only gun 0 as owned, and stores the current values of
    /// currentGunId and currentEquippedGunId as they are.
    /// </summary>
    public void InitializeGunsOwnedData()
    {
        string[] gunParts = { "Barrel", "Scope", "Bullet", "Clip", "Skin" };
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 12; k++)
                {
                    PlayerPrefs.SetInt("Gun" + i + gunParts[j] + "Upgrade" + k, 0);
                }
            }
        }
        PlayerPrefs.SetInt("GunsOwned0", 1);
        PlayerPrefs.SetInt("GunsOwned1", 0);
        PlayerPrefs.SetInt("GunsOwned2", 0);
        PlayerPrefs.SetInt("GunsOwned3", 0);
        PlayerPrefs.SetInt("GunsOwned4", 0);

        PlayerPrefs.SetInt("currentGunId", currentGunId);
        PlayerPrefs.SetInt("currentEquippedGunId", currentEquippedGunId);
    }

    /// <summary>
    /// With RESET_ALL set, all gun keys are cleared before reading. GUN_AP is always owned whatever
    /// "GunsOwned0" holds, while the other four guns follow their stored keys.
    /// </summary>
    public void LoadGunsOwnedData()
    {
        if (RESET_ALL)
        {
            InitializeGunsOwnedData();
        }
        string[] gunParts = { "Barrel", "Scope", "Bullet", "Clip", "Skin" };
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 12; k++)
                {
                    GunsOwnedData[i, j, k] = PlayerPrefs.GetInt("Gun" + i + gunParts[j] + "Upgrade" + k);
                }
            }
        }
        GunsOwned[GUN_AP] = 1;
        GunsOwned[GUN_SSX] = PlayerPrefs.GetInt("GunsOwned1");
        GunsOwned[GUN_MM] = PlayerPrefs.GetInt("GunsOwned2");
        GunsOwned[GUN_WM] = PlayerPrefs.GetInt("GunsOwned3");
        GunsOwned[GUN_T7] = PlayerPrefs.GetInt("GunsOwned4");
        currentGunId = PlayerPrefs.GetInt("currentGunId");
        currentEquippedGunId = PlayerPrefs.GetInt("currentEquippedGunId");
    }

    /// <summary>
    /// Writes three keys for each armor slot. The "Limbs" key feeds the HAND_UPGRADE column when
    /// loaded.
    /// </summary>
    public void InitializeArmorOwnedData()
    {
        for (int i = 0; i < NUM_HEALTH_UPGRADES; i++)
        {
            PlayerPrefs.SetInt("ArmorHeadUpgrade" + i, 0);
            PlayerPrefs.SetInt("ArmorBodyUpgrade" + i, 0);
            PlayerPrefs.SetInt("ArmorLimbsUpgrade" + i, 0);
        }
    }

    public void LoadArmorOwnedData()
    {
        if (RESET_ALL)
        {
            InitializeArmorOwnedData();
        }
        for (int i = 0; i < NUM_HEALTH_UPGRADES; i++)
        {
            ArmorOwnedData[i, HEAD_UPGRADE] = PlayerPrefs.GetInt("ArmorHeadUpgrade" + i);
            ArmorOwnedData[i, BODY_UPGRADE] = PlayerPrefs.GetInt("ArmorBodyUpgrade" + i);
            ArmorOwnedData[i, HAND_UPGRADE] = PlayerPrefs.GetInt("ArmorLimbsUpgrade" + i);
        }
    }

    public void SaveArmorOwnedData()
    {
        for (int i = 0; i < NUM_HEALTH_UPGRADES; i++)
        {
            PlayerPrefs.SetInt("ArmorHeadUpgrade" + i, ArmorOwnedData[i, HEAD_UPGRADE]);
            PlayerPrefs.SetInt("ArmorBodyUpgrade" + i, ArmorOwnedData[i, BODY_UPGRADE]);
            PlayerPrefs.SetInt("ArmorLimbsUpgrade" + i, ArmorOwnedData[i, HAND_UPGRADE]);
        }
    }

    void InitializeStanceOwnedData()
    {
        PlayerPrefs.SetInt("StanceStand", 1);
        PlayerPrefs.SetInt("crouchStanceOn", 0);
        PlayerPrefs.SetInt("proneStanceOn", 0);
    }

    /// <summary>
    /// Stand is always owned. The StanceStand key is written but never read back; it serves only as
    /// the first-run marker.
    /// </summary>
    void LoadStanceOwnedData()
    {
        if (RESET_ALL)
            InitializeStanceOwnedData();

        StanceOwned[STANCE_STAND] = 1;
        StanceOwned[STANCE_CROUCH] = PlayerPrefs.GetInt("crouchStanceOn");
        StanceOwned[STANCE_PRONE] = PlayerPrefs.GetInt("proneStanceOn");
    }

    public void SaveStanceOwnedData()
    {
        PlayerPrefs.SetInt("StanceStand", StanceOwned[STANCE_STAND]);
        PlayerPrefs.SetInt("crouchStanceOn", StanceOwned[STANCE_CROUCH]);
        PlayerPrefs.SetInt("proneStanceOn", StanceOwned[STANCE_PRONE]);
    }

    void InitializeAccessoriesOwnedData()
    {
        PlayerPrefs.SetInt("AccessoryThermal", 0);
        PlayerPrefs.SetInt("AccessoryIntel", 0);
        PlayerPrefs.SetInt("AccessorySpotter", 0);

    }

    /// <summary>
    /// intelOn and spotterOn are only ever set to true here, never cleared, and only a stored value
    /// of exactly 1 sets them. Thermal ownership sets no flag.
    /// </summary>
    void LoadAccessoriesOwnedData()
    {
        if (RESET_ALL)
            InitializeAccessoriesOwnedData();

        AccessoriesOwned[0] = PlayerPrefs.GetInt("AccessoryThermal");
        AccessoriesOwned[1] = PlayerPrefs.GetInt("AccessoryIntel");
        AccessoriesOwned[2] = PlayerPrefs.GetInt("AccessorySpotter");

        if (AccessoriesOwned[1] == 1)
            intelOn = true;
        if (AccessoriesOwned[2] == 1)
            spotterOn = true;
    }

    public void SaveAccessoriesOwnedData()
    {
        PlayerPrefs.SetInt("AccessoryThermal", AccessoriesOwned[0]);
        PlayerPrefs.SetInt("AccessoryIntel", AccessoriesOwned[1]);
        PlayerPrefs.SetInt("AccessorySpotter", AccessoriesOwned[2]);
    }

	/// <summary>
	/// Scales the width by widthFactor and keeps the texture's aspect ratio. For example, a 200x100
	/// texture with widthFactor 1.5 is drawn at 300x150. Mathf.Floor returns a float, so the ratio
	/// uses float division rather than integer division.
	/// </summary>
	public void DrawTexture(float x, float y, Texture2D _tex)
    {
        float textWidth = _tex.width * widthFactor;
        float pAspRat = (Mathf.Floor(_tex.height)) / (Mathf.Floor(_tex.width));
        float textHeight = textWidth * pAspRat;
        GUI.DrawTexture(new Rect(x, y, textWidth, textHeight), _tex);// Texture instead of image
    }

    /// <summary>
    /// Same scaling, but with the size passed in. For example, 400x100 with widthFactor 0.5 draws
    /// at 200x50. A _textureWidth of 0 gives a ratio that is not a finite number.
    /// </summary>
    public void DrawTextureWidthHeight(float x, float y, float _textureWidth, float _textureHeight, Texture2D _tex)
    {
        float textWidth = _textureWidth * widthFactor;
        float pAspRat = _textureHeight / _textureWidth;
        float textHeight = textWidth * pAspRat;
        GUI.DrawTexture(new Rect(x, y, textWidth, textHeight), _tex);// Texture instead of image
    }

    /// <summary>
    /// Returns true only on the GUI pass in which the button is clicked. Like all GUI calls, it
    /// must run inside OnGUI.
    /// </summary>
    public bool DrawTextureWidthHeightAsButton(float x, float y, float _textureWidth, float _textureHeight, string _text, GUIStyle _style)
    {
        
        float textWidth = _textureWidth * widthFactor;
        float pAspRat = (_textureHeight) / (_textureWidth);
        float textHeight = textWidth * pAspRat;
        if (GUI.Button(new Rect(x, y, textWidth, textHeight), _text, _style))
            return true;

        return false;
    }

    /// <summary>
    /// The size comes from the style's normal background, which must not be null.
    /// </summary>
    public bool DrawTextureAsButton(float x, float y, string _text, GUIStyle _style)
    {
        float textWidth = _style.normal.background.width * widthFactor;
        float pAspRat = (Mathf.Floor(_style.normal.background.height)) / (Mathf.Floor(_style.normal.background.width));
        float textHeight = textWidth * pAspRat;
        if (GUI.Button(new Rect(x, y, textWidth, textHeight), _text, _style))
            return true;
        
        return false;
    }
    
    /// <summary>
    /// Adds every clip slot's capacity, owned or not, to give each gun's maximum. For example, a
    /// base of 5 with three slots of +2 gives 11. The int cast drops any fraction.
    /// </summary>
    public void InitMaxCapacityForAllGuns()
    {
        for (int j = 0; j < 5; j++)
        {
            float currCap = GunDefaultValues[j, CAPACITY];
            int index = 0;
            if (j == GUN_AP)
                index = 3;
            else if (j == GUN_SSX)
                index = 5;
            else if (j == GUN_MM)
                index = 7;
            else if (j == GUN_WM)
                index = 9;
            else if (j == GUN_T7)
                index = 12;
            for (int i = 0; i < index; i++)
            {
                currCap += newGetGunParameters(j, CLIP, i, CAPACITY);
            }
            GunMaxCapacityVal[j] = (int)currCap;
        }
    }

    /// <summary>
    /// Ownership is read directly from the saved PlayerPrefs keys, not from GunsOwnedData, so
    /// upgrades that have not been saved do not count. An unknown id matches no branch, leaves
    /// index at 0, and returns the base value alone.
    /// </summary>
    public float GetCapacity(int _gunId)
    {
        float currCap = GunDefaultValues[_gunId, CAPACITY];
        int index = 0;
        if (_gunId == GUN_AP)
            index = 3;
        else if (_gunId == GUN_SSX)
            index = 5;
        else if (_gunId == GUN_MM)
            index = 7;
        else if (_gunId == GUN_WM)
            index = 9;
        else if (_gunId == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (PlayerPrefs.GetInt("Gun" + _gunId + "ClipUpgrade" + i) == 1)
                currCap += newGetGunParameters(_gunId, CLIP, i, CAPACITY);
        }
        return currCap;
    }

    /// <summary>
    /// Ownership comes from OpponentGunsOwnedData, indexed by part and then slot, with no gun
    /// dimension.
    /// </summary>
    public float GetOpponentCapacity()
    {
        float currCap = GunDefaultValues[opponentSelectedGunId, CAPACITY];
        int index = 0;
        // The slot count here comes from GetCurrentGunId(), while the base value and the per-slot
        // values come from opponentSelectedGunId. If these ids differ, the loop length and the
        // values come from different guns.
        if (GetCurrentGunId() == GUN_AP)
            index = 3;
        else if (GetCurrentGunId() == GUN_SSX)
            index = 5;
        else if (GetCurrentGunId() == GUN_MM)
            index = 7;
        else if (GetCurrentGunId() == GUN_WM)
            index = 9;
        else if (GetCurrentGunId() == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (OpponentGunsOwnedData[CLIP, i] == 1)
                currCap += newGetGunParameters(opponentSelectedGunId, CLIP, i, CAPACITY);
        }
        return currCap;
    }

    /// <summary>
    /// Adds every clip slot's reload-time value to the base, whatever its sign, to give each gun's
    /// full-upgrade reload time.
    /// </summary>
    public void InitMaxReloadTimeForAllGuns()
    {
        for (int j = 0; j < 5; j++)
        {

            float currReloadTime = GunDefaultValues[j, RELOAD_TIME];
            float clipBonus = 0;
            int index = 0;
            if (j == GUN_AP)
                index = 3;
            else if (j == GUN_SSX)
                index = 5;
            else if (j == GUN_MM)
                index = 7;
            else if (j == GUN_WM)
                index = 9;
            else if (j == GUN_T7)
                index = 12;
            for (int i = 0; i < index; i++)
            {

                clipBonus += newGetGunParameters(j, CLIP, i, RELOAD_TIME);
            }
            currReloadTime += clipBonus;
            GunMaxReloadTimeVal[j] = currReloadTime;
        }
    }

    /// <summary>
    /// Unlike GetCapacity, ownership here comes from the in-memory GunsOwnedData array.
    /// </summary>
    public float GetReloadTime(int _gunId)
    {
        float currReloadTime = GunDefaultValues[_gunId, RELOAD_TIME];
        float clipBonus = 0;
        int index = 0;
        if (_gunId == GUN_AP)
            index = 3;
        else if (_gunId == GUN_SSX)
            index = 5;
        else if (_gunId == GUN_MM)
            index = 7;
        else if (_gunId == GUN_WM)
            index = 9;
        else if (_gunId == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (GunsOwnedData[_gunId, CLIP, i] == 1)
                clipBonus += newGetGunParameters(_gunId, CLIP, i, RELOAD_TIME);
        }
        currReloadTime += clipBonus;
        return currReloadTime;
    }

    /// <summary>
    /// Takes the base value from opponentSelectedGunId and the slot count from GetCurrentGunId(),
    /// in the same way as GetOpponentCapacity.
    /// </summary>
    public float GetOpponentReloadTime()
    {
        float currReloadTime = GunDefaultValues[opponentSelectedGunId, RELOAD_TIME];
        float clipBonus = 0;
        int index = 0;
        if (GetCurrentGunId() == GUN_AP)
            index = 3;
        else if (GetCurrentGunId() == GUN_SSX)
            index = 5;
        else if (GetCurrentGunId() == GUN_MM)
            index = 7;
        else if (GetCurrentGunId() == GUN_WM)
            index = 9;
        else if (GetCurrentGunId() == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (OpponentGunsOwnedData[CLIP, i] == 1)
                clipBonus += newGetGunParameters(opponentSelectedGunId, CLIP, i, RELOAD_TIME);
        }
        currReloadTime += clipBonus;
        return currReloadTime;
    }

    /// <summary>
    /// Adds every clip slot's fire-rate value to give each gun's full-upgrade fire rate.
    /// </summary>
    public void InitMaxFireRateForAllGuns()
    {
        for (int j = 0; j < 5; j++)
        {
            float currFireRate = GunDefaultValues[j, FIRE_RATE];
            float clipBonus = 0;
            int index = 0;
            if (j == GUN_AP)
                index = 3;
            else if (j == GUN_SSX)
                index = 5;
            else if (j == GUN_MM)
                index = 7;
            else if (j == GUN_WM)
                index = 9;
            else if (j == GUN_T7)
                index = 12;
            for (int i = 0; i < index; i++)
            {
                clipBonus += newGetGunParameters(j, CLIP, i, FIRE_RATE);
            }
            currFireRate += clipBonus;
            GunMaxFireRateVal[j] = currFireRate;
        }
    }

    /// <summary>
    /// Only clip slots marked 1 in GunsOwnedData add their fire-rate bonus.
    /// </summary>
    public float GetFireRate(int _gunId)
    {
        float currFireRate = GunDefaultValues[_gunId, FIRE_RATE];
        float clipBonus = 0;
        int index = 0;
        if (_gunId == GUN_AP)
            index = 3;
        else if (_gunId == GUN_SSX)
            index = 5;
        else if (_gunId == GUN_MM)
            index = 7;
        else if (_gunId == GUN_WM)
            index = 9;
        else if (_gunId == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (GunsOwnedData[_gunId, CLIP, i] == 1)
                clipBonus += newGetGunParameters(_gunId, CLIP, i, FIRE_RATE);
        }
        currFireRate += clipBonus;
        return currFireRate;
    }


    /// <summary>
    /// Uses the opponent's ownership flags for clip slots, with the slot count again taken from the
    /// player's current gun.
    /// </summary>
    public float GetOpponentFireRate()
    {
        float currFireRate = GunDefaultValues[opponentSelectedGunId, FIRE_RATE];
        float clipBonus = 0;
        int index = 0;
        if (GetCurrentGunId() == GUN_AP)
            index = 3;
        else if (GetCurrentGunId() == GUN_SSX)
            index = 5;
        else if (GetCurrentGunId() == GUN_MM)
            index = 7;
        else if (GetCurrentGunId() == GUN_WM)
            index = 9;
        else if (GetCurrentGunId() == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (OpponentGunsOwnedData[CLIP, i] == 1)
                clipBonus += newGetGunParameters(opponentSelectedGunId, CLIP, i, FIRE_RATE);
        }
        currFireRate += clipBonus;
        return currFireRate;
    }

    /// <summary>
    /// Both barrel and bullet slots add power. Each slot value is floored before summing, so two
    /// slots of 2.7 add 4, not 5.
    /// </summary>
    public void InitMaxPowerForAllGuns()
    {
        for (int j = 0; j < 5; j++)
        {
            int currPower = Mathf.FloorToInt(GunDefaultValues[j, POWER]);
            int barrelBonus = 0, bulletBonus = 0;
            int index = 0;
            if (j == GUN_AP)
                index = 3;
            else if (j == GUN_SSX)
                index = 5;
            else if (j == GUN_MM)
                index = 7;
            else if (j == GUN_WM)
                index = 9;
            else if (j == GUN_T7)
                index = 12;
            for (int i = 0; i < index; i++)
            {
                barrelBonus += Mathf.FloorToInt(newGetGunParameters(j, BARREL, i, POWER));
            }
            for (int i = 0; i < index; i++)
            {
                bulletBonus += Mathf.FloorToInt(newGetGunParameters(j, BULLET, i, POWER));
            }
            currPower += barrelBonus + bulletBonus;
            GunMaxPowerVal[j] = currPower;
        }
    }

    /// <summary>
    /// Floors the base value and each owned barrel and bullet bonus separately, as the maximum
    /// does, so the result never exceeds GunMaxPowerVal for the same gun when bonuses are
    /// non-negative.
    /// </summary>
    public int GetPower(int _gunId)
    {
        int currPower = Mathf.FloorToInt(GunDefaultValues[_gunId, POWER]);
        int barrelBonus = 0, bulletBonus = 0;
        int index = 0;
        if (_gunId == GUN_AP)
            index = 3;
        else if (_gunId == GUN_SSX)
            index = 5;
        else if (_gunId == GUN_MM)
            index = 7;
        else if (_gunId == GUN_WM)
            index = 9;
        else if (_gunId == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (GunsOwnedData[_gunId, BARREL, i] == 1)
                barrelBonus += Mathf.FloorToInt(newGetGunParameters(_gunId, BARREL, i, POWER));
        }
        for (int i = 0; i < index; i++)
        {
            if (GunsOwnedData[_gunId, BULLET, i] == 1)
                bulletBonus += Mathf.FloorToInt(newGetGunParameters(_gunId, BULLET, i, POWER));
        }
        currPower += barrelBonus + bulletBonus;
        return currPower;
    }

    /// <summary>
    /// Uses the barrel and bullet flags from OpponentGunsOwnedData, with the opponent's gun for
    /// values and the player's current gun for the slot count.
    /// </summary>
    public int GetOpponentPower()
    {
        int currPower = Mathf.FloorToInt(GunDefaultValues[opponentSelectedGunId, POWER]);
        int barrelBonus = 0, bulletBonus = 0;
        int index = 0;
        if (GetCurrentGunId() == GUN_AP)
            index = 3;
        else if (GetCurrentGunId() == GUN_SSX)
            index = 5;
        else if (GetCurrentGunId() == GUN_MM)
            index = 7;
        else if (GetCurrentGunId() == GUN_WM)
            index = 9;
        else if (GetCurrentGunId() == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (OpponentGunsOwnedData[BARREL, i] == 1)
                barrelBonus += Mathf.FloorToInt(newGetGunParameters(opponentSelectedGunId, BARREL, i, POWER));
        }
        for (int i = 0; i < index; i++)
        {
            if (OpponentGunsOwnedData[BULLET, i] == 1)
                bulletBonus += Mathf.FloorToInt(newGetGunParameters(opponentSelectedGunId, BULLET, i, POWER));
        }
        currPower += barrelBonus + bulletBonus;
        return currPower;
    }

    /// <summary>
    /// Stability bonuses come from barrel and scope slots, each floored to an int before it is
    /// added.
    /// </summary>
    public void InitMaxStabilityForAllGuns()
    {
        for (int j = 0; j < 5; j++)
        {
            int currStab = Mathf.FloorToInt(GunDefaultValues[j, STABILTY]);
            int barrelBonus = 0;
            int scopeBonus = 0;
            int index = 0;
            if (j == GUN_AP)
                index = 3;
            else if (j == GUN_SSX)
                index = 5;
            else if (j == GUN_MM)
                index = 7;
            else if (j == GUN_WM)
                index = 9;
            else if (j == GUN_T7)
                index = 12;

            for (int i = 0; i < index; i++)
            {
                barrelBonus += Mathf.FloorToInt(newGetGunParameters(j, BARREL, i, STABILTY));
            }
            for (int i = 0; i < index; i++)
            {
                scopeBonus += Mathf.FloorToInt(newGetGunParameters(j, SCOPE, i, STABILTY));
            }
            currStab += barrelBonus + scopeBonus;
            GunMaxStabilityVal[j] = currStab;
        }
    }

    /// <summary>
    /// Adds only the owned barrel and scope slots from GunsOwnedData, flooring each bonus in the
    /// same way as the maximum.
    /// </summary>
    public int GetStability(int _gunId)
    {
        int currStab = Mathf.FloorToInt(GunDefaultValues[_gunId, STABILTY]);
        int barrelBonus = 0, scopeBonus = 0;
        int index = 0;
        if (_gunId == GUN_AP)
            index = 3;
        else if (_gunId == GUN_SSX)
            index = 5;
        else if (_gunId == GUN_MM)
            index = 7;
        else if (_gunId == GUN_WM)
            index = 9;
        else if (_gunId == GUN_T7)
            index = 12;
        for (int i = 0; i < index; i++)
        {
            if (GunsOwnedData[_gunId, BARREL, i] == 1)
                barrelBonus += Mathf.FloorToInt(newGetGunParameters(_gunId, BARREL, i, STABILTY));
        }
        for (int i = 0; i < index; i++)
        {
            if (GunsOwnedData[_gunId, SCOPE, i] == 1)
                scopeBonus += Mathf.FloorToInt(newGetGunParameters(_gunId, SCOPE, i, STABILTY));
        }
        currStab += barrelBonus + scopeBonus;
        return currStab;
    }

    /// <summary>
    /// Zoom stays a float. Every scope slot's zoom value is added without flooring.
    /// </summary>
    public void InitMaxZoomForAllGuns()
    {
        for (int j = 0; j < 5; j++)
        {
            float currZoom = GunDefaultValues[j, ZOOM];
            float scopeBonus = 0;
            int index = 0;
            if (j == GUN_AP)
                index = 3;
            else if (j == GUN_SSX)
                index = 5;
            else if (j == GUN_MM)
                index = 7;
            else if (j == GUN_WM)
                index = 9;
            else if (j == GUN_T7)
                index = 12;
            for (int i = 0; i < index; i++)
            {
                scopeBonus += newGetGunParameters(j, SCOPE, i, ZOOM);
            }
            currZoom += scopeBonus;
            GunMaxZoomVal[j] = currZoom;
        }
    }
}
