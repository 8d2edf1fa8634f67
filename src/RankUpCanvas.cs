/*
 * Plays the promotion sequence shown when a match raises the player's rank, and lets the player
 * turn a gun preview by dragging. setUpForRankUp puts each panel element back at its starting
 * pose. triggerRankUp then schedules timed LeanTween steps: the old badge fades in, the old rank's
 * XP bar fills, the badges swap while a new-rank bar fills, and the match reward is reduced by
 * what finishing the old rank took. After that the content rows, the buttons and the gun preview
 * arrive. The timed steps only set targets and flags; Update eases both bars toward those targets
 * on one shared delay timer, and handles mouse or single-touch drag while rankUpGuns is active.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class RankUpCanvas : MonoBehaviour
{
    public Slider rankUpSlider;
    public Text rankUpXpText;
    public Slider rankUpSliderNewRank;
    public Text rankUpXpTextNewRank;
    public RectTransform promotedTextBG;
    public RectTransform promotedText;
    public RectTransform prevRank;
    public RectTransform prevRankImage;
    public RectTransform prevRankTextBG;
    public RectTransform prevRankText;
    public RectTransform newRank;
    public RectTransform newRankImage;
    public RectTransform newRankTextBG;
    public RectTransform newRankText;    
    public RectTransform panelBG;
    public RectTransform energyBG;
    public RectTransform coinsBG;
    public RectTransform newContentBG;
    public RectTransform nextButtonBG;
    public RectTransform rematchButtonBG;
    public RectTransform nextButtonBGText;
    public RectTransform rematchButtonBGText;
    public RectTransform locked;
    public RectTransform lockedText;
    public RectTransform unlocked;
    public ParticleSystem unlockPS;
    public GameObject rankUpGuns;
    public MultiplayerScript multiplayer;
    public AudioSource rankUpSound;
    /// <summary>
    /// Screen position where the current mouse press or touch began; the gun's yaw follows the
    /// horizontal distance from here.
    /// </summary>
    public Vector3 referencePoint;
    public Vector3 currentPos;
    /// <summary>
    /// Screen x at which the drag would bring the yaw to 235 degrees; endVal is the x that would
    /// bring it to 140 degrees. Both are recalculated on each press.
    /// </summary>
    public float startVal;
    public float endVal;
    /// <summary>
    /// Set in Start to 40% of the screen width; the whole 95-degree turning range is spread over
    /// that many pixels.
    /// </summary>
    public float maxVal;
    public float oneInterval;
    /// <summary>
    /// Yaw of the gun at the moment the press began; drag offsets are applied to this value, not to
    /// the live rotation.
    /// </summary>
    public float currentAngle;

    /// <summary>
    /// Target fraction for the old rank's bar, which Update eases toward.
    /// </summary>
    private float newSliderValue;
    private float newSliderValueNewRank;
    /// <summary>
    /// XP number currently shown on the old bar, eased by Update toward newXp.
    /// </summary>
    private float displayXp; 
    private float newXp;
    private float diffXp;
    /// <summary>
    /// One timer for both bars. It restarts at zero in setUpForRankUp and again when the new-rank
    /// bar begins.
    /// </summary>
    private float delayBarAnim;
    private float displayXpNewRank;
    private float newXpNewRank;
    private bool newRankBarAnim;


    public void setUpForRankUp()
    {
        // Zero width, so the banner can grow from nothing at the start of triggerRankUp.
        promotedTextBG.sizeDelta = new Vector2(0f, 230f);       
        // A second rank-up on this component starts both bars and their shared timer afresh.
        newRankBarAnim = false;
        delayBarAnim = 0f;

        // Alpha is set through 0.01-second tweens, which makes the panel, the old badge and the
        // buttons transparent almost at once.
        LeanTween.alpha(panelBG, 0f, 0.01f);
        LeanTween.alpha(prevRankImage, 0f, 0.01f);
        LeanTween.alpha(prevRankTextBG, 0f, 0.01f);
        LeanTween.textAlpha(prevRankText, 0f, 0.01f);
        // The old badge starts centred and enlarged. The new badge waits 1500 units to the right
        // until the swap in the xpDelay step.
        prevRank.transform.localPosition = new Vector3(0f, -20f, 0f);
        prevRank.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        newRank.transform.localPosition = new Vector3(1500f, -20f, 0f);
        newRank.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        LeanTween.alpha(newRankTextBG, 1f, 0.01f);
        LeanTween.textAlpha(newRankText, 1f, 0.01f);
        // Content sits below, and energy and coins sit far left and right; the updateDelay step
        // slides them in.
        newContentBG.transform.localPosition = new Vector3(0f, -500f, 0f);
        energyBG.transform.localPosition = new Vector3(-600f, -140f, 0f);
        coinsBG.transform.localPosition = new Vector3(600f, -140f, 0f);
        LeanTween.alpha(rematchButtonBG, 0f, 0.01f).setEase(LeanTweenType.easeInOutQuad);
        LeanTween.textAlpha(rematchButtonBGText, 0f, 0.01f).setEase(LeanTweenType.easeInOutQuad);
        LeanTween.textAlpha(nextButtonBGText, 0f, 0.01f).setEase(LeanTweenType.easeInOutQuad);
        LeanTween.alpha(nextButtonBG, 0f, 0.01f).setEase(LeanTweenType.easeInOutQuad);
        promotedText.GetComponent<Text>().text = ScriptLocalization.You_have_been_promoted + "!";
        // Undoes the 450-unit left shift that the buttons step may have applied on a previous run.
        panelBG.transform.parent.localPosition = new Vector3(0f, 0f, 0f);
        // Both badges stay hidden until the gun step picks one.
        locked.gameObject.SetActive(false);
        unlocked.gameObject.SetActive(false);
    }

    /// <summary>
    /// Main.achievements.levelNumber must be at least 1 here, since the new-rank step reads
    /// xpRequired[levelNumber - 1]. The call itself only copies sprites and names, resets the
    /// layout and queues timers; the rest runs later.
    /// </summary>
    public void triggerRankUp(GameObject prevRankObj, GameObject newRankObj, string prevRankObjText, string newRankObjText) {
       
        
        
        // The old bar is hidden and its label blanked until the rankDelay step.
        rankUpSlider.gameObject.SetActive(false);
        rankUpXpText.text = " ";
        prevRankImage.GetComponent<Image>().sprite = prevRankObj.GetComponent<Image>().sprite;
        newRankImage.GetComponent<Image>().sprite = newRankObj.GetComponent<Image>().sprite;        
        prevRankText.GetComponent<Text>().text = prevRankObjText;
        newRankText.GetComponent<Text>().text = newRankObjText;

        setUpForRankUp();
        // With xpOffset 2 and laterOffset 3, the steps fire at 0.4, 0.8, 3.4, 2.9, 6.2, 6.5, 6.9
        // and 7.3 seconds after the call.
        int xpOffset = 2;
        int laterOffset = xpOffset + 1;
        float prevRankDelay = 0.4f;
        float rankDelay = 0.8f;
        float xpDelay = 1.4f + xpOffset;
        float incrementDelay = 2.9f;
        float closeDelay = 3.2f + laterOffset;
        float updateDelay = 3.5f + laterOffset;
        float buttonsDelay = 3.9f + laterOffset;
        float gunsDelay = 4.3f + laterOffset;

        // The banner grows from 0 to 1065 wide during the first 0.4 s, so it is full width as the
        // old badge starts fading in.
        LeanTween.value(promotedTextBG.gameObject, 0f, 1065f, prevRankDelay).setOnUpdate((float newVal) =>
        {
            promotedTextBG.sizeDelta = new Vector2(newVal, 230f);
        }).setEase(LeanTweenType.easeInOutQuad);
        LeanTween.delayedCall(prevRankDelay, () => {
            // The sound comes from the AudioSource on the new badge's image.
            newRankImage.GetComponent<AudioSource>().Play();                  
        });
        LeanTween.alpha(prevRankImage, 1f, 0.5f).setDelay(prevRankDelay).setEase(LeanTweenType.easeInOutQuad);
        LeanTween.alpha(prevRankTextBG, 1f, 0.5f).setDelay(prevRankDelay).setEase(LeanTweenType.easeInOutQuad);
        LeanTween.textAlpha(prevRankText, 1f, 0.5f).setDelay(prevRankDelay).setEase(LeanTweenType.easeInOutQuad);

        LeanTween.delayedCall(rankDelay, () => {
            rankUpSlider.gameObject.SetActive(true);
            // Starts Update easing the old bar, which still waits until delayBarAnim passes 2 s.
            Main.showRankupBarAnim = true;
            displayXp = Main.lastXp;
            if (Main.achievements.levelNumber > 1)
            {
                // Span of the rank being finished. With levelNumber 2 and cumulative totals 100,
                // 250 it is 250 - 100 = 150; at level 1 the first total is the span. Because the
                // target is the full span, the number counts up to it.
                newXp = Main.xpRequired[Main.achievements.levelNumber - 1] - Main.xpRequired[Main.achievements.levelNumber - 2];
            }
            else {
                newXp = Main.xpRequired[Main.achievements.levelNumber - 1];
            }            
            diffXp = newXp - displayXp;
            if (Main.achievements.levelNumber > 1)
            {
                // Starting fraction: 120 XP already earned in a 150 span gives 0.8.
                rankUpSlider.value = (float)Main.lastXp / (Main.xpRequired[Main.achievements.levelNumber - 1] - Main.xpRequired[Main.achievements.levelNumber - 2]);
            }
            else
            {
                rankUpSlider.value = (float)Main.lastXp / (Main.xpRequired[Main.achievements.levelNumber - 1]);
            }
            if (Main.achievements.levelNumber > 1)
            {
                // Adds the match reward to the fraction. A reward of 50 gives 0.8 + 0.333, above 1
                // when the reward crosses the rank boundary.
                newSliderValue = rankUpSlider.value + (float)Main.xpRewardThisMatch / (Main.xpRequired[Main.achievements.levelNumber - 1] - Main.xpRequired[Main.achievements.levelNumber - 2]);
            } else
            {
                newSliderValue = rankUpSlider.value + (float)Main.xpRewardThisMatch / (Main.xpRequired[Main.achievements.levelNumber - 1]);
            }
            if (Main.achievements.levelNumber > 1)
            {
                rankUpXpText.text = displayXp.ToString() + " / " + (Main.xpRequired[Main.achievements.levelNumber - 1] - Main.xpRequired[Main.achievements.levelNumber - 2]).ToString() + " " + ScriptLocalization.XP;
            }
            else
            {
                rankUpXpText.text = displayXp.ToString() + " / " + (Main.xpRequired[Main.achievements.levelNumber - 1]).ToString() + " " + ScriptLocalization.XP;
            }
            
        });
        
        // At 3.4 s: begins the new-rank bar and the badge swap.
        LeanTween.delayedCall(xpDelay, () =>
        {
            newRankBarAnim = true;
            // Resetting the shared timer also makes the old bar's block wait again until the timer
            // passes 2.
            delayBarAnim = 0f;
            displayXpNewRank = 0f;
            // The new bar counts from 0 up to Main.GetTotalXP(), measured against the span of the
            // next rank.
            newXpNewRank = Main.GetTotalXP();
            rankUpSliderNewRank.value = 0f;
            // The bar divides by the same rank span that its label shows.
            newSliderValueNewRank = newXpNewRank / (Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]);
            rankUpXpTextNewRank.text = displayXpNewRank.ToString() + " / " + (Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]).ToString() + " " + ScriptLocalization.XP;

            // The old badge shrinks, then slides out to -1200 while the new badge slides from 1500
            // to the centre. Both slides start 0.4 s in, and the new badge grows to 1.4 at 1.2 s.
            LeanTween.scale(prevRank.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.moveLocal(prevRank.gameObject, new Vector3(-1200f, -20f, 0f), 0.7f).setDelay(0.4f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.moveLocal(newRank.gameObject, new Vector3(0f, -20f, 0f), 0.7f).setDelay(0.4f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.scale(newRank.gameObject, new Vector3(1.4f, 1.4f, 1.4f), 0.3f).setDelay(1.2f).setEase(LeanTweenType.easeInOutQuad);
            
        });

        LeanTween.delayedCall(incrementDelay, () => {
            
        });

        LeanTween.delayedCall(closeDelay, () =>
        {
            
            // Takes the part of the reward spent on finishing the old rank out of the match
            // reward, so the remainder counts toward the new rank. The old rank's span is the
            // difference of neighbouring cumulative totals, as above. lastXp is reset because
            // progress in the new rank starts at zero.
            if (Main.achievements.levelNumber > 0)
            {
                // Example: levelNumber 2, totals 100 and 250, lastXp 120 and reward 50. The old
                // rank needs 150 - 120 = 30 more, so the reward becomes 20.
                Main.xpRewardThisMatch -= Main.xpRequired[Main.achievements.levelNumber - 1] - (Main.achievements.levelNumber > 1 ? Main.xpRequired[Main.achievements.levelNumber - 2] : 0) - (Main.lastXp);
            }
            else
            {
                // With levelNumber 0 or below, the total at that index is used as the span.
                Main.xpRewardThisMatch -= Main.xpRequired[Main.achievements.levelNumber] - (Main.lastXp);
            }
            
            Main.lastXp = 0;
            

            // The panel dims to 0.8 alpha. The new badge shrinks and rises to y 65, its label
            // fades, and the new-rank bar shrinks to nothing.
            LeanTween.alpha(panelBG, 0.8f, 0.5f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.scale(newRank.gameObject, new Vector3(0.75f, 0.75f, 0.75f), 0.3f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.moveLocal(newRank.gameObject, new Vector3(0f, 65f, 0f), 0.3f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.alpha(newRankTextBG, 0f, 0.3f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.textAlpha(newRankText, 0f, 0.3f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.scale(rankUpSliderNewRank.gameObject, new Vector3(0f, 0f, 0f), 0.3f).setEase(LeanTweenType.easeInOutQuad);

            // The banner now shows the new rank's name instead of the promotion message.
            promotedText.GetComponent<Text>().text = newRankText.GetComponent<Text>().text;
        });

        LeanTween.delayedCall(updateDelay, () =>
        {
            // At 6.5 s the content row rises and the energy and coins boxes slide in toward the
            // centre.
            LeanTween.moveLocal(newContentBG.gameObject, new Vector3(0f, -250f, 0f), 0.5f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.moveLocal(energyBG.gameObject, new Vector3(-175f, -140f, 0f), 0.5f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.moveLocal(coinsBG.gameObject, new Vector3(175f, -140f, 0f), 0.5f).setEase(LeanTweenType.easeInOutQuad);
        });

        LeanTween.delayedCall(buttonsDelay, () =>
        {
            // At 6.9 s the buttons appear and fade in over 0.5 s.
            nextButtonBG.gameObject.SetActive(true);
            LeanTween.alpha(rematchButtonBG, 1f, 0.5f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.textAlpha(rematchButtonBGText, 1f, 0.5f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.textAlpha(nextButtonBGText, 1f, 0.5f).setEase(LeanTweenType.easeInOutQuad);
            LeanTween.alpha(nextButtonBG, 1f, 0.5f).setEase(LeanTweenType.easeInOutQuad);

            // The gun preview applies only while the rank is at or below GUN_T7's unlock level and
            // Gun4UnlockShown is not 1. In that case the panel slides 450 left to make room, and
            // once the preference is set later rank-ups keep it centred.
            if (Main.achievements.levelNumber <= Main.gunLockLevels[Main.GUN_T7] && PlayerPrefs.GetInt("Gun4UnlockShown") != 1)
            {
                LeanTween.moveLocal(panelBG.transform.parent.gameObject, new Vector3(-450f, 0f, 0f), 0.5f).setEase(LeanTweenType.easeInOutQuad);
            }
        });

        LeanTween.delayedCall(gunsDelay, () =>
        {
            // At 7.3 s the same test runs again, using the values current at that moment.
            if (Main.achievements.levelNumber <= Main.gunLockLevels[Main.GUN_T7] && PlayerPrefs.GetInt("Gun4UnlockShown") != 1)
            {
                rankUpGuns.SetActive(true);
                // GunUnlockedThisGame chooses between the unlocked badge with particles and the
                // locked badge.
                if (PlayerPrefs.GetInt("GunUnlockedThisGame") == 1)
                {
                    locked.gameObject.SetActive(false);
                    unlocked.gameObject.SetActive(true);
                    // Records the gun whose unlock level equals the current rank. Guns are checked
                    // in the order SSX, MM, WM, T7, and only the first match is saved. Saving
                    // Gun4UnlockShown turns off the gun steps on later rank-ups.
                    if (Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_SSX])
                    {
                        PlayerPrefs.SetInt("Gun1UnlockShown", 1);
                    }
                    else if (Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_MM])
                    {
                        PlayerPrefs.SetInt("Gun2UnlockShown", 1);
                    }
                    else if (Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_WM])
                    {
                        PlayerPrefs.SetInt("Gun3UnlockShown", 1);
                    }
                    else if (Main.achievements.levelNumber == Main.gunLockLevels[Main.GUN_T7])
                    {
                        PlayerPrefs.SetInt("Gun4UnlockShown", 1);
                    }

                    // Moves the particles to their spot beside the preview before playing them.
                    unlockPS.transform.localPosition = new Vector3(3f, 0.2f, 40f);
                    unlockPS.Play();
                }
                else
                {
                    locked.gameObject.SetActive(true);
                    unlocked.gameObject.SetActive(false);
                }
            }

        });
    }

    private void Start()
    {
        // Maps the 95 degrees from 140 to 235 onto 40% of the screen width. On a 1920-pixel screen
        // maxVal is 768 and oneInterval about 8.08 pixels per degree; the width is read only once,
        // here.
        maxVal = 0.4f * Screen.width;
        oneInterval = maxVal / (235f - 140f);
    }

    private void Update()
    {
        if (Main.showRankupBarAnim)
        {
            // Both bar blocks add to this timer, so while both flags are set it grows by twice
            // deltaTime each frame.
            delayBarAnim += Time.deltaTime;
            if (delayBarAnim > 2f)
            {
                if (displayXp != newXp)
                {
                    // Each frame closes a fixed share of the remaining gap; at 60 fps that is 3/60
                    // = 5%, so going from 120 toward 150 the first step adds 1.5. The bar fraction
                    // eases at the same rate, so the number and the bar move together.
                    displayXp += (newXp - displayXp) * 1f * Time.deltaTime * 3f;
                    rankUpSlider.value += (newSliderValue - rankUpSlider.value) * 1f * Time.deltaTime * 3f;

                    int convertedDisplayXp = Mathf.RoundToInt(displayXp);
                    // Uses the same level-1 and difference spans as triggerRankUp, so the label's
                    // denominator does not change mid-animation.
                    if (Main.achievements.levelNumber == 1)
                    {
                        rankUpXpText.text = convertedDisplayXp.ToString() + " / " + Main.xpRequired[Main.achievements.levelNumber - 1] + " " + ScriptLocalization.XP;
                    }
                    else
                    {
                        rankUpXpText.text = convertedDisplayXp.ToString() + " / " + (Main.xpRequired[Main.achievements.levelNumber - 1] - Main.xpRequired[Main.achievements.levelNumber - 2]) + " " + ScriptLocalization.XP;
                    }
                }                
            }
        }

        if (newRankBarAnim)
        {
            delayBarAnim += Time.deltaTime;
            // The new bar waits for 3 on the timer that was reset at 3.4 s. With both blocks
            // adding, that takes about 1.5 s of real time.
            if (delayBarAnim > 3f)
            {
                if (displayXpNewRank != newXpNewRank)
                {
                    displayXpNewRank += (newXpNewRank - displayXpNewRank) * 1f * Time.deltaTime * 3f;
                    rankUpSliderNewRank.value += (newSliderValueNewRank - rankUpSliderNewRank.value) * 1f * Time.deltaTime * 3f;

                    int convertedDisplayXpNewRank = Mathf.RoundToInt(displayXpNewRank);

                    rankUpXpTextNewRank.text = convertedDisplayXpNewRank.ToString() + " / " + (Main.xpRequired[Main.achievements.levelNumber] - Main.xpRequired[Main.achievements.levelNumber - 1]) + " " + ScriptLocalization.XP;
                }
                // Clearing the flag stops the old bar and its share of the timer. newRankBarAnim
                // stays set until the next setUpForRankUp, so the new bar keeps easing.
                Main.showRankupBarAnim = false;
            }
        }

        // Drag input is read only while the gun preview is shown.
        if (rankUpGuns.activeSelf)
        {

            #region computerDrag
            if (Input.GetMouseButtonDown(0))
            {
                // Cancels the return-to-235 tween so it does not fight the drag.
                LeanTween.cancel(multiplayer.gunRankUpObj);
                referencePoint = Input.mousePosition;
                currentAngle = (multiplayer.gunRankUpObj.transform.localRotation.eulerAngles.y);
                // Example: yaw 235, press at x 500 and 8 pixels per degree give startVal 500 and
                // endVal 500 + 95 × 8 = 1260.
                startVal = (referencePoint.x - (235f - currentAngle) * oneInterval);
                endVal = (referencePoint.x + (currentAngle - 140f) * oneInterval);
            }

            if (Input.GetMouseButton(0))
            {
                currentPos = Input.mousePosition;

                var eulers1 = multiplayer.gunRankUpObj.transform.localRotation.eulerAngles;
                // Yaw is the starting yaw minus pixels moved over pixels per degree, so dragging
                // 80 px right at 8 px per degree turns the gun from 235 to 225.
                eulers1.y = (currentAngle - ((currentPos.x - referencePoint.x) / oneInterval));
                multiplayer.gunRankUpObj.transform.localRotation = Quaternion.Euler(eulers1);
            }

            if (Input.GetMouseButtonUp(0))
            {
                // On release the gun turns back to 235 over 0.5 s.
                LeanTween.rotateY(multiplayer.gunRankUpObj, 235f, 0.5f).setEase(LeanTweenType.easeInOutQuad);
            }
            #endregion

            #region touchPadDrag
            // Only a single touch drags; with two or more touches the block is skipped.
            if (Input.touchCount == 1)
            {

                Touch touch = Input.GetTouch(0);

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        LeanTween.cancel(multiplayer.gunRankUpObj);
                        referencePoint = touch.position;
                        currentAngle = (multiplayer.gunRankUpObj.transform.localRotation.eulerAngles.y);
                        startVal = (referencePoint.x - (235f - currentAngle) * oneInterval);
                        endVal = (referencePoint.x + (currentAngle - 140f) * oneInterval);
                        break;
                    case TouchPhase.Moved:
                        currentPos = touch.position;

                        var eulers2 = multiplayer.gunRankUpObj.transform.localRotation.eulerAngles;
                        eulers2.y = (currentAngle - ((currentPos.x - referencePoint.x) / oneInterval));
                        multiplayer.gunRankUpObj.transform.localRotation = Quaternion.Euler(eulers2);
                        break;
                    case TouchPhase.Ended:
                        LeanTween.rotateY(multiplayer.gunRankUpObj, 235f, 0.5f).setEase(LeanTweenType.easeInOutQuad);
                        break;
                }
            }
            #endregion

            // eulerAngles.y reads back between 0 and 360, so the yaw is pinned into 140–235 each
            // frame after the drag and tween steps. A value pushed below 0 reads back near 360 and
            // is pinned at 235.
            if (multiplayer.gunRankUpObj.transform.localRotation.eulerAngles.y >= 235f)
            {
                var eulers3 = multiplayer.gunRankUpObj.transform.localRotation.eulerAngles;
                eulers3.y = 235f;
                multiplayer.gunRankUpObj.transform.localRotation = Quaternion.Euler(eulers3);
            }
            if (multiplayer.gunRankUpObj.transform.localRotation.eulerAngles.y <= 140f)
            {
                var eulers4 = multiplayer.gunRankUpObj.transform.localRotation.eulerAngles;
                eulers4.y = 140f;
                multiplayer.gunRankUpObj.transform.localRotation = Quaternion.Euler(eulers4);
            }
        }
    }
}
