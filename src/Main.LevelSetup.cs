/*
 * Prepares a match's level and saves a restorable copy of the player's profile.
 * SetupLevelMultiplayer first settles on one environment id and then derives everything else from
 * it, in order: bracket flags from win counts, a spawn-point prefab instance, two stance- and
 * environment-specific tags, the tagged objects in the scene, and finally three start positions
 * per side, written into playerPositionsArray and enemyPositionArray. Set3366Variations runs
 * between resetting the spawn lists and reading them, so the lists and counts it leaves behind
 * decide which selection branch runs. saveProfileForRestore copies prefs, stats and counters into
 * the shared storedObj field and then starts the saveProfile coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using Prime31;
using CodeStage.AntiCheat.ObscuredTypes;
using ArabicSupport;
public partial class Main : MonoBehaviour {

	/// <summary>
	/// _val selects the two-player path when true and the AI path when false; _rematch is read only
	/// on the two-player path. Only the true path writes Main.isSinglePlayer, so after an AI setup
	/// that field keeps whatever value it had before.
	/// </summary>
	public void SetupLevelMultiplayer(bool _val, bool _rematch)
	{
		// Holds the chosen environment id. The spawn prefab, both tags, Set3366Variations and the
		// position choice all read it, so it must be final before the spawn prefab is created.
		int randomEnvironment = 0;
		
		if(_val)
		{
			//this match is multi player
			Main.isSinglePlayer = false;			
			
			
			
			//NOTE:enemy environment not corresponding to the stance
			
			
			if(playerStartWinMatches > opponentTotalWins)
			{	
				// The side with more wins plays on the other side's chosen map. A player with more
				// wins than the opponent gets the opponent's environment, and a player with fewer
				// gets their own. Example: 12 player wins against 8 gives
				// opponentSelectedEnvironmentId.
				randomEnvironment = opponentSelectedEnvironmentId;
			}
			else if (playerStartWinMatches == opponentTotalWins)
			{
				// On a tie, playerServerStatus decides: true uses the player's own selection,
				// false uses the opponent's.
				if(playerServerStatus)
				{			
					randomEnvironment = playerSelectedEnvironmentId;
				}
				else 
				{
					randomEnvironment = opponentSelectedEnvironmentId;
				}
			}
			else
			{
				randomEnvironment = playerSelectedEnvironmentId;
				
			}	
			
			
			if(_rematch)
			{
				// A rematch discards the win comparison above and reuses the id returned by
				// GetLevelEnvironmentId.
				randomEnvironment = GetLevelEnvironmentId();
			}
			
			
			// The tutorial checks come after the rematch check, so they override it.
			// SetLeveEnvironmentlId is called with the same id that is then used locally.
			if(tutorialOn)
			{
				//level for the tut
				SetLeveEnvironmentlId(firstMatchLevelId);
				randomEnvironment = firstMatchLevelId;
			}
			
			// Checked after tutorialOn, so when both flags are set the rifle-buy tutorial level
			// wins.
			if(buyRifleTutorialOn)
			{
				//level for the tut
				SetLeveEnvironmentlId(rifleBuyTutorialLevelId);
				randomEnvironment = rifleBuyTutorialLevelId;
			}
			
		}
		else
		{
			//NOTE: AI enemy environment not corresponding to the stance
			
			randomEnvironment = playerSelectedEnvironmentId;
			
			
			
			// The AI path skips the win comparison and starts from the player's own selection. It
			// then applies the same two tutorial overrides in the same order.
			if(tutorialOn)
			{
				//level for the tut
				SetLeveEnvironmentlId(firstMatchLevelId);
				randomEnvironment = firstMatchLevelId;
			}
			
			if(buyRifleTutorialOn)
			{
				//level for the tut
				SetLeveEnvironmentlId(rifleBuyTutorialLevelId);
				randomEnvironment = rifleBuyTutorialLevelId;
			}
			
		}
		
		//extra chk for restore state
		
		if(GetIsSinglePlayerOn())
		{
			//NOTE: start variable to intialize with sp

			if(playerStartWinMatches <= Main.thirtythreeWinMatchesCount)
			{
				// Sets the bracket flags from the player's own win count. A count up to
				// thirtythreeWinMatchesCount sets thirtythreeOn, a count up to
				// sixtysixWinMatchesCount sets sixTySixOn, and a count above both clears both. The
				// checks are inclusive and the lower bracket is tested first, so a count equal to
				// the lower threshold lands in the lower bracket. At most one of the two flags is
				// true after any branch.
				Main.thirtythreeOn = true;
				Main.sixtySixOn = false;
				
			}
			else if(playerStartWinMatches <= Main.sixtysixWinMatchesCount)
			{
				Main.thirtythreeOn = false;
				Main.sixtySixOn = true;
				
			}
			else 
			{
				Main.thirtythreeOn = false;
				Main.sixtySixOn = false;
				
			}
			
			// Called only on this branch, after the bracket flags are set.
			SetAreasForTesting();
		}
		else
		{
			// With two players the bracket comes from the lower of the two win counts. It uses the
			// player's count when it is strictly smaller, otherwise the opponent's. Example: 10
			// player wins against 40 opponent wins brackets on 10; 40 against 10 brackets on 10
			// from the opponent side; a 25–25 tie uses the opponent's 25.
			if(playerStartWinMatches < opponentTotalWins)
			{
				
			
			// Uses the same inclusive thresholds and low-first order as the single-player branch.
			if(playerStartWinMatches <= Main.thirtythreeWinMatchesCount)
			{
				Main.thirtythreeOn = true;
				Main.sixtySixOn = false;
						
				
			}
			else if(playerStartWinMatches <= Main.sixtysixWinMatchesCount)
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
				
				if(opponentTotalWins <= Main.thirtythreeWinMatchesCount)
				{
					Main.thirtythreeOn = true;
					Main.sixtySixOn = false;
					
					
				}
				else if(opponentTotalWins <= Main.sixtysixWinMatchesCount)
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
		
		// Both lists are nulled here, so the null checks below always create fresh ArrayLists
		// rather than clearing existing ones.
		spawnObjPlayer = null;
		spawnObjEnemy = null;
		
		
		// Picks the spawn-point prefab for the environment. An id matching none of the five
		// constants falls back to the desert prefab. The new instance replaces the reference held
		// in spawnPoints.
		if(randomEnvironment == Main.DESERT_LEVEL)
		{
			spawnPoints = Instantiate(desertSpawnPoints);
		}
		else if(randomEnvironment == Main.INDUSTRY_LEVEL)
		{
			spawnPoints = Instantiate(industrySpawnPoints);
		}
		else if(randomEnvironment == Main.SNOW_LEVEL)
		{
			spawnPoints = Instantiate(snowSpawnPoints);
		}
		else if(randomEnvironment == Main.RUINS_LEVEL)
		{
			spawnPoints = Instantiate(ruinsSpawnPoints);
		}
		else if(randomEnvironment == Main.DOWNTOWN_LEVEL)
		{
			spawnPoints = Instantiate(downTownSpawnPoints);
		}
		else
		{
			spawnPoints = Instantiate(desertSpawnPoints);
		}
		
		
		// Tags are chosen from both stance and environment. Prone outranks crouch, which outranks
		// stand, so a player owning both prone and crouch gets a prone tag.
		string playerStanceTag = string.Empty;
		string enemyStanceTag = string.Empty;
		
		// StanceOwned entries are compared with 1. Any other value counts as not owned and falls
		// through to the stand tags.
		if(Main.StanceOwned[Main.STANCE_PRONE] == 1)
		{
			if(randomEnvironment == Main.DESERT_LEVEL)
			{
				playerStanceTag = "Dessert_Prone_Player";
			}
			else if(randomEnvironment == Main.INDUSTRY_LEVEL)
			{
				playerStanceTag = "Industry_Player_Prone";
			}
			else if(randomEnvironment == Main.RUINS_LEVEL)
			{
				playerStanceTag = "Ruins_Player_Prone";
			}
			else if(randomEnvironment == Main.DOWNTOWN_LEVEL)
			{
				playerStanceTag = "Downtown_Player_Prone";
			}
			else if(randomEnvironment == Main.SNOW_LEVEL)
			{
				playerStanceTag = "Snow_Player_Prone";
			}
			else
			{
				// An id matching none of the five environments selects the Port tags here, whereas
				// the spawn prefab above falls back to desert for such an id.
				playerStanceTag = "Port_Prone_Player";
			}
		}
		else if(Main.StanceOwned[Main.STANCE_CROUCH] == 1)
		{
			if(randomEnvironment == Main.DESERT_LEVEL)
			{
				playerStanceTag = "Dessert_Crouch_Player";
			}
			else if(randomEnvironment == Main.INDUSTRY_LEVEL)
			{
				playerStanceTag = "Industry_Player_Crouch";
			}
			else if(randomEnvironment == Main.RUINS_LEVEL)
			{
				playerStanceTag = "Ruins_Player_Crouch";
			}
			else if(randomEnvironment == Main.DOWNTOWN_LEVEL)
			{
				playerStanceTag = "Downtown_Player_Crouch";
			}
			else if(randomEnvironment == Main.SNOW_LEVEL)
			{
				playerStanceTag = "Snow_Player_Crouch";
			}
			else
			{
				playerStanceTag = "Port_Crouch_Player";
			}
		}
		else
		{
			if(randomEnvironment == Main.DESERT_LEVEL)
			{
				playerStanceTag = "Dessert_Stand_Player";
			}
			else if(randomEnvironment == Main.INDUSTRY_LEVEL)
			{
				playerStanceTag = "Industry_Player_Stand";
			}
			else if(randomEnvironment == Main.RUINS_LEVEL)
			{
				playerStanceTag = "Ruins_Player_Stand";
			}
			else if(randomEnvironment == Main.DOWNTOWN_LEVEL)
			{
				playerStanceTag = "Downtown_Player_Stand";
			}
			else if(randomEnvironment == Main.SNOW_LEVEL)
			{
				playerStanceTag = "Snow_Player_Stand";
			}
			else
			{
				playerStanceTag = "Port_Stand_Player";
			}
		}
		
		
		// The opponent's tag follows the same precedence but reads OpponentStanceOwned. Each
		// side's tag therefore depends only on its own stances and the shared environment.
		if(Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1)
		{
			if(randomEnvironment == Main.DESERT_LEVEL)
			{
				enemyStanceTag = "Dessert_Prone_Enemy";
			}
			else if(randomEnvironment == Main.INDUSTRY_LEVEL)
			{
				enemyStanceTag = "Industry_Enemy_Prone";
			}
			else if(randomEnvironment == Main.RUINS_LEVEL)
			{
				enemyStanceTag = "Ruins_Enemy_Prone";
			}
			else if(randomEnvironment == Main.DOWNTOWN_LEVEL)
			{
				enemyStanceTag = "Downtown_Enemy_Prone";
			}
			else if(randomEnvironment == Main.SNOW_LEVEL)
			{
				enemyStanceTag = "Snow_Enemy_Prone";
			}
			else
			{
				enemyStanceTag = "Port_Prone_Enemy";
			}
		}
		else if(Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1)
		{
			if(randomEnvironment == Main.DESERT_LEVEL)
			{
				enemyStanceTag = "Dessert_Crouch_Enemy";
			}
			else if(randomEnvironment == Main.INDUSTRY_LEVEL)
			{
				enemyStanceTag = "Industry_Enemy_Crouch";
			}
			else if(randomEnvironment == Main.RUINS_LEVEL)
			{
				enemyStanceTag = "Ruins_Enemy_Crouch";
			}
			else if(randomEnvironment == Main.DOWNTOWN_LEVEL)
			{
				enemyStanceTag = "Downtown_Enemy_Crouch";
			}
			else if(randomEnvironment == Main.SNOW_LEVEL)
			{
				enemyStanceTag = "Snow_Enemy_Crouch";
			}
			else
			{
				enemyStanceTag = "Port_Crouch_Enemy";
			}
		}
		else
		{
			if(randomEnvironment == Main.DESERT_LEVEL)
			{
				enemyStanceTag = "Dessert_Stand_Enemy";
			}
			else if(randomEnvironment == Main.INDUSTRY_LEVEL)
			{
				enemyStanceTag = "Industry_Enemy_Stand";
			}
			else if(randomEnvironment == Main.RUINS_LEVEL)
			{
				enemyStanceTag = "Ruins_Enemy_Stand";
			}
			else if(randomEnvironment == Main.DOWNTOWN_LEVEL)
			{
				enemyStanceTag = "Downtown_Enemy_Stand";
			}
			else if(randomEnvironment == Main.SNOW_LEVEL)
			{
				enemyStanceTag = "Snow_Enemy_Stand";
			}
			else
			{
				enemyStanceTag = "Port_Stand_Enemy";
			}
		}
		
		
		
		
		// These calls run after Instantiate, so objects in the new spawn-point instance can be
		// found by tag. Unity returns only active objects, and it throws if a tag string is not
		// defined in the project's tag list.
		spawnObjAllPointsPlayer = GameObject.FindGameObjectsWithTag(playerStanceTag);
		spawnObjAllPointsEnemy = GameObject.FindGameObjectsWithTag(enemyStanceTag);
		
		
		// The counts start at zero and the lists start empty. The selection below indexes
		// spawnObjPlayer and spawnObjEnemy only through these counts, so the counts must match the
		// lists by the time it runs.
		totalPlayerPoints = 0;
		totalEnemyPoints = 0;
		
		if(spawnObjPlayer == null)
		{
			spawnObjPlayer = new ArrayList();
		}
		else
		{
			spawnObjPlayer.Clear();
		}	
		
		if(spawnObjEnemy == null){
			spawnObjEnemy = new ArrayList();
		}
		else
		{
			spawnObjEnemy.Clear();
		}
		
		
		// Runs after the lists and counts are reset and before any of them is read. If the counts
		// are still zero or less afterwards, no count branch below matches, and the position
		// arrays keep their values from the previous setup.
		Set3366Variations(randomEnvironment);
		
		//choose a spawn point for single player mode
		
		if(Main.isSinglePlayer)
		{
			// In single player, the server side fills its own slots from the player list and the
			// enemy's slots from the enemy list. The else branch swaps the two lists.
			if(Main.playerServerStatus)
			{
				if(tutorialOn)
				{
					// Fixed tutorial positions. All three slots per side hold the same point, so
					// whichever slot is read gives the same start.
					playerPositionsArray[0] = new Vector3(-35.72f,31.052f,-176.57f);
					playerPositionsArray[1] = new Vector3(-35.72f,31.052f,-176.57f);
					playerPositionsArray[2] = new Vector3(-35.72f,31.052f,-176.57f);
					
					enemyPositionArray[0] = new Vector3(-20.89f,34.73f,169.63f);
					enemyPositionArray[1] = new Vector3(-20.89f,34.73f,169.63f);
					enemyPositionArray[2] = new Vector3(-20.89f,34.73f,169.63f);
				}
				
				else if(buyRifleTutorialOn)
				{
					
					// The rifle-buy tutorial fixes one player point but gives the enemy three
					// distinct points.
					playerPositionsArray[0] = new Vector3(-2.33f,99f,-167.43f);
					playerPositionsArray[1] = new Vector3(-2.33f,99f,-167.43f);
					playerPositionsArray[2] = new Vector3(-2.33f,99f,-167.43f);
					
					enemyPositionArray[0] = new Vector3(-2.2f,113.24f,175.75f);
					enemyPositionArray[1] = new Vector3(5f,119.56f,192.75f);
					enemyPositionArray[2] = new Vector3(-4.66f,119.56f,192.03f);
				}
				else
				{
					
					// Only totalPlayerPoints picks the branch. The enemy list is indexed with the
					// same pattern, so it needs enough entries for the indices each branch reads.
					if(totalPlayerPoints >= 5)
					{
						int xPlayerPos = -1;
						int xEnemyPos = -1;
						// Random.Range with int arguments excludes the upper bound, so the index
						// runs from 0 to totalPlayerPoints minus one.
						int randPlayerPos = UnityEngine.Random.Range(0,totalPlayerPoints);
						
						GameObject playerSpawn = (GameObject)spawnObjPlayer[randPlayerPos];
						playerPositionsArray[0] = playerSpawn.transform.position;
						xPlayerPos = randPlayerPos;
						
						int randEnemyPos = UnityEngine.Random.Range(0,totalEnemyPoints);
						
						GameObject enemySpawn = (GameObject)spawnObjEnemy[randEnemyPos];
						enemyPositionArray[0] = enemySpawn.transform.position;
						xEnemyPos = randEnemyPos;
						
						// Fills slots 1 and 2. Each reroll only avoids the index used for the
						// previous slot, so slots 0 and 2 can match. Example with 6 points: the
						// first pick is 4, the next reroll runs until it is not 4 and gets 1, and
						// the third reroll runs until it is not 1 and may draw 4 again.
						for(int i = 1;i < 3;i++)
						{	
							
							// At loop entry the random index still equals the last index used, so
							// this loop always draws at least once for each new slot.
							while(randPlayerPos == xPlayerPos)
							{
								randPlayerPos = UnityEngine.Random.Range(0,totalPlayerPoints);
							}
							
							GameObject playerSpawnNew = (GameObject)spawnObjPlayer[randPlayerPos];
							playerPositionsArray[i] = playerSpawnNew.transform.position;
							xPlayerPos = randPlayerPos;
							
							
							// Enemy indices are drawn from totalEnemyPoints. This loop ends only
							// when a different index comes up, which needs at least two enemy
							// points.
							while(randEnemyPos == xEnemyPos)
							{
								randEnemyPos = UnityEngine.Random.Range(0,totalEnemyPoints);
							}
							
							
							GameObject enemySpawnNew = (GameObject)spawnObjEnemy[randEnemyPos];
							enemyPositionArray[i] = enemySpawnNew.transform.position;
							xEnemyPos = randEnemyPos;	
						}
						
					}
					else if(totalPlayerPoints == 4)
					{
						// With exactly four points, the slots use indices 0, 2 and 3, and index 1
						// is not used on either side.
						playerPositionsArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
						playerPositionsArray[1] = ((GameObject)spawnObjPlayer[2]).transform.position;
						playerPositionsArray[2] = ((GameObject)spawnObjPlayer[3]).transform.position;
						
						
						enemyPositionArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
						enemyPositionArray[1] = ((GameObject)spawnObjEnemy[2]).transform.position;
						enemyPositionArray[2] = ((GameObject)spawnObjEnemy[3]).transform.position;
					}
					else if(totalPlayerPoints == 3)
					{
						playerPositionsArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
						playerPositionsArray[1] = ((GameObject)spawnObjPlayer[1]).transform.position;
						playerPositionsArray[2] = ((GameObject)spawnObjPlayer[2]).transform.position;
						
						
						enemyPositionArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
						enemyPositionArray[1] = ((GameObject)spawnObjEnemy[1]).transform.position;
						enemyPositionArray[2] = ((GameObject)spawnObjEnemy[2]).transform.position;
					}
					else if(totalPlayerPoints == 2)
					{
						// With two points, slot 2 reuses index 0, giving the order 0, 1, 0.
						playerPositionsArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
						playerPositionsArray[1] = ((GameObject)spawnObjPlayer[1]).transform.position;
						playerPositionsArray[2] = ((GameObject)spawnObjPlayer[0]).transform.position;
						
						
						enemyPositionArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
						enemyPositionArray[1] = ((GameObject)spawnObjEnemy[1]).transform.position;
						enemyPositionArray[2] = ((GameObject)spawnObjEnemy[0]).transform.position;
					}
					else if(totalPlayerPoints == 1)
					{
						// With a single point, all three slots get that point.
						playerPositionsArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
						playerPositionsArray[1] = ((GameObject)spawnObjPlayer[0]).transform.position;
						playerPositionsArray[2] = ((GameObject)spawnObjPlayer[0]).transform.position;
						
						
						enemyPositionArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
						enemyPositionArray[1] = ((GameObject)spawnObjEnemy[0]).transform.position;
						enemyPositionArray[2] = ((GameObject)spawnObjEnemy[0]).transform.position;
					}
				}
			}
			else
			{
				// Runs the same selection as the server branch but with the lists swapped. The
				// player's slots come from spawnObjEnemy and the enemy's slots from
				// spawnObjPlayer. Variable names inside follow the list being read, not the side
				// being filled.
				if(totalPlayerPoints >= 5)
				{
					int xPlayerPos = -1;
					int xEnemyPos = -1;
					int randEnemyPos = UnityEngine.Random.Range(0,totalEnemyPoints);
					
					// randEnemyPos indexes the enemy list but fills the player's slot. xPlayerPos
					// tracks it for the no-repeat check.
					GameObject playerSpawn = (GameObject)spawnObjEnemy[randEnemyPos];
					playerPositionsArray[0] = playerSpawn.transform.position;
					xPlayerPos = randEnemyPos;
					
					int randPlayerPos = UnityEngine.Random.Range(0,totalPlayerPoints);
					
					GameObject enemySpawn = (GameObject)spawnObjPlayer[randPlayerPos];
					enemyPositionArray[0] = enemySpawn.transform.position;
					xEnemyPos = randPlayerPos;
					
					for(int i = 1;i < 3;i++)
					{	
						
						// Reroll against the last index this list supplied. The loop needs
						// totalEnemyPoints of at least two to end.
						while(randEnemyPos == xPlayerPos)
						{
							randEnemyPos = UnityEngine.Random.Range(0,totalEnemyPoints);
						}
						
						GameObject playerSpawnNew = (GameObject)spawnObjEnemy[randEnemyPos];
						playerPositionsArray[i] = playerSpawnNew.transform.position;
						xPlayerPos = randEnemyPos;
						
						
						while(randPlayerPos == xEnemyPos)
						{
							randPlayerPos = UnityEngine.Random.Range(0,totalPlayerPoints);
						}
						
						
						GameObject enemySpawnNew = (GameObject)spawnObjPlayer[randPlayerPos];
						enemyPositionArray[i] = enemySpawnNew.transform.position;
						xEnemyPos = randPlayerPos;	
					}
				}
				else if(totalPlayerPoints == 4)
				{
					// Uses the same 0, 2, 3 pattern as the server branch, written to the opposite
					// arrays.
					enemyPositionArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
					enemyPositionArray[1] = ((GameObject)spawnObjPlayer[2]).transform.position;
					enemyPositionArray[2] = ((GameObject)spawnObjPlayer[3]).transform.position;
					
					
					playerPositionsArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjEnemy[2]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjEnemy[3]).transform.position;
				}
				else if(totalPlayerPoints == 3)
				{
					enemyPositionArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
					enemyPositionArray[1] = ((GameObject)spawnObjPlayer[1]).transform.position;
					enemyPositionArray[2] = ((GameObject)spawnObjPlayer[2]).transform.position;
					
					
					playerPositionsArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjEnemy[1]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjEnemy[2]).transform.position;
				}
				else if(totalPlayerPoints == 2)
				{
					enemyPositionArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
					enemyPositionArray[1] = ((GameObject)spawnObjPlayer[1]).transform.position;
					enemyPositionArray[2] = ((GameObject)spawnObjPlayer[0]).transform.position;
					
					
					playerPositionsArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjEnemy[1]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjEnemy[0]).transform.position;
				}
				else if(totalPlayerPoints == 1)
				{
					enemyPositionArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
					enemyPositionArray[1] = ((GameObject)spawnObjPlayer[0]).transform.position;
					enemyPositionArray[2] = ((GameObject)spawnObjPlayer[0]).transform.position;
					
					
					playerPositionsArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjEnemy[0]).transform.position;
				}
				
			}
		}
		else
		{
			// The two-player setup fills only playerPositionsArray and leaves enemyPositionArray
			// as it was. The server side draws from spawnObjPlayer and the client side from
			// spawnObjEnemy.
			if(Main.playerServerStatus)
			{
				// Uses the same draw-and-reroll scheme as single player, with one list.
				if(totalPlayerPoints >= 5)
				{
					int xPlayerPos = -1;
					int randPlayerPos = UnityEngine.Random.Range(0,totalPlayerPoints);
					
					GameObject playerSpawn = (GameObject)spawnObjPlayer[randPlayerPos];
					playerPositionsArray[0] = playerSpawn.transform.position;
					xPlayerPos = randPlayerPos;
					
					
					for(int i = 1;i < 3;i++)
					{	
						
						while(randPlayerPos == xPlayerPos)
						{
							randPlayerPos = UnityEngine.Random.Range(0,totalPlayerPoints);
						}
						
						GameObject playerSpawnNew = (GameObject)spawnObjPlayer[randPlayerPos];
						playerPositionsArray[i] = playerSpawnNew.transform.position;
						xPlayerPos = randPlayerPos;
						
					}
					
				}
				
				else if(totalPlayerPoints == 4)
				{
					// Here four points give indices 0, 1 and 3, unlike the 0, 2, 3 pattern in the
					// single-player branches.
					playerPositionsArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjPlayer[1]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjPlayer[3]).transform.position;
				}
				else if(totalPlayerPoints == 3)
				{
					playerPositionsArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjPlayer[1]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjPlayer[2]).transform.position;
				}
				else if(totalPlayerPoints == 2)
				{
					playerPositionsArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjPlayer[1]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjPlayer[0]).transform.position;
				}
				else if(totalPlayerPoints == 1)
				{
					playerPositionsArray[0] = ((GameObject)spawnObjPlayer[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjPlayer[0]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjPlayer[0]).transform.position;
				}
				
			}
			else
			{
				// The client branch is chosen by totalPlayerPoints but draws indices below
				// totalEnemyPoints. The enemy list must hold as many entries as this branch reads.
				if(totalPlayerPoints >= 5)
				{
					int xPlayerPos = -1;
					// Client picks come from the enemy list, with the same no-immediate-repeat
					// rule as the server side.
					int randPlayerPos = UnityEngine.Random.Range(0,totalEnemyPoints);
					
					GameObject playerSpawn = (GameObject)spawnObjEnemy[randPlayerPos];
					playerPositionsArray[0] = playerSpawn.transform.position;
					xPlayerPos = randPlayerPos;
					
					
					for(int i = 1;i < 3;i++)
					{	
						
						while(randPlayerPos == xPlayerPos)
						{
							randPlayerPos = UnityEngine.Random.Range(0,totalEnemyPoints);
						}
						
						GameObject playerSpawnNew = (GameObject)spawnObjEnemy[randPlayerPos];
						playerPositionsArray[i] = playerSpawnNew.transform.position;
						xPlayerPos = randPlayerPos;
						
					}
					
				}
				
				else if(totalPlayerPoints == 4)
				{
					playerPositionsArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjEnemy[1]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjEnemy[3]).transform.position;
				}
				else if(totalPlayerPoints == 3)
				{
					playerPositionsArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjEnemy[1]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjEnemy[2]).transform.position;
				}
				else if(totalPlayerPoints == 2)
				{
					playerPositionsArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjEnemy[1]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjEnemy[0]).transform.position;
				}
				else if(totalPlayerPoints == 1)
				{
					playerPositionsArray[0] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[1] = ((GameObject)spawnObjEnemy[0]).transform.position;
					playerPositionsArray[2] = ((GameObject)spawnObjEnemy[0]).transform.position;
				}
			}
		}	
		
	}

	/// <summary>
	/// Builds a snapshot of progress under fixed key names in storedObj and hands it to
	/// saveProfile. PlayerPrefs reads of missing keys return 0, or an empty string for the name.
	/// Every key is therefore written even when its pref was never set.
	/// </summary>
	public void saveProfileForRestore()
	{
		// A missing "ProfileToSave" key reads as 0, which passes the non-negative check. Only a
		// stored negative value skips the snapshot.
		int chkProfile = PlayerPrefs.GetInt("ProfileToSave",0);
		
		if(chkProfile >= 0)
		{	
			// A new object replaces any earlier snapshot, so keys from a previous call do not
			// carry over into this one.
			storedObj = new Prime31.JsonObject();
			
			storedObj.Add("rank",achievements.levelNumber);			
			// Currency, XP, pills and thermal counts are read through ObscuredPrefs. The remaining
			// prefs below are read through plain PlayerPrefs.
			storedObj.Add("coins",ObscuredPrefs.GetInt("totalCoins"));
			storedObj.Add("xp",ObscuredPrefs.GetInt("totalXP"));
			storedObj.Add("cash",ObscuredPrefs.GetInt("totalCash"));
			storedObj.Add("pills",ObscuredPrefs.GetInt("totalPills"));
			storedObj.Add("thermal",ObscuredPrefs.GetInt("totalThermalOwned"));
			
			storedObj.Add("totalMatches",playerStats.GetTotalGamesPlayed());
			storedObj.Add("totalWins",playerStats.GetTotalWins());
			storedObj.Add("totalKills",playerStats.GetTotalKills());
			storedObj.Add("totalHeadShots",playerStats.GetTotalHeadShots());
			storedObj.Add("fastestKillTime", playerStats.GetFastestKillTime());
			
			storedObj.Add("gun1",PlayerPrefs.GetInt("GunsOwned0"));
			storedObj.Add("gun2",PlayerPrefs.GetInt("GunsOwned1"));
			storedObj.Add("gun3",PlayerPrefs.GetInt("GunsOwned2"));	
			storedObj.Add("gun4",PlayerPrefs.GetInt("GunsOwned3"));
			storedObj.Add("gun5",PlayerPrefs.GetInt("GunsOwned4"));
			
			storedObj.Add("currentEquippedGunId",PlayerPrefs.GetInt("currentEquippedGunId"));
			
			
			// The upgrade categories. The stored key and the pref key are the same string, built
			// from gun index, category and slot.
			string[] type = new string[5]{ 

				"Barrel", 
				
				"Scope", 
				
				"Bullet", 
				
				"Clip", 
				
				"Skin",
			};
			
			for(int j = 0; j < 5;j++)
			{
				for(int k = 0; k < type.Length;k++)
				{
					for(int s = 0; s < 12;s++)
					{
						// 5 guns × 5 categories × 12 slots gives 300 entries. Example: j = 2, k =
						// 1, s = 7 reads and stores "Gun2ScopeUpgrade7". The outer bound 5 is the
						// gun count and is separate from type.Length.
						storedObj.Add ("Gun"+j+type[k]+"Upgrade"+s, PlayerPrefs.GetInt("Gun"+j+type[k]+"Upgrade"+s));
					}
				}
			}
			
			// Writes three armor keys for each of NUM_HEALTH_UPGRADES indices, under the same
			// names as the prefs they come from.
			for(int i=0;i<NUM_HEALTH_UPGRADES;i++)
			{
				storedObj.Add("ArmorHeadUpgrade"+i,PlayerPrefs.GetInt("ArmorHeadUpgrade"+i));
				
				storedObj.Add("ArmorBodyUpgrade"+i,PlayerPrefs.GetInt("ArmorBodyUpgrade"+i));
				
				storedObj.Add("ArmorLimbsUpgrade"+i,PlayerPrefs.GetInt("ArmorLimbsUpgrade"+i));		
			}
			
			// For crouch and prone, the stored names differ from the pref names "crouchStanceOn"
			// and "proneStanceOn". Anything reading the snapshot sees the stored names.
			storedObj.Add("StanceStand",PlayerPrefs.GetInt("StanceStand"));
			storedObj.Add("StanceCrouch",PlayerPrefs.GetInt("crouchStanceOn"));
			storedObj.Add("StanceProne",PlayerPrefs.GetInt("proneStanceOn"));
			
			
			// Stores two counters for each of five indices, under their pref names.
			for(int i = 0; i < 5;i++)
			{
				storedObj.Add("numMatchesFovSS"+i,PlayerPrefs.GetInt("numMatchesFovSS"+i));
				storedObj.Add("numMatchesStabilitySS"+i,PlayerPrefs.GetInt("numMatchesStabilitySS"+i));
			}
			
			// Stores a done flag and a counter for each achievement in a tier, bounded by that
			// tier's total on the achievements object.
			for(int i = 0; i < achievements.TOTAL_ONE_STAR_ACHV; i++)
			{
				storedObj.Add("oneStarAchivementDone"+i,PlayerPrefs.GetInt("oneStarAchivementDone"+i));
				storedObj.Add("oneStarAchivementCounters"+i,PlayerPrefs.GetInt("oneStarAchivementCounters"+i));
			}
			
			for(int i = 0; i < achievements.TOTAL_TWO_STAR_ACHV; i++)
			{
				storedObj.Add("twoStarAchivementDone"+i,PlayerPrefs.GetInt("twoStarAchivementDone"+i));
				storedObj.Add("twoStarAchivementCounters"+i,PlayerPrefs.GetInt("twoStarAchivementCounters"+i));
			}
			
			for(int i = 0; i < achievements.TOTAL_THREE_STAR_ACHV; i++)
			{
				storedObj.Add("threeStarAchivementDone"+i,PlayerPrefs.GetInt("threeStarAchivementDone"+i));
				storedObj.Add("threeStarAchivementCounters"+i,PlayerPrefs.GetInt("threeStarAchivementCounters"+i));
			}
			
			storedObj.Add("achievedStars",PlayerPrefs.GetInt("achievedStars"));
			storedObj.Add("oneStarCurrentCounter",PlayerPrefs.GetInt("oneStarCurrentCounter"));
			storedObj.Add("twoStarCurrentCounter",PlayerPrefs.GetInt("twoStarCurrentCounter"));
			storedObj.Add("threeStarCurrentCounter",PlayerPrefs.GetInt("threeStarCurrentCounter"));
			
			storedObj.Add("buyRifleTutorialDone",PlayerPrefs.GetInt("buyRifleTutorialDone"));
			storedObj.Add("buyUpgradeTutorialDone",PlayerPrefs.GetInt("buyUpgradeTutorialDone"));
			storedObj.Add("tutorialOn",PlayerPrefs.GetInt("tutorialOn"));
			storedObj.Add("windDistancetutorialOn",PlayerPrefs.GetInt("windDistancetutorialOn"));
			storedObj.Add("scopeTutorialIsActivated",PlayerPrefs.GetInt("scopeTutorialIsActivated"));
			storedObj.Add("SubsTrigger",PlayerPrefs.GetInt("SubsTrigger"));
			
			
			// These come from fields on Main rather than from prefs, so they reflect the in-memory
			// counts at the time of the call.
			storedObj.Add("winCount",winCount);
			storedObj.Add("defeatCount",defeatCount);
			
			
			storedObj.Add("PlayerName",PlayerPrefs.GetString("PlayerName"));
			
			// Started last because StartCoroutine runs saveProfile's code up to its first yield
			// immediately, so storedObj must be complete before this call.
			StartCoroutine(saveProfile());
		}
	}
}
