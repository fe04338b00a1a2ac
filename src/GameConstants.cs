/*
 * Holds static state shared across scenes: level flags, cash, counters and the current mode, which
 * last until the app exits or Reset clears some of them. Its helpers read and write purchase flags
 * in PlayerPrefs.
 */
using UnityEngine;

public static class GameConstants
{
    public static int firevalue;
    public static int pentagonvalue;
    public static int squarevalue;
    public static int circlevalue;
    public static bool isGameOver;
    public static bool isGamePaused;
    public static bool isMissionFailed;
    public static bool isMissionCompleted;
    public static bool isCrashed;
    public static bool isShowingObjective;
    public static int totalCash;
    public static int ss = 20;
    public static int totalLevels = 15;
    public static int gamePlayCount;
    public static int firstRateUs;
    public static int alternativeRateUs;
    public static int mm;
    public static GameMode CurrentGameMode = GameMode.CareerMode;
    public static int levelNo;
    public static int selectedCarIndex;
    public static int lastLevelIndex;
    public static bool purchasingWeapon;
    public static bool isAdsEnabled = true;
	public static int adMobInterstitialCount = 2;

    public static bool isRestoreButtonDisabled()
    {
        // && binds tighter than ||, so this is true when removeads, unlocked and unlockcars are
        // all 1, or when unlockeverything alone is 1. Keys that were never saved read as 0.
        return PlayerPrefs.GetInt("removeads") == 1
            && PlayerPrefs.GetInt("unlocked") == 1
            && PlayerPrefs.GetInt("unlockcars",0) == 1
            || PlayerPrefs.GetInt("unlockeverything", 0) == 1;
    }

    public static void DisableAds()
    {
        PlayerPrefs.SetInt("removeads", 1);
        PlayerPrefs.Save();
        isAdsEnabled = false;
    }

    public static void Reset()
    {
        // Clears the per-level flags and zeroes totalCash, which Game.Start then reads back from
        // PlayerPrefs.
        isGameOver = false;
        isCrashed = false;
        isGamePaused = false;
        isMissionFailed = false;
        isMissionCompleted = false;
        totalCash = 0;
        Time.timeScale = 1;
    }
}
