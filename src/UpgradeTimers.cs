/*
 * Runs timed upgrades for the 195 ids of UpgradeTimerEnums. For each id it keeps the flags and the
 * UTC start time in PlayerPrefs, under a key prefix plus the id, and mirrors them in arrayObjects.
 * LoadObjects must run first, because Start, Update, GetTimeRemaining and SetInstantBuy index that
 * list. ActivateUpgrade stores the start time and schedules a device notice. Start (for every
 * running id) and Update (for the one id in activatedUpgradeId) compare elapsed seconds with
 * TimeDateData and call ActivationCompleted when time is up, which sets a per-upgrade status key
 * to 1; resetUpgradeNotification later turns it to 2.
 */
using UnityEngine;
using I2.Loc;
using System.Collections;
using System;

/// <summary>
/// The class holds only static members and does not derive from MonoBehaviour, so Unity does not
/// call its Start or Update by itself. Other code must call them, and every caller shares the one
/// copy of the timer state declared below.
/// </summary>
public class UpgradeTimers
{
	/// <summary>
	/// Index i holds the dataObject for id i, because LoadObjects adds one entry per id in
	/// ascending order. Entries come back as object and are cast with (dataObject). The field is
	/// null until LoadObjects or Init assigns it, so reading an entry before then throws
	/// NullReferenceException.
	/// </summary>
	public static ArrayList arrayObjects;
	/// <summary>
	/// In-memory copy of one upgrade's stored state. Being a class, the instance cast out of
	/// arrayObjects is the same object held in the list, so field writes made by Start, Update or
	/// SetInstantBuy stay visible to later calls such as GetTimeRemaining.
	/// </summary>
	public class dataObject
	{ 
		/// <summary>
		/// Only LoadObjects fills this field, from the UTO_ActivatinOn key. ActivateUpgrade and
		/// ActivationCompleted write the key but not this field, and the timer methods decide from
		/// the key through IsUpgradeActivationOn, so this copy can lag behind the stored flag.
		/// </summary>
		public int 		upgradeActivationOn;			//0-Upgrade Not Activated
		//1-Upgrade Activated

		public int 		upgradeActivationCompleted;		//0-Upgrade Not Completed
		//1-Upgrade Completed

		public DateTime timeDateInfo;					//Current Time By User When It Activates
		//Time Later Read From Device Later and Check

		public int 		itemBought;						//0-Item UnPucrchased By User
		//1-Item Purchased By User

		public TimeSpan currentT;
		/// <summary>
		/// When this is 1, Update completes the watched upgrade at once, whatever time is left.
		/// SetInstantBuy changes it in memory; LoadObjects reads it from the UTO_InstantBuy key,
		/// which SetInstantBuy does not write, so a value set there lasts only until the list is
		/// reloaded.
		/// </summary>
		public int instantBuy;							// 0 or 1 
	}
	/// <summary>
	/// Each member's numeric value is its position, 0 to 194, and that number is the id used
	/// everywhere. It indexes TimeDateData, PremiumCurrencyData, upgradeNotificationText and
	/// arrayObjects, it is the suffix of the UTO_ keys, and it is the case label in the three
	/// switches. Inserting or reordering a member shifts every later id, so all of those, and data
	/// already saved under numbered keys, would point at different upgrades.
	/// </summary>
	public enum UpgradeTimerEnums
	{
		/// <summary>
		/// Explicitly 0; each following member is one more than the one before. The scope block
		/// takes ids 0 to 35, split per gun as 3, 5, 7, 9 and 12.
		/// </summary>
		GUN1_SCOPE1 = 0,
		GUN1_SCOPE2,
		GUN1_SCOPE3,
		/// <summary>
		/// Id 3. The first gun's three scopes use 0, 1 and 2.
		/// </summary>
		GUN2_SCOPE1,
		GUN2_SCOPE2,
		GUN2_SCOPE3,
		GUN2_SCOPE4,
		GUN2_SCOPE5,
		GUN3_SCOPE1,
		GUN3_SCOPE2,
		/// <summary>
		/// Id 8, after the second gun's five scopes at 3 to 7.
		/// </summary>
		GUN3_SCOPE3,
		GUN3_SCOPE4,
		GUN3_SCOPE5,
		GUN3_SCOPE6,
		GUN3_SCOPE7,
		/// <summary>
		/// Id 15. The third gun's seven scopes occupy 8 to 14.
		/// </summary>
		GUN4_SCOPE1,
		GUN4_SCOPE2,
		GUN4_SCOPE3,
		GUN4_SCOPE4,
		GUN4_SCOPE5,
		GUN4_SCOPE6,
		GUN4_SCOPE7,
		GUN4_SCOPE8,
		GUN4_SCOPE9,
		/// <summary>
		/// Id 24. The fourth gun's nine scopes end at 23, and this gun's twelve run to 35.
		/// </summary>
		GUN5_SCOPE1,
		GUN5_SCOPE2,
		GUN5_SCOPE3,
		GUN5_SCOPE4,
		GUN5_SCOPE5,
		GUN5_SCOPE6,
		GUN5_SCOPE7,
		GUN5_SCOPE8,
		GUN5_SCOPE9,
		GUN5_SCOPE10,
		GUN5_SCOPE11,
		GUN5_SCOPE12,
		/// <summary>
		/// Id 36, the first barrel. Barrels repeat the scope layout, so a barrel id is the matching
		/// scope id plus 36: GUN3_BARREL2 is 9 + 36 = 45.
		/// </summary>
		GUN1_BARREL1, 
		GUN1_BARREL2,
		GUN1_BARREL3,
		GUN2_BARREL1,
		GUN2_BARREL2,
		GUN2_BARREL3,
		GUN2_BARREL4,
		GUN2_BARREL5,
		GUN3_BARREL1,
		GUN3_BARREL2,
		GUN3_BARREL3,
		GUN3_BARREL4,
		GUN3_BARREL5,
		GUN3_BARREL6,
		GUN3_BARREL7,
		/// <summary>
		/// Id 51. The fourth gun's barrels run from 51 to 59.
		/// </summary>
		GUN4_BARREL1,
		GUN4_BARREL2,
		GUN4_BARREL3,
		GUN4_BARREL4,
		GUN4_BARREL5,
		GUN4_BARREL6,
		GUN4_BARREL7,
		GUN4_BARREL8,
		GUN4_BARREL9,
		/// <summary>
		/// Id 60. The last barrel, GUN5_BARREL12, is 71.
		/// </summary>
		GUN5_BARREL1,
		GUN5_BARREL2,
		GUN5_BARREL3,
		GUN5_BARREL4,
		GUN5_BARREL5,
		GUN5_BARREL6,
		GUN5_BARREL7,
		GUN5_BARREL8,
		GUN5_BARREL9,
		GUN5_BARREL10,
		GUN5_BARREL11,
		GUN5_BARREL12,
		/// <summary>
		/// Id 72. Skins use a flat three per gun, 15 ids from 72 to 86, so skin k of gun n is 72 +
		/// 3*(n-1) + (k-1); GUN2_SKIN1 gives 72 + 3 + 0 = 75.
		/// </summary>
		GUN1_SKIN1,
		GUN1_SKIN2,
		GUN1_SKIN3,
		GUN2_SKIN1,
		GUN2_SKIN2,
		GUN2_SKIN3,
		GUN3_SKIN1,
		GUN3_SKIN2,
		GUN3_SKIN3,
		/// <summary>
		/// Ids 81 to 83. These and the fifth gun's skins at 84 to 86 have no case in
		/// showNotificationsAndSet, getUpgradeNotificationStatus or resetUpgradeNotification, and
		/// initUpgradePrefs writes no key for them. Completing one therefore sets no status key and
		/// adds no in-game notice, and its status reads as 0.
		/// </summary>
		GUN4_SKIN1,
		GUN4_SKIN2,
		GUN4_SKIN3,
		GUN5_SKIN1,
		GUN5_SKIN2,
		GUN5_SKIN3,
		/// <summary>
		/// Id 87. Clips follow the scope layout again, so a clip id is the matching scope id plus
		/// 87: GUN5_CLIP12 is 35 + 87 = 122.
		/// </summary>
		GUN1_CLIP1,
		GUN1_CLIP2,
		GUN1_CLIP3,
		GUN2_CLIP1,
		GUN2_CLIP2,
		GUN2_CLIP3,
		GUN2_CLIP4,
		GUN2_CLIP5,
		GUN3_CLIP1,
		GUN3_CLIP2,
		GUN3_CLIP3,
		GUN3_CLIP4,
		GUN3_CLIP5,
		GUN3_CLIP6,
		GUN3_CLIP7,
		/// <summary>
		/// Id 102. The fourth gun's clips run from 102 to 110.
		/// </summary>
		GUN4_CLIP1,
		GUN4_CLIP2,
		GUN4_CLIP3,
		GUN4_CLIP4,
		GUN4_CLIP5,
		GUN4_CLIP6,
		GUN4_CLIP7,
		GUN4_CLIP8,
		GUN4_CLIP9,
		/// <summary>
		/// Id 111. The fifth gun's twelve clips run to 122.
		/// </summary>
		GUN5_CLIP1,
		GUN5_CLIP2,
		GUN5_CLIP3,
		GUN5_CLIP4,
		GUN5_CLIP5,
		GUN5_CLIP6,
		GUN5_CLIP7,
		GUN5_CLIP8,
		GUN5_CLIP9,
		GUN5_CLIP10,
		GUN5_CLIP11,
		GUN5_CLIP12,
		/// <summary>
		/// Id 123. This starts the bullet block, which mirrors the scope layout at an offset of 123
		/// and ends with GUN5_BULLET12 at 158.
		/// </summary>
		GUN1_BULLET1, 
		GUN1_BULLET2,
		GUN1_BULLET3,
		GUN2_BULLET1,
		GUN2_BULLET2,
		GUN2_BULLET3,
		GUN2_BULLET4,
		GUN2_BULLET5,
		GUN3_BULLET1,
		GUN3_BULLET2,
		GUN3_BULLET3,
		GUN3_BULLET4,
		GUN3_BULLET5,
		GUN3_BULLET6,
		GUN3_BULLET7,
		/// <summary>
		/// Id 138. The fourth gun's bullets run from 138 to 146, then the fifth gun's from 147 to
		/// 158.
		/// </summary>
		GUN4_BULLET1,
		GUN4_BULLET2,
		GUN4_BULLET3,
		GUN4_BULLET4,
		GUN4_BULLET5,
		GUN4_BULLET6,
		GUN4_BULLET7,
		GUN4_BULLET8,
		GUN4_BULLET9,
		GUN5_BULLET1,
		GUN5_BULLET2,
		GUN5_BULLET3,
		GUN5_BULLET4,
		GUN5_BULLET5,
		GUN5_BULLET6,
		GUN5_BULLET7,
		GUN5_BULLET8,
		GUN5_BULLET9,
		GUN5_BULLET10,
		GUN5_BULLET11,
		GUN5_BULLET12,
		/// <summary>
		/// Ids 159 to 161. From here the ids are no longer per gun: three accessories, three
		/// stances, then ten each of helmets, packs and knee entries.
		/// </summary>
		ACCESSORY1_TIMER,
		ACCESSORY2_TIMER,
		ACCESSORY3_TIMER,
		/// <summary>
		/// Ids 162 to 164. Their TimeDateData entries are 100 seconds each, the same as the
		/// accessories.
		/// </summary>
		STANCE1_TIMER,
		STANCE2_TIMER,
		STANCE3_TIMER,
		/// <summary>
		/// Helmets take ids 165 to 174. Their durations climb from 120 to 72000 seconds.
		/// </summary>
		HELMET1_TIMER,
		HELMET2_TIMER,
		HELMET3_TIMER,
		HELMET4_TIMER,
		HELMET5_TIMER,
		HELMET6_TIMER,
		HELMET7_TIMER,
		HELMET8_TIMER,
		HELMET9_TIMER,
		HELMET10_TIMER,
		/// <summary>
		/// Packs take ids 175 to 184, with the same durations as the helmets. Their notice labels
		/// use ScriptLocalization.Vest.
		/// </summary>
		PACK1_TIMER,
		PACK2_TIMER,
		PACK3_TIMER,
		PACK4_TIMER,
		PACK5_TIMER,
		PACK6_TIMER,
		PACK7_TIMER,
		PACK8_TIMER,
		PACK9_TIMER,
		PACK10_TIMER,
		/// <summary>
		/// Knee entries take ids 185 to 194, the last real ids. Their labels use
		/// ScriptLocalization.Guards.
		/// </summary>
		KNEE1_TIMER,
		KNEE2_TIMER,
		KNEE3_TIMER,
		KNEE4_TIMER,
		KNEE5_TIMER,
		KNEE6_TIMER,
		KNEE7_TIMER,
		KNEE8_TIMER,
		KNEE9_TIMER,
		KNEE10_TIMER,
		/// <summary>
		/// Not an upgrade. Its value, 195, equals the number of members before it and is the loop
		/// bound for every per-id loop here. Each parallel array must hold at least this many
		/// elements, or indexing id 194 throws IndexOutOfRangeException.
		/// </summary>
		NUM_UPGRADE_TIMER_OBJECTS
	}; 
	/// <summary>
	/// ActivationCompleted sets this to true each time an upgrade finishes, whichever id it was.
	/// Nothing in this class sets it back to false.
	/// </summary>
	public static bool upgradeDone = false;
	/// <summary>
	/// Duration in seconds for each id, in enum order. Start compares it with elapsed seconds,
	/// Update adds it to the start time with AddSeconds, and ActivateUpgrade passes it to the
	/// scheduler; SetUpgradeNotificationOnceAtStart passes what remains of it. Index 1
	/// (GUN1_SCOPE2) is 180 seconds, and the 15 skin entries at 72 to 86 are 10 each. The largest
	/// value, 129600 at indexes 35, 71, 122 and 158, is 36 hours. The array must stay 195 long and
	/// in step with the enum.
	/// </summary>
	public static int[] TimeDateData = new int[]
	{
		30, 		//	GUN1 SCOPE 1
		180,		//	GUN1 SCOPE 2
		330,		//	GUN1 SCOPE 3
		
		360, 		//	GUN2 SCOPE 1
		900, 		//	GUN2 SCOPE 2
		2700,		//	GUN2 SCOPE 3
		4800, 		//	GUN2 SCOPE 4
		9900, 		//	GUN2 SCOPE 5

		480,		//	GUN3 SCOPE 1
		900, 		//	GUN3 SCOPE 2
		1800,		//	GUN3 SCOPE 3
		3000, 		//	GUN3 SCOPE 4
		5400, 		//	GUN3 SCOPE 5
		7200,	 	//	GUN3 SCOPE 6
		14400,		//	GUN3 SCOPE 7

		1200,		//	GUN4 SCOPE 1
		3600, 		//	GUN4 SCOPE 2
		7200, 		//	GUN4 SCOPE 3
		14400,	//	GUN4 SCOPE 4
		28800,  //	GUN4 SCOPE 5
		43200, 	//	GUN4 SCOPE 6
		50400,	//	GUN4 SCOPE 7
		57600,	//	GUN4 SCOPE 8
		64800,	//	GUN4 SCOPE 9

		900,		//	GUN5 SCOPE 1
		1800,		//	GUN5 SCOPE 2
		3600,		//	GUN5 SCOPE 3
		9000,		//	GUN5 SCOPE 4
		14400,	//	GUN5 SCOPE 5
		21600,	//	GUN5 SCOPE 6
		28800,	//	GUN5 SCOPE 7
		43200,	//	GUN5 SCOPE 8
		54000,	//	GUN5 SCOPE 9
		86400,	//	GUN5 SCOPE 10
		108000,	//	GUN5 SCOPE 11
		129600,	//	GUN5 SCOPE 12

		30,			// GUN1 BARREL 1
		210,		// GUN1 BARREL 2
		300,		// GUN1 BARREL 3

		300,		// GUN2 BARREL 1
		720,		// GUN2 BARREL 2
		1800,		// GUN2 BARREL 3
		3600,		// GUN2 BARREL 4
		9000,		// GUN2 BARREL 5
 
		360,		// GUN3 BARREL 1
		720,		// GUN3 BARREL 2
		1440,		// GUN3 BARREL 3
		2700,		// GUN3 BARREL 4
		5400,		// GUN3 BARREL 5
		7200,		// GUN3 BARREL 6
		14400,	// GUN3 BARREL 7
		
		720,		// GUN4 BARREL 1
		1800,		// GUN4 BARREL 2
		4500,		// GUN4 BARREL 3
		9000,		// GUN4 BARREL 4
		14400,	// GUN4 BARREL 5
		21600,	// GUN4 BARREL 6
		36000,	// GUN4 BARREL 7
		43200,	// GUN4 BARREL 8
		50400,	// GUN4 BARREL 9
		
		900,		// GUN5 BARREL 1
		1800,		// GUN5 BARREL 2
		3600,		// GUN5 BARREL 3
		9000,		// GUN5 BARREL 4
		14400,	// GUN5 BARREL 5
		21600,	// GUN5 BARREL 6
		28800,	// GUN5 BARREL 7
		43200,	// GUN5 BARREL 8
		54000,	// GUN5 BARREL 9
		86400,	// GUN5 BARREL 10
		108000,	// GUN5 BARREL 11
		129600,	// GUN5 BARREL 12

		10,			// GUN1 SKIN 1
		10,			// GUN1 SKIN 2
		10,			// GUN1 SKIN 3
		10,			// GUN2 SKIN 1
		10,			// GUN2 SKIN 2
		10,			// GUN2 SKIN 3
		10,			// GUN3 SKIN 1
		10,			// GUN3 SKIN 2
		10,			// GUN3 SKIN 3
		10,			// GUN4 SKIN 1
		10,			// GUN4 SKIN 2
		10,			// GUN4 SKIN 3
		10,			// GUN5 SKIN 1
		10,			// GUN5 SKIN 2
		10,			// GUN5 SKIN 3

		30,			// GUN1 CLIP 1
		210,		// GUN1 CLIP 2
		330,		// GUN1 CLIP 3
		
		360,		// GUN2 CLIP 1
		900,		// GUN2 CLIP 2
		2700,		// GUN2 CLIP 3
		4800,		// GUN2 CLIP 4
		9900,		// GUN2 CLIP 5
		
		480,		// GUN3 CLIP 1
		900,		// GUN3 CLIP 2
		1800,		// GUN3 CLIP 3
		3000,		// GUN3 CLIP 4
		5400,		// GUN3 CLIP 5
		7200,		// GUN3 CLIP 6
		14400,	// GUN3 CLIP 7
		
		1200,		// GUN4 CLIP 1
		3600,		// GUN4 CLIP 2
		7200,		// GUN4 CLIP 3
		14400,	// GUN4 CLIP 4
		28800,	// GUN4 CLIP 5
		43200,	// GUN4 CLIP 6
		50400,	// GUN4 CLIP 7
		57600,	// GUN4 CLIP 8
		64800,	// GUN4 CLIP 9
		
		900,		// GUN5 CLIP 1
		1800,		// GUN5 CLIP 2
		3600,		// GUN5 CLIP 3
		9000,		// GUN5 CLIP 4
		14400,	// GUN5 CLIP 5
		21600,	// GUN5 CLIP 6
		28800,	// GUN5 CLIP 7
		43200,	// GUN5 CLIP 8
		54000,	// GUN5 CLIP 9
		86400,	// GUN5 CLIP 10
		108000,	// GUN5 CLIP 11
		129600,	// GUN5 CLIP 12

		30,			// GUN1 BULLET 1
		210,		// GUN1 BULLET 2
		300,		// GUN1 BULLET 3
		
		300,		// GUN2 BULLET 1
		720,		// GUN2 BULLET 2
		1800,		// GUN2 BULLET 3
		3600,		// GUN2 BULLET 4
		9000,		// GUN2 BULLET 5
		
		360,		// GUN3 BULLET 1
		720,		// GUN3 BULLET 2
		1440,		// GUN3 BULLET 3
		2700,		// GUN3 BULLET 4
		5400,		// GUN3 BULLET 5
		7200,		// GUN3 BULLET 6
		14400,	// GUN3 BULLET 7
		
		720,		// GUN4 BULLET 1
		1800,		// GUN4 BULLET 2
		4500,		// GUN4 BULLET 3
		9000,		// GUN4 BULLET 4
		14400,	// GUN4 BULLET 5
		21600,	// GUN4 BULLET 6
		36000,	// GUN4 BULLET 7
		43200,	// GUN4 BULLET 8
		50400,	// GUN4 BULLET 9
		
		900,		// GUN5 BULLET 1
		1800,		// GUN5 BULLET 2
		3600,		// GUN5 BULLET 3
		9000,		// GUN5 BULLET 4
		14400,	// GUN5 BULLET 5
		21600,	// GUN5 BULLET 6
		28800,	// GUN5 BULLET 7
		43200,	// GUN5 BULLET 8
		54000,	// GUN5 BULLET 9
		86400,	// GUN5 BULLET 10
		108000,	// GUN5 BULLET 11
		129600,	// GUN5 BULLET 12
		
		100,		// ACCESSORY1_TIMER     
		100,		// ACCESSORY2_TIMER     
		100,		// ACCESSORY3_TIMER     

		100, 		// STANCE1_TIMER
		100, 		// STANCE2_TIMER
		100, 		// STANCE3_TIMER

		120, 		// HELMET1_TIMER
		480, 		// HELMET2_TIMER
		720, 		// HELMET3_TIMER
		2700, 	// HELMET4_TIMER
		5400, 	// HELMET5_TIMER
		9000, 	// HELMET6_TIMER
		18000, 	// HELMET7_TIMER
		28800, 	// HELMET8_TIMER
		50400, 	// HELMET9_TIMER
		72000, 	// HELMET10_TIMER
		
		120, 		// PACK1_TIMER
		480, 		// PACK2_TIMER
		720, 		// PACK3_TIMER
		2700, 	// PACK4_TIMER
		5400, 	// PACK5_TIMER
		9000, 	// PACK6_TIMER
		18000, 	// PACK7_TIMER
		28800, 	// PACK8_TIMER
		50400, 	// PACK9_TIMER
		72000, 	// PACK10_TIMER

	 	120, 		// KNEE1_TIMER
	 	360, 		// KNEE2_TIMER
	 	600, 		// KNEE3_TIMER
	 	1800, 	// KNEE4_TIMER
	 	3600, 	// KNEE5_TIMER
	 	7200, 	// KNEE6_TIMER
	 	10800, 	// KNEE7_TIMER
	 	18000, 	// KNEE8_TIMER
	 	28800, 	// KNEE9_TIMER
	 	36000		// KNEE10_TIMER
	};

