/*
 * Drives the title scene built as Main, with Main and Audio_Vizualization placed by Scenes: the
 * stored music and sound flags, taps, the setting, exit and sound-credit panels, the Play fade and
 * the spectrum bars. Positions and scales are read through Place, which finds an active object by
 * name, and tweens move objects only as frames pass, so most checks come after a wait.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : SceneTest
{
    [Fact]
    public void StartStoresMusicAndSoundOnPlaysMusicAndShowsTheSavedTrail()
    {
        PlayerPrefs.SetInt("Ismusic", 1);
        PlayerPrefs.SetInt("CarSelect", 2);
        // Start stores 0 for both flags whatever was saved; the four trail objects are built
        // inactive by Scenes.Place, and the one named with the saved index 2 is switched on.
        Open<Main>("Main");
        Assert.Equal(0, PlayerPrefs.GetInt("Ismusic"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
        Assert.True(Printed("GameSound plays") && Printed("trailParticle2 active True"));
    }

    [Fact]
    public void TapsMovePlayerAwayThenRevealPlay()
    {
        Open<Main>("Main");
        // A tap is two frames, touch Began then Ended, and 1 s is 60 more.
        Do("tap", "wait 1");
        Assert.True(Place("Player").position.y > 0);
        Assert.True(Printed("MenuSound plays"));
        Do("tap", "wait 2.5");
        // The last argument is the number of decimal places compared.
        Assert.Equal(100, Place("play").position.x, 3);
        Assert.Equal(25, Place("gameName").position.y, 0);
        Assert.True(Printed("SettingCanvas IsAnimate True") && Printed("soundCredit IsAnimate True"));
    }

    [Fact]
    public void SettingOpensAndCloses()
    {
        Open<Main>("Main");
        Do("onSetting", "onSetting", "wait 1");
        Assert.Equal(0, Place("SettingMenu").localScale.x);
        Do("onSetting", "wait 1");
        Assert.Equal(1, Place("SettingMenu").localScale.x);
    }

    [Fact]
    public void TapsAreIgnoredWhileSettingOrExitIsOpen()
    {
        Open<Main>("Main");
        // Each pair of taps comes while the setting or exit panel is open, so neither advances the
        // title.
        Do("onSetting", "tap", "tap", "onSetting", "onExit", "tap", "tap");
        Assert.False(Printed("SettingCanvas IsAnimate True"));
        Do("onNo", "tap", "tap");
        Assert.True(Printed("SettingCanvas IsAnimate True"));
    }

    [Fact]
    public void PlayFadesThenLoadsCarSelection()
    {
        Open<Main>("Main");
        Do("onPlay", "wait 0.3");
        Assert.True(Printed("Transition active True") && Printed("Transition IsFade True"));
        Assert.False(Printed("CarSelection scene loaded"));
        Do("wait 0.1");
        Assert.True(Printed("CarSelection scene loaded"));
    }

    [Fact]
    public void ExitPromptScalesInAndOutAndYesQuits()
    {
        Open<Main>("Main");
        Do("onExit", "wait 1");
        // Compared to five decimal places after 60 frames of tweening.
        Assert.Equal(0.2795885f, Place("ExitCan").localScale.y, 5);
        Do("onNo", "wait 1");
        Assert.Equal(0, Place("ExitCan").localScale.y);
        Do("onYes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void MusicStopsAndIsStoredOff()
    {
        Open<Main>("Main");
        Do("onMusic");
        Assert.True(Printed("GameSound stops") && Printed("Music sprite musicText1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ismusic"));
    }

    [Fact]
    public void SoundIsStoredOff()
    {
        Open<Main>("Main");
        Do("onSound");
        Assert.Equal("SoundText1", GameObject.Find("Sound").GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
    }

    [Fact]
    public void MusicAndSoundFlipBackOnASecondClick()
    {
        Open<Main>("Main");
        Do("onMusic", "onSound");
        ClearOutput();
        Do("onMusic", "onSound");
        Assert.True(Printed("GameSound plays") && Printed("Music sprite musicText0") && Printed("Sound sprite SoundText0"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ismusic") + PlayerPrefs.GetInt("IsSound"));
    }

    [Fact]
    public void HelpLoadsTheHelpScene()
    {
        Open<Main>("Main");
        Do("onHelp");
        Assert.True(Printed("Help scene loaded"));
    }

    [Fact]
    public void SoundCreditHidesPlayAndCrossBringsItBack()
    {
        Open<Main>("Main");
        Do("onSoundCredit");
        Assert.True(Printed("play active False") && Printed("SettingCanvas active False"));
        Do("onCross", "wait 1");
        Assert.True(Printed("play active True") && Printed("SettingCanvas active True"));
        Assert.Equal(0, Place("soundCreditPanel").localScale.x);
    }

    [Fact]
    public void BarsEaseTowardTheSpectrumAndStopAtOnePointFive()
    {
        Open<Main>("Main");
        // 0.05 s rounds to three frames, too few to reach the target; the spectrum holds only two
        // values, so GetSpectrumData pads the rest with zeros.
        Do("spectrum 0.05 0.5", "wait 0.05");
        Assert.InRange(Place("vizulizer_Object0").localScale.y, 0.51f, 0.99f);
        Do("wait 1");
        Assert.Equal(0.5f, Place("vizulizer_Object0").localScale.y, 3);
        // Bar 0 settles at 0.5 for a value of 0.05, and bar 1 at 1.5 for 0.5.
        Assert.Equal(1.5f, Place("vizulizer_Object1").localScale.y);
    }
}
