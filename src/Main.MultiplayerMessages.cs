using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using System.Text;
using System;
using ArabicSupport;
using System.Text.RegularExpressions;
using I2.Loc;
using System.Globalization;

public partial class Main : MonoBehaviour
{
	public float GetZoom (int _gunId)
	{
		
		float zoom = GunDefaultValues [_gunId, ZOOM];
		float scopeZoom = 0;
		
		int _num_of_scopes_purchasable = 0;
		
		if (GetCurrentGunId () == GUN_AP) {
			_num_of_scopes_purchasable = 3;
		} // 2 purchasable + 1 inbuilt
		if (GetCurrentGunId () == GUN_SSX) {
			_num_of_scopes_purchasable = 5;
		} // 4 purchasable + 1 inbuilt
		if (GetCurrentGunId () == GUN_MM) {
			_num_of_scopes_purchasable = 7;
		} // 6 purchasable + 1 inbuilt
		if (GetCurrentGunId () == GUN_WM) {
			_num_of_scopes_purchasable = 9;
		} // 8 purchasable + 1 inbuilt
		if (GetCurrentGunId () == GUN_T7) {
			_num_of_scopes_purchasable = 12;
		} // 11 purchasable + 1 inbuilt
		

		
		//used in current equipped gun uses
		for (int i=0; i<_num_of_scopes_purchasable; i++) {
			if (GunsOwnedData [_gunId, SCOPE, i] == 1) {
				scopeZoom += newGetGunParameters (_gunId, SCOPE, i, ZOOM);
			}
		}
		

		
		zoom += scopeZoom;
		return zoom;
	}
	
	public int GetPlayerHealth ()
	{
		int health;
		health = 100;
		int headExtra = 0;
		int bodyExtra = 0;
		int handExtra = 0;
		//upgrading the upgrades
        
		for (int i = 0; i < NUM_HEALTH_UPGRADES; i++) {
			if (ArmorOwnedData != null) {
				if (ArmorOwnedData [i, HEAD_UPGRADE] == 1) {
					headExtra += Mathf.FloorToInt (ArmorData [i, HEAD_UPGRADE]);
				}
				if (ArmorOwnedData [i, BODY_UPGRADE] == 1) {
					bodyExtra += Mathf.FloorToInt (ArmorData [i, BODY_UPGRADE]);
				}
				if (ArmorOwnedData [i, HAND_UPGRADE] == 1) {
					handExtra += Mathf.FloorToInt (ArmorData [i, HAND_UPGRADE]);
				}
			}
		}
		health += headExtra + bodyExtra + handExtra;
		return health;
	}
	
	public int GetOpponentHealth ()
	{
		int health;
		health = 100;
		int headExtra = 0;
		int bodyExtra = 0;
		int handExtra = 0;
		//upgrading the upgrades
		
		for (int i = 0; i < NUM_HEALTH_UPGRADES; i++) {
            if (OpponentArmorOwnedData != null) {
                if (OpponentArmorOwnedData [i, HEAD_UPGRADE] == 1) {
                    headExtra += Mathf.FloorToInt (ArmorData [i, HEAD_UPGRADE]);
                }
                if (OpponentArmorOwnedData [i, BODY_UPGRADE] == 1) {
                    bodyExtra += Mathf.FloorToInt (ArmorData [i, BODY_UPGRADE]);
                }
                if (OpponentArmorOwnedData [i, HAND_UPGRADE] == 1) {
                    handExtra += Mathf.FloorToInt (ArmorData [i, HAND_UPGRADE]);
                }
            }
		}
		health += headExtra + bodyExtra + handExtra;
		return health;
	}
	
