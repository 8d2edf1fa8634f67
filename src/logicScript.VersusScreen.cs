/*
 * Runs the menu's gun carousel and the versus screen shown while an opponent is found.
 * setGunActiveStatus shows one of five gun models picked by gunSelectionIndex and sets its name
 * and state label, stepping a shown price toward the target price on each call. updateVersusDoOnce
 * resets panels, lights and the opponent-data latch on entering the screen. updateMenuState_Versus
 * uses Time.deltaTime, so it expects a call every frame: it eases panels, camera and fog toward
 * targets and advances menustate_versus_timer. updateTextForVersusScreen reads that timer to
 * reveal stats in stages, with placeholders for the opponent until Main.dataReceived is set.
 */
using UnityEngine ;
using System.Text;
using I2.Loc;
using UnityEngine.UI;
public partial class logicScript : MonoBehaviour 
{




	void setGunActiveStatus()
	{
		// While the upgrades or gear page is open, the gun models and labels are left as they are.
		if (upgradesPageOn || gearPageOn)
			return;
		// This gun has no ownership or level-lock check, so its label can only read Equipped or
		// Select.
		if (gunSelectionIndex == Main.GUN_AP)
		{
			_gun1Obj.SetActive(true);
			// The label's x goes back to 0 because the buy branches below move it left to make
			// room for a currency icon.
			rifleBarStateCostText.transform.localPosition = new Vector3(0.0f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
			rightPanelItemName.text = ScriptLocalization.Ace_point;
			rightPanelItemNameBottom.text = " ";
			if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
			{
				rifleBarStateCostText.text = ScriptLocalization.Equipped;
			}
			else
			{
				rifleBarStateCostText.text = ScriptLocalization.Select;
			}
			_gun2Obj.SetActive(false);
			_gun3Obj.SetActive(false);
			_gun4Obj.SetActive(false);
			_gun5Obj.SetActive(false);
			rifleBarPremiumTexture.SetActive(false);
			rifleBarCoinsTexture.SetActive(false);
			Main.CheckNSetSkinsData(Main.GUN_AP);
		}
		if (gunSelectionIndex == Main.GUN_SSX)
		{
			_gun2Obj.SetActive(true);
			rifleBarCoinsTexture.SetActive(false);
			rifleBarPremiumTexture.SetActive(false);
			rightPanelItemName.text = ScriptLocalization.Scott_Sx;
			rightPanelItemNameBottom.text = " ";
			rifleBarStateCostText.transform.localPosition = new Vector3(0.0f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
			if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
			{
				rifleBarStateCostText.text = ScriptLocalization.Equipped;
			}
			else if (Main.GunsOwned[Main.GUN_SSX] == 1)
			{
				rifleBarStateCostText.text = ScriptLocalization.Select;
			}
			else if (Main.achievements.levelNumber < Main.gunLockLevels[Main.GUN_SSX])
			{
				rifleBarStateCostText.text = ScriptLocalization.LOCKED;
			}
			else
			{
				// In the buyable case the label moves left and a coin icon is placed to its right.
				// Each gun uses its own offsets.
				rifleBarStateCostText.transform.localPosition = new Vector3(-22.2f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
				rifleBarCoinsTexture.SetActive(true);
				rifleBarCoinsTexture.transform.localPosition = new Vector3(100.0f, rifleBarCoinsTexture.transform.localPosition.y, 0.0f);

				// On each call the shown price closes half of the gap to the target, using integer
				// division. Once the gap is 10 or less it snaps to the target. This assumes
				// diffGunsCost holds the current gap when the call begins. Example: from 1000
				// toward 200 with a gap of 800, the price goes 600, 400, 300, 250, 225, 213, and
				// then 207 with a gap of 7. On the next call it snaps to 200.
				if (lastSelectedGunsCost > currentSelectedGunsCost)
				{
					if (diffGunsCost > 10)
					{
						lastSelectedGunsCost -= diffGunsCost / 2;
						diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
					}
					else
					{
						// After this snap the two values are equal, so the increasing branch below
						// is skipped.
						lastSelectedGunsCost = currentSelectedGunsCost;
					}
				}
				if (lastSelectedGunsCost < currentSelectedGunsCost)
				{
					if (diffGunsCost > 10)
					{
						lastSelectedGunsCost += diffGunsCost / 2;
						diffGunsCost = currentSelectedGunsCost - lastSelectedGunsCost;
					}
					else
					{
						lastSelectedGunsCost = currentSelectedGunsCost;
					}
				}
				rifleBarStateCostText.text = lastSelectedGunsCost.ToString();
			}
			_gun1Obj.SetActive(false);
			_gun3Obj.SetActive(false);
			_gun4Obj.SetActive(false);
			_gun5Obj.SetActive(false);
			Main.CheckNSetSkinsData(Main.GUN_SSX);
		}
		if (gunSelectionIndex == Main.GUN_MM)
		{
			_gun3Obj.SetActive(true);
			rightPanelItemName.text = ScriptLocalization.MarksMann;
			rightPanelItemNameBottom.text = " ";
			rifleBarCoinsTexture.SetActive(false);
			rifleBarPremiumTexture.SetActive(false);
			rifleBarStateCostText.transform.localPosition = new Vector3(0.0f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
			if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
			{
				rifleBarStateCostText.text = ScriptLocalization.Equipped;
			}
			else if (Main.GunsOwned[Main.GUN_MM] == 1)
			{
				rifleBarStateCostText.text = ScriptLocalization.Select;
			}
			else if (Main.achievements.levelNumber < Main.gunLockLevels[Main.GUN_MM])
			{
				rifleBarStateCostText.text = ScriptLocalization.LOCKED;
			}
			else
			{
				rifleBarStateCostText.transform.localPosition = new Vector3(-28.9f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
				// This gun shows the premium icon instead of coins. The label moves further left,
				// and the icon's position is not changed.
				rifleBarPremiumTexture.SetActive(true);

				if (lastSelectedGunsCost > currentSelectedGunsCost)
				{
					if (diffGunsCost > 10)
					{
						lastSelectedGunsCost -= diffGunsCost / 2;
						diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
					}
					else
					{
						lastSelectedGunsCost = currentSelectedGunsCost;
					}
				}
				if (lastSelectedGunsCost < currentSelectedGunsCost)
				{
					if (diffGunsCost > 10)
					{
						lastSelectedGunsCost += diffGunsCost / 2;
						diffGunsCost = currentSelectedGunsCost - lastSelectedGunsCost;
					}
					else
					{
						lastSelectedGunsCost = currentSelectedGunsCost;
					}
				}
				rifleBarStateCostText.text = lastSelectedGunsCost.ToString();
			}
			_gun1Obj.SetActive(false);
			_gun2Obj.SetActive(false);
			_gun4Obj.SetActive(false);
			_gun5Obj.SetActive(false);
			Main.CheckNSetSkinsData(Main.GUN_MM);
		}
		// This block follows the same pattern as the coin-priced gun above, with slightly
		// different offsets for the label and icon.
		if (gunSelectionIndex == Main.GUN_WM)
		{
			_gun4Obj.SetActive(true);
			rightPanelItemName.text = ScriptLocalization.WeidMann;
			rightPanelItemNameBottom.text = " ";
			rifleBarCoinsTexture.SetActive(false);
			rifleBarPremiumTexture.SetActive(false);
			rifleBarStateCostText.transform.localPosition = new Vector3(0.0f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
			if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
			{
				rifleBarStateCostText.text = ScriptLocalization.Equipped;
			}
			else if (Main.GunsOwned[Main.GUN_WM] == 1)
			{
				rifleBarStateCostText.text = ScriptLocalization.Select;
			}
			else if (Main.achievements.levelNumber < Main.gunLockLevels[Main.GUN_WM])
			{
				rifleBarStateCostText.text = ScriptLocalization.LOCKED;
			}
			else
			{
				rifleBarStateCostText.transform.localPosition = new Vector3(-20.2f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
				rifleBarCoinsTexture.SetActive(true);
				rifleBarCoinsTexture.transform.localPosition = new Vector3(109.0f, rifleBarCoinsTexture.transform.localPosition.y, 0.0f);

				if (lastSelectedGunsCost > currentSelectedGunsCost)
				{
					if (diffGunsCost > 10)
					{
						lastSelectedGunsCost -= diffGunsCost / 2;
						diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
					}
					else
					{
						lastSelectedGunsCost = currentSelectedGunsCost;
					}
				}
				if (lastSelectedGunsCost < currentSelectedGunsCost)
				{
					if (diffGunsCost > 10)
					{
						lastSelectedGunsCost += diffGunsCost / 2;
						diffGunsCost = currentSelectedGunsCost - lastSelectedGunsCost;
					}
					else
					{
						lastSelectedGunsCost = currentSelectedGunsCost;
					}
				}
				rifleBarStateCostText.text = lastSelectedGunsCost.ToString();
			}
			_gun1Obj.SetActive(false);
			_gun2Obj.SetActive(false);
			_gun3Obj.SetActive(false);
			_gun5Obj.SetActive(false);
			Main.CheckNSetSkinsData(Main.GUN_WM);
		}
		if (gunSelectionIndex == Main.GUN_T7)
		{
			_gun5Obj.SetActive(true);
			rifleBarCoinsTexture.SetActive(false);
			rifleBarPremiumTexture.SetActive(false);
			rightPanelItemName.text = ScriptLocalization.T7;
			rightPanelItemNameBottom.text = " ";
			rifleBarStateCostText.transform.localPosition = new Vector3(0.0f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
			if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
			{
				rifleBarStateCostText.text = ScriptLocalization.Equipped;
			}
			else if (Main.GunsOwned[Main.GUN_T7] == 1)
			{
				rifleBarStateCostText.text = ScriptLocalization.Select;
			}
			else if (Main.achievements.levelNumber < Main.gunLockLevels[Main.GUN_T7])
			{
				rifleBarStateCostText.text = ScriptLocalization.LOCKED;
			}
			else
			{
				rifleBarStateCostText.transform.localPosition = new Vector3(-28.9f, rifleBarStateCostText.transform.localPosition.y, 0.0f);
				// Like MarksMann, this gun uses the premium currency icon.
				rifleBarPremiumTexture.SetActive(true);

				if (lastSelectedGunsCost > currentSelectedGunsCost)
				{
					if (diffGunsCost > 10)
					{
						lastSelectedGunsCost -= diffGunsCost / 2;
						diffGunsCost = lastSelectedGunsCost - currentSelectedGunsCost;
					}
					else
					{
						lastSelectedGunsCost = currentSelectedGunsCost;
					}
				}
				if (lastSelectedGunsCost < currentSelectedGunsCost)
				{
					if (diffGunsCost > 10)
					{
						lastSelectedGunsCost += diffGunsCost / 2;
						diffGunsCost = currentSelectedGunsCost - lastSelectedGunsCost;
					}
					else
					{
						lastSelectedGunsCost = currentSelectedGunsCost;
					}
				}
				rifleBarStateCostText.text = lastSelectedGunsCost.ToString();
			}
			_gun1Obj.SetActive(false);
			_gun2Obj.SetActive(false);
			_gun3Obj.SetActive(false);
			_gun4Obj.SetActive(false);
			Main.CheckNSetSkinsData(Main.GUN_T7);
		}
	}
	void updateVersusDoOnce()
	{
		// Sets the target that updateMenuState_Versus eases the camera toward each frame.
		newCamPos = new Vector3(2.51f, 0.99f, 1.5f);
		// Clearing this latch lets updateMenuState_Versus fill the opponent fields once when data
		// next arrives.
		versusdatareceived = false;
		rightPanelCanvas.SetActive(false);
		menuAchievementObj.SetActive(false);
		mainPageOn = false;
		mainBottomObject.SetActive(false);
		betaBlockerOnVideo.SetActive(false);
		showInsufficientPopup = false;
		standingLight.enabled = true;
		crouchLight.enabled = false;
		SetAdCoinsStatus(false);
		topBarCanvasPanelObj.SetActive(false);
		// The back button is hidden for the upgrade tutorial only on this entry, because the flag
		// is cleared at the same time.
		if (dontShowBackButtonForUpgradeTutorial)
		{
			versusPageBackButton.SetActive (false);
			dontShowBackButtonForUpgradeTutorial = false;
		}
	}
	/// <summary>
	/// Each field is written only after menustate_versus_timer passes its threshold, so stats
	/// appear in stages between 0.1 and 0.4 seconds. Until then a field keeps whatever text it had.
	/// Player stats start at 0.1 seconds and opponent stats at 0.2 seconds.
	/// </summary>
	void updateTextForVersusScreen()
	{
		vsScreenTextPlayerName.text = PlayerPrefs.GetString("PlayerName");
		// Main.achievements.levelNumber is used as an index into LevelNames and later into
		// rankTextures, so it must be in range for both.
		vsScreenPlayerRankNameText.text = "" + Main.achievements.LevelNames[Main.achievements.levelNumber];
		if (menustate_versus_timer >= 0.4f)
		{
			// Until Main.dataReceived is set, the opponent name shows the localized
			// Finding_Opponent text and the other opponent stats show "-".
			if (!Main.dataReceived)
			{
				vsScreenTextOpponentName.text = ScriptLocalization.Finding_Opponent;
			}
			else
			{
				vsScreenTextOpponentName.text = "" + Main.opponentName;
			}
		}
		if (menustate_versus_timer >= 0.35f)
		{
			if (!Main.dataReceived)
			{
				vsScreenOpponentRankNameText.text = " ";
			}
			else
			{
				// Main.opponentLevelNumber indexes the same LevelNames table as the player's
				// level.
				vsScreenOpponentRankNameText.text = "" + Main.achievements.LevelNames[Main.opponentLevelNumber];
			}
		}

		if (menustate_versus_timer >= 0.1f)
		{
			vsScreenTextPlayerWins.text = "" + Main.playerStats.GetTotalWins();
		}
		if (menustate_versus_timer >= 0.15f)
		{
			vsScreenTextPlayerPlays.text = "" + Main.playerStats.GetTotalGamesPlayed();
		}
		if (menustate_versus_timer >= 0.2f)
		{
			vsScreenTextPlayerKills.text = "" + Main.playerStats.GetTotalKills();
		}
		if (menustate_versus_timer >= 0.25f)
		{
			vsScreenTextPlayerHealth.text = "" + mainScriptRef.GetPlayerHealth();
		}
		if (menustate_versus_timer >= 0.3f)
		{
			vsScreenTextPlayerPower.text = "" + mainScriptRef.GetPower(Main.GetCurrentEquippedGunId());
		}
		if (menustate_versus_timer >= 0.35f)
		{
			vsScreenPlayerRankIconTexture.GetComponentInChildren<RawImage>().texture = rankTextures[Main.achievements.levelNumber];
		}
		if (menustate_versus_timer >= 0.2f)
		{
			if (!Main.dataReceived)
			{
				vsScreenTextOpponentWins.text = "-";
			}
			else
			{
				vsScreenTextOpponentWins.text = "" + Main.opponentTotalWins;
			}
		}
		if (menustate_versus_timer >= 0.25f)
		{
			if (!Main.dataReceived)
			{
				vsScreenTextOpponentPlays.text = "-";
			}
			else
			{
				vsScreenTextOpponentPlays.text = "" + Main.opponentTotalPlayed;
			}
		}
		if (menustate_versus_timer >= 0.3f)
		{
			if (!Main.dataReceived)
			{
				vsScreenTextOpponentKills.text = "-";
			}
			else
			{
				vsScreenTextOpponentKills.text = "" + Main.opponentTotalKills;
			}
		}
		if (menustate_versus_timer >= 0.35f)
		{
			if (!Main.dataReceived)
			{
				vsScreenTextOpponentHealth.text = "-";
			}
			else
			{
				// Once the timer reaches 0.35, this writes mainScriptRef.GetOpponentHealth() over
				// the Main.opponentHealth value set during the one-time fill.
				vsScreenTextOpponentHealth.text = "" + mainScriptRef.GetOpponentHealth();
			}
		}
		if (menustate_versus_timer >= 0.4f)
		{
			if (!Main.dataReceived)
			{
				vsScreenTextOpponentPower.text = "-";
			}
			else
			{
				// Likewise, after 0.4 seconds the opponent power comes from
				// mainScriptRef.GetOpponentPower() rather than Main.opponentPower.
				vsScreenTextOpponentPower.text = "" + mainScriptRef.GetOpponentPower();
			}
		}
	}
	void updateMenuState_Versus()
	{
		Vector3 targetPos;
		targetPos = versusThermalGO.transform.position;
		// Each frame the panel's x moves 2.97·deltaTime of the remaining gap toward the screen
		// centre. At 60 fps that is about 5 percent per frame. With a 1920-wide screen and x at 0,
		// the first step is about 47.5 pixels.
		targetPos.x = targetPos.x + ((Screen.width * 0.5f) - targetPos.x) * 0.99f * Time.deltaTime * 3f;
		versusThermalGO.transform.position = targetPos;

		targetPos = versusPillsGO.transform.position;
		targetPos.x = targetPos.x + ((Screen.width * 0.5f) - targetPos.x) * 0.99f * Time.deltaTime * 3f;
		versusPillsGO.transform.position = targetPos;
		// This timer only grows here. It is the clock that updateTextForVersusScreen uses for its
		// staged reveal.
		menustate_versus_timer += Time.deltaTime;
		// The offset falls by 10 per second. The clamp is checked before the decrement, so one
		// frame can dip below -10 before the next frame snaps it back.
		if (leftPanelOffset <= -10f)
		{
			leftPanelOffset = -10f;
		}
		else
		{
			leftPanelOffset -= Time.deltaTime * 10f;
		}
		// When opponent data first arrives, all opponent fields are filled at once, even those
		// whose reveal threshold has not passed. The latch stops this from repeating every frame.
		if ((Main.dataReceived) && (!versusdatareceived))
		{
			versusdatareceived = true;
			vsScreenTextOpponentName.text = "" + Main.opponentName;
			vsScreenOpponentRankNameText.text = "" + Main.achievements.LevelNames[Main.opponentLevelNumber];
			vsScreenTextOpponentWins.text = "" + Main.opponentTotalWins;
			vsScreenTextOpponentPlays.text = "" + Main.opponentTotalPlayed;
			vsScreenTextOpponentKills.text = "" + Main.opponentTotalKills;
			vsScreenTextOpponentHealth.text = "" + Main.opponentHealth;
			vsScreenTextOpponentPower.text = "" + Main.opponentPower;
		}
		// This runs after the one-time fill, so its values win for every field whose threshold has
		// already passed.
		updateTextForVersusScreen();
		// Each axis of the camera position closes 1.98·deltaTime of its gap to newCamPos per
		// frame, which is roughly 3 percent at 60 fps.
		currCamPos.x += (newCamPos.x - currCamPos.x) * 0.99f * Time.deltaTime * 2f;
		currCamPos.y += (newCamPos.y - currCamPos.y) * 0.99f * Time.deltaTime * 2f;
		currCamPos.z += (newCamPos.z - currCamPos.z) * 0.99f * Time.deltaTime * 2f;
		Camera.main.transform.position = currCamPos;
		//update soldier position;
		if (playMenuSoldierOffset >= 1.1f)
		{
			playMenuSoldierOffset = 1.1f;
		}
		else
		{
			playMenuSoldierOffset += Time.deltaTime * 1f;
		}
		// The Euler angles are eased one component at a time, so y moves numerically toward 330.
		// It does not take the shortest way around the circle.
		camRotUpg.x = camRotUpg.x + (0 - camRotUpg.x) * 0.9f * Time.deltaTime * 3f;
		camRotUpg.y = camRotUpg.y + (330 - camRotUpg.y) * 0.9f * Time.deltaTime * 3f;
		camRotUpg.z = camRotUpg.z + (0 - camRotUpg.z) * 0.9f * Time.deltaTime * 3f;
		
		Camera.main.transform.rotation = Quaternion.Euler(camRotUpg);
		// The fog end distance eases toward fogEndValue at the same rate as the panels.
		RenderSettings.fogEndDistance += (fogEndValue - RenderSettings.fogEndDistance) * 0.99f * Time.deltaTime * 3f;
	}
	public static void handlePurchaseFailure()
	{
	}
}
