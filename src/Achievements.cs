/*
 * Runs a three-tier mission ladder (one-, two- and three-star) in which each tier works through
 * its ids strictly in order, tracked by oneStarCurrentCounter, twoStarCurrentCounter and
 * threeStarCurrentCounter. UpdateAchievement takes progress reports and either counts events or
 * reads lifetime totals from Main.playerStats, then calls SetAchievement once a goal is reached.
 * SetAchievement advances the tier counter, saves it to PlayerPrefs and queues an entry that
 * DisplayAchievementNow animates as a sliding banner, one step per call. Initialize must run
 * before SetAchievement, since it loads saved state and creates the queues, and
 * IncrementAchievement reopens each tier and refreshes currentAchievementsList, the snapshot that
 * the text and counter-string getters read. While SWITCH_OFF_ACHIEVEMENT is true, most methods
 * return a placeholder or do nothing.
 */
using UnityEngine;
using System.Collections;

public class Achievements
{
    #region "One Star Achievements section"
    /// <summary>
    /// When true, the public entry points return at once: getters give 0 or a single space, and the
    /// update methods change nothing. Initialize still fills the rank name tables before it checks
    /// this flag. Nothing in this class assigns it again after its initializer.
    /// </summary>
    private bool SWITCH_OFF_ACHIEVEMENT = true;

    /// <summary>
    /// Public one-star mission ids, 0 to 37, used as indexes into oneStarAchivementString,
    /// oneStarAchivementDone and oneStarAchivementCounters. The number in a name is not always the
    /// goal the code checks: UpdateAchievement unlocks ACHV_TOTAL_5_KILLS at 10 total kills and
    /// ACHV_TOTAL_1250_KILLS at 2500, and the matching strings show those checked numbers. Being
    /// writable instance fields, these cannot serve as case labels.
    /// </summary>
    public int ACHV_PLAY_1_DEATHMATCH = 0;
    public int ACHV_WIN_1_DEATHMATCH = 1;
    public int ACHV_TOTAL_5_KILLS= 2;
    public int ACHV_PLUS_3_KILLS = 3;
    public int ACHV_WIN_TOTAL_10_MATCHES = 4;
    public int ACHV_WIN_2_MATCHES_CONSECUTIVELY = 5;
    public int ACHV_DOMINATE_1_MATCH = 6;
    public int ACHV_PLUS_3_WINS = 7;
    public int ACHV_TOTAL_20_KILLS = 8;
    public int ACHV_PLAY_8_DEATHMATCHES = 9;
    public int ACHV_PLUS_5_WINS = 10;
    public int ACHV_TOTAL_50_DEATHMATCHES=11;
    public int ACHV_TOTAL_35_KILLS = 12;
    public int ACHV_PLUS_10_KILLS = 13;
    public int ACHV_TOTAL_50_KILLS = 14;
    public int ACHV_DOMINATE_3_MATCHES = 15;
    public int ACHV_TOTAL_100_DEATHMATCHES = 16;
    public int ACHV_PLUS_15_WINS = 17;
    public int ACHV_TOTAL_75_KILLS = 18;
    public int ACHV_PLUS_20_KILLS = 19;
    public int ACHV_TOTAL_150_DEATHMATCHES = 20;
    public int ACHV_TOTAL_100_KILLS = 21;
    public int ACHV_WIN_5_MATCHES_CONSECUTIVELY = 22;
    public int ACHV_PLUS_30_WINS = 23;
    public int ACHV_DOMINATE_5_MATCHES = 24;
    public int ACHV_PLUS_40_KILLS = 25;
    public int ACHV_TOTAL_150_KILLS = 26;
    public int ACHV_PLAY_15_DEATHMATCHES = 27;
    public int ACHV_TOTAL_250_DEATHMATCHES = 28;
    public int ACHV_WIN_TOTAL_150_MATCHES = 29;
    public int ACHV_TOTAL_750_KILLS = 30;
    public int ACHV_PLUS_60_KILLS = 31;
    public int ACHV_PLUS_50_WINS = 32;
    public int ACHV_DOMINATE_15_MATCHES = 33;
    public int ACHV_WIN_10_MATCHES_CONSECUTIVELY = 34;
    public int ACHV_PLUS_80_KILLS = 35;
    public int ACHV_TOTAL_500_DEATHMATCHES = 36;
    public int ACHV_TOTAL_1250_KILLS = 37;

    /// <summary>
    /// Compile-time copies of the one-star ids, needed because a C# case label must be a constant.
    /// The switches in UpdateAchievement and GetOneStarCounterString mix these with plain literals
    /// while array indexing uses the public fields, so changing an id means changing the public
    /// field, this constant and any literal case for it together.
    /// </summary>
    private const int _ACHV_PLAY_1_DEATHMATCH = 0;
    private const int _ACHV_WIN_1_DEATHMATCH = 1;
    private const int _ACHV_TOTAL_5_KILLS = 2;
    private const int _ACHV_PLUS_3_KILLS = 3;
    private const int _ACHV_WIN_TOTAL_10_MATCHES = 4;
    private const int _ACHV_WIN_2_MATCHES_CONSECUTIVELY = 5;
    private const int _ACHV_DOMINATE_1_MATCH = 6;
    private const int _ACHV_PLUS_3_WINS = 7;
    private const int _ACHV_TOTAL_20_KILLS = 8;
    private const int _ACHV_PLAY_8_DEATHMATCHES = 9;
    private const int _ACHV_PLUS_5_WINS = 10;
    private const int _ACHV_TOTAL_50_DEATHMATCHES = 11;
    private const int _ACHV_TOTAL_35_KILLS = 12;
    private const int _ACHV_PLUS_10_KILLS = 13;
    private const int _ACHV_TOTAL_50_KILLS = 14;
    private const int _ACHV_DOMINATE_3_MATCHES = 15;
    private const int _ACHV_TOTAL_100_DEATHMATCHES = 16;
    private const int _ACHV_PLUS_15_WINS = 17;
    private const int _ACHV_TOTAL_75_KILLS = 18;
    private const int _ACHV_PLUS_20_KILLS = 19;
    private const int _ACHV_TOTAL_150_DEATHMATCHES = 20;
    private const int _ACHV_TOTAL_100_KILLS = 21;
    private const int _ACHV_WIN_5_MATCHES_CONSECUTIVELY = 22;
    private const int _ACHV_PLUS_30_WINS = 23;
    private const int _ACHV_DOMINATE_5_MATCHES = 24;
    private const int _ACHV_PLUS_40_KILLS = 25;
    private const int _ACHV_TOTAL_150_KILLS = 26;
    private const int _ACHV_PLAY_15_DEATHMATCHES = 27;
    private const int _ACHV_TOTAL_250_DEATHMATCHES = 28;
    private const int _ACHV_WIN_TOTAL_150_MATCHES = 29;
    private const int _ACHV_TOTAL_750_KILLS = 30;
    private const int _ACHV_PLUS_60_KILLS = 31;
    private const int _ACHV_PLUS_50_WINS = 32;
    private const int _ACHV_DOMINATE_15_MATCHES = 33;
    private const int _ACHV_WIN_10_MATCHES_CONSECUTIVELY = 34;
    private const int _ACHV_PLUS_80_KILLS = 35;
    private const int _ACHV_TOTAL_500_DEATHMATCHES = 36;
    private const int _ACHV_TOTAL_1250_KILLS = 37;

    /// <summary>
    /// Two-star mission texts, 29 entries indexed by two-star id; TOTAL_TWO_STAR_ACHV equals this
    /// length, and the getters return a single space for ids at or above it. Unlike the one-star
    /// list, these are fixed English strings with no localization lookup.
    /// </summary>
    private string[] twoStarAchivementString = new string[] 
    {"Get 1 Torso Shot", "Kill with Torso Shot", "Get 5 torso shots", "Get 1 Head Shot", "Kill with a head shot", "Rack up 5 Head Shots", 
    "Get a Total of 10 Torso Shots", "Total of 10 Head Shots", "Kill enemy in 20 seconds", "Kill enemy without any injury", 
    "Get 3 headshots in a row", "Kill enemy in 18 seconds", "Total 15 Head shots", "5 Headshots in a row", "10 Kills with Torso shot", 
    "5 Kills with Limb shots", "Total 25 Head Shots", "Kill enemy in 16 seconds", "Total 50 Headshots", "Total 50 Torso Shots", "Kill enemy in 15 seconds", 
    "6 headshots in a row", "Kill with only Limb Shots", "+10 Head shots", "Total 75 Headshots", "Total 100 Torso shots", 
    "Total 150 Headshots","Total 350 Headshots", "Total 1000 Headshots" };

    /// <summary>
    /// Public two-star ids 0 to 28, one per entry of twoStarAchivementString. Many two-star
    /// branches in UpdateAchievement, ResetAchievement and GetTwoStarCounterString index the
    /// counters with the same literal numbers instead of these fields, so these values cannot be
    /// renumbered on their own.
    /// </summary>
    public int ACHV_GET_1_TORSO_SHOT = 0;
    public int ACHV_KILL_ONLY_WITH_TORSO_SHOT = 1;
    public int ACHV_GET_5_TORSO_SHOT = 2;
    public int ACHV_GET_1_HEAD_SHOT = 3;
    public int ACHV_WIN_WITH_HEAD_SHOT = 4;
    public int ACHV_RACK_UP_5_HEAD_SHOTS = 5;
    public int ACHV_TOTAL_10_TORSOSHOTS = 6;
    public int ACHV_TOTAL_10_HEADSHOTS = 7;
    public int KILL_ENEMY_IN_20_SECONDS = 8;
    public int ACHV_KILL_WITHOUT_INJURY = 9;
    public int ACHV_3_HEADSHOTS_IN_ROW = 10;
    public int KILL_ENEMY_IN_18_SECONDS = 11;
    public int ACHV_TOTAL_15_HEADSHOTS = 12;
    public int ACHV_5_HEADSHOTS_IN_ROW = 13;
    public int ACHV_10_KILLS_WITH_TORSO_SHOT = 14;
    public int ACHV_5_KILLS_WITH_LIMB_SHOT = 15;
    public int ACHV_TOTAL_25_HEAD_SHOTS = 16;
    public int KILL_ENEMY_IN_16_SECONDS = 17;
    public int ACHV_TOTAL_50_HEADSHOTS = 18;
    public int ACHV_TOTAL_50_TORSO_SHOTS = 19;
    public int KILL_ENEMY_IN_15_SECONDS = 20;
    public int ACHV_6_HEADSHOTS_IN_ROW = 21;
    public int ACHV_WIN_WITH_HANDLEG_SHOT = 22;
    public int ACHV_PLUS_10_HEADSHOTS = 23;
    public int ACHV_TOTAL_75_HEAD_SHOTS = 24;
    public int ACHV_TOTAL_100_TORSO_SHOTS = 25;
    public int ACHV_TOTAL_150_HEAD_SHOTS = 26;
    public int ACHV_TOTAL_350_HEAD_SHOTS = 27;
    public int ACHV_TOTAL_1000_HEAD_SHOTS = 28;

