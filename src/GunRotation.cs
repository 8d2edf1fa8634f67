/*
 * Tilts this object while the mouse or first touch is dragged, then eases it back to its starting
 * rotation. Each frame the drag distance from startPosition adjusts an absolute Euler rotation
 * that starts from originalRotation, clamped to y in [-6, 8] and x in [-5, 1.2]. Reaching a clamp,
 * or holding for more than 0.4 s, sets paused and starts a 0.4 s return tween. Otherwise a 0.01 s
 * tween moves the object to currentRotation. The mouse and touch blocks repeat this logic on
 * shared fields.
 */
using UnityEngine;

public class GunRotation : MonoBehaviour 
{
	private Vector3 startPosition, currentPosition, lastPosition, originalRotation, currentRotation;
	private Vector3 startDist, endDist;
	
	private float rotationFactor;
	private float startTime, lastPosChangeTime, endTime;

	private float swipeFactorLeft = 0.01f, swipeFactorRight = 0.01f, swipeFactorUp = 0.001f, swipeFactorDown = 0.001f;
	
	private bool clickStart = false, clickEnd = false, isSwipe = false, paused = false;
	
	void Start () 
	{
		originalRotation = transform.localEulerAngles ;
		
		// Stops touches from also raising mouse events, which would feed one gesture through both
		// the mouse and touch blocks.
		Input.simulateMouseWithTouches = false;
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			clickStart = true;
			clickEnd = false;
			isSwipe = false;
			startPosition = Input.mousePosition;
			
			startTime = Time.time ;
			startDist = startPosition ;
			
			currentRotation = originalRotation;
			// Drops any running return tween so it does not fight the new drag.
			LeanTween.cancel (gameObject);
		}
		if(Input.GetMouseButton(0) && clickStart && !clickEnd)
		{
			currentPosition = Input.mousePosition;
			// The dead zone is 0.5% of screen width (5.4 px at 1080 wide). startPosition stays
			// fixed, so the step is added again every frame and rotation keeps building during a
			// hold.
			if(startPosition.x - currentPosition.x > Screen.width * 0.005f)
			{
				
				// The divisor grows as y falls, so steps shrink toward -6. For a 100 px lead, y =
				// 0 gives 0.01 * 100 / 4.4 ≈ 0.23 per frame, and y = -5 gives 1 / 14.4 ≈ 0.07.
				currentRotation.y -= swipeFactorLeft * (startPosition.x - currentPosition.x)/((2.2f-currentRotation.y)*2);
				if(currentRotation.y<-6){
					currentRotation.y= -6;
					paused = true;
					LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
				}
			}
			if(currentPosition.x - startPosition.x > Screen.width * 0.005f)
			{
				// The mirror of the left swipe: the divisor grows as y rises, so each rightward step
				// tilts less as the weapon nears the 8 limit.
				currentRotation.y += swipeFactorRight * (currentPosition.x - startPosition.x)/((2.2f+currentRotation.y)*2);
				if(currentRotation.y>8){
					currentRotation.y= 8;
					paused = true;
					LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
				}
			}

			// Vertical drags use a dead zone of 1% of screen height and a linear step: 100 px down
			// adds 0.1 to x per frame, up to 1.2.
			if(startPosition.y - currentPosition.y > Screen.height * 0.01f)
			{
				
				currentRotation.x += swipeFactorDown * (startPosition.y - currentPosition.y);
				if(currentRotation.x >1.2f){
					currentRotation.x = 1.2f;
					paused = true;
					LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
				}

			}
			if(currentPosition.y - startPosition.y > Screen.height * 0.01f)
			{
				currentRotation.x -= swipeFactorUp * (currentPosition.y - startPosition.y);
				if(currentRotation.x < -5){
					currentRotation.x= -5;
					paused = true	;
					LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
				}

			}

			// Every 0.4 s of holding, the baseline moves to the pointer and the rotation restarts
			// from originalRotation, so a long drag cannot accumulate indefinitely.
			if(Time.time-startTime>0.4f){
				startTime = Time.time;
				startPosition = currentPosition;
				currentRotation = originalRotation;
				LeanTween.cancel (gameObject);
				paused = true;
				LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);

			}
			// While paused, the 0.01 s follow tween is skipped so it cannot cancel the 0.4 s
			// return tween. The delayed call clears paused once that return has had time to
			// finish.
			if(paused) LeanTween.delayedCall(0.4f,delegate{paused = false;});
			else {
				LeanTween.cancel(gameObject);
				// Cancelling first keeps follow tweens from stacking up each frame.
				LeanTween.rotateLocal(gameObject, currentRotation, 0.01f);
			}
			
			
			
		}

		if(Input.GetMouseButtonUp(0))
		{
			clickStart = false;
			clickEnd = true;
			
			endTime = Time.time ;
			endDist = Input.mousePosition;
			
			LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);

			lastPosition = currentPosition;
			
		}




//----touch
		
		if (Input.touchCount > 0)
		{
			// Only the first touch is read.
			switch (Input.touches[0].phase)
			{
			case TouchPhase.Began:
				clickStart = true;
				clickEnd = false;
				isSwipe = false;
				startPosition = Input.touches[0].position;
				
				startTime = Time.time ;
				startDist = startPosition ;
				
				currentRotation = originalRotation;
				LeanTween.cancel (gameObject);
				break;
			// Updates run only on Moved frames, so a finger held still stops accumulating
			// rotation, while the mouse block runs on every held frame.
			case TouchPhase.Moved:
				if(clickStart && !clickEnd)
				{
					currentPosition = Input.touches[0].position;
					if(startPosition.x - currentPosition.x > Screen.width * 0.005f)
					{
						
						currentRotation.y -= swipeFactorLeft * (startPosition.x - currentPosition.x)/((2.2f-currentRotation.y)*2);
						if(currentRotation.y<-6){
							currentRotation.y= -6;
							paused = true;
							LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
						}
					}
					if(currentPosition.x - startPosition.x > Screen.width * 0.005f)
					{
						currentRotation.y += swipeFactorRight * (currentPosition.x - startPosition.x)/((2.2f+currentRotation.y)*2);
						if(currentRotation.y>8){
							currentRotation.y= 8;
							paused = true;
							LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
						}
					}
					
					if(startPosition.y - currentPosition.y > Screen.height * 0.01f)
					{
						
						currentRotation.x += swipeFactorDown * (startPosition.y - currentPosition.y);
						if(currentRotation.x >1.2f){
							currentRotation.x = 1.2f;
							paused = true;
							LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
						}
					}
					if(currentPosition.y - startPosition.y > Screen.height * 0.01f)
					{
						currentRotation.x -= swipeFactorUp * (currentPosition.y - startPosition.y);
						if(currentRotation.x < -5){
							currentRotation.x= -5;
							paused = true	;
							LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
						}
					}
					
					if(Time.time-startTime>0.4f){
						startTime = Time.time;
						startPosition = currentPosition;
						currentRotation = originalRotation;
						LeanTween.cancel (gameObject);
						paused = true;
						LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
					}
					if(paused) LeanTween.delayedCall(0.4f,delegate{paused = false;});
					else {
						LeanTween.cancel(gameObject);
						LeanTween.rotateLocal(gameObject, currentRotation, 0.01f);
					}
				}
				break;
			case TouchPhase.Ended:
				clickStart = false;
				clickEnd = true;
				
				endTime = Time.time ;
				endDist = Input.touches[0].position;
				
				LeanTween.rotateLocal(gameObject, originalRotation, 0.4f).setEase(LeanTweenType.easeInOutQuad);
				lastPosition = currentPosition;
							break;
			}
		}
	}
}