	public void LevelSelection()
    {
        int [] LevelArray = {
            DOWNTOWN_LEVEL,
            SNOW_LEVEL,
            DESERT_LEVEL,
            INDUSTRY_LEVEL,
            RUINS_LEVEL,
            DESERT_LEVEL,
            SNOW_LEVEL,
            DOWNTOWN_LEVEL,
            RUINS_LEVEL,
            INDUSTRY_LEVEL,
            DESERT_LEVEL,
            RUINS_LEVEL,
            INDUSTRY_LEVEL,
            DOWNTOWN_LEVEL,
            SNOW_LEVEL
        };
		
        if (PlayerPrefs.GetInt ("doOnceLevelSelection") == 0) { //Selecting the level
			
            if (GetIsSinglePlayerOn ()) {
                if (PlayerPrefs.GetInt ("levelSequentialId") > 14) {
                    PlayerPrefs.SetInt ("levelSequentialId", 0);
                }

                playerSelectedEnvironmentId = LevelArray [PlayerPrefs.GetInt ("levelSequentialId")];

                SetLeveEnvironmentlId (playerSelectedEnvironmentId);
                PlayerPrefs.SetInt ("levelSequentialId", PlayerPrefs.GetInt ("levelSequentialId") + 1);
                if (PlayerPrefs.GetInt ("levelSequentialId") > 14) {
                    PlayerPrefs.SetInt ("levelSequentialId", 0);
                }
            } else { //multiplayer start
                if (PlayerPrefs.GetInt ("levelSequentialId") > 14) {
                    PlayerPrefs.SetInt ("levelSequentialId", 0);
                }
                playerSelectedEnvironmentId = LevelArray [PlayerPrefs.GetInt ("levelSequentialId")];
				
                PlayerPrefs.SetInt ("levelSequentialId", PlayerPrefs.GetInt ("levelSequentialId") + 1);
                if (PlayerPrefs.GetInt ("levelSequentialId") > 14) {
                    PlayerPrefs.SetInt ("levelSequentialId", 0);
                }
            }
            PlayerPrefs.SetInt ("doOnceLevelSelection", 1);

        }
    }
	
