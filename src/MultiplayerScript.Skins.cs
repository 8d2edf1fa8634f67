/*
 * Works out each round's wind and target distance from the scope zoom and the player's win counts,
 * and puts the textures of the owned skin onto gun models. SetWindDistance_v02 writes windOffset,
 * distanceOffset and their display strings. updateSkin, updateSkinOpponent and updateSkinCameraGun
 * each choose one texture from Resources/SKINS for a gun id and apply it to the children named
 * "Body" of gunPlayerObject, gunOpponentObject or one of _gun1Obj to _gun5Obj. The panel handlers
 * only set bool fields, and IsIdleAnimationOn asks animGun whether the current gun's idle clip is
 * playing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using P31RestKit;
using Facebook.MiniJSON;
using ArabicSupport;

public partial class MultiplayerScript : MonoBehaviour {

	/// <summary>
	/// Calls the camera's SetScopeFOV before Main.currentFovSS is read, then maps the zoom onto a
	/// distance from 205 to 295 and rolls a wind value from the player's win counts. Only
	/// windOffset, distanceOffset, distanceOffsetString and windOffsetString are left changed. The
	/// table branch also writes a PlayerPrefs key.
	/// </summary>
	void SetWindDistance_v02 ()
	{
		Camera.main.GetComponent<MultiPlayerCamera>().SetScopeFOV();
		// Gives the zoom as a fraction of the FOV range: 0 at minFovSS and 1 at maxFovSS. For
		// example, min 10, max 30 and current 20 gives 0.5.
		float fovPer = (Main.currentFovSS - Main.minFovSS) / (Main.maxFovSS - Main.minFovSS);
		float tempMinDistance = 200;
		float tempMaxDistance = 100;
		// tempMaxDistance is used as the span added to tempMinDistance, so the fraction maps onto
		// 200 to 300. A fraction of 0.5 gives 200 + 50 = 250.
		float tempDistance = tempMinDistance + (fovPer * tempMaxDistance); 
		
		// The clamp keeps the later roll of ±5 inside 200 to 300. For example, a fraction of 0
		// gives 200, which is raised to 205, so the final distance falls between 200 and 210.
		if(tempDistance < 205){tempDistance = 205;}
		if(tempDistance > 295){tempDistance = 295;}
		
		int windTableIndex = 0;
		int windTier = 0;
		// rolledWind is the only value that reaches windOffset. It stays 0 on every path except
		// the first branch.
		float rolledWind = 0;
		// The first branch needs one stored win more than winsUntilWind. A count of exactly
		// winsUntilWind goes to the table branch instead.
		if(playerStoredWinsCountForCurrentMultiplayerMatch >= (Main.winsUntilWind + 1) )
		{
			int rndWind = 0;
			// The first bracket whose win threshold is above the player's total wins sets the wind
			// tier; past the last threshold windTier stays 0 and the wind is 0.
			if(Main.playerStats.GetTotalWins() < Main.windDifficultyWinsMatchesTutorial[0] )
			{
				windTier = Main.windDifficultyAfterTutorial[0];
			}
			else if(Main.playerStats.GetTotalWins() < Main.windDifficultyWinsMatchesTutorial[1] )
			{
				windTier = Main.windDifficultyAfterTutorial[1];
			}
			else if(Main.playerStats.GetTotalWins() < Main.windDifficultyWinsMatchesTutorial[2] )
			{
				windTier = Main.windDifficultyAfterTutorial[2];
			}
			
			// The integer overload of Random.Range excludes its upper bound, so tier 1 gives -3 to
			// 3, tier 2 gives -6 to 6 and tier 3 gives -9 to 9. Any other tier value leaves
			// rndWind at 0.
			if(windTier == 1){rndWind =  UnityEngine.Random.Range(-3, 4);}
			if(windTier == 2){rndWind =  UnityEngine.Random.Range(-6, 7);}
			if(windTier == 3){rndWind =  UnityEngine.Random.Range(-9, 10);}
			
			// A nonzero roll is moved two steps further from zero, so the wind is never ±1 or ±2.
			// For example, -3 becomes -5 and 2 becomes 4. Tier 1 therefore yields 0 or 3 to 5 in
			// either direction, and tier 3 reaches up to ±11.
			if(rndWind < 0){rndWind -= 2;}
			else if(rndWind > 0){rndWind += 2;}
			else {
				 }
			
			rolledWind = rndWind;
 
		}
		else if( playerStoredWinsCountForCurrentMultiplayerMatch >= Main.winsUntilWind )
		{	
			// The two tables have 36 entries each, which matches the wrap to 0 once the index
			// passes 35.
			int[] windTable = { -5, 5, 0, -10	 ,10, 0,	-5, 5,  -10, 0, -5, 0,	10,	0 ,5,	-10, 10, -5, 0, 5, -5, 10, 0, -10, 5, 10, -5, -5, 0, -10, 0, 10, 5, -10, 0, -5};
			int[] distanceTable = { 250, 200, 300, 200, 250, 300, 200, 250, 300, 250	,250, 200, 300, 200, 250, 200, 300, 250, 300, 200, 200, 250, 300, 250, 250, 200, 300, 200, 250, 300, 250, 200, 250, 200, 300, 200 };
			
			// The integer Range(-2, 2) returns -2 to 1, so after the multiplication by 5 this
			// value is one of -10, -5, 0 or 5.
			windOffset = UnityEngine.Random.Range(-2 , 2);
			windOffset *= 5;
			// windTableIndex is a local set to 0 above, so this always reads windTable[0]; the random
			// value just rolled is overwritten.
			windOffset = windTable[windTableIndex];
			
			// Range(1, 3) returns only 1 or 2.
			distanceOffset = UnityEngine.Random.Range(1 , 3 );
			
			if(distanceOffset ==1){distanceOffset = 200;}
			else if(distanceOffset ==2){distanceOffset = 250;}
			else distanceOffset = 200;
			// Likewise always distanceTable[0], replacing the 200/250 chosen just above.
			distanceOffset = distanceTable[windTableIndex];
			
			
			// The index was 0 when this call began, so it is 1 here. The else branch below
			// therefore runs and stores 1 under the "windDifficultyAfterTutorial" key.
			windTableIndex = windTableIndex + 1;
			
			if(windTableIndex > 35)
			{
				windTableIndex = 0;
				PlayerPrefs.SetInt ( "windDifficultyAfterTutorial",  0 );
			}
			else
			{
				PlayerPrefs.SetInt ( "windDifficultyAfterTutorial",  windTableIndex );
			}
		}
		else
		{
			// These zeros are replaced by the roll and by rolledWind further down, just like the
			// values set in the other branches.
			windOffset = 0;
			distanceOffset = 0;
		}
		
		// Whatever the branches above set, the distance is always re-rolled here within ±5 of the
		// zoom-based distance, so the windTable/distanceTable values never reach the round.
		distanceOffset = UnityEngine.Random.Range(tempDistance - 5 ,tempDistance + 5);
		
		// Wind also comes only from rolledWind, which stays 0 unless the player's stored win count
		// for this match is at least winsUntilWind + 1.
		windOffset = rolledWind;
		
		// distanceOffset takes a float roll from Random.Range, so this text can include a
		// fractional part rather than a whole number.
		distanceOffsetString = distanceOffset.ToString();
		
		// The display string holds only the size of the wind, so -5 and 5 both show as "5". The
		// direction has to be read from the sign of windOffset itself.
		if(windOffset < 0)
		{
			float t = -windOffset;
			windOffsetString = t.ToString();
		}
		else
		{
			windOffsetString = windOffset.ToString();
		}
	}
	
	void SetWindDistance ()
	{
	}
	
	/// <summary>
	/// For the gun from Main.GetCurrentGunId, checks the skin flags at indices 2, 1 and 0 in that
	/// order. The first one equal to 1 selects the matching Diff03, Diff02 or Diff01 texture, and
	/// if none is 1 the base Diff texture is used. The texture goes onto every child of
	/// gunPlayerObject named "Body" that has a Renderer. If the gun id matches none of the five
	/// constants, no texture changes.
	/// </summary>
	void updateSkin ()
	{
		Texture loadedTexture;
		
		int maxSkins = 0;
		if(Main.GetCurrentGunId() == Main.GUN_SSX)
		{
			if(Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Scott_Diff");
			}
			
			for(int i=0;i < gunPlayerObject.transform.childCount;i++)
			{
				GameObject go = gunPlayerObject.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					
					if(go.GetComponent<Renderer>())
					{
						// For this gun the texture is always written into material slot 1, not
						// into m, whenever a material's name differs from "Scott_lazer". The Body
						// renderer must have at least two materials for that index to exist.
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							if(m.name != "Scott_lazer")
							{
								go.GetComponent<Renderer>().materials[1].mainTexture = loadedTexture;	
							}
				        }
					}
				}
			}
		}
		
		if(Main.GetCurrentGunId() == Main.GUN_MM)
		{
			if(Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Marksman_Diff");
			}
			for(int i=0;i < gunPlayerObject.transform.childCount;i++)
			{
				GameObject go = gunPlayerObject.transform.GetChild(i).gameObject;
				// For this gun, unlike the SSX case, every material on the Body renderer gets the
				// same texture.
				if(go.name == "Body" && go.GetComponent<Renderer>())
				{
					foreach(Material m in go.GetComponent<Renderer>().materials) {
						m.mainTexture = loadedTexture;	
			        }
				}
			}
		}
		if(Main.GetCurrentGunId() == Main.GUN_WM)
		{
			if(Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Wiedman_Diff");
			}
			
			for(int i=0;i < gunPlayerObject.transform.childCount;i++)
			{
				GameObject go = gunPlayerObject.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							m.mainTexture = loadedTexture;	
				        }
					}
				}
			}
		}
		
		if(Main.GetCurrentGunId() == Main.GUN_T7)
		{
			if(Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/T7_Terminator_Diff");
			}
			
			for(int i=0;i < gunPlayerObject.transform.childCount;i++)
			{
				GameObject go = gunPlayerObject.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							m.mainTexture = loadedTexture;	
				        }
					}
				}
			}
		}
		
		if(Main.GetCurrentGunId() == Main.GUN_AP)
		{
			if(Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/AcePoint_Diff");
			}
			
			for(int i=0;i < gunPlayerObject.transform.childCount;i++)
			{
				GameObject go = gunPlayerObject.transform.GetChild(i).gameObject;
				if(go.name == "Body" && go.GetComponent<Renderer>())
				{
					foreach(Material m in go.GetComponent<Renderer>().materials) {
						m.mainTexture = loadedTexture;	
			        }
				}
			}
		}
	}
	/// <summary>
	/// Applies a skin texture to the Body children of gunOpponentObject for
	/// Main.opponentSelectedGunId. In single player the skin is drawn at random. Otherwise it comes
	/// from Main.OpponentGunsOwnedData, which is indexed by skin only and has no gun id, unlike
	/// GunsOwnedData. The checks form one else-if chain, so exactly one gun's textures are applied
	/// on every call.
	/// </summary>
	void updateSkinOpponent ()
	{
		Texture loadedTexture;
		
		int maxSkins = 0;
		
		if(Main.opponentSelectedGunId == Main.GUN_SSX)
		{
			if(isSinglePlayer)
			{
				// Range(0, 4) gives 0 to 3, so each of the four textures has an equal chance,
				// whatever the opponent owns.
				int sk = UnityEngine.Random.Range(0, 4);
				if(sk   == 0)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff03");
				}
				else if(sk   == 1)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff02");
				}
				else if(sk   == 2)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff01");
				}
				else
				{
					loadedTexture =(Texture)Resources.Load("SKINS/Scott_Diff");
				}
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff03");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff02");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Scott_Diff");
			}
			
			for(int i=0;i < gunOpponentObject.transform.childCount;i++)
			{
				GameObject go = gunOpponentObject.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							if(m.name != "Scott_lazer")
							{
								// As for the player's SSX, slot 1 is overwritten, so the
								// opponent's Body renderer needs at least two materials.
								go.GetComponent<Renderer>().materials[1].mainTexture = loadedTexture;	
							}
				        }
					}
				}
			}
		}
		else if(Main.opponentSelectedGunId == Main.GUN_MM)
		{							
			if(isSinglePlayer)
			{
				int sk = UnityEngine.Random.Range(0, 4);
				if(sk == 0)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff03");
				}
				else if(sk == 1)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff02");
				}
				else if(sk == 2)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff01");
				}
				else
				{
					loadedTexture =(Texture)Resources.Load("SKINS/Marksman_Diff");
				}
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff03");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff02");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Marksman_Diff");
			}
			for(int i=0;i < gunOpponentObject.transform.childCount;i++)
			{
				GameObject go = gunOpponentObject.transform.GetChild(i).gameObject;
				if(go.name == "Body" && go.GetComponent<Renderer>())
				{
					foreach(Material m in go.GetComponent<Renderer>().materials) {
						m.mainTexture = loadedTexture;	
			        }
				}
			}
		}
		else if(Main.opponentSelectedGunId == Main.GUN_WM)
		{				
			if(isSinglePlayer)
			{
				int sk = UnityEngine.Random.Range(0, 4);
				if(sk == 0)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff03");
				}
				else if(sk == 1)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff02");
				}
				else if(sk == 2)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff01");
				}
				else
				{
					loadedTexture =(Texture)Resources.Load("SKINS/Wiedman_Diff");
				}
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff03");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff02");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Wiedman_Diff");
			}
			
			for(int i=0;i < gunOpponentObject.transform.childCount;i++)
			{
				GameObject go = gunOpponentObject.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							m.mainTexture = loadedTexture;	
				        }
					}
				}
			}
		}
		else if(Main.opponentSelectedGunId == Main.GUN_T7)
		{			
			if(isSinglePlayer)
			{
				int sk = UnityEngine.Random.Range(0, 4);
				if(sk == 0)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff03");
				}
				else if(sk == 1)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff02");
				}
				else if(sk == 2)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff01");
				}
				else
				{
					loadedTexture =(Texture)Resources.Load("SKINS/T7_Terminator_Diff");
				}
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff03");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff02");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/T7_Terminator_Diff");
			}
			
			for(int i=0;i < gunOpponentObject.transform.childCount;i++)
			{
				GameObject go = gunOpponentObject.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							m.mainTexture = loadedTexture;	
				        }
					}
				}
			}
		}
		else
		{			
			if(isSinglePlayer)
			{
				int sk = UnityEngine.Random.Range(0, 4);
				if(sk == 0)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff03");
				}
				else if(sk == 1)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff02");
				}
				else if(sk == 2)
				{
					loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff01");
				}
				else
				{
					loadedTexture =(Texture)Resources.Load("SKINS/AcePoint_Diff");
				}
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff03");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff02");
			}
			else if(Main.OpponentGunsOwnedData[Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/AcePoint_Diff");
			}
			
			for(int i=0;i < gunOpponentObject.transform.childCount;i++)
			{
				GameObject go = gunOpponentObject.transform.GetChild(i).gameObject;
				if(go.name == "Body" && go.GetComponent<Renderer>())
				{
					foreach(Material m in go.GetComponent<Renderer>().materials) {
						m.mainTexture = loadedTexture;	
			        }
				}
			}
		}
	}
	
	/// <summary>
	/// Uses Main.GetCurrentEquippedGunId rather than GetCurrentGunId and picks the skin by the same
	/// 2, 1, 0 order as updateSkin. Each gun has its own object here: SSX uses _gun2Obj, MM uses
	/// _gun3Obj, WM uses _gun4Obj, T7 uses _gun5Obj and AP uses _gun1Obj.
	/// </summary>
	void updateSkinCameraGun ()
	{
		Texture loadedTexture;
		
		int maxSkins = 0;
		if(Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
		{
			if(Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_SSX, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Scott_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Scott_Diff");
			}
			
			for(int i=0;i < _gun2Obj.transform.childCount;i++)
			{
				GameObject go = _gun2Obj.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							if(m.name != "Scott_lazer")
							{
								// Same slot-1 write as in updateSkin, so _gun2Obj's Body renderer
								// needs at least two materials.
								go.GetComponent<Renderer>().materials[1].mainTexture = loadedTexture;	
							}
				        }
					}
				}
			}
		}
		
		if(Main.GetCurrentEquippedGunId() == Main.GUN_MM)
		{
			if(Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_MM, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/Marksman_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Marksman_Diff");
			}
			for(int i=0;i < _gun3Obj.transform.childCount;i++)
			{
				GameObject go = _gun3Obj.transform.GetChild(i).gameObject;
				if(go.name == "Body" && go.GetComponent<Renderer>())
				{
					// For MM on this object only the renderer's first material gets the texture.
					// In updateSkin and updateSkinOpponent the MM case sets every material.
					go.GetComponent<Renderer>().material.mainTexture = loadedTexture;
				}
			}
		}
		if(Main.GetCurrentEquippedGunId() == Main.GUN_WM)
		{
			if(Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_WM, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/wiedman_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/Wiedman_Diff");
			}
			
			for(int i=0;i < _gun4Obj.transform.childCount;i++)
			{
				GameObject go = _gun4Obj.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							m.mainTexture = loadedTexture;	
				        }
					}
				}
			}
		}
		
		if(Main.GetCurrentEquippedGunId() == Main.GUN_T7)
		{
			if(Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_T7, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/T7_Terminator_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/T7_Terminator_Diff");
			}
			
			for(int i=0;i < _gun5Obj.transform.childCount;i++)
			{
				GameObject go = _gun5Obj.transform.GetChild(i).gameObject;
				if(go.name=="Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							m.mainTexture = loadedTexture;	
				        }
					}
				}
			}
		}
		
		if(Main.GetCurrentEquippedGunId() == Main.GUN_AP)
		{
			if(Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 2] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff03");
			}
			else if(Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 1] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff02");
			}
			else if(Main.GunsOwnedData[Main.GUN_AP, Main.SKIN, 0] == 1)
			{
				loadedTexture = (Texture)Resources.Load("SKINS/AcePoint_Diff01");
			}
			else
			{
				loadedTexture =(Texture)Resources.Load("SKINS/AcePoint_Diff");
			}
			
			for(int i=0;i < _gun1Obj.transform.childCount;i++)
			{
				GameObject go = _gun1Obj.transform.GetChild(i).gameObject;
				if(go.name == "Body")
				{
					if(go.GetComponent<Renderer>())
					{
						foreach(Material m in go.GetComponent<Renderer>().materials) {
							m.mainTexture = loadedTexture;	
				        }
					}
				}
			}
		}
	}
	
	
	void SetLockPlanesPositions()
	{
	}
	
	/// <summary>
	/// This handler and the ones below it only set their bool field to true and never reset it. A
	/// flag stays true until other code sets it back to false.
	/// </summary>
	public void handleRankUpPanelFBShare()
	{
		rankUpPanelFBShareButtonClicked = true;	
	}
	
	public void handleRankUpPanelFBFriendsLB()
	{
		rankUpPanelFBFiendsLBButtonClicked = true;	
	}
	
	public void handleRankUpPanelNext()
	{
		rankUpPanelNextButtonClicked = true;	
	}
	
	public void handleRankUpPanelRematch()
	{
		rankUpPanelRematchButtonClicked = true;	
	}
	
	public void handleResultsPanelNext()
	{
		resultPanelNextButtonClicked = true;	
	}
	
	public void handleResultsPanelLeaderBoard()
	{
		resultPanelLeaderBoardButtonClicked = true;	
	}
	
	public void handleMissionPanelNext()
	{
		missionPanelNextButtonClicked = true;	
	}
	
	public void handleMissionPanelRematch()
	{
	}
	
	public void handleResultPanelRematch()
	{
		resultPanelRematchButtonClicked = true;	
	}
	
	
	/// <summary>
	/// Looks up the idle clip name through GetPlayerGunAnim(GET_IDLE_ANIM) and returns animGun's
	/// IsPlaying result for that name. The answer therefore depends on which gun's idle clip that
	/// lookup returns.
	/// </summary>
	public bool IsIdleAnimationOn()
	{
		return animGun.IsPlaying(GetPlayerGunAnim(GET_IDLE_ANIM));
	}
	
}
