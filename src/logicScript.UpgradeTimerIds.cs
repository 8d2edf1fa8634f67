/*
 * Maps the upgrade slot and tier picked in the menu to a numeric timer id, buys thermals and pills
 * with gold before a match, runs the settings screen, checks the chosen player name against a word
 * list, and applies stored sound choices to the menu's audio sources. The three PlayerPrefs keys
 * "MusicSoundIsOn", "SFXSoundIsOn" and "VOSoundIsOn" are shared state: Awake and the toggle
 * handlers write them, and the handleLogics methods read them back to set each source's mute flag.
 * A handleLogics method must therefore run after its key is written, never before. Both purchase
 * paths take cash through Main, add to the player's spend statistics, report to analytics, and
 * then refresh the on-screen owned count. The name flow only saves a name when no error popup is
 * left showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

using System.Security.Cryptography;
using Prime31;
using I2.Loc;
public partial class logicScript : MonoBehaviour {

	/// <summary>
	/// Picks a branch by indexOfHit (the menu category), then, for gun-bound categories, by the
	/// equipped gun, then by that category's tier index. Ids form fixed blocks: scope 0-35, barrel
	/// 36-71, skin 72-86, clip 87-122, bullet 123-158, accessories 159-161, stance 162-164, helmet
	/// 165-174, body 175-184, knee 185-194. Inside the scope, barrel, clip and bullet blocks the
	/// guns follow in the order SVD (3 tiers), AS50 (5), DSR50 (7), MS11 (9) and MS200 (12), which
	/// adds up to 36 ids per block. Any category, gun or tier that matches no branch falls through
	/// to the final return.
	/// </summary>
	public int GetCurrentItemSelectedUpgradeTimerId(){

		// Barrel block starts at 36. For example, AS50 at barrel tier 2 skips SVD's 3 ids and
		// returns 36 + 3 + 2 = 41.
		if (indexOfHit == MENU_BARREL) {

			if (Main.GetCurrentEquippedGunId () == Main.GUN_SVD) { 

				if (upgrade_barrelIndex == 0) {				
					return 36;
				} else if (upgrade_barrelIndex == 1) {
					return 37;
				} else if (upgrade_barrelIndex == 2) {
					return 38;
				}

			}

			// AS50 barrel ids start at 39, straight after SVD's three ids (36-38).
			if (Main.GetCurrentEquippedGunId () == Main.GUN_AS50) { 

				if (upgrade_barrelIndex == 0) {
					return 39;
				} else if (upgrade_barrelIndex == 1) {
					return 40;
				} else if (upgrade_barrelIndex == 2) {
					return 41;
				} else if (upgrade_barrelIndex == 3) {
					return 42;
				} else if (upgrade_barrelIndex == 4) {
					return 43;
				}

			}

			// DSR50 barrel ids start at 44, after 3 SVD and 5 AS50 ids.
			if (Main.GetCurrentEquippedGunId () == Main.GUN_DSR50) { 

				if (upgrade_barrelIndex == 0) {
					return 44;
				} else if (upgrade_barrelIndex == 1) {
					return 45;
				} else if (upgrade_barrelIndex == 2) {
					return 46;
				} else if (upgrade_barrelIndex == 3) {
					return 47;
				} else if (upgrade_barrelIndex == 4) {
					return 48;
				} else if (upgrade_barrelIndex == 5) {
					return 49;
				} else if (upgrade_barrelIndex == 6) {
					return 50;
				}

			}

			// MS11 barrel ids start at 51 and run to 59 for tier 8.
			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS11) { 

				if (upgrade_barrelIndex == 0) {
					return 51;
				} else if (upgrade_barrelIndex == 1) {
					return 52;
				} else if (upgrade_barrelIndex == 2) {
					return 53;
				} else if (upgrade_barrelIndex == 3) {
					return 54;
				} else if (upgrade_barrelIndex == 4) {
					return 55;
				} else if (upgrade_barrelIndex == 5) {
					return 56;
				} else if (upgrade_barrelIndex == 6) {
					return 57;
				} else if (upgrade_barrelIndex == 7) {
					return 58;
				} else if (upgrade_barrelIndex == 8) {
					return 59;
				}

			}

			// MS200 has the most tiers (0-11). Tier 11 returns 71, the last id of the barrel
			// block.
			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS200) { 

				if (upgrade_barrelIndex == 0) {
					return 60;
				} else if (upgrade_barrelIndex == 1) {
					return 61;
				} else if (upgrade_barrelIndex == 2) {
					return 62;
				} else if (upgrade_barrelIndex == 3) {
					return 63;
				} else if (upgrade_barrelIndex == 4) {
					return 64;
				} else if (upgrade_barrelIndex == 5) {
					return 65;
				} else if (upgrade_barrelIndex == 6) {
					return 66;
				} else if (upgrade_barrelIndex == 7) {
					return 67;
				} else if (upgrade_barrelIndex == 8) {
					return 68;
				} else if (upgrade_barrelIndex == 9) {
					return 69;
				} else if (upgrade_barrelIndex == 10) {
					return 70;
				}else if (upgrade_barrelIndex == 11) {
					return 71;
				}

			}

		}

		// Scope block starts at 0 and uses the same per-gun layout as barrels. For example, DSR50
		// at scope tier 3 returns 3 + 5 + 3 = 11.
		if (indexOfHit == MENU_SCOPE) {
			if (Main.GetCurrentEquippedGunId () == Main.GUN_SVD) { 

				if (upgrade_scopeIndex == 0) {				
					return 0;
				} else if (upgrade_scopeIndex == 1) {
					return 1;
				} else if (upgrade_scopeIndex == 2) {
					return 2;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_AS50) { 

				if (upgrade_scopeIndex == 0) {
					return 3;
				} else if (upgrade_scopeIndex == 1) {
					return 4;
				} else if (upgrade_scopeIndex == 2) {
					return 5;
				} else if (upgrade_scopeIndex == 3) {
					return 6;
				} else if (upgrade_scopeIndex == 4) {
					return 7;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_DSR50) { 

				if (upgrade_scopeIndex == 0) {
					return 8;
				} else if (upgrade_scopeIndex == 1) {
					return 9;
				} else if (upgrade_scopeIndex == 2) {
					return 10;
				} else if (upgrade_scopeIndex == 3) {
					return 11;
				} else if (upgrade_scopeIndex == 4) {
					return 12;
				} else if (upgrade_scopeIndex == 5) {
					return 13;
				} else if (upgrade_scopeIndex == 6) {
					return 14;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS11) { 

				if (upgrade_scopeIndex == 0) {
					return 15;
				} else if (upgrade_scopeIndex == 1) {
					return 16;
				} else if (upgrade_scopeIndex == 2) {
					return 17;
				} else if (upgrade_scopeIndex == 3) {
					return 18;
				} else if (upgrade_scopeIndex == 4) {
					return 19;
				} else if (upgrade_scopeIndex == 5) {
					return 20;
				} else if (upgrade_scopeIndex == 6) {
					return 21;
				} else if (upgrade_scopeIndex == 7) {
					return 22;
				} else if (upgrade_scopeIndex == 8) {
					return 23;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS200) { 

				if (upgrade_scopeIndex == 0) {
					return 24;
				} else if (upgrade_scopeIndex == 1) {
					return 25;
				} else if (upgrade_scopeIndex == 2) {
					return 26;
				} else if (upgrade_scopeIndex == 3) {
					return 27;
				} else if (upgrade_scopeIndex == 4) {
					return 28;
				} else if (upgrade_scopeIndex == 5) {
					return 29;
				} else if (upgrade_scopeIndex == 6) {
					return 30;
				} else if (upgrade_scopeIndex == 7) {
					return 31;
				} else if (upgrade_scopeIndex == 8) {
					return 32;
				} else if (upgrade_scopeIndex == 9) {
					return 33;
				} else if (upgrade_scopeIndex == 10) {
					return 34;
				}else if (upgrade_scopeIndex == 11) {
					return 35;
				}

			}

		}

		// Clip block starts at 87, right after the skin block, and keeps the same per-gun layout.
		// For example, MS11 at clip tier 0 returns 87 + 3 + 5 + 7 = 102.
		if (indexOfHit == MENU_CLIP) {
			if (Main.GetCurrentEquippedGunId () == Main.GUN_SVD) { 

				if (upgrade_clipIndex == 0) {
					return 87;
				} else if (upgrade_clipIndex == 1) {
					return 88;
				} else if (upgrade_clipIndex == 2) {
					return 89;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_AS50) { 

				if (upgrade_clipIndex == 0) {
					return 90;
				} else if (upgrade_clipIndex == 1) {
					return 91;
				} else if (upgrade_clipIndex == 2) {
					return 92;
				} else if (upgrade_clipIndex == 3) {
					return 93;
				} else if (upgrade_clipIndex == 4) {
					return 94;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_DSR50) { 

				if (upgrade_clipIndex == 0) {
					return 95;
				} else if (upgrade_clipIndex == 1) {
					return 96;
				} else if (upgrade_clipIndex == 2) {
					return 97;
				} else if (upgrade_clipIndex == 3) {
					return 98;
				} else if (upgrade_clipIndex == 4) {
					return 99;
				} else if (upgrade_clipIndex == 5) {
					return 100;
				} else if (upgrade_clipIndex == 6) {
					return 101;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS11) { 

				if (upgrade_clipIndex == 0) {
					return 102;
				} else if (upgrade_clipIndex == 1) {
					return 103;
				} else if (upgrade_clipIndex == 2) {
					return 104;
				} else if (upgrade_clipIndex == 3) {
					return 105;
				} else if (upgrade_clipIndex == 4) {
					return 106;
				} else if (upgrade_clipIndex == 5) {
					return 107;
				} else if (upgrade_clipIndex == 6) {
					return 108;
				} else if (upgrade_clipIndex == 7) {
					return 109;
				} else if (upgrade_clipIndex == 8) {
					return 110;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS200) { 

				if (upgrade_clipIndex == 0) {
					return 111;
				} else if (upgrade_clipIndex == 1) {
					return 112;
				} else if (upgrade_clipIndex == 2) {
					return 113;
				} else if (upgrade_clipIndex == 3) {
					return 114;
				} else if (upgrade_clipIndex == 4) {
					return 115;
				} else if (upgrade_clipIndex == 5) {
					return 116;
				} else if (upgrade_clipIndex == 6) {
					return 117;
				} else if (upgrade_clipIndex == 7) {
					return 118;
				} else if (upgrade_clipIndex == 8) {
					return 119;
				} else if (upgrade_clipIndex == 9) {
					return 120;
				} else if (upgrade_clipIndex == 10) {
					return 121;
				}else if (upgrade_clipIndex == 11) {
					return 122;
				}

			}

		}

		// Bullet block starts at 123, straight after the last clip id (122). For example, MS200 at
		// bullet tier 11 returns 158.
		if (indexOfHit == MENU_BULLET) {
			if (Main.GetCurrentEquippedGunId () == Main.GUN_SVD) { 

				if (upgrade_bulletIndex == 0) {
					return 123;
				} else if (upgrade_bulletIndex == 1) {
					return 124;
				} else if (upgrade_bulletIndex == 2) {
					return 125;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_AS50) { 

				if (upgrade_bulletIndex == 0) {
					return 126;
				} else if (upgrade_bulletIndex == 1) {
					return 127;
				} else if (upgrade_bulletIndex == 2) {
					return 128;
				} else if (upgrade_bulletIndex == 3) {
					return 129;
				} else if (upgrade_bulletIndex == 4) {
					return 130;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_DSR50) { 

				if (upgrade_bulletIndex == 0) {
					return 131;
				} else if (upgrade_bulletIndex == 1) {
					return 132;
				} else if (upgrade_bulletIndex == 2) {
					return 133;
				} else if (upgrade_bulletIndex == 3) {
					return 134;
				} else if (upgrade_bulletIndex == 4) {
					return 135;
				} else if (upgrade_bulletIndex == 5) {
					return 136;
				} else if (upgrade_bulletIndex == 6) {
					return 137;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS11) { 

				if (upgrade_bulletIndex == 0) {
					return 138;
				} else if (upgrade_bulletIndex == 1) {
					return 139;
				} else if (upgrade_bulletIndex == 2) {
					return 140;
				} else if (upgrade_bulletIndex == 3) {
					return 141;
				} else if (upgrade_bulletIndex == 4) {
					return 142;
				} else if (upgrade_bulletIndex == 5) {
					return 143;
				} else if (upgrade_bulletIndex == 6) {
					return 144;
				} else if (upgrade_bulletIndex == 7) {
					return 145;
				} else if (upgrade_bulletIndex == 8) {
					return 146;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS200) { 

				if (upgrade_bulletIndex == 0) {
					return 147;
				} else if (upgrade_bulletIndex == 1) {
					return 148;
				} else if (upgrade_bulletIndex == 2) {
					return 149;
				} else if (upgrade_bulletIndex == 3) {
					return 150;
				} else if (upgrade_bulletIndex == 4) {
					return 151;
				} else if (upgrade_bulletIndex == 5) {
					return 152;
				} else if (upgrade_bulletIndex == 6) {
					return 153;
				} else if (upgrade_bulletIndex == 7) {
					return 154;
				} else if (upgrade_bulletIndex == 8) {
					return 155;
				} else if (upgrade_bulletIndex == 9) {
					return 156;
				} else if (upgrade_bulletIndex == 10) {
					return 157;
				}else if (upgrade_bulletIndex == 11) {
					return 158;
				}

			}

		}

		// Every gun has exactly three skin tiers, so each gun's skin id is 72 + 3 × (its place in
		// the gun order) + tier. For example, MS11 at skin tier 1 gives 72 + 9 + 1 = 82.
		if (indexOfHit == MENU_SKIN) {
			if (Main.GetCurrentEquippedGunId () == Main.GUN_SVD) { 

				if (upgrade_skinIndex == 0) {
					return 72;
				} else if (upgrade_skinIndex == 1) {
					return 73;
				} else if (upgrade_skinIndex == 2) {
					return 74;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_AS50) { 

				if (upgrade_skinIndex == 0) {
					return 75;
				} else if (upgrade_skinIndex == 1) {
					return 76;
				} else if (upgrade_skinIndex == 2) {
					return 77;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_DSR50) { 

				if (upgrade_skinIndex == 0) {
					return 78;
				} else if (upgrade_skinIndex == 1) {
					return 79;
				} else if (upgrade_skinIndex == 2) {
					return 80;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS11) { 

				if (upgrade_skinIndex == 0) {
					return 81;
				} else if (upgrade_skinIndex == 1) {
					return 82;
				} else if (upgrade_skinIndex == 2) {
					return 83;
				}

			}

			if (Main.GetCurrentEquippedGunId () == Main.GUN_MS200) { 

				if (upgrade_skinIndex == 0) {
					return 84;
				} else if (upgrade_skinIndex == 1) {
					return 85;
				} else if (upgrade_skinIndex == 2) {
					return 86;
				}

			}

		}

		// Body ids do not depend on the equipped gun and are keyed by upgrade_packIndex. Tiers 0-9
		// map to 175-184.
		if (indexOfHit == MENU_BODY) {
			
				if (upgrade_packIndex == 0) {
					return 175;
				} else if (upgrade_packIndex == 1) {
					return 176;
				} else if (upgrade_packIndex == 2) {
					return 177;
				} else if (upgrade_packIndex == 3) {
					return 178;
				} else if (upgrade_packIndex == 4) {
					return 179;
				} else if (upgrade_packIndex == 5) {
					return 180;
				} else if (upgrade_packIndex == 6) {
					return 181;
				} else if (upgrade_packIndex == 7) {
					return 182;
				} else if (upgrade_packIndex == 8) {
					return 183;
				} else if (upgrade_packIndex == 9) {
					return 184;
				} 

		}

		// Helmet ids do not depend on the gun; tiers 0-9 map to 165-174.
		if (indexOfHit == MENU_HEAD) {

			if (upgrade_helmetIndex == 0) {
				return 165;
			} else if (upgrade_helmetIndex == 1) {
				return 166;
			} else if (upgrade_helmetIndex == 2) {
				return 167;
			} else if (upgrade_helmetIndex == 3) {
				return 168;
			} else if (upgrade_helmetIndex == 4) {
				return 169;
			} else if (upgrade_helmetIndex == 5) {
				return 170;
			} else if (upgrade_helmetIndex == 6) {
				return 171;
			} else if (upgrade_helmetIndex == 7) {
				return 172;
			} else if (upgrade_helmetIndex == 8) {
				return 173;
			} else if (upgrade_helmetIndex == 9) {
				return 174;
			} 

		}
		
		// Knee ids do not depend on the gun; tiers 0-9 map to 185-194, the highest ids this method
		// returns.
		if (indexOfHit == MENU_KNEE) {

			if (upgrade_kneeIndex == 0) {
				return 185;
			} else if (upgrade_kneeIndex == 1) {
				return 186;
			} else if (upgrade_kneeIndex == 2) {
				return 187;
			} else if (upgrade_kneeIndex == 3) {
				return 188;
			} else if (upgrade_kneeIndex == 4) {
				return 189;
			} else if (upgrade_kneeIndex == 5) {
				return 190;
			} else if (upgrade_kneeIndex == 6) {
				return 191;
			} else if (upgrade_kneeIndex == 7) {
				return 192;
			} else if (upgrade_kneeIndex == 8) {
				return 193;
			} else if (upgrade_kneeIndex == 9) {
				return 194;
			} 

		}
		
		// Accessory tiers 0-2 map to 159-161.
		if (indexOfHit == MENU_ACCESSORIES) {

			if (upgrade_accessoriesIndex == 0) {
				return 159;
			} else if (upgrade_accessoriesIndex == 1) {
				return 160;
			} else if (upgrade_accessoriesIndex == 2) {
				return 161;
			} 

		}

		// Stance tiers 0-2 map to 162-164 for any gun.
		if (indexOfHit == MENU_STANCE) {
			
			if (upgrade_stanceIndex == 0) {
				return 162;
			} else if (upgrade_stanceIndex == 1) {
				return 163;
			} else if (upgrade_stanceIndex == 2) {
				return 164;
			} 

		}

		// Reached when no category, gun or tier branch above matched, for example a barrel tier
		// index of 3 while SVD is equipped.
		return 1;
	}

	/// <summary>
	/// Buys one thermal pack for gold. The cost is cast to int both for the check and for the
	/// deduction. For example, with 50 cash and a cost of 20 the balance becomes 30, and the gold
	/// pop shows -20.
	/// </summary>
	public void handlePregameBuy(){

		if (Main.GetTotalCash() >= (int) Main.thermalCost) {

			// The new balance is worked out before the pop animation starts, but it is only stored
			// afterwards with SetTotalCash.
			int totalCashNow = Main.GetTotalCash();
			totalCashNow -=(int)Main.thermalCost;

			Vector3 startingPos = topBarCurrencyText.transform.position;

			// The pop travels from the thermal label toward the top-bar currency text and carries
			// the negative amount spent.
			feedbackTextPops.triggerGold(thermalVersusText.transform.position, startingPos, -(int)Main.thermalCost);
			Main.SetTotalCash(totalCashNow);

			// The cost counts toward both total premium spend and thermal spend.
			Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium()+(int) Main.thermalCost);
			Main.playerStats.SetTotalExpenditureThermals(Main.playerStats.GetTotalExpenditureThermals()+(int)Main.thermalCost);

			// The shared dictionary is cleared first, so only this transaction's amount is in it
			// when CallToFuseBox runs.
			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Transaction Amount", Main.thermalCost.ToString());
			Main.CallToFuseBox("Purchase Thermals", "Item ID", "Thermal Pack");   

			// One-shot flag: the first in-game purchase after it is set is logged as the next
			// transaction, and then the flag is reset to 0. Later buys skip this logging until
			// something sets it to 1 again.
			if (PlayerPrefs.GetInt("IAPPurchaseActivated")==1) {
				Main.logEventWithParams("Next In-Game Transaction", "Thermal Pack");

				PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
			}

			// Adds thermalIapPackCount units, not one, for each purchase.
			Main.SetTotalThermalOwned(Main.GetTotalThermalOwned()+Main.thermalIapPackCount);

			thermalVersusText.text = ScriptLocalization.Owned_+ ": "+Main.GetTotalThermalOwned().ToString();
			purchase_other_sfx.Play();

		} else {
			// When cash is short nothing is deducted. The popup flag is set before MainBackButton
			// runs, so the flag is already set by the time that call happens.
			Main.logEvent("Insufficient_Cash");
			showPremiumCurrencyPopUpVersusBack = true;
			MainBackButton ();
		}


	}

	/// <summary>
	/// Same flow as the thermal purchase, but for pills. It always uses entry 0 of pillsCostGold
	/// for the price and of pillsIAP for the quantity.
	/// </summary>
	public void handlePregameBuyPills(){

		if (Main.GetTotalCash() >= Main.pillsCostGold[0]) {

			int totalCashNow = Main.GetTotalCash();
			totalCashNow -= Main.pillsCostGold[0];

			Vector3 startingPos = topBarCurrencyText.transform.position;

			feedbackTextPops.triggerGold(pillsVersusText.transform.position, startingPos, -Main.pillsCostGold[0]);
			Main.SetTotalCash(totalCashNow);

			// The pill cost counts toward both premium spend and beta-blocker spend.
			Main.playerStats.SetTotalExpenditurePremium(Main.playerStats.GetTotalExpenditurePremium()+(int) Main.pillsCostGold[0]);
			Main.playerStats.SetTotalExpenditureBetaBlockers(Main.playerStats.GetTotalExpenditureBetaBlockers()+(int) Main.pillsCostGold[0]);

			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Transaction Amount", Main.pillsCostGold[0].ToString());
			// The pack id sent is the pack's pill count followed by " Pack".
			Main.CallToFuseBox("Purchase Beta Blockers", "Pack ID", Main.pillsIAP[0].ToString()+" Pack");  

			if (PlayerPrefs.GetInt("IAPPurchaseActivated")==1) {
				Main.logEventWithParams("Next In-Game Transaction", Main.pillsIAP[0].ToString()+" Pills Pack");

				PlayerPrefs.SetInt("IAPPurchaseActivated", 0);
			}

			// Adds pillsIAP[0] pills to the stored total.
			int totalPillsNow = Main.GetTotalPills ();
			totalPillsNow += Main.pillsIAP [0];

			Main.SetTotalPills (totalPillsNow);

			// The achievement is only queued when no menu achievement is already pending
			// (gotAchvInMenu is 0) and the three-star counter is on the buy-pills step. The major
			// and minor ids are kept in PlayerPrefs next to the pending flag.
			if (PlayerPrefs.GetInt ("gotAchvInMenu") == 0) {
				if (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_BUY_PILLS) {

					PlayerPrefs.SetInt ("gotAchvInMenu", 1);
					PlayerPrefs.SetInt ("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
					PlayerPrefs.SetInt ("menuAchvMinorId", Main.achievements.ACHV_BUY_PILLS);
				}
			}

			// Shows the new owned total after the purchase.
			pillsVersusText.text = ScriptLocalization.Owned_ +" : " + Main.GetTotalPills();     
			purchase_other_sfx.Play();
		} else {
			Main.logEvent("Insufficient_Cash");
			showPremiumCurrencyPopUpVersusBack = true;
			MainBackButton ();
		}


	}

	/// <summary>
	/// Always reports completion; the method has no other path.
	/// </summary>
	bool IsUpgradeTimerActivationComplete(){

		return true;
	}

	/// <summary>
	/// Adds a flat 10000 coins through Main's getter and setter.
	/// </summary>
	public void handleAddCoinsDebug(){

		int totalCoins = Main.GetTotalCoins ();
		totalCoins += 10000;
		Main.SetTotalCoins (totalCoins);

	}

	/// <summary>
	/// Adds a flat 100 cash.
	/// </summary>
	public void handleAddCashDebug(){

		int totalCash = Main.GetTotalCash ();
		totalCash += 100;
		Main.SetTotalCash (totalCash);

	}

	/// <summary>
	/// Hides the play canvas and then fades the settings canvas in. Alpha is set to 0 before the
	/// canvas is activated, so it does not appear at full opacity for a frame.
	/// </summary>
	public void handleSettingsButton(){
		primaryClickSound.Play ();
		playCanvas.gameObject.SetActive (false);
		// Only the first 16 characters of the device identifier are shown.
		identifierText.text = ScriptLocalization.ID + ": " + SystemInfo.deviceUniqueIdentifier.Substring (0, 16);
		settingsCanvas.GetComponent<CanvasGroup> ().alpha = 0;

		// The logout button is only shown while a Facebook session is valid.
		if (FacebookCombo.isSessionValid ()) {
			fbLogoutButton.SetActive (true);
		} else {
			fbLogoutButton.SetActive (false);
		}

		settingsCanvas.gameObject.SetActive (true);

		// Fades alpha from 0 to 1 over 0.25 seconds with ease-in-out.
		LeanTween.value (settingsCanvas.gameObject, 0, 1, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
			settingsCanvas.GetComponent<CanvasGroup> ().alpha = newVal;
		});

	}

	/// <summary>
	/// The click sound is skipped while Main.firstTimeForMenu is true. The pref is written before
	/// handleLogicsMusic because that method reads PlayerPrefs, not Main.MusicsoundIsOn.
	/// </summary>
	public void handleMusicToggle(){
		if(!Main.firstTimeForMenu){
			primaryClickSound.Play ();
		}

		PlayerPrefs.SetInt("MusicSoundIsOn", musicToggle.isOn?1:0);
		Main.MusicsoundIsOn = musicToggle.isOn;
		handleLogicsMusic ();

	}

	/// <summary>
	/// Same order as the music toggle: write the pref, mirror it into Main, then re-apply the mute
	/// flags.
	/// </summary>
	public void handleSFxToggle(){
		if(!Main.firstTimeForMenu){
			primaryClickSound.Play ();
		}

		PlayerPrefs.SetInt("SFXSoundIsOn", sfxToggle.isOn?1:0);
		Main.SFXsoundIsOn = sfxToggle.isOn;
		handleLogicsSFX ();
	}

	/// <summary>
	/// Unlike the music and SFX toggles, this one plays the click sound even on the first menu
	/// visit.
	/// </summary>
	public void handleVOToggle(){
		primaryClickSound.Play ();

		PlayerPrefs.SetInt("VOSoundIsOn", voToggle.isOn?1:0);
		Main.VOsoundIsOn = voToggle.isOn;
		handleLogicsVO ();

	}

	/// <summary>
	/// Fades settings out from full alpha over 0.25 seconds. The play canvas only comes back in the
	/// completion callback, after the settings canvas is deactivated.
	/// </summary>
	public void handleBackAtSettings(){
		if(!Main.firstTimeForMenu){
			primaryClickSound.Play ();
		}

		settingsCanvas.GetComponent<CanvasGroup> ().alpha = 1;
		settingsCanvas.gameObject.SetActive (true);

		LeanTween.value (settingsCanvas.gameObject, 1, 0, 0.25f).setEase (LeanTweenType.easeInOutQuad).setOnUpdate ((float newVal) => {
			settingsCanvas.GetComponent<CanvasGroup> ().alpha = newVal;
		}).setOnComplete (() => {
			settingsCanvas.gameObject.SetActive (false);
			playCanvas.gameObject.SetActive (true);
		});
	}

	public void handleBackAtFBPopup(){

		primaryClickSound.Play ();
		fbLogoutPopup.gameObject.SetActive (false);
		
	}

	public void handleNameEntryPopup(){
		popupErrorForNameEntry.SetActive (false);
	}

	/// <summary>
	/// The name being checked is the typed text when it is longer than one character, and the
	/// placeholder text otherwise. Each check below sets the error popup and none clears it, except
	/// the exact-name case further down. The name is saved only if the popup is still hidden at the
	/// end.
	/// </summary>
	public void handleNameEntry(){
        primaryClickSound.Play();
        foreach (XMLParse.XMLTag languageTNode in languageTag)
        {
            // Attribute values keep their quote characters, so the language code is compared with
            // the quoted form of en.
            if (languageTNode.attributeValue("code").Equals("\"en\""))
            {

                List<XMLParse.XMLTag> wordTag = languageTNode.allInside("word");
                foreach (XMLParse.XMLTag xml in wordTag)
                {

                    // Words marked full="true" only match the whole name, ignoring case. A match
                    // also blanks the offending text.
                    if (xml.attributeValue("full").Equals("\"true\""))
                    {
                        // One character or fewer counts as no typed name, so the placeholder is
                        // checked instead. For example, an empty field checks the placeholder.
                        if (nameEntryText.text.Length > 1)
                        {
                            if (nameEntryText.text.ToLower().Equals(xml.content.ToLower()))
                            {
                                popupErrorForNameEntry.SetActive(true);
                                nameEntryText.text = string.Empty;

                            }
                        }
                        else
                        {
                            if (placeholderText.text.ToLower().Equals(xml.content.ToLower()))
                            {
                                popupErrorForNameEntry.SetActive(true);
                                placeholderText.text = string.Empty;
                            }
                        }

                    }
                    else if (xml.attributeValue("full").Equals("\"false\""))
                    {
                        // Words marked full="false" match anywhere inside the name. They raise the
                        // error but leave the text in place.
                        if (nameEntryText.text.Length > 1)
                        {
                            if (nameEntryText.text.ToLower().Contains(xml.content.ToLower()))
                            {
                                popupErrorForNameEntry.SetActive(true);
                            }
                        }
                        else
                        {
                            if (placeholderText.text.ToLower().Contains(xml.content.ToLower()))
                            {
                                popupErrorForNameEntry.SetActive(true);
                            }
                        }
                    }
                }
            }
        }

		// Names over 10 characters raise the error. For example, an 11-letter name is rejected
		// even if no listed word matched.
		if (nameEntryText.text.Length > 1) {
			if (nameEntryText.text.Length > 10) {
				popupErrorForNameEntry.SetActive (true);
			}

			// An exact match of this one name clears any error set above. Because it is exactly 10
			// characters it also passes the length rule, so it is accepted even when a
			// partial-match word flagged it.
			if (nameEntryText.text.ToLower ().Equals ("scunthorpe")) {
				popupErrorForNameEntry.SetActive (false);
			}

		} else {
			if (placeholderText.text.Length > 10) {
				popupErrorForNameEntry.SetActive (true);
			}

			if (placeholderText.text.ToLower ().Equals ("scunthorpe")) {
				popupErrorForNameEntry.SetActive (false);
			}
		}

		// The name is only committed when no check left the error popup active.
		if (!popupErrorForNameEntry.activeSelf) {
			if (nameEntryText.text.Length > 1) {
				Main.playerName = nameEntryText.text;
			} else {
				Main.playerName = placeholderText.text;
			}

			// The name is stored in PlayerPrefs before scores are refreshed, the entry canvas is
			// closed, and the profile is saved for restore.
			PlayerPrefs.SetString ("PlayerName", Main.playerName);
			mainScriptRef.GetComponent<Main>().updateScores();
			nameEntryCanvas.gameObject.SetActive (false);

			restoreNotAvailable ();
			mainScriptRef.saveProfileForRestore ();

			Debug.Log ("Daily Bonus :" + Main.bonusClaimed);


		}
	}

	/// <summary>
	/// On a first start the keys are not set yet (Main.Start, which sets them, runs after this
	/// Awake), so the same defaults are set here: all three on.
	/// </summary>
	private void Awake(){

		// Only the music key is tested. If it already exists, the other two keys are left as they
		// are, and a missing one reads as 0 (off) through GetInt's default.
		if (!PlayerPrefs.HasKey ("MusicSoundIsOn")) {
			PlayerPrefs.SetInt ("MusicSoundIsOn", 1);
			PlayerPrefs.SetInt ("SFXSoundIsOn", 1);
			PlayerPrefs.SetInt ("VOSoundIsOn", 1);
		}

		// The UI toggles are set to match the stored prefs, so the switches show the saved state.
		sfxToggle.isOn = PlayerPrefs.GetInt ("SFXSoundIsOn") == 1 ? true : false;
		musicToggle.isOn = PlayerPrefs.GetInt ("MusicSoundIsOn") == 1 ? true : false;
		voToggle.isOn = PlayerPrefs.GetInt ("VOSoundIsOn") == 1 ? true : false;

		// Main's flags mirror the same prefs, so other code can read them without going to
		// PlayerPrefs.
		Main.SFXsoundIsOn = PlayerPrefs.GetInt ("SFXSoundIsOn") == 1 ? true : false;
		Main.MusicsoundIsOn = PlayerPrefs.GetInt ("MusicSoundIsOn") == 1 ? true : false;
		Main.VOsoundIsOn = PlayerPrefs.GetInt ("VOSoundIsOn") == 1 ? true : false;


		// Applies the mute state to every menu audio source once at start.
		handleLogicsSFX ();
		handleLogicsMusic ();
		handleLogicsVO ();

	}

	/// <summary>
	/// Mutes every menu sound-effect source unless the stored SFX pref is exactly 1. It reads
	/// PlayerPrefs, so callers must write the pref first.
	/// </summary>
	public void handleLogicsSFX(){

		bool on = PlayerPrefs.GetInt ("SFXSoundIsOn") == 1;

		purchase_sfx.mute = !on;
		purchase_other_sfx.mute = !on;
		gunSelecSound.mute = !on;
		menuSweepSound.mute = !on;
		primaryClickSound.mute = !on;
		secondClickSound.mute = !on;
		fireSound.mute = !on;

	}

	/// <summary>
	/// Mutes the menu and start-impact music unless the stored music pref is exactly 1.
	/// </summary>
	public void handleLogicsMusic(){

		bool on = PlayerPrefs.GetInt ("MusicSoundIsOn") == 1;

		menuMusic.mute = !on;
		startImpactMusic.mute = !on;

	}

	/// <summary>
	/// Mutes the welcome, matchmaking and tip voice sources unless the stored voice pref is exactly
	/// 1.
	/// </summary>
	public void handleLogicsVO(){

		bool on = PlayerPrefs.GetInt ("VOSoundIsOn") == 1;

		welcome_sfx.mute = !on;
		matchmaking_sfx.mute = !on;
		tip_sfx.mute = !on;
	}

}