	public void processMessage ()
	{
		if (isSinglePlayer) {
			return;
		}
		if (singlePlayerMatchOn) {
			return;
		}
		
		Debug.Log ("MESSAGE RECEIVED " + _lastReceivedMessage);
		
		if (_lastReceivedMessage.Length > 1) {
			string[] parts = _lastReceivedMessage.Split ('~');
			switch (parts [0]) {
			case "R":
				if (parts.Length < 21) {
					break;
				}
				
				if (lastCall == 0) {
					lastCall = 1;
				} else {
					lastCall = 4;
				}
				
				SetMultiPlayerStatus (ScriptLocalization.Handshaking_with_Opponent, HANDSHAKING);
				ResetOpponentOwnedData ();
				Debug.Log ("R :: 1");
				searchingForOpponent = 1;
				opponent_playerID = parts [1];
				opponentName = parts [2];
				opponent_pic_url = parts [3];
				Debug.Log ("R :: 2");
				
				Int32.TryParse (parts [4], out opponentTotalWins);
				Int32.TryParse (parts [5], out opponentTotalPlayed);
				Int32.TryParse (parts [6], out opponentTotalKills);
				Int32.TryParse (parts [7], out opponentTotalShotsFired);
				Int32.TryParse (parts [8], out opponentTotalHeadShots);
				Int32.TryParse (parts [9], out opponentHealth);
				Int32.TryParse (parts [10], out opponentPower);
				Debug.Log ("R :: 3");

				opponentOriginalHealthOnceInRoom = opponentHealth;
				opponentMaxHealth = opponentHealth;
				Debug.Log ("R :: 4");
				opponent_gunsOwnedDataStr = parts [11];
				opponent_ArmorOwnedDataStr = parts [12];
				Debug.Log ("R :: 5");
				opponent_stanceOwnedDataStr = parts [13];
				opponent_accessoriesOwnedDataStr = parts [14];
				Debug.Log ("R :: 6");
				Int32.TryParse (parts [15], out opponentLevelNumber);
				Debug.Log ("R :: 7");
				loadOpponentBadge = true;
				
				Int32.TryParse (parts [16], out opponentSelectedGunId);
				Int32.TryParse (parts [17], out opponentSelectedEnvironmentId);
				Int32.TryParse (parts [18], out opponentHelpMatchCount);
				
				Int32.TryParse (parts [19], out lockPlaneID);
				
				Debug.Log ("R :: 8");
				opponentDeviceStr = parts [20];
				
				string[] opponentStringArray1;
				string[] opponentStringArray2;
				string[] opponentStringArray3;
				string[] opponentStringArray4;
				
				opponentStringArray1 = opponent_gunsOwnedDataStr.Split (',');
				opponentStringArray2 = opponent_ArmorOwnedDataStr.Split (',');
				opponentStringArray3 = opponent_stanceOwnedDataStr.Split (',');
				opponentStringArray4 = opponent_accessoriesOwnedDataStr.Split (',');
				
				if (opponentStringArray1.Length < 5 || opponentStringArray2.Length < 3 || opponentStringArray3.Length < 3 || opponentStringArray4.Length < 3) {
					break;
				}
				
				Debug.Log ("R :: 9");
				int directCounter = 0;
				int localInt = 0;
				for (int l = 0; l < 5; l++) {
						for (int j = 0; j < 12; j++) {
							OpponentGunsOwnedData [l, j] = 0;
						}

					localInt = int.Parse (opponentStringArray1 [directCounter]);
					for (int j = 0; j <= localInt && j < OpponentGunsOwnedData.GetLength (1); j++) {
						OpponentGunsOwnedData [l, j] = 1;
					}
					directCounter++;
				}

				Debug.Log ("R :: 10");
				directCounter = 0;
				for (int j = 0; j < NUM_HEALTH_UPGRADES; j++) {
					OpponentArmorOwnedData [j, HEAD_UPGRADE] = 0;
					OpponentArmorOwnedData [j, BODY_UPGRADE] = 0;
					OpponentArmorOwnedData [j, HAND_UPGRADE] = 0;
				}

				localInt = int.Parse (opponentStringArray2 [directCounter]);
				for (int j = 0; j <= localInt && j < NUM_HEALTH_UPGRADES; j++) {
					OpponentArmorOwnedData [j, HEAD_UPGRADE] = 1;
				}
				directCounter++;

				localInt = int.Parse (opponentStringArray2 [directCounter]);
				for (int j = 0; j <= localInt && j < NUM_HEALTH_UPGRADES; j++) {
					OpponentArmorOwnedData [j, BODY_UPGRADE] = 1;
				}
				directCounter++;

				localInt = int.Parse (opponentStringArray2 [directCounter]);
				for (int j = 0; j <= localInt && j < NUM_HEALTH_UPGRADES; j++) {
					OpponentArmorOwnedData [j, HAND_UPGRADE] = 1;
				}
				
				for (int j = 0; j < 3; j++) {
					OpponentStanceOwned [j] = int.Parse (opponentStringArray3 [j]);
				}
				
				for (int j = 0; j < 3; j++) {
					OpponentAccessoriesOwned [j] = int.Parse (opponentStringArray4 [j]);
				}
				Debug.Log ("R :: 11");
				dataReceived = true;
				int playerintValue;
				Int32.TryParse (playerID.Substring (playerID.Length - 5, 4), out playerintValue);
				int opponentintValue = 0;
				if (opponent_playerID != null && opponent_playerID.Length >= 5) {
					Int32.TryParse (opponent_playerID.Substring (opponent_playerID.Length - 5, 4), out opponentintValue);
				}
				Debug.Log ("R :: 12");
				if (playerintValue < opponentintValue) {
					playerServerStatus = true;
				} else {
					playerServerStatus = false;
				}
				
				matchStartTime = commonMatchTimerCounter + 7f;
				doOnceSetupLevelMultiplayer = true;
				MessageI ();
				rMessageReceived = true;
				
				if (iMessageReceived) {
					SetMultiPlayerStatus ("Opponent Ready. Let's Rock", OPPONENT_READY);
				}
				
				break;
			case "ReR":
				MessageR ();
				break;
			case "ReI":
				MessageI ();
				break;
			case "I":
				if (parts.Length < 11) {
					break;
				}
				
				if (lastCall == 1) {
					lastCall = 2;
				} else {
					lastCall = 3;
				}
				
				SetMultiPlayerStatus ("Opponent Ready. Let's Rock", OPPONENT_READY);
				
				if (!playerServerStatus) {
					float.TryParse (parts [1], NumberStyles.Float, CultureInfo.InvariantCulture, out matchStartTime);
				}
				
				float posX;
				float posY;
				float posZ;
				
				float.TryParse (parts [2], NumberStyles.Float, CultureInfo.InvariantCulture, out posX);
				float.TryParse (parts [3], NumberStyles.Float, CultureInfo.InvariantCulture, out posY);
				float.TryParse (parts [4], NumberStyles.Float, CultureInfo.InvariantCulture, out posZ);
				enemyPositionArray [0] = new Vector3 (posX, posY, posZ);
				
				float.TryParse (parts [5], NumberStyles.Float, CultureInfo.InvariantCulture, out posX);
				float.TryParse (parts [6], NumberStyles.Float, CultureInfo.InvariantCulture, out posY);
				float.TryParse (parts [7], NumberStyles.Float, CultureInfo.InvariantCulture, out posZ);
				enemyPositionArray [1] = new Vector3 (posX, posY, posZ);
				
				float.TryParse (parts [8], NumberStyles.Float, CultureInfo.InvariantCulture, out posX);
				float.TryParse (parts [9], NumberStyles.Float, CultureInfo.InvariantCulture, out posY);
				float.TryParse (parts [10], NumberStyles.Float, CultureInfo.InvariantCulture, out posZ);
				enemyPositionArray [2] = new Vector3 (posX, posY, posZ);
				
				receivedOpponentIndex = true;
				
				iMessageReceived = true;
				break;
				
			case "S":
				SetMultiPlayerStatus ("Starting Match", MATCH_STARTING);
				break;
				
			case "K":
				if (parts.Length < 3) {
					break;
				}
				
				opponentKilledYou = true;
				int killTimeMs = 0;
				Int32.TryParse (parts [1], out killTimeMs);
				opponentKillTime = killTimeMs / 1000.0f;
				
				SetCameraOnPlayer (true);
				playerHealth = 0;
				enemyFirstShotFired = true;
				playerHitAreaName = " ";
				showBloodForPlayer = true;
				playerHitAreaName = parts [2];
				
				showOpponentShootSpark = true;
				break;
				
			case "EP":
				if (parts.Length < 10) {
					break;
				}
				
				float posX1;
				float posY1;
				float posZ1;
				
				float.TryParse (parts [1], NumberStyles.Float, CultureInfo.InvariantCulture, out posX1);
				float.TryParse (parts [2], NumberStyles.Float, CultureInfo.InvariantCulture, out posY1);
				float.TryParse (parts [3], NumberStyles.Float, CultureInfo.InvariantCulture, out posZ1);
				
				enemyPositionArray [0] = new Vector3 (posX1, posY1, posZ1);
				
				float.TryParse (parts [4], NumberStyles.Float, CultureInfo.InvariantCulture, out posX1);
				float.TryParse (parts [5], NumberStyles.Float, CultureInfo.InvariantCulture, out posY1);
				float.TryParse (parts [6], NumberStyles.Float, CultureInfo.InvariantCulture, out posZ1);
				
				enemyPositionArray [1] = new Vector3 (posX1, posY1, posZ1);
				
				float.TryParse (parts [7], NumberStyles.Float, CultureInfo.InvariantCulture, out posX1);
				float.TryParse (parts [8], NumberStyles.Float, CultureInfo.InvariantCulture, out posY1);
				float.TryParse (parts [9], NumberStyles.Float, CultureInfo.InvariantCulture, out posZ1);
				
				enemyPositionArray [2] = new Vector3 (posX1, posY1, posZ1);
				
				receivedOpponentIndex = true;
				
				continueFromMisionScreen = true;
				break;
				
			case "Re":
				opponentReadyForRematch = true;
				break;
				
			case "H":
				if (parts.Length < 3) {
					break;
				}
				enemyFirstShotFired = true;
				playerHitAreaName = " ";
				
				int health = int.Parse (parts [1]);
				if (health >= 0) {
					playerHealth = int.Parse (parts [1]);
					updatePlayerHealth = true;
					showBloodForPlayer = true;
					playerHitAreaName = parts [2];
					// Counted, flashed and shown on the silhouette as the bot's AI*Shot does for its hits.
					MultiplayerScript hitPlayer = GameObject.FindGameObjectWithTag ("Player").GetComponent<MultiplayerScript> ();
					hitPlayer.inGameMenuRefScript.setHitBodyArea (0, playerHitAreaName);
					hitPlayer.inGameMenuRefScript.triggerHurtCanvas ();
					hitPlayer.thisLevelHitsReceiveCount++;
					playerStats.SetTotalHitsReceived (playerStats.GetTotalHitsReceived () + 1);
				}
				
				if (opponentHealth > 0) {
					showOpponentShootSpark = true;
				}
				
				break;
				
				
			default:
				multiplayerStatus = "Unknown message received" + _lastReceivedMessage;
				break;
			}
			
			_lastReceivedMessage = string.Empty;
		}
	}
	
	
	private void CheckMessageResponse ()
	{
		if (multiplayerStatusID == STARTING_TO_CONFIGURE) {
			multiplayerStatusTimer = multiplayerStatusTimer + Time.deltaTime;
			
		}
		
		if (multiplayerStatusID == CREATING_ROOM) {
			timeForMatchmaking = timeForMatchmaking + Time.deltaTime;
		}
	}
	
