/*
 * Runs the per-frame logic of the sniper game's three views (normal, binocular, scope), along with
 * their overlays. Click flags set elsewhere are read and then cleared, so each click acts once.
 * View changes go through multiplayerScriptRef.SetCurrentViewId. The binocular and scope handlers
 * first run one-time setup guarded by doOnce flags. They then return early while the camera is on
 * the player or its close animation runs, and otherwise draw the intel radar, crosshair, spotter
 * and wind lines and start gun animations. Shared fields such as animPlaying, setScopeActiveOn and
 * lockPercent carry state between frames and between the views.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

#pragma warning disable 618

public partial class InGameMenu : MonoBehaviour
{
	#region main ingame menu handler
	/// <summary>
	/// The tutorial assist timer runs first. Then, while both players are alive, the camera is
	/// zoomed out past 30 degrees and the build is not running in the editor, a pending binocular
	/// click plays its sound and switches to the binocular view.
	/// </summary>
	private void DisplayNormalView()
	{
		
		if(Main.tutorialContinue == true)
	{
		tutorialContinueAssistTimeCounter += Time.deltaTime;
		if(tutorialContinueAssistTimeCounter > 15f)
		{
			tutorialInternalId = TUT_CONTINUE_CLICK_BINO_TO_SPOT;
		}
		// Both tests pass from 15 to 25 seconds, so the id ends as 100 in that window. After 25
		// seconds only the first test passes and the id stays TUT_CONTINUE_CLICK_BINO_TO_SPOT. For
		// example, at 20 s it is 100 and at 30 s it is the bino step.
		if(tutorialContinueAssistTimeCounter < 25f && tutorialContinueAssistTimeCounter > 15f)
		{
			tutorialInternalId = 100;
			float tutorialBoxWidth = Screen.width * 0.6f;
			float tutorialBoxHeight = Screen.height *0.07f;
		}
	}
	
	
	
		if(Main.playerHealth > 0 && Main.opponentHealth > 0)
		{
			if(Camera.main.fieldOfView > 30f)
			{	
				// In the editor this branch is skipped, so _binocularViewClicked stays set and is
				// not consumed here.
				if(Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
				{
					if(_binocularViewClicked)
					{
						_binocularViewClicked = false;
						multiplayerScriptRef.sound_binocular.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
						multiplayerScriptRef.sound_binocular.Play();
						multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);				
					}
				}
			}	
		}								
	}
	/// <summary>
	/// Runs binocular-view work each frame. It tears down the scope once on entry, then returns
	/// early while the camera is busy. After that it pulses the screen-lock indicators, draws the
	/// intel, spotter and crosshair, drives reload and idle-to-aim animations and the switch to the
	/// scope view, and finally handles the back button.
	/// </summary>
	private void DisplayBinocularView()
	{
		// Runs only while doOnceBinocularView is true and clears it. It plays the scope set-off
		// animations, hides the wind object and tells the camera the scope is off. Setting
		// setScopeActiveOn makes DisplayScopeView re-enable its scope overlay on the next scope
		// entry.
		if(doOnceBinocularView == true)
		{
			doOnceBinocularView = false;
			inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
			scopeUpgradesCanvas.GetComponent<Animator>().Play("ScopeUpgradeSetOff");
			windDistanceAnimObj.SetActive(false);
			
			Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(false);
			steadyPillTextHB.text = " ";
			steadyPillText.text = " ";
			setScopeActiveOn = true;
		}
		
		// Everything below, including HandleBackButton, is skipped on frames where the camera is
		// on the player or closing.
		if(Main.GetCameraOnPlayer() || Camera.main.GetComponent<MultiPlayerCamera>().GetCameraCloseAnim())
		{
			return;
		}
		
		float _idleToBinoX = 0f;
		float _idleToBinoY = 0f;
		if(showBinoZennoren == true || showBinocularImage == true)
		{
			if(!multiplayerScriptRef.reload)
			{
				float freeMZennoren = 0f;
				if(Main.deviceAspectRatio == Main._IPAD)
				{
					freeMZennoren = ((float)Screen.height*0.8f);	
				}
				else if(Main.deviceAspectRatio == Main._IPHONE4S)
				{
					freeMZennoren = ((float)Screen.height*0.87f);	
				}
				else
				{
					freeMZennoren = (((float)Screen.height*0.95f));
				}
			}			
		}	
		
		if(Main.thermalOn)
		{
			if(Main.GetCameraOnPlayer() || Camera.main.GetComponent<MultiPlayerCamera>().GetCameraCloseAnim())
			{
				Main.thermalActiveStatus = false;
				thermalSlider.value = 0;
				totalThermalCountText.text = Main.GetTotalThermalOwned().ToString();
			}
		}
		
		// lockPercent rises by frame time until it reaches 0.7, then falls until it drops below 0,
		// which clears the lock and resets to 0. That is about 1.4 seconds per pulse. The left and
		// right locks share lockPercent and both direction flags, so with both locks set the pulse
		// advances twice per frame.
		if(Main.leftScreenLock)
		{
			if(lockIncrePercent)
			{
				lockPercent += Time.deltaTime;
				if(lockPercent >=0.7f)
				{
					lockIncrePercent = false;
					lockDecrePercent = true;
				}
			}
			if(lockDecrePercent)
			{
				lockPercent -= Time.deltaTime;
				if(lockPercent <0f)
				{
					lockIncrePercent = true;
					lockDecrePercent = false;
					Main.leftScreenLock = false;
					lockPercent = 0f;
				}
			}
		}
		
		if(Main.rightScreenLock)
		{
			if(lockIncrePercent)
			{
				lockPercent += Time.deltaTime;
				if(lockPercent >0.7f)
				{
					lockIncrePercent = false;
					lockDecrePercent = true;
				}
			}
			if(lockDecrePercent)
			{
				lockPercent -= Time.deltaTime;
				if(lockPercent <0f)
				{
					lockIncrePercent = true;
					lockDecrePercent = false;
					Main.rightScreenLock = false;
					lockPercent = 0f;
				}
			}
		}
		
		if(Main.tutorialContinue == true)
	{
		tutorialContinueAssistTimeCounterBino += Time.deltaTime;
		Vector3 _pos = Camera.main.WorldToScreenPoint(multiplayerScriptRef.GetOpponentPosition());
		
		// Tests whether the opponent's screen point lies in the middle half of the screen on both
		// axes. On a 1920x1080 screen that is x 480 to 1440 and y 270 to 810.
		if(_pos.x >= (Screen.width/4) && _pos.x <= Screen.width - (Screen.width/4) && _pos.y >= (Screen.height/4) && _pos.y <= Screen.height - (Screen.height/4))
		{
			float tutorialBoxWidth = Screen.width * 0.6f;
			float tutorialBoxHeight = Screen.height *0.07f;
		}
	}
		
		// Overlays are drawn in this order every frame that passes the early return.
		DrawIntel();
		DrawSpotter();
		DrawCrossHair();
		
		if(multiplayerScriptRef.reload)
		{
			float speedOffSet = 1f;
			
			
			// With thirtythreeOn the three tests in turn leave speedOffSet at 25; otherwise it
			// stays 1.
			if(Main.thirtythreeOn)
			{
				speedOffSet = 15f;
			}
			if(Main.thirtythreeOn)
			{
				speedOffSet = 20f;
			}
			if(Main.thirtythreeOn)
			{
				speedOffSet = 25f;
			}	
			
			// The reload clip starts once per reload: gunReloadAnimOn latches true so later frames
			// skip this block. It also needs a field of view above 4 and no AS_50_Mag_Reload clip
			// already playing. playIdleToAimAfterReload records that an aim animation should
			// follow the reload.
			if(Camera.main.fieldOfView > 4f && multiplayerScriptRef.animGun.IsPlaying("AS_50_Mag_Reload") == false && gunReloadAnimOn == false)
			{
				playIdleToAimAfterReload = true;
				gunReloadAnimOn = true;
				multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_RELOAD));
				multiplayerScriptRef.animGun.Play();
				foreach (AnimationState state in multiplayerScriptRef.animGun)
				{
					if(state.clip.name == "AS_50_Mag_Reload")
					{
						// With speedFactor at 3 only the 1.3 branch matches, so the reload clip
						// plays 1.3 times faster from its current time without skipping ahead.
						float speedFactor = 3f;	
						if(speedFactor == 5f)
						{
							state.speed = 0.8f;	
						}
						if(speedFactor == 4f)
						{
							state.speed = 1f;	
						}
						if(speedFactor == 3f)
						{
							state.speed = 1.3f;	
						}
						if(speedFactor == 2f)
						{
							state.speed = 1.5f;	
							state.time = state.length / 3;
						}
						if(speedFactor == 1f)
						{
							state.speed = 2f;	
							state.time = state.length / 2;
						}
						if(state.time >=2.6f && state.time <=2.7f)
						{
							multiplayerScriptRef.sound_reload_end.Play();
						}
					}
				}
			}	
			
			// The end-of-reload sound starts on a frame where a clip's time is between 2.6 and
			// 2.7 seconds and the sound is not already playing.
			foreach (AnimationState state in multiplayerScriptRef.animGun)
			{		
				if(state.time >= 2.6f && state.time <= 2.7f && multiplayerScriptRef.sound_reload_end.isPlaying == false)
				{
					multiplayerScriptRef.sound_reload_end.Play();
				}
			}
		}
		// Completes a scope transition. Once the idle-to-aim clip started at a scope click has
		// stopped (animPlaying still true), it plays scope and zoom sounds if they are idle and
		// switches to the scope view. It then clears animPlaying and puts that clip's speed back
		// to 1.
		if(multiplayerScriptRef.animGun.IsPlaying(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM)) == false && animPlaying == true)
		{
			if(multiplayerScriptRef.sound_scope.isPlaying == false)
			{
				multiplayerScriptRef.sound_scope.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
				multiplayerScriptRef.sound_scope.Play();
			}			
			
			if(multiplayerScriptRef.sound_scorezoom.isPlaying == false)
			{
				multiplayerScriptRef.sound_scorezoom.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
				multiplayerScriptRef.sound_scorezoom.Play();
			}
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.SCOPE_VIEW);
			animPlaying = false;	
			
			foreach (AnimationState state in multiplayerScriptRef.animGun)
			{
				if(state.clip.name == multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM))
				{
					state.speed = 1f;	
				}
			}	
		}
		
		if(multiplayerScriptRef.reload == false)
		{		
			if(Main.playerHealth > 0 && Main.opponentHealth > 0)
			{
				float iPadOffSetR = 1f;
				float iPadOffSetY = 0.76f;
				if(Main.deviceAspectRatio ==  Main._IPAD)
				{
					iPadOffSetY = 0.79f;
				}
				else if(Main.deviceAspectRatio == Main._IPHONE4S)
				{
					iPadOffSetY = 0.79f;
				}
				else
				{
					iPadOffSetY = 0.79f;
				}
				
				// In the editor a scope click only starts the idle-to-aim clip, and the sounds
				// come from the completion block above when the clip ends. On devices the sounds
				// play at the click, and the completion block only replays those that have stopped
				// by then.
				if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
				{
					if(fromScopeToBino == false && _scopeViewClicked == true)
					{
						_scopeViewClicked = false;
						multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM));
						multiplayerScriptRef.animGun.Play();
						animPlaying = true;
					}
				}
				else
				{
					if(fromScopeToBino == false && _scopeViewClicked == true)
					{
						
						_scopeViewClicked = false;
						
						if(multiplayerScriptRef.sound_scope.isPlaying == false)
						{
							multiplayerScriptRef.sound_scope.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
							multiplayerScriptRef.sound_scope.Play();
						}
						if(multiplayerScriptRef.sound_scorezoom.isPlaying == false)
						{
							multiplayerScriptRef.sound_scorezoom.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
							multiplayerScriptRef.sound_scorezoom.Play();	
						}
						
						multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM));
						multiplayerScriptRef.animGun.Play();
						animPlaying = true;	
					}	
				}								
			}		
		}	
		
		// Reached only when the early return did not fire, so the quit popup cannot open while the
		// camera is on the player.
		HandleBackButton();
	}
	#endregion
	/// <summary>
	/// Drives a two-step quit popup. A back click opens it, hides the crosshair and sets
	/// backButtonPopUp. While it is up, No closes it, and Yes closes it and sets backButtonClicked
	/// and showLoadingText on multiplayerScriptRef. Both answers are tested under one check of
	/// backButtonPopUp, so if both flags were set in one frame both branches run, Yes last.
	/// </summary>
	private void HandleBackButton()
	{		
		
		///back button handling
		if(panelBackButtonClicked == true)
		{
			panelBackButtonClicked = false;
			primaryClickSound.transform.position = Camera.main.transform.position;
			primaryClickSound.Play();
			multiplayerScriptRef.backButtonPopUp = true;	
			quitPopupObject.SetActive(true);
			crossHairRI.gameObject.SetActive(false);
		}
		if(multiplayerScriptRef.backButtonPopUp == true) 
		{
			if(panelbackPopupNoButtonClicked == true)
			{
				multiplayerScriptRef.backButtonPopUp = false;
				quitPopupObject.SetActive(false);
				panelbackPopupNoButtonClicked = false;
				primaryClickSound.transform.position = Camera.main.transform.position;
				primaryClickSound.Play();
			}
			if(panelbackPopupYesButtonClicked == true)
			{
				multiplayerScriptRef.backButtonPopUp = false;
				quitPopupObject.SetActive(false);
				multiplayerScriptRef.backButtonClicked = true;
				multiplayerScriptRef.showLoadingText = true;
				panelbackPopupYesButtonClicked = false;	
				primaryClickSound.transform.position = Camera.main.transform.position;
				primaryClickSound.Play();
			}
		}
	}
	
	private void DrawCrossHair()
	{
		float crossHairOffSet = 0f;
		
		// The crosshair shows only while the idle animation runs, the camera is free, no quit
		// popup is up and no close animation plays; otherwise it is hidden.
		if(multiplayerScriptRef.IsIdleAnimationOn() && Main.GetCameraOnPlayer() == false && multiplayerScriptRef.backButtonPopUp == false && Camera.main.GetComponent<MultiPlayerCamera>().GetCameraCloseAnim() == false)
		{
			// The target point is the opponent's position raised one world unit on y.
			Vector3 opponentLookPos = new Vector3(multiplayerScriptRef.GetOpponentPosition().x,multiplayerScriptRef.GetOpponentPosition().y + 1f, multiplayerScriptRef.GetOpponentPosition().z);
			
			Vector3 _pos = Camera.main.WorldToScreenPoint(opponentLookPos);		
			
			
			// The hit box is 47% to 53% of the width and 47% to 55% of the height. On 1920x1080
			// that is x 902.4 to 1017.6 and y 507.6 to 594.
			if(_pos.x >= (Screen.width*0.47f) && _pos.x <= (Screen.width*0.53f) && _pos.y >= (Screen.height*0.47f) && _pos.y <= (Screen.height * 0.55f))
			{
				playerInsideCrossHair = true;
			}
			else
			{
				playerInsideCrossHair = false;
			}	
			
			crossHairRI.gameObject.SetActive(true);
			if(playerInsideCrossHair)
			{
				// Offsets scale from a 1920-pixel-wide reference. At 1280 wide this gives 200 *
				// 1280/1920 ≈ 133.3, and 256 scales to about 170.7.
				crossHairOffSet = 200 * ((float)Screen.width / 1920);
				crossHairRI.GetComponent<RectTransform>().sizeDelta = new Vector2(250,250);
				crossHairRI.color =  new Color(1,0,0,1f);
			}
			else
			{
				crossHairOffSet = 256 * ((float)Screen.width / 1920);	
				crossHairRI.GetComponent<RectTransform>().sizeDelta = new Vector2(400,400);
				
				// Off target the crosshair is black on the snow level and white elsewhere; on
				// target it is red at 250x250 instead of 400x400.
				if(mainScriptRef.GetLevelEnvironmentId() == Main.SNOW_LEVEL)
				{
					crossHairRI.color = new Color(0,0,0,1f);
				}
				else
				{
					crossHairRI.color = new Color(1,1,1,1f);	
				}
				
				
			}
			
		} 
		else
		{
			crossHairRI.gameObject.SetActive(false);
		}
	}
		
	/// <summary>
	/// Decides whether the spotter is hidden. If so, it copies the camera's spotter angle into
	/// multiplayerScriptRef.spotterScopeAngle.
	/// </summary>
	private void DrawSpotter()
	{
		#region spotter
		float crossOffX = 0f, crossOffY = 0f;
		bool showSpotter = true;
		// showSpotter becomes false only when spotterOn is set and the camera is free.
		if(Camera.main.GetComponent<MultiPlayerCamera>().GetCameraCloseAnim() == false && Main.GetCameraOnPlayer() == false)
		{
			if(Main.spotterOn == true)
			{
				showSpotter = false;
			}
		}
		Vector3 opponentOnScreenPos = new Vector3(0f,0f,0f);
		opponentOnScreenPos = Camera.main.WorldToScreenPoint(multiplayerScriptRef.GetOpponentPosition());
					
		float posX = (Screen.width/2) + (Screen.width * 0.1f);
		float negX = (Screen.width/2) - (Screen.width * 0.1f);
		float posY = (Screen.height/2) + (Screen.height * 0.1f);
		float negY = (Screen.height/2) - (Screen.height * 0.1f);
		
		// An opponent strictly inside a box of plus or minus 10% of width and height around the
		// centre forces showSpotter back to true. On 1920x1080 that box is x 768 to 1152 and y 432
		// to 648.
		if(opponentOnScreenPos.x >negX && opponentOnScreenPos.x  <posX && opponentOnScreenPos.y >negY && opponentOnScreenPos.y<posY)
		{
			showSpotter = true;
		}
		if (showSpotter == false)
		{
			crossOffX = 374 * ((float)Screen.width / 1920);
			// The height keeps a 374 to 403 ratio with the width, so at 1920 wide the offsets are
			// 374 and 403.
			crossOffY = crossOffX * (403f/374f);
			
			float screenCentreX = (float)Screen.width / 2;	
			float screenCentreY = (float)Screen.height / 2;	
			Vector2 dirVector = new Vector2(screenCentreX,screenCentreY);
			multiplayerScriptRef.spotterScopeAngle = Camera.main.GetComponent<MultiPlayerCamera>().GetAngleForSpotter();;
		}
		#endregion
	}
	
	/// <summary>
	/// Shows the intel radar once the enemy has fired. It places the camera-yaw pointer and the
	/// opponent marker as fractions of the navigation arc. It returns without drawing in any
	/// tutorial mode, and keeps the canvas hidden until the first enemy shot.
	/// </summary>
	private void DrawIntel()
	{
		if(Main.tutorialOn == true || Main.tutorialFirstPlayOn == true || Main.tutorialFirstPlayOnEnd == true)
		{
			return;
		}
		
		
		if(Main.enemyFirstShotFired == false)
		{
			intelCanvas.gameObject.SetActive(false);
			return;
		}
		radarCloudObj.GetComponent<Animator>().Play("RadarCloudAnim");
		radarRedDotObj.GetComponent<Animator>().Play("RadarRedDotAnim");
		intelSlider.GetComponent<Animator>().Play("IntelSlider");
		
		#region intel
		float intelOffSetX = 0, intelOffSetY = 0;
		// The sliders update only while the camera is free, the binocular image is off and no
		// reload runs.
		if(Main.GetCameraOnPlayer() == false &&  Camera.main.GetComponent<MultiPlayerCamera>().GetCameraCloseAnim() == false &&
			showBinocularImage == false &&
			multiplayerScriptRef.reload == false)		
		{	
			Camera.main.GetComponent<MultiPlayerCamera>().FindNavigationAngle();
			
			float leftAngle = Camera.main.GetComponent<MultiPlayerCamera>().navigationAngleLeft;
			float middleAngle = Camera.main.GetComponent<MultiPlayerCamera>().navigationAngleMiddle;
			float rightAngle = Camera.main.GetComponent<MultiPlayerCamera>().navigationAngleRight;
			
			float yawFromLeft = 0f;
			float cameraYaw = 0f;
			float pointerFraction = 0f;
			float navigationSpan = 0f;;
			float opponentAngle = 0f;
			float opponentFromLeft = 0;
			float opponentFraction = 0;
			
			// Online, the angles are wrapped from 0 to 360 into -180 to 180 and measured from the
			// left edge. For example, left 340 becomes -20 and right 40 gives a span of 60. A yaw
			// of 10 gives (20+10)/60 = 0.5, and an opponent angle of 350 (-10) gives 10/60 ≈ 0.17.
			// Abs(left) + angle equals angle - left only when left is zero or negative.
			if(Main.playerServerStatus)
			{
				if(leftAngle > 180)
				{
					leftAngle -= 360;
				}
				navigationSpan = rightAngle - leftAngle;
				cameraYaw = Camera.main.GetComponent<MultiPlayerCamera>().transform.rotation.eulerAngles.y;
				opponentAngle = Camera.main.GetComponent<MultiPlayerCamera>().GetOpponentLookAtAngle();
				
				
				
				if(cameraYaw > 180)
				{
					cameraYaw -= 360;
				}
				yawFromLeft = Mathf.Abs(leftAngle) + cameraYaw;
				pointerFraction  = yawFromLeft / navigationSpan;
				
				if(opponentAngle >180)
				{
					opponentAngle -= 360;
				}
				opponentFromLeft = Mathf.Abs(leftAngle) + opponentAngle;
				opponentFraction = opponentFromLeft/navigationSpan;
				
			}
			else
			{
				// Offline, a fixed arc of 113 to 250 degrees is used, with a span of 137 and no
				// wrapping. A yaw of 181.5 gives (181.5 - 113)/137 = 0.5.
				leftAngle = 113;
				rightAngle = 250;
				navigationSpan = rightAngle - leftAngle;
				cameraYaw = Camera.main.GetComponent<MultiPlayerCamera>().transform.rotation.eulerAngles.y;
				opponentAngle = Camera.main.GetComponent<MultiPlayerCamera>().GetOpponentLookAtAngle();			
				yawFromLeft = cameraYaw - leftAngle;
				pointerFraction  = yawFromLeft / navigationSpan;			
				opponentFromLeft = opponentAngle - leftAngle;
				opponentFraction = opponentFromLeft/navigationSpan;
				
			}	
			cloudSlider.value = opponentFraction;
			
			// Here yaw wraps above 200 rather than 180, so 210 becomes -150. alpha maps -50 to 70
			// onto 0 to 1; for example, x = 10 gives 60/120 = 0.5.
			float x = (Camera.main.transform.rotation.eulerAngles.y);
			if(x > 200)
			{
				x -= 360;	
			}
			
			float min = -50;
			float max = 70;
			float range = max - min;
			float offsetA = x + Mathf.Abs(min);
			float alpha = offsetA / range;
			
			pointerSlider.value = pointerFraction;
			intelOffSetX = ((float)504 * ((float)Screen.width / 1920));
			intelOffSetY = intelOffSetX * (29f/504f);
			
			float pointerOffset = 0;
			// Both branches equal (fraction - 0.5) * 0.26, a signed offset of plus or minus 0.13
			// around the centre. For example, 0.2 gives -0.078 and 0.9 gives 0.104.
			if(pointerFraction <= 0.5f)
			{
				pointerOffset = -((0.5f - pointerFraction) * 0.26f);	
			}
			else
			{
				pointerOffset = ((pointerFraction - 0.5f) * 0.26f);	
			}
			
			float opponentOffset = 0;
			if(opponentFraction <= 0.5f)
			{
				opponentOffset = -((0.5f - opponentFraction) * 0.26f);	
			}
			else
			{
				opponentOffset = ((opponentFraction - 0.5f) * 0.26f);	
			}
			
			intelOffSetX= ((float)22 * ((float)Screen.width / 1920));
			intelOffSetY = intelOffSetX * (17f/504f);
			
			
			// The canvas is activated only on the first frame it is needed, not every frame.
			if(intelCanvas.isActiveAndEnabled == false)
			{
				intelCanvas.gameObject.SetActive(true);
			}
			intelOffSetX = ((float)150 * ((float)Screen.width / 1920));
		
			float intelPanelYFraction = 0.72f;
			if(Main.deviceAspectRatio == Main._IPAD)
			{
				intelPanelYFraction = 0.90f;	
			}
			else if(Main.deviceAspectRatio == Main._IPHONE4S)
			{
				intelPanelYFraction = 0.90f;	
			}
			else
			{
				intelPanelYFraction = 0.898f;	
			}
			intelOffSetX = ((float)48* ((float)Screen.width / 1920)); //UI placment in x direction
			
		
		}
		
		#endregion
	}
	
	
	
	
	
	
	/// <summary>
	/// doOnceWindTutLine records whether DisplayScopeView has already placed the wind and distance
	/// lines for this zoom.
	/// </summary>
	public void SetDoOnceWindDistLinesPosition(bool _val)
	{
		doOnceWindTutLine = _val;
	}
	
	public bool GetDoOnceWindDistLinesPosition()
	{
		return doOnceWindTutLine;
	}
	/// <summary>
	/// Runs scope-view work each frame. A one-time entry closes the popup and crosshair and may
	/// zero the aim offsets. After the early return it enables the scope overlay once the aim clip
	/// ends, updates the wind and distance aim offsets and assist blinking, handles zoom-out back
	/// to binocular, and draws the fire button, intel and wind overlays.
	/// </summary>
	private void DisplayScopeView()
	{	
		if(doOnceScopeView == true)
		{
			doOnceScopeView = false;
			crossHairRI.gameObject.SetActive(false);
			multiplayerScriptRef.backButtonPopUp = false;
			quitPopupObject.SetActive(false);
			windDistanceAnimObj.SetActive(true);
			// While this match's stored wins are below winsUntilWind, the aim offsets are zeroed
			// and the wind and distance offsets stay at zero.
			if(multiplayerScriptRef.playerStoredWinsCountForCurrentMultiplayerMatch < Main.winsUntilWind)
			{
				shootYVal = 0f;
				shootXValWind = 0f;
			}
			
		}		
	
	
	
		if(Main.GetCameraOnPlayer() || Camera.main.GetComponent<MultiPlayerCamera>().GetCameraCloseAnim())
		{
			return;
		}
		
		if(Main.showWindDistancetutorial == true)
	{
		// The wind and distance tutorial step timer only advances on frames past the early return.
		Main.timeForThisStep += Time.deltaTime;
	}
		
		#region scope view
		// Runs once per scope entry, because DisplayBinocularView sets setScopeActiveOn again. It
		// waits for the idle-to-aim clip to finish, then enables scope upgrade images per gun (MM
		// 2, WM 3, T7 4, SSX 1) and plays the scope set-active animations.
		if(multiplayerScriptRef.animGun.IsPlaying(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM)) == false && setScopeActiveOn == true)
		{
			if(Main.GetCurrentEquippedGunId() == Main.GUN_MM)
			{
				scopeUpgradeImage1.gameObject.SetActive(true);
				scopeUpgradeImage2.gameObject.SetActive(true);
			}
			if(Main.GetCurrentEquippedGunId() == Main.GUN_WM)
			{
				scopeUpgradeImage1.gameObject.SetActive(true);
				scopeUpgradeImage2.gameObject.SetActive(true);
				scopeUpgradeImage3.gameObject.SetActive(true);
			}
			if(Main.GetCurrentEquippedGunId() == Main.GUN_T7)
			{
				scopeUpgradeImage1.gameObject.SetActive(true);
				scopeUpgradeImage2.gameObject.SetActive(true);
				scopeUpgradeImage3.gameObject.SetActive(true);
				scopeUpgradeImage4.gameObject.SetActive(true);
			}
			if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
			{
				scopeUpgradeImage1.gameObject.SetActive(true);	
			}
			setScopeActiveOn = false;
			inGameScope.GetComponent<Animator>().Play("ScopeSetActive");
			scopeUpgradesCanvas.GetComponent<Animator>().Play("ScopeUpgradeSetActive");
			Camera.main.GetComponent<MultiPlayerCamera>().setScopeCamStatus(true);
		}
		
		windDistanceAnimObj.SetActive(true);
		
		// Aim offsets update every frame until aquiringTargetDone. zoff = (distanceOffset - 200) *
		// 0.002, so a distance of 300 gives shootYVal = -0.1 - 0.2 = -0.3, and 200 gives -0.1.
		// shootXValWind = windOffset * 0.02, so 5 gives 0.1.
		if(aquiringTargetDone == false && multiplayerScriptRef.playerStoredWinsCountForCurrentMultiplayerMatch >= Main.winsUntilWind)
		{
			float zoff  = (multiplayerScriptRef.distanceOffset - 200f) * 0.002f;		
			shootYVal = -0.1f - zoff;
			shootXValWind = multiplayerScriptRef.windOffset * 0.02f;		
			WindDistanceAnim();
		}
		// Lines are placed once the zoom has settled within 0.1 degrees of Main.currentFovSS. The
		// once-flag is set even when the tutorial or assist mode stops the drawing.
		if(GetDoOnceWindDistLinesPosition() == false && multiplayerScriptRef.playerStoredWinsCountForCurrentMultiplayerMatch >= Main.winsUntilWind && Mathf.Abs(Main.currentFovSS - Camera.main.fieldOfView) <= 0.1f)
		{
			if(Main.showWindDistancetutorial == false && Main.assistWindDistanceOn == false)
			{
			 	DrawGunScopeLines();
				
			}
				SetDoOnceWindDistLinesPosition(true);
			
			
		}
		
		if(aquiringTargetDone)
		{

			if(Main.GetCurrentEquippedGunId() == Main.GUN_WM)
			{
				// For WM, lines are drawn only if one of scope entries 6, 7 or 8 in the WM row of
				// GunsOwnedData equals 1.
				if(Main.GunsOwnedData[Main.GUN_WM,Main.SCOPE,6] == 1 || Main.GunsOwnedData[Main.GUN_WM,Main.SCOPE,7] == 1 || Main.GunsOwnedData[Main.GUN_WM,Main.SCOPE,8] == 1)
				{
					DrawGunScopeLines();
				}			
			}
			else if(Main.GetCurrentEquippedGunId() == Main.GUN_T7)
			{
				DrawGunScopeLines();
			}
			else
			{
				// Guns other than WM and T7 get a blinking assist. For 2 seconds the lines sit at
				// shootXValWind and shootYVal with the crosshair at their crossing; they are then
				// hidden until 3 seconds, when the counter resets and one cycle is counted. After
				// 3 cycles, about 9 seconds, assist mode turns off; the tutorial flag is not
				// cleared here.
				if(Main.showWindDistancetutorial == true || Main.assistWindDistanceOn == true)
				{
					CalculateScopeWindOffset();
					blinkRedDotAssistCounter += Time.deltaTime;
					
					Vector3 windTutorialV = new Vector3(0f, 0f, 0f);
					Vector3 distTutorialV = new Vector3(0f, 0f, 0f);
					windTutorialV = Camera.main.WorldToScreenPoint(multiplayerScriptRef.windOffsetScopePos);		
					distTutorialV = Camera.main.WorldToScreenPoint(multiplayerScriptRef.distanceOffsetScopePos);	
					if(blinkRedDotAssistCounter < 2f)
					{
						windTutorialHorizontalLine.SetActive(true);
						windTutorialVerticalLine.SetActive(true);
						windTutorialCrossHair.SetActive(true);
						
						windTutorialHorizontalLine.transform.localPosition = new Vector3(windTutorialHorizontalLine.transform.localPosition.x, shootYVal, windTutorialHorizontalLine.transform.localPosition.z);
						windTutorialVerticalLine.transform.localPosition = new Vector3(shootXValWind, windTutorialVerticalLine.transform.localPosition.y, windTutorialHorizontalLine.transform.localPosition.z);
						windTutorialCrossHair.transform.localPosition = new Vector3(windTutorialVerticalLine.transform.localPosition.x, windTutorialHorizontalLine.transform.localPosition.y, windTutorialCrossHair.transform.localPosition.z);
					}
					else
					{
						windTutorialHorizontalLine.SetActive(false);
						windTutorialVerticalLine.SetActive(false);
						windTutorialCrossHair.SetActive(false);
						windTutorialCrossHairWhite.SetActive(false);
						if(blinkRedDotAssistCounter >3f)
						{
							blinkRedDotAssistCounter = 0;
							Main.assistWindDistCount++;
							if(Main.assistWindDistCount >= 3)
							{
								Main.assistWindDistCount = 0;
								Main.assistWindDistanceOn = false;
							}
						}
					}
				}
			}
			
			
		}				
		
		if(multiplayerScriptRef.reload == false)
		{			
			
			// In the editor, zoom-out restarts the aim-to-idle clip at 0.1 s and speed 1, and only
			// if it is not already playing. On devices the clip just plays. Both switch to the
			// binocular view at once without waiting for the clip.
			if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
			{
				if(fromBinoToScope == false && _zoomOutViewClicked == true)
				{						
					
					if(multiplayerScriptRef.animGun.IsPlaying(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_AIM_TO_IDLE)) == false)
					{
						multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_AIM_TO_IDLE));
						foreach (AnimationState state in multiplayerScriptRef.animGun)
						{
							if(state.clip.name == multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_AIM_TO_IDLE))
							{
								state.speed = 1f;
								state.time = 0.1f;
							}
						}
						multiplayerScriptRef.animGun.Play();
					}
						
					_zoomOutViewClicked = false;
					
					if(multiplayerScriptRef.sound_scope.isPlaying == false)
					{
						multiplayerScriptRef.sound_scope.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
						multiplayerScriptRef.sound_scope.Play();
					}
					multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
				}
			}
			else
			{
				if(fromBinoToScope == false && _zoomOutViewClicked == true)
				{
					multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_AIM_TO_IDLE));
					multiplayerScriptRef.animGun.Play();
					
					_zoomOutViewClicked = false;
					
					if(multiplayerScriptRef.sound_scope.isPlaying == false)
					{
						multiplayerScriptRef.sound_scope.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
						multiplayerScriptRef.sound_scope.Play();
					}
					multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
				}
			}						
		}	
		
		// These draw calls run every frame the early return does not fire.
		FireButtonUpdateAndDraw();
		
		DrawIntel();
		DrawWindDistance();
		#endregion
		
		showFireFeedback();
	}
}
