/*
 * Turns the player's wind and distance offsets into aim points, fires shots from the fire button,
 * places scope guide visuals and fades a hit indicator. CalculateScopeWindOffset moves marker
 * quads to shootXValWind and shootYVal, stores the world position of the quad matching each offset
 * in multiplayerScriptRef, and derives newScopeX and newScopeY. FireButtonUpdateAndDraw consumes a
 * pending click, starts the fire-rate cooldown, plays the equipped gun's sound and stores a bullet
 * ray built from the aim points last stored. DrawGunScopeLines uses the same shootXValWind and
 * shootYVal, and showFireFeedback shares firefeedbackTimer with the fire handler.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class InGameMenu :  MonoBehaviour {
	
	/// <summary>
	/// Chooses guide visuals from the equipped gun and its owned scope slots in Main.GunsOwnedData.
	/// The blocks below are not exclusive and run in order, so a later one overrides an earlier
	/// one: with GUN_WM and slot 6 owned the lines are shown, but if showWindText is also true the
	/// next block hides them again.
	/// </summary>
	private void DrawGunScopeLines()
	{	   
		Vector3 scopePoint = new Vector3(0,0,0) ;
		Vector3 binoPoint = new Vector3(0,0,0) ;
		scopePoint	=Camera.main.WorldToScreenPoint(multiplayerScriptRef.windOffsetScopePos);
		binoPoint   = Camera.main.WorldToScreenPoint(multiplayerScriptRef.distanceOffsetScopePos);
		bool WMcheck=false;
		bool T7Check=false;
		bool WALLACEcheck=false;
		bool GARANDcheck=false;
		// One of slots 6, 7 or 8 is enough, and the stored value must be exactly 1.
		if(Main.GetCurrentEquippedGunId()==Main.GUN_WM)
		{
			if(Main.GunsOwnedData[Main.GUN_WM,Main.SCOPE,6]==1||
			   Main.GunsOwnedData[Main.GUN_WM,Main.SCOPE,7]==1||
			   Main.GunsOwnedData[Main.GUN_WM,Main.SCOPE,8]==1)
			{
				WMcheck=true;
			}
		}
		// T7 slot groups are tested from the highest down, so only the first match counts: slots
		// 8-11 set T7Check, 4-7 set WALLACEcheck, 0-3 set no flag, and owning none of 0-11 sets
		// GARANDcheck.
		if(Main.GetCurrentEquippedGunId()==Main.GUN_T7)
		{
			if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,8]==1||
			   Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,9]==1||
			   Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,10]==1||
			   Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,11]==1)
			{
				T7Check=true;
				scopePoint.x=0;
				binoPoint.y=0;
			}
			else if( Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,4]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,5]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,6]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,7]==1)
			{
				binoPoint.y=0;
				WALLACEcheck=true;
			}
			else if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,0]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,1]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,2]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,3]==1)
			{
				binoPoint.y=0;
			}
			else
			{
				GARANDcheck=true;
			}
		}
		// The horizontal line takes y = shootYVal and the vertical line x = shootXValWind, each
		// keeping its other axes; the crosshair takes x from the vertical line and y from the
		// horizontal one, so shootXValWind 12 and shootYVal -30 place it at (12, -30).
		if(WMcheck==true)
		{
			windTutorialVerticalLine.SetActive(true);
			windTutorialHorizontalLine.SetActive(true);
			windTutorialHorizontalLine.transform.localPosition = new Vector3(
				windTutorialHorizontalLine.transform.localPosition.x,shootYVal, windTutorialHorizontalLine.transform.localPosition.z);
			windTutorialVerticalLine.transform.localPosition = new Vector3(shootXValWind, windTutorialVerticalLine.transform.localPosition.y
			                                                               , windTutorialHorizontalLine.transform.localPosition.z);
			windTutorialCrossHair.transform.localPosition = new Vector3(windTutorialVerticalLine.transform.localPosition.x,
			                                                            windTutorialHorizontalLine.transform.localPosition.y, 
			                                                            windTutorialCrossHair.transform.localPosition.z);
		}
		// Applies for a T7 with no scope slot owned, or for any gun while either text flag is set.
		// The lines are hidden but still repositioned, so windTutorialCrossHair lands at
		// (shootXValWind, shootYVal) and is shown alone.
		if(GARANDcheck == true || showWindText || showDistText )
		{
			windTutorialVerticalLine.SetActive(false);
			windTutorialHorizontalLine.SetActive(false);
			
			windTutorialHorizontalLine.transform.localPosition = new Vector3(
				windTutorialHorizontalLine.transform.localPosition.x,shootYVal, windTutorialHorizontalLine.transform.localPosition.z);
			windTutorialVerticalLine.transform.localPosition = new Vector3(shootXValWind, windTutorialVerticalLine.transform.localPosition.y
			                                                               , windTutorialHorizontalLine.transform.localPosition.z);
			windTutorialCrossHair.transform.localPosition = new Vector3(windTutorialVerticalLine.transform.localPosition.x,
			                                                            windTutorialHorizontalLine.transform.localPosition.y, 
			                                                            windTutorialCrossHair.transform.localPosition.z);
			windTutorialCrossHair.SetActive(true);
		}
		// For T7 slots 4-7 the regular crosshair is hidden and the white one follows only the wind
		// column: x = shootXValWind, y pinned to 0.
		if (WALLACEcheck == true)
		{
			windTutorialVerticalLine.SetActive(false);
			windTutorialHorizontalLine.SetActive(false);
			windTutorialCrossHair.SetActive(false);
			windTutorialHorizontalLine.transform.localPosition = new Vector3(
				windTutorialHorizontalLine.transform.localPosition.x,shootYVal, windTutorialHorizontalLine.transform.localPosition.z);
			windTutorialVerticalLine.transform.localPosition = new Vector3(shootXValWind, windTutorialVerticalLine.transform.localPosition.y
			                                                               , windTutorialHorizontalLine.transform.localPosition.z);
			windTutorialCrossHairWhite.transform.localPosition = new Vector3(windTutorialVerticalLine.transform.localPosition.x,
			                                                                 0, 
			                                                                 windTutorialCrossHair.transform.localPosition.z);
			windTutorialCrossHairWhite.SetActive(true);
		}
		// Runs last for T7 slots 8-11, fixing the white crosshair at the local origin whatever the
		// wind and shoot values are.
		if(T7Check==true)
		{
			windTutorialVerticalLine.SetActive(false);
			windTutorialHorizontalLine.SetActive(false);
			windTutorialCrossHair.SetActive(false);
			windTutorialCrossHairWhite.transform.localPosition = new Vector3(0,
			                                                                 0,
				windTutorialCrossHairWhite.transform.localPosition.z);

			windTutorialCrossHairWhite.SetActive(true);
		}
	}
	
	/// <summary>
	/// Handles one frame of fire input. While showFireFeedback is true the only work is advancing
	/// its timer, so a new click waits until the flag clears. The editor and device branches run
	/// the same shot sequence.
	/// </summary>
	private void FireButtonUpdateAndDraw()
	{	 
		// The flag clears once the accumulated time passes 0.1 seconds; with 0.03-second frames
		// that happens on the fourth call (0.12).
		if(multiplayerScriptRef.showFireFeedback)
		{
			multiplayerScriptRef.showFireFeedbackTimer += Time.deltaTime;
			if(multiplayerScriptRef.showFireFeedbackTimer > 0.1f)
			{
				multiplayerScriptRef.showFireFeedback = false;
				multiplayerScriptRef.showFireFeedbackTimer = 0f;
			}
		}
		else if(Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform==RuntimePlatform.WindowsEditor)
		{
			// Nothing fires while fromBinoToScope is true or the fire-rate cooldown is running;
			// _fireButtonClicked then stays set and is honoured once both allow it.
			if(fromBinoToScope == false)
			{
				if(Main.fireRateIsOn == false && _fireButtonClicked==true)
				{
					
					// The click is consumed before the capacity check, so a click with gunCapacity
					// 0 or less produces nothing and is not retried.
					noDoubleShot = true;
					_fireButtonClicked = false;
					if(multiplayerScriptRef.gunCapacity > 0)
					{
						// The cooldown is loaded with the equipped gun's rate from GetFireRate and
						// blocks further shots until fireRateIsOn is cleared.
						Main.fireRateIsOn = true;
						Main.fireRateCounter = mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId());
						Main.steadyPillTimeCounter = -1.0f;
						// While GetCameraGunJerkAfterShoot or scopeAnimAfterFire is true, sound,
						// feedback and ray are skipped, yet the cooldown above has already
						// started.
						if(multiplayerScriptRef.GetCameraGunJerkAfterShoot() == false && multiplayerScriptRef.scopeAnimAfterFire==false)
						{
							// Each gun id plays its own AudioSource, moved one unit below the
							// camera first; an id matching none of the five plays nothing.
							if(Main.GetCurrentEquippedGunId()==Main.GUN_T7)
							{
								multiplayerScriptRef.sound_gun5_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun5_bullet.Play();
							}
							if(Main.GetCurrentEquippedGunId()==Main.GUN_WM)
							{
								multiplayerScriptRef.sound_gun4_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun4_bullet.Play();
							}
							if(Main.GetCurrentEquippedGunId()==Main.GUN_MM)
							{
								multiplayerScriptRef.sound_gun3_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun3_bullet.Play();
							}
							if(Main.GetCurrentEquippedGunId()==Main.GUN_SSX)
							{
								multiplayerScriptRef.sound_gun2_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun2_bullet.Play();
							}
							if(Main.GetCurrentEquippedGunId()==Main.GUN_AP)
							{
								multiplayerScriptRef.sound_gun1_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun1_bullet.Play();
							}
							// Zeroing firefeedbackTimer here also restarts the timing in
							// showFireFeedback if a hit indicator is running.
							firefeedbackTimer = 0f;
							multiplayerScriptRef.showFireFeedback = true;
							Vector3 scopePoint = new Vector3(0,0,0) ;
							Vector3 binoPoint = new Vector3(0,0,0) ;
							// In the fire-button and pill tutorial steps both aim components come
							// from _quadPt0, ignoring the offsets; otherwise x comes from the wind
							// point and y from the distance point.
							if(tutorialId == TUT_FIRE_BUTTON || tutorialId == TUT_USE_PILL)
							{
								scopePoint	=Camera.main.WorldToScreenPoint(_quadPt0.transform.position);
								binoPoint   = Camera.main.WorldToScreenPoint(_quadPt0.transform.position);
							}
							else{
								scopePoint 	= Camera.main.WorldToScreenPoint(multiplayerScriptRef.windOffsetScopePos);
								binoPoint   = Camera.main.WorldToScreenPoint(multiplayerScriptRef.distanceOffsetScopePos);
							}
							// T7 scope groups replace parts of the aim with the screen centre,
							// using integer division: on 1920×1080, slots 8-11 give (960, 540),
							// while slots 0-7 keep the wind x and set y to 540.
							if(Main.GetCurrentEquippedGunId()==Main.GUN_T7)
							{
								if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,8]==1
								   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,9]==1
								   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,10]==1
								   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,11]==1)
								{
									
									scopePoint.x = Screen.width/2;
									binoPoint.y = Screen.height/2;
								}
								else if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,4]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,5]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,6]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,7]==1)
								{
									binoPoint.y = Screen.height/2;
								}
								else if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,0]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,1]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,2]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,3]==1)
								{
									binoPoint.y = Screen.height/2;
								}
							}
							// The ray combines the wind point's x with the distance point's y, so
							// each offset moves the shot along one screen axis only;
							// fireButtonClicked then flags the stored ray for
							// multiplayerScriptRef.
							multiplayerScriptRef.storedBulletRay = Camera.main.ScreenPointToRay(new Vector3(scopePoint.x, binoPoint.y, 0f));
							multiplayerScriptRef.fireButtonClicked = true;
							Main.cameraBugTestPos = Camera.main.transform.position;
							Main.cameraBugTestRot = Camera.main.transform.rotation;
						}
					}
				}
			}
		}
		else{
			
			if(fromBinoToScope == false)
			{
				if(Main.fireRateIsOn == false && _fireButtonClicked==true)
				{
					
					noDoubleShot = true;
					_fireButtonClicked = false;
					if(multiplayerScriptRef.gunCapacity > 0)
					{
						Main.steadyPillTimeCounter = -1.0f;
						Main.fireRateIsOn = true;
						Main.fireRateCounter = mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId());
						if(multiplayerScriptRef.GetCameraGunJerkAfterShoot() == false && multiplayerScriptRef.scopeAnimAfterFire==false)
						{
							if(Main.GetCurrentEquippedGunId()==Main.GUN_T7)
							{
								multiplayerScriptRef.sound_gun5_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun5_bullet.Play();
							}
							
							if(Main.GetCurrentEquippedGunId()==Main.GUN_WM)
							{
								multiplayerScriptRef.sound_gun4_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun4_bullet.Play();
							}
							if(Main.GetCurrentEquippedGunId()==Main.GUN_MM)
							{
								multiplayerScriptRef.sound_gun3_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun3_bullet.Play();
							}
							if(Main.GetCurrentEquippedGunId()==Main.GUN_SSX)
							{
								multiplayerScriptRef.sound_gun2_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun2_bullet.Play();
							}
							if(Main.GetCurrentEquippedGunId()==Main.GUN_AP)
							{
								multiplayerScriptRef.sound_gun1_bullet.transform.position = new Vector3(Camera.main.transform.position.x,
								                                                                        Camera.main.transform.position.y - 1f,
								                                                                        Camera.main.transform.position.z);
								multiplayerScriptRef.sound_gun1_bullet.Play();
							}
							firefeedbackTimer = 0f;
							multiplayerScriptRef.showFireFeedback = true;
							Vector3 scopePoint = new Vector3(0,0,0) ;
							Vector3 binoPoint = new Vector3(0,0,0) ;
							if(tutorialId == TUT_FIRE_BUTTON || tutorialId == TUT_USE_PILL)
							{
								scopePoint	=Camera.main.WorldToScreenPoint(_quadPt0.transform.position);
								binoPoint   = Camera.main.WorldToScreenPoint(_quadPt0.transform.position);
							}
							else{
								scopePoint 	= Camera.main.WorldToScreenPoint(multiplayerScriptRef.windOffsetScopePos);
								binoPoint   = Camera.main.WorldToScreenPoint(multiplayerScriptRef.distanceOffsetScopePos);
							}
							if(Main.GetCurrentEquippedGunId()==Main.GUN_T7)
							{
								if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,8]==1
								   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,9]==1
								   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,10]==1
								   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,11]==1)
								{
									
									scopePoint.x = Screen.width/2;
									binoPoint.y = Screen.height/2;
								}
								else if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,4]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,5]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,6]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,7]==1)
								{
									binoPoint.y = Screen.height/2;
									
								}
								else if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,0]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,1]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,2]==1
								        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,3]==1)
								{
									binoPoint.y = Screen.height/2;
								}
							}
							Main.cameraBugTestPos = Camera.main.transform.position;
							Main.cameraBugTestRot = Camera.main.transform.rotation;
							multiplayerScriptRef.storedBulletRay = Camera.main.ScreenPointToRay(new Vector3(scopePoint.x, binoPoint.y, 0f));
							multiplayerScriptRef.fireButtonClicked = true;
							// Only the non-editor branch sets shootSplashValue to 1; editor shots
							// leave it unchanged.
							shootSplashValue = 1f;
						}
					}
				}
			}
		}
	}

	void DrawWindDistanceTutorial()
	{
	}

	void DrawWindDistance()
	{
	}
	/// <summary>
	/// Drives hitTexAlpha for about 1.2 seconds per hit. A pending Main.showBloodForPlayer is
	/// always consumed, but restarts the timer only when no indicator is running, so hits during
	/// one indicator do not extend it.
	/// </summary>
	void showFireFeedback()
	{
		if(Main.showBloodForPlayer == true)
		{
			Main.showBloodForPlayer = false;
			if(Main.showFireHitStatus == false)
			{
				Main.showFireHitStatus = true;
				firefeedbackTimer = 0f;
			}
		}
		if(Main.showFireHitStatus == true)
		{
			// Alpha rises by deltaTime below 0.5 s, holds between 0.5 and 0.75 s, then falls by
			// deltaTime; starting from 0 it is about 0.5 at 0.5 s and about 0.05 at 1.2 s, when it
			// is forced to 0 and the indicator ends.
			firefeedbackTimer+=Time.deltaTime;
			if(firefeedbackTimer < 0.5f)
			{
				if(hitTexAlpha >= 1f)
				{
					hitTexAlpha = 1f;
				}
				else
				{
					hitTexAlpha += Time.deltaTime;
				}
			}
			else if(firefeedbackTimer >= 0.75f)
			{
				if(hitTexAlpha <= 0f)
				{
					hitTexAlpha = 0f;
				}
				else
				{
					hitTexAlpha -= Time.deltaTime;
				}
			}

			if(firefeedbackTimer > 1.2f)
			{
				Main.showFireHitStatus = false;
				hitTexAlpha = 0f;
			}

		}
	}

	void DisplayBloodWhenPlayerIsHit()
	{
	}

	/// <summary>
	/// Resolves the current wind and distance offsets to world aim points and scope overlay
	/// coordinates. Quads are moved in local space first, then the world position of the matching
	/// one is read, so it already reflects this call's moves.
	/// </summary>
	void CalculateScopeWindOffset()
	{
		// Every wind marker, _quadPt0 included, takes x = shootXValWind and keeps its own local y
		// and z.
		_quadPt5.transform.localPosition = new Vector3(shootXValWind,_quadPt5.transform.localPosition.y,
			_quadPt5.transform.localPosition.z);
		_quadPt10.transform.localPosition = new Vector3(shootXValWind,_quadPt10.transform.localPosition.y,
			_quadPt10.transform.localPosition.z);
		_quadPt15.transform.localPosition = new Vector3(shootXValWind,_quadPt15.transform.localPosition.y,
			_quadPt15.transform.localPosition.z);
		_quadPt20.transform.localPosition = new Vector3(shootXValWind,_quadPt20.transform.localPosition.y,
			_quadPt20.transform.localPosition.z);
		_quadPt_5.transform.localPosition = new Vector3(shootXValWind,_quadPt_5.transform.localPosition.y,
			_quadPt_5.transform.localPosition.z);
		_quadPt_10.transform.localPosition = new Vector3(shootXValWind,_quadPt_10.transform.localPosition.y,
			_quadPt_10.transform.localPosition.z);
		_quadPt_15.transform.localPosition = new Vector3(shootXValWind,_quadPt_15.transform.localPosition.y,
			_quadPt_15.transform.localPosition.z);
		_quadPt_20.transform.localPosition = new Vector3(shootXValWind,_quadPt_20.transform.localPosition.y,
			_quadPt_20.transform.localPosition.z);
		_quadPt0.transform.localPosition = new Vector3(shootXValWind,_quadPt0.transform.localPosition.y,
			_quadPt0.transform.localPosition.z);

		// Only ±5, ±10, ±15 and ±20 have their own quad; 0 or any other value, such as 7, uses
		// _quadPt0, whose y is not yet set to shootYVal in this call. The fire ray reads only the
		// x of this point.
		if(multiplayerScriptRef.GetWindOffset() == 5)
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt5.transform.position;
		}else if(multiplayerScriptRef.GetWindOffset() == 10)
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt10.transform.position;
		}else if(multiplayerScriptRef.GetWindOffset() == 15)
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt15.transform.position;
		}else if(multiplayerScriptRef.GetWindOffset() == 20)
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt20.transform.position;
		}else if(multiplayerScriptRef.GetWindOffset() == -5)
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt_5.transform.position;
		}
		else if(multiplayerScriptRef.GetWindOffset() == -10)
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt_10.transform.position;
		}
		else if(multiplayerScriptRef.GetWindOffset() == -15)
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt_15.transform.position;
		}
		else if(multiplayerScriptRef.GetWindOffset() == -20)
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt_20.transform.position;
		}
		else
		{
			multiplayerScriptRef.windOffsetScopePos = _quadPt0.transform.position;
		}

		// Distance markers take y = shootYVal and keep their x; _quadPt300 is not moved in this
		// method.
		_quadPt200.transform.localPosition = new Vector3(_quadPt200.transform.localPosition.x,shootYVal,
			_quadPt200.transform.localPosition.z);
		_quadPt250.transform.localPosition = new Vector3(_quadPt250.transform.localPosition.x,shootYVal,
			_quadPt250.transform.localPosition.z);
		_quadPt0.transform.localPosition = new Vector3(_quadPt0.transform.localPosition.x,shootYVal,_quadPt0.transform.localPosition.z);
		
		// Distances 200, 250 and 300 map to their quads; any other value, including 0, uses
		// _quadPt0.
		if(multiplayerScriptRef.GetDistanceOffset() == 200)
		{
			multiplayerScriptRef.distanceOffsetScopePos = _quadPt200.transform.position;
		}
		else if(multiplayerScriptRef.GetDistanceOffset() == 250)
		{
			multiplayerScriptRef.distanceOffsetScopePos = _quadPt250.transform.position;
		}
		else if(multiplayerScriptRef.GetDistanceOffset() == 300)
		{
			multiplayerScriptRef.distanceOffsetScopePos = _quadPt300.transform.position;
		}
		else
		{
			multiplayerScriptRef.distanceOffsetScopePos = _quadPt0.transform.position;
		}

		// Overlay coordinates refresh only while GetScopeStatus is true and the field of view
		// exceeds 1.1; otherwise newScopeX and newScopeY keep their last values. Screen y counts
		// from the bottom, so y is mirrored about the centre and reduced by 7: on a 1080-high
		// screen, y 600 gives 540 - 60 - 7 = 473, and x 900 gives newScopeX 893.
		if(multiplayerScriptRef.GetScopeStatus() == true && Camera.main.fieldOfView > 1.1f)
		{
			Vector3 binoPoint = new Vector3(0,0,0);
			binoPoint = Camera.main.WorldToScreenPoint(multiplayerScriptRef.distanceOffsetScopePos);
			newScopeY = (Screen.height/2 - (binoPoint.y - Screen.height/2) - 7);
			Vector3 scopePoint = new Vector3(0,0,0);
			scopePoint=Camera.main.WorldToScreenPoint(multiplayerScriptRef.windOffsetScopePos);
			newScopeX =  scopePoint.x-  7;
			// For the T7, slots 8-11 take both coordinates from _quadPt300 and ignore the offsets,
			// while slots 0-7 take only y from it and keep the wind-based x.
			if(Main.GetCurrentEquippedGunId()==Main.GUN_T7)
			{
				if(Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,11]==1
				   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,10]==1
				   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,9]==1
				   ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,8]==1)
				{
					Vector3 binoPoint1 = new Vector3(0,0,0);
					binoPoint1 = Camera.main.WorldToScreenPoint(_quadPt300.transform.position);
					newScopeY = (Screen.height/2 - (binoPoint1.y - Screen.height/2) - 7);
					Vector3 scopePoint1 = new Vector3(0,0,0);
					scopePoint1=Camera.main.WorldToScreenPoint(_quadPt300.transform.position);
					newScopeX =  scopePoint1.x-  7;
				}
				else if( Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,4]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,5]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,6]==1
			        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,7]==1
				        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,0]==1
				        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,1]==1
				        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,2]==1
				        ||Main.GunsOwnedData[Main.GUN_T7,Main.SCOPE,3]==1)
				{
					Vector3 binoPoint1 = new Vector3(0,0,0);
					binoPoint1 = Camera.main.WorldToScreenPoint(_quadPt300.transform.position);
					newScopeY = (Screen.height/2 - (binoPoint1.y - Screen.height/2) - 7);
					
				}
			}
		}
		
	}
	void TutorialContinueUpdate()
	{

	}
	
}
