/*
 * Menu screen where the player picks single-player or multiplayer and steps through debug settings
 * kept in static fields on Main. Start clears the loading flag, caches the Main component,
 * replaces missing or tiny profile pictures with the "fbempty" resource, and sets the matchmaking
 * status text. After that, OnGUI runs every GUI pass: a mode button stores the single-player flag
 * and the target scene name, then loads "LoadingScene". The two Facebook handlers only write to
 * the log.
 */
using UnityEngine;
using Prime31;

public class ModeSelection : MonoBehaviour {
	public GUIStyle sPmPTextStyle;

	public Texture2D MenuBgTex;

	private static ModeSelection instance;
	  
	
	private Main mainScriptRef;
	
	
	
	// Use this for initialization
	void Start () {
		Main.SetLoadingOn(false);
	
		// Requires an object tagged "MainScript" that carries a Main component; if there is none,
		// this line throws and the rest of Start is skipped.
		mainScriptRef = GameObject.FindGameObjectWithTag("MainScript").GetComponent<Main>();

		if (Main.player_profile_pic == null) {
			Main.player_profile_pic = Resources.Load("fbempty",typeof(Texture2D)) as Texture2D;
		} else {
			// A picture is replaced only when both sides are under 10 pixels, so an 8x8 texture
			// becomes the placeholder while a 9x40 one is kept.
			if(Main.player_profile_pic.width < 10 && Main.player_profile_pic.height < 10) {
				Main.player_profile_pic = Resources.Load("fbempty",typeof(Texture2D)) as Texture2D;
			}
		}

		if (Main.opponent_profile_pic == null) {
			Main.opponent_profile_pic = Resources.Load("fbempty",typeof(Texture2D)) as Texture2D;
		} else {
			if(Main.opponent_profile_pic.width < 10 && Main.opponent_profile_pic.height < 10) {
				Main.opponent_profile_pic = Resources.Load("fbempty",typeof(Texture2D)) as Texture2D;
			}
		}

		Main.multiplayerStatus = I2.Loc.ScriptLocalization.Matchmaking_in_progress;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
		// Font size is 3% of screen width, cut to an int by the cast: at 1280 wide, 38.4 becomes
		// 38.
		float scaledFontSize = Screen.width * 0.03f;
		
		sPmPTextStyle.fontSize = (int) scaledFontSize;		
		
		float box_x = Screen.width * 0.16f;
		// The two buttons sit on either side of the centre with a 1%-of-width gap on each side: at
		// width 1000, box_x is 160, button1 spans 330 to 490 and button2 starts at 510.
		float button1_x = (Screen.width/2) - box_x - (Screen.width * 0.01f);
		float button2_x = (Screen.width/2) + (Screen.width * 0.01f);

		if (GUI.Button(new Rect(button1_x, Screen.height * 0.4f, box_x, Screen.height * 0.1f), "SinglePlayer", sPmPTextStyle)) 
		{
			mainScriptRef.SetSinglePlayer(true);
			// The flag and scene name are set before LoadLevel, so they are already in place when
			// the loading scene starts.
			LoadManager.sceneToLoad = "MultiPlayer";
			Application.LoadLevel ("LoadingScene");
		}
		if (GUI.Button(new Rect(button2_x, Screen.height * 0.4f, box_x, Screen.height * 0.1f), "MultiPlayer", sPmPTextStyle)) 
		{
			mainScriptRef.SetSinglePlayer(false);
			LoadManager.sceneToLoad = "mainScene";
			Application.LoadLevel ("LoadingScene");
		}
		
		Main.showMessageReceivedText();
		

		// Button has no text because a label is drawn over it; each click moves 33 to 66, 66 to
		// full, and full back to 33.
		if (GUI.Button(new Rect(( Screen.width * 0.2f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty)) 
		{
			if(Main.debugThirtyThreeOn) {
				Main.debugThirtyThreeOn = false;
				Main.debugSixtySixOn = true;
			} else if(Main.debugSixtySixOn) {
				Main.debugThirtyThreeOn = false;
				Main.debugSixtySixOn = false;
			} else {
				Main.debugThirtyThreeOn = true;
				Main.debugSixtySixOn = false;
			}
		}

		if (Main.debugThirtyThreeOn)
			GUI.Label(new Rect(( Screen.width * 0.2f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "33 On");
		else if (Main.debugSixtySixOn)
			GUI.Label(new Rect(( Screen.width * 0.2f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "66 On");
		else 
			GUI.Label(new Rect(( Screen.width * 0.2f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Full On");

		if (GUI.Button(new Rect(( Screen.width * 0.4f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty)) 
		{
			// Steps through 0 to 5 and wraps to 0; from the starting -1 the first click gives 0.
			Main.debugLevelId++;
			if(Main.debugLevelId > 5) 
				Main.debugLevelId = 0;
		}

		if (Main.debugLevelId == -1)
			GUI.Label(new Rect(( Screen.width * 0.4f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Select");
		// This is a separate if, not an else-if after the -1 check, so the -1 case and the level
		// names are tested independently.
		if (Main.debugLevelId == Main.DESERT_LEVEL)
			GUI.Label(new Rect(( Screen.width * 0.4f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Desert");
		else if (Main.debugLevelId == Main.SNOW_LEVEL)
			GUI.Label(new Rect(( Screen.width * 0.4f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Mountain");
		else if (Main.debugLevelId == Main.HARBOUR_LEVEL)
			GUI.Label(new Rect(( Screen.width * 0.4f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Harbour");
		else if (Main.debugLevelId == Main.INDUSTRY_LEVEL)
			GUI.Label(new Rect(( Screen.width * 0.4f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Industry");
		else if (Main.debugLevelId == Main.RUINS_LEVEL)
			GUI.Label(new Rect(( Screen.width * 0.4f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Ruins");
		else if (Main.debugLevelId == Main.DOWNTOWN_LEVEL)
			GUI.Label(new Rect(( Screen.width * 0.4f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Downtown");

		if (GUI.Button(new Rect(( Screen.width * 0.68f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty)) 
		{
			// Same wrapping cycle as the level button, but over 0 to 2.
			Main.debugOppStanceId++;
			if(Main.debugOppStanceId > 2) 
				Main.debugOppStanceId = 0;
		}
		if (Main.debugOppStanceId == -1)
			GUI.Label(new Rect(( Screen.width * 0.68f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Stance");
		if (Main.debugOppStanceId == Main.STANCE_STAND)
			GUI.Label(new Rect(( Screen.width * 0.68f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Stand");
		else if (Main.debugOppStanceId == Main.STANCE_CROUCH)
			GUI.Label(new Rect(( Screen.width * 0.68f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Crouch");
		else if (Main.debugOppStanceId == Main.STANCE_PRONE)
			GUI.Label(new Rect(( Screen.width * 0.68f), Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.08f), "Prone");
		
	}

	void fbloginFailedEvent (P31Error err) {
		Debug.Log("Facebook Login Failed" + err.code + "::"+err.message+"::"+err.userInfo);
	}
	
	void fbloginSucceededEvent () {
		Debug.Log("Facebook Login Succeeded");
		// The callback writes its log line before checking anything, then returns on an error or a
		// null result; when both are fine it still does nothing more.
		Facebook.instance.getMe((error, result) => {
			Debug.Log("Facebook Me loaded Success");
			if (error != null) return;
			if (result == null) return;
		});
	}
	
}