	private void SetMultiPlayerStatus (string _str, int _statusid)
	{
		multiplayerStatus = _str;
		SetMultiPlayerStatusId (_statusid);
		multiplayerStatusTimer = 0;
	}
	
	private void MessageI ()
	{
		
		if (doOnceSetupLevelMultiplayer) {
			SetupLevelMultiplayer (true, false);
			doOnceSetupLevelMultiplayer = false;
		}
		
		sendReliableMessage ("I~" + matchStartTime.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [0].x.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [0].y.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [0].z.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [1].x.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [1].y.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [1].z.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [2].x.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [2].y.ToString (CultureInfo.InvariantCulture) + "~" + playerPositionsArray [2].z.ToString (CultureInfo.InvariantCulture));
	}
	
	private void profileImageLoadedAtPathEvent (string pathofimage)
	{
		// whenever we set a new image we load it from the provided path into a new texture
		if (picLoaded != 0) { 
			
			var www = new WWW ("file:///" + pathofimage);
			StartCoroutine (getProfileImage (www));
		}
	}

	private IEnumerator triggerGC(){

		while (true) {
			yield return new WaitForSeconds (20);
			Resources.UnloadUnusedAssets ();
			GC.Collect();
		}
	}

	private IEnumerator getProfileImage (WWW _www)
	{
		while (_www.isDone == false) {
			yield return new WaitForSeconds(0.5f);
		}
		if (_www.error != null) {
			if (picLoaded == 1) {
				player_profile_pic = (Texture2D)Resources.Load ("fbempty", typeof(Texture2D));
			} else {
				opponent_profile_pic = (Texture2D)Resources.Load ("fbempty", typeof(Texture2D));
			}
		} else {
			if (picLoaded == 1) {
				picLoaded = 0;
				_www.LoadImageIntoTexture (player_profile_pic);
			} else if (picLoaded == 2) {
				picLoaded = 0;
				_www.LoadImageIntoTexture (opponent_profile_pic);
			}
		}
		picLoaded = 0;
	}
	public void leaveRoom (int _fromId = 0)
	{
		multiplayerStatusID = STARTING_TO_CONFIGURE;
		Prime31.GPGMultiplayer.leaveRoom ();
	}
	