	/// <summary>
	/// One integer per id, in the same order as TimeDateData and the enum, so it must be kept in
	/// step with them when ids change. Values rise within each gun's group, for example from 3 at
	/// index 24 (GUN5_SCOPE1) to 1192 at index 35 (GUN5_SCOPE12). The six accessory and stance
	/// entries at 159 to 164 are all 100.
	/// </summary>
	public static int[] PremiumCurrencyData = new int[]
	{
		1, 		//	GUN1 SCOPE 1
		2,		//	GUN1 SCOPE 2
		4,		//	GUN1 SCOPE 3
		
		1, 		//	GUN2 SCOPE 1
		2, 		//	GUN2 SCOPE 2
		4,		//	GUN2 SCOPE 3
		8, 		//	GUN2 SCOPE 4
		16, 	//	GUN2 SCOPE 5
		
		1,		//	GUN3 SCOPE 1
		3, 		//	GUN3 SCOPE 2
		9,		//	GUN3 SCOPE 3
		18, 	//	GUN3 SCOPE 4
		36, 	//	GUN3 SCOPE 5
		72,	 	//	GUN3 SCOPE 6
		144,	//	GUN3 SCOPE 7
		
		2,		//	GUN4 SCOPE 1
		4, 		//	GUN4 SCOPE 2
		16, 	//	GUN4 SCOPE 3
		29,		//	GUN4 SCOPE 4
		52,		//	GUN4 SCOPE 5
		93, 	//	GUN4 SCOPE 6
		168,	//	GUN4 SCOPE 7
		302,	//	GUN4 SCOPE 8
		544,	//	GUN4 SCOPE 9
		
		3,		//	GUN5 SCOPE 1
		9,		//	GUN5 SCOPE 2
		15,		//	GUN5 SCOPE 3
		24,		//	GUN5 SCOPE 4
		39,		//	GUN5 SCOPE 5
		64,		//	GUN5 SCOPE 6
		104,	//	GUN5 SCOPE 7
		169,	//	GUN5 SCOPE 8
		275,	//	GUN5 SCOPE 9
		448,	//	GUN5 SCOPE 10
		731,	//	GUN5 SCOPE 11
		1192,	//	GUN5 SCOPE 12
		
		1,			// GUN1 BARREL 1
		2,			// GUN1 BARREL 2
		4,			// GUN1 BARREL 3
		
		1,			// GUN2 BARREL 1
		2,			// GUN2 BARREL 2
		4,			// GUN2 BARREL 3
		8,			// GUN2 BARREL 4
		16,			// GUN2 BARREL 5
		
		1,			// GUN3 BARREL 1
		3,			// GUN3 BARREL 2
		9,			// GUN3 BARREL 3
		18,			// GUN3 BARREL 4
		36,			// GUN3 BARREL 5
		72,			// GUN3 BARREL 6
		144,		// GUN3 BARREL 7
		
		2,		// GUN4 BARREL 1
		4,		// GUN4 BARREL 2
		16,		// GUN4 BARREL 3
		29,		// GUN4 BARREL 4
		52,		// GUN4 BARREL 5
		93,		// GUN4 BARREL 6
		168,	// GUN4 BARREL 7
		302,	// GUN4 BARREL 8
		544,	// GUN4 BARREL 9
		
		3,		// GUN5 BARREL 1
		9,		// GUN5 BARREL 2
		15,		// GUN5 BARREL 3
		24,		// GUN5 BARREL 4
		39,		// GUN5 BARREL 5
		64,		// GUN5 BARREL 6
		104,	// GUN5 BARREL 7
		169,	// GUN5 BARREL 8
		275,	// GUN5 BARREL 9
		448,	// GUN5 BARREL 10
		731,	// GUN5 BARREL 11
		1192,	// GUN5 BARREL 12

		1,			// GUN1 SKIN 1
		2,			// GUN1 SKIN 2
		4,			// GUN1 SKIN 3
		3,			// GUN2 SKIN 1
		6,			// GUN2 SKIN 2
		9,			// GUN2 SKIN 3
		4,			// GUN3 SKIN 1
		8,			// GUN3 SKIN 2
		12,			// GUN3 SKIN 3
		5,			// GUN4 SKIN 1
		10,			// GUN4 SKIN 2
		15,			// GUN4 SKIN 3
		10,			// GUN5 SKIN 1
		20,			// GUN5 SKIN 2
		30,			// GUN5 SKIN 3
	
		1,			// GUN1 CLIP 1
		2,			// GUN1 CLIP 2
		4,			// GUN1 CLIP 3
		
		1,			// GUN2 CLIP 1
		2,			// GUN2 CLIP 2
		3,			// GUN2 CLIP 3
		8,			// GUN2 CLIP 4
		16,			// GUN2 CLIP 5
		
		1,			// GUN3 CLIP 1
		3,			// GUN3 CLIP 2
		9,			// GUN3 CLIP 3
		18,			// GUN3 CLIP 4
		36,			// GUN3 CLIP 5
		72,			// GUN3 CLIP 6
		144,		// GUN3 CLIP 7
		
		2,	// GUN4 CLIP 1
		4,	// GUN4 CLIP 2
		16,	// GUN4 CLIP 3
		29,	// GUN4 CLIP 4
		52,	// GUN4 CLIP 5
		93,	// GUN4 CLIP 6
		168,// GUN4 CLIP 7
		302,// GUN4 CLIP 8
		544,// GUN4 CLIP 9
		
		3,	// GUN5 CLIP 1
		9,	// GUN5 CLIP 2
		15,	// GUN5 CLIP 3
		24,	// GUN5 CLIP 4
		39,	// GUN5 CLIP 5
		64,	// GUN5 CLIP 6
		104,// GUN5 CLIP 7
		169,// GUN5 CLIP 8
		275,// GUN5 CLIP 9
		448,// GUN5 CLIP 10
		731,// GUN5 CLIP 11
		1192,// GUN5 CLIP 12

		1,	// GUN1 BULLET 1
		2,	// GUN1 BULLET 2
		4,	// GUN1 BULLET 3

		1,	// GUN2 BULLET 1
		2,	// GUN2 BULLET 2
		4,	// GUN2 BULLET 3
		8,	// GUN2 BULLET 4
		16,	// GUN2 BULLET 5

		1,	// GUN3 BULLET 1
		3,	// GUN3 BULLET 2
		9,	// GUN3 BULLET 3
		18,	// GUN3 BULLET 4
		36,	// GUN3 BULLET 5
		72,	// GUN3 BULLET 6
		144,// GUN3 BULLET 7

		2,	// GUN4 BULLET 1
		4,	// GUN4 BULLET 2
		16,	// GUN4 BULLET 3
		29,	// GUN4 BULLET 4
		52,	// GUN4 BULLET 5
		93,	// GUN4 BULLET 6
		168,// GUN4 BULLET 7
		302,// GUN4 BULLET 8
		544,// GUN4 BULLET 9

		3,	// GUN5 BULLET 1
		9,	// GUN5 BULLET 2
		15,	// GUN5 BULLET 3
		24,	// GUN5 BULLET 4
		39,	// GUN5 BULLET 5
		64,	// GUN5 BULLET 6
		104,// GUN5 BULLET 7
		169,// GUN5 BULLET 8
		275,// GUN5 BULLET 9
		448,// GUN5 BULLET 10
		731,// GUN5 BULLET 11
		1192,// GUN5 BULLET 12

		100,	// ACCESSORY1_TIMER     
		100,	// ACCESSORY2_TIMER     
		100,	// ACCESSORY3_TIMER     
		
		100, 	// STANCE1_TIMER
		100, 	// STANCE2_TIMER
		100,	// STANCE3_TIMER
		
		2,	// HELMET1_TIMER
		4,	// HELMET2_TIMER
		16,	// HELMET3_TIMER
		29,	// HELMET4_TIMER
		52,	// HELMET5_TIMER
		93,	// HELMET6_TIMER
		168,	// HELMET7_TIMER
		302,	// HELMET8_TIMER
		544,	// HELMET9_TIMER
		980,	// HELMET10_TIMER
		
		2,	// PACK1_TIMER
		4,	// PACK2_TIMER
		16,	// PACK3_TIMER
		29,	// PACK4_TIMER
		52,	// PACK5_TIMER
		93,	// PACK6_TIMER
		168,	// PACK7_TIMER
		302,	// PACK8_TIMER
		544,	// PACK9_TIMER
		980,	// PACK10_TIMER
		
		2,	// KNEE1_TIMER
		4,	// KNEE2_TIMER
		16,	// KNEE3_TIMER
		29,	// KNEE4_TIMER
		52,	// KNEE5_TIMER
		93,	// KNEE6_TIMER
		168,	// KNEE7_TIMER
		302,	// KNEE8_TIMER
		544,	// KNEE9_TIMER
		980	// KNEE10_TIMER
	};

	/// <summary>
	/// Display label for each id, in enum order. Each element is built from ScriptLocalization
	/// properties when the class's static fields are initialized, so the labels hold the
	/// translations current at that moment and do not follow a later language change. Device
	/// notifications use the label plus a period; the in-game notice adds a space and
	/// ScriptLocalization.Upgrade. Entries 159 to 161 are fixed text with no localized part.
	/// </summary>
	public static string[] upgradeNotificationText = new string[]
	{
		"Ace Point: " + ScriptLocalization.Scope + " 1",                  //  GUN1 SCOPE 1
		"Ace Point: " + ScriptLocalization.Scope + " 2",                  //	GUN1 SCOPE 2
		"Ace Point: " + ScriptLocalization.Scope + " 3",                  //	GUN1 SCOPE 3
		
		"Scott Sx 99: " + ScriptLocalization.Scope + " 1",                //	GUN2 SCOPE 1
		"Scott Sx 99: " + ScriptLocalization.Scope + " 2",                //	GUN2 SCOPE 2
		"Scott Sx 99: " + ScriptLocalization.Scope + " 3",                //	GUN2 SCOPE 3
		"Scott Sx 99: " + ScriptLocalization.Scope + " 4",                //	GUN2 SCOPE 4
		"Scott Sx 99: " + ScriptLocalization.Scope + " 5",                //	GUN2 SCOPE 5
		
		"Marksman Mk II: " + ScriptLocalization.Scope + " 1",             //	GUN3 SCOPE 1
		"Marksman Mk II: " + ScriptLocalization.Scope + " 2",             //	GUN3 SCOPE 2
		"Marksman Mk II: " + ScriptLocalization.Scope + " 3",             //	GUN3 SCOPE 3
		"Marksman Mk II: " + ScriptLocalization.Scope + " 4",             //	GUN3 SCOPE 4
		"Marksman Mk II: " + ScriptLocalization.Scope + " 5",             //	GUN3 SCOPE 5
		"Marksman Mk II: " + ScriptLocalization.Scope + " 6",             //	GUN3 SCOPE 6
		"Marksman Mk II: " + ScriptLocalization.Scope + " 7",             //	GUN3 SCOPE 7

		"Weidman WM .50: " + ScriptLocalization.Scope + " 1",             //  GUN4 SCOPE 1
		"Weidman WM .50: " + ScriptLocalization.Scope + " 2",             //  GUN4 SCOPE 2
		"Weidman WM .50: " + ScriptLocalization.Scope + " 3",             //  GUN4 SCOPE 3
		"Weidman WM .50: " + ScriptLocalization.Scope + " 4",             //  GUN4 SCOPE 4
		"Weidman WM .50: " + ScriptLocalization.Scope + " 5",             //  GUN4 SCOPE 5
		"Weidman WM .50: " + ScriptLocalization.Scope + " 6",             //  GUN4 SCOPE 6
		"Weidman WM .50: " + ScriptLocalization.Scope + " 7",             //  GUN4 SCOPE 7
		"Weidman WM .50: " + ScriptLocalization.Scope + " 8",             //  GUN4 SCOPE 8
		"Weidman WM .50: " + ScriptLocalization.Scope + " 9",             //  GUN4 SCOPE 9

		"T7 Terminator: " + ScriptLocalization.Scope + " 1",              //  GUN5 SCOPE 1
		"T7 Terminator: " + ScriptLocalization.Scope + " 2",              //  GUN5 SCOPE 2
		"T7 Terminator: " + ScriptLocalization.Scope + " 3",              //  GUN5 SCOPE 3
		"T7 Terminator: " + ScriptLocalization.Scope + " 4",              //  GUN5 SCOPE 4
		"T7 Terminator: " + ScriptLocalization.Scope + " 5",              //  GUN5 SCOPE 5
		"T7 Terminator: " + ScriptLocalization.Scope + " 6",              //  GUN5 SCOPE 6
		"T7 Terminator: " + ScriptLocalization.Scope + " 7",              //  GUN5 SCOPE 7
		"T7 Terminator: " + ScriptLocalization.Scope + " 8",              //  GUN5 SCOPE 8
		"T7 Terminator: " + ScriptLocalization.Scope + " 9",              //  GUN5 SCOPE 9
		"T7 Terminator: " + ScriptLocalization.Scope + " 10",             //  GUN5 SCOPE 10
		"T7 Terminator: " + ScriptLocalization.Scope + " 11",             //  GUN5 SCOPE 11
		"T7 Terminator: " + ScriptLocalization.Scope + " 12",             //  GUN5 SCOPE 12
		
		"Ace Point: " + ScriptLocalization.Barrel + " 1",                  //  GUN1 BARREL 1
		"Ace Point: " + ScriptLocalization.Barrel + " 2",                  //	GUN1 BARREL 2
		"Ace Point: " + ScriptLocalization.Barrel + " 3",                  //	GUN1 BARREL 3
		
		"Scott Sx 99: " + ScriptLocalization.Barrel + " 1",                //	GUN2 BARREL 1
		"Scott Sx 99: " + ScriptLocalization.Barrel + " 2",                //	GUN2 BARREL 2
		"Scott Sx 99: " + ScriptLocalization.Barrel + " 3",                //	GUN2 BARREL 3
		"Scott Sx 99: " + ScriptLocalization.Barrel + " 4",                //	GUN2 BARREL 4
		"Scott Sx 99: " + ScriptLocalization.Barrel + " 5",                //	GUN2 BARREL 5
		
		"Marksman Mk II: " + ScriptLocalization.Barrel + " 1",             //	GUN3 BARREL 1
		"Marksman Mk II: " + ScriptLocalization.Barrel + " 2",             //	GUN3 BARREL 2
		"Marksman Mk II: " + ScriptLocalization.Barrel + " 3",             //	GUN3 BARREL 3
		"Marksman Mk II: " + ScriptLocalization.Barrel + " 4",             //	GUN3 BARREL 4
		"Marksman Mk II: " + ScriptLocalization.Barrel + " 5",             //	GUN3 BARREL 5
		"Marksman Mk II: " + ScriptLocalization.Barrel + " 6",             //	GUN3 BARREL 6
		"Marksman Mk II: " + ScriptLocalization.Barrel + " 7",             //	GUN3 BARREL 7

		"Weidman WM .50: " + ScriptLocalization.Barrel + " 1",             //  GUN4 BARREL 1
		"Weidman WM .50: " + ScriptLocalization.Barrel + " 2",             //  GUN4 BARREL 2
		"Weidman WM .50: " + ScriptLocalization.Barrel + " 3",             //  GUN4 BARREL 3
		"Weidman WM .50: " + ScriptLocalization.Barrel + " 4",             //  GUN4 BARREL 4
		"Weidman WM .50: " + ScriptLocalization.Barrel + " 5",             //  GUN4 BARREL 5
		"Weidman WM .50: " + ScriptLocalization.Barrel + " 6",             //  GUN4 BARREL 6
		"Weidman WM .50: " + ScriptLocalization.Barrel + " 7",             //  GUN4 BARREL 7
		"Weidman WM .50: " + ScriptLocalization.Barrel + " 8",             //  GUN4 BARREL 8
		"Weidman WM .50: " + ScriptLocalization.Barrel + " 9",             //  GUN4 BARREL 9

		"T7 Terminator: " + ScriptLocalization.Barrel + " 1",              //  GUN5 BARREL 1
		"T7 Terminator: " + ScriptLocalization.Barrel + " 2",              //  GUN5 BARREL 2
		"T7 Terminator: " + ScriptLocalization.Barrel + " 3",              //  GUN5 BARREL 3
		"T7 Terminator: " + ScriptLocalization.Barrel + " 4",              //  GUN5 BARREL 4
		"T7 Terminator: " + ScriptLocalization.Barrel + " 5",              //  GUN5 BARREL 5
		"T7 Terminator: " + ScriptLocalization.Barrel + " 6",              //  GUN5 BARREL 6
		"T7 Terminator: " + ScriptLocalization.Barrel + " 7",              //  GUN5 BARREL 7
		"T7 Terminator: " + ScriptLocalization.Barrel + " 8",              //  GUN5 BARREL 8
		"T7 Terminator: " + ScriptLocalization.Barrel + " 9",              //  GUN5 BARREL 9
		"T7 Terminator: " + ScriptLocalization.Barrel + " 10",             //  GUN5 BARREL 10
		"T7 Terminator: " + ScriptLocalization.Barrel + " 11",             //  GUN5 BARREL 11
		"T7 Terminator: " + ScriptLocalization.Barrel + " 12",             //  GUN5 BARREL 12


		"Ace Point: "  + ScriptLocalization.Skin + " 1",                  //  GUN1 SKIN 1
		"Ace Point: "  + ScriptLocalization.Skin + " 2",                  //	GUN1 SKIN 2
		"Ace Point: "  + ScriptLocalization.Skin + " 3",                  //	GUN1 SKIN 3
		
		"Scott Sx 99: "+ ScriptLocalization.Skin + " 1",                 //	GUN2 SKIN 1
		"Scott Sx 99: "+ ScriptLocalization.Skin + " 2",                 //	GUN2 SKIN 2
		"Scott Sx 99: "+ ScriptLocalization.Skin + " 3",                 //	GUN2 SKIN 3
		
		"Marksman Mk II: "+ ScriptLocalization.Skin + " 1",              //	GUN3 SKIN 1
		"Marksman Mk II: "+ ScriptLocalization.Skin + " 2",              //	GUN3 SKIN 2
		"Marksman Mk II: "+ ScriptLocalization.Skin + " 3",              //	GUN3 SKIN 3

		"Weidman WM .50: " + ScriptLocalization.Skin + " 1",               //  GUN4 SKIN 1
		"Weidman WM .50: " + ScriptLocalization.Skin + " 2",               //  GUN4 SKIN 2
		"Weidman WM .50: " + ScriptLocalization.Skin + " 3",               //  GUN4 SKIN 3

		"T7 Terminator: " + ScriptLocalization.Skin + " 1",                //  GUN5 SKIN 1
		"T7 Terminator: " + ScriptLocalization.Skin + " 2",                //  GUN5 SKIN 2
		"T7 Terminator: " + ScriptLocalization.Skin + " 3",                //  GUN5 SKIN 3
		
		"Ace Point: " + ScriptLocalization.Magazine + " 1",                  //  GUN1 CLIP 1
		"Ace Point: " + ScriptLocalization.Magazine + " 2",                  //	GUN1 CLIP 2
		"Ace Point: " + ScriptLocalization.Magazine + " 3",                  //	GUN1 CLIP 3
		
		"Scott Sx 99: " + ScriptLocalization.Magazine + " 1",                //	GUN2 CLIP 1
		"Scott Sx 99: " + ScriptLocalization.Magazine + " 2",                //	GUN2 CLIP 2
		"Scott Sx 99: " + ScriptLocalization.Magazine + " 3",                //	GUN2 CLIP 3
		"Scott Sx 99: " + ScriptLocalization.Magazine + " 4",                //	GUN2 CLIP 4
		"Scott Sx 99: " + ScriptLocalization.Magazine + " 5",                //	GUN2 CLIP 5
		
		"Marksman Mk II: " + ScriptLocalization.Magazine + " 1",             //	GUN3 CLIP 1
		"Marksman Mk II: " + ScriptLocalization.Magazine + " 2",             //	GUN3 CLIP 2
		"Marksman Mk II: " + ScriptLocalization.Magazine + " 3",             //	GUN3 CLIP 3
		"Marksman Mk II: " + ScriptLocalization.Magazine + " 4",             //	GUN3 CLIP 4
		"Marksman Mk II: " + ScriptLocalization.Magazine + " 5",             //	GUN3 CLIP 5
		"Marksman Mk II: " + ScriptLocalization.Magazine + " 6",             //	GUN3 CLIP 6
		"Marksman Mk II: " + ScriptLocalization.Magazine + " 7",             //	GUN3 CLIP 7

		"Weidman WM .50: " + ScriptLocalization.Magazine + " 1",             //  GUN4 CLIP 1
		"Weidman WM .50: " + ScriptLocalization.Magazine + " 2",             //  GUN4 CLIP 2
		"Weidman WM .50: " + ScriptLocalization.Magazine + " 3",             //  GUN4 CLIP 3
		"Weidman WM .50: " + ScriptLocalization.Magazine + " 4",             //  GUN4 CLIP 4
		"Weidman WM .50: " + ScriptLocalization.Magazine + " 5",             //  GUN4 CLIP 5
		"Weidman WM .50: " + ScriptLocalization.Magazine + " 6",             //  GUN4 CLIP 6
		"Weidman WM .50: " + ScriptLocalization.Magazine + " 7",             //  GUN4 CLIP 7
		"Weidman WM .50: " + ScriptLocalization.Magazine + " 8",             //  GUN4 CLIP 8
		"Weidman WM .50: " + ScriptLocalization.Magazine + " 9",             //  GUN4 CLIP 9

		"T7 Terminator: " + ScriptLocalization.Magazine + " 1",              //  GUN5 CLIP 1
		"T7 Terminator: " + ScriptLocalization.Magazine + " 2",              //  GUN5 CLIP 2
		"T7 Terminator: " + ScriptLocalization.Magazine + " 3",              //  GUN5 CLIP 3
		"T7 Terminator: " + ScriptLocalization.Magazine + " 4",              //  GUN5 CLIP 4
		"T7 Terminator: " + ScriptLocalization.Magazine + " 5",              //  GUN5 CLIP 5
		"T7 Terminator: " + ScriptLocalization.Magazine + " 6",              //  GUN5 CLIP 6
		"T7 Terminator: " + ScriptLocalization.Magazine + " 7",              //  GUN5 CLIP 7
		"T7 Terminator: " + ScriptLocalization.Magazine + " 8",              //  GUN5 CLIP 8
		"T7 Terminator: " + ScriptLocalization.Magazine + " 9",              //  GUN5 CLIP 9
		"T7 Terminator: " + ScriptLocalization.Magazine + " 10",             //  GUN5 CLIP 10
		"T7 Terminator: " + ScriptLocalization.Magazine + " 11",             //  GUN5 CLIP 11
		"T7 Terminator: " + ScriptLocalization.Magazine + " 12",             //  GUN5 CLIP 12

		"Ace Point: " + ScriptLocalization.Bullet + " 1",                  //  GUN1 BULLET 1
		"Ace Point: " + ScriptLocalization.Bullet + " 2",                  //	GUN1 BULLET 2
		"Ace Point: " + ScriptLocalization.Bullet + " 3",                  //	GUN1 BULLET 3
		
		"Scott Sx 99: " + ScriptLocalization.Bullet + " 1",                //	GUN2 BULLET 1
		"Scott Sx 99: " + ScriptLocalization.Bullet + " 2",                //	GUN2 BULLET 2
		"Scott Sx 99: " + ScriptLocalization.Bullet + " 3",                //	GUN2 BULLET 3
		"Scott Sx 99: " + ScriptLocalization.Bullet + " 4",                //	GUN2 BULLET 4
		"Scott Sx 99: " + ScriptLocalization.Bullet + " 5",                //	GUN2 BULLET 5
		
		"Marksman Mk II: " + ScriptLocalization.Bullet + " 1",             //	GUN3 BULLET 1
		"Marksman Mk II: " + ScriptLocalization.Bullet + " 2",             //	GUN3 BULLET 2
		"Marksman Mk II: " + ScriptLocalization.Bullet + " 3",             //	GUN3 BULLET 3
		"Marksman Mk II: " + ScriptLocalization.Bullet + " 4",             //	GUN3 BULLET 4
		"Marksman Mk II: " + ScriptLocalization.Bullet + " 5",             //	GUN3 BULLET 5
		"Marksman Mk II: " + ScriptLocalization.Bullet + " 6",             //	GUN3 BULLET 6
		"Marksman Mk II: " + ScriptLocalization.Bullet + " 7",             //	GUN3 BULLET 7

		"Weidman WM .50: " + ScriptLocalization.Bullet + " 1",             //  GUN4 BULLET 1
		"Weidman WM .50: " + ScriptLocalization.Bullet + " 2",             //  GUN4 BULLET 2
		"Weidman WM .50: " + ScriptLocalization.Bullet + " 3",             //  GUN4 BULLET 3
		"Weidman WM .50: " + ScriptLocalization.Bullet + " 4",             //  GUN4 BULLET 4
		"Weidman WM .50: " + ScriptLocalization.Bullet + " 5",             //  GUN4 BULLET 5
		"Weidman WM .50: " + ScriptLocalization.Bullet + " 6",             //  GUN4 BULLET 6
		"Weidman WM .50: " + ScriptLocalization.Bullet + " 7",             //  GUN4 BULLET 7
		"Weidman WM .50: " + ScriptLocalization.Bullet + " 8",             //  GUN4 BULLET 8
		"Weidman WM .50: " + ScriptLocalization.Bullet + " 9",             //  GUN4 BULLET 9

		"T7 Terminator: " + ScriptLocalization.Bullet + " 1",              //  GUN5 BULLET 1
		"T7 Terminator: " + ScriptLocalization.Bullet + " 2",              //  GUN5 BULLET 2
		"T7 Terminator: " + ScriptLocalization.Bullet + " 3",              //  GUN5 BULLET 3
		"T7 Terminator: " + ScriptLocalization.Bullet + " 4",              //  GUN5 BULLET 4
		"T7 Terminator: " + ScriptLocalization.Bullet + " 5",              //  GUN5 BULLET 5
		"T7 Terminator: " + ScriptLocalization.Bullet + " 6",              //  GUN5 BULLET 6
		"T7 Terminator: " + ScriptLocalization.Bullet + " 7",              //  GUN5 BULLET 7
		"T7 Terminator: " + ScriptLocalization.Bullet + " 8",              //  GUN5 BULLET 8
		"T7 Terminator: " + ScriptLocalization.Bullet + " 9",              //  GUN5 BULLET 9
		"T7 Terminator: " + ScriptLocalization.Bullet + " 10",             //  GUN5 BULLET 10
		"T7 Terminator: " + ScriptLocalization.Bullet + " 11",             //  GUN5 BULLET 11
		"T7 Terminator: " + ScriptLocalization.Bullet + " 12",             //  GUN5 BULLET 12
		
		"Accessory 1",                      			                     //	ACCESSORY1_TIMER   
		"Accessory 2",                                  	               //	ACCESSORY2_TIMER   
		"Accessory 3",                   		                           //	ACCESSORY3_TIMER   

		ScriptLocalization.Stance + " 1",              //	STANCE1_TIMER
		ScriptLocalization.Stance + " 2",              //	STANCE2_TIMER
		ScriptLocalization.Stance + " 3",              //	STANCE3_TIMER

		ScriptLocalization.Helmet + " 1",              //	HELMET1_TIMER
		ScriptLocalization.Helmet + " 2",              //	HELMET2_TIMER
		ScriptLocalization.Helmet + " 3",              //	HELMET3_TIMER
		ScriptLocalization.Helmet + " 4",              //	HELMET4_TIMER
		ScriptLocalization.Helmet + " 5",              //	HELMET5_TIMER
		ScriptLocalization.Helmet + " 6",              //	HELMET6_TIMER
		ScriptLocalization.Helmet + " 7",              //	HELMET7_TIMER
		ScriptLocalization.Helmet + " 8",              //	HELMET8_TIMER
		ScriptLocalization.Helmet + " 9",              //	HELMET9_TIMER
		ScriptLocalization.Helmet + " 10",             //	HELMET10_TIMER

		ScriptLocalization.Vest + " 1",                //	PACK1_TIMER
		ScriptLocalization.Vest + " 2",                //	PACK2_TIMER
		ScriptLocalization.Vest + " 3",                //	PACK3_TIMER
		ScriptLocalization.Vest + " 4",                //	PACK4_TIMER
		ScriptLocalization.Vest + " 5",                //	PACK5_TIMER
		ScriptLocalization.Vest + " 6",                //	PACK6_TIMER
		ScriptLocalization.Vest + " 7",                //	PACK7_TIMER
		ScriptLocalization.Vest + " 8",                //	PACK8_TIMER
		ScriptLocalization.Vest + " 9",                //	PACK9_TIMER
		ScriptLocalization.Vest + " 10",               //	PACK10_TIMER

		ScriptLocalization.Guards + " 1",              //	KNEE1_TIMER
		ScriptLocalization.Guards + " 2",              //	KNEE2_TIMER
		ScriptLocalization.Guards + " 3",              //	KNEE3_TIMER
		ScriptLocalization.Guards + " 4",              //	KNEE4_TIMER
		ScriptLocalization.Guards + " 5",              //	KNEE5_TIMER
		ScriptLocalization.Guards + " 6",              //	KNEE6_TIMER
		ScriptLocalization.Guards + " 7",              //	KNEE7_TIMER
		ScriptLocalization.Guards + " 8",              //	KNEE8_TIMER
		ScriptLocalization.Guards + " 9",              //	KNEE9_TIMER
		ScriptLocalization.Guards + " 10"              //	KNEE10_TIMER
	};

