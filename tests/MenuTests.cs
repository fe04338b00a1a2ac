/*
 * Drives the menu scene through World.Play's text commands and checks which of its screens are
 * active: the main menu after a plain load, the screen each SceneSwitcher message moves to, the
 * loading background before gameplay, and level selection when a last level index is set. A second
 * test checks that choosing free mode saves 0 under level.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    public MenuTests()
    {
        World.Reset();
    }

    [Fact]
    public void MenuOpensByLastLevelIndexAndSwapsScreens()
    {
        // The wait lets the scene's first frames run before anything is checked.
        World.Play("load Main Menu", "wait 0.1");
        Assert.True(World.Active("MainMenuScene"));
        Assert.False(World.Active("CarSelectionScene") || World.Active("LevelSelectionScene") || World.Active("ModeSelectionScene"));
        // The last word names the screen being left, and the asserts then find that screen
        // inactive.
        World.Play("send SceneSwitcher LoadLevelSelectionScene MainMenuScene");
        Assert.True(World.Active("LevelSelectionScene"));
        Assert.False(World.Active("MainMenuScene"));
        World.Play("send SceneSwitcher LoadCarSelectionScene LevelSelectionScene", "send SceneSwitcher LoadMainMenuScene CarSelectionScene");
        Assert.True(World.Active("MainMenuScene"));
        Assert.False(World.Active("CarSelectionScene"));
        World.Play("send SceneSwitcher ShowLoading 1", "send SceneSwitcher LoadGamePlayScene MainMenuScene");
        Assert.True(World.Active("LoadingBackground"));
        Assert.False(World.Active("MainMenuScene"));
        // With lastLevelIndex at 2, a reload opens level selection instead, and the index is back
        // to 0 afterwards.
        GameConstants.lastLevelIndex = 2;
        World.Play("load Main Menu", "wait 0.1");
        Assert.True(World.Active("LevelSelectionScene"));
        Assert.Equal(0, GameConstants.lastLevelIndex);
    }

    [Fact]
    public void FreeModeSavesLevelZero()
    {
        // Level 5 is saved first, so the 0 read at the end shows that free mode wrote over it.
        World.Play("set level 5", "load Main Menu", "wait 0.1", "send SceneSwitcher LoadModeSelectionScene MainMenuScene", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
    }
}
