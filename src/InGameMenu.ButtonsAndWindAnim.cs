/*
 * Handles in-game HUD input and timed text effects. Most button handlers only set a flag, while
 * the steady pill and thermal handlers also spend an item and update counters on Main and
 * multiplayerScriptRef. PinchZoom maps the camera's field of view to a view mode and plays that
 * mode's sound once per change. WindDistanceAnim is a frame-driven state machine: each call adds
 * Time.deltaTime to totalDistWindTAnimTimer, and the flags dotAnimOn, distTextAnimOn,
 * windDotAnimOn, windAnimOn and blinkAllTextOn pass control from phase to phase.
 * totalDistWindTAnimTimer1 holds the time each phase began. setText_Animated reveals a string one
 * character at a time with LeanTween.
 */
using UnityEngine;


using ArabicSupport;

public partial class InGameMenu : MonoBehaviour {

	/// <summary>
	/// Picks the view mode from Camera.main.fieldOfView. Above 5 and below 20 is binocular, 0.5 up
	/// to below 3 is scope, and 20 or more is normal. Values in no band (3 to 5, or below 0.5)
	/// leave the mode as it was. For example, zooming from 10 to 4 to 1 gives binocular, then still
	/// binocular, then scope.
	/// </summary>
	void PinchZoom()
	{
		
		// Each branch first compares against the current view id, so a sound fires once when the
		// mode changes, not on every frame spent inside the band.
		if (Camera.main.fieldOfView < 20.0f && Camera.main.fieldOfView > 5.0f)
		{
			//--------- Sound when binocular
			if (multiplayerScriptRef.GetCurrentViewId() != multiplayerScriptRef.BINOCULOR_VIEW)
			{
				// The sound object is moved to the camera's position before playing, so it is
				// heard from where the view is.
				multiplayerScriptRef.sound_binocular.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
				multiplayerScriptRef.sound_binocular.Play();
				
				// Storing the new id is what stops this branch from replaying the sound on the
				// next frame.
				multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
			}
		}
		else if (Camera.main.fieldOfView < 3.0f && Camera.main.fieldOfView >= 0.5f)
		{
			//--------- Sound when scope
			if (multiplayerScriptRef.GetCurrentViewId() != multiplayerScriptRef.SCOPE_VIEW)
			{
				// Added checking kung naplay na ang sound effect...dahil nagkakaroon na ng loops ang sound effect
				if (!multiplayerScriptRef.sound_scope.isPlaying)
				{
					// Play is skipped while a clip is still sounding, so entering this branch
					// again does not restart it from the beginning.
					multiplayerScriptRef.sound_scope.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
					multiplayerScriptRef.sound_scope.Play();
				}
				if (!multiplayerScriptRef.sound_scorezoom.isPlaying)
				{
					multiplayerScriptRef.sound_scorezoom.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
					multiplayerScriptRef.sound_scorezoom.Play();
				}
				
				// The id is set even when both clips were already playing, so the scope branch is
				// not re-entered while the view stays zoomed.
				multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.SCOPE_VIEW);
			}				
		}
		else if (   Camera.main.fieldOfView >= 20.0f &&
					multiplayerScriptRef.GetCurrentViewId() != multiplayerScriptRef.NORMAL_VIEW)
		{
			// Returning to normal resets the mode first and reuses the binocular sound as the cue
			// for zooming out.
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.NORMAL_VIEW);

