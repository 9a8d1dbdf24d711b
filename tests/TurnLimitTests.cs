/*
 * Checks that five counted turns block play, and that a stored start time more than thirty minutes
 * old restores it.
 */
using System;
using UnityEngine;
using Xunit;

public class TurnLimitTests : SceneTest
{
    [Fact]
    public void FiveTurnsThenWaitThirtyMinutesSinceTheStart()
    {
        Assert.True(popup_OutOfMoves.check_Availability());
        popup_OutOfMoves.save_DateTime();
        for (int i = 0; i < 5; i++) popup_OutOfMoves.increase_Count();
        Assert.False(popup_OutOfMoves.check_Availability());

        // Backdates the start time by 31 minutes, written as DateTime.ToBinary text.
        PlayerPrefs.SetString("PlayDateTime", DateTime.UtcNow.AddMinutes(-31).ToBinary().ToString());
        Assert.True(popup_OutOfMoves.check_Availability());
        // Regaining availability is expected to also zero the turn count.
        Assert.Equal(0, PlayerPrefs.GetInt("TurnCount"));
    }
}
