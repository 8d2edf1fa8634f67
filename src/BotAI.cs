/*
 * Drives the single-player opponent's shooting against the player, timed on the shared
 * Main.oneRoundTimeCounter clock. NextKillTimeVer2 schedules the first shot. Update waits for that
 * time, plays the opponent's idle pose shortly before it, then marks the player found and calls
 * ShootPlayer repeatedly, spacing shots by a fire rate and, once the magazine count runs out, a
 * reload time. ShootPlayer picks a miss, limb, body or head outcome with odds that depend on the
 * shot's index and the player's total wins. SelectAILevelVer2 moves the shared Main.currentAILevel
 * up or down from recent match results and loads that level's health, power and timing values.
 */
using UnityEngine;

public class BotAI : MonoBehaviour {
	
	private Main mainScriptRef;
	public MultiplayerScript multiplayerScriptRef;
	/// <summary>
	/// Round time, on the Main.oneRoundTimeCounter clock, at which the bot next acts; set by
	/// NextKillTimeVer2 and SetPlayerIsFound, then pushed forward after every shot in Update.
	/// </summary>
	private float nextKillTime = 0;
	private int toughKillCount = 0;
	private int toughKillCounter = 0;
	public int VERY_EASY_AI = 0;
	public int EASY_AI = 1;
	public int NORMAL_AI = 2;
	public int HARD_AI = 3;
	public int VERY_HARD_AI = 4;
	private int aiLevelId = 0;
	/// <summary>
	/// Seconds added to nextKillTime after a shot while rounds remain; aiReloadTime is added
	/// instead after the last round. SelectAILevelVer2 resets both.
	/// </summary>
	private float aiFireRate = 2.0f;
	private float aiReloadTime = 5.0f;
	private float aiCapacity = 1.0f;
	/// <summary>
	/// Set when the player had already spotted the bot as its search ended; cleared again when the
	/// player's health reaches zero.
	/// </summary>
	private bool playerFoundYouFirst = false;
	/// <summary>
	/// True during the search phase before the first shot; Update clears it once nextKillTime
	/// passes.
	/// </summary>
	private bool startFindingPlayer = false;
	private bool playerIsFound = false;
	/// <summary>
	/// Index of the current shot since the last NextKillTimeVer2 call; ShootPlayer uses it to
	/// choose its odds table.
	/// </summary>
	private int numShotsFired = 0;
	/// <summary>
	/// Set from outside; Update clears it after one idle crossfade, so the pose plays only once per
	/// search.
	/// </summary>
	public bool playIdleOnceBeforeShoot = false;
	private bool killPlayerOn = true;

    public void SetStartFindingPlayer(bool _val)
    {
        startFindingPlayer = _val;
    }

    public bool GetStartFindingPlayer()
    {
        return startFindingPlayer;
    }

    /// <summary>
    /// Acts only while the player is not yet found: it stores the flag and reschedules the next
    /// shot 2 to 6 seconds ahead, since integer Random.Range excludes its maximum. With the counter
    /// at 30 the shot lands between 32 and 36.
    /// </summary>
    public void SetPlayerIsFound(bool _val)
    {
        if (playerIsFound == false)
        {
            playerIsFound = _val;

            int randNum3 = Random.Range(2, 7);
            nextKillTime = Main.oneRoundTimeCounter + randNum3;
        }
    }

    public void SetPlayerFoundYouFirst(bool _val)
    {
		playerFoundYouFirst = _val;
	}

    public bool GetPlayerFoundYouFirst()
    {
        return playerFoundYouFirst;
    }

    /// <summary>
    /// Both references must be assigned before NextKillTimeVer2 runs, because it reads
    /// opponentStanceId from multiplayerScriptRef.
    /// </summary>
    void Awake()
    {
        mainScriptRef = GameObject.FindGameObjectWithTag("MainScript").GetComponent<Main>();
        multiplayerScriptRef = GameObject.FindGameObjectWithTag("Player").GetComponent<MultiplayerScript>();
        NextKillTimeVer2();
	}
	
