/*
 * Checks that a fresh run starts at 1800 remaining time, and that spending it then restarting
 * makes Splash return GameWon.
 */
using UnityEngine;
using Xunit;

public class SplashTests : GameTest
{
    [Fact]
    public void FirstRunGrantsTheTrialAndASpentTrialLoadsGameWonOnTheNextRun()
    {
        Assert.Equal(1800, GS.GetRemTime());
        SpendTrial();
        Restart();
        Assert.Equal("GameWon", Splash());
    }
}
