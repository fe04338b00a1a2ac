using UnityEngine;
using Xunit;

public class CallsTests
{
    public CallsTests()
    {
        World.Reset();
    }

    /// <summary>
    /// Puts a Timer on a fresh game object and starts it; every timer test begins from here.
    /// </summary>
    private static Timer StartedTimer()
    {
        Timer timer = new GameObject("Timer").AddComponent<Timer>();
        timer.StartTimer();
        return timer;
    }

    [Fact]
    public void TimerCountsSecondsAndHoldsWhilePaused()
    {
        Timer timer = StartedTimer();
        // After 2.5 seconds the whole-second reading is 2, so GetElapsedTime drops the fraction.
        Program.Wait(2.5f);
        Assert.Equal(2, timer.GetElapsedTime());
        timer.pause();
        Program.Wait(3);
        Assert.Equal(2, timer.GetElapsedTime());
        timer.resume();
        // One more second gives 3 whole seconds and 3.5 in GetElapsedSeconds (checked to two
        // decimal places), so the three paused seconds are left out and the half second carries
        // on.
        Program.Wait(1);
        Assert.Equal(3, timer.GetElapsedTime());
        Assert.Equal(3.5f, timer.GetElapsedSeconds(), 2);
        timer.Stop();
        Assert.False(timer.isStarted);
    }

    [Fact]
    public void TimerIncrementAndDecrementMoveTheStartAndResetWhenTheyOvershoot()
    {
        Timer timer = StartedTimer();
        Program.Wait(10.1f);
        // At 10.1 seconds, moving by 4 leaves 6 and then Decrement by 2 gives 8: Increment takes
        // time off the count and Decrement adds it.
        timer.Increment(4);
        Assert.Equal(6, timer.GetElapsedTime());
        timer.Decrement(2);
        Assert.Equal(8, timer.GetElapsedTime());
        // 20 is more than the 8 counted, so the timer stops rather than going below zero.
        timer.Increment(20);
        Assert.False(timer.isStarted);

        timer = StartedTimer();
        // Adding one second more than the level has run would put the start before the level
        // began, and that also stops the timer.
        timer.Decrement(Time.timeSinceLevelLoad + 1);
        Assert.False(timer.isStarted);
    }

    [Fact]
    public void TimerTogglesOncePerPeriodFromTheLastTrue()
    {
        Timer timer = StartedTimer();
        // With a 5-second period, Toggle is false at 4.9 s, true at 5.1 s and then false at once.
        // The next true comes at 10.2 s, not 10.0, so the period counts from the last true and not
        // from the start.
        timer.SetTimeDuration(5);
        Program.Wait(4.9f);
        Assert.False(timer.Toggle());
        Program.Wait(0.2f);
        Assert.True(timer.Toggle());
        Assert.False(timer.Toggle());
        Program.Wait(4.9f);
        Assert.False(timer.Toggle());
        Program.Wait(0.2f);
        Assert.True(timer.Toggle());
    }

    [Fact]
    public void UtilsScalesFrom800x480AndReadsTheBackKey()
    {
        // The 800 by 480 reference scales by 2.4 across and 2.25 down here, so x 400 becomes 960
        // and y 240 becomes 540.
        Screen.width = 1920;
        Screen.height = 1080;
        Assert.Equal(960, Utils.getX(400), 3);
        Assert.Equal(540, Utils.getY(240), 3);
        Engine.PressKey(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
        // After one 1/30 s frame the key no longer reads as pressed, so a press counts only in the
        // frame it was made.
        Engine.RunFrame(1 / 30f);
        Assert.False(new Utils().isBackKeyPressed());
    }

    [Fact]
    public void DisableAdsSavesTheChoiceHidesTheOfferAndResetClearsTheLevelFlags()
    {
        World.WinLevel1();
        Assert.True(World.Active("removeads"));
        // DisableAds turns the flag off and saves 1 under removeads; the next win then shows the
        // game over dialog without the offer.
        GameConstants.DisableAds();
        Assert.False(GameConstants.isAdsEnabled);
        Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
        World.WinLevel1();
        Assert.True(World.Active("GameOverDialog"));
        Assert.False(World.Active("removeads"));
        GameConstants.isGameOver = GameConstants.isCrashed = true;
        GameConstants.totalCash = 80;
        Time.timeScale = 0;
        // Reset clears the game over and crash flags, sets cash to 0 and restarts time that was
        // stopped at 0.
        GameConstants.Reset();
        Assert.False(GameConstants.isGameOver || GameConstants.isCrashed);
        Assert.Equal(0, GameConstants.totalCash);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestoreIsDisabledWhenAllThreeOrEverythingIsOwned()
    {
        PlayerPrefs.SetInt("removeads", 1);
        PlayerPrefs.SetInt("unlocked", 1);
        // Owning removeads and unlocked is not enough; restore is disabled only once unlockcars is
        // owned as well.
        Assert.False(GameConstants.isRestoreButtonDisabled());
        PlayerPrefs.SetInt("unlockcars", 1);
        Assert.True(GameConstants.isRestoreButtonDisabled());
        // DeleteAll removes all three, so unlockeverything alone disables restore.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("unlockeverything", 1);
        Assert.True(GameConstants.isRestoreButtonDisabled());
    }
}
