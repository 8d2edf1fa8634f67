// The menu's shop pages, pressed as a user does: the armory (rifles), the rifle part upgrades with
// their timers, and the gear page (armour, accessories, stance and skin rentals). Each test states a
// returning player's profile through the prefs, then opens the menu as it opens after a match.
using System;
using UnityEngine;
using Player;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test writes a profile into a fresh prefs folder, then opens the menu on that folder one
	/// or more times, driving the pages through logicScript handlers and reading the results back
	/// from the UI texts, Main's statics and PlayerPrefs.
	/// </summary>
	public class MenuShopTests
	{
		/// <summary>
		/// Timer indices taken from the enum; they index UpgradeTimers' arrays and also form pref
		/// keys such as "UTO_TimeDateInfo" + Scope1.
		/// </summary>
		const int Barrel1 = (int)UpgradeTimers.UpgradeTimerEnums.GUN1_BARREL1;
		const int Scope1 = (int)UpgradeTimers.UpgradeTimerEnums.GUN1_SCOPE1;

		/// <summary>A first start, then the profile of a returning player who finished the tutorial.</summary>
		static string Profile(int coins, int cash, int rank)
		{
			// The values are written inside a running session, and that session quits before the
			// folder is returned, so the later Harness.Menu session reads them from the folder.
			string prefs = Harness.NewPrefsDir();
			using (Session s = Harness.Start("Start", prefs))
			{
				s.Run("wait 1");
				Main.SetTotalCoins(coins);
				Main.SetTotalCash(cash);
				PlayerPrefs.SetInt("levelNumber", rank);
				PlayerPrefs.SetInt("tutorialOn", 1);
				PlayerPrefs.SetString("PlayerName", "Tester");
				s.Quit();
			}
			return prefs;
		}

		/// <summary>
		/// Calls the handler by name as a button press would, then lets two frames run by default
		/// so the UI has updated before the caller asserts; callers pass a wait where a page needs
		/// longer to open or close.
		/// </summary>
		static void Press(Session s, string handler, string after = "frames 2")
		{
			s.Run("call logicScript logicScript." + handler);
			s.Run(after);
		}

		static logicScript Logic()
		{
			return GameObject.Find("logicScript").GetComponent<logicScript>();
		}

		/// <summary>As a returning player finds it: the stored start time lies that far back.</summary>
		static void StartedAgo(string key, TimeSpan ago)
		{
			// Backdates the stored start time so the next session on the folder finds it that far
			// in the past; Save flushes it to the folder before that session starts.
			PlayerPrefs.SetString(key, DateTime.UtcNow.Subtract(ago).ToString());
			PlayerPrefs.Save();
		}

		[Fact]
		public void ArmoryBuysAnUnlockedAffordableRifleRefusesTheOthersAndEquips()
		{
			// 12000 coins, 100 cash and rank 5 make the Scott SX affordable, the Marksman too dear
			// in cash, and the Weidmann rank-locked.
			string prefs = Profile(12000, 100, 5);
			using (Session s = Harness.Menu(prefs))
			{
				Press(s, "handleMainArmoryButton", "wait 1");
				logicScript m = Logic();
				// The armory opens on the rifle already equipped.
				Assert.Equal("Equipped", m.rifleBarStateCostText.text);

				// The Weidmann needs rank 8: locked, its buy button disabled, the lock notice up.
				Press(s, "handleGunWMButton");
				Assert.Equal("LOCKED", m.rifleBarStateCostText.text);
				Assert.False(m.rifleBarCostButton.GetComponent<UnityEngine.UI.Button>().interactable);
				Assert.Matches("^Rank up to [^ ].*[^ ] to unlock this gun$", m.gunLockCanvas.contentText.GetComponent<UnityEngine.UI.Text>().text);

				// The Marksman (rank 5) costs more cash than the player has: the cash store opens.
				Press(s, "handleGunMMButton");
				Press(s, "handleBuyGunButton");
				Assert.True(m.inappCanvas.enabled);
				// The refused buy leaves both ownership and cash untouched.
				Assert.Equal(0, PlayerPrefs.GetInt("GunsOwned2"));
				Assert.Equal(100, Main.GetTotalCash());
				Press(s, "closeInAppPage", "wait 1.2");

				// The Scott SX (rank 2) for 10000 coins: bought and equipped.
				Press(s, "handleGunScottSXButton");
				Press(s, "handleBuyGunButton");
				// 12000 - 10000 = 2000 coins left.
				Assert.Equal(2000, Main.GetTotalCoins());
				Assert.Equal(1, PlayerPrefs.GetInt("GunsOwned1"));
				// The owned and equipped ids agree: index 1 is the Scott SX, and index 0, asserted
				// below, is the Ace Point.
				Assert.Equal(1, PlayerPrefs.GetInt("currentEquippedGunId"));
				Assert.Equal("Equipped", m.rifleBarStateCostText.text);

				// Back to the Ace Point, owned: Select equips it.
				Press(s, "handleGunSVDButton");
				Assert.Equal("Select", m.rifleBarStateCostText.text);
				Press(s, "handleBuyGunButton");
				Assert.Equal(0, PlayerPrefs.GetInt("currentEquippedGunId"));
				Assert.Equal("Equipped", m.rifleBarStateCostText.text);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void PartUpgradeChargesStartsItsTimerRefusesASecondAndFinishesForCash()
		{
			// 1000 coins and 10 cash at rank 0: enough for a 250-coin part upgrade and for one
			// instant finish.
			string prefs = Profile(1000, 10, 0);
			using (Session s = Harness.Menu(prefs))
			{
				Press(s, "handleMainUpgradesButton", "wait 1");
				Press(s, "handleUpgradeOnSoldierBarrel");
				logicScript m = Logic();
				Assert.Equal("250", m.rightPanelCostText.text);
				Assert.Equal("100", m.powerNewUIVal.text);

				Press(s, "handleRightPanelBuyItemClick");
				// 1000 - 250 = 750, and the barrel's timer is now running.
				Assert.Equal(750, Main.GetTotalCoins());
				Assert.Equal(1, UpgradeTimers.IsUpgradeActivationOn(Barrel1));
				Assert.StartsWith("00:00:", m.rightPanelTimerText.text);

				// A second upgrade while the barrel runs: refused with the notice.
				s.Run("wait 1.2");
				Press(s, "handleUpgradeOnSoldierScope");
				Press(s, "handleRightPanelBuyItemClick");
				Assert.Equal("Upgrade in progress - Ace Point: Barrel 1", UpgradeNotifications.getInstance().notificationText.text);
				// The refusal charges nothing and starts no scope timer.
				Assert.Equal(750, Main.GetTotalCoins());
				Assert.Equal(0, UpgradeTimers.IsUpgradeActivationOn(Scope1));

				// The running barrel finished at once for cash: owned, saved, the bar higher.
				s.Run("wait 1.2");
				Press(s, "handleUpgradeOnSoldierBarrel");
				// While its timer runs, the part's button turns into the instant finish, priced in
				// cash from PremiumCurrencyData.
				Assert.Equal("Instant", m.rightPanelPurchaseText.text);
				Press(s, "handleRightPanelBuyItemClick", "frames 3");
				// For example, with a premium price of 4 this would leave 10 - 4 = 6 cash.
				Assert.Equal(10 - UpgradeTimers.PremiumCurrencyData[Barrel1], Main.GetTotalCash());
				Assert.Equal(1, Main.GunsOwnedData[Main.GUN_AP, Main.BARREL, 0]);
				Assert.Equal(1, PlayerPrefs.GetInt("Gun0BarrelUpgrade0"));
				Assert.Equal("110", m.powerNewUIVal.text);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void PartUpgradeEndsWhileAwayAndItsMarkerShowsAtTheNextStart()
		{
			string prefs = Profile(1000, 10, 0);
			using (Session s = Harness.Menu(prefs))
			{
				Press(s, "handleMainUpgradesButton", "wait 1");
				Press(s, "handleUpgradeOnSoldierScope");
				Press(s, "handleRightPanelBuyItemClick");
				Assert.Equal(1, UpgradeTimers.IsUpgradeActivationOn(Scope1));
				s.Quit();
			}
			// Backdated by the scope timer's full length plus 60 seconds, so the timer ended a
			// minute before the next start.
			StartedAgo("UTO_TimeDateInfo" + Scope1, TimeSpan.FromSeconds(UpgradeTimers.TimeDateData[Scope1] + 60));
			using (Session s = Harness.Menu(prefs))
			{
				// This start only marks the timer complete; ownership stays 0 until the part is
				// opened in the third session.
				Assert.Equal(1, UpgradeTimers.IsUpgradeActivationComplete(Scope1));
				Assert.Equal(1, PlayerPrefs.GetInt("GUN1_SCOPE1"));
				s.Quit();
			}
			using (Session s = Harness.Menu(prefs))
			{
				logicScript m = Logic();
				// The pending delivery shows both on the scope item and on the main page.
				Assert.True(m.scopeNotification.activeSelf);
				Assert.True(m.mainPageUpgradeNotification.activeSelf);
				Assert.Equal(0, Main.GunsOwnedData[Main.GUN_AP, Main.SCOPE, 0]);

				// Opening the scope delivers it.
				Press(s, "handleMainUpgradesButton", "wait 1");
				Press(s, "handleUpgradeOnSoldierScope", "frames 3");
				Assert.Equal(1, Main.GunsOwnedData[Main.GUN_AP, Main.SCOPE, 0]);
				Assert.Equal(1, PlayerPrefs.GetInt("Gun0ScopeUpgrade0"));
				Assert.False(m.scopeNotification.activeSelf);
				// 750 means the scope took 250 of the 1000 coins when it started, and its delivery
				// charged nothing more.
				Assert.Equal(750, Main.GetTotalCoins());
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void GearArmourAndAccessoriesAreBoughtTierAfterTier()
		{
			// 20000 coins and 500 cash cover both helmet tiers, both accessory buys and their four
			// instant finishes.
			string prefs = Profile(20000, 500, 4);
			using (Session s = Harness.Menu(prefs))
			{
				Press(s, "handleMainGearButton", "wait 1");
				Press(s, "handleUpgradeOnSoldierHelmet");
				logicScript m = Logic();
				Assert.Equal("400", m.rightPanelCostText.text);
				Assert.Equal("100", m.healthNewUIVal.text);
				int cash = 500;
				// Two helmet tiers, each charged in coins, then finished for cash.
				for (int tier = 0; tier < 2; tier++)
				{
					// Tier 0 uses HELMET1_TIMER and tier 1 the enum value after it.
					int timer = (int)UpgradeTimers.UpgradeTimerEnums.HELMET1_TIMER + tier;
					int coins = Main.GetTotalCoins();
					Press(s, "handleRightPanelBuyItemClick");
					// Each tier is charged ArmorCost[tier, Armor_HEAD] in coins when its timer
					// starts.
					Assert.Equal(coins - Main.ArmorCost[tier, Main.Armor_HEAD], Main.GetTotalCoins());
					Assert.Equal(1, UpgradeTimers.IsUpgradeActivationOn(timer));
					s.Run("wait 1.2");
					// The second press on the running timer finishes it for cash; the test's own
					// cash total follows the same PremiumCurrencyData price.
					Press(s, "handleRightPanelBuyItemClick", "frames 3");
					cash -= UpgradeTimers.PremiumCurrencyData[timer];
					Assert.Equal(1, PlayerPrefs.GetInt("ArmorHeadUpgrade" + tier));
					s.Run("wait 2");
				}
				// Health went from 100 to 104 across the two helmet tiers.
				Assert.Equal("104", m.healthNewUIVal.text);

				// Accessories: the first buy brings thermal and intel, the second the spotter.
				Press(s, "handleUpgradeOnSoldierAccessory");
				foreach (string owned in new[] { "AccessoryIntel", "AccessorySpotter" })
				{
					Press(s, "handleRightPanelBuyItemClick");
					s.Run("wait 1.2");
					Press(s, "handleRightPanelBuyItemClick", "frames 3");
					Assert.Equal(1, PlayerPrefs.GetInt(owned));
					s.Run("wait 2");
				}
				Assert.Equal(1, PlayerPrefs.GetInt("AccessoryThermal"));
				// 400 and 800 are the two helmet tiers, and the accessory buys took
				// AccessoriesCost[0] and AccessoriesCost[2].
				Assert.Equal(20000 - 400 - 800 - Main.AccessoriesCost[0] - Main.AccessoriesCost[2], Main.GetTotalCoins());
				cash -= UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.ACCESSORY1_TIMER]
					+ UpgradeTimers.PremiumCurrencyData[(int)UpgradeTimers.UpgradeTimerEnums.ACCESSORY3_TIMER];
				Assert.Equal(cash, Main.GetTotalCash());
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void StanceAndSkinRentalsCostCashAndExpireWhenTheirTimeIsPast()
		{
			string prefs = Profile(1000, 100, 0);
			// Read before the session so the expected cash can be worked out after the skin buy.
			int skinCost = (int)Main.GetUpgradesCostData(Main.GUN_AP, Main.SKIN, 0);
			using (Session s = Harness.Menu(prefs))
			{
				Press(s, "handleMainGearButton", "wait 1");
				Press(s, "handleUpgradeOnSoldierStance");
				Press(s, "handleStanceCrouchBuyButton");
				logicScript m = Logic();
				// The stance rental is paid in cash, not coins.
				Assert.Equal(100 - Main.StanceCost[Main.STANCE_CROUCH], Main.GetTotalCash());
				Assert.Equal(1, PlayerPrefs.GetInt("crouchStanceOn"));
				Assert.Equal(Main.maxFuelCountStance, Main.MAX_FUEL_COUNT);
				Assert.Equal("Crouch", m.stanceLvlText.text);

				s.Run("wait 1.2");
				Press(s, "handleUpgradeOnSoldierSkin");
				Press(s, "handleSkin1BuyButton");
				Assert.Equal(100 - Main.StanceCost[Main.STANCE_CROUCH] - skinCost, Main.GetTotalCash());
				Assert.Equal(1, PlayerPrefs.GetInt("skin1BonusOn0"));
				Assert.Equal(1, PlayerPrefs.GetInt("Gun0SkinUpgrade0"));
				s.Quit();
			}
			// Both rentals are backdated a minute past their full length, so the next start finds
			// them expired.
			StartedAgo("Crouch_TimeDateInfo", TimeSpan.FromSeconds(Main.StanceTimer[Main.STANCE_CROUCH] + 60));
			StartedAgo("Skin1_GunAP_TimeDateInfo", TimeSpan.FromSeconds(Main.GunSkinTimer[0, 0] + 60));
			using (Session s = Harness.Menu(prefs))
			{
				// The expiry clears the pref flags, the static flag and the skin's ownership entry
				// together.
				Assert.Equal(0, PlayerPrefs.GetInt("crouchStanceOn"));
				Assert.False(Main.crouchStanceOn);
				Assert.Equal(Main.maxFuelCount, Main.MAX_FUEL_COUNT);
				Assert.Equal(0, PlayerPrefs.GetInt("skin1BonusOn0"));
				Assert.Equal(0, PlayerPrefs.GetInt("Gun0SkinUpgrade0"));
				Assert.Equal(0, Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 0]);
				Assert.Empty(Engine.Exceptions);
			}
		}
	}
}