	private void MessageR ()
	{
		
		Debug.Log ("Message R Sent");
		
		string gunIDs = string.Empty;
		int count = 0;
		for (int j1 = 0; j1 < 5; j1 ++) {
			if (GetCurrentEquippedGunId () == j1 ) {
				for (int i = 0; i < 5; i ++) {
					count = 0;
					for (int k = 0; k < 12; k++) {
						if (GunsOwnedData [j1, i, k] == 1) {
							count = k;
						}
					}
					gunIDs = gunIDs + count + ",";
				}
			}
		}
		
		string armorProps = string.Empty;
		
		count = 0;
		for (int i = 0; i < NUM_HEALTH_UPGRADES; i++) {
			if (ArmorOwnedData [i, HEAD_UPGRADE] == 1) {
				count = i;
			}
		}
		armorProps = armorProps + count + ",";
		
		count = 0;
		for (int i = 0; i < NUM_HEALTH_UPGRADES; i++) {
			if (ArmorOwnedData [i, BODY_UPGRADE] == 1) {
				count = i;
			}
		}
		armorProps = armorProps + count + ",";
		
		count = 0;
		for (int i = 0; i < NUM_HEALTH_UPGRADES; i++) {
			if (ArmorOwnedData [i, HAND_UPGRADE] == 1) {
				count = i;
			}
		}
		armorProps = armorProps + count + ",";
		
		string stanceProps = string.Empty;
		stanceProps = stanceProps + PlayerPrefs.GetInt ("StanceStand") + ",";
		stanceProps = stanceProps + PlayerPrefs.GetInt ("crouchStanceOn") + ",";
		stanceProps = stanceProps + PlayerPrefs.GetInt ("proneStanceOn") + ",";
		
		string accessoryProps = string.Empty;
		accessoryProps = accessoryProps + PlayerPrefs.GetInt ("AccessoryThermal") + ",";
		accessoryProps = accessoryProps + PlayerPrefs.GetInt ("AccessoryIntel") + ",";
		accessoryProps = accessoryProps + PlayerPrefs.GetInt ("AccessorySpotter") + ",";
		
		playerHealth = GetPlayerHealth ();
		playerPower = GetPower (GetCurrentEquippedGunId ());
		LevelSelection ();
		
		if (playerSelectedEnvironmentId == DESERT_LEVEL) {
			lockPlaneID = PlayerPrefs.GetInt ("desertAreaSequenceCounter");
		} else if (playerSelectedEnvironmentId == RUINS_LEVEL) {
			lockPlaneID = PlayerPrefs.GetInt ("ruinsAreaSequenceCounter");
		} else if (playerSelectedEnvironmentId == INDUSTRY_LEVEL) {	
			lockPlaneID = PlayerPrefs.GetInt ("industryAreaSequenceCounter");
		} else if (playerSelectedEnvironmentId == DOWNTOWN_LEVEL) {
			lockPlaneID = PlayerPrefs.GetInt ("downtownAreaSequenceCounter");
		} else if (playerSelectedEnvironmentId == SNOW_LEVEL) {
			lockPlaneID = PlayerPrefs.GetInt ("snowAreaSequenceCounter");
		}
		
		playerDeviceStr = "lowend";
		
		#if UNITY_IPHONE || UNITY_ANDROID
		playerDeviceStr = "highend";
		#endif
		
		playerStartWinMatches=playerStats.GetTotalWins();
		sendReliableMessage("R~" + playerID + "~" + playerName + "~" + player_pic_url + "~" + playerStats.GetTotalWins () + "~" + playerStats.GetTotalGamesPlayed () + "~" + playerStats.GetTotalKills () + "~" + playerStats.GetTotalShotsFired () + "~" + playerStats.GetTotalHeadShots () + "~" + playerHealth + "~" + playerPower + "~" + gunIDs + "~" + armorProps + "~" + stanceProps + "~" + accessoryProps + "~" + achievements.levelNumber + "~" + currentEquippedGunId + "~" + playerSelectedEnvironmentId + "~" + userHelpMatchCount + "~" + lockPlaneID + "~" + playerDeviceStr);
	}
	
