/*
 * xUnit tests that drive the bike game through the World harness, which starts levels, plays
 * scripted steps ("send object message argument", "wait seconds", "load scene") and reads back UI
 * text, active flags, components and PlayerPrefs. Each fact starts from a fresh world, starts a
 * level, then checks the level clock, ring missions, end-of-level dialogs, pause and navigation
 * buttons, saved progress, the rate-us prompt, waypoint animals and small visual scripts. Clock
 * text is minutes and seconds without zero padding, so 301 s reads "5:1".
 */
using System;
using UnityEngine;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// xUnit builds a new instance for every fact, so resetting here keeps PlayerPrefs, statics and
    /// time scale from leaking between tests.
    /// </summary>
    public GameplayTests()
    {
        World.Reset();
    }

    [Fact]
    public void LevelStartShowsTheLevelItsMissionAndClockWithTheDialogsHidden()
    {
        // Cash saved before the level starts must be loaded into GameConstants.totalCash at start,
        // which is checked a few lines down.
        PlayerPrefs.SetInt("totalcash", 300);
        World.StartLevel(12);
        Assert.Equal("Level 12", World.Text("LevelNo"));
        Assert.Equal("Pass through 1 pentagon, 2 fire circles and 3\nsquares.", World.Text("MissionStatDialog"));
        Assert.Equal("6:31", World.Text("text_gametime"));
        Assert.Equal(300, GameConstants.totalCash);
        Assert.True(World.Active("level12"));
        Assert.False(World.Active("level1") || World.Active("PauseDialog") || World.Active("GameOverDialog") || World.Active("RateUsDialog"));
        // The handler is attached before the tap, so the flag can only be set by the dialog's own
        // completion event.
        bool completed = false;
        World.Get<MissionStatDialog>("MissionStatDialog").OnCompleteEvent += sender => completed = true;
        World.Play("send MissionStatDialog OnMouseDown");
        Assert.True(completed);
        Assert.False(World.Active("MissionStatDialog"));
    }

    [Fact]
    public void TimeUpStopsTheBikeAndShowsTheFailedPanelThreeSecondsLater()
    {
        World.StartLevel(1);
        Assert.Equal("5:1", World.Text("text_gametime"));
        // Two seconds off 5:01 (301 s) leaves 299 s, shown as "4:59".
        World.Play("wait 2");
        Assert.Equal("4:59", World.Text("text_gametime"));
        // 299 s plus a 0.1 s margin runs the clock out, and it stops at "0:0" rather than going
        // negative.
        World.Play("wait 299.1");
        Assert.Equal("0:0", World.Text("text_gametime"));
        Assert.False(World.Active("Controller") || World.Active("WheelParticle") || World.Active("GameOverDialog"));
        // The time-up banner is scaled up on time-up and checked back at zero scale three seconds
        // later.
        Assert.True(World.Get("timeupObject").transform.localScale.x > 1);
        Assert.Contains("MoPubAds.showAd", World.log.ToString());
        Assert.True(World.Get<Rigidbody>("bike").isKinematic);
        Assert.False(World.Get<BikeGUI>("bike").enabled);
        // The chain material otherwise flips every 0.1 s, so an unchanged name after the
        // three-second wait shows the swapping has stopped.
        string chain = World.Get<Renderer>("chain").material.name;
        World.Play("wait 3");
        Assert.True(World.Active("GameOverDialog") && World.Active("caption_failed"));
        // The failed panel reports the clock as it stood, which is already 0:0.
        Assert.Equal("0:0", World.Text("time"));
        Assert.Equal(0, World.Get("timeupObject").transform.localScale.x, 3);
        Assert.Equal(chain, World.Get<Renderer>("chain").material.name);

        // A stall of 130 s in one frame borrows a minute for each 60 s passed and leaves 2:51.
        World.StartLevel(1);
        Engine.RunFrame(130);
        Assert.Equal("2:51", World.Text("text_gametime"));
    }

    [Fact]
    public void TheLevelsExactRingsCompleteItAndOneTooManyNever()
    {
        World.StartLevel(1);
        // Waiting 75 s first makes the elapsed time on the panel 1:15, and the last 0.1 s lets the
        // panel appear after the ring is taken.
        World.Play("wait 75", "send circle1 OnTriggerEnter bike", "wait 0.1");
        Assert.False(World.Active("circle1"));
        Assert.True(World.Active("GameOverDialog") && World.Active("caption_levelcomplete") && World.Active("NextButton"));
        Assert.Equal("1:15", World.Text("time"));
        Assert.Equal("50", World.Text("cash"));
        Assert.Equal("50", World.Text("total_cash"));
        // A first win on level 1 unlocks level 2 and saves the 50 cash it paid.
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(50, PlayerPrefs.GetInt("totalcash"));

        World.StartLevel(4);
        // Three fire rings on level 4 are counted, which brings firevalue to 3, yet the level must
        // stay open because the count no longer matches the mission.
        World.Play("send circle1 OnTriggerEnter bike", "send fire1 OnTriggerEnter bike", "send fire2 OnTriggerEnter bike",
            "send fire3 OnTriggerEnter bike", "wait 1");
        Assert.Equal(3, GameConstants.firevalue);
        Assert.False(World.Active("GameOverDialog"));
    }

    [Fact]
    public void TheLastLevelPutsRestartInPlaceOfNextAndAReplaySavesNothing()
    {
        // With 20 levels already unlocked, level 15 is a replay.
        PlayerPrefs.SetInt("UnlockedLevel", 20);
        PlayerPrefs.SetInt("totalcash", 100);
        World.StartLevel(15);
        World.Play("wait 20");
        foreach (string ring in new[] { "pentagon1", "pentagon2", "pentagon3", "square1", "square2", "square3", "circle1", "circle2", "fire1", "fire2" })
        {
            World.Play("send " + ring + " OnTriggerEnter bike");
        }
        World.Play("wait 0.1");
        GameOverDialog over = World.Get<GameOverDialog>("GameOverDialog");
        Assert.True(World.Active("caption_levelcomplete"));
        Assert.False(over.NextButton.gameObject.activeSelf);
        // On the last level Next is hidden and Restart is moved to Next's place.
        Assert.Equal(over.NextButton.transform.position, over.RestartButton.transform.position);
        Assert.Equal("0:20", World.Text("time"));
        // The panel shows 100 saved plus 50 won, but PlayerPrefs keeps 100 and the unlocked count
        // stays at 20.
        Assert.Equal("150", World.Text("total_cash"));
        Assert.Equal(20, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(100, PlayerPrefs.GetInt("totalcash"));
    }

    [Fact]
    public void RateUsPromptComesOnTheThirdWinAndEverySecondAfterUntilRated()
    {
        // Each call wins level 1 once: the first and second wins show no prompt, and the third
        // shows it.
        World.WinLevel1();
        World.WinLevel1();
        Assert.False(World.Active("RateUsDialog"));
        World.WinLevel1();
        GameOverDialog over = World.Get<GameOverDialog>("GameOverDialog");
        Assert.True(World.Active("RateUsDialog"));
        // While the prompt is up, the panel's three buttons are hidden so that only the prompt can
        // be answered.
        Assert.False(over.NextButton.gameObject.activeSelf || over.RestartButton.gameObject.activeSelf || over.HomeButton.gameObject.activeSelf);
        World.Play("send RateLaterButton OnMouseDown");
        // Choosing later sets "rateus" to 0, after which the fourth win is skipped and the fifth
        // prompts again.
        Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
        Assert.False(World.Active("RateUsDialog"));
        Assert.True(over.NextButton.gameObject.activeSelf && over.RestartButton.gameObject.activeSelf && over.HomeButton.gameObject.activeSelf);
        World.WinLevel1();
        Assert.False(World.Active("RateUsDialog"));
        World.WinLevel1();
        Assert.True(World.Active("RateUsDialog"));
        World.Play("send RateButton OnMouseDown");
        // Rating sets "rateus" to -1, which stops the prompt for good, as the two wins that follow
        // show.
        Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
        Assert.DoesNotContain("rateUsLink", World.log.ToString());
        World.WinLevel1();
        World.WinLevel1();
        Assert.False(World.Active("RateUsDialog"));
    }

    [Fact]
    public void PauseFreezesTimeAndTheClockAndResumeUndoesIt()
    {
        World.StartLevel(1);
        World.Play("wait 2", "send PauseButton OnMouseDown");
        // Pausing sets the time scale to zero, hides the controller, stops the bike sound and
        // turns off BikeGUI.
        Assert.Equal(0, Time.timeScale);
        Assert.True(World.Active("PauseDialog"));
        Assert.False(World.Active("Controller") || World.Get<AudioSource>("bike").isPlaying || World.Get<BikeGUI>("bike").enabled);
        string clock = World.Text("text_gametime");
        // Five seconds pass while paused, and the clock text must not move.
        World.Play("wait 5");
        Assert.Equal(clock, World.Text("text_gametime"));
        World.Play("send ResumeButton OnMouseDown");
        Assert.Equal(1, Time.timeScale);
        Assert.False(World.Active("PauseDialog"));
        Assert.True(World.Active("Controller") && World.Active("joystick") && World.Get<AudioSource>("bike").isPlaying);
    }

    [Fact]
    public void RestartReloadsTheSameLevelFromPauseAndFromGameOver()
    {
        World.StartLevel(3);
        GameObject bike = World.Get("bike");
        // Restart from the pause dialog must rebuild the scene, so the bike is a new object, the
        // clock is back at 5:1 and the time scale is 1 again.
        World.Play("wait 2", "send PauseButton OnMouseDown", "send RestartButton OnMouseDown", "wait 0.1");
        Assert.NotSame(bike, World.Get("bike"));
        Assert.Equal("Level 3", World.Text("LevelNo"));
        Assert.Equal("5:1", World.Text("text_gametime"));
        Assert.Equal(1, Time.timeScale);
        // One pentagon and one fire ring complete level 3, so this opens the game-over panel for
        // the second restart path.
        World.Play("send pentagon1 OnTriggerEnter bike", "send fire1 OnTriggerEnter bike", "wait 0.1");
        bike = World.Get("bike");
        World.Play("send RestartButton OnMouseDown", "wait 0.1");
        Assert.NotSame(bike, World.Get("bike"));
        Assert.Equal("Level 3", World.Text("LevelNo"));
        Assert.False(World.Active("GameOverDialog"));
    }

    [Fact]
    public void NextLoadsTheFollowingLevel()
    {
        World.StartLevel(2);
        // Circle1 and square1 complete level 2, then Next saves level 3 and loads it.
        World.Play("send circle1 OnTriggerEnter bike", "send square1 OnTriggerEnter bike", "wait 0.1", "send NextButton OnMouseDown", "wait 0.1");
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Equal("Level 3", World.Text("LevelNo"));
        Assert.True(World.Active("level3"));
    }

    [Fact]
    public void HomeFromPauseOrGameOverOpensTheMenuOnCarSelection()
    {
        World.StartLevel(1);
        // Home from pause must show an ad and set the time scale back to 1 before the menu opens
        // on car selection.
        World.Play("send PauseButton OnMouseDown", "send MenuButton OnMouseDown", "wait 0.1");
        Assert.Contains("MoPubAds.showAd", World.log.ToString());
        Assert.Equal(1, Time.timeScale);
        Assert.True(World.Active("CarSelectionScene"));
        Assert.False(World.Active("MainMenuScene"));
        World.WinLevel1();
        World.Play("send MenuButton OnMouseDown", "wait 0.1");
        // From the game-over panel, Home loads scene index 1 with the car selection active.
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(World.Active("CarSelectionScene"));
    }

    [Fact]
    public void SirenAndHeadLightButtonsToggleTheirObjects()
    {
        World.StartLevel(1);
        // Each button flips its object's active state, so one press turns siren and headlight off
        // and a second press turns the siren back on.
        World.Play("send SirenButton OnMouseDown", "send headLightsButton OnMouseDown");
        Assert.False(World.Active("Siren") || World.Active("HeadLight"));
        World.Play("send SirenButton OnMouseDown");
        Assert.True(World.Active("Siren"));
    }

    [Fact]
    public void ChainMaterialAlternatesEveryTenthOfASecond()
    {
        World.StartLevel(1);
        Renderer chain = World.Get<Renderer>("chain");
        // The material starts on chain1 and changes on each 0.1 s step.
        Assert.Equal("chain1", chain.material.name);
        World.Play("wait 0.1");
        Assert.Equal("chain2", chain.material.name);
        World.Play("wait 0.1");
        Assert.Equal("chain1", chain.material.name);
    }

    [Fact]
    public void ObjectiveDialogShowsTheObjectiveAndPausesUntilItsCrossIsTouched()
    {
        World.StartLevel(3);
        Assert.False(World.Active("ObjectiveDialog"));
        // The bike message opens the objective text for the current level, here level 3, and the
        // game pauses while it shows.
        World.Play("send bike ShowObjectiveDialog");
        Assert.True(World.Active("ObjectiveDialog"));
        Assert.Equal("3.Drive the bike to the repair shop.", World.Text("ObjectiveDialog"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(World.Active("Controller"));
        World.Play("send CrossButton OnMouseDown");
        Assert.False(World.Active("ObjectiveDialog"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(World.Active("Controller"));
    }

    [Fact]
    public void DropPointsMoveThePoliceOnlyOnLevel14()
    {
        World.StartLevel(1);
        // On level 1 the police animation keeps its z of -5, and it moves only once levelNo is 14.
        World.Play("send bike SetPositionOnAnimationByDropPoint ShoppingMall_3");
        Assert.Equal(-5, World.Get("PoliceAnimation").transform.position.z);
        GameConstants.levelNo = 14;
        World.Play("send bike SetPositionOnAnimationByDropPoint ShoppingMall_3");
        // On level 14, drop point ShoppingMall_3 places the police at sc3's position.
        Assert.Equal(World.Get("sc3").transform.position, World.Get("PoliceAnimation").transform.position);
    }

    [Fact]
    public void CashPickUpsAddToTheLevelsCash()
    {
        World.StartLevel(1);
        // The two pickups add up to 20 + 5 = 25 on the level's cash text.
        World.Play("send bike SetCash 20", "send bike SetCash 5", "wait 0.1");
        Assert.Equal("25", World.Text("text_gamecash"));
    }

    [Fact]
    public void TheBikeEnteringAPlaceSetsItsFlagAndHidesItUntilTheNextStart()
    {
        World.StartLevel(1);
        // Only the bike sets a place flag, so an object named Pick entering Hospital leaves
        // hospital false.
        World.Play("send Hospital OnTriggerEnter Pick");
        Assert.False(Point.hospital);
        foreach (string place in new[] { "Pick", "Refuel", "ShoppingMall_1", "Hospital", "RepairShop" })
        {
            World.Play("send " + place + " OnTriggerEnter bike");
        }
        Assert.True(Point.check && Point.refuel && Point.shopping && Point.hospital && Point.repair);
        // A place the bike has entered is hidden.
        Assert.False(World.Active("Refuel"));
        // Reloading the Gameplay scene clears all five static flags.
        World.Play("load Gameplay", "wait 0.1");
        Assert.False(Point.check || Point.refuel || Point.shopping || Point.hospital || Point.repair);
    }

    [Fact]
    public void ObjectiveBoardShowsTheLevelAndStartsPlayWhenTouched()
    {
        World.StartLevel(2);
        Assert.Equal("2.Drive the bike and refill the fuel.", World.Text("Objectives"));
        // The info button hides the HUD and shows the objective board, and touching the board
        // shows the joystick and hcamera and hides HUDCamera.
        World.Play("send InfoButton OnMouseDown");
        Assert.False(World.Active("HUD"));
        Assert.True(World.Active("Objectives"));
        World.Play("send Objectives OnMouseDown");
        Assert.True(World.Active("joystick") && World.Active("hcamera"));
        Assert.False(World.Active("HUDCamera"));
    }

    [Fact]
    public void AnimalRunsItsPathAndSwapsCamerasPastTheEnd()
    {
        World.StartLevel(1);
        Way_Points lion = World.Get<Way_Points>("LION");
        // The lion starts heading for node index 1 with its run animation playing.
        Assert.Equal(1, lion.currentNodeIndex);
        Assert.True(World.Get<Animation>("LION").IsPlaying("run"));
        World.Play("wait 3");
        // After three seconds it is at index 4, within 2 units of node4, and past the path's end
        // the first lion camera is switched off for the second.
        Assert.Equal(4, lion.currentNodeIndex);
        Assert.True((lion.transform.position - World.Get("node4").transform.position).magnitude < 2);
        Assert.False(World.Active("LionCamera1"));
        Assert.True(World.Active("LionCamera2"));
    }

    [Fact]
    public void AnimalWrapsOnACircularPathAndFollowsANewPathFromItsCustomNode()
    {
        World.StartLevel(1);
        Way_Points lion = World.Get<Way_Points>("LION");
        // On a circular path the index wraps instead of passing the end, so the camera swap never
        // happens.
        lion.path.isCircular = true;
        World.Play("wait 3");
        Assert.True(lion.currentNodeIndex < 4);
        Assert.True(World.Active("LionCamera1"));
        // After a new path is set the lion stays still for 0.5 s, and only setting a start node
        // moves it again.
        World.Play("send LION setNewPath LionPath");
        Vector3 at = lion.transform.position;
        World.Play("wait 0.5");
        Assert.Equal(at, lion.transform.position);
        World.Play("send LION setCustomStartNode node3");
        // Node3 maps to index 2, so node names count from one and indexes from zero.
        Assert.Equal(2, lion.currentNodeIndex);
        World.Play("wait 0.1");
        Assert.NotEqual(at, lion.transform.position);
    }

    [Fact]
    public void CutterRayLogsItsHitAndACutterInTheTriggerHidesTheButton()
    {
        World.StartLevel(1);
        // The cutter's ray is cast and logged as the level starts, before any steps run.
        Assert.Contains("RayCast Hit startPosition", World.log.ToString());
        World.Play("send CutterAttachment OnTriggerEnter bike");
        // The bike entering the attachment shows the cutter button, and a blade entering it hides
        // the button and shows the cutter.
        Assert.True(World.Active("Cutterbn"));
        World.Play("send CutterAttachment OnTriggerEnter Blade");
        Assert.False(World.Active("Cutterbn"));
        Assert.True(World.Active("Cutter"));
    }

    [Fact]
    public void RingsSpinHalfADegreeAFrameWhileEnabled()
    {
        World.StartLevel(1);
        Transform ring = World.Get("square1").transform;
        World.Play("wait 1");
        // The expected angle assumes 33 frames in the one-second wait at half a degree each: 33 ×
        // 0.5 = 16.5°, and the ring's forward.x is the sine of that angle.
        double angle = 33 * 0.5 * Math.PI / 180;
        Assert.Equal(Math.Sin(angle), ring.forward.x, 4);
        World.Get<RotationScript>("square1").enabledRotation = false;
        // With rotation turned off, a further second leaves the angle at 16.5°.
        World.Play("wait 1");
        Assert.Equal(Math.Sin(angle), ring.forward.x, 4);
    }

    [Fact]
    public void RenderOrderSetsTheSortingOrderAtStart()
    {
        World.StartLevel(1);
        // The sorting order is set to 3 once the level has started.
        Assert.Equal(3, World.Get<Renderer>("Black").sortingOrder);
    }
}
