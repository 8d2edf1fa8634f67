/*
 * Runs two menu screens of a game: the friend and global leaderboards, and the upgrade shop for
 * armour, gun parts, skins, stance and accessories. Friend rows are rebuilt from
 * mainScriptRef.lstFriends only when Main.updateLeaderboard is set, and swapLeaderboard picks the
 * next panel from whichever panel is active and from the PlayerPrefs keys FB_ID and PlayerID.
 * settingUpgradesIndex counts owned slots from the Main and mainScriptRef ownership tables into
 * the upgrade_*Index fields, then shows either the fully upgraded state or the buy controls.
 * updateGunUpgrades reads those fields to choose which part models are visible, so it needs
 * settingUpgradesIndex to have run first for the counts to be current. InitSkins loads, for the
 * equipped gun, the texture of its highest owned skin slot.
 */
using System;
using I2.Loc;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class logicScript : MonoBehaviour
{
	/// <summary>
	/// Sets the canvas alpha to 0 before activating it, so the 0.25 s tween from 0 to 1 starts from
	/// invisible and the panel fades in instead of popping. It switches the visible content to the
	/// friends panel and then builds the friend rows.
	/// </summary>
	private void loadLeaderBoard()
	{
		fbLeaderboardcv.GetComponent<CanvasGroup>().alpha = 0f;
		fbLeaderboardcv.gameObject.SetActive(true);
		contentPanel.SetActive(false);
		fbcontentPanel.SetActive(true);
		leaderBoardButton.GetComponentInChildren<Text>().text = ScriptLocalization.Invite_friends;
		leaderBoardTitleText.text = ScriptLocalization.Friends_leaderboard;
		LeanTween.value(fbLeaderboardcv.gameObject, 0f, 1f, 0.25f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate(delegate(float newVal)
		{
			fbLeaderboardcv.GetComponent<CanvasGroup>().alpha = newVal;
		});
		loadLeaderBoardItems();
	}

	/// <summary>
	/// Rows are rebuilt only while Main.updateLeaderboard is true, and the flag is cleared first,
	/// so later calls keep the existing rows until something sets it again. ind is reset on every
	/// call, whether or not a rebuild happens.
	/// </summary>
	private void loadLeaderBoardItems()
	{
		int friendCount = 0;
		ind = 0;
		if (Main.updateLeaderboard)
		{
			Main.updateLeaderboard = false;
			if (leaderfbObj != null)
			{
				// Rows from the previous build are destroyed before the array may be replaced, so
				// no old bar is left parented under fbcontentPanel.
				for (int i = 0; i < leaderfbObj.Length; i++)
				{
					UnityEngine.Object.Destroy(leaderfbObj[i]);
				}
			}
			fbind = 0;
			friendCount = mainScriptRef.lstFriends.Count;
			// The array is sized friendCount + 1 so that it can hold the single empty bar when there
			// are no friends. It is allocated again whenever that size differs from the current one.
			if (leaderfbObj == null || leaderfbObj.Length != friendCount + 1)
			{
				leaderfbObj = new GameObject[friendCount + 1];
			}
			if (friendCount == 0)
			{
				// With no friends, a single emptyBar takes slot 0. Main.allImagesLoaded is set
				// only on this branch, because no row has a profile picture to wait for.
				leaderfbObj[fbind] = UnityEngine.Object.Instantiate(emptyBar);
				leaderfbObj[fbind].transform.SetParent(fbcontentPanel.transform);
				leaderfbObj[fbind].transform.localScale = new Vector3(1f, 1f, 1f);
				Main.allImagesLoaded = true;
			}
			else
			{
				// Rows follow the order of lstFriends, and the rank label is j + 1, so the third
				// friend in the list is labelled "3". Slot friendCount of the array is left unused
				// on this branch.
				for (int j = 0; j < mainScriptRef.lstFriends.Count; j++)
				{
					leaderfbObj[j] = UnityEngine.Object.Instantiate(friendBar);
					// Text components are taken in hierarchy order: 0 is rank, 1 is name, 2 is
					// wins and 3 is kills. The friendBar prefab therefore needs at least four Text
					// children in that order.
					Text[] barTexts = leaderfbObj[j].GetComponentsInChildren<Text>();
					barTexts[0].text = string.Empty + (j + 1);
					// Names are cut to their first 10 characters. A 14-character name shows only
					// its first 10.
					if (mainScriptRef.lstFriends[j].playerName.Length > 10)
					{
						barTexts[1].text = string.Empty + mainScriptRef.lstFriends[j].playerName.Substring(0, 10);
					}
					else
					{
						barTexts[1].text = string.Empty + mainScriptRef.lstFriends[j].playerName;
					}
					barTexts[2].text = string.Empty + mainScriptRef.lstFriends[j].playerWins;
					barTexts[3].text = string.Empty + mainScriptRef.lstFriends[j].playerKills;
					// RawImage 2 takes the profile picture and RawImage 3 the rank icon, so the
					// prefab needs at least four RawImages. A null picture leaves the prefab's own
					// texture, and playerRank must be a valid index into rankTextures.
					RawImage[] barImages = leaderfbObj[j].GetComponentsInChildren<RawImage>();
					if (mainScriptRef.lstFriends[j].profilePic != null)
					{
						barImages[2].texture = mainScriptRef.lstFriends[j].profilePic;
					}
					barImages[3].texture = rankTextures[mainScriptRef.lstFriends[j].playerRank];
					// SetParent keeps the world position by default and can change the local
					// scale, so the scale is reset to 1 after parenting.
					leaderfbObj[j].transform.SetParent(fbcontentPanel.transform);
					leaderfbObj[j].transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
		}
	}

	/// <summary>
	/// Toggles between the global view and the friend view. Which panel replaces which depends on
	/// the panel that is active now, and the button of the view being entered is scaled to 1.2 to
	/// mark it.
	/// </summary>
	public void swapLeaderboard()
	{
		if (globalLeaderboardPanel.activeSelf)
		{
			// With no saved FB_ID the panels are reloaded and panelInfo is shown in place of the
			// friend list. doOnceScrollLeaderboard is set so the scroll position is applied after
			// that reload.
			if (!PlayerPrefs.HasKey("FB_ID"))
			{
				Main.leaderboardUpdated = true;
				loadLeaderboardPanels();
				doOnceScrollLeaderboard = true;
				panelInfo.SetActive(true);
			}
			else
			{
				if (mainScriptRef.lstGlobal != null && mainScriptRef.lstGlobal.Count > 0)
				{
					// The scroll target places the player three rows past their position. Example:
					// position 10 of 50 entries gives 13 / 50 = 0.26, and the bar is set to 1 -
					// 0.26 = 0.74. Positions below 4 give 0, so the bar goes to 1. When position +
					// 3 reaches the count, scrollBarValue keeps whatever it held before.
					if (playerGlobalPosition + 3 < mainScriptRef.lstGlobal.Count)
					{
						scrollBarValue = (float)(playerGlobalPosition + 3) / (float)mainScriptRef.lstGlobal.Count;
					}
					if (playerGlobalPosition < 4)
					{
						scrollBarValue = 0f;
					}
					// The delegate reads the shared scrollBarValue field when it fires 1.1 s
					// later, not when it is scheduled.
					LeanTween.delayedCall(1.1f, (Action)delegate
					{
						globalScrollBar.value = 1f - scrollBarValue;
					});
				}
				if (mainScriptRef.lstFriendsWeekly != null && mainScriptRef.lstFriendsWeekly.Count > 0)
				{
					if (playerFriendPosition + 3 < mainScriptRef.lstFriendsWeekly.Count)
					{
						scrollBarValue = (float)(playerFriendPosition + 3) / (float)mainScriptRef.lstFriendsWeekly.Count;
					}
					if (playerFriendPosition < 4)
					{
						scrollBarValue = 0f;
					}
					LeanTween.delayedCall(1.1f, (Action)delegate
					{
						friendScrollBar.value = 1f - scrollBarValue;
					});
				}
				panelLeaderBoardItems.SetActive(true);
			}
			// Leaving the global view always hides the global panel and marks the friend button,
			// whichever branch ran above.
			globalLeaderboardPanel.SetActive(false);
			friendButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
			globalButton.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else
		{
			// The global panel is not active, so one of three other panels decides the path.
			// panelNoGameCenter leads to the friend list when FB_ID exists, and to panelInfo when
			// it does not.
			if (panelNoGameCenter.activeSelf)
			{
				if (!PlayerPrefs.HasKey("FB_ID"))
				{
					Main.leaderboardUpdated = true;
					loadLeaderboardPanels();
					doOnceScrollLeaderboard = true;
					panelInfo.SetActive(true);
				}
				else
				{
					if (mainScriptRef.lstFriendsWeekly != null && mainScriptRef.lstFriendsWeekly.Count > 0)
					{
						if (playerFriendPosition + 3 < mainScriptRef.lstFriendsWeekly.Count)
						{
							scrollBarValue = (float)(playerFriendPosition + 3) / (float)mainScriptRef.lstFriendsWeekly.Count;
						}
						if (playerFriendPosition < 4)
						{
							scrollBarValue = 0f;
						}
						LeanTween.delayedCall(1.1f, (Action)delegate
						{
							friendScrollBar.value = 1f - scrollBarValue;
						});
					}
					panelLeaderBoardItems.SetActive(true);
				}
				panelNoGameCenter.SetActive(false);
			}
			else if (panelInfo.activeSelf)
			{
				// From panelInfo and panelLeaderBoardItems the check uses the PlayerID key, not
				// FB_ID. Without PlayerID the panels are reloaded and the global panel is not
				// activated here.
				if (!PlayerPrefs.HasKey("PlayerID"))
				{
					Main.leaderboardUpdated = true;
					loadLeaderboardPanels();
					doOnceScrollLeaderboard = true;
				}
				else
				{
					if (mainScriptRef.lstGlobal != null && mainScriptRef.lstGlobal.Count > 0)
					{
						if (playerGlobalPosition + 3 < mainScriptRef.lstGlobal.Count)
						{
							scrollBarValue = (float)(playerGlobalPosition + 3) / (float)mainScriptRef.lstGlobal.Count;
						}
						if (playerGlobalPosition < 4)
						{
							scrollBarValue = 0f;
						}
						LeanTween.delayedCall(1.1f, (Action)delegate
						{
							globalScrollBar.value = 1f - scrollBarValue;
						});
					}
					globalLeaderboardPanel.SetActive(true);
				}
				panelInfo.SetActive(false);
			}
			else if (panelLeaderBoardItems.activeSelf)
			{
				if (!PlayerPrefs.HasKey("PlayerID"))
				{
					Main.leaderboardUpdated = true;
					loadLeaderboardPanels();
					doOnceScrollLeaderboard = true;
				}
				else
				{
					if (mainScriptRef.lstGlobal != null && mainScriptRef.lstGlobal.Count > 0)
					{
						if (playerGlobalPosition + 3 < mainScriptRef.lstGlobal.Count)
						{
							scrollBarValue = (float)(playerGlobalPosition + 3) / (float)mainScriptRef.lstGlobal.Count;
						}
						if (playerGlobalPosition < 4)
						{
							scrollBarValue = 0f;
						}
						LeanTween.delayedCall(1.1f, (Action)delegate
						{
							globalScrollBar.value = 1f - scrollBarValue;
						});
					}
					globalLeaderboardPanel.SetActive(true);
				}
				panelLeaderBoardItems.SetActive(false);
			}
			// Both buttons are rescaled even when none of the three panels above was active.
			globalButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
			friendButton.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Does nothing unless the Facebook session is valid. The friend invite itself is handled by
	/// Main.inviteFBFriends.
	/// </summary>
	public void changeLeaderBoard()
	{
		if (FacebookCombo.isSessionValid())
		{
			Main.inviteFBFriends();
		}
	}

	/// <summary>
	/// Recomputes every upgrade_*Index from zero on each call, so the counts reflect only the
	/// current ownership data, the current gun id and the menu in indexOfHit.
	/// </summary>
	private void settingUpgradesIndex()
	{
		int ownedCount = 0;
		upgrade_stanceIndex = 0;
		upgrade_packIndex = 0;
		upgrade_helmetIndex = 0;
		upgrade_kneeIndex = 0;
		upgrade_barrelIndex = 0;
		upgrade_scopeIndex = 0;
		upgrade_clipIndex = 0;
		upgrade_skinIndex = 0;
		upgrade_bulletIndex = 0;
		upgrade_accessoriesIndex = 0;
		int lastSlot = 0;
		// lastSlot is the highest slot index for the selected menu. Armour uses NUM_HEALTH_UPGRADES -
		// 1, accessories, stance and skin use 2, and gun parts depend on the gun id: 2, 4, 6, 8 or
		// 11 for ids 0 to 4. A gun id outside 0..4 leaves lastSlot at 0.
		if (indexOfHit == MENU_BODY || indexOfHit == MENU_HEAD || indexOfHit == MENU_KNEE)
		{
			lastSlot = Main.NUM_HEALTH_UPGRADES - 1;
		}
		else if (indexOfHit == MENU_ACCESSORIES || indexOfHit == MENU_STANCE || indexOfHit == MENU_SKIN)
		{
			lastSlot = 2;
		}
		else
		{
			if (Main.GetCurrentGunId() == Main.GUN_AP)
			{
				lastSlot = 2;
			}
			if (Main.GetCurrentGunId() == Main.GUN_SSX)
			{
				lastSlot = 4;
			}
			if (Main.GetCurrentGunId() == Main.GUN_MM)
			{
				lastSlot = 6;
			}
			if (Main.GetCurrentGunId() == Main.GUN_WM)
			{
				lastSlot = 8;
			}
			if (Main.GetCurrentGunId() == Main.GUN_T7)
			{
				lastSlot = 11;
			}
		}
		// Armour slots are counted for all three armour types on each pass, whichever menu is
		// open. ownedCount is taken only at slot lastSlot, only when that slot is owned and only
		// for the open menu, so an unowned last slot leaves ownedCount at 0. Example: lastSlot 9
		// with slots 0..9 owned gives 10 at i = 9.
		for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++)
		{
			// Only the value 1 counts as owned. Any other value adds nothing.
			if (mainScriptRef.ArmorOwnedData[i, Main.Armor_BODY] == 1)
			{
				upgrade_packIndex++;
				if (i == lastSlot && indexOfHit == MENU_BODY)
				{
					ownedCount = upgrade_packIndex;
				}
			}
			if (mainScriptRef.ArmorOwnedData[i, Main.Armor_HEAD] == 1)
			{
				upgrade_helmetIndex++;
				if (i == lastSlot && indexOfHit == MENU_HEAD)
				{
					ownedCount = upgrade_helmetIndex;
				}
			}
			if (mainScriptRef.ArmorOwnedData[i, Main.Armor_LIMBS] == 1)
			{
				upgrade_kneeIndex++;
				if (i == lastSlot && indexOfHit == MENU_KNEE)
				{
					ownedCount = upgrade_kneeIndex;
				}
			}
		}
		// The gun-part loop runs to lastSlot inclusive, so it reads lastSlot + 1 slots. Each running count
		// is clamped so it can index the part arrays in updateGunUpgrades. Those arrays hold 4, 6,
		// 8, 10 and 13 entries per gun, and skins allow at most index 2.
		for (int j = 0; j <= lastSlot; j++)
		{
			// Each index is a running count of owned slots, not the highest owned slot. Example:
			// owning slots 0 and 2 only gives an index of 2, which the part arrays read as their
			// third entry.
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.BARREL, j] == 1)
			{
				upgrade_barrelIndex++;
				if (upgrade_barrelIndex > 12)
				{
					upgrade_barrelIndex = 12;
				}
				if (j == lastSlot && indexOfHit == MENU_BARREL)
				{
					ownedCount = upgrade_barrelIndex;
				}
			}
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.SCOPE, j] == 1)
			{
				upgrade_scopeIndex++;
				if (upgrade_scopeIndex > 12)
				{
					upgrade_scopeIndex = 12;
				}
				if (j == lastSlot && indexOfHit == MENU_SCOPE)
				{
					ownedCount = upgrade_scopeIndex;
				}
			}
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.CLIP, j] == 1)
			{
				upgrade_clipIndex++;
				if (upgrade_clipIndex > 12)
				{
					upgrade_clipIndex = 12;
				}
				if (j == lastSlot && indexOfHit == MENU_CLIP)
				{
					ownedCount = upgrade_clipIndex;
				}
			}
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.SKIN, j] == 1)
			{
				upgrade_skinIndex++;
				// The skin count is capped at 2, so owning three skins still gives 2.
				if (upgrade_skinIndex > 2)
				{
					upgrade_skinIndex = 2;
				}
				if (j == lastSlot && indexOfHit == MENU_SKIN)
				{
					ownedCount = upgrade_skinIndex;
				}
			}
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.BULLET, j] == 1)
			{
				upgrade_bulletIndex++;
				if (upgrade_bulletIndex > 12)
				{
					upgrade_bulletIndex = 12;
				}
				if (j == lastSlot && indexOfHit == MENU_BULLET)
				{
					ownedCount = upgrade_bulletIndex;
				}
			}
		}
		// The accessories index is not a count. Whenever any slot is owned it is set by a fixed
		// rule: 0 if slot 0 is unowned, otherwise 2 if slot 2 is unowned, otherwise 3. Owned flags
		// [1,1,0] give 2, [1,1,1] give 3 and [0,1,1] give 0. The stance index is a plain running
		// count over the same three slots.
		for (int k = 0; k < 3; k++)
		{
			if (Main.AccessoriesOwned[k] == 1)
			{
				if (Main.AccessoriesOwned[0] == 0)
				{
					upgrade_accessoriesIndex = 0;
				}
				else if (Main.AccessoriesOwned[2] == 0)
				{
					upgrade_accessoriesIndex = 2;
				}
				else
				{
					upgrade_accessoriesIndex = 3;
				}
				// For accessories lastSlot is 2, so ownedCount is set only when slot 2 is owned,
				// and then it is 0 or 3. Only owning both slot 0 and slot 2 reaches the fully
				// upgraded test.
				if (k == lastSlot && indexOfHit == MENU_ACCESSORIES)
				{
					ownedCount = upgrade_accessoriesIndex;
				}
			}
			if (Main.StanceOwned[k] == 1)
			{
				upgrade_stanceIndex++;
				if (k == lastSlot && indexOfHit == MENU_STANCE)
				{
					ownedCount = upgrade_stanceIndex;
				}
			}
		}
		// ownedCount is the 1-based count of owned items up to and including slot lastSlot in the menu being
		// shown, so it reaches lastSlot only once that slot and enough earlier ones are owned.
		// Example: a gun with lastSlot = 4 and slots 0..4 all owned gives ownedCount = 5, which is at least
		// 4, so the item is shown as fully upgraded.
		if (ownedCount >= lastSlot)
		{
			// When lastSlot stays 0, the test passes even with nothing owned, because ownedCount
			// starts at 0.
			SetFullyUpgraded();
			fullyupgradedOnArrow = true;
		}
		else if (!Main.buyButtonIsOn)
		{
			// The buy controls are restored only when Main.buyButtonIsOn is false. Otherwise the
			// panel is left as it was.
			rightPanelPurchaseText.text = ScriptLocalization.BUY;
			rightPanelPurchaseObject.SetActive(true);
			rightPanelPurchaseText.gameObject.SetActive(true);
			rightPanelDollar.SetActive(true);
			rightPanelBuyButton.SetActive(true);
			rightPanelPremiumIcon.SetActive(false);
		}
	}

	/// <summary>
	/// The shown level is the number of upgrade slots, settingUpgradesIndex's lastSlot + 1: 3, 5, 7,
	/// 9 or 12 for the guns. An armour menu overrides that with level 10 because it is checked last. The cost and
	/// buy controls are hidden.
	/// </summary>
	private void SetFullyUpgraded()
	{
		rightPanelDisableBuyImage.SetActive(false);
		rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
		// The level label follows GetCurrentEquippedGunId, while settingUpgradesIndex sizes its
		// slots by GetCurrentGunId. Each check is a separate if, so any later match overwrites the
		// text.
		if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
		{
			rightPanelItemName.text = ScriptLocalization.Level + " 3";
		}
		if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
		{
			rightPanelItemName.text = ScriptLocalization.Level + " 5";
		}
		if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
		{
			rightPanelItemName.text = ScriptLocalization.Level + " 7";
		}
		if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
		{
			rightPanelItemName.text = ScriptLocalization.Level + " 9";
		}
		if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
		{
			rightPanelItemName.text = ScriptLocalization.Level + " 12";
		}
		if (indexOfHit == MENU_HEAD || indexOfHit == MENU_KNEE || indexOfHit == MENU_BODY)
		{
			rightPanelItemName.text = ScriptLocalization.Level + " 10";
		}
		rightPanelItemUpgradedObj.SetActive(false);
		rightPanelCostText.text = " ";
		rightPanelPurchaseText.text = ScriptLocalization.BUY;
		rightPanelPurchaseObject.SetActive(false);
		rightPanelPurchaseText.gameObject.SetActive(false);
		rightPanelDollar.SetActive(false);
		rightPanelBuyButton.SetActive(false);
		rightPanelPremiumIcon.SetActive(false);
	}

	private void adjustFontSize()
	{
	}

	/// <summary>
	/// Only activates rightPanelCanvas, and only while buyEnergyPopUpOn is false. Nothing is hidden
	/// here.
	/// </summary>
	private void HideAllUpgrades()
	{
		if (!buyEnergyPopUpOn)
		{
			rightPanelCanvas.SetActive(true);
		}
	}

	private void updateGunUpgrades()
	{
		// Every part model of every gun is switched off first, so only the current gun's chosen
		// barrel, scope and magazine remain visible afterwards. The arrays must hold at least 4,
		// 6, 8, 10 and 13 entries.
		for (int i = 0; i < 4; i++)
		{
			acePointBarrels[i].SetActive(false);
			acePointScope[i].SetActive(false);
			acePointMagazine[i].SetActive(false);
		}
		for (int j = 0; j < 6; j++)
		{
			scottScope[j].SetActive(false);
			scottBarrels[j].SetActive(false);
			scottMagazine[j].SetActive(false);
		}
		for (int k = 0; k < 8; k++)
		{
			marksmanScope[k].SetActive(false);
			marksmanMagazine[k].SetActive(false);
			marksmanBarrels[k].SetActive(false);
		}
		for (int l = 0; l < 10; l++)
		{
			weidmannScope[l].SetActive(false);
			weidmannMagazine[l].SetActive(false);
			weidmannBarrels[l].SetActive(false);
		}
		for (int m = 0; m < 13; m++)
		{
			t7Barrels[m].SetActive(false);
			t7Scope[m].SetActive(false);
			t7Magazine[m].SetActive(false);
		}
		// Each upgrade count is used directly as an array index, so a gun with no owned barrels
		// shows barrel entry 0. The gun_*Index prefixes do not follow the gun: SSX writes
		// gun_ap_*, MM writes gun_st_* and AP writes gun_mm_*. Any reader of those fields must use
		// this mapping.
		if (Main.GetCurrentGunId() == Main.GUN_SSX)
		{
			gun_ap_barrelIndex = upgrade_barrelIndex;
			gun_ap_scopeIndex = upgrade_scopeIndex;
			gun_ap_magIndex = upgrade_clipIndex;
			scottScope[upgrade_scopeIndex].SetActive(true);
			scottBarrels[upgrade_barrelIndex].SetActive(true);
			scottMagazine[upgrade_clipIndex].SetActive(true);
		}
		if (Main.GetCurrentGunId() == Main.GUN_MM)
		{
			gun_st_barrelIndex = upgrade_barrelIndex;
			gun_st_scopeIndex = upgrade_scopeIndex;
			gun_st_magIndex = upgrade_clipIndex;
			marksmanScope[upgrade_scopeIndex].SetActive(true);
			marksmanBarrels[upgrade_barrelIndex].SetActive(true);
			marksmanMagazine[upgrade_clipIndex].SetActive(true);
		}
		if (Main.GetCurrentGunId() == Main.GUN_WM)
		{
			gun_wm_barrelIndex = upgrade_barrelIndex;
			gun_wm_scopeIndex = upgrade_scopeIndex;
			gun_wm_magIndex = upgrade_clipIndex;
			weidmannScope[upgrade_scopeIndex].SetActive(true);
			weidmannBarrels[upgrade_barrelIndex].SetActive(true);
			weidmannMagazine[upgrade_clipIndex].SetActive(true);
		}
		if (Main.GetCurrentGunId() == Main.GUN_T7)
		{
			gun_t7_barrelIndex = upgrade_barrelIndex;
			gun_t7_scopeIndex = upgrade_scopeIndex;
			gun_t7_magIndex = upgrade_clipIndex;
			t7Scope[upgrade_scopeIndex].SetActive(true);
			t7Barrels[upgrade_barrelIndex].SetActive(true);
			t7Magazine[upgrade_clipIndex].SetActive(true);
		}
		if (Main.GetCurrentGunId() == Main.GUN_AP)
		{
			gun_mm_barrelIndex = upgrade_barrelIndex;
			gun_mm_scopeIndex = upgrade_scopeIndex;
			gun_mm_magIndex = upgrade_clipIndex;
			acePointScope[upgrade_scopeIndex].SetActive(true);
			acePointBarrels[upgrade_barrelIndex].SetActive(true);
			acePointMagazine[upgrade_clipIndex].SetActive(true);
		}
		updateSkin();
	}

	/// <summary>
	/// For each gun the player's level has unlocked, its cached default texture is cleared. If that
	/// gun is also equipped, the texture for its highest owned skin slot is loaded (2 before 1
	/// before 0, else the base texture) and applied to the renderer of its direct child named
	/// "Body".
	/// </summary>
	private void InitSkins()
	{
		if (Main.achievements.levelNumber >= Main.gunLockLevels[Main.GUN_SSX])
		{
			// The cached texture is cleared for every unlocked gun, even one that is not equipped,
			// so only the equipped gun ends with a non-null texture.
			scottDefault = null;
			if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
			{
				if (Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 2] == 1)
				{
					scottDefault = (Texture)Resources.Load("SKINS/Scott_Diff03");
				}
				else if (Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 1] == 1)
				{
					scottDefault = (Texture)Resources.Load("SKINS/Scott_Diff02");
				}
				else if (Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 0] == 1)
				{
					scottDefault = (Texture)Resources.Load("SKINS/Scott_Diff01");
				}
				else
				{
					scottDefault = (Texture)Resources.Load("SKINS/Scott_Diff");
				}
				// Resources.Load returns null for a missing asset, and this check then leaves the
				// model's materials unchanged.
				if (scottDefault != null)
				{
					for (int i = 0; i < _gun2Obj.transform.childCount; i++)
					{
						GameObject child = _gun2Obj.transform.GetChild(i).gameObject;
						if (child.name == "Body")
						{
							if (child.GetComponent<Renderer>())
							{
								Material[] materials = child.GetComponent<Renderer>().materials;
								foreach (Material material in materials)
								{
									// This gun is handled differently from the others: for each
									// material not named Scott_lazer, the texture is written to
									// materials[1], the second material. The renderer therefore
									// needs at least two materials.
									if (!(material.name == "Scott_lazer"))
									{
										child.GetComponent<Renderer>().materials[1].mainTexture = scottDefault;
									}
								}
							}
						}
					}
				}
			}
		}
		if (Main.achievements.levelNumber >= Main.gunLockLevels[Main.GUN_AP])
		{
			acePointDefault = null;
			if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
			{
				if (Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 2] == 1)
				{
					acePointDefault = (Texture)Resources.Load("SKINS/AcePoint_Diff03");
				}
				else if (Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 1] == 1)
				{
					acePointDefault = (Texture)Resources.Load("SKINS/AcePoint_Diff02");
				}
				else if (Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 0] == 1)
				{
					acePointDefault = (Texture)Resources.Load("SKINS/AcePoint_Diff01");
				}
				else
				{
					acePointDefault = (Texture)Resources.Load("SKINS/AcePoint_Diff");
				}
				if (acePointDefault != null)
				{
					for (int j = 0; j < _gun1Obj.transform.childCount; j++)
					{
						GameObject child = _gun1Obj.transform.GetChild(j).gameObject;
						if (child.name == "Body")
						{
							if (child.GetComponent<Renderer>())
							{
								Material[] materials = child.GetComponent<Renderer>().materials;
								foreach (Material material in materials)
								{
									// Every material on the Body renderer receives the same
									// texture.
									material.mainTexture = acePointDefault;
								}
							}
						}
					}
				}
			}
		}
		if (Main.achievements.levelNumber >= Main.gunLockLevels[Main.GUN_MM])
		{
			mmDefault = null;
			if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
			{
				if (Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 2] == 1)
				{
					mmDefault = (Texture)Resources.Load("SKINS/Marksman_Diff03");
				}
				else if (Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 1] == 1)
				{
					mmDefault = (Texture)Resources.Load("SKINS/Marksman_Diff02");
				}
				else if (Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 0] == 1)
				{
					mmDefault = (Texture)Resources.Load("SKINS/Marksman_Diff01");
				}
				else
				{
					mmDefault = (Texture)Resources.Load("SKINS/Marksman_Diff");
				}
				if (mmDefault != null)
				{
					for (int k = 0; k < _gun3Obj.transform.childCount; k++)
					{
						GameObject child = _gun3Obj.transform.GetChild(k).gameObject;
						if (child.name == "Body")
						{
							if (child.GetComponent<Renderer>())
							{
								Material[] materials = child.GetComponent<Renderer>().materials;
								foreach (Material material in materials)
								{
									material.mainTexture = mmDefault;
								}
							}
						}
					}
				}
			}
		}
		if (Main.achievements.levelNumber >= Main.gunLockLevels[Main.GUN_WM])
		{
			wmDefault = null;
			if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
			{
				if (Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 2] == 1)
				{
					wmDefault = (Texture)Resources.Load("SKINS/wiedman_Diff03");
				}
				else if (Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 1] == 1)
				{
					wmDefault = (Texture)Resources.Load("SKINS/wiedman_Diff02");
				}
				else if (Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 0] == 1)
				{
					wmDefault = (Texture)Resources.Load("SKINS/wiedman_Diff01");
				}
				else
				{
					wmDefault = (Texture)Resources.Load("SKINS/Wiedman_Diff");
				}
				if (wmDefault != null)
				{
					for (int l = 0; l < _gun4Obj.transform.childCount; l++)
					{
						GameObject child = _gun4Obj.transform.GetChild(l).gameObject;
						if (child.name == "Body")
						{
							if (child.GetComponent<Renderer>())
							{
								Material[] materials = child.GetComponent<Renderer>().materials;
								foreach (Material material in materials)
								{
									material.mainTexture = wmDefault;
								}
							}
						}
					}
				}
			}
		}
		// The T7 block is the last one, so this early return skips nothing else when the T7 is
		// still locked.
		if (Main.achievements.levelNumber < Main.gunLockLevels[Main.GUN_T7])
		{
			return;
		}
		t7Default = null;
		if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
		{
			if (Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 2] == 1)
			{
				t7Default = (Texture)Resources.Load("SKINS/T7_Terminator_Diff03");
			}
			else if (Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 1] == 1)
			{
				t7Default = (Texture)Resources.Load("SKINS/T7_Terminator_Diff02");
			}
			else if (Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 0] == 1)
			{
				t7Default = (Texture)Resources.Load("SKINS/T7_Terminator_Diff01");
			}
			else
			{
				t7Default = (Texture)Resources.Load("SKINS/T7_Terminator_Diff");
			}
			if (t7Default != null)
			{
				for (int m = 0; m < _gun5Obj.transform.childCount; m++)
				{
					GameObject child = _gun5Obj.transform.GetChild(m).gameObject;
					if (child.name == "Body")
					{
						if (child.GetComponent<Renderer>())
						{
							Material[] materials = child.GetComponent<Renderer>().materials;
							foreach (Material material in materials)
							{
								material.mainTexture = t7Default;
							}
						}
					}
				}
			}
		}
	}
}