	// Update is called once per frame
	void Update () {

		// Outside single-player, or once the match is over, the bot neither searches nor shoots.
		if(!mainScriptRef.GetIsSinglePlayerOn() || multiplayerScriptRef.matchOver)
		{
			return;
		}
		
		if(startFindingPlayer)
		{
			// In the last 5 seconds before nextKillTime, while nobody has won and the opponent is
			// alive, the opponent's animator blends into an idle pose.
			if(!(multiplayerScriptRef.playerWon || multiplayerScriptRef.opponentWon || Main.opponentHealth <= 0)
				&& (Main.oneRoundTimeCounter > (nextKillTime - 5f)) && playIdleOnceBeforeShoot)
			{
				playIdleOnceBeforeShoot = false;
				// Prone is tested before crouch, so when both stances are owned the prone idle
				// plays.
				if(Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1)
				{
					
					multiplayerScriptRef.getOpponentTransform().gameObject.GetComponent<Animator>().CrossFade("proneidle", 0.5f);
				}	
				else if(Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1)
				{
					multiplayerScriptRef.getOpponentTransform().gameObject.GetComponent<Animator>().CrossFade("crouchidle", 0.5f);
				}
				else
				{
					multiplayerScriptRef.getOpponentTransform().gameObject.GetComponent<Animator>().CrossFade("standidle", 0.5f);
				}
			}

			
			// The search ends here. Because nextKillTime is left unchanged, the playerIsFound
			// block below passes its own time check and fires the first shot in this same frame.
			if(Main.oneRoundTimeCounter > nextKillTime)
			{
				startFindingPlayer = false;
	      playerIsFound = true;

				if(multiplayerScriptRef.playerSpottedYou)
				{
                  playerFoundYouFirst = true;
				}
			}
		}
		
		// A win on either side or a dead opponent stops the shooting loop below.
		if(multiplayerScriptRef.playerWon || multiplayerScriptRef.opponentWon || Main.opponentHealth <= 0)
		{
            playerIsFound = false;
		}
		
		if(playerIsFound)
		{
			if(Main.tutorialContinue && multiplayerScriptRef.roundCount == 2)
			{
                multiplayerScriptRef.inGameMenuRefScript.tutorialInternalId = multiplayerScriptRef.inGameMenuRefScript.TUT_TEXT_ENEMY_SPOTTED_YOU;
			}

			if(Main.oneRoundTimeCounter > nextKillTime)
			{	
              // A dead player ends the loop and clears both flags instead of taking another shot.
              if(Main.playerHealth <= 0)
              {
                playerIsFound = false;
                playerFoundYouFirst = false;
                return;
              }
              // Worked example: fire rate 2, capacity 2, a shot at t=20 leaves 1 round and
              // schedules t=22; the shot at 22 empties it, so the next waits aiReloadTime and the
              // magazine refills.
              ShootPlayer();
              // aiCapacity is the number of shots left before a reload.
              aiCapacity--;
              // Once the magazine is empty the next shot waits aiReloadTime, and the magazine is
              // refilled to the level's capacity.
              if(aiCapacity <= 0)
              {              	
              	nextKillTime += aiReloadTime;
              	aiCapacity = Main.capacityArray[Main.currentAILevel];
              }
              else
              {              	
              	nextKillTime += aiFireRate;
              }
			}
		}
	}

