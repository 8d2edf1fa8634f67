/*
 * Runs the three daily achievement goals (one, two and three gold) and pays their rewards.
 * SetCurrentSetId picks a row of achievementIdsSet, and its three columns become the active goal
 * id of each tier; the same row of achievementsStringSet holds the goal text. Game code reports
 * progress through UpdateAchievement and streak breaks through ResetAchievementCounter. When a
 * tier's counter reaches its threshold, SetAchievement marks the tier achieved, adds cash,
 * notifies the MultiplayerScript and queues the unlock for display. Ids, counters, flags and the
 * set index live in PlayerPrefs, so Initialize has to load them and create the display queues
 * before progress is reported.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// One component instance holds the per-session state: the queues, counters, flags and active ids.
/// The id tables, the text table, the Y positions and the TOTAL_* bounds are static and shared by
/// every instance. Most entry points do nothing until Main.playerStats reports at least
/// Main.numMatchesActivateAchievemnts games played.
/// </summary>
public class NewAchievements : MonoBehaviour {

    /// <summary>
    /// One queued unlock. achvType holds a TYPE_* value from 0 to 2. achvId only has meaning
    /// together with that type, because each tier numbers its goals from 0 again.
    /// </summary>
    private class _achievedData
    {
        public int achvId;
        public int achvType;
    }

    /// <summary>
    /// Queue for the in-between display. SetAchievement appends to it, but it fills displayAchvId
    /// and displayAchvType only when the queue is empty at that moment. This class never removes
    /// entries; only Initialize replaces the list, so after each Initialize only the first unlock
    /// sets those two fields.
    /// </summary>
    private ArrayList achievmentsList;
    /// <summary>
    /// Id and tier of the first unlock queued since the last Initialize. They are written together
    /// with displayAchievementOn and doOncedisplayAchievementOn.
    /// </summary>
    public int displayAchvId;
    public int displayAchvType;

    /// <summary>
    /// Second queue. It receives the very same _achievedData object as achievmentsList on every
    /// unlock. It pairs with the displayNow* fields below, which every unlock overwrites, so those
    /// fields always describe the latest unlock.
    /// </summary>
    private ArrayList achievmentsNowList;
    public int displayNowType;
    public int displayNowAchvId;
    /// <summary>
    /// Raised by every unlock together with doOncedisplayNowAchvOn. This class never lowers either
    /// flag.
    /// </summary>
    public bool displayNowAchvOn;
    /// <summary>
    /// Starts true before any unlock, unlike doOncedisplayAchievementOn, which starts false.
    /// </summary>
    public bool doOncedisplayNowAchvOn = true;

    private int[] current3achievementsList = new int[3];


    /// <summary>
    /// Static, so every instance shares both values. Initialize resets both to 0, and GetCurrentY
    /// exposes currentY.
    /// </summary>
    public static float targetY = 0.0f;
    public static float currentY = 0.0f;

    /// <summary>
    /// Progress text for each tier. Every UpdateAchievement call that passes its gates clears all
    /// three, and only the matching Get*CounterString method rebuilds them. A direct read right
    /// after an update therefore sees an empty string.
    /// </summary>
    public string achvOneStarCounterString = string.Empty;
    public string achvTwoStarCounterString = string.Empty;
    public string achvThreeStarCounterString = string.Empty;

    public static int[,] achievementsSetStatus;

    /// <summary>
    /// Compile-time ids for the three tiers, with the same names and values as the public fields
    /// further down but with a leading underscore. Numbering restarts at 0 for each tier, so one
    /// number stands for a different goal in each tier.
    /// </summary>
    private const int _NEWACHV_PLAY_1_DEATHMATCH = 0;
    private const int _NEWACHV_WIN_1_DEATHMATCH = 1;
    private const int _NEWACHV_GET_5_KILLS = 2;
    private const int _NEWACHV_DOMINATE_A_MATCH = 3;
    private const int _NEWACHV_PLAY_5_DEATHMATCH = 4;
    private const int _NEWACHV_WIN_3_DEATHMATCHES = 5;
    private const int _NEWACHV_PLAY_7_DEATHMATCHES = 6;
    private const int _NEWACHV_USE_2_PILLS = 7;
    private const int _NEWACHV_USE_2_THERMALS = 8;
    private const int _NEWACHV_GET_4_HEAD_SHOT = 9;
    private const int _NEWACHV_GET_1_HEART_SHOT = 10;
    private const int _NEWACHV_GET_1_LUNGS_SHOT = 11;
    private const int _NEWACHV_GET_4_PELVIS_SHOT = 12;
    private const int _NEWACHV_GET_4_TORSO_SHOT = 13;
    private const int _NEWACHV_GET_4_LIMBS_SHOT = 14;
    private const int _NEWACHV_KILL_BEFORE_20_SECS = 15;
    private const int _NEWACHV_KILL_WITH_PILL_ON = 16;
    private const int _NEWACHV_KILL_WITH_THERMAL_ON = 17;
    private const int _NEWACHV_KILL_WITH_HEAD_SHOT_2_TIMES = 18;
    private const int _NEWACHV_KILL_WITH_HEART_SHOT_2_TIMES = 19;
    private const int _NEWACHV_KILL_WITH_LUNGS_SHOT_2_TIMES = 20;
    private const int _NEWACHV_KILL_WITH_PELVIS_SHOT_2_TIMES = 21;
    private const int _NEWACHV_KILL_WITH_TORSO_SHOT_2_TIMES = 22;
    private const int _NEWACHV_KILL_WITH_LIMBS_SHOT_2_TIMES = 23;
    private const int _NEWACHV_SHARE_ON_FACEBOOK_2_TIMES = 24;
    private const int _NEWACHV_GET_CONSECUTIVE_WIN_2_TIMES = 25;
    private const int _NEWACHV_GET_KILL_WITHOUT_INJURY_2_TIMES = 26;
    private const int _NEWACHV_GET_2_HEAD_SHOT_INAROW = 27;
    private const int _NEWACHV_GET_2_HEART_SHOT_INAROW = 28;
    private const int _NEWACHV_GET_2_LUNGS_SHOT_INAROW = 29;
    private const int _NEWACHV_GET_2_PELVIS_SHOT_INAROW = 30;
    private const int _NEWACHV_GET_2_TORSO_SHOT_INAROW = 31;
    private const int _NEWACHV_GET_2_LIMBS_SHOT_INAROW = 32;
    private const int _NEWACHV_REMATCH_ONCE = 33;
    private const int _NEWACHV_REMATCH_TWICE = 34;
    private const int _NEWACHV_WATCH_AD_TO_REFILL_ENERGY = 35;
    private const int _NEWACHV_GET_2_SHOTS_200_PLUS_DISTANCE = 36;
    private const int _NEWACHV_GET_2_SHOTS_250_PLUS_DISTANCE = 37;
    private const int _NEWACHV_GET_2_SHOTS_PLUS_4_WIND = 38;
    private const int _NEWACHV_GET_2_SHOTS_MINUS_4_WIND = 39;
    /// <summary>
    /// Two-gold tier. It is numbered again from 0, so 0 here is a different goal from the one-gold
    /// 0 above.
    /// </summary>
    private const int _NEWACHV_PLAY_10_DEATHMATCH = 0;
    private const int _NEWACHV_WIN_6_DEATHMATCH = 1;
    private const int _NEWACHV_GET_25_KILLS = 2;
    private const int _NEWACHV_DOMINATE_3_MATCHES = 3;
    private const int _NEWACHV_PLAY_7_DEATHMATCH = 4;
    private const int _NEWACHV_GET_10_KILLS = 5;
    private const int _NEWACHV_GET_15_KILLS = 6;
    private const int _NEWACHV_USE_4_PILLS = 7;
    private const int _NEWACHV_USE_4_THERMALS = 8;
    private const int _NEWACHV_GET_10_HEAD_SHOT = 9;
    private const int _NEWACHV_GET_2_HEART_SHOT = 10;
    private const int _NEWACHV_GET_2_LUNGS_SHOT = 11;
    private const int _NEWACHV_GET_10_PELVIS_SHOT = 12;
    private const int _NEWACHV_GET_10_TORSO_SHOT = 13;
    private const int _NEWACHV_GET_10_LIMBS_SHOT = 14;
    private const int _NEWACHV_KILL_BEFORE_15_SECS = 15;
    private const int _NEWACHV_KILL_WITH_PILL_ON_4_TIMES = 16;
    private const int _NEWACHV_KILL_WITH_THERMAL_ON_4_TIMES = 17;
    private const int _NEWACHV_KILL_WITH_HEAD_SHOT_4_TIMES = 18;
    private const int _NEWACHV_KILL_WITH_HEART_SHOT_4_TIMES = 19;
    private const int _NEWACHV_KILL_WITH_LUNGS_SHOT_4_TIMES = 20;
    private const int _NEWACHV_KILL_WITH_PELVIS_SHOT_4_TIMES = 21;
    private const int _NEWACHV_KILL_WITH_TORSO_SHOT_4_TIMES = 22;
    private const int _NEWACHV_KILL_WITH_LIMBS_SHOT_4_TIMES = 23;
    private const int _NEWACHV_SHARE_ON_FACEBOOK_4_TIMES = 24;
    private const int _NEWACHV_GET_CONSECUTIVE_WIN_3_TIMES = 25;
    private const int _NEWACHV_GET_KILL_WITHOUT_INJURY_4_TIMES = 26;
    private const int _NEWACHV_GET_4_HEAD_SHOT_INAROW = 27;
    private const int _NEWACHV_GET_4_HEART_SHOT_INAROW = 28;
    private const int _NEWACHV_GET_4_LUNGS_SHOT_INAROW = 29;
    private const int _NEWACHV_GET_4_PELVIS_SHOT_INAROW = 30;
    private const int _NEWACHV_GET_4_TORSO_SHOT_INAROW = 31;
    private const int _NEWACHV_GET_4_LIMBS_SHOT_INAROW = 32;
    private const int _NEWACHV_REMATCH_3_TIMES = 33;
    private const int _NEWACHV_REMATCH_4_TIMES = 34;
    private const int _NEWACHV_WATCH_AD_TO_REFILL_ENERGY_3_TIMES = 35;
    private const int _NEWACHV_GET_4_SHOTS_200_PLUS_DISTANCE = 36;
    private const int _NEWACHV_GET_4_SHOTS_250_PLUS_DISTANCE = 37;
    private const int _NEWACHV_GET_4_SHOTS_PLUS_4_WIND = 38;
    private const int _NEWACHV_GET_4_SHOTS_MINUS_4_WIND = 39;
    /// <summary>
    /// Three-gold tier, again from 0. Its extra goals start at 41 in this list, while the public
    /// list below also holds USE_SKIN at 40.
    /// </summary>
    private const int _NEWACHV_PLAY_20_DEATHMATCH = 0;
    private const int _NEWACHV_WIN_12_DEATHMATCH = 1;
    private const int _NEWACHV_WIN_10_DEATHMATCH = 2;
    private const int _NEWACHV_DOMINATE_5_MATCHES = 3;
    private const int _NEWACHV_PLAY_25_DEATHMATCH = 4;
    private const int _NEWACHV_GET_20_KILLS = 5;
    private const int _NEWACHV_GET_30_KILLS = 6;
    private const int _NEWACHV_USE_6_PILLS = 7;
    private const int _NEWACHV_USE_6_THERMALS = 8;
    private const int _NEWACHV_GET_20_HEAD_SHOT = 9;
    private const int _NEWACHV_GET_3_HEART_SHOT = 10;
    private const int _NEWACHV_GET_3_LUNGS_SHOT = 11;
    private const int _NEWACHV_GET_20_PELVIS_SHOT = 12;
    private const int _NEWACHV_GET_20_TORSO_SHOT = 13;
    private const int _NEWACHV_GET_20_LIMBS_SHOT = 14;
    private const int _NEWACHV_KILL_BEFORE_10_SECS = 15;
    private const int _NEWACHV_KILL_WITH_PILL_ON_6_TIMES = 16;
    private const int _NEWACHV_KILL_WITH_THERMAL_ON_6_TIMES = 17;
    private const int _NEWACHV_KILL_WITH_HEAD_SHOT_6_TIMES = 18;
    private const int _NEWACHV_KILL_WITH_HEART_SHOT_6_TIMES = 19;
    private const int _NEWACHV_KILL_WITH_LUNGS_SHOT_6_TIMES = 20;
    private const int _NEWACHV_KILL_WITH_PELVIS_SHOT_6_TIMES = 21;
    private const int _NEWACHV_KILL_WITH_TORSO_SHOT_6_TIMES = 22;
    private const int _NEWACHV_KILL_WITH_LIMBS_SHOT_6_TIMES = 23;
    private const int _NEWACHV_SHARE_ON_FACEBOOK_6_TIMES = 24;
    private const int _NEWACHV_GET_CONSECUTIVE_WIN_4_TIMES = 25;
    private const int _NEWACHV_GET_KILL_WITHOUT_INJURY_6_TIMES = 26;
    private const int _NEWACHV_GET_6_HEAD_SHOT_INAROW = 27;
    private const int _NEWACHV_GET_6_HEART_SHOT_INAROW = 28;
    private const int _NEWACHV_GET_6_LUNGS_SHOT_INAROW = 29;
    private const int _NEWACHV_GET_6_PELVIS_SHOT_INAROW = 30;
    private const int _NEWACHV_GET_6_TORSO_SHOT_INAROW = 31;
    private const int _NEWACHV_GET_6_LIMBS_SHOT_INAROW = 32;
    private const int _NEWACHV_REMATCH_5_TIMES = 33;
    private const int _NEWACHV_REMATCH_6_TIMES = 34;
    private const int _NEWACHV_WATCH_AD_TO_REFILL_ENERGY_5_TIMES = 35;
    private const int _NEWACHV_GET_6_SHOTS_200_PLUS_DISTANCE = 36;
    private const int _NEWACHV_GET_6_SHOTS_250_PLUS_DISTANCE = 37;
    private const int _NEWACHV_GET_6_SHOTS_PLUS_4_WIND = 38;
    private const int _NEWACHV_GET_6_SHOTS_MINUS_4_WIND = 39;
    private const int _NEWACHV_USE_MONOPOD = 41;
    private const int _NEWACHV_UPGRADE_CLIP = 42;
    private const int _NEWACHV_UPGRADE_BULLET = 43;
    private const int _NEWACHV_USE_BIPOD = 44;
    private const int _NEWACHV_UPGRADE_BARREL = 45;
    private const int _NEWACHV_UPGRADE_SCOPE = 46;

    /// <summary>
    /// Goal text, with one row per set and one column per tier. It uses the same row order as
    /// achievementIdsSet, so [set, type] gives the text of the goal stored at
    /// achievementIdsSet[set, type]. The strings are built on first use of the type, in whatever
    /// language ScriptLocalization holds then; resetAchievementArray rebuilds them. The numbers are
    /// joined around the translated words, so their place in the sentence is the same in every
    /// language.
    /// </summary>
    public static string[, ] achievementsStringSet = new string[,]
    {
        { ScriptLocalization.Get("Play X Death Match"), "10 " + ScriptLocalization.Get("X Limb Shots"), "20 " + ScriptLocalization.Get("Kills") },
        { ScriptLocalization.Get("Use X Pills") + " 2 " + ScriptLocalization.Get("Pills"), ScriptLocalization.Get("win") + " 6 " + ScriptLocalization.Get("deathmatches"), ScriptLocalization.Get("Kill under") + " 10 " + ScriptLocalization.Get("seconds") },

        { "2 " + ScriptLocalization.Get("head shot kills"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("thermals"), ScriptLocalization.Get("Play") + " 20 " + ScriptLocalization.Get("matches") },
        { "2 " + ScriptLocalization.Get("X Limb Shots in a row"), "10 " + ScriptLocalization.Get("X Pelvis Shots"), "4 " + ScriptLocalization.Get("X Consecutive Wins") },
        { ScriptLocalization.Get("Play") + " 5 " + ScriptLocalization.Get("matches"), ScriptLocalization.Get("dominate") + " 3 " + ScriptLocalization.Get("matches"), "20 " + ScriptLocalization.Get("Headshots") },
        { "2 " + ScriptLocalization.Get("X Head Shots in a Row"), "4 " + ScriptLocalization.Get("X Kills without Injury"), "12 " + ScriptLocalization.Get("Wins") },
        { ScriptLocalization.use + " 2 " + ScriptLocalization.Get("thermals"), ScriptLocalization.Get("Kill under") + " 15 " + ScriptLocalization.Get("seconds"), "6 " + ScriptLocalization.Get("X Limb Shots in a row") },
        { "2 " + ScriptLocalization.Get("torso shot kills"), ScriptLocalization.Get("Rematch") + " 4 " + ScriptLocalization.Get("times"), "3 " + ScriptLocalization.Get("X Heart Shots") },
        { ScriptLocalization.Get("Play") + " 5 " + ScriptLocalization.Get("matches"), "4 " + ScriptLocalization.Get("X Pelvis Shots in a Row"), "6 " + ScriptLocalization.Get("X Kills without Injury") },
        { ScriptLocalization.Get("Kills with pill on"), "2 " + ScriptLocalization.Get("X Lung Shots"), ScriptLocalization.Get("Rematch") + " 6 " + ScriptLocalization.Get("times") },
        { ScriptLocalization.Get("Share on Facebook Once"), "3 " + ScriptLocalization.Get("X Consecutive Wins"), ScriptLocalization.Get("Use Skin") },
        { "2 " + ScriptLocalization.Get("X Consecutive Wins"), "10 " + ScriptLocalization.Get("X Torso Shots"), ScriptLocalization.Get("dominate") + " 5 " + ScriptLocalization.Get("matches") },
        { ScriptLocalization.Get("Dominate X Match"), "4 " + ScriptLocalization.Get("Kill with X Pelvis Shots"), ScriptLocalization.Get("Use Monopod") },
        { "2 " + ScriptLocalization.Get("X Kills without Injury"), "4 " + ScriptLocalization.Get("X Limb Shots in a row"), ScriptLocalization.Get("Upgrade Clip") },
        { ScriptLocalization.Get("Kill under") + " 20 " + ScriptLocalization.Get("seconds"), "2 " + ScriptLocalization.Get("X Heart Shots"), "25 " + ScriptLocalization.Get("Kills") },
        { "5 " + ScriptLocalization.Get("Kills"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("Pills"), "3 " + ScriptLocalization.Get("X Lung Shots") },
        { "2 " + ScriptLocalization.Get("X Pelvis Shots in a Row"), "10 " + ScriptLocalization.Get("Headshots"), ScriptLocalization.Get("Play") + " 20 " + ScriptLocalization.Get("matches") },
        { ScriptLocalization.Get("Lung shot"), "4 " + ScriptLocalization.Get("X Torso Shots in a row"), ScriptLocalization.Get("Kill under") + " 10 " + ScriptLocalization.Get("seconds") },
        { ScriptLocalization.Get("Kill with Thermal Activated"), "2 " + ScriptLocalization.Get("X Heart Shots"), ScriptLocalization.Get("Upgrade Bullet") },
        { "2 " + ScriptLocalization.Get("X Torso Shots in a row"), ScriptLocalization.Get("Rematch") + " 4 " + ScriptLocalization.Get("times"), "6 " + ScriptLocalization.Get("X Head Shots in a Row") },
        { "2 " + ScriptLocalization.Get("Kill with X Pelvis Shots"), ScriptLocalization.Get("Play") + " 10 " + ScriptLocalization.Get("matches"), "3 " + ScriptLocalization.Get("X Lung Shots") },
        { "2 " + ScriptLocalization.Get("head shot kills"), "2 " + ScriptLocalization.Get("X Lung Shots"), ScriptLocalization.Get("Use Bipod") },
        { ScriptLocalization.Get("Heart shot"), "2 " + ScriptLocalization.Get("X Kills with Thermal Activated"), ScriptLocalization.Get("Upgrade Barrel") },
        { ScriptLocalization.Get("Lung shot"), "10 " + ScriptLocalization.Get("Headshots"), "30 " + ScriptLocalization.Get("Kills") },
        { "4 " + ScriptLocalization.Get("X Pelvis Shots"), "2 " + ScriptLocalization.Get("X Lung Shots"), "4 " + ScriptLocalization.Get("X Consecutive Wins") },
        { ScriptLocalization.Get("Kill under") + " 20 " + ScriptLocalization.Get("seconds"), "2 " + ScriptLocalization.Get("X Heart Shots"), "10 " + ScriptLocalization.Get("Wins") },
        { ScriptLocalization.Get("Heart shot"), "4 " + ScriptLocalization.Get("X Kills without Injury"), "20 " + ScriptLocalization.Get("Headshots") },
        { "2 " + ScriptLocalization.Get("X Consecutive Wins"), "4 " + ScriptLocalization.Get("X Kills without Injury"), "6 " + ScriptLocalization.Get("X Limb Shots in a row") },
        { "2 " + ScriptLocalization.Get("X Limb Shots in a row"), "10 " + ScriptLocalization.Get("Headshots"), ScriptLocalization.Get("win") + " 12 " + ScriptLocalization.Get("matches") },
        { ScriptLocalization.Get("Rematch") + " 2 " + ScriptLocalization.Get("times"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("Pills"), ScriptLocalization.Get("Play") + " 20 " + ScriptLocalization.Get("matches") },
        { "10 " + ScriptLocalization.Get("Kills"), "10 " + ScriptLocalization.Get("Wins"), ScriptLocalization.Get("Use Monopod") },
        { ScriptLocalization.Get("Dominate X Match"), "4 " + ScriptLocalization.Get("X Kills with Thermal Activated"), "3 " + ScriptLocalization.Get("X Heart Shots") },
        { ScriptLocalization.Get("kill with pill on"), "10 " + ScriptLocalization.Get("X Torso Shots"), "3 " + ScriptLocalization.Get("X Lung Shots") },
        { ScriptLocalization.Get("Lung shot"), "15 " + ScriptLocalization.Get("Kills"), ScriptLocalization.Get("Rematch") + " 6 " + ScriptLocalization.Get("times") },
        { "2 " + ScriptLocalization.Get("X Head Shots in a Row"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("Pills"), "20 " + ScriptLocalization.Get("X Pelvis Shots") },
        { ScriptLocalization.Get("Kill under") + " 20 " + ScriptLocalization.Get("seconds"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("thermals"), "4 " + ScriptLocalization.Get("X Consecutive Wins") },
        { "4 " + ScriptLocalization.Get("X Pelvis Shots"), "4 " + ScriptLocalization.Get("Kills with pill on"), ScriptLocalization.Get("Upgrade Scope Once") },
        { "2 " + ScriptLocalization.Get("Limb shot kills"), "10 " + ScriptLocalization.Get("X Torso Shots"), ScriptLocalization.Get("Kill under") + " 10 " + ScriptLocalization.Get("seconds") },
        { ScriptLocalization.Get("Play") + " 10 " + ScriptLocalization.Get("matches"), "4 " + ScriptLocalization.Get("Kill with X Pelvis Shots"), "3 " + ScriptLocalization.Get("X Lung Shots") },
        { ScriptLocalization.Get("Heart shot"), ScriptLocalization.Get("Rematch") + " 4 " + ScriptLocalization.Get("times"), ScriptLocalization.Get("Play") + " 25 " + ScriptLocalization.Get("matches") },
        { "2 " + ScriptLocalization.Get("X Kills without Injury"), ScriptLocalization.Get("dominate") + " 3 " + ScriptLocalization.Get("matches"), "6 " + ScriptLocalization.Get("X Head Shots in a Row") },
        { "5 " + ScriptLocalization.Get("Kills"), "10 " + ScriptLocalization.Get("X Limb Shots"), ScriptLocalization.Get("Use Bipod") },
        { "3 " + ScriptLocalization.Get("Wins"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("Pills"), ScriptLocalization.Get("Kill under") + " 10 " + ScriptLocalization.Get("seconds") },
        { ScriptLocalization.Get("Lung shot"), "4 " + ScriptLocalization.Get("torso shot kills"), ScriptLocalization.Get("Play") + " 20 " + ScriptLocalization.Get("matches") },
        { "10 " + ScriptLocalization.Get("Kills"), "6 " + ScriptLocalization.Get("Wins"), "6 " + ScriptLocalization.Get("Limb shot kills") },
        { ScriptLocalization.Get("Use X Pills") + " 2 " + ScriptLocalization.Get("thermals"), "10 " + ScriptLocalization.Get("X Limbs Shot"), "20 " + ScriptLocalization.Get("X Torso Shots") },
        { "4 " + ScriptLocalization.Get("Headshots"), "3 " + ScriptLocalization.Get("X Consecutive Wins"), "6 " + ScriptLocalization.Get("Kills with pill on") },
        { ScriptLocalization.Get("Share on Facebook Once"), "4 " + ScriptLocalization.Get("X Limb Shots in a row"), "20 " + ScriptLocalization.Get("X Pelvis Shots") },
        { ScriptLocalization.Get("Kill under") + " 20 " + ScriptLocalization.Get("seconds"), "2 " + ScriptLocalization.Get("X Heart Shots"), "25 " + ScriptLocalization.Get("Kills") },
    };

    //ACHIEVEMENT SET 1
    public static int NEWACHV_PLAY_1_DEATHMATCH = 0;
    /// <summary>
    /// These public fields are mutable statics, not constants. achievementIdsSet copies their
    /// values once, when the type is initialized.
    /// </summary>
    public static int NEWACHV_WIN_1_DEATHMATCH = 1;
    public static int NEWACHV_GET_5_KILLS = 2;
    public static int NEWACHV_DOMINATE_A_MATCH = 3;
    public static int NEWACHV_PLAY_5_DEATHMATCH = 4;
    public static int NEWACHV_WIN_3_DEATHMATCHES = 5;
    public static int NEWACHV_PLAY_7_DEATHMATCHES = 6;
    public static int NEWACHV_USE_2_PILLS = 7;
    public static int NEWACHV_USE_2_THERMALS = 8;
    public static int NEWACHV_GET_4_HEAD_SHOT = 9;
    public static int NEWACHV_GET_1_HEART_SHOT = 10;
    public static int NEWACHV_GET_1_LUNGS_SHOT = 11;
    public static int NEWACHV_GET_4_PELVIS_SHOT = 12;
    public static int NEWACHV_GET_4_TORSO_SHOT = 13;
    public static int NEWACHV_GET_4_LIMBS_SHOT = 14;
    public static int NEWACHV_KILL_BEFORE_20_SECS = 15;
    public static int NEWACHV_KILL_WITH_PILL_ON = 16;
    public static int NEWACHV_KILL_WITH_THERMAL_ON = 17;
    public static int NEWACHV_KILL_WITH_HEAD_SHOT_2_TIMES = 18;
    public static int NEWACHV_KILL_WITH_HEART_SHOT_2_TIMES= 19;
    public static int NEWACHV_KILL_WITH_LUNGS_SHOT_2_TIMES = 20;
    public static int NEWACHV_KILL_WITH_PELVIS_SHOT_2_TIMES = 21;
    public static int NEWACHV_KILL_WITH_TORSO_SHOT_2_TIMES = 22;
    public static int NEWACHV_KILL_WITH_LIMBS_SHOT_2_TIMES = 23;
    public static int NEWACHV_SHARE_ON_FACEBOOK_2_TIMES = 24;
    public static int NEWACHV_GET_CONSECUTIVE_WIN_2_TIMES = 25;
    public static int NEWACHV_GET_KILL_WITHOUT_INJURY_2_TIMES = 26;
    public static int NEWACHV_GET_2_HEAD_SHOT_INAROW = 27;
    public static int NEWACHV_GET_2_HEART_SHOT_INAROW = 28;
    public static int NEWACHV_GET_2_LUNGS_SHOT_INAROW = 29;
    public static int NEWACHV_GET_2_PELVIS_SHOT_INAROW = 30;
    public static int NEWACHV_GET_2_TORSO_SHOT_INAROW = 31;
    public static int NEWACHV_GET_2_LIMBS_SHOT_INAROW = 32;
    public static int NEWACHV_REMATCH_ONCE = 33;
    public static int NEWACHV_REMATCH_TWICE = 34;
    public static int NEWACHV_WATCH_AD_TO_REFILL_ENERGY = 35;
    public static int NEWACHV_GET_2_SHOTS_200_PLUS_DISTANCE = 36;
    public static int NEWACHV_GET_2_SHOTS_250_PLUS_DISTANCE = 37;
    public static int NEWACHV_GET_2_SHOTS_PLUS_4_WIND = 38;
    /// <summary>
    /// Last one-gold goal. Ids 0 to 39 make up the whole one-gold tier.
    /// </summary>
    public static int NEWACHV_GET_2_SHOTS_MINUS_4_WIND = 39;

    /// <summary>
    /// Exclusive upper bound for one-gold ids. SetAchievement and the one-star getters turn away
    /// any id of 40 or more. Raising it would still give no threshold in UpdateAchievement, whose
    /// one-gold switch sends 40 and up to the default.
    /// </summary>
    public static int TOTAL_ONE_GOLD_ACHV = 40;

    /// <summary>
    /// Two-gold ids, numbered again from 0. Because a plain number is ambiguous across tiers, every
    /// method takes _type beside the id.
    /// </summary>
    public static int NEWACHV_PLAY_10_DEATHMATCH = 0;
    public static int NEWACHV_WIN_6_DEATHMATCH = 1;
    public static int NEWACHV_GET_25_KILLS = 2;
    public static int NEWACHV_DOMINATE_3_MATCHES = 3;
    public static int NEWACHV_PLAY_7_DEATHMATCH = 4;
    public static int NEWACHV_GET_10_KILLS = 5;
    public static int NEWACHV_GET_15_KILLS = 6;
    public static int NEWACHV_USE_4_PILLS = 7;
    public static int NEWACHV_USE_4_THERMALS = 8;
    public static int NEWACHV_GET_10_HEAD_SHOT = 9;
    public static int NEWACHV_GET_2_HEART_SHOT = 10;
    public static int NEWACHV_GET_2_LUNGS_SHOT = 11;
    public static int NEWACHV_GET_10_PELVIS_SHOT = 12;
    public static int NEWACHV_GET_10_TORSO_SHOT = 13;
    public static int NEWACHV_GET_10_LIMBS_SHOT = 14;
    public static int NEWACHV_KILL_BEFORE_15_SECS = 15;
    public static int NEWACHV_KILL_WITH_PILL_ON_4_TIMES = 16;
    public static int NEWACHV_KILL_WITH_THERMAL_ON_4_TIMES = 17;
    public static int NEWACHV_KILL_WITH_HEAD_SHOT_4_TIMES = 18;
    public static int NEWACHV_KILL_WITH_HEART_SHOT_4_TIMES = 19;
    public static int NEWACHV_KILL_WITH_LUNGS_SHOT_4_TIMES = 20;
    public static int NEWACHV_KILL_WITH_PELVIS_SHOT_4_TIMES = 21;
    public static int NEWACHV_KILL_WITH_TORSO_SHOT_4_TIMES = 22;
    public static int NEWACHV_KILL_WITH_LIMBS_SHOT_4_TIMES = 23;
    public static int NEWACHV_SHARE_ON_FACEBOOK_4_TIMES = 24;
    public static int NEWACHV_GET_CONSECUTIVE_WIN_3_TIMES = 25;
    public static int NEWACHV_GET_KILL_WITHOUT_INJURY_4_TIMES = 26;
    public static int NEWACHV_GET_4_HEAD_SHOT_INAROW = 27;
    public static int NEWACHV_GET_4_HEART_SHOT_INAROW = 28;
    public static int NEWACHV_GET_4_LUNGS_SHOT_INAROW = 29;
    public static int NEWACHV_GET_4_PELVIS_SHOT_INAROW = 30;
    public static int NEWACHV_GET_4_TORSO_SHOT_INAROW = 31;
    public static int NEWACHV_GET_4_LIMBS_SHOT_INAROW = 32;
    public static int NEWACHV_REMATCH_3_TIMES = 33;
    public static int NEWACHV_REMATCH_4_TIMES = 34;
    public static int NEWACHV_WATCH_AD_TO_REFILL_ENERGY_3_TIMES = 35;
    public static int NEWACHV_GET_4_SHOTS_200_PLUS_DISTANCE = 36;
    public static int NEWACHV_GET_4_SHOTS_250_PLUS_DISTANCE = 37;
    public static int NEWACHV_GET_4_SHOTS_PLUS_4_WIND = 38;
    public static int NEWACHV_GET_4_SHOTS_MINUS_4_WIND = 39;

    /// <summary>
    /// Exclusive upper bound for two-gold ids, so the valid range is 0 to 39.
    /// </summary>
    public static int TOTAL_TWO_GOLD_ACHV = 40;

    /// <summary>
    /// Three-gold ids. From 0 to 39 they parallel the other tiers; 40 to 46 exist only in this
    /// tier.
    /// </summary>
    public static int NEWACHV_PLAY_20_DEATHMATCH = 0;
    public static int NEWACHV_WIN_12_DEATHMATCH = 1;
    public static int NEWACHV_WIN_10_DEATHMATCH = 2;
    public static int NEWACHV_DOMINATE_5_MATCHES = 3;
    public static int NEWACHV_PLAY_25_DEATHMATCH = 4;
    public static int NEWACHV_GET_20_KILLS = 5;
    public static int NEWACHV_GET_30_KILLS = 6;
    public static int NEWACHV_USE_6_PILLS = 7;
    public static int NEWACHV_USE_6_THERMALS = 8;
    public static int NEWACHV_GET_20_HEAD_SHOT = 9;
    public static int NEWACHV_GET_3_HEART_SHOT = 10;
    public static int NEWACHV_GET_3_LUNGS_SHOT = 11;
    public static int NEWACHV_GET_20_PELVIS_SHOT = 12;
    public static int NEWACHV_GET_20_TORSO_SHOT = 13;
    public static int NEWACHV_GET_20_LIMBS_SHOT = 14;
    public static int NEWACHV_KILL_BEFORE_10_SECS = 15;
    public static int NEWACHV_KILL_WITH_PILL_ON_6_TIMES = 16;
    public static int NEWACHV_KILL_WITH_THERMAL_ON_6_TIMES = 17;
    public static int NEWACHV_KILL_WITH_HEAD_SHOT_6_TIMES = 18;
    public static int NEWACHV_KILL_WITH_HEART_SHOT_6_TIMES = 19;
    public static int NEWACHV_KILL_WITH_LUNGS_SHOT_6_TIMES = 20;
    public static int NEWACHV_KILL_WITH_PELVIS_SHOT_6_TIMES = 21;
    public static int NEWACHV_KILL_WITH_TORSO_SHOT_6_TIMES = 22;
    public static int NEWACHV_KILL_WITH_LIMBS_SHOT_6_TIMES = 23;
    public static int NEWACHV_SHARE_ON_FACEBOOK_6_TIMES = 24;
    public static int NEWACHV_GET_CONSECUTIVE_WIN_4_TIMES = 25;
    public static int NEWACHV_GET_KILL_WITHOUT_INJURY_6_TIMES = 26;
    public static int NEWACHV_GET_6_HEAD_SHOT_INAROW = 27;
    public static int NEWACHV_GET_6_HEART_SHOT_INAROW = 28;
    public static int NEWACHV_GET_6_LUNGS_SHOT_INAROW = 29;
    public static int NEWACHV_GET_6_PELVIS_SHOT_INAROW = 30;
    public static int NEWACHV_GET_6_TORSO_SHOT_INAROW = 31;
    public static int NEWACHV_GET_6_LIMBS_SHOT_INAROW = 32;
    public static int NEWACHV_REMATCH_5_TIMES = 33;
    public static int NEWACHV_REMATCH_6_TIMES = 34;
    public static int NEWACHV_WATCH_AD_TO_REFILL_ENERGY_5_TIMES = 35;
    public static int NEWACHV_GET_6_SHOTS_200_PLUS_DISTANCE = 36;
    public static int NEWACHV_GET_6_SHOTS_250_PLUS_DISTANCE = 37;
    public static int NEWACHV_GET_6_SHOTS_PLUS_4_WIND = 38;
    public static int NEWACHV_GET_6_SHOTS_MINUS_4_WIND = 39;
    /// <summary>
    /// The goals from 40 to 46 get no threshold in UpdateAchievement's three-gold switch. Counting
    /// never completes them, so SetAchievement has to be called with the id directly.
    /// </summary>
    public static int NEWACHV_USE_SKIN = 40;
    public static int NEWACHV_USE_MONOPOD = 41;
    public static int NEWACHV_UPGRADE_CLIP = 42;
    public static int NEWACHV_UPGRADE_BULLET = 43;
    public static int NEWACHV_USE_BIPOD = 44;
    public static int NEWACHV_UPGRADE_BARREL = 45;
    public static int NEWACHV_UPGRADE_SCOPE = 46;

    /// <summary>
    /// Exclusive upper bound for three-gold ids, so the valid range is 0 to 46.
    /// </summary>
    public static int TOTAL_THREE_GOLD_ACHV = 47;

    private int newcurrAchvId;

    /// <summary>
    /// Each row is one set of three goals: column 0 is one-gold, 1 is two-gold, 2 is three-gold,
    /// matching TYPE_*. C# runs static initializers in textual order. This array comes after every
    /// id field, so it copies their current values; moved above them, it would fill with zeros, and
    /// later writes to those fields do not reach it. Example: row 1 gives ids 7, 1 and 15.
    /// </summary>
    public static int[, ] achievementIdsSet = new int[,]
    {
        { NEWACHV_PLAY_1_DEATHMATCH, NEWACHV_GET_10_LIMBS_SHOT, NEWACHV_GET_20_KILLS },
        { NEWACHV_USE_2_PILLS, NEWACHV_WIN_6_DEATHMATCH, NEWACHV_KILL_BEFORE_10_SECS },

        { NEWACHV_KILL_WITH_HEAD_SHOT_2_TIMES, NEWACHV_USE_4_THERMALS, NEWACHV_PLAY_20_DEATHMATCH },
        { NEWACHV_GET_2_LIMBS_SHOT_INAROW, NEWACHV_GET_10_PELVIS_SHOT, NEWACHV_GET_CONSECUTIVE_WIN_4_TIMES },
        { NEWACHV_PLAY_5_DEATHMATCH, NEWACHV_DOMINATE_3_MATCHES, NEWACHV_GET_20_HEAD_SHOT },
        { NEWACHV_GET_2_HEAD_SHOT_INAROW, NEWACHV_GET_KILL_WITHOUT_INJURY_4_TIMES, NEWACHV_WIN_12_DEATHMATCH },
        { NEWACHV_USE_2_THERMALS, NEWACHV_KILL_BEFORE_15_SECS, NEWACHV_GET_6_LIMBS_SHOT_INAROW },
        { NEWACHV_KILL_WITH_TORSO_SHOT_2_TIMES, NEWACHV_REMATCH_4_TIMES, NEWACHV_GET_3_HEART_SHOT },
        { NEWACHV_PLAY_5_DEATHMATCH, NEWACHV_GET_4_PELVIS_SHOT_INAROW, NEWACHV_GET_KILL_WITHOUT_INJURY_6_TIMES },
        { NEWACHV_KILL_WITH_PILL_ON, NEWACHV_GET_2_LUNGS_SHOT, NEWACHV_REMATCH_6_TIMES },
        { NEWACHV_SHARE_ON_FACEBOOK_2_TIMES, NEWACHV_GET_CONSECUTIVE_WIN_3_TIMES, NEWACHV_USE_SKIN },
        { NEWACHV_GET_CONSECUTIVE_WIN_2_TIMES, NEWACHV_GET_10_TORSO_SHOT, NEWACHV_DOMINATE_5_MATCHES },
        { NEWACHV_DOMINATE_A_MATCH, NEWACHV_KILL_WITH_PELVIS_SHOT_4_TIMES, NEWACHV_USE_MONOPOD },
        { NEWACHV_GET_KILL_WITHOUT_INJURY_2_TIMES, NEWACHV_GET_4_LIMBS_SHOT_INAROW, NEWACHV_UPGRADE_CLIP },
        { NEWACHV_KILL_BEFORE_20_SECS, NEWACHV_GET_2_HEART_SHOT, NEWACHV_GET_25_KILLS },
        { NEWACHV_GET_5_KILLS, NEWACHV_USE_4_PILLS, NEWACHV_GET_3_LUNGS_SHOT },
        { NEWACHV_GET_2_PELVIS_SHOT_INAROW, NEWACHV_GET_10_HEAD_SHOT, NEWACHV_PLAY_20_DEATHMATCH },
        { NEWACHV_GET_1_LUNGS_SHOT, NEWACHV_GET_4_TORSO_SHOT_INAROW, NEWACHV_KILL_BEFORE_10_SECS },
        { NEWACHV_KILL_WITH_THERMAL_ON, NEWACHV_GET_2_HEART_SHOT, NEWACHV_UPGRADE_BULLET },
        { NEWACHV_GET_2_TORSO_SHOT_INAROW, NEWACHV_REMATCH_4_TIMES, NEWACHV_GET_6_HEAD_SHOT_INAROW },
        { NEWACHV_KILL_WITH_PELVIS_SHOT_2_TIMES, NEWACHV_PLAY_10_DEATHMATCH, NEWACHV_GET_3_LUNGS_SHOT },
        { NEWACHV_KILL_WITH_HEAD_SHOT_2_TIMES, NEWACHV_KILL_WITH_LUNGS_SHOT_4_TIMES, NEWACHV_USE_BIPOD },
        { NEWACHV_GET_1_HEART_SHOT, NEWACHV_KILL_WITH_THERMAL_ON_4_TIMES, NEWACHV_UPGRADE_BARREL },
        { NEWACHV_GET_1_LUNGS_SHOT, NEWACHV_GET_10_HEAD_SHOT, NEWACHV_GET_30_KILLS },
        { NEWACHV_GET_4_PELVIS_SHOT, NEWACHV_GET_2_LUNGS_SHOT, NEWACHV_GET_CONSECUTIVE_WIN_4_TIMES },
        { NEWACHV_KILL_BEFORE_20_SECS, NEWACHV_GET_2_HEART_SHOT, NEWACHV_WIN_10_DEATHMATCH },
        { NEWACHV_GET_1_HEART_SHOT, NEWACHV_GET_KILL_WITHOUT_INJURY_4_TIMES, NEWACHV_GET_20_HEAD_SHOT },
        { NEWACHV_GET_CONSECUTIVE_WIN_2_TIMES, NEWACHV_GET_KILL_WITHOUT_INJURY_4_TIMES, NEWACHV_GET_6_LIMBS_SHOT_INAROW },
        { NEWACHV_GET_2_LIMBS_SHOT_INAROW, NEWACHV_GET_10_HEAD_SHOT, NEWACHV_WIN_12_DEATHMATCH },
        { NEWACHV_REMATCH_TWICE, NEWACHV_USE_4_PILLS, NEWACHV_PLAY_20_DEATHMATCH },
        { NEWACHV_GET_10_KILLS, NEWACHV_WIN_10_DEATHMATCH, NEWACHV_USE_MONOPOD },
        { NEWACHV_DOMINATE_A_MATCH, NEWACHV_KILL_WITH_THERMAL_ON_4_TIMES, NEWACHV_GET_3_HEART_SHOT },
        { NEWACHV_KILL_WITH_PILL_ON, NEWACHV_GET_10_TORSO_SHOT, NEWACHV_GET_3_LUNGS_SHOT },
        { NEWACHV_GET_1_LUNGS_SHOT, NEWACHV_GET_15_KILLS, NEWACHV_REMATCH_6_TIMES },
        { NEWACHV_GET_2_HEAD_SHOT_INAROW, NEWACHV_USE_4_PILLS, NEWACHV_GET_20_PELVIS_SHOT },
        { NEWACHV_KILL_BEFORE_20_SECS, NEWACHV_USE_4_THERMALS, NEWACHV_GET_CONSECUTIVE_WIN_4_TIMES },
        { NEWACHV_GET_4_PELVIS_SHOT, NEWACHV_KILL_WITH_PILL_ON_4_TIMES, NEWACHV_UPGRADE_SCOPE },
        { NEWACHV_KILL_WITH_LIMBS_SHOT_2_TIMES, NEWACHV_GET_10_TORSO_SHOT, NEWACHV_KILL_BEFORE_10_SECS },
        { NEWACHV_PLAY_10_DEATHMATCH, NEWACHV_KILL_WITH_PELVIS_SHOT_4_TIMES, NEWACHV_GET_3_LUNGS_SHOT },
        { NEWACHV_GET_1_HEART_SHOT, NEWACHV_REMATCH_4_TIMES, NEWACHV_PLAY_25_DEATHMATCH },
        { NEWACHV_GET_KILL_WITHOUT_INJURY_2_TIMES, NEWACHV_DOMINATE_3_MATCHES, NEWACHV_GET_6_HEAD_SHOT_INAROW },
        { NEWACHV_GET_5_KILLS, NEWACHV_GET_10_LIMBS_SHOT, NEWACHV_USE_BIPOD },
        { NEWACHV_WIN_3_DEATHMATCHES, NEWACHV_USE_4_PILLS, NEWACHV_KILL_BEFORE_10_SECS },
        { NEWACHV_GET_1_LUNGS_SHOT, NEWACHV_KILL_WITH_TORSO_SHOT_4_TIMES, NEWACHV_PLAY_20_DEATHMATCH },
        { NEWACHV_GET_10_KILLS, NEWACHV_WIN_6_DEATHMATCH, NEWACHV_KILL_WITH_LIMBS_SHOT_6_TIMES },
        { NEWACHV_USE_2_THERMALS, NEWACHV_GET_10_LIMBS_SHOT, NEWACHV_GET_20_TORSO_SHOT },
        { NEWACHV_GET_4_HEAD_SHOT, NEWACHV_GET_CONSECUTIVE_WIN_3_TIMES, NEWACHV_KILL_WITH_PILL_ON_6_TIMES },
        { NEWACHV_SHARE_ON_FACEBOOK_2_TIMES, NEWACHV_GET_4_LIMBS_SHOT_INAROW, NEWACHV_GET_20_PELVIS_SHOT },
        { NEWACHV_KILL_BEFORE_20_SECS, NEWACHV_GET_2_HEART_SHOT, NEWACHV_GET_25_KILLS }
    };

    /// <summary>
    /// Set once per tier by SetAchievement and saved as 1 or 0. While a flag is true,
    /// UpdateAchievement skips that tier and SetAchievement neither pays nor queues it again.
    /// Cleared only by ResetAchievementsData or by a reload that finds 0.
    /// </summary>
    public bool oneGoldAchievementAchieved;
    public bool twoGoldAchievementAchieved;
    public bool threeGoldAchievementAchieved;

    /// <summary>
    /// Progress toward each tier's active goal. Initialize loads them, UpdateAchievement raises
    /// them, and ResetAchievementCounter (streak goals only) and ResetAchievementsData zero them.
    /// Each change is saved at once under the key with the field's own name.
    /// </summary>
    private int oneGoldAchivementCounter;
    private int twoGoldAchivementCounter;
    private int threeGoldAchivementCounter;

    /// <summary>
    /// Row index into both tables. SetCurrentSetId assigns and saves it. GetCurrentSetId reads the
    /// saved PlayerPrefs value rather than this field, and changeAchievements steps from this
    /// field.
    /// </summary>
    private int currentAchievementSetId;

    /// <summary>
    /// When true, most methods return at once with 0, a single space or nothing.
    /// </summary>
    private bool SWITCH_OFF_ACHIEVEMENT= false;

    /// <summary>
    /// The value comes from achievementsSetStatus at row newcurrAchvId, column 0. _achvId serves
    /// only the range check.
    /// </summary>
    public int GetOneStarAchievementStatus(int _achvId)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return 0;

        // One-gold ids run from 0 to 39, so 40 and above report 0.
        if (_achvId >= TOTAL_ONE_GOLD_ACHV)
        {
            return 0;
        }

        return achievementsSetStatus[newcurrAchvId, 0];
    }

    /// <summary>
    /// Text of the current set's one-gold goal. _achvId is only range-checked and never picks the
    /// row, so any id from 0 to 39 gives the same text. Example: with set 2 saved, every such id
    /// returns achievementsStringSet[2, 0].
    /// </summary>
    public string GetOneStarAchievement(int _achvId)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        if (_achvId >= TOTAL_ONE_GOLD_ACHV)
        {
            return " ";
        }
        // The row is the saved set id, read from PlayerPrefs on each call.
        return achievementsStringSet[GetCurrentSetId(), 0];
    }

    /// <summary>
    /// Two-gold text of the current set, from column 1. As with the one-gold getter, the id only
    /// gates the result, and ids of 40 or more give a single space.
    /// </summary>
    public string GetTwoStarAchievement(int _achvId)
    {
        if (_achvId >= TOTAL_TWO_GOLD_ACHV)
        {
            return " ";
        }
        return achievementsStringSet[GetCurrentSetId(), 1];
    }

    /// <summary>
    /// Three-gold text of the current set, from column 2. Ids from 0 to 46 all return the same
    /// string, and 47 or more give a single space.
    /// </summary>
    public string GetThreeStarAchievement(int _achvId)
    {
        if (_achvId >= TOTAL_THREE_GOLD_ACHV)
        {
            return " ";
        }
        return achievementsStringSet[GetCurrentSetId(), 2];
    }

    /// <summary>
    /// Makes row _id the active set. It saves the index and copies that row's three goal ids into
    /// the active id fields and PlayerPrefs. _id must be a valid row of achievementIdsSet, or the
    /// array access throws. Counters and achieved flags are left alone; ResetAchievementsData is
    /// the method here that clears them.
    /// </summary>
    public void SetCurrentSetId(int _id)
    {
        currentAchievementSetId = _id;
        // Saved before the ids, so GetCurrentSetId agrees with the field as soon as this method
        // returns.
        PlayerPrefs.SetInt("currentAchievementSetId", currentAchievementSetId);

        // Column order follows TYPE_ONE_GOLD, TYPE_TWO_GOLD and TYPE_THREE_GOLD. Example: set 0
        // gives one-gold id 0, two-gold id 14 and three-gold id 5.
        oneGoldAchievementId = achievementIdsSet[currentAchievementSetId, 0];
        twoGoldAchievementId = achievementIdsSet[currentAchievementSetId, 1];
        threeGoldAchievementId = achievementIdsSet[currentAchievementSetId, 2];

        PlayerPrefs.SetInt("oneGoldAchievementId", oneGoldAchievementId);
        PlayerPrefs.SetInt("twoGoldAchievementId", twoGoldAchievementId);
        PlayerPrefs.SetInt("threeGoldAchievementId", threeGoldAchievementId);
    }

    /// <summary>
    /// Returns the saved index, or 0 if nothing has been saved yet. It reads PlayerPrefs on every
    /// call.
    /// </summary>
    public int GetCurrentSetId()
    {
        return PlayerPrefs.GetInt("currentAchievementSetId");
    }

    /// <summary>
    /// Reads the shared static position that Initialize resets to 0.
    /// </summary>
    public float GetCurrentY()
    {
        return currentY;
    }

    /// <summary>
    /// Until this is called, SetAchievement still marks the tier and pays cash, but it sends no
    /// notification.
    /// </summary>
    public void SetMultiplayerScriptReference(MultiplayerScript _scriptRef)
    {
        multiplayerScriptRef = _scriptRef;
    }

    /// <summary>
    /// Does nothing. All loading happens in Initialize.
    /// </summary>
    void Awake()
    {
    }

    /// <summary>
    /// Zeroes every tier's progress, both in memory and in PlayerPrefs. The set index and the
    /// active goal ids stay as they are, so the same goals can be attempted again from 0.
    /// </summary>
    public void ResetAchievementsData()
    {
        // Counters are cleared in PlayerPrefs and in the fields, so neither a later Initialize nor
        // the running session keeps old progress.
        PlayerPrefs.SetInt("oneGoldAchivementCounter", 0);
        PlayerPrefs.SetInt("twoGoldAchivementCounter", 0);
        PlayerPrefs.SetInt("threeGoldAchivementCounter", 0);

        oneGoldAchivementCounter = 0;
        twoGoldAchivementCounter = 0;
        threeGoldAchivementCounter = 0;

        oneGoldAchievementAchieved = false;
        twoGoldAchievementAchieved = false;
        threeGoldAchievementAchieved = false;

        // The DisplayDone keys are written to 0 here and by SetAchievement, but they are not read
        // in this class.
        PlayerPrefs.SetInt("oneGoldAchievementAchieved", 0);
        PlayerPrefs.SetInt("oneGoldAchievementDisplayDone", 0);

        PlayerPrefs.SetInt("twoGoldAchievementAchieved", 0);
        PlayerPrefs.SetInt("twoGoldAchievementDisplayDone", 0);

        PlayerPrefs.SetInt("threeGoldAchievementAchieved", 0);
        PlayerPrefs.SetInt("threeGoldAchievementDisplayDone", 0);

    }

    /// <summary>
    /// Loads the achieved flags and the active goal ids, but not the counters, which Initialize
    /// reads separately. A missing key reads as 0, so a fresh install gets false flags and id 0 for
    /// every tier.
    /// </summary>
    public void LoadAchievementsData()
    {
        // Only a stored value of exactly 1 counts as achieved; any other number gives false.
        if (PlayerPrefs.GetInt("oneGoldAchievementAchieved") == 1)
        {
            oneGoldAchievementAchieved = true;
        }
        else
        {
            oneGoldAchievementAchieved = false;
        }

        if (PlayerPrefs.GetInt("twoGoldAchievementAchieved") == 1)
        {
            twoGoldAchievementAchieved = true;
        }
        else
        {
            twoGoldAchievementAchieved = false;
        }

        if (PlayerPrefs.GetInt("threeGoldAchievementAchieved") == 1)
        {
            threeGoldAchievementAchieved = true;
        }
        else
        {
            threeGoldAchievementAchieved = false;
        }

        // These overwrite whatever SetCurrentSetId last put in the fields, taking the saved ids
        // instead.
        oneGoldAchievementId = PlayerPrefs.GetInt("oneGoldAchievementId");
        twoGoldAchievementId = PlayerPrefs.GetInt("twoGoldAchievementId");
        threeGoldAchievementId = PlayerPrefs.GetInt("threeGoldAchievementId");
    }

    /// <summary>
    /// The order matters. Saved flags and ids are loaded first, then the first-run setup, then the
    /// counters, and then the 24-hour bookkeeping of the device-clock start and exit times.
    /// </summary>
    public void Initialize()
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        // Loading comes first. On a first run the id fields read 0 from missing keys, and
        // SetCurrentSetId(0) below then replaces them with set 0's ids.
        LoadAchievementsData();
        // Reset on every Initialize.
        dropDownOn = false;
        upMovementOn = false;


        // Shared statics, so this also resets the value seen by every other instance.
        targetY = 0.0f;
        currentY = 0.0f;
        // Both display queues start empty on each Initialize, and unlocks queued before are
        // dropped. SetAchievement needs these lists to exist.
        achievmentsList = new ArrayList();

        achievmentsNowList = new ArrayList();


        // In spite of the field's name, this is the device's UTC clock. Update works from
        // Main.serverDateTime instead.
        serverDateTime = DateTime.UtcNow;
        currTime = new DateTime(2016, 11, 29, 1, 3, 10);

        // A missing StartHour key marks the very first run. Setup then stores the start time of
        // day, start and exit times, and set 0.
        if (!PlayerPrefs.HasKey("StartHour"))
        {
            // Only the time of day is kept here. Later periods rebuild the start time from these
            // three numbers on the current date.
            PlayerPrefs.SetInt("StartHour", serverDateTime.Hour);
            PlayerPrefs.SetInt("StartMin", serverDateTime.Minute);
            PlayerPrefs.SetInt("StartSec", serverDateTime.Second);

            // DateTime.ToString and DateTime.TryParse both use the current culture, so the stored
            // text parses back on the same device settings.
            PlayerPrefs.SetString("DailyMissionStartTime", serverDateTime.ToString());


            // The first period lasts Main.missionTimeInSeconds. Later exit times are set 24 hours
            // ahead instead.
            DateTime missionExitTime = serverDateTime.AddSeconds(Main.missionTimeInSeconds);
            PlayerPrefs.SetString("DailyMissionExitTime", missionExitTime.ToString());

            // Sets and saves set 0, making goal ids 0, 14 and 5 the active ones for the three
            // tiers.
            SetCurrentSetId(0);
        }

        DateTime dailyMissionExitTime;
        // The result of TryParse is ignored. A missing or unreadable value leaves
        // DateTime.MinValue, which the check below treats as long expired.
        DateTime.TryParse(PlayerPrefs.GetString("DailyMissionExitTime"), out dailyMissionExitTime);
        // A positive value means the stored exit time is in the past. Example: an exit 30 hours
        // ago gives 30 hours here.
        TimeSpan difference = serverDateTime.Subtract(dailyMissionExitTime);

        // Loaded after the first-run setup, so a first run reads 0 for all three.
        oneGoldAchivementCounter = PlayerPrefs.GetInt("oneGoldAchivementCounter");
        twoGoldAchivementCounter = PlayerPrefs.GetInt("twoGoldAchivementCounter");
        threeGoldAchivementCounter = PlayerPrefs.GetInt("threeGoldAchivementCounter");

        // The start and exit times move on only when the current UTC time is more than 24 hours
        // past the stored exit time. If the stored string does not parse, TryParse leaves
        // DateTime.MinValue, so the difference is huge and they move on.
        if (difference.TotalHours > 24)
        {
            // Rebuilds the start from today's UTC date and the stored time of day. Example: a
            // stored 14:05:30 becomes today at 14:05:30, even if that is still ahead of now.
            DateTime missionStartTime = new DateTime(serverDateTime.Year, serverDateTime.Month, serverDateTime.Day, PlayerPrefs.GetInt("StartHour"),
                PlayerPrefs.GetInt("StartMin"), PlayerPrefs.GetInt("StartSec"));

            // Stored in the same culture-dependent text form as the first-run value.
            PlayerPrefs.SetString("DailyMissionStartTime", missionStartTime.ToString());


            // Example: an exit time 30 hours ago moves to 24 hours from now, while one 20 hours
            // ago stays as it is.
            DateTime missionExitTime = serverDateTime.AddHours(24);
            PlayerPrefs.SetString("DailyMissionExitTime", missionExitTime.ToString());

            // The set itself is not changed here: the menu rolls it over on the server's timeline
            // (MissionStartDateTime, logicScript.LoadAtStart and logicScript.PlayerProfile) and clears its progress
            // there. A step here, on the device clock, would show the next set mid-period with the
            // previous set's counters and achieved flags.
        }
        else
        {
        }

    }

    /// <summary>
    /// Moves to the next set and saves it through SetCurrentSetId. It steps from the in-memory
    /// field, not from the value GetCurrentSetId reads.
    /// </summary>
    public void changeAchievements()
    {
        // Example: at the last row the index goes one past the end, and the check below wraps it
        // to 0.
        currentAchievementSetId++;
        // The index wraps to 0 after the last row of achievementIdsSet.
        if (currentAchievementSetId >= achievementIdsSet.GetLength(0))
        {
            currentAchievementSetId = 0;
        }
        // Also copies the new row's three goal ids into the active fields and PlayerPrefs.
        // Counters and flags carry over unless ResetAchievementsData is called.
        SetCurrentSetId(currentAchievementSetId);
    }

    /// <summary>
    /// Time left until the server-side mission end, recomputed by Update each frame once
    /// achievements are active. It goes negative after the end has passed.
    /// </summary>
    public TimeSpan currentTimeRemaining;
    DateTime _timeDateInfo;

    /// <summary>
    /// Filled in Initialize from the device's UTC clock, not from any server.
    /// </summary>
    private DateTime serverDateTime;
    private DateTime currTime;

    // Update is called once per frame
    public void Update()
    {
        // Unity calls this public Update every frame while the component is enabled.
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        // Until enough games have been played, currentTimeRemaining keeps its last value, which is
        // zero if it was never computed.
        if (Main.playerStats.GetTotalGamesPlayed() < Main.numMatchesActivateAchievemnts)
            return;

        DateTime savedServerDateTime;
        // ServerDateTimeLocal is treated as the device UTC time that matches Main.serverDateTime.
        // The device time passed since then is added to that server time to estimate the current
        // server time.
        DateTime.TryParse(PlayerPrefs.GetString("ServerDateTimeLocal"), out savedServerDateTime);
        DateTime sysCurrentTime = DateTime.UtcNow;
        TimeSpan difference = sysCurrentTime.Subtract(savedServerDateTime);
        // Example: if ServerDateTimeLocal was 90 seconds ago, the estimate is Main.serverDateTime
        // plus 90 seconds.
        DateTime currentServerDateTime = Main.serverDateTime.AddSeconds(difference.TotalSeconds);

        DateTime missionStartTime;
        // The result of TryParse is ignored here too. A missing value leaves DateTime.MinValue as
        // the mission start.
        DateTime.TryParse(PlayerPrefs.GetString("MissionStartDateTime"), out missionStartTime);
        // Turns the period's start into its end by adding Main.missionTimeInSeconds.
        missionStartTime = missionStartTime.AddSeconds(Main.missionTimeInSeconds);

        // Example: with the estimated server time 10 hours after the mission start and
        // missionTimeInSeconds at 86400, 14 hours remain.
        currentTimeRemaining = missionStartTime.Subtract(currentServerDateTime);
    }

    /// <summary>
    /// Set and counted by SetAchievement. Neither is saved, so both start over with each new
    /// instance.
    /// </summary>
    private bool achievementUnlocked;
    private int numAchievementsUnLocked;
    /// <summary>
    /// The active goal of each tier, loaded from PlayerPrefs or copied by SetCurrentSetId.
    /// UpdateAchievement and SetAchievement act only on an id equal to these.
    /// </summary>
    public int oneGoldAchievementId;
    public int twoGoldAchievementId;
    public int threeGoldAchievementId;

    /// <summary>
    /// Raised when an unlock finds achievmentsList empty. This class never lowers either of them.
    /// </summary>
    public bool displayAchievementOn;
    public bool doOncedisplayAchievementOn;

    /// <summary>
    /// Both are reset by Initialize.
    /// </summary>
    private bool dropDownOn;
    private bool upMovementOn;

    /// <summary>
    /// Tier codes passed as _type. Each equals its column index in achievementIdsSet and
    /// achievementsStringSet. The reward and the notification number are type + 1.
    /// </summary>
    public int TYPE_ONE_GOLD = 0;
    public int TYPE_TWO_GOLD = 1;
    public int TYPE_THREE_GOLD = 2;

    /// <summary>
    /// Set through SetMultiplayerScriptReference. It may be null, in which case notifications are
    /// skipped.
    /// </summary>
    MultiplayerScript multiplayerScriptRef;

    /// <summary>
    /// Completes a tier's active goal. The id must equal that tier's active id and the tier must
    /// not be achieved yet; otherwise the call returns without any effect. On success it saves the
    /// flag, notifies, pays, counts and queues the unlock. Initialize must have run first, because
    /// the queues are created there.
    /// </summary>
    public void SetAchievement(int _type, int _achvId)
    {
        // The same activation gate as the other entry points, so early games never unlock
        // anything.
        if (Main.playerStats.GetTotalGamesPlayed() < Main.numMatchesActivateAchievemnts)
            return;

        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        // Bounds checks for each tier. A _type outside 0 to 2 passes these checks but fails every
        // branch below and returns there.
        if ( _type ==TYPE_ONE_GOLD )
        {
            if (_achvId >= TOTAL_ONE_GOLD_ACHV)
            {
                return;
            }

        }

        if (_type == TYPE_TWO_GOLD)
        {
            if (_achvId >= TOTAL_TWO_GOLD_ACHV)
            {
                return;
            }

        }

        if (_type == TYPE_THREE_GOLD)
        {
            if (_achvId >= TOTAL_THREE_GOLD_ACHV)
            {
                return;
            }

        }

        // At most one branch matches, because _type holds a single value. The already-achieved
        // check stops a second payout for the same tier.
        if (_type == TYPE_ONE_GOLD && !oneGoldAchievementAchieved && oneGoldAchievementId == _achvId)
        {
            oneGoldAchievementAchieved = true;
            PlayerPrefs.SetInt("oneGoldAchievementAchieved", 1);
            // Marks the unlock as not yet displayed.
            PlayerPrefs.SetInt("oneGoldAchievementDisplayDone",0);

            {
                // The number sent to the notification is the tier's gold count, 1 to 3, not the
                // TYPE_* code.
                if (multiplayerScriptRef != null)
                {
                    multiplayerScriptRef.PlayDisplayNotification(1, _achvId);

                }
            }

            // Reward equals the tier's gold count. Example: a one-gold unlock adds 1 to the total
            // cash.
            Main.SetTotalCash(Main.GetTotalCash() + 1);
        }

        else
        if (_type == TYPE_TWO_GOLD && !twoGoldAchievementAchieved && twoGoldAchievementId == _achvId)
        {
            // Same steps for the two-gold tier, which pays 2.
            twoGoldAchievementAchieved = true;
            PlayerPrefs.SetInt("twoGoldAchievementAchieved", 1);
            PlayerPrefs.SetInt("twoGoldAchievementDisplayDone", 0);

            if (multiplayerScriptRef != null)
            {
                multiplayerScriptRef.PlayDisplayNotification(2, _achvId);
            }

            // Two-gold reward: total cash goes up by 2.
            Main.SetTotalCash(Main.GetTotalCash() + 2);
        }
        else
        if (_type == TYPE_THREE_GOLD && !threeGoldAchievementAchieved && threeGoldAchievementId == _achvId)
        {
            // Same steps for the three-gold tier, which pays 3.
            threeGoldAchievementAchieved = true;
            PlayerPrefs.SetInt("threeGoldAchievementAchieved", 1);
            PlayerPrefs.SetInt("threeGoldAchievementDisplayDone", 0);

            {
                if (multiplayerScriptRef != null)
                {
                    multiplayerScriptRef.PlayDisplayNotification(3, _achvId);
                }
            }

            // Three-gold reward: total cash goes up by 3.
            Main.SetTotalCash(Main.GetTotalCash() + 3);
        }
        else
        {
            // Reached when the type is not 0 to 2, the id is not the tier's active goal, or the
            // tier is already achieved. Nothing is queued or counted.
            return;
        }

        // Runs only after one of the three branches above succeeded.
        achievementUnlocked = true;
        numAchievementsUnLocked++;
        // Only an empty queue sets the first-display fields, so they keep the earliest unlock
        // since the last Initialize.
        if (achievmentsList.Count == 0)
        {
            displayAchievementOn = true;
            doOncedisplayAchievementOn = true;
            displayAchvId = _achvId;
            displayAchvType = _type;
        }

        // One object serves both queues. Changing it through one list changes what the other list
        // holds.
        _achievedData _achievedInfo = new _achievedData();
        _achievedInfo.achvId = _achvId;
        _achievedInfo.achvType = _type;

        //++++++++++++ achevement display in between -----------------
        achievmentsList.Add(_achievedInfo);

        //++++++++++++ achevement display now -----------------
        displayNowType = _type;
        displayNowAchvId = _achvId;
        displayNowAchvOn = true;
        doOncedisplayNowAchvOn = true;

        // The "now" queue keeps every unlock, in order.
        achievmentsNowList.Add(_achievedInfo);

    }

    /// <summary>
    /// Zeroes a tier's counter when a streak breaks. It acts only if _achvId is that tier's active
    /// goal and is a consecutive-win or in-a-row goal; cumulative goals keep their progress. The
    /// achieved flag is not checked.
    /// </summary>
    public void ResetAchievementCounter(int _type, int _achvId)
    {
        // The switch is checked first here, then the games-played gate, which is the reverse of
        // SetAchievement's order. The result is the same.
        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        // Until achievements activate, counters cannot be reset, just as they cannot grow.
        if (Main.playerStats.GetTotalGamesPlayed() < Main.numMatchesActivateAchievemnts)
            return;

        // Example: with one-gold goal 27 active and the counter at 1, a call here sets it back to
        // 0. With goal 9 active, a call for 9 leaves the counter as it is.
        if (_type == TYPE_ONE_GOLD)
        {
            // A report for a goal that is not active must not touch the counter, because the
            // counter belongs to the active goal only.
            if (oneGoldAchievementId != _achvId)
            {
                return;
            }

            // These names resolve to 25 and 27 to 32, the one-gold streak goals. Any other active
            // id falls through with no change.
            if (_achvId == NEWACHV_GET_CONSECUTIVE_WIN_2_TIMES||
                _achvId == NEWACHV_GET_2_LUNGS_SHOT_INAROW||
                _achvId == NEWACHV_GET_2_HEAD_SHOT_INAROW||
                _achvId == NEWACHV_GET_2_HEART_SHOT_INAROW||
                _achvId == NEWACHV_GET_2_LIMBS_SHOT_INAROW||
                _achvId == NEWACHV_GET_2_PELVIS_SHOT_INAROW||
                _achvId == NEWACHV_GET_2_TORSO_SHOT_INAROW)
            {
                oneGoldAchivementCounter = 0;
                PlayerPrefs.SetInt("oneGoldAchivementCounter", 0);
            }

        }

        // Two-gold tier. The streak ids have the same numbers (25 and 27 to 32) under their
        // two-gold names.
        if (_type == TYPE_TWO_GOLD)
        {
            if (twoGoldAchievementId != _achvId)
            {
                return;
            }

            // Only the counter and its saved value change; the achieved flag stays as it is.
            if (_achvId == NEWACHV_GET_CONSECUTIVE_WIN_3_TIMES ||
                _achvId == NEWACHV_GET_4_HEAD_SHOT_INAROW ||
                _achvId == NEWACHV_GET_4_HEART_SHOT_INAROW ||
                _achvId == NEWACHV_GET_4_LIMBS_SHOT_INAROW ||
                _achvId == NEWACHV_GET_4_LUNGS_SHOT_INAROW ||
                _achvId == NEWACHV_GET_4_PELVIS_SHOT_INAROW ||
                _achvId == NEWACHV_GET_4_TORSO_SHOT_INAROW)
            {
                twoGoldAchivementCounter = 0;
                PlayerPrefs.SetInt("twoGoldAchivementCounter", 0);
            }

        }

        // Three-gold tier, with the same streak numbers again. Its goals from 40 to 46 are never
        // streak goals.
        if (_type == TYPE_THREE_GOLD)
        {
            if (threeGoldAchievementId != _achvId)
            {
                return;
            }

            // Consecutive-win and in-a-row goals only. Cumulative goals keep their progress.
            if (_achvId == NEWACHV_GET_CONSECUTIVE_WIN_4_TIMES ||
                _achvId == NEWACHV_GET_6_HEAD_SHOT_INAROW ||
                _achvId == NEWACHV_GET_6_HEART_SHOT_INAROW ||
                _achvId == NEWACHV_GET_6_LIMBS_SHOT_INAROW ||
                _achvId == NEWACHV_GET_6_LUNGS_SHOT_INAROW ||
                _achvId == NEWACHV_GET_6_PELVIS_SHOT_INAROW ||
                _achvId == NEWACHV_GET_6_TORSO_SHOT_INAROW)
            {
                threeGoldAchivementCounter = 0;
                PlayerPrefs.SetInt("threeGoldAchivementCounter", 0);
            }
        }
    }

    /// <summary>
    /// Adds one step of progress to a tier's active goal and completes it when the tier's threshold
    /// is reached. The threshold comes from a per-tier switch on the id. Ids that a switch sends to
    /// the default change nothing. The counter is saved after each call. The counter-text getters
    /// hold their own copies of these thresholds.
    /// </summary>
    public void UpdateAchievement(int _type, int _achvId, int _count=0)
    {

        if (Main.playerStats.GetTotalGamesPlayed() < Main.numMatchesActivateAchievemnts)
            return;

        if (SWITCH_OFF_ACHIEVEMENT)
            return;

        // Cleared once the gates pass, even when the id turns out not to be active. Callers
        // rebuild the text with the Get*CounterString methods.
        achvOneStarCounterString = string.Empty;
        achvTwoStarCounterString = string.Empty;
        achvThreeStarCounterString = string.Empty;

        // 0 means the id has no threshold in its tier, and then the counter is not raised.
        int maxCounter = 0;

        // Each tier block returns early if the id is not that tier's active goal or the tier is
        // already done.
        if (_type == TYPE_ONE_GOLD)
        {
            // A report for any goal but the active one is ignored and nothing is saved.
            if (oneGoldAchievementId != _achvId)
            {
                return;
            }

            // Once achieved, the counter stops at the value that completed the goal.
            if (oneGoldAchievementAchieved)
            {
                return;
            }

            // One-gold thresholds by id. Example: active goal 6 needs 7 calls, and the seventh
            // brings the counter to 7 and calls SetAchievement.
            switch (_achvId)
            {
                case 2:
                case 4:
                    maxCounter = 5;
                    break;

                case 5:
                    maxCounter = 3;
                    break;

                case 6:
                    maxCounter = 7;
                    break;

                // Goals that need two steps. 25, the consecutive-win goal, has the same threshold
                // in its own case below.
                case 7:
                case 8:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 34:
                case 36:
                case 37:
                case 38:
                case 39:

                    maxCounter = 2;
                    break;

                case 25:
                    maxCounter = 2;

                    break;

                // Single-step goals: the first matching call completes them.
                case 10:
                case 11:
                    maxCounter = 1;
                    break;

                // Example: goal 9 completes on the fourth call, when the counter goes 1, 2, 3, 4.
                case 9:
                case 12:
                case 13:
                case 14:
                    maxCounter = 4;
                    break;

                // Ids 0, 1, 3, 15, 16, 17, 33 and 35 land here in this tier and never progress
                // through this method.
                default:
                    maxCounter = 0;
                    break;
            }
            // Raises the counter only for goals that have a threshold.
            if (maxCounter != 0)
            {
                oneGoldAchivementCounter++;

                // >= rather than ==, so a counter restored above the threshold still completes on
                // the next call.
                if (oneGoldAchivementCounter >= maxCounter)
                {
                    SetAchievement(TYPE_ONE_GOLD, _achvId);

                }
            }
            // Logs the one-gold counter and id after each accepted call.
            Debug.Log("UPDATE One Gold Counter " + oneGoldAchivementCounter+ "AchvId "+ _achvId);
            // Saved even when unchanged, so PlayerPrefs always matches the field after an accepted
            // call.
            PlayerPrefs.SetInt("oneGoldAchivementCounter", oneGoldAchivementCounter);

        }

        // The type blocks do not exclude each other through else, but _type holds a single value,
        // so only one of them runs.
        if (_type == TYPE_TWO_GOLD)
        {
            if (twoGoldAchievementId != _achvId)
            {
                return;
            }

            if (twoGoldAchievementAchieved)
            {
                return;
            }

            // Reset for this tier. In practice it is still 0 here, since a type-one call never
            // reaches this block.
            maxCounter = 0;

            // Two-gold thresholds by id. Example: goal 0 needs 10 calls and goal 6 needs 15.
            switch (_achvId)
            {
                case 25:
                    maxCounter = 3;
                    break;

                case 10:
                case 11:
                    maxCounter = 2;
                    break;

                // Counts and completes on its own at 3, and leaves maxCounter at 0 so the shared
                // step below does not count it twice. Example: the third call brings the counter
                // to 3 and calls SetAchievement with 35.
                case 35:
                    twoGoldAchivementCounter++;
                    if (twoGoldAchivementCounter >= 3)
                    {
                        // The field named here belongs to the one-gold list, but its value 35
                        // equals the two-gold active id that reached this case, so SetAchievement
                        // accepts it.
                        SetAchievement(TYPE_TWO_GOLD, NEWACHV_WATCH_AD_TO_REFILL_ENERGY);
                    }
                    break;

                case 2:
                    maxCounter = 5;
                    break;

                // The kill-count and body-shot goals share a threshold of 10.
                case 5:
                case 9:
                case 12:
                case 13:
                case 14:
                    maxCounter = 10;
                    break;

                case 6:
                    maxCounter = 15;
                    break;

                // Example: goal 0 is completed by the tenth accepted call.
                case 0:
                    maxCounter= 10;

                    break;
                case 1:
                    maxCounter = 6;
                    break;
                
                case 3:
                case 33:
                    maxCounter = 3;
                    break;

                case 4:
                    maxCounter =7;
                    break;
                
                // Four steps for the remaining counted goals.
                case 7:
                case 8:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 26:
                case 27:
                case 30:
                case 31:
                case 32:
                case 34:
                case 36:
                case 37:
                case 38:
                case 39:
                    maxCounter = 4;
                    break;
                
                // Ids 15, 28 and 29 land here in this tier and never progress through this method.
                default:
                    maxCounter = 0;
                    break;

            }

            // Example: goal 1 with the counter at 5 reaches 6 on this call and is completed.
            if (maxCounter != 0)
            {
                twoGoldAchivementCounter++;

                if (twoGoldAchivementCounter >= maxCounter)
                {
                    SetAchievement(TYPE_TWO_GOLD, _achvId);

                }
            }

            // Saved on every accepted call, completed or not.
            PlayerPrefs.SetInt("twoGoldAchivementCounter", twoGoldAchivementCounter);

        }

        // Three-gold tier, with the same order of checks as the other two.
        if (_type == TYPE_THREE_GOLD)
        {
            if (threeGoldAchievementId != _achvId)
            {
                return;
            }

            if (threeGoldAchievementAchieved)
            {
                return;
            }

            // Reset again for this tier before the switch.
            maxCounter = 0;

            // Three-gold thresholds by id. Example: goal 6 needs 30 calls and goal 4 needs 25.
            switch (_achvId)
            {
                // Six steps for most shot and item goals.
                case 7:
                case 8:
                case 16:
                case 17:
                case 18:
                case 21:
                case 22:
                case 23:
                case 27:
                case 30:
                case 31:
                case 32:
                case 34:
                case 36:
                case 37:
                case 38:
                case 39:
                    maxCounter = 6;
                    break;

                case 10:
                case 11:
                    maxCounter = 3;
                    break;

                // The body-shot goals need 20 steps in this tier.
                case 9:
                case 12:
                case 13:
                case 14:
                    maxCounter = 20;
                    break;

                case 1:
                    maxCounter = 12;

                    break;
                case 24:
                case 26:
                    maxCounter = 6;

                    break;
                case 33:
                case 35:
                    maxCounter = 5;

                    break;

                // Example: goal 0 completes on the twentieth accepted call.
                case 0:
                    maxCounter = 20;

                    break;
                // The highest threshold in this tier apart from goal 6.
                case 4:
                    maxCounter = 25;

                    break;

                case 2:
                    maxCounter = 10;

                    break;

                case 5:
                    maxCounter = 20;

                    break;
                case 6:
                    maxCounter = 30;

                    break;
                case 3:
                    maxCounter = 5;

                    break;
                case 25:
                    maxCounter = 4;

                    break;

                // Ids 15, 19, 20, 28, 29 and 40 to 46 land here in this tier. For them the counter
                // never moves, and only a direct SetAchievement call completes them.
                default:
                    maxCounter = 0;
                    break;

            }

            // Same counting step as the other tiers.
            if (maxCounter != 0)
            {
                threeGoldAchivementCounter++;

                if (threeGoldAchivementCounter >= maxCounter)
                {
                    SetAchievement(TYPE_THREE_GOLD, _achvId);

                }
            }

            // Saved once the switch and counting are done.
            PlayerPrefs.SetInt("threeGoldAchivementCounter", threeGoldAchivementCounter);
        }
    }

    public void DisplayAchievementNow(int _type,int _achvId)
    {

        if (SWITCH_OFF_ACHIEVEMENT)
            return;

    }

    /// <summary>
    /// Builds the "counter/threshold" text for the active one-gold goal. The thresholds are written
    /// out by hand beside the switch in UpdateAchievement, so a change to either needs the same
    /// change to the other. The parameter does not affect the result. Example: goal 6 with the
    /// counter at 3 gives "3/7".
    /// </summary>
    public string GetOneStarCounterString(bool _setAchv)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        // Reads the active goal, not a passed id, so the text always follows the current set.
        switch (oneGoldAchievementId)
        {
            case 2:
            case 4:
                achvOneStarCounterString = oneGoldAchivementCounter + "/5";
                break;

            case 5:
                achvOneStarCounterString = oneGoldAchivementCounter + "/3";
                break;

            case 6:
                achvOneStarCounterString = oneGoldAchivementCounter + "/7";
                break;

            // The two-step goals, including 25, all show "/2".
            case 7:
            case 8:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
            case 31:
            case 32:
            case 34:
            case 36:
            case 37:
            case 38:
            case 39:
                achvOneStarCounterString = oneGoldAchivementCounter + "/2";
                break;

            case 10:
            case 11:
                achvOneStarCounterString = oneGoldAchivementCounter + "/1";
                break;

            case 9:
            case 12:
            case 13:
            case 14:
                achvOneStarCounterString = oneGoldAchivementCounter + "/4";
                break;

            // Goals with no threshold show a single space, while the two-star and three-star
            // getters return an empty string in that case.
            default:
                achvOneStarCounterString = " ";
                break;
        }

        // The result is also kept in the public field until the next UpdateAchievement clears it.
        return achvOneStarCounterString;
    }

    /// <summary>
    /// Text for the two-gold goal, shaped like the one-star getter. Example: goal 2 with the
    /// counter at 4 gives "4/5". Goals without a case return an empty string.
    /// </summary>
    public string GetTwoStarCounterString(bool _setAchv)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        // Keyed on the active two-gold id, with hand-written denominators placed beside
        // UpdateAchievement's two-gold switch.
        switch (twoGoldAchievementId)
        {
            // These in-a-row and distance or wind goals all show "/4".
            case 27:
            case 28:
            case 29:
            case 30:
            case 31:
            case 32:
            case 34:
            case 36:
            case 37:
            case 38:
            case 39:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/4";
                break;

            case 10:
            case 11:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/2";
                break;

            case 9:
            case 12:
            case 13:
            case 14:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/10";
                break;

            case 26:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/4";
                break;

            case 33:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/3";
                break;

            case 35:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/3";
                break;

            case 7:
            case 8:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/4";
                break;

            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/4";
                break;

            case 2:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/5";
                break;

            case 5:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/10";

                break;
            case 6:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/15";

                break;
            case 0:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/10";

                break;
            case 1:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/6";

                break;
            case 3:
            case 25:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/3";

                break;
            case 4:
                achvTwoStarCounterString = twoGoldAchivementCounter + "/7";

                break;

            // Reached only for 15 and for ids of 40 or more.
            default:
                achvTwoStarCounterString = string.Empty;
                break;
        }

        return achvTwoStarCounterString;
    }

    

    /// <summary>
    /// Text for the three-gold goal. Example: goal 4 with the counter at 12 gives "12/25". Goals 40
    /// to 46 have no case and give an empty string.
    /// </summary>
    public string GetThreeStarCounterString(bool _setAchv)
    {
        if (SWITCH_OFF_ACHIEVEMENT)
            return " ";

        // Keyed on the active three-gold id, with hand-written denominators placed beside
        // UpdateAchievement's three-gold switch.
        switch (threeGoldAchievementId)
        {
            // These goals show "/6".
            case 7:
            case 8:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 27:
            case 28:
            case 29:
            case 30:
            case 31:
            case 32:
            case 34:
            case 36:
            case 37:
            case 38:
            case 39:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/6";
                break;

            case 10:
            case 11:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/3";
                break;

            case 9:
            case 12:
            case 13:
            case 14:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/20";
                break;
            case 1:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/12";
                break;
            case 26:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/6";
                break;
            case 33:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/5";
                break;
            case 35:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/5";
                break;
            case 24:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/6";
                break;

            case 0:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/20";

                break;
            case 4:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/25";

                break;

            case 2:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/10";
                break;
            case 5:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/20";
                break;
            case 3:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/5";
                break;
            case 25:
                achvThreeStarCounterString = threeGoldAchivementCounter + "/4";
                break;

            // Reached for 15 and for 40 to 46, which have no counted progress.
            default:
                achvThreeStarCounterString = string.Empty;
                break;
        }

        return achvThreeStarCounterString;
    }

    /// <summary>
    /// Rebuilds the shared text table from ScriptLocalization, so text built in an earlier language
    /// is replaced by the current one. The rows must stay in the same order as the static
    /// initializer and achievementIdsSet, or the text will describe the wrong goals.
    /// </summary>
    public void resetAchievementArray()
    {
        // The old table is dropped before the rebuild. Any reader that still holds the old
        // reference keeps the old strings.
        achievementsStringSet = null;

        // Same row and column layout as the declaration: one row per set, and one column per tier
        // in TYPE_* order.
        achievementsStringSet = new string[,]
        {
            { ScriptLocalization.Get("Play X Death Match"), "10 " + ScriptLocalization.Get("X Limb Shots"), "20 " + ScriptLocalization.Get("Kills") },
            { ScriptLocalization.Get("Use X Pills") + " 2 " + ScriptLocalization.Get("Pills"), ScriptLocalization.Get("win") + " 6 " + ScriptLocalization.Get("deathmatches"), ScriptLocalization.Get("Kill under") + " 10 " + ScriptLocalization.Get("seconds") },

            { "2 " + ScriptLocalization.Get("head shot kills"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("thermals"), ScriptLocalization.Get("Play") + " 20 " + ScriptLocalization.Get("matches") },
            { "2 " + ScriptLocalization.Get("X Limb Shots in a row"), "10 " + ScriptLocalization.Get("X Pelvis Shots"), "4 " + ScriptLocalization.Get("X Consecutive Wins") },
            { ScriptLocalization.Get("Play") + " 5 " + ScriptLocalization.Get("matches"), ScriptLocalization.Get("dominate") + " 3 " + ScriptLocalization.Get("matches"), "20 " + ScriptLocalization.Get("Headshots") },
            { "2 " + ScriptLocalization.Get("X Head Shots in a Row"), "4 " + ScriptLocalization.Get("X Kills without Injury"), "12 " + ScriptLocalization.Get("Wins") },
            { ScriptLocalization.use + " 2 " + ScriptLocalization.Get("thermals"), ScriptLocalization.Get("Kill under") + " 15 " + ScriptLocalization.Get("seconds"), "6 " + ScriptLocalization.Get("X Limb Shots in a row") },
            { "2 " + ScriptLocalization.Get("torso shot kills"), ScriptLocalization.Get("Rematch") + " 4 " + ScriptLocalization.Get("times"), "3 " + ScriptLocalization.Get("X Heart Shots") },
            { ScriptLocalization.Get("Play") + " 5 " + ScriptLocalization.Get("matches"), "4 " + ScriptLocalization.Get("X Pelvis Shots in a Row"), "6 " + ScriptLocalization.Get("X Kills without Injury") },
            { ScriptLocalization.Get("Kills with pill on"), "2 " + ScriptLocalization.Get("X Lung Shots"), ScriptLocalization.Get("Rematch") + " 6 " + ScriptLocalization.Get("times") },
            { ScriptLocalization.Get("Share on Facebook Once"), "3 " + ScriptLocalization.Get("X Consecutive Wins"), ScriptLocalization.Get("Use Skin") },
            { "2 " + ScriptLocalization.Get("X Consecutive Wins"), "10 " + ScriptLocalization.Get("X Torso Shots"), ScriptLocalization.Get("dominate") + " 5 " + ScriptLocalization.Get("matches") },
            { ScriptLocalization.Get("Dominate X Match"), "4 " + ScriptLocalization.Get("Kill with X Pelvis Shots"), ScriptLocalization.Get("Use Monopod") },

            { "2 " + ScriptLocalization.Get("X Kills without Injury"), "4 " + ScriptLocalization.Get("X Limb Shots in a row"), ScriptLocalization.Get("Upgrade Clip") },
            { ScriptLocalization.Get("Kill under") + " 20 " + ScriptLocalization.Get("seconds"), "2 " + ScriptLocalization.Get("X Heart Shots"), "25 " + ScriptLocalization.Get("Kills") },
            { "5 " + ScriptLocalization.Get("Kills"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("Pills"), "3 " + ScriptLocalization.Get("X Lung Shots") },
            { "2 " + ScriptLocalization.Get("X Pelvis Shots in a Row"), "10 " + ScriptLocalization.Get("Headshots"), ScriptLocalization.Get("Play") + " 20 " + ScriptLocalization.Get("matches") },
            { ScriptLocalization.Get("Lung shot"), "4 " + ScriptLocalization.Get("X Torso Shots in a row"), ScriptLocalization.Get("Kill under") + " 10 " + ScriptLocalization.Get("seconds") },
            { ScriptLocalization.Get("Kill with Thermal Activated"), "2 " + ScriptLocalization.Get("X Heart Shots"), ScriptLocalization.Get("Upgrade Bullet") },
            { "2 " + ScriptLocalization.Get("X Torso Shots in a row"), ScriptLocalization.Get("Rematch") + " 4 " + ScriptLocalization.Get("times"), "6 " + ScriptLocalization.Get("X Head Shots in a Row") },
            { "2 " + ScriptLocalization.Get("Kill with X Pelvis Shots"), ScriptLocalization.Get("Play") + " 10 " + ScriptLocalization.Get("matches"), "3 " + ScriptLocalization.Get("X Lung Shots") },
            { "2 " + ScriptLocalization.Get("head shot kills"), "2 " + ScriptLocalization.Get("X Lung Shots"), ScriptLocalization.Get("Use Bipod") },
            { ScriptLocalization.Get("Heart shot"), "2 " + ScriptLocalization.Get("X Kills with Thermal Activated"), ScriptLocalization.Get("Upgrade Barrel") },

            { ScriptLocalization.Get("Lung shot"), "10 " + ScriptLocalization.Get("Headshots"), "30 " + ScriptLocalization.Get("Kills") },
            { "4 " + ScriptLocalization.Get("X Pelvis Shots"), "2 " + ScriptLocalization.Get("X Lung Shots"), "4 " + ScriptLocalization.Get("X Consecutive Wins") },
            { ScriptLocalization.Get("Kill under") + " 20 " + ScriptLocalization.Get("seconds"), "2 " + ScriptLocalization.Get("X Heart Shots"), "10 " + ScriptLocalization.Get("Wins") },
            { ScriptLocalization.Get("Heart shot"), "4 " + ScriptLocalization.Get("X Kills without Injury"), "20 " + ScriptLocalization.Get("Headshots") },
            { "2 " + ScriptLocalization.Get("X Consecutive Wins"), "4 " + ScriptLocalization.Get("X Kills without Injury"), "6 " + ScriptLocalization.Get("X Limb Shots in a row") },
            { "2 " + ScriptLocalization.Get("X Limb Shots in a row"), "10 " + ScriptLocalization.Get("Headshots"), ScriptLocalization.Get("win") + " 12 " + ScriptLocalization.Get("matches") },
            { ScriptLocalization.Get("Rematch") + " 2 " + ScriptLocalization.Get("times"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("Pills"), ScriptLocalization.Get("Play") + " 20 " + ScriptLocalization.Get("matches") },
            { "10 " + ScriptLocalization.Get("Kills"), "10 " + ScriptLocalization.Get("Wins"), ScriptLocalization.Get("Use Monopod") },
            { ScriptLocalization.Get("Dominate X Match"), "4 " + ScriptLocalization.Get("X Kills with Thermal Activated"), "3 " + ScriptLocalization.Get("X Heart Shots") },
            { ScriptLocalization.Get("kill with pill on"), "10 " + ScriptLocalization.Get("X Torso Shots"), "3 " + ScriptLocalization.Get("X Lung Shots") },
            { ScriptLocalization.Get("Lung shot"), "15 " + ScriptLocalization.Get("Kills"), ScriptLocalization.Get("Rematch") + " 6 " + ScriptLocalization.Get("times") },
            { "2 " + ScriptLocalization.Get("X Head Shots in a Row"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("Pills"), "20 " + ScriptLocalization.Get("X Pelvis Shots") },
            { ScriptLocalization.Get("Kill under") + " 20 " + ScriptLocalization.Get("seconds"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("thermals"), "4 " + ScriptLocalization.Get("X Consecutive Wins") },
            { "4 " + ScriptLocalization.Get("X Pelvis Shots"), "4 " + ScriptLocalization.Get("Kills with pill on"), ScriptLocalization.Get("Upgrade Scope Once") },
            { "2 " + ScriptLocalization.Get("Limb shot kills"), "10 " + ScriptLocalization.Get("X Torso Shots"), ScriptLocalization.Get("Kill under") + " 10 " + ScriptLocalization.Get("seconds") },

            { ScriptLocalization.Get("Play") + " 10 " + ScriptLocalization.Get("matches"), "4 " + ScriptLocalization.Get("Kill with X Pelvis Shots"), "3 " + ScriptLocalization.Get("X Lung Shots") },
            { ScriptLocalization.Get("Heart shot"), ScriptLocalization.Get("Rematch") + " 4 " + ScriptLocalization.Get("times"), ScriptLocalization.Get("Play") + " 25 " + ScriptLocalization.Get("matches") },
            { "2 " + ScriptLocalization.Get("X Kills without Injury"), ScriptLocalization.Get("dominate") + " 3 " + ScriptLocalization.Get("matches"), "6 " + ScriptLocalization.Get("X Head Shots in a Row") },
            { "5 " + ScriptLocalization.Get("Kills"), "10 " + ScriptLocalization.Get("X Limb Shots"), ScriptLocalization.Get("Use Bipod") },
            { "3 " + ScriptLocalization.Get("Wins"), ScriptLocalization.Get("Use X Pills") + " 4 " + ScriptLocalization.Get("Pills"), ScriptLocalization.Get("Kill under") + " 10 " + ScriptLocalization.Get("seconds") },
            { ScriptLocalization.Get("Lung shot"), "4 " + ScriptLocalization.Get("torso shot kills"), ScriptLocalization.Get("Play") + " 20 " + ScriptLocalization.Get("matches") },
            { "10 " + ScriptLocalization.Get("Kills"), "6 " + ScriptLocalization.Get("Wins"), "6 " + ScriptLocalization.Get("Limb shot kills") },
            { ScriptLocalization.Get("Use X Pills") + " 2 " + ScriptLocalization.Get("thermals"), "10 " + ScriptLocalization.Get("X Limbs Shot"), "20 " + ScriptLocalization.Get("X Torso Shots") },
            { "4 " + ScriptLocalization.Get("Headshots"), "3 " + ScriptLocalization.Get("X Consecutive Wins"), "6 " + ScriptLocalization.Get("Kills with pill on") },
            { ScriptLocalization.Get("Share on Facebook Once"), "4 " + ScriptLocalization.Get("X Limb Shots in a row"), "20 " + ScriptLocalization.Get("X Pelvis Shots") },
            { ScriptLocalization.Get("Kill under") + " 20 " + ScriptLocalization.Get("seconds"), "2 " + ScriptLocalization.Get("X Heart Shots"), "25 " + ScriptLocalization.Get("Kills") },

        };

    }
}