	/// <summary>
	/// The one id that Update watches. It starts at 0, so before anything assigns it, Update checks
	/// id 0's flags. ActivateUpgrade sets it to the new upgrade. Start and
	/// SetUpgradeNotificationOnceAtStart set it to each running id they meet, leaving it at the
	/// highest-numbered one.
	/// </summary>
	private static int activatedUpgradeId = 0;
	/// <summary>
	/// Start time of the watched upgrade, from which Update derives the end time. ActivateUpgrade
	/// sets it from the clock, and Start and SetUpgradeNotificationOnceAtStart set it from the
	/// saved text. Until one of them runs, it is default(DateTime).
	/// </summary>
	private static DateTime activatedUpgradeDateTime;
	/// <summary>
	/// Checks every running, unfinished upgrade against the clock, so ones whose time ran out while
	/// the program was closed finish at once. It reads flags from PlayerPrefs but writes into
	/// arrayObjects, so LoadObjects must have run. It also repoints activatedUpgradeId so Update
	/// can keep timing an upgrade that is still running.
	/// </summary>
	public static void Start()
	{
		// Visits all 195 ids, so several upgrades left running together can each finish here, even
		// though Update follows only one.
		for(int i=0; i<(int)UpgradeTimerEnums.NUM_UPGRADE_TIMER_OBJECTS; i++)
		{
			// Flags come from PlayerPrefs, not from arrayObjects, so an upgrade started by
			// ActivateUpgrade in this session counts even though its list entry was never updated.
			if (IsUpgradeActivationOn(i) == 1)
			{
				// A completed id is skipped even if its on flag is still 1, so it is not completed
				// or announced a second time.
				if (IsUpgradeActivationComplete(i) == 0)
				{
					// Throws if LoadObjects has not yet filled the list.
					dataObject oData = (dataObject)arrayObjects[i];
					
					// Replaces the entry's time with the saved start time, undoing the end time
					// that Update may have stored in the same field. The text was written by
					// DateTime.UtcNow.ToString(), whose default format keeps whole seconds only,
					// and TryParse reads it back with the current culture.
					DateTime.TryParse(PlayerPrefs.GetString("UTO_TimeDateInfo" + i), out oData.timeDateInfo);
					
					// Each running id found overwrites these two. After the loop they hold the
					// highest running id reached, whether or not that id then completes below.
					activatedUpgradeId = i;
					activatedUpgradeDateTime = oData.timeDateInfo;
					
					// Elapsed seconds since the start. The int cast drops the fraction, so 179.9
					// seconds counts as 179.
					DateTime jsResDate = DateTime.UtcNow;
					TimeSpan tsDiffTime = jsResDate.Subtract(oData.timeDateInfo);
					int difTime = (int)tsDiffTime.TotalSeconds;
					
					// Strict comparison. With a TimeDateData value of 180 (GUN1_SCOPE2), 181
					// elapsed seconds completes here, while exactly 180 leaves the upgrade running
					// for now.
					if (TimeDateData[i] < difTime)
					{
						// Completion comes first: it clears the flags, sets the status key and
						// adds the in-game notice. Main.cancelUpgradeNotification is called
						// afterwards.
						ActivationCompleted(i);
						Main.cancelUpgradeNotification();
					}
				}
			}
		}
	}

	/// <summary>
	/// Re-schedules a device notification for each unfinished running upgrade, using the seconds
	/// left until it completes as the value passed to the scheduler. Times left of 3 seconds or
	/// less schedule nothing.
	/// </summary>
	public static void SetUpgradeNotificationOnceAtStart()
	{
		// Same selection as Start: every id whose on flag is 1 and whose completed flag is 0.
		for(int i=0; i<(int)UpgradeTimerEnums.NUM_UPGRADE_TIMER_OBJECTS; i++)
		{
			if (IsUpgradeActivationOn(i) == 1)
			{
				if (IsUpgradeActivationComplete(i) == 0)
				{
					dataObject oData = (dataObject)arrayObjects[i];
					
					// Reloads the saved start time, as Start does, so the remaining time is
					// measured from the moment ActivateUpgrade stored.
					DateTime.TryParse(PlayerPrefs.GetString("UTO_TimeDateInfo" + i), out oData.timeDateInfo);
					
					// Like Start, this repoints Update at the last running id visited.
					activatedUpgradeId = i;
					activatedUpgradeDateTime = oData.timeDateInfo;
					
					DateTime jsResDate = DateTime.UtcNow;
					TimeSpan tsDiffTime = jsResDate.Subtract(oData.timeDateInfo);
					// Duration minus elapsed, truncated. A TimeDateData value of 900 with 600.4
					// seconds elapsed gives 900 - 600 = 300 seconds to schedule. An overdue
					// upgrade gives a negative value; this method does not complete it, which
					// Start does.
					int difTime = TimeDateData[i] - (int)tsDiffTime.TotalSeconds;

					if (difTime > 3)
					{
						// One call per running id, so several running upgrades each get their own
						// notice. The title is ScriptLocalization.Upgrade_Complete and the body is
						// the id's label plus a period.
						Main.scheduleUpgradeNotifications(ScriptLocalization.Upgrade_Complete, upgradeNotificationText[i]+".", difTime);
					}
				}
			}
		}
	}
	/// <summary>
	/// On each call, re-times only the watched id, stores the time left in its currentT for
	/// GetTimeRemaining, and completes it when time is up or instantBuy is 1. It relies on
	/// activatedUpgradeDateTime rather than the saved text, and needs arrayObjects loaded once the
	/// watched id is running.
	/// </summary>
	public static void Update()
	{
		// When the watched id is not running, nothing is updated, and every entry's currentT keeps
		// its last value.
		if (IsUpgradeActivationOn(activatedUpgradeId) == 1)
		{
			// A completed id is not re-timed even if its on flag is still 1.
			if (IsUpgradeActivationComplete(activatedUpgradeId) == 0)
			{
				// Only the watched id's list entry receives the new times; other entries are not
				// touched.
				dataObject oData = (dataObject)arrayObjects[activatedUpgradeId];
				
				// The end time is rebuilt from the start time on every call rather than added to
				// the stored field, so repeated calls do not push it later. Afterwards the field
				// holds the end time, unlike after Start or LoadObjects, where it holds the start.
				oData.timeDateInfo = activatedUpgradeDateTime;
				oData.timeDateInfo = oData.timeDateInfo.AddSeconds(TimeDateData[activatedUpgradeId]);
				
				DateTime jsResDate = DateTime.UtcNow;
				// Time left until the end. It turns negative once the end has passed, and
				// GetTimeRemaining returns this value.
				oData.currentT = oData.timeDateInfo.Subtract(jsResDate);
				
				// Truncation toward zero turns 0.6 seconds left into 0, which passes the test
				// below, so completion can come up to just under a second before the exact end.
				int difTime = (int)oData.currentT.TotalSeconds;
				
				// Either the time is up or SetInstantBuy set instantBuy to 1; both cases run the
				// same completion path.
				if (difTime <= 0 || (oData.instantBuy == 1))
				{
					// After this the on flag is 0, so later calls stop at the first test and the
					// entry's currentT stays at the value just computed.
					ActivationCompleted(activatedUpgradeId);
					Main.cancelUpgradeNotification();
				}
			}
		}
	}

	public static void SetNotificationAfterGameClosed()
	{
		
	}
	

	
	/// <summary>
	/// Writes fresh defaults for every id to PlayerPrefs: not running, not completed, no instant
	/// buy, not bought, and a start time of now. It leaves arrayObjects, activatedUpgradeId and the
	/// per-upgrade status keys untouched, so in-memory entries keep their old values until
	/// LoadObjects runs again.
	/// </summary>
	public static void ResetAllObjectsData()
	{
		for(int i=0; i<(int)UpgradeTimerEnums.NUM_UPGRADE_TIMER_OBJECTS; i++)
		{
			// The key suffix is the id, so UTO_ActivatinOn12 belongs to GUN3_SCOPE5.
			PlayerPrefs.SetInt("UTO_ActivatinOn" + i, 0);
			PlayerPrefs.SetInt("UTO_ActivatinCompleted" + i, 0);
			// Only this method and Init write the UTO_InstantBuy key.
			PlayerPrefs.SetInt("UTO_InstantBuy" + i, 0);
			PlayerPrefs.SetInt("UTO_ItemBought" + i, 0);
			// A start time is stored even though the id is not running, so the key exists for
			// every id and LoadObjects' check on UTO_TimeDateInfo0 finds saved data.
			PlayerPrefs.SetString("UTO_TimeDateInfo" + i, DateTime.UtcNow.ToString());
		}
	}
	
	/// <summary>
	/// Builds arrayObjects from PlayerPrefs, one dataObject per id, writing defaults first when
	/// nothing has been saved yet. Call it before Start, Update, GetTimeRemaining or SetInstantBuy.
	/// </summary>
	public static void LoadObjects ()
	{	
		// The time key of id 0 stands for the whole set: Init and ResetAllObjectsData write it
		// together with every other id's keys.
		bool hasSavedTimers = PlayerPrefs.HasKey("UTO_TimeDateInfo0");
		if (hasSavedTimers == false)
		{
			// Init writes the default keys so the loop below reads defined values. The list Init
			// builds is then replaced by the one built below.
			Init();
		}
		
		// A new list is built on every call, dropping in-memory changes such as an instantBuy set
		// through SetInstantBuy or a currentT set by Update.
		arrayObjects = new ArrayList();
		for(int i=0;i<(int)UpgradeTimerEnums.NUM_UPGRADE_TIMER_OBJECTS;i++)
		{
			dataObject oData = new dataObject();
			
			// Key names keep their exact spelling, such as UTO_ActivatinOn and
			// UTO_ActivatinCompleted. Changing it would read keys that were never written and lose
			// saved progress. GetInt returns 0 for an absent key.
			oData.upgradeActivationOn       = PlayerPrefs.GetInt("UTO_ActivatinOn" + i);
			oData.upgradeActivationCompleted= PlayerPrefs.GetInt("UTO_ActivatinCompleted" + i);
			oData.instantBuy				= PlayerPrefs.GetInt("UTO_InstantBuy" + i);
			oData.itemBought				= PlayerPrefs.GetInt("UTO_ItemBought" + i);
			// If parsing fails, TryParse leaves timeDateInfo at default(DateTime).
			DateTime.TryParse(PlayerPrefs.GetString("UTO_TimeDateInfo" + i), out oData.timeDateInfo);
			
			// Entries are added in loop order, so list position equals id.
			arrayObjects.Add(oData);
		}
		
		
	}
	
	/// <summary>
	/// Writes default values for every id, like ResetAllObjectsData, and fills arrayObjects with
	/// blank entries. Being private, it is reached only from LoadObjects, when the id 0 time key is
	/// missing.
	/// </summary>
	private static void Init ()
	{
		arrayObjects = new ArrayList();
		
		for(int i=0; i<(int)UpgradeTimerEnums.NUM_UPGRADE_TIMER_OBJECTS; i++)
		{
			// A blank entry: zero flags, a default DateTime and a zero currentT. Nothing is read
			// from the keys being written.
			dataObject oData = new dataObject();
			
			PlayerPrefs.SetInt("UTO_ActivatinOn" + i, 0);
			PlayerPrefs.SetInt("UTO_ActivatinCompleted" + i, 0);
			PlayerPrefs.SetInt("UTO_InstantBuy" + i, 0);
			PlayerPrefs.SetInt("UTO_ItemBought" + i, 0);
			// The start time is written as text from DateTime.UtcNow.ToString(), the same form
			// ActivateUpgrade uses and Start parses.
			PlayerPrefs.SetString("UTO_TimeDateInfo" + i, DateTime.UtcNow.ToString());
			
			arrayObjects.Add(oData);
		}
	}

	/// <summary>
	/// Returns the stored running flag as an int: 1 while running, 0 otherwise, including for an id
	/// never written, since GetInt defaults to 0. Callers compare it with 1. It reads PlayerPrefs
	/// directly, so it reflects ActivateUpgrade and ActivationCompleted at once, unlike the
	/// upgradeActivationOn field.
	/// </summary>
	public static int IsUpgradeActivationOn(int _upgradeId)
	{
		return PlayerPrefs.GetInt("UTO_ActivatinOn" + _upgradeId);
	}

	/// <summary>
	/// Returns the stored completed flag: 1 after ActivationCompleted, 0 before it or after a
	/// reset. Start, Update and SetUpgradeNotificationOnceAtStart skip an id whose flag is 1 even
	/// if its on flag is also 1.
	/// </summary>
	public static int IsUpgradeActivationComplete(int _upgradeId)
	{
		return PlayerPrefs.GetInt("UTO_ActivatinCompleted" + _upgradeId);
	}

