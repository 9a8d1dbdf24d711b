using UnityEngine;

/// <summary>
/// Milestone tasks that the menu's share buttons complete; each is stored in PlayerPrefs as 1 once done.
/// </summary>
public class MilestoneTaskHandler
{
    public static MilestoneTaskHandler Instance = new MilestoneTaskHandler();

    public void setRateGame()
    {
        PlayerPrefs.SetInt("RateGame", 1);
    }

    public void setTweeter()
    {
        PlayerPrefs.SetInt("Tweeter", 1);
    }

    public void setfacebookLike()
    {
        PlayerPrefs.SetInt("FacebookLike", 1);
    }
}
