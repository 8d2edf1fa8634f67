// The scene table: what each scene of the game holds (GameObjects, tags, layers, components,
// array lengths, the children the code looks up), nothing more. Serialized fields left unset get
// placeholders when the scene is built (see stubs/UnityEngine/Core/Engine.cs).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public static class Scenes
	{
		public static void Register()
		{
			// The first scene: Main (it keeps itself with DontDestroyOnLoad), the menu
			// (logicScript) and what they find by tag or hold as game-script fields.
			System.Action menu = () =>
			{
				// The menu camera (Camera.main).
				new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";

				GameObject main = new GameObject("Main");
				main.tag = "MainScript";
				SpawnPoints(main.AddComponent<Main>());

				// Main.OnAgeVerificationCriteriaMet finds it by tag.
				GameObject fb = new GameObject("FacebookObject");
				fb.tag = "fbObj";
				fb.AddComponent<FacebookBehaviourScript>();

				GameObject menu = new GameObject("logicScript");
				logicScript logic = menu.AddComponent<logicScript>();
				logic.feedbackTextPops = new GameObject("FeedbackTextPops").AddComponent<FeedbackTextPops>();
				GameObject inApp = new GameObject("FeedbackInAppPops", typeof(CanvasGroup), typeof(GraphicRaycaster));
				logic.feedbackInAppPops = inApp.AddComponent<FeedbackInAppPops>();
				GameObject gunLock = new GameObject("GunLockCanvas", typeof(CanvasGroup), typeof(GraphicRaycaster));
				logic.gunLockCanvas = gunLock.AddComponent<GunLockCanvas>();
				// The rank-lock notice of a rifle: its text and rank badge.
				Field(logic.gunLockCanvas, "contentText", typeof(RectTransform), typeof(Text));
				Field(logic.gunLockCanvas, "rankImage", typeof(RectTransform), typeof(RawImage));
				// Fields whose objects the menu asks for a component (GetComponent<T>()).
				foreach (string f in new[] { "soldierObj", "LeaderBoardPanel", "mainBottomObject", "rightPanelCanvas",
					"betaBlockerOnVideo", "stanceRightPanel", "skinRightPanel", "menuAchievementObj", "armoryObject", "newUpgradesObject",
					"gearObject", "topBarCanvasPanelObj",
					"armoryMMHighlightImageUnlock", "armorySXHighlightImageUnlock", "armoryT7HighlightImageUnlock", "armoryWMHighlightImageUnlock" })
					Field(logic, f, typeof(Animator));
				foreach (string f in new[] { "LeaderboardName", "promotionLeagueName", "promotionText", "promotionDescText", "adRewardText" })
					Field(logic, f, typeof(Text));
				foreach (string f in new[] { "skin1Image", "skin2Image", "skin3Image" })
					Field(logic, f, typeof(Image));
				foreach (string f in new[] { "rifleBarCostButton", "topBarBackButtonObject", "topBarCashButtonObject", "topBarCoinsButtonObject",
					"topBarEnergyButtonObject", "topBarPillButtonObject" })
					Field(logic, f, typeof(Button));
				Field(logic, "rightPanelBuyButton", typeof(Button), typeof(Image));
				Field(logic, "rankIcon", typeof(RawImage));
				foreach (string f in new[] { "scrollViewObj", "friendScrollViewParent", "globalScrollViewParent" })
					Field(logic, f, typeof(ScrollRect));
				// The in-app store: its canvas (off until a top bar button opens it) and its three pages
				// (coins, premium currency, pills), each with its six packs' name, price and discount.
				GameObject store = Field(logic, "inappCanvas", typeof(Canvas));
				foreach (string[] page in new[] { new[] { "inappGold", "coins" }, new[] { "inappBullion", "gold" }, new[] { "inappPills", "pills" } })
				{
					GameObject p = Field(logic, page[0], typeof(RectTransform));
					p.transform.SetParent(store.transform);
					Text[] discounts = new Text[6];
					for (int i = 0; i < 6; i++)
					{
						foreach (string t in new[] { "Text", "PriceText" })
							Field(logic, page[1] + t + (i + 1), typeof(Text)).transform.SetParent(p.transform);
						discounts[i] = Child(p, page[1] + "DiscountText[" + i + "]").AddComponent<Text>();
					}
					typeof(logicScript).GetField(page[1] + "DiscountText").SetValue(logic, discounts);
				}
				foreach (string f in new[] { "cv", "facebookPopupObj", "fbLeaderboardcv", "profileDataCanvas", "settingsCanvas" })
					Field(logic, f, typeof(Canvas), typeof(CanvasGroup));
				Field(logic, "playCanvas", typeof(Canvas), typeof(AudioSource));
				// The play menu's panel (child 0), which slides in when the menu opens.
				Child(logic.playCanvas.gameObject, "PlayPanel").AddComponent<RectTransform>();
				// The menu soldier (tag "Player") with the gun in his hands (tag "menusoldiergun").
				logic.soldierObj.tag = "Player";
				Child(logic.soldierObj, "menusoldiergun").tag = "menusoldiergun";
				// Objects the menu reaches through their parent: the upgrade clocks (animated) ...
				foreach (string f in new[] { "clockBarrel", "clockScope", "clockClip", "clockBullet", "gearClockObj" })
					Field(logic, f, typeof(Animator)).transform.SetParent(new GameObject(f + "Panel").transform);
				// ... and the top bar's counters, which pulse through their grandparent, on the top bar
				// panel that the menu switches.
				foreach (string f in new[] { "topBarCoinsText", "topBarPillsText", "topBarCurrencyText" })
					Field(logic, f, typeof(Text)).transform.SetParent(Child(Child(logic.topBarCanvasPanelObj, f + "Panel"), f + "Frame").transform);
				foreach (string f in new[] { "topBarEnergyRemainingText", "topBarEnergyTimerText", "topBarEnergyResetInText", "topBarRankNameText" })
					Field(logic, f, typeof(Text)).transform.SetParent(logic.topBarCanvasPanelObj.transform);
				// Objects it reaches through their children: the nine league icons.
				foreach (string f in new[] { "LeaderboardLHSImage", "LeaderboardRHSImage", "promotionIcons" })
				{
					GameObject icons = Field(logic, f);
					for (int i = 0; i < 9; i++)
						Child(icons, f + "_" + i);
				}
				// The leaderboards' prefabs (under an inactive holder, so only their clones are on
				// screen): the scroll contents, a global row (texts position, name, score; child 1
				// the profile button; child 3 the first-place marker), a friend row (texts position,
				// name, wins; its second RawImage the picture) and the empty friend row.
				GameObject boardPrefabs = new GameObject("LeaderboardPrefabs");
				boardPrefabs.SetActive(false);
				logic.scrollViewGlobal = Child(boardPrefabs, "scrollViewGlobal");
				logic.scrollViewParent = Child(boardPrefabs, "scrollViewParent");
				logic.scrollViewGlobal.AddComponent<RectTransform>();
				logic.scrollViewParent.AddComponent<RectTransform>();
				logic.globalLeaderboardItem = Child(boardPrefabs, "globalLeaderboardItem");
				foreach (string t in new[] { "Position", "Name", "Score" })
					Child(logic.globalLeaderboardItem, t).AddComponent<Text>();
				logic.globalLeaderboardItem.transform.GetChild(1).gameObject.AddComponent<Button>();
				Child(logic.globalLeaderboardItem, "FirstPlace").SetActive(false);
				logic.panelLeaderBoardItem = Child(boardPrefabs, "panelLeaderBoardItem");
				foreach (string t in new[] { "Position", "Name", "Wins" })
					Child(logic.panelLeaderBoardItem, t).AddComponent<Text>();
				foreach (string t in new[] { "Frame", "Picture" })
					Child(logic.panelLeaderBoardItem, t).AddComponent<RawImage>();
				logic.panelLeaderBoardItemEmpty = Child(boardPrefabs, "panelLeaderBoardItemEmpty");
				// Popups of the server jobs, hidden until the menu opens them: the refund reward, the
				// league promotion, the cloud profile restore offer, a board player's profile and its
				// abuse report.
				foreach (string f in new[] { "rewardCanvas", "promotionCanvas", "restoreProfileCanvas", "opponentProfileCanvas", "reportAbuseCanvas" })
					Field(logic, f, typeof(Canvas)).SetActive(false);
				// The versus screen's two panels (children 0 and 1), which grow in when it opens.
				GameObject vs = Field(logic, "vsScreenCanvas", typeof(Canvas));
				foreach (string panel in new[] { "vsScreenPlayerPanel", "vsScreenOpponentPanel" })
					Child(vs, panel).AddComponent<RectTransform>();
				// The three energy popups (ad offer, wait time, none), hidden until Fight or the
				// energy button opens one.
				foreach (string f in new[] { "topBarEnergyPopUpObj", "withoutAdtopBarEnergyPopUpObj", "topBarwithoutAdNTimerEnergyPopUpObj" })
					Field(logic, f).SetActive(false);
				// The ad offer pops in (scaleIn.trigger, beside BuyEnergyButton on the energy button).
				logic.topBarEnergyPopUpObj.AddComponent<scaleIn>();
				// The five gun models of the armory, found by tag, with their Body (skinned) and the
				// parts that InitializeGunsBarrelsScopeMagazine finds by name: 4, 6, 8, 10 and 13 of each.
				int[] slots = { 4, 6, 8, 10, 13 };
				for (int i = 1; i <= 5; i++)
				{
					GameObject gun = new GameObject("guninterface_" + i);
					gun.tag = "guninterface_" + i;
					Body(Child(gun, "Body"), i - 1);
					// The armory's showcase: the rifle shown tilts under a drag and springs back.
					gun.AddComponent<GunRotation>();
					for (int k = 0; k < slots[i - 1]; k++)
						foreach (string part in new[] { "Scope_", "Barrel_", "Magazine_" })
							Child(gun, part + k.ToString("00"));
				}
				// The typing sound of InGameMenu.setText_Animated (tutorial bar texts), found by tag.
				new GameObject("TextSound", typeof(AudioSource)).tag = "Text_Sound";
				// Popups the scene holds hidden until the menu opens them: the name entry's error and
				// the daily bonus panel, whose "days left" text is child 3 of its child 1.
				Field(logic, "popupErrorForNameEntry").SetActive(false);
				GameObject bonus = Field(logic, "showDailyBonus");
				Child(bonus, "DailyBonusBackground");
				GameObject bonusHeader = Child(bonus, "DailyBonusHeader");
				for (int i = 0; i < 3; i++)
					Child(bonusHeader, "DailyBonusHeader_" + i);
				Child(bonusHeader, "DailyBonusDaysLeftText").AddComponent<Text>();
				bonus.SetActive(false);
				// Its 28 day slots (DailyBonusDay 0..27), each with the collected markers (children 2
				// and 5) and the today marker (child 3), hidden until set.
				GameObject bonusDays = Field(logic, "dailyBonusContentPanel");
				for (int i = 0; i < 28; i++)
				{
					GameObject day = Child(bonusDays, "Day_" + i);
					for (int k = 0; k < 6; k++)
						Child(day, "Day_" + i + "_" + k).SetActive(k < 2 || k == 4);
				}
				// Lengths from the loops and indices that read them.
				Engine.SetArrayLength(logic, "languageButtons", 8);		// the eight languages
				Engine.SetArrayLength(logic, "scottSkinSprite", 3);		// three skins a gun
				Engine.SetArrayLength(logic, "acepointSkinSprite", 3);
				Engine.SetArrayLength(logic, "mmSkinSprite", 3);
				Engine.SetArrayLength(logic, "wmSkinSprite", 3);
				Engine.SetArrayLength(logic, "t7SkinSprite", 3);
				Engine.SetArrayLength(logic, "starfill", 7);			// checkForStars: 0..6
				Engine.SetArrayLength(logic, "starfillBg", 7);
				Engine.SetArrayLength(logic, "rankTextures", 23);		// one a rank (Achievements.LevelNames)
			};
			Engine.RegisterScene("Start", menu);
			// ModeSelection's MultiPlayer button loads "mainScene": the menu, whose Fight matchmakes.
			Engine.RegisterScene("mainScene", menu);

			// Shown between scenes: loads LoadManager.sceneToLoad behind a spinner.
			Engine.RegisterScene("LoadingScene", () =>
			{
				new GameObject("LoadManager").AddComponent<LoadManager>();
				// The bullet that turns back against the spinner while the scene loads.
				new GameObject("BackBullet").AddComponent<rotatebackbullet>();
			});

			// The match (MultiplayerScript, InGameMenu, BotAI, MultiPlayerCamera); Main comes
			// from "Start" (DontDestroyOnLoad).
			Engine.RegisterScene("MultiPlayer", BuildMultiPlayer);

			// ModeSelection's OnGUI mode buttons (single player: the match against the bot;
			// multiplayer: "mainScene"), both through the loading scene. Nothing in the game loads
			// this scene (`load ModeSelection` after "Start", which brings Main).
			Engine.RegisterScene("ModeSelection", () =>
			{
				new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
				new GameObject("ModeSelection").AddComponent<ModeSelection>();
			});
		}

		/// <summary>The match scene "MultiPlayer": what MultiplayerScript, InGameMenu, BotAI and
		/// MultiPlayerCamera find by tag, name, layer or collider, and their game-script fields.</summary>
		static void BuildMultiPlayer()
		{
			// The camera the match looks through (Camera.main), with the image effect it switches off.
			GameObject cam = new GameObject("Main Camera", typeof(Camera), typeof(FxPro), typeof(MultiPlayerCamera));
			cam.tag = "MainCamera";
			// The kill camera's bullet, whose first child spins.
			Child(Field(cam.GetComponent<MultiPlayerCamera>(), "bulletObj"), "Spin");

			GameObject player = new GameObject("MultiplayerScript");
			player.tag = "Player";
			MultiplayerScript ms = player.AddComponent<MultiplayerScript>();

			GameObject menuObj = new GameObject("InGameMenu");
			InGameMenu menu = menuObj.AddComponent<InGameMenu>();
			ms.inGameMenuRefScript = menu;
			ms.inGameMenuObj = menuObj;

			GameObject bot = new GameObject("BotAI");
			bot.tag = "BotAI";
			bot.AddComponent<BotAI>().multiplayerScriptRef = ms;

			// Prefabs the match clones: under an inactive holder, so that neither they nor their
			// tagged children and colliders count as scene objects until cloned.
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);

			// The soldier (cloned for both sides): its animator, the four shadows, the right hand
			// that holds the gun, and the hit colliders that checkTargetKill reads by name, on the
			// layer that the fire ray masks.
			GameObject soldier = Child(prefabs, "Soldier");
			soldier.AddComponent<Animator>();
			foreach (string shadow in new[] { "StandShadow", "CrouchShadow", "ProneShadow", "SoldierRoundShadow" })
				Child(soldier, shadow);
			GameObject bone = soldier;
			foreach (string b in new[] { "mixamorig:Hips", "mixamorig:Spine", "mixamorig:Spine1", "mixamorig:Spine2", "mixamorig:RightShoulder",
				"mixamorig:RightArm", "mixamorig:RightForeArm", "mixamorig:RightHand" })
				bone = Child(bone, b);
			int hitLayer = LayerMask.NameToLayer("Player");
			ms.playerLayer = 1 << hitLayer;
			// name, centre (x, y, z) and size (x, y, z) on a standing soldier 1.8 high, facing +z.
			object[][] zones = {
				new object[] { "Head", 0f, 1.65f, 0f, 0.25f, 0.3f, 0.25f },
				new object[] { "Lf_Chest", -0.11f, 1.35f, 0f, 0.22f, 0.2f, 0.3f },
				new object[] { "Rt_Chest", 0.11f, 1.35f, 0f, 0.22f, 0.2f, 0.3f },
				new object[] { "Torso", 0f, 1.12f, 0f, 0.44f, 0.26f, 0.3f },
				new object[] { "Pelvis", 0f, 0.92f, 0f, 0.44f, 0.14f, 0.3f },
				new object[] { "Lf_Shoulder", -0.3f, 1.38f, 0f, 0.16f, 0.16f, 0.2f },
				new object[] { "Lf_Forarm", -0.3f, 1.15f, 0f, 0.16f, 0.3f, 0.15f },
				new object[] { "Lf_Wrist", -0.3f, 0.95f, 0f, 0.12f, 0.1f, 0.1f },
				new object[] { "Rt_Shoulder", 0.3f, 1.38f, 0f, 0.16f, 0.16f, 0.2f },
				new object[] { "Rt_Forarm", 0.3f, 1.15f, 0f, 0.16f, 0.3f, 0.15f },
				new object[] { "Rt_Wrist", 0.3f, 0.95f, 0f, 0.12f, 0.1f, 0.1f },
				new object[] { "Lf_Thighs", -0.1f, 0.65f, 0f, 0.18f, 0.4f, 0.2f },
				new object[] { "Lf_Shin", -0.1f, 0.3f, 0f, 0.14f, 0.3f, 0.16f },
				new object[] { "Lf_Shoe", -0.1f, 0.06f, 0.05f, 0.12f, 0.12f, 0.26f },
				new object[] { "Rt_Thighs", 0.1f, 0.65f, 0f, 0.18f, 0.4f, 0.2f },
				new object[] { "Rt_Shin", 0.1f, 0.3f, 0f, 0.14f, 0.3f, 0.16f },
				new object[] { "Rt_Shoe", 0.1f, 0.06f, 0.05f, 0.12f, 0.12f, 0.26f },
			};
			foreach (object[] zone in zones)
			{
				GameObject part = Child(soldier, (string)zone[0]);
				part.layer = hitLayer;
				part.transform.localPosition = new Vector3((float)zone[1], (float)zone[2], (float)zone[3]);
				part.AddComponent<BoxCollider>().size = new Vector3((float)zone[4], (float)zone[5], (float)zone[6]);
			}
			ms.soldierObj = soldier;

			// The result canvas and the rank-up canvas, each with the panel (child 0) that pops in.
			Field(ms, "resultPanelCanvas", typeof(Canvas), typeof(ResultPanel));
			Child(ms.resultPanelCanvas.gameObject, "ResultPanel").AddComponent<RectTransform>();
			Field(ms, "rankupPanelCanvas", typeof(Canvas), typeof(RankUpCanvas));
			Child(ms.rankupPanelCanvas.gameObject, "RankUpPanel").AddComponent<RectTransform>();
			ms.rankupPanelCanvas.GetComponent<RankUpCanvas>().multiplayer = ms;
			// The achievement toast and its first child.
			Child(Field(ms, "notificationDisplayPanel", typeof(Animator)), "NotificationFrame");
			RankUpCanvas rankUp = ms.rankupPanelCanvas.GetComponent<RankUpCanvas>();
			Field(rankUp, "lockedText", typeof(RectTransform), typeof(Text));
			// The rank-up screen copies the ranks' pictures and names into its own.
			foreach (string f in new[] { "prevRankImage", "newRankImage" })
				Field(rankUp, f, typeof(RectTransform), typeof(Image), typeof(AudioSource));
			foreach (string f in new[] { "prevRankText", "newRankText", "promotedText" })
				Field(rankUp, f, typeof(RectTransform), typeof(Text));
			Field(rankUp, "panelBG", typeof(RectTransform)).transform.SetParent(Child(ms.rankupPanelCanvas.gameObject, "RankUpPanelFrame").transform);
			// The rank badges (Resources "ranks/Rank01".."Rank23") carry their picture.
			for (int i = 1; i <= 23; i++)
			{
				GameObject badge = (GameObject)Resources.Load("ranks/Rank" + i.ToString("00"), typeof(GameObject));
				if (badge.GetComponent<Image>() == null)
					badge.AddComponent<Image>();
			}
			// The mission (star) screen: three sub panels, each in a row inside one list, with their
			// sounds; the star highlights pop in with a sound.
			GameObject missionList = Child(Field(ms, "missionPanelPanel", typeof(RectTransform)), "MissionList");
			missionList.AddComponent<RectTransform>();
			for (int i = 1; i <= 3; i++)
			{
				GameObject row = Child(missionList, "MissionRow" + i);
				row.AddComponent<RectTransform>();
				Field(ms, "missionSubPanel" + i, typeof(RectTransform), typeof(AudioSource)).transform.SetParent(row.transform);
			}
			foreach (string f in new[] { "missionPanelOneStarHighlight", "missionPanelTwoStar1Highlight", "missionPanelTwoStar2Highlight",
				"missionPanelThreeStar1Highlight", "missionPanelThreeStar2Highlight", "missionPanelThreeStar3Highlight" })
				Field(ms, f, typeof(RectTransform), typeof(AudioSource));
			foreach (string f in new[] { "missionpanelRoundObj" })
				Field(ms, f, typeof(RectTransform));
			Field(ms, "missionPanelRoundText", typeof(RectTransform), typeof(Text));
			// The scope overlay quad, tinted and textured through its renderer.
			// It sits in front of the camera, with the scope's wind and distance marks on it, which
			// InGameMenu moves in the quad's plane and aims the shot through.
			Field(ms, "scopeQuadObj", typeof(MeshRenderer)).transform.SetParent(cam.transform, false);
			ms.scopeQuadObj.transform.localPosition = new Vector3(0f, 0f, 8f);
			foreach (string f in new[] { "_quadPt0", "_quadPt_5", "_quadPt5", "_quadPt10", "_quadPt15", "_quadPt20", "_quadPt_10", "_quadPt_15",
				"_quadPt_20", "_quadPt200", "_quadPt250", "_quadPt300" })
				Field(menu, f).transform.SetParent(ms.scopeQuadObj.transform, false);
			// Each mission row holds the shine that sweeps it.
			for (int i = 1; i <= 3; i++)
				Child(ms.missionSubPanel1.transform.parent.parent.GetChild(i - 1).gameObject, "Shine").AddComponent<Shiner>();
			// The bullet, whose first child (the tracer) is turned.
			Child(Field(ms, "bulletObj"), "Tracer");
			ms.bulletObj.transform.SetParent(prefabs.transform);

			// The HUD pieces that the in-game menu animates or reads a component of.
			foreach (string f in new[] { "inGameScope" })
				Field(menu, f, typeof(Image), typeof(Animator));
			foreach (string f in new[] { "scopeUpgradesCanvas", "radarRedDotObj", "radarCloudObj", "intelSlider" })
				Field(menu, f, typeof(Animator));
			Field(menu, "panelSteadyPillButtonObj", typeof(Button), typeof(Animator));
			Field(menu, "panelSteadyPillButtonObjHB", typeof(Animator));
			Field(menu, "thermalButton", typeof(Button));
			Field(menu, "panelScopeButtonObj", typeof(RectTransform), typeof(Image));
			Field(menu, "panelFireButtonObj", typeof(RectTransform), typeof(Image));
			foreach (string f in new[] { "tutorialMajorCanvas", "tutorialMajorCanvasRifle" })
				Child(Field(menu, f, typeof(Canvas)), "Message").AddComponent<RawImage>();
			foreach (string f in new[] { "playerHealthBarObj", "enemyHealthBarObj", "multiplayerWaitTextObj" })
				Field(menu, f, typeof(RectTransform));
			Field(menu, "crossHairRI", typeof(RectTransform), typeof(RawImage));
			// Main's spawn-point prefabs (see SpawnPoints), for a match started on this scene.
			GameObject mainObj = GameObject.FindGameObjectWithTag("MainScript");
			if (mainObj != null)
				SpawnPoints(mainObj.GetComponent<Main>());
			// The typing sound of the animated texts.
			new GameObject("TextSound", typeof(AudioSource)).tag = "Text_Sound";

			// The guns in front of the camera (Resources "Guns/*_Animated"): the animation clips
			// that GetPlayerGunAnim names, and the model tagged for InitializeGunsBarrelsScopeMagazine
			// with its scope and barrel parts (4, 6, 8, 10 and 13 of each).
			string[] animated = { "AcePoint_Animated", "ScottSx_Animated", "Marksman_Animated", "Weidmann_Animated", "T7_Animated" };
			string[] clipPrefix = { "AcePoint AP 7.62_", "Scott Sx 99_", "Marksman M II_", "Weidmann WM .50_", "T7 Terminator_" };
			string[] gunTags = { "CameraGunAP", "CameraGunSX", "CameraGunMM", "CameraGunWM", "CameraGunT7" };
			int[] parts = { 4, 6, 8, 10, 13 };
			for (int g = 0; g < 5; g++)
			{
				GameObject model = (GameObject)Resources.Load("Guns/" + animated[g]);
				if (model.GetComponent<Animation>() != null)
					continue;
				Animation anim = model.AddComponent<Animation>();
				foreach (string c in new[] { "Idle", "AimToIdle", "IdleToAim", g == 2 ? "Reload01" : "Reload" })
				{
					AnimationClip clip = new AnimationClip();
					clip.name = clipPrefix[g] + c;
					anim.AddClip(clip, clip.name);
				}
				GameObject gun = AssetChild(model, "Gun");
				gun.tag = gunTags[g];
				Body(AssetChild(gun, "Body"), g);
				for (int k = 0; k < parts[g]; k++)
					foreach (string part in new[] { "Scope_", "Barrel_" })
						AssetChild(gun, part + k.ToString("00"));
			}
			// The rifles in the soldiers' hands (Resources "Guns/*"), each with its Body.
			string[] held = { "AcePoint", "ScottSx", "Marksman", "Wiedmann", "T7" };
			for (int g = 0; g < 5; g++)
			{
				GameObject model = (GameObject)Resources.Load("Guns/" + held[g]);
				if (model.transform.childCount == 0)
					Body(AssetChild(model, "Body"), g);
			}
		}

		/// <summary>A rifle's "Body" renderer with the materials the model is made with: the Scott SX
		/// (gun 1) has its laser sight's, "Scott_lazer", before its body's, which takes the skin
		/// (materials[1]); the other rifles have one, the body's.</summary>
		static void Body(GameObject body, int gun)
		{
			string[] names = gun == 1 ? new[] { "Scott_lazer", "Scott_Body" } : new[] { "Body" };
			Material[] materials = new Material[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				materials[i] = new Material();
				materials[i].name = names[i];
			}
			body.AddComponent<MeshRenderer>().sharedMaterials = materials;
		}

		// Each map's spawn points, which Main.SetupLevelMultiplayer clones and then finds by tag (map,
		// side and stance); a point every 10 along x, so that every area of every tier holds several.
		// They are prefabs of Main's (assets in the game): made once, kept across scene loads under an
		// inactive holder, as the online match sets its level up in the menu, before its scene loads.
		static GameObject spawnPrefabs;

		static void SpawnPoints(Main main)
		{
			if (spawnPrefabs == null)
			{
				spawnPrefabs = new GameObject("SpawnPointPrefabs");
				spawnPrefabs.SetActive(false);
				Object.DontDestroyOnLoad(spawnPrefabs);
				string[][] maps = {
					new[] { "desertSpawnPoints", "Dessert_{0}_{1}", "Port_{0}_{1}" },
					new[] { "industrySpawnPoints", "Industry_{1}_{0}" },
					new[] { "snowSpawnPoints", "Snow_{1}_{0}" },
					new[] { "ruinsSpawnPoints", "Ruins_{1}_{0}" },
					new[] { "downTownSpawnPoints", "Downtown_{1}_{0}" },
				};
				foreach (string[] map in maps)
				{
					GameObject points = Child(spawnPrefabs, map[0]);
					for (int t = 1; t < map.Length; t++)
						foreach (string stance in new[] { "Stand", "Crouch", "Prone" })
							foreach (string side in new[] { "Player", "Enemy" })
								for (int x = -125; x <= 125; x += 10)
								{
									GameObject point = Child(points, "SpawnPoint");
									point.tag = string.Format(map[t], stance, side);
									point.transform.localPosition = new Vector3(x, side == "Player" ? 30f : 35f, side == "Player" ? -170f : 170f);
								}
				}
			}
			foreach (string f in new[] { "desertSpawnPoints", "industrySpawnPoints", "snowSpawnPoints", "ruinsSpawnPoints", "downTownSpawnPoints" })
				typeof(Main).GetField(f).SetValue(main, spawnPrefabs.transform.Find(f).gameObject);
		}

		/// <summary>A child of a Resources prefab, itself part of the prefab (not a scene object).</summary>
		static GameObject AssetChild(GameObject prefab, string name)
		{
			GameObject go = (GameObject)Resources.Load("MultiPlayer/" + prefab.name + "/" + prefab.GetInstanceID() + "/" + name, typeof(GameObject));
			go.transform.SetParent(prefab.transform, false);
			return go;
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			return go;
		}

		/// <summary>Sets the component's serialized field to a new GameObject named after it that
		/// carries the given components (the field's own type first: GameObject, or a component).</summary>
		static GameObject Field(Component owner, string field, params System.Type[] components)
		{
			FieldInfo f = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			GameObject go = new GameObject(field, components);
			f.SetValue(owner, f.FieldType == typeof(GameObject) ? (object)go : go.GetComponent(f.FieldType));
			return go;
		}
	}
}