	private static bool authFailedRetried;

	public static void attemptLogin ()
	{
		

		
		instance.checkForInternetConnection ();
		authenticateDialog = 1;
		authFailedRetried = false;
		Prime31.PlayGameServices.authenticate ();
	}
	
	public void registerPlayServicesListeners ()
	{
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += authenticationFailedEvent;
		GPGManager.profileImageLoadedAtPathEvent += profileImageLoadedAtPathEvent;
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		
		GPGMultiplayerManager.onInvitationReceivedEvent += onInvitationReceivedEvent;
		GPGMultiplayerManager.onInvitationRemovedEvent += onInvitationRemovedEvent;
		GPGMultiplayerManager.onWaitingRoomCompletedEvent += onWaitingRoomCompletedEvent;
		GPGMultiplayerManager.onInvitationInboxCompletedEvent += onInvitationInboxCompletedEvent;
		
		GPGMultiplayerManager.onInvitePlayersCompletedEvent += onInvitePlayersCompletedEvent;
		GPGMultiplayerManager.onJoinedRoomEvent += onRoomJoinedOrCreated;
		GPGMultiplayerManager.onLeftRoomEvent += onLeftRoomEvent;
		
		GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
		GPGMultiplayerManager.onRoomCreatedEvent += onRoomJoinedOrCreated;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;
		GPGMultiplayerManager.onRoomAutoMatchingEvent += onRoomAutoMatchingEvent;
		GPGMultiplayerManager.onRoomConnectingEvent += onRoomConnectingEvent;
		GPGMultiplayerManager.onPeerConnectedEvent += onPeerConnectedEvent;
		GPGMultiplayerManager.onPeerDisconnectedEvent += onPeerDisconnectedEvent;
		
		GPGManager.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
		GPGManager.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
		GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
	}
	
	
	void onInvitationInboxCompletedEvent (bool success)
	{
		Debug.Log ("onLeftRoomEvent");
	}
	