    /// <summary>
    /// Constant mirrors of the two-star ids; the switches use them as case labels for the 350 and
    /// 1000 head-shot missions and use literals for the rest.
    /// </summary>
    private const int _ACHV_GET_1_TORSO_SHOT = 0;
    private const int _ACHV_KILL_ONLY_WITH_TORSO_SHOT = 1;
    private const int _ACHV_GET_5_TORSO_SHOT = 2;
    private const int _ACHV_GET_1_HEAD_SHOT = 3;
    private const int _ACHV_WIN_WITH_HEAD_SHOT = 4;
    private const int _ACHV_RACK_UP_5_HEAD_SHOTS = 5;
    private const int _ACHV_TOTAL_10_TORSOSHOTS = 6;
    private const int _ACHV_TOTAL_10_HEADSHOTS = 7;
    private const int _KILL_ENEMY_IN_20_SECONDS = 8;
    private const int _ACHV_KILL_WITHOUT_INJURY = 9;
    private const int _ACHV_3_HEADSHOTS_IN_ROW = 10;
    private const int _KILL_ENEMY_IN_18_SECONDS = 11;
    private const int _ACHV_TOTAL_15_HEADSHOTS = 12;
    private const int _ACHV_5_HEADSHOTS_IN_ROW = 13;
    private const int _ACHV_10_KILLS_WITH_TORSO_SHOT = 14;
    private const int _ACHV_5_KILLS_WITH_LIMB_SHOT = 15;
    private const int _ACHV_TOTAL_25_HEAD_SHOTS = 16;
    private const int _KILL_ENEMY_IN_16_SECONDS = 17;
    private const int _ACHV_TOTAL_50_HEADSHOTS = 18;
    private const int _ACHV_TOTAL_50_TORSO_SHOTS = 19;
    private const int _KILL_ENEMY_IN_15_SECONDS = 20;
    private const int _ACHV_6_HEADSHOTS_IN_ROW = 21;
    private const int _ACHV_WIN_WITH_HANDLEG_SHOT = 22;
    private const int _ACHV_PLUS_10_HEADSHOTS = 23;
    private const int _ACHV_TOTAL_75_HEAD_SHOTS = 24;
    private const int _ACHV_TOTAL_100_TORSO_SHOTS = 25;
    private const int _ACHV_TOTAL_150_HEAD_SHOTS = 26;
    private const int _ACHV_TOTAL_350_HEAD_SHOTS = 27;
    private const int _ACHV_TOTAL_1000_HEAD_SHOTS = 28;

    /// <summary>
    /// Three-star mission texts, 20 entries indexed by three-star id; TOTAL_THREE_STAR_ACHV equals
    /// this length. UpdateAchievement counts progress for ids 3 and 16 alone, so within this class
    /// any other three-star id moves forward through a direct SetAchievement call.
    /// </summary>
    private string[] threeStarAchivementString = new string[] 
    {"Use the Beta Blocker Pill", "Upgrade the gun once", "Buy 1 Beta Blocker Pill", "Use Beta Blocker pill x5", "Upgrade the Barrel", 
        "Upgrade Magazine", "Upgrade Scope", "Upgrade Bullet", "Purchase Skin", "Purchase a gun", "Upgrade Helmet 3", "Upgrade Body Armor 3", 
        "Fully Upgrade Barrel", "Fully Upgrade Scope", "Upgrade to Prone Stance", "Do any In-App Purchase", "Use Enhancer pill x 50", "Purchase T7 Terminator", 
        "Unlock All Guns", "Connect to FB"
    };

    /// <summary>
    /// Public three-star ids 0 to 19, matching threeStarAchivementString by position.
    /// </summary>
    public int ACHV_USE_ENHANCER_PILL = 0;
    public int ACHV_UPGRADE_GUN_ONCE = 1;
    public int ACHV_BUY_PILLS = 2;
    public int ACHV_USE_ENHANCER_PILL_5_TIMES = 3;
    public int ACHV_UPGRADE_BARREL = 4;
    public int ACHV_UPGRADE_CLIP = 5;
    public int ACHV_UPGRADE_SCOPE = 6;
    public int ACHV_UPGRADE_BULLET = 7;
    public int ACHV_PURCHASE_SKIN = 8;
    public int ACHV_PURCHASE_GUN = 9;
    public int ACHV_UPGRADE_HELMET_3 = 10;
    public int ACHV_UPGRADE_BODYARMOR_3 = 11;
    public int ACHV_FULLY_UPGRADE_BARREL = 12;
    public int ACHV_FULLY_UPGRADE_SCOPE = 13;
    public int ACHV_UPGRADE_TO_PRONE = 14;
    public int ACHV_DO_ANY_INAPP = 15;
    public int ACHV_USE_ENHANCER_PILL_50_TIMES = 16;
    public int ACHV_PURCHASE_T7_TERINATOR = 17;
    public int ACHV_UNLOCK_ALL_GUNS = 18;
    public int ACHV_CONNECT_TO_FB = 19;

    /// <summary>
    /// Constant mirrors of the three-star ids for use as case labels; the three-star switches here
    /// use the literals 3 and 16 instead.
    /// </summary>
    private const int _ACHV_USE_ENHANCER_PILL = 0;
    private const int _ACHV_UPGRADE_GUN_ONCE = 1;
    private const int _ACHV_BUY_PILLS = 2;
    private const int _ACHV_USE_ENHANCER_PILL_5_TIMES = 3;
    private const int _ACHV_UPGRADE_BARREL = 4;
    private const int _ACHV_UPGRADE_CLIP = 5;
    private const int _ACHV_UPGRADE_SCOPE = 6;
    private const int _ACHV_UPGRADE_BULLET = 7;
    private const int _ACHV_PURCHASE_SKIN = 8;
    private const int _ACHV_PURCHASE_GUN = 9;
    private const int _ACHV_UPGRADE_HELMET_3 = 10;
    private const int _ACHV_UPGRADE_BODYARMOR_3 = 11;
    private const int _ACHV_FULLY_UPGRADE_BARREL = 12;
    private const int _ACHV_FULLY_UPGRADE_SCOPE = 13;
    private const int _ACHV_UPGRADE_TO_PRONE = 14;
    private const int _ACHV_DO_ANY_INAPP = 15;
    private const int _ACHV_USE_ENHANCER_PILL_50_TIMES = 16;
    private const int _ACHV_PURCHASE_T7_TERINATOR = 17;
    private const int _ACHV_UNLOCK_ALL_GUNS = 18;
    private const int _ACHV_CONNECT_TO_FB = 19;

    /// <summary>
    /// Index of the mission each tier is currently working on. Values start at 0, are loaded from
    /// PlayerPrefs by LoadAchievementsData, and rise by one in SetAchievement, which saves them
    /// back. After a tier's last mission the value equals that tier's total (38, 29 or 20), which
    /// the bound checks turn into a blank result.
    /// </summary>
    public int oneStarCurrentCounter = 0;
    public int twoStarCurrentCounter = 0;
    public int threeStarCurrentCounter = 0;

    /// <summary>
    /// Snapshot of the three tier counters, indexed by TYPE_ONE_STAR, TYPE_TWO_STAR and
    /// TYPE_THREE_STAR. It is copied in Initialize and IncrementAchievement but not in
    /// SetAchievement, so after an unlock the GetCurrent...Achievement and counter-string methods
    /// keep describing the mission just finished until IncrementAchievement runs.
    /// </summary>
    public int[] currentAchievementsList = new int[3];
    public int[] currentAchievementsType = new int[3];

    #endregion

    /// <summary>
    /// Mission counts per tier, equal to the lengths of the three text arrays. The getters and
    /// SetAchievement reject any id at or above these values, which keeps the text lookups inside
    /// their arrays.
    /// </summary>
    public int TOTAL_THREE_STAR_ACHV = 20;
    public int TOTAL_TWO_STAR_ACHV = 29;
    public int TOTAL_ONE_STAR_ACHV = 38;

    /// <summary>
    /// Per-mission done flags. Their capacities (40 and 30) exceed the tier totals, and
    /// LoadAchievementsData fills only indexes below each total from PlayerPrefs. UpdateAchievement
    /// treats a one-star value of 1 as finished and skips that mission;
    /// GenerateCurrentAchievementsList looks for the first entry that is not 1.
    /// </summary>
    int[] oneStarAchivementDone = new int[40];
    int[] twoStarAchivementDone = new int[30];
    int[] threeStarAchivementDone = new int[30];
    /// <summary>
    /// Progress for each mission: a running count for event missions, or the latest lifetime stat
    /// copied from Main.playerStats for total missions. UpdateAchievement writes the entry for the
    /// reported id back to PlayerPrefs under the array name plus the id, for example
    /// oneStarAchivementCounters3.
    /// </summary>
    int[] oneStarAchivementCounters = new int[40];
    int[] twoStarAchivementCounters = new int[30];
    int[] threeStarAchivementCounters = new int[30];
    /// <summary>
    /// Three mission ids chosen by GenerateCurrentAchievementsList and returned by
    /// GetCurrentAchievementsList; this is separate from currentAchievementsList, which holds the
    /// tier counters.
    /// </summary>
    int[] current3achievementsList = new int[3];
    /// <summary>
    /// Per-tier latch set by SetAchievement on an unlock. While set, that tier rejects further
    /// unlocks, so at most one mission per tier advances between calls to IncrementAchievement,
    /// which clears all three.
    /// </summary>
    public bool oneStarAchievementAchieved = false;
    public bool twoStarAchievementAchieved = false;
    public bool threeStarAchievementAchieved = false;

    /// <summary>
    /// Tier codes passed as _type; their values 0, 1 and 2 also index currentAchievementsList and
    /// the slots of GetCurrentAchievementsList. Any other _type makes SetAchievement and
    /// UpdateAchievement return early.
    /// </summary>
    public int TYPE_ONE_STAR = 0;
    public int TYPE_TWO_STAR = 1;
    public int TYPE_THREE_STAR = 2;

    /// <summary>
    /// Unlock log of up to seven (type, id) pairs written by SetAchievement. Once seven entries are
    /// stored, later unlocks are not recorded here, though achievementUnlocked is still set.
    /// </summary>
    private bool achievementUnlocked = false;
    int[] achievementsUnlocked = new int[7];
    int[] achievementType = new int[7];
    int numAchievementsUnLocked = 0;

    /// <summary>
    /// Banner request for a queued unlock: SetAchievement turns both flags on and fills
    /// displayAchvId and displayAchvType only when achievmentsList was empty before its append.
    /// </summary>
    public bool displayAchievementOn = false;
    public bool doOncedisplayAchievementOn = false;

    /// <summary>
    /// Phase flags for DisplayAchievementNow: dropDownOn while the banner eases down, upMovementOn
    /// while it eases back up, and both false when idle.
    /// </summary>
    private bool dropDownOn = false;
    private bool upMovementOn = false;
    /// <summary>
    /// Banner position and its current goal in pixels, derived from Screen.height. They are static,
    /// so all instances share one banner position; Initialize zeroes them and GetCurrentY exposes
    /// currentY.
    /// </summary>
    public static float targetY = 0;
    public static float currentY = 0;

