/*
 * Keeps a player's lifetime statistics and persists each one through Unity PlayerPrefs under a
 * fixed string key. Combat counters, per-level tallies, round-time averages and the 25-match
 * history live in fields that mirror their keys, so Initialize must run first to seed missing keys
 * and load the fields; until then those getters return the field defaults. Every setter and adder
 * updates the field and writes the key at once. Score, economy and session values skip the fields
 * entirely: their accessors read and write PlayerPrefs directly, so they work without Initialize,
 * though some keys only exist once it has run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats
{
    /// <summary>
    /// Combat counters loaded by Initialize; each setter or adder below writes the matching
    /// PlayerPrefs key as it changes the field.
    /// </summary>
    private int totalWins = 0;
    private int totalKills = 0;
    private int totalShotsFired = 0;
    private int totalHeadShots = 0;
    private int totalGamesPlayed = 0;
    private int totalHitsReceived = 0;
    private int totalBodyShots = 0;
    private int totalLimbsShot = 0;
    private int injuredkills = 0;
    private int totalPillsUsed = 0;
    private int totalLostMatches = 0;
    private float fastestKillTime = 0f;
    private int bestScore = 0;

    /// <summary>
    /// Per-level tallies indexed 0 to 2, persisted under keys
    /// "levelsTotalWins0".."levelsTotalWins2" and "levelsTotalPlayed0".."levelsTotalPlayed2".
    /// </summary>
    private int[] levelsTotalWins = new int[3] {0,0,0 };
    private int[] levelsTotalPlayed = new int[3] { 0, 0, 0 };
    /// <summary>
    /// Codes stored in the match history: NO_DATA marks a slot that has never been filled.
    /// </summary>
    private const int NO_DATA = -1;
    private const int MATCH_LOST = 0;
    private const int MATCH_WON = 1;
    private const int MATCH_ABANDONED = 2;

    /// <summary>
    /// Outcome history of the last 25 matches, newest at index 0, persisted as
    /// "last25MatchWLData0".."last25MatchWLData24".
    /// </summary>
    private int[] last25MatchWLData = new int[] {
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA,
    NO_DATA};

    /// <summary>
    /// Running round-time averages, starting at 20 until Initialize loads the stored values.
    /// </summary>
    private float avgWinRoundTime = 20f;
    private float avgLoseRoundTime = 20f;

    /// <summary>
    /// Economy and session values; their accessors go straight to PlayerPrefs instead of through
    /// these fields.
    /// </summary>
    private int totalEarningsPremium = 0;
    private int totalEarningsSoft = 0;
    private int totalExpenditurePremium = 0;
    private int totalExpenditureSoft = 0;
    private int totalPremiumExpenditureDeliveries = 0;
    private int totalExpenditureRifles = 0;
    private int totalExpenditureRiflesPremium = 0;
    private int totalExpenditureBetaBlockers = 0;
    private int totalExpenditureEnergy = 0;
    private int totalExpenditureThermals = 0;
    private int totalExpenditureCoinBoosters = 0;
    private int totalMatchesVsBots = 0;
    private int daysSinceInstall = 0;
    private int totalSessions = 0;
    private int totalMinsPlayTime = 0;
    private int totoalIAPs = 0;

    public PlayerStats()
    {
    }

    public int getBestScore()
    {
        // Refreshes the cached field from storage so it matches what is returned.
        bestScore =   PlayerPrefs.GetInt("BestScore");
        return PlayerPrefs.GetInt("BestScore");
    }

    public int getLastScore()
    {
        return PlayerPrefs.GetInt("LastScore");
    }


    /// <summary>
    /// Raises the best score only on a strict improvement, and always records the value as the last
    /// score; with a stored best of 50, passing 40 leaves the best at 50 and sets the last score to
    /// 40.
    /// </summary>
    public void setBestScore(int _val)
    {
        if (_val > PlayerPrefs.GetInt("BestScore"))
        {
            bestScore = _val;
            PlayerPrefs.SetInt("BestScore", _val);
        }
        setLastScore(_val);
    }

    private void setLastScore(int _val)
    {
        PlayerPrefs.SetInt("LastScore", _val);
    }

    #region Getters
    /// <summary>
    /// The key "totoalIAPs" is spelled as stored and must stay identical in getter and setter.
    /// </summary>
    public int GetTotalIAPs()
    {
        return PlayerPrefs.GetInt("totoalIAPs");
    }
    public void SetTotalIAPs(int _val)
    {
        PlayerPrefs.SetInt("totoalIAPs", _val);
    }
    /// <summary>
    /// Whole days since the stored "dayOfInstall", which Initialize writes once. If the string is
    /// missing or does not parse, oldTime stays DateTime.MinValue and the result counts from year
    /// 1.
    /// </summary>
    public int GetDaysSinceInstall()
    {
        DateTime oldTime;
        DateTime.TryParse(PlayerPrefs.GetString("dayOfInstall"), out oldTime);
        return DateTime.UtcNow.Subtract(oldTime).Days;
    }

    
    public int GetTotalExpenditureEnergy()
    {
        return PlayerPrefs.GetInt("totalExpenditureEnergy");
    }
    public void SetTotalExpenditureEnergy(int _val)
    {
        PlayerPrefs.SetInt("totalExpenditureEnergy", _val);
    }


    public int GetTotalEarningsPremium()
    {
        return PlayerPrefs.GetInt("totalEarningsPremium");
    }
    public void SetTotalEarningsPremium(int _val)
    {
        PlayerPrefs.SetInt("totalEarningsPremium", _val);
    }

    public int GetTotalEarningsSoft()
    {
        return PlayerPrefs.GetInt("totalEarningsSoft");
    }
    public void SetTotalEarningsSoft(int _val)
    {
        PlayerPrefs.SetInt("totalEarningsSoft", _val);
    }

    public int GetTotalExpenditureSoft()
    {
        return PlayerPrefs.GetInt("totalExpenditureSoft");
    }
    public void SetTotalExpenditureSoft(int _val)
    {
        PlayerPrefs.SetInt("totalExpenditureSoft", _val);
    }

    public int GetTotalExpenditurePremium()
    {
        return PlayerPrefs.GetInt("totalExpenditurePremium");
    }
    public void SetTotalExpenditurePremium(int _val)
    {
        PlayerPrefs.SetInt("totalExpenditurePremium", _val);
    }

    /// <summary>
    /// The stored key is "totalPremiumExpenditureDeliveries", not the method's word order; keep it
    /// in step with the setter and Initialize.
    /// </summary>
    public int GetTotalExpenditurePremiumDeliveries()
    {
        return PlayerPrefs.GetInt("totalPremiumExpenditureDeliveries");
    }
    public void SetTotalExpenditurePremiumDeliveries(int _val)
    {
        PlayerPrefs.SetInt("totalPremiumExpenditureDeliveries", _val);
    }

    public int GetTotalExpenditureRifles()
    {
        return PlayerPrefs.GetInt("totalExpenditureRifles");
    }
    public int GetTotalExpenditureRiflesPremium()
    {
        return PlayerPrefs.GetInt("totalExpenditureRiflesPremium");
    }
    public void SetTotalExpenditureRifles(int _val)
    {
        PlayerPrefs.SetInt("totalExpenditureRifles", _val);
    }
    public void SetTotalExpenditureRiflesPremium(int _val)
    {
        PlayerPrefs.SetInt("totalExpenditureRiflesPremium", _val);
    }

    public int GetTotalExpenditureBetaBlockers()
    {
        return PlayerPrefs.GetInt("totalExpenditureBetaBlockers");
    }
    public void SetTotalExpenditureBetaBlockers(int _val)
    {
        PlayerPrefs.SetInt("totalExpenditureBetaBlockers", _val);
    }

    public int GetTotalExpenditureThermals()
    {
        return PlayerPrefs.GetInt("totalExpenditureThermals");
    }
    public void SetTotalExpenditureThermals(int _val)
    {
        PlayerPrefs.SetInt("totalExpenditureThermals", _val);
    }

    public int GetTotalExpenditureCoinBoosters()
    {
        return PlayerPrefs.GetInt("totalExpenditureCoinBoosters");
    }
    public void SetTotalExpenditureCoinBoosters(int _val)
    {
        PlayerPrefs.SetInt("totalExpenditureCoinBoosters", _val);
    }

    public int GetTotalMatchesVsBots()
    {
        return PlayerPrefs.GetInt("totalMatchesVsBots");
    }
    public void SetTotalMatchesVsBots(int _val)
    {
        PlayerPrefs.SetInt("totalMatchesVsBots", _val);
    }

    public int GetTotalSessions()
    {
        return PlayerPrefs.GetInt("totalSessions");
    }
    public void SetTotalSessions(int _val)
    {
        PlayerPrefs.SetInt("totalSessions", _val);
    }

    /// <summary>
    /// Not a plain getter: it adds the seconds elapsed since "CurrSession_StartTime" to the stored
    /// total, restarts the session clock at now, and returns the total in whole minutes. For
    /// example, 600 stored seconds plus 90 elapsed stores 690 and returns 11, since 11.5 is
    /// truncated. Calling it twice in a row adds only the short gap between the calls. An
    /// unparsable start time leaves oldTime at DateTime.MinValue.
    /// </summary>
    public int GetTotalMinsPlayTime()
    {
        DateTime oldTime;
        DateTime.TryParse(PlayerPrefs.GetString("CurrSession_StartTime"), out oldTime);
        DateTime newTime = DateTime.UtcNow;

        TimeSpan diff = newTime.Subtract(oldTime);

        // The key is named for minutes but holds seconds; the division into minutes happens only
        // on the way out.
        SetTotalMinsPlayTime(PlayerPrefs.GetInt("totalMinsPlayTime") + diff.TotalSeconds);

        PlayerPrefs.SetString("CurrSession_StartTime", DateTime.UtcNow.ToString());

        int totalSeconds = PlayerPrefs.GetInt("totalMinsPlayTime");
        float x = totalSeconds / 60f;
        return (int)x;
    }
    /// <summary>
    /// Takes seconds as a double and truncates the fractional part when storing.
    /// </summary>
    public void SetTotalMinsPlayTime(double _val)
    {
        PlayerPrefs.SetInt("totalMinsPlayTime", (int)_val);
    }

    /// <summary>
    /// Returns the cached value, which is 0 before Initialize and 999 after it on a fresh install.
    /// </summary>
    public float GetFastestKillTime()
    {
        return fastestKillTime;
    }
    public void SetFastestKillTime(float _val)
    {
        fastestKillTime = _val;
        PlayerPrefs.SetFloat("fastestKillTime", fastestKillTime);
        Debug.Log("Fastest Kill Time:" + _val);
    }

    public int GetTotalWins()
    {
        return totalWins;
    }
    public void SetTotalWins(int _val)
    {
        totalWins = _val;
        PlayerPrefs.SetInt("totalWins", totalWins);
    }

    /// <summary>
    /// _levelId must be 0 to 2; unlike the adders, this does not remap other indexes, so they throw
    /// IndexOutOfRangeException.
    /// </summary>
    public int GetTotalWinsLevels(int _levelId)
    {
        return levelsTotalWins[_levelId];
    }

    public int GetTotalPlayedLevels(int _levelId)
    {
        return levelsTotalPlayed[_levelId];
    }

    /// <summary>
    /// Derived rather than stored: games played minus wins, so abandoned or unrecorded games also
    /// count as losses here.
    /// </summary>
    public int GetTotalLostMatches()
    {
        totalLostMatches = totalGamesPlayed - totalWins;
        return totalLostMatches;
    }

    public int GetTotalInjuredKills()
    {
        return injuredkills;
    }

    public int GetTotalPillsUsed()
    {
        return totalPillsUsed;
    }

    public int GetTotalKills()
    {
        return totalKills;
    }
    public void SetTotalKills(int _val)
    {
        totalKills = _val;
        PlayerPrefs.SetInt("totalKills", totalKills);
    }

    public int GetTotalShotsFired()
    {
        return totalShotsFired;
    }

    public int GetTotalHeadShots()
    {
        return totalHeadShots;
    }
    public void SetTotalHeadShots(int _val)
    {
        totalHeadShots = _val;
        PlayerPrefs.SetInt("totalHeadShots", totalHeadShots);
    }

    public int GetTotalGamesPlayed()
    {
        return totalGamesPlayed;
    }
    public void SetTotalGamesPlayed(int val)
    {
        totalGamesPlayed = val;
        PlayerPrefs.SetInt("totalGamesPlayed", totalGamesPlayed);
    }

    public int GetTotalHitsReceived()
    {
        return totalHitsReceived;
    }

    public int GetTotalBodyShots()
    {
        return totalBodyShots;
    }

    public int GetTotalLimbsShots()
    {
        return totalLimbsShot;
    }

    public float GetAvgWinRoundTime()
    {
        return avgWinRoundTime;
    }
    public float GetAvgLoseRoundTime()
    {
        return avgLoseRoundTime;
    }
    #endregion

    #region Adders
    /// <summary>
    /// Stored under "injuredkills", which Initialize reads back.
    /// </summary>
    public void AddInjuredEnemyKills(int _val)
    {
        injuredkills += _val;
        PlayerPrefs.SetInt("injuredkills", injuredkills);
    }
    /// <summary>
    /// Stored under the lowercase key "totalpillsused", which Initialize also uses.
    /// </summary>
    public void AddTotalPillsUsed(int _val)
    {
        totalPillsUsed += _val;
        PlayerPrefs.SetInt("totalpillsused", totalPillsUsed);
    }
    public void AddTotalWins(int _val)
    {
        totalWins += _val;
        PlayerPrefs.SetInt("totalWins", totalWins);
    }

    /// <summary>
    /// Level ids above 2 are folded into level 0; negative ids are not remapped and throw.
    /// </summary>
    public void AddTotalWinsLevels(int _levelId, int _val)
    {
        if (_levelId > 2)
        {
            _levelId = 0;
        }
        levelsTotalWins[_levelId] += _val;
        PlayerPrefs.SetInt("levelsTotalWins"+_levelId, levelsTotalWins[_levelId]);
    }

    public void AddTotalPlayedLevels(int _levelId, int _val)
    {
        if (_levelId > 2)
        {
            _levelId = 0;
        }
        levelsTotalPlayed[_levelId] += _val;
        PlayerPrefs.SetInt("levelsTotalPlayed"+_levelId, levelsTotalPlayed[_levelId]);
    }

    public void AddTotalKills(int _val)
    {
        totalKills += _val;
        PlayerPrefs.SetInt("totalKills", totalKills);
    }
    public void AddTotalShotsFired(int _val)
    {
        totalShotsFired += _val;
        PlayerPrefs.SetInt("totalShotsFired", totalShotsFired);
    }

    public void AddTotalHeadShots(int _val)
    {
        totalHeadShots += _val;
        PlayerPrefs.SetInt("totalHeadShots", totalHeadShots);
    }

    public void AddTotalGamesPlayed(int _val)
    {
        totalGamesPlayed += _val;
        PlayerPrefs.SetInt("totalGamesPlayed", totalGamesPlayed);
    }

    public void AddTotalBodyShots(int _val)
    {
        totalBodyShots += _val;
        PlayerPrefs.SetInt("totalBodyShots", totalBodyShots);
    }

    /// <summary>
    /// Overwrites rather than adds; there is no adder for hits received.
    /// </summary>
    public void SetTotalHitsReceived(int _val)
    {
        totalHitsReceived = _val;
        PlayerPrefs.SetInt("totalHitsReceived", totalHitsReceived);
    }

    public void AddTotalLimbsShot(int _val)
    {
        totalLimbsShot += _val;
        PlayerPrefs.SetInt("totalLimbsShot", totalLimbsShot);
    }

    /// <summary>
    /// Averages the new time with the previous average and writes the result, so each new round
    /// weighs half; from 20, a 30-second round gives 25 and then a 10-second round gives 17.5.
    /// </summary>
    public void AddAvgWinRoundTime(float _val)
    {
        avgWinRoundTime += _val;
        avgWinRoundTime /= 2;
        PlayerPrefs.SetFloat("avgWinRoundTime", avgWinRoundTime);
    }
    /// <summary>
    /// Same halving scheme as the win average, kept separately for lost rounds.
    /// </summary>
    public void AddAvgLoseRoundTime(float _val)
    {
        avgLoseRoundTime += _val;
        avgLoseRoundTime /= 2;
        PlayerPrefs.SetFloat("avgLoseRoundTime", avgLoseRoundTime);
    }
    #endregion

    /// <summary>
    /// Index 0 is the most recent match and 24 the oldest; values are the MATCH_* codes or NO_DATA.
    /// </summary>
    public int GetLast25MatchWLData(int _matchId)
    {
         return last25MatchWLData[_matchId];
    }

    /// <summary>
    /// Pushes _val in as the newest entry and drops the oldest: the loop copies from the back (23
    /// to 24, then 22 to 23, down to 0 to 1), so no entry is overwritten before it moves.
    /// </summary>
    public void UpdateLast25MatchWLData(int _val)
    {
        for ( int i = 0; i < 25; i++)
        {
            // Skips i = 24, which would read index -1.
            if (i < 24)
            {
                last25MatchWLData[24 - i] = last25MatchWLData[24 - i - 1];
            }
        }
        last25MatchWLData[0] = _val;

        // Rewrites all 25 keys because every slot has shifted.
        for (int i = 0; i < 25; i++)
        {
            PlayerPrefs.SetInt("last25MatchWLData" + i, last25MatchWLData[i]);
        }
    }

    /// <summary>
    /// Seeds each missing key with its default, then loads it into its field, so stored values
    /// survive and a first run starts at the defaults.
    /// </summary>
    public void Initialize()
    {
        bool prefStatus = false;

        prefStatus = PlayerPrefs.HasKey("BestScore");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("BestScore", 0);
        }
        bestScore = PlayerPrefs.GetInt("BestScore");

        prefStatus = PlayerPrefs.HasKey("totalWins");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalWins", 0);
        }
        totalWins = PlayerPrefs.GetInt("totalWins");

        prefStatus = PlayerPrefs.HasKey("injuredkills");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("injuredkills", 0);
        }
        injuredkills = PlayerPrefs.GetInt("injuredkills");

        prefStatus = PlayerPrefs.HasKey("totalpillsused");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalpillsused", 0);
        }
        totalPillsUsed = PlayerPrefs.GetInt("totalpillsused");

        prefStatus = PlayerPrefs.HasKey("totalKills");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalKills", 0);
        }
        totalKills = PlayerPrefs.GetInt("totalKills");

        prefStatus = PlayerPrefs.HasKey("totalShotsFired");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalShotsFired", 0);
        }
        totalShotsFired = PlayerPrefs.GetInt("totalShotsFired");

        prefStatus = PlayerPrefs.HasKey("totalHeadShots");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalHeadShots", 0);
        }
        totalHeadShots = PlayerPrefs.GetInt("totalHeadShots");

        prefStatus = PlayerPrefs.HasKey("totalGamesPlayed");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalGamesPlayed", 0);
        }
        totalGamesPlayed = PlayerPrefs.GetInt("totalGamesPlayed");

        prefStatus = PlayerPrefs.HasKey("totalHitsReceived");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalHitsReceived", 0);
        }
        totalHitsReceived = PlayerPrefs.GetInt("totalHitsReceived");

        prefStatus = PlayerPrefs.HasKey("totalBodyShots");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalBodyShots", 0);
        }
        totalBodyShots = PlayerPrefs.GetInt("totalBodyShots");

        prefStatus = PlayerPrefs.HasKey("totalLimbsShot");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalLimbsShot", 0);
        }
        totalLimbsShot = PlayerPrefs.GetInt("totalLimbsShot");


        prefStatus = PlayerPrefs.HasKey("fastestKillTime");
        if (!prefStatus)
        {
            // A fresh install starts at 999 rather than 0, so the first real kill time can count
            // as faster.
            PlayerPrefs.SetFloat("fastestKillTime", 999f);
        }
        fastestKillTime = PlayerPrefs.GetFloat("fastestKillTime");


        prefStatus = PlayerPrefs.HasKey("levelsTotalWins" + 0);
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("levelsTotalWins" + 0, 0);
        }
        levelsTotalWins[0] = PlayerPrefs.GetInt("levelsTotalWins" + 0);

        prefStatus = PlayerPrefs.HasKey("levelsTotalWins" + 1);
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("levelsTotalWins" + 1, 0);
        }
        levelsTotalWins[1] = PlayerPrefs.GetInt("levelsTotalWins" + 1);

        prefStatus = PlayerPrefs.HasKey("levelsTotalWins" + 2);
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("levelsTotalWins" + 2, 0);
        }
        levelsTotalWins[2] = PlayerPrefs.GetInt("levelsTotalWins" + 2);

        prefStatus = PlayerPrefs.HasKey("levelsTotalPlayed" + 0);
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("levelsTotalPlayed" + 0, 0);
        }
        levelsTotalPlayed[0] = PlayerPrefs.GetInt("levelsTotalPlayed" + 0);

        prefStatus = PlayerPrefs.HasKey("levelsTotalPlayed" + 1);
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("levelsTotalPlayed" + 1, 0);
        }
        levelsTotalPlayed[1] = PlayerPrefs.GetInt("levelsTotalPlayed" + 1);

        prefStatus = PlayerPrefs.HasKey("levelsTotalPlayed" + 2);
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("levelsTotalPlayed" + 2, 0);
        }
        levelsTotalPlayed[2]= PlayerPrefs.GetInt("levelsTotalPlayed" + 2);

        totalLostMatches = 0;

        // Only slot 0 is checked; if it is missing, all 25 slots are seeded with NO_DATA before
        // they are loaded.
        prefStatus = PlayerPrefs.HasKey("last25MatchWLData" + 0);
        if (!prefStatus)
        {
            for (int i = 0; i < 25; i++)
            {
                PlayerPrefs.SetInt("last25MatchWLData" + i, NO_DATA);
            }
        }

        for (int i = 0; i < 25; i++)
        {
            last25MatchWLData[i] = PlayerPrefs.GetInt("last25MatchWLData" + i);
        }

        prefStatus = PlayerPrefs.HasKey("avgWinRoundTime");
        if (!prefStatus)
        {
            PlayerPrefs.SetFloat("avgWinRoundTime", 20f);
        }
        avgWinRoundTime = PlayerPrefs.GetFloat("avgWinRoundTime");

        prefStatus = PlayerPrefs.HasKey("avgLoseRoundTime");
        if (!prefStatus)
        {
            PlayerPrefs.SetFloat("avgLoseRoundTime", 20f);
        }
        avgLoseRoundTime = PlayerPrefs.GetFloat("avgLoseRoundTime");

        // The whole economy and session block is gated on this one key, so these keys and
        // "dayOfInstall" are written only once, on the first Initialize. Their values are not
        // loaded into fields.
        prefStatus = PlayerPrefs.HasKey("totalEarningsPremium");
        if (!prefStatus)
        {
            PlayerPrefs.SetInt("totalEarningsPremium", 0);
            PlayerPrefs.SetInt("totalEarningsSoft", 0);
            PlayerPrefs.SetInt("totalExpenditurePremium", 0);
            PlayerPrefs.SetInt("totalExpenditureSoft", 0);
            PlayerPrefs.SetInt("totalPremiumExpenditureDeliveries", 0);
            PlayerPrefs.SetInt("totalExpenditureRifles", 0);
            PlayerPrefs.SetInt("totalExpenditureRiflesPremium", 0);
            PlayerPrefs.SetInt("totalExpenditureBetaBlockers", 0);
            PlayerPrefs.SetInt("totalExpenditureThermals", 0);
            PlayerPrefs.SetInt("totalExpenditureCoinBoosters", 0);
            PlayerPrefs.SetInt("totalMatchesVsBots", 0);
            PlayerPrefs.SetInt("daysSinceInstall", 0);
            PlayerPrefs.SetInt("totalSessions", 0);
            PlayerPrefs.SetInt("totalMinsPlayTime", 0);
            PlayerPrefs.SetString("dayOfInstall", DateTime.UtcNow.ToString());
        }
    }

    /// <summary>
    /// Zeroes combat counters, per-level tallies and match history and resets both averages to 20,
    /// in storage and in the fields. Best and last score, injured kills, pills used, fastest kill
    /// time, IAPs and the economy and session keys are left as they are.
    /// </summary>
    public void Reset()
    {
        PlayerPrefs.SetInt("totalWins", 0);
        totalWins = 0;

        PlayerPrefs.SetInt("totalKills", 0);
        totalKills = 0;

        PlayerPrefs.SetInt("totalShotsFired", 0);
        totalShotsFired = 0;


        PlayerPrefs.SetInt("totalHeadShots", 0);
        totalHeadShots = 0;

        PlayerPrefs.SetInt("totalGamesPlayed", 0);
        totalGamesPlayed = 0;


        PlayerPrefs.SetInt("totalHitsReceived", 0);
        totalHitsReceived = 0;

        PlayerPrefs.SetInt("totalBodyShots", 0);
        totalBodyShots = 0;

        PlayerPrefs.SetInt("totalLimbsShot", 0);
        totalLimbsShot = 0;

        PlayerPrefs.SetInt("levelsTotalWins" + 0, 0);
        PlayerPrefs.SetInt("levelsTotalWins" + 1, 0);
        PlayerPrefs.SetInt("levelsTotalWins" + 2, 0);

        PlayerPrefs.SetInt("levelsTotalPlayed" + 0, 0);
        PlayerPrefs.SetInt("levelsTotalPlayed" + 1, 0);
        PlayerPrefs.SetInt("levelsTotalPlayed" + 2, 0);

        levelsTotalWins = new int[3] { 0, 0, 0 };
        levelsTotalPlayed = new int[3] { 0, 0, 0 };

        totalLostMatches = 0;

        for (int i = 0; i < 25; i++)
        {
            PlayerPrefs.SetInt("last25MatchWLData" + i, NO_DATA);
            last25MatchWLData[i] = NO_DATA;
        }

        PlayerPrefs.SetFloat("avgWinRoundTime", 20f);
        PlayerPrefs.SetFloat("avgLoseRoundTime", 20f);
        avgLoseRoundTime = 20f;
        avgWinRoundTime = 20f;
    }

    private void Update()
    {
    }
}
