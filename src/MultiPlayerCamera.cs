/*
 * Drives the main camera in a multiplayer sniper match. Each frame, Update picks one of four
 * modes: a fixed start-position hold, a death view that cuts over to the opponent, a slow-motion
 * bullet kill cam, or normal play. In normal play, dragging turns the camera, the scope sways on
 * an ellipse, and the field of view eases toward a per-gun zoom. Most tuning values and view flags
 * are statics on Main, while MultiplayerScript supplies scope and binocular status, player and
 * opponent positions and the hit point, and receives the effect calls. Start must run first,
 * because it looks up those two scripts and builds the scratch playerObj used by the angle
 * helpers. Within a frame the order matters: SetCameraPositionsForLevels sets the base position,
 * the jerk offset is updated, and only then do navigation and the scope sway change x and y.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiPlayerCamera : MonoBehaviour {
	
	public GameObject radarCloudObj;
	public GameObject radarRedDotObj;
	/// <summary>
	/// Mirrors the main camera's field of view. Update copies it over at the very top of each
	/// frame, before any early return, so the two match in every mode, including the start hold and
	/// the kill cam.
	/// </summary>
	public Camera scopeCam;

	/// <summary>
	/// Four breathing clips that playInhaleSound plays in a fixed order after the player is hit.
	/// handleSFxMC mutes or unmutes all four together from the saved sound setting.
	/// </summary>
	public AudioSource inhale_slow;
	public AudioSource inhale_fast;
	public AudioSource exhale_slow;
	public AudioSource exhale_fast;
	/// <summary>
	/// Step of the breathing sequence, from 0 to 8. UpdateCameraJerkAfterShoot resets it to 0 when
	/// a hit starts a new sequence, and step 8 ends the sequence.
	/// </summary>
	private int inhaleState = 0;
	/// <summary>
	/// Seconds gathered toward the next breathing step. It is reset to 0 whenever a step fires, so
	/// steps are spaced by repeatInhaleTimer.
	/// </summary>
	private float inhaletimer=0;

	/// <summary>
	/// Projectile model flown toward the hit point in the kill cam. Each kill-cam routine turns it
	/// on in its one-time setup and hides it on impact, and Update hides it on any frame that
	/// reaches normal navigation.
	/// </summary>
	public GameObject bulletObj;
	/// <summary>
	/// Object tagged Player, found in Start. Its MultiplayerScript is the match state this camera
	/// reads every frame.
	/// </summary>
	GameObject singlePlayerObjRef;

	/// <summary>
	/// Player position cached by SetCameraPositionsForLevels. Only its x is used, halved, as the
	/// camera's base x.
	/// </summary>
	Vector3 camPos;
	public float[] increX = new float[3];
	public float[] increY = new float[3];
	int increCounter = 0;
	float increTimerCounter = 0;
	public GameObject cubeRef;
	
	Vector3 movementVector;
	Vector3 lastMovementVector;

	Quaternion prevRotation;
	float prevCamX;
	float prevCamY;
	float diffCamX;
	float diffCamY;

	/// <summary>
	/// In the editor, UpdateFOV replaces Main.currentFovSS with this value on every scoped frame,
	/// so scope zoom can be tuned in the Inspector regardless of upgrades.
	/// </summary>
	public float debugFOVVal = 1.5f;
	public float debugXAxisVal = 0.1f;
	public float debugYAxisVal = 0.1f;
	public float debugRotSpeed = 0.1f;
	public int debugMaxStaMatch = 30;
	public int debugCurrStaMatch = 1;
	public int debugMaxScoMatch = 30;
	public int debugCurrScoMatch = 1;
	public int debugCurrUpgId = 1;
	public float debugXMaxAxisVal = 0.15f;
	public float debugYMaxAxisVal = 0.15f;

	float accelelrationYalueX = 0;
	float accelelrationYalueY = 0;
	
	string movementStr = string.Empty;
	/// <summary>
	/// Grid cell, 0 to 8, that the scope wander in RandomMovementInScopeView is heading for. A
	/// value of -1 means no cell has been chosen yet, so the first pick is random.
	/// </summary>
	int nextTargetPoint = -1;
	/// <summary>
	/// Stays true while not scoped. The first scoped frame on a device clears it and records the
	/// accelerometer's y reading, negated, so the reading is taken once per scope session.
	/// </summary>
	bool storeAccelerometerValOnce = true;
	float firstAccelerometerVal = -0.36f;

	/// <summary>
	/// Phase flags of the post-shot jerk: it rises while jerkValueIncre is set and falls while
	/// jerkValueDecre is set. When the jerk returns to 0, both flags go back to the rising state.
	/// </summary>
	bool jerkValueIncre = true;

	/// <summary>
	/// Guards the one-time setup at the start of UpdateCameraOnPlayer. ResetCameraOnPlayerParams
	/// sets it back to true for the next death.
	/// </summary>
	bool triggerPlayerAnim = true;

	Main mainScriptRef;

	/// <summary>
	/// This starts false and movementStr starts empty, so the first RandomMovementInScopeView calls
	/// move nothing. After 0.8 s a direction is picked.
	/// </summary>
	private bool findNextPoint = false;
	/// <summary>
	/// Seconds spent on the current wander direction. It is reset to 0 on each new pick.
	/// </summary>
	private float camMovementCounter = 0;

	/// <summary>
	/// Centre of the scope-sway ellipse. It follows the camera position while not scoped and stays
	/// fixed while scoped, so the sway orbits the point where the scope was raised.
	/// </summary>
	public Vector3 centerPos;
	/// <summary>
	/// One-time setup guard for the kill-cam routines. Each routine clears it after its setup
	/// block, and Update sets it back to true on every frame that reaches normal navigation, so the
	/// next kill cam starts fresh.
	/// </summary>
	bool doOnceForwardCalcForCloseCam=true;
	/// <summary>
	/// Empty GameObject created in Start and used here as a scratch transform. The angle helpers
	/// move it and call LookAt, then read angles from its rotation.
	/// </summary>
	public GameObject playerObj;

	MultiplayerScript multiplayerScriptRef;
	/// <summary>
	/// Vertical offset applied after a shot. UpdateCameraJerkAfterShoot raises it from 0 to 1.5 and
	/// lowers it back to 0. The scope sway adds it to the camera's y, and so does
	/// SetCameraPositionsForLevels on the non-server side while a hit is shown.
	/// </summary>
	private float jerkValue=0f;
	private float jerkValueTime = 0.5f;
	private float jerkValueTimeCounter = 0f;
	private bool jerkValueDecre = false;
	private float cameraOnPlayerCounter = 0f;
	private float uvWaterAnimate = 0f;
	private float steadyPillZoomCounter = 0f;
	private float cameraZ = 100f;
	private float startPositionTimer = 0f;
	/// <summary>
	/// While this is true, Update only holds the camera at the level's start pose through
	/// updatemultiplayerStartPosError. That method clears it once the round has not started and
	/// more than 1 s has been spent holding.
	/// </summary>
	bool multiplayerStartPosError = true;

	private bool lowEndOn = false;
	/// <summary>
	/// True while a drag is tracked. firstPos then holds the pointer position from the previous
	/// frame, so each frame's delta is the movement since the last frame, not since the press.
	/// </summary>
	private bool touchDownStatus = false;
	private Vector2 firstPos = new Vector2 ();
	/// <summary>
	/// Per-frame yaw and pitch change from dragging, in degrees. NavigationByHand sets both to 0
	/// before measuring, so they stay 0 on frames without an active drag.
	/// </summary>
	private float rotVal=0f;
	private float rotValX=0f;
	private float rotAcceSpeed = 100f;
	/// <summary>
	/// Camera pitch and negated yaw. Wherever the rotation is rebuilt from these, it is
	/// Euler(camRotX, -camRotY, 0), so yaw read back from transform.rotation is stored with its
	/// sign flipped. Code that sets the rotation directly re-reads both values to keep them in
	/// step.
	/// </summary>
	public float camRotX=0f;
	public float camRotY=0f;

	Vector3 dirZoomIn = new Vector3(0f,0f,0f);
	public float forwardDistSpeed = 0.1f, forwardDistRange = 25f;
	/// <summary>
	/// When true, Update hands every frame to the kill cam instead of normal navigation.
	/// SetCameraCloseAnimParameters sets it, and ResetCameraOnPlayerParams or SetCameraCloseAnim
	/// clears it.
	/// </summary>
	public bool cameraCloseAnim = false;
	/// <summary>
	/// When set, the next scoped editor frame points the camera at the opponent once and then
	/// clears the flag.
	/// </summary>
	private bool forTestingDirectFocusOnPlayer = false;
	private float thisLevelPlayerXAngle = 0f;
	private float calculateXAngleTimer = 0.5f;
	private bool calculateXAngleOnce = true;
	private Vector3 originalCamPos;
	private float camDelayDeathTimer;
	private float camDeathXOffset;
	private float changeFocusOnOppTimer;
	private float changeFocusOnOppZoom;
	private Vector3 targetBinoPos = new Vector3(0f,0f,0f);
	private Vector3 targetNormalViewPos = new Vector3(0f,0f,0f);
	private float bulletfov = 60f;
	private float bulletfxtransitiontime = 0f;
	private bool dooncebloodanim=true;
	private float enemyanimspeed = 1f;
	private float enemyanimtime = 0f;
	private float bullettravelspeedfactor = 6f;
	private bool _navigationClicked;
	/// <summary>
	/// Finger id of the touch driving the current drag on a device, or -1 when there is none. Only
	/// that finger's movement and release are read.
	/// </summary>
	private int fingerId = -1;
	static float angleLeft;
	static float angleMiddle;
	static float angleRight;
	/// <summary>
	/// Segment table for RandomScopeMultipleEllipsoidMovement, one column per segment, indexed by
	/// counter 0 to 4. Row 2 is the start angle in radians, row 3 the end angle, and row 4 the
	/// horizontal semi-axis.
	/// </summary>
	private float[,] _fA = new float[,] {{1f, 0, 1, 0, 1},
		{0, 1, 0, 1, 0},
		{0f, 3.14f, 0f, 0f, 3.14f},
		{6.28f, -3.14f, 3.14f, -6.28f, 6.28f},
		{0.05f, 0.1f, 0.1f, 0.15f, 0.1f},
		{0.5f, 1f, 2f, 2f, 2f}};
	/// <summary>
	/// Phase of the scope sway in radians. It starts just above 6.28, so the first
	/// RandomScopeEllipsoidMovement call wraps it to 0 and computes the ellipse axes at once
	/// instead of after a full lap. RandomScopeMultipleEllipsoidMovement also uses this field.
	/// </summary>
	private float angleEllipse = 6.29f;
	private bool increA = true;
	/// <summary>
	/// Vertical and horizontal semi-axes of the sway ellipse. RandomScopeEllipsoidMovement
	/// recomputes them each time the phase completes a lap.
	/// </summary>
	private float yaxis=0.1f;
	private float xaxis=0.1f;
	bool scopeFxStatus=true;
	/// <summary>
	/// Scale factors used by PinchZoom to turn the change in pinch distance, in pixels, into
	/// degrees of field of view or units of orthographic size.
	/// </summary>
	public float perspectiveZoomSpeed = 0.5f;
	public float orthoZoomSpeed = 0.5f;
	/// <summary>
	/// Yaw angles in degrees, 0 to 360, from the camera toward three level landmarks.
	/// FindNavigationAngle fills them.
	/// </summary>
	public float navigationAngleLeft;
	public float navigationAngleMiddle;
	public float navigationAngleRight;
	/// <summary>
	/// When true, the next binocular frame in UpdateFOV snaps pitch to 7.93 degrees and clears the
	/// flag.
	/// </summary>
	bool doonceBinocularStatus = false;
	/// <summary>
	/// State of RandomScopeMultipleEllipsoidMovement: nextVal is the angle where the current arc
	/// ends, counter is the segment index, and increA and decreA give the sweep direction.
	/// </summary>
	float nextVal;
	int counter = 0;
	int minorCounter = 0;
	bool decreA = false;
	bool changeX = false;
	int changeXOnce=0;
	/// <summary>
	/// Kill-cam style index, cycled through 0 to 3 and saved in PlayerPrefs under bulletcamindex,
	/// so each kill picks the next value.
	/// </summary>
	int whichBulletCamToChoose=0;
	bool doonceSetCamPosForLevels=false;
	/// <summary>
	/// True while the breathing sequence plays. UpdateCameraJerkAfterShoot starts it and
	/// playInhaleSound stops it at the last step. The death view and the kill cams clear it to cut
	/// breathing short.
	/// </summary>
	private bool playInhaleSoundStatus = false;
	/// <summary>
	/// Seconds since the kill cam began, in scaled time. The kill-cam routines use it to time their
	/// zoom, slow-motion and pull-back phases.
	/// </summary>
	private float effectTimer =0f;
	/// <summary>
	/// Extra kill-cam camera offsets: zCamVal along z, away from the bullet, and yCamVal upward.
	/// </summary>
	float zCamVal = 0f;
	float yCamVal = 0f;
	/// <summary>
	/// Set when the bullet reaches the hit point. Once effectTimer reaches 3 s, the kill cam pulls
	/// back and skips its remaining updates.
	/// </summary>
	bool gobackafterkill = false;
	/// <summary>
	/// Roll of the bullet model's first child, in degrees. It grows by 550 per second to spin the
	/// bullet.
	/// </summary>
	float killCamBulletAngle = 0f;
	/// <summary>
	/// Fixed z of the camera in kill-cam styles 2 and 3, taken from the opponent's position at
	/// setup. The camera therefore watches the bullet pass instead of chasing it along z.
	/// </summary>
	float zposbulletcam2 =0f;
	/// <summary>
	/// Sideways x offset of the kill-cam camera from the bullet. It is subtracted on the server
	/// side and added on the other side, matching the mirrored layout used elsewhere.
	/// </summary>
	float rightchangeVal = 10f;
	/// <summary>
	/// Copy of Main.thermalActiveStatus taken by the fog setters; fog is turned off while it is
	/// true.
	/// </summary>
	bool touchDownStatus2=false;
	/// <summary>
	/// Seconds between breathing steps: 0.5 for the fast breaths, raised to 1 after the sixth step,
	/// and reset to 0.5 when a new sequence starts.
	/// </summary>
	private float repeatInhaleTimer = 0.5f;
	
	
	/// <summary>
	/// Wires up references and initial camera settings. The per-frame code depends on
	/// mainScriptRef, multiplayerScriptRef and playerObj being set here.
	/// </summary>
	void Start (){

		// Applied first so the breathing sources follow the saved sound setting before anything
		// can play them.
		handleSFxMC ();
		
		// Both lookups expect one object with each tag. multiplayerScriptRef must come from the
		// player object found just before it.
		mainScriptRef = GameObject.FindGameObjectWithTag ("MainScript").GetComponent<Main>();
		singlePlayerObjRef = GameObject.FindGameObjectWithTag("Player");
		multiplayerScriptRef = singlePlayerObjRef.GetComponent<MultiplayerScript>();


		// Holds only until NavigationByHand next gets past its round check, which zeroes rotVal.
		rotVal = 190f;

		movementVector.Set (0f, 0f, 0f);
		lastMovementVector.Set (0f, 0f, 0f);
		prevRotation = Quaternion.identity;
		prevCamX = prevCamY = diffCamX = diffCamY = 0f;
		accelelrationYalueX = accelelrationYalueY = 0f;
		
		// Initial near clip plane: 0.22 when the prone or crouch stance is owned, otherwise 0.13.
		// Update replaces it every frame based on the view mode.
		if (Main.StanceOwned [Main.STANCE_PRONE] == 1) {
			this.GetComponent<Camera>().nearClipPlane = 0.22f;
		}
		else  if (Main.StanceOwned [Main.STANCE_CROUCH] == 1) {
			this.GetComponent<Camera>().nearClipPlane = 0.22f;
		}
		else {
			this.GetComponent<Camera>().nearClipPlane = 0.13f;
		}
		
		// Scratch transform used by FindNavigationAngle, GetAngleForSpotter and
		// GetOpponentLookAtAngle.
		playerObj = new GameObject ();

		// Starts outside the death view so that Update takes the normal paths.
		Main.SetCameraOnPlayer (false);


		// The editor tracks a single pointer, matching the mouse-driven drag in NavigationByHand.
		if ((Application.platform == RuntimePlatform.OSXEditor) || 
			(Application.platform == RuntimePlatform.WindowsEditor)) {
			Input.multiTouchEnabled = false;
		}

		// Fills Main.currentFovSS and the zoom limits for the current gun before the first scoped
		// frame.
		SetScopeFOV ();

		// The FxPro component on the main camera ends up disabled on both branches; when lowEndOn
		// is false, its colour effects are switched off as well.
		if (lowEndOn) {
			Camera.main.gameObject.GetComponent<FxPro>().enabled = false;
		} 
		
		if (!lowEndOn) {
			Camera.main.gameObject.GetComponent<FxPro>().enabled = false;
			Camera.main.gameObject.GetComponent<FxPro>().ColorEffectsEnabled = false;
		}

		// Fills Main.maxStabilityMatches, which RandomScopeEllipsoidMovement later divides by.
		SetStabilityMatches ();
	}



	/// <summary>
	/// Clears the drag state and puts rotVal back to its Start value.
	/// </summary>
	private void resetCamera(){
		doonceSetCamPosForLevels = false;
		rotVal = 190f;
		touchDownStatus = false;
	}
	
	public void SetCameraCloseAnim(bool _val){
		cameraCloseAnim = _val;	
	}
	public bool GetCameraCloseAnim(){
		return cameraCloseAnim;	
	}

	/// <summary>
	/// Re-arms the one-shot setups so the next death view and kill cam run their start blocks
	/// again, and leaves kill-cam mode.
	/// </summary>
	public void ResetCameraOnPlayerParams(){
		doonceSetCamPosForLevels = false;
		triggerPlayerAnim = true;
		cameraOnPlayerCounter = 0f;
		cameraCloseAnim = false;
	}

	
	public void setupLowEndCameraSettings(){

	}
	

	/// <summary>
	/// Points the camera at yaw _ang with 8 degrees of pitch and resyncs camRotX and camRotY,
	/// storing yaw negated to match the Euler(camRotX, -camRotY, 0) convention. For _ang 30,
	/// camRotY becomes -30.
	/// </summary>
	public void SetStartRotationAngle(float _ang){
		transform.rotation = Quaternion.Euler(new Vector3(8f, _ang, 0f));
		camRotX = transform.rotation.eulerAngles.x;
		camRotY = (-transform.rotation.eulerAngles.y);
	}


	/// <summary>
	/// Runs every frame while multiplayerStartPosError is set, forcing a 30 degree view from a
	/// per-level position at z 100. A level with no case here keeps whatever position the camera
	/// already had.
	/// </summary>
	void updatemultiplayerStartPosError(){
		Camera.main.fieldOfView = 30f;
		
		if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
			transform.position = new Vector3(6f, -1f, 100f);	
		}

		if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
			transform.position = new Vector3(0.5f, 26f, 100f);	
		}
		
		if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
			transform.position = new Vector3(-3.6f, 48f, 100f);	
		}
		
		if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {
			transform.position = new Vector3(0f, 44f, 100f);	
		}
		
		if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {
			transform.position = new Vector3(-1.2f, 114f, 100f);	
		}

		// On the server side, the position is kept and the yaw comes from Main.cameraAreaAngle
		// with 8 degrees of pitch.
		if (Main.playerServerStatus) {
			transform.rotation = Quaternion.Euler (new Vector3 (8f, 356f, 0f));
			transform.rotation = Quaternion.Euler(new Vector3(8f, Main.cameraAreaAngle, 0f));
		} else {
			// On the non-server side, x and z are mirrored so the camera sits at the opposite end;
			// for example, desert's (6, -1, 100) becomes (-6, -1, -100).
			transform.position = new Vector3(-transform.position.x, transform.position.y, -transform.position.z);
			transform.rotation = Quaternion.Euler(new Vector3(8f, Main.cameraAreaAngle, 0f));
		}
		
		// Resyncs the drag angles from the new rotation, so the first drag after the hold starts
		// from this pose.
		camRotX = transform.rotation.eulerAngles.x;
		camRotY = (-transform.rotation.eulerAngles.y);

		// The timer is checked before it is advanced, so release needs more than 1 s spent here
		// and the round must not have started yet.
		if (!multiplayerScriptRef.roundStarted && startPositionTimer >1f) {
			multiplayerStartPosError = false;
		}
		startPositionTimer += Time.deltaTime;
	}

	/// <summary>
	/// Device navigation for one frame: drag handling in every mode, plus the scope sway while
	/// scoped.
	/// </summary>
	private void processDeviceCamNavigation(){
		if (multiplayerScriptRef.GetScopeStatus ()) {
			// Records the negated accelerometer y once when the scope opens. The binocular and
			// normal branches re-arm the capture for the next scope session.
			if (storeAccelerometerValOnce) {
				storeAccelerometerValOnce = false;
				firstAccelerometerVal = -Input.acceleration.y;
			}
			
			NavigationByHand ();
			RandomScopeEllipsoidMovement ();
		} else if (multiplayerScriptRef.GetBinocularStatus ()) {
			storeAccelerometerValOnce = true;
			NavigationByHand ();
			centerPos = transform.position;
		} else {
			centerPos = transform.position;
			storeAccelerometerValOnce = true;
			NavigationByHand ();
		}
	}

	/// <summary>
	/// Editor navigation: the drag is handled first. While scoped, tutorials may auto-aim and the
	/// sway runs; outside the scope, centerPos follows the camera.
	/// </summary>
	private void processEditorCamNavigation(){
		NavigationByHand ();
		if (multiplayerScriptRef.GetScopeStatus ()) {

			// During the wind or distance tutorial, while the scope is still zooming in (FOV above
			// 10), the camera is turned to look 0.7 units above the opponent's position and the
			// drag angles are resynced. Once FOV drops to 10 or below, the player aims freely.
			if(Main.showWindDistancetutorial && this.GetComponent<Camera>().fieldOfView>10f) {
					Transform playerTransform =  multiplayerScriptRef.getPlayerTransform();
					Vector3 playerPostionStart = transform.position;
					Vector3 enemyPositionStart = multiplayerScriptRef.GetOpponentPosition();
					enemyPositionStart.y += 0.7f;
					transform.LookAt (enemyPositionStart);

					forTestingDirectFocusOnPlayer = false;

					camRotX = transform.rotation.eulerAngles.x;
					camRotY = (-transform.rotation.eulerAngles.y);
				}

				// Same auto-aim for the scope-start tutorial step.
				if(multiplayerScriptRef.inGameMenuRefScript.tutorialInternalId ==  multiplayerScriptRef.inGameMenuRefScript.TUT_TEXT_SCOPE_START && this.GetComponent<Camera>().fieldOfView>10f) {
					Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
					Vector3 playerPostionStart = transform.position;
					Vector3 enemyPositionStart = multiplayerScriptRef.GetOpponentPosition();
					enemyPositionStart.y += 0.7f;
					transform.LookAt (enemyPositionStart);
					
					forTestingDirectFocusOnPlayer = false;
					
					camRotX = transform.rotation.eulerAngles.x;
					camRotY = (-transform.rotation.eulerAngles.y);
				}
				
				// One-shot auto-aim requested through forTestingDirectFocusOnPlayer.
				if (forTestingDirectFocusOnPlayer) {
					Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
					Vector3 playerPostionStart = transform.position;
					Vector3 enemyPositionStart = multiplayerScriptRef.GetOpponentPosition();
					enemyPositionStart.y += 0.7f;
					transform.LookAt (enemyPositionStart);
					
					forTestingDirectFocusOnPlayer = false;
					
					camRotX = transform.rotation.eulerAngles.x;
					camRotY = (-transform.rotation.eulerAngles.y);
				}
				// The sway runs after any LookAt, so it moves the camera's position but keeps the
				// aim that was just set.
				RandomScopeEllipsoidMovement ();
		} else {
			centerPos = transform.position;
		}
	}
	
	/// <summary>
	/// Switches the main camera between drawing in front (depth 0) and behind (depth -1) other
	/// cameras; leaving the scope also restores the full-screen viewport. Nothing changes while
	/// Main.lowendstatus is set.
	/// </summary>
	public void setScopeCamStatus(bool _status){
		if (Main.lowendstatus) {
			return;
		}
		if (_status) {
			Camera.main.depth = 0;
		} else {
			Camera.main.depth = -1;
			Camera.main.rect = new Rect(0f, 0f, 1f, 1f);
		}
	}

	


	
	/// <summary>
	/// Per-frame dispatcher. The order of the steps below decides which mode controls the camera
	/// this frame.
	/// </summary>
	void Update () {
		// Placed before the start-hold return so scopeCam follows the main camera's zoom in every
		// mode.
		scopeCam.fieldOfView = Camera.main.fieldOfView;
		// While the start hold is active, nothing else runs, including input handling and FOV
		// easing.
		if (multiplayerStartPosError) {
			updatemultiplayerStartPosError();
			return;
		}
		// In the editor, the MultiplayerScript reference is fetched again every frame.
		if ((Application.platform == RuntimePlatform.OSXEditor) || (Application.platform == RuntimePlatform.WindowsEditor)) {
			multiplayerScriptRef = singlePlayerObjRef.GetComponent<MultiplayerScript>();
		}

		// The round-over flag is consumed here straight away.
		if (multiplayerScriptRef.getRoundOverStatus ()) {
			multiplayerScriptRef.setRoundOverStatus (false);
		}
		


		// Near clip is set every frame: 2 units while scoped, so anything closer is not drawn at
		// high zoom; otherwise 0.12 when prone, 0.15 when crouched and 0.1 when standing.
		if (multiplayerScriptRef.GetScopeStatus ()) {
			this.GetComponent<Camera>().nearClipPlane = 2f;
		} else if (Main.StanceOwned [Main.STANCE_PRONE] == 1) {
			this.GetComponent<Camera>().nearClipPlane = 0.12f;
		} else if (Main.StanceOwned [Main.STANCE_CROUCH] == 1) {
			this.GetComponent<Camera>().nearClipPlane = 0.15f;
		} else {
			this.GetComponent<Camera>().nearClipPlane = 0.1f;
		}
		
		
		
		// Sets the level's base position every frame; later steps adjust it.
		SetCameraPositionsForLevels();
		// Updates the jerk and breathing before the modes that read jerkValue.
		UpdateCameraJerkAfterShoot();

		// On the desert result screen, fog density is forced to 0.03.
		if (Main.GetIsResultScreenOn () && mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
			RenderSettings.fogDensity = 0.03f;
		}

		
		// The death view takes priority over the kill cam. Both hide the first-person gun, clear
		// any drag, and return before navigation and FOV easing.
		if(Main.GetCameraOnPlayer()) {
			if(multiplayerScriptRef.animGun.gameObject) {
				multiplayerScriptRef.animGun.gameObject.SetActive(false);
			}
			UpdateCameraOnPlayer();	
			touchDownStatus = false;
			return;
		}

		if(cameraCloseAnim )
		{
			if(multiplayerScriptRef.animGun.gameObject.activeSelf) {
				multiplayerScriptRef.animGun.gameObject.SetActive(false);
			}
			UpdateCameraBulletStyle3();
			touchDownStatus = false;
			return;	
		}
		

		
		// Reaching this point means neither special view is active, so the kill cam's setup is
		// re-armed.
		doOnceForwardCalcForCloseCam = true;

		// The kill-cam bullet stays hidden in normal play.
		if (bulletObj.activeSelf) {
			bulletObj.SetActive (false);
		}
		
		if ((Application.platform == RuntimePlatform.OSXEditor) || 
		    (Application.platform == RuntimePlatform.WindowsEditor)) {
			
			processEditorCamNavigation ();
			
		} else {
			processDeviceCamNavigation();
		}
		
		// FOV easing runs after navigation so scope and binocular zoom use this frame's state.
		UpdateFOV ();
		
		
		// Keeps this frame's angles; prevCamX and prevCamY hold the values from the last frame
		// that reached normal play.
		prevCamX = camRotX;
		prevCamY = camRotY;
		


	}

	/// <summary>
	/// Computes the scope zoom for the current gun and stores it on Main. The gun's field-of-view
	/// range comes from minMaxFOVForGuns, and the highest owned scope upgrade sets how many steps
	/// (matches) the range is split into. The player's saved match count then picks the step:
	/// currentFovSS = minFovSS + matches × (maxFovSS − minFovSS) / maxFovMatches, clamped between 1
	/// and maxFovSS, and tutorials force 2. For example, a range of 2 to 10 split into 4 with 3
	/// matches gives 2 + 3 × 2 = 8.
	/// </summary>
	public void SetScopeFOV(){

		// The gun type is read with GetCurrentGunId, while the match count is indexed by
		// GetCurrentEquippedGunId.
		if(Main.GetCurrentGunId() == Main.GUN_AP) {
			Main.minFovSS = Main.minMaxFOVForGuns[0];
			Main.maxFovSS = Main.minMaxFOVForGuns[1];
			// Upgrades are tested from the highest down, so the best owned scope wins. Owning
			// upgrade k selects table entry k + 1, and owning none selects entry 0; this gun has
			// three upgrades, mapping to entries 1 to 3.
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,2]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesAcepoint[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,1]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesAcepoint[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,0]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesAcepoint[1];
			}else {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesAcepoint[0];		
			}
			float tempHolder = (Main.maxFovSS - Main.minFovSS)/Main.maxFovMatches;
			// A saved match count above the current maximum is clamped and written back, so the
			// stored value shrinks if the maximum drops.
			if(Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]>Main.maxFovMatches) {
				Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]=Main.maxFovMatches;
			}

			// Tutorials use a fixed zoom of 2, regardless of upgrades.
			if(Main.showWindDistancetutorial || Main.tutorialOn) {
				Main.currentFovSS = 2f;
			} else {
				Main.currentFovSS = Main.minFovSS + Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()] * tempHolder;
			}
			
			if(Main.currentFovSS > Main.maxFovSS) {
				Main.currentFovSS = Main.maxFovSS;	
			}
			
			// Lower bound of 1 degree, whatever the table values are.
			if(Main.currentFovSS < 1) {
				Main.currentFovSS = 1;	
			}
		} 
		// Same calculation for this gun, using range entries 2 and 3, with five scope upgrades
		// mapping to table entries 1 to 5.
		if(Main.GetCurrentGunId() == Main.GUN_SSX ) {
			Main.minFovSS = Main.minMaxFOVForGuns[2];
			Main.maxFovSS = Main.minMaxFOVForGuns[3];
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,4]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesScott[5];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,3]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesScott[4];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,2]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesScott[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,1]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesScott[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,0]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesScott[1];
			}else {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesScott[0];		
			}
			float tempHolder1 = (Main.maxFovSS - Main.minFovSS)/Main.maxFovMatches;
			if(Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]>Main.maxFovMatches) {
				Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]=Main.maxFovMatches;
			}

			if(Main.showWindDistancetutorial || Main.tutorialOn) {
				Main.currentFovSS = 2f;
			} else {
				Main.currentFovSS = Main.minFovSS + Main.numMatchesFovSS  [Main.GetCurrentEquippedGunId ()] * tempHolder1;
			}
			
			if (Main.currentFovSS > Main.maxFovSS) {
				Main.currentFovSS = Main.maxFovSS;	
			}
			if (Main.currentFovSS<1) {
				Main.currentFovSS = 1;	
			}
		}
		// Same calculation for this gun: range entries 4 and 5, seven upgrades, table entries 1 to
		// 7.
		if(Main.GetCurrentGunId() == Main.GUN_MM ) {
			Main.minFovSS = Main.minMaxFOVForGuns[4];
			Main.maxFovSS = Main.minMaxFOVForGuns[5];
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,6]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesMarksman[7];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,5]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesMarksman[6];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,4]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesMarksman[5];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,3]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesMarksman[4];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,2]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesMarksman[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,1]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesMarksman[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,0]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesMarksman[1];
			}else {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesMarksman[0];		
			}

			float tempHolder2 = (Main.maxFovSS - Main.minFovSS)/Main.maxFovMatches;
			if(Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]>Main.maxFovMatches) {
				Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]=Main.maxFovMatches;
			}
			
			if(Main.showWindDistancetutorial || Main.tutorialOn) {
				Main.currentFovSS = 2f;
			} else {
				Main.currentFovSS = Main.minFovSS + Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()] * tempHolder2;
			}
			if (Main.currentFovSS > Main.maxFovSS) {
				Main.currentFovSS = Main.maxFovSS;	
			}
			if (Main.currentFovSS<1) {
				Main.currentFovSS = 1;	
			}
		}

		// Same calculation for this gun: range entries 6 and 7, nine upgrades, table entries 1 to
		// 9.
		if(Main.GetCurrentGunId() == Main.GUN_WM ) {
			Main.minFovSS = Main.minMaxFOVForGuns[6];
			Main.maxFovSS = Main.minMaxFOVForGuns[7];
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,8]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[9];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,7]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[8];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,6]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[7];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,5]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[6];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,4]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[5];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,3]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[4];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,2]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,1]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,0]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[1];
			}else {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesWeidmann[0];		
			}

			float tempHolder3 = (Main.maxFovSS - Main.minFovSS)/Main.maxFovMatches;
			if(Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]>Main.maxFovMatches) {
				Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]=Main.maxFovMatches;
			}

			if(Main.showWindDistancetutorial || Main.tutorialOn) {
				Main.currentFovSS = 2f;
			} else {
				Main.currentFovSS = Main.minFovSS + Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()] * tempHolder3;
			}
			if (Main.currentFovSS > Main.maxFovSS) {
				Main.currentFovSS = Main.maxFovSS;	
			}
			if (Main.currentFovSS<1) {
				Main.currentFovSS = 1;	
			}
		}

		// Same calculation for this gun: range entries 8 and 9, twelve upgrades, table entries 1
		// to 12.
		if(Main.GetCurrentGunId() == Main.GUN_T7 ) {
			Main.minFovSS = Main.minMaxFOVForGuns[8];
			Main.maxFovSS = Main.minMaxFOVForGuns[9];
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,11]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[12];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,10]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[11];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,9]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[10];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,8]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[9];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,7]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[8];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,6]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[7];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,5]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[6];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,4]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[5];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,3]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[4];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,2]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,1]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.SCOPE,0]==1) {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[1];
			}else {
				Main.maxFovMatches = Main.scopeMaxFOVMatchesT7[0];		
			}

			float tempHolder4 = (Main.maxFovSS - Main.minFovSS)/Main.maxFovMatches;
			if(Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]>Main.maxFovMatches) {
				Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()]=Main.maxFovMatches;
			}
			
			if(Main.showWindDistancetutorial || Main.tutorialOn) {
				Main.currentFovSS = 2f;
			} else {
				Main.currentFovSS = Main.minFovSS + Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()] * tempHolder4;
			}
			if (Main.currentFovSS > Main.maxFovSS) {
				Main.currentFovSS = Main.maxFovSS;	
			}
			if (Main.currentFovSS<1) {
				Main.currentFovSS = 1;	
			}
		}
	}


	/// <summary>
	/// Eases the camera's field of view toward the target for the current view: scope zoom from
	/// SetScopeFOV, a fixed binocular zoom, or 20 degrees in normal play (60 once the match is
	/// over). Scope easing is exponential: each frame closes a fraction of 3.6 × deltaTime of the
	/// gap, about 6 % at 60 fps, so about 3 % of the gap remains after one second.
	/// </summary>
	private void UpdateFOV ()
	{
		float minFov = 15f; 
		
		if (multiplayerScriptRef.GetScopeStatus ()) {
			 
			
			// Steady pill: the target is half the scope zoom, for example 4 degrees when
			// currentFovSS is 8.
			if (Main.steadyPillOn) {
				float minFOV = Main.currentFovSS*0.5f;
				// The clamp changes currentFovSS for later frames; this frame's minFOV was taken
				// before it.
				if(Main.currentFovSS<1f) {
					Main.currentFovSS = 1f;
				}  
				
				GetComponent<Camera>().fieldOfView += (minFOV - GetComponent<Camera>().fieldOfView) * (0.9f) * Time.deltaTime * 4; 
				
				// The scope overlay scale grows linearly with FOV: 0.15 at 1 degree, 0.67 at 5.
				float finalVal = 0.15f + (Camera.main.fieldOfView - 1) * 0.13f;
				multiplayerScriptRef.scopeQuadObj.transform.localScale = new Vector3(finalVal, finalVal, 1f); 
				
			} else {
				// Marks the opponent as in scope when their screen point lies in the middle half
				// of the screen on both axes. This method only ever sets the flag to true.
				Vector3 objecPosOnScreen = Camera.main.WorldToScreenPoint (multiplayerScriptRef.GetOpponentPosition ());
				if (objecPosOnScreen.x >= Screen.width / 4 && objecPosOnScreen.x <= Screen.width - (Screen.width / 4) &&
				    	objecPosOnScreen.y >= Screen.height / 4 && objecPosOnScreen.y <= Screen.height - (Screen.height / 4)) {
					multiplayerScriptRef.playerInScope = true;
				} 
				
				bool customScopeStatus = false;
				
				// True when the gun has its top scope upgrade, the same indexes SetScopeFOV tests
				// first. Those scopes scale the overlay after the FOV update, with a slightly
				// larger factor.
				if ((Main.GetCurrentGunId () == Main.GUN_AP && 
				    Main.GunsOwnedData [Main.GetCurrentGunId (), Main.SCOPE, 2] == 1) ||
				    (Main.GetCurrentGunId () == Main.GUN_SSX && 
				    Main.GunsOwnedData [Main.GetCurrentGunId (), Main.SCOPE, 4] == 1) ||
				    (Main.GetCurrentGunId () == Main.GUN_MM && 
				    Main.GunsOwnedData [Main.GetCurrentGunId (), Main.SCOPE, 6] == 1) ||
				    (Main.GetCurrentGunId () == Main.GUN_WM && 
				    Main.GunsOwnedData [Main.GetCurrentGunId (), Main.SCOPE, 8] == 1) ||
				    (Main.GetCurrentGunId () == Main.GUN_T7 && 
				    Main.GunsOwnedData [Main.GetCurrentGunId (), Main.SCOPE, 11] == 1)) {
					customScopeStatus = true;
				}
				// Other scopes scale the overlay from last frame's FOV, before this frame's easing
				// step.
				if (!customScopeStatus) {
					float finalVal = 0.15f + (Camera.main.fieldOfView - 1) * 0.13f;
					multiplayerScriptRef.scopeQuadObj.transform.localScale = new Vector3(finalVal, finalVal, 1f);
					multiplayerScriptRef.scopeQuadObj.transform.localPosition = new Vector3(0f, 0f, 8f);
				}
				// Recomputed on every scoped frame, so changes to upgrades or matches apply
				// immediately.
				SetScopeFOV ();
				
				if ((Application.platform == RuntimePlatform.OSXEditor) || 
				    (Application.platform == RuntimePlatform.WindowsEditor)) {
					Main.currentFovSS = debugFOVVal;
				} 
				
				// Same exponential easing, here toward the scope zoom.
				GetComponent<Camera>().fieldOfView += (Main.currentFovSS - GetComponent<Camera>().fieldOfView) * (0.9f) * Time.deltaTime * 4; 
				// Shows the overlay once the FOV is within 1 degree above the target. The request
				// flag is then cleared, so this happens once per request.
				if (multiplayerScriptRef.setScopeQuadOn && GetComponent<Camera>().fieldOfView < Main.currentFovSS + 1f) {
					multiplayerScriptRef.scopeQuadObj.SetActive (true);
					multiplayerScriptRef.setScopeQuadOn = false;
				}
				if (customScopeStatus) {
					float finalVal = 0.15f + (Camera.main.fieldOfView - 1) * 0.135f;
					multiplayerScriptRef.scopeQuadObj.transform.localScale = new Vector3 (finalVal, finalVal, 1f);
					multiplayerScriptRef.scopeQuadObj.transform.localPosition = new Vector3 (0f, 0f, 8f);
				}
			}
			
		} else if (multiplayerScriptRef.GetBinocularStatus ()) {
			if (doonceBinocularStatus) {
				doonceBinocularStatus = false;

				camRotX = 7.93f;
				transform.rotation = Quaternion.Euler (new Vector3 (camRotX, -camRotY, 0f));
				camRotX = transform.rotation.eulerAngles.x;
				camRotY = (- transform.rotation.eulerAngles.y);
			}
			// Binocular zoom target set by the thirtythree and sixtySix flags: 15, 20 or 25
			// degrees, each 5 degrees wider on the _IPAD aspect.
			if (Main.thirtythreeOn) {
				minFov = 15f;
			} else if (Main.sixtySixOn) {
				minFov = 20f;
			} else {
				minFov = 25f;
			}
			if(Main.deviceAspectRatio == Main._IPAD) {
				if (Main.thirtythreeOn) {
					minFov = 20f;
				} else if (Main.sixtySixOn) {
					minFov = 25f;
				} else {
					minFov = 30f;
				}
			}
			// Targets of 20 or more are approached from below at 100 degrees per second and
			// snapped to once reached or exceeded. For example, going from 2 to 25 takes about
			// 0.23 s, while a wider FOV snaps at once. The 15 target is approached from above, for
			// example 60 to 15 in 0.45 s. The gun light is repositioned on every frame spent at
			// the target.
			if(minFov >= 20f) {
				if (this.GetComponent<Camera> ().fieldOfView >= minFov) {
					multiplayerScriptRef.setGunlightPos();
					this.GetComponent<Camera> ().fieldOfView = minFov;
				} else {
					this.GetComponent<Camera> ().fieldOfView += Time.deltaTime*100;
				}
			} else {
				if (this.GetComponent<Camera> ().fieldOfView <= minFov) {
					multiplayerScriptRef.setGunlightPos();
					this.GetComponent<Camera> ().fieldOfView = minFov;
				} else {
					this.GetComponent<Camera> ().fieldOfView -= Time.deltaTime*100;
				}
			}
		} else {

			// Normal view: 60 degrees after the match and 20 during it. A wider FOV snaps down to
			// the target, and a narrower one widens at 100 degrees per second.
			if (multiplayerScriptRef.matchOver) {
				minFov = 60f;
			} else {
				minFov = 20f;
			}

			if (multiplayerScriptRef.matchOver) {
				minFov = 60f;
			} else {
				minFov = 20f;
			}
			
			if (this.GetComponent<Camera>().fieldOfView >= minFov) {
				this.GetComponent<Camera>().fieldOfView = minFov;
			} else {
				this.GetComponent<Camera>().fieldOfView += Time.deltaTime*100;
			}
			
		}
	}
	/// <summary>
	/// Set to false by any drag frame and back to true by SetCameAngleAgain. It is static, so all
	/// instances share it.
	/// </summary>
	private static bool notMovedYet = true; 
	/// <summary>
	/// Turns drag input into per-frame yaw and pitch deltas and applies them in scope or binocular
	/// view. The mouse drives it in the editor. On a device, only a touch that begins while scoped
	/// or in binocular view starts a drag, and only that finger is followed until it ends.
	/// </summary>
	private void NavigationByHand(){
		// No manual aiming while the round-started flag is set; on those frames rotVal and rotValX
		// keep their previous values.
		if (multiplayerScriptRef.GetRoundStarted ()) {
			return;	
		}
		Vector3 staringPos = new Vector3 (0f, 0f, 0f);
		if ((Application.platform == RuntimePlatform.OSXEditor) || 
		    (Application.platform == RuntimePlatform.WindowsEditor)) {
			// A mouse press starts a drag from the press point; release resyncs the angles from
			// the rotation.
			if (Input.GetMouseButtonDown (0)) {
				touchDownStatus = true; 
				firstPos = Input.mousePosition;
				
			} 
			if (Input.GetMouseButtonUp (0)) {
			    camRotX = transform.rotation.eulerAngles.x;
				camRotY = (- transform.rotation.eulerAngles.y);
				touchDownStatus = false;			
			} 
			
		} else {
			Rect leavescopeButtonRect = new Rect (Screen.width * 0.83f, Screen.height * 0.75f, 162f, 194f);
			Rect fireButtonRect = new Rect (Screen.width * 0.9f, Screen.height * 0.62f, 156f, 151f);
			Rect navigationRectLandscape = new Rect (Screen.width * 0.03f, Screen.height * 0.487f, Screen.width * 0.14f, Screen.width * 0.135f);
			Rect reloadButtonRect = new Rect (Screen.width * 0.86f, Screen.height * 0.73f, 156f, 151f);
			Rect switchAmmoButtonRec = new Rect(Screen.width * 0.86f, Screen.height * 0.75f, 161f, 156f);
			Touch[] touches = Input.touches;
			// The first touch that begins while no drag is tracked claims the drag, and later
			// touches are ignored until it ends. Outside scope and binocular view, no drag starts
			// on a device.
			for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++) {
				Vector2 tapPosition = touches [touchIndex].position;
				tapPosition.y = Screen.height - tapPosition.y;
				
				if (multiplayerScriptRef.GetScopeStatus ()) {

					if ((!touchDownStatus) && (touches [touchIndex].phase == TouchPhase.Began)) {
						fingerId = touches [touchIndex].fingerId;
						firstPos = touches [touchIndex].position;
						touchDownStatus = true; 
					}
				} else if (multiplayerScriptRef.GetBinocularStatus ()) {

					if ((!touchDownStatus) && (touches [touchIndex].phase == TouchPhase.Began)) {
						fingerId = touches [touchIndex].fingerId;
						firstPos = touches [touchIndex].position;
						touchDownStatus = true; 
					}
				
				}
			}
			// Only the tracked finger can end the drag. On release, the angles are resynced and
			// the finger id is freed.
			foreach (Touch touch in Input.touches) {

				if (touch.fingerId == fingerId) {
					if (touchDownStatus) {
						if (touch.phase == TouchPhase.Ended) {
							camRotX = transform.rotation.eulerAngles.x;
							camRotY = (- transform.rotation.eulerAngles.y);
							touchDownStatus = false;
							fingerId = -1;
						}
					}
				}
				
			}
		}
		
		// Deltas are the previous position minus the current one, so moving the pointer left or
		// down gives positive values.
		rotVal = 0f;
		rotValX = 0f;
		if (touchDownStatus) {
			notMovedYet = false;
			float dragDeltaX = 0f;
			float dragDeltaY = 0f;
			float frameScale = 0f;
			float binocularPanSpeed = 5f;

			if ((Application.platform == RuntimePlatform.OSXEditor) || 
		    	(Application.platform == RuntimePlatform.WindowsEditor)) {
				dragDeltaX = (firstPos.x - Input.mousePosition.x);
				dragDeltaY = (firstPos.y - Input.mousePosition.y);
				// A fixed per-frame factor is used instead of Time.deltaTime, so the turn per
				// pixel dragged is the same at any frame rate.
				frameScale = 0.0167f;
				firstPos = Input.mousePosition;
				// The binocularPanSpeed tiers only affect binocular panning. Large leftward moves in the
				// editor also clip the delta itself, to -10 or -13.
				if (dragDeltaX < -0.1f) {
					if (dragDeltaX > -13f) {
						binocularPanSpeed = 5f;
					} else if (dragDeltaX > -25f) {
						dragDeltaX = -10f;
						binocularPanSpeed = 20f;
					} else {
						dragDeltaX = -13f;
						binocularPanSpeed = 30f;
					}
				} else if (dragDeltaX > 0.1f) {
					if (dragDeltaX < 13f) {
						binocularPanSpeed = 5f;
					} else if (dragDeltaX < 25f) {
						binocularPanSpeed = 8f;
					} else {
						binocularPanSpeed = 13f;
					}
				}
			} else {
				// The tracked finger's current position is looked up by id; if that finger is
				// absent this frame, the position stays (0, 0).
				Vector2 secondPos = new Vector2(0f,0f);
				foreach (Touch touch in Input.touches) {
					if(touch.fingerId == fingerId) {
						secondPos = touch.position;
					}
				}
				dragDeltaX = (firstPos.x - secondPos.x);
				dragDeltaY = (firstPos.y - secondPos.y);
				frameScale = 0.0167f;
				firstPos = secondPos;
				// Device speed tiers for binocular panning, chosen by horizontal drag size: 2
				// under 13 pixels, then 3.5 or 3 up to 20 pixels, then 5 or 5.5 beyond, with
				// slightly different values for left and right.
				if (dragDeltaX < -0.1f) {
					if (dragDeltaX > -13f) {
						binocularPanSpeed = 2f;
					} else if (dragDeltaX > -20f) {
						binocularPanSpeed = 3.5f;
					} else {
						binocularPanSpeed = 5f;
					}
				} else if (dragDeltaX > 0.1f) {
					if (dragDeltaX < 13f) {
						binocularPanSpeed = 2f;
					} else if (dragDeltaX < 20f) {
						binocularPanSpeed = 3f;
					} else {
						binocularPanSpeed = 5.5f;
					}
				}
			}
			// Only OSXEditor uses the editor multipliers; every other platform, including
			// WindowsEditor, uses the device ones.
			if (Application.platform == RuntimePlatform.OSXEditor) {
				if (multiplayerScriptRef.GetScopeStatus ()) {
					rotVal = dragDeltaX * frameScale * 1;
					rotValX = dragDeltaY * frameScale * 1;
				} else if (multiplayerScriptRef.GetBinocularStatus ()) {
					rotVal = dragDeltaX * frameScale * binocularPanSpeed;
					rotValX = dragDeltaY * frameScale * binocularPanSpeed;
				} else {
					rotVal = dragDeltaX * frameScale * 20;
					rotValX = dragDeltaY * frameScale * 20;
				}
			} else {
				// Device scaling: a 100-pixel drag turns 100 × 0.0167 × 0.3 ≈ 0.5 degrees when
				// scoped, and about 9.2 degrees in binocular view with the top 5.5 tier.
				if (multiplayerScriptRef.GetScopeStatus ()) {
					rotVal = dragDeltaX * frameScale * 0.1f *3f;
					rotValX = dragDeltaY * frameScale * 0.1f *3f;
				} else if (multiplayerScriptRef.GetBinocularStatus ()) {
					rotVal = dragDeltaX * frameScale * binocularPanSpeed;
					rotValX = dragDeltaY * frameScale * binocularPanSpeed;
				} else {
					rotVal = dragDeltaX * frameScale * 2;
					rotValX = dragDeltaY * frameScale * 2;
				}
			}
		}

		// Turns are applied only in scope or binocular view, never during the post-shot jerk or
		// while fireButtonClicked is set; in binocular view they are also skipped while reloading.
		if (touchDownStatus) {

			if (multiplayerScriptRef.GetScopeStatus () || multiplayerScriptRef.GetBinocularStatus ()) {
				if (!multiplayerScriptRef.GetCameraGunJerkAfterShoot () && !multiplayerScriptRef.fireButtonClicked) {
					if (multiplayerScriptRef.GetScopeStatus ()) {
						ScopeMovementByHand();
						transform.rotation = Quaternion.Euler (new Vector3 (camRotX, -camRotY, 0f));
					}
					else if (!multiplayerScriptRef.reload){
						BinocularMovementByHand();
						transform.rotation = Quaternion.Euler (new Vector3 (camRotX, -camRotY, 0f));
					}
				}
			}

			// Re-read from the transform on every drag frame, which keeps pitch within 0 to 360
			// and camRotY within -360 to 0.
			camRotX = transform.rotation.eulerAngles.x;
			camRotY = (- transform.rotation.eulerAngles.y);
		}
		
		
	}	
	 
	/// <summary>
	/// Marks the camera as not yet moved; the argument is ignored.
	/// </summary>
	public static void SetCameAngleAgain(bool _val){
		notMovedYet = true;
	}
	 
	
	 
	 
	
	/// <summary>
	/// Places playerObj at the camera and reads the yaw toward three fixed world points for the
	/// current level: finalTarget gives navigationAngleLeft, secondTarget the middle angle and
	/// thirdTarget the right angle. The server side and the other side use different point sets.
	/// Levels not listed leave the angles unchanged, and nothing happens when playerObj is null.
	/// </summary>
	public void FindNavigationAngle(){ 
		if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
			Vector3 finalTarget;
			Vector3 secondTarget;
			Vector3 thirdTarget;
			Vector3 cameraPosition = transform.position;
			
			if (Main.playerServerStatus) {
				thirdTarget = new Vector3 (165f, -3f, 140f);
				secondTarget = new Vector3 (-100f, 0f, -45f);
				finalTarget = new Vector3 (-156f, 4f, 140f);
				
				// Each LookAt from the camera position yields the yaw toward one point; the
				// scratch transform is left facing the last target.
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			} else {
				finalTarget = new Vector3 (0f, 0f, -140f);
				secondTarget = new Vector3 (-110f, -2f, -320f);
				thirdTarget = new Vector3 (-278f, 0f, -320f);
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
			// Industry, ruins and downtown share the same three points on each side, and their
			// non-server points match desert's.
			Vector3 finalTarget;
			Vector3 secondTarget;
			Vector3 thirdTarget;
			Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
			Vector3 cameraPosition = transform.position;

			if (Main.playerServerStatus) {
				thirdTarget = new Vector3 (37f, -3f, -54f);
				secondTarget = new Vector3 (-100f, 0f, -45f);
				finalTarget = new Vector3 (-243f, 4f, -41f);
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			} else {
				finalTarget = new Vector3 (0f, 0f, -140f);
				secondTarget = new Vector3 (-110f, -2f, -320f);
				thirdTarget = new Vector3 (-278f, 0f, -320f);
		
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {
			Vector3 finalTarget;
			Vector3 secondTarget;
			Vector3 thirdTarget;
			Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
			Vector3 cameraPosition = transform.position;
			
			if (Main.playerServerStatus) {
				thirdTarget = new Vector3 (37f, -3f, -54f);
				secondTarget = new Vector3 (-100f, 0f, -45f);
				finalTarget = new Vector3 (-243f, 4f, -41f);
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			} else {
				finalTarget = new Vector3 (0f, 0f, -140f);
				secondTarget = new Vector3 (-110f, -2f, -320f);
				thirdTarget = new Vector3 (-278f, 0f, -320f);
				
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			}
		}else if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
			Vector3 finalTarget;
			Vector3 secondTarget;
			Vector3 thirdTarget;
			Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
			Vector3 cameraPosition = transform.position;
			
			if (Main.playerServerStatus) {
				thirdTarget = new Vector3 (37f, -3f, -54f);
				secondTarget = new Vector3 (-100f, 0f, -45f);
				finalTarget = new Vector3 (-243f, 4f, -41f);
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			} else {
				finalTarget = new Vector3 (0f, 0f, -140f);
				secondTarget = new Vector3 (-110f, -2f, -320f);
				thirdTarget = new Vector3 (-278f, 0f, -320f);
				
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {
			// Snow points sit at height 98, with the left and right points on opposite x on each
			// side.
			Vector3 finalTarget;
			Vector3 secondTarget;
			Vector3 thirdTarget;
			Transform playerTransform = multiplayerScriptRef.getPlayerTransform ();
			Vector3 cameraPosition = transform.position;

			if (Main.playerServerStatus) {
				thirdTarget = new Vector3 (152f, 98f, 97f);
				secondTarget = new Vector3 (50f, 98f, 166f);
				finalTarget = new Vector3 (-151f, 98f, 97f);
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			} else {
				finalTarget = new Vector3 (152f, 98f, -101f);
				secondTarget = new Vector3 (50f, 98f, -166f);
				thirdTarget = new Vector3 (-151f, 98f, -101f);

				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.HARBOUR_LEVEL) {
			Vector3 finalTarget;
			Vector3 secondTarget;
			Vector3 thirdTarget;
			Transform playerTransform = multiplayerScriptRef.getPlayerTransform ();
			Vector3 cameraPosition = transform.position;
			Vector3 point1 = new Vector3(352f,98f,97f);
			Vector3 point2 = new Vector3(-302f,98f,97f);
			Vector3 point3 = new Vector3(-302f,98f,-101);
			Vector3 point4 = new Vector3(302f,98f,-101);
			
			if (Main.playerServerStatus) {
				thirdTarget = new Vector3 (352f, 98f, 97f);
				secondTarget = new Vector3 (50f, 98f, 166f);
				finalTarget = new Vector3 (-302f, 98f, 97f);
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			} else {
				finalTarget = new Vector3 (302f, 98f, -101f);
				secondTarget = new Vector3 (50f, 98f, 166f);
				thirdTarget = new Vector3 (302f, 98f, -101f);
				
				if (playerObj) {
					playerObj.transform.position = cameraPosition;
					playerObj.transform.LookAt (finalTarget); 
					navigationAngleLeft = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (secondTarget);  
					navigationAngleMiddle = playerObj.transform.rotation.eulerAngles.y;
					playerObj.transform.LookAt (thirdTarget);  
					navigationAngleRight = playerObj.transform.rotation.eulerAngles.y;
				}
			}
		}  
	}
	
	
	/// <summary>
	/// Wanders the scope aim around a 3 × 3 grid of cells, with 0 as the centre. Every 0.8 s it
	/// picks a direction allowed from the current cell. It then drifts camRotX and camRotY that way
	/// at GetRandomScopeSpeed degrees per second and applies the rotation.
	/// </summary>
	private void RandomMovementInScopeView() {
		
		
		if (findNextPoint) {
			findNextPoint = false;
			// Each row lists the moves that stay on the grid from that cell, and targetPoint gives
			// the cell each move leads to, in the same column. Cells 1 to 8 run clockwise from the
			// top-left around the centre cell 0; for example, from cell 3 (top-right), a roll of 1
			// moves down to cell 4.
			string[,] coordinatesStr = new string[,] { { "down", "right", "downright", string.Empty, string.Empty },
				{ "down", "right", "downright", string.Empty, string.Empty },
				{ "left", "right", "down", "downleft", "downright" },
				{ "left", "down", "downleft", string.Empty, string.Empty },
				{ "up", "left", "down", "upleft", "downleft" },
				{ "up", "left", "upleft", string.Empty, string.Empty },
				{ "up", "left", "right", "upleft", "upright" },
				{ "up", "right", "upright", string.Empty, string.Empty },
				{ "up", "right", "down", "upright", "downright" } };
			
			int[,] targetPoint = new int[,] { { 8, 2, 0, -1, -1 },
				{ 8, 2, 0, -1, -1 },
				{ 1, 3, 0, 8, 4 },
				{ 2, 4, 0, 0, 0 },
				{ 3, 0, 5, 2, 6 },
				{ 4, 6, 0, 0, 0 },
				{ 0, 7, 5, 8, 4 },
				{ 8, 6, 0, 0, 0 },
				{ 1, 0, 7, 2, 6 } };
			// Only the first pick is random; after that, each move sets the next cell.
			if (nextTargetPoint == -1) {
				nextTargetPoint = UnityEngine.Random.Range (0, 9);
			}
			
			int movementCounter = 0;
			// From the centre, any of the eight moves is allowed, and tempCoordinatesVal maps each
			// move to the cell it reaches.
			if (nextTargetPoint == 0) {
				movementCounter = UnityEngine.Random.Range (0, 8);
				string[] coordinates = new string[] { "up", "down", "left", "right", "upleft", "upright", "downleft", "downright" };
				int[] tempCoordinatesVal = new int[] { 2, 6, 8, 4, 1, 3, 7, 5 };
				movementStr = coordinates [movementCounter];
				nextTargetPoint = tempCoordinatesVal [movementCounter];
			} else if (nextTargetPoint == 1 || nextTargetPoint == 3 || nextTargetPoint == 5 || nextTargetPoint == 7) {
				movementCounter = UnityEngine.Random.Range (0, 3);
				movementStr = coordinatesStr [nextTargetPoint, movementCounter];
				nextTargetPoint = targetPoint [nextTargetPoint, movementCounter];
			} else {
				movementCounter = UnityEngine.Random.Range (0, 5);
				movementStr = coordinatesStr [nextTargetPoint, movementCounter];
				nextTargetPoint = targetPoint [nextTargetPoint, movementCounter];
			}
			
			camMovementCounter = 0;
		}
		
		float tempSpeed = 0.05f; 
		if ((Application.platform == RuntimePlatform.OSXEditor) || 
			(Application.platform == RuntimePlatform.WindowsEditor)) {
			
			// Drift speed in degrees per second, taken from the main script.
			tempSpeed = mainScriptRef.GetRandomScopeSpeed();
		} else {
			tempSpeed = mainScriptRef.GetRandomScopeSpeed();
		}
		// "up" lowers pitch. "left" raises camRotY, which lowers yaw because the rotation uses
		// -camRotY.
		if (movementStr == "up") {
			camRotX -= (tempSpeed * Time.deltaTime);
		} else if (movementStr == "down") {
			camRotX += (tempSpeed * Time.deltaTime);
		} else if (movementStr == "left") {
			camRotY += (tempSpeed * Time.deltaTime);
		} else if (movementStr == "right") {
			camRotY -= (tempSpeed * Time.deltaTime);
		} else if (movementStr == "upleft") {
			camRotX -= (tempSpeed * Time.deltaTime);
			camRotY += (tempSpeed * Time.deltaTime);
		} else if (movementStr == "upright") {
			camRotX -= (tempSpeed * Time.deltaTime);
			camRotY -= (tempSpeed * Time.deltaTime);
		} else if (movementStr == "downleft") {
			camRotX += (tempSpeed * Time.deltaTime);
			camRotY += (tempSpeed * Time.deltaTime);
		} else if (movementStr == "downright") {
			camRotX += (tempSpeed * Time.deltaTime);
			camRotY -= (tempSpeed * Time.deltaTime);
		} else {
			
		}
		
		
		// The rotation is applied on every call, so this drift replaces any rotation set earlier
		// in the frame.
		camMovementCounter += Time.deltaTime;
		transform.rotation = Quaternion.Euler (new Vector3 (camRotX, -camRotY, 0f));
		
		// The direction changes after 0.8 s; at 0.5 degrees per second, for example, each leg
		// turns 0.4 degrees.
		if (camMovementCounter > 0.8f) {
			findNextPoint = true;
		}
	}
	
	/// <summary>
	/// Simulates unsteady aim by moving the camera's position on an ellipse around centerPos while
	/// scoped, without touching its rotation. The phase speed depends on the platform, the steady
	/// pill, stability upgrades and dragging. The ellipse size is recomputed once per lap from the
	/// stability match count and the current scope zoom, and the results are published on Main.
	/// </summary>
	private void RandomScopeEllipsoidMovement() {
		float ratioFOV = 0f;
		if ((Application.platform == RuntimePlatform.OSXEditor) || 
			(Application.platform == RuntimePlatform.WindowsEditor)) {
			// The phase factor is 1.5 in the editor and 1 on a device; the steady pill divides
			// either one by about 5.4 to slow the sway.
			ratioFOV = 1.5f;
			
			if (Main.steadyPillOn) {
				int dd = Random.Range(1, 4);
				ratioFOV /= 5.3999996f;
				
			}
		} else {
			ratioFOV = 1f;
			
			if (Main.steadyPillOn) {
				ratioFOV /= 5.3999996f;
			}
		}
		
		
		float minValS = 2.5f; // normal
		float maxValS = 2.5F; // full matches
		float maxValLowStab = 3f; // no matches
		
		// The saved stability match count is capped at 30 and written back.
		if (Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()] > 30) {
			Main.numMatchesStabilitySS [Main.GetCurrentEquippedGunId ()] = 30;
		}
		// Phase speed is 2.5 plus up to 0.5 as matches approach the maximum; for example, 15 of 30
		// matches gives 2.5 + 15 × 0.5 / 30 = 2.75.
		float tempHolder1 = (maxValLowStab-maxValS)/Main.maxStabilityMatches;
		minValS = maxValS + Main.numMatchesStabilitySS[Main.GetCurrentEquippedGunId()] * tempHolder1;
		/* 
		touch control on scope for fast and slow movement on scope
		 */
		if (rotVal != 0f || rotValX != 0f) {
			// While a drag is active, the sway runs 20 % slower.
			minValS *= 0.8f;
		}

		// The top T7 stability upgrade scales the speed by Main.maxUpgradeT7RotationSpeed.
		if (Main.GetCurrentGunId() == Main.GUN_T7 && Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,11]==1) {
			minValS *= Main.maxUpgradeT7RotationSpeed;
		}

		// Published before the tutorial override, so other code sees the unforced speed.
		Main.stabilityRotSpeed = minValS;
		if (Main.showWindDistancetutorial || Main.tutorialOn) {
			minValS = 1f;
		}
		// The phase freezes while reloading, while Main.fireRateIsOn is set, or while a hit is
		// shown, which holds the camera still on the ellipse. On a device at speed 2.5, a lap of
		// 2π takes about 2.5 s.
		if (!multiplayerScriptRef.reload && !Main.fireRateIsOn && !Main.showFireHitStatus) {
			angleEllipse += ratioFOV * Time.deltaTime*minValS;
		}
		
		// The axes change only at the lap boundary, so new upgrades or zoom take effect on the
		// next lap.
		if (angleEllipse > 6.28f) {
			angleEllipse = 0f; 
			float minVal = 0.1f;
			float maxVal = 0.5f;
			float minValY = 0.1f;
			float maxValY = 0.5f;
			minVal = Main.stabilityMinXAxisVal;
			maxVal = Main.stabilityMaxXAxisVal;
			minValY = Main.stabilityMinYAxisVal;
			maxValY = Main.stabilityMaxYAxisVal;
			
			// Refreshes maxStabilityMatches before it is used as the divisor below.
			SetStabilityMatches ();
			// A wider zoom adds to the per-match step: at currentFovSS 10 the x step gains 0.03
			// and the y step 0.045, while at 1 nothing is added. For example, x limits of 0.1 to
			// 0.5, 30 maximum matches, FOV 10 and 10 matches give 0.1 + 10 × (0.4/30 + 0.03) ≈
			// 0.53.
			float finalVal3 = (Main.currentFovSS -1f)/9f*0.03f;
			float tempHolder2 = (maxVal-minVal)/Main.maxStabilityMatches;
			float finalVal4 = (Main.currentFovSS -1f)/9f*0.045f;
			tempHolder2 += finalVal3;
			xaxis = minVal + Main.numMatchesStabilitySS[Main.GetCurrentEquippedGunId()] * tempHolder2;
			tempHolder2 = (maxValY-minValY)/Main.maxStabilityMatches;
			tempHolder2 += finalVal4;
			yaxis = minValY + Main.numMatchesStabilitySS[Main.GetCurrentEquippedGunId()] * tempHolder2;
		}
		
		// Tutorials use a small fixed ellipse of 0.15 on both axes.
		if (Main.showWindDistancetutorial || Main.tutorialOn) {
			xaxis = 0.15f;
			yaxis = 0.15f;
		}
		
		Main.currentStabilityXVal = xaxis ;
		Main.currentStabilityYVal = yaxis;
		// Only x and y move: z keeps the value SetCameraPositionsForLevels set this frame, and
		// jerkValue lifts the centre after a shot.
		transform.position = new Vector3 (centerPos.x + xaxis * Mathf.Cos (angleEllipse),jerkValue+ centerPos.y + yaxis * Mathf.Sin (angleEllipse),transform.position.z);  
	}


	/// <summary>
	/// Sets Main.maxStabilityMatches from the highest owned stability upgrade, in the same order as
	/// the scope tables: owning upgrade k selects entry k + 1, and owning none selects entry 0. The
	/// gun is matched with GetCurrentEquippedGunId, while upgrades are looked up with
	/// GetCurrentGunId. Guns outside these five leave the value unchanged.
	/// </summary>
	private void SetStabilityMatches(){
		if (Main.GetCurrentEquippedGunId () == Main.GUN_AP) {
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,2]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesAcepoint[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,1]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesAcepoint[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,0]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesAcepoint[1];
			}else {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesAcepoint[0];		
			}
		} else if (Main.GetCurrentEquippedGunId () == Main.GUN_SSX) {
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,4]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesScott[5];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,3]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesScott[4];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,2]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesScott[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,1]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesScott[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,0]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesScott[1];
			}else {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesScott[0];		
			}
		} else if (Main.GetCurrentEquippedGunId () == Main.GUN_MM) {
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,6]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[7];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,5]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[6];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,4]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[5];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,3]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[4];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,2]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,1]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,0]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[1];
			}else {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[0];		
			}
		} else if (Main.GetCurrentEquippedGunId () == Main.GUN_WM) {
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,8]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[9];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,7]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[8];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,6]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[7];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,5]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[6];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,4]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[5];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,3]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[4];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,2]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,1]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,0]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesWeidmann[1];
			}else {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesMarksman[0];		
			}
		} else if (Main.GetCurrentEquippedGunId () == Main.GUN_T7) {

			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,11]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[12];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,10]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[11];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,9]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[10];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,8]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[9];
			}else 
			if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,7]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[8];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,6]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[7];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,5]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[6];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,4]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[5];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,3]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[4];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,2]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[3];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,1]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[2];
			}else if(Main.GunsOwnedData[Main.GetCurrentGunId(),Main.STABILTY,0]==1) {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[1];
			}else {
				Main.maxStabilityMatches = Main.stabilityMaxMatchesT7[0];		
			}
		}
	}
	
	/// <summary>
	/// Alternative sway that chains five arcs from _fA. The phase sweeps forward or backward at 1.5
	/// rad/s, and when it passes nextVal the camera is placed at the arc's end. The centre then
	/// shifts along x by the old plus new semi-axis, so the next arc starts there, and the next
	/// segment's start and end angles are loaded with the direction reversed. It shares
	/// angleEllipse, xaxis, yaxis and centerPos with RandomScopeEllipsoidMovement and places the
	/// camera at z 0.
	/// </summary>
	private void RandomScopeMultipleEllipsoidMovement() {
		float ratioFOV = 1.5f;
		
		if (increA) {
			angleEllipse += ratioFOV * Time.deltaTime;
		}
		if (decreA) {
			angleEllipse -= ratioFOV * Time.deltaTime;
		}
		
		bool priorityVal = false;
		
		// For example, ending segment 0 moves counter to 1, shifts centerPos.x by 0.05 + 0.1 =
		// 0.15, and sweeps back from 3.14 to -3.14, a full circle in reverse.
		if (increA && (angleEllipse > nextVal)) {
			
			priorityVal = true;
			angleEllipse = nextVal;
			counter ++;
			if (counter >= 5) {
				counter = 0;
			}
			
			float tempHolder = 0;
			if (counter == 0) {
				tempHolder = _fA [4, 4];	
			} else {
				tempHolder = _fA [4, counter - 1];	
			}
			transform.position = new Vector3 (centerPos.x + xaxis * Mathf.Cos (angleEllipse), centerPos.y + yaxis * Mathf.Sin (angleEllipse), 0f); 	
			
			xaxis = _fA [4, counter];
			// The shift direction depends on the sweep and the segment: forward passes move the
			// centre toward +x except into segment 3, and backward passes move it toward −x except
			// into segment 4.
			if (counter == 3) {
				centerPos.x -= (tempHolder) + xaxis;
			} else {
				centerPos.x += (tempHolder) + xaxis;
			}
			
			nextVal = _fA [3, counter];
			angleEllipse = _fA [2, counter];
			yaxis = 0.1f;
			increA = false;
				decreA = true;
		}
		
		if (decreA && (angleEllipse < nextVal)) {
			
			priorityVal = true;
			angleEllipse = nextVal;
			
			counter ++;
			if (counter >= 5) {
				counter = 0;
			}
			
			float tempHolder = 0;
			if (counter == 0) {
				tempHolder = _fA [4, 4];	
			} else {
				tempHolder = _fA [4, counter - 1];	
			}
			transform.position = new Vector3 (centerPos.x + xaxis * Mathf.Cos (angleEllipse), centerPos.y + yaxis * Mathf.Sin (angleEllipse), 0f); 	
			xaxis = _fA [4, counter];
			if (counter == 4) {
				centerPos.x += (tempHolder) + (xaxis);
			} else {
				centerPos.x -= (tempHolder) + (xaxis);
			}
			
			nextVal = _fA [3, counter];
			angleEllipse = _fA [2, counter];
			yaxis = 0.1f;
			increA = true;
			decreA = false;
		}
		
		// On a segment change the end point was already placed above; otherwise the camera follows
		// the ellipse.
		if (priorityVal) {
			
		} else {
			transform.position = new Vector3 (centerPos.x + xaxis * Mathf.Cos (angleEllipse), centerPos.y + yaxis * Mathf.Sin (angleEllipse), 0f);
		}
		
		
	}



	/// <summary>
	/// Enters kill-cam mode: from the next frame, Update runs UpdateCameraBulletStyle3 until
	/// cameraCloseAnim is cleared.
	/// </summary>
	public void SetCameraCloseAnimParameters(){

		forwardDistSpeed = 0f;
		cameraCloseAnim = true;
		originalCamPos = Camera.main.transform.position;
		
		
		// Player-to-opponent distance minus 10; for example, 210 units apart gives 200.
		forwardDistRange = Vector3.Distance(multiplayerScriptRef.GetOpponentPosition(), multiplayerScriptRef.getPlayerTransform().position);  
		forwardDistRange -= 10f;
		
		// PlayerPrefs returns 0 for an absent key, so the sequence runs 1, 2, 3, 0, 1 across
		// kills.
		whichBulletCamToChoose = PlayerPrefs.GetInt("bulletcamindex");
		if(whichBulletCamToChoose >=3) {
			whichBulletCamToChoose = 0;
		} else {
			whichBulletCamToChoose ++;	
		}
		PlayerPrefs.SetInt("bulletcamindex",whichBulletCamToChoose);

	}
	
	
	
	/// <summary>
	/// Returns the screen-space bearing from the screen centre to the opponent, in degrees
	/// clockwise from straight up, using playerObj as a scratch transform placed in pixel
	/// coordinates. With both points at z 0, LookAt leaves the angle in the Euler x, and the four
	/// quadrant cases turn it into the bearing. For example, an opponent straight right gives 90,
	/// straight left gives 270, and up-right at 45 degrees gives 315 − 270 = 45.
	/// </summary>
	public float GetAngleForSpotter(){
		Vector3 objecPosOnScreen = Camera.main.WorldToScreenPoint(multiplayerScriptRef.GetOpponentPosition());
		
		playerObj.transform.position = new Vector3((Screen.width/2), (Screen.height/2), 0f);
		// Flattened onto the screen plane so only the on-screen direction counts.
		objecPosOnScreen.z = 0f; 
		playerObj.transform.LookAt(objecPosOnScreen);
		
		float tempZVal = playerObj.transform.rotation.eulerAngles.x;
		if (objecPosOnScreen.x <= (Screen.width/2)) {
			if (objecPosOnScreen.y <= (Screen.height/2)) {
				return ((90-tempZVal)+180);
			} else {
				return (360-tempZVal+270);
			}
		} else {
			if (objecPosOnScreen.y <= (Screen.height/2)) {
				return (tempZVal+90);
			} else {
				return (tempZVal-270);
			}
		}
	}
	
	
	
	/// <summary>
	/// Yaw in degrees, 0 to 360, from the camera position to the opponent.
	/// </summary>
	public float GetOpponentLookAtAngle(){
		playerObj.transform.position = transform.position;
		playerObj.transform.LookAt(multiplayerScriptRef.GetOpponentPosition());
		return playerObj.transform.rotation.eulerAngles.y;
	}


	/// <summary>
	/// Shrinks the main camera's viewport to a centred scope window chosen by aspect ratio: one
	/// rect below 1.4 (for example 4:3), another below 1.6 (for example 3:2), and a third for wider
	/// screens such as 16:10 and 16:9.
	/// </summary>
	void updateScopeCamViewport(){
		Rect[] rects = new Rect[2];
		rects[1] = new Rect(0f,0f,1f,1f);
		float width = Screen.width;
		float height = Screen.height;
		float aspect = width / height;
		if(aspect < 1.4f) {
			rects[0] = new Rect (0.24f,0.17f,0.51f,0.66f);
		}else if(aspect<1.6f) {
			rects[0] = new Rect (0.3f,0.16f,0.4f,0.7f);
		}else {
			rects[0] = new Rect (0.28f,0.11f,0.43f,0.76f);
		}
		Camera.main.rect = rects [0];
	}

	/// <summary>
	/// Adds the drag deltas to the scope angles. The four lock flags are locals set to false, so
	/// neither axis is limited here.
	/// </summary>
	private void ScopeMovementByHand(){
		bool rotValL = false;
		bool rotValR = false;
		bool rotValT = false;
		bool rotValB = false;

		if (rotValL && rotVal > 0f) {
		} else if (rotValR && rotVal < 0f) {  
		} else {
			camRotY += rotVal;
		}
		 
		if (rotValT && rotValX > 0f) {
		} else if (rotValB && rotValX < 0f) {
		} else {
			camRotX += rotValX;
		}
	}
	
	/// <summary>
	/// Adds the drag deltas in binocular view unless a boundary blocks that direction. A ray 2000
	/// units long from the screen centre is tested against named marker colliders. The Horizontal
	/// ones block positive rotValX and the Vertical ones block negative rotValX, while the Left and
	/// Right ones, picked by the thirtythree or sixtySix flag, block positive and negative rotVal.
	/// </summary>
	private void BinocularMovementByHand(){
		bool leftScreenLock = false;
		bool rightScreenLock = false;
		bool topScreenLock = false;
		bool bottomScreenLock = false;
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2, 0.0f));
		
		foreach (RaycastHit hit in Physics.RaycastAll(ray, 2000f)) {
			if (hit.collider.gameObject.name == "HorizontalDesert") {
				topScreenLock = true;
			} 
			if (hit.collider.gameObject.name == "VerticalDesert") {
				bottomScreenLock = true;
			} 
			
			if (hit.collider.gameObject.name == "VerticalDesertEnemy") {
				bottomScreenLock = true;
			} 
			if (hit.collider.gameObject.name == "HorizontalDesertEnemy") {
				topScreenLock = true;
			} 
			
			if (Main.thirtythreeOn) {
				if (hit.collider.gameObject.name == "LeftDesert33") {
					// When both axes are moving, the matching lock is also raised on Main; this
					// method does not clear it.
					if (rotVal != 0f && rotValX != 0f) {
						Main.leftScreenLock =true;
					}
					leftScreenLock = true;
				}
				if (hit.collider.gameObject.name == "RightDesert33") {
					if (rotVal != 0f && rotValX != 0f) {
						Main.rightScreenLock =true;
					}
					rightScreenLock = true;
				} 
				if (hit.collider.gameObject.name == "LeftDesertEnemy33") {
					if (rotVal != 0f && rotValX != 0f) {
						Main.leftScreenLock =true;
					}
					leftScreenLock = true;
				}
				if (hit.collider.gameObject.name == "RightDesertEnemy33") {
					if (rotVal != 0f && rotValX != 0f) {
						Main.rightScreenLock =true;
					}
					rightScreenLock = true;
				} 
			} else 
				if (Main.sixtySixOn) {
					if (hit.collider.gameObject.name == "LeftDesert66") {
						leftScreenLock = true;
						if (rotVal != 0f && rotValX != 0f) {
							Main.leftScreenLock =true;
						}
					}
					if (hit.collider.gameObject.name == "RightDesert66") {
						if (rotVal != 0f && rotValX != 0f) {
							Main.rightScreenLock =true;
						}
						rightScreenLock = true;
					} 
					
					if (hit.collider.gameObject.name == "LeftDesertEnemy66") {
						if (rotVal != 0f && rotValX != 0f) {
							Main.leftScreenLock =true;
						}
						leftScreenLock = true;
					}
					if (hit.collider.gameObject.name == "RightDesertEnemy66") {
						if (rotVal != 0f && rotValX != 0f) {
							Main.rightScreenLock =true;
						}
						rightScreenLock = true;
					} 
				} else {
					if (hit.collider.gameObject.name == "LeftDesert") {
						if (rotVal != 0f && rotValX != 0f) {
							Main.leftScreenLock =true;
						}
						leftScreenLock = true;
					}
					
					if (hit.collider.gameObject.name == "RightDesert") {
						if (rotVal != 0f && rotValX != 0f) {
							Main.rightScreenLock =true;
						}
						rightScreenLock = true;
					} 
					
					if (hit.collider.gameObject.name == "LeftDesertEnemy") {
						if (rotVal != 0f && rotValX != 0f) {
							Main.leftScreenLock =true;
						}
						leftScreenLock = true;
					}
					
					if (hit.collider.gameObject.name == "RightDesertEnemy") {
						if (rotVal != 0f && rotValX != 0f) {
							Main.rightScreenLock =true;
						}
						rightScreenLock = true;
					} 
				}
		}
		
		// Positive rotVal turns the view left, since yaw is -camRotY, so a left lock stops only
		// further left turns and still allows turning back.
		if (leftScreenLock && rotVal > 0f) {
			
		} else if (rightScreenLock && rotVal < 0f) {
			
		} else {
			
			camRotY += rotVal;
		}
		// Positive rotValX raises the pitch, which tilts a Unity camera downward.
		if (topScreenLock && rotValX > 0f) {
			
		} else if (bottomScreenLock && rotValX < 0f) {
			
		} else {
			
			camRotX += rotValX;
		}
	}
	
	
	/// <summary>
	/// Normal-view turning with horizontal limits per level. If the marker point for the left or
	/// right edge of the play area projects inside the screen width and in front of the camera,
	/// further turning that way is blocked. The server side tests one pair of points and the other
	/// side the mirrored pair. The pitch tests compute screen points but set no flag, so pitch is
	/// not limited here.
	/// </summary>
	private void NormalMovementByHand(){
		bool rotValL = false;
		bool rotValR = false;
		bool rotValT = false;
		bool rotValB = false;
		
		if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
			Vector3 point1 = new Vector3(165f,-3f,140f);
			Vector3 point2 = new Vector3(-156f,4f,140f);
			Vector3 point3 = new Vector3(165f,0f,-140f);
			Vector3 point4 = new Vector3(-156f,0f,-140f);
			Vector3 point5 = new Vector3(0f,70f,140f);
			Vector3 point6 = new Vector3(0f,-15f,40f);
			Vector3 point7 = new Vector3(0f,70f,-140f);
			Vector3 point8 = new Vector3(0f,-15f,-40f);
			
			Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
			Vector3 playerXRef = playerTransform.position;
			
			if (Main.playerServerStatus) {
				Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point2);
				// "In front" is read from the depth in the z of WorldToScreenPoint, which must be
				// positive and, in this test, also below Screen.width.
				if (checkViewPoint1.x > 0f &&
				    checkViewPoint1.x < Screen.width &&
				    checkViewPoint1.z > 0f &&
				    checkViewPoint1.z < Screen.width)
				{
					rotValL = true;
				}
				checkViewPoint1 = Camera.main.WorldToScreenPoint(point1);
				if (checkViewPoint1.x > 0f &&
				    checkViewPoint1.x < Screen.width &&
				    checkViewPoint1.z > 0f &&
				    checkViewPoint1.z < Screen.width)
				{
					rotValR = true;
				}
				checkViewPoint1 = Camera.main.WorldToScreenPoint(point6);
				if (checkViewPoint1.y > 0f &&
				    checkViewPoint1.y < Screen.width
				    )
				{
					
				}
				checkViewPoint1 = Camera.main.WorldToScreenPoint(point5);
				if (checkViewPoint1.y > 0f &&
				    checkViewPoint1.y < Screen.width
				    )
				{
					
					
				}
			} else {
				Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point3);
				if (checkViewPoint1.x > 0f &&
				    checkViewPoint1.x < Screen.width &&
				    checkViewPoint1.z > 0f &&
				    checkViewPoint1.z < Screen.width)
				{
					rotValL = true;
				}
				checkViewPoint1 = Camera.main.WorldToScreenPoint(point4);
				if (checkViewPoint1.x > 0f &&
				    checkViewPoint1.x < Screen.width &&
				    checkViewPoint1.z > 0f &&
				    checkViewPoint1.z < Screen.width)
				{
					rotValR = true;
				}
				checkViewPoint1 = Camera.main.WorldToScreenPoint(point8);
				if (checkViewPoint1.y > 0f &&
				    checkViewPoint1.y < Screen.width
				    )
				{
					
				}
				checkViewPoint1 = Camera.main.WorldToScreenPoint(point7);
				if (checkViewPoint1.y > 0f &&
				    checkViewPoint1.y < Screen.width
				    )
				{
					
					
				}
			}
			// Same blocking rule as BinocularMovementByHand: a lock stops only motion toward its
			// side.
			if (rotValL && rotVal > 0f) {
				
			} else if (rotValR && rotVal < 0f) {
				
			} else {
				
				camRotY += rotVal;
			}
			if (rotValT && rotValX > 0f) {
				
			} else if (rotValB && rotValX < 0f) {
				
			} else {
				
				camRotX += rotValX;
			}
		} else 
			if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
				Vector3 point1 = new Vector3(165f,-3f,140f);
				Vector3 point2 = new Vector3(-156f,4f,140f);
				Vector3 point3 = new Vector3(165f,0f,-140f);
				Vector3 point4 = new Vector3(-156f,0f,-140f);
				Vector3 point5 = new Vector3(0f,70f,140f);
				Vector3 point6 = new Vector3(0f,-15f,40f);
				Vector3 point7 = new Vector3(0f,70f,-140f);
				Vector3 point8 = new Vector3(0f,-15f,-40f);
				
				Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
				Vector3 playerXRef = playerTransform.position;
				
				if (Main.playerServerStatus) {
					Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point2);
					if (checkViewPoint1.x > 0f &&
					    checkViewPoint1.x < Screen.width &&
					    checkViewPoint1.z > 0f &&
					    checkViewPoint1.z < Screen.width)
					{
						rotValL = true;
					}
					checkViewPoint1 = Camera.main.WorldToScreenPoint(point1);
					if (checkViewPoint1.x > 0f &&
					    checkViewPoint1.x < Screen.width &&
					    checkViewPoint1.z > 0f &&
					    checkViewPoint1.z < Screen.width)
					{
						rotValR = true;
					}
					checkViewPoint1 = Camera.main.WorldToScreenPoint(point6);
					if (checkViewPoint1.y > 0f &&
					    checkViewPoint1.y < Screen.width
					    )
					{
						
					}
					checkViewPoint1 = Camera.main.WorldToScreenPoint(point5);
					if (checkViewPoint1.y > 0f &&
					    checkViewPoint1.y < Screen.width
					    )
					{
						
						
					}
				} else {
					Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point3);
					if (checkViewPoint1.x > 0f &&
					    checkViewPoint1.x < Screen.width &&
					    checkViewPoint1.z > 0f &&
					    checkViewPoint1.z < Screen.width)
					{
						rotValL = true;
					}
					checkViewPoint1 = Camera.main.WorldToScreenPoint(point4);
					if (checkViewPoint1.x > 0f &&
					    checkViewPoint1.x < Screen.width &&
					    checkViewPoint1.z > 0f &&
					    checkViewPoint1.z < Screen.width)
					{
						rotValR = true;
					}
					checkViewPoint1 = Camera.main.WorldToScreenPoint(point8);
					if (checkViewPoint1.y > 0f &&
					    checkViewPoint1.y < Screen.width
					    )
					{
						
					}
					checkViewPoint1 = Camera.main.WorldToScreenPoint(point7);
					if (checkViewPoint1.y > 0f &&
					    checkViewPoint1.y < Screen.width
					    )
					{
						
						
					}
				}
				if (rotValL && rotVal > 0f) {
					
				} else if (rotValR && rotVal < 0f) {
					
				} else {
					
					camRotY += rotVal;
				}
				if (rotValT && rotValX > 0f) {
					
				} else if (rotValB && rotValX < 0f) {
					
				} else {
					
					camRotX += rotValX;
				}
			} else 
				if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {

					// Snow uses its own corner points: point2 and point1 on the server side,
					// point4 and point3 on the other.
					Vector3 point1 = new Vector3(152f,98f,97f);
					Vector3 point2 = new Vector3(-151f,98f,97f);
					Vector3 point3 = new Vector3(-151f,98f,-101);
					Vector3 point4 = new Vector3(152f,98f,-101);
					Vector3 point5 = new Vector3(0f,185f,200f);
					Vector3 point6 = new Vector3(0,80f,100f);
					Vector3 point7 = new Vector3(0f,185f,200f);
					Vector3 point8 = new Vector3(0,80f,100f);
					Vector3 point9 = new Vector3(0f,185f,-200f);
					Vector3 point10 = new Vector3(0,80f,-100f);

					
					Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
					Vector3 playerXRef = playerTransform.position;
					
					if (Main.playerServerStatus) {
						Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point2);
						if (checkViewPoint1.x > 0f &&
						    checkViewPoint1.x < Screen.width &&
						    checkViewPoint1.z > 0f &&
						    checkViewPoint1.z < Screen.width)
						{
							rotValL = true;
						}
						checkViewPoint1 = Camera.main.WorldToScreenPoint(point1);
						if (checkViewPoint1.x > 0f &&
						    checkViewPoint1.x < Screen.width &&
						    checkViewPoint1.z > 0f &&
						    checkViewPoint1.z < Screen.width)
						{
							rotValR = true;
						}
						checkViewPoint1 = Camera.main.WorldToScreenPoint(point6);
						if (checkViewPoint1.y > 0f &&
						    checkViewPoint1.y < Screen.width
						    )
						{
							
						}
						checkViewPoint1 = Camera.main.WorldToScreenPoint(point5);
						if (checkViewPoint1.y > 0f &&
						    checkViewPoint1.y < Screen.width
						    )
						{
							
						}
					} else {
						Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point4);
						if (checkViewPoint1.x > 0f &&
						    checkViewPoint1.x < Screen.width &&
						    checkViewPoint1.z > 0f &&
						    checkViewPoint1.z < Screen.width)
						{
							rotValL = true;
						}
						checkViewPoint1 = Camera.main.WorldToScreenPoint(point3);
						if (checkViewPoint1.x > 0f &&
						    checkViewPoint1.x < Screen.width &&
						    checkViewPoint1.z > 0f &&
						    checkViewPoint1.z < Screen.width)
						{
							rotValR = true;
						}
						checkViewPoint1 = Camera.main.WorldToScreenPoint(point10);
						if (checkViewPoint1.y > 0f &&
						    checkViewPoint1.y < Screen.width
						    )
						{
							
						}
						checkViewPoint1 = Camera.main.WorldToScreenPoint(point9);
						if (checkViewPoint1.y > 0f &&
						    checkViewPoint1.y < Screen.width
						    )
						{
							
							
						}
					}
					if (rotValL && rotVal > 0f) {
						
					} else if (rotValR && rotVal < 0f) {
						
					} else {
						
						camRotY += rotVal;
					}
					if (rotValT && rotValX > 0f) {
						
					} else if (rotValB && rotValX < 0f) {
						
					} else {
						
						camRotX += rotValX;
					}
				} else 
					if (mainScriptRef.GetLevelEnvironmentId () == Main.HARBOUR_LEVEL) {
						// Harbour, ruins and downtown share one set of points on each side.
						Vector3 point1 = new Vector3(352f,98f,97f);
						Vector3 point2 = new Vector3(-302f,98f,97f);
						Vector3 point3 = new Vector3(-302f,98f,-101);
						Vector3 point4 = new Vector3(302f,98f,-101);
						Vector3 point5 = new Vector3(0f,120f,150f);
						Vector3 point6 = new Vector3(0f,-85f,150f);
						Vector3 point7 = new Vector3(150f,120f,150f);
						Vector3 point8 = new Vector3(150f,-85f,150f);
						Vector3 point9 = new Vector3(0f,185f,-200f);
						Vector3 point10 = new Vector3(0f,80f,-100f);
						
						Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
						Vector3 playerXRef = playerTransform.position;
						
						if (Main.playerServerStatus) {
							Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point2);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValL = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point1);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValR = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point6);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
								
							}
							if(!rotValT) {
								checkViewPoint1 = Camera.main.WorldToScreenPoint(point8);
								if (checkViewPoint1.y > 0f &&
								    checkViewPoint1.y < Screen.width
								    )
								{
								}	
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point5);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
							}
							
						} else {
							Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point4);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValL = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point3);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValR = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point10);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
								
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point9);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
								
								
							}

						}
						if (rotValL && rotVal > 0f) {
							
						} else if (rotValR && rotVal < 0f) {
							
						} else {
							
							camRotY += rotVal;
						}
						if (rotValT && rotValX > 0f) {
							
						} else if (rotValB && rotValX < 0f) {
							
						} else {
							
							camRotX += rotValX;
						}
					} else if (mainScriptRef.GetLevelEnvironmentId () == Main.HARBOUR_LEVEL) {
						Vector3 point1 = new Vector3(352f,98f,97f);
						Vector3 point2 = new Vector3(-302f,98f,97f);
						Vector3 point3 = new Vector3(-302f,98f,-101);
						Vector3 point4 = new Vector3(302f,98f,-101);
						Vector3 point5 = new Vector3(0f,120f,150f);
						Vector3 point6 = new Vector3(0f,-85f,150f);
						Vector3 point7 = new Vector3(150f,120f,150f);
						Vector3 point8 = new Vector3(150f,-85f,150f);
						Vector3 point9 = new Vector3(0f,185f,-200f);
						Vector3 point10 = new Vector3(0f,80f,-100f);
						
						Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
						Vector3 playerXRef = playerTransform.position;
						
						if (Main.playerServerStatus) {
							Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point2);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValL = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point1);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValR = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point6);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
							}
							if(!rotValT) {
								checkViewPoint1 = Camera.main.WorldToScreenPoint(point8);
								if (checkViewPoint1.y > 0f &&
								    checkViewPoint1.y < Screen.width
								    )
								{
								}
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point5);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{

							}
							
						} else {
							Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point4);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValL = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point3);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValR = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point10);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point9);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
								
							}
							
						}
						if (rotValL && rotVal > 0f) {
							
						} else if (rotValR && rotVal < 0f) {
							
						} else {

							camRotY += rotVal;
						}

						if (rotValT && rotValX > 0f) {

						} else if (rotValB && rotValX < 0f) {
							
						} else {

							camRotX += rotValX;
						} 
					} else if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {

						Vector3 point1 = new Vector3(352f,98f,97f);
						Vector3 point2 = new Vector3(-302f,98f,97f);
						Vector3 point3 = new Vector3(-302f,98f,-101);
						Vector3 point4 = new Vector3(302f,98f,-101);
						Vector3 point5 = new Vector3(0f,120f,150f);
						Vector3 point6 = new Vector3(0f,-85f,150f);
						Vector3 point7 = new Vector3(150f,120f,150f);
						Vector3 point8 = new Vector3(150f,-85f,150f);
						Vector3 point9 = new Vector3(0f,185f,-200f);
						Vector3 point10 = new Vector3(0f,80f,-100f);
						
						Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
						Vector3 playerXRef = playerTransform.position;
						
						if (Main.playerServerStatus) {
							Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point2);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValL = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point1);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValR = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point6);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
							}
							if(!rotValT) {
								checkViewPoint1 = Camera.main.WorldToScreenPoint(point8);
								if (checkViewPoint1.y > 0f &&
								    checkViewPoint1.y < Screen.width
								    )
								{
								}
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point5);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
								
							}
							
						} else {
							Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point4);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValL = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point3);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValR = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point10);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point9);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
								
							}
							
						}
						if (rotValL && rotVal > 0f) {
							
						} else if (rotValR && rotVal < 0f) {
							
						} else {
							
							camRotY += rotVal;
						}
						if (rotValT && rotValX > 0f) {
							
						} else if (rotValB && rotValX < 0f) {
							
						} else {
							
							camRotX += rotValX;
						}
					} else if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
						
						Vector3 point1 = new Vector3(352f,98f,97f);
						Vector3 point2 = new Vector3(-302f,98f,97f);
						Vector3 point3 = new Vector3(-302f,98f,-101);
						Vector3 point4 = new Vector3(302f,98f,-101);
						Vector3 point5 = new Vector3(0f,120f,150f);
						Vector3 point6 = new Vector3(0f,-85f,150f);
						Vector3 point7 = new Vector3(150f,120f,150f);
						Vector3 point8 = new Vector3(150f,-85f,150f);
						Vector3 point9 = new Vector3(0f,185f,-200f);
						Vector3 point10 = new Vector3(0f,80f,-100f);
						
						Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
						Vector3 playerXRef = playerTransform.position;
						
						if (Main.playerServerStatus) {
							Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point2);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValL = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point1);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValR = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point6);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
							}
							if(!rotValT) {
								checkViewPoint1 = Camera.main.WorldToScreenPoint(point8);
								if (checkViewPoint1.y > 0f &&
								    checkViewPoint1.y < Screen.width
								    )
								{
								}
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point5);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
								
							}
							
						} else {
							Vector3 checkViewPoint1 = Camera.main.WorldToScreenPoint(point4);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValL = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point3);
							if (checkViewPoint1.x > 0f &&
							    checkViewPoint1.x < Screen.width &&
							    checkViewPoint1.z > 0f &&
							    checkViewPoint1.z < Screen.width)
							{
								rotValR = true;
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point10);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
							}
							checkViewPoint1 = Camera.main.WorldToScreenPoint(point9);
							if (checkViewPoint1.y > 0f &&
							    checkViewPoint1.y < Screen.width
							    )
							{
								
							}
							
						}
						if (rotValL && rotVal > 0f) {
							
						} else if (rotValR && rotVal < 0f) {
							
						} else {
							
							camRotY += rotVal;
						}
						if (rotValT && rotValX > 0f) {
						} else if (rotValB && rotValX < 0f) {
							
						} else {
							
							camRotX += rotValX;
						}
					}
	}
	
	/// <summary>
	/// Two-finger pinch zoom: fingers moving apart narrow the view and fingers moving together
	/// widen it. For example, fingers 20 pixels closer than last frame with perspectiveZoomSpeed
	/// 0.5 add 10 degrees, kept within 0.5 to 60.
	/// </summary>
	public void PinchZoom() {
		if (Input.touchCount == 2) {
			// Store both touches.
			Touch touchZero = Input.GetTouch (0);
			Touch touchOne = Input.GetTouch (1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			// If the camera is orthographic...
			if (this.GetComponent<Camera>().orthographic) {
				// ... change the orthographic size based on the change in distance between the touches.
				this.GetComponent<Camera>().orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
				
				// Make sure the orthographic size never drops below 0.1.
				this.GetComponent<Camera>().orthographicSize = Mathf.Max(this.GetComponent<Camera>().orthographicSize, 0.1f);
			} else {
				// Otherwise change the field of view based on the change in distance between the touches.
				this.GetComponent<Camera>().fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
				
				// Clamp the field of view to make sure it's between 0.5 and 60.
				this.GetComponent<Camera>().fieldOfView = Mathf.Clamp(this.GetComponent<Camera>().fieldOfView, 0.5f, 60f);
			}
		}
	}


	
	/// <summary>
	/// Repositions the camera immediately instead of waiting for the next Update.
	/// </summary>
	public void SetDoOnceSetCameraPosition(){
		doonceSetCamPosForLevels = false;
		SetCameraPositionsForLevels();
	}

	/// <summary>
	/// Base camera position for the level, recomputed every frame by Update. x is half the player's
	/// x, and y sits above the opponent: 15 with either zoom flag and on snow, otherwise 20, or 30
	/// in the fallback case that covers desert and any unlisted level. z is 100, or 80 on snow
	/// without either flag. For example, player x 10 and opponent y 5 on desert give (5, 35, 100)
	/// before the side step below.
	/// </summary>
	private void SetCameraPositionsForLevels ()
	{
		// Needs the player and opponent positions every frame.
		Transform playerTransform = multiplayerScriptRef.getPlayerTransform();
		camPos = playerTransform.position;
		Vector3 enemyPosition = multiplayerScriptRef.GetOpponentPosition ();
		
		if (mainScriptRef.GetLevelEnvironmentId () == Main.HARBOUR_LEVEL) {
			if(Main.thirtythreeOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else if(Main.sixtySixOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 20f, 100f); 
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {
			if(Main.thirtythreeOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else if(Main.sixtySixOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 80f);
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
			if(Main.thirtythreeOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else if(Main.sixtySixOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 20f, 100f);
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {
			if(Main.thirtythreeOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else if(Main.sixtySixOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 20f, 100f);
			}
		} else if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
			if(Main.thirtythreeOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else if(Main.sixtySixOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 20f, 100f);
			}
		} else {
			if(Main.thirtythreeOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else if(Main.sixtySixOn) {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 15f, 100f); 
			} else {
				transform.position = new Vector3 (camPos.x * 0.5f, enemyPosition.y + 30f, 100f);
			}
		}
		
		// On the server side, z stays positive and jerkValue is zeroed here, before
		// UpdateCameraJerkAfterShoot runs in Update. On the other side, z is mirrored, so the
		// desert example becomes (5, 35, -100), and jerkValue is added only while a hit is shown.
		if (Main.playerServerStatus) {
			jerkValue = 0f;
		} else if (Main.showFireHitStatus) {
			transform.position = new Vector3 (transform.position.x, jerkValue + transform.position.y, -transform.position.z);
		} else {
			transform.position = new Vector3 (transform.position.x, transform.position.y, - transform.position.z);
		}


	}

	 
	/// <summary>
	/// Steps through the breathing sequence: steps 1, 3 and 5 play a fast inhale, steps 2, 4 and 6
	/// a fast exhale, step 7 a slow inhale, and step 8 a slow exhale that ends the sequence. The
	/// gap is 0.5 s up to step 6 and 1 s after it, so the whole sequence takes roughly 5 s.
	/// </summary>
	void playInhaleSound(){
		// The frame that fires a step adds no time, so each gap lasts one frame longer than
		// repeatInhaleTimer.
		if (inhaletimer >= repeatInhaleTimer) {
			inhaletimer=0;
			inhaleState ++;
			if(inhaleState==1 || inhaleState==3  || inhaleState==5){
				inhale_fast.Play();
			}
			if(inhaleState==2 || inhaleState==4 || inhaleState==6 ){
				exhale_fast.Play();
			}
			if(inhaleState ==6){
				repeatInhaleTimer = 1f;
			}
			
			if(inhaleState==7){
				inhale_slow.Play();
			}
			if(inhaleState==8){
				playInhaleSoundStatus = false;
				exhale_slow.Play();
			}
		}
		else {
			inhaletimer += Time.deltaTime;
		}
	}

	/// <summary>
	/// Starts breathing on a hit and drives the post-shot jerk. jerkValue rises at 5 units per
	/// second to 1.5, taking 0.3 s, then falls at 2.5 per second to 0, taking 0.6 s. At 0, the hit
	/// flag on Main and the script's jerk flag are cleared.
	/// </summary>
	private void UpdateCameraJerkAfterShoot ()
	{
		// Only the first statement depends on health, so a dead player gets no breathing, but the
		// timer, step and interval are still reset.
		if (Main.showFireHitStatus && playInhaleSoundStatus == false) {
			if(Main.playerHealth > 0)
				playInhaleSoundStatus = true;
			inhaletimer=0;
			inhaleState=0;
			repeatInhaleTimer = 0.5f;
		}
		if (playInhaleSoundStatus)
			playInhaleSound();
		if (multiplayerScriptRef.GetCameraGunJerkAfterShoot () || Main.showFireHitStatus) {
			jerkValueTime = Time.deltaTime;
			jerkValueTimeCounter += Time.deltaTime;
			float tempExitSpeed = 5f;
			float tempExitSpeedDec = 2.5f;

			if (jerkValueIncre) {
				jerkValue += (Time.deltaTime * tempExitSpeed);
				
				if (jerkValue > 1.5f) {
					jerkValueIncre = false;
					jerkValue = 1.5f;
					jerkValueDecre = true;
				}
			}
			
			if (jerkValueDecre) {
				jerkValue -= (Time.deltaTime * tempExitSpeedDec);
				if (jerkValue < 0f) {
					Main.showFireHitStatus = false;
					jerkValueDecre = false;
					jerkValueIncre = true;
					jerkValue = 0f;
					multiplayerScriptRef.SetCameraJerkAfterShoot (false);
					jerkValueTimeCounter = 0f;
				}
			}
		}
	}


	/// <summary>
	/// Death view, run every frame while Main's camera-on-player flag is set. After a one-time
	/// setup, the camera sits 8 units behind the player for 3 s, then cuts to the opponent and
	/// dollies in from 300 units toward 10 while the FOV eases toward 60.
	/// </summary>
	private void UpdateCameraOnPlayer(){
		
		
		// One-time setup: stops breathing and the enemy trail, plays the body-hit sound at the
		// camera's position, starts the death animation and blood, and switches the view id to
		// binocular.
		if(triggerPlayerAnim) {
			 
			multiplayerScriptRef.HideAllShadows();
			playInhaleSoundStatus = false;
			multiplayerScriptRef.bulletTrailEnemy.SetActive(false);
			multiplayerScriptRef.sound_bodyhit.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
			multiplayerScriptRef.sound_bodyhit.Play();
			triggerPlayerAnim = false;
			multiplayerScriptRef.PlayPlayerDeathAnimation();
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
			changeFocusOnOppTimer = 0f;
			changeFocusOnOppZoom = 300f;
			multiplayerScriptRef.GetComponent<MultiplayerScript>().playBloodFX();
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
		}
		cameraOnPlayerCounter += Time.deltaTime;

		// changeFocusOnOppTimer stops growing once the cut happens, so the view stays on the
		// opponent.
		if(changeFocusOnOppTimer>=3f) {

			// The opponent health effect fires once per death, guarded by playerDead.
			if(multiplayerScriptRef.playerDead) {
				multiplayerScriptRef.playerDead = false;
				Main.showOpponentHealthDeductionEffect = true;
				Main.showOpponentHealthDeductionEffectCounter = 0f;
			}
			

			transform.position = multiplayerScriptRef.getOpponentTransform().localPosition;
			// transform.forward here is the facing from before this frame's rotation is set; once
			// the rotation stays the same, the offset is steady.
			transform.position += transform.forward * -changeFocusOnOppZoom;
			transform.position = new Vector3(transform.position.x, transform.position.y+1.5f, transform.position.z);
			
			if (Main.playerServerStatus) {
				transform.rotation = Quaternion.Euler (new Vector3 (10f, 20f, 0f));
			} else {
				transform.rotation = Quaternion.Euler (new Vector3 (10f, 200f, 0f));
			}
			// The FOV eases slowly, at a rate of 0.405 of the gap per second.
			GetComponent<Camera>().fieldOfView += (60f - GetComponent<Camera>().fieldOfView) * (0.9f) * Time.deltaTime * 0.45f; 
			// Exponential dolly: the gap to 10 shrinks at 3.6 per second, so starting from 300 the
			// distance is about 18 after 1 s.
			changeFocusOnOppZoom += (10f - changeFocusOnOppZoom) * (0.9f) * Time.deltaTime * 4f;
			
		} else {

			transform.position = multiplayerScriptRef.getPlayerTransform().localPosition;
			transform.position += transform.forward * -8f;
			transform.position = new Vector3(transform.position.x, transform.position.y+1.5f, transform.position.z);

			float zVal = 0f;
			if(Main.StanceOwned[Main.STANCE_PRONE]==1) {
				zVal = 0f;
			} else if(Main.StanceOwned[Main.STANCE_CROUCH]==1) {
				zVal = 0f;
			}
			// The server side faces yaw 200 on the player and 20 on the opponent; the other side
			// uses the reverse, matching their opposite ends.
			if (Main.playerServerStatus) {
				transform.rotation = Quaternion.Euler (new Vector3 (-1f+zVal, 200f, 0f));
				
			} else {
				transform.rotation = Quaternion.Euler (new Vector3 (-1f+zVal, 20f, 0f));
			
			}
			GetComponent<Camera>().fieldOfView += (60f - GetComponent<Camera>().fieldOfView) * (0.9f) * Time.deltaTime * 0.45f;
			changeFocusOnOppTimer += Time.deltaTime;
		}
		

		
		
		
		
	}

	/// <summary>
	/// Kill-cam style that chases the bullet from the camera. Each frame the bullet is placed
	/// bulletfxtransitiontime units from the camera toward the hit point, and the camera is then
	/// placed beside and behind it, so both move forward while the travel distance and speed ramp
	/// up. In the first 0.7 s the view narrows and time slows toward 0.4, and after 1.1 s time
	/// speeds back up and the FOV widens to 30. On impact the hit effects fire, and 3 s after the
	/// start the camera backs away.
	/// </summary>
	private void UpdateCameraBulletStyle(){
		if (doOnceForwardCalcForCloseCam) {
			killCamBulletAngle =0f;
			effectTimer = 0f;
			multiplayerScriptRef.HideAllShadows();
			playInhaleSoundStatus = false;
			multiplayerScriptRef.bulletTrail.SetActive(false);
			multiplayerScriptRef.setEnemyAnimSpeed (0.1f);
			doOnceForwardCalcForCloseCam = false;
			bulletfov = 100f;
			dooncebloodanim = true;
			bulletfxtransitiontime = 0f;
			bulletObj.SetActive(true);
			enemyanimtime = 0f;
			enemyanimspeed = 0.2f;
			bullettravelspeedfactor = 6f;
			zCamVal = 0f;
			yCamVal = 0f;
			gobackafterkill = false;
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
		}
		// The FOV is set directly each frame, without easing.
		GetComponent<Camera>().fieldOfView = bulletfov;
		// MoveTowards starts from the camera, not from the bullet's previous position, so the gap
		// between them equals bulletfxtransitiontime, capped at the remaining distance.
		bulletObj.transform.position = Vector3.MoveTowards(transform.position, multiplayerScriptRef.bulletHitPoint, bulletfxtransitiontime);
		bulletfxtransitiontime += Time.deltaTime * bullettravelspeedfactor;
		float tempDistbul = Vector3.Distance(multiplayerScriptRef.bulletHitPoint, bulletObj.transform.position);
		float tempDist = Vector3.Distance(bulletObj.transform.position, multiplayerScriptRef.bulletHitPoint);
		if(Main.playerServerStatus) {
			transform.position = new Vector3(bulletObj.transform.position.x-rightchangeVal,bulletObj.transform.position.y+yCamVal, bulletObj.transform.position.z-0.5f-zCamVal);
		} else {
			transform.position = new Vector3(bulletObj.transform.position.x+rightchangeVal,bulletObj.transform.position.y+yCamVal, bulletObj.transform.position.z+0.5f+zCamVal);
		}
		
		Vector3 bulletPosition = bulletObj.transform.position;
		transform.LookAt(bulletPosition);
		// Within 1.5 units of impact, the camera drifts back along z by up to 2 units.
		if((tempDist <=1.5f ) && !gobackafterkill){
			if(zCamVal >=2f) {
				zCamVal = 2f;
			} else {
				zCamVal +=Time.deltaTime;
			}
		}
		
		
		// Spins the model's first child about its forward axis while keeping its x rotation.
		bulletObj.transform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3(bulletObj.transform.GetChild (0).transform.localRotation.eulerAngles.x, 0f, killCamBulletAngle));
		killCamBulletAngle += (Time.deltaTime*550);
		
		
		// Pull-back phase: the method returns early, so the impact check, animation speed, slow
		// motion and travel updates below no longer run.
		if (gobackafterkill &&effectTimer >= 3f) {
			if(zCamVal >=4f) {
				zCamVal = 4f;
			} else {
				zCamVal +=Time.deltaTime;
			}
			if(yCamVal>=1.5f) {
				yCamVal = 1.5f;
			}else {
				yCamVal +=Time.deltaTime;
			}
			if(bulletfov >=35f) {
					bulletfov = 35f;
			} else {
				bulletfov +=Time.deltaTime*10;
			}
			return;
		} else {
			// Impact within 0.1 units fires the hit effects once, guarded by dooncebloodanim, and
			// starts the pull-back.
			if (tempDist <= 0.1f) {
				
				if (dooncebloodanim) {
					gobackafterkill = true;
					bulletObj.SetActive(false);
					dooncebloodanim = false;
					multiplayerScriptRef.GetComponent<MultiplayerScript>().playHeadShotVO();
					multiplayerScriptRef.GetComponent<MultiplayerScript>().playBloodFX();
					multiplayerScriptRef.GetComponent<MultiplayerScript>().PlayDeathAnimation(2);
					multiplayerScriptRef.GetComponent<MultiplayerScript>().setRagDoll(true);
					if(multiplayerScriptRef.opponentDead) {
						multiplayerScriptRef.opponentDead = false;
						Main.showOpponentHealthDeductionEffect = true;
						Main.showOpponentHealthDeductionEffectCounter = 0f;
					}
				}
			}
		}
		
		
		// After impact, the enemy animation runs at normal speed.
		if (!dooncebloodanim) {
			
			enemyanimtime += Time.deltaTime;
			enemyanimspeed += (1f - enemyanimspeed) * (0.9f) * Time.deltaTime;
			
			multiplayerScriptRef.GetComponent<MultiplayerScript>().setEnemyAnimSpeed(1f);
		}
		effectTimer += Time.deltaTime;
		if (effectTimer >= 0f && effectTimer <= 0.7f) {

			// In the first 0.7 s the sideways offset is held at 0.5; starting from 10, it snaps to
			// 0.5 on the first frame because the check clamps anything at or above 0.5.
			if(rightchangeVal >=0.5f) {
				rightchangeVal = 0.5f;
			} else {
				rightchangeVal += Time.deltaTime * 5;
			}

			// timeScale falls by one deltaTime per frame, down to a floor of 0.4. effectTimer uses
			// scaled time, so the phases stretch while time is slowed.
			if(Time.timeScale <=0.4f) {
					Time.timeScale = 0.4f;
			} else {
				Time.timeScale -=Time.deltaTime;
			}
			if(bulletfov <=10f) {
				bulletfov = 10f;
			} else {
				bulletfov -=Time.deltaTime* 200;
			}

			bullettravelspeedfactor = 6f;
		}
		// After 1.1 s, the sideways offset shrinks toward 0 at 1 unit per second, time returns to
		// normal and the FOV widens to 30.
		if (effectTimer > 1.1f) {
			if(rightchangeVal <=0f) {
				rightchangeVal = 0f;
			} else {
				rightchangeVal -= Time.deltaTime * 1;
			}
			if(Time.timeScale >=1f) {
				Time.timeScale = 1f;
			} else {
				Time.timeScale +=Time.deltaTime*100;
			}
			if(bulletfov >=30f) {
				bulletfov = 30f;
			} else {
				bulletfov +=Time.deltaTime* 100;
			}
		}

		// Within 10 units of the hit point, the camera rises by up to 0.3.
		if(tempDistbul<=10f) {
			if(yCamVal >=0.3f) {
				yCamVal = 0.3f;
			} else {
				yCamVal +=Time.deltaTime;
			}
		}
		
		// Travel speed ramps by 200 per second up to 75, but the 0.7 s phase keeps resetting it to
		// 6 until that phase ends.
		if (bullettravelspeedfactor >=75f) {
			bullettravelspeedfactor =75f;
		} else {
			bullettravelspeedfactor +=Time.deltaTime*200;
		}
		
		bulletObj.transform.LookAt(multiplayerScriptRef.bulletHitPoint);
	}
	/// <summary>
	/// Kill-cam style run by Update. The bullet starts 10 units off the hit point along z (on the
	/// -z side for the server) and 1 unit above it, and moves in at 7 units per second of scaled
	/// time, reaching impact in about 1.4 s. The camera keeps the opponent's z, sits 10 units to
	/// the side and turns to follow the bullet. The FOV narrows from 20 toward 1.6, time slows
	/// between 0.6 and 0.9 s and recovers after 1.2 s, and 3 s after impact the camera backs off.
	/// </summary>
	private void UpdateCameraBulletStyle3(){
		if (doOnceForwardCalcForCloseCam) {
			killCamBulletAngle =0f;
			effectTimer = 0f;
			multiplayerScriptRef.HideAllShadows();
			playInhaleSoundStatus = false;
			multiplayerScriptRef.bulletTrail.SetActive(false);
			multiplayerScriptRef.setEnemyAnimSpeed (0.1f);
			doOnceForwardCalcForCloseCam = false;
			bulletfov = 20f;
			dooncebloodanim = true;
			bulletfxtransitiontime = 0f;
			bulletObj.SetActive(true);
			enemyanimtime = 0f;
			enemyanimspeed = 0.2f;
			bullettravelspeedfactor = 6f;
			zCamVal = 0f;
			yCamVal = 0f;
			gobackafterkill = false;
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
			// Both branches take the opponent's z unchanged, so the camera stays level with the
			// target along z.
			if(Main.playerServerStatus) {
				zposbulletcam2 = multiplayerScriptRef.GetOpponentPosition().z;
			} else {
				zposbulletcam2 = multiplayerScriptRef.GetOpponentPosition().z;
			}
			// The camera starts 0.2 below the bullet and 10 to the side.
			yCamVal =-0.2f;
			rightchangeVal =10f;
		}
		GetComponent<Camera>().fieldOfView = bulletfov;
		if(Main.playerServerStatus) {
			bulletObj.transform.position = Vector3.MoveTowards(new Vector3(multiplayerScriptRef.bulletHitPoint.x,multiplayerScriptRef.bulletHitPoint.y+1f,multiplayerScriptRef.bulletHitPoint.z-10f), multiplayerScriptRef.bulletHitPoint, bulletfxtransitiontime);
		} else {
			bulletObj.transform.position = Vector3.MoveTowards(new Vector3(multiplayerScriptRef.bulletHitPoint.x,multiplayerScriptRef.bulletHitPoint.y+1f,multiplayerScriptRef.bulletHitPoint.z+10f), multiplayerScriptRef.bulletHitPoint, bulletfxtransitiontime);
		}
		bulletfxtransitiontime += Time.deltaTime * 7f;
		float tempDist = Vector3.Distance(multiplayerScriptRef.bulletHitPoint, bulletObj.transform.position);
		if(Main.playerServerStatus) {
			transform.position = new Vector3(bulletObj.transform.position.x-rightchangeVal,bulletObj.transform.position.y+yCamVal, zposbulletcam2-zCamVal);
		} else {
			transform.position = new Vector3(bulletObj.transform.position.x+rightchangeVal,bulletObj.transform.position.y+yCamVal, zposbulletcam2+zCamVal);
		}
		
		Vector3 bulletPosition = bulletObj.transform.position;
		transform.LookAt(bulletPosition);
		float tempDistbul = Vector3.Distance(bulletObj.transform.position, multiplayerScriptRef.bulletHitPoint);
		bulletObj.transform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, killCamBulletAngle));
		killCamBulletAngle += (Time.deltaTime*550);
		
		
		
		
		// Pull-back after impact once 3 s have passed: the z offset grows to 10, the height to 1.5
		// and the FOV to 15. The method returns before the timer advances, so effectTimer stays
		// fixed from then on.
		if (gobackafterkill && effectTimer >= 3f) {
			if(zCamVal >=10f) {
				zCamVal = 10f;
			} else {
				zCamVal +=Time.deltaTime;
			}
			if(yCamVal>=1.5f) {
				yCamVal = 1.5f;
			}else {
				yCamVal +=Time.deltaTime;
			}
			if(bulletfov >=15f) {
				bulletfov = 15f;
			} else {
				bulletfov +=Time.deltaTime*10;
			}
			return;
		} else {
			// Impact within 0.1 units triggers the headshot voice, blood, death animation and
			// ragdoll once.
			if (tempDistbul <= 0.1f) {
				
				if (dooncebloodanim) {
					gobackafterkill = true;
					bulletObj.SetActive(false);
					dooncebloodanim = false;
					multiplayerScriptRef.GetComponent<MultiplayerScript>().playHeadShotVO();
					multiplayerScriptRef.GetComponent<MultiplayerScript>().playBloodFX();
					multiplayerScriptRef.GetComponent<MultiplayerScript>().PlayDeathAnimation(2);
					multiplayerScriptRef.GetComponent<MultiplayerScript>().setRagDoll(true);
					if(multiplayerScriptRef.opponentDead) {
						multiplayerScriptRef.opponentDead = false;
						Main.showOpponentHealthDeductionEffect = true;
						Main.showOpponentHealthDeductionEffectCounter = 0f;
					}
				}
			}
		}
		
		
		if (!dooncebloodanim) {
			
			enemyanimtime += Time.deltaTime;
			enemyanimspeed += (1f - enemyanimspeed) * (0.9f) * Time.deltaTime;
			
			multiplayerScriptRef.GetComponent<MultiplayerScript>().setEnemyAnimSpeed(1f);
		}
		effectTimer += Time.deltaTime;
		// Starting from 20, the FOV reaches 1.6 after about 0.37 s at 50 degrees per second and
		// holds there until 0.9 s.
		if (effectTimer <= 0.9f) {
			if(bulletfov <=1.6f) {
				bulletfov = 1.6f;
			} else {
				bulletfov -=Time.deltaTime* 50;
			}
		}
		// Slow motion happens only between 0.6 and 0.9 s, with timeScale falling by one deltaTime
		// per frame down to a floor of 0.4.
		if (effectTimer >= 0.6f && effectTimer <= 0.9f) {
			
			if(Time.timeScale <=0.4f) {
				Time.timeScale = 0.4f;
			} else {
				Time.timeScale -=Time.deltaTime;
			}
			
		}
		// Recovery after 1.2 s: timeScale rises by one deltaTime per frame up to 1, and the FOV
		// widens toward 8.
		if (effectTimer > 1.2f) {
			if(Time.timeScale >=1f) {
				Time.timeScale = 1f;
			} else {
				Time.timeScale +=Time.deltaTime*1;
			}
			if(bulletfov >=8f) {
				bulletfov = 8f;
			} else {
				bulletfov +=Time.deltaTime* 10;
			}
		}
		bulletObj.transform.LookAt(multiplayerScriptRef.bulletHitPoint);
	}
	/// <summary>
	/// Kill-cam variant: the bullet starts 15 units off the opponent's z and 1 unit above the hit
	/// point, and moves in at 5 units per second. The camera holds a z 10 units off the opponent, 1
	/// unit to the side and 0.2 up. The FOV narrows from 60 toward 7 by 0.9 s and toward 4 after 1
	/// s, with a brief slow-motion window between 0.8 and 0.9 s.
	/// </summary>
	private void UpdateCameraBulletStyle2(){
		if (doOnceForwardCalcForCloseCam) {
			killCamBulletAngle =0f;
			effectTimer = 0f;
			multiplayerScriptRef.HideAllShadows();
			playInhaleSoundStatus = false;
			multiplayerScriptRef.bulletTrail.SetActive(false);
			multiplayerScriptRef.setEnemyAnimSpeed (0.1f);
			doOnceForwardCalcForCloseCam = false;
			bulletfov = 60f;
			dooncebloodanim = true;
			bulletfxtransitiontime = 0f;
			bulletObj.SetActive(true);
			enemyanimtime = 0f;
			enemyanimspeed = 0.2f;
			bullettravelspeedfactor = 6f;
			zCamVal = 0f;
			yCamVal = 0f;
			gobackafterkill = false;
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
			if(Main.playerServerStatus) {
				zposbulletcam2 = multiplayerScriptRef.GetOpponentPosition().z-10f;
			} else {
				zposbulletcam2 = multiplayerScriptRef.GetOpponentPosition().z+10f;
			}
			yCamVal =0.2f;
			rightchangeVal =1f;
		}
		GetComponent<Camera>().fieldOfView = bulletfov;
		if(Main.playerServerStatus) {
			bulletObj.transform.position = Vector3.MoveTowards(new Vector3(multiplayerScriptRef.bulletHitPoint.x,multiplayerScriptRef.bulletHitPoint.y+1f,multiplayerScriptRef.GetOpponentPosition().z-15f), multiplayerScriptRef.bulletHitPoint, bulletfxtransitiontime);
		} else {
			bulletObj.transform.position = Vector3.MoveTowards(new Vector3(multiplayerScriptRef.bulletHitPoint.x,multiplayerScriptRef.bulletHitPoint.y+1f,multiplayerScriptRef.GetOpponentPosition().z+15f), multiplayerScriptRef.bulletHitPoint, bulletfxtransitiontime);
		}
		bulletfxtransitiontime += Time.deltaTime * 5f;
		float tempDist = Vector3.Distance(multiplayerScriptRef.bulletHitPoint, bulletObj.transform.position);
		if(Main.playerServerStatus) {
			transform.position = new Vector3(bulletObj.transform.position.x-rightchangeVal,bulletObj.transform.position.y+yCamVal, zposbulletcam2-zCamVal);
		} else {
			transform.position = new Vector3(bulletObj.transform.position.x+rightchangeVal,bulletObj.transform.position.y+yCamVal, zposbulletcam2+zCamVal);
		}
		
		
		Vector3 bulletPosition = bulletObj.transform.position;
		transform.LookAt(bulletPosition);
		float tempDistbul = Vector3.Distance(bulletObj.transform.position, multiplayerScriptRef.bulletHitPoint);
		bulletObj.transform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, killCamBulletAngle));
		killCamBulletAngle += (Time.deltaTime*550);
		
		
		
		
		if (gobackafterkill && effectTimer >= 3f) {
			if(zCamVal >=5f) {
				zCamVal = 5f;
			} else {
				zCamVal +=Time.deltaTime;
			}
			if(yCamVal>=1.5f) {
				yCamVal = 1.5f;
			}else {
				yCamVal +=Time.deltaTime;
			}
			if(bulletfov >=45f) {
				bulletfov = 45f;
			} else {
				bulletfov +=Time.deltaTime*10;
			}
			return;
		} else {
			if (tempDistbul <= 0.1f) {
				
				if (dooncebloodanim) {
					gobackafterkill = true;
					bulletObj.SetActive(false);
					dooncebloodanim = false;
					multiplayerScriptRef.GetComponent<MultiplayerScript>().playHeadShotVO();
					multiplayerScriptRef.GetComponent<MultiplayerScript>().playBloodFX();
					multiplayerScriptRef.GetComponent<MultiplayerScript>().PlayDeathAnimation(2);
					multiplayerScriptRef.GetComponent<MultiplayerScript>().setRagDoll(true);
					if(multiplayerScriptRef.opponentDead) {
						multiplayerScriptRef.opponentDead = false;
						Main.showOpponentHealthDeductionEffect = true;
						Main.showOpponentHealthDeductionEffectCounter = 0f;
					}
				}
			}
		}
		
		
		if (!dooncebloodanim) {
			
			enemyanimtime += Time.deltaTime;
			enemyanimspeed += (1f - enemyanimspeed) * (0.9f) * Time.deltaTime;
			
			multiplayerScriptRef.GetComponent<MultiplayerScript>().setEnemyAnimSpeed(1f);
		}
		effectTimer += Time.deltaTime;
		if (effectTimer <= 0.9f) {
			if(bulletfov <=7f) {
				bulletfov = 7f;
			} else {
				bulletfov -=Time.deltaTime* 50;
			}
		}
		if (effectTimer >= 0.8f && effectTimer <= 0.9f) {
			
			if(Time.timeScale <=0.4f) {
				Time.timeScale = 0.4f;
			} else {
				float tempTime = Time.timeScale;
				tempTime -= Time.deltaTime*50;
				// The decrease is applied only if the result stays at or above 0.4; otherwise
				// timeScale is left unchanged that frame.
				if(tempTime>=0.4f) {
					Time.timeScale = tempTime;
				}
			}
			bullettravelspeedfactor = 60f;
		}
		if (effectTimer > 1f) {
			if(Time.timeScale >=1f) {
				Time.timeScale = 1f;
			} else {
				float tempTime = Time.timeScale;
				tempTime += Time.deltaTime*100;
				// The increase is applied only if the result lands between 0.4 and 1.
				if(tempTime>=0.4f && tempTime<=1f) {
					Time.timeScale = tempTime;
				}
			}
			if(bulletfov <=4f) {
				bulletfov = 4f;
			} else {
				bulletfov -=Time.deltaTime* 50;
			}
		}
		bulletObj.transform.LookAt(multiplayerScriptRef.bulletHitPoint);
	}

	
	/// <summary>
	/// Kill-cam variant where the camera follows the bullet, offset 10 on x and z and 2 up. The
	/// bullet moves from the camera toward the hit point, fast (60) while 5 or more units away and
	/// slow (6) inside that range, and impact at 0.3 units fires the hit effects once.
	/// </summary>
	private void UpdateCameraCloseAnim() { 
		if (doOnceForwardCalcForCloseCam) { 
			multiplayerScriptRef.HideAllShadows();
			playInhaleSoundStatus = false;
			multiplayerScriptRef.bulletTrail.SetActive(false);
			multiplayerScriptRef.setEnemyAnimSpeed (0.1f);
			doOnceForwardCalcForCloseCam = false;
			bulletfov = 60f;
			dooncebloodanim = true;
			bulletfxtransitiontime = 0f;
			bulletObj.SetActive(true);
			enemyanimtime = 0f;
			enemyanimspeed = 0.2f;
			bullettravelspeedfactor = 100f;
			multiplayerScriptRef.SetCurrentViewId(multiplayerScriptRef.BINOCULOR_VIEW);
		}
		
		
		// The camera FOV eases toward bulletfov at 0.81 of the gap per second.
		GetComponent<Camera>().fieldOfView += (bulletfov - GetComponent<Camera>().fieldOfView) * (0.9f) * Time.deltaTime * 0.9f;
		
		
		
		// enemyanimtime grows only after impact, so the FOV target narrows toward 10 until 3 s
		// after impact and then widens toward 55.
		if (enemyanimtime >= 3f) {
			if(bulletfov >=55f) {
				bulletfov = 55f;
			} else {
				bulletfov +=Time.deltaTime* 100;
			}
		} else {
			if(bulletfov <=10f) {
				bulletfov = 10f;
			} else {
				bulletfov -=Time.deltaTime* 200;
			}
		}
		bulletObj.transform.position = Vector3.MoveTowards(transform.position, multiplayerScriptRef.bulletHitPoint, bulletfxtransitiontime);
		
		bulletfxtransitiontime += Time.deltaTime * bullettravelspeedfactor;
		
		bulletObj.transform.LookAt(multiplayerScriptRef.bulletHitPoint);
		
		float tempDist = Vector3.Distance(multiplayerScriptRef.bulletHitPoint, bulletObj.transform.position);
		// The travel speed switches by distance each frame.
		if (tempDist >= 5f) {
			
			bullettravelspeedfactor = 60f;
		} else {
			bullettravelspeedfactor = 6f;
			
		}
		
		
		// The x and z offset signs are mirrored between the server side and the other side.
		if(Main.playerServerStatus) {
			transform.position = new Vector3(bulletObj.transform.position.x-10f,bulletObj.transform.position.y+2f, bulletObj.transform.position.z-10f);
		} else {
			transform.position = new Vector3(bulletObj.transform.position.x+10f,bulletObj.transform.position.y+2f, bulletObj.transform.position.z+10f);
		}
		
		Vector3 bulletPosition = bulletObj.transform.position;
		transform.LookAt(bulletPosition);
		
		
		bulletObj.transform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3(0f, 0f, killCamBulletAngle));
		killCamBulletAngle += (Time.deltaTime*550);
		float tempDist2 = Vector3.Distance(bulletObj.transform.position, multiplayerScriptRef.bulletHitPoint);
		// The impact radius here is 0.3, wider than the 0.1 used by the other styles.
		if (tempDist2 <= 0.3f) {
			if (dooncebloodanim) {
				
				bulletObj.SetActive(false);
				dooncebloodanim = false;
				multiplayerScriptRef.GetComponent<MultiplayerScript>().playHeadShotVO();
				multiplayerScriptRef.GetComponent<MultiplayerScript>().playBloodFX();
				multiplayerScriptRef.GetComponent<MultiplayerScript>().PlayDeathAnimation(2);
				multiplayerScriptRef.GetComponent<MultiplayerScript>().setRagDoll(true);
				if(multiplayerScriptRef.opponentDead) {
					multiplayerScriptRef.opponentDead = false;
					Main.showOpponentHealthDeductionEffect = true;
					Main.showOpponentHealthDeductionEffectCounter = 0f;
				}
				
			}
		}
		
		if (!dooncebloodanim) {
			
			enemyanimtime += Time.deltaTime;
			enemyanimspeed += (1f - enemyanimspeed) * (0.9f) * Time.deltaTime;
			
			multiplayerScriptRef.GetComponent<MultiplayerScript>().setEnemyAnimSpeed(1f);
		}
	}
	
	/// <summary>
	/// Applies per-level fog, background colour and ambient settings to the global RenderSettings,
	/// which keep these values until changed; when Main.oldLevelOn is false, the _New table is used
	/// instead. Thermal view then overrides whether fog is on.
	/// </summary>
	public void SetRenderNFogSettingsForLevels() { 
		if(!Main.oldLevelOn)
		{
			SetRenderNFogSettingsForLevels_New();
			return;
		}
		
		if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
			RenderSettings.fog = true;
			
			RenderSettings.fogMode = FogMode.Linear;
			
			// Colours are written as 0 to 255 channel values divided by 255.
			RenderSettings.fogColor = new Color (131f / 255f, 124f / 255f, 109f / 255f, 5f / 255f);
			Camera.main.backgroundColor = new Color (131f / 255f, 124f / 255f, 109f / 255f, 5f / 255f);
			RenderSettings.fogStartDistance = 120f;
			RenderSettings.fogEndDistance = 200f;
			RenderSettings.fogDensity = 0.01f;
			RenderSettings.ambientIntensity = 0.5f;

		} else
			if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
				RenderSettings.fog = true;
				
				RenderSettings.fogMode = FogMode.Linear;
				
				RenderSettings.fogColor = new Color (111f / 255f, 116f / 255f, 146f / 255f, 255f / 255f);
				Camera.main.backgroundColor = new Color (111f / 255f, 116f / 255f, 146f / 255f, 255f / 255f);
				RenderSettings.fogStartDistance = 0f;
				RenderSettings.fogEndDistance = 1000f;
				RenderSettings.fogDensity = 0.004334f;
				RenderSettings.ambientIntensity = 0.6f;
				
			} else 
				if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {
					RenderSettings.fog = true;
					
					RenderSettings.fogMode = FogMode.Linear;
					
					RenderSettings.fogColor = new Color (186f / 255f, 186f / 255f, 186f / 255f, 255f / 255f);
					Camera.main.backgroundColor = new Color (186f / 255f, 186f / 255f, 186f / 255f, 255f / 255f);
					RenderSettings.fogStartDistance = 0f;
					RenderSettings.fogEndDistance = 300f;
					RenderSettings.fogDensity = 0.02f;
					RenderSettings.ambientIntensity = 0.6f;
				}
				else 
					if (mainScriptRef.GetLevelEnvironmentId () == Main.HARBOUR_LEVEL) {
						RenderSettings.fog = true;
						RenderSettings.fogColor = new Color (174f / 255f, 218f / 255f, 223f / 255f, 5f / 255f);
						// Exponential fog uses only fogDensity; the start and end distances apply
						// only to linear fog.
						RenderSettings.fogMode = FogMode.Exponential;
						Camera.main.backgroundColor = new Color (174f / 255f, 218f / 255f, 223f / 255f, 5f / 255f);
						RenderSettings.fogStartDistance = 300f;
						RenderSettings.fogEndDistance = 600f;
						RenderSettings.fogDensity = 0.0005f;
					} else 
						if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {
							RenderSettings.fog = true;
							
							RenderSettings.fogMode = FogMode.Linear;
							
							RenderSettings.fogColor = new Color (96f / 255f, 88f / 255f, 84f / 255f, 5f / 255f);
							Camera.main.backgroundColor = new Color (96f / 255f, 88f / 255f, 84f / 255f, 5f / 255f);
							RenderSettings.fogStartDistance = 0f;
							RenderSettings.fogEndDistance = 475f;
							RenderSettings.fogDensity = 0.02f;
							// This level also sets the ambient light colour to its fog colour.
							RenderSettings.ambientLight = new Color (96f / 255f, 88f / 255f, 84f / 255f, 5f / 255f);
							RenderSettings.ambientIntensity = 1f;
						} else
							if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
								RenderSettings.fog = true;
								
								RenderSettings.fogMode = FogMode.Linear;
								
								RenderSettings.fogColor = new Color (123f / 255f, 137f / 255f, 158f / 255f, 255f / 255f);
								Camera.main.backgroundColor = new Color (202f / 255f, 208f / 255f, 255f / 255f, 255f / 255f);
								RenderSettings.fogStartDistance = 0f;
								RenderSettings.fogEndDistance = 1100f;
								RenderSettings.fogDensity = 0.01f;
								RenderSettings.ambientIntensity = 0.6f;
							}

		// With thermal on, fog is off while thermal is active and on otherwise; without thermal,
		// the level's setting stands.
		if(Main.thermalOn) {
			if(Main.thermalActiveStatus) {
				touchDownStatus2 = true;
			} else {
				touchDownStatus2 = false;
			}

			if(touchDownStatus2) {
				RenderSettings.fog = false;
			} else {
				RenderSettings.fog = true;				
			}
		} else {

		}
	}
	
	
	
	/// <summary>
	/// Same settings for the newer levels: mostly different fog colours and distances, with the
	/// background colours from the old table.
	/// </summary>
	public void SetRenderNFogSettingsForLevels_New() { 
		if (mainScriptRef.GetLevelEnvironmentId () == Main.DESERT_LEVEL) {
			RenderSettings.fog = true;
			
			RenderSettings.fogMode = FogMode.Linear;
			
			RenderSettings.fogColor = new Color (208f / 255f, 199f / 255f, 168f / 255f, 5f / 255f);
			Camera.main.backgroundColor = new Color (131f / 255f, 124f / 255f, 109f / 255f, 5f / 255f);
			RenderSettings.fogStartDistance = 50f;
			RenderSettings.fogEndDistance = 450f;
			RenderSettings.fogDensity = 0.01f;
			RenderSettings.ambientIntensity = 0.5f;
			
		} else
			if (mainScriptRef.GetLevelEnvironmentId () == Main.INDUSTRY_LEVEL) {
				RenderSettings.fog = true;
				
				RenderSettings.fogMode = FogMode.Linear;
				
				RenderSettings.fogColor = new Color (233f / 255f, 228f / 255f, 174f / 255f, 255f / 255f);
				Camera.main.backgroundColor = new Color (111f / 255f, 116f / 255f, 146f / 255f, 255f / 255f);
				RenderSettings.fogStartDistance = 40f;
				RenderSettings.fogEndDistance = 500f;
				RenderSettings.fogDensity = 0.004334f;
				RenderSettings.ambientIntensity = 0.6f;
				
			} else 
				if (mainScriptRef.GetLevelEnvironmentId () == Main.SNOW_LEVEL) {
					RenderSettings.fog = true;
					
					RenderSettings.fogMode = FogMode.Linear;
					
					RenderSettings.fogColor = new Color (255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
					Camera.main.backgroundColor = new Color (186f / 255f, 186f / 255f, 186f / 255f, 255f / 255f);
					RenderSettings.fogStartDistance = 20f;
					RenderSettings.fogEndDistance = 400f;
					RenderSettings.fogDensity = 0.02f;
					RenderSettings.ambientIntensity = 0.6f;
				}
				else 
					if (mainScriptRef.GetLevelEnvironmentId () == Main.HARBOUR_LEVEL) {
						RenderSettings.fog = true;
						RenderSettings.fogColor = new Color (174f / 255f, 218f / 255f, 223f / 255f, 5f / 255f);
						RenderSettings.fogMode = FogMode.Exponential;
						Camera.main.backgroundColor = new Color (174f / 255f, 218f / 255f, 223f / 255f, 5f / 255f);
						RenderSettings.fogStartDistance = 300f;
						RenderSettings.fogEndDistance = 600f;
						RenderSettings.fogDensity = 0.0005f;
					} else 
						if (mainScriptRef.GetLevelEnvironmentId () == Main.RUINS_LEVEL) {
							RenderSettings.fog = true;
							
							RenderSettings.fogMode = FogMode.Linear;
							
							RenderSettings.fogColor = new Color (193f / 255f, 168f / 255f, 122f / 255f, 5f / 255f);
							Camera.main.backgroundColor = new Color (96f / 255f, 88f / 255f, 84f / 255f, 5f / 255f);
							RenderSettings.fogStartDistance = 30f;
							RenderSettings.fogEndDistance = 450f;
							RenderSettings.fogDensity = 0.02f;
							RenderSettings.ambientLight = new Color (96f / 255f, 88f / 255f, 84f / 255f, 5f / 255f);
							RenderSettings.ambientIntensity = 1f;
						} else
							if (mainScriptRef.GetLevelEnvironmentId () == Main.DOWNTOWN_LEVEL) {
								RenderSettings.fog = true;
								
								RenderSettings.fogMode = FogMode.Linear;
								
								RenderSettings.fogColor = new Color (217f / 255f, 217f / 255f, 217f / 255f, 255f / 255f);

								Camera.main.backgroundColor = new Color (202f / 255f, 208f / 255f, 255f / 255f, 255f / 255f);
								// Downtown fog starts at 80, 100 or 120, depending on the
								// thirtythree and sixtySix flags.
								if (Main.thirtythreeOn) {
									RenderSettings.fogStartDistance = 80f;
								} else if(Main.sixtySixOn) {
									RenderSettings.fogStartDistance = 100f;
								} else {
									RenderSettings.fogStartDistance = 120f;
								}
								RenderSettings.fogEndDistance = 500f;
								RenderSettings.fogDensity = 0.01f;
								RenderSettings.ambientIntensity = 0.6f;
							}
		
		if(Main.thermalOn) {
			if(Main.thermalActiveStatus) {
				touchDownStatus2 = true;
			} else {
				touchDownStatus2 = false;
			}
			
			if(touchDownStatus2) {
				RenderSettings.fog = false;
			} else {
				RenderSettings.fog = true;				
			}
		} else {
			
		}
	}

	/// <summary>
	/// An absent SFXSoundIsOn key reads as 0, so all four breathing sources stay muted until the
	/// setting is saved as 1.
	/// </summary>
	public void handleSFxMC(){
		bool SFXSoundIsOn = (PlayerPrefs.GetInt("SFXSoundIsOn") == 1);
		inhale_slow.mute = !SFXSoundIsOn;
		inhale_fast.mute = !SFXSoundIsOn;
		exhale_slow.mute = !SFXSoundIsOn;
		exhale_fast.mute = !SFXSoundIsOn;
	}
}
