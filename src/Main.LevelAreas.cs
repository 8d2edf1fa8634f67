/*
 * Chooses, for the given level id, one horizontal band of the map where players and enemies may
 * spawn and a matching pair of lock-plane X bounds, then gathers the spawn points lying inside
 * that band. Each level keeps flat tables of left,right pairs: in thirtythreeOn mode several bands
 * are stored and a sequence array picks one, otherwise a single pair is used. The pick rotates
 * across calls through a per-level counter kept in PlayerPrefs, or in multiplayer through
 * lockPlaneID, so the rotation persists between rounds and sessions. The caps set in the level
 * branches are read at the end to fill spawnObjPlayer and spawnObjEnemy.
 */
using UnityEngine;

public partial class Main : MonoBehaviour {
	
	// начальные ограничительные позиции
	private void Set3366Variations(int _lvlId){
		
		bool _key;
		// Each of the five counter keys is created when missing on every call, whatever _lvlId is,
		// so the key exists before any branch reads or increments it.
		_key = PlayerPrefs.HasKey("desertAreaSequenceCounter");
		if(!_key){PlayerPrefs.SetInt("desertAreaSequenceCounter" , 0);}
		if(_lvlId == DESERT_LEVEL){
			
			int[] _tempArr;
			int[] _tempArr1;
			int[] _tempIdsArr;// массив порядка вывода ареалов
			
			if(thirtythreeOn){
				
				if(oldLevelOn){
					// _tempArr holds spawn X bands and _tempArr1 lock-plane bounds; band k
					// occupies indexes 2k and 2k+1, so five bands fill ten ints.
					_tempArr = new int[]{90,130, 50,90, 10,50, -30,10, -90,-50};
					_tempArr1 = new int[]{20,220, -15,170, -48,132, -110,65, -200,10};
				}else{
					_tempArr = new int[]{70,130, 30,70, -10,30, -50,-10, -130,-50};
					_tempArr1 = new int[]{0,200, -35,150, -78,112, -130,55, -200,10};
				}
				
				// Fifteen steps over band numbers 0 to 4; the counter or lockPlaneID walks this
				// list, and the wrap above 14 below keeps both within its length.
				_tempIdsArr = new int[]{2,0, 4,3,1, 0,2, 4,1,3, 0,2, 1,3,4};
				
			}else if(sixtySixOn){
				_tempArr = new int[]{-40,55};
				_tempArr1 = new int[]{-130,170};
				_tempIdsArr = new int[]{2,0, 1,0,  2,1, 0,2, 1};
			}else{
				_tempArr = new int[]{-90,130};
				_tempArr1 = new int[]{-200,280};
				_tempIdsArr = new int[]{2,0, 1,0, 2,1, 0,2, 1};
			}
			
			// Outside thirtythreeOn there is only one pair, so _arrId is fixed at 0 and no
			// sequence lookup happens.
			if(!thirtythreeOn){
				_arrId = 0;
			}else{
				if(isSinglePlayer){
					// Worked example: counter 0 with oldLevelOn gives _tempIdsArr[0] = 2, so
					// _arrId = 4, the spawn band is 10..50 and the lock plane is -48..132.
					_arrId = _tempIdsArr[PlayerPrefs.GetInt("desertAreaSequenceCounter")]*2;
				}else{
					//если первый игрок имеет больше выигранных матчей тогда вывод по очереди1
					//если второй игрок имеет больше выигранных матчей тогда вывод по очереди2
					if(playerStartWinMatches>opponentTotalWins){
						_arrId = _tempIdsArr[lockPlaneID]*2;
					}else if(playerStartWinMatches == opponentTotalWins){
						if(playerServerStatus){
							_arrId = _tempIdsArr[PlayerPrefs.GetInt("desertAreaSequenceCounter")]*2;
						}else{
							_arrId = _tempIdsArr[lockPlaneID]*2;
						}
					}else{
						_arrId = _tempIdsArr[PlayerPrefs.GetInt("desertAreaSequenceCounter")]*2;
					}
					
				}
			}
			
			// areaIdForAngles receives the doubled offset (0, 2, 4 ...), an even pair offset
			// rather than the band number.
			areaIdForAngles = _arrId;
			
			// Player and enemy share one band; both caps act as exclusive bounds in the filters at
			// the end.
			_leftPlaXCap = _tempArr[_arrId];
			_rightPlaXCap = _tempArr[_arrId+1];
			
			_leftEneXCap = _tempArr[_arrId];
			_rightEneXCap = _tempArr[_arrId+1];
			
			// The counter advances only after it was read, so the next call takes the following
			// entry; tutorial rounds leave it untouched. It still advances in multiplayer and
			// outside thirtythreeOn.
			if(!tutorialOn && !buyRifleTutorialOn){
				PlayerPrefs.SetInt("desertAreaSequenceCounter" , PlayerPrefs.GetInt("desertAreaSequenceCounter")+1);
			}
			// After the fifteenth step the counter returns to 0, keeping reads inside the
			// fifteen-entry sequence.
			if(PlayerPrefs.GetInt("desertAreaSequenceCounter") > 14){
				PlayerPrefs.SetInt("desertAreaSequenceCounter" , 0);
			}
			// In multiplayer lockPlaneID advances every round on this level, whichever rotation
			// supplied the pick.
			if(!isSinglePlayer){
				lockPlaneID++;
				
				if(lockPlaneID > 14){
					lockPlaneID = 0;
				}
			}
			// The lock-plane pair uses the same offset as the spawn band, so each band has its own
			// bounds.
			lockPlaneLeftX = _tempArr1[_arrId];
			lockPlaneRightX = _tempArr1[_arrId+1];
		}
		
		_key = PlayerPrefs.HasKey("industryAreaSequenceCounter");
		if(!_key){PlayerPrefs.SetInt("industryAreaSequenceCounter" , 0);}
		if(_lvlId == INDUSTRY_LEVEL){
			
			int[] _tempArr;
			int[] _tempArr1;
			int[] _tempIdsArr;// массив порядка вывода ареалов
			
			if(thirtythreeOn){
				// Four bands in thirtythreeOn mode, so the sequence has twelve steps and both the
				// counter and lockPlaneID wrap above 11.
				_tempArr = new int[]{-118,-18, -50,20, 0,70, 18,118};
				_tempArr1 = new int[]{-75,105, -75,195, -25,215, 0,320};
				
				 _tempIdsArr = new int[]{2,3, 1,0, 1,0, 2,3, 0,2, 3,1};
			}else if(sixtySixOn){
				_tempArr = new int[]{-50,5};
				_tempArr1 = new int[]{-130,170};
				_tempIdsArr = new int[9];
			}else{
				_tempArr = new int[]{-101,56};
				_tempArr1 = new int[]{-170,250};
				_tempIdsArr = new int[9];
			}
			
			if(!thirtythreeOn){
				_arrId = 0;
			}else{
				if(isSinglePlayer){
					_arrId = _tempIdsArr[PlayerPrefs.GetInt("industryAreaSequenceCounter")]*2;
				}else{
					if(lockPlaneID > 11){
						lockPlaneID = 0;
					}
					//если первый игрок имеет больше выигранных матчей тогда вывод по очереди1
					//если второй игрок имеет больше выигранных матчей тогда вывод по очереди2
					if(playerStartWinMatches>opponentTotalWins){
						_arrId = _tempIdsArr[lockPlaneID]*2;
					}else if(playerStartWinMatches == opponentTotalWins){
						if(playerServerStatus){
							_arrId = _tempIdsArr[PlayerPrefs.GetInt("industryAreaSequenceCounter")]*2;
						}else{
							_arrId = _tempIdsArr[lockPlaneID]*2;
						}
					}else{
						_arrId = _tempIdsArr[PlayerPrefs.GetInt("industryAreaSequenceCounter")]*2;
					}
				}
			}
			
			areaIdForAngles = _arrId;
			
			_leftPlaXCap = _tempArr[_arrId];
			_rightPlaXCap = _tempArr[_arrId+1];
			
			_leftEneXCap = _tempArr[_arrId];
			_rightEneXCap = _tempArr[_arrId+1];
			
			if(!tutorialOn && !buyRifleTutorialOn){
				PlayerPrefs.SetInt("industryAreaSequenceCounter" , PlayerPrefs.GetInt("industryAreaSequenceCounter")+1);
			}
			// Twelve-step wrap: values 0..11 stay valid indexes into the industry sequence.
			if(PlayerPrefs.GetInt("industryAreaSequenceCounter") > 11){
				PlayerPrefs.SetInt("industryAreaSequenceCounter" , 0);
			}
			if(!isSinglePlayer){
				lockPlaneID++;
				
				// The wrap limit for lockPlaneID is tied to the current level's sequence length.
				// If the level changes between rounds, an index carried over from a 15-entry level
				// is wrapped before it is read above.
				if(lockPlaneID > 11){
					lockPlaneID = 0;
				}
			}
			lockPlaneLeftX = _tempArr1[_arrId];
			lockPlaneRightX = _tempArr1[_arrId+1];
		}
		
		_key = PlayerPrefs.HasKey("downtownAreaSequenceCounter");
		if(!_key){PlayerPrefs.SetInt("downtownAreaSequenceCounter" , 0);}
		if(_lvlId == DOWNTOWN_LEVEL){
			
			int[] _tempArr;
			int[] _tempArr1;
			int[] _tempIdsArr;// массив порядка вывода ареалов
			
			if(thirtythreeOn){
				// Downtown bands overlap (-40..0 with -10..30, and -10..30 with 0..66), so one
				// spawn point can fall inside two bands.
				_tempArr = new int[]{-131,-80, -80,-40, -40,0, -10,30, 0,66};
				_tempArr1 = new int[]{-225,31, -150,85, -90,135, -60,178, -12,188};
				
				// Fifteen steps over bands 0..4, matching the wrap above 14 below.
				_tempIdsArr = new int[]{2,1, 4,3, 0,1, 4,3, 0,2, 0,2, 3,1,4};
			}else if(sixtySixOn){
				_tempArr = new int[]{-70,15};
				_tempArr1 = new int[]{-150,150};
				_tempIdsArr = new int[]{2,0, 1,0,  2,1, 0,2, 1};
			}else{
				_tempArr = new int[]{-131,66};
				_tempArr1 = new int[]{-250,230};
				_tempIdsArr = new int[]{2,0, 1,0, 2,1, 0,2, 1};
			}
			
			if(!thirtythreeOn){
				_arrId = 0;
			}else{
				if(isSinglePlayer){
					_arrId = _tempIdsArr[PlayerPrefs.GetInt("downtownAreaSequenceCounter")]*2;
				}else{
					//если первый игрок имеет больше выигранных матчей тогда вывод по очереди1
					//если второй игрок имеет больше выигранных матчей тогда вывод по очереди2
					if(playerStartWinMatches>opponentTotalWins){
						_arrId = _tempIdsArr[lockPlaneID]*2;
					}else if(playerStartWinMatches == opponentTotalWins){
						if(playerServerStatus){
							_arrId = _tempIdsArr[PlayerPrefs.GetInt("downtownAreaSequenceCounter")]*2;
						}else{
							_arrId = _tempIdsArr[lockPlaneID]*2;
						}
					}else{
						_arrId = _tempIdsArr[PlayerPrefs.GetInt("downtownAreaSequenceCounter")]*2;
					}
				}
			}
			
			areaIdForAngles = _arrId;
			
			_leftPlaXCap = _tempArr[_arrId];
			_rightPlaXCap = _tempArr[_arrId+1];
			
			_leftEneXCap = _tempArr[_arrId];
			_rightEneXCap = _tempArr[_arrId+1];
			
			if(!tutorialOn && !buyRifleTutorialOn){
				PlayerPrefs.SetInt("downtownAreaSequenceCounter" , PlayerPrefs.GetInt("downtownAreaSequenceCounter")+1);
			}
			// Fifteen-step wrap for the downtown counter, as in the desert branch.
			if(PlayerPrefs.GetInt("downtownAreaSequenceCounter") > 14){
				PlayerPrefs.SetInt("downtownAreaSequenceCounter" , 0);
			}
			if(!isSinglePlayer){
				lockPlaneID++;
				
				if(lockPlaneID > 14){
					lockPlaneID = 0;
				}
			}
			lockPlaneLeftX = _tempArr1[_arrId];
			lockPlaneRightX = _tempArr1[_arrId+1];
		}
		
		_key = PlayerPrefs.HasKey("ruinsAreaSequenceCounter");
		if(!_key){PlayerPrefs.SetInt("ruinsAreaSequenceCounter" , 0);}
		if(_lvlId == RUINS_LEVEL){
			int[] _tempArr;
			int[] _tempArr1;
			int[] _tempIdsArr;// массив порядка вывода ареалов
			
			if(thirtythreeOn){
				// Ruins bands overlap as well, for example -106..-30 and -50..20.
				_tempArr = new int[]{-106,-30, -50,20, 0,60, 20,107};
				_tempArr1 = new int[]{-178,85, -110,130, -100,170, -80,260};
				
				// The same twelve-step sequence is declared for all three modes, but it is read
				// only when thirtythreeOn holds.
				_tempIdsArr = new int[]{2,1, 3,0, 1,3, 0,2, 0,2, 1,3};
			}else if(sixtySixOn){
				_tempArr = new int[]{-50,20};
				_tempArr1 = new int[]{-110,150};
				_tempIdsArr = new int[]{2,1, 3,0, 1,3, 0,2, 0,2, 1,3};
			}else{
				_tempArr = new int[]{-105,70};
				_tempArr1 = new int[]{-200,225};
				_tempIdsArr = new int[]{2,1, 3,0, 1,3, 0,2, 0,2, 1,3};
			}
			
			
			if(!thirtythreeOn){
				_arrId = 0;
			}else{
				if(isSinglePlayer){
					_arrId = _tempIdsArr[PlayerPrefs.GetInt("ruinsAreaSequenceCounter")]*2;
				}else{
					// Same clamp as the industry branch: lockPlaneID may still hold 12..14 from a
					// fifteen-entry level.
					if(lockPlaneID > 11){
						lockPlaneID = 0;
					}
					//если первый игрок имеет больше выигранных матчей тогда вывод по очереди1
					//если второй игрок имеет больше выигранных матчей тогда вывод по очереди2
					if(playerStartWinMatches>opponentTotalWins){
						_arrId = _tempIdsArr[lockPlaneID]*2;
					}else if(playerStartWinMatches == opponentTotalWins){
						if(playerServerStatus){
							_arrId = _tempIdsArr[PlayerPrefs.GetInt("ruinsAreaSequenceCounter")]*2;
						}else{
							_arrId = _tempIdsArr[lockPlaneID]*2;
						}
					}else{
						_arrId = _tempIdsArr[PlayerPrefs.GetInt("ruinsAreaSequenceCounter")]*2;
					}
				}
			}
			
			areaIdForAngles = _arrId;
			
			_leftPlaXCap = _tempArr[_arrId];
			_rightPlaXCap = _tempArr[_arrId+1];
			
			_leftEneXCap = _tempArr[_arrId];
			_rightEneXCap = _tempArr[_arrId+1];
			
			if(!tutorialOn && !buyRifleTutorialOn){
				PlayerPrefs.SetInt("ruinsAreaSequenceCounter" , PlayerPrefs.GetInt("ruinsAreaSequenceCounter")+1);
			}
			if(PlayerPrefs.GetInt("ruinsAreaSequenceCounter") > 11){
				PlayerPrefs.SetInt("ruinsAreaSequenceCounter" , 0);
			}
			if(!isSinglePlayer){
				lockPlaneID++;
				
				if(lockPlaneID > 11){
					lockPlaneID = 0;
				}
			}
			
			// The lock plane is updated only when neither bound is -1; otherwise lockPlaneLeftX
			// and lockPlaneRightX keep the values they already had.
			if(_tempArr1[_arrId] != -1 && _tempArr1[_arrId+1] != -1){
				lockPlaneLeftX = _tempArr1[_arrId];
				lockPlaneRightX = _tempArr1[_arrId+1];
			}
		}
		
		_key = PlayerPrefs.HasKey("snowAreaSequenceCounter");
		if(!_key){PlayerPrefs.SetInt("snowAreaSequenceCounter" , 0);}
		if(_lvlId == SNOW_LEVEL){
			int[] _tempArr;
			int[] _tempArr1;
			int[] _tempIdsArr;// массив порядка вывода ареалов
			
			if(thirtythreeOn){
				_tempArr = new int[]{-106,-60, -60,-20, -20,20, 20,65, 65,114};
				// Snow lock-plane pairs are much wider than their spawn bands: band 0 spawns
				// within -106..-60 while its lock plane spans -490..90.
				_tempArr1 = new int[]{-490,90, -164,115, -30,180, 6,285, 70,430}; 
				
				_tempIdsArr = new int[]{2,3, 1,0, 4,3, 1,4, 0,2, 4,0, 2,3,1};
			}else if(sixtySixOn){
				_tempArr = new int[]{-20,50};
				_tempArr1 = new int[]{-52,280};
				_tempIdsArr = new int[]{2,3, 1,0, 4,3, 1,4, 0,2, 4,0, 2,3,1};
			}else{
				_tempArr = new int[]{-106,114};
				_tempArr1 = new int[]{-377,400}; 
				_tempIdsArr = new int[]{2,3, 1,0, 4,3, 1,4, 0,2, 4,0, 2,3,1};
			}
			
			
			if(!thirtythreeOn){
				_arrId = 0;
			}else{
				if(isSinglePlayer){
					_arrId = _tempIdsArr[PlayerPrefs.GetInt("snowAreaSequenceCounter")]*2;
				}else{
					//если первый игрок имеет больше выигранных матчей тогда вывод по очереди1
					//если второй игрок имеет больше выигранных матчей тогда вывод по очереди2
					if(playerStartWinMatches>opponentTotalWins){
						_arrId = _tempIdsArr[lockPlaneID]*2;
					}else if(playerStartWinMatches == opponentTotalWins){
						if(playerServerStatus){
							_arrId = _tempIdsArr[PlayerPrefs.GetInt("snowAreaSequenceCounter")]*2;
						}else{
							_arrId = _tempIdsArr[lockPlaneID]*2;
						}
					}else{
						_arrId = _tempIdsArr[PlayerPrefs.GetInt("snowAreaSequenceCounter")]*2;
					}
				}
			}
			
			areaIdForAngles = _arrId;
			
			_leftPlaXCap = _tempArr[_arrId];
			_rightPlaXCap = _tempArr[_arrId+1];
			
			_leftEneXCap = _tempArr[_arrId];
			_rightEneXCap = _tempArr[_arrId+1];
			
			if(!tutorialOn && !buyRifleTutorialOn){
				PlayerPrefs.SetInt("snowAreaSequenceCounter" , PlayerPrefs.GetInt("snowAreaSequenceCounter")+1);
			}
			// Fifteen-step wrap for the snow counter, matching the sequence length.
			if(PlayerPrefs.GetInt("snowAreaSequenceCounter") > 14){
				PlayerPrefs.SetInt("snowAreaSequenceCounter" , 0);
			}
			if(!isSinglePlayer){
				lockPlaneID++;
				
				if(lockPlaneID > 14){
					lockPlaneID = 0;
				}
			}
			lockPlaneLeftX = _tempArr1[_arrId];
			lockPlaneRightX = _tempArr1[_arrId+1];
		}
		
		// Only points strictly between the caps are kept: with caps 10 and 50, a point at x = 50
		// is left out. Matches are appended, so the lists and totals grow on top of whatever they
		// held before this call; if _lvlId matched none of the five levels, the caps keep whatever
		// values they already had.
		foreach(GameObject _obj in spawnObjAllPointsPlayer){
			if(_obj.transform.position.x>_leftPlaXCap){
				if(_obj.transform.position.x<_rightPlaXCap){
					spawnObjPlayer.Add(_obj);	
					totalPlayerPoints ++;
				}
			}
		}
		
		// Enemy points are filtered against the same band, since the enemy caps were set equal to
		// the player caps.
		foreach(GameObject _obj in spawnObjAllPointsEnemy){
			if(_obj.transform.position.x>_leftEneXCap){
				if(_obj.transform.position.x<_rightEneXCap){
					spawnObjEnemy.Add(_obj);
					totalEnemyPoints ++;
				}
			}
		}
	}
	
	private void Assign_PlayerEnemyPosRot(int _id){
	}
}