	void onLeftRoomEvent ()
	{
		Debug.Log("onLeftRoomEvent");
		if (!isSinglePlayer) {
			if (!opponentIsDisconnected) {
				if (gamePlayOn) {
					playerIsDisconnected = true;
					displayPlayerDisconnectedMsg = true;
					playerDisconnectedMsgTimerCounter = 0;
				}
			}
		}
		multiplayerStatus = "Opponent has left the game.";
		leaveRoom (LEAVEROOM_FROM_LEFTROOM);
	}
	
	void onWaitingRoomCompletedEvent (bool success)
	{
		Debug.Log ("onWaitingRoomCompletedEvent");
	}
	
	void onInvitationRemovedEvent (string msg)
	{
		Debug.Log ("onInvitationRemovedEvent");
	}
	
	void onInvitePlayersCompletedEvent (bool success)
	{
		Debug.Log ("onInvitePlayersCompletedEvent");
	}
	
	void onInvitationReceivedEvent (string eventID)
	{
		Debug.Log ("onInvitationReceivedEvent");
		if (!isSinglePlayer) {
			GPGMultiplayer.joinRoomWithInvitation (eventID);
		}
	}
	
	void authenticationSucceededEvent (string param)
	{
		
		Debug.Log ("Authentication Succeeded Event:" + param);
		showNoGameCenter = false;
		showNoGCIcon = false;
		GPGPlayerInfo _playerInfo = PlayGameServices.getLocalPlayerInfo ();
		if(PlayerPrefs.GetString("PlayerName").Length>1)

			playerName = PlayerPrefs.GetString("PlayerName");
		else
			playerName = _playerInfo.name;

		playerID = _playerInfo.playerId;
		if(PlayerPrefs.GetString("PlayerID",string.Empty).Equals(Encrypt(playerID))==false)
			PlayerPrefs.DeleteKey("StoredProfile2");

		PlayerPrefs.SetString ("PlayerID", Encrypt(playerID));
		PlayerPrefs.SetString ("TmpPlayerName", playerName);
		player_pic_url = _playerInfo.avatarUrl;
		if (player_pic_url != null && player_pic_url.Length > 1) {
			picLoaded = 1;
		}

		loginCount = 0;
		authFailedRetried = false;
		multiplayerStatus = ScriptLocalization.Matchmaking_in_progress;
		getLeaderBoard();

		restoreProfileFromStored ();
		
	}
	
	void authenticationFailedEvent (string error)
	{
		
		Debug.Log ("Authentication Failed Event" + error);
		showNoGameCenter = true;
		
		if (error.Contains ("SERVICE_VERSION_UPDATE_REQUIRED")) {
			
		} else {
			if (!PlayGameServices.isSignedIn () && !authFailedRetried) {
				authFailedRetried = true;
				PlayGameServices.authenticate ();
			}
		}
	}
	
