/*
 * Runs the upgrade and gear menu: SetUpgrade takes a menu selection, clears that category's
 * notification markers, records the gun part and stores the selection in indexOfHit, then runs the
 * lock check, the panel text refresh and the index update in that order.
 * CheckIfUpgradeIsAlreadyBought rebuilds the upgrade_*Index fields by counting owned flags in
 * Main's ownership arrays, then refreshes the panel. updateTextForHitpoint reads indexOfHit and
 * those index fields to fill the right panel's name and cost. SetLevelOnBottomBar shows the same
 * index fields as localized level labels, and updateSmallPanels turns a pending buy click into one
 * BuyItem call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class logicScript : MonoBehaviour {

	void SetLevelOnBottomBar()
	{
		// The label table has 15 entries, for levels 0 to 14, and each upgrade index is used
		// directly as a position in it, so an index of 3 shows Lvl + " 3" and an index outside
		// 0–14 throws IndexOutOfRangeException.
		string[] toSet = {I2.Loc.ScriptLocalization.Lvl + " 0",I2.Loc.ScriptLocalization.Lvl + " 1", I2.Loc.ScriptLocalization.Lvl + " 2", I2.Loc.ScriptLocalization.Lvl + " 3",I2.Loc.ScriptLocalization.Lvl + " 4",I2.Loc.ScriptLocalization.Lvl + " 5",I2.Loc.ScriptLocalization.Lvl + " 6",I2.Loc.ScriptLocalization.Lvl + " 7",I2.Loc.ScriptLocalization.Lvl + " 8",I2.Loc.ScriptLocalization.Lvl + " 9",I2.Loc.ScriptLocalization.Lvl + " 10",I2.Loc.ScriptLocalization.Lvl + " 11",I2.Loc.ScriptLocalization.Lvl + " 12",I2.Loc.ScriptLocalization.Lvl + " 13",I2.Loc.ScriptLocalization.Lvl + " 14" };

		barrelLvlText.text = toSet[upgrade_barrelIndex];
		scopeLvlText.text = toSet[upgrade_scopeIndex];
		clipLvlText.text = toSet[upgrade_clipIndex];
		bulletLvlText.text = toSet[upgrade_bulletIndex];
		helmetLvlText.text = toSet[upgrade_helmetIndex];
		// The vest label shows the pack (body) index, and the guards label on the next line shows
		// the knee index.
		vestLvlText.text = toSet[upgrade_packIndex];
		guardsLvlText.text = toSet[upgrade_kneeIndex];



	}



	void updateTextForHitpoint()
	{

		// Tier count for the current gun: AP 3, SSX 5, MM 7, WM 9, T7 12, and 0 for any other id.
		// The same ladder is repeated in CheckIfUpgradeIsAlreadyBought, so a change to a tier
		// count has to be made in both places.
		int numOfUpgrades = 0;

		if (Main.GetCurrentGunId() == Main.GUN_AP)
		{

			numOfUpgrades = 3;

		}

		if (Main.GetCurrentGunId() == Main.GUN_SSX)
		{

			numOfUpgrades = 5;

		}

        if (Main.GetCurrentGunId() == Main.GUN_MM)
        {

            numOfUpgrades = 7;

        }

        if (Main.GetCurrentGunId() == Main.GUN_WM)
        {

            numOfUpgrades = 9;

        }

        if (Main.GetCurrentGunId() == Main.GUN_T7)
        {

            numOfUpgrades = 12;

        }


		// Armor names are shown up to and including NUM_HEALTH_UPGRADES, the fully upgraded state,
		// but the cost is read only below it, which keeps the ArmorCost row in range. At the
		// maximum, the cost text keeps whatever it showed before.
		if (indexOfHit == MENU_BODY && upgrade_packIndex <= Main.NUM_HEALTH_UPGRADES)
		{

			rightPanelItemName.text = GetItemNameAndDescription(-1, MENU_BODY, upgrade_packIndex, GET_NAME);

			if (upgrade_packIndex < Main.NUM_HEALTH_UPGRADES)
			{

				rightPanelCostText.text = Main.ArmorCost[upgrade_packIndex, Main.BODY_UPGRADE].ToString();

			}



		}

		if (indexOfHit == MENU_SCOPE)
		{

			// The scope name has no upper bound check, and the cost is filled in only while the
			// index is below the gun's tier count.
			rightPanelItemName.text = GetItemNameAndDescription(Main.GetCurrentEquippedGunId(), Main.SCOPE, upgrade_scopeIndex, GET_NAME);

			if (upgrade_scopeIndex < numOfUpgrades)
			{
				
				rightPanelCostText.text = Main.GetUpgradesCostData(Main.GetCurrentEquippedGunId(), Main.SCOPE, upgrade_scopeIndex).ToString();

			}

		}

		if (indexOfHit == MENU_HEAD && upgrade_helmetIndex <= Main.NUM_HEALTH_UPGRADES)
		{


			rightPanelItemName.text = GetItemNameAndDescription(-1, MENU_HEAD, upgrade_helmetIndex, GET_NAME);

			if (upgrade_helmetIndex < Main.NUM_HEALTH_UPGRADES)
			{

				rightPanelCostText.text = Main.ArmorCost[upgrade_helmetIndex, Main.HEAD_UPGRADE].ToString();

			}

		}




		// Unlike the scope, clip, barrel and bullet read a cost for every index up to and
		// including the tier count. Names and costs come from the equipped gun, while the tier
		// count comes from GetCurrentGunId.
		if (indexOfHit == MENU_CLIP && upgrade_clipIndex <= numOfUpgrades)
		{

			rightPanelItemName.text = GetItemNameAndDescription(Main.GetCurrentEquippedGunId(), Main.CLIP, upgrade_clipIndex, GET_NAME);
			rightPanelCostText.text = Main.GetUpgradesCostData(Main.GetCurrentEquippedGunId(), Main.CLIP, upgrade_clipIndex).ToString();

		}

		// The skin allows indexes 0 to 3 here, while CheckIfUpgradeIsAlreadyBought caps the skin
		// index at 2.
		if (indexOfHit == MENU_SKIN && upgrade_skinIndex <= 3)
		{

			rightPanelItemName.text = GetItemNameAndDescription(Main.GetCurrentEquippedGunId(), Main.SKIN, upgrade_skinIndex, GET_NAME);
			rightPanelCostText.text = Main.GetUpgradesCostData(Main.GetCurrentEquippedGunId(), Main.SKIN, upgrade_skinIndex).ToString();

		}

		if (indexOfHit == MENU_KNEE && upgrade_kneeIndex <= Main.NUM_HEALTH_UPGRADES)
		{


			rightPanelItemName.text = GetItemNameAndDescription(-1, MENU_KNEE, upgrade_kneeIndex, GET_NAME);


			if (upgrade_kneeIndex < Main.NUM_HEALTH_UPGRADES)
			{

				rightPanelCostText.text = Main.ArmorCost[upgrade_kneeIndex, Main.HAND_UPGRADE].ToString();

			}

		}

		if (indexOfHit == MENU_BARREL && upgrade_barrelIndex <= numOfUpgrades)
		{

			rightPanelItemName.text = GetItemNameAndDescription(Main.GetCurrentEquippedGunId(), Main.BARREL, upgrade_barrelIndex, GET_NAME);
			rightPanelCostText.text = Main.GetUpgradesCostData(Main.GetCurrentEquippedGunId(), Main.BARREL, upgrade_barrelIndex).ToString();

		}

		if (indexOfHit == MENU_ACCESSORIES)
		{


			rightPanelItemName.text = GetItemNameAndDescription(-1, MENU_ACCESSORIES, upgrade_accessoriesIndex, GET_NAME);


			// Accessories and stance have three priced entries, so the cost is set only for
			// indexes 0 to 2.
			if (upgrade_accessoriesIndex < 3)
			{

				rightPanelCostText.text = Main.AccessoriesCost[upgrade_accessoriesIndex].ToString();

			}




		}

		if (indexOfHit == MENU_STANCE)
		{

			rightPanelItemName.text = GetItemNameAndDescription(-1, MENU_STANCE, upgrade_stanceIndex, GET_NAME);


			if (upgrade_stanceIndex < 3)
			{

				rightPanelCostText.text = Main.StanceCost[upgrade_stanceIndex].ToString();

			}



		}

		if (indexOfHit == MENU_BULLET && upgrade_bulletIndex <= numOfUpgrades)
		{

			rightPanelItemName.text = GetItemNameAndDescription(Main.GetCurrentEquippedGunId(), Main.BULLET, upgrade_bulletIndex, GET_NAME) ;
			rightPanelCostText.text = Main.GetUpgradesCostData(Main.GetCurrentEquippedGunId(), Main.BULLET, upgrade_bulletIndex).ToString();

		}


	}





	/// <summary>
	/// The click sound is placed at a random offset around the camera. Random.Range with int
	/// arguments excludes the maximum, so the x and y offsets fall in -3..2.
	/// </summary>
	void SetUpgrade(int _id)
	{

		primaryClickSound.transform.position = new Vector3(Camera.main.transform.position.x + UnityEngine.Random.Range(-3, 3), Camera.main.transform.position.y + UnityEngine.Random.Range(-3, 3), Camera.main.transform.position.z);
		primaryClickSound.Play();

		int[] numOfUpgrades = { 3, 5, 7, 9, 12 };
		int currentUpgradeAmount = 0;

		// Gun-part categories (scope, bullet, clip, skin, barrel) clear the upgrade-page
		// notification and set the current gun part. Gear categories (body, head, knee, stance)
		// clear the gear-page notification and set no gun part. Accessories change no
		// notification.
		if (_id == MENU_SCOPE)
		{
			scopeExclamationOn = false;
			scopeNotification.SetActive(false);
			mainPageUpgradeNotification.SetActive(false);

			currentUpgradeAmount = upgrade_scopeIndex;


			Main.SetCurrentGunPartId(Main.SCOPE);



		}
		if (_id == MENU_BODY)
		{

			packExclamationOn = false;
			packNotification.SetActive(false);
			mainPageGearNotification.SetActive(false);

			currentUpgradeAmount = upgrade_packIndex;

		}

		if (_id == MENU_BULLET)
		{
			bulletExclamationOn = false;
			bulletNotification.SetActive(false);
			mainPageUpgradeNotification.SetActive(false);
			currentUpgradeAmount = upgrade_bulletIndex;

			Main.SetCurrentGunPartId(Main.BULLET);



		}


		if (_id == MENU_CLIP)
		{
			clipExclamationOn = false;
			clipNotification.SetActive(false);
			mainPageUpgradeNotification.SetActive(false);

			currentUpgradeAmount = upgrade_clipIndex;
			Main.SetCurrentGunPartId(Main.CLIP);


		}

		if (_id == MENU_HEAD)
		{

			helmetExclamationOn = false;
			helmetNotification.SetActive(false);
			mainPageGearNotification.SetActive(false);
			currentUpgradeAmount = upgrade_helmetIndex;

		}

		if (_id == MENU_KNEE)
		{

			kneeExclamationOn = false;
			kneeNotification.SetActive(false);
			mainPageGearNotification.SetActive(false);
			currentUpgradeAmount = upgrade_kneeIndex;

		}

		if (_id == MENU_STANCE)
		{

			stanceExclamationOn = false;
			stanceNotification.SetActive(false);
			mainPageGearNotification.SetActive(false);
			currentUpgradeAmount = upgrade_stanceIndex;

		}




		if (_id == MENU_SKIN)
		{

			skinExclamationOn = false;
			skinNotification.SetActive(false);
			mainPageUpgradeNotification.SetActive(false);
			currentUpgradeAmount = upgrade_skinIndex;

			Main.SetCurrentGunPartId(Main.SKIN);

		}

		if (_id == MENU_ACCESSORIES)
		{

			currentUpgradeAmount = upgrade_accessoriesIndex;

		}

		if (_id == MENU_BARREL)
		{

			barrelExclamationOn = false;
			barrelNotification.SetActive(false);
			mainPageUpgradeNotification.SetActive(false);

			currentUpgradeAmount = upgrade_barrelIndex;

			Main.SetCurrentGunPartId(Main.BARREL);

		}



		// With _id equal to -1 the previous selection is kept, so the text refresh redraws the
		// last chosen item, while the lock check still receives -1.
		if (_id != -1)
		{
			indexOfHit = _id;
		}


		//---------------------------------------------------------------------------
		//CHECK IF UPGRADE IS LOCKED
		CheckIfUpgradeIsLocked(_id);

		//---------------------------------------------------------------------------
		//UPDATE TEXT FIELDS
		updateTextForHitpoint();


		//---------------------------------------------------------------------------
		//UPDATE UPGRADE INDEXES
		settingUpgradesIndex();










	}

	void checkHitPoint()
	{
		
	}

	void playUpgradeFX(Vector3 _pos)
	{

	


	}









	void checkForPanelSwipe()
	{
		
	}

	void CheckIfUpgradeIsAlreadyBought()
	{


		// Only the selected armor category is recounted. Its index is reset and set to the number
		// of owned tiers, so owned flags 1,1,0 give an index of 2.
		if (indexOfHit == MENU_BODY)
		{
			upgrade_packIndex = 0;


			for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++)
			{
				if (mainScriptRef.ArmorOwnedData[i, Main.Armor_BODY] == 1)
				{

					upgrade_packIndex++;


				}
			}

		}

		if (indexOfHit == MENU_HEAD)
		{
			upgrade_helmetIndex = 0;


			for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++)
			{
				if (mainScriptRef.ArmorOwnedData[i, Main.HEAD_UPGRADE] == 1)
				{
					upgrade_helmetIndex++;


				}
			}

		}

		if (indexOfHit == MENU_KNEE)
		{
			upgrade_kneeIndex = 0;


			for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++)
			{
				if (mainScriptRef.ArmorOwnedData[i, Main.HAND_UPGRADE] == 1)
				{

					upgrade_kneeIndex++;


				}
			}
		}




		int numOfUpgrades = 0;

		if (Main.GetCurrentGunId() == Main.GUN_AP)
		{

			numOfUpgrades = 3;

		}

		if (Main.GetCurrentGunId() == Main.GUN_SSX)
		{

			numOfUpgrades = 5;

		}

        if (Main.GetCurrentGunId() == Main.GUN_MM)
        {

            numOfUpgrades = 7;

        }

        if (Main.GetCurrentGunId() == Main.GUN_WM)
        {

            numOfUpgrades = 9;

        }

        if (Main.GetCurrentGunId() == Main.GUN_T7)
        {

            numOfUpgrades = 12;

        }



		// When accessories or stance are selected, the gun-part loop below checks only the first 2
		// tiers.
		if (indexOfHit == MENU_ACCESSORIES || indexOfHit == MENU_STANCE)
		{

			numOfUpgrades = 2;

		}




		// The gun-part indexes are incremented without being reset in this method, so each count
		// adds to whatever value the field already held. For example, on the AP with barrel tiers
		// 0 and 1 owned and a starting value of 0, the barrel index ends at 2.
		for (int i = 0; i < numOfUpgrades; i++)
		{
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.BARREL, i] == 1)
			{
				upgrade_barrelIndex++;
				// The index is capped at 12 (the T7's tier count) whatever the ownership data holds.
				if (upgrade_barrelIndex > 12)
				{

					upgrade_barrelIndex = 12;

				}

			}
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.SCOPE, i] == 1)
			{
				upgrade_scopeIndex++;

				if (upgrade_scopeIndex > 12)
				{

					upgrade_scopeIndex = 12;

				}
			}
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.CLIP, i] == 1)
			{
				upgrade_clipIndex++;
				if (upgrade_clipIndex > 12)
				{

					upgrade_clipIndex = 12;

				}
			}
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.BULLET, i] == 1)
			{
				upgrade_bulletIndex++;
				if (upgrade_bulletIndex > 12)
				{

					upgrade_bulletIndex = 12;

				}
			}
		}
		// Three skin slots are checked, and the skin index is capped at 2.
		for (int i = 0; i < 3; i++)
		{
			if (Main.GunsOwnedData[Main.GetCurrentGunId(), Main.SKIN, i] == 1)
			{
				upgrade_skinIndex++;

				if (upgrade_skinIndex > 2)
				{

					upgrade_skinIndex = 2;

				}
			}
		}





		// Once any accessory is owned, the index depends only on slots 0 and 2: slot 0 not owned
		// gives 0, otherwise slot 2 not owned gives 2, otherwise 3. Owned flags {1,1,0} give 2. If
		// no accessory is owned, the index is left unchanged.
		for (int i = 0; i < 3; i++)
		{
			if (Main.AccessoriesOwned[i] == 1)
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

			}
		}

		// The stance index is incremented for each owned stance, with no reset and no cap here.
		for (int i = 0; i < 3; i++)
		{
			if (Main.StanceOwned[i] == 1)
			{




				upgrade_stanceIndex++;

			}
		}



		// The panel text is refreshed last, so it reflects the recounted indexes.
		updateTextForHitpoint();
	}


	void updateSmallPanelSwipeIndex()
	{
		
	}

	void updateSmallPanels()
	{
		// The flag is cleared before BuyItem runs, so one click leads to a single purchase call.
		if (buyItemButtonClicked)
		{
			buyItemButtonClicked = false;
			BuyItem();
		}
	}
}
