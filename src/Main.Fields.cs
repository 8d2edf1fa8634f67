/*
 * Holds the game's shared tables and live state: per-gun base stats, upgrade bonuses and prices,
 * armour tiers, XP and rank curves, and difficulty bands for the computer opponent. It also keeps
 * the flags that ads, tutorials, matchmaking and the running match read and write. The tables are
 * indexed by the constants declared first, so gun ids 0-4, part ids 0-4, stat columns 0-5, stances
 * 0-2 and armour tiers 0-9 must match the array shapes. The methods at the end read or price
 * single table cells, derive a scope drift speed from stability, or get and set flags. The two
 * gun-id setters also write PlayerPrefs, so the choice outlives the session while the getters
 * return the cached field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Main's fields and constants, and the small accessors the other pieces and classes call. Most
/// state is static, because other classes read it as Main.X. Fields reached through the
/// "MainScript" component, or set in the inspector, are instance fields.
/// </summary>
public partial class Main : MonoBehaviour
{
	// === Singletons and helper objects ===
	public static Main instance;
	public static PlayerStats playerStats;
	public static Achievements achievements;
	public static NewAchievements menuAchievements;
	public static achvScript achvRef;
	public static FacebookBehaviourScript fbObj;
	public static Hashtable variablesDictionary;

	// === Gun ids. Two name sets stand for the same five guns (see GetGunName) ===
	public const int GUN_AP = 0;		// Acepoint
	/// <summary>
	/// Ids double as the first index of every per-gun table below, so they must stay 0-4 and in
	/// this order.
	/// </summary>
	public const int GUN_SSX = 1;		// ScottSx
	public const int GUN_MM = 2;		// Marksman
	public const int GUN_WM = 3;		// Weidman
	public const int GUN_T7 = 4;		// T7
	/// <summary>
	/// Each alias has the same value as a gun above. A switch therefore cannot hold case labels
	/// from both sets for the same gun, because they would be duplicates.
	/// </summary>
	public const int GUN_SVD = GUN_AP;
	public const int GUN_AS50 = GUN_SSX;
	public const int GUN_DSR50 = GUN_MM;
	public const int GUN_MS11 = GUN_WM;
	public const int GUN_MS200 = GUN_T7;

	// Gun parts, in the order of the "Gun{i}{Part}Upgrade{k}" keys.
	public const int BARREL = 0;
	public const int SCOPE = 1;
	public const int BULLET = 2;
	public const int CLIP = 3;
	/// <summary>
	/// SKIN has a price column in UpgradesCostData but no entry in GunUpgradeValues (which has four
	/// parts), so newGetGunParameters returns 0 for it through its GetLength(1) test.
	/// </summary>
	public const int SKIN = 4;

	// Stat columns of GunDefaultValues and GunUpgradeValues.
	public const int POWER = 0;
	/// <summary>
	/// Stat ids double as the last index of GunDefaultValues and GunUpgradeValues.
	/// </summary>
	public const int STABILTY = 1;
	public const int ZOOM = 2;
	/// <summary>
	/// newGetGunParameters subtracts CAPACITY from the stat id to pick which clip slots count.
	/// Capacity, reload time and fire rate must therefore stay consecutive, in this order.
	/// </summary>
	public const int CAPACITY = 3;
	public const int RELOAD_TIME = 4;
	public const int FIRE_RATE = 5;

	// Armour columns (health bonus), tiers and the unlock ids of GetUnLocked*LevelNumber.
	public const int HEAD_UPGRADE = 0;
	public const int BODY_UPGRADE = 1;
	public const int HAND_UPGRADE = 2;
	/// <summary>
	/// Same values as the three columns above, so armour code can use either name.
	/// </summary>
	public const int Armor_HEAD = HEAD_UPGRADE;
	public const int Armor_BODY = BODY_UPGRADE;
	public const int Armor_LIMBS = HAND_UPGRADE;
	/// <summary>
	/// Matches the ten rows (tiers) of ArmorData and ArmorCost, and the first dimension of
	/// OpponentArmorOwnedData.
	/// </summary>
	public const int NUM_HEALTH_UPGRADES = 10;
	public const int UPGRADE2 = 1;
	public const int UPGRADE3 = 2;

	// Stances, as indices of StanceOwned.
	public const int STANCE_STAND = 0;
	/// <summary>
	/// StanceCost, StanceTimer, StanceOwned and OpponentStanceOwned are indexed by these values.
	/// </summary>
	public const int STANCE_CROUCH = 1;
	public const int STANCE_PRONE = 2;

	// Maps (ModeSelection cycles the debug map through 0..5).
	public const int DESERT_LEVEL = 0;
	/// <summary>
	/// Six maps numbered 0-5. Spawn point objects exist below for five of them.
	/// </summary>
	public const int SNOW_LEVEL = 1;
	public const int HARBOUR_LEVEL = 2;
	public const int INDUSTRY_LEVEL = 3;
	public const int RUINS_LEVEL = 4;
	public const int DOWNTOWN_LEVEL = 5;

	// Screen shape classes.
	public const int _IPAD = 0;
	public const int _IPHONE4S = 1;
	public const int _IPHONE5 = 2;

	// Matchmaking steps, in order (logicScript.Update tests ">= OPPONENT_READY").
	public const int STARTING_TO_CONFIGURE = 0;
	public const int CREATING_ROOM = 1;
	public const int ROOM_CREATED = 2;
	/// <summary>
	/// The error step sits between ROOM_CREATED and FIND_MATCH_FINISHED in numeric order. A "&gt;="
	/// test on a later step therefore never counts an error as progress.
	/// </summary>
	public const int ERROR_CREATING_ROOM = 3;
	public const int FIND_MATCH_FINISHED = 4;
	public const int PLAYER_CONNECTED = 5;
	public const int HANDSHAKING = 6;
	/// <summary>
	/// A "&gt;= OPPONENT_READY" test is true only for this step and MATCH_STARTING (7 and 8).
	/// </summary>
	public const int OPPONENT_READY = 7;
	public const int MATCH_STARTING = 8;

	// Callers of leaveRoom.
	public const int LEAVEROOM_FROM_LEFTROOM = 1;
	public const int LEAVEROOM_FROM_PEERDISCONNECTED = 2;
	public const int LEAVEROOM_FROM_SINGLEPLAYER = 3;
	public const int LEAVEROOM_FROM_UPGRADESBACK = 4;
	public const int LEAVEROOM_FROM_VERSUSBACK = 5;
	public const int LEAVEROOM_FROM_VERSUSDISCONNECTED = 6;

	/// <summary>
	/// The match is one-on-one, which is why the opponent state below is kept as single fields.
	/// </summary>
	public const int MAX_PLAYERS = 2;
	/// <summary>
	/// Since this is a const false, any branch guarded by it alone is never taken.
	/// </summary>
	public const bool RESET_ALL = false;

	// === Guns: base stats, upgrade bonuses, slots, costs ===
	// Base stats per gun: power, stability, zoom, capacity, reload time (s), fire rate (s).
	public static float[,] GunDefaultValues = {
		{ 100, 30, 2.0f, 3, 4.0f, 2.0f },
		{ 120, 35, 2.5f, 3, 3.5f, 1.8f },
		{ 140, 40, 3.0f, 4, 3.5f, 1.6f },
		{ 160, 45, 3.5f, 4, 3.0f, 1.5f },
		{ 180, 50, 4.0f, 4, 3.0f, 1.4f }
	};
	// Bonus of one upgrade slot per gun and part (barrel, scope, bullet, clip), by stat column.
	// Reload time and fire rate fall, so their bonuses are negative. Skins add no stat.
	public static float[,,] GunUpgradeValues = {
		{ { 10, 5, 0, 0, 0, 0 }, { 0, 3, 0.5f, 0, 0, 0 }, { 10, 0, 0, 0, 0, 0 }, { 0, 0, 0, 1, -1.0f, -0.25f } },
		{ { 10, 5, 0, 0, 0, 0 }, { 0, 3, 0.5f, 0, 0, 0 }, { 10, 0, 0, 0, 0, 0 }, { 0, 0, 0, 1, -0.75f, -0.25f } },
		{ { 10, 4, 0, 0, 0, 0 }, { 0, 2, 0.5f, 0, 0, 0 }, { 10, 0, 0, 0, 0, 0 }, { 0, 0, 0, 1, -0.5f, -0.25f } },
		{ { 8, 3, 0, 0, 0, 0 }, { 0, 2, 0.4f, 0, 0, 0 }, { 8, 0, 0, 0, 0, 0 }, { 0, 0, 0, 1, -0.5f, -0.25f } },
		{ { 7, 2, 0, 0, 0, 0 }, { 0, 2, 0.3f, 0, 0, 0 }, { 7, 0, 0, 0, 0, 0 }, { 0, 0, 0, 1, -0.5f, -0.2f } }
	};
	// Upgrade slots per gun: 3, 5, 7, 9 and 12, as in the stat getters.
	public static int[] GunUpgradeSlots = { 3, 5, 7, 9, 12 };
	// Price of the first slot per gun and part (barrel, scope, bullet, clip, skin); slot k costs
	// k + 1 times as much. Parts are paid in coins, skins in gold.
	public static int[,] UpgradesCostData = {
		{ 250, 250, 250, 250, 10 },
		{ 500, 500, 500, 500, 15 },
		{ 750, 750, 750, 750, 20 },
		{ 1000, 1000, 1000, 1000, 25 },
		{ 1500, 1500, 1500, 1500, 30 }
	};
	// Price of each gun: coins, but cash for GUN_MM and GUN_T7 (logicScript.BuyItem); the rifle tutorial
	// shows 5000 for the Acepoint (logicScript.UpgradesTutorialDraw), logicScript.BuyItem a cash cost of 500.
	public static int[] GunsCost = { 5000, 10000, 250, 50000, 500 };
	// Rank that unlocks each gun.
	public static int[] gunLockLevels = { 0, 2, 5, 8, 10 };
	// Gun model position per gun and stance before it is parented to the hand.
	public static Vector3[,] GunPositions = new Vector3[5, 3];
	// Maxima with every slot owned, filled by the InitMax*ForAllGuns methods.
	public static int[] GunMaxPowerVal = new int[5];
	/// <summary>
	/// Like GunMaxPowerVal, one entry per gun id. They stay 0 until filled.
	/// </summary>
	public static int[] GunMaxStabilityVal = new int[5];
	public static float[] GunMaxZoomVal = new float[5];
	public static int[] GunMaxCapacityVal = new int[5];
	public static float[] GunMaxReloadTimeVal = new float[5];
	public static float[] GunMaxFireRateVal = new float[5];
	// Skin rental (row 0 for every gun): length in seconds and XP bonus in percent.
	public static int[,] GunSkinTimer = { { 86400, 172800, 259200 } };
	/// <summary>
	/// Column k pairs with GunSkinTimer column k: 10% for one day (86400 s), 15% for two days, 20%
	/// for three days.
	/// </summary>
	public static int[,] GunSkinPercentage = { { 10, 15, 20 } };

	// === Armour, stances, accessories ===
	// Per tier: health bonus (head, body, limbs), then the damage percentage a hit there does.
	public static int[,] ArmorData = {
		{ 2, 2, 1, 95, 76, 48 },
		{ 2, 2, 1, 90, 72, 46 },
		{ 2, 2, 1, 85, 68, 44 },
		{ 2, 2, 1, 80, 64, 42 },
		{ 2, 2, 1, 75, 60, 40 },
		{ 2, 2, 1, 70, 56, 38 },
		{ 2, 2, 1, 65, 52, 36 },
		{ 2, 2, 1, 60, 48, 34 },
		{ 2, 2, 1, 55, 44, 32 },
		{ 2, 2, 1, 50, 40, 30 }
	};
	// Coin price per tier: head, body, limbs.
	public static int[,] ArmorCost = {
		{ 400, 500, 300 },
		{ 800, 1000, 600 },
		{ 1200, 1500, 900 },
		{ 1600, 2000, 1200 },
		{ 2000, 2500, 1500 },
		{ 2400, 3000, 1800 },
		{ 2800, 3500, 2100 },
		{ 3200, 4000, 2400 },
		{ 3600, 4500, 2700 },
		{ 4000, 5000, 3000 }
	};
	// Highest armour tier each rank (0..22) may buy.
	public static int[] helmetRankLockLevel = { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 10, 10, 10 };
	/// <summary>
	/// Same shape as helmetRankLockLevel: rank r allows tier r/2 + 1 (integer division). For
	/// example, rank 5 allows tier 3, and ranks 18-22 all allow tier 10.
	/// </summary>
	public static int[] vestsRankLockLevel = { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 10, 10, 10 };
	/// <summary>
	/// Index is the rank, 0-22, so a rank above 22 would fall outside the array.
	/// </summary>
	public static int[] guardsRankLockLevel = { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 10, 10, 10 };
	// Stances: gold price and rental length in seconds (stand is free).
	public static int[] StanceCost = { 0, 15, 30 };
	/// <summary>
	/// Crouch rents for one day and prone for two. Stand has 0 cost and 0 length because it is
	/// always available.
	/// </summary>
	public static int[] StanceTimer = { 0, 86400, 172800 };
	// Accessories (thermal, intel, spotter): coin price.
	public static int[] AccessoriesCost = { 2000, 4000, 6000 };

	// === Owned items (loaded from prefs by Main.GunStats) ===
	public static int[] GunsOwned = new int[5];
	/// <summary>
	/// Indexed [gun, part, slot]. 12 slots fits the largest GunUpgradeSlots entry (T7), and 5 parts
	/// includes skins. Shorter guns leave their higher slots unused.
	/// </summary>
	public static int[,,] GunsOwnedData = new int[5, 5, 12];
	/// <summary>
	/// Unlike the other owned arrays, this one is an instance field and is not allocated here. It
	/// must be set before use.
	/// </summary>
	public int[,] ArmorOwnedData;
	/// <summary>
	/// Indexed by the STANCE_* constants.
	/// </summary>
	public static int[] StanceOwned = new int[3];
	public static int[] AccessoriesOwned = new int[3];
	public static int currentGunId;
	public static int currentEquippedGunId;
	/// <summary>
	/// Held only in memory: unlike the gun ids, SetCurrentGunPartId writes no PlayerPrefs key.
	/// </summary>
	public static int currentGunPartId;
	public static int noOfUpgrades;
	public static bool crouchStanceOn;
	public static bool proneStanceOn;
	public static bool skin1BonusOn;
	public static bool skin2BonusOn;
	public static bool skin3BonusOn;
	public static float skin1BonusPercentage;
	public static float skin2BonusPercentage;
	public static float skin3BonusPercentage;
	public static bool intelOn;
	public static bool spotterOn;

	// What the opponent owns, sent in the "R" message ([part, slot] of its selected gun).
	public static int[,] OpponentGunsOwnedData = new int[5, 12];
	/// <summary>
	/// Indexed [tier, column], the same shape as ArmorCost: ten tiers by head, body and limbs.
	/// </summary>
	public static int[,] OpponentArmorOwnedData = new int[10, 3];
	public static int[] OpponentStanceOwned = new int[3];
	public static int[] OpponentAccessoriesOwned = new int[3];

	// === Wallet ===
	public static int totalCoins;
	public static int totalCash;
	/// <summary>
	/// These Changed flags mark that a wallet value moved, so that readers elsewhere can react.
	/// </summary>
	public static bool totalCoinsChanged;
	public static bool totalCashChanged;
	public static bool totalPillsChanged;
	public static bool totalXPChanged;
	public static bool totalThermalOwnedChanged;
	/// <summary>
	/// Starting wallet: 10500 coins, 50 cash, 5 pills and 3 thermal uses. They are floats although
	/// the running totals are ints.
	/// </summary>
	public static float initialCoins = 10500;
	public static float initialCash = 50;
	public static float initialPills = 5;
	public static float thermalInitialValue = 3;

	// === XP and rank rewards ===
	// Cumulative XP per rank; one entry past the top rank (MultiplayerScript.RoundReset reads level + 1).
	public static int[] xpRequired = { 50, 100, 300, 600, 1000, 1500, 2100, 2800, 3600, 4500, 5500, 6600, 7800, 9100, 10500, 12000, 13600, 15300, 17100, 19000, 21000, 23100, 25300, 27600 };
	/// <summary>
	/// Plain assignment of an array reference: both names refer to the same array, so writing one
	/// entry changes the other.
	/// </summary>
	public static int[] LevelUpdateXP = xpRequired;
	/// <summary>
	/// Indexed by rank like xpRequired, 24 entries. The reward rises by 5 per rank from 20, so rank
	/// 10 earns 70.
	/// </summary>
	public static int[] xpPerBattle = { 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100, 105, 110, 115, 120, 125, 130, 135 };
	/// <summary>
	/// Rises by 5 per rank from 30. For example, rank 3 gets 45.
	/// </summary>
	public static int[] xpWinBonus = { 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100, 105, 110, 115, 120, 125, 130, 135, 140, 145 };
	public static int lastXp;
	public static int xpRewardThisMatch;
	public static bool showRankupBarAnim;
	public static bool setRankText;
	public static int rankUpGoldBonus = 5;
	public static int winBonusValue = 100;
	public static int headShotBonusValue = 20;
	public static int rankBonusValue = 50;
	/// <summary>
	/// A fraction (25%), not a whole-number percentage like the skin bonuses.
	/// </summary>
	public static float losePercentage = 0.25f;
	public static int alreadyAchievedStars;
	public static int thisGamechievedStars;
	public static bool gunUnlockedThisGame;
	public static int numMatchesActivateAchievemnts = 3;
	/// <summary>
	/// 86400 seconds is 24 hours.
	/// </summary>
	public static int missionTimeInSeconds = 86400;

	// Match score points.
	public static int scoreTimeMultiPlier = 10;
	public static int scoreHeadMultiPlier = 100;
	public static int scoreHeartMultiPlier = 80;
	public static int scoreLungsMultiPlier = 60;
	public static int scoreTorsoMultiPlier = 40;
	public static int scorePelvisMultiPlier = 30;
	public static int scoreLimbsMultiPlier = 20;
	/// <summary>
	/// Four steps falling by 25, from 100 down to 25.
	/// </summary>
	public static int scoreShotsHitMultiPlier1 = 100;
	public static int scoreShotsHitMultiPlier2 = 75;
	public static int scoreShotsHitMultiPlier3 = 50;
	public static int scoreShotsHitMultiPlier4 = 25;
	public static int scoreRankDiffMultiPlier = 50;
	public static int scoreFirstBloodMultiPlier = 100;
	public static int scoreComeBackKillMultiPlier = 100;
	public static int scoreFastestKillMultiPlier = 150;
	public static int scoreWinSpreeMultiPlier = 50;
	public static int scoreDominanceMultiPlier = 200;
	/// <summary>
	/// Point values per event, like the other score multipliers above.
	/// </summary>
	public static int scoreWinBonusMultiPlier = 250;

	// === Energy ===
	public static int MAX_FUEL_COUNT = 5;
	/// <summary>
	/// Same start value as the constant-named MAX_FUEL_COUNT, but a separate field, so changing one
	/// does not change the other.
	/// </summary>
	public static int maxFuelCount = 5;
	public static int maxFuelCountStance = 10;
	public static int fuelCount;
	public static float initialEnergy = 5;
	/// <summary>
	/// At 10 minutes per unit, refilling from empty to a cap of 5 takes 50 minutes.
	/// </summary>
	public static float energyRefillTime = 10;		// minutes per unit
	public static float energyPerMatch = 1;
	/// <summary>
	/// For 10 gold a pack gives numEnergyPerBuy units, i.e. 5.
	/// </summary>
	public static float energyCost = 10;			// gold for a pack
	public static float numEnergyPerBuy = 5;
	public static int adRewardValue = 1;
	public static DateTime _lastSavedTime;
	public static TimeSpan _diffTime;
	public static bool updateFuelText;
	public static int sessionCount;
	public static int sessionCountAfterRefill;

	// === Shop: in-app packs and consumables ===
	public static string[] iosSKUs = {
		"com.lanmeno.sniperdm.coins1", "com.lanmeno.sniperdm.coins2", "com.lanmeno.sniperdm.coins3",
		"com.lanmeno.sniperdm.coins4", "com.lanmeno.sniperdm.coins5", "com.lanmeno.sniperdm.coins6",
		"com.lanmeno.sniperdm.gold1", "com.lanmeno.sniperdm.gold2", "com.lanmeno.sniperdm.gold3",
		"com.lanmeno.sniperdm.gold4", "com.lanmeno.sniperdm.gold5", "com.lanmeno.sniperdm.gold6"
	};
	/// <summary>
	/// Shares the iOS array by reference, so both stores use one list of product ids, and an edit
	/// to either is seen through both names.
	/// </summary>
	public static string[] androidSKUs = iosSKUs;
	/// <summary>
	/// Six coin packs, paired by position with the first six product ids. goldIAP pairs with the
	/// last six.
	/// </summary>
	public static int[] coinsIAP = { 2000, 5500, 12500, 27500, 75000, 160000 };
	public static int[] goldIAP = { 20, 55, 125, 275, 750, 1600 };
	/// <summary>
	/// Six pill packs, priced in gold by pillsCostGold at the same index. For example, pack 3 gives
	/// 55 pills for 40 gold.
	/// </summary>
	public static int[] pillsIAP = { 5, 12, 25, 55, 120, 250 };
	public static int[] pillsCostGold = { 5, 10, 20, 40, 80, 150 };
	/// <summary>
	/// Discount percent per pack. The first pack of each kind has none.
	/// </summary>
	public static int[] coinsDiscountVal = { 0, 10, 15, 20, 25, 30 };
	public static int[] goldDiscountVal = { 0, 10, 15, 20, 25, 30 };
	public static int[] pillsDiscountVal = { 0, 10, 15, 20, 25, 30 };
	public static float thermalCost = 5;
	public static int thermalIapPackCount = 3;
	public static int thermalOnVideoAd = 1;
	public static int purchaseDone;
	public static int buyingGun;
	/// <summary>
	/// -1 lies outside the 0-11 pack indices, so it marks that no purchase is chosen.
	/// </summary>
	public static int inAppPurchaseItem = -1;
	public static bool storeLoading;
	public static bool purchaseResultVar;
	public static bool purchaseCoinFeedback;
	public static int purchaseCoinFeedbackValue;
	public static bool purchaseGoldFeedback;
	public static int purchaseGoldFeedbackValue;

	// === Ads and offer bubbles ===
	public static bool adAllowed;
	public static bool adAvailable;
	public static bool adBeingShown;
	public static bool adFinished;
	public static bool adViewedSuccessful;
	public static bool fanAd;
	public static bool uanAd;
	public static bool rewardedAdAvailable;
	public static bool rewardedFanAd;
	public static bool rewardedUanAd;
	public static AudienceNetwork.InterstitialAd interstitialAd;
	public static AudienceNetwork.RewardedVideoAd rewardedVideoAd;
	public static GoogleMobileAds.Api.InterstitialAd admobInterstitialAd;
	public static GoogleMobileAds.Api.RewardBasedVideoAd admobRewardedVideoAd;
	public static GoogleMobileAds.Api.AdRequest admobInterstitialRequest;
	public static GoogleMobileAds.Api.AdRequest admobRewardBasedVideoAdRequest;
	public static double timeDiff;
	/// <summary>
	/// 120 seconds, i.e. two minutes.
	/// </summary>
	public static int secsBetweenAds = 120;
	public static int advertOn;						// 0 = ads on
	public static int rewardedAdvertOn;
	public static int sessionsBeforeAd = 2;
	public static int sessionsBeforeRewardedAd = 1;
	public static int adTriggeredUpon = 2;			// 0 wins, 1 defeats, 2 either
	/// <summary>
	/// Six-entry groups like these pair with winAdCount and defeatAdCount, and with winCount and
	/// defeatCount, which count results toward a trigger.
	/// </summary>
	public static int consecutiveAdTriggers = 3;
	public static int subsequentAdTriggers = 2;
	public static int winAdCount;
	public static int defeatAdCount;
	public static int incentivizeAd;
	public static int muteSound;
	public static int bubblesOn;
	public static int sessionsBeforeBubbles = 2;
	/// <summary>
	/// Same coding as adTriggeredUpon: 0 wins, 1 defeats, 2 either.
	/// </summary>
	public static int bubblesTriggeredUpon = 2;
	public static int consecutiveTriggers = 3;
	public static int subsequentTriggers = 2;
	public static int winCount;
	public static int defeatCount;

	// === Sound ===
	public static bool VOsoundIsOn;
	public static bool MusicsoundIsOn;
	public static bool SFXsoundIsOn;

	// === Tutorials and menu flow ===
	public static bool tutorialOn;
	public static bool tutorialFirstPlayOn;
	public static bool tutorialFirstPlayOnEnd;
	public static bool tutorialContinue;
	public static bool buyRifleTutorialOn;
	public static bool buyUpgradeTutorialOn;
	public static bool scopeTutorialOn;
	public static bool scopeTutorialIsActivated;
	public static bool windDistancetutorialOn;
	public static bool showWindDistancetutorial;
	/// <summary>
	/// Win counts that open the scope and wind tutorials, compared with the player's wins
	/// elsewhere.
	/// </summary>
	public static int winsUntilScopeTutorial = 5;
	public static int winsUntilWind = 5;
	public static float timeForThisStep;
	/// <summary>
	/// Starts true so that the first menu visit in a run can be told apart from later ones.
	/// </summary>
	public static bool firstTimeForMenu = true;
	public static bool fromInGameToMenu;
	public static bool doonceImpactMusic;
	public static bool exitToMenu;
	public static bool backButtonClicked;
	public static float backButtonClickedCounter;
	public static bool waitAfterbuttonClicked;
	public static float waitAfterbuttonClickedCounter;
	public static bool armoryButtonClicked;
	public static bool upgradeButtonClicked;
	public static bool gearButtonClicked;
	public static bool buyButtonIsOn;
	public static bool loadingOn;
	public static bool displayAgeVerification;
	public static bool editorPlay;
	public static bool showNoGameCenter;
	public static bool showNoGCIcon;
	public static bool showNoInternetDialog;
	public static int bonusClaimed;
	/// <summary>
	/// Kept as a DateTime, so time math such as bonus claims can subtract it from other DateTimes.
	/// </summary>
	public static DateTime serverDateTime;

	// === Online profile, leaderboards and refunds ===
	public static string playerName;
	public static string playerID;
	public static string player_pic_url;
	public static Texture2D player_profile_pic;
	public static Texture2D opponent_profile_pic;
	public static int picLoaded;
	public static int authenticateDialog;
	public static int loginCount;
	public static int getBoard;
	public static bool resettingBoard;
	public static bool leaderboardUpdated;
	public static bool globalLeaderboardUpdate;
	public static bool updateLeaderboard;
	public static bool allImagesLoaded;
	public static bool allImagesLoadedFB;
	public static int leaderBoardNo;
	// 1 (no league popup) until the global board's answer sets it to its pdFlag.
	public static int promotionFlag = 1;
	public static string promotionScoreWeek;
	public static DateTime resetDateTime;
	public static bool restoreCancel;
	public static bool showRestoreProfile;
	/// <summary>
	/// Instance lists, filled through the "MainScript" component rather than statically.
	/// </summary>
	public List<GlobalLeaderboard> lstGlobal;
	public List<FriendLeaderBoard> lstFriends;
	public List<FriendLeaderBoard> lstFriendsWeekly;
	public List<LocalRefund> localRefund;
	public List<GlobalRefund> globalRefund;
	public List<ClaimedLocalRefund> claimedLocalRefund;
	public List<ClaimedGlobalRefund> claimedGlobalRefund;
	/// <summary>
	/// Private fields: working objects for parsing server answers. Other classes cannot reach them.
	/// </summary>
	ScoresGlobal globalScore;
	Refunds refunds;
	ClaimedRefunds claimedRefunds;
	JsonObject storedObj;
	JSONNode responseNode;
	public string storedProfileName;
	public int storedProfileWins;
	public int storedProfileKills;
	public int storedProfileRank;
	// 3DES key (24 ASCII bytes) and IV (8) for Encrypt/Decrypt.
	public string encryptKey = "PLACEHOLDER_3DES_KEY_24B";
	/// <summary>
	/// Its length must stay 8 bytes, as the comment above requires for the IV.
	/// </summary>
	public string ivKey = "IV_8BYTE";

	// === Multiplayer session ===
	public static bool isSinglePlayer;
	public static bool gamePlayOn;
	public static bool gamePaused;
	public static DateTime pauseTime;
	public static bool singlePlayerMatchOn;
	public static bool multiPlayerMatchOn;
	public static uint currMultiplayerlevel;
	public static string[] participants;
	/// <summary>
	/// Participants of the multiplayer room. player_Index is the local player's position in it.
	/// </summary>
	public static List<GPGMultiplayerParticipant> playerList;
	public static int player_Index;
	public static string player_participant_id;
	public static string multiplayerStatus = string.Empty;
	/// <summary>
	/// Holds one of the matchmaking step constants, set through SetMultiPlayerStatusId.
	/// </summary>
	public static int multiplayerStatusID;
	public static float multiplayerStatusTimer;
	public static float timeForMatchmaking;
	public static float waitTimerVersusScreen;
	public static string _lastReceivedMessage = string.Empty;
	public static int lastCall;
	public static int searchingForOpponent;
	public static bool dataReceived;
	/// <summary>
	/// Set when the opponent's "R" message has arrived and the Opponent* fields below hold its
	/// data.
	/// </summary>
	public static bool rMessageReceived;
	public static bool iMessageReceived;
	public static bool receivedOpponentIndex;
	public static bool doOnceSetupLevelMultiplayer;
	public static bool loadOpponentBadge;
	public static bool commonMatchTimerOn;
	public static float commonMatchTimerCounter;
	public static float matchStartTime;
	public static bool playerServerStatus;
	public static string playerDeviceStr;
	public static string opponentDeviceStr;
	public static bool opponentIsDisconnected;
	public static bool playerIsDisconnected;
	public static bool displayOpponentDisconnectedMsg;
	public static bool displayPlayerDisconnectedMsg;
	public static float opponentDisconnectedMsgTimerCounter;
	public static float playerDisconnectedMsgTimerCounter;
	public static int userHelpMatchCount;
	public static int userHelpMatchCount66;
	public static int playerStartWinMatches;

	// The opponent, as sent in the "R" message.
	public static string opponent_playerID;
	/// <summary>
	/// Opponent profile and record, all copied from the "R" message.
	/// </summary>
	public static string opponentName;
	public static string opponent_pic_url;
	public static int opponentTotalWins;
	public static int opponentTotalPlayed;
	public static int opponentTotalKills;
	public static int opponentTotalShotsFired;
	public static int opponentTotalHeadShots;
	public static int opponentLevelNumber;
	public static int opponentSelectedGunId;
	public static int opponentSelectedEnvironmentId;
	public static int opponentHelpMatchCount;
	/// <summary>
	/// Text forms of the opponent's owned data, as received, alongside the Opponent*Owned arrays
	/// above.
	/// </summary>
	public static string opponent_gunsOwnedDataStr;
	public static string opponent_ArmorOwnedDataStr;
	public static string opponent_stanceOwnedDataStr;
	public static string opponent_accessoriesOwnedDataStr;

	// === Match state ===
	public static int playerHealth;
	public static int playerMaxHealth;
	public static int maxPlayerHealth;
	public static int playerPower;
	public static int opponentHealth;
	public static int opponentMaxHealth;
	/// <summary>
	/// Opponent health as first received in the room, kept apart from opponentHealth, which changes
	/// during the match.
	/// </summary>
	public static int opponentOriginalHealthOnceInRoom;
	public static int opponentPower;
	public static float capacity;
	public static float reloadTime;
	public static float fireRate;
	public static bool cameraOnPlayer;
	public static bool resultScreenOn;
	public static bool levelUp;
	public static float levelUpDisplayCounter;
	public static bool opponentKilledYou;
	public static bool youKilledOpponent;
	public static float opponentKillTime;
	public static float playerShotTime;
	public static float oneRoundTimeCounter;
	public static bool playerTimingIsLess;
	public static bool opponentTimingIsLess;
	public static bool enemyFirstShotFired;
	public static string playerHitAreaName;
	public static bool showBloodForPlayer;
	public static bool updatePlayerHealth;
	public static bool showOpponentShootSpark;
	public static bool showFireHitStatus;
	public static bool showHealthDeductionEffect;
	public static float showHealthDeductionEffectCounter;
	public static bool showOpponentHealthDeductionEffect;
	public static float showOpponentHealthDeductionEffectCounter;
	public static bool leftScreenLock;
	public static bool rightScreenLock;
	public static bool readyForRematch;
	public static bool opponentReadyForRematch;
	public static bool reMatchIsOn;
	public static bool hideRematch;
	/// <summary>
	/// Starts at 5 seconds.
	/// </summary>
	public static float readyMatchTimer = 5.0f;
	public static float waitingForOppTimer;
	public static bool continueFromMisionScreen;
	public static Vector3 playerPosition;
	public static Quaternion playerRotation;
	public static Vector3 enemyPosition;
	public static Quaternion enemyRotation;
	public static Vector3 cameraBugTestPos;
	public static Quaternion cameraBugTestRot;
	/// <summary>
	/// -1 is outside the map ids 0-5, so no map matches it before one is set.
	/// </summary>
	public static int lastLevelNo = -1;

	// Consumables in a match.
	public static bool steadyPillOn;
	public static float steadyPillTimeCounter;
	/// <summary>
	/// A steady pill lasts 10 seconds. steadyPillTimeCounter counts toward it.
	/// </summary>
	public static float steadyPillTotalTime = 10.0f;
	public static bool thermalOn;
	public static bool thermalActiveStatus;
	/// <summary>
	/// Starts at the full 10 seconds.
	/// </summary>
	public static float thermalTimeCounter = 10.0f;
	public static bool fireRateIsOn;
	public static float fireRateCounter;

	// === Maps, tiers and spawn points ===
	int levelEnvironmentId;
	public static int playerSelectedEnvironmentId;
	/// <summary>
	/// Both tutorial-related matches start on the desert map.
	/// </summary>
	public int firstMatchLevelId = DESERT_LEVEL;
	public int rifleBuyTutorialLevelId = DESERT_LEVEL;
	public static bool thirtythreeOn;
	public static bool sixtySixOn;
	public static int thirtythreeWinMatchesCount = 10;
	public static int sixtysixWinMatchesCount = 25;
	public static bool oldLevelOn;
	public static bool lowendstatus;
	public static bool vfxStatus = true;
	public static int lockPlaneID;
	public static int lockPlaneLeftX;
	public static int lockPlaneRightX;
	public static int areaIdForAngles;
	public static float cameraAreaAngle;
	/// <summary>
	/// Three candidate positions per side.
	/// </summary>
	public static Vector3[] playerPositionsArray = new Vector3[3];
	public static Vector3[] enemyPositionArray = new Vector3[3];
	public GameObject desertSpawnPoints;
	public GameObject industrySpawnPoints;
	public GameObject snowSpawnPoints;
	public GameObject ruinsSpawnPoints;
	public GameObject downTownSpawnPoints;
	GameObject spawnPoints;
	GameObject[] spawnObjAllPointsPlayer;
	GameObject[] spawnObjAllPointsEnemy;
	/// <summary>
	/// Untyped ArrayLists, so items must be cast back to GameObject when read.
	/// </summary>
	ArrayList spawnObjPlayer;
	ArrayList spawnObjEnemy;
	int totalPlayerPoints;
	int totalEnemyPoints;
	/// <summary>
	/// Private working fields for spawn choice: the chosen index and left/right X limits per side.
	/// </summary>
	int _arrId;
	int _leftPlaXCap;
	int _rightPlaXCap;
	int _leftEneXCap;
	int _rightEneXCap;

	// === Scope drift (FOV) and sway (stability) ===
	public static float currentFovSS;
	public static float minFovSS;
	public static float maxFovSS;
	public static int maxFovMatches = 30;
	// Min and max FOV per gun, in pairs.
	public static float[] minMaxFOVForGuns = { 1, 10, 1, 9, 1, 8, 1, 7, 1, 6 };
	// Matches until the FOV reaches its max, by number of scope upgrades owned.
	public static int[] scopeMaxFOVMatchesAcepoint = { 9, 12, 15, 18 };
	/// <summary>
	/// Each array has one entry more than the gun's slot count (Acepoint 4 for 3 slots, Scott 6 for
	/// 5, up to T7 13 for 12). This allows indexing by scope upgrades owned, from 0 to all.
	/// </summary>
	public static int[] scopeMaxFOVMatchesScott = { 9, 12, 15, 18, 21, 24 };
	public static int[] scopeMaxFOVMatchesMarksman = { 9, 12, 15, 18, 21, 24, 27, 30 };
	public static int[] scopeMaxFOVMatchesWeidmann = { 9, 12, 15, 18, 21, 24, 27, 30, 33, 36 };
	public static int[] scopeMaxFOVMatchesT7 = { 9, 12, 15, 18, 21, 24, 27, 30, 33, 36, 39, 42, 45 };
	/// <summary>
	/// One count per gun id.
	/// </summary>
	public static int[] numMatchesFovSS = new int[5];
	public static int maxStabilityMatches = 30;
	/// <summary>
	/// Same lengths as the scope arrays (slots + 1). Every entry is 30, equal to
	/// maxStabilityMatches.
	/// </summary>
	public static int[] stabilityMaxMatchesAcepoint = { 30, 30, 30, 30 };
	public static int[] stabilityMaxMatchesScott = { 30, 30, 30, 30, 30, 30 };
	public static int[] stabilityMaxMatchesMarksman = { 30, 30, 30, 30, 30, 30, 30, 30 };
	public static int[] stabilityMaxMatchesWeidmann = { 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 };
	public static int[] stabilityMaxMatchesT7 = { 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 };
	public static int[] numMatchesStabilitySS = new int[5];
	/// <summary>
	/// Sway limits on each axis, from 0.1 to 0.5.
	/// </summary>
	public static float stabilityMinXAxisVal = 0.1f;
	public static float stabilityMaxXAxisVal = 0.5f;
	public static float stabilityMinYAxisVal = 0.1f;
	public static float stabilityMaxYAxisVal = 0.5f;
	public static float stabilityRotSpeed;
	public static float currentStabilityXVal;
	public static float currentStabilityYVal;
	/// <summary>
	/// Applies to the top gun, T7, with every upgrade.
	/// </summary>
	public static float maxUpgradeT7RotationSpeed = 0.5f;

	// === Wind ===
	public static int numMatchesWindDistance;
	/// <summary>
	/// Three win thresholds, 20, 50 and 100, paired by index with the three difficulty values
	/// below.
	/// </summary>
	public static int[] windDifficultyWinsMatchesTutorial = { 20, 50, 100 };
	public static int[] windDifficultyAfterTutorial = { 1, 2, 3 };
	public static bool assistWindDistanceOn;
	public static int assistWindDistCount;

	// === Computer opponent, by AI level (bands of five) ===
	public static int currentAILevel;
	public static int last3MatchesWinCount;
	public static int last3MatchesLoseCount;
	/// <summary>
	/// Five entries per band: AI levels 0-4 share 30 s, 5-9 share 25 s, and so on down to 15 s for
	/// 20-24. This array holds 25 entries; the arrays below hold 30.
	/// </summary>
	public static float[] nextKillTimeArray = {
		30, 30, 30, 30, 30,  25, 25, 25, 25, 25,  20, 20, 20, 20, 20,  17, 17, 17, 17, 17,  15, 15, 15, 15, 15
	};
	/// <summary>
	/// Indexed by AI level like nextKillTimeArray. For example, level 12 is in band 2, so health is
	/// 100.
	/// </summary>
	public static int[] opponentHealthArray = {
		90, 90, 90, 90, 90,  95, 95, 95, 95, 95,  100, 100, 100, 100, 100,
		105, 105, 105, 105, 105,  110, 110, 110, 110, 110,  115, 115, 115, 115, 115
	};
	/// <summary>
	/// Mirrors the health array band for band, from 90 up to 115.
	/// </summary>
	public static int[] opponentPowerArray = {
		90, 90, 90, 90, 90,  95, 95, 95, 95, 95,  100, 100, 100, 100, 100,
		105, 105, 105, 105, 105,  110, 110, 110, 110, 110,  115, 115, 115, 115, 115
	};
	/// <summary>
	/// Bands alternate rather than rise steadily. For example, levels 5-9 and 25-29 fire every 1.5
	/// s, the others every 2 s.
	/// </summary>
	public static float[] fireRateArray = {
		2, 2, 2, 2, 2,  1.5f, 1.5f, 1.5f, 1.5f, 1.5f,  2, 2, 2, 2, 2,
		2, 2, 2, 2, 2,  2, 2, 2, 2, 2,  1.5f, 1.5f, 1.5f, 1.5f, 1.5f
	};
	/// <summary>
	/// Reload alternates 10 s and 7 s per band. For example, level 12 reloads in 10 s.
	/// </summary>
	public static float[] reloadTimeArray = {
		10, 10, 10, 10, 10,  7, 7, 7, 7, 7,  10, 10, 10, 10, 10,
		7, 7, 7, 7, 7,  10, 10, 10, 10, 10,  7, 7, 7, 7, 7
	};
	/// <summary>
	/// Clip size grows in pairs of bands: 1, then 2, then 3. Level 12 therefore has 2.
	/// </summary>
	public static int[] capacityArray = {
		1, 1, 1, 1, 1,  1, 1, 1, 1, 1,  2, 2, 2, 2, 2,
		2, 2, 2, 2, 2,  3, 3, 3, 3, 3,  3, 3, 3, 3, 3
	};
	// Extra reload seconds (random in [min, max)) while the player's wins are below each step.
	public static int aiDiffControlWinsVal1 = 5;
	public static int aiDiffControlWinsVal1minRand = 4;
	public static int aiDiffControlWinsVal1maxRand = 7;
	/// <summary>
	/// Steps rise 5, 15, 30 while the random extras shrink: [4,7), then [2,5), then [1,3), then
	/// [0,2) past the last step.
	/// </summary>
	public static int aiDiffControlWinsVal2 = 15;
	public static int aiDiffControlWinsVal2minRand = 2;
	public static int aiDiffControlWinsVal2maxRand = 5;
	public static int aiDiffControlWinsVal3 = 30;
	public static int aiDiffControlWinsVal3minRand = 1;
	public static int aiDiffControlWinsVal3maxRand = 3;
	public static int aiDiffControlWinsValLastminRand = 0;
	public static int aiDiffControlWinsValLastmaxRand = 2;
	// Extra reload seconds by the opponent's stance, above or below a player FOV.
	public static float crouchDiffFovVal = 5;
	/// <summary>
	/// Each stance has a FOV threshold (5) and a random range for the greater and the less side.
	/// For stand, only the greater range is given.
	/// </summary>
	public static int crouchDiffFovValGreaterminRand = 2;
	public static int crouchDiffFovValGreatermaxRand = 4;
	public static int crouchDiffFovValLessminRand = 0;
	public static int crouchDiffFovValLessmaxRand = 2;
	public static float proneDiffFovVal = 5;
	public static int proneDiffFovValGreaterminRand = 3;
	public static int proneDiffFovValGreatermaxRand = 5;
	public static int proneDiffFovValLessminRand = 1;
	public static int proneDiffFovValLessmaxRand = 3;
	public static float standDiffFovVal = 5;
	public static int standDiffFovValGreaterminRand = 1;
	public static int standDiffFovValGreatermaxRand = 3;
	// One draw in randDifficultyBumpUp[min, max) hitting the number makes the bot reload faster.
	public static int randDifficultyBumpUpminRand = 0;
	public static int randDifficultyBumpUpmaxRand = 10;
	/// <summary>
	/// If the draw uses the int Random.Range, whose upper bound is exclusive, it yields 0-9, so
	/// matching 5 happens one time in ten.
	/// </summary>
	public static int randDifficultyBumpUpProbabilityNumber = 5;
	/// <summary>
	/// Seconds taken off the reload time when the bump-up fires.
	/// </summary>
	public static float randDifficultyBumpUpMinusRTTime = 2;

	// === Screen, GUI and debug ===
	public static int deviceAspectRatio;
	/// <summary>
	/// 1.0 is a neutral scale factor.
	/// </summary>
	public static float widthFactor = 1.0f;
	public static GUIStyle smallTextStyle;
	public static GUIStyle buttonStyle;
	public Texture2D buttonTexture;
	public static bool _debugInit;
	public static DateTime testTim;
	public static float totalMinsFromStart;
	public static bool debugThirtyThreeOn;
	public static bool debugSixtySixOn;
	/// <summary>
	/// -1 lies outside map ids 0-5 and stance ids 0-2, so no real id matches until a debug choice
	/// is set.
	/// </summary>
	public static int debugLevelId = -1;
	public static int debugOppStanceId = -1;

	// === Accessors ===

	/// <summary>
	/// The gun shown in the menus, 0-4, saved as "currentGunId".
	/// </summary>
	public static int GetCurrentGunId ()
	{
		// Returns the cached field. It is up to date only after the field is loaded or set.
		return currentGunId;
	}

	/// <summary>
	/// No range check: any int is stored and saved. Later per-gun table lookups with a value
	/// outside 0-4 throw IndexOutOfRangeException.
	/// </summary>
	public static void SetCurrentGunId (int _gunId)
	{
		currentGunId = _gunId;
		// Saving here keeps the prefs key in step with the field, so the next load restores the
		// same gun.
		PlayerPrefs.SetInt ("currentGunId", _gunId);
	}

	/// <summary>
	/// The gun taken into matches, 0-4, saved as "currentEquippedGunId".
	/// </summary>
	public static int GetCurrentEquippedGunId ()
	{
		// The equipped gun, which can differ from currentGunId while the player browses other
		// guns.
		return currentEquippedGunId;
	}

	/// <summary>
	/// Same pattern as SetCurrentGunId: the field is set and the prefs key is saved together.
	/// </summary>
	public static void SetCurrentEquippedGunId (int _gunId)
	{
		currentEquippedGunId = _gunId;
		PlayerPrefs.SetInt ("currentEquippedGunId", _gunId);
	}

	public static int GetCurrentGunPartId ()
	{
		return currentGunPartId;
	}

	/// <summary>
	/// Unlike the gun-id setters, the part is not saved, so it resets with the process.
	/// </summary>
	public static void SetCurrentGunPartId (int _partId)
	{
		currentGunPartId = _partId;
	}

	/// <summary>
	/// The stat bonus of one upgrade slot. Slots past the gun's slot count and skins give 0. A
	/// clip slot raises one of its three stats, in turn: capacity, reload time, fire rate.
	/// </summary>
	public float newGetGunParameters (int _gunId, int _partId, int _slotId, int _statId)
	{
		// Slot range is checked against this gun's slot count. For example, slot 5 on the Acepoint
		// (3 slots) gives 0. Any part id of 4 or more, i.e. skins, also gives 0. The gun id must
		// already be 0-4, because it is used as an index in the first test.
		if (_slotId < 0 || _slotId >= GunUpgradeSlots [_gunId] || _partId >= GunUpgradeValues.GetLength (1))
			return 0;
		// Clip slots rotate through three stats by slot % 3: slot 0 capacity, slot 1 reload, slot
		// 2 fire rate, slot 3 capacity again. Example: on the Marksman, clip slot 5 with FIRE_RATE
		// gives 5 % 3 = 2 = 5 - 3, so the call returns -0.25. A stat below CAPACITY gives a
		// negative difference, which never matches, so the result is 0.
		if (_partId == CLIP && _statId - CAPACITY != _slotId % 3)
			return 0;
		// For non-clip parts, the table cell is returned as is. Summing every T7 clip slot (12
		// slots, 4 per stat) gives capacity +4 (4 to 8), reload -2.0 (3.0 to 1.0) and fire rate
		// -0.8 (1.4 to 0.6).
		return GunUpgradeValues [_gunId, _partId, _statId];
	}

	/// <summary>
	/// Price grows linearly with the slot. For example, Weidman clip slot 8 costs 1000 × 9 = 9000,
	/// and T7 skin slot 2 costs 30 × 3 = 90 gold.
	/// </summary>
	public static int GetUpgradesCostData (int _gunId, int _partId, int _slotId)
	{
		// No range check: slot -1 gives 0, and a gun or part outside the table throws
		// IndexOutOfRangeException.
		return UpgradesCostData [_gunId, _partId] * (_slotId + 1);
	}

	/// <summary>
	/// Returns Vector3.zero for any cell not yet filled. Out-of-range ids throw.
	/// </summary>
	public static Vector3 GetGunPosition (int _gunId, int _stanceId)
	{
		return GunPositions [_gunId, _stanceId];
	}

	/// <summary>
	/// Scope drift speed: a random pick that falls as the equipped gun's stability rises.
	/// </summary>
	public float GetRandomScopeSpeed ()
	{
		// Stability is read as a percentage. For example, stability 45 gives 1 - 0.45 = 0.55.
		float unsteadiness = 1.0f - GetStability (GetCurrentEquippedGunId ()) / 100.0f;
		// Floor at 0.05, so stability of 95 or more, or any higher value, still leaves some drift
		// rather than zero or a negative speed.
		if (unsteadiness < 0.05f)
			unsteadiness = 0.05f;
		// The float Random.Range includes both ends. With unsteadiness 0.55 the speed falls in
		// 0.275-0.55, and at the 0.05 floor in 0.025-0.05.
		return UnityEngine.Random.Range (0.5f, 1.0f) * unsteadiness;
	}

	/// <summary>
	/// Instance field, so the map id lives on this Main component rather than in static state.
	/// </summary>
	public void SetLeveEnvironmentlId (int _levelId)
	{
		levelEnvironmentId = _levelId;
	}

	public int GetLevelEnvironmentId ()
	{
		return levelEnvironmentId;
	}

	/// <summary>
	/// An instance method, but it clears the shared static opponent arrays.
	/// </summary>
	public void ResetOpponentOwnedData ()
	{
		// Array.Clear with Length clears every element of a multidimensional array too, so all 5 ×
		// 12 cells become 0.
		Array.Clear (OpponentGunsOwnedData, 0, OpponentGunsOwnedData.Length);
		Array.Clear (OpponentArmorOwnedData, 0, OpponentArmorOwnedData.Length);
		Array.Clear (OpponentStanceOwned, 0, OpponentStanceOwned.Length);
		Array.Clear (OpponentAccessoriesOwned, 0, OpponentAccessoriesOwned.Length);
	}

	public static void SetCameraOnPlayer (bool _val)
	{
		cameraOnPlayer = _val;
	}

	public static bool GetCameraOnPlayer ()
	{
		return cameraOnPlayer;
	}

	/// <summary>
	/// Stores one of the matchmaking step constants. No check is made that the value is a valid
	/// step.
	/// </summary>
	public static void SetMultiPlayerStatusId (int _statusId)
	{
		multiplayerStatusID = _statusId;
	}

	public static void SetOpponentIsDisconnected (bool _val)
	{
		opponentIsDisconnected = _val;
	}

	public static bool GetOpponentIsDisconnected ()
	{
		return opponentIsDisconnected;
	}

	public static void SetPlayerIsDisconnected (bool _val)
	{
		playerIsDisconnected = _val;
	}

	public static bool GetPlayerIsDisconnected ()
	{
		return playerIsDisconnected;
	}

	/// <summary>
	/// Only the flag changes here.
	/// </summary>
	public static void SetLoadingOn (bool _val)
	{
		loadingOn = _val;
	}

	public static void SetResultScreenOn (bool _val)
	{
		resultScreenOn = _val;
	}

	/// <summary>
	/// Returns the flag as last set by SetResultScreenOn.
	/// </summary>
	public static bool GetIsResultScreenOn ()
	{
		return resultScreenOn;
	}
}
