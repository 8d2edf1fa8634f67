/*
 * Decides whether the upgrade picked on the right panel is locked, and fills in the requirement
 * rows that explain why. CheckIfUpgradeIsLocked branches on page flags it shares with the rest of
 * logicScript. On the gear page it compares the selected armor piece's upgrade index with a
 * per-rank cap table in Main and builds a rank-up message. On the weapon page it compares the
 * barrel, scope, bullet and clip indices with one another, then runs a pass per equipped gun that
 * can clear the weapon lock again. Results reach the screen through SetRightPanelLockedObject,
 * SetRightPanelGearLockedObject and the item1 to item3 text and tick objects, so callers depend on
 * that UI state as much as on the returned bool.
 */
using UnityEngine;
using System.Threading;
using com.shephertz.app42.gaming.multiplayer.client;
using com.shephertz.app42.gaming.multiplayer.client.events;
using com.shephertz.app42.paas.sdk.csharp.user;
using JsonFx.Json;
using Prime31;
using Holoville.HOTween;
using RestSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.upload;
using com.shephertz.app42.paas.sdk.csharp.log;
using Facebook.MiniJSON;
using UnityEngine.UI;
using I2.Loc;
using ArabicSupport;

public partial class logicScript : MonoBehaviour {

    /// <summary>
    /// Returns false only on the gear page, when the matching armor piece is not locked or _updId
    /// matches none of the armor menus. Every other path returns true, including the whole
    /// weapon-page branch, so on that page the lock outcome is carried by
    /// SetRightPanelLockedObject, not by the return value. Before the call, the upgrade indices,
    /// Main.achievements.levelNumber and the rank cap tables must hold the values to check against;
    /// _updId is compared with the MENU_* constants.
    /// </summary>
    private bool CheckIfUpgradeIsLocked(int _updId)
    {
        // Clears the weapon lock marker before any branch runs, so a lock shown for the previous
        // selection does not survive. On the weapon page it is switched back on only by a failing
        // requirement, and the gun checks at the end can clear it again.
        SetRightPanelLockedObject(false);
        // Armory and main pages are tested first, so they win over gearPageOn if several flags are
        // set at once. They get no lock evaluation and no row updates, only the reset above.
        if (armoryPageOn || mainPageOn)
        {
            // true here is the default for pages without upgrade rules, not a sign that something
            // is locked.
            return true;
        }

        else if (gearPageOn)
        {
            // Gear page: hide the rank lock marker first. Only one of the three armor checks below
            // shows it again, and only when it finds a lock.
            SetRightPanelGearLockedObject(false);
            // The three requirement rows are filled by the weapon branch. Setting every label,
            // current-level and required-level text to a single space keeps values left by an
            // earlier weapon-page call off the screen while armor is selected.
            item1MinLvlText.text = " ";
            item2MinLvlText.text = " ";
            item3MinLvlText.text = " ";
            item1Text.text = " ";
            item2Text.text = " ";
            item3Text.text = " ";
            item1MaxLvlText.text = " ";
            item2MaxLvlText.text = " ";
            item3MaxLvlText.text = " ";

            // The tick marks belong to the weapon requirement table too, so they are hidden on
            // this page whether or not a lock is found.
            item1TickMarkObj.SetActive(false);
            item2TickMarkObj.SetActive(false);
            item3TickMarkObj.SetActive(false);


            //****LOGIC for GEAR Lock

            if (_updId == MENU_HEAD)
            {
                // Diagnostic output only. Its expression indexes Main.helmetRankLockLevel with
                // levelNumber, so levelNumber must already be a valid index into that table when
                // this runs.
                Debug.Log("Helmet " + upgrade_helmetIndex + "_updId " + _updId
                     + "lockLevel " + Main.helmetRankLockLevel[Main.achievements.levelNumber] + ScriptLocalization.Lvl+ " " + Main.achievements.levelNumber.ToString());

                // The table entry for the current rank acts as a cap: a helmet index at or above
                // it is locked. Example: levelNumber 4 and helmetRankLockLevel[4] == 2 lock helmet
                // indices 2 and 3, but index 1 passes and control falls through to the body check.
                if (upgrade_helmetIndex >= Main.helmetRankLockLevel[Main.achievements.levelNumber])
                {
                    // _level is the rank number printed in the message. It starts at the current
                    // rank, and the scan below moves it to one past the first table index whose
                    // cap differs from the current cap _value.
                    int _level = Main.achievements.levelNumber;
                    int _value = Main.helmetRankLockLevel[Main.achievements.levelNumber];
                    // Walks the table from the current rank up to index 22, so the table needs at
                    // least 23 entries while levelNumber is below 23. Trace with levelNumber 5 and
                    // caps [5]=2, [6]=2, [7]=3: at i=5 the caps match and _level becomes 6; at i=6
                    // they match and it becomes 7; at i=7 they differ, so it becomes 8 and the
                    // loop stops. If no cap differs before index 23, the loop ends with _level 23.
                    // If levelNumber is already 23 or more, the loop does not run and _level stays
                    // at levelNumber.
                    for (int i = Main.achievements.levelNumber; i < 23; i++)
                    {
                        // The first pass compares the entry with itself because i starts at
                        // levelNumber, so it takes the else path. _level therefore grows by at
                        // least one whenever the loop body runs.
                        if (_value != Main.helmetRankLockLevel[i])
                        {
                            // The differing entry also adds one step, which is why the result is
                            // that entry's index plus one rather than the index itself.
                            _level++;
                            break;
                        }
                        else
                        {
                            // This rank keeps the same cap, so it cannot be the rank to name in
                            // the message; keep scanning.
                            _level++;
                        }
                    }

                    // Joins localized pieces with spaces in a fixed order: the Rank_up_to text,
                    // the Level text, the number _level, the to_upgrade text and the helmet gear
                    // name. With _level 8 the number shown is 8.
                    rightPanelGearLockTextDescription.text = ScriptLocalization.Rank_up_to + " " + ScriptLocalization.Level + " " + _level + " " + ScriptLocalization.to_upgrade+ " " + ScriptLocalization.Helmet_gear;
                    // Shows the gear lock marker, then returns true at once, so the vest and guard
                    // checks are skipped when the helmet is locked.
                    SetRightPanelGearLockedObject(true);                   
                    return true;
                }
            }

            // Reached when _updId is not MENU_HEAD or the helmet passed its cap. The vest check
            // follows the same cap rule and level scan, using upgrade_packIndex and
            // vestsRankLockLevel.
            if (_updId == MENU_BODY)
            {
                // Diagnostic output only. The expression indexes helmetRankLockLevel at
                // levelNumber, so that index must be in range here as well.
                Debug.Log("Vests " + upgrade_helmetIndex + "_updId " + _updId
                    + "lockLevel " + Main.helmetRankLockLevel[Main.achievements.levelNumber] + ScriptLocalization.Lvl + " " + Main.achievements.levelNumber.ToString());

                // Vest cap check: locked when upgrade_packIndex has reached the vest cap for the
                // current rank. For example, a cap of 3 locks indices 3 and above.
                if (upgrade_packIndex >= Main.vestsRankLockLevel[Main.achievements.levelNumber])
                {
                    // Same derivation as the helmet branch, but on the vest table. If the two
                    // tables change caps at different ranks, the message can name a different
                    // level for the same current rank.
                    int _level = Main.achievements.levelNumber;
                    int _value = Main.vestsRankLockLevel[Main.achievements.levelNumber];
                    // Also bounded at index 22, so vestsRankLockLevel needs at least 23 entries
                    // whenever levelNumber is below 23.
                    for (int i = Main.achievements.levelNumber; i < 23; i++)
                    {
                        // Ranks with the same vest cap are skipped, and the first rank whose cap
                        // differs ends the scan, with _level one past that rank's index.
                        if (_value != Main.vestsRankLockLevel[i])
                        {
                            _level++;
                            break;
                        }
                        else
                        {
                            _level++;
                        }
                    }

                    // Same message layout as the helmet branch, ending with the vest gear name.
                    rightPanelGearLockTextDescription.text = ScriptLocalization.Rank_up_to + " " + ScriptLocalization.Level + " " + _level + " " + ScriptLocalization.to_upgrade + " " + ScriptLocalization.Vest_gear;
                    // Shows the gear lock marker and returns true before the guard check runs.
                    SetRightPanelGearLockedObject(true);
                    return true;
                }
            }

            // Knee guards use the same pattern with upgrade_kneeIndex and guardsRankLockLevel.
            // This is the last armor check, so an unlocked guard falls through to return false.
            if (_updId == MENU_KNEE)
            {
                // Diagnostic output only. It also reads helmetRankLockLevel at levelNumber, so
                // that access must be in range before the guard comparison runs.
                Debug.Log("Guards " + upgrade_helmetIndex + "_updId " + _updId
                    + "lockLevel " + Main.helmetRankLockLevel[Main.achievements.levelNumber] + ScriptLocalization.Lvl + " " + Main.achievements.levelNumber.ToString());

                // Locked when the guard index is at or above the guard cap for the current rank.
                // For example, a cap of 1 locks every guard index from 1 up.
                if (upgrade_kneeIndex >= Main.guardsRankLockLevel[Main.achievements.levelNumber])
                {
                    // The scan starts at the current rank and its guard cap, and _level ends one
                    // past the first rank whose guard cap differs.
                    int _level = Main.achievements.levelNumber;
                    int _value = Main.guardsRankLockLevel[Main.achievements.levelNumber];
                    // Example with levelNumber 21 and caps [21]=4 and [22]=4: both match, the loop
                    // ends at i=23 with _level 23, and the message names level 23.
                    for (int i = Main.achievements.levelNumber; i < 23; i++)
                    {
                        if (_value != Main.guardsRankLockLevel[i])
                        {
                            _level++;
                            break;
                        }
                        else
                        {
                            _level++;
                        }
                    }

                    // The message ends with the guard gear name; the rest of the wording matches
                    // the helmet and vest branches.
                    rightPanelGearLockTextDescription.text = ScriptLocalization.Rank_up_to + " " + ScriptLocalization.Level + " " + _level + " " + ScriptLocalization.to_upgrade + " " + ScriptLocalization.Guard_gear ;
                    // Shows the gear lock marker. The rows stay blank, and the weapon lock marker
                    // stays cleared from the start of the method.
                    SetRightPanelGearLockedObject(true);
                    return true;
                }
            }
            // No armor lock applies. The gear marker stays hidden after the reset above, and the
            // caller gets false, the only false result this method produces.
            return false;
        }

        else
        {
            // Weapon page: any case where armory, main and gear flags are all false. The three
            // requirement rows are pinned to fixed local y values of -43, -84 and -124, and each
            // object keeps its own x and z. This lines up every part of a row: label, current
            // level, required level and tick.
            item1Text.transform.localPosition = new Vector3(item1Text.transform.localPosition.x, -43f, item1Text.transform.localPosition.z);
            item1MinLvlText.transform.localPosition = new Vector3(item1MinLvlText.transform.localPosition.x, -43f, item1MinLvlText.transform.localPosition.z);
            item1MaxLvlText.transform.localPosition = new Vector3(item1MaxLvlText.transform.localPosition.x, -43f, item1MaxLvlText.transform.localPosition.z);
            item1TickMarkObj.transform.localPosition = new Vector3(item1TickMarkObj.transform.localPosition.x, -43f, item1TickMarkObj.transform.localPosition.z);

            // Second row at y -84, 41 units below the first; all four objects of the row share
            // that y.
            item2Text.transform.localPosition = new Vector3(item2Text.transform.localPosition.x, -84f, item2Text.transform.localPosition.z);
            item2MinLvlText.transform.localPosition = new Vector3(item2MinLvlText.transform.localPosition.x, -84f, item2MinLvlText.transform.localPosition.z);
            item2MaxLvlText.transform.localPosition = new Vector3(item2MaxLvlText.transform.localPosition.x, -84f, item2MaxLvlText.transform.localPosition.z);
            item2TickMarkObj.transform.localPosition = new Vector3(item2TickMarkObj.transform.localPosition.x, -84f, item2TickMarkObj.transform.localPosition.z);

            // Third row at y -124, 40 units below the second.
            item3Text.transform.localPosition = new Vector3(item3Text.transform.localPosition.x, -124f, item3Text.transform.localPosition.z);
            item3MinLvlText.transform.localPosition = new Vector3(item3MinLvlText.transform.localPosition.x, -124f, item3MinLvlText.transform.localPosition.z);
            item3MaxLvlText.transform.localPosition = new Vector3(item3MaxLvlText.transform.localPosition.x, -124f, item3MaxLvlText.transform.localPosition.z);
            item3TickMarkObj.transform.localPosition = new Vector3(item3TickMarkObj.transform.localPosition.x, -124f, item3TickMarkObj.transform.localPosition.z);

            // Set every row label and current-level text back to white, so red left by an earlier
            // call does not carry over. Red is applied again below only to parts that fail their
            // requirement. Required-level texts are not recolored anywhere in this method.
            item1MinLvlText.color = new Color(1, 1, 1);
            item1Text.color = new Color(1, 1, 1);

            item2MinLvlText.color = new Color(1, 1, 1);
            item2Text.color = new Color(1, 1, 1);

            item3MinLvlText.color = new Color(1, 1, 1);
            item3Text.color = new Color(1, 1, 1);

            //****LOGIC for BARREL Lock
            if (_updId == MENU_BARREL)
            {
                // Barrel selected: the rows list the other three parts in the order scope,
                // magazine (clip), bullet, each with its current upgrade index shown as 'Lvl n'.
                item1MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_scopeIndex.ToString();
                item2MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_clipIndex.ToString();
                item3MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_bulletIndex.ToString();

                // Row labels follow the same order as the current-level texts above. The scope,
                // bullet and clip branches use their own orders, so row 1 is not the same part in
                // every branch.
                item1Text.text = ScriptLocalization.Scope;
                item2Text.text = ScriptLocalization.Magazine;
                item3Text.text = ScriptLocalization.Bullet;

                // Rule shared by all ten barrel blocks. When upgrade_barrelIndex is N, for N from
                // 2 to 11, every row shows Lvl N-1 as its required level, and a part is marked
                // when its index equals N-2. Only one block can match, since each tests a
                // different value. Barrel indices 0, 1 and 12 or more match no block, so no
                // requirement is checked for them.
                if (upgrade_barrelIndex == 2)
                {
                    // Here N is 2, so every row requires Lvl 1.
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 1";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 1";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 1";

                    // All ticks are turned on first, and each failing part below turns only its
                    // own tick off. Swapping this order would show a tick next to a red row.
                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    // A scope index of 0 is one below the required 1, so row 1 is marked.
                    if (upgrade_scopeIndex == 0)
                    {
                        // This writes the same 'Lvl 0' text already set at the top of the branch.
                        // The visible change is the red color and the hidden tick.
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        item1Text.color = new Color(1f, 0f, 0f);
                        // Turns the weapon lock marker on. Parts checked later that pass do not
                        // turn it off, so one failing part is enough; only the gun checks at the
                        // end of the weapon branch can clear it.
                        SetRightPanelLockedObject(true);
                    }

                    // A clip index of 0 marks row 2. Each part is tested on its own, so several
                    // rows can be red at the same time.
                    if (upgrade_clipIndex == 0)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    // A bullet index of 0 marks row 3; the marker call repeats harmlessly if an
                    // earlier row already set it.
                    if (upgrade_bulletIndex == 0)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 3: every row requires Lvl 2, and a part at index 1 is marked.
                if (upgrade_barrelIndex == 3)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 2";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 2";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 2";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    // A scope index of 1 is one below the required 2; the min text keeps showing
                    // 1, now in red.
                    if (upgrade_scopeIndex == 1)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 1)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 1)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 4: every row requires Lvl 3, and a part at index 2 is marked.
                if (upgrade_barrelIndex == 4)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 3";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 3";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 3";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_scopeIndex == 2)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 2)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 2)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 5: every row requires Lvl 4, and a part at index 3 is marked.
                if (upgrade_barrelIndex == 5)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 4";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 4";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 4";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_scopeIndex == 3)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 3)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 3)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 6: every row requires Lvl 5, and a part at index 4 is marked.
                if (upgrade_barrelIndex == 6)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 5";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 5";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 5";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_scopeIndex == 4)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 4)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 4)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 7: every row requires Lvl 6, and a part at index 5 is marked.
                if (upgrade_barrelIndex == 7)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 6";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 6";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 6";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_scopeIndex == 5)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 5)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 5)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 8: every row requires Lvl 7, and a part at index 6 is marked.
                if (upgrade_barrelIndex == 8)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 7";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 7";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 7";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_scopeIndex == 6)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 6)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 6)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 9: every row requires Lvl 8, and a part at index 7 is marked.
                if (upgrade_barrelIndex == 9)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 8";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 8";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 8";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_scopeIndex == 7)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 7)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 7)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 10: every row requires Lvl 9, and a part at index 8 is marked.
                if (upgrade_barrelIndex == 10)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 9";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 9";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 9";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_scopeIndex == 8)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 8)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 8)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 11, the highest barrel index with a block: every row requires Lvl 10, and a
                // part at index 9 is marked.
                if (upgrade_barrelIndex == 11)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 10";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 10";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 10";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_scopeIndex == 9)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 9)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 9)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }
            }

            //****LOGIC for SCOPE Lock
            if (_updId == MENU_SCOPE)
            {
                // Scope selected: the rows show barrel, magazine (clip) and bullet, in that order,
                // with their current indices.
                item1MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_barrelIndex.ToString();
                item2MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_clipIndex.ToString();
                item3MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_bulletIndex.ToString();

                // Row 1 is the barrel here, unlike the barrel branch where row 1 is the scope.
                item1Text.text = ScriptLocalization.Barrel;
                item2Text.text = ScriptLocalization.Magazine;
                item3Text.text = ScriptLocalization.Bullet;

                // Same rule, now keyed on upgrade_scopeIndex. For N from 2 to 11, every row
                // requires Lvl N-1 and a part at index N-2 is marked; scope indices outside 2 to
                // 11 skip the check. Here N is 2, so parts at 0 fail.
                if (upgrade_scopeIndex == 2)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 1";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 1";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 1";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    // Row 1 tests the barrel index in this branch, not the scope.
                    if (upgrade_barrelIndex == 0)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        item1Text.color = new Color(1f, 0f, 0f);
                        SetRightPanelLockedObject(true);
                    }

                    // Row 2 tests the clip; the test matches the one in the barrel branch.
                    if (upgrade_clipIndex == 0)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    // Row 3 tests the bullet.
                    if (upgrade_bulletIndex == 0)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 3: rows require Lvl 2, and a part at index 1 is marked.
                if (upgrade_scopeIndex == 3)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 2";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 2";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 2";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 1)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 1)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 1)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 4: rows require Lvl 3, and a part at index 2 is marked.
                if (upgrade_scopeIndex == 4)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 3";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 3";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 3";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 2)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 2)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 2)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 5: rows require Lvl 4, and a part at index 3 is marked.
                if (upgrade_scopeIndex == 5)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 4";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 4";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 4";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 3)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 3)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 3)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 6: rows require Lvl 5, and a part at index 4 is marked.
                if (upgrade_scopeIndex == 6)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 5";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 5";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 5";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 4)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 4)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 4)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 7: rows require Lvl 6, and a part at index 5 is marked.
                if (upgrade_scopeIndex == 7)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 6";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 6";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 6";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 5)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 5)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 5)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 8: rows require Lvl 7, and a part at index 6 is marked.
                if (upgrade_scopeIndex == 8)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 7";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 7";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 7";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 6)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 6)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 6)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 9: rows require Lvl 8, and a part at index 7 is marked.
                if (upgrade_scopeIndex == 9)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 8";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 8";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 8";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 7)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 7)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 7)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 10: rows require Lvl 9, and a part at index 8 is marked.
                if (upgrade_scopeIndex == 10)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 9";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 9";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 9";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 8)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 8)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 8)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 11, the last scope block: rows require Lvl 10, and a part at index 9 is
                // marked.
                if (upgrade_scopeIndex == 11)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 10";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 10";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 10";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 9)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 9)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 9)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }
            }

