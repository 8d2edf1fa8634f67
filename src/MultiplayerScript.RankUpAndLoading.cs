/*
 * Runs the end-of-match rank-up screen, picks and loads the level environment for a match, and
 * prepares per-match state when the script starts. Start resets many static fields on Main that
 * other scripts share. It sets the thirtythreeOn/sixtySixOn tier flags from win counts, settles on
 * an environment id, and then calls loadLevel. loadLevel turns that id and Main.lowendstatus into
 * a scene loaded additively. Each call to updateRankUpScreen returns at once unless
 * showRankUpScreenStatus is set; its first active call grants rewards and builds the rank display,
 * and later calls lay out buttons and act on click flags.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class MultiplayerScript : MonoBehaviour {

	/// <summary>
	/// Setup work sits behind doOnceSetUpRank, which is cleared inside its own block. Button layout
	/// and click handling run on every active call. A click flag is cleared where it is handled, so
	/// each click acts once.
	/// </summary>
	void updateRankUpScreen ()
	{
		
		if(!showRankUpScreenStatus)
		{
			return;
		}

		if(doOnceSetUpRank)
		{
			
			// Reaching exactly the unlock level of any of these four guns records the unlock, both
			// in PlayerPrefs and in Main.gunUnlockedThisGame.
			if(Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_SSX] || Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_MM] || Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_WM] || Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_T7])
			{
				PlayerPrefs.SetInt("GunUnlockedThisGame" , 1);
				Main.gunUnlockedThisGame = true;
			}
			// Both buttons stay hidden here; the layout code below activates the rematch button
			// only once the Next button has a nonzero scale.
			rankPanelNextTrigger = false;
			afterLevelUpRankAndNameTimer = 0f;
			rankupPanelNextButton.gameObject.SetActive(false);
			rankupPanelReMatchButton.gameObject.SetActive(false);
			doOnceSetUpRank = false;
				
			rankObj = setupRankObj(Main.achievements.levelNumber);			
			rankObj.SetActive(false);
				
				
			// At level 0 there is no earlier rank, so the "previous" object is built from level 0
			// as well. Otherwise it is built from the level just below.
			if(Main.achievements.levelNumber == 0)
			{
				prevrankObj = setupRankObj(Main.achievements.levelNumber);
			}
			else if(Main.achievements.levelNumber > 0)
			{
				prevrankObj = setupRankObj(Main.achievements.levelNumber-1);
				prevrankObj.SetActive(true);
			}			
			
			// Both objects share one local position under the canvas and start at zero scale, so
			// neither shows until something scales them up. Both are then handed to triggerRankUp.
			prevrankObj.transform.parent = rankupPanelCanvas.transform;
			rankObj.transform.parent = rankupPanelCanvas.transform;
			
			prevrankObj.transform.localPosition = new Vector3(0,114,0);
			rankObj.transform.localPosition		= new Vector3(0,114,0);
			
			prevrankObj.SetActive(true);
			rankObj.SetActive(true);
			
			prevrankObj.transform.localScale	= Vector3.zero;
			rankObj.transform.localScale		= Vector3.zero;
			
			if(Main.achievements.levelNumber > 0)
			{
				rankupPanelCanvas.GetComponent<RankUpCanvas>().triggerRankUp(prevrankObj , rankObj , Main.achievements.LevelNames[Main.achievements.levelNumber-1]  , Main.achievements.LevelNames[Main.achievements.levelNumber]);
			}
			else
			{
				// At level 0 the current and next names are passed instead of previous and
				// current, so LevelNames needs at least two entries.
				rankupPanelCanvas.GetComponent<RankUpCanvas>().triggerRankUp(prevrankObj , rankObj , Main.achievements.LevelNames[Main.achievements.levelNumber]
				                                                             , Main.achievements.LevelNames[Main.achievements.levelNumber+1]);				
			}
			
			skinBonusXP = 0;
			mainScriptRef.GetComponent<Main>().getLeaderBoard();
			// The Facebook leaderboard is requested only when both image-loaded flags are true;
			// the regular leaderboard is always requested.
			if(Main.allImagesLoaded && Main.allImagesLoadedFB)
			{
				mainScriptRef.GetComponent<Main>().getFBLeaderBoard(1);
			}
			
			Main.logEventWithParams("RankUp" , "" + Main.achievements.levelNumber);
			
			Debug.Log("Fuel reset on Rank Up");
			// Ranking up refills fuel to the maximum and saves it. LastFuelTime is written as "0"
			// alongside the total.
			Main.fuelCount = Main.MAX_FUEL_COUNT;
			PlayerPrefs.SetInt("TotalFuel", Main.fuelCount);
			PlayerPrefs.SetString("LastFuelTime", "0");
			
			rankupPanelCanvas.gameObject.SetActive(true);
			
			// Cleared first so the sixteen keys added below are the only ones present when the
			// rank-up event is reported.
			Main.variablesDictionary.Clear();
			Main.variablesDictionary.Add("Total Earnings Premium" , Main.playerStats.GetTotalEarningsPremium().ToString());
			Main.variablesDictionary.Add("Total Earnings Soft" , Main.playerStats.GetTotalEarningsSoft().ToString());
			Main.variablesDictionary.Add("Total Expenditure Premium" , Main.playerStats.GetTotalExpenditurePremium().ToString());
			Main.variablesDictionary.Add("Total Expenditure Soft" , Main.playerStats.GetTotalExpenditureSoft().ToString());
			Main.variablesDictionary.Add("Total Expenditure Premium Deliveries" , Main.playerStats.GetTotalExpenditurePremiumDeliveries().ToString());
			Main.variablesDictionary.Add("Total Expenditure Rifles" , Main.playerStats.GetTotalExpenditureRifles().ToString());
			Main.variablesDictionary.Add("Total Expenditure Beta Blockers" , Main.playerStats.GetTotalExpenditureBetaBlockers().ToString());
			Main.variablesDictionary.Add("Total Expenditure Coin Boosters" , Main.playerStats.GetTotalExpenditureCoinBoosters().ToString());
			Main.variablesDictionary.Add("Total Matches vs Bots" , Main.playerStats.GetTotalMatchesVsBots().ToString());
			Main.variablesDictionary.Add("Total IAPs" , Main.playerStats.GetTotalIAPs().ToString());
			Main.variablesDictionary.Add("Days Since Install" , Main.playerStats.GetDaysSinceInstall().ToString());
			Main.variablesDictionary.Add("Total Sessions" , Main.playerStats.GetTotalSessions().ToString());
			Main.variablesDictionary.Add("Total Mins Play time" , Main.playerStats.GetTotalMinsPlayTime().ToString());
			Main.variablesDictionary.Add("Total Expenditure Energy" , Main.playerStats.GetTotalExpenditureEnergy().ToString());
			Main.variablesDictionary.Add("Total Expenditure Thermals" , Main.playerStats.GetTotalExpenditureThermals().ToString());
			Main.variablesDictionary.Add("Total Matches" , Main.playerStats.GetTotalGamesPlayed().ToString());
			
			// Reported as levelNumber+1, so the rank number here is one-based while levelNumber is
			// zero-based.
			Main.CallToFuseBox("Player Rank Up" , "Rank Number" ,(Main.achievements.levelNumber+1).ToString());
			
			
			// levelAtStart is captured in Start. If the level rose by two or more during the
			// match, rewards for the current and the previous level are combined. Example: start
			// 3, now 5, and 3 < 4, so coins are 5*500 + 4*500 = 4500 and cash is twice
			// rankUpGoldBonus.
			if(levelAtStart < Main.achievements.levelNumber-1)
			{
				Main.achievements.doubleLevelUp = false;
				
				// The displayed amounts use the same formulas as the amounts granted below, so a
				// change to one must be made to the other.
				rankupPanelCoinValueText.text = ""+(Main.achievements.levelNumber*500 + (Main.achievements.levelNumber-1)*500);
				rankupPanelCashValueText.text = ""+(Main.rankUpGoldBonus+Main.rankUpGoldBonus);
				
				Main.SetTotalCoins(Main.GetTotalCoins()+((Main.achievements.levelNumber*500) + ((Main.achievements.levelNumber-1)*500)));
				Main.playerStats.SetTotalEarningsSoft(Main.playerStats.GetTotalEarningsSoft() + ((Main.achievements.levelNumber*500) + ((Main.achievements.levelNumber-1)*500)));
				
				Main.SetTotalCash(Main.GetTotalCash()+(Main.rankUpGoldBonus+Main.rankUpGoldBonus));
				Main.playerStats.SetTotalEarningsPremium(Main.playerStats.GetTotalEarningsPremium() + (Main.rankUpGoldBonus+Main.rankUpGoldBonus));
				
			}
			else
			{
				// Single rank-up: coins are levelNumber*500, so reaching level 4 grants 2000, plus
				// one rankUpGoldBonus of cash. Lifetime earnings stats grow by the same amounts.
				Main.SetTotalCoins(Main.GetTotalCoins()+(Main.achievements.levelNumber*500));
				Main.playerStats.SetTotalEarningsSoft(Main.playerStats.GetTotalEarningsSoft() + (Main.achievements.levelNumber*500));
				
				Main.SetTotalCash(Main.GetTotalCash()+Main.rankUpGoldBonus);
				Main.playerStats.SetTotalEarningsPremium(Main.playerStats.GetTotalEarningsPremium() + Main.rankUpGoldBonus);
				
				rankupPanelCoinValueText.text = ""+(Main.achievements.levelNumber*500);
				rankupPanelCashValueText.text = ""+Main.rankUpGoldBonus;
				
			}
			
		}
		
		// Applied on every call, not only the first, so the count is at least 1 whenever this
		// screen is active.
		if(thisLevelShotsFiredCount <= 0)
		{
			thisLevelShotsFiredCount = 1;
		}
		// Always shows MAX_FUEL_COUNT, which matches the refill done during setup.
		rankupPanelEnergyValueText.text = ""+Main.MAX_FUEL_COUNT;
		
		if(!isSinglePlayer)
		{
			// Rematch is offered only when fuel is strictly greater than the cost of a match. At
			// or below that cost, the layout is left as setup made it, with rematch hidden.
			if(Main.fuelCount > Main.energyPerMatch)
			{
				if(!Main.hideRematch)
				{
					// With rematch visible, Next shifts right to x=190 to make room. When rematch
					// is hidden, Next is centred at x=0.
					rankupPanelNextButton.transform.localPosition = new Vector3(190,-345,0);
					if(rankupPanelNextButton.transform.localScale.x != 0)
					{
						rankupPanelReMatchButton.gameObject.SetActive(true);
					}
				}
				else
				{
					if(rankupPanelReMatchButton.IsActive())
					{
						rankupPanelReMatchButton.gameObject.SetActive(false);
					}
					rankupPanelNextButton.transform.localPosition = new Vector3(0,-345,0);
				}
			}
		}
		else
		{
			if(rankupPanelReMatchButton.IsActive())
			{
				rankupPanelReMatchButton.gameObject.SetActive(false);
			}
			rankupPanelNextButton.transform.localPosition = new Vector3(0,-340,0);
		}
		
		if(rankUpPanelNextButtonClicked)
		{
			// A "Rematch No" result is reported only when rematch could have been offered, which
			// is in multiplayer with rematch not hidden.
			if(!Main.hideRematch && !Main.isSinglePlayer)
			{
				Main.variablesDictionary.Clear();
				Main.CallToFuseBox("Battle End" , "Rematch" , "No");
			}

			rankUpPanelNextButtonClicked = false;
			inGameMenuRefScript.primaryClickSound.transform.position = Camera.main.transform.position;
			inGameMenuRefScript.primaryClickSound.Play();

			// Leaving the rifle-buy tutorial through this button moves the player on to the
			// upgrade tutorial.
			if(Main.buyRifleTutorialOn)
			{
				Main.buyRifleTutorialOn = false;
				Main.buyUpgradeTutorialOn = true;
			}
			
			
			// Exit sequence: the result screen is turned off and exitToMenu is raised. The
			// disconnect message is suppressed so that leaving does not show as a dropped
			// connection, and the profile is saved for restore.
			panelAngleOffset = 90;
			panel3dZoonOffset = -5;  
			Main.SetResultScreenOn(false);
			Main.exitToMenu = true;
			dontDisplayDisconnectMessage = true;
			showLoadingText = true;
			inGameMenuRefScript.ShowLoadingTextWhileExiting();
			mainScriptRef.saveProfileForRestore();
		}
		
		// While ads are not allowed, the share and invite flags are neither handled nor cleared,
		// so a pending click stays set.
		if(Main.adAllowed)
		{
			if(rankUpPanelFBShareButtonClicked)
			{
				rankUpPanelFBShareButtonClicked = false;
				Main.postRankFB("Rank Up!" , "" , Main.achievements.levelNumber);
				
				Main.menuAchievements.UpdateAchievement(Main.menuAchievements.TYPE_ONE_GOLD , NewAchievements.NEWACHV_SHARE_ON_FACEBOOK_2_TIMES ,0);
			}
			
			if(rankUpPanelFBFiendsLBButtonClicked)
			{
				rankUpPanelFBFiendsLBButtonClicked = false;
				Main.inviteFBFriends();
			}			
		}

		// A rematch resets the same Main match fields that Start resets, so the next round begins
		// from a fresh state without reloading the script.
		if(rankUpPanelRematchButtonClicked)
		{
			Main.variablesDictionary.Clear();
			Main.CallToFuseBox("Battle End" , "Rematch" , "Yes");
			rankupPanelReMatchButton.gameObject.SetActive(false);
			rankUpPanelRematchButtonClicked = false;
			
			inGameMenuRefScript.primaryClickSound.transform.position = Camera.main.transform.position;
			inGameMenuRefScript.primaryClickSound.Play();
			
			setResultScreenStatus(false);
			Main.logEvent("Rematch");
			panelAngleOffset = 90;
			panel3dZoonOffset = -5;  
			Main.SetResultScreenOn(false);
			Main.showBloodForPlayer = false;
			Main.opponentKilledYou = false;
			Main.youKilledOpponent = false;
			
			Main.opponentKillTime = 0;
			Main.playerPosition = new Vector3(0,0,0);
			Main.playerRotation = new Quaternion(0,0,0,1);
			Main.updatePlayerHealth = false;
			Main.SetResultScreenOn(false);
			Main.levelUp = false;
			Main.levelUpDisplayCounter = 0;      
			Main.showOpponentShootSpark = false;

			// In multiplayer the player is marked ready, the wait timer restarts, and the opponent
			// is sent "Re~True" (bool concatenation gives "True") before ResetMultiplayer runs.
			if( !mainScriptRef.GetIsSinglePlayerOn() )
			{
				Main.waitingForOppTimer = 0;
				Main.readyForRematch = true;
				Main.sendReliableMessage("Re~"+true);
				ResetMultiplayer();
			}


			SetCurrentViewId(NORMAL_VIEW);


			// The rank-up gun object is destroyed and rebuilt so the next result screen starts
			// with a new one.
			Destroy(gunRankUpObj);
        	InitRankUpGun();

			mainScriptRef.saveProfileForRestore();
		}
	}
	
	/// <summary>
	/// Polls the request once per frame until it finishes, then instantiates the loaded asset into
	/// level. The cast needs the asset to be a GameObject, and a path with no asset gives a null
	/// asset to Instantiate.
	/// </summary>
	IEnumerator loadAsyncLevel(string _levelPath)
	{
		ResourceRequest _levelRequest = Resources.LoadAsync(_levelPath);
		
		while (!_levelRequest.isDone) 
		{
			yield return 0;
		}
		yield return _levelRequest;
		
		level = (GameObject)Instantiate(_levelRequest.asset);
	}
	
	/// <summary>
	/// Maps a fixed scene index to a scene name: 0/1 menu, 2 desert, and then normal/low pairs for
	/// 3/4 downtown, 5/6 industry, 7/8 ruins and 9/10 snow. Additive mode keeps the current scene
	/// loaded.
	/// </summary>
	void loadLevelScene(int levelNo)
	{
		switch(levelNo)
		{
		case 0: UnityEngine.SceneManagement.SceneManager.LoadScene("formenu" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   	break;
			
		case 1: UnityEngine.SceneManagement.SceneManager.LoadScene("formenu_low" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   	break;
			
		case 2: UnityEngine.SceneManagement.SceneManager.LoadScene("desert" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   	break;
			
		case 3: UnityEngine.SceneManagement.SceneManager.LoadScene("downtown" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   break;
			
		case 4: UnityEngine.SceneManagement.SceneManager.LoadScene("downtown_low" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   break;
			
		case 5: UnityEngine.SceneManagement.SceneManager.LoadScene("industry" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   break;
			
		case 6: UnityEngine.SceneManagement.SceneManager.LoadScene("industry_low" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   break;
			
		case 7: UnityEngine.SceneManagement.SceneManager.LoadScene("ruins" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   break;
			
		case 8: UnityEngine.SceneManagement.SceneManager.LoadScene("ruins_low" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   break;
			
		case 9: UnityEngine.SceneManagement.SceneManager.LoadScene("snow" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   break;
			
		case 10: UnityEngine.SceneManagement.SceneManager.LoadScene("snow_low" , UnityEngine.SceneManagement.LoadSceneMode.Additive);
			   break;
			
		default:break;
		}
			
		// These flags are set right after the request, although SceneManager.LoadScene finishes on
		// the next frame. They are also set for an unknown index that loaded nothing.
		Main.lastLevelNo = levelNo;
		levelassetloaded = true;
		bundleLoadSuccess = true;
		
		Camera.main.farClipPlane = 5000;
	}
	
	/// <summary>
	/// Desert has a single scene, and the other four pick their low variant when Main.lowendstatus
	/// is set. An id that matches none of these five constants loads no scene and leaves the loaded
	/// flags as they were.
	/// </summary>
	void loadLevel(int _index)
	{	
		if(_index == Main.DESERT_LEVEL)
		{	
			loadLevelScene(2);
			
		} 
		if(_index == Main.SNOW_LEVEL)
		{
			if(Main.lowendstatus)
			{
				loadLevelScene(10);
			}
			else
			{
				loadLevelScene(9);
			}
		}
		if(_index == Main.INDUSTRY_LEVEL)
		{
			if(Main.lowendstatus)
			{
				loadLevelScene(6);
			}
			else
			{
				loadLevelScene(5);
			}
		}
		if(_index == Main.RUINS_LEVEL)
		{
			if(Main.lowendstatus)
			{
				loadLevelScene(8);
			}
			else
			{
				loadLevelScene(7);
			}
		}
		
		if(_index == Main.DOWNTOWN_LEVEL)
		{
			if(Main.lowendstatus)
			{
				loadLevelScene(4);
			}
			else
			{
				loadLevelScene(3);
			}
		}
	}
	
	/// <summary>
	/// Loads the level prefab from a cached or downloaded asset bundle keyed by BundleURL and
	/// version. On a download error it logs and stops, so levelassetloaded and bundleLoadSuccess
	/// are not set by this path.
	/// </summary>
	IEnumerator DownloadAndCache ()
	{
		// Wait for the Caching system to be ready
		while (!Caching.ready)
			yield return null;
		
		
		// Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
		using(WWW www = WWW.LoadFromCacheOrDownload (BundleURL, version)){
			yield return www;
			if (www.error != null)
			{
				Debug.Log("error! " + www.error);
				yield break;
			}
			
			AssetBundle bundle = www.assetBundle;
			level  = (GameObject)Instantiate(bundle.LoadAsset(AssetName)); 
			levelassetloaded = true;
			Debug.Log("ASSETBUNDLE: success! " + level.name);
			bundleLoadSuccess = true;
			
			// Destruction is deferred to the end of the frame, so childCount and the child indices
			// stay stable while this loop runs.
			for(int i=0;i<level.transform.childCount;i++)
			{
				if(level.transform.GetChild(i).name == "vfx" && Main.vfxStatus == false)
				{    
					DestroyObject(level.transform.GetChild(i).gameObject);   
				}
			}
			
			// Batching runs after the vfx children are removed, so the removed objects are not
			// combined.
			StaticBatchingUtility.Combine(level);
			
			// Unload(false) frees the bundle's data but keeps the instantiated level alive. The
			// unused-asset sweep and collection then reclaim memory.
			bundle.Unload(false);
			Resources.UnloadUnusedAssets();
			www.Dispose();
			System.GC.Collect();
		}

	}
	
	/// <summary>
	/// Chooses lock planes and an ambient sound by environment id, and any id not listed falls back
	/// to the port set. Each ambience source is moved to the camera's position before it plays.
	/// </summary>
	void setupLevelAfterAssetBundleLoading()
	{
		if(mainScriptRef.GetLevelEnvironmentId() == Main.DESERT_LEVEL)
		{
			lockPlanes = Instantiate(desertLockPlanes);
			sound_ambience_desertnormal.transform.position = new Vector3(Camera.main.transform.position.x , Camera.main.transform.position.y , Camera.main.transform.position.z);
			sound_ambience_desertnormal.Play();
		}
		else if(mainScriptRef.GetLevelEnvironmentId() == Main.INDUSTRY_LEVEL)
		{
			lockPlanes = Instantiate(industryLockPlanes);
			sound_ambience_desertnormal.transform.position = new Vector3(Camera.main.transform.position.x , Camera.main.transform.position.y , Camera.main.transform.position.z);
			sound_ambience_desertnormal.Play();
		}
		else if(mainScriptRef.GetLevelEnvironmentId() == Main.SNOW_LEVEL)
		{
			lockPlanes = Instantiate(snowLockPlanes);
			sound_mountain_ambience.transform.position = new Vector3(Camera.main.transform.position.x , Camera.main.transform.position.y , Camera.main.transform.position.z);
			sound_mountain_ambience.Play();
		}
		else if(mainScriptRef.GetLevelEnvironmentId() == Main.RUINS_LEVEL)
		{
			lockPlanes = Instantiate(ruinsLockPlanes);
			sound_mountain_ambience.transform.position = new Vector3(Camera.main.transform.position.x , Camera.main.transform.position.y , Camera.main.transform.position.z);
			sound_mountain_ambience.Play();
		}
		else if(mainScriptRef.GetLevelEnvironmentId() == Main.DOWNTOWN_LEVEL)
		{
			lockPlanes = Instantiate(downTownLockPlanes);
			sound_mountain_ambience.transform.position = new Vector3(Camera.main.transform.position.x , Camera.main.transform.position.y , Camera.main.transform.position.z);
			sound_mountain_ambience.Play();
		}
		else
		{
			lockPlanes = Instantiate(portLockPlanes);
			sound_dock_ambience.transform.position = new Vector3(Camera.main.transform.position.x , Camera.main.transform.position.y , Camera.main.transform.position.z);
			sound_dock_ambience.Play();
		}
		
		// Only children whose names match the current tier's Right/Left pair are moved; all other
		// children keep their positions. Every environment uses the "Desert" names.
		for(int i=0;i<lockPlanes.transform.childCount;i++)
		{
			GameObject lockPlane = lockPlanes.transform.GetChild(i).gameObject;
			
			if(Main.playerServerStatus)
			{
				// These defaults match the thirtythreeOn branch and are always overwritten by one
				// of the branches below.
				string rightstring = "RightDesert33";
				string leftstring = "LeftDesert33";
				
				if(Main.thirtythreeOn)
				{               
					rightstring = "RightDesert33";
					leftstring = "LeftDesert33";
				}
				else if(Main.sixtySixOn)
				{
					rightstring = "RightDesert66";
					leftstring = "LeftDesert66";
				}
				else
				{
					rightstring = "RightDesert";
					leftstring = "LeftDesert";
				}
				
				if(lockPlane.name == rightstring)
				{
					// Example: a server player with thirtythreeOn sets the x of "RightDesert33" to
					// lockPlaneRightX, keeping that plane's y and z.
					lockPlane.transform.localPosition = new Vector3(Main.lockPlaneRightX , lockPlane.transform.localPosition.y , lockPlane.transform.localPosition.z);;
				}
				if(lockPlane.name == leftstring)
				{
					lockPlane.transform.localPosition = new Vector3(Main.lockPlaneLeftX , lockPlane.transform.localPosition.y , lockPlane.transform.localPosition.z);;
				}
			}
			else
			{	
				// The non-server side uses the "Enemy" planes and swaps the two x values, so the
				// left-named plane gets lockPlaneRightX and the right-named one gets
				// lockPlaneLeftX.
				string rightstring = "RightDesertEnemy33";
				string leftstring = "LeftDesertEnemy33";
				
				if(Main.thirtythreeOn)
				{        
					rightstring = "RightDesertEnemy33";
					leftstring = "LeftDesertEnemy33";
				}
				else if(Main.sixtySixOn)
				{
					rightstring = "RightDesertEnemy66";
					leftstring = "LeftDesertEnemy66";
				}
				else
				{
					rightstring = "RightDesertEnemy";
					leftstring = "LeftDesertEnemy";
				}
				
				if(lockPlane.name == rightstring)
				{
					lockPlane.transform.localPosition = new Vector3(Main.lockPlaneLeftX , lockPlane.transform.localPosition.y , lockPlane.transform.localPosition.z);;
				}
				if(lockPlane.name == leftstring)
				{
					lockPlane.transform.localPosition = new Vector3(Main.lockPlaneRightX , lockPlane.transform.localPosition.y , lockPlane.transform.localPosition.z);;
				}
			}
		}
		
		// Fog and render settings are applied after the lock planes are placed.
		Camera.main.GetComponent<MultiPlayerCamera>().SetRenderNFogSettingsForLevels();
	}
	
	
	
	/// <summary>
	/// _id picks the star tier, which sets both the text lookup and the "+n" gold label. The panel
	/// is switched off and back on around the update. For an _id outside 1 to 3, the panel comes
	/// back showing whatever text it had before.
	/// </summary>
	public void PlayDisplayNotification(int _id , int _achvId)
	{
		notificationDisplayPanel.SetActive(false);
		
		if(_id == 1)
		{
			notificationDisplayPanel.GetComponent<Animator>().Play("InGameNotificationDisplay");
			notificationDisplayText.text = Main.menuAchievements.GetOneStarAchievement(_achvId);
			notificationGoldDisplayText.text = "+1";
		}
		if(_id == 2)
		{
			notificationDisplayPanel.GetComponent<Animator>().Play("InGameNotificationDisplay");
			notificationDisplayText.text = Main.menuAchievements.GetTwoStarAchievement(_achvId);
			notificationGoldDisplayText.text = "+2";
		}
		if(_id == 3)
		{
			notificationDisplayPanel.GetComponent<Animator>().Play("InGameNotificationDisplay");
			notificationDisplayText.text = Main.menuAchievements.GetThreeStarAchievement(_achvId);
			notificationGoldDisplayText.text = "+3";
		}
		
		notificationDisplayPanel.SetActive(true);
	}
	
	/// <summary>
	/// The order of steps matters here. levelAtStart must be captured before any rank-up, so the
	/// double-rank check can use it. mainScriptRef has to be found before its first use, and
	/// loadLevel runs last, once the environment id is final.
	/// </summary>
	void Start () {
		
		energyDecreText.gameObject.SetActive(false);
		Main.menuAchievements.SetMultiplayerScriptReference(this);
		notificationDisplayPanel.transform.GetChild(0).gameObject.SetActive(true);
		Main.reMatchIsOn = false;
		levelAtStart = Main.achievements.levelNumber;
		
		Main.achievements.doubleLevelUp = false;
		setEnemyPosition = false;
		Main.enemyFirstShotFired = false;
		resultPanelCanvas.gameObject.SetActive(false);
		
		rankupPanelCanvas.gameObject.SetActive(false);
		missionPanelCanvas.gameObject.SetActive(false);
		
		Input.multiTouchEnabled =true;
		
		// The key is created with 0 only when it is absent, so an existing value is kept.
		bool hasVengefulKey = PlayerPrefs.HasKey("vengefulachv");
		
		if(!hasVengefulKey)
		{
			PlayerPrefs.SetInt("vengefulachv",0);
		}			
		
		spawnObjPlayer = null;
		spawnObjEnemy = null;
		
		// FindGameObjectWithTag returns null when no object carries the tag, so the GetComponent
		// call then fails.
		mainScriptRef = GameObject.FindGameObjectWithTag("MainScript").GetComponent<Main>();

		
		// Tier rule: wins at or below thirtythreeWinMatchesCount give the 33 tier, wins at or
		// below sixtysixWinMatchesCount give the 66 tier, and anything higher gives neither.
		// Example: with limits 10 and 30, 12 wins gives sixtySixOn.
		if(mainScriptRef.GetIsSinglePlayerOn())
		{
			playerStoredWinsCountForCurrentMultiplayerMatch = Main.playerStats.GetTotalWins();
			
			if(playerStoredWinsCountForCurrentMultiplayerMatch <= Main.thirtythreeWinMatchesCount)
			{                                       
				Main.thirtythreeOn = true;
				Main.sixtySixOn = false;
			}
			else if(playerStoredWinsCountForCurrentMultiplayerMatch <= Main.sixtysixWinMatchesCount)
			{
				Main.thirtythreeOn = false;
				Main.sixtySixOn = true;
			}
			else
			{
				Main.thirtythreeOn = false;
				Main.sixtySixOn = false;
			}
		
			mainScriptRef.SetAreasForTesting();
		}
		else		
		{		
			playerStoredWinsCountForCurrentMultiplayerMatch = Main.playerStats.GetTotalWins();
			
			// Multiplayer applies the same rule to the smaller of the two win counts: the player's
			// when it is below the opponent's, and the opponent's otherwise, including ties.
			if(playerStoredWinsCountForCurrentMultiplayerMatch < Main.opponentTotalWins)
			{
				if(playerStoredWinsCountForCurrentMultiplayerMatch <= Main.thirtythreeWinMatchesCount)
				{
					Main.thirtythreeOn = true;
					Main.sixtySixOn = false;
				}
				else if(playerStoredWinsCountForCurrentMultiplayerMatch <= Main.sixtysixWinMatchesCount)
				{
					Main.thirtythreeOn = false;	
					Main.sixtySixOn = true;
				}
				else
				{
					Main.thirtythreeOn = false;
					Main.sixtySixOn = false;
				}
			}
			else
			{
				if(Main.opponentTotalWins <= Main.thirtythreeWinMatchesCount)
				{
					Main.thirtythreeOn = true;
					Main.sixtySixOn = false;
				}
				else if(Main.opponentTotalWins <= Main.sixtysixWinMatchesCount)
				{
					Main.thirtythreeOn = false;	
					Main.sixtySixOn = true;
				}
				else
				{
					Main.thirtythreeOn = false;
					Main.sixtySixOn = false;
				}
			}
			
		}
		
		bulletTrailEnemy.SetActive(false);
		bulletTrail.SetActive(false);
		
		// A fresh empty object is assigned before setRagDoll(false) runs.
		soldiercolliderRef = new GameObject();
		setRagDoll(false);
		
		gosoundObj = new GameObject();
		gosoundObj.name = "debugbox";
		
		mainScriptRef.SaveArmorOwnedData();
		
		botAIScriptRef = GameObject.FindGameObjectWithTag("BotAI").GetComponent<BotAI>();
		
		
		Main.showBloodForPlayer = false;
		Main.opponentKilledYou = false;
		Main.youKilledOpponent = false;
		
		Main.opponentKillTime = 0;
		Main.updatePlayerHealth = false;
		Main.SetResultScreenOn(false);
		Main.levelUp = false;
		Main.levelUpDisplayCounter = 0;      
		Main.showOpponentShootSpark = false;
		
		
		if(mainScriptRef.GetIsSinglePlayerOn())
		{
			
			// Single-player matches first leave any room. MAKE_PLAYER_OPPONENT then decides which
			// side the player occupies through playerServerStatus.
			mainScriptRef.leaveRoom(Main.LEAVEROOM_FROM_VERSUSDISCONNECTED);
			
			if(MAKE_PLAYER_OPPONENT)
			{
				Main.playerServerStatus = false;
			}
			else
			{
				Main.playerServerStatus = true;
			}
			
			isSinglePlayer = true;
			Main.commonMatchTimerOn = true;
			
			mainScriptRef.LevelSelection();
			mainScriptRef.SetLeveEnvironmentlId(Main.playerSelectedEnvironmentId);
			
			// Tutorial matches override the chosen environment with fixed ids. Only matches
			// outside a tutorial add to the vs-bots count.
			if(Main.tutorialOn)
			{
				mainScriptRef.SetLeveEnvironmentlId(mainScriptRef.firstMatchLevelId);
			}
			else if(Main.buyRifleTutorialOn)
			{
				mainScriptRef.SetLeveEnvironmentlId(mainScriptRef.rifleBuyTutorialLevelId);
			}
			else
			{
				Main.playerStats.SetTotalMatchesVsBots(Main.playerStats.GetTotalMatchesVsBots()+1);
			}
			
		}
		else
		{
			isSinglePlayer = false;
			
			// The environment follows start wins: when the player has more wins, the opponent's
			// pick is used. When the player has fewer, the player's own pick is used. A tie goes
			// to the server side's pick.
			if(Main.playerStartWinMatches > Main.opponentTotalWins)
			{
				mainScriptRef.SetLeveEnvironmentlId(Main.opponentSelectedEnvironmentId);
			}
			else if(Main.playerStartWinMatches == Main.opponentTotalWins)
			{
				if(Main.playerServerStatus)
				{
					mainScriptRef.SetLeveEnvironmentlId(Main.playerSelectedEnvironmentId);
				}
				else
				{
					mainScriptRef.SetLeveEnvironmentlId(Main.opponentSelectedEnvironmentId);
				}
				
			}
			else
			{
				mainScriptRef.SetLeveEnvironmentlId(Main.playerSelectedEnvironmentId);
			}
			
		}
		
		mainScriptRef.SetGamePlayOn(true);
		
		// A debugLevelId other than -1 overrides every earlier choice, and it also replaces the
		// player's saved selection.
		if(Main.debugLevelId != -1)
		{
			Main.playerSelectedEnvironmentId = Main.debugLevelId;
			mainScriptRef.SetLeveEnvironmentlId(Main.debugLevelId);
		}
		
		// Loads the scene for whichever id was settled above.
		loadLevel(mainScriptRef.GetLevelEnvironmentId());
		
		handleMultiplayerSFxSound();
		handleMultiplayerMusicSound();
		handleMultiplayerVOSound();
		// Resets doOnceLevelSelection in PlayerPrefs to 0.
		PlayerPrefs.SetInt("doOnceLevelSelection", 0);
	}	
	
}
