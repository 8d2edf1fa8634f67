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
			Engine.RegisterScene("Start", () =>
			{
				// The menu camera (Camera.main).
				new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";

				GameObject main = new GameObject("Main");
				main.tag = "MainScript";
				main.AddComponent<Main>();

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
				foreach (string f in new[] { "inappPills", "inappGold", "inappBullion" })
					Field(logic, f, typeof(RectTransform));
				foreach (string f in new[] { "cv", "facebookPopupObj", "fbLeaderboardcv", "profileDataCanvas", "settingsCanvas" })
					Field(logic, f, typeof(Canvas), typeof(CanvasGroup));
				Field(logic, "playCanvas", typeof(Canvas), typeof(AudioSource));
				// The menu soldier (tag "Player") with the gun in his hands (tag "menusoldiergun").
				logic.soldierObj.tag = "Player";
				Child(logic.soldierObj, "menusoldiergun").tag = "menusoldiergun";
				// Objects the menu reaches through their parent: the upgrade clocks (animated) ...
				foreach (string f in new[] { "clockBarrel", "clockScope", "clockClip", "clockBullet", "gearClockObj" })
					Field(logic, f, typeof(Animator)).transform.SetParent(new GameObject(f + "Panel").transform);
				// ... and the top bar's counters, which pulse through their grandparent.
				foreach (string f in new[] { "topBarCoinsText", "topBarPillsText", "topBarCurrencyText" })
					Field(logic, f, typeof(Text)).transform.SetParent(Child(new GameObject(f + "Panel"), f + "Frame").transform);
				// Objects it reaches through their children: the nine league icons.
				foreach (string f in new[] { "LeaderboardLHSImage", "LeaderboardRHSImage", "promotionIcons" })
				{
					GameObject icons = Field(logic, f);
					for (int i = 0; i < 9; i++)
						Child(icons, f + "_" + i);
				}
				// The five gun models of the armory, found by tag, with the parts that
				// InitializeGunsBarrelsScopeMagazine finds by name: 4, 6, 8, 10 and 13 of each.
				int[] slots = { 4, 6, 8, 10, 13 };
				for (int i = 1; i <= 5; i++)
				{
					GameObject gun = new GameObject("guninterface_" + i);
					gun.tag = "guninterface_" + i;
					for (int k = 0; k < slots[i - 1]; k++)
						foreach (string part in new[] { "Scope_", "Barrel_", "Magazine_" })
							Child(gun, part + k.ToString("00"));
				}
				// Lengths from the loops and indices that read them.
				Engine.SetArrayLength(logic, "goldDiscountText", 6);		// InitIAppDiscountValues: 0..5
				Engine.SetArrayLength(logic, "coinsDiscountText", 6);
				Engine.SetArrayLength(logic, "pillsDiscountText", 6);
				Engine.SetArrayLength(logic, "languageButtons", 8);		// the eight languages
				Engine.SetArrayLength(logic, "scottSkinSprite", 3);		// three skins a gun
				Engine.SetArrayLength(logic, "acepointSkinSprite", 3);
				Engine.SetArrayLength(logic, "mmSkinSprite", 3);
				Engine.SetArrayLength(logic, "wmSkinSprite", 3);
				Engine.SetArrayLength(logic, "t7SkinSprite", 3);
				Engine.SetArrayLength(logic, "starfill", 7);			// checkForStars: 0..6
				Engine.SetArrayLength(logic, "starfillBg", 7);
				Engine.SetArrayLength(logic, "rankTextures", 23);		// one a rank (Achievements.LevelNames)
			});

			// Shown between scenes: loads LoadManager.sceneToLoad behind a spinner.
			Engine.RegisterScene("LoadingScene", () =>
			{
				new GameObject("LoadManager").AddComponent<LoadManager>();
			});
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