    /// <summary>
    /// Rank index loaded from the PlayerPrefs key levelNumber; LevelNames, LevelNamesAbbreviations
    /// and levelStars each have 23 entries, one per index 0 to 22.
    /// </summary>
    public int levelNumber;
    public int achievedStars = 0;
    int balanceStars = 0;
    /// <summary>
    /// Per-rank star values, 23 entries aligned by index with LevelNames; MAX_LEVEL_NUMBER holds
    /// the same count.
    /// </summary>
    public int[] levelStars = new int[] { 3,4,5, 5,5,5,5,5, 6,6,6,6,6,6, 7,7,7,7,7,7,7,7,7 };

    public int MAX_LEVEL_NUMBER = 23; //22 + 1

    public int displayAchvId;
    public int displayAchvType;

    /// <summary>
    /// Queue of _achievedData entries behind the displayAchv fields. SetAchievement appends to it
    /// and reads its Count, and Initialize replaces it with an empty list, so SetAchievement needs
    /// Initialize to have run first.
    /// </summary>
    ArrayList achievmentsList;

    bool levelUp = false;
    public bool doubleLevelUp = false;

    /// <summary>
    /// Progress text such as 7/10 for each tier, rebuilt by UpdateAchievement and the
    /// Get...CounterString methods; UpdateAchievement clears all three when the reported mission is
    /// not current.
    /// </summary>
    public string achvOneStarCounterString = string.Empty;
    public string achvTwoStarCounterString = string.Empty;
    public string achvThreeStarCounterString = string.Empty;

    #region "DisplayAchievementNow section"
    /// <summary>
    /// Queue behind the drop-down banner. SetAchievement appends every unlock;
    /// DisplayAchievementNow removes the head when its banner finishes and starts the next one if
    /// any remain. displayNowType and displayNowAchvId name the entry being shown.
    /// </summary>
    ArrayList achievmentsNowList;
    public int displayNowType;
    public int displayNowAchvId;
    public bool doOncedisplayNowAchvOn = true;
    public bool displayNowAchvOn = false;
    #endregion

    /// <summary>
    /// One-star mission texts, 38 entries indexed by one-star id, whose numbers match the goals
    /// UpdateAchievement checks. Entries mix localized parts from I2.Loc.ScriptLocalization with
    /// fixed English text. As a static initializer it runs once when the type is first initialised,
    /// so the localized parts reflect the language active at that moment.
    /// </summary>
    public static string[] oneStarAchivementString = new string[] {
        I2.Loc.ScriptLocalization.Play_X_Death_Match,
            I2.Loc.ScriptLocalization.Win_X_Death_Match,
            "10 " + I2.Loc.ScriptLocalization.Total_Kills,
            "+3 " + I2.Loc.ScriptLocalization.Kills,
            "10 " + I2.Loc.ScriptLocalization.Wins,
            "2 " + I2.Loc.ScriptLocalization.X_Consecutive_Wins,
            "Win first 2 rounds.",
            "+3 " + I2.Loc.ScriptLocalization.Wins,
            "50 " + I2.Loc.ScriptLocalization.Kills,
            I2.Loc.ScriptLocalization.Play_X_Matches,
            "+5 " + I2.Loc.ScriptLocalization.Wins,
            "50 " + I2.Loc.ScriptLocalization.Total_Matches,
            "100 " + I2.Loc.ScriptLocalization.Kills,
            "+10 " + I2.Loc.ScriptLocalization.Kills,
            "150 "+ I2.Loc.ScriptLocalization.Kills,
            "Win first 2 rounds 3 times",
            "100 " + I2.Loc.ScriptLocalization.Total_Matches,
            "+15 " + I2.Loc.ScriptLocalization.Wins,
            "200 " + I2.Loc.ScriptLocalization.Kills,
            "+20 " + I2.Loc.ScriptLocalization.Kills,
            "150 " + I2.Loc.ScriptLocalization.Total_Matches,
            "300 " + I2.Loc.ScriptLocalization.Total_Kills,
            "5 " + I2.Loc.ScriptLocalization.X_Consecutive_Wins,
            "+30 " + I2.Loc.ScriptLocalization.Wins,
            "Win first 2 rounds 5 times",
            "+40 " + I2.Loc.ScriptLocalization.Kills,
            "500 " + I2.Loc.ScriptLocalization.Kills,
            "15 " + I2.Loc.ScriptLocalization.Total_Matches,
            "250 " + I2.Loc.ScriptLocalization.Total_Matches,
            "300 " + I2.Loc.ScriptLocalization.Wins,
            "Total 1000 Kills",
            "+60 Kills",
            "+50 Match Wins",
            "Win first 2 rounds 15 times",
            "Win 10 matches consecutively",
            "+80 Kills",
            "Total of 500 Deathmatches",
            "Total 2500 Kills"
    };

    /// <summary>
    /// Returns the saved done value for a one-star mission, or 0 when switched off or when the id
    /// is 38 or more. Only the upper bound is checked, so the id must not be negative.
    /// </summary>
    public int GetOneStarAchievementStatus(int _achvId)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return 0;

        if (_achvId >= TOTAL_ONE_STAR_ACHV)
            return 0;

