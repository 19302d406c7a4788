/*
 * Checks the heads-up display scripts. Each test sets values on GS, builds a bare object carrying
 * one script through Make, advances play with Host.Run or Host.Frame, and reads back the object's
 * text, scale, rotation or sound. Money, bars, indicators, stats, cursor and frame rate are each
 * covered by one fact.
 */
using UnityEngine;
using Xunit;
using static LevelScene;

public class HudTests : GameTest
{
    [Fact]
    public void MoneyCountsOneStepATickTowardThePlayersMoney()
    {
        // The shown money is expected to move gradually: "2" after the first 0.25 s and "3" after
        // 0.2 s more. When the target drops to 1, only "2" is reached in 0.15 s.
        GS.PlayerMoney = 3;
        Make("MoneyGUI", typeof(TextMesh), typeof(MoneyGUIjs));
        Host.Run(0.25f, 0.05f);
        Assert.Equal("2", Text("MoneyGUI"));
        Host.Run(0.2f, 0.05f);
        Assert.Equal("3", Text("MoneyGUI"));
        GS.PlayerMoney = 1;
        Host.Run(0.15f, 0.05f);
        Assert.Equal("2", Text("MoneyGUI"));
    }

    [Fact]
    public void BarsAreSizedFromCurrentAndMaximum()
    {
        (GS.FuelMax, GS.FuelCurrent, GS.RepairMax, GS.RepairCurrent, GS.TimeMax, GS.TimeCurrent) = (100, 50, 40, 20, 20, 10);
        // All three bars sit at half their maximum (50/100, 20/40, 10/20). The loop expects the
        // same 0.375 width for each, so the width follows the ratio and only the x position
        // differs per bar.
        GameObject fuel = Make("FuelBar", typeof(FuelPrgBarjs)), repair = Make("RepairBar", typeof(RepairPrgBarjs)), timer = Make("TimerBar", typeof(TimerPrgBarjs));
        Host.Frame();
        foreach (var (bar, x) in new[] { (fuel, -14.35f), (repair, -2.85f), (timer, 9.65f) })
        {
            Assert.Equal(0.375f, bar.transform.localScale.x, 4);
            Assert.Equal(x, bar.transform.position.x, 4);
        }
    }

    [Fact]
    public void IndicatorsRefillWhileAnimatingAndWarnBelowAQuarter()
    {
        (GS.GamePaused, GS.FuelMax, GS.FuelCurrent, GS.RepairMax, GS.RepairCurrent) = (0, 100, 20, 100, 24);
        // Fuel at 20 of 100 is below a quarter, so its warning sound is expected to play; the
        // repair sound is not checked. The starting widths are 0.585 for fuel and 0.888 for
        // repair.
        GameObject fuel = Make("FuelIndicator", typeof(FuelIndicatorjs)), repair = Make("RepairIndicator", typeof(RepairIndicatorjs));
        Host.Frame();
        Assert.Equal((0.585f, 0.888f), (fuel.transform.localScale.x, repair.transform.localScale.x));
        Assert.True(fuel.audio.isPlaying);

        // Setting animate to 1 makes one frame add 2 fuel (20 to 22). One more second fills it to
        // 100, clears animate and stops the warning, leaving the indicator at 180 degrees about y
        // with width 0.195.
        Script<FuelIndicatorjs>(fuel).animate = 1;
        Host.Frame();
        Assert.Equal(22, GS.FuelCurrent);
        Host.Run(1);
        Assert.Equal((100, 0), (GS.FuelCurrent, Script<FuelIndicatorjs>(fuel).animate));
        Assert.Equal(180, fuel.transform.eulerAngles.y, 2);
        Assert.Equal(0.195f, fuel.transform.localScale.x);
        Assert.False(fuel.audio.isPlaying);
    }

    [Fact]
    public void StatsShowTheLevelsCounters()
    {
        (GS.CustomersCreated, GS.CustomersPicked, GS.CustomersNotPicked, GS.CustomersDropped) = (9, 3, 2, 1);
        (GS.CustomersNotDropped, GS.CustomersZeroPayment, GS.EnemiesCreated, GS.EnemiesKilled) = (4, 5, 6, 7);
        // Every counter gets a different value, so a label paired with the wrong count fails. The
        // text is split on Environment.NewLine, so the eight lines are expected to be joined with
        // the platform newline.
        Make("Stats", typeof(TextMesh), typeof(ShowStatsjs));
        Host.Frame();
        Assert.Equal(new[] { "Customers created : 9", "Customers picked : 3", "Customers not picked : 2", "Customers dropped : 1",
            "Customers not dropped : 4", "Customers zero payment : 5", "Enemies created : 6", "Enemies killed : 7" },
            Text("Stats").Split(System.Environment.NewLine));
    }

    [Fact]
    public void CursorFollowsTheMouseAndFpsShowsTheFrameRate()
    {
        // The mouse y of -4 is expected to end up as world z, with world y at 5, and the system
        // cursor hidden. The 0.02 passed as the second argument to Host.Run makes the expected
        // frame rate 1 / 0.02, shown as "50.00".
        GameObject cursor = Make("Cursor", typeof(Cursorjs));
        Make("fps", typeof(TextMesh), typeof(fps));
        Input.mousePosition = new Vector3(3, -4, 0);
        Host.Run(0.6f, 0.02f);
        Assert.Equal((3f, 5f, -4f), (cursor.transform.position.x, cursor.transform.position.y, cursor.transform.position.z));
        Assert.False(Screen.showCursor);
        Assert.Equal("50.00", Text("fps"));
    }
}
