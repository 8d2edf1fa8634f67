/*
 * Switches on notification GameObjects and flag fields based on integer values saved in
 * PlayerPrefs. The single method first compares Main.GetCurrentGunId() with five gun constants and
 * picks one gun section. That section tests the gun's scope, barrel, clip, bullet and skin keys.
 * After it, the stance, helmet, pack and knee timer keys are tested whatever the gun is. Any
 * category with at least one key equal to 1 gets its notification object and the matching
 * main-page badge activated and its exclamation field set to true, and most categories also hide a
 * clock container.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using Prime31;
public partial class logicScript : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key that was never saved, so absent keys count as unset.
    /// Only a stored value of exactly 1 enters a block; values such as 2 or -1 do not. Every write
    /// here is a fixed value, so calling the method again with the same saved data leaves the same
    /// state. Nothing in it deactivates a notification or sets an exclamation flag back to false.
    /// </summary>
    public void updateExclamations()
    {  
        // Only one gun block runs per call. If the id matches none of the five constants, every
        // weapon-part check is skipped, but the gear checks at the end still run. Each else-if
        // calls GetCurrentGunId again instead of reusing one stored value.
        if(Main.GetCurrentGunId()==Main.GUN_AP){ 
            // For this gun each part category has three keys, numbered 1 to 3. The ||
            // short-circuits, so reading stops at the first key equal to 1. Example: GUN1_SCOPE1 =
            // 0 and GUN1_SCOPE2 = 1 reads two keys and enters the block without reading
            // GUN1_SCOPE3.
            if(PlayerPrefs.GetInt("GUN1_SCOPE1") == 1 || PlayerPrefs.GetInt("GUN1_SCOPE2") == 1 || PlayerPrefs.GetInt("GUN1_SCOPE3") == 1) {
                scopeNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                // The exclamation flag is set and the upgrade-in-progress flag is cleared as a
                // pair. The clock's container is then hidden, so this block never leaves the badge
                // and the clock both shown.
                scopeExclamationOn = true; 
                scopeUpgradeIsOn = false;
                // Deactivating the parent instead of clockScope itself hides the whole container
                // around the clock, along with anything else under that parent.
                clockScope.transform.parent.gameObject.SetActive(false);
            }
            // The category blocks are separate ifs, not an else-if chain, so several categories
            // can light up in one call. Each one writes only its own objects plus the shared
            // main-page badge.
            if(PlayerPrefs.GetInt("GUN1_BARREL1") == 1 || PlayerPrefs.GetInt("GUN1_BARREL2") == 1 || PlayerPrefs.GetInt("GUN1_BARREL3") == 1) {
                barrelNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                barrelExclamationOn = true;
                barrelUpgradeIsOn = false;
                clockBarrel.transform.parent.gameObject.SetActive(false);
            }
            // Skin blocks differ from the other categories: they clear no UpgradeIsOn flag and
            // hide no clock. They only activate the notification and the shared badge and set
            // skinExclamationOn.
            if(PlayerPrefs.GetInt("GUN1_SKIN1") == 1 || PlayerPrefs.GetInt("GUN1_SKIN2") == 1 || PlayerPrefs.GetInt("GUN1_SKIN3") == 1) {
                skinNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                skinExclamationOn = true;
            }
            // mainPageUpgradeNotification is shared by every part category, so it ends up active
            // if any one of them matches. Setting it active again in later blocks has no further
            // effect.
            if(PlayerPrefs.GetInt("GUN1_CLIP1") == 1 || PlayerPrefs.GetInt("GUN1_CLIP2") == 1 || PlayerPrefs.GetInt("GUN1_CLIP3") == 1) {
                clipNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                clipExclamationOn = true;
                clipUpgradeIsOn = false;
                clockClip.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN1_BULLET1") == 1 || PlayerPrefs.GetInt("GUN1_BULLET2") == 1 || PlayerPrefs.GetInt("GUN1_BULLET3") == 1) {
                bulletNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                bulletExclamationOn = true;
                bulletUpgradeIsOn = false;
                clockBullet.transform.parent.gameObject.SetActive(false);
            }
        }
        else if(Main.GetCurrentGunId()==Main.GUN_SSX){
            // For GUN_SSX the scope, barrel, clip and bullet checks each cover five numbered keys
            // under the GUN2 prefix, while skins keep three. The gun number in each key prefix
            // follows the position in the else-if chain: AP uses GUN1, SSX GUN2, MM GUN3, WM GUN4
            // and T7 GUN5.
            if(PlayerPrefs.GetInt("GUN2_SCOPE1") == 1 || PlayerPrefs.GetInt("GUN2_SCOPE2") == 1 || PlayerPrefs.GetInt("GUN2_SCOPE3") == 1 || PlayerPrefs.GetInt("GUN2_SCOPE4") == 1 || PlayerPrefs.GetInt("GUN2_SCOPE5") == 1) {
                scopeNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                scopeExclamationOn = true; 
                scopeUpgradeIsOn = false;
                clockScope.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN2_BARREL1") == 1 || PlayerPrefs.GetInt("GUN2_BARREL2") == 1 || PlayerPrefs.GetInt("GUN2_BARREL3") == 1 || PlayerPrefs.GetInt("GUN2_BARREL4") == 1 || PlayerPrefs.GetInt("GUN2_BARREL5") == 1) {
                barrelNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                barrelExclamationOn = true;
                barrelUpgradeIsOn = false;
                clockBarrel.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN2_CLIP1") == 1 || PlayerPrefs.GetInt("GUN2_CLIP2") == 1 || PlayerPrefs.GetInt("GUN2_CLIP3") == 1 || PlayerPrefs.GetInt("GUN2_CLIP4") == 1 || PlayerPrefs.GetInt("GUN2_CLIP5") == 1) {
                clipNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                clipExclamationOn = true;
                clipUpgradeIsOn = false;
                clockClip.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN2_BULLET1") == 1 || PlayerPrefs.GetInt("GUN2_BULLET2") == 1 || PlayerPrefs.GetInt("GUN2_BULLET3") == 1 || PlayerPrefs.GetInt("GUN2_BULLET4") == 1 || PlayerPrefs.GetInt("GUN2_BULLET5") == 1) {
                bulletNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                bulletExclamationOn = true;
                bulletUpgradeIsOn = false;
                clockBullet.transform.parent.gameObject.SetActive(false);
            }
            // For this gun skin is checked last, unlike GUN_AP where it comes third. The order
            // does not change the outcome, because each block writes only its own category's
            // objects and sets the shared badge active and never inactive.
            if(PlayerPrefs.GetInt("GUN2_SKIN1") == 1 || PlayerPrefs.GetInt("GUN2_SKIN2") == 1 || PlayerPrefs.GetInt("GUN2_SKIN3") == 1) {
                skinNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                skinExclamationOn = true;
            }
        }
        else if(Main.GetCurrentGunId()==Main.GUN_MM){
            // GUN_MM keys run from 1 to 7 per part category. When nothing matches, the call reads
            // all 7 keys in each of four categories plus 3 skin keys, 31 reads, before moving on
            // to the gear checks.
            if(PlayerPrefs.GetInt("GUN3_SCOPE1") == 1 || PlayerPrefs.GetInt("GUN3_SCOPE2") == 1 || PlayerPrefs.GetInt("GUN3_SCOPE3") == 1 || PlayerPrefs.GetInt("GUN3_SCOPE4") == 1 || PlayerPrefs.GetInt("GUN3_SCOPE5") == 1 || PlayerPrefs.GetInt("GUN3_SCOPE6") == 1 || PlayerPrefs.GetInt("GUN3_SCOPE7") == 1) {
                scopeNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                scopeExclamationOn = true; 
                scopeUpgradeIsOn = false;
                clockScope.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN3_BARREL1") == 1 || PlayerPrefs.GetInt("GUN3_BARREL2") == 1 || PlayerPrefs.GetInt("GUN3_BARREL3") == 1 || PlayerPrefs.GetInt("GUN3_BARREL4") == 1 || PlayerPrefs.GetInt("GUN3_BARREL5") == 1 || PlayerPrefs.GetInt("GUN3_BARREL6") == 1 || PlayerPrefs.GetInt("GUN3_BARREL7") == 1) {
                barrelNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                barrelExclamationOn = true;
                barrelUpgradeIsOn = false;
                clockBarrel.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN3_CLIP1") == 1 || PlayerPrefs.GetInt("GUN3_CLIP2") == 1 || PlayerPrefs.GetInt("GUN3_CLIP3") == 1 || PlayerPrefs.GetInt("GUN3_CLIP4") == 1 || PlayerPrefs.GetInt("GUN3_CLIP5") == 1 || PlayerPrefs.GetInt("GUN3_CLIP6") == 1 || PlayerPrefs.GetInt("GUN3_CLIP7") == 1) {
                clipNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                clipExclamationOn = true;
                // clipUpgradeIsOn is cleared only when a badge is raised. When no GUN3_CLIP key
                // equals 1, the flag keeps whatever value it already had.
                clipUpgradeIsOn = false;
                clockClip.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN3_BULLET1") == 1 || PlayerPrefs.GetInt("GUN3_BULLET2") == 1 || PlayerPrefs.GetInt("GUN3_BULLET3") == 1 || PlayerPrefs.GetInt("GUN3_BULLET4") == 1 || PlayerPrefs.GetInt("GUN3_BULLET5") == 1 || PlayerPrefs.GetInt("GUN3_BULLET6") == 1 || PlayerPrefs.GetInt("GUN3_BULLET7") == 1) {
                bulletNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                bulletExclamationOn = true;
                bulletUpgradeIsOn = false;
                clockBullet.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN3_SKIN1") == 1 || PlayerPrefs.GetInt("GUN3_SKIN2") == 1 || PlayerPrefs.GetInt("GUN3_SKIN3") == 1) {
                skinNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                skinExclamationOn = true;
            }
        }
        else if(Main.GetCurrentGunId()==Main.GUN_WM){
            // GUN_WM raises the part range to 9 keys. Example: if only GUN4_CLIP9 = 1, the clip
            // condition reads eight zeros and then the hit. It activates clipNotification, clears
            // clipUpgradeIsOn and hides clockClip's parent, while scope, barrel, bullet and skin
            // are left as they were.
            if(PlayerPrefs.GetInt("GUN4_SCOPE1") == 1 || PlayerPrefs.GetInt("GUN4_SCOPE2") == 1 || PlayerPrefs.GetInt("GUN4_SCOPE3") == 1 || PlayerPrefs.GetInt("GUN4_SCOPE4") == 1 || PlayerPrefs.GetInt("GUN4_SCOPE5") == 1 || PlayerPrefs.GetInt("GUN4_SCOPE6") == 1 || PlayerPrefs.GetInt("GUN4_SCOPE7") == 1 || PlayerPrefs.GetInt("GUN4_SCOPE8") == 1 || PlayerPrefs.GetInt("GUN4_SCOPE9") == 1) {
                scopeNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                scopeExclamationOn = true; 
                scopeUpgradeIsOn = false;
                clockScope.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN4_BARREL1") == 1 || PlayerPrefs.GetInt("GUN4_BARREL2") == 1 || PlayerPrefs.GetInt("GUN4_BARREL3") == 1 || PlayerPrefs.GetInt("GUN4_BARREL4") == 1 || PlayerPrefs.GetInt("GUN4_BARREL5") == 1 || PlayerPrefs.GetInt("GUN4_BARREL6") == 1 || PlayerPrefs.GetInt("GUN4_BARREL7") == 1 || PlayerPrefs.GetInt("GUN4_BARREL8") == 1 || PlayerPrefs.GetInt("GUN4_BARREL9") == 1) {
                barrelNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                barrelExclamationOn = true;
                barrelUpgradeIsOn = false;
                clockBarrel.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN4_CLIP1") == 1 || PlayerPrefs.GetInt("GUN4_CLIP2") == 1 || PlayerPrefs.GetInt("GUN4_CLIP3") == 1 || PlayerPrefs.GetInt("GUN4_CLIP4") == 1 || PlayerPrefs.GetInt("GUN4_CLIP5") == 1 || PlayerPrefs.GetInt("GUN4_CLIP6") == 1 || PlayerPrefs.GetInt("GUN4_CLIP7") == 1 || PlayerPrefs.GetInt("GUN4_CLIP8") == 1 || PlayerPrefs.GetInt("GUN4_CLIP9") == 1) {
                clipNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                clipExclamationOn = true;
                clipUpgradeIsOn = false;
                clockClip.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN4_BULLET1") == 1 || PlayerPrefs.GetInt("GUN4_BULLET2") == 1 || PlayerPrefs.GetInt("GUN4_BULLET3") == 1 || PlayerPrefs.GetInt("GUN4_BULLET4") == 1 || PlayerPrefs.GetInt("GUN4_BULLET5") == 1 || PlayerPrefs.GetInt("GUN4_BULLET6") == 1 || PlayerPrefs.GetInt("GUN4_BULLET7") == 1 || PlayerPrefs.GetInt("GUN4_BULLET8") == 1 || PlayerPrefs.GetInt("GUN4_BULLET9") == 1) {
                bulletNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                bulletExclamationOn = true;
                bulletUpgradeIsOn = false;
                clockBullet.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN4_SKIN1") == 1 || PlayerPrefs.GetInt("GUN4_SKIN2") == 1 || PlayerPrefs.GetInt("GUN4_SKIN3") == 1) {
                skinNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                skinExclamationOn = true;
            }
        }
        else if(Main.GetCurrentGunId()==Main.GUN_T7){
            // GUN_T7 checks 12 keys per part category, the widest range here. A key numbered 13 or
            // higher is not read by any of these conditions, so a value of 1 stored under such a
            // name raises no badge.
            if(PlayerPrefs.GetInt("GUN5_SCOPE1") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE2") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE3") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE4") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE5") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE6") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE7") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE8") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE9") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE10") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE11") == 1 || PlayerPrefs.GetInt("GUN5_SCOPE12") == 1) {
                scopeNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                scopeExclamationOn = true; 
                scopeUpgradeIsOn = false;
                clockScope.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN5_BARREL1") == 1 || PlayerPrefs.GetInt("GUN5_BARREL2") == 1 || PlayerPrefs.GetInt("GUN5_BARREL3") == 1 || PlayerPrefs.GetInt("GUN5_BARREL4") == 1 || PlayerPrefs.GetInt("GUN5_BARREL5") == 1 || PlayerPrefs.GetInt("GUN5_BARREL6") == 1 || PlayerPrefs.GetInt("GUN5_BARREL7") == 1 || PlayerPrefs.GetInt("GUN5_BARREL8") == 1 || PlayerPrefs.GetInt("GUN5_BARREL9") == 1 || PlayerPrefs.GetInt("GUN5_BARREL10") == 1 || PlayerPrefs.GetInt("GUN5_BARREL11") == 1 || PlayerPrefs.GetInt("GUN5_BARREL12") == 1) {
                barrelNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                barrelExclamationOn = true;
                barrelUpgradeIsOn = false;
                clockBarrel.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN5_CLIP1") == 1 || PlayerPrefs.GetInt("GUN5_CLIP2") == 1 || PlayerPrefs.GetInt("GUN5_CLIP3") == 1 || PlayerPrefs.GetInt("GUN5_CLIP4") == 1 || PlayerPrefs.GetInt("GUN5_CLIP5") == 1 || PlayerPrefs.GetInt("GUN5_CLIP6") == 1 || PlayerPrefs.GetInt("GUN5_CLIP7") == 1 || PlayerPrefs.GetInt("GUN5_CLIP8") == 1 || PlayerPrefs.GetInt("GUN5_CLIP9") == 1 || PlayerPrefs.GetInt("GUN5_CLIP10") == 1 || PlayerPrefs.GetInt("GUN5_CLIP11") == 1 || PlayerPrefs.GetInt("GUN5_CLIP12") == 1) {
                clipNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                clipExclamationOn = true;
                clipUpgradeIsOn = false;
                clockClip.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN5_BULLET1") == 1 || PlayerPrefs.GetInt("GUN5_BULLET2") == 1 || PlayerPrefs.GetInt("GUN5_BULLET3") == 1 || PlayerPrefs.GetInt("GUN5_BULLET4") == 1 || PlayerPrefs.GetInt("GUN5_BULLET5") == 1 || PlayerPrefs.GetInt("GUN5_BULLET6") == 1 || PlayerPrefs.GetInt("GUN5_BULLET7") == 1 || PlayerPrefs.GetInt("GUN5_BULLET8") == 1 || PlayerPrefs.GetInt("GUN5_BULLET9") == 1 || PlayerPrefs.GetInt("GUN5_BULLET10") == 1 || PlayerPrefs.GetInt("GUN5_BULLET11") == 1 || PlayerPrefs.GetInt("GUN5_BULLET12") == 1) {
                bulletNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                bulletExclamationOn = true;
                bulletUpgradeIsOn = false;
                clockBullet.transform.parent.gameObject.SetActive(false);
            }
            if(PlayerPrefs.GetInt("GUN5_SKIN1") == 1 || PlayerPrefs.GetInt("GUN5_SKIN2") == 1 || PlayerPrefs.GetInt("GUN5_SKIN3") == 1) {
                skinNotification.gameObject.SetActive(true);
                mainPageUpgradeNotification.SetActive(true);
                skinExclamationOn = true;
            }
        }
        // Gear checks sit outside the gun chain, so they run for every gun, including when no gun
        // branch matched. They drive the separate mainPageGearNotification badge. Stance has three
        // timer keys and, unlike the other gear items, hides no clock.
        if(PlayerPrefs.GetInt("STANCE1_TIMER") == 1 || PlayerPrefs.GetInt("STANCE2_TIMER") == 1 || PlayerPrefs.GetInt("STANCE3_TIMER") == 1) {
            stanceNotification.gameObject.SetActive(true);
            mainPageGearNotification.SetActive(true);
            stanceExclamationOn = true;

        }
        // Helmet, pack and knee each check ten timer keys, numbered 1 to 10. With
        // short-circuiting, a match on HELMET1_TIMER stops after one read, while a full miss reads
        // all ten.
        if(PlayerPrefs.GetInt("HELMET1_TIMER") == 1 || PlayerPrefs.GetInt("HELMET2_TIMER") == 1 || PlayerPrefs.GetInt("HELMET3_TIMER") == 1 || PlayerPrefs.GetInt("HELMET4_TIMER") == 1 || PlayerPrefs.GetInt("HELMET5_TIMER") == 1 || PlayerPrefs.GetInt("HELMET6_TIMER") == 1 || PlayerPrefs.GetInt("HELMET7_TIMER") == 1 || PlayerPrefs.GetInt("HELMET8_TIMER") == 1 || PlayerPrefs.GetInt("HELMET9_TIMER") == 1 || PlayerPrefs.GetInt("HELMET10_TIMER") == 1) {
            helmetNotification.gameObject.SetActive(true);
            mainPageGearNotification.SetActive(true);
            helmetExclamationOn = true;
            // Helmet, pack and knee all hide the same gearClockObj parent. A single matching item
            // in any of the three is enough to hide that shared clock container, whichever of them
            // it is.
            gearClockObj.transform.parent.gameObject.SetActive(false);
        }
        if(PlayerPrefs.GetInt("PACK1_TIMER") == 1 || PlayerPrefs.GetInt("PACK2_TIMER") == 1 || PlayerPrefs.GetInt("PACK3_TIMER") == 1 || PlayerPrefs.GetInt("PACK4_TIMER") == 1 || PlayerPrefs.GetInt("PACK5_TIMER") == 1 || PlayerPrefs.GetInt("PACK6_TIMER") == 1 || PlayerPrefs.GetInt("PACK7_TIMER") == 1 || PlayerPrefs.GetInt("PACK8_TIMER") == 1 || PlayerPrefs.GetInt("PACK9_TIMER") == 1 || PlayerPrefs.GetInt("PACK10_TIMER") == 1) {
            packNotification.gameObject.SetActive(true);
            mainPageGearNotification.SetActive(true);
            packExclamationOn = true;
            gearClockObj.transform.parent.gameObject.SetActive(false);
        }
        // Example: KNEE7_TIMER = 1 with every other gear key 0 reads seven knee keys. It then
        // activates kneeNotification and mainPageGearNotification, sets kneeExclamationOn and
        // hides gearClockObj's parent, and leaves the stance, helmet and pack notifications
        // untouched.
        if(PlayerPrefs.GetInt("KNEE1_TIMER") == 1 || PlayerPrefs.GetInt("KNEE2_TIMER") == 1 || PlayerPrefs.GetInt("KNEE3_TIMER") == 1 || PlayerPrefs.GetInt("KNEE4_TIMER") == 1 || PlayerPrefs.GetInt("KNEE5_TIMER") == 1 || PlayerPrefs.GetInt("KNEE6_TIMER") == 1 || PlayerPrefs.GetInt("KNEE7_TIMER") == 1 || PlayerPrefs.GetInt("KNEE8_TIMER") == 1 || PlayerPrefs.GetInt("KNEE9_TIMER") == 1 || PlayerPrefs.GetInt("KNEE10_TIMER") == 1) {
            kneeNotification.gameObject.SetActive(true);
            mainPageGearNotification.SetActive(true);
            kneeExclamationOn = true;
            // When an earlier helmet or pack match has already hidden this parent, hiding it again
            // here has no further effect.
            gearClockObj.transform.parent.gameObject.SetActive(false);
        }
    }
}
