/*
 * Drives the Menu scene's MenuSystem: stored settings at Start, Play against the turn limit in
 * popup_OutOfMoves, the sound toggles, the panels, the share buttons and Back. Sprites and objects
 * come from Scenes.Place, so printed names such as sprite_VolumeOn are MenuSystem's field names.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StartStoresVolumeAndMusicOnAndKeepsTheScreenAwake()
    {
        Open<MenuSystem>("Menu");
        Assert.Equal(1, PlayerPrefs.GetInt("int_Volume"));
        Assert.Equal(1, PlayerPrefs.GetInt("int_Music"));
        Assert.True(Printed("obj_Volume sprite sprite_VolumeOn") && Printed("obj_Music sprite sprite_MusicOn"));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void PlayLoadsMilestoneASecondLaterAndSavesTheTime()
    {
        Open<MenuSystem>("Menu");
        // The click runs one frame and 0.9 s rounds to 54 more, 55 frames of 1/60 s, so there is
        // no load yet; six more frames carry past one second.
        Do("btn_Play_Clicked", "wait 0.9");
        Assert.True(Printed("obj_panel isPlay True"));
        Assert.False(Printed("Milestone scene loaded"));
        Do("wait 0.1");
        Assert.True(Printed("Milestone scene loaded"));
        Assert.NotEqual("", PlayerPrefs.GetString("PlayDateTime"));
    }

    [Fact]
    public void PlayWithNoTurnLeftShowsOutOfTurnsAndLoadsNothing()
    {
        // A count of 5 reaches the five-turn limit and the fresh start time is inside the
        // 30-minute wait, so check_Availability returns false; 2 s is 120 frames.
        PlayerPrefs.SetInt("TurnCount", 5);
        popup_OutOfMoves.save_DateTime();
        Open<MenuSystem>("Menu");
        Do("btn_Play_Clicked", "wait 2");
        Assert.True(Printed("popup_OutOfTurns active True"));
        Assert.False(Printed("obj_panel isPlay True") || Printed("Milestone scene loaded"));
    }

    [Fact]
    public void VolumeAndMusicTurnOffAndAreStored()
    {
        Open<MenuSystem>("Menu");
        Do("btn_Volume_Clicked", "btn_Music_Clicked");
        Assert.True(Printed("obj_Volume sprite sprite_VolumeOff") && Printed("obj_Music sprite sprite_MusicOff") && Printed("audio_Music stops"));
        Assert.Equal(2, PlayerPrefs.GetInt("int_Volume"));
        Assert.Equal(2, PlayerPrefs.GetInt("int_Music"));
    }

    [Fact]
    public void VolumeOffSilencesClicksAndBothFlipBack()
    {
        Open<MenuSystem>("Menu");
        Do("btn_Volume_Clicked", "btn_Music_Clicked", "btn_more");
        Assert.False(Printed("audio_Button plays"));
        Do("btn_Volume_Clicked", "btn_Music_Clicked");
        Assert.True(Printed("obj_Volume sprite sprite_VolumeOn") && Printed("audio_Music plays") && Printed("audio_Button plays"));
        // Both values back at 1 give a product of 1.
        Assert.Equal(1, PlayerPrefs.GetInt("int_Volume") * PlayerPrefs.GetInt("int_Music"));
    }

    [Fact]
    public void SettingShareAndHelpPanels()
    {
        Open<MenuSystem>("Menu");
        // Scenes.Click uses Convert.ChangeType to turn the word true into the method's argument.
        Do("btn_Setting_Clicked", "btn_Setting_Clicked", "btn_Share_Clicked", "btn_Help_CLose_Clicked true");
        Assert.True(Printed("obj_panel settingOut True") && Printed("obj_panel settingIn True") && Printed("obj_panel shareOut True"));
        Assert.True(Printed("obj_HelpView active True"));
        Do("btn_Help_CLose_Clicked false");
        Assert.True(Printed("obj_HelpView active False"));
    }

    [Fact]
    public void RateTweetAndLikeStoreTheirTasksDone()
    {
        Open<MenuSystem>("Menu");
        Do("btn_rate_game", "btn_tweet", "btn_like_fb");
        // Each of the three MilestoneTaskHandler keys holds 1, so the sum is 3.
        Assert.Equal(3, PlayerPrefs.GetInt("RateGame") + PlayerPrefs.GetInt("Tweeter") + PlayerPrefs.GetInt("FacebookLike"));
        ClearOutput();
        Do("btn_more");
        Assert.True(Printed("audio_Button plays"));
    }

    [Fact]
    public void ShareSendsAPlainTextIntentWithTheStoreLink()
    {
        Open<MenuSystem>("Menu");
        Do("btnShareWhatsApp");
        // The intent is an AndroidJavaObject whose ToString lists its recorded calls, and a string
        // from GetStatic is the class name, a dot and the field.
        Assert.Matches("startActivity android.content.Intent setAction\\(.*ACTION_SEND\\) setType\\(text/plain\\).*EXTRA_TEXT, https://play.google.com/store/apps/details", Output);
    }

    [Fact]
    public void BackLoadsMainAndDestroysDoNotDistroy()
    {
        Open<MenuSystem>("Menu");
        Do("OnBackBtnClick");
        Assert.True(Printed("DoNotDistroy destroyed") && Printed("Main scene loaded"));
        // The load takes effect at the end of the click's frame, and Host.OnLoad then builds Main
        // with its script on an object of that name.
        Assert.NotNull(GameObject.Find("Main").GetComponent<Main>());
    }
}
