/*
 * Picks the scope overlay texture for the equipped gun from its owned-scope flags and hands it to
 * the multiplayer script. It also drives the in-game top bar, the health-fill silhouettes, the hit
 * tooltips and the round-win skull icons. The public methods only set flags and timers:
 * triggerTopBar, showTopBar, triggerHitAreaStatus and the two reset methods. The private
 * updateSilhouttes reads those flags and advances its timers by Time.deltaTime on each call, then
 * calls updateSkulls while the top bar is showing. showTopBarTimer is shared by the top-bar state
 * and the shot-fired cleanup, so both depend on who last reset it.
 */
using I2.Loc;
using UnityEngine;
using ArabicSupport;
using P31RestKit;
using UnityEngine.UI;
public partial class InGameMenu : MonoBehaviour {
	
	/// <summary>
	/// Each gun branch scans its owned-scope slots from the highest group down and loads the first
	/// matching column of scopeArray, falling back to column 0. The row is the gun id itself, so an
	/// id outside 0..4 throws IndexOutOfRangeException. If the equipped id matches none of the five
	/// constants, no texture is loaded and SetQuadTex is not called.
	/// </summary>
	public void LoadCurrentScope(){
		if(Main.GetCurrentEquippedGunId() == Main.GUN_AP){
			// Rows are indexed by gun id and columns by scope tier, 0 being the default and 3 the
			// highest. Every branch builds the same table.
			string[,] scopeArray = new string[5,4]{
				{"Gun01Scope00Default","Gun01Scope01","Gun01Scope02","Gun01Scope03"},
				{"Gun02Scope00Default","Gun02Scope01","Gun02Scope02","Gun02Scope03"},
				{"Gun03Scope00Default","Gun03Scope01","Gun03Scope02","Gun03Scope03"},
				{"Gun04Scope00Default","Gun04Scope01","Gun04Scope02","Gun04Scope03"},
				{"Gun05Scope00Default","Gun05Scope01","Gun05Scope02","Gun05Scope03"},
			};
			
			// While showWindDistancetutorial is false and total wins are below 5, the generic
			// ScopeDefault texture is used whatever scopes are owned. For example, 4 wins gives
			// ScopeDefault and 5 wins goes to the owned-slot lookup.
			if(Main.showWindDistancetutorial==false && Main.playerStats.GetTotalWins() < 5){
				currentScopeTex = (Texture2D) Resources.Load("SCOPES/ScopeDefault");
			}else{
				// For GUN_AP, slots 0, 1 and 2 map one-to-one to columns 1, 2 and 3. Testing slot
				// 2 first makes the highest owned slot win, so owning slots 0 and 2 loads column
				// 3.
				if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,2]==1){
					currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),3]);
				}else{
					if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,1]==1){
						currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),2]);
					}else{
						if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,0]==1){
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),1]);
						}else{
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),0]);
						}
					}
				}
			}
			
			// Called only after currentScopeTex has been assigned in this branch.
			multiplayerScriptRef.SetQuadTex();
		}
		
		else if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX){
			string[,] scopeArray = new string[5,4]{
				{"Gun01Scope00Default","Gun01Scope01","Gun01Scope02","Gun01Scope03"},
				{"Gun02Scope00Default","Gun02Scope01","Gun02Scope02","Gun02Scope03"},
				{"Gun03Scope00Default","Gun03Scope01","Gun03Scope02","Gun03Scope03"},
				{"Gun04Scope00Default","Gun04Scope01","Gun04Scope02","Gun04Scope03"},
				{"Gun05Scope00Default","Gun05Scope01","Gun05Scope02","Gun05Scope03"},
			};
			
			if(Main.showWindDistancetutorial==false && Main.playerStats.GetTotalWins() < 5){
				currentScopeTex = (Texture2D) Resources.Load("SCOPES/ScopeDefault");
			}else{
				// GUN_SSX groups five slots: slot 4 gives column 3, slots 2–3 give column 2 and
				// slots 0–1 give column 1. For example, owning only slot 3 loads column 2.
				if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,4]==1){
					currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),3]);
				}else{
					if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,2]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,3]==1 ){
						currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),2]);
					}else{
						if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,0]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,1]==1){
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),1]);
						}else{
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),0]);
						}
					}
				}
			}
			
			multiplayerScriptRef.SetQuadTex();
		}
		
		else if(Main.GetCurrentEquippedGunId() == Main.GUN_MM){
			string[,] scopeArray = new string[5,4]{
				{"Gun01Scope00Default","Gun01Scope01","Gun01Scope02","Gun01Scope03"},
				{"Gun02Scope00Default","Gun02Scope01","Gun02Scope02","Gun02Scope03"},
				{"Gun03Scope00Default","Gun03Scope01","Gun03Scope02","Gun03Scope03"},
				{"Gun04Scope00Default","Gun04Scope01","Gun04Scope02","Gun04Scope03"},
				{"Gun05Scope00Default","Gun05Scope01","Gun05Scope02","Gun05Scope03"},
			};
			
			if(Main.showWindDistancetutorial==false && Main.playerStats.GetTotalWins() < 5){
				currentScopeTex = (Texture2D) Resources.Load("SCOPES/ScopeDefault");
			}else{
				// GUN_MM groups seven slots: 4–6 give column 3, 2–3 give column 2 and 0–1 give
				// column 1.
				if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,4]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,5]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,6]==1){
					currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),3]);
				}else{
					if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,2]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,3]==1){
						currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),2]);
					}else{
						if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,0]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,1]==1){
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),1]);
						}else{
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),0]);
						}
					}
				}
			}
			
			multiplayerScriptRef.SetQuadTex();
		}
		
		else if(Main.GetCurrentEquippedGunId() == Main.GUN_WM){
			string[,] scopeArray = new string[5,4]{
				{"Gun01Scope00Default","Gun01Scope01","Gun01Scope02","Gun01Scope03"},
				{"Gun02Scope00Default","Gun02Scope01","Gun02Scope02","Gun02Scope03"},
				{"Gun03Scope00Default","Gun03Scope01","Gun03Scope02","Gun03Scope03"},
				{"Gun04Scope00Default","Gun04Scope01","Gun04Scope02","Gun04Scope03"},
				{"Gun05Scope00Default","Gun05Scope01","Gun05Scope02","Gun05Scope03"},
			};
			
			if(Main.showWindDistancetutorial==false && Main.playerStats.GetTotalWins() < 5){
				currentScopeTex = (Texture2D) Resources.Load("SCOPES/ScopeDefault");
			}else{
				// GUN_WM groups nine slots in threes: 6–8 give column 3, 3–5 give column 2 and 0–2
				// give column 1.
				if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,6]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,7]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,8]==1){
					currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),3]);
				}else{
					if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,3]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,4]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,5]==1){
						currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),2]);
					}else{
						if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,0]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,1]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,2]==1){
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),1]);
						}else{
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),0]);
						}
					}
				}
			}
			
			multiplayerScriptRef.SetQuadTex();
		}
		else if(Main.GetCurrentEquippedGunId() == Main.GUN_T7){
			string[,] scopeArray = new string[5,4]{
				{"Gun01Scope00Default","Gun01Scope01","Gun01Scope02","Gun01Scope03"},
				{"Gun02Scope00Default","Gun02Scope01","Gun02Scope02","Gun02Scope03"},
				{"Gun03Scope00Default","Gun03Scope01","Gun03Scope02","Gun03Scope03"},
				{"Gun04Scope00Default","Gun04Scope01","Gun04Scope02","Gun04Scope03"},
				{"Gun05Scope00Default","Gun05Scope01","Gun05Scope02","Gun05Scope03"},
			};
			
			if(Main.showWindDistancetutorial==false && Main.playerStats.GetTotalWins() < 5){
				currentScopeTex = (Texture2D) Resources.Load("SCOPES/ScopeDefault");
			}else{
				// GUN_T7 groups twelve slots in fours: 8–11 give column 3, 4–7 give column 2 and
				// 0–3 give column 1.
				if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,8]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,9]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,10]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,11]==1){
					currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),3]);
				}else{
					if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,4]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,5]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,6]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,7]==1){
						currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),2]);
					}else{
						if(Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,2]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,3]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,0]==1 || Main.GunsOwnedData[Main.GetCurrentEquippedGunId(),Main.SCOPE,1]==1){
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),1]);
						}else{
							currentScopeTex = (Texture2D) Resources.Load("SCOPES/"+scopeArray[Main.GetCurrentEquippedGunId(),0]);
						}
					}
				}
			}
			
			multiplayerScriptRef.SetQuadTex();
		}
	}
	
	/// <summary>
	/// Restarts the shared timer and arms the shot-fired branch of updateSilhouttes. That branch
	/// hides the silhouettes, tooltips and hit area once the timer reaches 4 seconds.
	/// </summary>
	public void triggerTopBar(){
		showTopBarTimer = 0.0f;
		shotFireTrigger = true;
	}
	
	/// <summary>
	/// Returns every flag, timer and silhoutteState to idle and hides the silhouettes, tooltips,
	/// hit areas and top bar.
	/// </summary>
	public void resetSilhouttes(){
		shotFireTrigger = false;
		showTopBarStatus = false;
		showHitArea = false;
		hitAreaRevealStatus = false;
		
		showTopBarTimer = 0.0f;
		silhoutteState = 0;
		showHitAreaTimer = 0.0f;
		
		// The world position is set first and the local position last, so the bar ends at a zero
		// offset from its parent.
		ingametopbarPos = new Vector3(0,0,0);
		ingameTopBarObj.transform.position = new Vector3(0,0,0);
		ingameTopBarObj.transform.localPosition = ingametopbarPos;
		
		playerSilTooltipObj.SetActive(false);
		enemySilTooltipObj.SetActive(false);
		playerSlihouetteObj.SetActive(false);
		enemySlihouetteObj.SetActive(false);
		hideAllHitAreas();
		
		silhouttesObj.SetActive(false);
		ingameTopBarObj.SetActive(false);
		playerSlihouetteObj.SetActive(false);
		enemySlihouetteObj.SetActive(false);
	}
	
	/// <summary>
	/// Fills in the names and round label, then sets silhoutteState to 1 so updateSilhouttes shows
	/// the top bar for 3 seconds. showTopBarStatus makes the next update snap the bar to the top
	/// edge of the screen.
	/// </summary>
	public void showTopBar(){
		playerTopBarName.text = Main.playerName;
		enemyTopBarName.text = Main.opponentName;
		
		// Uses the localized Round term followed by the count; for example, a roundCount of 2
		// reads as the localized word plus " 2".
		topbarroundText.text =  ScriptLocalization.Round + " "+multiplayerScriptRef.roundCount;
		
		showTopBarStatus = true;
		showTopBarTimer = 0.0f;
		silhoutteState = 1;
	}
	
	public void setCamEndcutsceneStatus(bool _status){
		startCamCutsceneStatus = _status;
	}
	
	/// <summary>
	/// The reveal in updateSilhouttes also requires showHitArea to be true; this method sets only
	/// the other flag.
	/// </summary>
	public void triggerHitAreaStatus(){
		hitAreaRevealStatus = true;
	 }
	
	private void updateSilhouttes(){
		
		// A one-shot flag, consumed here. The world position is set after the local one, so the
		// bar sits at y = Screen.height.
		if(showTopBarStatus == true){
			showTopBarStatus = false;
			
			ingametopbarPos.y = 0;
			ingameTopBarObj.transform.localPosition = new Vector3(0,0,0);
			ingameTopBarObj.transform.position = new Vector3(0, Screen.height, 0.0f);
		}
		
		if(showHitArea == true && hitAreaRevealStatus == true){
			playerSlihouetteObj.SetActive(true);
			enemySlihouetteObj.SetActive(true);
			hitareaObj.SetActive(true);
			
			// The reveal waits until showHitAreaTimer reaches 0.5 seconds. This block never resets
			// that timer; only resetSilhouttes does, so a later reveal without that reset skips
			// the delay.
			if(showHitAreaTimer >= 0.5f){
				
				// The fill shows damage taken: 75 health out of 100 gives 1 − 0.75 = 0.25. A max
				// health of 0 yields a non-finite value under float division.
				pgrowToVal = 1.0f - ((float) Main.playerHealth/(float) Main.playerMaxHealth);
				egrowToVal = 1.0f - ((float) Main.opponentHealth/(float) Main.opponentMaxHealth);
				
				
				playerSilFill.fillAmount = pgrowToVal;
				enemySilFill.fillAmount = egrowToVal;
				
				// A whoGotHit of 1 shows the player's tooltip; any other value shows the enemy's.
				if(whoGotHit == 1){
					playerSilTooltipObj.SetActive(true);
					enemySilTooltipObj.SetActive(false);
					// Converts the fill back to remaining health: a fill of 0.25 gives 75, shown
					// as "75%" after F0 rounding. Zero or below is replaced by the localized Dead
					// text.
					float playerSilTooltipPercentage = 100.0f-(playerSilFill.fillAmount*100.0f);
					playerSilTooltipVal.text = string.Empty+playerSilTooltipPercentage.ToString("F0")+"%";
					if(playerSilTooltipPercentage <= 0.0f){
						playerSilTooltipVal.text = I2.Loc.ScriptLocalization.Dead;
					}
				}else{
					playerSilTooltipObj.SetActive(false);
					enemySilTooltipObj.SetActive(true);
					float enemySilTooltipPercentage = 100.0f-(enemySilFill.fillAmount*100.0f);
					enemySilTooltipVal.text = string.Empty+enemySilTooltipPercentage.ToString("F0")+"%";
					
					if(enemySilTooltipPercentage <= 0.0f){
						enemySilTooltipVal.text = I2.Loc.ScriptLocalization.Dead;
					}
				}
				
				// The scale-in effect is called on both tooltips, including the one just
				// deactivated.
				UIEffects.scaleElementFromZero(playerSilTooltipObj.gameObject,new Vector3(0,0,0),new Vector3(1,1,1),0.8f,0);
				UIEffects.scaleElementFromZero(enemySilTooltipObj.gameObject,new Vector3(0,0,0),new Vector3(1,1,1),0.8f,0);
				
				// Clearing both flags makes the reveal run once per trigger.
				showHitArea = false;
				hitAreaRevealStatus = false;
			}else{
				showHitAreaTimer+=Time.deltaTime;
			}
		}
		
		// State 0 is idle. The silhouette root stays active and the bar is parked above the screen
		// at 1.2 × Screen.height, e.g. 1296 for a 1080-pixel screen. ingametopbarPos.y is stored,
		// but the transform is positioned from Screen.height.
		if(silhoutteState == 0){
			silhouttesObj.SetActive(true);
			
			ingametopbarPos.y = 200;
			ingameTopBarObj.transform.localPosition = new Vector3(0,0,0);
			ingameTopBarObj.transform.position = new Vector3(0, Screen.height*1.2f, 0.0f);
				
				
		}else{
			// State 1 counts up to 3 seconds, then returns to idle. Until then the silhouette root
			// stays hidden, the top bar is shown and the skulls are refreshed on every call.
			if(showTopBarTimer >= 3.0f){
				silhoutteState = 0;
			}else{
				showTopBarTimer+=Time.deltaTime;
			}
			
			silhouttesObj.SetActive(false);
			ingameTopBarObj.SetActive(true);
			updateSkulls();
		}
		
		
		//after shot is fired
		if(shotFireTrigger == true){
			
			// The state branch uses the same timer, so while state 1 is below 3 seconds the timer
			// gains deltaTime twice per call. Both thresholds are therefore reached sooner in real
			// time.
			if(showTopBarTimer >= 4.0f){
				shotFireTrigger = false;
				playerSilTooltipObj.SetActive(false);
				enemySilTooltipObj.SetActive(false);
				playerSlihouetteObj.SetActive(false);
				enemySlihouetteObj.SetActive(false);
				silhouttesObj.SetActive(false);
				
				hitareaObj.SetActive(false);
			}else{
				showTopBarTimer+=Time.deltaTime;
			}
		}
	
	}
	
	/// <summary>
	/// Maps round-win counts 0, 1 and 2 to two skull icons. A particle is emitted at a skull only
	/// when activeSelf shows it was inactive before this call, so each fill bursts once. Counts
	/// above 2, or a negative player count, leave the icons unchanged.
	/// </summary>
	private void updateSkulls(){
		int playerEarnedswordCount = multiplayerScriptRef.GetWinRoundCount();
		
		if(playerEarnedswordCount == 0){
			playerSkullFill1.SetActive(false);
			playerSkullFill2.SetActive(false);
		}
		
		if(playerEarnedswordCount == 1){
			if(!playerSkullFill1.activeSelf){
				// x and y follow the skull icon while z is fixed at 40.
				skullPS.transform.position = new Vector3(playerSkullFill1.transform.position.x,playerSkullFill1.transform.position.y,40f);
				skullPS.Emit(1);
				skullPS.Play(true);
			}
			
			playerSkullFill1.SetActive(true);
			playerSkullFill2.SetActive(false);
		}
		
		if(playerEarnedswordCount == 2){
			if(!playerSkullFill2.activeSelf){
				skullPS.transform.position = new Vector3(playerSkullFill2.transform.position.x,playerSkullFill2.transform.position.y,40f);
				skullPS.Emit(1);
				skullPS.Play(true);
			}
			
			playerSkullFill1.SetActive(true);
			playerSkullFill2.SetActive(true);
		}
		
		int enemyEarnedSwordCount = multiplayerScriptRef.opponentWinRoundCount;
		
		// A negative enemy count clears both skulls, just as 0 does.
		if(enemyEarnedSwordCount < 0){
			enemySkullFill1.SetActive(false);
			enemySkullFill2.SetActive(false);
		}else{
			if(enemyEarnedSwordCount == 0){
					enemySkullFill1.SetActive(false);
					enemySkullFill2.SetActive(false);
			}
			
			if(enemyEarnedSwordCount == 1){
				if(!enemySkullFill1.activeSelf){
					skullPS.transform.position = new Vector3(enemySkullFill1.transform.position.x,enemySkullFill1.transform.position.y,40f);
					skullPS.Emit(1);
					skullPS.Play(true);
				}
				
				enemySkullFill1.SetActive(true);
				enemySkullFill2.SetActive(false);
			}
			
			if(enemyEarnedSwordCount == 2){
				if(!enemySkullFill2.activeSelf){
					skullPS.transform.position = new Vector3(enemySkullFill2.transform.position.x,enemySkullFill2.transform.position.y,40f);
					skullPS.Emit(1);
					skullPS.Play(true);
				}
				
				enemySkullFill1.SetActive(true);
				enemySkullFill2.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Syncs the fills to current health at once, without the 0.5-second delay or the tooltips, and
	/// hides the hit area and silhouettes. Unlike resetSilhouttes, it leaves the timers,
	/// silhoutteState and top bar untouched.
	/// </summary>
	public void resetSilhoutes(){
		pgrowToVal = 1.0f - ((float) Main.playerHealth/(float) Main.playerMaxHealth);
		egrowToVal = 1.0f - ((float) Main.opponentHealth/(float) Main.opponentMaxHealth);
		playerSilFill.fillAmount = pgrowToVal;
		enemySilFill.fillAmount = egrowToVal;
		hitAreaRevealStatus = false;
		hitareaObj.SetActive(false);
		playerSilTooltipObj.SetActive(false);
		enemySilTooltipObj.SetActive(false);
		playerSlihouetteObj.SetActive(false);
		enemySlihouetteObj.SetActive(false);
		silhouttesObj.SetActive(false);
	}
	
}
