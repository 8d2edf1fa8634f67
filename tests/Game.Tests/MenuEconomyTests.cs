// The menu's economy: energy regeneration, refills by cash, by a watched ad and
// the first-time free refill; the real-money shop through the billing stand-in; pills and thermals for
// premium cash; the rewarded-video offer of a beta blocker or thermal. Each test states a returning
// player's profile in the prefs, starts "Start" and re-enters the menu as after a match.
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Player;
using Prime31;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test writes a profile into the prefs, enters the menu through Harness.Menu, drives
	/// logicScript handlers by name and then checks both the runtime statics and the stored prefs,
	/// so a value that changes in one but not the other fails.
	/// </summary>
	public class MenuEconomyTests
	{
		/// <summary>
		/// Returns the text after the last " = " in the harness's field output; the +3 skips that
		/// separator, so a value that itself contains " = " is still cut at the final one.
		/// </summary>
		static string Field(Session s, string name)
		{
			string line = s.Run("field " + name);
			return line.Substring(line.LastIndexOf(" = ", StringComparison.Ordinal) + 3);
		}

		/// <summary>
		/// Formats UTC now minus the given minutes with the default ToString, which drops fractions
		/// of a second; tests store this string as LastFuelTime.
		/// </summary>
		static string Ago(int minutes)
		{
			return DateTime.UtcNow.AddMinutes(-minutes).ToString();
		}

		/// <summary>
		/// With 1 unit stored, 65 minutes is six 10-minute units, so 1 + 6 = 7, which the cap
		/// brings down to 5.
		/// </summary>
		[Theory]
		[InlineData(25, 3)]		// two units of 10 minutes; the clock keeps the 5 minutes over
		[InlineData(65, 5)]		// capped at the maximum
		public void EnergyRegeneratesWithTimeUpToItsCap(int minutesAgo, int expected)
		{
			// Parsing the formatted string back gives the same whole-second value that is stored,
			// so the timestamp comparison below matches exactly.
			DateTime last = DateTime.Parse(Ago(minutesAgo));
			string dir = Harness.Profile(() => { PlayerPrefs.SetInt("TotalFuel", 1); PlayerPrefs.SetString("LastFuelTime", last.ToString()); });
			using (Session s = Harness.Menu(dir))
			{
				Assert.Equal(expected, Main.fuelCount);
				Assert.Equal(expected, PlayerPrefs.GetInt("TotalFuel"));
				// Only below the cap is the clock checked: 25 minutes pays two units, so
				// LastFuelTime moves forward 20 minutes and the 5 left over still count toward the
				// next unit.
				if (expected < 5)
					Assert.Equal(last.AddMinutes(20).ToString(), PlayerPrefs.GetString("LastFuelTime"));
				Assert.Contains("topBarEnergyRemainingText: \"" + expected + "/5\"", s.Run("texts"));
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void BuyingEnergyWithCashAddsAPack()
		{
			// One minute since the last unit means no regeneration runs, so the 0 to 5 change
			// comes only from the purchase.
			string dir = Harness.Profile(() => { PlayerPrefs.SetInt("TotalFuel", 0); PlayerPrefs.SetString("LastFuelTime", Ago(1)); ObscuredPrefs.SetInt("totalCash", 30); });
			using (Session s = Harness.Menu(dir))
			{
				s.Run("call logicScript logicScript.BuyEnergyButton");
				Assert.Equal("true", Field(s, "logicScript.buyEnergyPopUpOn"));
				s.Run("call logicScript logicScript.handleEnergyPopUpBuyButton");
				Assert.Equal(5, Main.fuelCount);
				Assert.Equal(5, PlayerPrefs.GetInt("TotalFuel"));
				// The pack costs 10 cash here: 30 - 10 = 20.
				Assert.Equal(20, ObscuredPrefs.GetInt("totalCash"));
				Assert.Contains("topBarEnergyRemainingText: \"5/5\"", s.Run("texts"));
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void AWatchedRewardedAdRefillsEnergy()
		{
			// With the clock one minute old, any rise above 1 comes from the ad reward alone.
			string dir = Harness.Profile(() => { PlayerPrefs.SetInt("TotalFuel", 1); PlayerPrefs.SetString("LastFuelTime", Ago(1)); });
			using (Session s = Harness.Menu(dir))
			{
				s.Run("call logicScript logicScript.BuyEnergyButton");
				s.Run("call logicScript logicScript.handleEnergyPopUpWatchAd");
				// Two frames let the ad's completion callback grant the reward and close the popup
				// before the asserts.
				s.Run("frames 2");
				Assert.Equal(1 + Main.adRewardValue, Main.fuelCount);
				Assert.Equal(1 + Main.adRewardValue, PlayerPrefs.GetInt("TotalFuel"));
				Assert.Equal("false", Field(s, "logicScript.buyEnergyPopUpOn"));
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void TheFirstTimeFreeRefillPlaysOnce()
		{
			// Empty energy with EnergyTutorial at 0 makes the menu start the free-refill tutorial;
			// after it, the flag is stored as 1.
			string dir = Harness.Profile(() => { PlayerPrefs.SetInt("TotalFuel", 0); PlayerPrefs.SetString("LastFuelTime", Ago(1)); PlayerPrefs.SetInt("EnergyTutorial", 0); });
			using (Session s = Harness.Menu(dir))
			{
				Assert.Equal("true", Field(s, "logicScript.energyTutorialOn"));
				s.Run("wait 10");
				Assert.Equal("false", Field(s, "logicScript.energyTutorialOn"));
				Assert.Equal(5, PlayerPrefs.GetInt("TotalFuel"));
				Assert.Equal(1, PlayerPrefs.GetInt("EnergyTutorial"));
				Assert.Contains("tutorialBarText: \"Free refill\"", s.Run("texts"));

				// Out of energy again: the next entry to the menu gives no free refill.
				PlayerPrefs.SetInt("TotalFuel", 0);
				// Reloading the scene re-runs the menu's start-up with EnergyTutorial already 1,
				// so the empty energy is not refilled.
				s.Run("load Start");
				s.Run("wait 10");
				Assert.Equal("false", Field(s, "logicScript.energyTutorialOn"));
				Assert.Equal(0, Main.fuelCount);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void AShopPackUnpaidCreditsNothingAndClosesTheWaitPanel()
		{
			string dir = Harness.Profile(() => { ObscuredPrefs.SetInt("totalCoins", 1000); ObscuredPrefs.SetInt("totalCash", 30); });
			using (Session s = Harness.Menu(dir))
			{
				s.Run("call logicScript logicScript.BuyCoinsButton");
				s.Run("call logicScript logicScript.inappCoins6Buy");
				s.Run("frames 2");
				// Without IAP.testPaid the purchase is not confirmed; the wait panel still closes,
				// and coins, cash and PurchaseDone stay unchanged.
				Assert.Equal("false", Field(s, "logicScript.inappPanel.activeSelf"));
				Assert.Equal(1000, Main.GetTotalCoins());
				Assert.Equal(30, Main.GetTotalCash());
				Assert.Equal(0, PlayerPrefs.GetInt("PurchaseDone"));
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void AShopPackPaidCreditsItsAmountOnce()
		{
			string dir = Harness.Profile(() => { ObscuredPrefs.SetInt("totalCoins", 1000); ObscuredPrefs.SetInt("totalCash", 30); });
			using (Session s = Harness.Menu(dir))
			{
				// Set before the buy call so the billing path reports success and credits the gold
				// pack.
				IAP.testPaid = true;
				s.Run("call logicScript logicScript.BuyPremiumCurrencyButton");
				s.Run("call logicScript logicScript.inappGold6Buy");	// product 6, the first gold pack
				s.Run("wait 1");
				Assert.Equal("false", Field(s, "logicScript.inappPanel.activeSelf"));
				Assert.Equal(30 + Main.goldIAP[0], Main.GetTotalCash());
				Assert.Equal(1000, Main.GetTotalCoins());
				Assert.Equal(1, PlayerPrefs.GetInt("PurchaseDone"));
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void PillsAndThermalsAreBoughtWithPremiumCash()
		{
			string dir = Harness.Profile(() => { ObscuredPrefs.SetInt("totalCash", 30); ObscuredPrefs.SetInt("totalPills", 2); });
			using (Session s = Harness.Menu(dir))
			{
				int thermals = Main.GetTotalThermalOwned();
				s.Run("call logicScript logicScript.BuyPillsButton");
				s.Run("call logicScript logicScript.inappPills6Buy");	// slot 0
				// The pill pack adds pillsIAP[0] pills and costs pillsCostGold[0] from the 30
				// cash.
				Assert.Equal(2 + Main.pillsIAP[0], ObscuredPrefs.GetInt("totalPills"));
				Assert.Equal(30 - Main.pillsCostGold[0], ObscuredPrefs.GetInt("totalCash"));

				s.Run("call logicScript logicScript.handlePregameBuy");
				Assert.Equal(thermals + Main.thermalIapPackCount, ObscuredPrefs.GetInt("totalThermalOwned"));
				// The thermal pack's cost is taken from what the pill purchase left, so both
				// deductions appear in the expected cash.
				Assert.Equal(30 - Main.pillsCostGold[0] - (int)Main.thermalCost, ObscuredPrefs.GetInt("totalCash"));
				Assert.Contains("thermalVersusText: \"Owned: " + (thermals + Main.thermalIapPackCount) + "\"", s.Run("texts"));
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void TheVideoOfferGrantsItsItemWhenWatched()
		{
			string dir = Harness.Profile(() => { ObscuredPrefs.SetInt("totalPills", 2); });
			using (Session s = Harness.Menu(dir))
			{
				int thermals = Main.GetTotalThermalOwned();
				// The offer is read before the call: a thermalOrBeta value below 3 means the beta
				// blocker, which raises the 2 stored pills to 3; otherwise one thermal is added.
				bool beta = int.Parse(Field(s, "logicScript.thermalOrBeta")) < 3;
				Assert.Equal("true", Field(s, "Main.rewardedAdAvailable"));
				s.Run("call logicScript logicScript.betaBlockerOnVideoAd");
				s.Run("frames 2");
				Assert.Equal(beta ? 3 : 2, Main.GetTotalPills());
				Assert.Equal(beta ? thermals : thermals + 1, Main.GetTotalThermalOwned());
				Assert.Contains("adRewardText: \"" + (beta ? "Pills" : "Thermal") + "\"", s.Run("texts"));
				Assert.Empty(Engine.Exceptions);
			}
		}
	}
}