        return oneStarAchivementDone[_achvId];
    }

    /// <summary>
    /// Returns the text of any one-star mission by id, or a single space when switched off or out
    /// of range; the id must likewise be non-negative.
    /// </summary>
    public string GetOneStarAchievement(int _achvId)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        if (_achvId >= TOTAL_ONE_STAR_ACHV)
            return " ";

        return oneStarAchivementString[_achvId];
    }

    /// <summary>
    /// Text of the one-star mission held in the currentAchievementsList snapshot. When the tier is
    /// finished the snapshot holds 38, so a single space is returned instead of reading past the
    /// array.
    /// </summary>
    public string GetCurrentOneStarAchievement()
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        UnityEngine.Debug.Log("ACHIEVEMENT2");
        if (currentAchievementsList[0] >= TOTAL_ONE_STAR_ACHV)
            return " ";

        return oneStarAchivementString[currentAchievementsList[0]];
    }

    /// <summary>
    /// Same lookup for the two-star tier using slot 1 of the snapshot, where 29 means the tier is
    /// finished.
    /// </summary>
    public string GetCurrentTwoStarAchievement()
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        UnityEngine.Debug.Log("ACHIEVEMENT3");
        if (currentAchievementsList[1] >= TOTAL_TWO_STAR_ACHV)
            return " ";

        return twoStarAchivementString[currentAchievementsList[1]];
    }

    /// <summary>
    /// Same lookup for the three-star tier using slot 2 of the snapshot, where 20 means the tier is
    /// finished.
    /// </summary>
    public string GetCurrentThreeStarAchievement()
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        if (currentAchievementsList[2] >= TOTAL_THREE_STAR_ACHV)
            return " ";

        return threeStarAchivementString[currentAchievementsList[2]];
    }

    /// <summary>
    /// Unlike the one-star getters, this does not consult SWITCH_OFF_ACHIEVEMENT, so it returns
    /// real text even while achievements are off.
    /// </summary>
    public string GetTwoStarAchievement(int _achvId)
    {
        if (_achvId >= TOTAL_TWO_STAR_ACHV)
            return " ";

        return twoStarAchivementString[_achvId];
    }

    /// <summary>
    /// Also independent of SWITCH_OFF_ACHIEVEMENT; ids of 20 or more give a single space.
    /// </summary>
    public string GetThreeStarAchievement(int _achvId)
    {
        if (_achvId >= TOTAL_THREE_STAR_ACHV)
            return " ";

        return threeStarAchivementString[_achvId];
    }

    #region "Awake Method"
    /// <summary>
    /// The class does not derive from MonoBehaviour, so Unity does not send it Awake or Update
    /// messages; setup goes through Initialize instead.
    /// </summary>
    private void Awake()
    {
    }

    /// <summary>
    /// Writes zero to every persisted done flag, counter, star total, rank and tier counter. It
    /// touches PlayerPrefs alone: the arrays and fields in memory keep their values until
    /// LoadAchievementsData reads the zeros back.
    /// </summary>
    private void ResetAchievementsData()
    {
        for (int i = 0; i < TOTAL_ONE_STAR_ACHV; ++i) { PlayerPrefs.SetInt("oneStarAchivementDone" + i, 0); }
        for (int i = 0; i < TOTAL_ONE_STAR_ACHV; ++i) { PlayerPrefs.SetInt("oneStarAchivementCounters" + i, 0); }

        for (int i = 0; i < TOTAL_TWO_STAR_ACHV; ++i) { PlayerPrefs.SetInt("twoStarAchivementDone" + i, 0); }
        for (int i = 0; i < TOTAL_TWO_STAR_ACHV; ++i) { PlayerPrefs.SetInt("twoStarAchivementCounters" + i, 0); }

        for (int i = 0; i < TOTAL_THREE_STAR_ACHV; ++i) { PlayerPrefs.SetInt("threeStarAchivementDone" + i, 0); }
        for (int i = 0; i < TOTAL_THREE_STAR_ACHV; ++i) { PlayerPrefs.SetInt("threeStarAchivementCounters" + i, 0); }

        PlayerPrefs.SetInt("achievedStars", 0);

        PlayerPrefs.SetInt("levelNumber", 0);
        PlayerPrefs.SetInt("oneStarCurrentCounter", 0);
        PlayerPrefs.SetInt("twoStarCurrentCounter", 0);
        PlayerPrefs.SetInt("threeStarCurrentCounter", 0);
    }

    public string[] LevelNames;
    public string[] LevelNamesAbbreviations;

    /// <summary>
    /// Copies saved state from PlayerPrefs into memory. GetInt returns 0 for a key that was never
    /// written, so a first run starts every mission at zero and every tier at id 0. It does not
    /// refresh currentAchievementsList; Initialize does that after calling it.
    /// </summary>
    public void LoadAchievementsData()
    {
        for (int i = 0; i < TOTAL_ONE_STAR_ACHV; ++i) { oneStarAchivementDone[i] = PlayerPrefs.GetInt("oneStarAchivementDone" + i); }
        for (int i = 0; i < TOTAL_ONE_STAR_ACHV; ++i) { oneStarAchivementCounters[i] = PlayerPrefs.GetInt("oneStarAchivementCounters" + i); }
        
        for (int i = 0; i < TOTAL_TWO_STAR_ACHV; ++i) { twoStarAchivementDone[i] = PlayerPrefs.GetInt("twoStarAchivementDone" + i); }
        for (int i = 0; i < TOTAL_TWO_STAR_ACHV; ++i) { twoStarAchivementCounters[i] = PlayerPrefs.GetInt("twoStarAchivementCounters" + i); }
        
        for (int i = 0; i < TOTAL_THREE_STAR_ACHV; ++i) { threeStarAchivementDone[i] = PlayerPrefs.GetInt("threeStarAchivementDone" + i); }
        for (int i = 0; i < TOTAL_THREE_STAR_ACHV; ++i) { threeStarAchivementCounters[i] = PlayerPrefs.GetInt("threeStarAchivementCounters" + i); }

        achievedStars = PlayerPrefs.GetInt("achievedStars");

        levelNumber = PlayerPrefs.GetInt("levelNumber");
        UnityEngine.Debug.Log("levelNumber " + levelNumber);
        oneStarCurrentCounter = PlayerPrefs.GetInt("oneStarCurrentCounter");
        twoStarCurrentCounter = PlayerPrefs.GetInt("twoStarCurrentCounter");
        threeStarCurrentCounter = PlayerPrefs.GetInt("threeStarCurrentCounter");
    }
 
    /// <summary>
    /// Builds the rank name tables, then, unless switched off, loads saved state, resets the banner
    /// animation, creates both queues empty and snapshots the tier counters. Calling it again
    /// discards any banners still queued.
    /// </summary>
    public void Initialize()
    {
        // Rank names are rebuilt from I2.Loc.ScriptLocalization on each call, so they follow the
        // current language; this happens before the switch check, so the tables exist even while
        // achievements are off.
        LevelNames = new string[23] {
            I2.Loc.ScriptLocalization.Private,
            I2.Loc.ScriptLocalization.Private_2,
            I2.Loc.ScriptLocalization.Private_First_Class,
            I2.Loc.ScriptLocalization.Specialist,
            I2.Loc.ScriptLocalization.Corporal,
            I2.Loc.ScriptLocalization.Sergeant,
            I2.Loc.ScriptLocalization.Staff_Sergeant,
            I2.Loc.ScriptLocalization.Sergeant_First_Class,
            I2.Loc.ScriptLocalization.Master_Sergeant,
            I2.Loc.ScriptLocalization.First_Sergeant,
            I2.Loc.ScriptLocalization.Sergeant_Major,
            I2.Loc.ScriptLocalization.Commander_Sergeant_Major,
            I2.Loc.ScriptLocalization.Sergeant_Major_of_the_Army,
            I2.Loc.ScriptLocalization.Second_Lieutenant,
            I2.Loc.ScriptLocalization.First_Lieutenant,
            I2.Loc.ScriptLocalization.Captain,
            I2.Loc.ScriptLocalization.Major,
            I2.Loc.ScriptLocalization.Lieutenant_Colonel,
            I2.Loc.ScriptLocalization.Colonel,
            I2.Loc.ScriptLocalization.Brigadier_General,
            I2.Loc.ScriptLocalization.Major_General,
            I2.Loc.ScriptLocalization.Lieutenant_General,
            I2.Loc.ScriptLocalization.General
        };

        // Short rank labels prefixed with their 1-based rank, so index 0 gets "[1] " and index 22
        // gets "[23] ".
        LevelNamesAbbreviations = new string[23] {
            "[1] " + I2.Loc.ScriptLocalization.PVT,
            "[2] " + I2.Loc.ScriptLocalization.PV2,
            "[3] " + I2.Loc.ScriptLocalization.PFC,
            "[4] " + I2.Loc.ScriptLocalization.SPC,
            "[5] " + I2.Loc.ScriptLocalization.CPL,
            "[6] " + I2.Loc.ScriptLocalization.SGT,
            "[7] " + I2.Loc.ScriptLocalization.SSG,
            "[8] " + I2.Loc.ScriptLocalization.SFC,
            "[9] " + I2.Loc.ScriptLocalization.MSG,
            "[10] " + I2.Loc.ScriptLocalization._1SG,
            "[11] " + I2.Loc.ScriptLocalization.SGM,
            "[12] " + I2.Loc.ScriptLocalization.CSM,
            "[13] " + I2.Loc.ScriptLocalization.SMA,
            "[14] " + I2.Loc.ScriptLocalization._2LT,
            "[15] " + I2.Loc.ScriptLocalization._1LT,
            "[16] " + I2.Loc.ScriptLocalization.CPT,
            "[17] " + I2.Loc.ScriptLocalization.MAJ,
            "[18] " + I2.Loc.ScriptLocalization.LTC,
            "[19] " + I2.Loc.ScriptLocalization.COL,
            "[20] " + I2.Loc.ScriptLocalization.BG,
            "[21] " + I2.Loc.ScriptLocalization.MG,
            "[22] " + I2.Loc.ScriptLocalization.LTG,
            "[23] " + I2.Loc.ScriptLocalization.GEN
        };

        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        UnityEngine.Debug.Log("ACHIEVEMENT4");
        LoadAchievementsData();

        // Clears any banner animation in progress; the static positions are reset as well because
        // every instance shares them.
        dropDownOn = false;
        upMovementOn = false;

        targetY = 0;
        currentY = 0;

        achievmentsList = new ArrayList();

        #region "DisplayAchievementNow section"
        achievmentsNowList = new ArrayList();
        #endregion

        // Seeds the snapshot so the text getters describe the loaded missions before the first
        // IncrementAchievement.
        currentAchievementsList[0] = oneStarCurrentCounter;
        currentAchievementsList[1] = twoStarCurrentCounter;
        currentAchievementsList[2] = threeStarCurrentCounter;
    }
    #endregion

    #region "Update Method"
    public void Update () 
    {
    }
    #endregion

    /// <summary>
    /// Returns the banner offset that DisplayAchievementNow moves each call.
    /// </summary>
    public float GetCurrentY()
    {
        return currentY;
    }

    #region "SetAchievement Method"
    /// <summary>
    /// Completes mission _achvId in tier _type only if it is that tier's current mission and the
    /// tier has not advanced since the last IncrementAchievement. Example: with
    /// oneStarCurrentCounter at 2, SetAchievement(0, 2) raises it to 3, saves it, logs it and
    /// queues a banner; a following SetAchievement(0, 3) is ignored because the latch is set, and
    /// SetAchievement(0, 5) is ignored because 5 is not current.
    /// </summary>
    public void SetAchievement(int _type, int _achvId)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        UnityEngine.Debug.Log("ACHIEVEMENT10");

        // The range checks come before the counter comparison, so once a tier is finished and its
        // counter equals the total, a call with that total as id is dropped here.
        if (_type == TYPE_ONE_STAR && _achvId >= TOTAL_ONE_STAR_ACHV)
            return;
        if (_type == TYPE_TWO_STAR && _achvId >= TOTAL_TWO_STAR_ACHV)
            return;
        if (_type == TYPE_THREE_STAR && _achvId >= TOTAL_THREE_STAR_ACHV)
            return;

        if(_type == TYPE_ONE_STAR)
        {
            if (oneStarCurrentCounter == _achvId && !oneStarAchievementAchieved)
            {
                if (oneStarCurrentCounter < TOTAL_ONE_STAR_ACHV)
                {
                    oneStarCurrentCounter++;
                    // Passes the event name MISSION_ONE_STAR and the new counter value, which is
                    // the next mission's id, to Main.logEventWithParams.
                    Main.logEventWithParams("MISSION_ONE_STAR", oneStarCurrentCounter.ToString());
                }
                // The counter is written to PlayerPrefs at once, keeping the stored tier position
                // in step with memory.
                PlayerPrefs.SetInt("oneStarCurrentCounter", oneStarCurrentCounter);
                oneStarAchievementAchieved = true;
            }
            else
                return;
        }
        else if (_type == TYPE_TWO_STAR)
        {
            if (twoStarCurrentCounter == _achvId && !twoStarAchievementAchieved)
            {
                if (twoStarCurrentCounter < TOTAL_TWO_STAR_ACHV)
                {
                    twoStarCurrentCounter++;
                    Main.logEventWithParams("MISSION_TWO_STAR", twoStarCurrentCounter.ToString());
                }
                PlayerPrefs.SetInt("twoStarCurrentCounter", twoStarCurrentCounter);
                twoStarAchievementAchieved = true;
            }
            else
                return;
        }
        else if (_type == TYPE_THREE_STAR)
        {
            if (threeStarCurrentCounter == _achvId && !threeStarAchievementAchieved)
            {
                if (threeStarCurrentCounter < TOTAL_THREE_STAR_ACHV)
                {
                    threeStarCurrentCounter++;
                    Main.logEventWithParams("MISSION_THREE_STAR", threeStarCurrentCounter.ToString());
                }
                PlayerPrefs.SetInt("threeStarCurrentCounter", threeStarCurrentCounter);
                threeStarAchievementAchieved = true;
            }
            else
                return;
        }
        else
            return;

        // Records the unlock in the fixed 7-slot log while it has room.
        if (numAchievementsUnLocked < achievementsUnlocked.Length)
        {
            achievementType[numAchievementsUnLocked] = _type;
            achievementsUnlocked[numAchievementsUnLocked] = _achvId;
            numAchievementsUnLocked++;
        }
        achievementUnlocked = true;

        // Only an entry entering an empty queue drives the displayAchv fields; later unlocks wait
        // in the list behind it.
        if (achievmentsList.Count == 0)
        {
            displayAchievementOn = true;
            doOncedisplayAchievementOn = true;

            displayAchvId = _achvId;
            displayAchvType = _type;
        }

        // The same entry object goes into both queues, so both refer to one (id, type) pair.
        _achievedData entry = new _achievedData();
        entry.achvId = _achvId;
        entry.achvType = _type;
        achievmentsList.Add(entry);


        #region "setAchievementNow section"
        // These fields are overwritten on every unlock. Setting doOncedisplayNowAchvOn makes the
        // next DisplayAchievementNow call restart the banner from the top with this id, even if an
        // earlier banner is still moving; the earlier entry stays at the head of
        // achievmentsNowList and is the one removed when that run ends.
        displayNowType = _type;
        displayNowAchvId = _achvId;
        displayNowAchvOn = true;
        doOncedisplayNowAchvOn = true;
        achievmentsNowList.Add(entry);
        #endregion
    }
    #endregion

    #region "ResetAchievement Method"
    /// <summary>
    /// Zeroes the progress of a streak mission, but only when that mission is its tier's current
    /// one. Just one-star ids 5, 22 and 34 and two-star ids 10, 13 and 21 have a case; any other
    /// id, or an unknown type, leaves everything unchanged. The zero is not written to PlayerPrefs
    /// here; the stored value changes the next time UpdateAchievement saves that id.
    /// </summary>
    public void ResetAchievement(int _type, int _achvId)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        UnityEngine.Debug.Log("ACHIEVEMENT15");

        if (_type == TYPE_ONE_STAR)
        {
            if (oneStarCurrentCounter != _achvId)
                return;
        }
        else if (_type == TYPE_TWO_STAR)
        {
            if (twoStarCurrentCounter != _achvId)
                return;
        }
        else if (_type == TYPE_THREE_STAR)
        {
            if (threeStarCurrentCounter != _achvId)
                return;
        }

        if (_type == TYPE_ONE_STAR)
        {
            switch (_achvId)
            {
                // Case labels are literals equal to the consecutive-win ids 5, 22 and 34, while
                // the index uses the public field of the same value.
                case 5:
                    oneStarAchivementCounters[ACHV_WIN_2_MATCHES_CONSECUTIVELY] = 0;
                    break;
                case 22:
                    oneStarAchivementCounters[ACHV_WIN_5_MATCHES_CONSECUTIVELY] = 0;
                    break;
                case 34:
                    oneStarAchivementCounters[ACHV_WIN_10_MATCHES_CONSECUTIVELY] = 0;
                    break;
            }
        }

        if (_type == TYPE_TWO_STAR)
        {
            switch (_achvId)
            {
                // Two-star streaks are the in-a-row headshot missions 10, 13 and 21, indexed
                // directly by literal.
                case 10:
                    twoStarAchivementCounters[10] = 0;
                    break;
                case 13:
                    twoStarAchivementCounters[13] = 0;
                    break;
                case 21:
                    twoStarAchivementCounters[21] = 0;
                    break;
            }
        }
    }
    #endregion

    #region "UpdateAchievement Method"
    /// <summary>
    /// Records progress for mission _achvId in tier _type and unlocks it when its goal is met.
    /// Unless the id is the tier's current mission, the call only clears all three counter strings.
    /// Total missions read a lifetime figure from Main.playerStats each time, while event missions
    /// add one per call, so each qualifying event must be reported once. After the switch the
    /// counter for _achvId is saved, even for ids with no case, which rewrites the stored value
    /// unchanged.
    /// </summary>
    public void UpdateAchievement(int _type, int _achvId, int _count = 0)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        UnityEngine.Debug.Log("ACHIEVEMENT 16");

        if (_type == TYPE_ONE_STAR)
        {
            // Clearing all three strings, not just this tier's, means a report for a non-current
            // mission blanks every tier's progress text until it is rebuilt.
            if (oneStarCurrentCounter != _achvId)
            {
                achvOneStarCounterString = string.Empty;
                achvTwoStarCounterString = string.Empty;
                achvThreeStarCounterString = string.Empty;
                return;
            }
        }
        else if (_type == TYPE_TWO_STAR)
        {
            if (twoStarCurrentCounter != _achvId)
            {
                achvOneStarCounterString = string.Empty;
                achvTwoStarCounterString = string.Empty;
                achvThreeStarCounterString = string.Empty;
                return;
            }
        }
        else if (_type == TYPE_THREE_STAR)
        {
            if (threeStarCurrentCounter != _achvId)
            {
                achvOneStarCounterString = string.Empty;
                achvTwoStarCounterString = string.Empty;
                achvThreeStarCounterString = string.Empty;
                return;
            }
        }
        else
        {
            achvOneStarCounterString = string.Empty;
            achvTwoStarCounterString = string.Empty;
            achvThreeStarCounterString = string.Empty;
            return;
        }

        // Only the one-star tier checks its done flag; a stored 1 stops both progress and saving
        // for that mission.
        if (_type == TYPE_ONE_STAR)
        {
            if (oneStarAchivementDone[_achvId] == 1) return;

            switch (_achvId)
            {
                // Total-kill missions: at or past the goal the unlock is attempted and the counter
                // and text are left as they were; below it the counter takes the current total.
                // Example: 7 kills gives counter 7 and text 7/10, while 12 kills calls
                // SetAchievement for id 2.
                case 2:
                    if (Main.playerStats.GetTotalKills() >= 10)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_5_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_5_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_5_KILLS] + "/10";
                    }
                    break;
                case 8:
                    if (Main.playerStats.GetTotalKills() >= 50)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_20_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_20_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_20_KILLS] + "/50";
                    }
                    break;
                case 12:
                    if (Main.playerStats.GetTotalKills() >= 100)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_35_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_35_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_35_KILLS] + "/100";
                    }
                    break;
                case 14:
                    if (Main.playerStats.GetTotalKills() >= 150)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_50_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_50_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_50_KILLS] + "/150";
                    }
                    break;
                case 18:
                    if (Main.playerStats.GetTotalKills() >= 200)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_75_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_75_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_75_KILLS] + "/200";
                    }
                    break;
                case 21:
                    if (Main.playerStats.GetTotalKills() >= 300)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_100_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_100_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_100_KILLS] + "/300";
                    }
                    break;
                case 26:
                    if (Main.playerStats.GetTotalKills() >= 500)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_150_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_150_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_150_KILLS] + "/500";
                    }
                    break;
                // Constant labels such as this one carry the same values as the public fields (30
                // here, 37 below) because case labels must be constants.
                case _ACHV_TOTAL_750_KILLS:
                    if (Main.playerStats.GetTotalKills() >= 1000)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_750_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_750_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_750_KILLS] + "/1000";
                    }
                    break;
                case _ACHV_TOTAL_1250_KILLS:
                    if (Main.playerStats.GetTotalKills() >= 2500)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_1250_KILLS);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_1250_KILLS] = Main.playerStats.GetTotalKills();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_1250_KILLS] + "/2500";
                    }
                    break;

                // Kill-count missions: each call adds one and unlocks at the goal. Example for id
                // 3: three reports give 1/3, 2/3, then 3/3 and SetAchievement(0, 3), which moves
                // the tier to 4.
                case 3:
                    oneStarAchivementCounters[ACHV_PLUS_3_KILLS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_3_KILLS] + "/3";
                    if (oneStarAchivementCounters[ACHV_PLUS_3_KILLS] >= 3)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_3_KILLS);
                    break;
                case 13:
                    oneStarAchivementCounters[ACHV_PLUS_10_KILLS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_10_KILLS] + "/10";
                    if (oneStarAchivementCounters[ACHV_PLUS_10_KILLS] >= 10)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_10_KILLS);
                    break;
                case 19:
                    oneStarAchivementCounters[ACHV_PLUS_20_KILLS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_20_KILLS] + "/20";
                    if (oneStarAchivementCounters[ACHV_PLUS_20_KILLS] >= 20)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_20_KILLS);
                    break;
                case 25:
                    oneStarAchivementCounters[ACHV_PLUS_40_KILLS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_40_KILLS] + "/40";
                    if (oneStarAchivementCounters[ACHV_PLUS_40_KILLS] >= 40)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_40_KILLS);
                    break;
                case 31:
                    oneStarAchivementCounters[ACHV_PLUS_60_KILLS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_60_KILLS] + "/60";
                    if (oneStarAchivementCounters[ACHV_PLUS_60_KILLS] >= 60)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_60_KILLS);
                    break;
                case 35:
                    oneStarAchivementCounters[ACHV_PLUS_80_KILLS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_80_KILLS] + "/80";
                    if (oneStarAchivementCounters[ACHV_PLUS_80_KILLS] >= 80)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_80_KILLS);
                    break;

                // Total-win missions read Main.playerStats.GetTotalWins; the one named for 150
                // checks 300 wins, as its text shows.
                case 4:
                    if (Main.playerStats.GetTotalWins() >= 10)
                        SetAchievement(TYPE_ONE_STAR, ACHV_WIN_TOTAL_10_MATCHES);
                    else
                    {
                        oneStarAchivementCounters[ACHV_WIN_TOTAL_10_MATCHES] = Main.playerStats.GetTotalWins();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_TOTAL_10_MATCHES] + "/10";
                    }
                    break;
                case _ACHV_WIN_TOTAL_150_MATCHES:
                    if (Main.playerStats.GetTotalWins() >= 300)
                        SetAchievement(TYPE_ONE_STAR, ACHV_WIN_TOTAL_150_MATCHES);
                    else
                    {
                        oneStarAchivementCounters[ACHV_WIN_TOTAL_150_MATCHES] = Main.playerStats.GetTotalWins();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_TOTAL_150_MATCHES] + "/300";
                    }
                    break;
                // Total-match missions read GetTotalGamesPlayed with goals 50, 100, 150, 250 and
                // 500.
                case 11:
                    if (Main.playerStats.GetTotalGamesPlayed() >= 50)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_50_DEATHMATCHES);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_50_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_50_DEATHMATCHES] + "/50";
                    }
                    break;
                case 16:
                    if (Main.playerStats.GetTotalGamesPlayed() >= 100)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_100_DEATHMATCHES);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_100_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_100_DEATHMATCHES] + "/100";
                    }
                    break;
                case 20:
                    if (Main.playerStats.GetTotalGamesPlayed() >= 150)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_150_DEATHMATCHES);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_150_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_150_DEATHMATCHES] + "/150";
                    }
                    break;
                case 28:
                    if (Main.playerStats.GetTotalGamesPlayed() >= 250)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_250_DEATHMATCHES);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_250_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_250_DEATHMATCHES] + "/250";
                    }
                    break;
                case 36:
                    if (Main.playerStats.GetTotalGamesPlayed() >= 500)
                        SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_500_DEATHMATCHES);
                    else
                    {
                        oneStarAchivementCounters[ACHV_TOTAL_500_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                        achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_500_DEATHMATCHES] + "/500";
                    }
                    break;

                // Counted match missions: ids 9 and 27 add one per report and unlock at 8 and 15.
                case 9:
                    oneStarAchivementCounters[ACHV_PLAY_8_DEATHMATCHES]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLAY_8_DEATHMATCHES] + "/8";
                    if (oneStarAchivementCounters[ACHV_PLAY_8_DEATHMATCHES] >= 8)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLAY_8_DEATHMATCHES);
                    break;
                case _ACHV_PLAY_15_DEATHMATCHES:
                    oneStarAchivementCounters[ACHV_PLAY_15_DEATHMATCHES]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLAY_15_DEATHMATCHES] + "/15";
                    if (oneStarAchivementCounters[ACHV_PLAY_15_DEATHMATCHES] >= 15)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLAY_15_DEATHMATCHES);
                    break;

                // Consecutive-win streaks count up one per report; ResetAchievement zeroes these
                // same counters for ids 5, 22 and 34, so progress builds only while no reset
                // arrives for the current id.
                case 5:
                    oneStarAchivementCounters[ACHV_WIN_2_MATCHES_CONSECUTIVELY]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_2_MATCHES_CONSECUTIVELY] + "/2";
                    if (oneStarAchivementCounters[ACHV_WIN_2_MATCHES_CONSECUTIVELY] >= 2)
                        SetAchievement(TYPE_ONE_STAR, ACHV_WIN_2_MATCHES_CONSECUTIVELY);
                    break;
                case _ACHV_WIN_5_MATCHES_CONSECUTIVELY:
                    oneStarAchivementCounters[ACHV_WIN_5_MATCHES_CONSECUTIVELY]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_5_MATCHES_CONSECUTIVELY] + "/5";
                    if (oneStarAchivementCounters[ACHV_WIN_5_MATCHES_CONSECUTIVELY] >= 5)
                        SetAchievement(TYPE_ONE_STAR, ACHV_WIN_5_MATCHES_CONSECUTIVELY);
                    break;
                case _ACHV_WIN_10_MATCHES_CONSECUTIVELY:
                    oneStarAchivementCounters[ACHV_WIN_10_MATCHES_CONSECUTIVELY]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_10_MATCHES_CONSECUTIVELY] + "/10";
                    if (oneStarAchivementCounters[ACHV_WIN_10_MATCHES_CONSECUTIVELY] >= 10)
                        SetAchievement(TYPE_ONE_STAR, ACHV_WIN_10_MATCHES_CONSECUTIVELY);
                    break;

                // Counted win missions add one per report toward goals 3, 5, 15, 30 and 50.
                case 7:
                    oneStarAchivementCounters[ACHV_PLUS_3_WINS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_3_WINS] + "/3";
                    if (oneStarAchivementCounters[ACHV_PLUS_3_WINS] >= 3)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_3_WINS);
                    break;
                case 10:
                    oneStarAchivementCounters[ACHV_PLUS_5_WINS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_5_WINS] + "/5";
                    if (oneStarAchivementCounters[ACHV_PLUS_5_WINS] >= 5)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_5_WINS);
                    break;
                case 17:
                    oneStarAchivementCounters[ACHV_PLUS_15_WINS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_15_WINS] + "/15";
                    if (oneStarAchivementCounters[ACHV_PLUS_15_WINS] >= 15)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_15_WINS);
                    break;
                case 23:
                    oneStarAchivementCounters[ACHV_PLUS_30_WINS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_30_WINS] + "/30";
                    // The goal is compared with ACHV_TOTAL_750_KILLS, whose value is 30, the same
                    // number shown in the /30 text.
                    if (oneStarAchivementCounters[ACHV_PLUS_30_WINS] >= ACHV_TOTAL_750_KILLS)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_30_WINS);
                    break;
                case 32:
                    oneStarAchivementCounters[ACHV_PLUS_50_WINS]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_50_WINS] + "/50";
                    if (oneStarAchivementCounters[ACHV_PLUS_50_WINS] >= 50)
                        SetAchievement(TYPE_ONE_STAR, ACHV_PLUS_50_WINS);
                    break;

                // Dominate missions count one per report toward 3, 5 and 15. One-star ids 0, 1 and
                // 6 have no case, so reports for them only rewrite their saved counter and they
                // advance through a direct SetAchievement call.
                case 15:
                    oneStarAchivementCounters[ACHV_DOMINATE_3_MATCHES]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_DOMINATE_3_MATCHES] + "/3";
                    if (oneStarAchivementCounters[ACHV_DOMINATE_3_MATCHES] >= 3)
                        SetAchievement(TYPE_ONE_STAR, ACHV_DOMINATE_3_MATCHES);
                        break;
                case 24:
                    oneStarAchivementCounters[ACHV_DOMINATE_5_MATCHES]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_DOMINATE_5_MATCHES] + "/5";
                    if (oneStarAchivementCounters[ACHV_DOMINATE_5_MATCHES] >= 5)
                        SetAchievement(TYPE_ONE_STAR, ACHV_DOMINATE_5_MATCHES);
                    break;
                case 33:
                    oneStarAchivementCounters[ACHV_DOMINATE_15_MATCHES]++;
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_DOMINATE_15_MATCHES] + "/15";
                    if (oneStarAchivementCounters[ACHV_DOMINATE_15_MATCHES] >= 15)
                        SetAchievement(TYPE_ONE_STAR, ACHV_DOMINATE_15_MATCHES);
                    break;
            }
            // Saves the counter of the reported mission after any change above. If SetAchievement
            // ran, the tier counter has already moved on, but this still saves the entry for the
            // id just handled.
            PlayerPrefs.SetInt("oneStarAchivementCounters" + _achvId, oneStarAchivementCounters[_achvId]);
        }//end of if(_type == TYPE_ONE_STAR)

        // Two-star reports skip the done-flag check used for one-star. Ids 2, 5, 10, 13, 14, 15,
        // 21 and 23 count one per report; 6, 19 and 25 read total body shots; 7, 12, 16, 18, 24,
        // 26, 27 and 28 read total head shots. Other two-star ids only save their counter
        // unchanged.
        if (_type == TYPE_TWO_STAR)
        {
            switch (_achvId)
            {
                case 2:
                    // Example: three earlier reports leave 3; this one makes 4 and shows 4/5, and
                    // the next makes 5 and unlocks id 2.
                    twoStarAchivementCounters[2]++;
                    achvTwoStarCounterString = twoStarAchivementCounters[2] + "/5";
                    if (twoStarAchivementCounters[2] >= 5)
                        SetAchievement(TYPE_TWO_STAR, 2);
                    break;
                case 5:
                    twoStarAchivementCounters[5]++;
                    achvTwoStarCounterString = twoStarAchivementCounters[5] + "/5";
                    if (twoStarAchivementCounters[5] >= 5)
                        SetAchievement(TYPE_TWO_STAR, 5);
                    break;
                case 6:
                    // Total body-shot missions follow the total-kill pattern: at the goal the
                    // unlock is attempted, below it the counter takes the current total.
                    if (Main.playerStats.GetTotalBodyShots() >= 10)
                        SetAchievement(TYPE_TWO_STAR, ACHV_TOTAL_10_TORSOSHOTS);
                    else
                    {
                        twoStarAchivementCounters[ACHV_TOTAL_10_TORSOSHOTS] = Main.playerStats.GetTotalBodyShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[ACHV_TOTAL_10_TORSOSHOTS] + "/10";
                    }
                    break;
                case 19:
                    if (Main.playerStats.GetTotalBodyShots() >= 50)
                        SetAchievement(TYPE_TWO_STAR, 19);
                    else
                    {
                        twoStarAchivementCounters[19] = Main.playerStats.GetTotalBodyShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[19] + "/50";
                    }
                    break;
                case 25:
                    if (Main.playerStats.GetTotalBodyShots() >= 100)
                        SetAchievement(TYPE_TWO_STAR, 25);
                    else
                    {
                        twoStarAchivementCounters[25] = Main.playerStats.GetTotalBodyShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[25] + "/100";
                    }
                    break;

                case 7:
                    if (Main.playerStats.GetTotalHeadShots() >= 10)
                        SetAchievement(TYPE_TWO_STAR, ACHV_TOTAL_10_HEADSHOTS);
                    else
                    {
                        twoStarAchivementCounters[ACHV_TOTAL_10_HEADSHOTS] = Main.playerStats.GetTotalHeadShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[ACHV_TOTAL_10_HEADSHOTS] + "/10";
                    }
                    break;
                case 12:
                    if (Main.playerStats.GetTotalHeadShots() >= 15)
                        SetAchievement(TYPE_TWO_STAR, 12);
                    else
                    {
                        twoStarAchivementCounters[12] = Main.playerStats.GetTotalHeadShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[12] + "/15";
                    }
                    break;
                case 16:
                    if (Main.playerStats.GetTotalHeadShots() >= 25)
                        SetAchievement(TYPE_TWO_STAR, 16);
                    else
                    {
                        twoStarAchivementCounters[16] = Main.playerStats.GetTotalHeadShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[16] + "/25";
                    }
                    break;
                case 18:
                    if (Main.playerStats.GetTotalHeadShots() >= 50)
                        SetAchievement(TYPE_TWO_STAR, 18);
                    else
                    {
                        twoStarAchivementCounters[18] = Main.playerStats.GetTotalHeadShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[18] + "/50";
                    }
                    break;
                case 24:
                    if (Main.playerStats.GetTotalHeadShots() >= 75)
                        SetAchievement(TYPE_TWO_STAR, 24);
                    else
                    {
                        twoStarAchivementCounters[24] = Main.playerStats.GetTotalHeadShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[24] + "/75";
                    }
                    break;
                case 26:
                    if (Main.playerStats.GetTotalHeadShots() >= 150)
                        SetAchievement(TYPE_TWO_STAR, 26);
                    else
                    {
                        twoStarAchivementCounters[26] = Main.playerStats.GetTotalHeadShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[26] + "/150";
                    }
                    break;
                case _ACHV_TOTAL_350_HEAD_SHOTS:
                    if (Main.playerStats.GetTotalHeadShots() >= 350)
                        SetAchievement(TYPE_TWO_STAR, ACHV_TOTAL_350_HEAD_SHOTS);
                    else
                    {
                        twoStarAchivementCounters[ACHV_TOTAL_350_HEAD_SHOTS] = Main.playerStats.GetTotalHeadShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[ACHV_TOTAL_350_HEAD_SHOTS] + "/350";
                    }
                    break;
                case _ACHV_TOTAL_1000_HEAD_SHOTS:
                    if (Main.playerStats.GetTotalHeadShots() >= 1000)
                        SetAchievement(TYPE_TWO_STAR, ACHV_TOTAL_1000_HEAD_SHOTS);
                    else
                    {
                        twoStarAchivementCounters[ACHV_TOTAL_1000_HEAD_SHOTS] = Main.playerStats.GetTotalHeadShots();
                        achvTwoStarCounterString = twoStarAchivementCounters[ACHV_TOTAL_1000_HEAD_SHOTS] + "/1000";
                    }
                    break;

                case 10:
                    // In-a-row counters that ResetAchievement zeroes for ids 10, 13 and 21;
                    // without a reset they keep adding one per report.
                    twoStarAchivementCounters[ACHV_3_HEADSHOTS_IN_ROW]++;
                    achvTwoStarCounterString = twoStarAchivementCounters[ACHV_3_HEADSHOTS_IN_ROW] + "/3";
                    if (twoStarAchivementCounters[ACHV_3_HEADSHOTS_IN_ROW] >= 3)
                        SetAchievement(TYPE_TWO_STAR, ACHV_3_HEADSHOTS_IN_ROW);
                    break;
                case 13:
                    twoStarAchivementCounters[13]++;
                    achvTwoStarCounterString = twoStarAchivementCounters[13] + "/5";
                    if (twoStarAchivementCounters[13] >= 5)
                        SetAchievement(TYPE_TWO_STAR, 13);
                    break;
                case 21:
                    twoStarAchivementCounters[21]++;
                    achvTwoStarCounterString = twoStarAchivementCounters[21] + "/6";
                    if (twoStarAchivementCounters[21] >= 6)
                        SetAchievement(TYPE_TWO_STAR, 21);
                    break;
                case 14:
                    twoStarAchivementCounters[14]++;
                    achvTwoStarCounterString = twoStarAchivementCounters[14] + "/10";
                    if (twoStarAchivementCounters[14] >= 10)
                        SetAchievement(TYPE_TWO_STAR, 14);
                    break;
                case 15:
                    twoStarAchivementCounters[15]++;
                    achvTwoStarCounterString = twoStarAchivementCounters[15] + "/5";
                    if (twoStarAchivementCounters[15] >= 5)
                        SetAchievement(TYPE_TWO_STAR, 15);
                    break;
                case 23:
                    twoStarAchivementCounters[23]++;
                    achvTwoStarCounterString = twoStarAchivementCounters[23] + "/10";
                    if (twoStarAchivementCounters[23] >= 10)
                    SetAchievement(TYPE_TWO_STAR, 23);
                    break;
            }
            PlayerPrefs.SetInt("twoStarAchivementCounters" + _achvId, twoStarAchivementCounters[_achvId]);
        }//end of if (type==2)

        // Only ids 3 and 16 count here, toward 5 and 50; any other three-star id saves its counter
        // unchanged.
        if (_type == TYPE_THREE_STAR)
        {
            switch (_achvId)
            {
                case 3:
                    threeStarAchivementCounters[3]++;
                    achvThreeStarCounterString = threeStarAchivementCounters[3] + "/5";
                    if (threeStarAchivementCounters[3] >= 5)
                        SetAchievement(TYPE_THREE_STAR, 3);
                    break;
                case 16:
                    threeStarAchivementCounters[16]++;
                    achvThreeStarCounterString = threeStarAchivementCounters[16] + "/50";
                    if (threeStarAchivementCounters[16] >= 50)
                        SetAchievement(TYPE_THREE_STAR, 16);
                    break;
            }
            PlayerPrefs.SetInt("threeStarAchivementCounters" + _achvId, threeStarAchivementCounters[_achvId]);
        }
    }
    #endregion

    #region "DisplayAchievement Method"
    public void DisplayAchievement(int _type, int _achvId)
    {
    }
    #endregion

    #region "IncrementAchievement Method"
    /// <summary>
    /// Reopens every tier by clearing the three latches, then copies the tier counters into the
    /// snapshot read by the text getters. A finished tier's counter equals its total, which the
    /// &lt;= test still copies, so those getters then return a single space. A tier can advance
    /// again only after this has run.
    /// </summary>
    public void IncrementAchievement()
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

            oneStarAchievementAchieved = false;
            twoStarAchievementAchieved = false;
            threeStarAchievementAchieved = false;
            if (oneStarCurrentCounter <= TOTAL_ONE_STAR_ACHV)
            {
                currentAchievementsList[0] = oneStarCurrentCounter;
            }
            if (twoStarCurrentCounter <= TOTAL_TWO_STAR_ACHV)
            {
                currentAchievementsList[1] = twoStarCurrentCounter;
            }
            if (threeStarCurrentCounter <= TOTAL_THREE_STAR_ACHV)
            {
                currentAchievementsList[2] = threeStarCurrentCounter;
            }
    }
    #endregion

    #region "DisplayAchievementNow Method"
    /// <summary>
    /// Advances the drop-down banner one step per call, scaled by Time.deltaTime. A run has three
    /// stages: reset above the screen, ease down, then ease back up faster, after which the head of
    /// achievmentsNowList is removed and the next entry, if any, starts a new run.
    /// </summary>
    public void DisplayAchievementNow(int _type, int _achvId)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        if (displayNowAchvOn)
        {
            if (doOncedisplayNowAchvOn)
            {
                // Start of a run: the banner begins at -17% of the screen height and heads for
                // +5%. Example with Screen.height 1000: currentY -170, targetY 50.
                targetY = UnityEngine.Screen.height * 0.05f;
                doOncedisplayNowAchvOn = false;
                currentY = -UnityEngine.Screen.height * 0.17f;
                dropDownOn = true;
                upMovementOn = false;
            }

            if (dropDownOn)
            {
                // Each call closes 0.9 × deltaTime of the remaining gap, an ease-out. At 60 fps
                // with currentY -170 the first step is 220 × 0.9 / 60 = 3.3 pixels. The drop ends
                // once currentY passes 90% of targetY, 45 in the example, since an ease-out never
                // quite reaches its goal.
                currentY += (targetY - currentY) * 0.9f * UnityEngine.Time.deltaTime;
                if (currentY > targetY - targetY * 0.1f)
                {
                    dropDownOn = false;
                    upMovementOn = true;
                    // The new goal is -10% of the height, -100 in the example.
                    targetY = -UnityEngine.Screen.height * 0.1f;
                }
            }

            if (upMovementOn)
            {
                // The climb runs three times as fast. Because targetY is now negative, targetY -
                // targetY × 0.1 is -100 + 10 = -90, a point the banner passes before reaching
                // -100, so the run ends there.
                currentY += (targetY - currentY) * 0.9f * UnityEngine.Time.deltaTime * 3f;
                if (currentY < targetY - targetY * 0.1f)
                {
                    dropDownOn = false;
                    upMovementOn = false;
                    // Resets the goal to the starting height and drops the finished entry; if more
                    // remain, the next one's id and type are loaded and doOncedisplayNowAchvOn
                    // restarts the run on the following call.
                    targetY = -UnityEngine.Screen.height * 0.17f;
                    displayNowAchvOn = false;
                    achievmentsNowList.RemoveAt(0);
                    if (achievmentsNowList.Count > 0)
                    {
                        displayNowAchvOn = true;
                        doOncedisplayNowAchvOn = true;
                        _achievedData data = (_achievedData)achievmentsNowList[0];
                        displayNowAchvId = data.achvId;
                        displayNowType = data.achvType;
                    }
                }
            }
        }
    }
    #endregion

    #region "CheckLevelUp Method"
    void CheckLevelUp()
    {
    }
    #endregion

    #region "GetCurrentAchievementsList"
    /// <summary>
    /// Returns one of the three ids chosen by GenerateCurrentAchievementsList for slots 0 to 2, 0
    /// while switched off, and -1 for any other slot. It reads current3achievementsList, not the
    /// currentAchievementsList snapshot.
    /// </summary>
    public int GetCurrentAchievementsList(int _id)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return 0;

        UnityEngine.Debug.Log("ACHIEVEMENT 1");
        if (_id == 0)
            return current3achievementsList[0];
        else if (_id == 1)
            return current3achievementsList[1];
        else if (_id == 2)
            return current3achievementsList[2];

        return -1;
    }
    #endregion

    #region "GenerateCurrentAchievementsList"
    /// <summary>
    /// Picks for each tier the lowest id among the first ten whose done flag is not 1. If all ten
    /// are marked done, that tier's slot keeps its previous value. Example: one-star done flags 1,
    /// 1, 0 give slot 0 the id 2.
    /// </summary>
    void GenerateCurrentAchievementsList()
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        for (int i = 0; i < 10; ++i)
        {
            if (oneStarAchivementDone[i] != 1)
            {
                current3achievementsList[0] = i;
                break;
            }
        }
        for (int i = 0; i < 10; ++i)
        {
            if (twoStarAchivementDone[i] != 1)
            {
                current3achievementsList[1] = i;
                break;
            }
        }
        for (int i = 0; i < 10; ++i)
        {
            if (threeStarAchivementDone[i] != 1)
            {
                current3achievementsList[2] = i;
                break;
            }
        }
    }
    #endregion

    #region "GetOneStarCounterString"
    /// <summary>
    /// Builds the one-star progress text for the mission in snapshot slot 0, first refreshing the
    /// counter from Main.playerStats for total missions. With _setAchv true a total mission at its
    /// goal is also unlocked, though SetAchievement rejects it if the tier has advanced since the
    /// last IncrementAchievement. Event missions just format their stored counter, and ids 0, 1 and
    /// 6 give a single space. Nothing here is written to PlayerPrefs.
    /// </summary>
    public string GetOneStarCounterString(bool _setAchv)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        if (currentAchievementsList[0] >= TOTAL_ONE_STAR_ACHV)
            return " ";

        switch (currentAchievementsList[0])
        {
            case 2:
                oneStarAchivementCounters[ACHV_TOTAL_5_KILLS] = Main.playerStats.GetTotalKills();
                // The text assignment that follows belongs to the case, not the if, so it runs
                // whether or not SetAchievement was called. Example: snapshot 2, 12 kills and
                // _setAchv true give counter 12, an unlock attempt for id 2 and the text 12/10.
                if (_setAchv && Main.playerStats.GetTotalKills() >= 10)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_5_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_5_KILLS] + "/10";
                break;
            case 8:
                oneStarAchivementCounters[ACHV_TOTAL_20_KILLS] = Main.playerStats.GetTotalKills();
                if (_setAchv && Main.playerStats.GetTotalKills() >= 50)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_20_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_20_KILLS] + "/50";
                break;
            case 12:
                oneStarAchivementCounters[ACHV_TOTAL_35_KILLS] = Main.playerStats.GetTotalKills();
                if (_setAchv && Main.playerStats.GetTotalKills() >= 100)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_35_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_35_KILLS] + "/100";
                break;
            case 14:
                oneStarAchivementCounters[ACHV_TOTAL_50_KILLS] = Main.playerStats.GetTotalKills();
                if (_setAchv && Main.playerStats.GetTotalKills() >= 150)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_50_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_50_KILLS] + "/150";
                break;
            case 18:
                oneStarAchivementCounters[ACHV_TOTAL_75_KILLS] = Main.playerStats.GetTotalKills();
                if (_setAchv && Main.playerStats.GetTotalKills() >= 200)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_75_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_75_KILLS] + "/200";
                break;
            case 21:
                oneStarAchivementCounters[ACHV_TOTAL_100_KILLS] = Main.playerStats.GetTotalKills();
                if (_setAchv && Main.playerStats.GetTotalKills() >= 300)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_100_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_100_KILLS] + "/300";
                break;
            case 26:
                oneStarAchivementCounters[ACHV_TOTAL_150_KILLS] = Main.playerStats.GetTotalKills();
                if (_setAchv && Main.playerStats.GetTotalKills() >= 500)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_150_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_150_KILLS] + "/500";
                break;
            case _ACHV_TOTAL_750_KILLS:
                oneStarAchivementCounters[ACHV_TOTAL_750_KILLS] = Main.playerStats.GetTotalKills();
                if (_setAchv && Main.playerStats.GetTotalKills() >= 1000)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_750_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_750_KILLS] + "/1000";
                break;
            case _ACHV_TOTAL_1250_KILLS:
                oneStarAchivementCounters[ACHV_TOTAL_1250_KILLS] = Main.playerStats.GetTotalKills();
                if (_setAchv && Main.playerStats.GetTotalKills() >= 2500)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_1250_KILLS);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_1250_KILLS] + "/2500";
                break;

            // Event missions are only formatted here; their counters change in UpdateAchievement.
            case _ACHV_PLUS_3_KILLS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_3_KILLS] + "/3";
                break;
            case _ACHV_PLUS_10_KILLS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_10_KILLS] + "/10";
                break;
            case _ACHV_PLUS_20_KILLS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_20_KILLS] + "/20";
                break;
            case _ACHV_PLUS_40_KILLS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_40_KILLS] + "/40";
                break;
            case _ACHV_PLUS_60_KILLS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_60_KILLS] + "/60";
                break;
            case _ACHV_PLUS_80_KILLS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_80_KILLS] + "/80";
                break;

            case _ACHV_WIN_TOTAL_10_MATCHES:
                oneStarAchivementCounters[ACHV_WIN_TOTAL_10_MATCHES] = Main.playerStats.GetTotalWins();
                if (_setAchv && Main.playerStats.GetTotalWins() >= 10)
                    SetAchievement(TYPE_ONE_STAR, ACHV_WIN_TOTAL_10_MATCHES);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_TOTAL_10_MATCHES] + "/10";
                break;
            case _ACHV_WIN_TOTAL_150_MATCHES:
                oneStarAchivementCounters[ACHV_WIN_TOTAL_150_MATCHES] = Main.playerStats.GetTotalWins();
                if (_setAchv && Main.playerStats.GetTotalWins() >= 300)
                    SetAchievement(TYPE_ONE_STAR, ACHV_WIN_TOTAL_150_MATCHES);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_TOTAL_150_MATCHES] + "/300";
                break;
            case _ACHV_TOTAL_50_DEATHMATCHES:
                oneStarAchivementCounters[ACHV_TOTAL_50_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                if (_setAchv && Main.playerStats.GetTotalGamesPlayed() >= 50)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_50_DEATHMATCHES);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_50_DEATHMATCHES] + "/50";
                break;
            case _ACHV_TOTAL_100_DEATHMATCHES:
                oneStarAchivementCounters[ACHV_TOTAL_100_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                if (_setAchv && Main.playerStats.GetTotalGamesPlayed() >= 100)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_100_DEATHMATCHES);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_100_DEATHMATCHES] + "/100";
                break;
            case _ACHV_TOTAL_150_DEATHMATCHES:
                oneStarAchivementCounters[ACHV_TOTAL_150_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                if (_setAchv && Main.playerStats.GetTotalGamesPlayed() >= 150)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_150_DEATHMATCHES);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_150_DEATHMATCHES] + "/150";
                break;
            case _ACHV_TOTAL_250_DEATHMATCHES:
                oneStarAchivementCounters[ACHV_TOTAL_250_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                if (_setAchv && Main.playerStats.GetTotalGamesPlayed() >= 250)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_250_DEATHMATCHES);
                    achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_250_DEATHMATCHES] + "/250";
                break;
            case _ACHV_TOTAL_500_DEATHMATCHES:
                oneStarAchivementCounters[ACHV_TOTAL_500_DEATHMATCHES] = Main.playerStats.GetTotalGamesPlayed();
                if (_setAchv && Main.playerStats.GetTotalGamesPlayed() >= 500)
                    SetAchievement(TYPE_ONE_STAR, ACHV_TOTAL_500_DEATHMATCHES);
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_TOTAL_500_DEATHMATCHES] + "/500";
                break;

            case _ACHV_PLAY_8_DEATHMATCHES:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLAY_8_DEATHMATCHES] + "/8";
                break;
            case _ACHV_PLAY_15_DEATHMATCHES:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLAY_15_DEATHMATCHES] + "/15";
                break;

            case _ACHV_WIN_2_MATCHES_CONSECUTIVELY:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_2_MATCHES_CONSECUTIVELY] + "/2";
                break;
            case _ACHV_WIN_5_MATCHES_CONSECUTIVELY:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_5_MATCHES_CONSECUTIVELY] + "/5";
                break;
            case _ACHV_WIN_10_MATCHES_CONSECUTIVELY:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_WIN_10_MATCHES_CONSECUTIVELY] + "/10";
                break;

            case _ACHV_PLUS_3_WINS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_3_WINS] + "/3";
                break;
            case _ACHV_PLUS_5_WINS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_5_WINS] + "/5";
                break;
            case _ACHV_PLUS_15_WINS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_15_WINS] + "/15";
                break;
            case _ACHV_PLUS_30_WINS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_30_WINS] + "/30";
                break;
            case _ACHV_PLUS_50_WINS:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_PLUS_50_WINS] + "/50";
                break;

            case _ACHV_DOMINATE_3_MATCHES:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_DOMINATE_3_MATCHES] + "/3";
                break;
            case _ACHV_DOMINATE_5_MATCHES:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_DOMINATE_5_MATCHES] + "/5";
                break;
            case _ACHV_DOMINATE_15_MATCHES:
                achvOneStarCounterString = oneStarAchivementCounters[ACHV_DOMINATE_15_MATCHES] + "/15";
                break;
            default:
                achvOneStarCounterString = " ";
                break;
        }
        return achvOneStarCounterString;
    }
    #endregion

    #region "GetTwoStarCounterString"
    /// <summary>
    /// Two-star counterpart reading snapshot slot 1; total missions re-read body or head shots and
    /// may unlock when _setAchv is true. Ids without a case return an empty string rather than the
    /// single space used by the one-star version.
    /// </summary>
    public string GetTwoStarCounterString(bool _setAchv)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        if (currentAchievementsList[1] >= TOTAL_TWO_STAR_ACHV)
            return " ";

        switch (currentAchievementsList[1])
        {
            case 2:
                achvTwoStarCounterString = twoStarAchivementCounters[2] + "/5";
                break;
            case 5:
                achvTwoStarCounterString = twoStarAchivementCounters[5] + "/5";
                break;
            case 6:
                twoStarAchivementCounters[ACHV_TOTAL_10_TORSOSHOTS] = Main.playerStats.GetTotalBodyShots();
                // As in the one-star version, the text assignment runs regardless of the if.
                if (_setAchv && Main.playerStats.GetTotalBodyShots() >= 10)
                    SetAchievement(TYPE_TWO_STAR, ACHV_TOTAL_10_TORSOSHOTS);
                    achvTwoStarCounterString = twoStarAchivementCounters[ACHV_TOTAL_10_TORSOSHOTS] + "/10";
                break;
            case 19:
                twoStarAchivementCounters[19] = Main.playerStats.GetTotalBodyShots();
                if (_setAchv && Main.playerStats.GetTotalBodyShots() >= 50)
                    SetAchievement(TYPE_TWO_STAR, 19);
                    achvTwoStarCounterString = twoStarAchivementCounters[19] + "/50";
                break;
            case 25:
                twoStarAchivementCounters[25] = Main.playerStats.GetTotalBodyShots();
                if (_setAchv && Main.playerStats.GetTotalBodyShots() >= 100)
                    SetAchievement(TYPE_TWO_STAR, 25);
                    achvTwoStarCounterString = twoStarAchivementCounters[25] + "/100";
                break;

            case 7:
                twoStarAchivementCounters[ACHV_TOTAL_10_HEADSHOTS] = Main.playerStats.GetTotalHeadShots();
                if (_setAchv && Main.playerStats.GetTotalHeadShots() >= 10)
                    SetAchievement(TYPE_TWO_STAR, ACHV_TOTAL_10_HEADSHOTS);
                    achvTwoStarCounterString = twoStarAchivementCounters[ACHV_TOTAL_10_HEADSHOTS] + "/10";
                break;
            case 12:
                twoStarAchivementCounters[12] = Main.playerStats.GetTotalHeadShots();
                if (_setAchv && Main.playerStats.GetTotalHeadShots() >= 15)
                    SetAchievement(TYPE_TWO_STAR, 12);
                    achvTwoStarCounterString = twoStarAchivementCounters[12] + "/15";
                break;
            case 16:
                twoStarAchivementCounters[16] = Main.playerStats.GetTotalHeadShots();
                if (_setAchv && Main.playerStats.GetTotalHeadShots() >= 25)
                    SetAchievement(TYPE_TWO_STAR, 16);
                    achvTwoStarCounterString = twoStarAchivementCounters[16] + "/25";
                break;
            case 18:
                twoStarAchivementCounters[18] = Main.playerStats.GetTotalHeadShots();
                if (_setAchv && Main.playerStats.GetTotalHeadShots() >= 50)
                    SetAchievement(TYPE_TWO_STAR, 18);
                    achvTwoStarCounterString = twoStarAchivementCounters[18] + "/50";
                break;
            case 24:
                twoStarAchivementCounters[24] = Main.playerStats.GetTotalHeadShots();
                if (_setAchv && Main.playerStats.GetTotalHeadShots() >= 75)
                    SetAchievement(TYPE_TWO_STAR, 24);
                    achvTwoStarCounterString = twoStarAchivementCounters[24] + "/75";
                break;
            case 26:
                twoStarAchivementCounters[26] = Main.playerStats.GetTotalHeadShots();
                if (_setAchv && Main.playerStats.GetTotalHeadShots() >= 150)
                    SetAchievement(TYPE_TWO_STAR, 26);
                    achvTwoStarCounterString = twoStarAchivementCounters[26] + "/150";
                break;
            case _ACHV_TOTAL_350_HEAD_SHOTS:
                twoStarAchivementCounters[ACHV_TOTAL_350_HEAD_SHOTS] = Main.playerStats.GetTotalHeadShots();
                if (_setAchv && Main.playerStats.GetTotalHeadShots() >= 350)
                    SetAchievement(TYPE_TWO_STAR, ACHV_TOTAL_350_HEAD_SHOTS);
                    achvTwoStarCounterString = twoStarAchivementCounters[ACHV_TOTAL_350_HEAD_SHOTS] + "/350";
                break;
            case _ACHV_TOTAL_1000_HEAD_SHOTS:
                twoStarAchivementCounters[ACHV_TOTAL_1000_HEAD_SHOTS] = Main.playerStats.GetTotalHeadShots();
                if (_setAchv && Main.playerStats.GetTotalHeadShots() >= 1000)
                    SetAchievement(TYPE_TWO_STAR, ACHV_TOTAL_1000_HEAD_SHOTS);
                    achvTwoStarCounterString = twoStarAchivementCounters[ACHV_TOTAL_1000_HEAD_SHOTS] + "/1000";
                break;

            case 10:
                achvTwoStarCounterString = twoStarAchivementCounters[ACHV_3_HEADSHOTS_IN_ROW] + "/3";
                break;
            case 13:
                achvTwoStarCounterString = twoStarAchivementCounters[13] + "/5";
                break;
            case 21:
                achvTwoStarCounterString = twoStarAchivementCounters[21] + "/6";
                break;
            case 14:
                achvTwoStarCounterString = twoStarAchivementCounters[14] + "/10";
                break;
            case 15:
                achvTwoStarCounterString = twoStarAchivementCounters[15] + "/5";
                break;
            case 23:
                achvTwoStarCounterString = twoStarAchivementCounters[23] + "/10";
                break;

            default:
                achvTwoStarCounterString = string.Empty;
                break;
        }
        return achvTwoStarCounterString;
    }
    #endregion

    #region "GetThreeStarCounterString"
    /// <summary>
    /// Three-star counterpart for snapshot slot 2; only ids 3 and 16 have progress text and any
    /// other id returns an empty string. No stats are read, so nothing unlocks from here.
    /// </summary>
    public string GetThreeStarCounterString(bool _setAchv)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        UnityEngine.Debug.Log("ACHIEVEMENT");
        if (currentAchievementsList[2] >= TOTAL_THREE_STAR_ACHV)
            return " ";

        switch (currentAchievementsList[2])
        {
            case 3:
                achvThreeStarCounterString = threeStarAchivementCounters[3] + "/5";
                break;
            case 16:
                achvThreeStarCounterString = threeStarAchivementCounters[16] + "/50";
                break;
            default:
                achvThreeStarCounterString = string.Empty;
                break;
        }
        return achvThreeStarCounterString;
    }
    #endregion

    /// <summary>
    /// Plain flag store; apart from GetLevelUp, nothing in this class reads levelUp.
    /// </summary>
    public void SetLevelUp(bool _val)
    {
        levelUp = _val;
    }

    public bool GetLevelUp()
    {
        return levelUp;
    }

    /// <summary>
    /// Pair stored in both unlock queues. As a reference type, the one instance created by
    /// SetAchievement is shared by achievmentsList and achievmentsNowList, and
    /// DisplayAchievementNow casts queue items back to it.
    /// </summary>
    private class _achievedData
    {
        public int achvId;
        public int achvType;
    }
}