	/// <summary>
	/// Finishes an upgrade. It clears the global running flag and any per-gun flag that is 1, marks
	/// the id completed and not running, and sets upgradeDone. Then it sets the status key and adds
	/// the in-game notice through showNotificationsAndSet. Callers in this class follow it with
	/// Main.cancelUpgradeNotification.
	/// </summary>
	public static void ActivationCompleted(int _upgradeId)
	{
		// This key holds no id, so it is cleared whichever upgrade is completing.
		PlayerPrefs.SetInt("ItemUpgradeIsOn", 0);

		// Each per-gun flag is cleared only if it is exactly 1, so the flags are reset without
		// knowing which gun was equipped when the upgrade began. A flag holding any other value
		// stays as it is.
		if (PlayerPrefs.GetInt("APItemUpgradeIsOn") == 1)
		{
			PlayerPrefs.SetInt("APItemUpgradeIsOn", 0);
		}
		if (PlayerPrefs.GetInt("SSXItemUpgradeIsOn") == 1)
		{
			PlayerPrefs.SetInt("SSXItemUpgradeIsOn", 0);
		}
		if (PlayerPrefs.GetInt("MMItemUpgradeIsOn") == 1)
		{
			PlayerPrefs.SetInt("MMItemUpgradeIsOn", 0);
		}
		if (PlayerPrefs.GetInt("WMItemUpgradeIsOn") == 1)
		{
			PlayerPrefs.SetInt("WMItemUpgradeIsOn", 0);
		}
		if (PlayerPrefs.GetInt("T7ItemUpgradeIsOn") == 1)
		{
			PlayerPrefs.SetInt("T7ItemUpgradeIsOn", 0);
		}
		// Completed is written before on is cleared. Once both are stored, IsUpgradeActivationOn
		// returns 0 and the timer loops leave this id alone.
		PlayerPrefs.SetInt("UTO_ActivatinCompleted" + _upgradeId, 1);
		// Clearing the on flag is what stops Update re-timing this id; activatedUpgradeId itself
		// still holds it.
		PlayerPrefs.SetInt("UTO_ActivatinOn" + _upgradeId, 0);
		// Raised for every completion without recording which id finished.
		upgradeDone = true;
		// For ids with no case in its switch (81 to 86, or anything outside 0 to 194), this call
		// changes nothing.
		showNotificationsAndSet(_upgradeId);
	}

	/// <summary>
	/// Returns the currentT last computed by Update. Only the watched id is refreshed, so an id
	/// never watched returns TimeSpan.Zero, and a finished one keeps its last value, which can be
	/// zero or negative. The ArrayList indexer throws ArgumentOutOfRangeException for an id outside
	/// 0 to 194.
	/// </summary>
	public static TimeSpan GetTimeRemaining(int _upgradeId)
	{
		dataObject oData = (dataObject)arrayObjects[_upgradeId];
	
		return oData.currentT;
	}

	/// <summary>
	/// Sets instantBuy on the in-memory entry only, with no PlayerPrefs write. Passing 1 makes the
	/// next Update complete the upgrade, but only if this id is activatedUpgradeId and still
	/// running.
	/// </summary>
	public static void SetInstantBuy(int _upgradeId, int _val)
	{
		dataObject oData = (dataObject)arrayObjects[_upgradeId];
		oData.instantBuy = _val;
	}


	/// <summary>
	/// Starts the timer for one id. It stores the global and per-gun running flags, the id's on
	/// flag and its start time in PlayerPrefs, makes the id the one Update watches, and schedules a
	/// device notification for the full duration. It does not touch arrayObjects or the id's
	/// completed flag.
	/// </summary>
	public static void ActivateUpgrade(int _upgradeId)
	{
		// An upgrade watched before this call is no longer re-timed by Update, though its stored
		// flags still say it is running. Only Start will check it again.
		activatedUpgradeId = _upgradeId;

		// Global flag that ActivationCompleted clears. It holds no id, so overlapping upgrades
		// share it, and the first completion clears it.
		PlayerPrefs.SetInt("ItemUpgradeIsOn", 1);
		// The equipped gun decides which of the five per-gun flags is set; the upgrade id plays no
		// part in the choice. If the equipped gun matches none of Main.GUN_AP, GUN_SSX, GUN_MM,
		// GUN_WM or GUN_T7, only the global flag is set.
		if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
		{
			PlayerPrefs.SetInt("APItemUpgradeIsOn", 1);
		}
		else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
		{
			PlayerPrefs.SetInt("SSXItemUpgradeIsOn", 1);
		}
		else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
		{
			PlayerPrefs.SetInt("MMItemUpgradeIsOn", 1);
		}
		else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
		{
			PlayerPrefs.SetInt("WMItemUpgradeIsOn", 1);
		}
		else if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
		{
			PlayerPrefs.SetInt("T7ItemUpgradeIsOn", 1);
		}
		// From here, Start, SetUpgradeNotificationOnceAtStart and Update treat the id as running,
		// provided its completed flag is 0.
		PlayerPrefs.SetInt("UTO_ActivatinOn" + _upgradeId, 1);
		
		//Time Date Entry
		PlayerPrefs.SetString("UTO_TimeDateInfo" + _upgradeId, DateTime.UtcNow.ToString());
		
		// The in-memory start comes from a second clock read kept at full precision, while the
		// saved text lost its fractions of a second. Timing after a reload can therefore measure
		// from a start up to about a second earlier than timing in this session.
		activatedUpgradeDateTime = DateTime.UtcNow;
		
		// Schedules the whole duration, for example 180 seconds for id 1 (GUN1_SCOPE2). The title
		// is ScriptLocalization.Upgrade_Complete and the body is the id's label and a period.
		Main.scheduleUpgradeNotifications(ScriptLocalization.Upgrade_Complete, upgradeNotificationText[_upgradeId]+".", TimeDateData[_upgradeId]);
	}

	/// <summary>
	/// Stores the bought flag for the id in PlayerPrefs only. The itemBought field of the loaded
	/// entry keeps its old value until LoadObjects runs again.
	/// </summary>
	public static void ItemBought(int _upgradeId)
	{
		PlayerPrefs.SetInt("UTO_ItemBought" + _upgradeId, 1);
	}

	/// <summary>
	/// Reads the stored bought flag: 1 after ItemBought, 0 otherwise, including for ids never
	/// written.
	/// </summary>
	public static int IsItemBought(int _upgradeId)
	{
		return PlayerPrefs.GetInt("UTO_ItemBought" + _upgradeId);
	}


	public static void StoreParametersOnExit()
	{	
		for(int i=0; i<(int)UpgradeTimerEnums.NUM_UPGRADE_TIMER_OBJECTS; i++)
		{
			if (IsUpgradeActivationOn(i) == 1)
			{
				if (IsUpgradeActivationComplete(i) == 0)
				{
					dataObject oData = (dataObject)arrayObjects[i];
					
				}
			}
		}
	}

	/// <summary>
	/// Creates the per-upgrade status keys with value 0 the first time it runs. These keys are
	/// named after the enum members and are separate from the UTO_ timer keys. They hold 0 before
	/// completion, 1 after showNotificationsAndSet and 2 after resetUpgradeNotification.
	/// </summary>
	public static void initUpgradePrefs()
	{
			// The presence of GUN1_SCOPE1 stands for the whole set, so a later call leaves
			// existing statuses unchanged.
			if(!PlayerPrefs.HasKey("GUN1_SCOPE1"))
			{

			// Scope status keys for ids 0 to 35.
			PlayerPrefs.SetInt("GUN1_SCOPE1",0);  
			PlayerPrefs.SetInt("GUN1_SCOPE2",0);
			PlayerPrefs.SetInt("GUN1_SCOPE3",0);
			PlayerPrefs.SetInt("GUN2_SCOPE1",0); 
			PlayerPrefs.SetInt("GUN2_SCOPE2",0);
			PlayerPrefs.SetInt("GUN2_SCOPE3",0);
			PlayerPrefs.SetInt("GUN2_SCOPE4",0);
			PlayerPrefs.SetInt("GUN2_SCOPE5",0);
			PlayerPrefs.SetInt("GUN3_SCOPE1",0); 
			PlayerPrefs.SetInt("GUN3_SCOPE2",0);
			PlayerPrefs.SetInt("GUN3_SCOPE3",0);
			PlayerPrefs.SetInt("GUN3_SCOPE4",0);
			PlayerPrefs.SetInt("GUN3_SCOPE5",0);
			PlayerPrefs.SetInt("GUN3_SCOPE6",0);
			PlayerPrefs.SetInt("GUN3_SCOPE7",0);
			PlayerPrefs.SetInt("GUN4_SCOPE1",0); 
			PlayerPrefs.SetInt("GUN4_SCOPE2",0);
			PlayerPrefs.SetInt("GUN4_SCOPE3",0);
			PlayerPrefs.SetInt("GUN4_SCOPE4",0);
			PlayerPrefs.SetInt("GUN4_SCOPE5",0);
			PlayerPrefs.SetInt("GUN4_SCOPE6",0);
			PlayerPrefs.SetInt("GUN4_SCOPE7",0);
			PlayerPrefs.SetInt("GUN4_SCOPE8",0);
			PlayerPrefs.SetInt("GUN4_SCOPE9",0);
			PlayerPrefs.SetInt("GUN5_SCOPE1",0); 
			PlayerPrefs.SetInt("GUN5_SCOPE2",0);
			PlayerPrefs.SetInt("GUN5_SCOPE3",0);
			PlayerPrefs.SetInt("GUN5_SCOPE4",0);
			PlayerPrefs.SetInt("GUN5_SCOPE5",0);
			PlayerPrefs.SetInt("GUN5_SCOPE6",0);
			PlayerPrefs.SetInt("GUN5_SCOPE7",0);
			PlayerPrefs.SetInt("GUN5_SCOPE8",0);
			PlayerPrefs.SetInt("GUN5_SCOPE9",0);
			PlayerPrefs.SetInt("GUN5_SCOPE10",0);
			PlayerPrefs.SetInt("GUN5_SCOPE11",0);
			PlayerPrefs.SetInt("GUN5_SCOPE12",0);

			// Barrel status keys for ids 36 to 71.
			PlayerPrefs.SetInt("GUN1_BARREL1",0);  
			PlayerPrefs.SetInt("GUN1_BARREL2",0);
			PlayerPrefs.SetInt("GUN1_BARREL3",0);
			PlayerPrefs.SetInt("GUN2_BARREL1",0); 
			PlayerPrefs.SetInt("GUN2_BARREL2",0);
			PlayerPrefs.SetInt("GUN2_BARREL3",0);
			PlayerPrefs.SetInt("GUN2_BARREL4",0);
			PlayerPrefs.SetInt("GUN2_BARREL5",0);
			PlayerPrefs.SetInt("GUN3_BARREL1",0); 
			PlayerPrefs.SetInt("GUN3_BARREL2",0);
			PlayerPrefs.SetInt("GUN3_BARREL3",0);
			PlayerPrefs.SetInt("GUN3_BARREL4",0);
			PlayerPrefs.SetInt("GUN3_BARREL5",0);
			PlayerPrefs.SetInt("GUN3_BARREL6",0);
			PlayerPrefs.SetInt("GUN3_BARREL7",0);
			PlayerPrefs.SetInt("GUN4_BARREL1",0); 
			PlayerPrefs.SetInt("GUN4_BARREL2",0);
			PlayerPrefs.SetInt("GUN4_BARREL3",0);
			PlayerPrefs.SetInt("GUN4_BARREL4",0);
			PlayerPrefs.SetInt("GUN4_BARREL5",0);
			PlayerPrefs.SetInt("GUN4_BARREL6",0);
			PlayerPrefs.SetInt("GUN4_BARREL7",0);
			PlayerPrefs.SetInt("GUN4_BARREL8",0);
			PlayerPrefs.SetInt("GUN4_BARREL9",0);
			PlayerPrefs.SetInt("GUN5_BARREL1",0); 
			PlayerPrefs.SetInt("GUN5_BARREL2",0);
			PlayerPrefs.SetInt("GUN5_BARREL3",0);
			PlayerPrefs.SetInt("GUN5_BARREL4",0);
			PlayerPrefs.SetInt("GUN5_BARREL5",0);
			PlayerPrefs.SetInt("GUN5_BARREL6",0);
			PlayerPrefs.SetInt("GUN5_BARREL7",0);
			PlayerPrefs.SetInt("GUN5_BARREL8",0);
			PlayerPrefs.SetInt("GUN5_BARREL9",0);
			PlayerPrefs.SetInt("GUN5_BARREL10",0);
			PlayerPrefs.SetInt("GUN5_BARREL11",0);
			PlayerPrefs.SetInt("GUN5_BARREL12",0);

			// Skin keys are written for the first three guns only, ids 72 to 80. Ids 81 to 86 get
			// no status key, and GetInt reads an absent key as 0 anyway.
			PlayerPrefs.SetInt("GUN1_SKIN1",0);
			PlayerPrefs.SetInt("GUN1_SKIN2",0);
			PlayerPrefs.SetInt("GUN1_SKIN3",0);
			PlayerPrefs.SetInt("GUN2_SKIN1",0);
			PlayerPrefs.SetInt("GUN2_SKIN2",0);
			PlayerPrefs.SetInt("GUN2_SKIN3",0);
			PlayerPrefs.SetInt("GUN3_SKIN1",0);
			PlayerPrefs.SetInt("GUN3_SKIN2",0);
			PlayerPrefs.SetInt("GUN3_SKIN3",0);

			// Clip status keys for ids 87 to 122.
			PlayerPrefs.SetInt("GUN1_CLIP1",0);  
			PlayerPrefs.SetInt("GUN1_CLIP2",0);
			PlayerPrefs.SetInt("GUN1_CLIP3",0);
			PlayerPrefs.SetInt("GUN2_CLIP1",0); 
			PlayerPrefs.SetInt("GUN2_CLIP2",0);
			PlayerPrefs.SetInt("GUN2_CLIP3",0);
			PlayerPrefs.SetInt("GUN2_CLIP4",0);
			PlayerPrefs.SetInt("GUN2_CLIP5",0);
			PlayerPrefs.SetInt("GUN3_CLIP1",0); 
			PlayerPrefs.SetInt("GUN3_CLIP2",0);
			PlayerPrefs.SetInt("GUN3_CLIP3",0);
			PlayerPrefs.SetInt("GUN3_CLIP4",0);
			PlayerPrefs.SetInt("GUN3_CLIP5",0);
			PlayerPrefs.SetInt("GUN3_CLIP6",0);
			PlayerPrefs.SetInt("GUN3_CLIP7",0);
			PlayerPrefs.SetInt("GUN4_CLIP1",0); 
			PlayerPrefs.SetInt("GUN4_CLIP2",0);
			PlayerPrefs.SetInt("GUN4_CLIP3",0);
			PlayerPrefs.SetInt("GUN4_CLIP4",0);
			PlayerPrefs.SetInt("GUN4_CLIP5",0);
			PlayerPrefs.SetInt("GUN4_CLIP6",0);
			PlayerPrefs.SetInt("GUN4_CLIP7",0);
			PlayerPrefs.SetInt("GUN4_CLIP8",0);
			PlayerPrefs.SetInt("GUN4_CLIP9",0);
			PlayerPrefs.SetInt("GUN5_CLIP1",0); 
			PlayerPrefs.SetInt("GUN5_CLIP2",0);
			PlayerPrefs.SetInt("GUN5_CLIP3",0);
			PlayerPrefs.SetInt("GUN5_CLIP4",0);
			PlayerPrefs.SetInt("GUN5_CLIP5",0);
			PlayerPrefs.SetInt("GUN5_CLIP6",0);
			PlayerPrefs.SetInt("GUN5_CLIP7",0);
			PlayerPrefs.SetInt("GUN5_CLIP8",0);
			PlayerPrefs.SetInt("GUN5_CLIP9",0);
			PlayerPrefs.SetInt("GUN5_CLIP10",0);
			PlayerPrefs.SetInt("GUN5_CLIP11",0);
			PlayerPrefs.SetInt("GUN5_CLIP12",0);

			// Bullet status keys for ids 123 to 158.
			PlayerPrefs.SetInt("GUN1_BULLET1",0);  
			PlayerPrefs.SetInt("GUN1_BULLET2",0);
			PlayerPrefs.SetInt("GUN1_BULLET3",0);
			PlayerPrefs.SetInt("GUN2_BULLET1",0); 
			PlayerPrefs.SetInt("GUN2_BULLET2",0);
			PlayerPrefs.SetInt("GUN2_BULLET3",0);
			PlayerPrefs.SetInt("GUN2_BULLET4",0);
			PlayerPrefs.SetInt("GUN2_BULLET5",0);
			PlayerPrefs.SetInt("GUN3_BULLET1",0); 
			PlayerPrefs.SetInt("GUN3_BULLET2",0);
			PlayerPrefs.SetInt("GUN3_BULLET3",0);
			PlayerPrefs.SetInt("GUN3_BULLET4",0);
			PlayerPrefs.SetInt("GUN3_BULLET5",0);
			PlayerPrefs.SetInt("GUN3_BULLET6",0);
			PlayerPrefs.SetInt("GUN3_BULLET7",0);
			PlayerPrefs.SetInt("GUN4_BULLET1",0); 
			PlayerPrefs.SetInt("GUN4_BULLET2",0);
			PlayerPrefs.SetInt("GUN4_BULLET3",0);
			PlayerPrefs.SetInt("GUN4_BULLET4",0);
			PlayerPrefs.SetInt("GUN4_BULLET5",0);
			PlayerPrefs.SetInt("GUN4_BULLET6",0);
			PlayerPrefs.SetInt("GUN4_BULLET7",0);
			PlayerPrefs.SetInt("GUN4_BULLET8",0);
			PlayerPrefs.SetInt("GUN4_BULLET9",0);
			PlayerPrefs.SetInt("GUN5_BULLET1",0); 
			PlayerPrefs.SetInt("GUN5_BULLET2",0);
			PlayerPrefs.SetInt("GUN5_BULLET3",0);
			PlayerPrefs.SetInt("GUN5_BULLET4",0);
			PlayerPrefs.SetInt("GUN5_BULLET5",0);
			PlayerPrefs.SetInt("GUN5_BULLET6",0);
			PlayerPrefs.SetInt("GUN5_BULLET7",0);
			PlayerPrefs.SetInt("GUN5_BULLET8",0);
			PlayerPrefs.SetInt("GUN5_BULLET9",0);
			PlayerPrefs.SetInt("GUN5_BULLET10",0);
			PlayerPrefs.SetInt("GUN5_BULLET11",0);
			PlayerPrefs.SetInt("GUN5_BULLET12",0);

			// Accessory ids 159 to 161. From here the key names keep the _TIMER suffix of their
			// enum members.
			PlayerPrefs.SetInt("ACCESSORY1_TIMER", 0 );    
			PlayerPrefs.SetInt("ACCESSORY2_TIMER", 0 );    
			PlayerPrefs.SetInt("ACCESSORY3_TIMER", 0 );    

			// Stance ids 162 to 164, followed by ten keys each for the helmet, pack and knee ids
			// up to 194.
			PlayerPrefs.SetInt("STANCE1_TIMER", 0 );     
			PlayerPrefs.SetInt("STANCE2_TIMER", 0 );     
			PlayerPrefs.SetInt("STANCE3_TIMER", 0 );     

			PlayerPrefs.SetInt("HELMET1_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET2_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET3_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET4_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET5_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET6_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET7_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET8_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET9_TIMER", 0 );       
			PlayerPrefs.SetInt("HELMET10_TIMER", 0 );      

			PlayerPrefs.SetInt("PACK1_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK2_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK3_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK4_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK5_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK6_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK7_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK8_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK9_TIMER", 0 );         
			PlayerPrefs.SetInt("PACK10_TIMER", 0 );        

			PlayerPrefs.SetInt("KNEE1_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE2_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE3_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE4_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE5_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE6_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE7_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE8_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE9_TIMER", 0 );       
			PlayerPrefs.SetInt("KNEE10_TIMER", 0 );      

			}
	}
	
