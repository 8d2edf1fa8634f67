/*
 * Sets up the in-match camera gun's attachment models and applies saved audio and
 * friends-leaderboard settings to this scene's objects. For the equipped gun id, the attachment
 * routine finds the last owned scope slot and the last owned barrel slot, shows their models,
 * records them in storedActiveScopeId and storedActiveBarrelId, and destroys every other model in
 * those arrays. Three audio methods each read one on/off flag from PlayerPrefs and set the mute
 * state of a fixed group of AudioSources, so calling one again re-applies the current flag. The
 * leaderboard method shows three rows of the weekly friends list around the player, or a connect
 * button when no Facebook id is stored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;


public partial class MultiplayerScript: MonoBehaviour
{
    /// <summary>
    /// Runs one block per gun id, and each block re-reads the equipped id. Index 0 of each model
    /// array is the default part, and index i+1 is the upgrade for owned-data slot i. Each array
    /// must hold at least slot count + 1 entries. After the call, only the kept entry of each array
    /// for the equipped gun is still a live object.
    /// </summary>
    private void SetScopeBarrelOfCameraGun()
    {
        if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
        {
           
            // k ends as the highest owned scope slot, or -1 if none is owned.
            int k = -1;

            // The default is switched on first so that it stays visible when the loop finds no
            // owned upgrade.
            cameraGunAcePointScopes[0].SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                cameraGunAcePointScopes[i + 1].SetActive(false);
                // Slots are scanned in rising order and each owned one (value 1) overwrites k, so
                // the last owned slot wins. Example: slots 0 and 2 owned gives k = 2, so object 3
                // is shown.
                if (Main.GunsOwnedData[Main.GUN_AP, Main.SCOPE, i] == 1)
                {
                    k = i;
                }
            }
            // With an owned upgrade, the default is hidden and the upgrade is shown. Otherwise
            // storedActiveScopeId is not written here and keeps any value it held before.
            if (k != -1)
            {
                cameraGunAcePointScopes[0].SetActive(false);
                cameraGunAcePointScopes[k + 1].SetActive(true);
                storedActiveScopeId = k + 1;
            }

            // Keeps only index k+1: the chosen upgrade, or the default at index 0 when k is -1.
            // Every other model is destroyed, so the hidden ones do not stay in the scene.
            for (int o = 0; o < 4; o++)
            {
                if (o != ((k + 1)))
                {
                    // DestroyImmediate removes the object at once rather than at frame end, and
                    // the true argument also permits destroying assets. Afterwards the destroyed
                    // array entries compare equal to null.
                    Object.DestroyImmediate(cameraGunAcePointScopes[o], true);
                }
            }

            // k is reset, so the barrel shown follows barrel ownership alone.
            k = -1;
            // The barrels follow the same show-default, pick-last-owned, destroy-the-rest steps,
            // using the BARREL slots of GunsOwnedData.
            cameraGunAcePointBarrels[0].SetActive(true);
            for (int j = 0; j < 3; j++)
            {
                cameraGunAcePointBarrels[j + 1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_AP, Main.BARREL, j] == 1)
                {
                    k = j;
                }
            }

            if (k != -1)
            {
                cameraGunAcePointBarrels[0].SetActive(false);
                cameraGunAcePointBarrels[k + 1].SetActive(true);
                // As with the scope, this is set only when a barrel upgrade is owned. Example:
                // only slot 1 owned gives storedActiveBarrelId = 2.
                storedActiveBarrelId = k + 1;
            }

            for (int p = 0; p < 4; p++)
            {
                if (p != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunAcePointBarrels[p], true);
                }
            }
        }

        // Same steps for GUN_SSX, with 5 upgrade slots and 6 models per array.
        if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
        {
            
			
            int k = -1;

            cameraGunScottScopes[0].SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                cameraGunScottScopes[i+1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_SSX, Main.SCOPE, i] == 1)
                {
                    k = i;
                }
            }
            if(k!=-1)
            {
                cameraGunScottScopes[0].SetActive(false);
				cameraGunScottScopes[k+1].SetActive(true);
				storedActiveScopeId = k+1;
            }

            // Loop bound 6 is the slot count plus the default. With k = 4 it keeps index 5 and
            // destroys indices 0 to 4.
            for (int o = 0; o < 6; o++)
            {
                if (o != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunScottScopes[o], true);
                }
            }

            k = -1;
            cameraGunScottBarrels[0].SetActive(true);
            for (int j = 0; j < 5; j++)
            {
                cameraGunScottBarrels[j + 1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_SSX, Main.BARREL, j] == 1)
                {
                    k = j;
                }
            }
            if (k != -1)
            {
                cameraGunScottBarrels[0].SetActive(false);
                cameraGunScottBarrels[k + 1].SetActive(true);
				storedActiveBarrelId = k+1;
            }

            for (int p = 0; p < 6; p++)
            {
                if (p != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunScottBarrels[p], true);
                }
            }
            
        }
        // Same steps for GUN_MM, with 7 upgrade slots and 8 models per array.
        if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
        {
            int k = -1;

            cameraGunMarksManScopes[0].SetActive(true);
            for (int i = 0; i < 7; i++)
            {
                cameraGunMarksManScopes[i + 1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_MM, Main.SCOPE, i] == 1)
                {
                    k = i;
                }
            }

            if (k != -1)
            {
                cameraGunMarksManScopes[0].SetActive(false);
				cameraGunMarksManScopes[k + 1].SetActive(true);
				storedActiveScopeId = k+1;
            }

            for (int o = 0; o < 8; o++)
            {
                if (o != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunMarksManScopes[o], true);
                }
            }

            k = -1;
            cameraGunMarksManBarrels[0].SetActive(true);
            for (int j = 0; j < 7; j++)
            {
                cameraGunMarksManBarrels[j + 1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_MM, Main.BARREL, j] == 1)
                {
                    k = j;
                }
            }

            if (k != -1)
            {
                cameraGunMarksManBarrels[0].SetActive(false);
                cameraGunMarksManBarrels[k + 1].SetActive(true);
				storedActiveBarrelId = k+1;
            }

            for (int p = 0; p < 8; p++)
            {
                if (p != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunMarksManBarrels[p], true);
                }
            }

           

        }
        // Same steps for GUN_WM, with 9 upgrade slots and 10 models per array.
        if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
        {
            int k = -1;
            cameraGunWeidmannScopes[0].SetActive(true);
            for (int i = 0; i < 9; i++)
            {
                cameraGunWeidmannScopes[i + 1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_WM, Main.SCOPE, i] == 1)
                {
                    k = i;
                }
            }
            if (k != -1)
            {
                cameraGunWeidmannScopes[0].SetActive(false);
                cameraGunWeidmannScopes[k + 1].SetActive(true);
                storedActiveScopeId = (k + 1); ;
            }

            for (int o = 0; o < 10; o++)
            {
                if (o != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunWeidmannScopes[o],true);
                }
            }


            k = -1;
            cameraGunWeidmannBarrels[0].SetActive(true);
            for (int j = 0; j < 9; j++)
            {
                cameraGunWeidmannBarrels[j + 1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_WM, Main.BARREL, j] == 1)
                {
                    k = j;
                }
            }
            if (k != -1)
            {
                cameraGunWeidmannBarrels[0].SetActive(false);
                cameraGunWeidmannBarrels[k + 1].SetActive(true);
                storedActiveBarrelId = (k + 1);
            }

            for (int p = 0; p < 10; p++)
            {
                if (p != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunWeidmannBarrels[p],true);
                }
            }


        }

        // Same steps for GUN_T7, with 12 upgrade slots and 13 models per array.
        if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
        {
            int k = -1;

            cameraGunT7Scopes[0].SetActive(true);
            for (int i = 0; i < 12; i++)
            {
                cameraGunT7Scopes[i + 1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_T7, Main.SCOPE, i] == 1)
                {
                    k = i;
                }
            }
            if (k != -1)
            {
                cameraGunT7Scopes[0].SetActive(false);
                cameraGunT7Scopes[k + 1].SetActive(true);
                storedActiveScopeId = (k + 1);
            }

            for (int o = 0; o < 13; o++)
            {
                if (o != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunT7Scopes[o],true);
                }
            }


            k = -1;
            cameraGunT7Barrels[0].SetActive(true);
            for (int j = 0; j < 12; j++)
            {
                cameraGunT7Barrels[j + 1].SetActive(false);
                if (Main.GunsOwnedData[Main.GUN_T7, Main.BARREL, j] == 1)
                {
                    k = j;
                }
            }
            if (k != -1)
            {
                cameraGunT7Barrels[0].SetActive(false);
                cameraGunT7Barrels[k + 1].SetActive(true);
                storedActiveBarrelId = (k+1);
            }
            // Bound 13 covers the default and all 12 upgrades. With no barrel owned, only index 0
            // survives.
            for (int p = 0; p < 13; p++)
            {
                if (p != ((k + 1)))
                {
                    Object.DestroyImmediate(cameraGunT7Barrels[p],true);
                }
            }
        }
    }






    #region handle SFX SOUNDS
    /// <summary>
    /// Applies the sound-effects flag to every effect source, including the mission-panel and
    /// rank-up sounds reached through their components.
    /// </summary>
    public void handleMultiplayerSFxSound()
    {
        bool SFXSoundIsOn;
        // Only a stored value of 1 counts as on. Any other value, or an unset key (GetInt then
        // returns 0), mutes all of these sources.
        if (PlayerPrefs.GetInt("SFXSoundIsOn") == 1)
        {
            SFXSoundIsOn = true;
        }

        else
        {
            SFXSoundIsOn = false;
        }
        opponentgunshot.mute = !SFXSoundIsOn;
        checkwindSound.mute = !SFXSoundIsOn;
        gunshot.mute = !SFXSoundIsOn;
        sound_binocular.mute = !SFXSoundIsOn;
        sound_bodyhit.mute = !SFXSoundIsOn;
        sound_scope.mute = !SFXSoundIsOn;
        sound_scorezoom.mute = !SFXSoundIsOn;

        sound_dogbark1.mute = !SFXSoundIsOn;
        sound_dogbark2.mute = !SFXSoundIsOn;
        sound_dogbark3.mute = !SFXSoundIsOn;
        sound_dogbark4.mute = !SFXSoundIsOn;

        sound_gamewin.mute = !SFXSoundIsOn;
        sound_gamelose.mute = !SFXSoundIsOn;
        sound_dock_ship_bell.mute = !SFXSoundIsOn;
        sound_dock_ship_horn.mute = !SFXSoundIsOn;
        sound_dock_signal_buzzer.mute = !SFXSoundIsOn;
        sound_dock_vehicle.mute = !SFXSoundIsOn;


        sound_playerhitimpact.mute = !SFXSoundIsOn;
        sound_reload_start.mute = !SFXSoundIsOn;
        sound_reload_end.mute = !SFXSoundIsOn;
		
		
		sound_gun1_bullet.mute = !SFXSoundIsOn;
        sound_gun2_bullet.mute = !SFXSoundIsOn;
        sound_gun3_bullet.mute = !SFXSoundIsOn;
        sound_gun4_bullet.mute = !SFXSoundIsOn;
        sound_gun5_bullet.mute = !SFXSoundIsOn;

        // These panels carry their AudioSource on the same GameObject. GetComponent returns null
        // if it is absent, and setting mute would then throw.
        missionSubPanel1.GetComponent<AudioSource>().mute = !SFXSoundIsOn;
        missionSubPanel2.GetComponent<AudioSource>().mute = !SFXSoundIsOn;
        missionSubPanel3.GetComponent<AudioSource>().mute = !SFXSoundIsOn;

        missionPanelOneStarHighlight.GetComponent<AudioSource>().mute = !SFXSoundIsOn;
        missionPanelTwoStar1Highlight.GetComponent<AudioSource>().mute = !SFXSoundIsOn;
        missionPanelThreeStar3Highlight.GetComponent<AudioSource>().mute = !SFXSoundIsOn;
        // The rank-up sound is held by the RankUpCanvas component rather than by this class.
        rankupPanelCanvas.GetComponent<RankUpCanvas>().rankUpSound.mute = !SFXSoundIsOn;
    }
    #endregion


    #region handle Music Sounds
    /// <summary>
    /// Applies the music flag to the ambience and background loops of the mountain, dock and desert
    /// settings. Only a stored 1 leaves them audible.
    /// </summary>
    private void handleMultiplayerMusicSound()
    {
        bool MusicSoundIsOn;
        if (PlayerPrefs.GetInt("MusicSoundIsOn") == 1)
        {
            MusicSoundIsOn = true;
        }
        else
        {
            MusicSoundIsOn = false;
        }

        sound_mountain_ambience.mute = !MusicSoundIsOn;
        sound_ambience_mountains_winds_01.mute = !MusicSoundIsOn;
        sound_ambience_mountains_winds_02.mute = !MusicSoundIsOn;
        sound_ambience_mountains_winds_03.mute = !MusicSoundIsOn;
        sound_mountains_birds_01.mute = !MusicSoundIsOn;
        sound_mountains_birds_02.mute = !MusicSoundIsOn;
        sound_mountains_birds_03.mute = !MusicSoundIsOn;
        sound_mountains_wolves.mute = !MusicSoundIsOn;


        sound_dock_ambience_waves_01.mute = !MusicSoundIsOn;
        sound_dock_ambience_waves_02.mute = !MusicSoundIsOn;
        sound_dock_ambience_waves_03.mute = !MusicSoundIsOn;
        sound_dock_ambience_waves_04.mute = !MusicSoundIsOn;
        sound_dock_ambience.mute = !MusicSoundIsOn;

        sound_desertlow.mute = !MusicSoundIsOn;
        sound_deserthigh.mute = !MusicSoundIsOn;

        sound_docklow.mute = !MusicSoundIsOn;
        sound_dockhigh.mute = !MusicSoundIsOn;

        sound_mountainhigh.mute = !MusicSoundIsOn;
        sound_mountainlow.mute = !MusicSoundIsOn;

        sound_ambience_desertnormal.mute = !MusicSoundIsOn;
        sound_ambience_desertwinds.mute = !MusicSoundIsOn;
    }
    #endregion

    /// <summary>
    /// With a stored Facebook id longer than one character, shows three leaderboard rows and hides
    /// the connect button. Otherwise it hides the rows and shows the button.
    /// </summary>
    private void loadFriends()
    {
        if (PlayerPrefs.GetString("FB_ID").Length > 1)
        {
            friend1.SetActive(true);
            friend2.SetActive(true);
            friend3.SetActive(true);
            fbConnectButton.SetActive(false);
            // When the list is null or empty, the rows are still shown but keep their previous
            // text and images.
            if(mainScriptRef.lstFriendsWeekly!=null && mainScriptRef.lstFriendsWeekly.Count > 0){
				// Stays 0 when the player's id is not found, so a missing player is treated like
				// the top entry.
				int currentplayerIndex =0;
                
				for(int i=0;i<mainScriptRef.lstFriendsWeekly.Count;i++){
                    // Stored ids are URI-escaped and are unescaped before comparing with the saved
                    // PlayerID. The break keeps the first match.
                    string str = System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[i].playerID);
                    if (str.Equals(PlayerPrefs.GetString("PlayerID")))
                    {
                        
						currentplayerIndex = i;
					
						break;
					}
					
				}
				// The player at the top, not on the board, or a list too short for a window: the
				// top of the board is shown. Each lower row is filled only if the list is long
				// enough, so a one-entry list shows only row 1.
				if(currentplayerIndex == 0 || mainScriptRef.lstFriendsWeekly.Count < 3){//if the player is in first position
					currentplayerIndex = 0;
					name1.text = System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerName);
					wins1.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerWins;
					rank1.text = "1";
					Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerID), (tex) => {
						if (tex != null)
						{
							image1.texture = tex;
						}
					});
					if(mainScriptRef.lstFriendsWeekly.Count>1){
						name2.text =System.Uri.UnescapeDataString( mainScriptRef.lstFriendsWeekly[currentplayerIndex+1].playerName);
						wins2.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex+1].playerWins;
						rank2.text = "2";
						Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex+1].playerID), (tex) => {
							if (tex != null)
							{
								image2.texture = tex;
								
							}
						});
					}
					if(mainScriptRef.lstFriendsWeekly.Count>2){
						name3.text = System.Uri.UnescapeDataString( mainScriptRef.lstFriendsWeekly[currentplayerIndex+2].playerName);
						wins3.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex+2].playerWins;
						rank3.text = "3";
						Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex+2].playerID), (tex) => {
							if (tex != null)
							{
								image3.texture = tex;
								
							}
						});
					}
				}else if(currentplayerIndex == mainScriptRef.lstFriendsWeekly.Count - 1){//if it's at the very end of the list
					name1.text = System.Uri.UnescapeDataString( mainScriptRef.lstFriendsWeekly[currentplayerIndex-2].playerName);
					wins1.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex-2].playerWins;
					// Rank is list index + 1, so entry currentplayerIndex-2 is rank
					// currentplayerIndex-1.
					rank1.text = ""+(currentplayerIndex-1);
					// The image request finishes later through the callback. The texture is
					// replaced only when one arrives, so a failed fetch leaves the previous
					// picture.
					Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex-2].playerID), (tex) => {
						if (tex != null)
						{
							image1.texture = tex;
						}
					});
					name2.text = System.Uri.UnescapeDataString( mainScriptRef.lstFriendsWeekly[currentplayerIndex-1].playerName);
					wins2.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex-1].playerWins;
					rank2.text = ""+currentplayerIndex;
					Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex-1].playerID), (tex) => {
						if (tex != null)
						{
							image2.texture = tex;
						}
					});
					name3.text = System.Uri.UnescapeDataString( mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerName);
					wins3.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerWins;
					rank3.text = ""+(currentplayerIndex+1);
					Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerID), (tex) => {
						if (tex != null)
						{
							image3.texture = tex;
						}
					});
				}else{
					name1.text = System.Uri.UnescapeDataString( mainScriptRef.lstFriendsWeekly[currentplayerIndex-1].playerName);
					wins1.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex-1].playerWins;
					rank1.text = ""+currentplayerIndex;
					Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex-1].playerID), (tex) => {
						if (tex != null)
						{
							image1.texture = tex;
						}
					});
					name2.text = System.Uri.UnescapeDataString( mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerName);
					wins2.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerWins;
					rank2.text = ""+(currentplayerIndex+1);
					Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex].playerID), (tex) => {
						if (tex != null)
						{
							image2.texture = tex;
						}
					});
					name3.text = System.Uri.UnescapeDataString( mainScriptRef.lstFriendsWeekly[currentplayerIndex+1].playerName);
					wins3.text = ""+mainScriptRef.lstFriendsWeekly[currentplayerIndex+1].playerWins;
					rank3.text = ""+(currentplayerIndex+2);
					Facebook.instance.fetchProfileImageForUserId(System.Uri.UnescapeDataString(mainScriptRef.lstFriendsWeekly[currentplayerIndex+1].playerID), (tex) => {
						if (tex != null)
						{
							image3.texture = tex;
						}
					});
				}
            } 

        }
        else {

            // Only friend1's state is checked, and the three rows are hidden together.
            if (friend1.activeSelf)
            {
                friend1.SetActive(false);
                friend2.SetActive(false);
                friend3.SetActive(false);
            }
                            
            // The button is only switched on when hidden, so repeat calls change nothing.
            if(!fbConnectButton.activeSelf){
                fbConnectButton.SetActive(true);
            }
        }
           
    }


    #region handle VO SOUNDS
    /// <summary>
    /// Applies the voice-over flag to the announcer lines. Only a stored 1 leaves them audible, and
    /// an unset key counts as off.
    /// </summary>
    public void handleMultiplayerVOSound()
    {
        bool VOSoundIsOn;
        if (PlayerPrefs.GetInt("VOSoundIsOn") == 1)
        {
            VOSoundIsOn = true;
        }

        else
        {
            VOSoundIsOn = false;
        }

        VO_win.mute = !VOSoundIsOn;
        VO_nearmiss.mute = !VOSoundIsOn;
        VO_losing.mute = !VOSoundIsOn;
        VO_knee.mute = !VOSoundIsOn;
        VO_arms.mute = !VOSoundIsOn;
        VO_promotion.mute = !VOSoundIsOn;
        VO_gamescene.mute = !VOSoundIsOn;
        VO_headshot.mute = !VOSoundIsOn;
    }
    #endregion





}