			multiplayerScriptRef.sound_binocular.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
			multiplayerScriptRef.sound_binocular.Play();
		}
		
	}
	
    /// <summary>
    /// Text placement is scaled to the screen. For example, a 1000 by 600 screen gives an x of 100,
    /// a y of 400 and a text size of 45.
    /// </summary>
    void AcquiringTarget()
    {
        float acqTargetTextXPos = Screen.width * 0.1f;
        float acqTextTextYPos = Screen.width *0.4f;

        float acqTextTextSize = Screen.height * 0.075f;
        
        // Acquring Target each target bool one
        _aquiringTargetTimer1 += Time.deltaTime;
        int dotAnimPartCount = 1;
        // Once _aquiringTargetTimer2 passes 17% of the screen width (170 on a 1000-wide screen),
        // both timers and _aquiringTargetBool2 are reset together, so the next cycle starts from
        // zero.
        if (_aquiringTargetTimer2 > (Screen.width * 0.17f))
        {
            _aquiringTargetTimer1 = 0.0f;
            _aquiringTargetBool2 = false;
            _aquiringTargetTimer2 = 0.0f;
        }

    }

    // handle Fire Button
    public void handleFireButton()
    {
        // Presses are ignored while Main.fireRateIsOn is set. Otherwise the handler acts only by
        // raising _fireButtonClicked, not by firing directly.
        if (!(Main.fireRateIsOn))
        {
            _fireButtonClicked = true;
        }
    }
    
    // Handle Scope Button
    public void handleScopeButton()
    {
        // Like the other handlers here, it records the press in a field and returns without
        // changing the camera itself.
        _scopeViewClicked = true;      
    }

    // Handle Back Button
    public void handleBackButton()
    {
        // Only marks the press; the back popup and its yes/no answers are handled through separate
        // flags.
        panelBackButtonClicked = true;
    }

    // Handle Zoom Out Button
    public void handleScopeOutButton()
    {
        // Zoom-out is accepted only once fieldOfView is below 11, so presses at wider views set
        // nothing.
        if (Camera.main.fieldOfView < 11.0f)
        {
            _zoomOutViewClicked = true;
            
        }

    }

    // Handle Back Popup Yes Button
    public void handleBackPopupYesButton()
    {
        panelbackPopupYesButtonClicked = true;
    }

    // Handle Back Popup No Button
    public void handleBackPopupNoButton()
    {
        panelbackPopupNoButtonClicked = true;
    }

    /// <summary>
    /// Uses one steady pill only if at least one is owned and no pill is already running. Both
    /// checks together keep the count from dropping below zero and stop a running pill from being
    /// restarted.
    /// </summary>
    public void handleSteadyPillButton()
    {
        if (Main.GetTotalPills() > 0 && !(Main.steadyPillOn))
        {
            // Usage is counted per round on multiplayerScriptRef and overall in playerStats, each
            // by one per accepted press.
            multiplayerScriptRef.betaBlockerPillUsed = true;
            multiplayerScriptRef.betaBlockerPillUsedThisRound++;

            // Setting steadyPillOn here makes later presses fail the guard until it is cleared.
            Main.steadyPillOn = true;

            Main.playerStats.AddTotalPillsUsed(1);
            // The countdown restarts at steadyPillTotalTime, so each pill gives the full duration.
            Main.steadyPillTimeCounter = Main.steadyPillTotalTime;
            this.panelSteadyPillButtonObjHB.SetActive(true);
            // The HB panel fades in while the normal button fades out and is made non-interactable
            // a few steps later, so the visible control swaps while the pill runs.
            this.panelSteadyPillButtonObjHB.GetComponent<Animator>().Play("SteadyPillHBFadeInAnim");

            this.sparkObj.SetActive(true);

            this.steadyPillTextHB.text = this.steadyPillText.text;

            this.panelSteadyPillButtonObj.GetComponent<Animator>().Play("SteadyPillFadeOutAnim");
            this.panelSteadyPillButtonObj.GetComponent<UnityEngine.UI.Button>().interactable = false;

            // The count is lowered and then written to the HB label. For example, with 3 pills the
            // label ends at "2".
            Main.SetTotalPills(Main.GetTotalPills() - 1);
            this.steadyPillTextHB.text = Main.GetTotalPills().ToString();
            // Each accepted use is reported to the pill achievement tracker.
            Main.menuAchievements.UpdateAchievement(Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_USE_2_PILLS);
        }
    }

    /// <summary>
    /// Must be called every frame. Phases run in a fixed order: dots on the distance, the distance
    /// digits, dots on the wind, the wind label and value, then both texts blinking. After that it
    /// returns to the dot phase and sets aquiringTargetDone. Each phase-ending branch stores the
    /// current time in totalDistWindTAnimTimer1 and returns, so the next phase starts on the
    /// following frame, measured from that mark.
    /// </summary>
    void WindDistanceAnim()
    {
        // The timer is shared by all phases; only the final blink step sets it back to zero.
        totalDistWindTAnimTimer += Time.deltaTime;
        
        if (dotAnimOn)
        {
            // The wind text is kept blank while the distance dots run.
            windText.text = " ";
            float textAnimTimerPart1 = 0.2f;
            float textAnimTimerPart2 = 0.1f;

            // The dot phase uses the absolute timer. It shows "." until 0.2 s, then alternates
            // every 0.1 s up to 0.9 s. Between 0.9 and 1.0 s no branch matches, so the last " "
            // stays until the phase ends after 1.0 s.
            if (totalDistWindTAnimTimer < textAnimTimerPart1) //0.2f
            {
                distanceText.text = ".";
            }
            else if (totalDistWindTAnimTimer < textAnimTimerPart1 + textAnimTimerPart2 * 1.0f) // 0.1f
            {
                distanceText.text = string.Empty;
            }
            else if (totalDistWindTAnimTimer < textAnimTimerPart1 + textAnimTimerPart2 * 2.0f)
            {
                distanceText.text = ".";
            }
            else if (totalDistWindTAnimTimer < textAnimTimerPart1 + textAnimTimerPart2 * 3.0f)
            {
                distanceText.text = string.Empty;
            }
            else if (totalDistWindTAnimTimer < textAnimTimerPart1 + textAnimTimerPart2 * 4.0f)
            {
                distanceText.text = ".";
            }
            else if (totalDistWindTAnimTimer < textAnimTimerPart1 + textAnimTimerPart2 * 5.0f)
            {
                distanceText.text = " ";
            }
            else if (totalDistWindTAnimTimer < textAnimTimerPart1 + textAnimTimerPart2 * 6.0f)
            {
                distanceText.text = ".";
            }
            else if (totalDistWindTAnimTimer < textAnimTimerPart1 + textAnimTimerPart2 * 7.0f)
            {
                distanceText.text = " ";
            }

            // Ends the dot phase, leaving a single dot and handing over to the distance digits.
            if (totalDistWindTAnimTimer > textAnimTimerPart1 + textAnimTimerPart2 * 8.0f)
            {
                distanceText.text = ".";
                totalDistWindTAnimTimer1 = totalDistWindTAnimTimer;
                distTextAnimOn = true;
                dotAnimOn = false;
                return;
            }
        }

        if (distTextAnimOn)
        {
            // Each later phase starts 0.05 s after its recorded mark. For example, with a mark of
            // 1.02 the distance shows "2" until 1.07, two digits until 1.12 and three digits with
            // " M" until 1.17. The phase ends once the timer passes 1.22.
            float totalDistWindTAnimTimer_2 = totalDistWindTAnimTimer1 + 0.05f;
            float textAnimTimerPart1 = 0.05f;

            if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2)
            {
                distanceText.text = "2";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 1.0f)
            {
                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "25";
                }
                else
                {
                    distanceText.text = "20";
                }
                
                // distanceOffsetString must hold at least three characters, or the indexing here
                // and in the later phases throws.
                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() + multiplayerScriptRef.distanceOffsetString[1].ToString();
                
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 2.0f)
            {
                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "250";
                }
                else
                {
                    distanceText.text = "200";
                }

                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() +
                                    multiplayerScriptRef.distanceOffsetString[1].ToString() +
                                    multiplayerScriptRef.distanceOffsetString[2].ToString() + 
                                    " M";
            }

            // The final digits stay on screen when the phase hands over to the wind dots.
            if (totalDistWindTAnimTimer > totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 3.0f)
            {

                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "250 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }
                else
                {
                    distanceText.text = "200 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }

                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() +
                                    multiplayerScriptRef.distanceOffsetString[1].ToString() +
                                    multiplayerScriptRef.distanceOffsetString[2].ToString() + 
                                    " M";
                totalDistWindTAnimTimer1 = totalDistWindTAnimTimer;
                distTextAnimOn = false;
                windDotAnimOn = true;
                return;
            }
        }

        if (windDotAnimOn)
        {
            // The wind dots blink in 0.05 s steps from the mark plus 0.05. The phase ends once the
            // timer is more than 0.3 s past the mark, clearing windText.
            float totalDistWindTAnimTimer_2 = totalDistWindTAnimTimer1 + 0.05f;
            float textAnimTimerPart1 = 0.05f;

            if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2)
            {
                windText.text = ".";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 1.0f)
            {
                windText.text = string.Empty;
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 2.0f)
            {
                windText.text = ".";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 3.0f)
            {
                windText.text = string.Empty;
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 4.0f)
            {
                windText.text = ".";
            }
            if (totalDistWindTAnimTimer > totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 5.0f)
            {
                windText.text = string.Empty;
                totalDistWindTAnimTimer1 = totalDistWindTAnimTimer;
                windAnimOn = true;
                windDotAnimOn = false;
                return;
            }
        }

        if (windAnimOn)
        {
            // For the first four 0.05 s steps the plain localized label is shown. Dots are then
            // added one per step, then a sign, then a leading digit, and the full value once the
            // timer is 0.5 s past the mark.
            float totalDistWindTAnimTimer_2 = totalDistWindTAnimTimer1 + 0.05f;
            float textAnimTimerPart1 = 0.05f;

            if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2)
            {
                windText.text = I2.Loc.ScriptLocalization.WindText;
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 1.0f)
            {
                windText.text = I2.Loc.ScriptLocalization.WindText;
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 2.0f)
            {
                windText.text = I2.Loc.ScriptLocalization.WindText;
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 3.0f)
            {
                windText.text = I2.Loc.ScriptLocalization.WindText;
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 4.0f)
            {
                windText.text = I2.Loc.ScriptLocalization.WindText + ".";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 5.0f)
            {
                windText.text = I2.Loc.ScriptLocalization.WindText + "..";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 6.0f)
            {
                windText.text = I2.Loc.ScriptLocalization.WindText + "...";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 7.0f)
            {
                // The sign comes from windOffset itself: zero shows a space, negative values "-"
                // and positive values "+".
                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "... ";
                        
                }
                else if (multiplayerScriptRef.windOffset < 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-";
                }
                else
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+";
                }
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 8.0f)
            {
                // Values of magnitude below 10 show a leading "0" and those of 10 or more show
                // "1". For example, 9.5 gives "+0", while 10 fails the first test and gives "+1".
                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "... 0";
                }
                else if (multiplayerScriptRef.windOffset > 0.0f && multiplayerScriptRef.windOffset < 10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+0";
                }
                else if (multiplayerScriptRef.windOffset < 0.0f && multiplayerScriptRef.windOffset > -10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-0";
                }
                else if (multiplayerScriptRef.windOffset > 9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+1";
                }
                else if (multiplayerScriptRef.windOffset < -9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-1";
                }
            }
            
            if (totalDistWindTAnimTimer > totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 9.0f)
            {
                // Small magnitudes are padded with "0" before windOffsetString. If windOffset is 5
                // and windOffsetString is "5", the result is "...+05". If windOffset is -12 and
                // windOffsetString is "12", it is "...-12". A zero offset shows "... 0" without
                // appending the string.
                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "... 0";
                }
                else if (multiplayerScriptRef.windOffset > 0.0f && multiplayerScriptRef.windOffset < 10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < 0.0f && multiplayerScriptRef.windOffset > -10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset > 9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < -9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-" + multiplayerScriptRef.windOffsetString;
                }

                // Hands over to the blink phase with both texts already at their final values.
                totalDistWindTAnimTimer1 = totalDistWindTAnimTimer;
                blinkAllTextOn = true;
                windAnimOn = false;
                return;
            }
        }

        if (blinkAllTextOn)
        {
            // Blink steps are 0.1 s long. Text is shown until the mark plus 0.05, then blanked and
            // shown alternately up to the mark plus 0.85. After that no branch matches, so the
            // last shown text stays until the mark plus 1.95.
            float totalDistWindTAnimTimer_2 = totalDistWindTAnimTimer1 + 0.05f;
            float textAnimTimerPart1 = 0.1f;

            if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2)
            {
                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "250 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }
                else
                {
                    distanceText.text = "200 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }

                // In this phase the distance uses the localized meters letter rather than the
                // fixed " M" of the digit phase.
                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() + multiplayerScriptRef.distanceOffsetString[1].ToString() + multiplayerScriptRef.distanceOffsetString[2].ToString() + " " + I2.Loc.ScriptLocalization.MetersFirstLetter;

                // The same wind formatting as the final wind step is repeated on every shown step,
                // so the blinking text matches what the wind phase left.
                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "... 0";
                }
                else if (multiplayerScriptRef.windOffset > 0.0f && multiplayerScriptRef.windOffset < 10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < 0.0f && multiplayerScriptRef.windOffset > -10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset > 9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < -9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-" + multiplayerScriptRef.windOffsetString;
                }
            }

            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 1.0f)
            {
                // Blank steps set both texts to a space, hiding distance and wind together.
                distanceText.text = " ";
                windText.text = " ";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 2.0f)
            {
                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "250 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }
                else
                {
                    distanceText.text = "200 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }

                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() + multiplayerScriptRef.distanceOffsetString[1].ToString() + multiplayerScriptRef.distanceOffsetString[2].ToString() + " " + I2.Loc.ScriptLocalization.MetersFirstLetter;

                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "... 0";
                }
                else if (multiplayerScriptRef.windOffset > 0.0f && multiplayerScriptRef.windOffset < 10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < 0.0f && multiplayerScriptRef.windOffset > -10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset > 9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < -9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-" + multiplayerScriptRef.windOffsetString;
                }
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 3.0f)
            {
                distanceText.text = " ";
                windText.text = " ";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 4.0f)
            {
                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "250 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }
                else
                {
                    distanceText.text = "200 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }

                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() + multiplayerScriptRef.distanceOffsetString[1].ToString() + multiplayerScriptRef.distanceOffsetString[2].ToString() + " " + I2.Loc.ScriptLocalization.MetersFirstLetter;

                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + ".... 0";
                }
                else if (multiplayerScriptRef.windOffset > 0.0f && multiplayerScriptRef.windOffset < 10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < 0.0f && multiplayerScriptRef.windOffset > -10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset > 9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < -9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-" + multiplayerScriptRef.windOffsetString;
                }
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 5.0f)
            {
                distanceText.text = " ";
                windText.text = " ";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 6.0f)
            {
                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "250 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }
                else
                {
                    distanceText.text = "200 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }

                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() + multiplayerScriptRef.distanceOffsetString[1].ToString() + multiplayerScriptRef.distanceOffsetString[2].ToString() + " " + I2.Loc.ScriptLocalization.MetersFirstLetter;

                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "... 0";
                }
                else if (multiplayerScriptRef.windOffset > 0.0f && multiplayerScriptRef.windOffset < 10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < 0.0f && multiplayerScriptRef.windOffset > -10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset > 9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < -9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-" + multiplayerScriptRef.windOffsetString;
                }
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 7.0f)
            {
                distanceText.text = " ";
                windText.text = " ";
            }
            else if (totalDistWindTAnimTimer < totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 8.0f)
            {
                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "250 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }
                else
                {
                    distanceText.text = "200 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }

                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() + multiplayerScriptRef.distanceOffsetString[1].ToString() + multiplayerScriptRef.distanceOffsetString[2].ToString() + " " + I2.Loc.ScriptLocalization.MetersFirstLetter;

                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "... 0";
                }
                else if (multiplayerScriptRef.windOffset > 0.0f && multiplayerScriptRef.windOffset < 10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < 0.0f && multiplayerScriptRef.windOffset > -10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset > 9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < -9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-" + multiplayerScriptRef.windOffsetString;
                }
            }

            // Finishing resets both timers to zero and re-arms the dot phase, so the whole
            // sequence can replay on the next call. It also sets aquiringTargetDone.
            if (totalDistWindTAnimTimer > totalDistWindTAnimTimer_2 + textAnimTimerPart1 * 19.0f)
            {
                blinkAllTextOn = false;
                dotAnimOn = true;
                
                totalDistWindTAnimTimer = 0.0f;
                totalDistWindTAnimTimer1 = 0.0f;

                aquiringTargetDone = true;

                if (multiplayerScriptRef.distanceOffset == 250.0f)
                {
                    distanceText.text = "250 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }
                else
                {
                    distanceText.text = "200 " + I2.Loc.ScriptLocalization.MetersFirstLetter;
                }

                // Both texts are written one last time, so the sequence always ends on the visible
                // values even if a frame skipped past the last shown step.
                distanceText.text = multiplayerScriptRef.distanceOffsetString[0].ToString() + multiplayerScriptRef.distanceOffsetString[1].ToString() + multiplayerScriptRef.distanceOffsetString[2].ToString() + " " + I2.Loc.ScriptLocalization.MetersFirstLetter;

                if (multiplayerScriptRef.windOffset == 0)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "... 0";
                }
                else if (multiplayerScriptRef.windOffset > 0.0f && multiplayerScriptRef.windOffset < 10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < 0.0f && multiplayerScriptRef.windOffset > -10.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-0" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset > 9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...+" + multiplayerScriptRef.windOffsetString;
                }
                else if (multiplayerScriptRef.windOffset < -9.0f)
                {
                    windText.text = I2.Loc.ScriptLocalization.WindText + "...-" + multiplayerScriptRef.windOffsetString;
                }
            }
        }
    }


	 /// <summary>
	 /// Schedules newText.Length + 1 LeanTween tweens, where the i-th tween shows the first i
	 /// characters after delay*i seconds. For example, "GO" with a delay of 0.1 shows "" at 0, "G"
	 /// at 0.1 and "GO" at 0.2, and the sound is stopped at 0.2.
	 /// </summary>
	 public static void setText_Animated(UnityEngine.UI.Text textObj, string newText, float delay)
	 {

		// The typing sound starts only when PlayerPrefs "SFXSoundIsOn" is 1. The later stop is
		// scheduled whatever that setting is.
		AudioSource audio = GameObject.FindGameObjectWithTag("Text_Sound").GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("SFXSoundIsOn") == 1)
			if(audio != null)audio.Play ();
		
		// Cancelling the object's tweens first stops an earlier reveal that is still running from
		// writing over the new text.
		LeanTween.cancel(textObj.gameObject);
	    
		// The loop runs to Length inclusive, so the final tween writes the whole string.
		for(int i=0; i < newText.Length+1; i++)
	    	{
	    		// A for-loop variable is shared across iterations, so each lambda needs its own
	    		// copy or every callback would see the final count.
	    		int iValue = i;
	    		LeanTween.value(textObj.gameObject, 0.0f, 1.0f, 0.01f).setDelay(delay*iValue).setOnComplete(
					() =>
					{
						// Substring(0, iValue) never exceeds the string, because iValue runs from
						// 0 to Length.
						textObj.text = newText.Substring(0, iValue);
					}		
	    				);
	    	}
		
		// The stop is timed to the start of the last tween, at newText.Length * delay.
		LeanTween.delayedCall(newText.Length * delay,
			
			()
			=>
			{
				if(audio != null)audio.Stop();
			}
			);

	  }

    /// <summary>
    /// Activates thermal only when it is not already active and at least one is owned. With 1
    /// owned, the label drops to "0" and later presses do nothing.
    /// </summary>
    public void handleThermalButton()
    {
        if (Main.thermalActiveStatus == false)
        {
            if (Main.GetTotalThermalOwned() > 0)
            {
                Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() - 1);
                // Each use is reported to three achievement tiers at once.
                Main.menuAchievements.UpdateAchievement(Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_USE_2_THERMALS);
                Main.menuAchievements.UpdateAchievement(Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_USE_4_THERMALS);
                Main.menuAchievements.UpdateAchievement(Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_USE_6_THERMALS);
                this.totalThermalCountText.text = Main.GetTotalThermalOwned().ToString();

                // Turn on the thermal
                RenderSettings.fog = false;

                // The flags are set before InitThermalEffect runs. thermalActiveStatus blocks
                // further presses until it is cleared.
                multiplayerScriptRef.thermalUsed = true;
                multiplayerScriptRef.thermalUsedThisRound++;
                Main.thermalOn = true;
                Main.thermalActiveStatus = true;
                multiplayerScriptRef.InitThermalEffect();
            }
        }
    }
    

}
