/*
 * Builds two leaderboard lists in the UI, a global list and a friends' weekly list, from the
 * entries held by mainScriptRef, and swaps weapon skin textures for preview. loadLeaderboardPanels
 * acts only when one of two Main flags is set. For each set flag it clears the flag, destroys the
 * previously built scroll content and rows, and instantiates fresh content under the scroll
 * viewport. It then fills one row per entry and highlights the local player's row, so a call with
 * no flag set leaves the UI untouched. The global rebuild also needs a stored PlayerID and sets
 * the tier title and badge images from Main.leaderBoardNo, while the friends rebuild depends only
 * on Main.leaderboardUpdated. The three preview handlers load a numbered skin variant for the
 * currently equipped gun into that gun's texture field; the DEBUG symbol defined here applies to
 * this file only.
 */
#define DEBUG
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Text;
using System.Security.Cryptography;
using UnityEngine.Events;

public partial class logicScript : MonoBehaviour {

    /// <summary>
    /// Rebuilds each list whose update flag is set and returns without work for a list whose flag
    /// is clear, so it can be called repeatedly. The global rebuild, which needs a stored PlayerID,
    /// runs first, and the friends rebuild follows independently. Each rebuild that runs sets
    /// doOnceScrollLeaderboard to true.
    /// </summary>
    void loadLeaderboardPanels()
    {
        // The FB_ID key only decides which of two nearly identical global rebuilds runs. This one
        // also enlarges the global tab button and shrinks the friend button. The other hides
        // panelInfo and panelNoGameCenter and leaves the button scales alone.
        if (PlayerPrefs.HasKey("FB_ID"))
        {
            if (PlayerPrefs.HasKey("PlayerID"))
            {
                // The flag is cleared before rebuilding, so a second call made before Main sets it
                // again skips the global rebuild entirely.
                if (Main.globalLeaderboardUpdate)
                {
                    Main.globalLeaderboardUpdate = false;

                    // A non-null scrollViewGlobalObj means a list was built earlier; its rows and
                    // then its container are destroyed so the new list does not stack on top of
                    // the old one.
                    if (scrollViewGlobalObj != null)
                    {
                        for (int i = 0; i < globalLeaderBoardItemObj.Length; i++)
                        {
                            Destroy(globalLeaderBoardItemObj[i]);
                        }
                        Destroy(scrollViewGlobalObj);
                    }

                    // Tier numbers 9 down to 1 map to titles from Bronze Squad III up to Gold
                    // Squad I, and to badge child index 9 - n. For example, leaderBoardNo 9 shows
                    // child 0, 5 shows child 4 and 1 shows child 8. Each case first hides all nine
                    // children of both badge images so only one stays visible on each side. Any
                    // other value falls to default and leaves the previous title and badges
                    // unchanged.
                    switch (Main.leaderBoardNo)
                    {
                        case 9:
                            LeaderboardName.GetComponent<Text>().text = "Bronze Squad III";
                            for(int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(0).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(0).gameObject.SetActive(true);
                            break;

                        case 8:
                            LeaderboardName.GetComponent<Text>().text = "Bronze Squad II";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(1).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(1).gameObject.SetActive(true);
                            break;

                        case 7:
                            LeaderboardName.GetComponent<Text>().text = "Bronze Squad I";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(2).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(2).gameObject.SetActive(true);
                            break;

                        case 6:
                            LeaderboardName.GetComponent<Text>().text = "Silver Squad III";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(3).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(3).gameObject.SetActive(true);
                            break;

                        case 5:
                            LeaderboardName.GetComponent<Text>().text = "Silver Squad II";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(4).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(4).gameObject.SetActive(true);
                            break;

                        case 4:
                            LeaderboardName.GetComponent<Text>().text = "Silver Squad I";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(5).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(5).gameObject.SetActive(true);
                            break;

                        case 3:
                            LeaderboardName.GetComponent<Text>().text = "Gold Squad III";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(6).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(6).gameObject.SetActive(true);
                            break;

                        case 2:
                            LeaderboardName.GetComponent<Text>().text = "Gold Squad II";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(7).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(7).gameObject.SetActive(true);
                            break;

                        case 1:
                            LeaderboardName.GetComponent<Text>().text = "Gold Squad I";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(8).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(8).gameObject.SetActive(true);
                            break;
                        default:
                            break;

                    }

                    // A new content instance is made on every rebuild and assigned as the
                    // ScrollRect's content, so scrolling moves the new rows rather than the
                    // destroyed ones.
                    scrollViewGlobalObj = Instantiate(scrollViewGlobal, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
                    globalScrollViewParent.GetComponent<ScrollRect>().content = scrollViewGlobalObj.GetComponent<RectTransform>();
                    // SetParent keeps the world transform by default, so the local position and
                    // scale are set afterwards to place the content at a fixed offset inside the
                    // viewport at its prefab size.
                    scrollViewGlobalObj.transform.SetParent(globalScrollViewViewPort.transform);
                    scrollViewGlobalObj.transform.localPosition = new Vector3(302, 0, 0);
                    scrollViewGlobalObj.transform.localScale = new Vector3(1, 1, 1);

                    // With a null or empty list, the new content stays empty and this call does
                    // not activate globalLeaderboardPanel; globalLeaderBoardItemObj then still
                    // holds the array from the previous build.
                    if (mainScriptRef.lstGlobal != null)
                    {
                        if (mainScriptRef.lstGlobal.Count > 0)
                        {
                            globalLeaderBoardItemObj = new GameObject[mainScriptRef.lstGlobal.Count];
                            for (int i = 0; i < mainScriptRef.lstGlobal.Count; i++)
                            {
                                globalLeaderBoardItemObj[i] = Instantiate(globalLeaderboardItem);
                                // The row prefab's Text components are read in hierarchy order:
                                // index 0 is the rank, 1 the name and 2 the score.
                                Text[] texts = globalLeaderBoardItemObj[i].GetComponentsInChildren<Text>();
                                // The rank shown is the entry's own playerIndex, not the loop
                                // position, so gaps or offsets in the server's numbering appear as
                                // they are.
                                texts[0].text = string.Empty + mainScriptRef.lstGlobal[i].playerIndex;
                                // Names longer than 10 characters are cut to their first 10; for
                                // example, a 14-character name shows only its first 10 characters,
                                // and a name of exactly 10 shows in full.
                                if (mainScriptRef.lstGlobal[i].playerName.Length > 10)
                                {
                                    texts[1].text = string.Empty + mainScriptRef.lstGlobal[i].playerName.Substring(0, 10);
                                }
                                else
                                {
                                    texts[1].text = string.Empty + mainScriptRef.lstGlobal[i].playerName;
                                }
                                texts[2].text = string.Empty + mainScriptRef.lstGlobal[i].playerScore;
                                // ind is a fresh copy on each pass. Capturing i directly would
                                // make every button's delegate see the single shared loop
                                // variable, which ends at Count after the loop. Each button
                                // therefore passes its own row index into lstGlobal to
                                // handlePlayerProfile.
                                int ind = i;
                                globalLeaderBoardItemObj[i].transform.GetChild(1).GetComponent<Button>().onClick.AddListener(delegate { handlePlayerProfile(ind); });
               
                                // A row whose playerID equals the stored PlayerID records its
                                // index in playerGlobalPosition and gets orange text (RGB 1, 0.64,
                                // 0). If no row matches, playerGlobalPosition keeps whatever value
                                // it had before.
                                if (mainScriptRef.lstGlobal[i].playerID.Equals(PlayerPrefs.GetString("PlayerID")))
                                {
                                    playerGlobalPosition = i;
                                    Color c = new Color(1f, 0.64f, 0f);
                                    texts[0].color = c;
                                    texts[1].color = c;
                                    texts[2].color = c;
                                }

                                // Child 3 of the row is switched on only for entries whose
                                // playerLbPos is 1; for other entries it keeps the prefab's state.
                                if (mainScriptRef.lstGlobal[i].playerLbPos == 1)
                                {
                                    globalLeaderBoardItemObj[i].transform.GetChild(3).gameObject.SetActive(true);
                                }

                                // The scale is reset after parenting because SetParent preserves
                                // world scale, which would otherwise distort rows placed under the
                                // scaled content.
                                globalLeaderBoardItemObj[i].transform.SetParent(scrollViewGlobalObj.transform);
                                globalLeaderBoardItemObj[i].transform.localScale = new Vector3(1, 1, 1);
                            }
                            // The panel is shown only after at least one row has been built.
                            globalLeaderboardPanel.SetActive(true);
                        }
                    }

                    // The larger global button marks the global tab as the selected one.
                    globalButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    friendButton.transform.localScale = new Vector3(1f, 1f, 1f);
                    doOnceScrollLeaderboard = true;
                }
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("PlayerID"))
            {
                // Same rebuild as the branch above, for a stored PlayerID without an FB_ID.
                if (Main.globalLeaderboardUpdate)
                {
                    Main.globalLeaderboardUpdate = false;

                    // Hides the info and no-game-center panels before the list is rebuilt; unlike
                    // the other branch, the tab button scales are not changed here.
                    panelInfo.SetActive(false);
                    panelNoGameCenter.SetActive(false);
                    panelNoGameCenter.SetActive(false);

                    // As above, old global rows and their container are destroyed only when a
                    // previous build exists.
                    if (scrollViewGlobalObj != null)
                    {
                        for (int i = 0; i < globalLeaderBoardItemObj.Length; i++)
                        {
                            Destroy(globalLeaderBoardItemObj[i]);
                        }
                        Destroy(scrollViewGlobalObj);
                    }

                    // Same tier-to-title and badge mapping as the first branch: child index 9 - n,
                    // with unknown values leaving the display as it was.
                    switch (Main.leaderBoardNo)
                    {
                        case 9:
                            LeaderboardName.GetComponent<Text>().text = "Bronze Squad III";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(0).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(0).gameObject.SetActive(true);
                            break;

                        case 8:
                            LeaderboardName.GetComponent<Text>().text = "Bronze Squad II";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(1).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(1).gameObject.SetActive(true);
                            break;

                        case 7:
                            LeaderboardName.GetComponent<Text>().text = "Bronze Squad I";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(2).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(2).gameObject.SetActive(true);
                            break;

                        case 6:
                            LeaderboardName.GetComponent<Text>().text = "Silver Squad III";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(3).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(3).gameObject.SetActive(true);
                            break;

                        case 5:
                            LeaderboardName.GetComponent<Text>().text = "Silver Squad II";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(4).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(4).gameObject.SetActive(true);
                            break;

                        case 4:
                            LeaderboardName.GetComponent<Text>().text = "Silver Squad I";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(5).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(5).gameObject.SetActive(true);
                            break;

                        case 3:
                            LeaderboardName.GetComponent<Text>().text = "Gold Squad III";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(6).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(6).gameObject.SetActive(true);
                            break;

                        case 2:
                            LeaderboardName.GetComponent<Text>().text = "Gold Squad II";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(7).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(7).gameObject.SetActive(true);
                            break;

                        case 1:
                            LeaderboardName.GetComponent<Text>().text = "Gold Squad I";
                            for (int i = 0; i < 9; i++)
                            {
                                LeaderboardLHSImage.transform.GetChild(i).gameObject.SetActive(false);
                                LeaderboardRHSImage.transform.GetChild(i).gameObject.SetActive(false);
                            }
                            LeaderboardLHSImage.transform.GetChild(8).gameObject.SetActive(true);
                            LeaderboardRHSImage.transform.GetChild(8).gameObject.SetActive(true);
                            break;
                        default:
                            break;

                    }
                    

                    // Fresh content is created, attached to the ScrollRect and re-anchored in the
                    // viewport after parenting, exactly as in the first branch.
                    scrollViewGlobalObj = Instantiate(scrollViewGlobal, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
                    globalScrollViewParent.GetComponent<ScrollRect>().content = scrollViewGlobalObj.GetComponent<RectTransform>();
                    scrollViewGlobalObj.transform.SetParent(globalScrollViewViewPort.transform);
                    scrollViewGlobalObj.transform.localPosition = new Vector3(302, 0, 0);
                    scrollViewGlobalObj.transform.localScale = new Vector3(1, 1, 1);

                    // An empty or null list leaves the content empty and the panel's active state
                    // unchanged.
                    if (mainScriptRef.lstGlobal != null)
                    {
                        if (mainScriptRef.lstGlobal.Count > 0)
                        {
                            globalLeaderBoardItemObj = new GameObject[mainScriptRef.lstGlobal.Count];
                            for (int i = 0; i < mainScriptRef.lstGlobal.Count; i++)
                            {
                                globalLeaderBoardItemObj[i] = Instantiate(globalLeaderboardItem);
                                Text[] texts = globalLeaderBoardItemObj[i].GetComponentsInChildren<Text>();
                                texts[0].text = string.Empty + mainScriptRef.lstGlobal[i].playerIndex;
                                if (mainScriptRef.lstGlobal[i].playerName.Length > 10)
                                {
                                    texts[1].text = string.Empty + mainScriptRef.lstGlobal[i].playerName.Substring(0, 10);
                                }
                                else
                                {
                                    texts[1].text = string.Empty + mainScriptRef.lstGlobal[i].playerName;
                                }
                                texts[2].text = string.Empty + mainScriptRef.lstGlobal[i].playerScore;
                                int ind = i;
                                // ind again copies the loop index so that each row's button opens
                                // its own profile.
                                globalLeaderBoardItemObj[i].transform.GetChild(1).GetComponent<Button>().onClick.AddListener(delegate { handlePlayerProfile(ind); });

                                // The local player's row is found by PlayerID, stored in
                                // playerGlobalPosition and coloured orange.
                                if (mainScriptRef.lstGlobal[i].playerID.Equals(PlayerPrefs.GetString("PlayerID")))
                                {
                                    playerGlobalPosition = i;
                                    Color c = new Color(1f, 0.64f, 0f);
                                    texts[0].color = c;
                                    texts[1].color = c;
                                    texts[2].color = c;
                                }

                                if (mainScriptRef.lstGlobal[i].playerLbPos == 1)
                                {
                                    globalLeaderBoardItemObj[i].transform.GetChild(3).gameObject.SetActive(true);
                                }

                                globalLeaderBoardItemObj[i].transform.SetParent(scrollViewGlobalObj.transform);
                                globalLeaderBoardItemObj[i].transform.localScale = new Vector3(1, 1, 1);
                            }
                            globalLeaderboardPanel.SetActive(true);
                        }
                    }

                    // Set even when no rows were built.
                    doOnceScrollLeaderboard = true;
                }
            }
        }
            // This block runs whether or not an FB_ID or a PlayerID is stored; only the global lists
            // above need one. It rebuilds the friends' weekly list each time Main.leaderboardUpdated
            // is set.
            if (Main.leaderboardUpdated)
            {
                // The old friends rows and their container are destroyed before the flag is
                // cleared and the new container is created.
                if (scrollViewFriendsObj != null)
                {
                    for (int i = 0; i < leaderBoardItemObj.Length; i++)
                    {
                        Destroy(leaderBoardItemObj[i]);
                    }
                    Destroy(scrollViewFriendsObj);
                }

                Main.leaderboardUpdated = false;
                // The friends list uses its own prefab, ScrollRect and viewport, separate from the
                // global ones, so the two lists can be rebuilt independently.
                scrollViewFriendsObj = Instantiate(scrollViewParent, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
                friendScrollViewParent.GetComponent<ScrollRect>().content = scrollViewFriendsObj.GetComponent<RectTransform>();
                scrollViewFriendsObj.transform.SetParent(friendScrollViewViewPort.transform);
                scrollViewFriendsObj.transform.localPosition = new Vector3(302, 0, 0);
                scrollViewFriendsObj.transform.localScale = new Vector3(1, 1, 1);

                // A non-empty list produces one row per friend entry; otherwise a single
                // placeholder row is built in the else branch.
                if (mainScriptRef.lstFriendsWeekly != null && mainScriptRef.lstFriendsWeekly.Count > 0)
                {
                    // The FB_ID stored in PlayerPrefs is passed through mainScriptRef.Decrypt
                    // once, before the loop, and each entry's playerID is compared with the result
                    // to find the local player's row.
                    string id = mainScriptRef.Decrypt(PlayerPrefs.GetString("FB_ID"));
                    // The array is sized to the list, so each index i holds the row for entry i
                    // and the next rebuild's destroy loop reaches every row.
                    leaderBoardItemObj = new GameObject[mainScriptRef.lstFriendsWeekly.Count];
                    if (mainScriptRef.lstFriendsWeekly != null)
                    {
                        for (int i = 0; i < mainScriptRef.lstFriendsWeekly.Count; i++)
                        {
                            leaderBoardItemObj[i] = Instantiate(panelLeaderBoardItem);
                            Text[] texts = leaderBoardItemObj[i].GetComponentsInChildren<Text>();
                            // The rank is the entry's position in lstFriendsWeekly plus one, so
                            // list order alone decides ranks; the third entry shows 3.
                            texts[0].text = string.Empty + (i + 1);
                            if (mainScriptRef.lstFriendsWeekly[i].playerName.Length > 10)
                            {
                                texts[1].text = string.Empty + mainScriptRef.lstFriendsWeekly[i].playerName.Substring(0, 10);
                            }
                            else
                            {
                                texts[1].text = string.Empty + mainScriptRef.lstFriendsWeekly[i].playerName;
                            }
                            // The third text shows weekly wins rather than a score.
                            texts[2].text = string.Empty + mainScriptRef.lstFriendsWeekly[i].playerWins;

                            // The picture goes into the second RawImage found in the row's
                            // hierarchy. An entry with a null profilePic keeps the prefab's
                            // texture.
                            RawImage[] rImages = leaderBoardItemObj[i].GetComponentsInChildren<RawImage>();
                            if (mainScriptRef.lstFriendsWeekly[i].profilePic != null)
                            {
                                rImages[1].texture = mainScriptRef.lstFriendsWeekly[i].profilePic;
                            }
                            // The row is parented and its scale reset to 1, because SetParent
                            // keeps the world scale.
                            leaderBoardItemObj[i].transform.SetParent(scrollViewFriendsObj.transform);
                            leaderBoardItemObj[i].transform.localScale = new Vector3(1, 1, 1);
                            // The index of the matching row goes into playerFriendPosition; if no
                            // entry matches, the earlier value is kept.
                            if (mainScriptRef.lstFriendsWeekly[i].playerID.Equals(id))
                            {
                                playerFriendPosition = i;
                            }

                            // The same orange (1, 0.64, 0) as in the global list marks the local
                            // player's row.
                            if (mainScriptRef.lstFriendsWeekly[i].playerID.Equals(id))
                            {
                                Color c = new Color(1f, 0.64f, 0f);
                                texts[0].color = c;
                                texts[1].color = c;
                                texts[2].color = c;
                            }
                        }
                    }
                    // These scales are overwritten by the two assignments that follow the if/else,
                    // so they do not last past this call.
                    friendButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    globalButton.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    // The placeholder is still stored in a one-element leaderBoardItemObj, so the
                    // next rebuild's destroy loop removes it too.
                    leaderBoardItemObj = new GameObject[1];
                    leaderBoardItemObj[0] = Instantiate(panelLeaderBoardItemEmpty);
                    leaderBoardItemObj[0].transform.SetParent(scrollViewFriendsObj.transform);
                    leaderBoardItemObj[0].transform.localScale = new Vector3(1, 1, 1);
                    // Main.allImagesLoadedFB is set to true on this path, where no friend rows and
                    // no pictures were loaded.
                    Main.allImagesLoadedFB = true;
                }

                // This step runs after both branches. Whichever branch ran, the friend button ends
                // at scale 1 and the global button at 1.2, and loadFriends is then called.
                panelInfo.SetActive(false);
                friendButton.transform.localScale = new Vector3(1f, 1f, 1f);
                globalButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                loadFriends();

                // Marked after every friends rebuild, including the placeholder case.
                doOnceScrollLeaderboard = true;
            }
        
    }

    /// <summary>
    /// Previews skin variant 01 for the equipped gun, but only while skin1BonusOn, skin2BonusOn and
    /// skin3BonusOn are all false; otherwise nothing changes. GetCurrentEquippedGunId is read again
    /// for each check. Only the field of a gun constant equal to the equipped id is reassigned, and
    /// if none matches, no field changes. Resources.Load returns null when no asset exists at the
    /// path, and the cast keeps it null, so the field can end up null. The method only assigns the
    /// field and applies the texture to nothing.
    /// </summary>
    public void handleSkin1PreviewButton()
    {
        if (!Main.skin1BonusOn && !Main.skin2BonusOn && !Main.skin3BonusOn)
        {
            // Loads the Scott skin variant 01 when the SSX gun is equipped.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
            {
                scottSkin = null;
                scottSkin = (Texture)Resources.Load("SKINS/Scott_Diff01");
            }

            // Loads the AcePoint skin variant 01 when the AP gun is equipped.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
            {
                acePointSkin = null;
                acePointSkin = (Texture)Resources.Load("SKINS/AcePoint_Diff01");
            }

            // Loads the Marksman skin variant 01 when the MM gun is equipped.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
            {
                mmSkin = null;
                mmSkin = (Texture)Resources.Load("SKINS/Marksman_Diff01");
            }

            // Loads the wiedman skin variant 01 when the WM gun is equipped.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
            {
                wmSkin = null;
                wmSkin = (Texture)Resources.Load("SKINS/wiedman_Diff01");
            }

            // Loads the T7_Terminator skin variant 01 when the T7 gun is equipped.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
            {
                t7Skin = null;
                t7Skin = (Texture)Resources.Load("SKINS/T7_Terminator_Diff01");
            }
        }
    }
    /// <summary>
    /// Same rules as the variant 01 handler, loading the _Diff02 texture of the equipped gun. It is
    /// blocked while any of the three skin bonus flags is set, and it leaves the field null if the
    /// asset is absent.
    /// </summary>
    public void handleSkin2PreviewButton()
    {
        if (!Main.skin1BonusOn && !Main.skin2BonusOn && !Main.skin3BonusOn)
        {
            if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
            {
                scottSkin = null;
                scottSkin = (Texture)Resources.Load("SKINS/Scott_Diff02");
            }

            if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
            {
                acePointSkin = null;
                acePointSkin = (Texture)Resources.Load("SKINS/AcePoint_Diff02");
            }

            if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
            {
                mmSkin = null;
                mmSkin = (Texture)Resources.Load("SKINS/Marksman_Diff02");
            }

            if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
            {
                wmSkin = null;
                wmSkin = (Texture)Resources.Load("SKINS/wiedman_Diff02");
            }

            if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
            {
                t7Skin = null;
                t7Skin = (Texture)Resources.Load("SKINS/T7_Terminator_Diff02");
            }
        }
    }
    /// <summary>
    /// Same rules as the variant 01 handler, loading the _Diff03 texture of the equipped gun. It is
    /// blocked while any skin bonus flag is set, and the other guns' fields are left untouched.
    /// </summary>
    public void handleSkin3PreviewButton()
    {
        if (!Main.skin1BonusOn && !Main.skin2BonusOn && !Main.skin3BonusOn)
        {
            if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
            {
                scottSkin = null;
                scottSkin = (Texture)Resources.Load("SKINS/Scott_Diff03");
            }

            if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
            {
                acePointSkin = null;
                acePointSkin = (Texture)Resources.Load("SKINS/AcePoint_Diff03");
            }

            if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
            {
                mmSkin = null;
                mmSkin = (Texture)Resources.Load("SKINS/Marksman_Diff03");
            }

            if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
            {
                wmSkin = null;
                wmSkin = (Texture)Resources.Load("SKINS/wiedman_Diff03");
            }

            if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
            {
                t7Skin = null;
                t7Skin = (Texture)Resources.Load("SKINS/T7_Terminator_Diff03");
            }
        }  
    }
}