            //****LOGIC for BULLET Lock
            if (_updId == MENU_BULLET)
            {
                // Bullet selected: the rows show barrel, magazine (clip) and scope, with their
                // current indices.
                item1MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_barrelIndex.ToString();
                item2MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_clipIndex.ToString();
                item3MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_scopeIndex.ToString();

                // The labels here put the scope in row 3, where the barrel and scope branches put
                // the bullet.
                item1Text.text = ScriptLocalization.Barrel;
                item2Text.text = ScriptLocalization.Magazine;
                item3Text.text = ScriptLocalization.Scope;

                // Same rule keyed on upgrade_bulletIndex. For N from 2 to 11, rows require Lvl N-1
                // and a part at N-2 is marked. With N 2 the requirement is Lvl 1, and parts at 0
                // fail.
                if (upgrade_bulletIndex == 2)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 1";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 1";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 1";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    // Row 1 tests the barrel index.
                    if (upgrade_barrelIndex == 0)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        item1Text.color = new Color(1f, 0f, 0f);
                        SetRightPanelLockedObject(true);
                    }

                    // Row 2 tests the clip index.
                    if (upgrade_clipIndex == 0)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    // Row 3 tests the scope index in this branch.
                    if (upgrade_scopeIndex == 0)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 3: rows require Lvl 2, and a part at index 1 is marked.
                if (upgrade_bulletIndex == 3)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 2";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 2";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 2";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 1)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 1)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 1)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 4: rows require Lvl 3, and a part at index 2 is marked.
                if (upgrade_bulletIndex == 4)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 3";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 3";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 3";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 2)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 2)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 2)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 5: rows require Lvl 4, and a part at index 3 is marked.
                if (upgrade_bulletIndex == 5)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 4";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 4";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 4";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 3)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 3)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 3)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 6: rows require Lvl 5, and a part at index 4 is marked.
                if (upgrade_bulletIndex == 6)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 5";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 5";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 5";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 4)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 4)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 4)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 7: rows require Lvl 6, and a part at index 5 is marked.
                if (upgrade_bulletIndex == 7)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 6";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 6";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 6";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 5)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 5)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 5)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 8: rows require Lvl 7, and a part at index 6 is marked.
                if (upgrade_bulletIndex == 8)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 7";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 7";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 7";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 6)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 6)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 6)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 9: rows require Lvl 8, and a part at index 7 is marked.
                if (upgrade_bulletIndex == 9)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 8";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 8";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 8";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 7)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 7)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 7)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 10: rows require Lvl 9, and a part at index 8 is marked.
                if (upgrade_bulletIndex == 10)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 9";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 9";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 9";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 8)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 8)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 8)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 11, the last bullet block: rows require Lvl 10, and a part at index 9 is
                // marked.
                if (upgrade_bulletIndex == 11)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 10";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 10";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 10";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 9)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_clipIndex == 9)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 9)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }
            }

            //****LOGIC for CLIP Lock
            if (_updId == MENU_CLIP)
            {
                // Clip selected: the rows show barrel, bullet and scope. Row 2 is the bullet here,
                // while the other branches put the magazine in row 2.
                item1MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_barrelIndex.ToString();
                item2MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_bulletIndex.ToString();
                item3MinLvlText.text = ScriptLocalization.Lvl + " " + upgrade_scopeIndex.ToString();

                // The labels follow the same barrel, bullet, scope order as the texts above, so
                // row and part stay paired.
                item1Text.text = ScriptLocalization.Barrel;
                item2Text.text = ScriptLocalization.Bullet;
                item3Text.text = ScriptLocalization.Scope;

                // Same rule keyed on upgrade_clipIndex. For N from 2 to 11, rows require Lvl N-1
                // and a part at N-2 is marked. With N 2, any of barrel, bullet or scope at 0
                // fails.
                if (upgrade_clipIndex == 2)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 1";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 1";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 1";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    // Row 1 tests the barrel index.
                    if (upgrade_barrelIndex == 0)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        item1Text.color = new Color(1f, 0f, 0f);
                        SetRightPanelLockedObject(true);
                    }

                    // Row 2 tests the bullet index in this branch.
                    if (upgrade_bulletIndex == 0)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    // Row 3 tests the scope index.
                    if (upgrade_scopeIndex == 0)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 0";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 3: rows require Lvl 2, and a part at index 1 is marked.
                if (upgrade_clipIndex == 3)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 2";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 2";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 2";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 1)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 1)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 1)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 1";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 4: rows require Lvl 3, and a part at index 2 is marked.
                if (upgrade_clipIndex == 4)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 3";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 3";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 3";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 2)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 2)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 2)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 2";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 5: rows require Lvl 4, and a part at index 3 is marked.
                if (upgrade_clipIndex == 5)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 4";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 4";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 4";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 3)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 3)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 3)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 3";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 6: rows require Lvl 5, and a part at index 4 is marked.
                if (upgrade_clipIndex == 6)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 5";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 5";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 5";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 4)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 4)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 4)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 4";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 7: rows require Lvl 6, and a part at index 5 is marked.
                if (upgrade_clipIndex == 7)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 6";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 6";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 6";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 5)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 5)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 5)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 5";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 8: rows require Lvl 7, and a part at index 6 is marked.
                if (upgrade_clipIndex == 8)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 7";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 7";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 7";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 6)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 6)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 6)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 6";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 9: rows require Lvl 8, and a part at index 7 is marked.
                if (upgrade_clipIndex == 9)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 8";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 8";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 8";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 7)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 7)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 7)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 7";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 10: rows require Lvl 9, and a part at index 8 is marked.
                if (upgrade_clipIndex == 10)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 9";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 9";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 9";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 8)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 8)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 8)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 8";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }

                // N = 11, the last clip block: rows require Lvl 10, and a part at index 9 is
                // marked.
                if (upgrade_clipIndex == 11)
                {
                    item1MaxLvlText.text = ScriptLocalization.Lvl + " 10";
                    item2MaxLvlText.text = ScriptLocalization.Lvl + " 10";
                    item3MaxLvlText.text = ScriptLocalization.Lvl + " 10";

                    item1TickMarkObj.SetActive(true);
                    item2TickMarkObj.SetActive(true);
                    item3TickMarkObj.SetActive(true);

                    if (upgrade_barrelIndex == 9)
                    {
                        item1MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item1MinLvlText.color = new Color(1f, 0f, 0f);
                        item1Text.color = new Color(1f, 0f, 0f);
                        item1TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_bulletIndex == 9)
                    {
                        item2MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item2MinLvlText.color = new Color(1f, 0f, 0f);
                        item2Text.color = new Color(1f, 0f, 0f);
                        item2TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }

                    if (upgrade_scopeIndex == 9)
                    {
                        item3MinLvlText.text = ScriptLocalization.Lvl + " 9";
                        item3MinLvlText.color = new Color(1f, 0f, 0f);
                        item3Text.color = new Color(1f, 0f, 0f);
                        item3TickMarkObj.SetActive(false);
                        SetRightPanelLockedObject(true);
                    }
                }
            }

            //***Special Weapon Locks
            if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
            {
                // The gun checks run after whichever part branch matched, and also when _updId
                // matched none of them. With GUN_AP equipped, any one of the four part indices at
                // 3 clears the weapon lock marker again. The check covers all four parts, not only
                // the selected one.
                if (upgrade_barrelIndex == 3 || upgrade_bulletIndex == 3
                    || upgrade_scopeIndex == 3 || upgrade_clipIndex == 3)
                {
                    // Only the marker is cleared. Red rows, required-level texts and hidden ticks
                    // stay as the part branch left them, and the method still returns true.
                    SetRightPanelLockedObject (false);
                }
            }
            // GUN_SSX uses index 5. Example: barrel selected at 5 with scope at 3 is marked by the
            // barrel-5 block, since 3 is 5-2, and then cleared here because the barrel index is 5.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
            {
                // The four comparisons are joined with OR, so one part at 5 is enough, whichever
                // part is selected.
                if (upgrade_barrelIndex == 5 || upgrade_bulletIndex == 5
                    || upgrade_scopeIndex == 5 || upgrade_clipIndex == 5)
                {
                    SetRightPanelLockedObject (false);
                }
            }
            // GUN_WM uses index 9, checked across all four parts in the same way.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
            {
                // Any part at 9 clears the marker, including a part that is itself shown in red in
                // a row.
                if (upgrade_barrelIndex == 9 || upgrade_bulletIndex == 9
                    || upgrade_scopeIndex == 9 || upgrade_clipIndex == 9)
                {
                    SetRightPanelLockedObject(false);
                }
            }
            // GUN_T7 uses index 12. The part blocks above stop at 11, so a selected part at 12
            // sets no lock itself, but another part at 12 still clears a lock set by the selected
            // part.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
            {
                // OR over all four indices, as in the other gun checks.
                if (upgrade_barrelIndex == 12 || upgrade_bulletIndex == 12
                    || upgrade_scopeIndex == 12 || upgrade_clipIndex == 12)
                {
                    SetRightPanelLockedObject(false);
                }
            }
            // GUN_MM uses index 7, checked across all four parts.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
            {
                // A part at 7 clears the marker set by any failing row above.
                if (upgrade_barrelIndex == 7 || upgrade_bulletIndex == 7
                    || upgrade_scopeIndex == 7 || upgrade_clipIndex == 7)
                {
                    SetRightPanelLockedObject(false);
                }
            }
        }
        // The weapon-page result is true whatever the rows show; callers find the outcome in the
        // lock marker state, not in this value.
        return true;
    }
}
