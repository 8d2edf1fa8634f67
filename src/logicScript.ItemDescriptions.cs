/*
 * Picks the text the upgrade panel shows for one upgrade slot. The slot is chosen by gun id, part
 * id and current upgrade index, and gun id -1 selects the menu's accessory, stance and armor
 * slots. Name lookups (_id 0) return the current level or stance name and also write the next
 * step's name, or the fully-upgraded text, into rightPanelItemNameBottom. The method therefore
 * changes UI state as well as returning a string. Caps come from literals and
 * Main.NUM_HEALTH_UPGRADES, and early fully-upgraded exits come from Main's static GunsOwnedData
 * and mainScriptRef.ArmorOwnedData. A combination that no branch matches ends at a fixed error
 * string.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public partial class logicScript : MonoBehaviour {

    /// <summary>
    /// Returns the text for one slot. _upgradeId is both the current upgrade index and the index
    /// into each lookup array, so it must be zero or more. _id 0 asks for the name, and any other
    /// value asks for the description. Each gun has its own level count: 3 for AP, 5 for SSX, 7 for
    /// MM, 9 for WM and 12 for T7. Every skin branch caps at 3. Every matched branch returns, so
    /// the first matching gun and part decides the result, and later checks never run.
    /// </summary>
    public string GetItemNameAndDescription(int _gunId, int _gunPartId, int _upgradeId, int _id)
    {
        // The armory page short-circuits everything. The fixed text is returned before any
        // argument is read, and the bottom label keeps whatever an earlier call wrote.
        if (armoryPageOn)
        {
            return "SVD Dragunov";
        }

        // AP parts have three levels. Indexes 0 to 2 are looked up by name or tip, and 3 or more
        // counts as fully upgraded.
        if (_gunId == Main.GUN_AP)
        {
            if (_gunPartId == Main.BARREL)
            {
                // The cap check runs before any array index, so the three-entry arrays below only
                // ever see 0, 1 or 2 from this side. At the cap the label switches to the
                // localized fully-upgraded text.
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    // This is a fixed literal rather than the localized Level term plus a digit,
                    // so it does not follow the I2 language setting.
                    return "Level 3";
                }
                // Name mode returns the current level, while the label shows the level the next
                // upgrade reaches.
                if (_id == 0)
                {
                    // Names are rebuilt on every call from the I2 Localization term, so a language
                    // change shows up on the next call with no cached copy to refresh.
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2" };

                    // The label runs one step ahead. With _upgradeId 1, arr1[2] (Level 2) goes to
                    // the label and Level 1 is returned. At 2 the next name would sit at index 3,
                    // past the array's end, so the Level 3 text is built directly instead.
                    if (_upgradeId < 2)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 2)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    // A negative _upgradeId passes the cap check and reaches this index, where C#
                    // throws IndexOutOfRangeException. No branch in this method tests the lower
                    // bound.
                    return arr1[_upgradeId];
                }
                else
                {
                    // Description mode returns the same localized barrel tip for every level. It
                    // leaves the label alone, so the label keeps what the last name lookup or cap
                    // wrote.
                    string[] arr2 = { ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13 };
                    return arr2[_upgradeId];
                }

            }
            // Scope uses the same three-level steps as the AP barrel, but its capped return is
            // built from the localized Level term.
            if (_gunPartId == Main.SCOPE)
            {
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    // This returns the same text the name lookup would give for a level 3, so the
                    // caller shows "Level 3" with the fully-upgraded label beneath.
                    return ScriptLocalization.Level + " 3";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2" };

                    // Worked case: _upgradeId 0 writes arr1[1] (Level 1) into the label and
                    // returns Level 0.
                    if (_upgradeId < 2)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 2)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Every scope level maps to the one localized scope tip, indexed only to keep
                    // the same bounds as the names.
                    string[] arr2 = { ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip };
                    return arr2[_upgradeId];
                }
            }
            // Bullet follows the same three-level pattern. Only the description tip differs from
            // the barrel and scope branches.
            if (_gunPartId == Main.BULLET)
            {
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 3";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2" };

                    // _upgradeId 2 takes the else branch, so the label reads Level 3 while Level 2
                    // is returned.
                    if (_upgradeId < 2)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 2)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Each of the three bullet levels gets the localized bullet tip.
                    string[] arr2 = { ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip };
                    return arr2[_upgradeId];
                }
            }
            // Clip follows the same pattern and uses the localized magazine tip for its
            // description.
            if (_gunPartId == Main.CLIP)
            {
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 3";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2" };

                    // _upgradeId 1 puts Level 2 in the label and returns Level 1, as for the other
                    // AP parts.
                    if (_upgradeId < 2)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 2)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    return arr1[_upgradeId];
                }
                else
                {
                    // The magazine tip is repeated for all three levels.
                    string[] arr2 = { ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip };
                    return arr2[_upgradeId];
                }
            }
            // Skin adds a check ahead of the cap. The flag is read for the currently equipped gun
            // returned by Main.GetCurrentEquippedGunId, not for _gunId.
            if (_gunPartId == Main.SKIN)
            {
                // A 1 stored at level index 2 of the skin row returns the fully-upgraded text at
                // once. That exit leaves the label unchanged, unlike the numeric cap below.
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SKIN, 2] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                // Without that flag, the same 3-level cap applies as for the other AP parts.
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 3";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2" };

                    // The same one-ahead label rule applies to skins: _upgradeId 1 shows Level 2
                    // and returns Level 1.
                    if (_upgradeId < 2)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 2)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Skin descriptions are fixed English literals indexed by level, not localized
                    // terms.
                    string[] arr2 = { "Level 1 is awesome.", "Skin 2 is awesome.", "Skin 3 is awesome." };
                    return arr2[_upgradeId];
                }
            }

        }

        // SSX parts have five levels. Indexes 0 to 4 are looked up, and 5 or more is fully
        // upgraded.
        if (_gunId == Main.GUN_SSX)
        {
            if (_gunPartId == Main.BARREL)
            {
                // With a cap of 5, values 0 to 4 fall through to the five-entry arrays below, so
                // every index they use is in range.
                if (_upgradeId >= 5)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 5";
                }
                if (_id == 0)
                {
                    // The five level names are built fresh from the localized Level term on each
                    // call.
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4" };

                    // Worked case: _upgradeId 3 writes arr1[4] (Level 4) to the label and returns
                    // Level 3. At 4 the label gets Level 5, which has no array entry and is built
                    // here.
                    if (_upgradeId < 4)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 4)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 5";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Each of the five barrel levels gets the localized barrel tip.
                    string[] arr2 = { ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13 };
                    return arr2[_upgradeId];
                }

            }
            // Scope repeats the SSX barrel logic with the same cap of 5 and the scope tip.
            if (_gunPartId == Main.SCOPE)
            {
                if (_upgradeId >= 5)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 5";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4" };

                    // _upgradeId 2 shows Level 3 in the label and returns Level 2.
                    if (_upgradeId < 4)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 4)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 5";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip };
                    return arr2[_upgradeId];
                }
            }
            // Bullet uses the same five-level steps, returning the bullet tip in description mode.
            if (_gunPartId == Main.BULLET)
            {
                if (_upgradeId >= 5)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 5";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4" };

                    // _upgradeId 4 is the last looked-up level, and the label gets the directly
                    // built Level 5.
                    if (_upgradeId < 4)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 4)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 5";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip };
                    return arr2[_upgradeId];
                }
            }
            // Clip uses the same five-level steps with the magazine tip.
            if (_gunPartId == Main.CLIP)
            {

                if (_upgradeId >= 5)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 5";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4" };

                    if (_upgradeId < 4)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 4)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 5";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip };
                    return arr2[_upgradeId];
                }
            }
            // The SSX skin checks the equipped gun's flag at level index 2. It then caps at 3, not
            // at 5 like the other SSX parts.
            if (_gunPartId == Main.SKIN)
            {
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SKIN, 2] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                // At 3 or more the label reads fully upgraded and the returned name is Level 3.
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 3";
                }
                if (_id == 0)
                {
                    // From index 3 onward these names use the localized Skin term instead of
                    // Level.
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Skin + " 3", ScriptLocalization.Skin + " 4" };

                    // The cap at 3 means only 0 to 2 reach this step, so the label takes arr1[1]
                    // to arr1[3]. For example, _upgradeId 2 puts Skin 3 in the label and returns
                    // Level 2.
                    if (_upgradeId < 4)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 4)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Fixed English skin lines, indexed by level like the other description
                    // arrays.
                    string[] arr2 = { "Skin 1 is awesome.", "Skin 2 is awesome.", "Skin 3 is awesome.", "Skin 4 is awesome.", "Skin 5 is awesome." };
                    return arr2[_upgradeId];
                }
            }

        }

        // MM parts have seven levels. Indexes 0 to 6 are looked up, and 7 or more is fully
        // upgraded.
        if (_gunId == Main.GUN_MM)
        {
            if (_gunPartId == Main.BARREL)
            {
                // The cap of 7 keeps every index below within the seven-entry arrays.
                if (_upgradeId >= 7)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 7";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6" };

                    // Worked case: _upgradeId 5 shows Level 6 in the label and returns Level 5. At
                    // 6 the label gets Level 7, built outside the array.
                    if(_upgradeId < 6)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 6)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 7";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Each MM barrel level returns the localized barrel tip.
                    string[] arr2 = { ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13 };
                    return arr2[_upgradeId];
                }
            }
            // Scope mirrors the MM barrel branch, with the scope tip as its description.
            if (_gunPartId == Main.SCOPE)
            {
                if (_upgradeId >= 7)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 7";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6" };

                    // _upgradeId 0 shows Level 1 and returns Level 0.
                    if (_upgradeId < 6)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 6)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 7";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip };
                    return arr2[_upgradeId];
                }
            }
            // Bullet uses the same seven-level steps, with the bullet tip.
            if (_gunPartId == Main.BULLET)
            {
                if (_upgradeId >= 7)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 7";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6" };

                    if (_upgradeId < 6)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 6)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 7";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Each of the seven bullet levels gets the bullet tip.
                    string[] arr2 = { ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip };
                    return arr2[_upgradeId];
                }
            }
            // Clip uses the same seven-level steps, with the magazine tip.
            if (_gunPartId == Main.CLIP)
            {
                if (_upgradeId >= 7)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 7";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6" };

                    // _upgradeId 6 is the last looked-up level, and the label gets the directly
                    // built Level 7.
                    if (_upgradeId < 6)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 6)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 7";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip };
                    return arr2[_upgradeId];
                }
            }
            // The MM skin reads the equipped gun's flag at level index 2 first, then caps at 3
            // like every other skin.
            if (_gunPartId == Main.SKIN)
            {
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SKIN, 2] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 3";
                }
                if (_id == 0)
                {
                    // Entries from index 3 use the Skin term.
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Skin + " 3", ScriptLocalization.Skin + " 4", ScriptLocalization.Skin + " 5", ScriptLocalization.Skin + " 6" };

                    // Only 0 to 2 get here. _upgradeId 2 puts Skin 3, taken from arr1[3], into the
                    // label.
                    if (_upgradeId < 6)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 6)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Fixed English lines, one per index.
                    string[] arr2 = { "Skin 1 is awesome.", "Skin 2 is awesome.", "Skin 3 is awesome.", "Skin 4 is awesome.", "Skin 5 is awesome.", "Skin 6 is awesome.", "Skin 7 is awesome." };
                    return arr2[_upgradeId];
                }
            }

        }

        // WM parts have nine levels. Indexes 0 to 8 are looked up, and 9 or more is fully
        // upgraded.
        if (_gunId == Main.GUN_WM)
        {
            if (_gunPartId == Main.BARREL)
            {
                // The cap of 9 matches the nine-entry arrays, so 0 to 8 are the only indexes used
                // below.
                if (_upgradeId >= 9)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 9";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8" };

                    // Worked case: _upgradeId 7 shows Level 8 and returns Level 7. At 8 the label
                    // gets Level 9, which has no array entry.
                    if (_upgradeId < 8)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 8)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 9";
                    return arr1[_upgradeId];
                }
                else
                {
                    // The WM barrel description is a fixed English sentence repeated for all nine
                    // levels, rather than the localized barrel tip used by the other guns.
                    string[] arr2 = { "Barrel upgrade will help you to increase Power and Stability.", "Barrel upgrade will help you to increase Power and Stability.", "Barrel upgrade will help you to increase Power and Stability.", "Barrel upgrade will help you to increase Power and Stability.", "Barrel upgrade will help you to increase Power and Stability.", "Barrel upgrade will help you to increase Power and Stability.", "Barrel upgrade will help you to increase Power and Stability.", "Barrel upgrade will help you to increase Power and Stability.", "Barrel upgrade will help you to increase Power and Stability." };
                    return arr2[_upgradeId];
                }
            }
            // Scope uses the same nine-level steps, with the localized scope tip.
            if (_gunPartId == Main.SCOPE)
            {
                if (_upgradeId >= 9)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 9";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8" };

                    if (_upgradeId < 8)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 8)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 9";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip };
                    return arr2[_upgradeId];
                }
            }
            // Bullet uses the same nine-level steps, with the bullet tip.
            if (_gunPartId == Main.BULLET)
            {
                if (_upgradeId >= 9)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 9";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8" };

                    if (_upgradeId < 8)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 8)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 9";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip };
                    return arr2[_upgradeId];
                }
            }
            // Clip uses the same nine-level steps, with the magazine tip.
            if (_gunPartId == Main.CLIP)
            {
                if (_upgradeId >= 9)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 9";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8" };

                    if (_upgradeId < 8)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 8)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 9";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip };
                    return arr2[_upgradeId];
                }
            }
            // The WM skin checks the equipped gun's flag at level index 2, then caps at 3.
            if (_gunPartId == Main.SKIN)
            {
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SKIN, 2] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 3";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Skin + " 3", ScriptLocalization.Skin + " 4", ScriptLocalization.Skin + " 5", ScriptLocalization.Skin + " 6", ScriptLocalization.Skin + " 7", ScriptLocalization.Skin + " 8" };

                    // With the cap at 3, the label takes arr1[1] to arr1[3], so _upgradeId 2 shows
                    // Skin 3.
                    if (_upgradeId < 8)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 8)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    return arr1[_upgradeId];
                }
                else
                {
                    string[] arr2 = { "Skin 1 is awesome.", "Skin 2 is awesome.", "Skin 3 is awesome.", "Skin 4 is awesome.", "Skin 5 is awesome.", "Skin 6 is awesome.", "Skin 7 is awesome.", "Skin 8 is awesome.", "Skin 9 is awesome." };
                    return arr2[_upgradeId];
                }
            }

        }

        // T7 parts have twelve levels. Indexes 0 to 11 are looked up, and 12 or more is fully
        // upgraded.
        if (_gunId == Main.GUN_T7)
        {
            if (_gunPartId == Main.BARREL)
            {
                // Every non-skin T7 part first checks the equipped gun's GunsOwnedData entry at
                // level index 11 for that part. A 1 there returns the fully-upgraded text before
                // the cap and leaves the label unchanged.
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.BARREL, 11] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                // Otherwise the numeric cap of 12 applies, and the label switches to the
                // fully-upgraded text.
                if (_upgradeId >= 12)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 12";
                }
                if (_id == 0)
                {
                    // Twelve names, Level 0 to Level 11, are built per call.
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8", ScriptLocalization.Level + " 9", ScriptLocalization.Level + " 10", ScriptLocalization.Level + " 11" };

                    // Worked case: _upgradeId 10 writes arr1[11] (Level 11) to the label and
                    // returns Level 10. At 11 the label gets Level 12, built here because index 12
                    // does not exist.
                    if (_upgradeId < 11)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 11)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 12";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Each barrel level returns the localized barrel tip.
                    string[] arr2 = { ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13, ScriptLocalization.Tutorial_13 };
                    return arr2[_upgradeId];
                }
            }
            // Scope uses the same level index 11 flag check for the scope row, then the same
            // twelve-level steps.
            if (_gunPartId == Main.SCOPE)
            {
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SCOPE, 11] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                if (_upgradeId >= 12)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 12";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8", ScriptLocalization.Level + " 9", ScriptLocalization.Level + " 10", ScriptLocalization.Level + " 11" };

                    if (_upgradeId < 11)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 11)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 12";
                    return arr1[_upgradeId];
                }
                else
                {
                    // The scope tip is repeated for all twelve levels.
                    string[] arr2 = { ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip, ScriptLocalization.ScopeTip };
                    return arr2[_upgradeId];
                }
            }
            // Bullet checks its own row at level index 11 before the cap of 12.
            if (_gunPartId == Main.BULLET)
            {
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.BULLET, 11] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                if (_upgradeId >= 12)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 12";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8", ScriptLocalization.Level + " 9", ScriptLocalization.Level + " 10", ScriptLocalization.Level + " 11" };

                    if (_upgradeId < 11)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 11)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 12";
                    return arr1[_upgradeId];
                }
                else
                {
                    // The bullet tip is repeated for all twelve levels.
                    string[] arr2 = { ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip, ScriptLocalization.BulletTip };
                    return arr2[_upgradeId];
                }
            }
            // Clip checks its own row at level index 11 before the cap of 12.
            if (_gunPartId == Main.CLIP)
            {
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.CLIP, 11] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                if (_upgradeId >= 12)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 12";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8", ScriptLocalization.Level + " 9", ScriptLocalization.Level + " 10", ScriptLocalization.Level + " 11" };

                    if (_upgradeId < 11)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 11)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 12";
                    return arr1[_upgradeId];
                }
                else
                {
                    // The magazine tip is repeated for all twelve levels.
                    string[] arr2 = { ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip, ScriptLocalization.MagazineTip };
                    return arr2[_upgradeId];
                }
            }
            // The T7 skin switches back to level index 2 for its flag and to a cap of 3, like the
            // skins of the other guns.
            if (_gunPartId == Main.SKIN)
            {
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SKIN, 2] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 3";
                }
                if (_id == 0)
                {
                    // This skin list uses the Level term for all twelve entries. With the cap at
                    // 3, _upgradeId 2 puts Level 3 in the label.
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8", ScriptLocalization.Level + " 9", ScriptLocalization.Level + " 10", ScriptLocalization.Level + " 11" };

                    if (_upgradeId < 11)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else
                    if (_upgradeId == 11)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 3";
                    return arr1[_upgradeId];
                }
                else
                {
                    // Fixed English skin lines, one per index.
                    string[] arr2 = { "Skin 1 is awesome.", "Skin 2 is awesome.", "Skin 3 is awesome.", "Skin 4 is awesome.", "Skin 5 is awesome.", "Skin 6 is awesome.", "Skin 7 is awesome.", "Skin 8 is awesome.", "Skin 9 is awesome.", "Skin 10 is awesome.", "Skin 11 is awesome.", "Skin 12 is awesome." };
                    return arr2[_upgradeId];
                }
            }

        }

        // Gun id -1 selects the menu's non-gun slots. The part ids tested here are logicScript
        // members rather than Main constants.
        if (_gunId == -1)       //menu upgrades
        {
            if (_gunPartId == MENU_ACCESSORIES)
            {
                // Accessory lookups never write the bottom label, including at the cap. All of
                // their text is fixed English.
                if (_upgradeId >= 3)
                {
                    return "Fully Upgraded Error Accessory";
                }
                if (_id == 0)
                {
                    // Three fixed names, indexed directly by _upgradeId with no label step.
                    string[] arr1 = { "Accesory 1", "Accesory 2", "Accesory 3" };
                    return arr1[_upgradeId];
                }
                else       //gunpart description string
                {
                    // Three fixed description lines, one per accessory index.
                    string[] arr2 = { "Accesory 1 is awesome.", "Accesory 2 is awesome.", "Accesory 3 is awesome." };
                    return arr2[_upgradeId];
                }
            }
            // Stance steps through named stances rather than numbered levels.
            if (_gunPartId == MENU_STANCE)
            {
                // At 3 or more the label shows the fully-upgraded text and Prone, the last stance,
                // is returned.
                if (_upgradeId >= 3)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Prone;
                }
                if (_id == 0)
                {
                    // Index 0 is a fixed literal and the localized stance names start at index 1.
                    // So _upgradeId 0 returns that literal and shows Stand, 1 returns Stand and
                    // shows Crouch, and 2 returns Crouch and shows Prone, which is built outside
                    // the array.
                    string[] arr1 = { "Blank", ScriptLocalization.Stand, ScriptLocalization.Crouch };

                    if (_upgradeId < 2)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else if (_upgradeId == 2)
                        rightPanelItemNameBottom.text = ScriptLocalization.Prone;

                    return arr1[_upgradeId];
                }
                else       //gunpart description string
                {
                    // Fixed English lines for the three stance indexes.
                    string[] arr2 = { "Stance 1 is awesome.", "Stance 2 is awesome.", "Stance 3 is awesome." };
                    return arr2[_upgradeId];
                }
            }
            // The head armor flag comes from the instance mainScriptRef, not from Main's static
            // data.
            if (_gunPartId == MENU_HEAD)        //healthUpgrade in menu (Head)
            {
                // A 1 at row 9 of the head column returns the fully-upgraded text and keeps the
                // label as it was.
                if (mainScriptRef.ArmorOwnedData[9, Main.HEAD_UPGRADE] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                // The cap is Main.NUM_HEALTH_UPGRADES, while the capped text is the fixed Level
                // 10. The arrays below hold ten entries, indexes 0 to 9.
                if (_upgradeId >= Main.NUM_HEALTH_UPGRADES)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 10";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8", ScriptLocalization.Level + " 9" };

                    // Worked case: _upgradeId 4 shows Level 5 and returns Level 4. At 9 the label
                    // gets Level 10, built outside the array.
                    if (_upgradeId < 9)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else if (_upgradeId == 9)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 10";

                    return arr1[_upgradeId];
                }
                else       //healthUpgrade2 gunpart description string
                {
                    // The same English sentence text is used for every armor level, indexed by
                    // _upgradeId like the other description arrays.
                    string[] arr2 = { "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivality.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability." };
                    return arr2[_upgradeId];
                }
            }

            // Body repeats the head branch, reading the BODY_UPGRADE column of ArmorOwnedData at
            // row 9.
            if (_gunPartId == MENU_BODY)        //healthUpgrade in menu (Body)
            {
                if (mainScriptRef.ArmorOwnedData[9, Main.BODY_UPGRADE] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                if (_upgradeId >= Main.NUM_HEALTH_UPGRADES)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 10";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8", ScriptLocalization.Level + " 9" };

                    // _upgradeId 0 shows Level 1 and returns Level 0, the same as head.
                    if (_upgradeId < 9)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else if (_upgradeId == 9)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 10";

                    return arr1[_upgradeId];
                }
                else       //healthUpgrade2 gunpart description string
                {
                    string[] arr2 = { "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivality.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability." };
                    return arr2[_upgradeId];
                }
            }

            // The knee slot reads the ArmorOwnedData column named Main.HAND_UPGRADE for its
            // full-upgrade check. Otherwise it follows the head and body branches.
            if (_gunPartId == MENU_KNEE)        //healthUpgrade in menu (knee)
            {
                if (mainScriptRef.ArmorOwnedData[9, Main.HAND_UPGRADE] == 1)
                {
                    return ScriptLocalization.Fully_Upgraded;
                }
                if (_upgradeId >= Main.NUM_HEALTH_UPGRADES)
                {
                    rightPanelItemNameBottom.text = ScriptLocalization.Fully_Upgraded;
                    return ScriptLocalization.Level + " 10";
                }
                if (_id == 0)
                {
                    string[] arr1 = { ScriptLocalization.Level + " 0", ScriptLocalization.Level + " 1", ScriptLocalization.Level + " 2", ScriptLocalization.Level + " 3", ScriptLocalization.Level + " 4", ScriptLocalization.Level + " 5", ScriptLocalization.Level + " 6", ScriptLocalization.Level + " 7", ScriptLocalization.Level + " 8", ScriptLocalization.Level + " 9" };

                    // _upgradeId 8 shows Level 9 and returns Level 8, and 9 shows Level 10.
                    if (_upgradeId < 9)
                        rightPanelItemNameBottom.text = arr1[_upgradeId + 1];
                    else if (_upgradeId == 9)
                        rightPanelItemNameBottom.text = ScriptLocalization.Level + " 10";

                    return arr1[_upgradeId];
                }
                else       //healthUpgrade2 gunpart description string
                {
                    string[] arr2 = { "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivality.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability.",
                    "Armor upgrade will increase your chances of survivability.", "Armor upgrade will increase your chances of survivability." };
                    return arr2[_upgradeId];
                }
            }
        }

        // Reached when armoryPageOn is false and no gun and part pair above matched. Examples are
        // an unlisted gun id, or a part id that its gun's branch does not test. The bottom label
        // is left as it was.
        string errorName = "ERROR GetNameAndDescription";

        return errorName;
    }
    
}
