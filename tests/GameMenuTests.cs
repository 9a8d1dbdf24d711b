/*
 * Drives the Milestone scene's MenuControl through Scenes and Host, then checks printed lines, the
 * border colour, the stored turn count and the time scale. Static fields that Host.Reset leaves
 * alone are set in the constructor or restored in finally.
 */
using UnityEngine;
using Xunit;

public class GameMenuTests : SceneTest
{
    /// <summary>
    /// Runs after the base constructor's Host.Reset, which clears PlayerPrefs but not this static
    /// field, so each test starts from the same value.
    /// </summary>
    public GameMenuTests() => MenuSystem.int_Music = 1;

    [Fact]
    public void StartShowsTheRewardButtonAndARandomPathColour()
    {
        // Opened without its first frame, so the flag below is set before Start runs in the next
        // Host.Frame.
        var menu = Open<MenuControl>("Milestone", false);
        menu.isPathColorRandom = true;
        Host.Frame();
        var colour = menu.borderMat.color;
        // Sixty frames pass; the colour picked at Start must stay the same and must not be the
        // default.
        Do("wait 1");
        Assert.True(Printed("VideoReward active True"));
        Assert.Equal(colour, menu.borderMat.color);
        Assert.NotEqual(default, colour);
    }

    [Fact]
    public void RewardButtonIsHiddenUnlessVideoAppearIsOne()
    {
        GlobalValue.VideoAppear = 0;
        try
        {
            Open<MenuControl>("Milestone");
            Assert.True(Printed("VideoReward active False"));
        }
        finally
        {
            // The static value outlives the test and Host.Reset does not touch it.
            GlobalValue.VideoAppear = 1;
        }
    }

    [Fact]
    public void PathColourFadesUntilPaused()
    {
        var menu = Open<MenuControl>("Milestone");
        var colour = menu.borderMat.color;
        // Thirty frames change the colour; after the pause click, thirty more must not.
        Do("wait 0.5");
        Assert.NotEqual(colour, menu.borderMat.color);
        Do("onPause");
        colour = menu.borderMat.color;
        Do("wait 0.5");
        Assert.Equal(colour, menu.borderMat.color);
    }

    [Fact]
    public void RestartCountsATurnAndReloadsTheScene()
    {
        Open<MenuControl>("Milestone");
        Do("onRestart");
        Assert.Equal(1, PlayerPrefs.GetInt("TurnCount"));
        Assert.True(Printed("Menusound plays") && Printed("Milestone scene loaded") && Printed("audio_Music plays"));
    }

    [Fact]
    public void HomeCountsATurnAndLoadsTheMenuAtNormalSpeed()
    {
        PathDynamic.ispowerBolt = true;
        Open<MenuControl>("Milestone");
        Do("onPause", "onHome", "wait 0.1");
        Assert.False(PathDynamic.ispowerBolt);
        Assert.Equal(1, PlayerPrefs.GetInt("TurnCount"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Printed("Transition active True") && Printed("Transition IsFade True") && Printed("Menu scene loaded"));
    }

    [Fact]
    public void PauseAndResume()
    {
        Open<MenuControl>("Milestone");
        Do("onPause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Plyer_Control.IsbuttonTouch && Printed("audio_Music pauses"));
        ClearOutput();
        Do("onresume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Plyer_Control.IsbuttonTouch);
        Assert.True(Printed("audio_Music plays"));
    }

    [Fact]
    public void RewardVideoIsAskedForWithFourAndTwo()
    {
        Open<MenuControl>("Milestone");
        Do("OnVideoRewardBtnClick");
        // Scenes.Place names the Service object after its field, and the stub prints that name
        // first.
        Assert.True(Printed("service video requested (4, 2): no video here, no reward"));
    }
}
