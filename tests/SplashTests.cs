using System.IO;
using UnityEngine;
using Xunit;

public class SplashTests : GameTest
{
    [Fact]
    public void FirstRunGrantsTheTrialAndASpentTrialLoadsGameWonOnTheNextRun()
    {
        Assert.Equal(1800, GS.GetRemTime());
        SpendTrial();
        Host.Reset(Path.Combine(Folder, "user"), Path.Combine(Folder, "data"));
        Assert.Equal("GameWon", Splash());
    }
}
