/*
 * Runs a scripted sniper tutorial as a state machine keyed on tutorialId and tutorialInternalId,
 * and also fills the health bars and round counters. TutorialUpdate handles input and target
 * checks: it tracks press-and-drag gestures and tests where the opponent appears on screen.
 * TutorialDraw shows text, the pointer, button blinking and gun animation, and it also moves the
 * tutorial forward: the welcome text times out into the locate step, a scope click ends with the
 * fire step, and zoom-out or reload returns to scope view. The two methods share fields such as
 * tutPlayerIsFound, the swipe flags, the step timers and the many doOnce flags that keep text,
 * sounds and analytics from repeating. Every timer here adds Time.deltaTime, so both methods
 * expect to be called once per frame.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public partial class InGameMenu : MonoBehaviour
{

    /// <summary>
    /// Advances gesture and target-finding state for the current tutorialId; only one top-level
    /// branch runs per call, and some branches just clear their doOnce flag.
    /// </summary>
    private void TutorialUpdate()
    {
        if (tutorialId == TUT_NORMAL_VIEW)
        {
            if (doOnceTutNormalView)
                doOnceTutNormalView = false;

            // A press records the anchor point that every later delta in this step is measured
            // from.
            if (Input.GetMouseButtonDown(0))
            {

                tutTouchDownStatus = true;

                tutFirstPos = Input.mousePosition;
            }
            // On release the last stored deltas are classified with a 50 pixel threshold, and each
            // axis is tested on its own, so one diagonal drag can set two flags. Deltas are start
            // minus current, so a drag from x=400 to x=480 gives -80 and sets tutSwipeLeftDone.
            // Mouse y grows upward, so an upward drag gives a negative Y delta and sets
            // tutSwipeUpDone.
            if (Input.GetMouseButtonUp(0))
            {
                tutTouchDownStatus = false;
                if (_tutXdelta < -50)
                {
                    tutSwipeLeftDone = true;

                }
                if (_tutXdelta > 50)
                {
                    tutSwipeRightDone = true;

                }
                if (_tutYdelta < -50)
                {

                    tutSwipeUpDone = true;
                }
                if (_tutYdelta > 50)
                {
                    tutSwipeDownDone = true;
                }
            }
            // Deltas are updated after the release check, so a release classifies the drag as it
            // was measured on the previous frame.
            if (tutTouchDownStatus)
            {
                // Hold time adds up over all presses in this step and is not reset here, so
                // several short holds can add up to the 1.5 second exit.
                tutorialTopuchDownTime += Time.deltaTime;
                _tutXdelta = tutFirstPos.x - Input.mousePosition.x;
                _tutYdelta = tutFirstPos.y - Input.mousePosition.y;

            }
            // The step ends once all four directions have been seen or the total hold passes 1.5
            // seconds. It hands over to the text view with the NORMAL_DONE sub-step.
            if ((tutSwipeLeftDone && tutSwipeRightDone && tutSwipeUpDone && tutSwipeDownDone) || tutorialTopuchDownTime > 1.5f)
            {
                tutorialId = TUT_TEXT_VIEW;
                tutorialInternalId = TUT_TEXT_NORMAL_DONE;
            }
        }
        else
                  if (tutorialId == TUT_BINOCULAR_VIEW)
        {

            if (doOnceTutBinocularView)
                doOnceTutBinocularView = false;

            if (tutorialInternalId == TUT_TEXT_BINO_START)
            {

            }
            // The locate step aims at a point 1 unit above the opponent's position and needs it in
            // a small central window. On a 1920x1080 screen, x must be 902.4 to 1017.6 and y must
            // be 507.6 to 594, with y measured from the bottom.
            if (tutorialInternalId == TUT_TEXT_INTEL_LOCATE)
            {
                Vector3 pos = new Vector3(
                    multiplayerScriptRef.GetOpponentPosition().x,
                   multiplayerScriptRef.GetOpponentPosition().y + 1f,
                     multiplayerScriptRef.GetOpponentPosition().z);

                Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);

                if ((screenPos.x >= Screen.width * 0.47f) &&
                    (screenPos.x <= Screen.width * 0.53f) &&
                    (screenPos.y >= Screen.height * 0.47f) &&
                    (screenPos.y <= Screen.height * 0.55f)

                    )
                {
                    // Finding the target here skips straight to scope view and its start text. The
                    // flag is also what TutorialDraw reads to swap the locate text.
                    tutPlayerIsFound = true;

                    tutorialId = TUT_SCOPE_VIEW;
                    tutorialInternalId = TUT_TEXT_SCOPE_START;

                    // The dictionary is cleared first because Dictionary.Add throws on a duplicate
                    // key and the same three keys are added again at Step 2.
                    Main.variablesDictionary.Clear();
                    Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
                    Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
                    Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                    Main.CallToFuseBox("Complete Tutorial Step", "Tutorial Step Number", "Step 1");
                    // The step timer restarts so the next reported step measures only its own
                    // duration.
                    Main.timeForThisStep = 0;


                }
            }
            // The in-binocular sub-step repeats the gesture tracking without the hold timer, so
            // only swipes feed the flags here.
            if (tutorialInternalId == TUT_TEXT_IN_BINO)
            {
                if (Input.GetMouseButtonDown(0))
                {

                    tutTouchDownStatus = true;

                    tutFirstPos = Input.mousePosition;
                }
                if (Input.GetMouseButtonUp(0))
                {
                    tutTouchDownStatus = false;
                    if (_tutXdelta < -50)
                    {
                        tutSwipeLeftDone = true;

                    }
                    if (_tutXdelta > 50)
                    {
                        tutSwipeRightDone = true;

                    }
                    if (_tutYdelta < -50)
                    {

                        tutSwipeUpDone = true;
                    }
                    if (_tutYdelta > 50)
                    {
                        tutSwipeDownDone = true;
                    }
                }
                if (tutTouchDownStatus)
                {
                    _tutXdelta = tutFirstPos.x - Input.mousePosition.x;
                    _tutYdelta = tutFirstPos.y - Input.mousePosition.y;

                }
                if ((tutSwipeLeftDone && tutSwipeRightDone && tutSwipeUpDone && tutSwipeDownDone))
                {

                }
                Vector3 pos = new Vector3(
                    multiplayerScriptRef.GetOpponentPosition().x,
                   multiplayerScriptRef.GetOpponentPosition().y + 1f,
                     multiplayerScriptRef.GetOpponentPosition().z);

                Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
                // The window is wider than the locate step's. Screen.width and Screen.height are
                // ints, so the thirds use integer division. At 1920x1080, x must be 640 to 1280
                // and y must be 360 to 1080-490.9=589.1.
                if ((screenPos.x >= Screen.width / 3) &&
                    (screenPos.x <= Screen.width - Screen.width / 3) &&
                    (screenPos.y >= Screen.height / 3) &&
                    (screenPos.y <= Screen.height - Screen.height / 2.2f))
                {
                    tutPlayerIsFound = true;
                    // tutorialId stays at binocular view; only the sub-step moves to BINO_DONE.
                    tutorialId = TUT_BINOCULAR_VIEW;
                    tutorialInternalId = TUT_TEXT_BINO_DONE;
                }

            }


        }
        else
                      if (tutorialId == TUT_SCOPE_VIEW)
        {
            // On the first call in scope view setScopeActiveOn is raised, and the doOnce flag
            // keeps it from being raised again on later calls.
            if (doOnceTutScopeView)
            {
                doOnceTutScopeView = false;
                setScopeActiveOn = true;

            }
            // Gesture tracking here works like the normal view but has no hold timer, so swipes
            // alone set the flags.
            if (Input.GetMouseButtonDown(0))
            {

                tutTouchDownStatus = true;

                tutFirstPos = Input.mousePosition;
            }
            if (Input.GetMouseButtonUp(0))
            {
                tutTouchDownStatus = false;
                if (_tutXdelta < -50)
                {
                    tutSwipeLeftDone = true;

                }
                if (_tutXdelta > 50)
                {
                    tutSwipeRightDone = true;

                }
                if (_tutYdelta < -50)
                {

                    tutSwipeUpDone = true;
                }
                if (_tutYdelta > 50)
                {
                    tutSwipeDownDone = true;
                }
            }
            if (tutTouchDownStatus)
            {
                _tutXdelta = tutFirstPos.x - Input.mousePosition.x;
                _tutYdelta = tutFirstPos.y - Input.mousePosition.y;

            }
            if ((tutSwipeLeftDone && tutSwipeRightDone && tutSwipeUpDone && tutSwipeDownDone))
            {

            }

            // Unlike the binocular checks, this one projects the opponent's position with no
            // height offset. It uses the middle third on both axes (360 to 720 on a 1080-high
            // screen).
            Vector3 screenPos = Camera.main.WorldToScreenPoint(multiplayerScriptRef.GetOpponentPosition());

            if ((screenPos.x >= Screen.width / 3) &&
                (screenPos.x <= Screen.width - Screen.width / 3) &&
                (screenPos.y >= Screen.height / 3) &&
                (screenPos.y <= Screen.height - Screen.height / 3))
            {

                // tutPlayerIsFound is recomputed on every call in scope view, so it can turn false
                // again. In the binocular branches it is only ever set true.
                tutPlayerIsFound = true;
            }
            else
            {

                tutPlayerIsFound = false;
            }
        }
        else
                      if (tutorialId == TUT_FIRE_BUTTON)
        {

            // The fire, pill, wind and distance branches only clear their one-time flags in this
            // method; the fire step's visible work is done in TutorialDraw.
            if (doOnceTutFireButton)
                doOnceTutFireButton = false;

        }
        else
                      if (tutorialId == TUT_USE_PILL)
        {
            if (doOnceTutPillView)
                doOnceTutPillView = false;

        }
        else
                      if (tutorialId == TUT_WIND_VIEW)
        {
            if (doOnceTutWindView)
                doOnceTutWindView = false;

        }
        else
                      if (tutorialId == TUT_DISTANCE_VIEW)
        {
            if (doOnceTutDistanceView)
                doOnceTutDistanceView = false;

        }
        else
                      if (tutorialId == TUT_TEXT_VIEW)
        {
            // The text view only clears its flag here; the welcome sub-step's timing and hand-over
            // live in TutorialDraw.
            if (doOnceTutTextView)
                doOnceTutTextView = false;

            if (tutorialInternalId == TUT_TEXT_NORMAL_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_NORMAL_DONE)
            {

            }
            if (tutorialInternalId == TUT_TEXT_BINO_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_BINO_DONE)
            {

            }
            if (tutorialInternalId == TUT_TEXT_SCOPE_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_SCOPE_DONE)
            {

            }
            if (tutorialInternalId == TUT_TEXT_FIRE_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_FIRE_DONE)
            {

            }
            if (tutorialInternalId == TUT_TEXT_PILL_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_PILL_DONE)
            {

            }
        }

    }
    public void ShowLoadingTextWhileExiting()
    {

    }
    /// <summary>
    /// Each health ratio becomes a 0–100 slider value: 75 of 150 gives 0.5 and then 50. Opponent
    /// values are floored before dividing, so 37.8 of 100 shows as 37. A max of zero gives a
    /// non-finite float result rather than an exception.
    /// </summary>
    private void DrawHealthBars()
    {
        float value = (float)Main.playerHealth / (float)Main.playerMaxHealth;
        playerHealthBarSlider.value = value * 100f;
        value = Mathf.Floor((float)(Main.opponentHealth)) / Mathf.Floor((float)(Main.opponentMaxHealth));
        opponentHealthBarSlider.value = value * 100f;

        playerWonRoundText.text = multiplayerScriptRef.GetWinRoundCount().ToString();

        // A negative opponent round count is shown as "0" and is not passed to ToString.
        int opponentRoundsWon = multiplayerScriptRef.opponentWinRoundCount;
        if (opponentRoundsWon < 0)
            opponentWonRoundText.text = "0";

        else
            opponentWonRoundText.text = opponentRoundsWon.ToString();
    
    }
    /// <summary>
    /// Draws the current tutorial step and drives its UI and animation. Some branches also change
    /// tutorialId, so the next TutorialUpdate call sees the new step.
    /// </summary>
    public void TutorialDraw()
    {
        if (tutorialId == TUT_NORMAL_VIEW)
        {

        }
        else
        if(tutorialId == TUT_BINOCULAR_VIEW)
        {
            if (tutorialInternalId == TUT_TEXT_BINO_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_IN_BINO)
            {

            }
            if (tutorialInternalId == TUT_TEXT_INTEL)
            {

            }
            if (tutorialInternalId == TUT_TEXT_INTEL_TRAINGLE)
            {

            }
            if (tutorialInternalId == TUT_TEXT_INTEL_REDDOT)
            {

            }
            if (tutorialInternalId == TUT_TEXT_INTEL_LOCATE)
            {

                // The step timer is incremented before the first-time block below resets it, so
                // the entry frame is never counted.
                Main.timeForThisStep += Time.deltaTime;
                float safeX = Screen.width * 0.6f;
                float safeY = Screen.height * 0.07f;

                float scaleFactorX = 0;
                float scaleFactorY = 0;

                float elementOneTutorialMajorTextY = 0;
                float elementTwoTutorialMajorTextY = 0;

                // Vertical text offsets and scaleFactorX are chosen by device aspect class; the
                // iPhone 5 class keeps all of them at zero.
                if (Main.deviceAspectRatio == Main._IPAD)
                {
                    elementOneTutorialMajorTextY = -Screen.height * 0.12f;
                    elementTwoTutorialMajorTextY = elementOneTutorialMajorTextY + Screen.height * 0.07f;

                    scaleFactorX = Screen.width * 0.005f;
                }
                else
                    if(Main.deviceAspectRatio == Main._IPHONE5)
                  
                {
                    
                }
                else
                    if (Main.deviceAspectRatio == Main._IPHONE4S)
                    
                {
                    elementOneTutorialMajorTextY = -Screen.height * 0.05f;
                    elementTwoTutorialMajorTextY = elementOneTutorialMajorTextY + Screen.height * 0.045f;
                    scaleFactorX = Screen.width * 0.005f;
                }

                // The first call in the locate step starts the animated Tutorial_2 text at 0.02
                // per character step and restarts the step timer.
                if (!doOnceTextIntelLocate)
                {
                    setText_Animated(tutorialMajorText, I2.Loc.ScriptLocalization.Tutorial_2, 0.02f);
                    doOnceTextIntelLocate = true;
                    Main.timeForThisStep = 0;
                }

                // TutorialUpdate sets tutPlayerIsFound. The second doOnce flag keeps Tutorial_3
                // from restarting its animation on every later call.
                if (tutPlayerIsFound && !doOnceTextIntelLocateFound)
                {
                    setText_Animated(tutorialMajorText, I2.Loc.ScriptLocalization.Tutorial_3, 0.02f);
                    doOnceTextIntelLocateFound = true;
                    Main.timeForThisStep = 0;
                }


                // The crosshair blinks on a 3 second cycle: it is drawn while the timer is under 2
                // seconds and skipped from 2 to 3. For example, at 2.5 seconds it is hidden, and
                // past 3 the cycle restarts.
                tutcrosshairBlinkTimer += Time.deltaTime;
                if (tutcrosshairBlinkTimer < 2f)
                {
                    DrawCrossHair();
                }
                else
                    if (tutcrosshairBlinkTimer > 3f)
                    {
                    tutcrosshairBlinkTimer = 0f;

                    }


                // Until the opponent is found, the pointer bobs on a 0.7 second cycle with two
                // heights. On a 1920-wide screen the Y offset is -2.88 for the first 0.35 seconds
                // and -2.208 for the rest.
                if (!tutPlayerIsFound)
                {
                    tutorialPointerMovementTimer += Time.deltaTime;
                    if (tutorialPointerMovementTimer < 0.35f)
                    {
                        moveTutPtrX = Screen.width * 0.007f;
                        moveTutPtrY = -Screen.width * 0.0015f;
                    }
                    else
                    {
                        if (tutorialPointerMovementTimer > 0.7f)
                        {
                            tutorialPointerMovementTimer = 0f;

                        }
                        moveTutPtrY = -Screen.width * 0.00115f;


                    }


                    Vector2 tmp = (Vector2)Camera.main.WorldToScreenPoint(multiplayerScriptRef.getOpponentTransform().position);

                    tutorialPointer.gameObject.SetActive(true);
               
                    // The pointer is placed in world space just left of the opponent, 3.9 units
                    // plus the bob offset above it and 1 unit lower on z. It therefore follows the
                    // opponent rather than a screen position.
                    tutorialPointer.gameObject.transform.position = new Vector3
                        (multiplayerScriptRef.GetOpponentPosition().x - 0.2f ,
                     multiplayerScriptRef.GetOpponentPosition().y + 3.9f + moveTutPtrY,
                        multiplayerScriptRef.GetOpponentPosition().z -1);
                    tutorialPointer.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

                }

            }
        }
        else
                if(tutorialId == TUT_SCOPE_VIEW)
        {
            // Scope start hides the pointer, plays the Tutorial_4 text and click sound once, and
            // waits for the scope button to run the idle-to-aim animation.
            if (tutorialInternalId == TUT_TEXT_SCOPE_START)
            {
                Main.timeForThisStep += Time.deltaTime;
                tutorialPointer.gameObject.SetActive(false);

                float safeX = Screen.width * 0.6f;
                float safeY = Screen.height * 0.147f;

                if (!doOnceTextScopeStart)
                {
                    setText_Animated(tutorialMajorText, I2.Loc.ScriptLocalization.Tutorial_4, 0.02f);
                    doOnceTextScopeStart = true;
                    secondaryClick.Play();
                    Main.timeForThisStep = 0;

                }

         

        

                DrawCrossHair();
                // This timer blinks the scope button image on a 2 second cycle: visible under 1.5
                // seconds, hidden from 1.5 to 2, then reset.
                tutorialScaleButtonFactor += Time.deltaTime;

                inGamePopupCanvas.gameObject.SetActive(true);
         
                // The scope button is only re-enabled while the gun is not reloading.
                if(!multiplayerScriptRef.reload)
                    panelScopeButtonObj.gameObject.SetActive(true);
                float btnWidth = 128 * Main.widthFactor;

                // This block runs only after a click has started idle-to-aim (animPlaying) and
                // that clip has finished. animPlaying is set further down, after this check, so
                // completion is detected at the earliest on the next call.
                if (!multiplayerScriptRef.animGun.IsPlaying(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM)) && animPlaying)
                {

                    if (!multiplayerScriptRef.sound_scope.isPlaying)
                    {
                        multiplayerScriptRef.sound_scope.transform.position = new Vector3(Camera.main.transform.position.x,
                         Camera.main.transform.position.y,
                         Camera.main.transform.position.z); ;
                        multiplayerScriptRef.sound_scope.Play();
                    }

                    if (!multiplayerScriptRef.sound_scorezoom.isPlaying)
                    {
                        multiplayerScriptRef.sound_scorezoom.transform.position = new Vector3(Camera.main.transform.position.x,
                         Camera.main.transform.position.y,
                         Camera.main.transform.position.z); ;
                        multiplayerScriptRef.sound_scorezoom.Play();
                    }
                    multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.SCOPE_VIEW);
                    animPlaying = false;
                    // The idle-to-aim state's speed is put back to 1 so the next playback runs at
                    // normal pace.
                    foreach (AnimationState state in multiplayerScriptRef.animGun)
                    {
                        if (state.clip.name == multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM))
                        {
                            state.speed = 1f;
                        }
                    }
                    playerHealthBarObj.gameObject.SetActive(true);
                    enemyHealthBarObj.gameObject.SetActive(true);

                    _scopeViewClicked = false;
                    multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.SCOPE_VIEW);
                  

                    if (!multiplayerScriptRef.sound_scope.isPlaying)
                    {
                        multiplayerScriptRef.sound_scope.transform.position = new Vector3(Camera.main.transform.position.x,
                         Camera.main.transform.position.y,
                         Camera.main.transform.position.z); ;
                        multiplayerScriptRef.sound_scope.Play();
                    }

                    if (!multiplayerScriptRef.sound_scorezoom.isPlaying)
                    {
                        multiplayerScriptRef.sound_scorezoom.transform.position = new Vector3(Camera.main.transform.position.x,
                         Camera.main.transform.position.y,
                         Camera.main.transform.position.z); ;
                        multiplayerScriptRef.sound_scorezoom.Play();
                    }
                    // Moving to the fire step clears doOnceFireButton, so its text, sound and
                    // scope animation replay each time the fire step is entered.
                    tutorialId = TUT_FIRE_BUTTON;
                    doOnceFireButton = false;

                    // setStep2 lets the Step 2 analytics call happen only once, even if scope view
                    // is entered again after zooming out.
                    if (setStep2)
                    {
                        setStep2 = false;

                        Main.variablesDictionary.Clear();
                        Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
                        Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
                        Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
                        Main.CallToFuseBox("Complete Tutorial Step", "Tutorial Step Number", "Step 2");
                        Main.timeForThisStep = 0;
                    }

                    primaryClickSound.transform.position = Camera.main.transform.position;
                    primaryClickSound.Play();

                }

                if (tutorialScaleButtonFactor < 1.5f)
                {

                    panelScopeButtonObj.GetComponent<Image>().enabled = true;
                    // A click is consumed in both halves of the blink cycle, so the button works
                    // whether or not its image is showing at that moment.
                    if (_scopeViewClicked)
                    {
                        multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM));
                        multiplayerScriptRef.animGun.Play();
                        _scopeViewClicked = false;

                        animPlaying = true;
                    }


                }
                else
                {
                    panelScopeButtonObj.GetComponent<Image>().enabled = false;
                    if (_scopeViewClicked)
                    {
                        multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_TO_AIM));
                        multiplayerScriptRef.animGun.Play();
                        _scopeViewClicked = false;

                        animPlaying = true;
                    }


                    if (tutorialScaleButtonFactor > 2f)

                    {
                        tutorialScaleButtonFactor = 0f;

                    }

                }






            }
        }else
            if(tutorialId == TUT_FIRE_BUTTON)
            {
                // The fire step first plays the Tutorial_5 text, a click and the ScopeSetActive
                // animator state once, and restarts the step timer.
                Main.timeForThisStep += Time.deltaTime;
                if (!doOnceFireButton)
                {
                    setText_Animated(tutorialMajorText, I2.Loc.ScriptLocalization.Tutorial_5, 0.02f);
                    secondaryClick.Play();
                    doOnceFireButton = true;
                    inGameScope.GetComponent<Animator>().Play("ScopeSetActive");
                    Main.timeForThisStep = 0;

                }
            


            
                 crossHairRI.gameObject.SetActive(false);
              

                float safeX = Screen.width * 0.6f;
                float safeY = Screen.height * 0.07f;

                panelZoomOutButtonObj.gameObject.SetActive(true);
                panelFireButtonObj.gameObject.SetActive(true);
                tutorialScaleButtonFactor += Time.deltaTime;
                // The fire button image blinks on a 2 second cycle: visible under 1 second and
                // hidden from 1 to 2. Firing is handled in both halves.
                if (tutorialScaleButtonFactor < 1f)
                {
                    panelScopeButtonObj.gameObject.SetActive(false);
                    panelFireButtonObj.GetComponent<Image>().enabled = true;

                    // FireButtonUpdateAndDraw runs only once the camera's field of view has
                    // narrowed below 2.1 degrees, that is, once the scope zoom has come far enough
                    // in.
                    if (Camera.main.fieldOfView < 2.1f)
                    {
                        FireButtonUpdateAndDraw();
                    }
                }
                else
                {
                    panelFireButtonObj.GetComponent<Image>().enabled = false;
                    if (Camera.main.fieldOfView < 2.1f)
                    {
                        FireButtonUpdateAndDraw();
                    }
                    if (tutorialScaleButtonFactor > 2f)
                    {
                        tutorialScaleButtonFactor = 0f;

                    }

                }

                // The scope wind offset is recalculated on every call in the fire step, whether or
                // not the player fires.
                CalculateScopeWindOffset();

                // Zoom-out is ignored while Main.fireRateIsOn. Otherwise it returns to scope view,
                // hides the fire and zoom buttons, and plays the scope-off and aim-to-idle
                // animations. It clears doOnceTextScopeStart so the scope text and sound repeat.
                if (_zoomOutViewClicked && !Main.fireRateIsOn)
                {
                    _zoomOutViewClicked = false;

                    if (!multiplayerScriptRef.sound_scope.isPlaying)
                    {
                        multiplayerScriptRef.sound_scope.transform.position = new Vector3(Camera.main.transform.position.x,
                         Camera.main.transform.position.y,
                         Camera.main.transform.position.z); ;
                        multiplayerScriptRef.sound_scope.Play();
                    }
                    tutorialId = TUT_SCOPE_VIEW;
                    panelZoomOutButtonObj.gameObject.SetActive(false);
                    panelFireButtonObj.gameObject.SetActive(false);
                    inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
                    scopeUpgradesCanvas.GetComponent<Animator>().Play("ScopeUpgradeSetOff");

             
                    multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
                    multiplayerScriptRef.GetPlayerGunModel().SetActive(true);
                    multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_AIM_TO_IDLE
                 ));


                    multiplayerScriptRef.animGun.Play();
                    doOnceTextScopeStart = false;
                }

                if (multiplayerScriptRef.reload)
                {

                    float fireRateFactor = 1;
                    if (Main.thirtythreeOn)
                        fireRateFactor = 15f;

                    if (Main.thirtythreeOn)
                        fireRateFactor = 20f;

                    if (Main.thirtythreeOn)
                        fireRateFactor = 25f;

                    //should reset reload status when  player switches to scope view while reloading

                    if (Camera.main.fieldOfView > 4f && 
                        !multiplayerScriptRef.animGun.IsPlaying("AS_50_Mag_Reload") && !gunReloadAnimOn)
                    {

                        // The reload takeover needs the camera zoomed out past 4 degrees, the
                        // reload clip idle and gunReloadAnimOn clear. Setting gunReloadAnimOn here
                        // keeps this block from restarting the reload on every call.
                        playIdleToAimAfterReload = true;
                        gunReloadAnimOn = true;

                        multiplayerScriptRef.GetPlayerGunModel().SetActive(true);
                        multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_RELOAD
              ));
                        multiplayerScriptRef.animGun.Play();

                        foreach (AnimationState state in multiplayerScriptRef.animGun)
                        {
                            if (state.clip.name == "AS_50_Mag_Reload")
                            {
                                // fireRateSetting is set to 3 just before the checks, so only the
                                // 1.3x speed branch applies to the reload clip.
                                float fireRateSetting = 3f;

                                if (fireRateSetting == 5f)
                                    state.speed = 0.8f;
                                if (fireRateSetting == 4f)
                                    state.speed = 1f;
                                if (fireRateSetting == 3f)
                                    state.speed = 1.3f;
                                if (fireRateSetting == 2f)
                                {
                                    state.speed = 1.5f;
                                    state.time = state.length / 3f;
                                }

                                if (fireRateSetting == 1f)
                                {
                                    state.speed = 2f;
                                    state.time = state.length / 2f;
                                }


                                // The end-of-reload sound is tied to a 0.1 second window of clip
                                // time. It is not restarted while it is still playing.
                                if ((state.time >= 2.6f) && (state.time <= 2.7f) && multiplayerScriptRef.sound_reload_end.isPlaying == false)
                                {
                                    multiplayerScriptRef.sound_reload_end.Play();
                                }
                            }
                        }
                        // While the reload runs the scope quad and tutorial text canvas are hidden
                        // and the step returns to scope view. Buttons and scope canvases are
                        // switched off as in the zoom-out path.
                        multiplayerScriptRef.scopeQuadObj.SetActive(false);
                        inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
                   
                        tutorialMajorCanvas.gameObject.SetActive(false);
                        tutorialId = TUT_SCOPE_VIEW;
                        panelZoomOutButtonObj.gameObject.SetActive(false);
                        panelFireButtonObj.gameObject.SetActive(false);
                        inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
                        scopeUpgradesCanvas.GetComponent<Animator>().Play("ScopeUpgradeSetOff");



                    }

                    // This loop runs on every call while reloading, so the end sound can start in
                    // any frame whose clip time falls in the 2.6–2.7 window. At 1.3x speed and 60
                    // fps the clip advances about 0.022 seconds per frame, so roughly four frames
                    // land in that window.
                    foreach (AnimationState state in multiplayerScriptRef.animGun)
                    {
                        if (state.clip.name == "AS_50_Mag_Reload")
                        {
                            if ((state.time >= 2.6f) && (state.time <= 2.7f) && multiplayerScriptRef.sound_reload_end.isPlaying == false)
                            {
                                multiplayerScriptRef.sound_reload_end.Play();
                            }

                        }
                    }


                }




            }else
            if(tutorialId == TUT_TUTORIAL_END)
        {
            if (tutorialInternalId == TUT_TUTORIAL_END_KILL)
            {
            }
            if (tutorialInternalId == TUT_TUTORIAL_END_HEALTHBARS)
            {
            }

            if (tutorialInternalId == TUT_TUTORIAL_END_HEALTHBAR_ROUND)
            {
            }
        }
        else
                      if (tutorialId == TUT_WIND_VIEW)
        {

        }
        else
                      if (tutorialId == TUT_DISTANCE_VIEW)
        {

        }
        else
                      if (tutorialId == TUT_TEXT_VIEW)
        {
            // The welcome sub-step covers the screen with a 70% black quad on every call, then
            // times out into the locate step.
            if (tutorialInternalId == TUT_TEXT_WELCOME_PLAYER)
            {
                float safeX = Screen.width * 0.6f;
                float safeY = Screen.height * 0.07f;

                Main.DrawQuad(new Rect(0,0,Screen.width,Screen.height),
                     new Color(0f,0f,0f,0.7f));
                float elementOneTutorialMajorTextY = 0;
                float elementTwoTutorialMajorTextY = 0;
                float scaleFactorX = 0;
                float scaleFactorY = 0;

                if (Main.deviceAspectRatio == Main._IPAD)
                {
                    elementOneTutorialMajorTextY = -Screen.height * 0.12f;
                    elementTwoTutorialMajorTextY = elementOneTutorialMajorTextY + Screen.height * 0.07f;

                    scaleFactorX = Screen.width * 0.005f;
                }
                else
                    if (Main.deviceAspectRatio == Main._IPHONE5)

                {

                }
                else
                    if (Main.deviceAspectRatio == Main._IPHONE4S)

                {
                    elementOneTutorialMajorTextY = -Screen.height * 0.05f;
                    elementTwoTutorialMajorTextY = elementOneTutorialMajorTextY + Screen.height * 0.045f;
                    scaleFactorX = Screen.width * 0.005f;
                }

                tutorialMajorCanvas.gameObject.SetActive(true);
            
                // On first entry the gun is shown in its idle clip and the canvas's first RawImage
                // slides in from x -1800 to -950. The slide waits 0.3 seconds and lasts 0.7. The
                // text box gets blank text at once, and Tutorial_6 starts after 1 second, when the
                // slide has ended.
                if (!doOnceWelcomeField)
                {
                    multiplayerScriptRef.GetPlayerGunModel().SetActive(true);
                    multiplayerScriptRef.animGun.clip = multiplayerScriptRef.animGun.GetClip(multiplayerScriptRef.GetPlayerGunAnim(multiplayerScriptRef.GET_IDLE_ANIM
              ));
                    multiplayerScriptRef.animGun.Play();

                    GameObject rawAudio = tutorialMajorCanvas.GetComponentInChildren<RawImage>().gameObject;



                    rawAudio.transform.localPosition = new Vector3(-1800f,rawAudio.transform.localPosition.y,rawAudio.transform.localPosition.z);
                    LeanTween.moveLocalX(rawAudio, -950f, 0.7f).setDelay(0.3f).setEase(LeanTweenType.easeInOutQuad);
                    setText_Animated(tutorialMajorText, "  ", 0.02f);
                    LeanTween.delayedCall(1f, () => {
                        setText_Animated(tutorialMajorText, I2.Loc.ScriptLocalization.Tutorial_6, 0.02f);
                    });
                    doOnceWelcomeField = true;
                }



                float baseX = Screen.width * 0.6f;

                // After 3.5 seconds the tutorial moves to the binocular locate step and activates
                // the player. The timer is reset so a later return to this sub-step waits the full
                // time again.
                welcomeTextSkipTimer += Time.deltaTime;
                if (welcomeTextSkipTimer > 3.5f)
                {
                    welcomeTextSkipTimer = 0f;
                        tutorialId = TUT_BINOCULAR_VIEW;

                    tutorialInternalId = TUT_TEXT_INTEL_LOCATE;

                    multiplayerScriptRef.SetActivePlayer(true);

                    tutorialDelayOn = true;

                    primaryClickSound.transform.position = Camera.main.transform.position;
          
                   Main.timeForThisStep = 0;
                    // The click sound plays only when Main.SFXsoundIsOn is set, but its position
                    // is updated either way.
                    if(Main.SFXsoundIsOn)
                    primaryClickSound.Play();

                }

            }
            if (tutorialInternalId == TUT_TEXT_NORMAL_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_NORMAL_DONE)
            {
            }
            if (tutorialInternalId == TUT_TEXT_BINO_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_IN_BINO)
            {

            }
            if (tutorialInternalId == TUT_TEXT_BINO_DONE)
            {

            }
            if (tutorialInternalId == TUT_TEXT_SCOPE_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_SCOPE_DONE)
            {

            }
            if (tutorialInternalId == TUT_TEXT_FIRE_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_FIRE_DONE)
            {

            }
            if (tutorialInternalId == TUT_TEXT_PILL_START)
            {

            }
            if (tutorialInternalId == TUT_TEXT_PILL_DONE)
            {

            }
        }

    }
}
