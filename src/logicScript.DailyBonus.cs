/*
 * Part of the main logic MonoBehaviour. It grants the daily bonus reward for the current day,
 * refreshes mission texts, opens a feedback email, additively loads level scenes by index, closes
 * the ad reward popup and picks quality settings from device capabilities. Daily bonus state lives
 * in ObscuredPrefs, while currency totals and other shared state go through Main.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class logicScript : MonoBehaviour
{

    /// <summary>
    /// Reads DailyBonusDay (default 0) and the per-day flag "Bonus{day}Claimed". Day 3, for
    /// example, uses key "Bonus3Claimed" and adds 2500 coins. This method only reads the day and
    /// never advances it.
    /// </summary>
    public void handleDailyBonus()
    {
        if (ObscuredPrefs.GetInt("Bonus" + ObscuredPrefs.GetInt("DailyBonusDay", 0) + "Claimed", 0) == 0)
        {

            // The flag is set before the reward is granted, so any later call for the same day
            // grants nothing.
            ObscuredPrefs.SetInt("Bonus" + ObscuredPrefs.GetInt("DailyBonusDay", 0) + "Claimed", 1);
            // A day with no matching case, or day 11, 16, 23 or 25, whose cases have empty bodies,
            // is still marked claimed with nothing added.
            switch (ObscuredPrefs.GetInt("DailyBonusDay", 0))
            {
                case 0:

                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 2);
                    break;

                case 1:
                    Main.SetTotalCoins(Main.GetTotalCoins() + 650);

                    break;

                case 2:

                    Main.SetTotalPills(Main.GetTotalPills() + 2);

                    break;
                case 3:
                    Main.SetTotalCoins(Main.GetTotalCoins() + 2500);

                    break;

                case 4:

                    Main.SetTotalCash(Main.GetTotalCash() + 6);
                    break;

                case 5:

                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 2);
                    Main.SetTotalCoins(Main.GetTotalCoins() + 2500);
                    break;

                case 6:

                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 2);
                    Main.SetTotalPills(Main.GetTotalPills() + 2);
                    Main.SetTotalCoins(Main.GetTotalCoins() + 1500);
                    break;

                case 7:

                    Main.SetTotalPills(Main.GetTotalPills() + 4);

                    break;

                case 8:

                    Main.SetTotalCoins(Main.GetTotalCoins() + 5300);

                    break;

                case 9:

                    Main.SetTotalCash(Main.GetTotalCash() + 12);
                    break;

                case 10:

                    Main.SetTotalCoins(Main.GetTotalCoins() + 7300);

                    break;

                case 11:

                    break;
                case 12:

                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 4);
                    break;

                case 13:
                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 2);
                    Main.SetTotalPills(Main.GetTotalPills() + 2);
                    Main.SetTotalCoins(Main.GetTotalCoins() + 6000);

                    break;

                case 14:

                    Main.SetTotalCoins(Main.GetTotalCoins() + 10000);
                    break;

                case 15:

                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 4);

                    break;
                case 16:


                    break;

                case 17:

                    Main.SetTotalCoins(Main.GetTotalCoins() + 12000);
                    break;

                case 18:

                    Main.SetTotalPills(Main.GetTotalPills() + 4);

                    break;

                case 19:

                    Main.SetTotalCash(Main.GetTotalCash() + 25);

                    break;

                case 20:


                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 2);
                    Main.SetTotalPills(Main.GetTotalPills() + 2);
                    Main.SetTotalCoins(Main.GetTotalCoins() + 10500);
                    break;

                case 21:

                    Main.SetTotalCoins(Main.GetTotalCoins() + 15000);
                    break;

                case 22:
                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 4);


                    break;

                case 23:


                    break;
                case 24:

                    Main.SetTotalCash(Main.GetTotalCash() + 18);


                    break;

                case 25:
                    break;
                case 26:

                    Main.SetTotalPills(Main.GetTotalPills() + 4);

                    break;

                case 27:
                    // pills and thermals and some cash 

                    Main.SetTotalThermalOwned(Main.GetTotalThermalOwned() + 2);
                    Main.SetTotalPills(Main.GetTotalPills() + 2);
                    Main.SetTotalCash(Main.GetTotalCash() + 20);

                    break;


            }
            // The bonus panel is closed only if it is showing, and restoreNotAvailable runs only
            // in that case.
            if (showDailyBonus.activeSelf)
            {
                showDailyBonus.SetActive(false);
                restoreNotAvailable();
            }
        }
    }



    public void updateDateInputField()
    {
        // Only resets Main.bonusClaimed to 0.
        Main.bonusClaimed = 0;
    }
    public void updateMissions()
    {
        Debug.Log("Inside update Mission");
        // Refreshes the achievement menu before copying the current one-, two- and three-star
        // achievement texts and counters into the three mission slots.
        DisplayMenuAchievements();

        mission1String.text = Main.menuAchievements.GetOneStarAchievement(Main.menuAchievements.oneGoldAchievementId);
        mission2String.text = Main.menuAchievements.GetTwoStarAchievement(Main.menuAchievements.twoGoldAchievementId);
        mission3String.text = Main.menuAchievements.GetThreeStarAchievement(Main.menuAchievements.threeGoldAchievementId);

        mission1CounterString.text = Main.menuAchievements.GetOneStarCounterString(false);
        mission2CounterString.text = Main.menuAchievements.GetTwoStarCounterString(false);
        mission3CounterString.text = Main.menuAchievements.GetThreeStarCounterString(false);
    }

    public void handleEmail()
    {

        string email = "feedback@studio.example";
        // Subject and body are escaped with Uri.EscapeDataString so the mailto query stays well
        // formed.
        string subject = Uri.EscapeDataString("Sniper DM Feedback");
        // Leading newlines leave room for the user's message above a device-details block. That
        // block holds model, OS, RAM, graphics memory and the first 16 characters of the device
        // identifier, joined by "::".
        string body = Uri.EscapeDataString("\n\n\n\n\n\n\n\n\n\n\n\n\n\nDevice Details\r\n" + SystemInfo.deviceModel + "::" + SystemInfo.operatingSystem + "::" + SystemInfo.systemMemorySize + "::" + SystemInfo.graphicsMemorySize + "::" + SystemInfo.deviceUniqueIdentifier.Substring(0, 16));
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);


    }


    void loadLevelScene(int levelNo)
    {

        // Index 2 has no _low entry, so from 3 on each odd index is a scene and the next even
        // index is its _low variant. An index above 10 loads nothing.
        switch (levelNo)
        {
            case 0:

                // Additive loading keeps the current scene loaded alongside the level.
                SceneManager.LoadScene("formenu", LoadSceneMode.Additive);
                break;
            case 1:
                SceneManager.LoadScene("formenu_low", LoadSceneMode.Additive);
                break;
            case 2:
                SceneManager.LoadScene("desert", LoadSceneMode.Additive);
                break;
            case 3:
                SceneManager.LoadScene("downtown", LoadSceneMode.Additive);
                break;
            case 4:
                SceneManager.LoadScene("downtown_low", LoadSceneMode.Additive);
                break;
            case 5:
                SceneManager.LoadScene("industry", LoadSceneMode.Additive);
                break;
            case 6:
                SceneManager.LoadScene("industry_low", LoadSceneMode.Additive);
                break;
            case 7:
                SceneManager.LoadScene("ruins", LoadSceneMode.Additive);
                break;
            case 8:
                SceneManager.LoadScene("ruins_low", LoadSceneMode.Additive);
                break;
            case 9:
                SceneManager.LoadScene("snow", LoadSceneMode.Additive);
                break;
            case 10:
                SceneManager.LoadScene("snow_low", LoadSceneMode.Additive);
                break;

        }
        // These steps run for any index, including one that loaded no scene.
        Main.lastLevelNo = levelNo;

        menuLevelLoaded = true;
        Camera.main.farClipPlane = 5000f;
    }



    public void handleOkForAdReward()
    {
        adRewardPillIcon.gameObject.SetActive(false);
        adRewardThermalIcon.gameObject.SetActive(false);
        adRewardCanvas.gameObject.SetActive(false);
       
    
    }

    /// <summary>
    /// A device counts as poor if any check fails: fewer than 4 cores, under 3600 MB RAM, under 512
    /// MB graphics memory, or a screen narrower than 1920 pixels. Exactly one of the three SETTING
    /// flags ends as 1.
    /// </summary>
    void ResolutionSetup()
    {
        bool ispoor = false;
        if (SystemInfo.processorCount < 4)
        {
            ispoor = true;
        }

        if (SystemInfo.systemMemorySize < 3600)
        {
            ispoor = true;
        }
        if (SystemInfo.graphicsMemorySize < 512)
        {
            ispoor = true;
        }
        Debug.Log("Screen.width " + Screen.width);
        if (Screen.width < 1920)
        {
            ispoor = true;
        }

        if (ispoor)
        {
            // Poor devices with at least 1024 MB graphics memory, 2800 MB RAM and shader level 3
            // get the medium flag at quality level 0, without resizing.
            if ((SystemInfo.graphicsMemorySize >= 1024) && (SystemInfo.systemMemorySize >= 2800) && (SystemInfo.graphicsShaderLevel >= 3))
            {
                PlayerPrefs.SetInt("SETTINGLOWEND", 0);
                PlayerPrefs.SetInt("SETTINGMEDEND", 1);
                PlayerPrefs.SetInt("SETTINGHIGHEND", 0);
                QualitySettings.SetQualityLevel(0, true);
            }
            else {
                // Other poor devices render at 70% size, floored; a 1280x720 screen becomes
                // 896x504.
                Screen.SetResolution(Mathf.FloorToInt(Screen.width * 0.7f), Mathf.FloorToInt(Screen.height * 0.7f), true);
                QualitySettings.SetQualityLevel(0, true);
                PlayerPrefs.SetInt("SETTINGLOWEND", 1);
                PlayerPrefs.SetInt("SETTINGMEDEND", 0);
                PlayerPrefs.SetInt("SETTINGHIGHEND", 0);
            }
        }
        else {
            // Capable devices only get the high flag; the quality level is not changed here.
            PlayerPrefs.SetInt("SETTINGLOWEND", 0);
            PlayerPrefs.SetInt("SETTINGMEDEND", 0);
            PlayerPrefs.SetInt("SETTINGHIGHEND", 1);
        }
    }
}