    /// <summary>
    /// Reports exactly one outcome per call to multiplayerScriptRef through AIMissedShot,
    /// AILimbsShot, AIBodyShot or AIHeadShot. The odds depend on the tutorial flags, numShotsFired
    /// and the player's saved win count.
    /// </summary>
    void ShootPlayer()
    {

		numShotsFired++;
		
		int randNum = Random.Range(0, 100);

  		//Buy Rifle Tutorial - Show AI as very bad to start with . . .
		if(Main.buyRifleTutorialOn || Main.buyUpgradeTutorialOn || Main.showWindDistancetutorial)
		{
			// Values 0 to 2: 0 and 2 hit the limbs and 1 misses, so tutorial shots are two-thirds
			// limb hits and never body or head shots. The early return also skips the shooting
			// tutorial text at the end.
			randNum = Random.Range(0, 3);
			if(randNum == 0)
			{
				multiplayerScriptRef.AILimbsShot();
			}
			else if(randNum == 1)
			{
				multiplayerScriptRef.AIMissedShot();
			}
			else 
			{
				multiplayerScriptRef.AILimbsShot();
			}
			return;
		}

		
		//Saved Player Stats . . . var here below for easy readibility.
		int winsCount = Main.playerStats.GetTotalWins();
		// The first shot never hits the head. Players with fewer than 10 wins get the gentler
		// ten-value table in every numbered shot.
		if(numShotsFired == 1)
		{	
			if(winsCount < 10)
            {
				randNum = Random.Range(0, 10);
				if(randNum == 0 || randNum ==8)
				{ multiplayerScriptRef.AIBodyShot(); } //20%
				else if(randNum == 1 || randNum == 4 || randNum == 6 || randNum ==9 || randNum == 3)
				{ multiplayerScriptRef.AIMissedShot(); }//50%
                else if(randNum == 2 || randNum == 5 || randNum == 7)
				{ multiplayerScriptRef.AILimbsShot(); } //30%
			}
			else
            {
				randNum = Random.Range(0, 5);
				if(randNum == 0)
				{ multiplayerScriptRef.AIBodyShot(); } //20%
				else if(randNum == 1 || randNum ==3)
				{ multiplayerScriptRef.AIMissedShot(); } //40%
				else 
				{ multiplayerScriptRef.AILimbsShot(); } //40%
			}
		}
		else if(numShotsFired == 2)
		{
			// Second shot, under 10 wins: body on 0, 3 or 8 (30%), miss 30%, limbs 40%. At 10 wins
			// or more, limbs 40%, miss 20%, body 40%.
			if(winsCount < 10)
			{
	  			randNum = Random.Range(0, 10);
				if(randNum == 3)
				{ multiplayerScriptRef.AIBodyShot(); }
				else if(randNum == 0 || randNum ==8)
				{ multiplayerScriptRef.AIBodyShot(); }
				else if(randNum == 1 || randNum == 4 || randNum == 6)
				{ multiplayerScriptRef.AIMissedShot(); }
				else if(randNum == 2 || randNum == 5 || randNum == 7 || randNum == 9)
				{ multiplayerScriptRef.AILimbsShot(); }
			}
			else
            {
				randNum = Random.Range(0, 5);
				if(randNum == 0 || randNum ==4)
				{ multiplayerScriptRef.AILimbsShot(); }
				else if(randNum == 1)
				{ multiplayerScriptRef.AIMissedShot(); }
				else 
				{ multiplayerScriptRef.AIBodyShot(); }
			}
  		}
		else if(numShotsFired == 3)
		{
  			// Third and fourth shots share tables. Under 10 wins: body 40%, miss 10%, limbs 50%.
  			// Otherwise seven values: limbs 2/7, head 1/7, body 4/7.
  			if(winsCount < 10)
			{
	  			randNum = Random.Range(0, 10);
				if(randNum == 3)
				{ multiplayerScriptRef.AIBodyShot(); }
				else if(randNum == 0 || randNum == 8 || randNum == 4)
				{ multiplayerScriptRef.AIBodyShot(); }
				else if(randNum == 1)
				{ multiplayerScriptRef.AIMissedShot(); }
				else if(randNum == 2 || randNum == 5 || randNum == 7 || randNum == 9  || randNum == 6)
				{ multiplayerScriptRef.AILimbsShot(); }
			}
			else
            {
  				randNum = Random.Range(0, 7);
				if(randNum == 0 || randNum ==2)
				{ multiplayerScriptRef.AILimbsShot(); }
				else if(randNum == 1)
				{ multiplayerScriptRef.AIHeadShot(); }
				else 
				{ multiplayerScriptRef.AIBodyShot(); }
			}
		}
		else if(numShotsFired == 4)
		{
  			if(winsCount < 10)
            {
  	  			randNum = Random.Range(0, 10);
				if(randNum == 3)
				{ multiplayerScriptRef.AIBodyShot(); }
				else if(randNum == 0 || randNum ==8 || randNum ==4)
				{ multiplayerScriptRef.AIBodyShot(); }
				else if(randNum == 1)
				{ multiplayerScriptRef.AIMissedShot(); }
				else if(randNum == 2 || randNum == 5 || randNum == 7 || randNum == 9  || randNum == 6)
				{ multiplayerScriptRef.AILimbsShot(); }
			}
			else
            {
				randNum = Random.Range(0, 7);
				if(randNum == 0 || randNum ==2)
				{ multiplayerScriptRef.AILimbsShot(); }
				else if(randNum == 1)
				{ multiplayerScriptRef.AIHeadShot(); }
				else 
				{ multiplayerScriptRef.AIBodyShot(); }
			}
		}
		else
		{	
		  // From the fifth shot on, the seven-value table applies whatever the win count.
		  randNum = Random.Range(0, 7);
	      if(randNum == 0 || randNum ==2)
	      { multiplayerScriptRef.AILimbsShot(); }
  	  	  else if(randNum == 1)
		  { multiplayerScriptRef.AIHeadShot(); }
          else 
		  { multiplayerScriptRef.AIBodyShot(); }
		}
		 
		 // Reached only by non-tutorial shots, because the tutorial branch returns early.
		 if(Main.tutorialContinue && multiplayerScriptRef.roundCount == 2)
		 {
           multiplayerScriptRef.inGameMenuRefScript.tutorialInternalId = multiplayerScriptRef.inGameMenuRefScript.TUT_TEXT_ENEMY_SHOOTING_YOU;
		 }
    }
	
