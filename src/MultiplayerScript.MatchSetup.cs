/*
 * Sets up a match once the level has loaded and runs the player's shots, magazine and hit effects
 * during play. setupAfterLoadLevelComplete clones two soldiers from one template. In single player
 * it rolls which stances the opponent has. It builds the player's animated gun, places the
 * soldiers and works out power and health through SetupLevel and CalculateTotalHealth. It then
 * resets the per-level counters, takes the match's energy cost and may queue one menu achievement
 * in PlayerPrefs. GetPlayerGunModel creates the gun model once and keeps it in gunAnimationsModel,
 * and later calls reuse it. shootBullet fills the shared bullet state (start and end points,
 * timer, speed, status flag) from storedBulletRay, and updateBullet reads it each frame, so
 * storedBulletRay must be set before shootBullet or the blood effects run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public partial class MultiplayerScript : MonoBehaviour
{

    /// <summary>
    /// Order matters: the soldiers must exist before bulletImpact is parented to the enemy and
    /// before SetupLevel moves them, and the gun model must exist before its Animation component is
    /// read near the end.
    /// </summary>
    private void setupAfterLoadLevelComplete()
    {
        // The camera rotation is set only when none of the four tutorial flags is on; tutorials
        // leave the camera as it is.
        if (!Main.tutorialOn && !Main.buyUpgradeTutorialOn && !Main.scopeTutorialOn && !Main.showWindDistancetutorial)
        {
            SetCameraRotation();

        }
        // Player and enemy soldiers are two separate clones of the same soldierObj template; only
        // their positions and skins set later tell them apart.
        soldierPlayerObj = new GameObject();
        soldierPlayerObj = Instantiate(soldierObj);
        soldierEnemyObj = new GameObject();
        soldierEnemyObj = Instantiate(soldierObj);

        // set the stance availability for the single player matches
        if (isSinglePlayer)
        {
            // Opponent stance table for single player. With thirtythreeOn the opponent only
            // stands. Any entry a branch does not assign keeps the value OpponentStanceOwned
            // already held.
            if (Main.thirtythreeOn)
            {
                Main.OpponentStanceOwned[Main.STANCE_PRONE] = 0;
                Main.OpponentStanceOwned[Main.STANCE_CROUCH] = 0;
                Main.OpponentStanceOwned[Main.STANCE_STAND] = 1;
            }
            else
            {
                if (Main.sixtySixOn)
                {
                    // Random.Range with int arguments excludes the maximum, so rRndmise is 0..9;
                    // values 0-2 (30%) give crouch, 3-9 (70%) give stand only.
                    int rRndmise = UnityEngine.Random.Range(0, 10);
                    if (rRndmise < 3)
                    {
                        Main.OpponentStanceOwned[Main.STANCE_PRONE] = 0;
                        Main.OpponentStanceOwned[Main.STANCE_CROUCH] = 1;
                    }
                    else
                    {
                        Main.OpponentStanceOwned[Main.STANCE_PRONE] = 0;
                        Main.OpponentStanceOwned[Main.STANCE_CROUCH] = 0;
                        Main.OpponentStanceOwned[Main.STANCE_STAND] = 1;
                    }

                }
                else
                {

                    // Same 0..9 roll with three bands: 0-1 (20%) sets only prone to 1, 2-4 (30%)
                    // gives crouch, 5-9 (50%) gives stand only.
                    int rRndmise = UnityEngine.Random.Range(0, 10);
                    if (rRndmise < 2)
                    {
                        Main.OpponentStanceOwned[Main.STANCE_PRONE] = 1;
                    }
                    else
                    {
                        if (rRndmise < 5)
                        {
                            Main.OpponentStanceOwned[Main.STANCE_PRONE] = 0;
                            Main.OpponentStanceOwned[Main.STANCE_CROUCH] = 1;
                        }
                        else
                        {
                            Main.OpponentStanceOwned[Main.STANCE_PRONE] = 0;
                            Main.OpponentStanceOwned[Main.STANCE_CROUCH] = 0;
                            Main.OpponentStanceOwned[Main.STANCE_STAND] = 1;
                        }

                    }
                }
            }
        }


        InitGunObject();

        HideShadows(1);
        HideShadows(2);


        // Called here for its side effects: it sets the local z of rotationGun for the equipped
        // gun and creates the animated gun model if none exists yet. The returned object is not
        // used.
        GetPlayerGunModel();
        InitializeGunsBarrelsScopeMagazine();
        SetScopeBarrelOfCameraGun();
        updateSkinCameraGun();

        PlayIdleAnimation(1);
        PlayIdleAnimation(2);

        // Setting transform.parent keeps the world position, so bulletImpact stays at this fixed
        // world point and its offset from the enemy is fixed now, before SetupLevel moves the
        // enemy, and it follows the enemy from then on.
        bulletImpact.transform.position = new Vector3(0.12f, 1.48f, 1.26f);
        bulletImpact.transform.parent = soldierEnemyObj.transform;
        hitForAdjust = new RaycastHit();




        // SetupLevel places both soldiers at spawn index 0 and then runs CalculateTotalHealth,
        // which fills player power, health, capacity, fire rate and reload time.
        SetupLevel();


        setupLevelAfterAssetBundleLoading();

        // Two bullets, one for the player and one for the enemy, both cloned at this object's
        // transform; updateBullet and updateBulletEnemy move them later.
        bulletProjectile = Instantiate(bulletObj, transform.position, transform.rotation);
        bulletProjectileEnemy = Instantiate(bulletObj, transform.position, transform.rotation);
        SetGunPosition();

        // Per-level statistics start from zero for every new match.
        thisLevelShotsFiredCount = 0;
        thisLevelHeadShotsCount = 0;
        thisLevelShotshitCount = 0;
        thisLevelCoinsEarned = 0;
        thisLevelHitsReceiveCount = 0;
        thisLevelWinBonusCoins = 0;


        skinBonusXP = 0;



        // Rounds count from 1; SetupLevelResetGame turns this into spawn index roundCount - 1.
        roundCount = 1;


        // In the tutorial the round is not started, the result screen stays hidden and the gun
        // model is hidden.
        if (!Main.tutorialOn)
        {
            SetRoundStarted(true);
        }
        else
        {
            setResultScreenStatus(false);
            roundStarted = false;
            GetPlayerGunModel().SetActive(false);
        }


        bloodOnEnemyObj.SetActive(false);

        SetWindDistance_v02();


        // CalculateTotalHealth already assigned these three values inside SetupLevel; they are
        // read again here with the same getters.
        Main.capacity = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId());
        Main.reloadTime = mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId());
        Main.fireRate = mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId());
        // Left edge of a box 25% of the screen wide, centred horizontally. For example, at 1920 px
        // wide: 960 - 480/2 = 720.
        targetRoundX = (((float)Screen.width / 2) - ((float)Screen.width * 0.25f / 2));

        onlyLimbsShot = true;
        // The first three winRoundIds entries are cleared; GetRoundCount reports 3 rounds.
        for (int j = 0; j < 3; j++)
        {
            winRoundIds[j] = 0;
        }



        setupMenuObjects();
        doOnceSetUpRank = true;

        // alreadyAchievedStars is taken after IncrementAchievement, so it already counts any
        // increment made for this match.
        Main.achievements.SetLevelUp(false);
        Main.achievements.IncrementAchievement();
        Main.thisGamechievedStars = 0;
        Main.alreadyAchievedStars = Main.achievements.achievedStars;

        // A full magazine; UpdateCapacity lowers gunCapacity by one per shot and starts a reload
        // when it reaches 0.
        gunCapacity = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId());

        fixFovForEndScreens = false;
        winRoundCount = 0;
        opponentWinRoundCount = 0;


        // Energy is charged only outside tutorials. The "-N" label appears 8 s later and is hidden
        // 2 s after that through two nested LeanTween delayed calls.
        if (!Main.tutorialOn && !Main.buyUpgradeTutorialOn && !Main.scopeTutorialOn && !Main.showWindDistancetutorial)
        {
            Main.fuelCount -= (int)Main.energyPerMatch;

            energyDecreText.text = "-" + Main.energyPerMatch.ToString();
            LeanTween.delayedCall(8f, delegate ()
            {
                if (!energyDecreText.gameObject.activeSelf)
                {
                    energyDecreText.gameObject.SetActive(true);
                }

                LeanTween.delayedCall(2f, delegate ()
                {

                    if (energyDecreText.gameObject.activeSelf)
                    {
                        energyDecreText.gameObject.SetActive(false);
                    }


                }

            );

            }

        );
        }



        Debug.Log("ENERGy ANIM");

        // The fuel count is saved on every call, tutorial or not. If LastFuelTime is missing or
        // has at most one character (GetString returns an empty string for a missing key), it is
        // stamped with the current UTC time and Main._lastSavedTime is set to match.
        PlayerPrefs.SetInt("TotalFuel", Main.fuelCount);
        if (PlayerPrefs.GetString("LastFuelTime").Length <= 1)
        {
            PlayerPrefs.SetString("LastFuelTime",
                                  DateTime.UtcNow.ToString());
            Main._lastSavedTime = DateTime.UtcNow;
        }

        scopeQuadObj.SetActive(false);

        // Both rematch flags are cleared so that a rematch from the previous match does not carry
        // over.
        Main.readyForRematch = false;
        Main.opponentReadyForRematch = false;

        // The AI level is chosen only in single player, and this check asks mainScriptRef rather
        // than reading isSinglePlayer.
        if (mainScriptRef.GetIsSinglePlayerOn())
        {
            botAIScriptRef.SelectAILevelVer2();
        }

        // Requires the equipped gun to be one of the five that GetPlayerGunModel handles;
        // otherwise it returns null. The idle clip is looked up by name through GetPlayerGunAnim.
        animGun = GetPlayerGunModel().GetComponent<UnityEngine.Animation>();
        animGun.clip = animGun.GetClip(GetPlayerGunAnim(GET_IDLE_ANIM));
        animGun.Play();

        updateSkin();
        updateSkinOpponent();
        dontDisplayDisconnectMessage = false;
        Main.hideRematch = false;

        setScopeQuadOn = false;



        SetLockPlanesPositions();



        #region Achievement Logic
        // Each block runs only while gotAchvInMenu is still 0, so at most one achievement is
        // queued per call and the first matching block in this order wins. A match writes
        // gotAchvInMenu = 1 and the major and minor ids.
        if (PlayerPrefs.GetInt("gotAchvInMenu") == 0)
        {
            if (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_HELMET_3)
            {
                // Ownership is checked at column 2 of ArmorOwnedData for the head slot.
                if (mainScriptRef.ArmorOwnedData[2, Main.Armor_HEAD] == 1)
                {
                    PlayerPrefs.SetInt("gotAchvInMenu", 1);
                    PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
                    PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_HELMET_3);
                }
            }
        }
        if (PlayerPrefs.GetInt("gotAchvInMenu") == 0)
        {
            if (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_BODYARMOR_3)
            {
                if (mainScriptRef.ArmorOwnedData[2, Main.Armor_BODY] == 1)
                {
                    PlayerPrefs.SetInt("gotAchvInMenu", 1);
                    PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
                    PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_BODYARMOR_3);
                }
            }
        }
        if (PlayerPrefs.GetInt("gotAchvInMenu") == 0)
        {
            if (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_FULLY_UPGRADE_BARREL)
            {
                // Index checked for each gun: AP 2, SSX 4, MM 6, WM 8, T7 11; any other gun keeps
                // 2. For example, with SSX equipped the achievement needs GunsOwnedData[SSX,
                // BARREL, 4] == 1.
                int barrel = 2;
                if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
                {
                    barrel = 2;
                }
                if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
                {
                    barrel = 4;
                }
                if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
                {
                    barrel = 6;
                }
                if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
                {
                    barrel = 8;
                }
                if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
                {
                    barrel = 11;
                }
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.BARREL, barrel] == 1)
                {
                    PlayerPrefs.SetInt("gotAchvInMenu", 1);
                    PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
                    PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_FULLY_UPGRADE_BARREL);
                }
            }
        }
        if (PlayerPrefs.GetInt("gotAchvInMenu") == 0)
        {
            if (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_FULLY_UPGRADE_SCOPE)
            {
                // The same per-gun index table as the barrel block, applied here to the SCOPE
                // slot.
                int barrel = 2;
                if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
                {
                    barrel = 2;
                }
                if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
                {
                    barrel = 4;
                }
                if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
                {
                    barrel = 6;
                }
                if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
                {
                    barrel = 8;
                }
                if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
                {
                    barrel = 11;
                }
                if (Main.GunsOwnedData[Main.GetCurrentEquippedGunId(), Main.SCOPE, barrel] == 1)
                {
                    PlayerPrefs.SetInt("gotAchvInMenu", 1);
                    PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
                    PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_FULLY_UPGRADE_SCOPE);
                }
            }
        }
        if (PlayerPrefs.GetInt("gotAchvInMenu") == 0)
        {
            if (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UPGRADE_TO_PRONE)
            {
                // Queued only if the player owns the prone stance.
                if (Main.StanceOwned[Main.STANCE_PRONE] == 1)
                {
                    PlayerPrefs.SetInt("gotAchvInMenu", 1);
                    PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
                    PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UPGRADE_TO_PRONE);
                }
            }
        }
        if (PlayerPrefs.GetInt("gotAchvInMenu") == 0)
        {
            if (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_PURCHASE_T7_TERINATOR)
            {
                if (Main.GunsOwned[Main.GUN_MS200] == 1)
                {
                    PlayerPrefs.SetInt("gotAchvInMenu", 1);
                    PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
                    PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_PURCHASE_T7_TERINATOR);
                }
            }
        }
        if (PlayerPrefs.GetInt("gotAchvInMenu") == 0)
        {
            if (Main.achievements.threeStarCurrentCounter == Main.achievements.ACHV_UNLOCK_ALL_GUNS)
            {
                // Requires all five guns handled in this file to be owned.
                if (Main.GunsOwned[Main.GUN_AP] == 1 && Main.GunsOwned[Main.GUN_SSX] == 1 && Main.GunsOwned[Main.GUN_MM] == 1 && Main.GunsOwned[Main.GUN_WM] == 1 && Main.GunsOwned[Main.GUN_T7] == 1)
                {
                    PlayerPrefs.SetInt("gotAchvInMenu", 1);
                    PlayerPrefs.SetInt("menuAchvMajorId", Main.achievements.TYPE_THREE_STAR);
                    PlayerPrefs.SetInt("menuAchvMinorId", Main.achievements.ACHV_UNLOCK_ALL_GUNS);
                }
            }
        }
        #endregion

        // Each mode flag has its own match counter, saved at once so it persists across sessions.
        if (Main.thirtythreeOn)
        {
            Main.userHelpMatchCount += 1;
            PlayerPrefs.SetInt("userHelpMatchCount", Main.userHelpMatchCount);
        }

        if (Main.sixtySixOn)
        {
            Main.userHelpMatchCount66 += 1;
            PlayerPrefs.SetInt("userHelpMatchCount66", Main.userHelpMatchCount66);
        }

        // The tutorial starts in BINOCULOR_VIEW.
        if (Main.tutorialOn)
        {
            SetCurrentViewId(BINOCULOR_VIEW);
        }

    }

    /// <summary>
    /// Shows or hides the enemy soldier only; the player soldier is not touched.
    /// </summary>
    public void SetActivePlayer(bool _val)
    {
        soldierEnemyObj.SetActive(_val);
    }

    /// <summary>
    /// Sets rotationGun's local z for the equipped gun and mode, with thirtythreeOn checked before
    /// sixtySixOn, and returns the cached model. For example, SSX with sixtySixOn gives z = 1.02.
    /// The model is created only while gunAnimationsModel is null, so once it exists it is returned
    /// for any of the five guns and only the z offset changes.
    /// </summary>
    public GameObject GetPlayerGunModel()
    {
        Vector3 localPos = rotationGun.transform.localPosition;
        if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
        {
            if (Main.thirtythreeOn)
            {
                localPos.z = 1.12f;
            }
            else
            {
                if (Main.sixtySixOn)
                {
                    localPos.z = 1.0f;
                }
                else
                {
                    localPos.z = 1.0f;
                }

            }
            rotationGun.transform.localPosition = localPos;
            if (gunAnimationsModel == null)
            {
                // The prefab's own transform values are read before parenting and applied again as
                // local values, so they become offsets from rotationGun. For a fresh root
                // instance, rotation equals localRotation.
                gunAnimationsModel = (GameObject)Instantiate(Resources.Load("Guns/AcePoint_Animated"));
                Vector3 pos = gunAnimationsModel.transform.localPosition;
                Quaternion quat = gunAnimationsModel.transform.rotation;
                Vector3 scale = gunAnimationsModel.transform.localScale;

                gunAnimationsModel.transform.parent = rotationGun.transform;
                gunAnimationsModel.transform.localPosition = pos;
                gunAnimationsModel.transform.localRotation = quat;
                gunAnimationsModel.transform.localScale = scale;
                gunAnimationsModel.SetActive(true);
            }
            return (gunAnimationsModel);
        }
        else
        {
            if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
            {
                if (Main.thirtythreeOn)
                {
                    localPos.z = 1.2f;
                }
                else
                {
                    if (Main.sixtySixOn)
                    {
                        localPos.z = 1.02f;
                    }
                    else
                    {
                        localPos.z = 1f;
                    }
                }
                rotationGun.transform.localPosition = localPos;
                if (gunAnimationsModel == null)
                {
                    gunAnimationsModel = (GameObject)Instantiate(Resources.Load("Guns/ScottSx_Animated"));
                    Vector3 pos = gunAnimationsModel.transform.localPosition;
                    Quaternion quat = gunAnimationsModel.transform.rotation;
                    Vector3 scale = gunAnimationsModel.transform.localScale;

                    gunAnimationsModel.transform.parent = rotationGun.transform;
                    gunAnimationsModel.transform.localPosition = pos;
                    gunAnimationsModel.transform.localRotation = quat;
                    gunAnimationsModel.transform.localScale = scale;
                    gunAnimationsModel.SetActive(true);
                }
                return (gunAnimationsModel);
            }
            else
            {
                if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
                {
                    if (Main.thirtythreeOn)
                    {
                        localPos.z = 1.25f;
                    }
                    else
                    {
                        if (Main.sixtySixOn)
                        {
                            localPos.z = 1.0f;
                        }
                        else
                        {
                            localPos.z = 0.84f;
                        }
                    }

                    rotationGun.transform.localPosition = localPos;
                    if (gunAnimationsModel == null)
                    {
                        gunAnimationsModel = (GameObject)Instantiate(Resources.Load("Guns/Marksman_Animated"));
                        Vector3 pos = gunAnimationsModel.transform.localPosition;
                        Quaternion quat = gunAnimationsModel.transform.rotation;
                        Vector3 scale = gunAnimationsModel.transform.localScale;

                        gunAnimationsModel.transform.parent = rotationGun.transform;
                        gunAnimationsModel.transform.localPosition = pos;
                        gunAnimationsModel.transform.localRotation = quat;
                        gunAnimationsModel.transform.localScale = scale;
                        gunAnimationsModel.SetActive(true);
                    }
                    return (gunAnimationsModel);
                }
                else
                {
                    if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
                    {
                        if (Main.thirtythreeOn)
                        {
                            localPos.z = 1.0f;
                        }
                        else
                        {
                            if (Main.sixtySixOn)
                            {
                                localPos.z = 1.05f;
                            }
                            else
                            {
                                localPos.z = 0.95f;
                            }
                        }


                        rotationGun.transform.localPosition = localPos;
                        if (gunAnimationsModel == null)
                        {
                            gunAnimationsModel = (GameObject)Instantiate(Resources.Load("Guns/Weidmann_Animated"));
                            Vector3 pos = gunAnimationsModel.transform.localPosition;
                            Quaternion quat = gunAnimationsModel.transform.rotation;
                            Vector3 scale = gunAnimationsModel.transform.localScale;

                            gunAnimationsModel.transform.parent = rotationGun.transform;
                            gunAnimationsModel.transform.localPosition = pos;
                            gunAnimationsModel.transform.localRotation = quat;
                            gunAnimationsModel.transform.localScale = scale;
                            gunAnimationsModel.SetActive(true);
                        }
                        return (gunAnimationsModel);
                    }
                    else
                    {
                        if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
                        {
                            if (Main.thirtythreeOn)
                            {
                                localPos.z = 1.3f;
                            }
                            else
                            {
                                if (Main.sixtySixOn)
                                {
                                    localPos.z = 1.15f;
                                }
                                else
                                {
                                    localPos.z = 1.1f;
                                }
                            }


                            rotationGun.transform.localPosition = localPos;
                            if (gunAnimationsModel == null)
                            {
                                gunAnimationsModel = (GameObject)Instantiate(Resources.Load("Guns/T7_Animated"));
                                Vector3 pos = gunAnimationsModel.transform.localPosition;
                                Quaternion quat = gunAnimationsModel.transform.rotation;
                                Vector3 scale = gunAnimationsModel.transform.localScale;

                                gunAnimationsModel.transform.parent = rotationGun.transform;
                                gunAnimationsModel.transform.localPosition = pos;
                                gunAnimationsModel.transform.localRotation = quat;
                                gunAnimationsModel.transform.localScale = scale;
                                gunAnimationsModel.SetActive(true);
                            }
                            return (gunAnimationsModel);
                        }
                    }
                }
            }
        }
        // Any gun id other than the five above gets null, and rotationGun is left unmoved.
        return (null);
    }

    /// <summary>
    /// Maps the equipped gun and an animation id (idle, aim-to-idle, idle-to-aim, reload) to the
    /// clip name that Animation.GetClip expects. An unknown gun or id returns string.Empty. The
    /// Marksman reload clip alone ends in "01".
    /// </summary>
    public string GetPlayerGunAnim(int _animId)
    {

        if (Main.GetCurrentEquippedGunId() == Main.GUN_AP)
        {
            if (_animId == GET_IDLE_ANIM)
            {
                return "AcePoint AP 7.62_Idle";
            }
            else
            {
                if (_animId == GET_AIM_TO_IDLE)
                {
                    return "AcePoint AP 7.62_AimToIdle";
                }
                else
                {
                    if (_animId == GET_IDLE_TO_AIM)
                    {
                        return "AcePoint AP 7.62_IdleToAim";
                    }
                    else
                    {
                        if (_animId == GET_RELOAD)
                        {
                            return "AcePoint AP 7.62_Reload";
                        }
                    }
                }
            }
        }
        else
        {
            if (Main.GetCurrentEquippedGunId() == Main.GUN_SSX)
            {
                if (_animId == GET_IDLE_ANIM)
                {
                    return "Scott Sx 99_Idle";
                }
                else
                {
                    if (_animId == GET_AIM_TO_IDLE)
                    {
                        return "Scott Sx 99_AimToIdle";
                    }
                    else
                    {
                        if (_animId == GET_IDLE_TO_AIM)
                        {
                            return "Scott Sx 99_IdleToAim";
                        }
                        else
                        {
                            if (_animId == GET_RELOAD)
                            {
                                return "Scott Sx 99_Reload";
                            }
                        }
                    }
                }
            }
            else
            {
                if (Main.GetCurrentEquippedGunId() == Main.GUN_MM)
                {
                    if (_animId == GET_IDLE_ANIM)
                    {
                        return "Marksman M II_Idle";
                    }
                    else
                    {
                        if (_animId == GET_AIM_TO_IDLE)
                        {
                            return "Marksman M II_AimToIdle";
                        }
                        else
                        {
                            if (_animId == GET_IDLE_TO_AIM)
                            {
                                return "Marksman M II_IdleToAim";
                            }
                            else
                            {
                                if (_animId == GET_RELOAD)
                                {
                                    return "Marksman M II_Reload01";
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (Main.GetCurrentEquippedGunId() == Main.GUN_WM)
                    {
                        if (_animId == GET_IDLE_ANIM)
                        {
                            return "Weidmann WM .50_Idle";
                        }
                        else
                        {
                            if (_animId == GET_AIM_TO_IDLE)
                            {
                                return "Weidmann WM .50_AimToIdle";
                            }
                            else
                            {
                                if (_animId == GET_IDLE_TO_AIM)
                                {
                                    return "Weidmann WM .50_IdleToAim";
                                }
                                else
                                {
                                    if (_animId == GET_RELOAD)
                                    {
                                        return "Weidmann WM .50_Reload";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Main.GetCurrentEquippedGunId() == Main.GUN_T7)
                        {
                            if (_animId == GET_IDLE_ANIM)
                            {
                                return "T7 Terminator_Idle";
                            }
                            else
                            {
                                if (_animId == GET_AIM_TO_IDLE)
                                {
                                    return "T7 Terminator_AimToIdle";
                                }
                                else
                                {
                                    if (_animId == GET_IDLE_TO_AIM)
                                    {
                                        return "T7 Terminator_IdleToAim";
                                    }
                                    else
                                    {
                                        if (_animId == GET_RELOAD)
                                        {
                                            return "T7 Terminator_Reload";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return (string.Empty);
    }

    public Vector3 GetOpponentPosition()
    {
        return (soldierEnemyObj.transform.position);
    }

    public int getOpponentIndex()
    {
        return (opponentPlayerIndex);
    }


    public bool getSinglePlayer()
    {
        return (isSinglePlayer);
    }

    public void setSinglePlayer(bool _val)
    {
        isSinglePlayer = _val;
    }
    /// <summary>
    /// Always reports 3, whatever the state of the match.
    /// </summary>
    public int GetRoundCount()
    {
        return (3);
    }
    /// <summary>
    /// Spawn index for a new round: rounds 1-3 use positions 0, 1 and 2 in turn, and from round 4
    /// on one of 0..2 is picked at random. For example, roundCount 2 gives index 1, and roundCount
    /// 5 gives 4, which is above 2, so it is randomised. The enemy is then turned to face the main
    /// camera.
    /// </summary>
    void SetupLevelResetGame()
    {

        int lRandoSetup = roundCount - 1;
        if (lRandoSetup > 2)
        {
            lRandoSetup = UnityEngine.Random.Range(0, 3);
        }



        soldierPlayerObj.transform.position = Main.playerPositionsArray[lRandoSetup];
        soldierEnemyObj.transform.position = Main.enemyPositionArray[lRandoSetup];
        Camera lMainCams = Camera.main;
        soldierEnemyObj.transform.LookAt(lMainCams.transform.position);
    }
    /// <summary>
    /// Both modes put the soldiers at spawn index 0 and turn the enemy toward the main camera. Only
    /// single player records the starting win total and calls SetupLevelMultiplayer(false, false),
    /// and only multiplayer raises setEnemyPosition.
    /// </summary>
    void SetupLevel()
    {
        if (isSinglePlayer)
        {
            Main.playerStartWinMatches = Main.playerStats.GetTotalWins();
            mainScriptRef.SetupLevelMultiplayer(false, false);
            soldierPlayerObj.transform.position = Main.playerPositionsArray[0];
            soldierEnemyObj.transform.position = Main.enemyPositionArray[0];
            Camera lMainCam = Camera.main;
            soldierEnemyObj.transform.LookAt(lMainCam.transform.position);
        }
        else
        {
            soldierPlayerObj.transform.position = Main.playerPositionsArray[0];
            soldierEnemyObj.transform.position = Main.enemyPositionArray[0];
            setEnemyPosition = true;
            Camera lMainCam = Camera.main;
            soldierEnemyObj.transform.LookAt(lMainCam.transform.position);
        }
        CalculateTotalHealth();
    }


    /// <summary>
    /// Derives this match's player power, health and gun stats, and the opponent's health outside
    /// single player. In single player the opponent values are not touched here.
    /// </summary>
    void CalculateTotalHealth()
    {

        Main.playerPower = mainScriptRef.GetPower(Main.GetCurrentEquippedGunId());

        if (Main.GetCurrentGunId() == Main.GUN_AP)
        {
            Main.maxFovMatches = 30;
        }

        if (Main.GetCurrentGunId() == Main.GUN_SSX)
        {
            Main.maxFovMatches = 40;
        }

        if (Main.GetCurrentGunId() == Main.GUN_MM)
        {
            Main.maxFovMatches = 40;
        }

        if (Main.GetCurrentGunId() == Main.GUN_WM)
        {
            Main.maxFovMatches = 40;
        }

        if (Main.GetCurrentGunId() == Main.GUN_T7)
        {
            Main.maxFovMatches = 40;
        }




        // maxFovMatches is only assigned above for the five handled guns; for any other gun the
        // value already held in Main is used as the divisor.
        if (Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()] >= 5)
        {
            // Once numMatchesFovSS reaches 5, power drops by round((n - 4) * (P - P/2) /
            // maxFovMatches), with nothing to stop it. For example, P = 200, n = 10, maxFov = 40
            // gives 6 * 100 / 40 = 15, so power becomes 185. At n = maxFov + 4 it is halved, and
            // higher counts lower it further.
            float _lowerPower = (((float)Main.playerPower) * 0.5f);
            float _higherPower = (float)Main.playerPower;
            Main.playerPower = Main.playerPower - Mathf.RoundToInt(((float)(Main.numMatchesFovSS[Main.GetCurrentEquippedGunId()] - 4)) * (_higherPower - _lowerPower) / (float)Main.maxFovMatches);
        }


        // Max health is set equal to the starting health, so the match starts at full health.
        Main.playerHealth = mainScriptRef.GetPlayerHealth();
        Main.playerMaxHealth = Main.playerHealth;
        Main.capacity = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId());
        Main.fireRate = mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId());
        Main.reloadTime = mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId());

        if (!isSinglePlayer)
        {
            // In the editor the opponent gets random stats, since int Random.Range excludes the
            // maximum: health 100..199 and power 100..149. On a device only health comes from
            // opponentOriginalHealthOnceInRoom, and opponentPower is left as it was.
            if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
            {
                Main.opponentHealth = UnityEngine.Random.Range(100, 200);
                Main.opponentMaxHealth = Main.opponentHealth;
                Main.opponentPower = UnityEngine.Random.Range(100, 150);
            }
            else
            {
                Main.opponentHealth = Main.opponentOriginalHealthOnceInRoom;
                Main.opponentMaxHealth = Main.opponentHealth;
            }
        }
    }

    public Transform getOpponentTransform()
    {
        return (soldierEnemyObj.transform);
    }

    public Transform getPlayerTransform()
    {
        return (soldierPlayerObj.transform);
    }

    void checkKillCondition()
    {

    }
    void checkDoubleTapStatus()
    {
        if (GetScopeStatus())
        {

        }
    }

    /// <summary>
    /// Starts a player shot. The bullet runs along storedBulletRay from 100 units behind its origin
    /// to 2000 units ahead, and the end point is then raised by 0.95 and shifted 0.75 on x. The
    /// first startBulletPos assignment is replaced at once by the ray-based one.
    /// </summary>
    void shootBullet()
    {


        Camera.main.GetComponent<MultiPlayerCamera>().SetDoOnceSetCameraPosition();

        inGameMenuRefScript.triggerTopBar();

        startBulletPos = new Vector3(Camera.main.transform.position.x + 0.05f, Camera.main.transform.position.y + 0.15f, Camera.main.transform.position.z);
        startBulletPos = storedBulletRay.GetPoint(-100f);
        endBulletPos = storedBulletRay.GetPoint(2000f);
        endBulletPos = new Vector3(endBulletPos.x + 0.75f, endBulletPos.y + 0.95f, endBulletPos.z);

        bulletTrail.SetActive(true);
        // These fields are the state that updateBullet reads each frame; timer and speed start at
        // zero so the flight begins at startBulletPos.
        shootBulletStatus = true;
        playHighSound = true;
        bulletTimer = 0.0f;
        muzzleVelocity = 0.0f;

        if (Main.playerStats != null)
        {
            Main.playerStats.AddTotalShotsFired(1);
        }

        // Tells the bot AI that the player fired first.
        botAIScriptRef.SetPlayerFoundYouFirst(true);

        thisLevelShotsFiredCount++;

        bulletHitMissOn = false;
    }



    /// <summary>
    /// muzzleVelocity grows by 1000 * deltaTime each frame and is passed to MoveTowards as the
    /// distance from the fixed start, so the bullet moves at about 1000 units per second. After 2 s
    /// it has covered about 2000 of the roughly 2100-unit path. It is then hidden and parked at x =
    /// -1000.
    /// </summary>
    void updateBullet()
    {
        if (shootBulletStatus)
        {
            if (bulletTimer >= 2.0f)
            {
                bulletTrail.SetActive(false);
                bulletTimer = 0.0f;
                shootBulletStatus = false;
                bulletProjectile.transform.position = new Vector3(-1000f, 0f, 0f);
                bulletTrail.transform.position = new Vector3(-1000f, 0f, 0f);
            }
            else
            {
                muzzleVelocity = muzzleVelocity + Time.deltaTime * 1000f;
                bulletTimer += Time.deltaTime;
                bulletProjectile.transform.position = Vector3.MoveTowards(startBulletPos, endBulletPos, muzzleVelocity);
                bulletTrail.transform.position = bulletProjectile.transform.position;
                bulletTrail.transform.rotation = Camera.main.transform.rotation;
                // The trail takes the camera's rotation with its pitch negated, its yaw raised by
                // 2 degrees and no roll.
                bulletTrail.transform.rotation = Quaternion.Euler(-1 * bulletTrail.transform.rotation.eulerAngles.x, bulletTrail.transform.rotation.eulerAngles.y + 2.0f, 0);
            }
        }
    }

    /// <summary>
    /// The enemy bullet moves at half the player's rate, 500 units per second. The trail copies the
    /// projectile's position before it moves, so it lags one frame behind. After more than 2 s only
    /// the trail is hidden; the projectile stays where it stopped.
    /// </summary>
    void updateBulletEnemy()
    {
        if (shootBulletEnemyStatus)
        {
            muzzleVelocityEnemy = muzzleVelocityEnemy + Time.deltaTime * 500.0f;
            bulletTrailEnemy.transform.position = bulletProjectileEnemy.transform.position;
            bulletProjectileEnemy.transform.position = Vector3.MoveTowards(startBulletPosEnemy, endBulletPosEnemy, muzzleVelocityEnemy);
            bulletTimerEnemy += Time.deltaTime;
            if (bulletTimerEnemy > 2.0f)
            {
                shootBulletEnemyStatus = false;
                bulletTimerEnemy = 0.0f;
                bulletTrailEnemy.SetActive(false);
            }
        }
    }



    /// <summary>
    /// Spends one round unless a reload is already running. At 0 it starts the reload, sets
    /// reloadTimeCounter to the gun's reload time and plays the reload sound after 2.4 s.
    /// gunCapacity is not refilled here.
    /// </summary>
    public void UpdateCapacity()
    {
        if (!reload)
        {
            gunCapacity--;
            if (gunCapacity <= 0)
            {
                inGameMenuRefScript.gunReloadAnimOn = false;
                reload = true;
                reloadTimeCounter = mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId());

                sound_reload_start.PlayDelayed(2.4f);
            }
        }
    }
    /// <summary>
    /// Stop followed by Play restarts both particle systems from the beginning, even if they were
    /// still running from the last hit, and then moves them to the hit point.
    /// </summary>
    public void playBulletHitMissFX(Vector3 _pos)
    {

        bulletHitMissParticle.Stop();
        bulletHitMissParticle.Play();
        bulletHitMissParticle.transform.position = _pos;

        bulletHitMissParticleSpark.Stop();
        bulletHitMissParticleSpark.Play();
        bulletHitMissParticleSpark.transform.position = _pos;

    }

    /// <summary>
    /// The hit sound is placed 10 units along storedBulletRay. The blood spray is turned 180
    /// degrees on y when Main.playerServerStatus is set, and not turned otherwise, then placed at
    /// bulletHitPoint.
    /// </summary>
    public void playBloodFX()
    {

        sound_bodyhit.transform.position = new Vector3(storedBulletRay.GetPoint(10f).x, storedBulletRay.GetPoint(10f).y, storedBulletRay.GetPoint(10f).z);
        sound_bodyhit.Play();

        bloodParticle.Stop();
        bloodParticle.Play();
        if (Main.playerServerStatus)
        {
            bloodParticle.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        else
        {
            bloodParticle.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }

        bloodParticle.transform.position = bulletHitPoint;

    }

    /// <summary>
    /// Same sound placement as playBloodFX, but the large blood system's rotation is left as it is.
    /// </summary>
    public void playLargeBloodFX()
    {

        sound_bodyhit.transform.position = new Vector3(storedBulletRay.GetPoint(10f).x, storedBulletRay.GetPoint(10f).y, storedBulletRay.GetPoint(10f).z);
        sound_bodyhit.Play();

        bloodParticleLarge.Stop();
        bloodParticleLarge.Play();

        bloodParticleLarge.transform.position = bulletHitPoint;

    }

    /// <summary>
    /// Plays a random headshot voice line, but only when headShot is set. The roll is 0..21: 0-3
    /// picks clip 1, 4-6 clip 2, 7-9 clip 3, 10-12 clip 4, 13-15 clip 5 and 16-21 clip 6. Clip 6
    /// therefore covers 6 of the 22 values. For example, a roll of 14 plays clip 5.
    /// </summary>
    public void playHeadShotVO()
    {
        if (!headShot)
        {
            return;
        }

        int rndm = UnityEngine.Random.Range(0, 22);
        Debug.Log(VO_clip_headshot1 + "::");
        if ((rndm >= 0) && (rndm <= 3))
        {
            VO_headshot = VO_clip_headshot1;
        }

        if ((rndm > 3) && (rndm <= 6))
        {
            VO_headshot = VO_clip_headshot2;
        }

        if ((rndm > 6) && (rndm <= 9))
        {
            VO_headshot = VO_clip_headshot3;
        }

        if ((rndm > 9) && (rndm <= 12))
        {
            VO_headshot = VO_clip_headshot4;
        }

        if ((rndm > 12) && (rndm <= 15))
        {
            VO_headshot = VO_clip_headshot5;
        }

        if (rndm > 15)
        {
            VO_headshot = VO_clip_headshot6;
        }
        VO_headshot.Play();


    }


    public void playRankUpVO()
    {
    }
}
