/*
 * Refreshes the weapon and health stat panel of a menu and is written to run once per frame,
 * because its easing steps and blink timers only move forward on later calls. Current and cap
 * values come from mainScriptRef getters and Main's static tables and are written as text. They
 * are also turned into fractions (power over 300, stability over 100, zoom and capacity over 8,
 * reload time and fire rate through an inverted mapping) that drive slider fills and the x scale
 * of the cap and preview bars. Flags raised outside this method (doOnceStore*, doOnceMPToAP,
 * doOnceAPGunSwitch) make one call capture target fractions into stored fields. Later frames ease
 * each slider toward its stored target. armoryPageOn, upgradesPageOn, gearPageOn and indexOfHit
 * choose which branches run and which bars are shown.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public partial class logicScript : MonoBehaviour
{
    private void NewUIUpdate()
    {
        // Resets doOnceNewUIUpdate at the start of every call; nothing later in this method reads
        // it.
        doOnceNewUIUpdate = false;

        //New UI STARTS

        powerNewUIIncreUpgValObj.SetActive(false);
        zoomNewUIIncreUpgValObj.SetActive(false);
        stabilityNewUIIncreUpgValObj.SetActive(false);
        capacityNewUIIncreUpgValObj.SetActive(false);
        healthNewUIIncreUpgValObj.SetActive(false);
        rtNewUIIncreUpgValObj.SetActive(false);
        frNewUIIncreUpgValObj.SetActive(false);

        //BARREL

        powerNewUIVal.text = mainScriptRef.GetPower(gunSelectionIndex).ToString();
        powerMaxUIVal.text = Main.GunMaxPowerVal[gunSelectionIndex].ToString();

        // The cap bar only changes its x scale; y and z are copied back unchanged. For example, a
        // cap of 150 gives 150 / 300 = 0.5, a half-length bar.
        powerNewUIMaxUpgValObj.transform.localScale = new Vector3(Main.GunMaxPowerVal[gunSelectionIndex] / 300.0f, powerNewUIMaxUpgValObj.transform.localScale.y, powerNewUIMaxUpgValObj.transform.localScale.z);

        stabilityNewUIVal.text = mainScriptRef.GetStability(gunSelectionIndex).ToString();
        // Stability is the only barrel cap shown with a "%" suffix; the current stability text
        // above has none.
        stabilityMaxUIVal.text = Main.GunMaxStabilityVal[gunSelectionIndex].ToString() + "%";

        // Stability is scaled over 100, so a cap of 80 gives an x scale of 0.8.
        stabilityNewUIMaxUpgValObj.transform.localScale = new Vector3(Main.GunMaxStabilityVal[gunSelectionIndex] / 100.0f, stabilityNewUIMaxUpgValObj.transform.localScale.y, stabilityNewUIMaxUpgValObj.transform.localScale.z);

        // One-shot capture for the bullet item. The slider briefly holds the target fill so
        // Unity's Slider can clamp it to its min/max range. The clamped value is saved in
        // storedBarrelPowVal, and the slider is then emptied so the MENU_BULLET branch can ease it
        // back up from 0.
        if(doOnceStoreBulletVal)
        {
            // For example, an equipped gun with power 120 gives 120 / 300 = 0.4 before clamping.
            powerNewUICurrentUpgValObj.value = mainScriptRef.GetPower(Main.GetCurrentEquippedGunId()) / 300.0f;

            doOnceStoreBulletVal = false;

            // upgPgVal1Inc keeps the power easing in the per-page branches running until the fill
            // comes within 0.02 of storedBarrelPowVal.
            upgPgVal1Inc = true;

            storedBarrelPowVal = powerNewUICurrentUpgValObj.value;

            // Restarting the blink timer means the "+N" text appears at once, at the start of its
            // 2-second visible window.
            upgPageItem1BlinkTimer = 0.0f;

            powerNewUICurrentUpgValObj.value = 0.0f;
        }

        // One-shot capture for the barrel item. It works like the bullet block but also captures
        // stability, so it raises two easing flags and restarts two blink timers.
        if(doOnceStoreBarrelVal)
        {
            powerNewUICurrentUpgValObj.value = mainScriptRef.GetPower(Main.GetCurrentEquippedGunId()) / 300.0f;
            // Stability is read for gunSelectionIndex here, while power on the line above is read
            // for the equipped gun.
            stabilityNewUICurrentUpgValObj.value = mainScriptRef.GetStability(gunSelectionIndex) / 100.0f;

            doOnceStoreBarrelVal = false;

            upgPgVal1Inc = true;
            upgPgVal2Inc = true;

            // Both stored targets are read back from the sliders after the writes above, so they
            // hold the clamped values.
            storedBarrelPowVal = powerNewUICurrentUpgValObj.value;
            storedBarrelStabilityVal = stabilityNewUICurrentUpgValObj.value;

            upgPageItem1BlinkTimer = 0.0f;
            upgPageItem2BlinkTimer = 0.0f;

            // Emptying both sliders is what gives the barrel page its fill-up animation. If these
            // resets were removed, the bars would start already at their targets.
            powerNewUICurrentUpgValObj.value = 0.0f;
            stabilityNewUICurrentUpgValObj.value = 0.0f;
        }

        //SCOPE

        zoomNewUIVal.text = mainScriptRef.GetZoom(gunSelectionIndex).ToString();
        zoomMaxUIVal.text = Main.GunMaxZoomVal[gunSelectionIndex].ToString();

        zoomNewUIMaxUpgValObj.transform.localScale = new Vector3(Main.GunMaxZoomVal[gunSelectionIndex] / 8.0f, zoomNewUIMaxUpgValObj.transform.localScale.y, zoomNewUIMaxUpgValObj.transform.localScale.z);

        // One-shot capture for the scope item. Only zoom is stored, but both upgPgVal flags and
        // both blink timers are reset.
        if(doOnceStoreScopeVal)
        {
            zoomNewUICurrentUpgValObj.value = mainScriptRef.GetZoom(Main.GetCurrentEquippedGunId()) / 8.0f;

            doOnceStoreScopeVal = false;

            upgPgVal1Inc = true;
            upgPgVal2Inc = true;

            storedScopeZoomVal = zoomNewUICurrentUpgValObj.value;

            upgPageItem1BlinkTimer = 0.0f;
            upgPageItem2BlinkTimer = 0.0f;

            zoomNewUICurrentUpgValObj.value = 0.0f;
        }

        //CLIP

        capacityNewUIVal.text = mainScriptRef.GetCapacity(gunSelectionIndex).ToString();
        capacityMaxUIVal.text = Main.GunMaxCapacityVal[gunSelectionIndex].ToString();

        capacityNewUIMaxUpgValObj.transform.localScale = new Vector3(Main.GunMaxCapacityVal[gunSelectionIndex] / 8.0f, capacityNewUIMaxUpgValObj.transform.localScale.y, capacityNewUIMaxUpgValObj.transform.localScale.z);

        // The reload time is turned into a rounded percentage with (5.75 - t) / 5 * 100. A time of
        // 0.75 gives 100, 3.25 gives 50, and 1.75 gives 80. RoundToInt makes the value whole, so
        // ToString prints no decimals.
        float new_reload_time_val = Mathf.RoundToInt((5.75f - mainScriptRef.GetReloadTime(gunSelectionIndex)) / 5.0f * 100.0f);
        rtNewUIVal.text = new_reload_time_val.ToString();

        // The variable is reused for the cap percentage, which uses the same mapping and gets a
        // "%" suffix.
        new_reload_time_val = Mathf.RoundToInt((5.75f - Main.GunMaxReloadTimeVal[gunSelectionIndex]) / 5.0f * 100.0f);
        rtMaxUIVal.text = new_reload_time_val.ToString() + "%";

        // (5 - max) + 0.75 equals 5.75 - max, so dividing by 5 gives the percentage above divided
        // by 100. A cap of 1.75 gives 4 / 5 = 0.8.
        float rt_max_upg_val = (5.0f - Main.GunMaxReloadTimeVal[gunSelectionIndex]) + 0.75f;
        rtNewUIMaxUpgValObj.transform.localScale = new Vector3(rt_max_upg_val / 5.0f, rtNewUIMaxUpgValObj.transform.localScale.y, rtNewUIMaxUpgValObj.transform.localScale.z);

        // This is the same inverted mapping for the current reload time, before dividing by 5.
        // Only the doOnceStoreClipVal block below reads it.
        float rt_current_val = (5.0f - mainScriptRef.GetReloadTime(gunSelectionIndex)) + 0.75f;

        // Fire rate uses (3 - r) / 2.5 * 100. A rate of 0.5 gives 100 and 1.75 gives 50. As with
        // reload time, a lower raw value gives a higher displayed number.
        float new_fire_rate_val = Mathf.RoundToInt((3.0f - mainScriptRef.GetFireRate(gunSelectionIndex)) / 2.5f * 100.0f);
        frNewUIVal.text = new_fire_rate_val.ToString();

        new_fire_rate_val = Mathf.RoundToInt((3.0f - Main.GunMaxFireRateVal[gunSelectionIndex]) / 2.5f * 100.0f);
        frMaxUIVal.text = new_fire_rate_val.ToString() + "%";

        // (2.5 - max) + 0.5 equals 3 - max, so a cap of 1.0 scales the bar to 2 / 2.5 = 0.8.
        float fr_max_upg_val = (2.5f - Main.GunMaxFireRateVal[gunSelectionIndex]) + 0.5f;
        frNewUIMaxUpgValObj.transform.localScale = new Vector3(fr_max_upg_val / 2.5f, frNewUIMaxUpgValObj.transform.localScale.y, frNewUIMaxUpgValObj.transform.localScale.z);

        float fr_current_val = (2.5f - mainScriptRef.GetFireRate(gunSelectionIndex)) + 0.5f;

        // One-shot capture for the clip item. Its three stats map to easing flags 1, 2 and 3 and
        // blink timers 1, 2 and 3 (capacity, reload, fire rate), which the MENU_CLIP branch relies
        // on.
        if (doOnceStoreClipVal)
        {
            capacityNewUICurrentUpgValObj.value = mainScriptRef.GetCapacity(gunSelectionIndex) / 8.0f;
            rtNewUICurrentUpgValObj.value = rt_current_val / 5.0f;
            frNewUICurrentUpgValObj.value = fr_current_val / 2.5f;

            doOnceStoreClipVal = false;

            upgPgVal1Inc = true;
            upgPgVal2Inc = true;
            upgPgVal3Inc = true;

            // Like the other captures, the targets are read back from the sliders so they carry
            // any clamping before the sliders are emptied.
            storedClipCapacityVal = capacityNewUICurrentUpgValObj.value;
            storedClipFRVal = frNewUICurrentUpgValObj.value;
            storedClipRTVal = rtNewUICurrentUpgValObj.value;

            upgPageItem1BlinkTimer = 0.0f;
            upgPageItem2BlinkTimer = 0.0f;
            upgPageItem3BlinkTimer = 0.0f;

            capacityNewUICurrentUpgValObj.value = 0.0f; 
            frNewUICurrentUpgValObj.value = 0.0f;
            rtNewUICurrentUpgValObj.value = 0.0f;
        }

        // Armory-only bar handling. The two one-shot blocks set up start and target fractions, and
        // the doAPanim block eases the fills and preview bars each frame.
        if (armoryPageOn)
        {
            // First call after doOnceMPToAP is raised. It captures the selected gun's current
            // stats as fill targets and its caps as preview-bar targets, then starts every bar at
            // zero.
            if (doOnceMPToAP)
            {
                doOnceMPToAP = false;

                // In the armory, power is offset by 50 before scaling. A power of 200 gives (200 -
                // 50) / 300 = 0.5, and a power of 50 gives an empty bar.
                powerNewUICurrentUpgValObj.value = (mainScriptRef.GetPower(gunSelectionIndex) - 50) / 300.0f;
                stabilityNewUICurrentUpgValObj.value = mainScriptRef.GetStability(gunSelectionIndex) / 100.0f;
                zoomNewUICurrentUpgValObj.value = mainScriptRef.GetZoom(gunSelectionIndex) / 8.0f;
                capacityNewUICurrentUpgValObj.value = mainScriptRef.GetCapacity(gunSelectionIndex) / 8.0f;
                rtNewUICurrentUpgValObj.value = (5.0f - mainScriptRef.GetReloadTime(gunSelectionIndex) + 0.75f) / 5.0f;
                frNewUICurrentUpgValObj.value = (2.5f - mainScriptRef.GetFireRate(gunSelectionIndex) + 0.5f) / 2.5f;

                // The lastStored* fields are the fill targets the doAPanim block eases toward. The
                // next doOnceAPGunSwitch also uses them as its starting points.
                lastStoredBarrelPowVal = powerNewUICurrentUpgValObj.value;
                lastStoredBarrelStabilityVal = stabilityNewUICurrentUpgValObj.value;
                lastStoredScopeZoomVal = zoomNewUICurrentUpgValObj.value;
                lastStoredClipCapacityVal = capacityNewUICurrentUpgValObj.value;
                lastStoredClipRTVal = rtNewUICurrentUpgValObj.value;
                lastStoredClipFRVal = frNewUICurrentUpgValObj.value;

                powerNewUIIncreUpgValObj.SetActive(true);
                powerNewUIIncreUpgValObj.transform.localScale = new Vector3((Main.GunMaxPowerVal[gunSelectionIndex] - 50) / 300.0f, powerNewUIMaxUpgValObj.transform.localScale.y, powerNewUIMaxUpgValObj.transform.localScale.z);
                stabilityNewUIIncreUpgValObj.SetActive(true);
                stabilityNewUIIncreUpgValObj.transform.localScale = new Vector3(Main.GunMaxStabilityVal[gunSelectionIndex] / 100.0f, stabilityNewUIMaxUpgValObj.transform.localScale.y, stabilityNewUIMaxUpgValObj.transform.localScale.z);
                zoomNewUIIncreUpgValObj.SetActive(true);
                zoomNewUIIncreUpgValObj.transform.localScale = new Vector3(Main.GunMaxZoomVal[gunSelectionIndex] / 8.0f, zoomNewUIMaxUpgValObj.transform.localScale.y, zoomNewUIMaxUpgValObj.transform.localScale.z);
                capacityNewUIIncreUpgValObj.SetActive(true);
                capacityNewUIIncreUpgValObj.transform.localScale = new Vector3(Main.GunMaxCapacityVal[gunSelectionIndex] / 8.0f, capacityNewUIMaxUpgValObj.transform.localScale.y, capacityNewUIMaxUpgValObj.transform.localScale.z);
                rtNewUIIncreUpgValObj.SetActive(true);
                rtNewUIIncreUpgValObj.transform.localScale = new Vector3((5.0f - Main.GunMaxReloadTimeVal[gunSelectionIndex] + 0.75f) / 5.0f, rtNewUIIncreUpgValObj.transform.localScale.y, rtNewUIIncreUpgValObj.transform.localScale.z);
                frNewUIIncreUpgValObj.SetActive(true);
                frNewUIIncreUpgValObj.transform.localScale = new Vector3((2.5f - Main.GunMaxFireRateVal[gunSelectionIndex] + 0.5f) / 2.5f, frNewUIIncreUpgValObj.transform.localScale.y, frNewUIIncreUpgValObj.transform.localScale.z);

                // The preview-bar targets use the same mappings as the fills, applied to the caps.
                // A stability cap of 90 gives 0.9.
                lastStoredUpgradeBarrelPowVal = (Main.GunMaxPowerVal[gunSelectionIndex] - 50) / 300.0f;
                lastStoredUpgradeBarrelStabilityVal = Main.GunMaxStabilityVal[gunSelectionIndex] / 100.0f;
                lastStoredUpgradeScopeZoomVal = Main.GunMaxZoomVal[gunSelectionIndex] / 8.0f;
                lastStoredUpgradeClipCapacityVal = Main.GunMaxCapacityVal[gunSelectionIndex] / 8.0f;
                lastStoredUpgradeClipRTVal = (5.0f - Main.GunMaxReloadTimeVal[gunSelectionIndex] + 0.75f) / 5.0f;
                lastStoredUpgradeClipFRVal = (2.5f - Main.GunMaxFireRateVal[gunSelectionIndex] + 0.5f) / 2.5f;

                // The curr* values are the live preview-bar lengths. Setting them to zero makes
                // the bars grow from empty toward the lastStoredUpgrade* targets.
                currUpgradeBarrelPowVal = 0.0f;
                currUpgradeBarrelStabilityVal = 0.0f;
                currUpgradeScopeZoomVal = 0.0f;
                currUpgradeClipCapacityVal = 0.0f;
                currUpgradeClipRTVal = 0.0f;
                currUpgradeClipFRVal = 0.0f;

                powerNewUICurrentUpgValObj.value = 0.0f;
                stabilityNewUICurrentUpgValObj.value = 0.0f;
                zoomNewUICurrentUpgValObj.value = 0.0f;
                capacityNewUICurrentUpgValObj.value = 0.0f;
                rtNewUICurrentUpgValObj.value = 0.0f;
                frNewUICurrentUpgValObj.value = 0.0f;

                // These zero scales are the ones left in place when this call finishes, so the
                // bars start collapsed before the animation begins.
                powerNewUIIncreUpgValObj.SetActive(true);
                powerNewUIIncreUpgValObj.transform.localScale = new Vector3(0.0f, powerNewUIMaxUpgValObj.transform.localScale.y, powerNewUIMaxUpgValObj.transform.localScale.z);
                stabilityNewUIIncreUpgValObj.SetActive(true);
                stabilityNewUIIncreUpgValObj.transform.localScale = new Vector3(0.0f, stabilityNewUIMaxUpgValObj.transform.localScale.y, stabilityNewUIMaxUpgValObj.transform.localScale.z);
                zoomNewUIIncreUpgValObj.SetActive(true);
                zoomNewUIIncreUpgValObj.transform.localScale = new Vector3(0.0f, zoomNewUIMaxUpgValObj.transform.localScale.y, zoomNewUIMaxUpgValObj.transform.localScale.z);
                capacityNewUIIncreUpgValObj.SetActive(true);
                capacityNewUIIncreUpgValObj.transform.localScale = new Vector3(0.0f, capacityNewUIMaxUpgValObj.transform.localScale.y, capacityNewUIMaxUpgValObj.transform.localScale.z);
                rtNewUIIncreUpgValObj.SetActive(true);
                rtNewUIIncreUpgValObj.transform.localScale = new Vector3(0.0f, rtNewUIIncreUpgValObj.transform.localScale.y, rtNewUIIncreUpgValObj.transform.localScale.z);
                frNewUIIncreUpgValObj.SetActive(true);
                frNewUIIncreUpgValObj.transform.localScale = new Vector3(0.0f, frNewUIIncreUpgValObj.transform.localScale.y, frNewUIIncreUpgValObj.transform.localScale.z);

                // Restarts the shared 4-second animation window used by the doAPanim block.
                doAPanim = true;
                doAPanimTimer = 0.0f;
            }

            // First call after a gun switch in the armory. It swaps the stored targets so that
            // every fill and preview bar animates from the previous gun's values to the newly
            // selected gun's, instead of restarting from zero.
            if (doOnceAPGunSwitch)
            {
                doOnceAPGunSwitch = false;

                // The new targets come from Main.GunDefaultValues for the selected gun, not from
                // mainScriptRef's getters. The power default gets the same minus-50 offset.
                powerNewUICurrentUpgValObj.value = (Main.GunDefaultValues[gunSelectionIndex, Main.POWER] - 50.0f) / 300.0f;
                stabilityNewUICurrentUpgValObj.value = Main.GunDefaultValues[gunSelectionIndex, Main.STABILTY] / 100.0f;
                zoomNewUICurrentUpgValObj.value = Main.GunDefaultValues[gunSelectionIndex, Main.ZOOM] / 8.0f;
                capacityNewUICurrentUpgValObj.value = Main.GunDefaultValues[gunSelectionIndex, Main.CAPACITY] / 8.0f;
                rtNewUICurrentUpgValObj.value = (5.0f - Main.GunDefaultValues[gunSelectionIndex, Main.RELOAD_TIME] + 0.75f) / 5.0f;
                frNewUICurrentUpgValObj.value = (2.5f - Main.GunDefaultValues[gunSelectionIndex, Main.FIRE_RATE] + 0.5f) / 2.5f;

                // The previous targets are saved in locals before they are overwritten, so they
                // can become the starting fill values.
                float prev_pow_val = lastStoredBarrelPowVal;
                float prev_stability_val = lastStoredBarrelStabilityVal;
                float prev_zoom_val = lastStoredScopeZoomVal;
                float prev_capacity_val = lastStoredClipCapacityVal;
                float prev_rt_val = lastStoredClipRTVal;
                float prev_fr_val = lastStoredClipFRVal;

                // The new default-based fractions, read back from the sliders, become the targets
                // for the animation.
                lastStoredBarrelPowVal = powerNewUICurrentUpgValObj.value;
                lastStoredBarrelStabilityVal = stabilityNewUICurrentUpgValObj.value;
                lastStoredScopeZoomVal = zoomNewUICurrentUpgValObj.value;
                lastStoredClipCapacityVal = capacityNewUICurrentUpgValObj.value;
                lastStoredClipRTVal = rtNewUICurrentUpgValObj.value;
                lastStoredClipFRVal = frNewUICurrentUpgValObj.value;

                // The sliders are put back to the previous gun's values, which are where the
                // animation starts.
                powerNewUICurrentUpgValObj.value = prev_pow_val;
                stabilityNewUICurrentUpgValObj.value = prev_stability_val;
                zoomNewUICurrentUpgValObj.value = prev_zoom_val;
                capacityNewUICurrentUpgValObj.value = prev_capacity_val;
                rtNewUICurrentUpgValObj.value = prev_rt_val;
                frNewUICurrentUpgValObj.value = prev_fr_val;

                powerNewUIIncreUpgValObj.SetActive(true);
                powerNewUIIncreUpgValObj.transform.localScale = new Vector3((Main.GunMaxPowerVal[gunSelectionIndex] - 50) / 300.0f, powerNewUIMaxUpgValObj.transform.localScale.y, powerNewUIMaxUpgValObj.transform.localScale.z);
                stabilityNewUIIncreUpgValObj.SetActive(true);
                stabilityNewUIIncreUpgValObj.transform.localScale = new Vector3(Main.GunMaxStabilityVal[gunSelectionIndex] / 100.0f, stabilityNewUIMaxUpgValObj.transform.localScale.y, stabilityNewUIMaxUpgValObj.transform.localScale.z);
                zoomNewUIIncreUpgValObj.SetActive(true);
                zoomNewUIIncreUpgValObj.transform.localScale = new Vector3(Main.GunMaxZoomVal[gunSelectionIndex] / 8.0f, zoomNewUIMaxUpgValObj.transform.localScale.y, zoomNewUIMaxUpgValObj.transform.localScale.z);
                capacityNewUIIncreUpgValObj.SetActive(true);
                capacityNewUIIncreUpgValObj.transform.localScale = new Vector3(Main.GunMaxCapacityVal[gunSelectionIndex] / 8.0f, capacityNewUIMaxUpgValObj.transform.localScale.y, capacityNewUIMaxUpgValObj.transform.localScale.z);
                rtNewUIIncreUpgValObj.SetActive(true);
                rtNewUIIncreUpgValObj.transform.localScale = new Vector3((5.0f - Main.GunMaxReloadTimeVal[gunSelectionIndex] + 0.75f) / 5.0f, rtNewUIIncreUpgValObj.transform.localScale.y, rtNewUIIncreUpgValObj.transform.localScale.z);
                frNewUIIncreUpgValObj.SetActive(true);
                frNewUIIncreUpgValObj.transform.localScale = new Vector3((2.5f - Main.GunMaxFireRateVal[gunSelectionIndex] + 0.5f) / 2.5f, frNewUIIncreUpgValObj.transform.localScale.y, frNewUIIncreUpgValObj.transform.localScale.z);

                // The same swap is done for the preview bars. The old cap-based targets become the
                // starting lengths.
                prev_pow_val = lastStoredUpgradeBarrelPowVal;
                prev_stability_val = lastStoredUpgradeBarrelStabilityVal;
                prev_zoom_val = lastStoredUpgradeScopeZoomVal;
                prev_capacity_val = lastStoredUpgradeClipCapacityVal;
                prev_rt_val = lastStoredUpgradeClipRTVal;
                prev_fr_val = lastStoredUpgradeClipFRVal;

                // The new cap-based targets are computed for the selected gun with the same
                // mappings as the doOnceMPToAP block.
                lastStoredUpgradeBarrelPowVal = (Main.GunMaxPowerVal[gunSelectionIndex] - 50) / 300.0f;
                lastStoredUpgradeBarrelStabilityVal = Main.GunMaxStabilityVal[gunSelectionIndex] / 100.0f;
                lastStoredUpgradeScopeZoomVal = Main.GunMaxZoomVal[gunSelectionIndex] / 8.0f;
                lastStoredUpgradeClipCapacityVal = Main.GunMaxCapacityVal[gunSelectionIndex] / 8.0f;
                lastStoredUpgradeClipRTVal = (5.0f - Main.GunMaxReloadTimeVal[gunSelectionIndex] + 0.75f) / 5.0f;
                lastStoredUpgradeClipFRVal = (2.5f - Main.GunMaxFireRateVal[gunSelectionIndex] + 0.5f) / 2.5f;

                // The preview bars start from the old gun's cap lengths. Next frame, the doAPanim
                // block moves them toward the new targets.
                currUpgradeBarrelPowVal = prev_pow_val;
                currUpgradeBarrelStabilityVal = prev_stability_val;
                currUpgradeScopeZoomVal = prev_zoom_val;
                currUpgradeClipCapacityVal = prev_capacity_val;
                currUpgradeClipRTVal = prev_rt_val;
                currUpgradeClipFRVal = prev_fr_val;

                // The bars are scaled straight from curr*, so the switch shows no jump before the
                // easing begins.
                powerNewUIIncreUpgValObj.SetActive(true);
                powerNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeBarrelPowVal, powerNewUIMaxUpgValObj.transform.localScale.y, powerNewUIMaxUpgValObj.transform.localScale.z);
                stabilityNewUIIncreUpgValObj.SetActive(true);
                stabilityNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeBarrelStabilityVal, stabilityNewUIMaxUpgValObj.transform.localScale.y, stabilityNewUIMaxUpgValObj.transform.localScale.z);
                zoomNewUIIncreUpgValObj.SetActive(true);
                zoomNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeScopeZoomVal, zoomNewUIMaxUpgValObj.transform.localScale.y, zoomNewUIMaxUpgValObj.transform.localScale.z);
                capacityNewUIIncreUpgValObj.SetActive(true);
                capacityNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeClipCapacityVal, capacityNewUIMaxUpgValObj.transform.localScale.y, capacityNewUIMaxUpgValObj.transform.localScale.z);
                rtNewUIIncreUpgValObj.SetActive(true);
                rtNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeClipRTVal, rtNewUIIncreUpgValObj.transform.localScale.y, rtNewUIIncreUpgValObj.transform.localScale.z);
                frNewUIIncreUpgValObj.SetActive(true);
                frNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeClipFRVal, frNewUIIncreUpgValObj.transform.localScale.y, frNewUIIncreUpgValObj.transform.localScale.z);

                // Restarting the timer gives every switch a full 4-second easing window.
                doAPanim = true;
                doAPanimTimer = 0.0f;
            }

            // Each frame, every value moves by (target - value) * 0.99 * deltaTime * 2, which is
            // about 1.98 * deltaTime of the remaining gap. At 60 fps (deltaTime about 0.0167), a
            // bar going from 0 to 0.5 rises to about 0.0165 after the first frame. It gets close
            // to the target but never lands on it exactly. If a frame takes longer than about
            // 0.505 s, the step factor goes above 1 and overshoots.
            if (doAPanim)
            {
                doAPanimTimer += Time.deltaTime;

                // After 4 seconds the values stop changing, but this method never clears doAPanim.
                // So the preview-bar scales below keep being reapplied every frame.
                if (doAPanimTimer < 4.0f)
                {
                    powerNewUICurrentUpgValObj.value += (lastStoredBarrelPowVal - powerNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;
                    stabilityNewUICurrentUpgValObj.value += (lastStoredBarrelStabilityVal - stabilityNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;
                    zoomNewUICurrentUpgValObj.value += (lastStoredScopeZoomVal - zoomNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;
                    capacityNewUICurrentUpgValObj.value += (lastStoredClipCapacityVal - capacityNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;
                    rtNewUICurrentUpgValObj.value += (lastStoredClipRTVal - rtNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;
                    frNewUICurrentUpgValObj.value += (lastStoredClipFRVal - frNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                    currUpgradeBarrelPowVal += (lastStoredUpgradeBarrelPowVal - currUpgradeBarrelPowVal) * 0.99f * Time.deltaTime * 2.0f;
                    currUpgradeBarrelStabilityVal += (lastStoredUpgradeBarrelStabilityVal - currUpgradeBarrelStabilityVal) * 0.99f * Time.deltaTime * 2.0f;
                    currUpgradeScopeZoomVal += (lastStoredUpgradeScopeZoomVal - currUpgradeScopeZoomVal) * 0.99f * Time.deltaTime * 2.0f;
                    currUpgradeClipCapacityVal += (lastStoredUpgradeClipCapacityVal - currUpgradeClipCapacityVal) * 0.99f * Time.deltaTime * 2.0f;
                    currUpgradeClipRTVal += (lastStoredUpgradeClipRTVal - currUpgradeClipRTVal) * 0.99f * Time.deltaTime * 2.0f;
                    currUpgradeClipFRVal += (lastStoredUpgradeClipFRVal - currUpgradeClipFRVal) * 0.99f * Time.deltaTime * 2.0f;
                }

                // The preview bars take curr* directly as their x scale; their y and z are copied
                // from the matching cap bar, or from their own transform for reload and fire rate.
                powerNewUIIncreUpgValObj.SetActive(true);
                powerNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeBarrelPowVal, powerNewUIMaxUpgValObj.transform.localScale.y, powerNewUIMaxUpgValObj.transform.localScale.z);
                stabilityNewUIIncreUpgValObj.SetActive(true);
                stabilityNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeBarrelStabilityVal, stabilityNewUIMaxUpgValObj.transform.localScale.y, stabilityNewUIMaxUpgValObj.transform.localScale.z);
                zoomNewUIIncreUpgValObj.SetActive(true);
                zoomNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeScopeZoomVal, zoomNewUIMaxUpgValObj.transform.localScale.y, zoomNewUIMaxUpgValObj.transform.localScale.z);
                capacityNewUIIncreUpgValObj.SetActive(true);
                capacityNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeClipCapacityVal, capacityNewUIMaxUpgValObj.transform.localScale.y, capacityNewUIMaxUpgValObj.transform.localScale.z);
                rtNewUIIncreUpgValObj.SetActive(true);
                rtNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeClipRTVal, rtNewUIIncreUpgValObj.transform.localScale.y, rtNewUIIncreUpgValObj.transform.localScale.z);
                frNewUIIncreUpgValObj.SetActive(true);
                frNewUIIncreUpgValObj.transform.localScale = new Vector3(currUpgradeClipFRVal, frNewUIIncreUpgValObj.transform.localScale.y, frNewUIIncreUpgValObj.transform.localScale.z);
            }

            // On the armory page, the cap bars are sized from the Main.GUN_T7 entry and not from
            // gunSelectionIndex. This overwrites the per-gun cap scales set earlier in this same
            // call. The power cap again subtracts 50 before dividing by 300.
            powerNewUIMaxUpgValObj.transform.localScale = new Vector3((Main.GunMaxPowerVal[Main.GUN_T7] - 50) / 300.0f, powerNewUIMaxUpgValObj.transform.localScale.y, powerNewUIMaxUpgValObj.transform.localScale.z);
            stabilityNewUIMaxUpgValObj.transform.localScale = new Vector3(Main.GunMaxStabilityVal[Main.GUN_T7] / 100.0f, stabilityNewUIMaxUpgValObj.transform.localScale.y, stabilityNewUIMaxUpgValObj.transform.localScale.z);
            zoomNewUIMaxUpgValObj.transform.localScale = new Vector3(Main.GunMaxZoomVal[Main.GUN_T7] / 8.0f, zoomNewUIMaxUpgValObj.transform.localScale.y, zoomNewUIMaxUpgValObj.transform.localScale.z);
            capacityNewUIMaxUpgValObj.transform.localScale = new Vector3(Main.GunMaxCapacityVal[Main.GUN_T7] / 8.0f, capacityNewUIMaxUpgValObj.transform.localScale.y, capacityNewUIMaxUpgValObj.transform.localScale.z);
            rtNewUIMaxUpgValObj.transform.localScale = new Vector3((5.0f - Main.GunMaxReloadTimeVal[Main.GUN_T7] + 0.75f) / 5.0f, rtNewUIMaxUpgValObj.transform.localScale.y, rtNewUIMaxUpgValObj.transform.localScale.z);
            frNewUIMaxUpgValObj.transform.localScale = new Vector3((2.5f - Main.GunMaxFireRateVal[Main.GUN_T7] + 0.5f) / 2.5f, frNewUIMaxUpgValObj.transform.localScale.y, frNewUIMaxUpgValObj.transform.localScale.z);
        }

        //GLOVES
        float add_uped_health = 0.0f;

        // The maximum health is 100 plus every ArmorData entry in the head, body and hand columns,
        // across all Main.NUM_HEALTH_UPGRADES rows. For example, if the three columns together add
        // 60, the cap text reads 160.
        for (int j = 0; j < Main.NUM_HEALTH_UPGRADES; j++)
        {
            add_uped_health += Main.ArmorData[j, Main.HEAD_UPGRADE];
        }

        for (int j = 0; j < Main.NUM_HEALTH_UPGRADES; j++)
        {
            add_uped_health += Main.ArmorData[j, Main.BODY_UPGRADE];
        }

        for (int j = 0; j < Main.NUM_HEALTH_UPGRADES; j++)
        {
            add_uped_health += Main.ArmorData[j, Main.HAND_UPGRADE];
        }

        healthNewUIVal.text = mainScriptRef.GetPlayerHealth().ToString();
        healthMaxUIVal.text = (100.0f + add_uped_health).ToString();

        // The health cap bar always has full length, because the fill below is already a fraction
        // of the summed maximum.
        healthNewUIMaxUpgValObj.transform.localScale = new Vector3(1.0f, healthNewUIMaxUpgValObj.transform.localScale.y, healthNewUIMaxUpgValObj.transform.localScale.z);

        if (doOnceStoreHealthVal)
        {
            // The fill is current health divided by the summed maximum, so 80 health against a 160
            // cap gives 0.5.
            healthNewUICurrentUpgValObj.value = mainScriptRef.GetPlayerHealth() / (100.0f + add_uped_health);

            doOnceStoreHealthVal = false;

            upgPgVal1Inc = true;
            upgPgVal2Inc = true;

            // The stored health target is read back from the slider, so it carries any clamping,
            // before the slider is emptied.
            storedHealthVal = healthNewUICurrentUpgValObj.value;

            upgPageItem1BlinkTimer = 0.0f;
            upgPageItem2BlinkTimer = 0.0f;

            healthNewUICurrentUpgValObj.value = 0.0f;
        }

        //New UI ENDS

        

        if (upgradesPageOn)
        {
            // On every upgrades-page call, all increment labels are first set to a single space.
            // The item branch below then writes the one label it owns, so labels from other items
            // never linger.
            displayPowerIncreText.text = " ";
            displayStabilityIncreText.text = " ";
            displayZoomIncreText.text = " ";
            displayStabilityIncreText.text = " ";
            displayCapacityIncreText.text = " ";
            displayHealthIncreText.text = " ";
            displayReloadIncreText.text = " ";
            displayFireRateIncreText.text = " ";

            newUIIncreUpgBlinkTimer += Time.deltaTime;

            // On the upgrades page, the health fill is set directly every frame, so it shows no
            // fill-up animation here.
            healthNewUICurrentUpgValObj.value = mainScriptRef.GetPlayerHealth() / (100.0f + add_uped_health);

            // Barrel item. Power and stability are each handled according to whether the selected
            // upgrade (upgrade_barrelIndex) adds a positive amount to that stat. The fill eases
            // either way, but only a positive amount shows the preview bar and the blinking "+N"
            // label.
            if (indexOfHit == MENU_BARREL)
            {  
                if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.BARREL, upgrade_barrelIndex, Main.POWER) > 0)
                {
                    if (upgPgVal1Inc)
                    {
                        // This is the same roughly 1.98 * deltaTime easing used for the armory
                        // animation, here moving toward the value captured by the
                        // doOnceStoreBarrelVal or doOnceStoreBulletVal block.
                        powerNewUICurrentUpgValObj.value += (storedBarrelPowVal - powerNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        // The easing stops once the fill is within 0.02 below the target. A fill
                        // that starts above the target also passes this test and stops on its
                        // first frame.
                        if(powerNewUICurrentUpgValObj.value > storedBarrelPowVal - 0.02f)
                        {
                            upgPgVal1Inc = false;
                        }
                    }

                    // Whether an item is maxed is read from the localized item-name label. The
                    // preview bar is only shown while that label differs from Fully_Upgraded, and
                    // it stays hidden from the start of this call otherwise.
                    if (rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                    {
                        powerNewUIIncreUpgValObj.SetActive(true);
                        // The preview bar reaches a fixed 0.0414 past the current fill. That
                        // offset does not depend on how much power the upgrade adds.
                        powerNewUIIncreUpgValObj.transform.localScale = new Vector3(powerNewUICurrentUpgValObj.value + 0.0414f, powerNewUIIncreUpgValObj.transform.localScale.y, powerNewUIIncreUpgValObj.transform.localScale.z);
                    }
                    else
                    {
                        displayPowerIncreText.text = " ";
                    }

                    // Blink cycle: the label shows for the first 2 seconds, is empty until the
                    // timer passes 3, and then the timer resets. That gives roughly a 3-second
                    // period.
                    upgPageItem1BlinkTimer += Time.deltaTime;

                    if (upgPageItem1BlinkTimer < 2.0f)
                    {                        
                        displayPowerIncreText.text = "+" + mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.BARREL, upgrade_barrelIndex, Main.POWER);
                    }
                    else
                    {
                        displayPowerIncreText.text = string.Empty;

                        if (upgPageItem1BlinkTimer > 3.0f)
                        {
                            upgPageItem1BlinkTimer = 0.0f;
                        }
                    }
                }
                else
                {
                    // With no power gain, the fill still eases to its captured value, so the bar
                    // finishes filling without a preview or label.
                    if (upgPgVal1Inc)
                    {
                        powerNewUICurrentUpgValObj.value += (storedBarrelPowVal - powerNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        if (powerNewUICurrentUpgValObj.value > storedBarrelPowVal - 0.02f)
                        {
                            upgPgVal1Inc = false;
                        }
                    }
                }

                if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.BARREL, upgrade_barrelIndex, Main.STABILTY) > 0)
                {
                    if (upgPgVal2Inc)
                    {
                        stabilityNewUICurrentUpgValObj.value += (storedBarrelStabilityVal - stabilityNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        if (stabilityNewUICurrentUpgValObj.value > storedBarrelStabilityVal - 0.02f)
                        {
                            upgPgVal2Inc = false;
                        }
                    }

                    if (rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                    {
                        stabilityNewUIIncreUpgValObj.SetActive(true);
                        stabilityNewUIIncreUpgValObj.transform.localScale = new Vector3(stabilityNewUICurrentUpgValObj.value + 0.0356f, stabilityNewUIIncreUpgValObj.transform.localScale.y, stabilityNewUIIncreUpgValObj.transform.localScale.z);
                    }
                    else
                    {
                        displayStabilityIncreText.text = " ";
                    }

                    upgPageItem2BlinkTimer += Time.deltaTime;

                    if (upgPageItem2BlinkTimer < 2.0f)
                    {                        
                        displayStabilityIncreText.text = "+" + mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.BARREL, upgrade_barrelIndex, Main.STABILTY);
                    }
                    else
                    {
                        displayStabilityIncreText.text = string.Empty;

                        if (upgPageItem2BlinkTimer > 3.0f)
                        {
                            upgPageItem2BlinkTimer = 0.0f;
                        }
                    }
                }
                else
                {
                    if (upgPgVal2Inc)
                    {
                        stabilityNewUICurrentUpgValObj.value += (storedBarrelStabilityVal - stabilityNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        if (stabilityNewUICurrentUpgValObj.value > storedBarrelStabilityVal - 0.02f)
                        {
                            upgPgVal2Inc = false;
                        }
                    }
                }

                // Stats the barrel upgrade does not touch are snapped every frame to the equipped
                // gun's values with the usual mappings, so only power and stability animate.
                zoomNewUICurrentUpgValObj.value = mainScriptRef.GetZoom(Main.GetCurrentEquippedGunId()) / 8.0f;
                capacityNewUICurrentUpgValObj.value = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId()) / 8.0f;
                rtNewUICurrentUpgValObj.value = (5.0f - mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId()) + 0.75f) / 5.0f;
                frNewUICurrentUpgValObj.value = (2.5f - mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId()) + 0.5f) / 2.5f;
            }

            // Bullet item. Only power is eased, and the label uses upgrade_bulletIndex with
            // Main.BULLET. The other five fills are snapped to the equipped gun.
            if (indexOfHit == MENU_BULLET)
            {
                if (upgPgVal1Inc)
                {
                    powerNewUICurrentUpgValObj.value += (storedBarrelPowVal - powerNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                    if (powerNewUICurrentUpgValObj.value > storedBarrelPowVal - 0.02f)
                    {
                        upgPgVal1Inc = false;
                    }
                }

                // As on the barrel page, the preview extends 0.0414 past the fill and is skipped
                // once the item reads Fully_Upgraded.
                if (rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                {
                    powerNewUIIncreUpgValObj.SetActive(true);
                    powerNewUIIncreUpgValObj.transform.localScale = new Vector3(powerNewUICurrentUpgValObj.value + 0.0414f, powerNewUIIncreUpgValObj.transform.localScale.y, powerNewUIIncreUpgValObj.transform.localScale.z);

                    if (upgPageItem1BlinkTimer < 2.0f)
                    {
                        displayPowerIncreText.text = "+" + mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.BULLET, upgrade_bulletIndex, Main.POWER);
                    }
                    else
                    {
                        displayPowerIncreText.text = string.Empty;

                        if (upgPageItem1BlinkTimer > 3.0f)
                        {
                            upgPageItem1BlinkTimer = 0.0f;
                        }
                    }
                }
                else
                {
                    displayPowerIncreText.text = " ";
                }

                // Power is the only bullet stat that animates; every other fill is snapped to its
                // current value each frame.
                stabilityNewUICurrentUpgValObj.value = mainScriptRef.GetStability(Main.GetCurrentEquippedGunId()) / 100.0f;
                zoomNewUICurrentUpgValObj.value = mainScriptRef.GetZoom(Main.GetCurrentEquippedGunId()) / 8.0f;
                capacityNewUICurrentUpgValObj.value = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId()) / 8.0f;
                rtNewUICurrentUpgValObj.value = (5.0f - mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId()) + 0.75f) / 5.0f;
                frNewUICurrentUpgValObj.value = (2.5f - mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId()) + 0.5f) / 2.5f;
            }

            // Scope item. It eases zoom toward storedScopeZoomVal and previews a fixed 0.0416 past
            // the fill. Its label blinks on the same 2-second/3-second cycle, using blink timer 1.
            if (indexOfHit == MENU_SCOPE)
            {
                if (upgPgVal1Inc)
                {
                    zoomNewUICurrentUpgValObj.value += (storedScopeZoomVal - zoomNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                    if (zoomNewUICurrentUpgValObj.value > storedScopeZoomVal - 0.02f)
                    {
                        upgPgVal1Inc = false;
                    }
                }

                if (rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                {
                    zoomNewUIIncreUpgValObj.SetActive(true);
                    zoomNewUIIncreUpgValObj.transform.localScale = new Vector3(zoomNewUICurrentUpgValObj.value + 0.0416f, zoomNewUIIncreUpgValObj.transform.localScale.y, zoomNewUIIncreUpgValObj.transform.localScale.z);

                    upgPageItem1BlinkTimer += Time.deltaTime;

                    if (upgPageItem1BlinkTimer < 2.0f)
                    {                        
                        displayZoomIncreText.text = "+" + mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.SCOPE, upgrade_scopeIndex, Main.ZOOM);
                    }
                    else
                    {
                        displayZoomIncreText.text = string.Empty;

                        if (upgPageItem1BlinkTimer > 3.0f)
                        {
                            upgPageItem1BlinkTimer = 0.0f;
                        }
                    }
                }
                else
                {
                    // When the scope is maxed, both the zoom and stability labels are cleared.
                    displayZoomIncreText.text = " ";
                    displayStabilityIncreText.text = " ";
                }

                // On this page power is scaled as power / 300, without the minus-50 offset the
                // armory uses.
                powerNewUICurrentUpgValObj.value = mainScriptRef.GetPower(Main.GetCurrentEquippedGunId()) / 300.0f;
                stabilityNewUICurrentUpgValObj.value = mainScriptRef.GetStability(Main.GetCurrentEquippedGunId()) / 100.0f;
                capacityNewUICurrentUpgValObj.value = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId()) / 8.0f;
                rtNewUICurrentUpgValObj.value = (5.0f - mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId()) + 0.75f) / 5.0f;
                frNewUICurrentUpgValObj.value = (2.5f - mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId()) + 0.5f) / 2.5f;
            }

            // Clip item. Capacity, reload time and fire rate are each checked for a nonzero amount
            // in the selected upgrade. Each has its own easing flag (1, 2, 3) and blink timer (1,
            // 2, 3). The three labels are cleared first so that only stats the upgrade changes get
            // text.
            if (indexOfHit == MENU_CLIP)
            {
                displayCapacityIncreText.text = " ";
                displayReloadIncreText.text = " ";
                displayFireRateIncreText.text = " ";

                if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.CAPACITY) != 0)
                {
                    // This table has five entries and is indexed by the equipped gun id, so that
                    // id must be 0 to 4. Otherwise the indexing throws IndexOutOfRangeException.
                    float[] cpcty_icre = { 0.125f, 0.13f, 0.125f, 0.1225f, 0.125f };

                    if(upgPgVal1Inc)
                    {
                        capacityNewUICurrentUpgValObj.value += (storedClipCapacityVal - capacityNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        if (capacityNewUICurrentUpgValObj.value > storedClipCapacityVal - 0.02f)
                        {
                            upgPgVal1Inc = false;
                        }
                    }

                    if (rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                    {
                        capacityNewUIIncreUpgValObj.SetActive(true);
                        
                        // For gun id 1, for example, the capacity preview extends 0.13 past the
                        // current fill.
                        capacityNewUIIncreUpgValObj.transform.localScale = new Vector3(capacityNewUICurrentUpgValObj.value + cpcty_icre[Main.GetCurrentEquippedGunId()], capacityNewUIIncreUpgValObj.transform.localScale.y, capacityNewUIIncreUpgValObj.transform.localScale.z);
                    }
                    
                    upgPageItem1BlinkTimer += Time.deltaTime;

                    if (upgPageItem1BlinkTimer < 2.0f)
                    {
                        displayCapacityIncreText.text = "+" + mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.CAPACITY);
                    }
                    else
                    {
                        displayCapacityIncreText.text = string.Empty;

                        if (upgPageItem1BlinkTimer > 3.0f)
                        {
                            upgPageItem1BlinkTimer = 0.0f;
                        }
                    }

                    // The clip capture emptied all three fills. A stat this upgrade does not
                    // change is snapped back to its real value here, so it does not stay empty.
                    if(mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.RELOAD_TIME) == 0)
                    {
                        rtNewUICurrentUpgValObj.value = (5.0f - mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId()) + 0.75f) / 5.0f;
                    }

                    if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.FIRE_RATE) == 0)
                    {
                        frNewUICurrentUpgValObj.value = (2.5f - mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId()) + 0.5f) / 2.5f;
                    }
                }
                else
                {
                    // With no capacity gain, the capacity fill still eases to its stored target
                    // but shows no preview or label.
                    if (upgPgVal1Inc)
                    {
                        capacityNewUICurrentUpgValObj.value += (storedClipCapacityVal - capacityNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        if (capacityNewUICurrentUpgValObj.value > storedClipCapacityVal - 0.02f)
                        {
                            upgPgVal1Inc = false;
                        }
                    }
                }

                if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.RELOAD_TIME) != 0)
                {
                    float[] rt_icre = new float[] { 0.4f, 0.15f, 0.125f, 0.125f, 0.05f };
                    // The upgrade's reload amount is negated and divided by 5, the same scale as
                    // the reload bar. An amount of -0.5 gives a preview that extends 0.1 past the
                    // fill.
                    float rt_icre_new = -mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.RELOAD_TIME) / 5.0f;
                    
                    if (upgPgVal2Inc)
                    {
                        rtNewUICurrentUpgValObj.value += (storedClipRTVal - rtNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        if (rtNewUICurrentUpgValObj.value > storedClipRTVal - 0.02f)
                        {
                            upgPgVal2Inc = false;
                        }
                    }

                    if (rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                    {
                        rtNewUIIncreUpgValObj.SetActive(true);
                        rtNewUIIncreUpgValObj.transform.localScale = new Vector3(rtNewUICurrentUpgValObj.value + rt_icre_new, rtNewUIIncreUpgValObj.transform.localScale.y, rtNewUIIncreUpgValObj.transform.localScale.z);
                    }

                    upgPageItem2BlinkTimer += Time.deltaTime;

                    if (upgPageItem2BlinkTimer < 2.0f)
                    {
                        // The label shows the same amount as a percentage. -0.5 gives "+10", and
                        // -0.25 gives "+5". A non-whole result is printed with its decimals.
                        displayReloadIncreText.text = "+" + (((-mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.RELOAD_TIME) / 5.0f) * 100.0f).ToString());
                    }
                    else
                    {
                        displayReloadIncreText.text = string.Empty;

                        if (upgPageItem2BlinkTimer > 3.0f)
                        {
                            upgPageItem2BlinkTimer = 0.0f;
                        }
                    }

                    // This repeats the snap for stats the upgrade leaves unchanged, seen from the
                    // reload-time branch.
                    if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.CAPACITY) == 0)
                    {
                        capacityNewUICurrentUpgValObj.value = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId()) / 8.0f;
                    }

                    if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.FIRE_RATE) == 0)
                    {
                        frNewUICurrentUpgValObj.value = (2.5f - mainScriptRef.GetFireRate(Main.GetCurrentEquippedGunId()) + 0.5f) / 2.5f;
                    }
                }
                else
                {
                    // With no reload change, the reload fill jumps straight to its stored target
                    // instead of easing, unlike the capacity and fire-rate fills.
                    rtNewUICurrentUpgValObj.value = storedClipRTVal;
                }


                if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.FIRE_RATE) != 0)
                {
                    float[] fr_icre = new float[] { 0.1f, 0.1f, 0.2f, 0.2f, 0.04f };
                    // The fire-rate amount is negated and divided by 2.5, the fire-rate bar's
                    // scale. -0.25 gives 0.1 of extra bar length and a label of "+10".
                    float fr_icre_new = -mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.FIRE_RATE) / 2.5f;

                    frNewUIIncreUpgValObj.SetActive(true);

                    if (upgPgVal3Inc)
                    {
                        frNewUICurrentUpgValObj.value += (storedClipFRVal - frNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        if (frNewUICurrentUpgValObj.value > storedClipFRVal - 0.02f)
                        {
                            upgPgVal3Inc = false;
                        }
                    }

                    if (rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                    {
                        frNewUIIncreUpgValObj.SetActive(true);
                        frNewUIIncreUpgValObj.transform.localScale = new Vector3(frNewUICurrentUpgValObj.value + fr_icre_new, frNewUIIncreUpgValObj.transform.localScale.y, frNewUIIncreUpgValObj.transform.localScale.z);
                    }
                                        
                    // Blink timer 3 belongs only to fire rate, so its label can blink out of step
                    // with the capacity and reload labels.
                    upgPageItem3BlinkTimer += Time.deltaTime;

                    if (upgPageItem3BlinkTimer < 2.0f)
                    {                        
                        displayFireRateIncreText.text = "+" + (((-mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.FIRE_RATE) / 2.5f) * 100.0f).ToString());                        
                    }
                    else
                    {
                        displayFireRateIncreText.text = string.Empty;

                        if (upgPageItem3BlinkTimer > 3.0f)
                        {
                            upgPageItem3BlinkTimer = 0.0f;
                        }
                    }

                    if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.CAPACITY) == 0)
                    {
                        capacityNewUICurrentUpgValObj.value = mainScriptRef.GetCapacity(Main.GetCurrentEquippedGunId()) / 8.0f;
                    }

                    if (mainScriptRef.newGetGunParameters(Main.GetCurrentGunId(), Main.CLIP, upgrade_clipIndex, Main.RELOAD_TIME) == 0)
                    {
                        rtNewUICurrentUpgValObj.value = (5.0f - mainScriptRef.GetReloadTime(Main.GetCurrentEquippedGunId()) + 0.75f) / 5.0f;
                    }
                }
                else
                {
                    // With no fire-rate change, the fire-rate fill still eases toward
                    // storedClipFRVal with its own flag.
                    if (upgPgVal3Inc)
                    {
                        frNewUICurrentUpgValObj.value += (storedClipFRVal - frNewUICurrentUpgValObj.value) * 0.99f * Time.deltaTime * 2.0f;

                        if (frNewUICurrentUpgValObj.value > storedClipFRVal - 0.02f)
                        {
                            upgPgVal3Inc = false;
                        }
                    }                    
                }

                // Power, stability and zoom are not clip stats, so they are snapped to the
                // equipped gun every frame.
                powerNewUICurrentUpgValObj.value = mainScriptRef.GetPower(Main.GetCurrentEquippedGunId()) / 300.0f;
                stabilityNewUICurrentUpgValObj.value = mainScriptRef.GetStability(Main.GetCurrentEquippedGunId()) / 100.0f;
                zoomNewUICurrentUpgValObj.value = mainScriptRef.GetZoom(Main.GetCurrentEquippedGunId()) / 8.0f;
            }
        }
        else if (gearPageOn)
        {
            // The gear page clears the labels the same way the upgrades page does before writing
            // its own.
            displayPowerIncreText.text = " ";
            displayStabilityIncreText.text = " ";
            displayZoomIncreText.text = " ";
            displayStabilityIncreText.text = " ";
            displayCapacityIncreText.text = " ";
            displayHealthIncreText.text = " ";
            displayReloadIncreText.text = " ";
            displayFireRateIncreText.text = " ";

            // Head, knee and body items show their health bonus from ArmorData at the selected
            // upgrade index. The knee item reads the HAND_UPGRADE column and the body item reads
            // BODY_UPGRADE. No label is written once the item shows Fully_Upgraded.
            if (indexOfHit == MENU_HEAD || indexOfHit == MENU_KNEE || indexOfHit == MENU_BODY)
            {
                for (int i = 0; i < Main.NUM_HEALTH_UPGRADES; i++)
                {
                    if (indexOfHit == MENU_HEAD && rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                    {                        
                        displayHealthIncreText.text = "+" + Main.ArmorData[upgrade_helmetIndex, Main.HEAD_UPGRADE];
                    }
 
                    if (indexOfHit == MENU_KNEE && rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                    {
                        displayHealthIncreText.text = "+" + Main.ArmorData[upgrade_kneeIndex, Main.HAND_UPGRADE];
                    }

                    if (indexOfHit == MENU_BODY && rightPanelItemNameBottom.text != I2.Loc.ScriptLocalization.Fully_Upgraded)
                    {
                        displayHealthIncreText.text = "+" + Main.ArmorData[upgrade_packIndex, Main.BODY_UPGRADE];
                    }
                }

                // The health fill only animates while current health is at or below
                // Main.maxPlayerHealth. It uses a factor of 1.0 instead of 0.99, which makes the
                // step slightly larger.
                if (mainScriptRef.GetPlayerHealth() <= Main.maxPlayerHealth)
                    {
                    if (upgPgVal1Inc)
                    {
                        healthNewUICurrentUpgValObj.value += (storedHealthVal - healthNewUICurrentUpgValObj.value) * 1.0f * Time.deltaTime * 2.0f;

                        if (healthNewUICurrentUpgValObj.value > storedHealthVal - 0.02f)
                        {
                            upgPgVal1Inc = false;
                        }

                        // At exactly the maximum, the fill is forced to 1.0 instead of waiting for
                        // the easing, which would never reach it exactly.
                        if (mainScriptRef.GetPlayerHealth() == Main.maxPlayerHealth)
                        {
                            healthNewUICurrentUpgValObj.value = 1.0f;
                        }
                    }

                    // The health preview appears only below the maximum and extends a fixed 0.03
                    // past the fill.
                    if (mainScriptRef.GetPlayerHealth() < Main.maxPlayerHealth)
                    {
                        healthNewUIIncreUpgValObj.SetActive(true);
                        healthNewUIIncreUpgValObj.transform.localScale = new Vector3(healthNewUICurrentUpgValObj.value + 0.03f, healthNewUIIncreUpgValObj.transform.localScale.y, healthNewUIIncreUpgValObj.transform.localScale.z);
                    }
                }
            }            
        }

        if (armoryPageOn)
        {
            // On the armory page, all increment labels are blank and the right-panel purchase
            // widgets and cost text are hidden, so only the rifle bar's cost button remains for
            // buying.
            displayPowerIncreText.text = " ";
            displayStabilityIncreText.text = " ";
            displayZoomIncreText.text = " ";
            displayStabilityIncreText.text = " ";
            displayCapacityIncreText.text = " ";
            displayHealthIncreText.text = " ";
            displayReloadIncreText.text = " ";
            displayFireRateIncreText.text = " ";

            rightPanelPurchaseObject.SetActive(false);
            rightPanelPurchaseText.gameObject.SetActive(false);
            rightPanelDollar.SetActive(false);
            rightPanelBuyButton.SetActive(false);
            rightPanelPremiumIcon.SetActive(false);
            rightPanelCostText.text = " ";
            
            // The rifle bar's cost button is only managed here while buySVDTutorialOn is false.
            // During the tutorial it keeps whatever state it had.
            if (!buySVDTutorialOn)
            {                
                rifleBarCostButton.gameObject.SetActive(true);

                // The button is disabled while the player's level is below the selected gun's
                // unlock level. For example, level 4 against an unlock level of 5 makes it
                // non-interactable, and level 5 enables it.
                if(Main.achievements.levelNumber < Main.gunLockLevels[gunSelectionIndex])
                {
                    rifleBarCostButton.GetComponent<Button>().interactable = false;
                }
                else
                {
                    rifleBarCostButton.GetComponent<Button>().interactable = true;
                }
            }            
        }       

        if (upgradesPageOn || gearPageOn)
        {
            // A missing "ItemUpgradeIsOn" key reads as 0 from PlayerPrefs.GetInt, which takes the
            // else branch. When the value is 1, the buy button is tinted grey (100, 100, 100), and
            // its interactable state is left unchanged here.
            if (PlayerPrefs.GetInt("ItemUpgradeIsOn") == 1)
            {
                rightPanelBuyButton.GetComponent<Button>().image.color = new Color32(100, 100, 100, 255);
            }
            else
            {
                rightPanelBuyButton.GetComponent<Button>().image.color = new Color(255.0f, 255.0f, 255.0f, 255.0f);
                rightPanelBuyButton.GetComponent<Button>().interactable = true;
            }

            // This hides the rifle bar's cost widgets that the armory block shows. Because it runs
            // after that block, it wins if both page flags are set.
            rifleBarCoinsTexture.SetActive(false);
            rifleBarStateCostText.text = " ";
            rifleBarCostButton.gameObject.SetActive(false);
        }

        // This runs after every page branch, so a maxed item never shows a cost, whatever text the
        // cost label had before.
        if (rightPanelItemNameBottom.text == I2.Loc.ScriptLocalization.Fully_Upgraded)
        {
            rightPanelCostText.text = " ";
        }
    }
}
