/*
 * Spawns the player's and opponent's gun models for a match and prepares one preview gun for the
 * rank-up panel. InitGunObject picks the player's stance from the stances owned, spawns the
 * equipped gun prefab, then works out the opponent's gun and stance: from the AI level and stored
 * win count in single player, or from the opponent's chosen gun and owned stances in multiplayer.
 * Both guns are placed and attached to the right-hand bone of their soldier, and InitRankUpGun
 * runs last. InitRankUpGun picks the next locked gun whose unlock has not been shown, places it by
 * camera aspect, moves it to the particleCam layer and hides its container.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
public partial class MultiplayerScript : MonoBehaviour {




    /// <summary>
    /// Needs soldierPlayerObj and soldierEnemyObj to exist already, because both guns are attached
    /// to a bone looked up under them by path. Each call spawns two new gun objects and overwrites
    /// gunPlayerObject and gunOpponentObject.
    /// </summary>
    void InitGunObject() {
        // Starts as standing and is then set to the best stance the player owns, with prone
        // checked before crouch, so a player who owns both gets prone.
        int playerStanceId=Main.STANCE_STAND;

        // INIT GUN OBJECT BASED ON LOADED GUN ID
        if (Main.StanceOwned[Main.STANCE_PRONE] == 1) {
            // Each stance branch repeats the same gun test, and any equipped id other than AP,
            // SSX, MM or WM falls through to the T7 prefab. The spawn position given here does not
            // last: the localPosition assignment further down replaces it once both guns exist.
            if (Main.GetCurrentEquippedGunId() == Main.GUN_AP) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/AcePoint"), Main.GetGunPosition(Main.GUN_AP, Main.STANCE_PRONE), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/ScottSx"), Main.GetGunPosition(Main.GUN_SSX, Main.STANCE_PRONE), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/Marksman"), Main.GetGunPosition(Main.GUN_MM, Main.STANCE_PRONE), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/Wiedmann"), Main.GetGunPosition(Main.GUN_WM, Main.STANCE_PRONE), Quaternion.identity);
            }
            else {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/T7"), Main.GetGunPosition(Main.GUN_T7, Main.STANCE_PRONE), Quaternion.identity);
            }
            // Kept so that the final position lookup uses the same stance as the prefab chosen in
            // this branch.
            playerStanceId = Main.STANCE_PRONE;
        }
        else if (Main.StanceOwned[Main.STANCE_CROUCH] == 1) {
            if (Main.GetCurrentEquippedGunId() == Main.GUN_AP) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/AcePoint"), Main.GetGunPosition(Main.GUN_AP, Main.STANCE_CROUCH), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/ScottSx"), Main.GetGunPosition(Main.GUN_SSX, Main.STANCE_CROUCH), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/Marksman"), Main.GetGunPosition(Main.GUN_MM, Main.STANCE_CROUCH), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/Wiedmann"), Main.GetGunPosition(Main.GUN_WM, Main.STANCE_CROUCH), Quaternion.identity);
            }
            else {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/T7"), Main.GetGunPosition(Main.GUN_T7, Main.STANCE_CROUCH), Quaternion.identity);
            }
            playerStanceId = Main.STANCE_CROUCH;
        }
        else {
            if (Main.GetCurrentEquippedGunId() == Main.GUN_AP) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/AcePoint"), Main.GetGunPosition(Main.GUN_AP, Main.STANCE_STAND), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/ScottSx"), Main.GetGunPosition(Main.GUN_SSX, Main.STANCE_STAND), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_MM) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/Marksman"), Main.GetGunPosition(Main.GUN_MM, Main.STANCE_STAND), Quaternion.identity);
            }
            else if (Main.GetCurrentEquippedGunId() == Main.GUN_WM) {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/Wiedmann"), Main.GetGunPosition(Main.GUN_WM, Main.STANCE_STAND), Quaternion.identity);
            }
            else {
                gunPlayerObject = (GameObject)Instantiate(Resources.Load("Guns/T7"), Main.GetGunPosition(Main.GUN_T7, Main.STANCE_STAND), Quaternion.identity);
            }
            playerStanceId = Main.STANCE_STAND;
        }

        // Both values are assigned on every path of the branch below, which the compiler requires
        // before they are read to choose the opponent's prefab.
        int opponentGunId, opponentStanceId;

        // The opponent's gun rises with the AI level: above 20 gives T7, 16 to 20 gives WM, 11 to
        // 15 gives MM, 6 to 10 gives SSX, and 5 or less gives AP. For example, level 12 fails the
        // checks for above 20 and above 15 but passes the one for above 10, so the AI gets MM.
        if (isSinglePlayer) {
            // IS SINGLE PLAYER, DETERMINE ENEMY GUN AND STANCE
            if (Main.currentAILevel > 20) {
                opponentGunId = Main.GUN_T7;
            }
            else if (Main.currentAILevel > 15) {
                opponentGunId = Main.GUN_WM;
            }
            else if (Main.currentAILevel > 10) {
                opponentGunId = Main.GUN_MM;
            }
            else if (Main.currentAILevel > 5) {
                opponentGunId = Main.GUN_SSX;
            }
            else {
                opponentGunId = Main.GUN_AP;
            }

            // Written back to Main so that code reading the opponent's gun sees the one the AI was
            // given. In multiplayer this value is only read.
            Main.opponentSelectedGunId = opponentGunId;

            // The stored win count picks a band. Stand only is used below 10 wins, stand or crouch
            // from 10 to 14, and all three stances from 15 to 19. The same three-step pattern
            // repeats for 20 to 39, 40 to 69 and 70 or more.
            if (playerStoredWinsCountForCurrentMultiplayerMatch < 10) { // STAND STANCE
                opponentStanceId = Main.STANCE_STAND;
            }
            else if (playerStoredWinsCountForCurrentMultiplayerMatch < 15) { //STAND & CROUCH STANCE
                // The integer Range has an exclusive upper bound, so it returns 0, 1 or 2. Only 1
                // gives stand, so the odds are one third stand and two thirds crouch.
                int pickedRandomNumber = UnityEngine.Random.Range(0, 3);
                if (pickedRandomNumber == 1) // STAND STANCE
                    opponentStanceId = Main.STANCE_STAND;
                else // CROUCH STANCE
                    opponentStanceId = Main.STANCE_CROUCH;
            }
            else if (playerStoredWinsCountForCurrentMultiplayerMatch < 20) { //STAND, CROUCH & PRONE STANCE
                // This gives 0 to 3. A roll of 1 gives stand (one quarter), 2 or 3 gives prone
                // (one half), and 0 gives crouch (one quarter).
                int pickedRandomNumber = UnityEngine.Random.Range(0, 4);
                if (pickedRandomNumber == 1) // STAND STANCE
                    opponentStanceId = Main.STANCE_STAND;
                else if (pickedRandomNumber == 2 || pickedRandomNumber == 3)
                    opponentStanceId = Main.STANCE_PRONE;
                else // CROUCH STANCE
                    opponentStanceId = Main.STANCE_CROUCH;
            }
            else if (playerStoredWinsCountForCurrentMultiplayerMatch < 27) { // STAND STANCE
                // From 20 to 26 wins it is stand only again. Then 27 to 33 mixes stand and crouch,
                // and 34 to 39 uses all three stances with the same odds as above.
                opponentStanceId = Main.STANCE_STAND;
            }
            else if (playerStoredWinsCountForCurrentMultiplayerMatch < 34) { //STAND & CROUCH STANCE
                int pickedRandomNumber = UnityEngine.Random.Range(0, 3);
                if (pickedRandomNumber == 1) // STAND STANCE
                    opponentStanceId = Main.STANCE_STAND;
                else // CROUCH STANCE
                    opponentStanceId = Main.STANCE_CROUCH;
            }
            else if (playerStoredWinsCountForCurrentMultiplayerMatch < 40) { //STAND, CROUCH & PRONE STANCE
                int pickedRandomNumber = UnityEngine.Random.Range(0, 4);
                if (pickedRandomNumber == 1) // STAND STANCE
                    opponentStanceId = Main.STANCE_STAND;
                else if (pickedRandomNumber == 2 || pickedRandomNumber == 3)
                    opponentStanceId = Main.STANCE_PRONE;
                else // CROUCH STANCE
                    opponentStanceId = Main.STANCE_CROUCH;
            }
            else if (playerStoredWinsCountForCurrentMultiplayerMatch < 50) { // STAND STANCE
                opponentStanceId = Main.STANCE_STAND;
            }
            else if (playerStoredWinsCountForCurrentMultiplayerMatch < 60) { //STAND & CROUCH STANCE
                int pickedRandomNumber = UnityEngine.Random.Range(0, 3);
                if (pickedRandomNumber == 1) // STAND STANCE
                    opponentStanceId = Main.STANCE_STAND;
                else // CROUCH STANCE
                    opponentStanceId = Main.STANCE_CROUCH;
            }
            else if (playerStoredWinsCountForCurrentMultiplayerMatch < 70) { //STAND, CROUCH & PRONE STANCE
                int pickedRandomNumber = UnityEngine.Random.Range(0, 4);
                if (pickedRandomNumber == 1) // STAND STANCE
                    opponentStanceId = Main.STANCE_STAND;
                else if (pickedRandomNumber == 2 || pickedRandomNumber == 3)
                    opponentStanceId = Main.STANCE_PRONE;
                else // CROUCH STANCE
                    opponentStanceId = Main.STANCE_CROUCH;
            }
            else {
                // At 70 wins or more, every stance has an equal chance: 0 is crouch, 1 is stand
                // and 2 is prone, one third each.
                int pickedRandomNumber = UnityEngine.Random.Range(0, 3);
                if (pickedRandomNumber == 1) // STAND STANCE
                    opponentStanceId = Main.STANCE_STAND;
                else if (pickedRandomNumber == 2)
                    opponentStanceId = Main.STANCE_PRONE;
                else // CROUCH STANCE
                    opponentStanceId = Main.STANCE_CROUCH;
            }

            // The local variable has the same name as the field, so this. is needed to store it.
            // Only the single-player path writes the field here.
            this.opponentStanceId = opponentStanceId;
        }
        else {
            // MULTIPLAYER GAME
            opponentGunId = Main.opponentSelectedGunId;

            // SELECT THE BEST OWNED STANCE: PRONE, THEN CROUCH, THEN STAND
            if (Main.OpponentStanceOwned[Main.STANCE_PRONE] == 1) {
                // Uses the same priority as the player's own stance: prone if owned, then crouch,
                // then stand.
                opponentStanceId = Main.STANCE_PRONE;
            }
            else if (Main.OpponentStanceOwned[Main.STANCE_CROUCH] == 1) {
                opponentStanceId = Main.STANCE_CROUCH;
            }
            else {
                opponentStanceId = Main.STANCE_STAND;
            }
        }

        // GUN OBJECT BASED ON ENEMY'S SELECTED GUN AND STANCE
        if (opponentStanceId == Main.STANCE_PRONE) {
            // The prefab follows opponentGunId, with AcePoint used for any id other than SSX, MM,
            // WM or T7. The position looked up here uses other gun constants, but it is replaced
            // by the localPosition assignment below, which looks up opponentGunId itself.
            if (opponentGunId == Main.GUN_SSX) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/ScottSx"), Main.GetGunPosition(Main.GUN_AS50, Main.STANCE_PRONE), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_MM) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/Marksman"), Main.GetGunPosition(Main.GUN_DSR50, Main.STANCE_PRONE), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_WM) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/Wiedmann"), Main.GetGunPosition(Main.GUN_MS11, Main.STANCE_PRONE), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_T7) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/T7"), Main.GetGunPosition(Main.GUN_MS200, Main.STANCE_PRONE), Quaternion.identity);
            }
            else {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/AcePoint"), Main.GetGunPosition(Main.GUN_SVD, Main.STANCE_PRONE), Quaternion.identity);
            }
        }
        else if (opponentStanceId == Main.STANCE_CROUCH) {
            if (opponentGunId == Main.GUN_SSX) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/ScottSx"), Main.GetGunPosition(Main.GUN_AS50, Main.STANCE_CROUCH), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_MM) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/Marksman"), Main.GetGunPosition(Main.GUN_DSR50, Main.STANCE_CROUCH), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_WM) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/Wiedmann"), Main.GetGunPosition(Main.GUN_MS11, Main.STANCE_CROUCH), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_T7) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/T7"), Main.GetGunPosition(Main.GUN_MS200, Main.STANCE_CROUCH), Quaternion.identity);
            }
            else {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/AcePoint"), Main.GetGunPosition(Main.GUN_SVD, Main.STANCE_CROUCH), Quaternion.identity);
            }
        }
        else {
            if (opponentGunId == Main.GUN_SSX) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/ScottSx"), Main.GetGunPosition(Main.GUN_AS50, Main.STANCE_STAND), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_MM) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/Marksman"), Main.GetGunPosition(Main.GUN_DSR50, Main.STANCE_STAND), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_WM) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/Wiedmann"), Main.GetGunPosition(Main.GUN_MS11, Main.STANCE_STAND), Quaternion.identity);
            }
            else if (opponentGunId == Main.GUN_T7) {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/T7"), Main.GetGunPosition(Main.GUN_MS200, Main.STANCE_STAND), Quaternion.identity);
            }
            else {
                gunOpponentObject = (GameObject)Instantiate(Resources.Load("Guns/AcePoint"), Main.GetGunPosition(Main.GUN_SVD, Main.STANCE_STAND), Quaternion.identity);
            }
        }

        // Neither gun has a parent yet, so localPosition here sets the world position. Assigning
        // transform.parent below keeps that world position and works out the offset relative to
        // the hand bone. The player's lookup uses GetCurrentGunId together with the stance
        // recorded above.
        gunPlayerObject.transform.localPosition = Main.GetGunPosition(Main.GetCurrentGunId(), playerStanceId);
        gunOpponentObject.transform.localPosition = Main.GetGunPosition(opponentGunId, opponentStanceId);

        //SET GUNS AS PARENT TO HAND JOINT
        gunPlayerObject.transform.parent = soldierPlayerObj.transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand");
        // If Find gets no result for this bone path, the parent becomes null and the gun stays at
        // its world position, not attached to the soldier.
        gunOpponentObject.transform.parent = soldierEnemyObj.transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand");

        // Runs each time the match guns are built, so a new preview object is made on every call
        // in which some locked gun qualifies.
        InitRankUpGun();
    }

    /// <summary>
    /// Picks at most one gun to preview, checking in the order SSX, MM, WM, T7. It takes the first
    /// one whose unlock level is at or above the player's level and whose PlayerPrefs shown flag is
    /// not 1. GetInt returns 0 for a missing key, so a flag that was never set counts as not shown.
    /// For example, at level 4 with SSX unlocking at 6 and Gun1UnlockShown unset, SSX is chosen; if
    /// Gun1UnlockShown is 1, the MM check comes next.
    /// </summary>
    void InitRankUpGun() {
        // The test is <=, so a player whose level equals the gun's unlock level still sees the
        // preview.
        if (Main.achievements.levelNumber <= Main.gunLockLevels[Main.GUN_SSX] && PlayerPrefs.GetInt("Gun1UnlockShown") != 1) {  // player's level has not passed this gun's unlock level
            gunRankUpObj = (GameObject)Instantiate(Resources.Load("Guns/ScottSx"), new Vector3(0f, 0f, 0f), Quaternion.identity);
            // The message is the localized prefix, then the name of the level that unlocks the gun
            // (found by that level number), then the localized suffix.
            rankupPanelCanvas.GetComponent<RankUpCanvas>().lockedText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNames[Main.gunLockLevels[Main.GUN_SSX]] + ScriptLocalization.to_unlock_this_gun;
            gunRankUpObj.transform.parent = rankUpGuns.transform;

                // Bands by camera width over height: 16:9 (about 1.78) takes the first branch,
                // 16:10 (1.6) and 3:2 (1.5) take the second, and 4:3 (about 1.33) falls through to
                // the last. Narrower screens put the gun at a larger z. Rotation and scale are the
                // same in every branch; only the position changes.
                if (particleCamera.aspect >= 1.7) {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.35f, 1.0f, 0.9f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
                else if (particleCamera.aspect >= 1.5) {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.35f, 1.0f, 2f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
                else {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.4f, 1f, 2.9f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
        }
        else if (Main.achievements.levelNumber <= Main.gunLockLevels[Main.GUN_MM] && PlayerPrefs.GetInt("Gun2UnlockShown") != 1) {
            // The spawn position is replaced by the aspect-based localPosition below, the same as
            // with the zero vector used for the SSX preview.
            gunRankUpObj = (GameObject)Instantiate(Resources.Load("Guns/Marksman"), Main.GetGunPosition(Main.GUN_DSR50, Main.STANCE_PRONE), Quaternion.identity);
            rankupPanelCanvas.GetComponent<RankUpCanvas>().lockedText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNames[Main.gunLockLevels[Main.GUN_MM]] + ScriptLocalization.to_unlock_this_gun;
            gunRankUpObj.transform.parent = rankUpGuns.transform;

                // The offsets for each gun are tuned separately. Guns later in the order sit at a
                // larger z in the same band, for example 1.16 here against 0.9 for SSX on the
                // widest screens.
                if (particleCamera.aspect >= 1.7) {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.27f, 0.9f, 1.16f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
                else if (particleCamera.aspect >= 1.5) {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.35f, 0.9f, 2.16f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
                else {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.4f, 0.9f, 3.2f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
        }
        else if (Main.achievements.levelNumber <= Main.gunLockLevels[Main.GUN_WM] && PlayerPrefs.GetInt("Gun3UnlockShown") != 1) {
            // Same steps as the branches above: spawn the prefab, set the unlock message from this
            // gun's lock level, attach it under rankUpGuns, then place it by aspect.
            gunRankUpObj = (GameObject)Instantiate(Resources.Load("Guns/Wiedmann"), Main.GetGunPosition(Main.GUN_MS11, Main.STANCE_PRONE), Quaternion.identity);
            rankupPanelCanvas.GetComponent<RankUpCanvas>().lockedText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNames[Main.gunLockLevels[Main.GUN_WM]] + ScriptLocalization.to_unlock_this_gun;
            gunRankUpObj.transform.parent = rankUpGuns.transform;

                if (particleCamera.aspect >= 1.7) {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.3f, 0.9f, 1.62f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
                else if (particleCamera.aspect >= 1.5) {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.34f, 0.9f, 2.79f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
                else {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.39f, 0.9f, 3.84f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
        }
        else if (Main.achievements.levelNumber <= Main.gunLockLevels[Main.GUN_T7] && PlayerPrefs.GetInt("Gun4UnlockShown") != 1) {
            // Last gun in the order. If its shown flag is 1, or the player's level is above its
            // unlock level, no new preview is created in this call.
            gunRankUpObj = (GameObject)Instantiate(Resources.Load("Guns/T7"), Main.GetGunPosition(Main.GUN_MS200, Main.STANCE_PRONE), Quaternion.identity);
            rankupPanelCanvas.GetComponent<RankUpCanvas>().lockedText.GetComponent<Text>().text = ScriptLocalization.Rank_up_to + Main.achievements.LevelNames[Main.gunLockLevels[Main.GUN_T7]] + ScriptLocalization.to_unlock_this_gun;
            gunRankUpObj.transform.parent = rankUpGuns.transform;

                if (particleCamera.aspect >= 1.7) {
                    // On the widest band T7 sits at z 2.17, against 3.61 and 4.99 for the narrower
                    // bands.
                    gunRankUpObj.transform.localPosition = new Vector3(-0.24f, 0.97f, 2.17f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
                else if (particleCamera.aspect >= 1.5) {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.3f, 1, 3.61f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
                else {
                    gunRankUpObj.transform.localPosition = new Vector3(-0.33f, 0.95f, 4.99f);
                    gunRankUpObj.transform.localRotation = Quaternion.Euler(15, 180 + 55, 15);
                    gunRankUpObj.transform.localScale = new Vector3(2f, 2f, 1.4f);
                }
        }

        // SET PARTICLE CAM LAYER
        if (gunRankUpObj != null) {
            // GetComponentsInChildren returns the root's own Transform as well as those of its
            // active children, so the whole model moves to the particleCam layer, not just the top
            // object. After this, the rankUpGuns container is deactivated whether or not a preview
            // was made, which hides it and everything under it until something activates it.
            Transform[] transforms = gunRankUpObj.GetComponentsInChildren<Transform>();
            foreach (Transform t in transforms) {
                t.gameObject.layer = LayerMask.NameToLayer("particleCam");
            }
        }

        //DISABLE RANK UP GUNS
        rankUpGuns.SetActive(false);
    }

}
