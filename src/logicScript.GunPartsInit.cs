/*
 * Builds lookup tables of attachment objects for five gun models and toggles two lock overlays on
 * a right-side panel. The init method walks the direct children of each gun root, `_gun1Obj` to
 * `_gun5Obj`, and stores each child whose name matches a slot pattern into that gun's scope,
 * barrel or magazine array. The five guns have 4, 6, 8, 10 and 13 slots. The two setters share the
 * `lockOnRightPanel` flag, so whichever setter ran last decides its value.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class logicScript : MonoBehaviour
{
	/// <summary>
	/// Must run after the five gun root fields are assigned, since each loop reads
	/// `transform.childCount` on them. The arrays are allocated anew on every call, so earlier
	/// references are dropped and any slot without a matching child stays null.
	/// </summary>
	void InitializeGunsBarrelsScopeMagazine()
	{
		// The first gun gets four slots per category, so only names ending in 00 to 03 are
		// captured. A child named `Scope_04` under this root matches no test and is ignored.
		acePointBarrels = new GameObject[4];
		acePointScope  = new GameObject[4];
		acePointMagazine = new GameObject[4];
		// Only direct children are examined, because `GetChild` does not descend into
		// grandchildren. Attachments nested deeper under an intermediate object are never found.
		for (int i = 0; i < _gun1Obj.transform.childCount; i++) 
		{
			// Every child is tested against all twelve names without `else`. A name matches at
			// most one test, though. If two children share a name, the one later in sibling order
			// overwrites the earlier.
			GameObject child = _gun1Obj.transform.GetChild(i).gameObject;
			// Matching is exact and case-sensitive string equality. The two-digit suffix maps
			// straight to the index, so `Scope_02` lands in `acePointScope[2]`.
			if (child.name == "Scope_00")
				acePointScope [0] = child;
			if (child.name == "Scope_01")
				acePointScope [1] = child;
			if (child.name == "Scope_02")
				acePointScope [2] = child;
			if (child.name == "Scope_03")
				acePointScope [3] = child;
			if (child.name == "Barrel_00")
				acePointBarrels [0] = child;
			if (child.name == "Barrel_01")
				acePointBarrels [1] = child;
			if (child.name == "Barrel_02")
				acePointBarrels [2] = child;
			if (child.name == "Barrel_03")
				acePointBarrels [3] = child;
			if (child.name == "Magazine_00")
				acePointMagazine [0] = child;
			if (child.name == "Magazine_01")
				acePointMagazine [1] = child;
			if (child.name == "Magazine_02")
				acePointMagazine [2] = child;
			if (child.name == "Magazine_03")
				acePointMagazine [3] = child;
		}

		// The second gun uses six slots per category, covering suffixes 00 through 05.
		scottBarrels = new GameObject[6];
		scottScope  = new GameObject[6];
		scottMagazine = new GameObject[6];
		// Same pattern as the first loop, reading `_gun2Obj`'s children into the `scott` arrays.
		for (int i = 0; i < _gun2Obj.transform.childCount; i++) 
		{
			GameObject child = _gun2Obj.transform.GetChild(i).gameObject;
			if (child.name == "Scope_00")
				scottScope [0] = child;
			if (child.name == "Scope_01")
				scottScope [1] = child;
			if (child.name == "Scope_02")
				scottScope [2] = child;
			if (child.name == "Scope_03")
				scottScope [3] = child;
			if (child.name == "Scope_04")
				scottScope [4] = child;
			if (child.name == "Scope_05")
				scottScope [5] = child;
			if (child.name == "Barrel_00")
				scottBarrels [0] = child;
			if (child.name == "Barrel_01")
				scottBarrels [1] = child;
			if (child.name == "Barrel_02")
				scottBarrels [2] = child;
			if (child.name == "Barrel_03")
				scottBarrels [3] = child;
			if (child.name == "Barrel_04")
				scottBarrels [4] = child;
			if (child.name == "Barrel_05")
				scottBarrels [5] = child;
			if (child.name == "Magazine_00")
				scottMagazine [0] = child;
			if (child.name == "Magazine_01")
				scottMagazine [1] = child;
			if (child.name == "Magazine_02")
				scottMagazine [2] = child;
			if (child.name == "Magazine_03")
				scottMagazine [3] = child;
			if (child.name == "Magazine_04")
				scottMagazine [4] = child;
			if (child.name == "Magazine_05")
				scottMagazine [5] = child;
		}

		// The third gun uses eight slots. The magazine array is created before the scope array
		// here, which has no effect because all three arrays are filled in the same pass.
		marksmanBarrels = new GameObject[8];
		marksmanMagazine  = new GameObject[8];
		marksmanScope = new GameObject[8];
		// Suffixes 00 through 07 under `_gun3Obj` fill the `marksman` arrays. Any higher suffix is
		// silently skipped.
		for (int i = 0; i < _gun3Obj.transform.childCount; i++) 
		{
			GameObject child = _gun3Obj.transform.GetChild(i).gameObject;
			if (child.name == "Scope_00")
				marksmanScope [0] = child;
			if (child.name == "Scope_01")
				marksmanScope [1] = child;
			if (child.name == "Scope_02")
				marksmanScope [2] = child;
			if (child.name == "Scope_03")
				marksmanScope [3] = child;
			if (child.name == "Scope_04")
				marksmanScope [4] = child;
			if (child.name == "Scope_05")
				marksmanScope [5] = child;
			if (child.name == "Scope_06")
				marksmanScope [6] = child;
			if (child.name == "Scope_07")
				marksmanScope [7] = child;
			if (child.name == "Barrel_00")
				marksmanBarrels [0] = child;
			if (child.name == "Barrel_01")
				marksmanBarrels [1] = child;
			if (child.name == "Barrel_02")
				marksmanBarrels [2] = child;
			if (child.name == "Barrel_03")
				marksmanBarrels [3] = child;
			if (child.name == "Barrel_04")
				marksmanBarrels [4] = child;
			if (child.name == "Barrel_05")
				marksmanBarrels [5] = child;
			if (child.name == "Barrel_06")
				marksmanBarrels [6] = child;
			if (child.name == "Barrel_07")
				marksmanBarrels [7] = child;
			if (child.name == "Magazine_00")
				marksmanMagazine [0] = child;
			if (child.name == "Magazine_01")
				marksmanMagazine [1] = child;
			if (child.name == "Magazine_02")
				marksmanMagazine [2] = child;
			if (child.name == "Magazine_03")
				marksmanMagazine [3] = child;
			if (child.name == "Magazine_04")
				marksmanMagazine [4] = child;
			if (child.name == "Magazine_05")
				marksmanMagazine [5] = child;
			if (child.name == "Magazine_06")
				marksmanMagazine [6] = child;
			if (child.name == "Magazine_07")
				marksmanMagazine [7] = child;
		}

		// The fourth gun uses ten slots, suffixes 00 through 09.
		weidmannBarrels = new GameObject[10];
		weidmannMagazine  = new GameObject[10];
		weidmannScope = new GameObject[10];
		// Fills the `weidmann` arrays from `_gun4Obj`'s direct children using the same
		// name-to-index rule.
		for (int i = 0; i < _gun4Obj.transform.childCount; i++) 
		{
			GameObject child = _gun4Obj.transform.GetChild(i).gameObject;
			if (child.name == "Scope_00")
				weidmannScope [0] = child;
			if (child.name == "Scope_01")
				weidmannScope [1] = child;
			if (child.name == "Scope_02")
				weidmannScope [2] = child;
			if (child.name == "Scope_03")
				weidmannScope [3] = child;
			if (child.name == "Scope_04")
				weidmannScope [4] = child;
			if (child.name == "Scope_05")
				weidmannScope [5] = child;
			if (child.name == "Scope_06")
				weidmannScope [6] = child;
			if (child.name == "Scope_07")
				weidmannScope [7] = child;
			if (child.name == "Scope_08")
				weidmannScope [8] = child;
			if (child.name == "Scope_09")
				weidmannScope [9] = child;
			if (child.name == "Barrel_00")
				weidmannBarrels [0] = child;
			if (child.name == "Barrel_01")
				weidmannBarrels [1] = child;
			if (child.name == "Barrel_02")
				weidmannBarrels [2] = child;
			if (child.name == "Barrel_03")
				weidmannBarrels [3] = child;
			if (child.name == "Barrel_04")
				weidmannBarrels [4] = child;
			if (child.name == "Barrel_05")
				weidmannBarrels [5] = child;
			if (child.name == "Barrel_06")
				weidmannBarrels [6] = child;
			if (child.name == "Barrel_07")
				weidmannBarrels [7] = child;
			if (child.name == "Barrel_08")
				weidmannBarrels [8] = child;
			if (child.name == "Barrel_09")
				weidmannBarrels [9] = child;
			if (child.name == "Magazine_00")
				weidmannMagazine [0] = child;
			if (child.name == "Magazine_01")
				weidmannMagazine [1] = child;
			if (child.name == "Magazine_02")
				weidmannMagazine [2] = child;
			if (child.name == "Magazine_03")
				weidmannMagazine [3] = child;
			if (child.name == "Magazine_04")
				weidmannMagazine [4] = child;
			if (child.name == "Magazine_05")
				weidmannMagazine [5] = child;
			if (child.name == "Magazine_06")
				weidmannMagazine [6] = child;
			if (child.name == "Magazine_07")
				weidmannMagazine [7] = child;
			if (child.name == "Magazine_08")
				weidmannMagazine [8] = child;
			if (child.name == "Magazine_09")
				weidmannMagazine [9] = child;
		}

		// The fifth gun has thirteen slots. The suffix keeps two digits past nine, so `Barrel_12`
		// maps to index 12, the last valid index.
		t7Barrels = new GameObject[13];
		t7Magazine = new GameObject[13];
		t7Scope = new GameObject[13];
		// Fills the `t7` arrays from `_gun5Obj`. A name such as `Scope_13` would fall outside the
		// array, but it has no test and is ignored instead of throwing.
		for (int i = 0; i < _gun5Obj.transform.childCount; i++) 
		{
			GameObject child = _gun5Obj.transform.GetChild(i).gameObject;
			if (child.name == "Scope_00")
				t7Scope [0] = child;
			if (child.name == "Scope_01")
				t7Scope [1] = child;
			if (child.name == "Scope_02")
				t7Scope [2] = child;
			if (child.name == "Scope_03")
				t7Scope [3] = child;
			if (child.name == "Scope_04")
				t7Scope [4] = child;
			if (child.name == "Scope_05")
				t7Scope [5] = child;
			if (child.name == "Scope_06")
				t7Scope [6] = child;
			if (child.name == "Scope_07")
				t7Scope [7] = child;
			if (child.name == "Scope_08")
				t7Scope [8] = child;
			if (child.name == "Scope_09")
				t7Scope [9] = child;
			if (child.name == "Scope_10")
				t7Scope [10] = child;
			if (child.name == "Scope_11")
				t7Scope [11] = child;
			if (child.name == "Scope_12")
				t7Scope [12] = child;
			if (child.name == "Barrel_00")
				t7Barrels [0] = child;
			if (child.name == "Barrel_01")
				t7Barrels [1] = child;
			if (child.name == "Barrel_02")
				t7Barrels [2] = child;
			if (child.name == "Barrel_03")
				t7Barrels [3] = child;
			if (child.name == "Barrel_04")
				t7Barrels [4] = child;
			if (child.name == "Barrel_05")
				t7Barrels [5] = child;
			if (child.name == "Barrel_06")
				t7Barrels [6] = child;
			if (child.name == "Barrel_07")
				t7Barrels [7] = child;
			if (child.name == "Barrel_08")
				t7Barrels [8] = child;
			if (child.name == "Barrel_09")
				t7Barrels [9] = child;
			if (child.name == "Barrel_10")
				t7Barrels [10] = child;
			if (child.name == "Barrel_11")
				t7Barrels [11] = child;
			if (child.name == "Barrel_12")
				t7Barrels [12] = child;
			if (child.name == "Magazine_00")
				t7Magazine [0] = child;
			if (child.name == "Magazine_01")
				t7Magazine [1] = child;
			if (child.name == "Magazine_02")
				t7Magazine [2] = child;
			if (child.name == "Magazine_03")
				t7Magazine [3] = child;
			if (child.name == "Magazine_04")
				t7Magazine [4] = child;
			if (child.name == "Magazine_05")
				t7Magazine [5] = child;
			if (child.name == "Magazine_06")
				t7Magazine [6] = child;
			if (child.name == "Magazine_07")
				t7Magazine [7] = child;
			if (child.name == "Magazine_08")
				t7Magazine [8] = child;
			if (child.name == "Magazine_09")
				t7Magazine [9] = child;
			if (child.name == "Magazine_10")
				t7Magazine [10] = child;
			if (child.name == "Magazine_11")
				t7Magazine [11] = child;
			if (child.name == "Magazine_12")
				t7Magazine [12] = child;
		}
	}

	/// <summary>
	/// Shows or hides `rightPanelLockedObj` and mirrors the choice into `lockOnRightPanel`, keeping
	/// the visible overlay and the flag in step.
	/// </summary>
	void SetRightPanelLockedObject(bool _val)
	{
		// Both branches set the object's active state and the flag to the same value as `_val`.
		// For example, false hides the object and clears the flag.
		if (_val == true) 
		{
			rightPanelLockedObj.SetActive (true);
			lockOnRightPanel = true;
		} 
		else 
		{
			rightPanelLockedObj.SetActive (false);
			lockOnRightPanel = false;
		}
	}

	/// <summary>
	/// Works like `SetRightPanelLockedObject` but drives `rightPanelGearLockedObj`, and it writes
	/// the same shared `lockOnRightPanel` flag.
	/// </summary>
	void SetRightPanelGearLockedObject(bool _val)
	{
		if (_val == true) 
		{
			rightPanelGearLockedObj.SetActive (true);
			lockOnRightPanel = true;
		} 
		else 
		{
			// Clearing this overlay also clears the shared flag. If the other lock object was left
			// active, it stays visible while `lockOnRightPanel` reads false, until one of the
			// setters is called again.
			rightPanelGearLockedObj.SetActive (false);
			lockOnRightPanel = false;
		}
	}
}
