// The menu's settings (sound toggles, language, reset profile, feedback mail), the Facebook and
// Google Play buttons, and the play menu's Fight.
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuSettingsTests
	{
		static logicScript Menu()
		{
			return GameObject.Find("logicScript").GetComponent<logicScript>();
		}

		static int MenuState()
		{
			return (int)typeof(logicScript).GetField("menuState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Menu());
		}

		/// <summary>Starts once on a new prefs folder, lets the test set a returning player's prefs, quits.</summary>
		static string Returning(System.Action setPrefs)
		{
			string prefs = Harness.NewPrefsDir();
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				setPrefs();
				s.Quit();
			}
			return prefs;
		}

		[Fact]
		public void SoundTogglesAreOnAtFirstStartAndTheirChangeIsSavedAndApplied()
		{
			string prefs = Harness.NewPrefsDir();
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				logicScript menu = Menu();
				Assert.True(menu.musicToggle.isOn);
				Assert.False(menu.menuMusic.mute);

				s.Run("call musicToggle Toggle.set_isOn false");
				s.Run("call logicScript logicScript.handleMusicToggle");
				s.Run("call voToggle Toggle.set_isOn false");
				s.Run("call logicScript logicScript.handleVOToggle");
				Assert.Equal(0, PlayerPrefs.GetInt("MusicSoundIsOn"));
				Assert.False(Main.MusicsoundIsOn);
				Assert.True(menu.menuMusic.mute);
				Assert.True(menu.welcome_sfx.mute);
				Assert.False(menu.primaryClickSound.mute);
				s.Quit();
			}
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 1");
				Assert.False(Menu().musicToggle.isOn);
				Assert.True(Menu().sfxToggle.isOn);
				Assert.True(Menu().menuMusic.mute);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void ChosenLanguageTranslatesTheTermsItHasAndFallsBackToEnglish()
		{
			string prefs = Harness.NewPrefsDir();
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				s.Run("call logicScript logicScript.setLangCanvas");
				s.Run("call logicScript logicScript.setLang 1");
				Assert.Equal("French", PlayerPrefs.GetString("I2 Language"));
				Assert.False(Menu().langCanvas.gameObject.activeSelf);
				// The missions are rebuilt: "Kills" has a French cell, "Play X Death Match" has none.
				Assert.Equal("20 Éliminations", Menu().mission3String.text);
				Assert.Equal("Play X Death Match", Menu().mission1String.text);
				s.Quit();
			}
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				s.Run("call logicScript logicScript.handleSettingsButton");
				Assert.StartsWith("Identifiant: ", Menu().identifierText.text);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void ResetProfileClearsTheProfile()
		{
			string prefs = Returning(() => {
				Main.SetTotalCoins(50000);
				PlayerPrefs.SetInt("levelNumber", 3);
				PlayerPrefs.SetInt("GunsOwned1", 1);
				PlayerPrefs.SetInt("tutorialOn", 1);
			});
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				Assert.Equal(3, Main.achievements.levelNumber);
				s.Run("call logicScript logicScript.handleResetProfileButton");
				Assert.Equal((int)Main.initialCoins, Main.GetTotalCoins());
				Assert.Equal(0, Main.achievements.levelNumber);
				Assert.Equal(0, PlayerPrefs.GetInt("levelNumber"));
				Assert.Equal(0, PlayerPrefs.GetInt("GunsOwned1"));
				Assert.Equal(0, PlayerPrefs.GetInt("tutorialOn"));
				Assert.True(Main.tutorialOn);
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void FeedbackButtonOpensTheMailLink()
		{
			using (var s = Harness.Start("Start"))
			{
				s.Run("wait 2");
				string output = s.Run("call logicScript logicScript.handleEmail");
				Assert.Contains("Application.OpenURL: mailto:feedback@studio.example?subject=Sniper%20DM%20Feedback&body=", output);
			}
		}

		[Fact]
		public void FacebookAndPlayGamesButtonsSignInThenShowTheirPages()
		{
			using (var s = Harness.Start("Start"))
			{
				s.Run("wait 2");
				s.Run("call logicScript logicScript.handleSettingsButton");
				Assert.False(Menu().fbLogoutButton.activeSelf);
				// Facebook (the play menu's button): the first press shows the popup, the second logs in,
				// and the user's id is kept; its logout forgets it.
				s.Run("call logicScript logicScript.handlePlayMenuFacebookButton");
				Assert.True(Menu().facebookPopupObj.gameObject.activeSelf);
				s.Run("wait 1");
				Assert.Contains("loginWithReadPermissions", s.Run("call logicScript logicScript.connectToFacebookAlt"));
				s.Run("frames 2");
				Assert.Matches("^[0-9]{15}$", Main.instance.Decrypt(PlayerPrefs.GetString("FB_ID")));
				s.Run("call logicScript logicScript.logoutFacebook");
				Assert.False(PlayerPrefs.HasKey("FB_ID"));
				Assert.True(Menu().fbLogoutPopup.activeSelf);
				s.Run("call logicScript logicScript.handleBackAtFBPopup");
				s.Run("call logicScript logicScript.changeLeaderBoard");
				// Google Play where it cannot be had: the board's button asks for a sign-in, which fails;
				// the sign-in prompt shows again and nothing else.
				Prime31.PlayGameServices.testFailure = "SERVICE_VERSION_UPDATE_REQUIRED";
				string shown = s.Run("call logicScript logicScript.handlePlayMenuLeaderboardButton") + s.Run("wait 1");
				Assert.Contains("Authentication Failed Event", shown);
				Assert.DoesNotContain("PlayGameServices.show", shown);
				Assert.True(Main.showNoGameCenter);
				// Any other failure (the player cancels) is tried again once, not on every frame.
				Prime31.PlayGameServices.testFailure = "SIGN_IN_CANCELLED";
				shown = s.Run("call logicScript logicScript.handlePlayMenuLeaderboardButton") + s.Run("wait 1");
				Assert.Equal(3, shown.Split("Authentication Failed Event").Length);
				// Where it can: the first press signs in, the next shows the board; the achievements' button its list.
				Prime31.PlayGameServices.testFailure = null;
				s.Run("call logicScript logicScript.handlePlayMenuLeaderboardButton");
				s.Run("wait 1");
				Assert.True(Prime31.PlayGameServices.isSignedIn());
				Assert.Contains("PlayGameServices.showLeaderboard", s.Run("call logicScript logicScript.handlePlayMenuLeaderboardButton"));
				Assert.Contains("PlayGameServices.showAchievements", s.Run("call logicScript logicScript.handlePlayMenuGamecenterButton"));
				Assert.Empty(Engine.Exceptions);
			}
		}

		[Fact]
		public void FightGoesToTheVersusScreenOrShowsTheEnergyPopup()
		{
			// Back from a match (Main's statics say so), the menu opens on the upgrades page.
			string prefs = Returning(() => {
				PlayerPrefs.SetString("PlayerName", "Tester");
				PlayerPrefs.SetInt("tutorialOn", 1);
			});
			Main.firstTimeForMenu = false;
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				Assert.Equal(3, MenuState());
				s.Run("call logicScript logicScript.handleFightButtonClicked");
				string output = s.Run("wait 1");
				Assert.Equal(4, MenuState());
				Assert.True(Menu().vsScreenCanvas.gameObject.activeSelf);
				Assert.Matches(@"Play Services: \d+::False", output);		// onMultiPlayer, not signed in: no room
				Assert.Equal("Matchmaking in progress", Menu().vsScreenStatusText.text);
				Assert.Empty(Engine.Exceptions);
				s.Quit();
			}
			PlayerPrefs.SetInt("TotalFuel", 0);
			PlayerPrefs.SetString("LastFuelTime", "0");
			PlayerPrefs.SetInt("EnergyTutorial", 1);
			PlayerPrefs.Save();
			using (var s = Harness.Start("Start", prefs))
			{
				s.Run("wait 2");
				Assert.Equal(0, Main.fuelCount);
				Assert.False(Menu().topBarEnergyPopUpObj.activeSelf);
				s.Run("call logicScript logicScript.handleFightButtonClicked");
				s.Run("wait 1");
				Assert.Equal(3, MenuState());
				Assert.True(Menu().topBarEnergyPopUpObj.activeSelf);		// a rewarded ad is ready: the ad offer
				Assert.Empty(Engine.Exceptions);
			}
		}
	}
}
