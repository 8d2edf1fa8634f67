/*
 * Loads the menu's background level from an asset bundle packed inside the application, and fills
 * the discount labels on the purchase screen. loadLevel picks the asset name and bundle path, then
 * starts the DownloadAndCache coroutine, which reads both fields. The coroutine places the level,
 * sets menuLevelLoaded and frees bundle memory. InitIAppDiscountValues writes localized text from
 * Main's discount tables into three label arrays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;


public partial class logicScript : MonoBehaviour {

	private int MENU_BULLET = 7;
	private int MENU_CLIP = 5;
	private int MENU_SKIN = 3;
	private int MENU_SCOPE = 2;
	private int MENU_HEAD = 1;
	private int MENU_BODY = 4;
	private int MENU_KNEE = 6;
	private int MENU_ACCESSORIES = 10;
	private int MENU_STANCE = 11;
	
	
	private int version = 242;
	
	
	private string reward_claimed = string.Empty;
	
	private string rankText = "Corporal";

	private int TUT_TEXT_START_NAME = 1; 
	private int TUT_TEXT_START_RIFLE = 2; 
	private int TUT_TEXT_START_RIFLE_UPGRADES = 3; 
	private int TUT_INTEL_MESSAGE = 4; 
	private int TUT_END_FIGHT_MESSAGE = 5; 

	//LOAD SCREEN
	private float blackFillAlpha = 1.0f;
	
	
	//TUTORIAL
	private bool doOnceScopeTutBuy = true;
	private float _moveTutPtrX = 0.01f;
	private float _moveTutPtrY = -0.01f;
	
	private int MENU_STATE_LOGO = 1;
	private int MENU_STATE_PLAYMENU = 2;
	private int MENU_STATE_UPGRADES = 3;
	private int MENU_STATE_VS = 4;
	private int GET_DESCRIPTION = 1;
	
	private string clickIndexes = string.Empty;

	//UI ANIMATIONS
	private float panelAlpha = 1.0f;
	private float _backPanelAlpha = 0.3f;
	private int swipeIndex = -1;

	private float smallPanelFrontAlpha = 1.0f;
	private int smallPanel2Index = 1;
	private int smallPanel3Index = 2;
	
	private float _healthVal = 1;
	private float _healthVal_upg = 1;
	private float _powerVal = 1;
	private float _powerVal_upg = 1;
	
	private float fogEndValue = 200.0f;
	private float playButtonXRot = 90.0f;
	private float bottomOffset = -2.0f;
	private float leftPanelOffset = -2.0f;
	
	private float _stabilityVal = 0.2f;
	private float _zoomVal = 0.7f;
	private float _fillrateVal = 0.1f;
	private float _reloadVal = 0.6f;
	
	private float _stabilityVal_upg = 0.2f;
	private float _zoomVal_upg = 0.7f;
	private float _fillrateVal_upg = 0.1f;
	private float _reloadVal_upg = 0.6f;
	
	private float purchaseScale = -0.2f;
	private bool energyTutorialDoOnce = true;
	
	private int inappbutton = -1;
	private float standAnimErrorTimer = -1.0f;
	
	private System.DateTime  buyTime = System.DateTime.Now;

	private float endFogVal = 100.0f;
	
	private void loadLevel () 
	{
		// AssetName and BundleURL must be set here before the coroutine starts, because
		// DownloadAndCache reads both.
		if(Main.lowendstatus)
			AssetName = "formenu_low";
		else
			AssetName = "formenu";

		BundleURL = "jar:file://" + Application.dataPath + "!/assets/alllevelsab";

		Debug.Log("loadlevel "+BundleURL);

	
		StartCoroutine(DownloadAndCache());
	}
	
	IEnumerator DownloadAndCache () 
	{
		
		// Wait for the Caching system to be ready
		while (!Caching.ready)
			yield return null;

	
		// Load the AssetBundle file from Cache if it exists and save to Cache if not
		using(WWW www = WWW.LoadFromCacheOrDownload (BundleURL, this.version))
		{
			// On error the exception ends the coroutine, so menuLevelLoaded stays false and no
			// level is placed.
			yield return www;
			if (www.error != null)
			{
				Debug.Log("error! "+www.error);
				throw new System.Exception("WWW download had an error:" + www.error);
			}
			AssetBundle bundle = www.assetBundle;

			
			desertLevel = (GameObject)Instantiate(bundle.LoadAsset(AssetName));

			// The level is placed, rotated and scaled before StaticBatchingUtility.Combine below,
			// since batched meshes should not move afterwards.
			desertLevel.transform.position = new Vector3(1.02f, -0.13f, -3.03f);
			desertLevel.transform.rotation = Quaternion.Euler(0f, 30.7f, 0f);
			desertLevel.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

			Debug.Log("menu desert loaded! "+desertLevel.name);

			menuLevelLoaded = true;

			Camera.main.farClipPlane = 5000.0f;
			
			StaticBatchingUtility.Combine(desertLevel);
			
			// Passing false releases only the bundle's own data, keeping the instantiated level
			// and the assets it uses.
			bundle.Unload(false);
			

			Resources.UnloadUnusedAssets();

			www.Dispose();

			System.GC.Collect();
		}

	}








	private void InitIAppDiscountValues()
	{
		// Slots 1 to 5 get text, so each array needs at least six entries; with a value of 20 at
		// i=2 the label reads Over, a space, 20, then the Discount string.
		for(int i=1; i<6; i++)
		{
			goldDiscountText[i].text = ScriptLocalization.Over + " " + Main.goldDiscountVal[i] + ScriptLocalization.Discount;
			coinsDiscountText[i].text = ScriptLocalization.Over + " " + Main.coinsDiscountVal[i] + ScriptLocalization.Discount;
			pillsDiscountText[i].text = ScriptLocalization.Over + " " + Main.pillsDiscountVal[i] + ScriptLocalization.Discount;
		}
		// Slot 0 is left blank and carries no discount text.
		goldDiscountText[0].text = string.Empty;
		coinsDiscountText[0].text = string.Empty;
		pillsDiscountText[0].text = string.Empty;

	}
}