	private void AI()
	{           
		int winsCount = Main.playerStats.GetTotalWins();
		if(winsCount < 10){}
		if(winsCount < 20){}
		if(winsCount < 30){}
		if(winsCount < 40){}
		if(winsCount < 50){}
		if(winsCount < 60){}
		if(winsCount < 70){}
		if(winsCount < 80){}
		if(winsCount < 90){}
		if(winsCount < 100){}
	}

    private void SetAIUpgrades()
    {
	}	

	/// <summary>
	/// Sets the first shot time as a base, plus 5 seconds, plus a random stance delay, and restarts
	/// the shot count. The 5 seconds give Update's idle window, which opens 5 seconds before
	/// nextKillTime, a start no earlier than the base time.
	/// </summary>
	public void NextKillTimeVer2()
	{
  		numShotsFired = 0;

		if(Main.currentAILevel < 25)
		{
			//AI match time to your speed algorithm . . based on STANCE now!
			nextKillTime = Main.nextKillTimeArray[Main.currentAILevel];		
		}
		else
		{
			// At level 25 and above, the base time is the player's average winning round time plus
			// 2 seconds.
			nextKillTime = Main.playerStats.GetAvgWinRoundTime() + 2f;
		}

		nextKillTime += 5f;

		// The extras use exclusive integer maxima. Crouch adds 5–10 or 3–7, prone adds 6–13 or
		// 5–10, and standing adds 3–7 or nothing, the first range applying when Main.currentFovSS
		// exceeds 5. Example: base 20, crouching, FOV 8 gives 30 to 35.
		if(multiplayerScriptRef.opponentStanceId == Main.STANCE_CROUCH)
		{			
			if(Main.currentFovSS > 5f)
			{ nextKillTime += Random.Range(5, 11); }
			else{ nextKillTime += Random.Range(3, 8); }
		}
		else if(multiplayerScriptRef.opponentStanceId == Main.STANCE_PRONE)
		{
			if(Main.currentFovSS > 5f)
			{ nextKillTime += Random.Range(6, 14); }
			else{ nextKillTime += Random.Range(5, 11); }
		}
		else
		{
			if(Main.currentFovSS > 5f)
			{ nextKillTime += Random.Range(3, 8); }
		}
	}
	
