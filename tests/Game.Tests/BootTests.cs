// The first scene: Main's first-run defaults are saved, and a second start keeps what the first saved.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BootTests
	{
		[Fact]
		public void FirstStartWritesTheDefaultsAndASecondStartKeepsThem()
		{
			string prefs = Harness.NewPrefsDir();
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 5");
				Assert.Empty(Engine.Exceptions);
				Assert.Equal(Main.maxFuelCount, PlayerPrefs.GetInt("TotalFuel"));
				Assert.Equal(1, PlayerPrefs.GetInt("SessionCount"));
				Assert.Equal(1, PlayerPrefs.GetInt("MusicSoundIsOn"));
				Assert.Equal(0, PlayerPrefs.GetInt("tutorialOn"));
				Assert.Equal(0, PlayerPrefs.GetInt("levelSequentialId"));
				Assert.Equal(3, ObscuredPrefs.GetInt("totalThermalOwned"));
				Main.SetTotalCoins(1234);
				PlayerPrefs.SetInt("TotalFuel", 2);
				s.Quit();
			}
			// In-process, Main's statics stay (firstTimeForMenu is false): the menu opens as after a match.
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 5");
				Assert.Empty(Engine.Exceptions);
				Assert.Equal(2, PlayerPrefs.GetInt("SessionCount"));
				Assert.Equal(1234, Main.GetTotalCoins());
				Assert.Equal(2, PlayerPrefs.GetInt("TotalFuel"));
			}
		}
	}
}
