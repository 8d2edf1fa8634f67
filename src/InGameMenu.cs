/*
 * Holds the scene references and per-match state for the in-game sniper HUD: the scope and its
 * upgrade markers, wind and distance readouts, health bars, hit-area silhouettes, tutorial
 * overlays, multiplayer messages and action buttons. Start puts this HUD into its opening state.
 * It reads static Main data (tutorial flags, equipped gun, thermal and pill counts), finds the
 * Main and MultiplayerScript components by tag and resets the wind/distance animation flags. The
 * many timer and flag fields are shared, per-frame state. For example, triggerHurtCanvas arms the
 * hurt overlay and updateHurtCanvas counts it down with Time.deltaTime until it hides again.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class InGameMenu : MonoBehaviour
{
	/// <summary>
	/// Starts true, and ResetWindDistanceAnimVariables sets it back to true, unlike the other
	/// wind/distance flags, which it clears.
	/// </summary>
	public bool dotAnimOn = true;    
	public GameObject intelSlider;
	public GameObject radarCloudObj,radarRedDotObj;
	public Image inGameScope;
	public Slider thermalSlider;
	public GameObject thermalButton;
	public Text totalThermalCountText;
	public GameObject windTutorialVerticalLine,windTutorialHorizontalLine,windTutorialCrossHair,windTutorialCrossHairWhite;

	public ParticleSystem skullPS;

	public Canvas healthCanvas;
	public Image reloadImage;

	public Canvas hurtCanvas;

	//Hitarea visualization
	public GameObject hitareaObj;
	/// <summary>
	/// The 17 objects prefixed phitarea and the 17 prefixed ehitarea are each listed in
	/// hideAllHitAreas, which Start calls so that every one begins hidden; hitareaObj itself is not
	/// touched there.
	/// </summary>
	public GameObject phitarea_head;
	public GameObject phitarea_torso;
	public GameObject phitarea_Lf_Thighs;
	public GameObject phitarea_Lf_Shin;
	public GameObject phitarea_Lf_Shoe;
	public GameObject phitarea_Lf_Shoulder;
	public GameObject phitarea_Lf_Forarm;
	public GameObject phitarea_Lf_Wrist;
	public GameObject phitarea_Rt_Thighs;
	public GameObject phitarea_Rt_Shin;
	public GameObject phitarea_Rt_Shoe;
	public GameObject phitarea_Rt_Shoulder;
	public GameObject phitarea_Rt_Forarm;
	public GameObject phitarea_Rt_Wrist;
	public GameObject phitarea_Rt_Chest;
	public GameObject phitarea_Lf_Chest;        
	public GameObject phitarea_Pelvis;
	public GameObject ehitarea_head;
	public GameObject ehitarea_torso;
	public GameObject ehitarea_Lf_Thighs;
	public GameObject ehitarea_Lf_Shin;
	public GameObject ehitarea_Lf_Shoe;
	public GameObject ehitarea_Lf_Shoulder;
	public GameObject ehitarea_Lf_Forarm;
	public GameObject ehitarea_Lf_Wrist;
	public GameObject ehitarea_Rt_Thighs;
	public GameObject ehitarea_Rt_Shin;
	public GameObject ehitarea_Rt_Shoe;
	public GameObject ehitarea_Rt_Shoulder;
	public GameObject ehitarea_Rt_Forarm;
	public GameObject ehitarea_Rt_Wrist;
	public GameObject ehitarea_Rt_Chest;
	public GameObject ehitarea_Lf_Chest;
	public GameObject ehitarea_Pelvis;

	public Text playerTopBarName;
	public Text enemyTopBarName;
	public GameObject playerSkullFill1;
	public GameObject playerSkullFill2;
	public GameObject enemySkullFill1;
	public GameObject enemySkullFill2;
	public Text topbarroundText;
	public GameObject silhouttesObj,ingameTopBarObj,playerSlihouetteObj,enemySlihouetteObj;
	public Image playerSilFill,enemySilFill;
	public GameObject playerSilTooltipObj;
	public Text playerSilTooltipVal,playerSilHitAreaText;
	public GameObject enemySilTooltipObj;
	public Text enemySilTooltipVal,enemySilHitAreaText;
	//End

	public GameObject quitPopupObject;
	public Canvas inGamePopupCanvas;

	public Slider playerHealthBarSlider;
	public Slider opponentHealthBarSlider;

	public Text playerWonRoundText;
	public Text opponentWonRoundText;

	public Text targetEliminatedText;
	public Text targetEliminatedHeadingText;

	public GameObject multiplayerWaitTextObj;
	public GameObject multiplayerDisconnectedObj;
	public Text multiplayerDisconnectedText;
	public Text multiplayerText,multiplayerTimerText;
	public GameObject panelFireButtonObj,panelScopeButtonObj,panelZoomOutButtonObj,panelBackButtonObj;
	public GameObject targetEliminatedObject;
	public GameObject panelSteadyPillButtonObj,panelSteadyPillButtonObjHB;
	public Text steadyPillText,steadyPillTextHB;
	public GameObject sparkObj;

	//Health Bar
	public GameObject playerHealthBarObj;
	public GameObject enemyHealthBarObj;

	//Scope Upgrades

	public GameObject scopeUpgradesCanvas;
	public Image scopeUpgradeImage1;
	public Image scopeUpgradeImage2;
	public Image scopeUpgradeImage3;
	public Image scopeUpgradeImage4;

	//Wind and Distance Animation Object and Variables

	public Text distanceText;
	public Text windText;
	public GameObject windDistanceAnimObj;
	/// <summary>
	/// Both wind/distance animation timers are public and are zeroed by
	/// ResetWindDistanceAnimVariables.
	/// </summary>
	public float totalDistWindTAnimTimer;
	public float totalDistWindTAnimTimer1;
	public bool distTextAnimOn;
	public bool windDotAnimOn;

	/// <summary>
	/// Both are cleared to false by ResetWindDistanceAnimVariables.
	/// </summary>
	public bool windAnimOn,blinkAllTextOn;
    bool setScopeActiveOn;
	public Texture2D _scopeAcquiringTargetBg;
	public Texture2D _minusPointerWind,_plusPointerWind,_animAT;
    public AudioSource primaryClickSound,secondaryClick;
	float _aquiringTargetfactor = 0.15f;

	float _aquiringTargetTimer1;
	float _aquiringTargetTimer2;
	float _aquiringTargetTimerCounter;

	float acquiringTargetCameraCounter = 0;
	float acquiringTargetCameraFov;
	bool _aquiringTargetOn;
	bool _aquiringTargetBool2;
	/// <summary>
	/// Public so other scripts can read it; ResetWindDistanceAnimVariables clears it back to false.
	/// </summary>
	public bool aquiringTargetDone;
	bool acquiringTargetCameraOut;
	bool acquiringTargetCameraIn;

	//Tutorial Code Changes
	public Texture2D tutorialArrowHighlight,tutorialArrow,tutorialMajor,tutorialPointerTex,textBgBarInGame;
	public Canvas tutorialMajorCanvas,tutorialMajorCanvasRifle,tutorialPointerCanvas;
	public Text tutorialMajorText,tutorialMajorTextRifle;
	public RawImage tutorialPointer;

	public Canvas intelCanvas;
	public Slider pointerSlider;
	public Slider cloudSlider;
	public RawImage crossHairRI;

	Main mainScriptRef;
	MultiplayerScript multiplayerScriptRef;


	public Texture2D navigateTutorialTex;


	public Texture2D crosshairTex;

	public GameObject _quadPt0,_quadPt_5,_quadPt5,_quadPt10,_quadPt15,_quadPt20,_quadPt_10,_quadPt_15,_quadPt_20,_quadPt200,_quadPt250,_quadPt300;
	public Texture2D scopeLineTex,scopeRedCrossHair,scopeWhiteCrossHair,scopeLineTexRed;

	float newScopeY,newScopeX;

	public Texture2D scopeTabCloseTex,binocularTabCloseTex;

	public Texture hitTexture3, hitTexture1, hitTexture2,heartSparkTex;
	public Texture2D bulletsTex,steadyTex,zoomoutTex;
	public Texture2D healthbarTex,healthbarFlipTex, healthFillTex, healthFillFlipTex;
	public Texture2D backTex ,binocularTex,fireTex,scopeViewTex,blackTex,reloadingCircle,reloadingBullet,scopeUpgrade002,scopeUpgrade003,scopeUpgrade004,scopeUpgrade005,
	distanceIconTex,windIconTex,bgLeftLockTex,bgRightLockTex,navigationTex,navigationPointerTex,spotterTex,
	intelCloud,intelred,niceBlendEffectTex,bloodScreenEffect,bloodSplatPlayer,buttonTex,buttonTexHighlight,
	scopeTex, binoCularTex;
	public Texture panelBG,blankpanelBG,timerIcon;	
	public Texture2D afterShootWhiteSplash;
	float shootSplashValue;
	float reloadCircleAng,reloadBulletAlpha;
	bool doOnceReloadAnim = false;
	Texture2D currentScopeTex;

	public bool showIntelArea = false;
	public float showIntelAreaTimeCounter;

	/// <summary>
	/// Both start true, so a first scope or binocular view finds its one-time flag still set.
	/// </summary>
	public bool doOnceScopeView = true, doOnceBinocularView = true; 	

	float tutorialContinueTimeCounter = 0;
	float tutorialScaleButtonFactor = 1;

	bool showBinocularImage = false;
	bool fromBinoToScope = false;
	bool fromScopeToBino = false;
	float transitionTimer = 0;
	int blinkCounter = 0;
	int blinkDistCounter = 0;
	float showWindTextCounter = 0,showDistTextCounter = 0;
	bool showWindText = false, blinkWindText = false, blinkWindTextOnce = false;
	bool showDistText = false, blinkDistText = false, blinkDistTextOnce = false;

	public bool gunReloadAnimOn = false;
	public float gunReloadAnimOnCounter = 0;

	RaycastHit rayHitInfoForfeitPopUp;
	Vector3 rayPointForfeitPopUp;

	bool playIdleToAimAfterReload;
	bool noPillsEffectOn = false;
	float noPillsEffectCounter = 0;
	float tutNavigationBlinkTimer = 0f;
	float tutorialPointerMovementTimer = 0f;
	float moveTutPtrX = 0;
	float moveTutPtrY = 0;
	Matrix4x4 baseMatrix;
	float tutcrosshairBlinkTimer = 0f;
	float tutEndHealthBarTimer = 0f;
	bool tutorialDelayOn = false;
	float tutorialDelayTimerOn = 0;
	public bool applicationIsPause = false;
	bool showTutorialTip = true;
	public bool noDoubleShot;
	bool panelBackButtonClicked,panelbackPopupYesButtonClicked,panelbackPopupNoButtonClicked;
	float tutorialTipTimer = 0f;
	bool avoidSmallCamTutorialError = false;
	float avoidSmallCamTutorialErrorCounter = 0;
	public bool delayScopeDisplay = false;
	float delayScopeDisplayTimer = 0;

	bool delayStartStatus = true;
	float delayStatusTimer = 0;

	float hurtCanvasTimer = 0;
	int whoGotHit = -1;
	bool showHurtCanvas = false;
	int _gunidTe;
	int _updIdTe;
	int silhoutteState = 0;
	float showTopBarTimer = 0;
	bool shotFireTrigger = false;
	float pgrowToVal = 0;
	float egrowToVal = 0;
	bool showTopBarStatus = false;
	Vector3 ingametopbarPos;
	bool startCamCutsceneStatus = false;
	//Silhoutte Ends
	bool hitAreaRevealStatus = false;
	bool showHitArea = false;
	float showHitAreaTimer = 0;

	/// <summary>
	/// In this multi-declarator line only shockCamAnimMoveRight gets the initializer; the other
	/// three default to false.
	/// </summary>
	public bool shockCamAnimMoveUp,shockCamAnimMoveDown,shockCamAnimMoveLeft,shockCamAnimMoveRight = true;
	/// <summary>
	/// Unlike the line above, each of these five flags has its own initializer, so all start true.
	/// </summary>
	bool _increAt = true,_increAt1 = true,_increAt2 = true,_increAt3 = true,_increAt4 = true;
	float shockCamAnimTimer = 0;
	float shockCamAnimPosX,shockCamAnimPosY,shockCamAnimPosZ;


	public Image fireRateImage;
	public bool _fireButtonClicked;
	public bool _zoomOutViewClicked;
	bool _steadyButtonlicked;
	bool _binocularViewClicked;
	public bool _scopeViewClicked;
	public Canvas inGameScopeCanvas;
	public Image inGameScopeUpgrade1;
	public Image inGameScopeUpgrade2;
	public Image inGameScopeUpgrade3;
	public Image inGameScopeUpgrade4;

	//==>>RedDot Assist
	float movexheartbeat = 0f;
	float windPointerTimer = 0f;
	float _aTManualAnimTimer = 0f;
	float _aTColorChangeTimer = 0f;


	float _wdAt = 0;
	float _htAt = 0;
	float _wdAt1= 0;
	float _htAt1 = 0;
	float _wdAt2 = 0;
	float _htAt2 = 0;
	float _wdAt3 = 0;
	float _htAt3 = 0;
	float _wdAt4 = 0;
	float _htAt4 = 0;

	bool _decreAt = false;
	bool _decreAt1 = false;
	bool _decreAt2 = false;
	bool _decreAt3 = false;
	bool _decreAt4 = false;

	bool lockDecrePercent = false;
	float lockPercent;

	bool lockIncrePercent = true;
	float showBloodForPlayerTimer;
	float showenemykilledtimer;
	bool showBinoDeepak = false;

	public bool animPlaying=false;

	bool playerInsideCrossHair = false;

	bool doOnceWindTutLine;
	bool doOnceWindDrawLine;
	Vector3 heartbeatPos ;
	//End of RedDot Assist
	public bool scopeAnimMoveUp,scopeAnimMoveDown,scopeAnimMoveRight=true,scopeAnimMoveLeft;

	float scopeAnimTimer = 0;
	float scopeAnimPosX,scopeAnimPosY;

	float blinkRedDotAssistCounter = 0;
	int assistWindDistCount = 0;


	float shootYVal = 0;
	float shootXValWind = 0;

	float firefeedbackTimer = 0;
	float hitTexAlpha = 0f;

	/// <summary>
	/// These tutorial text ids are public, so values serialized in the scene override the defaults
	/// written here; code comparing against them should use the fields rather than the literal
	/// numbers.
	/// </summary>
	public int TUT_TEXT_NORMAL_START = 0;
	public int TUT_TEXT_NORMAL_DONE = 1;
	public int TUT_TEXT_BINO_START = 2;
	public int TUT_TEXT_BINO_DONE = 3;
	public int TUT_TEXT_SCOPE_START = 4;
	public int TUT_TEXT_SCOPE_DONE = 5;
	public int TUT_TEXT_FIRE_START = 6;
	public int TUT_TEXT_FIRE_DONE = 7;	
	public int TUT_TEXT_PILL_START = 8;
	public int TUT_TEXT_PILL_DONE = 9;
	public int TUT_TEXT_IN_BINO = 10;
	public int TUT_TEXT_IN_SCOPE = 11;

	public int TUT_TEXT_WELCOME_PLAYER = 12;
	public int TUT_TEXT_HEALTH_BAR = 13;
	public int TUT_TUTORIAL_END = 14;


	public int TUT_TEXT_INTEL = 15;
	public int TUT_TEXT_INTEL_TRAINGLE = 16;
	public int TUT_TEXT_INTEL_REDDOT = 17;
	public int TUT_TEXT_INTEL_LOCATE = 18;
	
	public int TUT_TUTORIAL_END_KILL =19;
	public int TUT_TUTORIAL_END_HEALTHBARS =20;
	public int TUT_TUTORIAL_END_HEALTHBAR_ROUND =21;
	
	public int TUT_WIND_START_TEXT = 22;
	public int TUT_WIND_START_TEXT1 = 23;
	public int TUT_WIND_BLINK_WIND = 24;
	public int TUT_WIND_BLINK_WIND_REDDOT = 25;
	public int TUT_WIND_AIM_AND_FIRE = 26;
	
	public int TUT_DISTANCE_START = 27;
	public int TUT_WINDDISTANCE_END = 28;

	bool doOnceTutNormalView;
	bool doOnceTutBinocularView;
	bool doOnceTutScopeView;
	bool doOnceTutFireButton;
	bool doOnceTutPillView;
	bool doOnceTutWindView;
	bool doOnceTutDistanceView;
	bool doOnceTutTextView;
	/// <summary>
	/// The defaults equal TUT_TEXT_VIEW (8000) and TUT_TEXT_WELCOME_PLAYER (12), so unless the
	/// inspector changes them the tutorial starts in the text view at the welcome message.
	/// </summary>
	public int tutorialId = 8000;
	public int tutorialInternalId = 12;

	/// <summary>
	/// Tutorial step ids are spaced by 1000 and sit apart from the 0–28 text ids and the 150–210
	/// ids below.
	/// </summary>
	public int TUT_NORMAL_VIEW = 1000;
	public int TUT_BINOCULAR_VIEW = 2000;
	public int TUT_SCOPE_VIEW = 3000;
	public int TUT_FIRE_BUTTON = 4000;
	public int TUT_USE_PILL = 5000;
	public int TUT_WIND_VIEW = 6000;
	public int TUT_DISTANCE_VIEW  =7000;
	public int TUT_TEXT_VIEW = 8000;

	bool tutSwipeLeftDone,tutSwipeRightDone,tutPlayerIsFound,tutSwipeUpDone,tutSwipeDownDone;

	float tutorialContinueAssistTimeCounter = 0;
	float tutorialContinueAssistTimeCounterBino = 0;
	float tutorialContinueAssistTimeCounterScope = 0;

	/// <summary>
	/// These message ids run from 150 to 210 and do not overlap the 0–28 text ids.
	/// </summary>
	public int TUT_TEXT_ENEMY_SHOOTING_YOU = 150;
	public int TUT_TEXT_ENEMY_SPOTTED_YOU = 160;
	public int TUT_TEXT_BE_ALERT_AND_FIND_ENEMY = 170;
	public int TUT_CONTINUE_CLICK_BINO_TO_SPOT = 180;
	public int TUT_CONTINUE_LOOK_INTOCIRCULAR_AREA = 190;
	public int TUT_CONTINUE_CLICK_ONTO_FIRE_BUTTON = 210;


	bool tutTouchDownStatus = false;
	Vector3 tutFirstPos;
	float _tutXdelta;
	float _tutYdelta;
	float tutorialTopuchDownTime;

	float welcomeTextSkipTimer = 0;
	bool doOnceWelcomeField;
	bool doOnceTextIntelLocate;
	bool doOnceTextScopeStart;
	bool doOnceFireButton;
	bool doOnceSpotEnemy;
	bool doOnceTextIntelLocateFound =  false;

	bool doOnceEnemyShootingMessage = true;
	bool doOnceEnemySpottedYou = true;
	bool doOnceBeAlertAndFindEnemy = true;

	bool setStep2 = true;

	/// <summary>
	/// Puts the wind/distance animation back to its opening state. Both readouts are set to a
	/// single space rather than left empty. Start calls this before it writes the default "200" and
	/// wind texts, so that order keeps those defaults visible.
	/// </summary>
	public void ResetWindDistanceAnimVariables()
    {
		aquiringTargetDone = false;
		totalDistWindTAnimTimer = 0;
		totalDistWindTAnimTimer1 = 0;
		dotAnimOn = true;
		distTextAnimOn = false;
		windDotAnimOn = false;
		windAnimOn =  false;
		blinkAllTextOn = false;
		windText.text = " ";
		distanceText.text = " ";

	}

	public Texture2D GetCurrentScopeTexture () {
		return currentScopeTex;
	}

	/// <summary>
	/// Both distance blink flags end up true for any _val passed in.
	/// </summary>
	public void SetBlinkDist(bool _val) {
		blinkDistText = true;
		blinkDistTextOnce = true;
	}

	/// <summary>
	/// As with SetBlinkDist, both wind blink flags become true whatever _val holds.
	/// </summary>
	public void SetBlinkWind(bool _val) {
		blinkWindText = true;
		blinkWindTextOnce = true;
	}

	/// <summary>
	/// Unity calls this with true when the app is paused. Only the true case is handled, so
	/// applicationIsPause stays set after resume until other code clears it.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus)
		{
			applicationIsPause = true;
		}
	}

	// Use this for initialization
	void Start () 
	{
		// Main's steady-pill and fire-rate fields are static and survive scene loads, so each
		// match starts by clearing them here.
		Main.steadyPillOn = false;
		Main.steadyPillTimeCounter = 0;
		totalThermalCountText.text = Main.GetTotalThermalOwned().ToString();
		// The count text gets a smaller font once it reaches three digits: 99 thermals gives size
		// 32, 100 gives 24. A zero or negative count also takes the 32 branch.
		if(Main.GetTotalThermalOwned() < 100)
		{
			totalThermalCountText.GetComponent<Text>().fontSize = 32;
		}else
		{
			totalThermalCountText.GetComponent<Text>().fontSize = 24;
		}

		thermalSlider.value = 0;
		Main.fireRateIsOn = false;
		// Both lookups need an object carrying the tag; if none exists, FindGameObjectWithTag
		// returns null and GetComponent throws. multiplayerScriptRef must be set here before the
		// scopeQuadObj lines further down use it.
		mainScriptRef = GameObject.FindGameObjectWithTag("MainScript").GetComponent<Main>();
		multiplayerScriptRef = GameObject.FindGameObjectWithTag("Player").GetComponent<MultiplayerScript>();
		LoadCurrentScope();
		playerHealthBarSlider.value = 100;
		tutorialMajorCanvas.gameObject.SetActive(false);
		tutorialMajorCanvasRifle.gameObject.SetActive(false);
		inGamePopupCanvas.gameObject.SetActive(false);
		quitPopupObject.SetActive(false);
		multiplayerWaitTextObj.SetActive(false);
		multiplayerDisconnectedObj.SetActive(false);

		windDistanceAnimObj.SetActive(false);

		windTutorialHorizontalLine.SetActive(false);
		windTutorialVerticalLine.SetActive(false);
		windTutorialCrossHairWhite.SetActive(false);
		windTutorialCrossHair.SetActive(false);

		// Forces the scope and upgrade animators into their "off" states so neither overlay shows
		// at match start.
		inGameScope.GetComponent<Animator>().Play("ScopeSetOff");
		scopeUpgradesCanvas.GetComponent<Animator>().Play("ScopeUpgradeSetOff");
		// With GUN_AP equipped, the whole scope-upgrade canvas is hidden, whatever the image
		// choices below set.
		if(Main.GetCurrentEquippedGunId() == Main.GUN_AP)
		{
			scopeUpgradesCanvas.gameObject.SetActive(false);
		}
		panelSteadyPillButtonObjHB.gameObject.SetActive(false);

		// In any of the three tutorial modes, the popup canvas is shown and the fire, zoom, pill,
		// back, scope and thermal buttons and both health bars are hidden.
		if(Main.tutorialOn || Main.buyRifleTutorialOn || Main.showWindDistancetutorial)
		{
			inGamePopupCanvas.gameObject.SetActive(true);
			panelFireButtonObj.gameObject.SetActive(false);
			panelZoomOutButtonObj.gameObject.SetActive(false);
			panelSteadyPillButtonObj.gameObject.SetActive(false);
			targetEliminatedObject.gameObject.SetActive(false);
			panelBackButtonObj.gameObject.SetActive(false);
			panelScopeButtonObj.gameObject.SetActive(false);
			thermalButton.SetActive(false);
			playerHealthBarObj.gameObject.SetActive(false);
			enemyHealthBarObj.gameObject.SetActive(false);
		}



		silhouttesObj.SetActive(false);
		ingameTopBarObj.SetActive(false);
		// The world-space assignment on the next line overrides this local reset, so the top bar
		// ends at y = Screen.height.
		ingameTopBarObj.transform.localPosition = new Vector3 (0,0,0);
		ingameTopBarObj.transform.position = new Vector3 (0,Screen.height,0);
		playerSilTooltipObj.SetActive(false);
		enemySilTooltipObj.SetActive(false);
		silhoutteState = 0;

		// Every player and enemy hit-area marker starts hidden; see hideAllHitAreas.
		hideAllHitAreas ();

		hurtCanvas.enabled = false;
		reloadImage.enabled = false;
		fireRateImage.enabled = false;

		// This blanks windText and distanceText, which the default readouts set further down
		// overwrite, so this call must stay above them.
		ResetWindDistanceAnimVariables();


		healthCanvas.enabled = false;
		playerSilFill.enabled = true;
		enemySilFill.enabled = true;

		// A fresh match begins with the start delay active and its timer at zero; getDelayStatus
		// reports this flag.
		delayStartStatus = true;
		delayStatusTimer = 0;

		// Each gun enables its own number of upgrade images: AS50 one, DSR50 two, MS11 three,
		// MS200 four. Any other gun leaves all four in their scene state.
		if (Main.GetCurrentEquippedGunId() == Main.GUN_DSR50) {
			scopeUpgradeImage1.gameObject.SetActive (true);
			scopeUpgradeImage2.gameObject.SetActive (true);
		}
		else if (Main.GetCurrentEquippedGunId() == Main.GUN_MS11) {
			scopeUpgradeImage1.gameObject.SetActive (true);
			scopeUpgradeImage2.gameObject.SetActive (true);
			scopeUpgradeImage3.gameObject.SetActive (true);
		}
		else if (Main.GetCurrentEquippedGunId() == Main.GUN_MS200) {
			scopeUpgradeImage1.gameObject.SetActive (true);
			scopeUpgradeImage2.gameObject.SetActive (true);
			scopeUpgradeImage3.gameObject.SetActive (true);
			scopeUpgradeImage4.gameObject.SetActive (true);
		}
		else if (Main.GetCurrentEquippedGunId() == Main.GUN_AS50) {
			scopeUpgradeImage1.gameObject.SetActive (true);
		}

		// Camera.main resolves to the camera tagged MainCamera, which must carry a
		// MultiPlayerCamera component here.
		Camera.main.GetComponent<MultiPlayerCamera> ().setScopeCamStatus (true) ;

		// This object and the four wind tutorial lines were deactivated earlier in Start and are
		// turned back on here, so their final state after Start is active.
		windDistanceAnimObj.SetActive(true);
		multiplayerScriptRef.scopeQuadObj.SetActive(true);
		// The default readouts join localized strings from I2's ScriptLocalization with fixed
		// values: 200 for distance and -10 for wind.
		distanceText.text = "200 " + ScriptLocalization.MetersFirstLetter;
		windText.text = ScriptLocalization.WindText + "...-10";
		// Scope quad scale grows linearly with field of view: at fov 1 it is 0.15, and at fov 60
		// it is 0.15 + 59 × 0.13 = 7.82, applied to x and y with z kept at 1.
		float _v = 0.15f + ((Camera.main.fieldOfView - 1) * 0.13f);
		multiplayerScriptRef.scopeQuadObj.transform.localScale = new Vector3 (_v,_v,1);

		windTutorialHorizontalLine.SetActive(true);
		windTutorialVerticalLine.SetActive(true);
		windTutorialCrossHairWhite.SetActive(true);
		windTutorialCrossHair.SetActive(true);

		resetSilhoutes();

		// Buttons are only ever disabled here when stock is zero or less. A positive count leaves
		// their interactable state as set in the scene.
		if (Main.GetTotalThermalOwned() <= 0) {
			thermalButton.GetComponent<Button>().interactable = false;

		}
		if (Main.GetTotalPills() <= 0) {
			panelSteadyPillButtonObj.GetComponent<Button>().interactable = false;
		}
	}

	/// <summary>
	/// True from Start onward until some other code clears delayStartStatus.
	/// </summary>
	public bool getDelayStatus()
	{
		return delayStartStatus;
	}
	/// <summary>
	/// Resetting the timer means a hit during an active overlay restarts the full one-second
	/// display instead of stacking.
	/// </summary>
	public void triggerHurtCanvas()
	{
		hurtCanvas.enabled = true;
		hurtCanvasTimer = 0;
		showHurtCanvas = true;
	}

	/// <summary>
	/// Each call adds the frame's Time.deltaTime while the overlay is active. The call that first
	/// finds the total at 1 second or more hides the canvas, so the overlay lasts slightly over a
	/// second; at 60 frames per second that is about 61 calls.
	/// </summary>
	void updateHurtCanvas()
	{
		if (showHurtCanvas) {
			if (hurtCanvasTimer >= 1) {
				showHurtCanvas = false;
				hurtCanvas.enabled = false;
			} else {
				hurtCanvasTimer += Time.deltaTime;
			}
		}
	}


	/// <summary>
	/// Sets every player (p) and enemy (e) hit-area marker inactive, 17 of each.
	/// </summary>
	void hideAllHitAreas()
	{
		phitarea_head.SetActive(false);
		phitarea_torso.SetActive(false);
		phitarea_Lf_Thighs.SetActive(false);
		phitarea_Lf_Shoe.SetActive(false);
		phitarea_Lf_Shin.SetActive(false);
		phitarea_Lf_Shoulder.SetActive(false);
		phitarea_Lf_Forarm.SetActive(false);
		phitarea_Lf_Wrist.SetActive(false);
		phitarea_Rt_Thighs.SetActive(false);
		phitarea_Rt_Shin.SetActive(false);
		phitarea_Rt_Shoe.SetActive(false);
		phitarea_Rt_Shoulder.SetActive(false);
		phitarea_Rt_Forarm.SetActive(false);
		phitarea_Rt_Wrist.SetActive(false);
		phitarea_Lf_Chest.SetActive(false);
		phitarea_Rt_Chest.SetActive(false);
		phitarea_Pelvis.SetActive(false);

		ehitarea_head.SetActive(false);
		ehitarea_torso.SetActive(false);
		ehitarea_Lf_Thighs.SetActive(false);
		ehitarea_Lf_Shoe.SetActive(false);
		ehitarea_Lf_Shin.SetActive(false);
		ehitarea_Lf_Shoulder.SetActive(false);
		ehitarea_Lf_Forarm.SetActive(false);
		ehitarea_Lf_Wrist.SetActive(false);
		ehitarea_Rt_Thighs.SetActive(false);
		ehitarea_Rt_Shin.SetActive(false);
		ehitarea_Rt_Shoe.SetActive(false);
		ehitarea_Rt_Shoulder.SetActive(false);
		ehitarea_Rt_Forarm.SetActive(false);
		ehitarea_Rt_Wrist.SetActive(false);
		ehitarea_Lf_Chest.SetActive(false);
		ehitarea_Rt_Chest.SetActive(false);
		ehitarea_Pelvis.SetActive(false);
	}

}
