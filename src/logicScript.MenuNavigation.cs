/*
 * Runs the main menu of this partial class. It switches between menu states, each with its own
 * one-shot flag, and handles the back button and the pill-purchase panel. It also plays first-time
 * tip sounds, opens external pages and picks random display names. Its methods share many fields
 * of the class, such as menuState, indexOfHit and the page flags, along with static state on Main.
 * The back button works by menuState: from the versus screen it returns to upgrades; on the
 * upgrades screen an open sub-page closes in two presses; otherwise it leaves for the play menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

using System;

using P31.RestKit;
using P31.ThirdParty.SimpleJSON;

using System.Security;


public partial class logicScript : MonoBehaviour {


		/// <summary>
		/// Picks a display name at random from a fixed inline list. The array is built again on
		/// every call.
		/// </summary>
		private string getRandomName(){
				
		string[] list = new string[] { "Sevauwia", "Sevayndra", "Rhorenna", "Aaorwen", "Adwedrip", "Berat", "Olelle", "Ingr", "Ensay", "Kimot", "Dankimu", "Orm'taie", "Ildroda", "Ceeldan", "Aleotai", "Oesti", "Quayn", "Osashu", "Ioughe", "Dorillye", "Ack'eno", "Roth'dely", "Yeror", "Kingh", "Ounta", "Fud", "Verth", "Ihoni", "Ieldi", "Rieth", "Roeth", "Yemi", "Layrd", "Yerd", "Brest", "Naln", "Gauss", "Igari", "Sliad", "Ighty", "Yardo", "ibelm-skel", "Eng-im", "Cheran-ran", "Aw-vernys", "Erall-dra", "Pol-ightqua", "Ang-vesyrt", "Tas-rod", "Shekran-mor", "Stroedale-hat", "Aw-omim", "Roth-rising", "Bel-veryn", "Iss-delem", "Soinum-rak", "On-eldale", "Ess-quaot",
			"Axiom","JARVIS","Orion","Nexus","Skynet","Fusion","Paradox","Glados","Phoenix","Helios","Blade","Blaze","Blesbok","BobaFett","Bones","Bonosus","Boolean","Booya","Bork","Borked","Boromir","Box","Brick","Bumblebee","Buzz","C-3PO","Caedus","Caesar","Caldera","Caliban","Caligula","Callisto","Calypso","Canary","Caramel","Carme","Carmine","Casper","Catalyst","Centaur","Central","Cerebral","Cerebro","Cerebros","Cerebrum","Ceres","Ceridwen","Chaos","Chaucger","Cheetal","Chewbacca","Chewy","Choi","Citadel","Claudius","Codex","Cog","Colossus","Comatose","Complicado","Computron","Constellation","Cortana","Coruscant","Cosmo","Cosmos","Crane","Cranium","Credos","Cresent","Crypto","Cthulhu","Cupcake","Cybertron","Cylon","Cypher","Daedalus","Daemon","Dante","Darkwing","Darwin","Dauntless","Davros",
			"Muhodi","Inavor","Irane","Yjunda","Age'em","Nois","Ansam","Honrantan","Chadelny","Uware","Rakashorm","Vyker","Gisip","Essund","Sym","Senyl","Otone","Resh","Gham","Rhuiz","Aighto","Claus","Enthy","Yrake","Oime","Swesh","Asht","Vesth","Queq","Engt","Untd","Pert","Nird","Undr","Augh-augh","Wor-ceregh","Hin-perach","Del-ing","Snoisaugh-ir","Em-iss","Belom-nal","Cer-garorr","Lleudkim-dra","Saybeng-hon","Tia-ir","Gar-dantai","Ale-ormyrd","Oldyk-nal","Umtia-tin","Rodhon-ild","Gar-sulal","Issll","Dosayver","Strunt","Shobanran","Kalgar","Aughuz","Kelundi","Throev","Nykim","Renydu","Ceiy","Et'say","Lorther","Omant","Ryroth","Aded'e","Torlt","Ani","Cleb","Esaya","Quam","Eldw","Drund","Osayu","Urothe","Avere","Esame","Peuth","Rus","Tinll","Ichei","Diaph","Oade","Tain","Niatpol-augh","Urn-ardenn","Quaon-ril","Mosynd-tas",
			"It-sulem","Theruk-ban","It-en","Noiriss-wor","Dan-chewor","Ran-denang","Kelad-os","Em-enend","Crealight-it","Orund-gha","Nal-awalt","Osach-orm","Ackmos-ech","Treinet","Banangi","Choangtur","Woring","Bykar","Leressan","Tas'tai","Caenril","Naltas","Strainner","Umkel","Ceheb","Elmxech","Elddbel","Ashitem","Beleldach","Emves","Adnd","Pin","Neill","Stroom","Creiy","Swaust","Beiph","Cayss","Eeldy","Eldm","Ykalo","Raknd","Coorr","Rynw","Enf","Cleys","Sais","Enth-eren","Nalryn-dyn","Et-ril","Kin-tan","Ranop-rod","Angal-usk","Dabaugh-unt","Old-nysey","Ray-ina","Cha-adash","Ardold-kal","Tiaough-dar","Ray-vesard","Tan-skeloll","Yerrad-dar","Gar-itor","Est-dra","Drir","Throackough","Iaykim","Imis","Perysh","Denodra","Danaugh","Tysesi","Samendir","Heetis","Nyint","Serundtan","Kul","Eire","Hakinelm","Hidadini","Rilaild","Nysh",
			"Yhiny","Inas","Radl","Eelda","Zhaed","Aldz","Essr","Droof","Eilda","Yerf","Liak","Ykely","Inen","Oita","Ydyna","Aseth-os","Iaol-or","Tuijrod-ban","Louxden-old","Gairnys-ray","Achach-dyn","Rod-banil","Ryn-tasorm","Omys-an","Ech-suleld","Kelkal-ina","Searust-om","Pol-aleoh","Dan-ageiz","Est-cheque","Per-rodhin","Is-dar","Sulissper","Shetanbel","Undew","Radess","Ar'alei","Nawed","Ooso","Shoonn","Ightdel","Delroth","Morrad","Onyer","Inard","Iema","Oira","Lorov","Orech","Strot","Yquai","Utore","Angf","Toil","Engk","Teik","Erily","Uelde","Staill","Delss","Abano","Throph","Eenda","Sliak","Yloru","Eissi","End-vor","Housat-ough","Tia-riliss","Roedtai-tia","Kalat-ves","Ild-it","Rayoll-ves","Gha-isoch","Kimper-dan","End-age","Anold-ach","Atech-lor","Dar-quaelm",
			"Whoulorm-ia","Blaujdyn-or","Engick-ust","Boynal-enth","Queath","Vesar","Nyrough","Ray'ough","Chiph","Ach'kal","Loet","Ighttiasam","Om'ver","Morp","Aughale","Awl","Inedan","Etltur","On'tiau","Burasril","Bodilo","Ita","Clug","Ashz","Aira","Eustu","Vind","Eeni","Eldld","Bas","Tont","Jad","Easu","Angf","Yonu","Iav","Nals","Cernn","Hat-yerun","Os-denyrd","Issor-it","Chaim-os","Hatet-ight","Rak-iss","Samust-end","Caykeld-kel","Tan-therper","Ser-em","Claeslor-ash","Theryll-ust","Tia-engon","Arynd-os" ,"Ough-ougher"  ,"Sayor-en" ,"Dustai-ther" ,
			"Charlott","Samantha","Carmen","Adan","Derick","Hye","Nancy","Christie","Toni","Jackeline","Eddie","Maurine","Hermila","Valene","Janice","Mose","Vernon","Arminda","Cathie","Myrl","Amee","Florencio","Allena","Carmon","Forest","Desiree","Kyoko","Anamaria","Chantal","Idella","Iona","Garnett","Clemente","Norman","Cleta","Mandy","Keturah","Chin","Horace","Ariane","Dian","Brigida","Roseanne","Roxane","Adaline","Berneice","Kiley","Ying","Johna","Leena",
			"Zachary","EverNever","Rhuiz","Aighto","Claus","Enthy"};
	
 		
					// The integer overload of Random.Range leaves out its upper bound, so the
					// index lies between 1 and 499. A result of 1 picks the list's second entry,
					// and the first entry is never chosen.
					int anamelimit =  UnityEngine.Random.Range(1,500);
		
					return list[anamelimit];
															 
	}
	
/// <summary>
/// Each menu slot (bullet, body, scope, clip, barrel) plays its tip clip only while its tip flag is
/// false, and then sets the flag. After that the tip is skipped until something clears the flag
/// again. Every tip plays through the one tip_sfx source, so assigning a clip and calling Play cuts
/// off any tip already playing.
/// </summary>
private void updateButtonTipSounds(){
				if (!tip_bullet && ( indexOfHit == MENU_BULLET)){
					tip_bullet = true;
					tip_sfx.clip = tip1.clip;
					tip_sfx.Play();
				}
				
				if (!tip_health && ( indexOfHit == MENU_BODY)){
					tip_health = true;
					tip_sfx.clip = tip2.clip;
					tip_sfx.Play();
				}
				
				if (!tip_scope && ( indexOfHit == MENU_SCOPE)){
					tip_scope = true;
					tip_sfx.clip = tip3.clip;
					tip_sfx.Play();
				}
				
				if (!tip_clip && ( indexOfHit == MENU_CLIP)){
					tip_clip = true;
					tip_sfx.clip = tip4.clip;
					tip_sfx.Play();
				}
				
				if (!tip_barrel && ( indexOfHit == MENU_BARREL)){
					tip_barrel = true;
					tip_sfx.clip = tip5.clip;
					tip_sfx.Play();
				}
			}


/// <summary>
/// First clears all five one-shot flags, then raises only the flag for the new state. This means at
/// most one doOnce flag is true after the call. For example, SetMenuState(MENU_STATE_UPGRADES)
/// leaves only doOnceStateUpgrades set, and an id that matches none of the constants leaves all
/// five false.
/// </summary>
public void SetMenuState( int _stateId )
	{
		doOnceStateSplash = false;
		doOnceStateUpgrades = false;
		doOnceStateLogo = false;
		doOnceStateVersus = false;
		doOnceStatePlayMenu = false;
		menuState = _stateId;
		
		if(menuState == MENU_STATE_SPLASH)
		{
			doOnceStateSplash = true;
		}
		
		if( menuState == MENU_STATE_UPGRADES )
		{
			doOnceStateUpgrades = true;
		}
		
		if( menuState == MENU_STATE_LOGO )
		{
			doOnceStateLogo = true;
		}
		
		if( menuState == MENU_STATE_VS )
		{
			doOnceStateVersus = true;
		}
		
		if( menuState == MENU_STATE_PLAYMENU )
		{
			doOnceStatePlayMenu = true;
		}
	}

	/// <summary>
	/// Plays the click sound and then opens the same external page as handlePrivacy.
	/// </summary>
	public void handleButtonTextWarning()
	{
		primaryClickSound.Play();
		string url = "http://www.gamestudio.example/#privacy";
		Application.OpenURL(url);
	}

	/// <summary>
	/// Opens the same external address as handleTOS.
	/// </summary>
	public void handleEULA()
	{
		primaryClickSound.Play();
		string url = "http://www.google.co.in";
		Application.OpenURL(url);
	}

	public void handlePrivacy()
	{
		primaryClickSound.Play();
		string url = "http://www.gamestudio.example/#privacy";
		Application.OpenURL(url);
	}
	
	public void handleTOS()
	{
		primaryClickSound.Play();
		string url = "http://www.google.co.in";
		Application.OpenURL(url);
	}

	/// <summary>
	/// Closes whichever of the two overlay canvases (cv and fbLeaderboardcv) is active and clears
	/// hideIButton. Each canvas is checked on its own, so both close if both are open.
	/// </summary>
	public void handleBack()
	{
			hideIButton = false;
			if(cv.gameObject.activeSelf)
			{
				cv.gameObject.SetActive(false);
			}
			
			if(fbLeaderboardcv.gameObject.activeSelf)
			{
				fbLeaderboardcv.gameObject.SetActive(false);
			}
	}


	/// <summary>
	/// Back-button handler for the menu. The guards below make it a no-op while another top-bar
	/// button press or the energy tutorial or animation is in progress.
	/// </summary>
	public void MainBackButton(){

		if(energyTutorialOn)
			return;
		
		if(Main.armoryButtonClicked)
			return;
			
		if(Main.upgradeButtonClicked)
			return;
		
		if(Main.gearButtonClicked)
			return;
		
		if(showingEnergyAnimOn)
			return;

		// Main.backButtonClicked is checked at the start of BuyPillsButton, so the pill panel
		// cannot open during this press. This method never clears the flag.
		Main.backButtonClicked = true;
		gunLockCanvas.disable();
		
		// Closes any open energy pop-up before navigating, so it does not stay over the page being
		// left.
		handleEnergyPopUpCrossButton();

		// During the buy-rifle or buy-upgrade tutorial, the back button only acts on the
		// tutorial's own back step. Any other press falls through to the tutorial return below and
		// does nothing.
		if(Main.buyRifleTutorialOn || Main.buyUpgradeTutorialOn){
			Debug.Log("MainBackBUtton " + Main.buyRifleTutorialOn + " " + Main.buyUpgradeTutorialOn + " " + buyRifleArmoryPageBackButtonOn  + " " + buySVDTutorialOn);
			// Completes tutorial step 6. It sends the step time, total play minutes and session
			// count to Main.CallToFuseBox, resets the step timer, and then tears down the armory
			// view back to the main page.
			if(buySVDTutorialOn && buyRifleArmoryPageBackButtonOn){
				Main.variablesDictionary.Clear();
				Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
				Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
				Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
				
				Main.CallToFuseBox("Complete Tutorial Step", "Tutorial Step Number", "Step 6");
				
				Main.timeForThisStep = 0f;
				
				buyRifleArmoryPageBackButtonOn = false;
				buyRifleMainPageBattleOn = true;
				Debug.Log("MainBackBUtton 1" );
				topBarBackButtonObject.SetActive(false);
				armoryPageOn = false;
				gearPageOn = false;
				upgradesPageOn = false;
				Main.checkAdAvailable ();
				Main.checkIncentivizedAdAvailable();
				mainPageOn = true;
				rightPanelLockedObj.SetActive(false);
				rightPanelCanvas.SetActive(false);
				skinRightPanel.SetActive(false);
				stanceRightPanel.SetActive(false);
				mainBottomObject.SetActive(true);
				mainBottomObject.GetComponent<Animator>().Play ("BottomPanelDownToUp");
				betaBlockerOnVideo.SetActive(true);
				gearObject.SetActive (false);
				newUpgradesObject.SetActive (false);
				armoryObject.SetActive (false);
				fogEndValue = 200f;
				newCamPos = new Vector3(0.81f,0.77f,1.95f);
			}
			// Does the same main-page teardown for the upgrade tutorial, but sends no analytics.
			// It moves the tutorial on to its battle step.
			if(Main.buyUpgradeTutorialOn && buyUpgradeUpgradePageBackButtonOn){
				buyUpgradeUpgradePageBackButtonOn = false;
				buyUpgradeMainPageBattleOn = true;
				Main.checkAdAvailable ();
				Main.checkIncentivizedAdAvailable();
				armoryPageOn = false;
				gearPageOn = false;
				upgradesPageOn = false;
				mainPageOn = true;
				rightPanelLockedObj.SetActive(false);
				topBarBackButtonObject.SetActive(false);
				rightPanelCanvas.SetActive(false);
				skinRightPanel.SetActive(false);
				stanceRightPanel.SetActive(false);
				mainBottomObject.SetActive(true);
				mainBottomObject.GetComponent<Animator>().Play ("BottomPanelDownToUp");
				betaBlockerOnVideo.SetActive(true);
				gearObject.SetActive (false);
				newUpgradesObject.SetActive (false);
				armoryObject.SetActive (false);
				fogEndValue = 200f;
				newCamPos = new Vector3(0.81f,0.77f,1.95f);
			}
		}

		// While any tutorial flag is set, normal navigation is skipped, so only the tutorial steps
		// above can move the menu.
		if(Main.tutorialOn || buySVDTutorialOn || buyBarrelTutorialOn || Main.scopeTutorialOn){
			return;
		}


		// Leaving the versus screen: this goes back to the upgrades state, leaves the network room
		// with the versus-back reason, and resets the disconnect-message counters and the
		// single-player flag.
		if( menuState == MENU_STATE_VS )
		{
			fromVersusToUpg = true;
			fromPlayGameToUpg = false;
			fogEndValue = 200f;
			// Places the click sound relative to the camera before playing it, so the positioned
			// audio source is heard near the viewer.
			secondClickSound.transform.position = new Vector3(Camera.main.transform.position.x + 3.0f, Camera.main.transform.position.y - 3.0f, Camera.main.transform.position.z);
			soldierObj.GetComponent<Animator>().CrossFade("crouchidle", 0.1f);
			secondClickSound.Play();
			backButtonStatus = true;
			SetMenuState(MENU_STATE_UPGRADES);
			doonce_makeActive = false;
			mainScriptRef.leaveRoom(Main.LEAVEROOM_FROM_VERSUSBACK);
				
		showPlayerDisconnectedMessage = false;
		showPlayerDisconnectedMessageTimeCounter = 0f;
		showPlayerDisconnectedDisplayCount = 0;
			
			Main.waitTimerVersusScreen = 0f;
			Main.singlePlayerMatchOn = false;
			
			vsScreenCanvas.gameObject.SetActive(false);
			// Keeps the camera's current yaw in camRotUpg and its position in currCamPos, so the
			// move back to upgrades starts from where the camera is now.
			camRotUpg = new Vector3(camRotUpg.x, Camera.main.transform.rotation.eulerAngles.y, camRotUpg.z);
			currCamPos = Camera.main.transform.position;

			gunSelectionIndex = Main.GetCurrentEquippedGunId();
			
			gunSelecSound.transform.position = new Vector3(0.62f, 0.99f, 3.0159f);
			gunSelecSound.Play();
			// When the equipped gun differs from the last one viewed, all ten upgrade slot indices
			// reset to 0 so no index from the old gun carries over. For the same gun, the previous
			// indices are kept.
			if(prevGunSelectedId != gunSelectionIndex)
			{
				prevGunSelectedId = gunSelectionIndex;
				upgrade_skinIndex = 0;
				upgrade_stanceIndex = 0;
				upgrade_scopeIndex = 0;
				upgrade_packIndex = 0;
				upgrade_kneeIndex = 0;
				upgrade_helmetIndex = 0;
				upgrade_clipIndex = 0;
				upgrade_bulletIndex = 0;
				upgrade_barrelIndex = 0;
				upgrade_accessoriesIndex = 0;
			}
			
			Main.SetCurrentGunId(gunSelectionIndex);
			settingUpgradesIndex();
			
			// fullyupgradedOnArrow is used up here: when it is set, it is cleared and the
			// hit-point text update is skipped for this press.
			if(fullyupgradedOnArrow)
			{
				fullyupgradedOnArrow = false;
			}
			else
			{
				updateTextForHitpoint();
			}
			
			
			// Compares the selection with the equipped gun id again after SetCurrentGunId and
			// settingUpgradesIndex. A mismatch hides every upgrade, and a match shows them.
			if(gunSelectionIndex != Main.GetCurrentEquippedGunId()){
			hideAllUpgrades = true;
			HideAllUpgrades();
			}else{
			hideAllUpgrades = false;
			ShowAllUpgrades();
			}
			
			
			
		}
		else if(menuState == MENU_STATE_UPGRADES){
		// On the upgrades screen, the in-app page is always closed first. The rest runs only when
		// the pill pop-up is not open.
		closeInAppPage();
		if(!buyPillPopUpOn){
				
				secondClickSound.transform.position = new Vector3(Camera.main.transform.position.x + 3.0f, Camera.main.transform.position.y - 3.0f, Camera.main.transform.position.z);
				secondClickSound.Play();

				// An open armory, gear or upgrades sub-page closes in two steps. The first press,
				// with both of that page's animation flags false, plays the exit animations, sets
				// the up-to-down flag and returns. A later press with either flag set takes the
				// else branch and finishes the return to the main page.
				if(armoryPageOn || gearPageOn || upgradesPageOn){
					gunLockCanvas.disable();
					
					if(upgradesPageOn){
					if(!uPmPUD && !uPmPDU){
						newUpgradesObject.GetComponent<Animator>().Play ("UpgradeBarUpToDown");
						rightPanelCanvas.GetComponent<Animator>().Play("RightPanelInOut");
						uPmPUD = true;
						return;
					}else{
						
					// Swaps the highlighted slot between barrel and scope, and moves skin, bullet
					// and clip to scope. Any other value of indexOfHit stays as it is.
					if (indexOfHit == MENU_BARREL) {
							indexOfHit = MENU_SCOPE;
					}else if (indexOfHit == MENU_SCOPE) {
						indexOfHit = MENU_BARREL;
					}else if (indexOfHit == MENU_SKIN) {
						indexOfHit = MENU_SCOPE;
					}else if (indexOfHit == MENU_BULLET) {
						indexOfHit = MENU_SCOPE;
					}else if (indexOfHit == MENU_CLIP) {
						indexOfHit = MENU_SCOPE;
					}
					
					SetRightPanelLockedObject(false);
					}
					}
					
					if(gearPageOn){
					if(!gPmPUD && !gPmPDU){
						gearObject.GetComponent<Animator>().Play ("GearBarUpToDown");
						// Body, head and knee share the general right panel, while stance and skin
						// have their own panels. Those two play their own exit animation and turn
						// the shared panel off directly.
						if(indexOfHit == MENU_BODY || indexOfHit == MENU_HEAD || indexOfHit == MENU_KNEE){
							rightPanelCanvas.GetComponent<Animator>().Play("RightPanelInOut");
						}else if(indexOfHit == MENU_STANCE){
							stanceRightPanel.GetComponent<Animator>().Play("StanceGoingOutAnim");
							rightPanelCanvas.SetActive(false);
						}else if(indexOfHit == MENU_SKIN){
							skinRightPanel.GetComponent<Animator>().Play("SkinPanelOutAnim");
							rightPanelCanvas.SetActive(false);
						}
						
						gPmPUD = true;
						return;
					}else{
						SetRightPanelGearLockedObject(false);
						// Puts the soldier back in the gear pose: yaw of 90 degrees, animator
						// speed 1, crouch idle animation and crouch shadow, after InitSkins has
						// reapplied the skins.
						soldierObj.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
						soldierObj.GetComponent<Animator>().speed = 1.0f;
						InitSkins();
						soldierObj.GetComponent<Animator>().CrossFade("crouchidle", 0.1f);
						standShadow.SetActive(false);
						crouchShadow.SetActive(true);
							
							// The slot is remapped only when the current item's upgrade timer
							// reports activation on (a return of 1). Head and body swap, and knee
							// and stance move to body.
							if( UpgradeTimers.IsUpgradeActivationOn( GetCurrentItemSelectedUpgradeTimerId() ) == 1 )
							{
								if (indexOfHit == MENU_HEAD) {
									indexOfHit = MENU_BODY;
								}else if (indexOfHit == MENU_BODY) {
									indexOfHit = MENU_HEAD;
								}else if (indexOfHit == MENU_KNEE) {
									indexOfHit = MENU_BODY;
								}else if (indexOfHit == MENU_STANCE) {
									indexOfHit = MENU_BODY;
								}
							}
							
						// Clears standAnimErrorTimer as part of the gear-page teardown.
						standAnimErrorTimer = 0f;
						
						skinRightPanel.SetActive(false);
						stanceRightPanel.SetActive(false);
					}
					
					}
					
					if(armoryPageOn){
					if(!aPmPUD && !aPmPDU){	
						armoryObject.GetComponent<Animator>().Play ("ArmoryBarUpToDown");
						rightPanelCanvas.GetComponent<Animator>().Play("RightPanelInOut");
						aPmPUD = true;
						return;
					}else{
						// Leaving the armory goes back to the equipped gun, dropping any gun that
						// was only being browsed, and then refreshes the gun's active state and
						// its upgrades.
						gunSelectionIndex = Main.GetCurrentEquippedGunId();
						Main.SetCurrentGunId(gunSelectionIndex);
						settingUpgradesIndex();
						setGunActiveStatus();
						updateGunUpgrades();
					}
					}
					
					// Teardown shared by all three sub-pages once their second back press arrives.
					// It clears the page flags, checks for ads again and restores the main-page
					// panels.
					fogEndValue = 200f;
					armoryPageOn = false;	
					gearPageOn = false;
					upgradesPageOn = false;
					Main.checkAdAvailable ();
					Main.checkIncentivizedAdAvailable();
					betaBlockerOnVideo.GetComponent<Animator>().Play("BetaBlockerOutIn");
					// If any leaderboard panel is already visible, the slide-in animation only
					// replays. Otherwise the panels are loaded first and then animated.
					if(globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf){
						LeaderBoardPanel.GetComponent<Animator>().Play ("LBAnimRightToLeft");
					}else{
						loadLeaderboardPanels();
						LeaderBoardPanel.GetComponent<Animator>().Play ("LBAnimRightToLeft");
					}
					 
					
					mainPageOn = true;
					
					// The achievements button appears only once the games-played count reaches the
					// threshold on Main, and only while none of the rifle, upgrade, scope or
					// wind-distance tutorials is active.
					if(Main.playerStats.GetTotalGamesPlayed () >= Main.numMatchesActivateAchievemnts && !Main.buyUpgradeTutorialOn && !Main.buyRifleTutorialOn && !Main.scopeTutorialOn && !Main.showWindDistancetutorial ){
						menuAchievementObj.SetActive(true);
					}
					
					rightPanelLockedObj.SetActive(false);
					rightPanelCanvas.SetActive(false);
					mainBottomObject.SetActive(true);
					mainBottomObject.GetComponent<Animator>().Play ("BottomPanelDownToUp");
					betaBlockerOnVideo.SetActive(true);
					skinRightPanel.SetActive(false);
					stanceRightPanel.SetActive(false);
				
					gearObject.SetActive (false);
					newUpgradesObject.SetActive (false);
					armoryObject.SetActive (false);
					
					// Sets the camera target position to the same main-page position used by the
					// tutorial branches above.
					newCamPos = new Vector3(0.81f,0.77f,1.95f);
				}
				else
				{	
					// With no sub-page open, the back press leaves upgrades for the play menu. It
					// leaves the room with the upgrades-back reason and puts the soldier back in
					// the standing idle pose.
					menuAchievementObj.SetActive(false);
					fromPlayGameToUpg = false;
					backButtonStatus = true;
					SetMenuState(MENU_STATE_PLAYMENU);
					doonce_makeActive = false;
					menuPanelAlpha = 0f;
					Main.displayOffer();
					if(globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf){
						LeaderBoardPanel.GetComponent<Animator>().Play ("LBDirectOut");
					}
					mainScriptRef.leaveRoom(Main.LEAVEROOM_FROM_UPGRADESBACK);					
					soldierObj.GetComponent<Animator>().CrossFade("standidle", 0.1f);
					standShadow.SetActive(true);
					crouchShadow.SetActive(false);
					// Turns the soldier to a yaw of 137 degrees for the play-menu view.
					soldierObj.transform.rotation = Quaternion.Euler(new Vector3 (0,137,0));
					// FindGameObjectWithTag returns only active objects and gives null when none
					// carries the tag, which is why the result is checked before use.
					GameObject menuSoldierGun = GameObject.FindGameObjectWithTag("menusoldiergun");
					if(menuSoldierGun){ menuSoldierGun.SetActive(true);}
					bottomOffset = -20;
					Main.singlePlayerMatchOn = false;
					
					Main.waitTimerVersusScreen = 0f;
					topBarCanvasPanelObj.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Opens the in-app purchase panel on its pills tab.
	/// </summary>
	public void BuyPillsButton(){
		// These two objects are turned on before any guard runs, so even a press that is then
		// blocked shows them.
		inappBackObj.SetActive(true);
		inappTextObj.SetActive(true);
		if(Main.backButtonClicked)
			return;
			
		if(Main.armoryButtonClicked)
			return;
			
		if(Main.upgradeButtonClicked)
			return;
		
		if(Main.gearButtonClicked)
			return;

		
		// waitAfterbuttonClicked is set before the remaining guards. A press stopped by the energy
		// or tutorial checks therefore still blocks later presses until something clears the flag.
		if(Main.waitAfterbuttonClicked)
			return;
		
		Main.waitAfterbuttonClicked = true;
		
		if(energyTutorialOn)
			return;
		
		if(showingEnergyAnimOn)
			return;
		
		if(Main.tutorialOn || buySVDTutorialOn || buyBarrelTutorialOn || Main.scopeTutorialOn){
			return;
		}	
		if(!buyPillPopUpOn){
				
				// On the main page, this hides the bottom bar, the video blocker and any visible
				// leaderboard panel so the purchase panel is not drawn under them.
				if(mainPageOn){
					mainBottomObject.SetActive(false);
					betaBlockerOnVideo.SetActive(false);
					if(globalLeaderboardPanel.activeSelf || panelLeaderBoardItems.activeSelf || panelInfo.activeSelf || panelNoGameCenter.activeSelf){
						LeaderBoardPanel.GetComponent<Animator>().Play ("LBDirectOut");
					}
				}
				
				// Hides whichever sub-page is open, together with its right-side panels, since the
				// purchase panel takes their place.
				addNotAvailablePopUp.gameObject.SetActive(false);
				if(gearPageOn){
					gearObject.SetActive(false);
				}
				if(upgradesPageOn){
					newUpgradesObject.SetActive(false);
				}
				if(armoryPageOn){
					armoryObject.SetActive(false);
				}
				
				primaryClickSound.Play();
				
				buyEnergyPopUpOn = false;
				showInsufficientPopup = false;
				
				SetAdCoinsStatus(true);
				menuAchievementObj.SetActive(false);
				rightPanelCanvas.gameObject.SetActive(false);
				if(gearPageOn){
				skinRightPanel.gameObject.SetActive(false);
				stanceRightPanel.gameObject.SetActive(false);
				}
				// Enables the in-app canvas with only the pills list active; the gold and bullion
				// lists are turned off.
				inappCanvas.enabled = true;
				inappGold.SetActive(false);
				inappBullion.SetActive(false);
				inappPills.SetActive(true);
				
				
				// Each label shows a pack amount with thousands grouping, followed by the
				// localised pack word. For example, 12500 becomes "12,500" under a culture that
				// uses a comma separator. Indices 0 to 5 are read, so pillsIAP and pillsCostGold
				// need at least six entries each.
				pillsText1.text = "" + string.Format("{0:#,##0}",Main.pillsIAP[0]) + " " + I2.Loc.ScriptLocalization.PillsPack;
				pillsText2.text = "" + string.Format("{0:#,##0}",Main.pillsIAP[1]) + " " + I2.Loc.ScriptLocalization.PillsPack;
				pillsText3.text = "" + string.Format("{0:#,##0}",Main.pillsIAP[2]) + " " + I2.Loc.ScriptLocalization.PillsPack;
				pillsText4.text = "" + string.Format("{0:#,##0}",Main.pillsIAP[3]) + " " + I2.Loc.ScriptLocalization.PillsPack;
				pillsText5.text = "" + string.Format("{0:#,##0}",Main.pillsIAP[4]) + " " + I2.Loc.ScriptLocalization.PillsPack;
				pillsText6.text = "" + string.Format("{0:#,##0}",Main.pillsIAP[5]) + " " + I2.Loc.ScriptLocalization.PillsPack;
				
				pillsPriceText1.text = "" + Main.pillsCostGold[0];
				pillsPriceText2.text = "" + Main.pillsCostGold[1];
				pillsPriceText3.text = "" + Main.pillsCostGold[2];
				pillsPriceText4.text = "" + Main.pillsCostGold[3];
				pillsPriceText5.text = "" + Main.pillsCostGold[4];
				pillsPriceText6.text = "" + Main.pillsCostGold[5];
				// Points the scroll view at the pills list, so scrolling moves that list rather
				// than whichever list the view held before.
				scrollViewObj.GetComponent<ScrollRect>().content = inappPills.GetComponent<RectTransform>();
				// Closes every variant of the top-bar energy pop-up and the gun-lock canvas so
				// none stays over the purchase panel.
				buyEnergyPopUpOn = false;
				topBarEnergyPopUpObj.SetActive(false);
				withoutAdtopBarEnergyPopUpObj.SetActive(false);
				topBarwithoutAdNTimerEnergyPopUpObj.SetActive(false);
				gunLockCanvas.disable();
			}
	}


}
