/*
 * Holds the state of a Unity MonoBehaviour that runs the game's menus. Public fields are slots the
 * Unity Inspector fills with canvases, texts, sliders, buttons, toggles, sounds, textures, sprites
 * and scene objects. Private fields are flags, timers, counters, indices and cached values. Unity
 * serializes the public instance fields, so each keeps the reference or value saved in the scene
 * or prefab. Private fields are not serialized and start at their C# defaults (false, 0, null,
 * zero structs) unless they have an initializer. The single static field is shared by every
 * instance of the class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine.UI;

public partial class logicScript : MonoBehaviour
{
	

	//Sound for the tips
	public AudioSource tip1;
	/// <summary>
	/// tip1 through tip5 are five separate AudioSource components rather than one array. Each stays
	/// null until linked in the Inspector, and touching an unlinked one raises Unity's
	/// UnassignedReferenceException.
	/// </summary>
	public AudioSource tip2;
	public AudioSource tip3;
	public AudioSource tip4;
	public AudioSource tip5;

	//Ad Screen variables
	public Canvas adRewardCanvas;
	/// <summary>
	/// Both icons are GameObjects, not images, so they appear and disappear by activating or
	/// deactivating their objects, not by swapping a texture.
	/// </summary>
	public GameObject adRewardPillIcon;
	public GameObject adRewardThermalIcon;
	public GameObject adRewardText;
  
    //Langauge Variables
    public Canvas langCanvas;
    public GameObject langHighlighterObj;
    /// <summary>
    /// languageButtons is a serialized array, so its length and order come from the Inspector. Any
    /// index into it must stay below that length, and the order is whatever the editor list holds.
    /// </summary>
    public GameObject[] languageButtons;

    //Variables for achievement menu popup on main 
    public GameObject transparentAchievemntImage;
    /// <summary>
    /// Each of the three missions has a description Text, a counter Text and a tick GameObject,
    /// tied together by the digit in the name. A change to one mission's row usually needs the
    /// matching change in the other two.
    /// </summary>
    public GameObject menuAchievementObj;
    public Text mission1String;
    public Text mission2String;
    public Text mission3String;
    public Text mission1CounterString;
    public Text mission2CounterString;
    public Text mission3CounterString;
    public GameObject mission1TickMark;
    public GameObject mission2TickMark;
    public GameObject mission3TickMark;


    //gold animation achievement
    public GameObject goldAchievementAnimImage;
    public Text achievementAnimText;
    /// <summary>
    /// These flags and displayMenuAchievementsCounter are private, so Unity does not save them.
    /// They start false and 0 on every new instance of the component and keep their values only for
    /// that instance's lifetime.
    /// </summary>
    private bool displayMenuAchievements;
    private bool doOnceMenuAchievements;
    private bool oneGoldAchievementAchieved;
    private bool twoGoldAchievementAchieved;
    private bool threeGoldAchievementAchieved;
    private float displayMenuAchievementsCounter;

    public Text timeForDailyMission;
	public Text displayAchvXpRewardText;
    public GameObject LeaderboardName;
    public GameObject LeaderboardLHSImage;
    public GameObject LeaderboardRHSImage;
    public GameObject promotionText;
    public GameObject promotionDescText; 
    public GameObject promotionIcons;
    public GameObject promotionLeagueName;

    /// <summary>
    /// Toggling a Canvas component's enabled flag hides everything it draws while its GameObject
    /// and scripts stay active, unlike SetActive on a GameObject field.
    /// </summary>
    public Canvas promotionCanvas;
    /// <summary>
    /// A Texture2D can be set directly on a RawImage texture, such as the rank RawImages declared
    /// further down. An Image component needs a Sprite instead.
    /// </summary>
    public Texture2D[] rankIcons;

    public GameObject dailyBonusContentPanel; 
    public GameObject showDailyBonus;
    public GameObject inappBackObj;
	public GameObject inappTextObj;

    public Text rankXPText;
	public Slider rankXPSlider;
	public Text thermalCostText;
	public Text pillsCostText;
	
	/// <summary>
	/// The three discount arrays are filled separately in the Inspector. Nothing here forces them
	/// to share a length, so code that walks them in step must check each one's length.
	/// </summary>
	public Text[] goldDiscountText;
    public Text[] coinsDiscountText;
    public Text[] pillsDiscountText;

    public GameObject rightPanelDisableBuyImage;
	public GameObject inappGoldBuyText;

	public Button shareButton;
	public Button okButton;

	//GearClock
	public GameObject clockBarrel;
	public GameObject clockScope;
	public GameObject clockBullet;
	public GameObject clockClip;
	public GameObject gearClockObj;
	/// <summary>
	/// upgradeOnClockTimer and dupgradeOnClockAngle are private floats that start at 0 and are not
	/// saved with the scene.
	/// </summary>
	private float upgradeOnClockTimer;
	private float dupgradeOnClockAngle;
	
	//ClockUpgradeFlags
	private bool barrelUpgradeIsOn;
	/// <summary>
	/// These are seven private flags, one per upgrade slot named, and all start false.
	/// helmetUpgradeisOn uses a lower-case "is" unlike the others, so searches must match its exact
	/// spelling.
	/// </summary>
	private bool scopeUpgradeIsOn;
	private bool clipUpgradeIsOn;
	private bool bulletUpgradeIsOn;
	private bool helmetUpgradeisOn;
	private bool packUpgradeIsOn;
	private bool kneeUpgradeIsOn;


	//on lock object
	public GameObject lockScott;
	public GameObject lockMM;
	public GameObject lockWm;
	public GameObject lockT7;


	//BackButton for pages
	public GameObject armoryPageBackButton;
	public GameObject upgradePageBackButton;
	public GameObject versusPageBackButton;

	//ThermalPills Obj
	public GameObject versusThermalGO;
	public GameObject versusPillsGO;

	//ClockUpgradeDisplayTexts
	public Text barrelLvlText;
	/// <summary>
	/// Nine level Texts, one per upgrade or gear slot. A Text shows whatever string is assigned to
	/// its text property, with no number formatting of its own.
	/// </summary>
	public Text scopeLvlText;
	public Text clipLvlText;
	public Text bulletLvlText;
	public Text helmetLvlText;
	public Text vestLvlText;
	public Text guardsLvlText;
	public Text stanceLvlText;
	public Text skinLvlText;

	//No Internet Connection
	public Canvas showNoInternetObj;
	public Canvas showNoGameCenterObj;


	//Toggle Buttons which toggle between leaderboard
	public Button globalButton;
	public Button friendButton;

	//Incoming Visual Indicator
	public Image incomingPanel;

	//EnergyText Variables
	public Text energyBlinkText;

	//Skin variations for guns
	public Sprite[] scottSkinSprite;
	/// <summary>
	/// Each gun has its own Sprite array with its own Inspector-set length. An index that is valid
	/// for one gun's skins can be out of range for another's.
	/// </summary>
	public Sprite[] acepointSkinSprite;
	public Sprite[] mmSkinSprite;
	public Sprite[] wmSkinSprite;
	public Sprite[] t7SkinSprite;

	//Stance for the soldier
	public GameObject stanceRightPanel;
	/// <summary>
	/// The crouch and prone stances each have the same seven fields: buy object, lock object, timer
	/// Text, cost Text, description Text, duration Text and description object. The two sets mirror
	/// each other field for field.
	/// </summary>
	public GameObject stanceCrouchRightPanelBuyObject;
	public GameObject stanceProneRightPanelBuyObject;
	public GameObject stanceCrouchRightPanelLockObject;
	public GameObject stanceProneRightPanelLockObject;
	public Text stanceCrouchRightPanelTimerText;
	public Text stanceCrouchRightPanelCostText;
	public Text stanceProneRightPanelTimerText;
	public Text stanceProneRightPanelCostText;
	public Text stanceCrouchDescriptionText;
	public Text stanceProneDescriptionText;
	public Text stanceCrouchDurationText;
	public Text stanceProneDurationText;
	public GameObject stanceProneDescriptionObject;
	public GameObject stanceCrouchDescriptionObject;

	//BattleButtonImageReference
	public GameObject battleButtonImageUpgradesPage;
	public GameObject battleButtonImageMainPage;
    /// <summary>
    /// battleButtonHighligtImageUpgradesPage keeps its misspelling; Inspector links depend on the
    /// field name, so renaming it drops the saved reference unless FormerlySerializedAs is used.
    /// </summary>
    public GameObject battleButtonHighligtImageUpgradesPage;

    //Skins for the soldier
    public GameObject skinRightPanel;
	public GameObject skin1Image;
	public GameObject skin2Image;
	public GameObject skin3Image;
	/// <summary>
	/// Skins 1 to 3 each have an image, buy object, timer Text, cost Text, locked object and
	/// description Text, matched by the digit in the name.
	/// </summary>
	public GameObject skin1RightPanelBuyObject;
	public GameObject skin2RightPanelBuyObject;
	public GameObject skin3RightPanelBuyObject;
	public Text skin1RightPanelTimerText;
	public Text skin2RightPanelTimerText;
	public Text skin3RightPanelTimerText;
	public Text skin1RightPanelCostText;
	public Text skin2RightPanelCostText;
	public Text skin3RightPanelCostText;
	public GameObject skin1RightPanelLockedObj;
	public GameObject skin2RightPanelLockedObj;
	public GameObject skin3RightPanelLockedObj;

	public Text skin1RightPanelDescriptionText;
	public Text skin2RightPanelDescriptionText;
	public Text skin3RightPanelDescriptionText;



	//Leaderboard for GlobalScores and Frined Scores
	public GameObject friendScrollViewParent;
	public GameObject globalScrollViewParent;
	public GameObject globalScrollViewViewPort;
	public GameObject friendScrollViewViewPort;
	/// <summary>
	/// A UI Scrollbar's value runs from 0 to 1, and the two scroll bars keep separate values for
	/// the global and friend lists.
	/// </summary>
	public UnityEngine.UI.Scrollbar globalScrollBar;
	public UnityEngine.UI.Scrollbar friendScrollBar;

	public GameObject globalLeaderboardPanel;
	public GameObject scrollViewGlobal;
	public GameObject globalLeaderboardItem;
	/// <summary>
	/// Item and empty-item references sit side by side for both leaderboard layouts:
	/// globalLeaderboardItem with emptyGlobalLeaderboardItem, and panelLeaderBoardItem with
	/// panelLeaderBoardItemEmpty.
	/// </summary>
	public GameObject emptyGlobalLeaderboardItem;

	//Leaderboard
	public GameObject LeaderBoardPanel;
	public GameObject panelInfo;
	public GameObject panelNoGameCenter;
	public GameObject panelLeaderBoardItems;
	public GameObject scrollViewParent;
	public GameObject panelLeaderBoardItem;
	public GameObject panelLeaderBoardItemEmpty;

	//FBlogout Button Object
	public GameObject fbLogoutButton;
	public GameObject fbLogoutPopup;

	//Locked Objects
	public GameObject rightPanelLockedObj;
	/// <summary>
	/// The right panel has two lock objects, each with its own description Text: one general and
	/// one for gear.
	/// </summary>
	public GameObject rightPanelGearLockedObj;
	public Text rightPanelGearLockTextDescription;
	public Text rightPanelLockTextDescription;

	// Reward
	public Canvas rewardCanvas;
	public Text rewardText;

	//Identifier
	public Text identifierText;

	//Play Menu Icons for Currency
	public GameObject pillsIcon;
	/// <summary>
	/// The currency and rank icons are GameObjects, so showing or hiding one goes through SetActive
	/// on that object.
	/// </summary>
	public GameObject goldIcon;
	public GameObject coinsIcon;
	public GameObject energyIcon;
	public GameObject rankIcon;

	public Text thermalVersusText;
	public Text pillsVersusText;


	//Play Panel Friend List
	public GameObject friend1;
	/// <summary>
	/// The friend rows are kept in four numbered sets: friend object, name Text, wins Text, rank
	/// Text and picture RawImage. The same digit ties one friend's fields together across the sets.
	/// </summary>
	public GameObject friend2;
	public GameObject friend3;

	//Play Panel connect FB
	public GameObject fbConnectButton;

	//Username for Friends
	public Text name1;
	public Text name2;
	public Text name3;

	//Scores for Friends
	public Text wins1;
	public Text wins2;
	public Text wins3;

	//Rank for Friends
	public Text rank1;
	public Text rank2;
	public Text rank3;

	//Facebook Images for Friends,will be saved as a cached image
	public RawImage image1;
	/// <summary>
	/// A RawImage shows any Texture, so a downloaded Texture2D can be assigned as is without first
	/// building a Sprite.
	/// </summary>
	public RawImage image2;
	public RawImage image3;

	//AddNotAvailable PopUp
	public GameObject addNotAvailablePopUp;

	/// <summary>
	/// These two fields and gunLockCanvas below are typed to the program's own component classes.
	/// They are linked in the Inspector just like the UI references.
	/// </summary>
	public FeedbackTextPops feedbackTextPops;
	public FeedbackInAppPops feedbackInAppPops;
	//Pop up 
	public GunLockCanvas gunLockCanvas;

	//Pregame Click Canvas 

	public Canvas pregamestartCanvas;
	public GameObject pregamebuyButton;
	public GameObject pregameequipButton;

	//Game splashPanel References
	public Canvas gamestartCanvas;
	public Image rooshlogoImg;
	public Image sniperlogoImg;
	public Text gameNameImg;

	//loading canvas
	public Canvas loadingCanvas;

	//Name entry 
	public Canvas nameEntryCanvas;
	/// <summary>
	/// placeholderText and nameEntryText are separate Text fields beside the InputField. The typed
	/// value itself is read from nameEntryField's text property.
	/// </summary>
	public InputField nameEntryField;
	public Text placeholderText;
	public Text nameEntryText;

	//Inapp canvas variables and reference
	public GameObject[] starfillBg;
	/// <summary>
	/// starfillBg and starfill are two serialized arrays with independent lengths, so code pairing
	/// them by index relies on the Inspector keeping them equal.
	/// </summary>
	public GameObject[] starfill;
	public GameObject scrollViewObj;
	public GameObject inappPanel;
	public GameObject inappGold;
	public GameObject inappBullion;
	public GameObject inappPills;
	public Canvas inappCanvas;

	/// <summary>
	/// The store has six numbered entries for each of coins, gold and pills. Each entry has an
	/// amount Text and a price Text, giving 18 amount-price pairs and 36 Text fields in all.
	/// </summary>
	public Text coinsText1;
	public Text coinsText2;
	public Text coinsText3;
	public Text coinsText4;
	public Text coinsText5;
	public Text coinsText6;

	public Text coinsPriceText1;
	public Text coinsPriceText2;
	public Text coinsPriceText3;
	public Text coinsPriceText4;
	public Text coinsPriceText5;
	public Text coinsPriceText6;

	public Text goldText1;
	public Text goldText2;
	public Text goldText3;
	public Text goldText4;
	public Text goldText5;
	public Text goldText6;

	public Text goldPriceText1;
	public Text goldPriceText2;
	public Text goldPriceText3;
	public Text goldPriceText4;
	public Text goldPriceText5;
	public Text goldPriceText6;

	public Text pillsText1;
	public Text pillsText2;
	public Text pillsText3;
	public Text pillsText4;
	public Text pillsText5;
	public Text pillsText6;

	public Text pillsPriceText1;
	public Text pillsPriceText2;
	public Text pillsPriceText3;
	public Text pillsPriceText4;
	public Text pillsPriceText5;
	public Text pillsPriceText6;


    //Logo Animation References
    public GameObject ui_sniperGameLogo;

	public Canvas gamelogoCanvas;
	public Canvas playCanvas;

	// not enough coins Canvas
	public Canvas notEnoughCoinsCanvas;

	// Profile Data Display
	public Canvas profileDataCanvas;

	/// <summary>
	/// Seven profile statistic Texts. They only display strings; any percentage or time format has
	/// to be built before assignment.
	/// </summary>
	public Text profilePanelTotalMatchesText;
	public Text profilePanelTotalWinsText;
	public Text profilePanelTotalKillsText;
	public Text profilePanelTotalHeadshotsText;
	public Text profilePanelWinPercentageText;
	public Text profilePanelRankText;
	public Text profilePanelFastestKillText;


	//vs Screen Canvas
	public Canvas vsScreenCanvas;

	/// <summary>
	/// The player side has seven Texts (name, wins, plays, kills, health, power, rank name) plus a
	/// rank RawImage. The opponent side declares the same seven in the same order, so each player
	/// field has an opponent twin.
	/// </summary>
	public Text vsScreenTextPlayerName;
	public Text vsScreenTextPlayerWins;
	public Text vsScreenTextPlayerPlays;
	public Text vsScreenTextPlayerKills;
	public Text vsScreenTextPlayerHealth;
	public Text vsScreenTextPlayerPower;
	public Text vsScreenPlayerRankNameText;

	public Text vsScreenTextOpponentName;
	public Text vsScreenTextOpponentWins;
	public Text vsScreenTextOpponentPlays;
	public Text vsScreenTextOpponentKills;
	public Text vsScreenTextOpponentHealth;
	public Text vsScreenTextOpponentPower;
	public Text vsScreenOpponentRankNameText;

	public UnityEngine.UI.RawImage vsScreenPlayerRankIconTexture;
	public UnityEngine.UI.RawImage vsScreenOpponentRankIconTexture;

	/// <summary>
	/// vsScreenStatusText is a single status line shared by both sides of the versus screen.
	/// </summary>
	public Text vsScreenStatusText;

	//Tutorial Bar
	public Canvas tutorialBarCanvas;
	public Text tutorialBarText;

	//Top Bar
	public Canvas topBarCanvas;
    public GameObject topBarCanvasPanelObj;
	public Text topBarEnergyRemainingText;
	public Text topBarCoinsText;
	public Text topBarPillsText;
	public Text topBarRankNameText;
	public Text topBarCurrencyText;
	public Text topBarEnergyTimerText;
	public Text topBarEnergyResetInText;
	public GameObject topBarEnergyPopUpObj;
	public GameObject withoutAdtopBarEnergyPopUpObj;
	public GameObject topBarEnergyWatchAdObj;
	/// <summary>
	/// A Slider's range is 0 to 1 unless minValue and maxValue are changed in the Inspector. In
	/// that default case 30 of 60 energy would show as a value of 0.5.
	/// </summary>
	public UnityEngine.UI.Slider topBarEnergySliderObj;
	public GameObject topBarBackButtonObject;
	public Text topBarEnergyPopupWaitAdTimerText;
	public GameObject topBarwithoutAdNTimerEnergyPopUpObj;
	public GameObject topBarPillButtonObject;
	public GameObject topBarEnergyButtonObject;
	public GameObject topBarCoinsButtonObject;
	public GameObject topBarCashButtonObject;
	public UnityEngine.UI.RawImage topBarRankIconTexture;
	public Text energyCostText;
	public Text energyCostTextWithoutAd;
	public GameObject topBarEnergyClickButtonObj;

	/// <summary>
	/// fightButtonClicked is the only public bool among the state flags. Unity serializes it, so
	/// its start value is whatever was saved in the scene, not necessarily false.
	/// </summary>
	public bool fightButtonClicked;

	//Right Panel Canvas
	public GameObject rightPanelCanvas;
	public Text rightPanelItemName;
	/// <summary>
	/// rightPanelItemName and rightPanelItemNameBottom are two Texts that can hold different
	/// strings; setting one does not update the other.
	/// </summary>
	public Text rightPanelItemNameBottom;
	public Text rightPanelCostText;
	public GameObject rightPanelBuyButton;
	public GameObject rightPanelDollar;
	public GameObject rightPanelPremiumIcon;
	public GameObject rightPanelPurchaseObject;
	public Text rightPanelPurchaseText;
	public Text rightPanelTimerText;
	public GameObject rightPanelItemUpgradedObj;
	public Text rightPanelItemUpgradedText;

	// rifle bar references
	//1. rifleBarStateCostText : cost text on rifle bar to buy the state
	//2. rifleBar textures : coins texture and premium currency texture
	//3. rifleBarCostButton : cost/state button as parent to maintain scale
	//4. rifleBarCostButtonImage : refernce to image of rifle bar cost button

	public Text rifleBarStateCostText;
	public GameObject rifleBarCoinsTexture;
	public GameObject rifleBarPremiumTexture;

	/// <summary>
	/// rifleBarCostButton and rifleBarCostButtonImage are separate GameObjects, parent and image as
	/// the rifle bar note above describes.
	/// </summary>
	public GameObject rifleBarCostButton;
	public GameObject rifleBarCostButtonImage;

	//Main Canvas Reference
	public Canvas cv;
	public Canvas fbLeaderboardcv;
	public GameObject contentPanel;
	public GameObject fbcontentPanel;
	public Button leaderBoardButton; 

	public GameObject friendBar;
	public GameObject emptyBar;

	//Tutorial arrow
	public Texture2D tutorialArrowHighlight;

	public Texture2D tutorialArrow;
	public Texture2D tutorialMajor;

	/// <summary>
	/// A LayerMask is a bitmask of layers. A raycast given one of these hits only colliders on the
	/// layers ticked in the Inspector, and a mask left at 0 hits nothing.
	/// </summary>
	public LayerMask hitPointLayer;
	public LayerMask buyButtonLayer;
	//For purchase screen
	public AudioSource purchase_sfx;

	//For other purchase screen
	public AudioSource purchase_other_sfx;


	//For tip
	public AudioSource tip_sfx;
	/// <summary>
	/// An AudioClip is only sound data. The four tip clips are heard only when played through an
	/// AudioSource such as tip_sfx, for example with PlayOneShot.
	/// </summary>
	public AudioClip healthtip_clip;
	public AudioClip cliptip_clip;
	public AudioClip scopetip_clip;
	public AudioClip bullettip_clip;

	//For welcome screen
	public AudioSource welcome_sfx;

	//For matchmaking screen
	public AudioSource matchmaking_sfx;

	//For the first popup if the profile is not found
	public Canvas facebookPopupObj;

	//Particle System to display faster Upgrade Animation
	public ParticleSystem purchaseFX;

	//AcePoint array for barrels,scope,magazine
	private GameObject[] acePointBarrels;
	/// <summary>
	/// The part arrays cover five guns with barrel, scope and magazine each, 15 private arrays in
	/// all. Unity does not fill them, so each is null until code assigns it.
	/// </summary>
	private GameObject[] acePointScope;
	private GameObject[] acePointMagazine;

	//Scott array for barrels,scope,magazine
	private GameObject[] scottBarrels;
	private GameObject[] scottScope;
	private GameObject[] scottMagazine;

	//Marksman array for barrels,scope,magazine
	private GameObject[] marksmanBarrels;
	private GameObject[] marksmanScope;
	private GameObject[] marksmanMagazine;

	//Weidmann array for barrels,scope,magazine
	private GameObject[] weidmannBarrels;
	private GameObject[] weidmannScope;
	private GameObject[] weidmannMagazine;

	//Unity7 array for barrels,scope,magazine
	private GameObject[] t7Barrels;
	private GameObject[] t7Scope;
	private GameObject[] t7Magazine;

	/// <summary>
	/// MULTIPLAYER_ONLY is a field with an initializer, not a const. It is true on every new
	/// instance and can still be changed while the game runs.
	/// </summary>
	private bool MULTIPLAYER_ONLY = true;

	//Shooting references
	public GameObject gunFireSpot;
	public GameObject gunFirePS;
	public AudioSource gunSelecSound;
	public AudioSource menuSweepSound;
	public AudioSource primaryClickSound;
	public AudioSource secondClickSound;
	public AudioSource fireSound;


	//Crouch Shadow
	public GameObject crouchShadow;
	public GameObject standShadow;

	//Minor Lighting in Scene
	public Light standingLight;
	public Light crouchLight;

	//Menu Music
	public AudioSource menuMusic;
	public AudioSource startImpactMusic;

	//Rank textures
	public Texture[] rankTextures;

	public GameObject soldierObj;
	/// <summary>
	/// adIsAvailable starts false on every new instance of the component.
	/// </summary>
	private bool adIsAvailable;

	/// <summary>
	/// playerProfilePic and oppProfilePic are private GameObject references, null until code
	/// assigns them.
	/// </summary>
	private GameObject playerProfilePic;
	private GameObject oppProfilePic;
	//
	public Texture2D spinner;
	private GameObject selectedPanel;

	private GameObject playerObjRef;

	/// <summary>
	/// menuState starts at 0. MENU_BARREL, MENU_STATE_SPLASH, TUT_TEXT_START_WELCOME and GET_NAME
	/// are upper-case ints but neither const nor initialized, so each is also 0 until code gives it
	/// a value.
	/// </summary>
	private int menuState;
	private bool hideIButton;
	/// <summary>
	/// startpanelAlphaSpeed is null until allocated. startpanelAlpha, further down, is created with
	/// four entries by its initializer.
	/// </summary>
	private float[] startpanelAlphaSpeed;

	//Main Script References
	private Main mainScriptRef;

	private int MENU_BARREL;
	private int smallPanelId;

	//Loading Impact Music Timer
	private float impactmusictimer;

	private bool calculateWinsPlayedForSinglePlayer;

	private bool buyPillPopUpOn;
	private bool buyEnergyPopUpOn;

	/// <summary>
	/// The tutorial flags are a set of independent private bools that all start false. Nothing in
	/// the declarations stops two of them being true at the same time.
	/// </summary>
	private float blinkBuyGunTutorialCounter;
	private bool tutorialEquippedGunOn;
	private bool tutorialOwnedGunOn;
	private bool tutorialStartText;
	private bool buySVDTutorialOn;
	private bool buyBarrelTutorialOn;
	private bool tutorialIntelPanelOn;
	private bool tutorialIntelBuyIntelOn;
	private bool tutorialClickFightOn;
	private bool tutorialUpgradeTimerOn;
	private bool buyScopeTutorialOn;
	private bool scopeTutorialBuyStateOn;
	private bool scopeTutorialUpgradeTimerStateOn;

	/// <summary>
	/// A DateTime field with no initializer starts at DateTime.MinValue. Any interval measured from
	/// it before assignment spans thousands of years.
	/// </summary>
	private DateTime upgradeTutorialDateTime;
	
	//Variables for Tutorial Message
	private int tutorialInternalId;
	private int TUT_TEXT_START_WELCOME;

	private bool doneButtonIsOn;

	private bool showPlayerDisconnectedMessage; // If this flag is on we will draw a message on screen that the player got disconnected. This message disappears in some time if you don't touch the screen otherwise.
	private float showPlayerDisconnectedMessageTimeCounter; // Counter for this flag
	private int showPlayerDisconnectedDisplayCount; // We only want to show this message only twice in one session. This flag counts to make that happen.

	private bool tutorialDelayOn;
	private float tutorialDelayTimerOn;

	private bool checkTheItemChangeStatus;

	private bool spawnAnimationDone;

	/// <summary>
	/// The doOnceState flags start false, one for each of five menu states.
	/// </summary>
	private bool doOnceStateVersus;
	private bool doOnceStateUpgrades;
	private bool doOnceStatePlayMenu;
	private bool doOnceStateLogo;
	private bool doOnceStateSplash;


	private bool scopeExclamationOn;
	private bool barrelExclamationOn;
	private bool clipExclamationOn;
	private bool bulletExclamationOn;
	private bool skinExclamationOn;
    private bool kneeExclamationOn;
    private bool packExclamationOn;
    private bool helmetExclamationOn;
    private bool stanceExclamationOn;


    private bool doOnceNewUIUpdate;
    private float newUIIncreUpgBlinkTimer;
    /// <summary>
    /// upgPgVal1Inc, upgPgVal2Inc and upgPgVal3Inc are declared together and all start false.
    /// </summary>
    private bool upgPgVal1Inc,upgPgVal2Inc,upgPgVal3Inc;
    private bool doOnceStoreBarrelVal, doOnceStoreScopeVal,doOnceStoreClipVal,doOnceStoreBulletVal,doOnceStoreHealthVal;
    /// <summary>
    /// storedHealthVal is part of this group of eight stored stat values.
    /// </summary>
    private float storedBarrelPowVal,storedBarrelStabilityVal,storedScopeZoomVal,storedClipCapacityVal,storedClipFRVal,storedHealthVal,storedClipRTVal,storedBulletPowVal;
    /// <summary>
    /// The lastStored group has seven values and no health entry.
    /// </summary>
    private float lastStoredBarrelPowVal, lastStoredBarrelStabilityVal, lastStoredScopeZoomVal,lastStoredClipCapacityVal,lastStoredClipRTVal,lastStoredBulletPowVal,lastStoredClipFRVal;
    /// <summary>
    /// lastStoredHealthVal is declared in this lastStoredUpgrade group, and it is the group's
    /// eighth value.
    /// </summary>
    private float lastStoredUpgradeBarrelPowVal,lastStoredUpgradeBarrelStabilityVal,lastStoredUpgradeScopeZoomVal,lastStoredUpgradeClipCapacityVal,lastStoredUpgradeClipRTVal,lastStoredUpgradeBulletPowVal,lastStoredUpgradeClipFRVal, lastStoredHealthVal;
    /// <summary>
    /// The currUpgrade group has eight values, including currUpgradeHealthVal. All four groups
    /// start at 0.
    /// </summary>
    private float currUpgradeBarrelPowVal, currUpgradeBarrelStabilityVal, currUpgradeScopeZoomVal, currUpgradeClipCapacityVal, currUpgradeClipRTVal, currUpgradeBulletPowVal,currUpgradeClipFRVal, currUpgradeHealthVal;
    private bool doOnceMPToAP;
    private bool doAPanim;
    private bool doOnceAPGunSwitch;
    private float doAPanimTimer;
    /// <summary>
    /// Three separate blink timers, one per numbered upgrade-page item, all starting at 0.
    /// </summary>
    private float upgPageItem1BlinkTimer, upgPageItem2BlinkTimer, upgPageItem3BlinkTimer;

    //new UI objects
    private bool armoryPageOn;
    private bool gearPageOn;
    private bool upgradesPageOn;
    private bool mainPageOn;
    
    //new UI Main Object
    public GameObject armoryObject;
    public GameObject gearObject;
    public GameObject newUpgradesObject;
    public GameObject mainBottomObject;

    //new UI Health Power
    public Text healthNewUIVal;
    /// <summary>
    /// Each of seven stats (health, power, zoom, stability, capacity, rt, fr) has five fields:
    /// value Text, max Text, max-upgrade object, current-upgrade Slider and increase object. That
    /// makes 35 fields that follow one pattern.
    /// </summary>
    public Text healthMaxUIVal;
    public GameObject healthNewUIMaxUpgValObj;
    public UnityEngine.UI.Slider healthNewUICurrentUpgValObj;
    public GameObject healthNewUIIncreUpgValObj;

    public Text powerNewUIVal;
    public Text powerMaxUIVal;
    public GameObject powerNewUIMaxUpgValObj;
    public UnityEngine.UI.Slider powerNewUICurrentUpgValObj;
    public GameObject powerNewUIIncreUpgValObj;

    public Text zoomNewUIVal;
    public Text zoomMaxUIVal;
    public GameObject zoomNewUIMaxUpgValObj;
    public UnityEngine.UI.Slider zoomNewUICurrentUpgValObj;
    public GameObject zoomNewUIIncreUpgValObj;

    public Text stabilityNewUIVal;
    public Text stabilityMaxUIVal;
    public GameObject stabilityNewUIMaxUpgValObj;
    public UnityEngine.UI.Slider stabilityNewUICurrentUpgValObj;
    public GameObject stabilityNewUIIncreUpgValObj;

    public Text capacityNewUIVal;
    public Text capacityMaxUIVal;
    public GameObject capacityNewUIMaxUpgValObj;
    public UnityEngine.UI.Slider capacityNewUICurrentUpgValObj;
    public GameObject capacityNewUIIncreUpgValObj;

    public Text rtNewUIVal;
    public Text rtMaxUIVal;
    public GameObject rtNewUIMaxUpgValObj;
    public UnityEngine.UI.Slider rtNewUICurrentUpgValObj;
    public GameObject rtNewUIIncreUpgValObj;

    public Text frNewUIVal;
    public Text frMaxUIVal;
    public GameObject frNewUIMaxUpgValObj;
    public UnityEngine.UI.Slider frNewUICurrentUpgValObj;
    public GameObject frNewUIIncreUpgValObj;

    //new UI Highlight Images
    public GameObject gearHeadHighlightImage;
    public GameObject gearBodyHighlightImage;
    public GameObject gearLimbHighlightImage;
    public GameObject gearStanceHighlightImage;
    public GameObject newUpgradeBarrelHighlightImage;
    public GameObject newUpgradeScopeHighlightImage;
    public GameObject newUpgradeClipHighlightImage;
    public GameObject newUpgradeBulletHighlightImage;
    public GameObject newUpgradeSkinHighlightImage;
    public GameObject armorySvdHighlightImage;
    public GameObject armorySXHighlightImage;
    public GameObject armoryMMHighlightImage;
    public GameObject armoryWMHighlightImage;
    public GameObject armoryT7HighlightImage;

    /// <summary>
    /// Unlock highlights exist for SX, MM, WM and T7 only. armorySvdHighlightImage has no Unlock
    /// counterpart.
    /// </summary>
    public GameObject armorySXHighlightImageUnlock;
    public GameObject armoryMMHighlightImageUnlock;
    public GameObject armoryWMHighlightImageUnlock;
    public GameObject armoryT7HighlightImageUnlock;

    public GameObject mainPageArmoryHighlightImage;
    public GameObject mainPageUpgradesHighlightImage;
    public GameObject mainPageBattleHighlightImage;

    /// <summary>
    /// Seven increase Texts declared in one statement, one per stat shown in the new UI.
    /// </summary>
    public Text displayPowerIncreText, displayHealthIncreText, displayStabilityIncreText, displayZoomIncreText, displayCapacityIncreText, displayReloadIncreText, displayFireRateIncreText;

    //globals
    private bool mPaPUD,mPaPDU,mPuPUD, mPuPDU, mPgPUD, mPgPDU, aPmPUD, aPmPDU, uPmPUD, uPmPDU, gPmPUD, gPmPDU;
    /// <summary>
    /// Five upgrade-needed markers for barrel, scope, bullet, clip and skin; the gear slots have
    /// none.
    /// </summary>
    public GameObject upgradeNeededBarrel;
    public GameObject upgradeNeededScope;
    public GameObject upgradeNeededBullet;
    public GameObject upgradeNeededClip;
    public GameObject upgradeNeededSkin;

    /// <summary>
    /// Items 1 to 3 each have a name Text, minimum and maximum level Texts and a tick object.
    /// </summary>
    public Text item1Text;
    public Text item2Text;
    public Text item3Text;
    public Text item1MinLvlText;
    public Text item2MinLvlText;
    public Text item3MinLvlText;
    public Text item1MaxLvlText;
    public Text item2MaxLvlText;
    public Text item3MaxLvlText;
    public GameObject item1TickMarkObj;
    public GameObject item2TickMarkObj;
    public GameObject item3TickMarkObj;


    private bool lockOnRightPanel;

    /// <summary>
    /// The three skin bonus flags start false. The two scroll view objects are private and null
    /// until assigned.
    /// </summary>
    private bool skin1BonusOnDoOnce, skin2BonusOnDoOnce, skin3BonusOnDoOnce;
    private GameObject scrollViewGlobalObj;
    private GameObject scrollViewFriendsObj;

    // These are the global/friends positions that is recieved from the server.
    private int playerGlobalPosition;
    /// <summary>
    /// playerGlobalPosition and playerFriendPosition both start at 0 on every new instance.
    /// </summary>
    private int playerFriendPosition;

    //Offensive / Defensive State
    public Text offensiveNameText;
    public Text offensiveNameIndexText;
    public Text offensiveNameWinsText;
    public Text offensiveNameRankText;
    public UnityEngine.UI.RawImage offensiveNameRankImage;
    public Button offensiveButton;
    public Canvas opponentProfileCanvas;

    public Canvas reportAbuseCanvas;
    public Button reportAbuseButton;
    public Button playMenuGameCenterButton;
    public Button playMenuLeaderboardButton;

    public Canvas restoreProfileCanvas;
    public Text storedProfileName;
    public Text storedProfileWins;
    public Text storedProfileKills;
    public UnityEngine.UI.RawImage storedProfileRank;
    public Text localProfileName;
    public Text localProfileWins;
    public Text localProfileKills;
    public UnityEngine.UI.RawImage localProfileRank;

    //directly used
    public static UpgradeTimers upgradeTimer;


    /// <summary>
    /// dontShowBackButtonForUpgradeTutorial starts false.
    /// </summary>
    private bool dontShowBackButtonForUpgradeTutorial;


	public GameObject nameEntryPanel;
	public Text playerNameText;

    /// <summary>
    /// profanityTags and languageTag are private, and the List is not created here, so both are
    /// null until code builds them.
    /// </summary>
    private XMLParse.XMLTag profanityTags;
    private List<XMLParse.XMLTag> languageTag;

    public GameObject popupErrorForNameEntry;

    public Text globalleaderboardResetText;
    public Text friendleaderboardResetText;

    private GameObject desertLevel;

	/// <summary>
	/// Both strings start as null, not as empty strings, so a check against the empty string alone
	/// misses the unset case.
	/// </summary>
	private string BundleURL;
	private string AssetName;

	private bool uPvPTrans;

	private string coinPrice;

	private bool addCoinStatus;

	private bool backButtonStatus;

	private bool callOnMultiplayer;
	private float callOnMultiplayerTimer;

	/// <summary>
	/// A Matrix4x4 with no initializer is all zeros, not the identity. A transform built from it
	/// before Matrix4x4.identity or another value is assigned collapses every point to the origin.
	/// </summary>
	Matrix4x4 baseMatrix;
	private Vector2 pivotPoint;
	private int rotAngle = 0;

	private int MENU_STATE_SPLASH;
	private bool fightButtonStatus;
	/// <summary>
	/// camPos is initialized to (0, 0, 0), the same value a Vector3 field gets by default.
	/// </summary>
	private Vector3 camPos = new Vector3(0f, 0f, 0f);
	private bool changeDirec ;

	private float direcYOffset;
	private float rotOffset;
	private bool rotDirec;
	private float _accelFactor;
	private float _accelFactory;

	/// <summary>
	/// The buy-button raycast has its own hit point, touch flag and RaycastHit, separate from the
	/// general set declared just after.
	/// </summary>
	private Vector3 rayPointBuyButton;
	private bool touchStatusBuyButton;
	private RaycastHit rayHitInfoBuyButton;

	private Vector3 rayPoint;
	private bool touchStatus;
	private RaycastHit rayHitInfo;
	private int _childCount;
	/// <summary>
	/// _child_of_player is a private array, null until allocated. Its length is not tied to
	/// _childCount by anything in the declarations.
	/// </summary>
	private GameObject[] _child_of_player;
	private int indexOfHit;
	private string hitPointText;
	private bool hitpointSelectedStatus;
	private int prevHitIndex;
	private int prevGunSelectedId;
	/// <summary>
	/// Ten per-slot upgrade indices, all starting at 0.
	/// </summary>
	private int upgrade_barrelIndex ;
	private int upgrade_bulletIndex ;
	private int upgrade_packIndex ;
	private int upgrade_scopeIndex ;
	private int upgrade_clipIndex ;
	private int upgrade_skinIndex ;
    private int upgrade_kneeIndex;
    private int upgrade_helmetIndex;
    private int upgrade_accessoriesIndex;
    private int upgrade_stanceIndex;

	private int GET_NAME ;

	private bool accessoriesHitPointStatus;
	private bool stanceHitPointStatus;
	private bool bulletboxHitPointStatus;


	private bool triggerSmalPanelAnimation;
	private float smallPanelTimer;
	private float hitPanelScale;
	private Vector3 firstswipe;
	private Vector3 lastswipe;

	private int smallPanelIndex;
	private bool showPurchaseAnim;
	private float showpurchaseanimtime;
	private int lastPanelId;
	private Vector3 _tmpsmallPanel1Pos;
	private Vector3 _tmpsmallPanel2Pos;
	private Vector3 _tmpsmallPanel3Pos;

	/// <summary>
	/// smallPanelPos is null until allocated, while the three _tmpsmallPanel positions start at the
	/// zero vector.
	/// </summary>
	private int smallPanel1Index;
	private Vector3[] smallPanelPos;
	private float _second_accelFactor;
	private float camAngle ;
	private float camAngleX ;
	private float rotCamTimer ;
	private bool rotCamStatus ;
	private Vector3 lanmenoLogoPos;
	private Vector3 gameLogoPos;
	private Vector3 playButtonPos;
	private float lanmenoLogoOffset;
	private float lanmenoLogoAlpha;
	private float gameLogoOffset;
	private float gameLogoAlpha;
	private float playButtonOffset;
	private float playButtonAlpha;
	private float lanmenoAlphaTimer;
	private float gameAlphaTimer;
	private float playButtonAlphaTimer;
	private float camSpeedIntro;
	private float playMenuSoldierOffset;
	private float playButtonTimer;
	private float shootAnimTimer;
	private bool fireanimstatus;
	private float fireanimTimer;
	private float profilescreendelaytimer;
	private bool playButtonStatus;
	private bool doonce_makeActive;
	/// <summary>
	/// startpanelAlpha has exactly four entries, all 1.0, and 1.0 is fully opaque in Unity color
	/// alpha. Indices 0 to 3 are valid, and index 4 throws IndexOutOfRangeException.
	/// </summary>
	private float[] startpanelAlpha = {1.0f,1.0f,1.0f,1.0f};
	private int startIndex;
	private float delayTimerCrouchState;

	private bool showProfileStatus;

	private float flickerBlocker;

    public GameObject betaBlockerOnVideo;
    public Text betaBlockerOnVideoTitleText;
    public Text betaBlockerOnVideoBuyText;
    public Image betaBlockerOnVideoActive;
    public GameObject betaBlockerBuyButton;

    /// <summary>
    /// thermalOrBeta is a private int that starts at 0.
    /// </summary>
    private int thermalOrBeta;

	/// <summary>
	/// leaderBoardItemObj and globalLeaderBoardItemObj are serialized arrays. The similarly named
	/// leaderObj and leaderfbObj further down are private and null until allocated.
	/// </summary>
	public GameObject[] leaderBoardItemObj;
	public GameObject[] globalLeaderBoardItemObj;

    private Vector3 camRotUpg;
	private Vector3 currCamPos;
	private bool fromPlayGameToUpg;
	private bool fromVersusToUpg;
	private bool hideAllUpgrades;
	private float menustate_upgrade_timer;
	private float commonStateChangeTimer;
	private float starAnimTime;

	private bool doOnceScrollLeaderboard;

	private int gunSelectionIndex;
	/// <summary>
	/// Five gun object slots numbered 1 to 5, all null until code sets them.
	/// </summary>
	private GameObject _gun1Obj;
	private GameObject _gun2Obj;
	private GameObject _gun3Obj;
	private GameObject _gun4Obj;
	private GameObject _gun5Obj;

	private float buySVDBlinktimer;
	private float tutorialPointerMovementTimer;
	private int lastSelectedGunsCost;
	private int currentSelectedGunsCost;
	private int diffGunsCost;
	private float versusPanelOffset;
	private bool versusdatareceived;
	private float menustate_versus_timer;
	private bool doOnce;
	private float showSinglePlayerDataTimer;
	private bool menuLevelLoaded;
	private bool doonceLoadingcanvas;
	private bool doonceloadatstart;
	private float multiPlayerMatchOnStuckTimer;

	public GameObject scalPlayCanvas;
	/// <summary>
	/// storedTopBarCanY starts at 0 until code stores a value.
	/// </summary>
	private float storedTopBarCanY;

	//Energy Tutorial Variable
	private bool energyTutorialOn;
	/// <summary>
	/// Energy tutorial timers start at 0, and energyTutorialStoredFuelCount starts at 0.
	/// </summary>
	private float energyTutorialTimer;
	private float energyTutorialBlinkTimer;
	private int energyTutorialStoredFuelCount;

	//Variable to show the energy change in XP bar
	private bool showingEnergyAnimOn;
	private float waitTimerEnergyAnim;
	private float delayXpAnim;

	private int playCanvasEnable;

	//Variables for loading canvas bar
	private float loadingCanvasTimer;

	// Variable for all flicker highlights
	private float zoomBlinkTimer;
	private float fireRateBlinkTimer;
	private float capacityBlinkTimer;
	private float healthBlinkTimer;
	private float powerBlinkTimer;

	private float rtBlinkTimer;

	private float stabilityBlinkTimer;


	private float displayStabiltyPercent;


	//Variables for right panel upgradeability
	private bool firerateRtPanelOn;
	private bool reloadRtPanelOn;

    /// <summary>
    /// One doOnce flag per mission tick, all starting false.
    /// </summary>
    private bool doOnceDisplayMission1Tick;
    private bool doOnceDisplayMission2Tick;
    private bool doOnceDisplayMission3Tick;


    private bool showInsufficientPopup;

	//Add coins delay timer
	private float addcoinsdelaytimer;
	private bool delayTimerStatusForAddcoins;

    /// <summary>
    /// Five tip flags declared in one statement, all starting false.
    /// </summary>
    private bool tip_bullet, tip_clip, tip_health, tip_scope, tip_barrel;
        
	private Vector3 newCamPos;

	//panelWait effects the delay b/w switches

	private int panelWait;

	private bool buyItemButtonClicked;
	private bool buyUpgradeTutorialBuyClicked;

	//newTutorialBlinkCounter runs for crouching tutorial

	private float newTutorialBlinkCounter;

	//All stuffs related to buy button instant buy

	private bool boughtInstantly;//if the item is already purchased
	private float buyButtonWaitTimer;//wait for click anim before buying
	private bool doInstantBuy;//same as boughtInstantly

	//flag to update the time on button in case it'd bought already
	//also to general purpose buying
	private bool upgradeInProgressUpdate;

	/// <summary>
	/// Minutes and seconds are held as two separate ints, not one total.
	/// </summary>
	private int energyTimerMin;
	private int energyTimerSec;

	private bool buyRifleMainPageOn;
	private bool buyRifleArmoryPageAcePointClickBuyOn;
	private bool buyRifleArmoryPageBackButtonOn;
	private bool buyRifleMainPageBattleOn;

	private bool buyUpgradeMainPageOn;
	private bool buyUpgradeUpgradePageScopeClickOn;
	private bool buyUpgradeUpgradePageScopeBuyOn;
	private bool buyUpgradeUpgradePageBackButtonOn;
	private bool buyUpgradeMainPageBattleOn;

	private bool doOnceSpeedUp;
	private bool doOnceLetsGet;
	private bool doOnceLetsTry;
	private bool doOnceUpgradeTut;
	private bool doOnceItsTime;

	//Button click flags
	private bool leftButtonRifleBarClicked;
	private bool rightButtonRightBarClicked;
	private bool buyGunButtonClicked;
	private bool profilePanelOkButtonClicked;
	private bool energyPopupCrossButtonClicked;
	private bool energyPopupWatchAdButtonClicked;
	private bool pillPopupBuyButtonClicked;
	private bool pillPopupCrossButtonClicked;
	private bool pillPopupWatchAdButtonClicked;
	private bool addCoinsButton1Clicked;
	private bool addCoinsButton2Clicked;
	private bool addCoinsButton3Clicked;
	private bool addCoinsButton4Clicked;
	private bool addCoinsButton5Clicked;
	private bool addCoinsCrossButtonClicked;
	private bool rightPanelEquipButtonClicked;
	private bool playCrouchAnim;
	private float playCrouchStanceCounter;
	private bool playMenuInfoClicked;
	/// <summary>
	/// profilePanelRankImage is a public RawImage declared among private flags, so it is still an
	/// Inspector slot.
	/// </summary>
	public RawImage profilePanelRankImage;
	private bool playMenuProfileClicked;
	private bool playMenuFacebookClicked;
	private bool playMenuLeaderboardClicked;
	private bool playMenuGamecenterClicked;
	private bool playMenuPlayClicked;
	private bool showPremiumCurrencyPopUpVersusBack;
	public GameObject preGamePillsBuyButton;
	public GameObject preGamePillsEquipButton;
	public Canvas settingsCanvas;

	//toggle buttons for sound settings
	public Toggle musicToggle;
	public Toggle sfxToggle;
	public Toggle voToggle;

	//Notification icons
	public GameObject scopeNotification;
	public GameObject barrelNotification;
	public GameObject skinNotification;
	public GameObject clipNotification;
	public GameObject bulletNotification;
	public GameObject stanceNotification;
	public GameObject helmetNotification;
	public GameObject packNotification;
	public GameObject kneeNotification;
	public GameObject mainPageUpgradeNotification;
	public GameObject mainPageGearNotification;
	public GameObject mainPageArmoryNotification;

    /// <summary>
    /// XP display values are floats starting at 0. rewardLink and rewardScope are ints starting at
    /// 0.
    /// </summary>
    private float displayXp;
    private float newXp;
    private float diffXp;
    private float newSliderValue;
    private int rewardLink;
	private int rewardScope;

	private GameObject[] leaderObj;
	private GameObject[] leaderfbObj;

	private int ind;
	
	private int fbind;

	/// <summary>
	/// leaderBoardTitleText is a single Text shared by the leaderboard views.
	/// </summary>
	public Text leaderBoardTitleText;

	private float scrollBarValue;

	//This Bool variable stores if the item has already been purchased before the blinking
	private bool fullyupgradedOnArrow; 

	// Store Gun Index

	private int gun_ap_barrelIndex;
	private int gun_ap_scopeIndex;
	private int gun_ap_magIndex;
	private int gun_st_barrelIndex;
	private int gun_st_scopeIndex;
	private int gun_st_magIndex;
	private int gun_wm_barrelIndex;
	private int gun_wm_scopeIndex;
	private int gun_wm_magIndex;
	private int gun_t7_barrelIndex;
	private int gun_t7_scopeIndex;
	private int gun_t7_magIndex;
	private int gun_mm_barrelIndex;
	private int gun_mm_scopeIndex;
	private int gun_mm_magIndex;
	

	//Defaults values of Upgarades

	private Texture acePointDefault;
	/// <summary>
	/// Each of the five guns has a default and a skin Texture, ten private references that are null
	/// until assigned.
	/// </summary>
	private Texture acePointSkin;
	private Texture scottDefault;
	private Texture scottSkin;
	private Texture mmDefault;
	private Texture mmSkin;
	private Texture wmDefault;
	private Texture wmSkin;
	private Texture t7Default;
	private Texture t7Skin;

	
	//Histogram references
	private Vector3 currUpgradePos;
	
	
	//Bool to release RawIamge at the time of backbutton clicked

	private bool backStatus;
	
	/// <summary>
	/// percEnerygyVal keeps its spelling and is a private float starting at 0.
	/// </summary>
	private float percEnerygyVal;
	
	
	//Splash Screen Variables
	private float splashTimer;
	
	//Black Panel Y Val
	private float topblackPanelOffset;
	
	//Variables to use according to menu states
	private float menuPanelAlpha;
	
	//Animate panels as it scales
	private bool showStarAnimation;
	/// <summary>
	/// Star animation state starts at 0 or false.
	/// </summary>
	private float starSizeOffset;
	private int starCountToAnimate;
	private bool starAnimOverStatus;
	private float startStarAnimationDelay;
	
	
	//temp variables for changing cost of Pill in pill vs Menu
	private Vector2 _tempPill1;
	/// <summary>
	/// Three Vector2 temporaries start at (0, 0).
	/// </summary>
	private Vector2 _tempPill2;
	private Vector2 _tempPill3;
	
	//Flicker Rate for energy text in top Bar
	private float energyTextBlinkTimer;
	/// <summary>
	/// betaBlockerAd is a private int starting at 0.
	/// </summary>
	private int betaBlockerAd;
	
	
	//Blink The Fight Button till the player sees his Rank change
	private float fightButtonTutorialBlink;

}
