using UnityEngine;

/// <summary>
/// Members that the other pieces and classes call and no piece declared: round and level state
/// accessors, gun position and gun lights, the thermal look of the level, and the voice lines.
/// Each works on the fields that MultiplayerScript.cs already holds for it.
/// </summary>
public partial class MultiplayerScript : MonoBehaviour
{
	/// <summary>
	/// Which soldier an animation call is for. PlayHurtAnimation treats 1 as the player and any
	/// other id as the opponent (the same ids as PlayIdleAnimation), so TO_IDLE_HURT is the
	/// opponent's hurt reaction.
	/// </summary>
	public static class ANIM_TO_PLAY
	{
		public const int TO_IDLE_HURT = 2;
	}

	/// <summary>
	/// Height above the camera gun at which setGunlightPos puts the gun lights.
	/// </summary>
	const float GUN_LIGHT_HEIGHT = 0.5f;

	public bool getRoundOverStatus()
	{
		return roundOverStatus;
	}

	public void setRoundOverStatus(bool _val)
	{
		roundOverStatus = _val;
	}

	/// <summary>
	/// Rounds the player has won in this match.
	/// </summary>
	public int GetWinRoundCount()
	{
		return winRoundCount;
	}

	/// <summary>
	/// True once the arena scene has been asked to load (loadLevelScene) or the asset bundle has
	/// loaded. The in-game menu does nothing before that.
	/// </summary>
	public bool IsLevelLoadComplete()
	{
		return levelassetloaded;
	}

	/// <summary>
	/// Puts both guns back at their offset in the hand for the gun and stance in use, as
	/// InitGunObject placed them. The player's stance is the best one owned; the opponent's is the
	/// one picked for the computer in single player and the best one owned online.
	/// </summary>
	void SetGunPosition()
	{
		int playerStanceId = Main.STANCE_STAND;
		if (Main.StanceOwned[Main.STANCE_PRONE] == 1)
		{
			playerStanceId = Main.STANCE_PRONE;
		}
		else if (Main.StanceOwned[Main.STANCE_CROUCH] == 1)
		{
			playerStanceId = Main.STANCE_CROUCH;
		}

		int enemyStanceId = opponentStanceId;
		if (!isSinglePlayer)
		{
			if (Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1)
			{
				enemyStanceId = Main.STANCE_PRONE;
			}
			else if (Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1)
			{
				enemyStanceId = Main.STANCE_CROUCH;
			}
			else
			{
				enemyStanceId = Main.STANCE_STAND;
			}
		}

		gunPlayerObject.transform.localPosition = Main.GetGunPosition(Main.GetCurrentGunId(), playerStanceId);
		gunOpponentObject.transform.localPosition = Main.GetGunPosition(Main.opponentSelectedGunId, enemyStanceId);
	}

	/// <summary>
	/// Switches the lights that hang under the camera gun (rotationGun) on or off. Scope view turns
	/// them off, normal play turns them on.
	/// </summary>
	void setGunLightsStatus(bool _val)
	{
		foreach (Light gunLight in rotationGun.GetComponentsInChildren<Light>())
		{
			gunLight.enabled = _val;
		}
	}

	/// <summary>
	/// Called every frame by the camera once the binocular view has settled; the gun lights are
	/// moved over the camera gun only the first time in a round.
	/// </summary>
	public void setGunlightPos()
	{
		if (!doOnceSetPoLightOverGun)
		{
			return;
		}
		doOnceSetPoLightOverGun = false;
		foreach (Light gunLight in rotationGun.GetComponentsInChildren<Light>())
		{
			gunLight.transform.position = rotationGun.transform.position + Vector3.up * GUN_LIGHT_HEIGHT;
		}
	}

	/// <summary>
	/// Lets setGunlightPos place the gun lights again; SetRoundStarted calls it for every round.
	/// </summary>
	void resetGunlightPos()
	{
		doOnceSetPoLightOverGun = true;
	}

	/// <summary>
	/// Thermal vision: the level's materials turn white (whiteMatForThermal's colour) so the
	/// soldiers stand out, until ThermalEffectComplete puts the stored colours back. The in-game
	/// menu has already set the thermal flags and switched the fog off.
	/// </summary>
	public void InitThermalEffect()
	{
		doOnceToThermal = true;
		doOnceFromThermal = false;

		if (level == null)
		{
			return;
		}
		if (!doonceMatStoreStatus)
		{
			Renderer[] renderers = level.GetComponentsInChildren<Renderer>();
			levelMats = new Material[renderers.Length];
			storeColorInfoThermal = new Color[renderers.Length];
			totalMatCount = 0;
			foreach (Renderer r in renderers)
			{
				levelMats[totalMatCount] = r.material;
				storeColorInfoThermal[totalMatCount] = r.material.color;
				totalMatCount++;
			}
			doonceMatStoreStatus = true;
		}

		for (int i = 0; i < totalMatCount; i++)
		{
			levelMats[i].color = whiteMatForThermal.color;
		}
		restoreLevelMats = true;
	}

	/// <summary>
	/// Ends thermal vision: the level's materials get back the colours stored by InitThermalEffect.
	/// </summary>
	public void ThermalEffectComplete()
	{
		doOnceToThermal = false;
		doOnceFromThermal = true;

		if (restoreLevelMats)
		{
			for (int i = 0; i < totalMatCount; i++)
			{
				levelMats[i].color = storeColorInfoThermal[i];
			}
			restoreLevelMats = false;
		}
	}

	/// <summary>
	/// Plays one of the given voice clips, picked at random: its clip is copied into the holder
	/// source, which plays it, so the holder keeps its own mute setting (handleMultiplayerVOSound).
	/// </summary>
	void playRandomVO(AudioSource holder, params AudioSource[] clips)
	{
		AudioSource picked = clips[UnityEngine.Random.Range(0, clips.Length)];
		holder.clip = picked.clip;
		holder.Play();
	}

	void playVictoryVO()
	{
		playRandomVO(VO_win, VO_clip_win1, VO_clip_win2, VO_clip_win3, VO_clip_win4, VO_clip_win5, VO_clip_win6,
			VO_clip_win7, VO_clip_win8, VO_clip_win9, VO_clip_win10, VO_clip_win11);
	}

	void playDefeatVO()
	{
		playRandomVO(VO_losing, VO_clip_lose1, VO_clip_lose2, VO_clip_lose3, VO_clip_lose4, VO_clip_lose5,
			VO_clip_lose6, VO_clip_lose7);
	}

	void playStartVO()
	{
		playRandomVO(VO_gamescene, VO_clip_start1, VO_clip_start2, VO_clip_start3, VO_clip_start4);
	}

	void playKneeVO()
	{
		playRandomVO(VO_knee, VO_clip_knee1, VO_clip_knee2, VO_clip_knee3, VO_clip_knee4);
	}

	void playArmsVO()
	{
		playRandomVO(VO_arms, VO_clip_arms1, VO_clip_arms2);
	}

	void playPlayerSpotsEnemyVO()
	{
		playRandomVO(VO_gamescene, VO_clip_playerspotsenemy1, VO_clip_playerspotsenemy2);
	}
}