	/// <summary>
	/// Below level 5, two counted wins raise the level by one and two counted losses lower it by
	/// one, never below 0. From level 5 up it takes three of each. Each change is saved under
	/// "currentAILevel", and the counter that caused it is reset.
	/// </summary>
	public void SelectAILevelVer2()
    {
		//Multiplayer 3 Consecutive Level UP or Down . . .			
		if(Main.currentAILevel < 5)
		{
			//Easier! - Bumped up each 2 consecutive level UP . . .
			if(Main.last3MatchesWinCount >= 2)
			{
			  Main.last3MatchesWinCount = 0;
			  Main.currentAILevel++;
			  PlayerPrefs.SetInt("currentAILevel", Main.currentAILevel);
			}
		  
			
			// The win and loss checks are independent, so one call can both raise and lower the
			// level.
			if(Main.last3MatchesLoseCount >= 2)
			{
			   	Main.last3MatchesLoseCount = 0;
	            if (Main.currentAILevel >= 1)
				{ Main.currentAILevel-=1; }
			    else
			    { Main.currentAILevel = 0; } //At the very least . . .
              PlayerPrefs.SetInt("currentAILevel", Main.currentAILevel);
			}
		}
		else
		{			
			//Harder! - Bumped up each 3 consecutive level UP . . .
			if(Main.last3MatchesWinCount >= 3)
			{
			  Main.last3MatchesWinCount = 0;
			  Main.currentAILevel++;
			  PlayerPrefs.SetInt("currentAILevel", Main.currentAILevel);
			}		  
			
			if(Main.last3MatchesLoseCount >= 3)
			{
			   	Main.last3MatchesLoseCount = 0;
				
				// At level 5 and above, a drop is floored at the start of the level's band of
				// five. Level 12 drops to 11, level 10 stays at 10, level 20 stays at 20 and level
				// 21 drops to 20.
				if(Main.currentAILevel < 10)
				{
					if(Main.currentAILevel > 5)
					{Main.currentAILevel-=1; }
					else
					{ 
						//At the very least . . .
						Main.currentAILevel = 5;
					} 
				}
			    else if (Main.currentAILevel < 15)
				{
					if(Main.currentAILevel > 10)
					{Main.currentAILevel-=1; }
					else
					{
						//At the very least . . .
						Main.currentAILevel = 10;
					} 
				}
			    else if (Main.currentAILevel < 20)
				{
					if(Main.currentAILevel > 15)
					{ Main.currentAILevel-=1; }
					else
					{
						//At the very least . . .
						Main.currentAILevel = 15;
					} 
				}
				else if (Main.currentAILevel > 20)
				{ Main.currentAILevel-=1; }
				else
				{
					Main.currentAILevel = 20;
				}
				PlayerPrefs.SetInt("currentAILevel", Main.currentAILevel);
			}
		}
		
		if(Main.currentAILevel < 5)
		{
  			Main.opponentHealth = Main.playerHealth - Mathf.RoundToInt(Main.playerHealth * 0.1f);
  			Main.opponentPower = Main.playerPower - Mathf.RoundToInt(Main.playerPower * 0.1f);
  			aiFireRate = 2.0f;
  			aiReloadTime = 10.0f;
  			aiCapacity = 1;			
		}
		else if(Main.currentAILevel < 10)
		{
  			Main.opponentHealth = Main.playerHealth - Mathf.RoundToInt(Main.playerHealth * 0.1f);
  			Main.opponentPower = Main.playerPower - Mathf.RoundToInt(Main.playerPower * 0.1f);
  			aiFireRate = 1.5f;
  			aiReloadTime = 7.0f;
  			aiCapacity = 1;	
		}
		else if(Main.currentAILevel < 15)
		{
  			Main.opponentHealth = Main.playerHealth - Mathf.RoundToInt(Main.playerHealth * 0.1f);
  			Main.opponentPower = Main.playerPower - Mathf.RoundToInt(Main.playerPower * 0.1f);
  			aiFireRate = 2.0f;
  			aiReloadTime = 10.0f;
  			aiCapacity = 2;
		}
		else if(Main.currentAILevel < 20)
		{
  			Main.opponentHealth = Main.playerHealth;
  			Main.opponentPower = Main.playerPower;
  			aiFireRate = 2.0f;
  			aiReloadTime = 7.0f;
  			aiCapacity = 2;
		}
		else if(Main.currentAILevel < 25)
		{
  			Main.opponentHealth = Main.playerHealth;
  			Main.opponentPower = Main.playerPower;
  			aiFireRate = 2.0f;
  			aiReloadTime = 10.0f;
  			aiCapacity = 3;			
		}
		
		// These arrays are indexed directly by currentAILevel, so the level must stay within their
		// length.
		Main.opponentHealth = Main.opponentHealthArray[Main.currentAILevel];
		Main.opponentPower = Main.opponentPowerArray[Main.currentAILevel];
  		aiFireRate = Main.fireRateArray[Main.currentAILevel];
  		aiReloadTime = Main.reloadTimeArray[Main.currentAILevel];
  		aiCapacity = Main.capacityArray[Main.currentAILevel];
		
		//Caps Difficulty - By matches played.
		if(Main.playerStats.GetTotalWins() < Main.aiDiffControlWinsVal1)
		{
			// A random whole number of seconds is added to the reload time. Its range is picked by
			// comparing total wins with three thresholds, and the maximum is excluded.
			int subTractFromCapacity = Random.Range(Main.aiDiffControlWinsVal1minRand, Main.aiDiffControlWinsVal1maxRand);
			aiReloadTime += subTractFromCapacity;
		}
		else if(Main.playerStats.GetTotalWins() < Main.aiDiffControlWinsVal2)
		{
			int subTractFromCapacity = Random.Range(Main.aiDiffControlWinsVal2minRand, Main.aiDiffControlWinsVal2maxRand);
			aiReloadTime += subTractFromCapacity;
		}	
		else if(Main.playerStats.GetTotalWins() < Main.aiDiffControlWinsVal3)
		{
			int subTractFromCapacity = Random.Range(Main.aiDiffControlWinsVal3minRand, Main.aiDiffControlWinsVal3maxRand);
			aiReloadTime += subTractFromCapacity;
		}	
		else
		{
			int subTractFromCapacity = Random.Range(Main.aiDiffControlWinsValLastminRand, Main.aiDiffControlWinsValLastmaxRand);
			aiReloadTime += subTractFromCapacity;
		}
		
		//Adjust AI relative to player FOV 
		if(multiplayerScriptRef.opponentStanceId == Main.STANCE_CROUCH)
		{			
			// Further reload delay, picked by the opponent's stance and whether Main.currentFovSS
			// is above that stance's threshold. A standing opponent at or below its threshold gets
			// none.
			if(Main.currentFovSS > Main.crouchDiffFovVal)
			{ aiReloadTime += Random.Range(Main.crouchDiffFovValGreaterminRand, Main.crouchDiffFovValGreatermaxRand); }
			else{ aiReloadTime += Random.Range(Main.crouchDiffFovValLessminRand, Main.crouchDiffFovValLessmaxRand); }
		}
		else if(multiplayerScriptRef.opponentStanceId == Main.STANCE_PRONE)
		{
			if(Main.currentFovSS > Main.proneDiffFovVal)
			{ aiReloadTime += Random.Range(Main.proneDiffFovValGreaterminRand, Main.proneDiffFovValGreatermaxRand); }
			else{ aiReloadTime += Random.Range(Main.proneDiffFovValLessminRand, Main.proneDiffFovValLessmaxRand); }
		}
		else
		{
			if(Main.currentFovSS > Main.standDiffFovVal)
			{ aiReloadTime += Random.Range(Main.standDiffFovValGreaterminRand, Main.standDiffFovValGreatermaxRand); }
		}

		// When the random draw equals the configured number, the reload time is shortened by a
		// fixed amount.
		int randNumberBump = Random.Range(Main.randDifficultyBumpUpminRand, Main.randDifficultyBumpUpmaxRand);	
		if(randNumberBump == Main.randDifficultyBumpUpProbabilityNumber)
		{
			//Add a bump in the road ... ie randomly adds an AI bump up in RT time . . . 
			aiReloadTime -= Main.randDifficultyBumpUpMinusRTTime;
		}

		// Records this level's starting health as the opponent's maximum.
		Main.opponentMaxHealth = Main.opponentHealth;
	}


    public void SelectAILevel()
    {
	}

}