	void billingSupportedEvent ()
	{
		IAP.requestProductData (iosSKUs, androidSKUs, productList => {
			int i = 0;
			foreach (var product in productList) {
				PlayerPrefs.SetString ("ProductIds" + i, product.productId);
				PlayerPrefs.SetString ("ProductTitles" + i, product.title);
				PlayerPrefs.SetString ("ProductPrices" + i, product.price);
				PlayerPrefs.SetString ("ProductDescriptions" + i, product.description);
				PlayerPrefs.SetString ("ProductCurrencyCode" + i, product.currencyCode);
				i++;
			}
			
			if (i != 0) {
				PlayerPrefs.SetInt ("Products", i);
			}
		});
	}
	
	void onRoomJoinedOrCreated (GPGRoom room, GPGRoomUpdateStatus status)
	{
		Debug.Log ("onRoomJoinedOrCreated" + room.hasData + "::" + status + "::" + room.statusString);
		multiplayerStatus = "Room Creation. " + status;
		if (status == 0 && room.hasData) {
			if (room.autoMatchWaitEstimateSeconds == -1) {
				SetMultiPlayerStatus ("Room Created. ", ROOM_CREATED);
			} else {
				SetMultiPlayerStatus ("Room Created. Estimated Wait Time (secs): " + room.autoMatchWaitEstimateSeconds, ROOM_CREATED);
			}
		} else {
			SetMultiPlayerStatus ("Error:: Room could not be Created.", ERROR_CREATING_ROOM);
			multiplayerStatus = "Error:: Room could not be Created.";
		}
	}
	
	public void onRoomAutoMatchingEvent (GPGRoom room)
	{
		Debug.Log ("onRoomAutoMatchingEvent");
		multiplayerStatus = "Trying to Auto-Match Players now." + room.autoMatchWaitEstimateSeconds;
	}
	
	public void onRoomConnectingEvent (GPGRoom room)
	{
		Debug.Log ("onRoomConnectingEvent");
		SetMultiPlayerStatus ("Found players. Establishing link", FIND_MATCH_FINISHED);
	}
	
	public void onRoomConnectedEvent (GPGRoom room, GPGRoomUpdateStatus status)
	{
		Debug.Log ("onRoomConnectedEvent" + room.hasData + "::" + status + "::" + room.statusString);
		rMessageReceived = false;
		iMessageReceived = false;
		multiPlayerMatchOn = true;
		commonMatchTimerOn = true;
		commonMatchTimerCounter = 0;
		if (status == 0 && room.hasData) {
			SetMultiPlayerStatus ("SNIPER Fetching Profile of Opponent.", PLAYER_CONNECTED);
			player_participant_id = GPGMultiplayer.getCurrentPlayerParticipantId ();
			MessageR ();
		}
	}
	
	
	public void onPeerConnectedEvent (string senderParticipantId)
	{
		Debug.Log ("onPeerConnectedEvent " + senderParticipantId);
	}
	
	public void onPeerDisconnectedEvent (string senderParticipantId)
	{
		Debug.Log ("onPeerDisconnectedEvent " + senderParticipantId);
		if (!isSinglePlayer) {
			SetOpponentIsDisconnected (true);
			displayOpponentDisconnectedMsg = true;
			opponentDisconnectedMsgTimerCounter = 0;
		}
		leaveRoom (LEAVEROOM_FROM_PEERDISCONNECTED);
	}
	
	private void onRealTimeMessageReceivedEvent (string senderParticipantId, byte[] message)
	{
		Debug.Log ("onRealTimeMessageReceivedEvent");
		String str = Encoding.UTF8.GetString (message);
		_lastReceivedMessage = string.Empty + str;
		processMessage ();
	}
	
	void unlockAchievementFailedEvent (string achievementId, string error)
	{
	}
	
	private void unlockAchievementSucceededEvent (string achievementId, bool newlyUnlocked)
	{
	}
	
	private void submitScoreFailedEvent (string leaderboardId, string error)
	{
	}
	
	private void submitScoreSucceededEvent (string leaderboardId, Dictionary<string, object> scoreReport)
	{
		Utils.logObject (scoreReport);
	}
}