	/// <summary>
	/// Sets an upgrade's status key to 1 and adds an in-game notice made of its label, a space and
	/// ScriptLocalization.Upgrade. Each case's key is the name of the enum member with the same
	/// value as the case, and the label index equals the case, so all three must change together.
	/// Ids with no case (81 to 86, and anything outside 0 to 194) leave the switch with no effect.
	/// </summary>
	public static void showNotificationsAndSet(int upgradeID)
	{
		switch(upgradeID)
		{
		// Id 0: GUN1_SCOPE1 becomes 1, and the notice is upgradeNotificationText[0] followed by a
		// space and the localized Upgrade word. Every case below repeats the same two steps.
		case 0:                                                             //  GUN1 SCOPE 1
			PlayerPrefs.SetInt("GUN1_SCOPE1",1);
			// The label was fixed when the class's static fields were initialized, while
			// ScriptLocalization.Upgrade is read at the time of this call. Each call reaches the
			// notice store through UpgradeNotifications.getInstance().
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[0] + " " + ScriptLocalization.Upgrade);
			break;
		case 1:                                                             //	GUN1 SCOPE 2
			PlayerPrefs.SetInt("GUN1_SCOPE2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[1]+ " " + ScriptLocalization.Upgrade);
			break;
		case 2:                                                             //	GUN1 SCOPE 3
			PlayerPrefs.SetInt("GUN1_SCOPE3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[2]+ " " + ScriptLocalization.Upgrade);
			break;

		// Second gun's scopes, ids 3 to 7.
		case 3:                                                             //	GUN2 SCOPE 1
			PlayerPrefs.SetInt("GUN2_SCOPE1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[3]+ " " + ScriptLocalization.Upgrade);
			break;
		case 4:                                                             //	GUN2 SCOPE 2
			PlayerPrefs.SetInt("GUN2_SCOPE2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[4]+ " " + ScriptLocalization.Upgrade);
			break;
		case 5:                                                             //	GUN2 SCOPE 3
			PlayerPrefs.SetInt("GUN2_SCOPE3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[5]+ " " + ScriptLocalization.Upgrade);
			break;
		case 6:                                                             //	GUN2 SCOPE 4
			PlayerPrefs.SetInt("GUN2_SCOPE4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[6]+ " " + ScriptLocalization.Upgrade);
			break;
		case 7:                                                             //	GUN2 SCOPE 5
			PlayerPrefs.SetInt("GUN2_SCOPE5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[7]+ " " + ScriptLocalization.Upgrade);
			break;

		// Third gun's scopes, ids 8 to 14.
		case 8:                                                             //	GUN3 SCOPE 1
			PlayerPrefs.SetInt("GUN3_SCOPE1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[8]+ " " + ScriptLocalization.Upgrade);
			break;
		case 9:                                                             //	GUN3 SCOPE 2
			PlayerPrefs.SetInt("GUN3_SCOPE2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[9]+ " " + ScriptLocalization.Upgrade);
			break;
		case 10:                                                            //	GUN3 SCOPE 3
			PlayerPrefs.SetInt("GUN3_SCOPE3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[10]+ " " + ScriptLocalization.Upgrade);
			break;
		case 11:                                                            //	GUN3 SCOPE 4
			PlayerPrefs.SetInt("GUN3_SCOPE4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[11]+ " " + ScriptLocalization.Upgrade);
			break;
		case 12:                                                            //	GUN3 SCOPE 5
			PlayerPrefs.SetInt("GUN3_SCOPE5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[12]+ " " + ScriptLocalization.Upgrade);
			break;
		case 13:                                                            //	GUN3 SCOPE 6
			PlayerPrefs.SetInt("GUN3_SCOPE6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[13]+ " " + ScriptLocalization.Upgrade);
			break;
		case 14:                                                            //	GUN3 SCOPE 7
			PlayerPrefs.SetInt("GUN3_SCOPE7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[14]+ " " + ScriptLocalization.Upgrade);
			break;

		// Fourth gun's scopes, ids 15 to 23.
		case 15:                                                            //	GUN4 SCOPE 1
			PlayerPrefs.SetInt("GUN4_SCOPE1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[15]+ " " + ScriptLocalization.Upgrade);
			break;
		case 16:                                                            //	GUN4 SCOPE 2
			PlayerPrefs.SetInt("GUN4_SCOPE2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[16]+ " " + ScriptLocalization.Upgrade);
			break;
		case 17:                                                            //	GUN4 SCOPE 3
			PlayerPrefs.SetInt("GUN4_SCOPE3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[17]+ " " + ScriptLocalization.Upgrade);
			break;
		case 18:                                                            //	GUN4 SCOPE 4
			PlayerPrefs.SetInt("GUN4_SCOPE4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[18]+ " " + ScriptLocalization.Upgrade);
			break;
		case 19:                                                            //	GUN4 SCOPE 5
			PlayerPrefs.SetInt("GUN4_SCOPE5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[19]+ " " + ScriptLocalization.Upgrade);
			break;
		case 20:                                                            //	GUN4 SCOPE 6
			PlayerPrefs.SetInt("GUN4_SCOPE6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[20]+ " " + ScriptLocalization.Upgrade);
			break;
		case 21:                                                            //	GUN4 SCOPE 7
			PlayerPrefs.SetInt("GUN4_SCOPE7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[21]+ " " + ScriptLocalization.Upgrade);
			break;
		case 22:                                                            //	GUN4 SCOPE 8
			PlayerPrefs.SetInt("GUN4_SCOPE8",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[22]+ " " + ScriptLocalization.Upgrade);
			break;
		case 23:                                                            //	GUN4 SCOPE 9
			PlayerPrefs.SetInt("GUN4_SCOPE9",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[23]+ " " + ScriptLocalization.Upgrade);
			break;

		// Fifth gun's scopes, ids 24 to 35. The key suffix runs to two digits, as in GUN5_SCOPE10
		// for id 33.
		case 24:                                                            //	GUN5 SCOPE 1
			PlayerPrefs.SetInt("GUN5_SCOPE1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[24]+ " " + ScriptLocalization.Upgrade);
			break;
		case 25:                                                            //	GUN5 SCOPE 2
			PlayerPrefs.SetInt("GUN5_SCOPE2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[25]+ " " + ScriptLocalization.Upgrade);
			break;
		case 26:                                                            //	GUN5 SCOPE 3
			PlayerPrefs.SetInt("GUN5_SCOPE3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[26]+ " " + ScriptLocalization.Upgrade);
			break;
		case 27:                                                            //	GUN5 SCOPE 4
			PlayerPrefs.SetInt("GUN5_SCOPE4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[27]+ " " + ScriptLocalization.Upgrade);
			break;
		case 28:                                                            //	GUN5 SCOPE 5
			PlayerPrefs.SetInt("GUN5_SCOPE5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[28]+ " " + ScriptLocalization.Upgrade);
			break;
		case 29:                                                            //	GUN5 SCOPE 6
			PlayerPrefs.SetInt("GUN5_SCOPE6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[29]+ " " + ScriptLocalization.Upgrade);
			break;
		case 30:                                                            //	GUN5 SCOPE 7
			PlayerPrefs.SetInt("GUN5_SCOPE7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[30]+ " " + ScriptLocalization.Upgrade);
			break;
		case 31:                                                            //	GUN5 SCOPE 8
			PlayerPrefs.SetInt("GUN5_SCOPE8",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[31]+ " " + ScriptLocalization.Upgrade);
			break;
		case 32:                                                            //	GUN5 SCOPE 9
			PlayerPrefs.SetInt("GUN5_SCOPE9",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[32]+ " " + ScriptLocalization.Upgrade);
			break;
		case 33:                                                            //	GUN5 SCOPE 10
			PlayerPrefs.SetInt("GUN5_SCOPE10",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[33]+ " " + ScriptLocalization.Upgrade);
			break;
		case 34:                                                            //	GUN5 SCOPE 11
			PlayerPrefs.SetInt("GUN5_SCOPE11",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[34]+ " " + ScriptLocalization.Upgrade);
			break;
		case 35:                                                            //	GUN5 SCOPE 12
			PlayerPrefs.SetInt("GUN5_SCOPE12",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[35]+ " " + ScriptLocalization.Upgrade);
			break;

		// Barrels start at 36, which is 36 above the matching scope case: case 45 sets
		// GUN3_BARREL2 just as case 9 sets GUN3_SCOPE2.
		case 36:                                                            //	GUN1 BARREL 1
			PlayerPrefs.SetInt("GUN1_BARREL1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[36]+ " " + ScriptLocalization.Upgrade);
			break;
		case 37:                                                            //	GUN1 BARREL 2
			PlayerPrefs.SetInt("GUN1_BARREL2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[37]+ " " + ScriptLocalization.Upgrade);
			break;
		case 38:                                                            //	GUN1 BARREL 3
			PlayerPrefs.SetInt("GUN1_BARREL3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[38]+ " " + ScriptLocalization.Upgrade);
			break;

		case 39:                                                            //	GUN2 BARREL 1
			PlayerPrefs.SetInt("GUN2_BARREL1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[39]+ " " + ScriptLocalization.Upgrade);
			break;
		case 40:                                                            //	GUN2 BARREL 2
			PlayerPrefs.SetInt("GUN2_BARREL2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[40]+ " " + ScriptLocalization.Upgrade);
			break;
		case 41:                                                            //	GUN2 BARREL 3
			PlayerPrefs.SetInt("GUN2_BARREL3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[41]+ " " + ScriptLocalization.Upgrade);
			break;
		case 42:                                                            //	GUN2 BARREL 4
			PlayerPrefs.SetInt("GUN2_BARREL4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[42]+ " " + ScriptLocalization.Upgrade);
			break;
		case 43:                                                            //	GUN2 BARREL 5
			PlayerPrefs.SetInt("GUN2_BARREL5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[43]+ " " + ScriptLocalization.Upgrade);
			break;

		case 44:                                                            //	GUN3 BARREL 1
			PlayerPrefs.SetInt("GUN3_BARREL1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[44]+ " " + ScriptLocalization.Upgrade);
			break;
		case 45:                                                            //	GUN3 BARREL 2
			PlayerPrefs.SetInt("GUN3_BARREL2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[45]+ " " + ScriptLocalization.Upgrade);
			break;
		case 46:                                                            //	GUN3 BARREL 3
			PlayerPrefs.SetInt("GUN3_BARREL3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[46]+ " " + ScriptLocalization.Upgrade);
			break;
		case 47:                                                            //	GUN3 BARREL 4
			PlayerPrefs.SetInt("GUN3_BARREL4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[47]+ " " + ScriptLocalization.Upgrade);
			break;
		case 48:                                                            //	GUN3 BARREL 5
			PlayerPrefs.SetInt("GUN3_BARREL5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[48]+ " " + ScriptLocalization.Upgrade);
			break;
		case 49:                                                            //	GUN3 BARREL 6
			PlayerPrefs.SetInt("GUN3_BARREL6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[49]+ " " + ScriptLocalization.Upgrade);
			break;
		case 50:                                                            //	GUN3 BARREL 7
			PlayerPrefs.SetInt("GUN3_BARREL7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[50]+ " " + ScriptLocalization.Upgrade);
			break;

		case 51:                                                            //	GUN4 BARREL 1
			PlayerPrefs.SetInt("GUN4_BARREL1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[51]+ " " + ScriptLocalization.Upgrade);
			break;
		case 52:                                                            //	GUN4 BARREL 2
			PlayerPrefs.SetInt("GUN4_BARREL2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[52]+ " " + ScriptLocalization.Upgrade);
			break;
		case 53:                                                            //	GUN4 BARREL 3
			PlayerPrefs.SetInt("GUN4_BARREL3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[53]+ " " + ScriptLocalization.Upgrade);
			break;
		case 54:                                                            //	GUN4 BARREL 4
			PlayerPrefs.SetInt("GUN4_BARREL4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[54]+ " " + ScriptLocalization.Upgrade);
			break;
		case 55:                                                            //	GUN4 BARREL 5
			PlayerPrefs.SetInt("GUN4_BARREL5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[55]+ " " + ScriptLocalization.Upgrade);
			break;
		case 56:                                                            //	GUN4 BARREL 6
			PlayerPrefs.SetInt("GUN4_BARREL6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[56]+ " " + ScriptLocalization.Upgrade);
			break;
		case 57:                                                            //	GUN4 BARREL 7
			PlayerPrefs.SetInt("GUN4_BARREL7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[57]+ " " + ScriptLocalization.Upgrade);
			break;
		case 58:                                                            //	GUN4 BARREL 8
			PlayerPrefs.SetInt("GUN4_BARREL8",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[58]+ " " + ScriptLocalization.Upgrade);
			break;
		case 59:                                                            //	GUN4 BARREL 9
			PlayerPrefs.SetInt("GUN4_BARREL9",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[59]+ " " + ScriptLocalization.Upgrade);
			break;

		// Fifth gun's barrels, ids 60 to 71.
		case 60:                                                            //	GUN5 BARREL 1
			PlayerPrefs.SetInt("GUN5_BARREL1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[60]+ " " + ScriptLocalization.Upgrade);
			break;
		case 61:                                                            //	GUN5 BARREL 2
			PlayerPrefs.SetInt("GUN5_BARREL2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[61]+ " " + ScriptLocalization.Upgrade);
			break;
		case 62:                                                            //	GUN5 BARREL 3
			PlayerPrefs.SetInt("GUN5_BARREL3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[62]+ " " + ScriptLocalization.Upgrade);
			break;
		case 63:                                                            //	GUN5 BARREL 4
			PlayerPrefs.SetInt("GUN5_BARREL4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[63]+ " " + ScriptLocalization.Upgrade);
			break;
		case 64:                                                            //	GUN5 BARREL 5
			PlayerPrefs.SetInt("GUN5_BARREL5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[64]+ " " + ScriptLocalization.Upgrade);
			break;
		case 65:                                                            //	GUN5 BARREL 6
			PlayerPrefs.SetInt("GUN5_BARREL6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[65]+ " " + ScriptLocalization.Upgrade);
			break;
		case 66:                                                            //	GUN5 BARREL 7
			PlayerPrefs.SetInt("GUN5_BARREL7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[66]+ " " + ScriptLocalization.Upgrade);
			break;
		case 67:                                                            //	GUN5 BARREL 8
			PlayerPrefs.SetInt("GUN5_BARREL8",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[67]+ " " + ScriptLocalization.Upgrade);
			break;
		case 68:                                                            //	GUN5 BARREL 9
			PlayerPrefs.SetInt("GUN5_BARREL9",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[68]+ " " + ScriptLocalization.Upgrade);
			break;
		case 69:                                                            //	GUN5 BARREL 10
			PlayerPrefs.SetInt("GUN5_BARREL10",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[69]+ " " + ScriptLocalization.Upgrade);
			break;
		case 70:                                                            //	GUN5 BARREL 11
			PlayerPrefs.SetInt("GUN5_BARREL11",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[70]+ " " + ScriptLocalization.Upgrade);
			break;
		case 71:                                                            //	GUN5 BARREL 12
			PlayerPrefs.SetInt("GUN5_BARREL12",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[71]+ " " + ScriptLocalization.Upgrade);
			break;



		// Skins for the first three guns, ids 72 to 80. The next case is 87, so completing ids 81
		// to 86 reaches no branch.
		case 72:                                                            //	GUN1 SKIN 1
			PlayerPrefs.SetInt("GUN1_SKIN1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[72]+ " " + ScriptLocalization.Upgrade);
			break;
		case 73:                                                            //	GUN1 SKIN 2
			PlayerPrefs.SetInt("GUN1_SKIN2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[73]+ " " + ScriptLocalization.Upgrade);
			break;
		case 74:                                                            //	GUN1 SKIN 3
			PlayerPrefs.SetInt("GUN1_SKIN3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[74]+ " " + ScriptLocalization.Upgrade);
			break;

		case 75:                                                            //	GUN2 SKIN 1
			PlayerPrefs.SetInt("GUN2_SKIN1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[75]+ " " + ScriptLocalization.Upgrade);
			break;
		case 76:                                                            //	GUN2 SKIN 2
			PlayerPrefs.SetInt("GUN2_SKIN2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[76]+ " " + ScriptLocalization.Upgrade);
			break;
		case 77:                                                            //	GUN2 SKIN 3
			PlayerPrefs.SetInt("GUN2_SKIN3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[77]+ " " + ScriptLocalization.Upgrade);
			break;

		case 78:                                                            //	GUN3 SKIN 1
			PlayerPrefs.SetInt("GUN3_SKIN1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[78]+ " " + ScriptLocalization.Upgrade);
			break;
		case 79:                                                            //	GUN3 SKIN 2
			PlayerPrefs.SetInt("GUN3_SKIN2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[79]+ " " + ScriptLocalization.Upgrade);
			break;
		case 80:                                                            //	GUN3 SKIN 3
			PlayerPrefs.SetInt("GUN3_SKIN3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[80]+ " " + ScriptLocalization.Upgrade);
			break;

		// Clips start at 87, the matching scope id plus 87; case 122 sets GUN5_CLIP12.
		case 87:                                                            //	GUN1 CLIP 1
			PlayerPrefs.SetInt("GUN1_CLIP1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[87]+ " " + ScriptLocalization.Upgrade);
			break;
		case 88:                                                            //	GUN1 CLIP 2
			PlayerPrefs.SetInt("GUN1_CLIP2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[88]+ " " + ScriptLocalization.Upgrade);
			break;
		case 89:                                                            //	GUN1 CLIP 3
			PlayerPrefs.SetInt("GUN1_CLIP3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[89]+ " " + ScriptLocalization.Upgrade);
			break;

		case 90:                                                            //	GUN2 CLIP 1
			PlayerPrefs.SetInt("GUN2_CLIP1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[90]+ " " + ScriptLocalization.Upgrade);
			break;
		case 91:                                                            //	GUN2 CLIP 2
			PlayerPrefs.SetInt("GUN2_CLIP2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[91]+ " " + ScriptLocalization.Upgrade);
			break;
		case 92:                                                            //	GUN2 CLIP 3
			PlayerPrefs.SetInt("GUN2_CLIP3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[92]+ " " + ScriptLocalization.Upgrade);
			break;
		case 93:                                                            //	GUN2 CLIP 4
			PlayerPrefs.SetInt("GUN2_CLIP4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[93]+ " " + ScriptLocalization.Upgrade);
			break;
		case 94:                                                            //	GUN2 CLIP 5
			PlayerPrefs.SetInt("GUN2_CLIP5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[94]+ " " + ScriptLocalization.Upgrade);
			break;

		case 95:                                                            //	GUN3 CLIP 1
			PlayerPrefs.SetInt("GUN3_CLIP1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[95]+ " " + ScriptLocalization.Upgrade);
			break;
		case 96:                                                            //	GUN3 CLIP 2
			PlayerPrefs.SetInt("GUN3_CLIP2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[96]+ " " + ScriptLocalization.Upgrade);
			break;
		case 97:                                                            //	GUN3 CLIP 3
			PlayerPrefs.SetInt("GUN3_CLIP3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[97]+ " " + ScriptLocalization.Upgrade);
			break;
		case 98:                                                            //	GUN3 CLIP 4
			PlayerPrefs.SetInt("GUN3_CLIP4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[98]+ " " + ScriptLocalization.Upgrade);
			break;
		case 99:                                                            //	GUN3 CLIP 5
			PlayerPrefs.SetInt("GUN3_CLIP5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[99]+ " " + ScriptLocalization.Upgrade);
			break;
		case 100:                                                           //	GUN3 CLIP 6
			PlayerPrefs.SetInt("GUN3_CLIP6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[100]+ " " + ScriptLocalization.Upgrade);
			break;
		case 101:                                                           //	GUN3 CLIP 7
			PlayerPrefs.SetInt("GUN3_CLIP7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[101]+ " " + ScriptLocalization.Upgrade);
			break;

		case 102:                                                           //	GUN4 CLIP 1
			PlayerPrefs.SetInt("GUN4_CLIP1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[102]+ " " + ScriptLocalization.Upgrade);
			break;
		case 103:                                                           //	GUN4 CLIP 2
			PlayerPrefs.SetInt("GUN4_CLIP2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[103]+ " " + ScriptLocalization.Upgrade);
			break;
		case 104:                                                           //	GUN4 CLIP 3
			PlayerPrefs.SetInt("GUN4_CLIP3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[104]+ " " + ScriptLocalization.Upgrade);
			break;
		case 105:                                                           //	GUN4 CLIP 4
			PlayerPrefs.SetInt("GUN4_CLIP4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[105]+ " " + ScriptLocalization.Upgrade);
			break;
		case 106:                                                           //	GUN4 CLIP 5
			PlayerPrefs.SetInt("GUN4_CLIP5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[106]+ " " + ScriptLocalization.Upgrade);
			break;
		case 107:                                                           //	GUN4 CLIP 6
			PlayerPrefs.SetInt("GUN4_CLIP6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[107]+ " " + ScriptLocalization.Upgrade);
			break;
		case 108:                                                           //	GUN4 CLIP 7
			PlayerPrefs.SetInt("GUN4_CLIP7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[108]+ " " + ScriptLocalization.Upgrade);
			break;
		case 109:                                                           //	GUN4 CLIP 8
			PlayerPrefs.SetInt("GUN4_CLIP8",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[109]+ " " + ScriptLocalization.Upgrade);
			break;
		case 110:                                                           //	GUN4 CLIP 9
			PlayerPrefs.SetInt("GUN4_CLIP9",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[110]+ " " + ScriptLocalization.Upgrade);
			break;

		case 111:                                                           //	GUN5 CLIP 1
			PlayerPrefs.SetInt("GUN5_CLIP1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[111]+ " " + ScriptLocalization.Upgrade);
			break;
		case 112:                                                           //	GUN5 CLIP 2
			PlayerPrefs.SetInt("GUN5_CLIP2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[112]+ " " + ScriptLocalization.Upgrade);
			break;
		case 113:                                                           //	GUN5 CLIP 3
			PlayerPrefs.SetInt("GUN5_CLIP3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[113]+ " " + ScriptLocalization.Upgrade);
			break;
		case 114:                                                           //	GUN5 CLIP 4
			PlayerPrefs.SetInt("GUN5_CLIP4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[114]+ " " + ScriptLocalization.Upgrade);
			break;
		case 115:                                                           //	GUN5 CLIP 5
			PlayerPrefs.SetInt("GUN5_CLIP5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[115]+ " " + ScriptLocalization.Upgrade);
			break;
		case 116:                                                           //	GUN5 CLIP 6
			PlayerPrefs.SetInt("GUN5_CLIP6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[116]+ " " + ScriptLocalization.Upgrade);
			break;
		case 117:                                                           //	GUN5 CLIP 7
			PlayerPrefs.SetInt("GUN5_CLIP7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[117]+ " " + ScriptLocalization.Upgrade);
			break;
		case 118:                                                           //	GUN5 CLIP 8
			PlayerPrefs.SetInt("GUN5_CLIP8",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[118]+ " " + ScriptLocalization.Upgrade);
			break;
		case 119:                                                           //	GUN5 CLIP 9
			PlayerPrefs.SetInt("GUN5_CLIP9",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[119]+ " " + ScriptLocalization.Upgrade);
			break;
		case 120:                                                           //	GUN5 CLIP 10
			PlayerPrefs.SetInt("GUN5_CLIP10",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[120]+ " " + ScriptLocalization.Upgrade);
			break;
		case 121:                                                           //	GUN5 CLIP 11
			PlayerPrefs.SetInt("GUN5_CLIP11",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[121]+ " " + ScriptLocalization.Upgrade);
			break;
		case 122:                                                           //	GUN5 CLIP 12
			PlayerPrefs.SetInt("GUN5_CLIP12",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[122]+ " " + ScriptLocalization.Upgrade);
			break;

		// Bullets start at 123, the matching scope id plus 123, and end with case 158 for
		// GUN5_BULLET12.
		case 123:                                                           //	GUN1 BULLET 1
			PlayerPrefs.SetInt("GUN1_BULLET1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[123]+ " " + ScriptLocalization.Upgrade);
			break;
		case 124:                                                           //	GUN1 BULLET 2
			PlayerPrefs.SetInt("GUN1_BULLET2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[124]+ " " + ScriptLocalization.Upgrade);
			break;
		case 125:                                                           //	GUN1 BULLET 3
			PlayerPrefs.SetInt("GUN1_BULLET3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[125]+ " " + ScriptLocalization.Upgrade);
			break;

		case 126:                                                           //	GUN2 BULLET 1
			PlayerPrefs.SetInt("GUN2_BULLET1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[126]+ " " + ScriptLocalization.Upgrade);
			break;
		case 127:                                                           //	GUN2 BULLET 2
			PlayerPrefs.SetInt("GUN2_BULLET2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[127]+ " " + ScriptLocalization.Upgrade);
			break;
		case 128:                                                           //	GUN2 BULLET 3
			PlayerPrefs.SetInt("GUN2_BULLET3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[128]+ " " + ScriptLocalization.Upgrade);
			break;
		case 129:                                                           //	GUN2 BULLET 4
			PlayerPrefs.SetInt("GUN2_BULLET4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[129]+ " " + ScriptLocalization.Upgrade);
			break;
		case 130:                                                           //	GUN2 BULLET 5
			PlayerPrefs.SetInt("GUN2_BULLET5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[130]+ " " + ScriptLocalization.Upgrade);
			break;

		case 131:                                                           //	GUN3 BULLET 1
			PlayerPrefs.SetInt("GUN3_BULLET1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[131]+ " " + ScriptLocalization.Upgrade);
			break;
		case 132:                                                           //	GUN3 BULLET 2
			PlayerPrefs.SetInt("GUN3_BULLET2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[132]+ " " + ScriptLocalization.Upgrade);
			break;
		case 133:                                                           //	GUN3 BULLET 3
			PlayerPrefs.SetInt("GUN3_BULLET3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[133]+ " " + ScriptLocalization.Upgrade);
			break;
		case 134:                                                           //	GUN3 BULLET 4
			PlayerPrefs.SetInt("GUN3_BULLET4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[134]+ " " + ScriptLocalization.Upgrade);
			break;
		case 135:                                                           //	GUN3 BULLET 5
			PlayerPrefs.SetInt("GUN3_BULLET5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[135]+ " " + ScriptLocalization.Upgrade);
			break;
		case 136:                                                           //	GUN3 BULLET 6
			PlayerPrefs.SetInt("GUN3_BULLET6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[136]+ " " + ScriptLocalization.Upgrade);
			break;
		case 137:                                                           //	GUN3 BULLET 7
			PlayerPrefs.SetInt("GUN3_BULLET7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[137]+ " " + ScriptLocalization.Upgrade);
			break;
		case 138:                                                           //	GUN4 BULLET 1
			PlayerPrefs.SetInt("GUN4_BULLET1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[138]+ " " + ScriptLocalization.Upgrade);
			break;
		case 139:                                                           //	GUN4 BULLET 2
			PlayerPrefs.SetInt("GUN4_BULLET2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[139]+ " " + ScriptLocalization.Upgrade);
			break;
		case 140:                                                           //	GUN4 BULLET 3
			PlayerPrefs.SetInt("GUN4_BULLET3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[140]+ " " + ScriptLocalization.Upgrade);
			break;
		case 141:                                                           //	GUN4 BULLET 4
			PlayerPrefs.SetInt("GUN4_BULLET4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[141]+ " " + ScriptLocalization.Upgrade);
			break;
		case 142:                                                           //	GUN4 BULLET 5
			PlayerPrefs.SetInt("GUN4_BULLET5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[142]+ " " + ScriptLocalization.Upgrade);
			break;
		case 143:                                                           //	GUN4 BULLET 6
			PlayerPrefs.SetInt("GUN4_BULLET6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[143]+ " " + ScriptLocalization.Upgrade);
			break;
		case 144:                                                           //	GUN4 BULLET 7
			PlayerPrefs.SetInt("GUN4_BULLET7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[144]+ " " + ScriptLocalization.Upgrade);
			break;
		case 145:                                                           //	GUN4 BULLET 8
			PlayerPrefs.SetInt("GUN4_BULLET8",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[145]+ " " + ScriptLocalization.Upgrade);
			break;
		case 146:                                                           //	GUN4 BULLET 9
			PlayerPrefs.SetInt("GUN4_BULLET9",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[146]+ " " + ScriptLocalization.Upgrade);
			break;

		case 147:                                                           //	GUN5 BULLET 1
			PlayerPrefs.SetInt("GUN5_BULLET1",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[147]+ " " + ScriptLocalization.Upgrade);
			break;
		case 148:                                                           //	GUN5 BULLET 2
			PlayerPrefs.SetInt("GUN5_BULLET2",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[148]+ " " + ScriptLocalization.Upgrade);
			break;
		case 149:                                                           //	GUN5 BULLET 3
			PlayerPrefs.SetInt("GUN5_BULLET3",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[149]+ " " + ScriptLocalization.Upgrade);
			break;
		case 150:                                                           //	GUN5 BULLET 4
			PlayerPrefs.SetInt("GUN5_BULLET4",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[150]+ " " + ScriptLocalization.Upgrade);
			break;
		case 151:                                                           //	GUN5 BULLET 5
			PlayerPrefs.SetInt("GUN5_BULLET5",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[151]+ " " + ScriptLocalization.Upgrade);
			break;
		case 152:                                                           //	GUN5 BULLET 6
			PlayerPrefs.SetInt("GUN5_BULLET6",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[152]+ " " + ScriptLocalization.Upgrade);
			break;
		case 153:                                                           //	GUN5 BULLET 7
			PlayerPrefs.SetInt("GUN5_BULLET7",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[153]+ " " + ScriptLocalization.Upgrade);
			break;
		case 154:                                                           //	GUN5 BULLET 8
			PlayerPrefs.SetInt("GUN5_BULLET8",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[154]+ " " + ScriptLocalization.Upgrade);
			break;
		case 155:                                                           //	GUN5 BULLET 9
			PlayerPrefs.SetInt("GUN5_BULLET9",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[155]+ " " + ScriptLocalization.Upgrade);
			break;
		case 156:                                                           //	GUN5 BULLET 10
			PlayerPrefs.SetInt("GUN5_BULLET10",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[156]+ " " + ScriptLocalization.Upgrade);
			break;
		case 157:                                                           //	GUN5 BULLET 11
			PlayerPrefs.SetInt("GUN5_BULLET11",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[157]+ " " + ScriptLocalization.Upgrade);
			break;
		case 158:                                                           //	GUN5 BULLET 12
			PlayerPrefs.SetInt("GUN5_BULLET12",1);
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[158]+ " " + ScriptLocalization.Upgrade);
			break;
		// From 159 on, the key is the enum member name itself, including the _TIMER suffix, and
		// the label has no gun name. For 159 to 161 the label is plain fixed text.
		case 159:
			PlayerPrefs.SetInt("ACCESSORY1_TIMER", 1 );                     //	ACCESSORY1_TIMER   
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[159]+ " " + ScriptLocalization.Upgrade);
			break;
		case 160:
			PlayerPrefs.SetInt("ACCESSORY2_TIMER", 1 );                     //	ACCESSORY2_TIMER   
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[160]+ " " + ScriptLocalization.Upgrade);
			break;
		case 161:
			PlayerPrefs.SetInt("ACCESSORY3_TIMER", 1 );                     //	ACCESSORY3_TIMER   
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[161]+ " " + ScriptLocalization.Upgrade);
			break;

		// Stance ids 162 to 164. The label is ScriptLocalization.Stance with a number.
		case 162:
			PlayerPrefs.SetInt("STANCE1_TIMER", 1 );                      //	STANCE1_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[162]+ " " + ScriptLocalization.Upgrade);
			break;
		case 163:
			PlayerPrefs.SetInt("STANCE2_TIMER", 1 );                      //	STANCE2_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[163]+ " " + ScriptLocalization.Upgrade);
			break;
		case 164:
			PlayerPrefs.SetInt("STANCE3_TIMER", 1 );                      //	STANCE3_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[164]+ " " + ScriptLocalization.Upgrade);
			break;

		// Helmet ids 165 to 174, labelled with ScriptLocalization.Helmet.
		case 165:
			PlayerPrefs.SetInt("HELMET1_TIMER", 1 );                      //	HELMET1_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[165]+ " " + ScriptLocalization.Upgrade);
			break;
		case 166:
			PlayerPrefs.SetInt("HELMET2_TIMER", 1 );                      //	HELMET2_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[166]+ " " + ScriptLocalization.Upgrade);
			break;
		case 167:
			PlayerPrefs.SetInt("HELMET3_TIMER", 1 );                      //	HELMET3_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[167]+ " " + ScriptLocalization.Upgrade);
			break;
		case 168:
			PlayerPrefs.SetInt("HELMET4_TIMER", 1 );                      //	HELMET4_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[168]+ " " + ScriptLocalization.Upgrade);
			break;
		case 169:
			PlayerPrefs.SetInt("HELMET5_TIMER", 1 );                      //	HELMET5_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[169]+ " " + ScriptLocalization.Upgrade);
			break;
		case 170:
			PlayerPrefs.SetInt("HELMET6_TIMER", 1 );                      //	HELMET6_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[170]+ " " + ScriptLocalization.Upgrade);
			break;
		case 171:
			PlayerPrefs.SetInt("HELMET7_TIMER", 1 );                      //	HELMET7_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[171]+ " " + ScriptLocalization.Upgrade);
			break;
		case 172:
			PlayerPrefs.SetInt("HELMET8_TIMER", 1 );                      //	HELMET8_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[172]+ " " + ScriptLocalization.Upgrade);
			break;
		case 173:
			PlayerPrefs.SetInt("HELMET9_TIMER", 1 );                      //	HELMET9_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[173]+ " " + ScriptLocalization.Upgrade);
			break;
		case 174:
			PlayerPrefs.SetInt("HELMET10_TIMER", 1 );                     //	HELMET10_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[174]+ " " + ScriptLocalization.Upgrade);
			break;

		// Pack ids 175 to 184. Their labels use ScriptLocalization.Vest, while the keys say PACK.
		case 175:
			PlayerPrefs.SetInt("PACK1_TIMER", 1 );                        //	PACK1_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[175]+ " " + ScriptLocalization.Upgrade);
			break;
		case 176:
			PlayerPrefs.SetInt("PACK2_TIMER", 1 );                        //	PACK2_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[176]+ " " + ScriptLocalization.Upgrade);
			break;
		case 177:
			PlayerPrefs.SetInt("PACK3_TIMER", 1 );                        //	PACK3_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[177]+ " " + ScriptLocalization.Upgrade);
			break;
		case 178:
			PlayerPrefs.SetInt("PACK4_TIMER", 1 );                        //	PACK4_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[178]+ " " + ScriptLocalization.Upgrade);
			break;
		case 179:
			PlayerPrefs.SetInt("PACK5_TIMER", 1 );                        //	PACK5_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[179]+ " " + ScriptLocalization.Upgrade);
			break;
		case 180:
			PlayerPrefs.SetInt("PACK6_TIMER", 1 );                        //	PACK6_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[180]+ " " + ScriptLocalization.Upgrade);
			break;
		case 181:
			PlayerPrefs.SetInt("PACK7_TIMER", 1 );                        //	PACK7_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[181]+ " " + ScriptLocalization.Upgrade);
			break;
		case 182:
			PlayerPrefs.SetInt("PACK8_TIMER", 1 );                        //	PACK8_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[182]+ " " + ScriptLocalization.Upgrade);
			break;
		case 183:
			PlayerPrefs.SetInt("PACK9_TIMER", 1 );                        //	PACK9_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[183]+ " " + ScriptLocalization.Upgrade);
			break;
		case 184:
			PlayerPrefs.SetInt("PACK10_TIMER", 1 );                       //	PACK10_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[184]+ " " + ScriptLocalization.Upgrade);
			break;

		// Knee ids 185 to 194. Their labels use ScriptLocalization.Guards, and the keys say KNEE.
		case 185:
			PlayerPrefs.SetInt("KNEE1_TIMER", 1 );                       //	KNEE1_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[185]+ " " + ScriptLocalization.Upgrade);
			break;
		case 186:
			PlayerPrefs.SetInt("KNEE2_TIMER", 1 );                       //	KNEE2_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[186]+ " " + ScriptLocalization.Upgrade);
			break;
		case 187:
			PlayerPrefs.SetInt("KNEE3_TIMER", 1 );                       //	KNEE3_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[187]+ " " + ScriptLocalization.Upgrade);
			break;
		case 188:
			PlayerPrefs.SetInt("KNEE4_TIMER", 1 );                       //	KNEE4_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[188]+ " " + ScriptLocalization.Upgrade);
			break;
		case 189:
			PlayerPrefs.SetInt("KNEE5_TIMER", 1 );                       //	KNEE5_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[189]+ " " + ScriptLocalization.Upgrade);
			break;
		case 190:
			PlayerPrefs.SetInt("KNEE6_TIMER", 1 );                       //	KNEE6_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[190]+ " " + ScriptLocalization.Upgrade);
			break;
		case 191:
			PlayerPrefs.SetInt("KNEE7_TIMER", 1 );                       //	KNEE7_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[191]+ " " + ScriptLocalization.Upgrade);
			break;
		case 192:
			PlayerPrefs.SetInt("KNEE8_TIMER", 1 );                       //	KNEE8_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[192]+ " " + ScriptLocalization.Upgrade);
			break;
		case 193:
			PlayerPrefs.SetInt("KNEE9_TIMER", 1 );                       //	KNEE9_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[193]+ " " + ScriptLocalization.Upgrade);
			break;
		// Id 194 is the highest id handled, one below NUM_UPGRADE_TIMER_OBJECTS.
		case 194:
			PlayerPrefs.SetInt("KNEE10_TIMER", 1 );                      //	KNEE10_TIMER
			UpgradeNotifications.getInstance().addNotifications(upgradeNotificationText[194]+ " " + ScriptLocalization.Upgrade);
			break;
		}
	}

	/// <summary>
	/// Returns the stored status of an upgrade's notice: 0 before showNotificationsAndSet, 1 after
	/// it, 2 after resetUpgradeNotification. Case numbers and key names match
	/// showNotificationsAndSet exactly, so this switch, that one and resetUpgradeNotification must
	/// be edited together.
	/// </summary>
	public static int getUpgradeNotificationStatus(int upgradeID)
	{
		switch(upgradeID)
		{
		// Scope ids 0 to 35 read GUN1_SCOPE1 through GUN5_SCOPE12, in the same 3, 5, 7, 9, 12
		// split as the enum.
		case 0:                                                             //  GUN1 SCOPE 1
			return PlayerPrefs.GetInt("GUN1_SCOPE1");
		case 1:                                                             //	GUN1 SCOPE 2
			return PlayerPrefs.GetInt("GUN1_SCOPE2");
		case 2:                                                             //	GUN1 SCOPE 3
			return PlayerPrefs.GetInt("GUN1_SCOPE3");
		case 3:                                                             //	GUN2 SCOPE 1
			return PlayerPrefs.GetInt("GUN2_SCOPE1");
		case 4:                                                             //	GUN2 SCOPE 2
			return PlayerPrefs.GetInt("GUN2_SCOPE2");
		case 5:                                                             //	GUN2 SCOPE 3
			return PlayerPrefs.GetInt("GUN2_SCOPE3");
		case 6:                                                             //	GUN2 SCOPE 4
			return PlayerPrefs.GetInt("GUN2_SCOPE4");
		case 7:                                                             //	GUN2 SCOPE 5
			return PlayerPrefs.GetInt("GUN2_SCOPE5");
		case 8:                                                             //	GUN3 SCOPE 1
			return PlayerPrefs.GetInt("GUN3_SCOPE1");
		case 9:                                                             //	GUN3 SCOPE 2
			return PlayerPrefs.GetInt("GUN3_SCOPE2");
		case 10:                                                            //	GUN3 SCOPE 3
			return PlayerPrefs.GetInt("GUN3_SCOPE3");
		case 11:                                                            //	GUN3 SCOPE 4
			return PlayerPrefs.GetInt("GUN3_SCOPE4");
		case 12:                                                            //	GUN3 SCOPE 5
			return PlayerPrefs.GetInt("GUN3_SCOPE5");
		case 13:                                                            //	GUN3 SCOPE 6
			return PlayerPrefs.GetInt("GUN3_SCOPE6");
		case 14:                                                            //	GUN3 SCOPE 7
			return PlayerPrefs.GetInt("GUN3_SCOPE7");
		case 15:                                                            //	GUN4 SCOPE 1
			return PlayerPrefs.GetInt("GUN4_SCOPE1");
		case 16:                                                            //	GUN4 SCOPE 2
			return PlayerPrefs.GetInt("GUN4_SCOPE2");
		case 17:                                                            //	GUN4 SCOPE 3
			return PlayerPrefs.GetInt("GUN4_SCOPE3");
		case 18:                                                            //	GUN4 SCOPE 4
			return PlayerPrefs.GetInt("GUN4_SCOPE4");
		case 19:                                                            //	GUN4 SCOPE 5
			return PlayerPrefs.GetInt("GUN4_SCOPE5");
		case 20:                                                            //	GUN4 SCOPE 6
			return PlayerPrefs.GetInt("GUN4_SCOPE6");
		case 21:                                                            //	GUN4 SCOPE 7
			return PlayerPrefs.GetInt("GUN4_SCOPE7");
		case 22:                                                            //	GUN4 SCOPE 8
			return PlayerPrefs.GetInt("GUN4_SCOPE8");
		case 23:                                                            //	GUN4 SCOPE 9
			return PlayerPrefs.GetInt("GUN4_SCOPE9");
		case 24:                                                            //	GUN5 SCOPE 1
			return PlayerPrefs.GetInt("GUN5_SCOPE1");
		case 25:                                                            //	GUN5 SCOPE 2
			return PlayerPrefs.GetInt("GUN5_SCOPE2");
		case 26:                                                            //	GUN5 SCOPE 3
			return PlayerPrefs.GetInt("GUN5_SCOPE3");
		case 27:                                                            //	GUN5 SCOPE 4
			return PlayerPrefs.GetInt("GUN5_SCOPE4");
		case 28:                                                            //	GUN5 SCOPE 5
			return PlayerPrefs.GetInt("GUN5_SCOPE5");
		case 29:                                                            //	GUN5 SCOPE 6
			return PlayerPrefs.GetInt("GUN5_SCOPE6");
		case 30:                                                            //	GUN5 SCOPE 7
			return PlayerPrefs.GetInt("GUN5_SCOPE7");
		case 31:                                                            //	GUN5 SCOPE 8
			return PlayerPrefs.GetInt("GUN5_SCOPE8");
		case 32:                                                            //	GUN5 SCOPE 9
			return PlayerPrefs.GetInt("GUN5_SCOPE9");
		case 33:                                                            //	GUN5 SCOPE 10
			return PlayerPrefs.GetInt("GUN5_SCOPE10");
		case 34:                                                            //	GUN5 SCOPE 11
			return PlayerPrefs.GetInt("GUN5_SCOPE11");
		case 35:                                                            //	GUN5 SCOPE 12
			return PlayerPrefs.GetInt("GUN5_SCOPE12");
			
		// Barrel ids 36 to 71; case 36 reads GUN1_BARREL1.
		case 36:                                                            //	GUN1 BARREL 1
			return PlayerPrefs.GetInt("GUN1_BARREL1");
		case 37:                                                            //	GUN1 BARREL 2
			return PlayerPrefs.GetInt("GUN1_BARREL2");
		case 38:                                                            //	GUN1 BARREL 3
			return PlayerPrefs.GetInt("GUN1_BARREL3");
			
		case 39:                                                            //	GUN2 BARREL 1
			return PlayerPrefs.GetInt("GUN2_BARREL1");
		case 40:                                                            //	GUN2 BARREL 2
			return PlayerPrefs.GetInt("GUN2_BARREL2");
		case 41:                                                            //	GUN2 BARREL 3
			return PlayerPrefs.GetInt("GUN2_BARREL3");
		case 42:                                                            //	GUN2 BARREL 4
			return PlayerPrefs.GetInt("GUN2_BARREL4");
		case 43:                                                            //	GUN2 BARREL 5
			return PlayerPrefs.GetInt("GUN2_BARREL5");
			
		case 44:                                                            //	GUN3 BARREL 1
			return PlayerPrefs.GetInt("GUN3_BARREL1");
		case 45:                                                            //	GUN3 BARREL 2
			return PlayerPrefs.GetInt("GUN3_BARREL2");
		case 46:                                                            //	GUN3 BARREL 3
			return PlayerPrefs.GetInt("GUN3_BARREL3");
		case 47:                                                            //	GUN3 BARREL 4
			return PlayerPrefs.GetInt("GUN3_BARREL4");
		case 48:                                                            //	GUN3 BARREL 5
			return PlayerPrefs.GetInt("GUN3_BARREL5");
		case 49:                                                            //	GUN3 BARREL 6
			return PlayerPrefs.GetInt("GUN3_BARREL6");
		case 50:                                                            //	GUN3 BARREL 7
			return PlayerPrefs.GetInt("GUN3_BARREL7");
			
		case 51:                                                            //	GUN4 BARREL 1
			return PlayerPrefs.GetInt("GUN4_BARREL1");
		case 52:                                                            //	GUN4 BARREL 2
			return PlayerPrefs.GetInt("GUN4_BARREL2");
		case 53:                                                            //	GUN4 BARREL 3
			return PlayerPrefs.GetInt("GUN4_BARREL3");
		case 54:                                                            //	GUN4 BARREL 4
			return PlayerPrefs.GetInt("GUN4_BARREL4");
		case 55:                                                            //	GUN4 BARREL 5
			return PlayerPrefs.GetInt("GUN4_BARREL5");
		case 56:                                                            //	GUN4 BARREL 6
			return PlayerPrefs.GetInt("GUN4_BARREL6");
		case 57:                                                            //	GUN4 BARREL 7
			return PlayerPrefs.GetInt("GUN4_BARREL7");
		case 58:                                                            //	GUN4 BARREL 8
			return PlayerPrefs.GetInt("GUN4_BARREL8");
		case 59:                                                            //	GUN4 BARREL 9
			return PlayerPrefs.GetInt("GUN4_BARREL9");
			
		case 60:                                                            //	GUN5 BARREL 1
			return PlayerPrefs.GetInt("GUN5_BARREL1");
		case 61:                                                            //	GUN5 BARREL 2
			return PlayerPrefs.GetInt("GUN5_BARREL2");
		case 62:                                                            //	GUN5 BARREL 3
			return PlayerPrefs.GetInt("GUN5_BARREL3");
		case 63:                                                            //	GUN5 BARREL 4
			return PlayerPrefs.GetInt("GUN5_BARREL4");
		case 64:                                                            //	GUN5 BARREL 5
			return PlayerPrefs.GetInt("GUN5_BARREL5");
		case 65:                                                            //	GUN5 BARREL 6
			return PlayerPrefs.GetInt("GUN5_BARREL6");
		case 66:                                                            //	GUN5 BARREL 7
			return PlayerPrefs.GetInt("GUN5_BARREL7");
		case 67:                                                            //	GUN5 BARREL 8
			return PlayerPrefs.GetInt("GUN5_BARREL8");
		case 68:                                                            //	GUN5 BARREL 9
			return PlayerPrefs.GetInt("GUN5_BARREL9");
		case 69:                                                            //	GUN5 BARREL 10
			return PlayerPrefs.GetInt("GUN5_BARREL10");
		case 70:                                                            //	GUN5 BARREL 11
			return PlayerPrefs.GetInt("GUN5_BARREL11");
		case 71:                                                            //	GUN5 BARREL 12
			return PlayerPrefs.GetInt("GUN5_BARREL12");
			

		// Skin ids 72 to 80. Ids 81 to 86 have no case here and reach the final return of 0.
		case 72:                                                            //	GUN1 SKIN 1
			return PlayerPrefs.GetInt("GUN1_SKIN1");
		case 73:                                                            //	GUN1 SKIN 2
			return PlayerPrefs.GetInt("GUN1_SKIN2");
		case 74:                                                            //	GUN1 SKIN 3
			return PlayerPrefs.GetInt("GUN1_SKIN3");
			
		case 75:                                                            //	GUN2 SKIN 1
			return PlayerPrefs.GetInt("GUN2_SKIN1");
		case 76:                                                            //	GUN2 SKIN 2
			return PlayerPrefs.GetInt("GUN2_SKIN2");
		case 77:                                                            //	GUN2 SKIN 3
			return PlayerPrefs.GetInt("GUN2_SKIN3");
			
		case 78:                                                            //	GUN3 SKIN 1
			return PlayerPrefs.GetInt("GUN3_SKIN1");
		case 79:                                                            //	GUN3 SKIN 2
			return PlayerPrefs.GetInt("GUN3_SKIN2");
		case 80:                                                            //	GUN3 SKIN 3
			return PlayerPrefs.GetInt("GUN3_SKIN3");

		// Clip ids 87 to 122.
		case 87:                                                            //	GUN1 CLIP 1
			return PlayerPrefs.GetInt("GUN1_CLIP1");
		case 88:                                                            //	GUN1 CLIP 2
			return PlayerPrefs.GetInt("GUN1_CLIP2");
		case 89:                                                            //	GUN1 CLIP 3
			return PlayerPrefs.GetInt("GUN1_CLIP3");
			
		case 90:                                                            //	GUN2 CLIP 1
			return PlayerPrefs.GetInt("GUN2_CLIP1");
		case 91:                                                            //	GUN2 CLIP 2
			return PlayerPrefs.GetInt("GUN2_CLIP2");
		case 92:                                                            //	GUN2 CLIP 3
			return PlayerPrefs.GetInt("GUN2_CLIP3");
		case 93:                                                            //	GUN2 CLIP 4
			return PlayerPrefs.GetInt("GUN2_CLIP4");
		case 94:                                                            //	GUN2 CLIP 5
			return PlayerPrefs.GetInt("GUN2_CLIP5");
			
		case 95:                                                            //	GUN3 CLIP 1
			return PlayerPrefs.GetInt("GUN3_CLIP1");
		case 96:                                                            //	GUN3 CLIP 2
			return PlayerPrefs.GetInt("GUN3_CLIP2");
		case 97:                                                            //	GUN3 CLIP 3
			return PlayerPrefs.GetInt("GUN3_CLIP3");
		case 98:                                                            //	GUN3 CLIP 4
			return PlayerPrefs.GetInt("GUN3_CLIP4");
		case 99:                                                            //	GUN3 CLIP 5
			return PlayerPrefs.GetInt("GUN3_CLIP5");
		case 100:                                                           //	GUN3 CLIP 6
			return PlayerPrefs.GetInt("GUN3_CLIP6");
		case 101:                                                           //	GUN3 CLIP 7
			return PlayerPrefs.GetInt("GUN3_CLIP7");
			
		case 102:                                                           //	GUN4 CLIP 1
			return PlayerPrefs.GetInt("GUN4_CLIP1");
		case 103:                                                           //	GUN4 CLIP 2
			return PlayerPrefs.GetInt("GUN4_CLIP2");
		case 104:                                                           //	GUN4 CLIP 3
			return PlayerPrefs.GetInt("GUN4_CLIP3");
		case 105:                                                           //	GUN4 CLIP 4
			return PlayerPrefs.GetInt("GUN4_CLIP4");
		case 106:                                                           //	GUN4 CLIP 5
			return PlayerPrefs.GetInt("GUN4_CLIP5");
		case 107:                                                           //	GUN4 CLIP 6
			return PlayerPrefs.GetInt("GUN4_CLIP6");
		case 108:                                                           //	GUN4 CLIP 7
			return PlayerPrefs.GetInt("GUN4_CLIP7");
		case 109:                                                           //	GUN4 CLIP 8
			return PlayerPrefs.GetInt("GUN4_CLIP8");
		case 110:                                                           //	GUN4 CLIP 9
			return PlayerPrefs.GetInt("GUN4_CLIP9");
			
		case 111:                                                           //	GUN5 CLIP 1
			return PlayerPrefs.GetInt("GUN5_CLIP1");
		case 112:                                                           //	GUN5 CLIP 2
			return PlayerPrefs.GetInt("GUN5_CLIP2");
		case 113:                                                           //	GUN5 CLIP 3
			return PlayerPrefs.GetInt("GUN5_CLIP3");
		case 114:                                                           //	GUN5 CLIP 4
			return PlayerPrefs.GetInt("GUN5_CLIP4");
		case 115:                                                           //	GUN5 CLIP 5
			return PlayerPrefs.GetInt("GUN5_CLIP5");
		case 116:                                                           //	GUN5 CLIP 6
			return PlayerPrefs.GetInt("GUN5_CLIP6");
		case 117:                                                           //	GUN5 CLIP 7
			return PlayerPrefs.GetInt("GUN5_CLIP7");
		case 118:                                                           //	GUN5 CLIP 8
			return PlayerPrefs.GetInt("GUN5_CLIP8");
		case 119:                                                           //	GUN5 CLIP 9
			return PlayerPrefs.GetInt("GUN5_CLIP9");
		case 120:                                                           //	GUN5 CLIP 10
			return PlayerPrefs.GetInt("GUN5_CLIP10");
		case 121:                                                           //	GUN5 CLIP 11
			return PlayerPrefs.GetInt("GUN5_CLIP11");
		case 122:                                                           //	GUN5 CLIP 12
			return PlayerPrefs.GetInt("GUN5_CLIP12");
			
		// Bullet ids 123 to 158.
		case 123:                                                           //	GUN1 BULLET 1
			return PlayerPrefs.GetInt("GUN1_BULLET1");
		case 124:                                                           //	GUN1 BULLET 2
			return PlayerPrefs.GetInt("GUN1_BULLET2");
		case 125:                                                           //	GUN1 BULLET 3
			return PlayerPrefs.GetInt("GUN1_BULLET3");
			
		case 126:                                                           //	GUN2 BULLET 1
			return PlayerPrefs.GetInt("GUN2_BULLET1");
		case 127:                                                           //	GUN2 BULLET 2
			return PlayerPrefs.GetInt("GUN2_BULLET2");
		case 128:                                                           //	GUN2 BULLET 3
			return PlayerPrefs.GetInt("GUN2_BULLET3");
		case 129:                                                           //	GUN2 BULLET 4
			return PlayerPrefs.GetInt("GUN2_BULLET4");
		case 130:                                                           //	GUN2 BULLET 5
			return PlayerPrefs.GetInt("GUN2_BULLET5");
			
		case 131:                                                           //	GUN3 BULLET 1
			return PlayerPrefs.GetInt("GUN3_BULLET1");
		case 132:                                                           //	GUN3 BULLET 2
			return PlayerPrefs.GetInt("GUN3_BULLET2");
		case 133:                                                           //	GUN3 BULLET 3
			return PlayerPrefs.GetInt("GUN3_BULLET3");
		case 134:                                                           //	GUN3 BULLET 4
			return PlayerPrefs.GetInt("GUN3_BULLET4");
		case 135:                                                           //	GUN3 BULLET 5
			return PlayerPrefs.GetInt("GUN3_BULLET5");
		case 136:                                                           //	GUN3 BULLET 6
			return PlayerPrefs.GetInt("GUN3_BULLET6");
		case 137:                                                           //	GUN3 BULLET 7
			return PlayerPrefs.GetInt("GUN3_BULLET7");
			
		case 138:                                                           //	GUN4 BULLET 1
			return PlayerPrefs.GetInt("GUN4_BULLET1");
		case 139:                                                           //	GUN4 BULLET 2
			return PlayerPrefs.GetInt("GUN4_BULLET2");
		case 140:                                                           //	GUN4 BULLET 3
			return PlayerPrefs.GetInt("GUN4_BULLET3");
		case 141:                                                           //	GUN4 BULLET 4
			return PlayerPrefs.GetInt("GUN4_BULLET4");
		case 142:                                                           //	GUN4 BULLET 5
			return PlayerPrefs.GetInt("GUN4_BULLET5");
		case 143:                                                           //	GUN4 BULLET 6
			return PlayerPrefs.GetInt("GUN4_BULLET6");
		case 144:                                                           //	GUN4 BULLET 7
			return PlayerPrefs.GetInt("GUN4_BULLET7");
		case 145:                                                           //	GUN4 BULLET 8
			return PlayerPrefs.GetInt("GUN4_BULLET8");
		case 146:                                                           //	GUN4 BULLET 9
			return PlayerPrefs.GetInt("GUN4_BULLET9");
			
		case 147:                                                           //	GUN5 BULLET 1
			return PlayerPrefs.GetInt("GUN5_BULLET1");
		case 148:                                                           //	GUN5 BULLET 2
			return PlayerPrefs.GetInt("GUN5_BULLET2");
		case 149:                                                           //	GUN5 BULLET 3
			return PlayerPrefs.GetInt("GUN5_BULLET3");
		case 150:                                                           //	GUN5 BULLET 4
			return PlayerPrefs.GetInt("GUN5_BULLET4");
		case 151:                                                           //	GUN5 BULLET 5
			return PlayerPrefs.GetInt("GUN5_BULLET5");
		case 152:                                                           //	GUN5 BULLET 6
			return PlayerPrefs.GetInt("GUN5_BULLET6");
		case 153:                                                           //	GUN5 BULLET 7
			return PlayerPrefs.GetInt("GUN5_BULLET7");
		case 154:                                                           //	GUN5 BULLET 8
			return PlayerPrefs.GetInt("GUN5_BULLET8");
		case 155:                                                           //	GUN5 BULLET 9
			return PlayerPrefs.GetInt("GUN5_BULLET9");
		case 156:                                                           //	GUN5 BULLET 10
			return PlayerPrefs.GetInt("GUN5_BULLET10");
		case 157:                                                           //	GUN5 BULLET 11
			return PlayerPrefs.GetInt("GUN5_BULLET11");
		case 158:                                                           //	GUN5 BULLET 12
			return PlayerPrefs.GetInt("GUN5_BULLET12");
			
		// Non-gun ids 159 to 194 read keys named exactly as their enum members.
		case 159:                                                           //	ACCESSORY1_TIMER   
			 return	PlayerPrefs.GetInt("ACCESSORY1_TIMER");                  
		case 160:                                                           //	ACCESSORY2_TIMER   
			return PlayerPrefs.GetInt("ACCESSORY2_TIMER");                  
		case 161:                                                           //	ACCESSORY3_TIMER   
			 return	PlayerPrefs.GetInt("ACCESSORY3_TIMER");                  
			
		case 162:                                                           //	STANCE1_TIMER
			return PlayerPrefs.GetInt("STANCE1_TIMER");                   
		case 163:                                                           //	STANCE2_TIMER
			return PlayerPrefs.GetInt("STANCE2_TIMER");                   
		case 164:                                                           //	STANCE3_TIMER
			return PlayerPrefs.GetInt("STANCE3_TIMER");                   
			
		case 165:                                                           //	HELMET1_TIMER
			 return	PlayerPrefs.GetInt("HELMET1_TIMER");                     
		case 166:                                                           //	HELMET2_TIMER
			 return	PlayerPrefs.GetInt("HELMET2_TIMER");                     
		case 167:                                                           //	HELMET3_TIMER
			return PlayerPrefs.GetInt("HELMET3_TIMER");                    
		case 168:                                                           //	HELMET4_TIMER
			return PlayerPrefs.GetInt("HELMET4_TIMER");                    
		case 169:                                                           //	HELMET5_TIMER
			return PlayerPrefs.GetInt("HELMET5_TIMER");                    
		case 170:                                                           //	HELMET6_TIMER
			return PlayerPrefs.GetInt("HELMET6_TIMER");                    
		case 171:                                                           //	HELMET7_TIMER
			return PlayerPrefs.GetInt("HELMET7_TIMER");                    
		case 172:                                                           //	HELMET8_TIMER
			return PlayerPrefs.GetInt("HELMET8_TIMER");                    
		case 173:                                                           //	HELMET9_TIMER
			return PlayerPrefs.GetInt("HELMET9_TIMER");                    
		case 174:                                                           //	HELMET10_TIMER
			 return	PlayerPrefs.GetInt("HELMET10_TIMER");                    
			
		case 175:                                                           //	PACK1_TIMER
			return PlayerPrefs.GetInt("PACK1_TIMER");                     
		case 176:                                                           //	PACK2_TIMER
			return PlayerPrefs.GetInt("PACK2_TIMER");                     
		case 177:                                                           //	PACK3_TIMER
			return PlayerPrefs.GetInt("PACK3_TIMER");                     
		case 178:                                                           //	PACK4_TIMER
			return PlayerPrefs.GetInt("PACK4_TIMER");                     
		case 179:                                                           //	PACK5_TIMER
			return PlayerPrefs.GetInt("PACK5_TIMER");                     
		case 180:                                                           //	PACK6_TIMER
			return PlayerPrefs.GetInt("PACK6_TIMER");                     
		case 181:                                                           //	PACK7_TIMER
			 return	PlayerPrefs.GetInt("PACK7_TIMER");                       
		case 182:                                                           //	PACK8_TIMER
			 return	PlayerPrefs.GetInt("PACK8_TIMER");                       
		case 183:                                                           //	PACK9_TIMER
			 return	PlayerPrefs.GetInt("PACK9_TIMER");                       
		case 184:                                                           //	PACK10_TIMER
			return PlayerPrefs.GetInt("PACK10_TIMER");                    
			
		case 185:                                                           //	KNEE1_TIMER
			 return	PlayerPrefs.GetInt("KNEE1_TIMER");                       
		case 186:                                                           //	KNEE2_TIMER
			 return	PlayerPrefs.GetInt("KNEE2_TIMER");                       
		case 187:                                                           //	KNEE3_TIMER
			 return	PlayerPrefs.GetInt("KNEE3_TIMER");                       
		case 188:                                                           //	KNEE4_TIMER
			return PlayerPrefs.GetInt("KNEE4_TIMER");                     
		case 189:                                                           //	KNEE5_TIMER
			return PlayerPrefs.GetInt("KNEE5_TIMER");                     
		case 190:                                                           //	KNEE6_TIMER
			 return	PlayerPrefs.GetInt("KNEE6_TIMER");                       
		case 191:                                                           //	KNEE7_TIMER
			return PlayerPrefs.GetInt("KNEE7_TIMER");                     
		case 192:                                                           //	KNEE8_TIMER
			return PlayerPrefs.GetInt("KNEE8_TIMER");                     
		case 193:                                                           //	KNEE9_TIMER
			return PlayerPrefs.GetInt("KNEE9_TIMER");                     
		case 194:                                                           //	KNEE10_TIMER
			 return	PlayerPrefs.GetInt("KNEE10_TIMER");                      
		}
		// Reached for any id without a case, including negatives and values of 195 or more. It
		// gives the same 0 as an upgrade not yet completed.
		return 0;
	}

	/// <summary>
	/// Sets an upgrade's status key to 2. Because 2 differs from the initial 0,
	/// getUpgradeNotificationStatus can tell a notice that was shown and then reset apart from one
	/// never shown. A later completion of the same id sets it back to 1 through
	/// showNotificationsAndSet. Ids without a case change nothing.
	/// </summary>
	public static void resetUpgradeNotification(int upgradeID)
	{
		switch(upgradeID)
		{
		// Same case numbers and keys as the other two switches; only the value written differs.
		case 0:                                                             //  GUN1 SCOPE 1
			PlayerPrefs.SetInt("GUN1_SCOPE1",2);
			break;
		case 1:                                                             //	GUN1 SCOPE 2
			PlayerPrefs.SetInt("GUN1_SCOPE2",2);
			break;
		case 2:                                                             //	GUN1 SCOPE 3
			PlayerPrefs.SetInt("GUN1_SCOPE3",2);
			break;
		case 3:                                                             //	GUN2 SCOPE 1
			PlayerPrefs.SetInt("GUN2_SCOPE1",2);
			break;
		case 4:                                                             //	GUN2 SCOPE 2
			PlayerPrefs.SetInt("GUN2_SCOPE2",2);
			break;
		case 5:                                                             //	GUN2 SCOPE 3
			PlayerPrefs.SetInt("GUN2_SCOPE3",2);
			break;
		case 6:                                                             //	GUN2 SCOPE 4
			PlayerPrefs.SetInt("GUN2_SCOPE4",2);
			break;
		case 7:                                                             //	GUN2 SCOPE 5
			PlayerPrefs.SetInt("GUN2_SCOPE5",2);
			break;
		case 8:                                                             //	GUN3 SCOPE 1
			PlayerPrefs.SetInt("GUN3_SCOPE1",2);
			break;
		case 9:                                                             //	GUN3 SCOPE 2
			PlayerPrefs.SetInt("GUN3_SCOPE2",2);
			break;
		case 10:                                                            //	GUN3 SCOPE 3
			PlayerPrefs.SetInt("GUN3_SCOPE3",2);
			break;
		case 11:                                                            //	GUN3 SCOPE 4
			PlayerPrefs.SetInt("GUN3_SCOPE4",2);
			break;
		case 12:                                                            //	GUN3 SCOPE 5
			PlayerPrefs.SetInt("GUN3_SCOPE5",2);
			break;
		case 13:                                                            //	GUN3 SCOPE 6
			PlayerPrefs.SetInt("GUN3_SCOPE6",2);
			break;
		case 14:                                                            //	GUN3 SCOPE 7
			PlayerPrefs.SetInt("GUN3_SCOPE7",2);
			break;
		case 15:                                                            //	GUN4 SCOPE 1
			PlayerPrefs.SetInt("GUN4_SCOPE1",2);
			break;
		case 16:                                                            //	GUN4 SCOPE 2
			PlayerPrefs.SetInt("GUN4_SCOPE2",2);
			break;
		case 17:                                                            //	GUN4 SCOPE 3
			PlayerPrefs.SetInt("GUN4_SCOPE3",2);
			break;
		case 18:                                                            //	GUN4 SCOPE 4
			PlayerPrefs.SetInt("GUN4_SCOPE4",2);
			break;
		case 19:                                                            //	GUN4 SCOPE 5
			PlayerPrefs.SetInt("GUN4_SCOPE5",2);
			break;
		case 20:                                                            //	GUN4 SCOPE 6
			PlayerPrefs.SetInt("GUN4_SCOPE6",2);
			break;
		case 21:                                                            //	GUN4 SCOPE 7
			PlayerPrefs.SetInt("GUN4_SCOPE7",2);
			break;
		case 22:                                                            //	GUN4 SCOPE 8
			PlayerPrefs.SetInt("GUN4_SCOPE8",2);
			break;
		case 23:                                                            //	GUN4 SCOPE 9
			PlayerPrefs.SetInt("GUN4_SCOPE9",2);
			break;
		case 24:                                                            //	GUN5 SCOPE 1
			PlayerPrefs.SetInt("GUN5_SCOPE1",2);
			break;
		case 25:                                                            //	GUN5 SCOPE 2
			PlayerPrefs.SetInt("GUN5_SCOPE2",2);
			break;
		case 26:                                                            //	GUN5 SCOPE 3
			PlayerPrefs.SetInt("GUN5_SCOPE3",2);
			break;
		case 27:                                                            //	GUN5 SCOPE 4
			PlayerPrefs.SetInt("GUN5_SCOPE4",2);
			break;
		case 28:                                                            //	GUN5 SCOPE 5
			PlayerPrefs.SetInt("GUN5_SCOPE5",2);
			break;
		case 29:                                                            //	GUN5 SCOPE 6
			PlayerPrefs.SetInt("GUN5_SCOPE6",2);
			break;
		case 30:                                                            //	GUN5 SCOPE 7
			PlayerPrefs.SetInt("GUN5_SCOPE7",2);
			break;
		case 31:                                                            //	GUN5 SCOPE 8
			PlayerPrefs.SetInt("GUN5_SCOPE8",2);
			break;
		case 32:                                                            //	GUN5 SCOPE 9
			PlayerPrefs.SetInt("GUN5_SCOPE9",2);
			break;
		case 33:                                                            //	GUN5 SCOPE 10
			PlayerPrefs.SetInt("GUN5_SCOPE10",2);
			break;
		case 34:                                                            //	GUN5 SCOPE 11
			PlayerPrefs.SetInt("GUN5_SCOPE11",2);
			break;
		case 35:                                                            //	GUN5 SCOPE 12
			PlayerPrefs.SetInt("GUN5_SCOPE12",2);
			break;
			
		// Barrels, ids 36 to 71.
		case 36:                                                            //	GUN1 BARREL 1
			PlayerPrefs.SetInt("GUN1_BARREL1",2);
			break;
		case 37:                                                            //	GUN1 BARREL 2
			PlayerPrefs.SetInt("GUN1_BARREL2",2);
			break;
		case 38:                                                            //	GUN1 BARREL 3
			PlayerPrefs.SetInt("GUN1_BARREL3",2);
			break;
			
		case 39:                                                            //	GUN2 BARREL 1
			PlayerPrefs.SetInt("GUN2_BARREL1",2);
			break;
		case 40:                                                            //	GUN2 BARREL 2
			PlayerPrefs.SetInt("GUN2_BARREL2",2);
			break;
		case 41:                                                            //	GUN2 BARREL 3
			PlayerPrefs.SetInt("GUN2_BARREL3",2);
			break;
		case 42:                                                            //	GUN2 BARREL 4
			PlayerPrefs.SetInt("GUN2_BARREL4",2);
			break;
		case 43:                                                            //	GUN2 BARREL 5
			PlayerPrefs.SetInt("GUN2_BARREL5",2);
			break;
			
		case 44:                                                            //	GUN3 BARREL 1
			PlayerPrefs.SetInt("GUN3_BARREL1",2);
			break;
		case 45:                                                            //	GUN3 BARREL 2
			PlayerPrefs.SetInt("GUN3_BARREL2",2);
			break;
		case 46:                                                            //	GUN3 BARREL 3
			PlayerPrefs.SetInt("GUN3_BARREL3",2);
			break;
		case 47:                                                            //	GUN3 BARREL 4
			PlayerPrefs.SetInt("GUN3_BARREL4",2);
			break;
		case 48:                                                            //	GUN3 BARREL 5
			PlayerPrefs.SetInt("GUN3_BARREL5",2);
			break;
		case 49:                                                            //	GUN3 BARREL 6
			PlayerPrefs.SetInt("GUN3_BARREL6",2);
			break;
		case 50:                                                            //	GUN3 BARREL 7
			PlayerPrefs.SetInt("GUN3_BARREL7",2);
			break;
			
		case 51:                                                            //	GUN4 BARREL 1
			PlayerPrefs.SetInt("GUN4_BARREL1",2);
			break;
		case 52:                                                            //	GUN4 BARREL 2
			PlayerPrefs.SetInt("GUN4_BARREL2",2);
			break;
		case 53:                                                            //	GUN4 BARREL 3
			PlayerPrefs.SetInt("GUN4_BARREL3",2);
			break;
		case 54:                                                            //	GUN4 BARREL 4
			PlayerPrefs.SetInt("GUN4_BARREL4",2);
			break;
		case 55:                                                            //	GUN4 BARREL 5
			PlayerPrefs.SetInt("GUN4_BARREL5",2);
			break;
		case 56:                                                            //	GUN4 BARREL 6
			PlayerPrefs.SetInt("GUN4_BARREL6",2);
			break;
		case 57:                                                            //	GUN4 BARREL 7
			PlayerPrefs.SetInt("GUN4_BARREL7",2);
			break;
		case 58:                                                            //	GUN4 BARREL 8
			PlayerPrefs.SetInt("GUN4_BARREL8",2);
			break;
		case 59:                                                            //	GUN4 BARREL 9
			PlayerPrefs.SetInt("GUN4_BARREL9",2);
			break;
			
		case 60:                                                            //	GUN5 BARREL 1
			PlayerPrefs.SetInt("GUN5_BARREL1",2);
			break;
		case 61:                                                            //	GUN5 BARREL 2
			PlayerPrefs.SetInt("GUN5_BARREL2",2);
			break;
		case 62:                                                            //	GUN5 BARREL 3
			PlayerPrefs.SetInt("GUN5_BARREL3",2);
			break;
		case 63:                                                            //	GUN5 BARREL 4
			PlayerPrefs.SetInt("GUN5_BARREL4",2);
			break;
		case 64:                                                            //	GUN5 BARREL 5
			PlayerPrefs.SetInt("GUN5_BARREL5",2);
			break;
		case 65:                                                            //	GUN5 BARREL 6
			PlayerPrefs.SetInt("GUN5_BARREL6",2);
			break;
		case 66:                                                            //	GUN5 BARREL 7
			PlayerPrefs.SetInt("GUN5_BARREL7",2);
			break;
		case 67:                                                            //	GUN5 BARREL 8
			PlayerPrefs.SetInt("GUN5_BARREL8",2);
			break;
		case 68:                                                            //	GUN5 BARREL 9
			PlayerPrefs.SetInt("GUN5_BARREL9",2);
			break;
		case 69:                                                            //	GUN5 BARREL 10
			PlayerPrefs.SetInt("GUN5_BARREL10",2);
			break;
		case 70:                                                            //	GUN5 BARREL 11
			PlayerPrefs.SetInt("GUN5_BARREL11",2);
			break;
		case 71:                                                            //	GUN5 BARREL 12
			PlayerPrefs.SetInt("GUN5_BARREL12",2);
			break;
			
			
			// Skins, ids 72 to 80. Ids 81 to 86 have no case and write nothing.
			case 72:                                                            //	GUN1 SKIN 1
			PlayerPrefs.SetInt("GUN1_SKIN1",2);
			break;
		case 73:                                                            //	GUN1 SKIN 2
			PlayerPrefs.SetInt("GUN1_SKIN2",2);
			break;
		case 74:                                                            //	GUN1 SKIN 3
			PlayerPrefs.SetInt("GUN1_SKIN3",2);
			break;
			
		case 75:                                                            //	GUN2 SKIN 1
			PlayerPrefs.SetInt("GUN2_SKIN1",2);
			break;
		case 76:                                                            //	GUN2 SKIN 2
			PlayerPrefs.SetInt("GUN2_SKIN2",2);
			break;
		case 77:                                                            //	GUN2 SKIN 3
			PlayerPrefs.SetInt("GUN2_SKIN3",2);
			break;
			
		case 78:                                                            //	GUN3 SKIN 1
			PlayerPrefs.SetInt("GUN3_SKIN1",2);
			break;
		case 79:                                                            //	GUN3 SKIN 2
			PlayerPrefs.SetInt("GUN3_SKIN2",2);
			break;
		case 80:                                                            //	GUN3 SKIN 3
			PlayerPrefs.SetInt("GUN3_SKIN3",2);
			break;

		
		// Clips, ids 87 to 122.
		case 87:                                                            //	GUN1 CLIP 1
			PlayerPrefs.SetInt("GUN1_CLIP1",2);
			break;
		case 88:                                                            //	GUN1 CLIP 2
			PlayerPrefs.SetInt("GUN1_CLIP2",2);
			break;
		case 89:                                                            //	GUN1 CLIP 3
			PlayerPrefs.SetInt("GUN1_CLIP3",2);
			break;
			
		case 90:                                                            //	GUN2 CLIP 1
			PlayerPrefs.SetInt("GUN2_CLIP1",2);
			break;
		case 91:                                                            //	GUN2 CLIP 2
			PlayerPrefs.SetInt("GUN2_CLIP2",2);
			break;
		case 92:                                                            //	GUN2 CLIP 3
			PlayerPrefs.SetInt("GUN2_CLIP3",2);
			break;
		case 93:                                                            //	GUN2 CLIP 4
			PlayerPrefs.SetInt("GUN2_CLIP4",2);
			break;
		case 94:                                                            //	GUN2 CLIP 5
			PlayerPrefs.SetInt("GUN2_CLIP5",2);
			break;
			
		case 95:                                                            //	GUN3 CLIP 1
			PlayerPrefs.SetInt("GUN3_CLIP1",2);
			break;
		case 96:                                                            //	GUN3 CLIP 2
			PlayerPrefs.SetInt("GUN3_CLIP2",2);
			break;
		case 97:                                                            //	GUN3 CLIP 3
			PlayerPrefs.SetInt("GUN3_CLIP3",2);
			break;
		case 98:                                                            //	GUN3 CLIP 4
			PlayerPrefs.SetInt("GUN3_CLIP4",2);
			break;
		case 99:                                                            //	GUN3 CLIP 5
			PlayerPrefs.SetInt("GUN3_CLIP5",2);
			break;
		case 100:                                                           //	GUN3 CLIP 6
			PlayerPrefs.SetInt("GUN3_CLIP6",2);
			break;
		case 101:                                                           //	GUN3 CLIP 7
			PlayerPrefs.SetInt("GUN3_CLIP7",2);
			break;
			
		case 102:                                                           //	GUN4 CLIP 1
			PlayerPrefs.SetInt("GUN4_CLIP1",2);
			break;
		case 103:                                                           //	GUN4 CLIP 2
			PlayerPrefs.SetInt("GUN4_CLIP2",2);
			break;
		case 104:                                                           //	GUN4 CLIP 3
			PlayerPrefs.SetInt("GUN4_CLIP3",2);
			break;
		case 105:                                                           //	GUN4 CLIP 4
			PlayerPrefs.SetInt("GUN4_CLIP4",2);
			break;
		case 106:                                                           //	GUN4 CLIP 5
			PlayerPrefs.SetInt("GUN4_CLIP5",2);
			break;
		case 107:                                                           //	GUN4 CLIP 6
			PlayerPrefs.SetInt("GUN4_CLIP6",2);
			break;
		case 108:                                                           //	GUN4 CLIP 7
			PlayerPrefs.SetInt("GUN4_CLIP7",2);
			break;
		case 109:                                                           //	GUN4 CLIP 8
			PlayerPrefs.SetInt("GUN4_CLIP8",2);
			break;
		case 110:                                                           //	GUN4 CLIP 9
			PlayerPrefs.SetInt("GUN4_CLIP9",2);
			break;
			
		case 111:                                                           //	GUN5 CLIP 1
			PlayerPrefs.SetInt("GUN5_CLIP1",2);
			break;
		case 112:                                                           //	GUN5 CLIP 2
			PlayerPrefs.SetInt("GUN5_CLIP2",2);
			break;
		case 113:                                                           //	GUN5 CLIP 3
			PlayerPrefs.SetInt("GUN5_CLIP3",2);
			break;
		case 114:                                                           //	GUN5 CLIP 4
			PlayerPrefs.SetInt("GUN5_CLIP4",2);
			break;
		case 115:                                                           //	GUN5 CLIP 5
			PlayerPrefs.SetInt("GUN5_CLIP5",2);
			break;
		case 116:                                                           //	GUN5 CLIP 6
			PlayerPrefs.SetInt("GUN5_CLIP6",2);
			break;
		case 117:                                                           //	GUN5 CLIP 7
			PlayerPrefs.SetInt("GUN5_CLIP7",2);
			break;
		case 118:                                                           //	GUN5 CLIP 8
			PlayerPrefs.SetInt("GUN5_CLIP8",2);
			break;
		case 119:                                                           //	GUN5 CLIP 9
			PlayerPrefs.SetInt("GUN5_CLIP9",2);
			break;
		case 120:                                                           //	GUN5 CLIP 10
			PlayerPrefs.SetInt("GUN5_CLIP10",2);
			break;
		case 121:                                                           //	GUN5 CLIP 11
			PlayerPrefs.SetInt("GUN5_CLIP11",2);
			break;
		case 122:                                                           //	GUN5 CLIP 12
			PlayerPrefs.SetInt("GUN5_CLIP12",2);
			break;
			
		// Bullets, ids 123 to 158.
		case 123:                                                           //	GUN1 BULLET 1
			PlayerPrefs.SetInt("GUN1_BULLET1",2);
			break;
		case 124:                                                           //	GUN1 BULLET 2
			PlayerPrefs.SetInt("GUN1_BULLET2",2);
			break;
		case 125:                                                           //	GUN1 BULLET 3
			PlayerPrefs.SetInt("GUN1_BULLET3",2);
			break;
			
		case 126:                                                           //	GUN2 BULLET 1
			PlayerPrefs.SetInt("GUN2_BULLET1",2);
			break;
		case 127:                                                           //	GUN2 BULLET 2
			PlayerPrefs.SetInt("GUN2_BULLET2",2);
			break;
		case 128:                                                           //	GUN2 BULLET 3
			PlayerPrefs.SetInt("GUN2_BULLET3",2);
			break;
		case 129:                                                           //	GUN2 BULLET 4
			PlayerPrefs.SetInt("GUN2_BULLET4",2);
			break;
		case 130:                                                           //	GUN2 BULLET 5
			PlayerPrefs.SetInt("GUN2_BULLET5",2);
			break;
			
		case 131:                                                           //	GUN3 BULLET 1
			PlayerPrefs.SetInt("GUN3_BULLET1",2);
			break;
		case 132:                                                           //	GUN3 BULLET 2
			PlayerPrefs.SetInt("GUN3_BULLET2",2);
			break;
		case 133:                                                           //	GUN3 BULLET 3
			PlayerPrefs.SetInt("GUN3_BULLET3",2);
			break;
		case 134:                                                           //	GUN3 BULLET 4
			PlayerPrefs.SetInt("GUN3_BULLET4",2);
			break;
		case 135:                                                           //	GUN3 BULLET 5
			PlayerPrefs.SetInt("GUN3_BULLET5",2);
			break;
		case 136:                                                           //	GUN3 BULLET 6
			PlayerPrefs.SetInt("GUN3_BULLET6",2);
			break;
		case 137:                                                           //	GUN3 BULLET 7
			PlayerPrefs.SetInt("GUN3_BULLET7",2);
			break;
			
		case 138:                                                           //	GUN4 BULLET 1
			PlayerPrefs.SetInt("GUN4_BULLET1",2);
			break;
		case 139:                                                           //	GUN4 BULLET 2
			PlayerPrefs.SetInt("GUN4_BULLET2",2);
			break;
		case 140:                                                           //	GUN4 BULLET 3
			PlayerPrefs.SetInt("GUN4_BULLET3",2);
			break;
		case 141:                                                           //	GUN4 BULLET 4
			PlayerPrefs.SetInt("GUN4_BULLET4",2);
			break;
		case 142:                                                           //	GUN4 BULLET 5
			PlayerPrefs.SetInt("GUN4_BULLET5",2);
			break;
		case 143:                                                           //	GUN4 BULLET 6
			PlayerPrefs.SetInt("GUN4_BULLET6",2);
			break;
		case 144:                                                           //	GUN4 BULLET 7
			PlayerPrefs.SetInt("GUN4_BULLET7",2);
			break;
		case 145:                                                           //	GUN4 BULLET 8
			PlayerPrefs.SetInt("GUN4_BULLET8",2);
			break;
		case 146:                                                           //	GUN4 BULLET 9
			PlayerPrefs.SetInt("GUN4_BULLET9",2);
			break;
			
		case 147:                                                           //	GUN5 BULLET 1
			PlayerPrefs.SetInt("GUN5_BULLET1",2);
			break;
		case 148:                                                           //	GUN5 BULLET 2
			PlayerPrefs.SetInt("GUN5_BULLET2",2);
			break;
		case 149:                                                           //	GUN5 BULLET 3
			PlayerPrefs.SetInt("GUN5_BULLET3",2);
			break;
		case 150:                                                           //	GUN5 BULLET 4
			PlayerPrefs.SetInt("GUN5_BULLET4",2);
			break;
		case 151:                                                           //	GUN5 BULLET 5
			PlayerPrefs.SetInt("GUN5_BULLET5",2);
			break;
		case 152:                                                           //	GUN5 BULLET 6
			PlayerPrefs.SetInt("GUN5_BULLET6",2);
			break;
		case 153:                                                           //	GUN5 BULLET 7
			PlayerPrefs.SetInt("GUN5_BULLET7",2);
			break;
		case 154:                                                           //	GUN5 BULLET 8
			PlayerPrefs.SetInt("GUN5_BULLET8",2);
			break;
		case 155:                                                           //	GUN5 BULLET 9
			PlayerPrefs.SetInt("GUN5_BULLET9",2);
			break;
		case 156:                                                           //	GUN5 BULLET 10
			PlayerPrefs.SetInt("GUN5_BULLET10",2);
			break;
		case 157:                                                           //	GUN5 BULLET 11
			PlayerPrefs.SetInt("GUN5_BULLET11",2);
			break;
		case 158:                                                           //	GUN5 BULLET 12
			PlayerPrefs.SetInt("GUN5_BULLET12",2);
			break;
		// Accessories, stances, helmets, packs and knee entries, ids 159 to 194, each writing 2
		// under its enum member name.
		case 159:
			PlayerPrefs.SetInt("ACCESSORY1_TIMER", 2 );                     //	ACCESSORY1_TIMER   
			break;
		case 160:
			PlayerPrefs.SetInt("ACCESSORY2_TIMER", 2 );                     //	ACCESSORY2_TIMER   
			break;
		case 161:
			PlayerPrefs.SetInt("ACCESSORY3_TIMER", 2 );                     //	ACCESSORY3_TIMER   
			break;
			
		case 162:
			PlayerPrefs.SetInt("STANCE1_TIMER", 2 );                      //	STANCE1_TIMER
			break;
		case 163:
			PlayerPrefs.SetInt("STANCE2_TIMER", 2 );                      //	STANCE2_TIMER
			break;
		case 164:
			PlayerPrefs.SetInt("STANCE3_TIMER", 2 );                      //	STANCE3_TIMER
			break;
			
		case 165:
			PlayerPrefs.SetInt("HELMET1_TIMER", 2 );                      //	HELMET1_TIMER
			break;
		case 166:
			PlayerPrefs.SetInt("HELMET2_TIMER", 2 );                      //	HELMET2_TIMER
			break;
		case 167:
			PlayerPrefs.SetInt("HELMET3_TIMER", 2 );                      //	HELMET3_TIMER
			break;
		case 168:
			PlayerPrefs.SetInt("HELMET4_TIMER", 2 );                      //	HELMET4_TIMER
			break;
		case 169:
			PlayerPrefs.SetInt("HELMET5_TIMER", 2 );                      //	HELMET5_TIMER
			break;
		case 170:
			PlayerPrefs.SetInt("HELMET6_TIMER", 2 );                      //	HELMET6_TIMER
			break;
		case 171:
			PlayerPrefs.SetInt("HELMET7_TIMER", 2 );                      //	HELMET7_TIMER
			break;
		case 172:
			PlayerPrefs.SetInt("HELMET8_TIMER", 2 );                      //	HELMET8_TIMER
			break;
		case 173:
			PlayerPrefs.SetInt("HELMET9_TIMER", 2 );                      //	HELMET9_TIMER
			break;
		case 174:
			PlayerPrefs.SetInt("HELMET10_TIMER", 2 );                     //	HELMET10_TIMER
			break;
			
		case 175:
			PlayerPrefs.SetInt("PACK1_TIMER", 2 );                        //	PACK1_TIMER
			break;
		case 176:
			PlayerPrefs.SetInt("PACK2_TIMER", 2 );                        //	PACK2_TIMER
			break;
		case 177:
			PlayerPrefs.SetInt("PACK3_TIMER", 2 );                        //	PACK3_TIMER
			break;
		case 178:
			PlayerPrefs.SetInt("PACK4_TIMER", 2 );                        //	PACK4_TIMER
			break;
		case 179:
			PlayerPrefs.SetInt("PACK5_TIMER", 2 );                        //	PACK5_TIMER
			break;
		case 180:
			PlayerPrefs.SetInt("PACK6_TIMER", 2 );                        //	PACK6_TIMER
			break;
		case 181:
			PlayerPrefs.SetInt("PACK7_TIMER", 2 );                        //	PACK7_TIMER
			break;
		case 182:
			PlayerPrefs.SetInt("PACK8_TIMER", 2 );                        //	PACK8_TIMER
			break;
		case 183:
			PlayerPrefs.SetInt("PACK9_TIMER", 2 );                        //	PACK9_TIMER
			break;
		case 184:
			PlayerPrefs.SetInt("PACK10_TIMER", 2 );                       //	PACK10_TIMER
			break;
			
		case 185:
			PlayerPrefs.SetInt("KNEE1_TIMER", 2 );                       //	KNEE1_TIMER
			break;
		case 186:
			PlayerPrefs.SetInt("KNEE2_TIMER", 2 );                       //	KNEE2_TIMER
			break;
		case 187:
			PlayerPrefs.SetInt("KNEE3_TIMER", 2 );                       //	KNEE3_TIMER
			break;
		case 188:
			PlayerPrefs.SetInt("KNEE4_TIMER", 2 );                       //	KNEE4_TIMER
			break;
		case 189:
			PlayerPrefs.SetInt("KNEE5_TIMER", 2 );                       //	KNEE5_TIMER
			break;
		case 190:
			PlayerPrefs.SetInt("KNEE6_TIMER", 2 );                       //	KNEE6_TIMER
			break;
		case 191:
			PlayerPrefs.SetInt("KNEE7_TIMER", 2 );                       //	KNEE7_TIMER
			break;
		case 192:
			PlayerPrefs.SetInt("KNEE8_TIMER", 2 );                       //	KNEE8_TIMER
			break;
		case 193:
			PlayerPrefs.SetInt("KNEE9_TIMER", 2 );                       //	KNEE9_TIMER
			break;
		// Last case, id 194. The switch has no default branch.
		case 194:
			PlayerPrefs.SetInt("KNEE10_TIMER", 2 );                      //	KNEE10_TIMER
			break;
		}
	}
}
