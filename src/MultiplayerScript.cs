/*
 * Declares the fields of a partial MonoBehaviour that runs a multiplayer match. Most are
 * Inspector-assigned references to UI Text, panels, canvases, cameras, particle systems, audio
 * sources, level roots, spawn-point roots and gun parts. The rest is private runtime state for
 * shooting, rounds, scoring, missions, rank-up and thermal view. Because the class is partial,
 * every field here is shared by all declarations of MultiplayerScript in the same assembly. Public
 * fields are serialized by Unity, so values saved in the scene replace their initializers; private
 * fields start at their C# defaults or the initializer given. Apart from the constant ROUND_COUNT,
 * no field is static, so each component has its own copy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class MultiplayerScript : MonoBehaviour {

    /// <summary>
    /// Public references like these are serialized and assigned in the Inspector; one left
    /// unassigned is null at runtime, and using it raises an exception instead of being skipped.
    /// </summary>
    public Text energyDecreText;
    public GameObject notificationDisplayPanel;
    public Text notificationDisplayText;
    public Text notificationGoldDisplayText;

    /// <summary>
    /// These are private and not serialized, so each component starts them at 0 and false and the
    /// Inspector cannot set them; newScorefastestKill keeps its lowercase f, so refer to it with
    /// that exact spelling.
    /// </summary>
    float newScoreTime;
    bool newScoreFirstBlood;
    bool newScoreComeBackKill;
    bool newScorefastestKill;
    /// <summary>
    /// Nineteen counter Text fields follow, and the value Text fields below list the same nineteen
    /// categories in the same order, from Time to WinBonus; adding a category to the score
    /// breakdown needs a field in both groups.
    /// </summary>
    public Text newScoreTimeCounterText;
    public Text newScoreHeartCounterText;
    public Text newScoreLungsCounterText;
    public Text newScoreHeadCounterText;
    public Text newScorePelvisCounterText;
    public Text newScoreTorsoCounterText;
    public Text newScoreLimbsCounterText;
    public Text newScoreRoundsCounterText;
    public Text newScoreShotsCounterText;
    public Text newScoreStanceCounterText;
    public Text newScoreRankCounterText;
    public Text newScoreFirstBloodCounterText;
    public Text newScoreComeBackKillCounterText;
    public Text newScoreNoThermalCounterText;
    public Text newScoreNoPillCounterText;
    public Text newScoreFastestKillCounterText;
    public Text newScoreSpreeBonusCounterText;
    public Text newScoreDominanceCounterText;
    public Text newScoreWinBonusCounterText;

    public Text newScoreTimeValueText;
    public Text newScoreHeartValueText;
    public Text newScoreLungsValueText;
    public Text newScoreHeadValueText;
    public Text newScorePelvisValueText;
    public Text newScoreTorsoValueText;
    public Text newScoreLimbsValueText;
    public Text newScoreRoundsValueText;
    public Text newScoreShotsValueText;
    public Text newScoreStanceValueText;
    public Text newScoreRankValueText;
    public Text newScoreFirstBloodValueText;
    public Text newScoreComeBackKillValueText;
    public Text newScoreNoThermalValueText;
    public Text newScoreNoPillValueText;
    public Text newScoreFastestKillValueText;
    public Text newScoreSpreeBonusValueText;
    public Text newScoreDominanceValueText;
    public Text newScoreWinBonusValueText;

    /// <summary>
    /// A single Text for the total; the private int _finalScore, declared last in the class, starts
    /// at 0.
    /// </summary>
    public Text newScoreFinalScoreText;

    public Texture ruinsThermalFireTex;
    public Texture storeRuinsFireTex;
    public Material whiteMatForThermal;
    /// <summary>
    /// The numbered fields from friend1 to image3 come in groups of exactly three (object, name,
    /// wins, rank, image), so the suffix 1, 2 or 3 links the fields of one row.
    /// </summary>
    public GameObject friend1;
    public GameObject friend2;
    public GameObject friend3;
    public GameObject fbConnectButton;
    public Text name1;
    public Text name2;
    public Text name3;

    public Text wins1;
    public Text wins2;
    public Text wins3;

	public Text rank1;
    public Text rank2;
    public Text rank3;
    public RawImage image1;
    public RawImage image2;
    public RawImage image3;

    public GameObject panelLeaderboard;	
	public GameObject rankUpGuns;
    public GameObject cubeSpawnPoint;
    public Canvas loadingCanvas;

	public ParticleSystem victoryPS;
    public GameObject rankInfoPanel;
    public ParticleSystem rankPS;
    public GameObject missionTextHeader;

    public Camera particleCamera;
    public ParticleSystem star1PS;
    public ParticleSystem star2PS;
    public ParticleSystem star3PS;

    public Canvas missionPanelCanvas;
    public GameObject missionPanelPanel;
    public GameObject missionSubPanel1;
    public GameObject missionSubPanel2;
    public GameObject missionSubPanel3;
    public Text missionPanelOneStarMissionText;
    public Text missionPanelTwoStarMissionText;
    public Text missionPanelThreeStarMissionText;
    public Text missionPanelRoundText;

    /// <summary>
    /// The number of highlight objects grows with the star level: one for the one-star mission, two
    /// for two-star and three for three-star, six in all.
    /// </summary>
    public GameObject missionPanelOneStarHighlight;
    public GameObject missionPanelTwoStar1Highlight;
    public GameObject missionPanelTwoStar2Highlight;
    public GameObject missionPanelThreeStar1Highlight;
    public GameObject missionPanelThreeStar2Highlight;
    public GameObject missionPanelThreeStar3Highlight;

    /// <summary>
    /// Button-click flags are private bools that start false; they are separate from the public
    /// button GameObjects declared beside them, which only reference scene objects.
    /// </summary>
    bool missionPanelNextButtonClicked;
    bool resultPanelRematchButtonClicked;
    public GameObject missionPanelNextButtonObj;
    public GameObject resultPanelRematchButtonObj;

    public Text missionPanelOneStarCounterString;
    public Text missionPanelTwoStarCounterString;
    public Text missionPanelThreeStarCounterString;

    public GameObject missionpanelRoundObj;

    public Canvas resultPanelCanvas;
    public GameObject resultPanelWinBonusSubPanelt;
    public GameObject resultPanelHeadShotsSubPanel;
    public GameObject resultPanelHeadShotsBonusSubPanel;
    public GameObject resultPanelRankBonusSubPanel;
    public GameObject resultPanelTotalWonCoinsSubPanel;
    public GameObject resultPanelNextButton;
    public Text resultPanelHeadingText;
    public Text resultPanelWinBonusText;
    public Text resultPanelWinBonusValueText;
    public Text resultPanelSkinBonusValueText;
    public Text resultPanelHeadShotsBonusValueText;
    public Text resultPanelRankBonusValueText;
    public Text resultPanelXpRewardText;
    public Slider resultPanelXpSlider;
    public Text resultPanelXpSliderText;
    public Text resultPanelTotalWonCoinsValueText;
    public Text resultPanelTipsHeadingText;
    public Text resultPanelTipsHeadingDescription;
    bool resultPanelNextButtonClicked;
    bool resultPanelLeaderBoardButtonClicked;

    public Canvas rankupPanelCanvas;
    public Text rankupPanelHeadingText;
    public Text rankupPanelEnergyValueText;
    public Text rankupPanelCoinValueText;
    public Text rankupPanelCashValueText;
    public UnityEngine.UI.Button rankupPanelNextButton;
    public UnityEngine.UI.Button rankupPanelReMatchButton;
    bool rankUpPanelFBShareButtonClicked;
    bool rankUpPanelFBFiendsLBButtonClicked;
    bool rankUpPanelNextButtonClicked;
    bool rankUpPanelRematchButtonClicked;
    public AudioSource reload_sfx;
    public GameObject rankPanelRematchButton;
    public GameObject mission3dPanelRematchButton;
    public GameObject rankPanelRematchButtonBg;
    public GameObject mission3dPanelRematchButtonBg;
    GameObject gunAnimationsModel;

    /// <summary>
    /// Ten arrays, one barrel array and one scope array for each of five gun names; their sizes
    /// come from the Inspector, so a barrel array and its scope array can differ in length, and an
    /// array left empty in the Inspector is deserialized with length 0 rather than null.
    /// </summary>
    public GameObject[] cameraGunAcePointBarrels;
    public GameObject[] cameraGunAcePointScopes;
    public GameObject[] cameraGunScottBarrels;
    public GameObject[] cameraGunScottScopes;
    public GameObject[] cameraGunMarksManBarrels;
    public GameObject[] cameraGunMarksManScopes;
    public GameObject[] cameraGunWeidmannBarrels;
    public GameObject[] cameraGunWeidmannScopes;
    public GameObject[] cameraGunT7Barrels;
    public GameObject[] cameraGunT7Scopes;

    public GameObject results_fbshare;
    public GameObject results_fbinvite;

    public Light bulletLight;
    /// <summary>
    /// A LayerMask holds a 32-bit layer bitmask picked in the Inspector; for example, a mask with
    /// layers 8 and 9 set has the value 768 (256 + 512), and a mask of 0 matches no layer when
    /// passed to a physics query.
    /// </summary>
    public LayerMask playerLayer;
    public LayerMask endscreenbuttons;

    /// <summary>
    /// Voice-over variants are numbered per category: six headshot, two arms, four knee, four miss,
    /// eleven win, seven lose, three enemy-first-shot, two player-spots-enemy and four start clips,
    /// 43 sources in all.
    /// </summary>
    public AudioSource VO_clip_headshot1;
    public AudioSource VO_clip_headshot2;
    public AudioSource VO_clip_headshot3;
    public AudioSource VO_clip_headshot4;
    public AudioSource VO_clip_headshot5;
    public AudioSource VO_clip_headshot6;
    public AudioSource VO_clip_arms1;
    public AudioSource VO_clip_arms2;
    public AudioSource VO_clip_knee1;
    public AudioSource VO_clip_knee2;
    public AudioSource VO_clip_knee3;
    public AudioSource VO_clip_knee4;
    public AudioSource VO_clip_miss1;
    public AudioSource VO_clip_miss2;
    public AudioSource VO_clip_miss3;
    public AudioSource VO_clip_miss4;
    public AudioSource VO_clip_win1;
    public AudioSource VO_clip_win2;
    public AudioSource VO_clip_win3;
    public AudioSource VO_clip_win4;
    public AudioSource VO_clip_win5;
    public AudioSource VO_clip_win6;
    public AudioSource VO_clip_win7;
    public AudioSource VO_clip_win8;
    public AudioSource VO_clip_win9;
    public AudioSource VO_clip_win10;
    public AudioSource VO_clip_win11;
    public AudioSource VO_clip_lose1;
    public AudioSource VO_clip_lose2;
    public AudioSource VO_clip_lose3;
    public AudioSource VO_clip_lose4;
    public AudioSource VO_clip_lose5;
    public AudioSource VO_clip_lose6;
    public AudioSource VO_clip_lose7;
    public AudioSource VO_clip_enemyfirstshot1;
    public AudioSource VO_clip_enemyfirstshot2;
    public AudioSource VO_clip_enemyfirstshot3;
    public AudioSource VO_clip_playerspotsenemy1;
    public AudioSource VO_clip_playerspotsenemy2;
    public AudioSource VO_clip_start1;
    public AudioSource VO_clip_start2;
    public AudioSource VO_clip_start3;
    public AudioSource VO_clip_start4;
    /// <summary>
    /// These eight unnumbered sources are Inspector slots of their own; filling the numbered
    /// variants above does not fill them.
    /// </summary>
    public AudioSource VO_win;
    public AudioSource VO_nearmiss;
    public AudioSource VO_losing;
    public AudioSource VO_knee;
    public AudioSource VO_arms;
    public AudioSource VO_promotion;
    public AudioSource VO_gamescene;
    public AudioSource VO_headshot;

    public AudioSource opponentgunshot;
    public GameObject leaderboardObj;
    public GameObject ragdollSurface;
    public GameObject gunattachobj;

    public AudioSource cleankillSound;
    public AudioSource goodluckSound;
    public AudioSource checkwindSound;
    public AudioSource slownsteadySound;
    bool doonce_checkwind;

    public AudioSource gunshot;
    public AudioSource sound_binocular;
    public AudioSource sound_bodyhit;
    public AudioSource sound_scope;
    public AudioSource sound_scorezoom;

    public AudioSource sound_ambience_desertnormal;
    public AudioSource sound_ambience_desertwinds;

    /// <summary>
    /// Four numbered dog-bark sources; low and high sources for desert, dock and mountain follow in
    /// pairs, with the mountain pair declared high first.
    /// </summary>
    public AudioSource sound_dogbark1;
    public AudioSource sound_dogbark2;
    public AudioSource sound_dogbark3;
    public AudioSource sound_dogbark4;

    public AudioSource sound_desertlow;
    public AudioSource sound_deserthigh;

    public AudioSource sound_docklow;
    public AudioSource sound_dockhigh;

    public AudioSource sound_mountainhigh;
    public AudioSource sound_mountainlow;

    public AudioSource sound_gamewin;
    public AudioSource sound_gamelose;



    /// <summary>
    /// Dock ambience has one base source, four numbered wave sources and five single event sources;
    /// mountain ambience below has a base source, three wind sources, three bird sources and one
    /// wolves source.
    /// </summary>
    public AudioSource sound_dock_ambience;
    public AudioSource sound_dock_ambience_waves_01;
    public AudioSource sound_dock_ambience_waves_02;
    public AudioSource sound_dock_ambience_waves_03;
    public AudioSource sound_dock_ambience_waves_04;
    public AudioSource sound_dock_construction_sound;
    public AudioSource sound_dock_ship_bell;
    public AudioSource sound_dock_ship_horn;
    public AudioSource sound_dock_signal_buzzer;
    public AudioSource sound_dock_vehicle;

    public AudioSource sound_mountain_ambience;
    public AudioSource sound_ambience_mountains_winds_01;
    public AudioSource sound_ambience_mountains_winds_02;
    public AudioSource sound_ambience_mountains_winds_03;

    public AudioSource sound_mountains_birds_01;
    public AudioSource sound_mountains_birds_02;
    public AudioSource sound_mountains_birds_03;
    public AudioSource sound_mountains_wolves;

    public AudioSource sound_playerhitimpact;
    public AudioSource sound_reload_start;
    public AudioSource sound_reload_end;
    /// <summary>
    /// Five numbered bullet sounds; five private gun objects, _gun1Obj to _gun5Obj, are declared at
    /// the end of the class.
    /// </summary>
    public AudioSource sound_gun1_bullet;
    public AudioSource sound_gun2_bullet;
    public AudioSource sound_gun3_bullet;
    public AudioSource sound_gun4_bullet;
    public AudioSource sound_gun5_bullet;

    public Camera smallCamRef;
    public GameObject fbShareButtonObjRef;
    public GameObject fbInviteButtonObjRef;

    /// <summary>
    /// Private GameObject references are never serialized, so they stay null until code assigns
    /// them; missionStarsObj and missionStarsBGObj are arrays with no storage until one is created.
    /// </summary>
    GameObject rankObj;
    GameObject prevrankObj;
    GameObject coinObj;
    public GameObject starObj;
    public GameObject starBGObj;
    GameObject[] missionStarsObj;
    GameObject[] missionStarsBGObj;

    public GameObject scopeQuadObj;
    /// <summary>
    /// An initializer on a public field is only the default for a newly added component; once the
    /// scene stores a value, the Inspector value wins, so -1 here is not guaranteed at runtime.
    /// </summary>
    public int currentScopeId = -1;
    public bool setScopeQuadOn = false;
    public GameObject bulletObj;
    public GameObject bulletTrail;
    public GameObject bulletTrailEnemy;
    public GameObject bulletImpact;
    public ParticleSystem bloodParticle;
    public ParticleSystem bloodParticleLarge;
    public ParticleSystem bulletHitMissParticle;
    public ParticleSystem bulletHitMissParticleSpark;
    public GameObject soldierObj;
    GameObject soldierPlayerObj;
    GameObject soldierEnemyObj;
    public GameObject box;

    GameObject gunRef;
    GameObject gunPlayerObject;
    GameObject gunOpponentObject;
    public GameObject inGameMenuObj;
    public GameObject levelPort;
    public GameObject levelSnow;
    public GameObject levelDesert;
    public GameObject levelIndustry;
    public GameObject levelRuins;
    public GameObject levelDownTown;
    GameObject level;

    public GameObject desertLockPlanes;
    public GameObject snowLockPlanes;
    public GameObject portLockPlanes;
    public GameObject industryLockPlanes;
    public GameObject ruinsLockPlanes;
	public GameObject downTownLockPlanes;
    GameObject lockPlanes;

    public GameObject desertSpawnPoints;
    public GameObject snowSpawnPoints;
    public GameObject portSpawnPoints;
    public GameObject industrySpawnPoints;
    public GameObject ruinsSpawnPoints;
	public GameObject downTownSpawnPoints;
    GameObject spawnPoints;

    public GameObject bloodOnEnemyObj;
    GameObject bulletProjectile;
    GameObject projectile;
    BotAI botAIScriptRef;
    public Texture panelBG;
    public InGameMenu inGameMenuRefScript;
    Main mainScriptRef;
    /// <summary>
    /// RaycastHit is a struct, so these hold a zero-filled hit with no collider until a raycast
    /// writes into them.
    /// </summary>
    RaycastHit hitPointRayCast;
    RaycastHit hitForAdjust;
    public Ray storedBulletRay;
    int opponentPlayerIndex;
    Vector3 playerPos;
    /// <summary>
    /// A const is fixed at compile time, implicitly static and never serialized: every component
    /// shares the value 3, the Inspector cannot change it, and code that uses it gets the value
    /// built in when compiled.
    /// </summary>
    const int ROUND_COUNT = 3;
    /// <summary>
    /// Both are private and explicitly false, which matches the C# default; since they are not
    /// serialized, only code can switch them.
    /// </summary>
    bool isSinglePlayer = false;
    bool EDITOR_FENMEVO = false;
    /// <summary>
    /// These per-level counters are public and serialized, so their starting value is whatever the
    /// scene saved, normally 0; a nonzero value left in the Inspector becomes the starting count.
    /// </summary>
    public int thisLevelShotsFiredCount;
    public int thisLevelHeadShotsCount;
    public int thisLevelTorsoShotsCount;
    public int thisLevelLimbsShotsCount;
    public int thisLevelHeartShotsCount;
    public int thisLevelLungsShotsCount;
    public int thisLevelPelvisShotsCount;
    public int thisLevelShotshitCount;
    public int thisLevelCoinsEarned;
    public int thisLevelHitsReceiveCount;
    public int thisLevelWinBonusCoins;
    public int headShotsCoins;
    public int skinBonusXP;
    float rankBonusCoins;
    public bool playerWonTheMatch;
    public bool matchOver;
    public float bloodOnEnemyTimer;
    public bool showBloodOnEnemy;
    bool touchDownStatus;
    bool doubleTapStatus;
    int tapCount;
    float tapDelayTimer;
    bool shootBulletStatus;
    bool shootBulletEnemyStatus;
    float bulletTimerEnemy;
    float bulletTimer;
    Vector3 startBulletPos;
    Vector3 endBulletPos;
    float muzzleVelocity;
    float targetDistance;
    public Vector3 bulletHitPoint;
    bool startShootingStatus;
    /// <summary>
    /// new Vector3() is (0, 0, 0), the same as Vector3.zero; being public, the value saved in the
    /// scene replaces it.
    /// </summary>
    public Vector3 distanceFactor = new Vector3();
    bool headShot;
    bool torsoShot;
    bool legShot;
    GameObject gosoundObj;
    GameObject thermalAlphaObj1Ref;
    GameObject thermalAlphaObj2Ref;
    bool playerWonThisRound;
    float opponentKillTime;
	float gameoverdelaytimer;
    bool roundOverStatus;
    bool playBulletHitAnim;
    float playBulletHitAnimCounter;
    public float gameTimer;
    float syncDataTimer;
    bool playOnceAndStop;
    float playOnceAndStopTimer;
    int winRoundCount;
    int winRoundIdCounter;
    public int opponentWinRoundCount;
    public bool displayWinMessage;
    public float displayWinMessageCounter;
    public bool opponentWon;
    public bool playerWon;
    GameObject[] enemyStandEditor;
    GameObject[] enemyCrouchEditor;
    GameObject[] enemyProneEditor;
    TextMesh[] textEachPlayer;
    public TextMesh textMeshModel;
    GameObject[] playerStandEditor;
    GameObject[] playerCrouchEditor;
    GameObject[] playerProneEditor;
    int playerStandCounterEditor;
    int playerCrouchCounterEditor;
    int playerProneCounterEditor;
    int editorIdCounter;
    int playerEditorNumberId;

    public bool startCameraJerkAfterShoot;

    /// <summary>
    /// NORMAL_VIEW is written like a constant but is a mutable public field, so the Inspector or
    /// any code can change it from -1; zoomCounter and randomMovementScope are private and so
    /// really start at -1.
    /// </summary>
    public int NORMAL_VIEW = -1;
    int zoomCounter = -1;
    int randomMovementScope = -1;
    public bool scopeAnimAfterFire;
    public bool backButtonClicked;
    public bool fireButtonClicked;

    public float _playerBarWidth;
    public bool backButtonPopUp;
    public bool roundStarted;
    public float roundCenterWaitTimer;
    public bool startScopeAnimation;
    public bool scopeScaleIncre;
    public bool scopeScaledecre;
    public float waitTimerTemp;
    public float rotScopeAngle;
    /// <summary>
    /// One declaration gives two public bools, rotScopeAngleIncre and rotScopeAngleDecre, both
    /// false by default.
    /// </summary>
    public bool rotScopeAngleIncre, rotScopeAngleDecre;
    public bool showFireFeedback;
    public float showFireFeedbackTimer;
	public float spotterScopeAngle;
    public float reloadTimeCounter;
    public float fireRateTimeCounter;
    public bool reload;
    public bool fireRatePauseOn;
    bool showSplashValue;
    public Vector3 storedScreenCenterPosBeforeJerk;
    public bool receivedOpponentPosCamera;
    public int healthDeductedByShot;
    public bool opponentDead;
    public float opponentHealthStored;
    public bool playerDead;
    public float playerHealthStored;
    public bool playerSpottedYou;
    public bool fixFovForEndScreens;

    bool lastShotHeadShot;
    bool lastShotBodyShot;
    bool lastShotLimbsShot;
    bool startAnimResetTimer;
    float startAnimResetTimerCounter;
    float angleGunEllipse;
    bool _rotateReverse;
    float negativeGunRotAngle;
    float positiveGunRotAngle;
    bool comingFromRoundStarted;
    float fullScreenAlpha;
    float rematchDelayTimer;
    float panelTransitionOffset;
    bool doonceresultsscreen;
    float resultShowTimer;
    int tipIndex;
    Vector3 tipPos;
    public bool showMissionScreenStatus;
    public bool showRankUpScreenStatus;
    bool startResultScreenTransitionStatus;
    bool startMissionScreenTransitionStatus;
    float missionScreenTimer;
    float rankupScreenTimer;
    bool showAchievementsAtStart;
    bool animateMission1Status;
    bool animateMission2Status;
    bool animateMission3Status;
    bool doOnceMissionScreen;
    /// <summary>
    /// Because these are private, the initializers are the real starting values, 5 and 10, five
    /// apart; the declarations give them no unit, and the field names keep the spelling Misson.
    /// </summary>
    int delayFor2ndMisson = 5;
    int delayFor3rdMisson = 10;
    bool mission1TextScaleDown;
    bool mission1TextScaleUp;
    bool mission2TextScaleDown;
    bool mission2TextScaleUp;
    bool mission3TextScaleDown;
    bool mission3TextScaleUp;

    float subpanelTimer;
    bool nextMissionAnimStatus;
    float animatemission1_timer;
    float animatemission2_timer;
    float animatemission3_timer;

    /// <summary>
    /// Vector3 is a struct, so each offset starts at (0, 0, 0) and is never null;
    /// animatemission22_staroffset and the three animatemission3x_staroffset fields keep their
    /// digit suffixes as written.
    /// </summary>
    Vector3 animatemission1_staroffset;
    Vector3 animatemission2_staroffset;
    Vector3 animatemission22_staroffset;
    Vector3 animatemission31_staroffset;
    Vector3 animatemission32_staroffset;
    Vector3 animatemission33_staroffset;

    Vector3 animatemission1_textoffset;
    Vector3 animatemission2_textoffset;
    Vector3 animatemission3_textoffset;

    float animatemission1_offset;
    float animatemission2_offset;
    float animatemission3_offset;

    float prevRankTimer;
    int star_thisGamechievedStars;
    int star_achievedStars;
    int star_alreadyAchievedStars;
    int star_levelNumber;
    int star_starsToAnimate;
    bool beforeLevelUpRankAndRanknameAnimOn;
    bool beforeLevelUpStarsAnimOn;
    bool afterLevelUpStarsAnimOn;
    bool afterLevelUpRankAndRanknameAnimOn;
    float beforeLevelUpRankAndNameTimer;
    bool afterLevelUpScaleRankAndName;
    float afterLevelUpRankAndNameTimer;
    bool rankPanelNextTrigger;

    bool scopeStatus;
    bool binoCularStatus;
    float rankalpha;
    bool MAKE_PLAYER_OPPONENT;
    GameObject soldiercolliderRef;
    public bool playerInScope;
    public bool lockCameraOnPlayer;
    RaycastHit rayHitInfoEndScreenClick;
    Vector3 rayPointEndScreenClick;
    public bool dontDisplayDisconnectMessage;
    bool dontShowMission1CounterString;
    bool dontShowMission2CounterString;
    bool dontShowMission3CounterString;
    public bool showLoadingText;

    bool bulletHitMissOn;
    float bulletHitDelayCounter;
    int missedShotCountContinuos;
    string AssetName;
    string BundleURL;

    bool touchStatus;
    bool bundleLoadSuccess;
    bool levelassetloaded;
    public int playerStoredWinsCountForCurrentMultiplayerMatch;
    public bool setEnemyPosition;

    public int opponentStanceId;
    int levelAtStart;

    public GameObject rotationGun;
    public int GET_IDLE_ANIM;
    public Animation animGun;

    /// <summary>
    /// Private arrays and the non-generic ArrayLists start null and must be allocated before use;
    /// an ArrayList stores items as object, so reading a GameObject back needs a cast, and a cast
    /// to the wrong type throws InvalidCastException.
    /// </summary>
    GameObject[] spawnObjAllPointsPlayer;
    GameObject[] spawnObjAllPointsEnemy;
    ArrayList spawnObjPlayer;
    ArrayList spawnObjEnemy;
    int totalPlayerPoints;
    int totalEnemyPoints;

    #region Enemy Bullet Variables

    /// <summary>
    /// Enemy counterparts of startBulletPos, endBulletPos, bulletProjectile and muzzleVelocity;
    /// with separate fields, writing an enemy shot's values leaves the player bullet's values
    /// untouched.
    /// </summary>
    Vector3 startBulletPosEnemy;
    Vector3 endBulletPosEnemy;
    GameObject bulletProjectileEnemy;
    float muzzleVelocityEnemy;

    #endregion

    bool showBulletLight;
    float bulletlighttimer;

    bool doonceplayerspotsenemy;
    int endmyId;
    int plaId;

    /// <summary>
    /// betaBlockerPillUsed and thermalUsed are public bools, each paired with a public int
    /// per-round counter; as serialized fields, both counters start at the value saved in the
    /// scene.
    /// </summary>
    bool debugAchvBuild;
    public bool betaBlockerPillUsed;
    public int betaBlockerPillUsedThisRound;
    public bool thermalUsed;
    public int thermalUsedThisRound;
    /// <summary>
    /// Private float timers and bools, so each starts at 0 or false on every component.
    /// </summary>
    float dogSoundTimer;
    float windSoundTimer;
    float desertLowTimer;
    bool playLowSound;
    bool playHighSound;
    bool dooncePlayLow;
    bool dooncePlayHigh;

    #region ThrmalRestoreVariables
    /// <summary>
    /// The three AnimationCurve fields keep one curve per colour channel, declared red, blue, then
    /// green; AnimationCurve and Material are reference types, so these stay null until assigned.
    /// </summary>
    Vector3 thermalAlphaStoredPosition;
    AnimationCurve storeRedChannelThermal;
    AnimationCurve storeBlueChannelThermal;
    AnimationCurve storeGreenChannelThermal;
    Material storedMatWhileThermal;
    GameObject alphaRefObj;
    
    /// <summary>
    /// These arrays start null and the ints at 0; nothing in the declarations ties the length of
    /// levelMats, storeColorInfoThermal or levelShaderNames to totalMatCount or
    /// numMatForAlphaThermal.
    /// </summary>
    bool _testDownStatus;
    int totalMatCount;
    Material[] levelMats;
    bool restoreLevelMats;
    bool doonceMatStoreStatus;
    bool doOnceFromThermal;
    bool doOnceToThermal;
    bool doOnceSetMaterial;
    Color[] storeColorInfoThermal;
    int numMatForAlphaThermal;
    string[] levelShaderNames;

    #endregion

    bool changeToBino;
    float shootTi;

    bool doonceloadAfterABSuccess;
    bool doonceLoadingCanvas;

    public UnityEngine.UI.Image reloadImage;
    float _tempCtr;
    float _uvAnimate;
    float _uvAnimateY;
    bool dooncegoodluck;
    bool dooncecleankill;
    bool dooncespottedbyenemy;
    bool dooncespottedbyplayer;

    Vector3 firstPos;
    bool mouseStatus;

    /// <summary>
    /// starCountToAnimate and storedStarCountToAnimate are separate ints that both start at 0, so a
    /// write to one leaves the other unchanged.
    /// </summary>
    public GameObject gunRankUpObj;
    bool showStarAnimation;
    float starSizeOffset;
    int starCountToAnimate;
    bool starAnimOverStatus;
    float startStarAnimationDelay;
    float starAnimTime;

    int storedStarCountToAnimate;
    int storedActiveScopeId;
    int storedActiveBarrelId;

    /// <summary>
    /// One statement declares all five private gun references, and each starts null.
    /// </summary>
    GameObject _gun1Obj, _gun2Obj, _gun3Obj, _gun4Obj, _gun5Obj;

    /// <summary>
    /// This private int starts at 0 on each component.
    /// </summary>
    int _finalScore;
}
