/*
 * Resolves one sniper shot per fire request and turns a hit into opponent damage, a kill, or a
 * miss. checkTargetKill is driven by per-frame time through Time.deltaTime, and most of its state
 * lives in static fields on Main that other code also reads. When a fire request is pending, it
 * fires, casts the stored ray against the player layer, and sorts the hit collider's name into
 * head, torso or limb. Damage comes from the player's power scaled by a zone or armour percentage.
 * The result ends in one of three outcomes: a kill with stats, achievements and camera changes; a
 * wound with hurt effects; or a miss counted toward the wind and distance assist. In multiplayer
 * each outcome is also reported to the other side as a "K~", "H~" or miss message.
 */
using UnityEngine;

public partial class MultiplayerScript : MonoBehaviour
{
	/// <summary>
	/// Runs once per frame. Each fire request is consumed on the first frame it is seen, so only
	/// one shot is resolved per request. All damage and kill work sits behind the doubleTapStatus
	/// check; frames with no request only advance gameTimer.
	/// </summary>
	void checkTargetKill ()
	{
		float distanceAdjFactor = 0.0f;
		bool opponentDefeated = false;

		// The match timer runs only while neither side has won the round. Once either kill flag is
		// set, gameTimer stops at its current value.
		if (!Main.opponentKilledYou && !Main.youKilledOpponent) {
			gameTimer += Time.deltaTime;
		}

		// A shot is resolved only when a double-tap fire request is pending and shootBulletStatus
		// is false.
		if (doubleTapStatus && !shootBulletStatus) {

			// Ray is a struct, so this local copy keeps the ray as it was before shootBullet runs.
			// Every later cast and miss position in this call uses this copy or storedBulletRay.
			Ray lastFireRay = storedBulletRay;
		
			// The request flag is cleared before firing, so the shot and the hit test below run
			// once per request and not again on the next frame.
			doubleTapStatus = false;

			shootBullet ();

			// The spotting voice line plays on the first resolved shot only, until
			// doonceplayerspotsenemy is cleared elsewhere.
			if (!doonceplayerspotsenemy) {

				doonceplayerspotsenemy = true;

				playPlayerSpotsEnemyVO ();
			}

			RaycastHit hit;

			// The cast reaches at most 2000 units and only hits colliders on playerLayer. A ray
			// that finds nothing takes the miss branch at the bottom of the method.
			if (Physics.Raycast (lastFireRay, out hit, 2000, playerLayer.value)) {

				// Any hit on the layer breaks the run of consecutive misses that drives the wind
				// and distance assist, even when the collider name matches no zone.
				missedShotCountContinuos = 0;//reset miss count

				// The three zone flags are cleared first so that at most one of them is true for
				// this shot. A collider whose name matches none of the lists below leaves all
				// three false, which later skips the damage block entirely.
				headShot = false;
				torsoShot = false;
				legShot = false;

				if (hit.collider.gameObject.name == "Head") {
					headShot = true;
				} else if (hit.collider.gameObject.name == "Torso") {
					torsoShot = true;
				} else if (hit.collider.gameObject.name == "Pelvis") {
					torsoShot = true;
				} else if (hit.collider.gameObject.name == "Lf_Chest" || hit.collider.gameObject.name == "Rt_Chest") {
					torsoShot = true;
				} else if (hit.collider.gameObject.name == "Lf_Thighs" || hit.collider.gameObject.name == "Lf_Shin" || hit.collider.gameObject.name == "Lf_Shoe" || hit.collider.gameObject.name == "Rt_Thighs" || hit.collider.gameObject.name == "Rt_Shin" || hit.collider.gameObject.name == "Rt_Shoe" 
					|| hit.collider.gameObject.name == "Rt_Shoulder" || hit.collider.gameObject.name == "Rt_Forarm" || hit.collider.gameObject.name == "Rt_Wrist"
					|| hit.collider.gameObject.name == "Lf_Shoulder" || hit.collider.gameObject.name == "Lf_Forarm" || hit.collider.gameObject.name == "Lf_Wrist") {
					legShot = true;
				}

				// The hit area is reported to the in-game menu for any named collider, before the
				// one-time check on startShootingStatus.
				inGameMenuRefScript.setHitBodyArea (1, hit.collider.gameObject.name);

				// startShootingStatus is set to false right after this check. A later shot can
				// then deal no damage until something sets the flag again, even though the ray
				// still hits.
				if (startShootingStatus) {//If the target has been shot

					//Status based on zone collided

					hitPointRayCast = hit;

					distanceAdjFactor = Vector3.Distance (soldierEnemyObj.transform.position, hitForAdjust.point);

					// The raw hit point is stored for other code in the class that places hit
					// effects.
					bulletHitPoint = hit.point;

					startShootingStatus = false;

					// Distance, wind and damage handling below happen only for recognised zones.
					// An unnamed collider on the player layer ends processing here.
					if (headShot || torsoShot || legShot) {

						// These are exact float comparisons against GetDistanceOffset. An offset
						// of exactly 200 or 250 advances the first set of distance achievements,
						// and 300 advances the second. Any other value, such as 275, advances
						// neither.
						if (GetDistanceOffset () == 200.0f || GetDistanceOffset () == 250.0f) {
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_SHOTS_200_PLUS_DISTANCE, 0);
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_SHOTS_200_PLUS_DISTANCE, 0);
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_SHOTS_200_PLUS_DISTANCE, 0);
						} else if (GetDistanceOffset () == 300.0f || GetDistanceOffset () == 250.0f) {
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_SHOTS_250_PLUS_DISTANCE, 0);
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_SHOTS_250_PLUS_DISTANCE, 0);
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_SHOTS_250_PLUS_DISTANCE, 0);
						}

						// The wind value must be strictly beyond 4 in either direction. A wind of
						// exactly 4 or -4 advances neither set.
						if (GetWindOffset () > 4) {
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_SHOTS_PLUS_4_WIND, 0);
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_SHOTS_PLUS_4_WIND, 0);
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_SHOTS_PLUS_4_WIND, 0);
						} else if (GetWindOffset () < -4) {
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_SHOTS_MINUS_4_WIND, 0);
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_SHOTS_MINUS_4_WIND, 0);
							Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_SHOTS_MINUS_4_WIND, 0);
						}

						// The last-shot flags are cleared for every recognised hit and then set
						// for one zone below. The kill block reads them to pick which kill-type
						// achievements advance.
						lastShotHeadShot = false;
						lastShotBodyShot = false;
						lastShotLimbsShot = false;

						// Once the round is won, later hits still update the distance and wind
						// achievements above but deal no damage and award no kill.
						if (!Main.youKilledOpponent) {//If the round has not been won yet

							bool killedOpp = false;
							
							// Base damage percentages by zone: head 100, torso 80, limb 40. The
							// starting 50 is overwritten whenever a zone flag is set, which is
							// always true inside this block.
							int armourShotModifierVariable = 50;//limb hitbox value - no armour

							if (headShot) {
								armourShotModifierVariable = 100;
							} else if (torsoShot) {
								armourShotModifierVariable = 80;
							} else if (legShot) {
								armourShotModifierVariable = 40;
							}

							//if opponent hit, player has won this round 

							if (headShot) {

								// playerStats is null-checked for the shot counters. The kill path
								// further down calls it without a check.
								if(Main.playerStats != null) {
									Main.playerStats.AddTotalHeadShots (1);
								}

								lastShotHeadShot = true;

								winWithHeadShot = true;

								// The head-shot star achievements are not gated on the tutorial
								// flags, unlike the torso star achievements further down.
								Main.achievements.SetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_GET_1_HEAD_SHOT);	
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_RACK_UP_5_HEAD_SHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_10_HEADSHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_15_HEADSHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_25_HEAD_SHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_50_HEADSHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_75_HEAD_SHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_150_HEAD_SHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_350_HEAD_SHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_1000_HEAD_SHOTS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_3_HEADSHOTS_IN_ROW, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_5_HEADSHOTS_IN_ROW, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_6_HEADSHOTS_IN_ROW, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_PLUS_10_HEADSHOTS, 0);

								//update some chieves
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_4_HEAD_SHOT, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_10_HEAD_SHOT, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_20_HEAD_SHOT, 0);

								// Streak counters: a head shot advances the head in-a-row counter
								// in each gold tier (2, 4, 6) and resets the torso, pelvis, heart,
								// limbs and lungs streaks in the same tier. A run of head shots
								// therefore stays unbroken only while no other zone is hit.
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEAD_SHOT_INAROW, 0);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_TORSO_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_PELVIS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEART_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LIMBS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LUNGS_SHOT_INAROW);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEAD_SHOT_INAROW, 0);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_TORSO_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_PELVIS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEART_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LIMBS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LUNGS_SHOT_INAROW);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEAD_SHOT_INAROW, 0);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_TORSO_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_PELVIS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEART_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LIMBS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LUNGS_SHOT_INAROW);

								// A head hit means the round can no longer be won by limb shots
								// alone. This method only ever clears onlyLimbsShot.
								onlyLimbsShot = false;

								// Both counters cover this level only. The total hits counter
								// later decides whether a kill counts as an injured-enemy kill.
								thisLevelHeadShotsCount++;
								thisLevelShotshitCount++;

								//get the item opponent has to decide hit points taken away
								for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++) {
									if (Main.OpponentArmorOwnedData != null &&
									    Main.OpponentArmorOwnedData [i, Main.HEAD_UPGRADE] == 1) {
										
										//update shotModifier
										armourShotModifierVariable = Main.ArmorData [i, Main.HEAD_UPGRADE + 3];
										
									}
								}

								// Landing any hit while still at full health marks first blood.
								// This flag is never cleared here, so once set it stays for the
								// rest of the call chain.
								if (Main.playerMaxHealth == Main.playerHealth) {
									newScoreFirstBlood = true;
								}

							} else if (torsoShot) {

								if(Main.playerStats != null) {
									Main.playerStats.AddTotalBodyShots (1);
								}

								lastShotBodyShot = true;

								winWithHeadShot = false;

								// The pelvis is recorded in PlayerPrefs under "hitgroin" the first
								// time it is hit. It also advances its own count and streak and
								// resets the other five streaks in each tier.
								if (hit.collider.gameObject.name == "Pelvis") {

									PlayerPrefs.SetInt ("hitgroin", 1);

									thisLevelPelvisShotsCount++;	
									//Update some chieves
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_4_PELVIS_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_10_PELVIS_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_20_PELVIS_SHOT, 0);

									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_PELVIS_SHOT_INAROW, 0);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEART_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LUNGS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_TORSO_SHOT_INAROW);

									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_PELVIS_SHOT_INAROW, 0);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEART_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LUNGS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_TORSO_SHOT_INAROW);

									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_PELVIS_SHOT_INAROW, 0);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEART_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LUNGS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_TORSO_SHOT_INAROW);

								} else if (hit.collider.gameObject.name == "Lf_Chest") {

									thisLevelHeartShotsCount++;	

									//Update some chieves
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_1_HEART_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_2_HEART_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_3_HEART_SHOT, 0);

									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_TORSO_SHOT_INAROW);

									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_TORSO_SHOT_INAROW);
								
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_TORSO_SHOT_INAROW);
								
								} else if (hit.collider.gameObject.name == "Rt_Chest") {
								
									thisLevelLungsShotsCount++;	

									//Update some chieves
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_1_LUNGS_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_2_LUNGS_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_3_LUNGS_SHOT, 0);

									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_TORSO_SHOT_INAROW);

									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_TORSO_SHOT_INAROW);
							
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LIMBS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_TORSO_SHOT_INAROW);
								
								} else {
								
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_4_TORSO_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_10_TORSO_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_20_TORSO_SHOT, 0);

									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_TORSO_SHOT_INAROW, 0);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LIMBS_SHOT_INAROW);

									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_TORSO_SHOT_INAROW, 0);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LIMBS_SHOT_INAROW);

									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_TORSO_SHOT_INAROW, 0);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEAD_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_PELVIS_SHOT_INAROW);
									Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LIMBS_SHOT_INAROW);
									thisLevelTorsoShotsCount++;	
								
								}

								onlyLimbsShot = false;

								// Torso star achievements, and the head-shot streak resets that go
								// with them, happen only outside both tutorial states. A torso hit
								// during a tutorial therefore does not break a head-shot star
								// streak.
								if (!Main.tutorialFirstPlayOnEnd && !Main.tutorialOn) { //only update stars when tutorial off

									Main.achievements.SetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_GET_1_TORSO_SHOT);	
									Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_GET_5_TORSO_SHOT, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_10_TORSO_SHOT, 0);
									Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_10_TORSOSHOTS, 0);
									Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_50_TORSO_SHOTS, 0);
									Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_TOTAL_100_TORSO_SHOTS, 0);
									Main.achievements.ResetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_3_HEADSHOTS_IN_ROW);
									Main.achievements.ResetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_5_HEADSHOTS_IN_ROW);
									Main.achievements.ResetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_6_HEADSHOTS_IN_ROW);

									//update some chieves
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_20_TORSO_SHOT, 0);

								}

								thisLevelShotshitCount++;

								//get the item opponent has to decide hit points taken away
								for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++) {
									if (Main.OpponentArmorOwnedData != null &&
									    Main.OpponentArmorOwnedData [i, Main.BODY_UPGRADE] == 1) {
										
										//update shotModifier
										armourShotModifierVariable = Main.ArmorData [i, Main.BODY_UPGRADE + 3];
										
									}
								}

								if (Main.playerMaxHealth == Main.playerHealth) {
									newScoreFirstBlood = true;
								}

							} else if (legShot) {

								// Limb hits count toward level hits as well. Two limb hits are
								// enough to make a later kill an injured-enemy kill.
								thisLevelLimbsShotsCount++;

								thisLevelShotshitCount++;

								if(Main.playerStats != null) {
									Main.playerStats.AddTotalLimbsShot (1);
								}

								lastShotLimbsShot = true;

								winWithHeadShot = false;

								// A limb hit always breaks the head-shot star streaks, with no
								// tutorial gate.
								Main.achievements.ResetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_3_HEADSHOTS_IN_ROW);
								Main.achievements.ResetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_5_HEADSHOTS_IN_ROW);
								Main.achievements.ResetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_6_HEADSHOTS_IN_ROW);

								//update some chieves
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_4_LIMBS_SHOT, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_10_LIMBS_SHOT, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_20_LIMBS_SHOT, 0);

								// A limb hit advances the limbs streak in each tier and resets all
								// five other streaks, including heart and lungs.
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LIMBS_SHOT_INAROW, 0);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEAD_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_HEART_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_LUNGS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_PELVIS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_2_TORSO_SHOT_INAROW);

								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LIMBS_SHOT_INAROW, 0);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEAD_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_HEART_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_LUNGS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_PELVIS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_4_TORSO_SHOT_INAROW);

								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LIMBS_SHOT_INAROW, 0);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEAD_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_HEART_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_LUNGS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_PELVIS_SHOT_INAROW);
								Main.menuAchievements.ResetAchievementCounter (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_6_TORSO_SHOT_INAROW);

								//get the item opponent has to decide hit points taken away
								for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++) {
									if (Main.OpponentArmorOwnedData != null &&
									    Main.OpponentArmorOwnedData [i, Main.HAND_UPGRADE] == 1) {
										
										//update shotModifier
										armourShotModifierVariable = Main.ArmorData [i, Main.HAND_UPGRADE + 3];
										
									}
								}

								if (Main.playerMaxHealth == Main.playerHealth) {
									newScoreFirstBlood = true;
								}
							}

							//update across systems immediately so player doesn't get hurt more if clever with clicking
							healthDeductedByShot = Mathf.FloorToInt ((Main.playerPower * armourShotModifierVariable) / 100f);//Apply damage;

							// The health before this hit is kept so other code can show how much
							// was taken.
							opponentHealthStored = Main.opponentHealth;

							//Adjust by current stored value
							Main.opponentHealth -= healthDeductedByShot;

							// In either tutorial state the opponent dies to any recognised hit,
							// because health is forced to 0 after the deduction. Analytics then
							// logs tutorial step 3 with the elapsed step time, and the step timer
							// restarts.
							if(Main.tutorialOn || Main.tutorialFirstPlayOn) {

								//delay scope display during the tutorial
								inGameMenuRefScript.delayScopeDisplay = true;

								Main.opponentHealth = 0;

								Main.variablesDictionary.Clear();
								Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
								Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
								Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
								Main.CallToFuseBox ("Complete Tutorial Step", "Tutorial Step Number", "Step 3");

								Main.timeForThisStep = 0.0f;

							}

							//Wind distance tutorial
							if (Main.showWindDistancetutorial) {
								// During the wind and distance tutorial, the first hit at the
								// aim-and-fire stage moves the tutorial on to its distance stage.
								if (inGameMenuRefScript.tutorialInternalId == inGameMenuRefScript.TUT_WIND_AIM_AND_FIRE) {
									inGameMenuRefScript.tutorialInternalId = inGameMenuRefScript.TUT_DISTANCE_START;
								}

								// A hit at the final tutorial stage closes the tutorial, persists
								// that in PlayerPrefs, and forces a kill so the round ends.
								if (inGameMenuRefScript.tutorialInternalId == inGameMenuRefScript.TUT_WINDDISTANCE_END) {
									Main.logEvent ("WIND_DISTANCE_TUTORIAL_DONE");
									Main.showWindDistancetutorial = false;
									Main.windDistancetutorialOn = true;//set to true after distance tutorial complete
									PlayerPrefs.SetInt ("windDistancetutorialOn", 1);
									Main.opponentHealth = 0; // set opponent health here to 0 so side scroller starts
								}
							}
													
							// Non-lethal hits never leave less than 10 health. For example, 35
							// health minus 28 damage gives 7, which is raised to 10, so the next
							// hit of any size is still needed to finish. Health forced to 0 by the
							// tutorials skips this because the range excludes 0.
							if (Main.opponentHealth < 10 && Main.opponentHealth > 0) {
								//Padding to 10
								Main.opponentHealth = 10;
							}

							//------------------
							//Check Residual Health
							if (Main.opponentHealth <= 0) {

								//Set a 0 residual
								Main.opponentHealth = 0;

								killedOpp = true;

								playerWonThisRound = true;

								// The collider that took the killing shot is kept for the death
								// handling that follows.
								soldiercolliderRef = hit.collider.gameObject;

							} else {

								//AUDIO ONLY ON NONFATAL LIMB HITS
								if (legShot) {
									if (hit.collider.gameObject.name == "Rt_Thighs" || hit.collider.gameObject.name == "Lf_Thighs") {
										playKneeVO ();
									} else if (hit.collider.gameObject.name == "Rt_Shoulder" || hit.collider.gameObject.name == "Rt_Forarm" || hit.collider.gameObject.name == "Rt_Wrist"
										|| hit.collider.gameObject.name == "Lf_Shoulder" || hit.collider.gameObject.name == "Lf_Forarm" || hit.collider.gameObject.name == "Lf_Wrist") {
										playArmsVO ();
									}
								}

								// Restarting the counter at 0 restarts the health-loss display
								// effect for this hit.
								Main.showOpponentHealthDeductionEffect = true;
								Main.showOpponentHealthDeductionEffectCounter = 0.0f;

							}

							if (killedOpp) {

								if (Main.steadyPillOn) {
									Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_KILL_WITH_PILL_ON);
								
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_PILL_ON_4_TIMES, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_KILL_WITH_PILL_ON_6_TIMES, 0);	

								}

								if (Main.thermalOn) {
									Main.menuAchievements.SetAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_KILL_WITH_THERMAL_ON);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_THERMAL_ON_4_TIMES, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_KILL_WITH_THERMAL_ON_6_TIMES, 0);
								}

								//Check if player won with firstblood - otherwise it is a comeback kill
								if (!newScoreFirstBlood) {
									newScoreComeBackKill = true;
								}

								inGameMenuRefScript.resetSilhoutes();

								// The level hit counter already includes this shot. A one-shot
								// kill gives 1 and is not counted as an injured-enemy kill, while
								// any kill after an earlier hit this level gives 2 or more.
								if (thisLevelShotshitCount >= 2) {
									Main.playerStats.AddInjuredEnemyKills (1);
								}

								Main.playerStats.AddTotalKills (1);

								opponentDead = true;

								// The close camera animation is started and the in-game popup
								// canvas is hidden as part of every kill, before the kill
								// achievements are recorded.
								Camera.main.GetComponent<MultiPlayerCamera>().SetCameraCloseAnimParameters();
								inGameMenuRefScript.inGamePopupCanvas.gameObject.SetActive (false);

								//Achievements
								if (hit.collider.gameObject.name == "Pelvis") {
									PlayerPrefs.SetInt ("killgroin", 1);
								}

								// Only one of the three last-shot flags is true here, so exactly
								// one kill-type group advances, chosen by the killing shot's zone.
								if (lastShotHeadShot) {
									Main.achievements.SetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_WIN_WITH_HEAD_SHOT);
									//update some chieves
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_KILL_WITH_HEAD_SHOT_2_TIMES, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_HEAD_SHOT_4_TIMES, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_KILL_WITH_HEAD_SHOT_6_TIMES, 0);
								}

								// Torso kills are split again by collider name: Pelvis, Rt_Chest
								// and Lf_Chest have their own kill counters, and any other torso
								// name falls to the plain torso kill counters.
								if (lastShotBodyShot) {

									Main.achievements.SetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_KILL_ONLY_WITH_TORSO_SHOT);
									Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_10_KILLS_WITH_TORSO_SHOT, 0);
									if (hit.collider.gameObject.name == "Pelvis") {
										//update some chieves
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_KILL_WITH_PELVIS_SHOT_2_TIMES, 0);
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_PELVIS_SHOT_4_TIMES, 0);
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_KILL_WITH_PELVIS_SHOT_6_TIMES, 0);
									} else if (hit.collider.gameObject.name == "Rt_Chest") {
										//update some chieves
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_KILL_WITH_LUNGS_SHOT_2_TIMES, 0);
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_LUNGS_SHOT_4_TIMES, 0);
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_KILL_WITH_LUNGS_SHOT_6_TIMES, 0);
								
									} else if (hit.collider.gameObject.name == "Lf_Chest") {
										//update some chieves
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_KILL_WITH_HEART_SHOT_2_TIMES, 0);
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_HEART_SHOT_4_TIMES, 0);
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_KILL_WITH_HEART_SHOT_6_TIMES, 0);
								
									} else {
										//update some chieves
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_KILL_WITH_TORSO_SHOT_2_TIMES, 0);
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_TORSO_SHOT_4_TIMES, 0);
										Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_KILL_WITH_TORSO_SHOT_6_TIMES, 0);
									}
								}

								if (lastShotLimbsShot) {

									Main.achievements.UpdateAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_5_KILLS_WITH_LIMB_SHOT, 0);
									//update some chieves
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_KILL_WITH_LIMBS_SHOT_2_TIMES, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_KILL_WITH_LIMBS_SHOT_4_TIMES, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_KILL_WITH_LIMBS_SHOT_6_TIMES, 0);

								}

								// The hand-and-leg win star depends on onlyLimbsShot still being
								// true. Any head or torso hit earlier in the round clears it.
								if (onlyLimbsShot) {
									Main.achievements.SetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_WIN_WITH_HANDLEG_SHOT);
								}

								// A kill without injury is judged by the player's health being at
								// its maximum at the moment of the kill.
								if (Main.playerMaxHealth == Main.playerHealth) {
									Main.achievements.SetAchievement (Main.achievements.TYPE_TWO_STAR, Main.achievements.ACHV_KILL_WITHOUT_INJURY);
									//update some chieves
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_KILL_WITHOUT_INJURY_6_TIMES, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_KILL_WITHOUT_INJURY_4_TIMES, 0);
									Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_ONE_GOLD, NewAchievements.NEWACHV_GET_KILL_WITHOUT_INJURY_2_TIMES, 0);
								}

								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_3_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_20_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_10_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_40_KILLS, 0);

								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_60_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_PLUS_80_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_5_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_20_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_35_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_50_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_75_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_100_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_150_KILLS, 0);				
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_750_KILLS, 0);
								Main.achievements.UpdateAchievement (Main.achievements.TYPE_ONE_STAR, Main.achievements.ACHV_TOTAL_1250_KILLS, 0);

								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_5_KILLS, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_10_KILLS, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_TWO_GOLD, NewAchievements.NEWACHV_GET_15_KILLS, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_20_KILLS, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_30_KILLS, 0);
								Main.menuAchievements.UpdateAchievement (Main.menuAchievements.TYPE_THREE_GOLD, NewAchievements.NEWACHV_GET_25_KILLS, 0);
					
								// Setting this flag stops gameTimer and blocks any further damage
								// from later hits in the round.
								Main.youKilledOpponent = true;

								dooncecleankill = false;

								// The kill time comes from the per-round timer in single player
								// and from the shared match timer in multiplayer, so fastest-kill
								// records mix the two sources.
								if (isSinglePlayer) {
									Main.playerShotTime = Main.oneRoundTimeCounter;
								} else {
									Main.playerShotTime = Main.commonMatchTimerCounter;
								}

								// Kills in rounds 1 and 2 of the wind and distance tutorial log
								// tutorial steps 12 and 13, then restart the step timer. Other
								// rounds log nothing.
								if (Main.showWindDistancetutorial) {
	
									if (roundCount == 1) {
										Main.variablesDictionary.Clear();
										Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
										Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
										Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
										Main.CallToFuseBox ("Complete Tutorial Step", "Tutorial Step Number", "Step 12");
										Main.timeForThisStep = 0.0f;
									}

									if (roundCount == 2) {
										Main.variablesDictionary.Clear();
										Main.variablesDictionary.Add("Seconds to complete step", Main.timeForThisStep.ToString());
										Main.variablesDictionary.Add("Total Mins play time", Main.playerStats.GetTotalMinsPlayTime().ToString());
										Main.variablesDictionary.Add("Total sessions", Main.playerStats.GetTotalSessions().ToString());
										Main.CallToFuseBox ("Complete Tutorial Step", "Tutorial Step Number", "Step 13");
										Main.timeForThisStep = 0.0f;
									}
								}

								// A new fastest kill is recorded only after more than two games
								// played and outside the wind and distance tutorial. The stored
								// time is replaced only when this kill is strictly faster.
								if (Main.playerShotTime < Main.playerStats.GetFastestKillTime () && Main.playerStats.GetTotalGamesPlayed () > 2 && !Main.showWindDistancetutorial) {
									newScorefastestKill = true;
									Main.playerStats.SetFastestKillTime (Main.playerShotTime);
									Debug.Log ("PlayerShotTime Fastest Time:" + Main.playerShotTime);
								}

								//Send opponent the match time of the kill in ms
								int msForMatchTimerCounter = Mathf.FloorToInt(Main.commonMatchTimerCounter * 1000);

								if(!isSinglePlayer) {
									// The kill message is "K~", the milliseconds, "~", and the
									// name of the collider that was hit. It is sent reliably and
									// only in multiplayer.
									Main.sendReliableMessage ("K~" + msForMatchTimerCounter + "~" + hit.collider.gameObject.name);
								}
							
							} else {

								if (!isSinglePlayer) {
									// A wounding hit sends "H~", the opponent's remaining health
									// after padding, "~", and the collider name.
									Main.sendReliableMessage ("H~" + Main.opponentHealth + "~" + hit.collider.gameObject.name);
								}
							
								//Hit effects
								float fracOfPlayersRemainingHealth = Mathf.Floor (Main.opponentHealth) / Mathf.Floor (Main.opponentMaxHealth);

								// On a non-lethal hit, the hurt animation, the bullet hit
								// animation flag and the large blood effect are all triggered
								// together.
								PlayHurtAnimation (ANIM_TO_PLAY.TO_IDLE_HURT);

								playBulletHitAnim = true;

								playLargeBloodFX ();

							}
						}
					}
				}
			} else {
			
				//Update missed shot count wind distance training
				missedShotCountContinuos++;

				// Two misses in a row switch the assist on with its own count restarted, and the
				// miss run starts again at 0. So the assist is re-triggered every second
				// consecutive miss.
				if (missedShotCountContinuos >= 2) {
					Main.assistWindDistanceOn = true;
					Main.assistWindDistCount = 0;//Start from 0 again

					missedShotCountContinuos = 0;
				}

				// The miss effect is started only if one is not already running. Its particle is
				// placed 50 units along the fired ray, since a miss has no hit point to use.
				if (!bulletHitMissOn) {
					bulletHitMissOn = true;
					bulletHitDelayCounter = 0.0f;
                    posMissParticle = storedBulletRay.GetPoint(50f);
				}

				if (!isSinglePlayer) {
					// A miss is sent as "H~-1~" followed by a single space in place of a collider
					// name, so the receiver can tell it apart from a real hit by the -1 health
					// value.
					Main.sendReliableMessage ("H~" + -1 + "~" + " ");
				}

			}
		}
	}
}
