/*
 * Checks the per-frame scripts for messages, faders, seats, markers, trackers and pickups. Most
 * expectations are written as a per-frame step multiplied out over the frames run, so each one
 * shows both the step and the frame count.
 */
using UnityEngine;
using Xunit;
using static LevelScene;

// The small scripts that move, shrink, fade or go.
public class MoverTests : GameTest
{
    /// <summary>
    /// xUnit creates a new instance for every fact, so GamePaused is cleared before each test.
    /// </summary>
    public MoverTests() => GS.GamePaused = 0;

    /// <summary>
    /// Reads the x scale, the axis all the shrink and grow checks use.
    /// </summary>
    static float X(GameObject g) => g.transform.localScale.x;

    [Fact]
    public void MessagesRiseAndGoPastTheTop()
    {
        // After 0.2 s the target message is at z 2, Achieved at z -5.5, and Txt is turned 90
        // degrees about x.
        GameObject target = Make("LevelTargetMsg", typeof(LevelTargetMsgjs)), txt = Make("Txt", typeof(txtMsgjs)), achieved = Make("Achieved", typeof(TargetAchievedjs));
        Host.Run(0.2f);
        Assert.Equal(2, target.transform.position.z, 4);
        Assert.Equal(-5.5f, achieved.transform.position.z, 4);
        Assert.Equal(90, txt.transform.eulerAngles.x, 1);
        // After 1.4 s in total the target message and Txt have destroyed themselves, but Achieved
        // is still there.
        Host.Run(1.2f);
        Assert.True(target == null && txt == null && achieved != null);
    }

    [Fact]
    public void SpeechShrinksAndFadersGrowThenGo()
    {
        GameObject speech = Make("Speech", typeof(SpeechTextjs)), fader = Make("Fader", typeof(MoneyFaderjs)), fading = Make("Fading", typeof(CustomerFadingjs));
        // Over the ten frames of 0.2 s, the speech shrinks by 1% a frame (0.99 to the tenth) and
        // the money fader grows by 1% a frame (1.01 to the tenth).
        Host.Run(0.2f);
        Assert.Equal(System.MathF.Pow(0.99f, 10), X(speech), 4);
        Assert.Equal(0.5f, speech.transform.position.z, 4);
        Assert.Equal(System.MathF.Pow(1.01f, 10), X(fader), 4);
        // The customer fade has taken 0.16 off the scale and left alpha at 0. By 1.3 s in total
        // the money fader is gone.
        Assert.Equal(1 - 0.16f, X(fading), 4);
        Assert.Equal(0, fading.renderer.material.color.a, 4);
        Host.Run(1.1f);
        Assert.True(fader == null);
    }

    [Fact]
    public void SeatsShrinkForTenFramesThenSettle()
    {
        GameObject seat = Make("Seat1", typeof(Seatjs));
        Script<Seatjs>(seat).animate = 1;
        Host.Run(0.1f);
        // Each of the five frames in 0.1 s takes 0.9 × 0.02 off the scale (1 - 0.09 = 0.91). By
        // ten frames the seat settles at 0.25 and animate is back to 0.
        Assert.Equal(1 - 5 * 0.9f * 0.02f, X(seat), 4);
        Host.Run(0.1f);
        Assert.Equal((0.25f, 0), (X(seat), Script<Seatjs>(seat).animate));
    }

    [Fact]
    public void MarkersTrackersAndPickupsAnimate()
    {
        // The marker spawns its Splash prefab and steps through its textures, reaching
        // DestinationMarker4 by 0.2 s.
        GameObject marker = Make("Marker", typeof(DestinationMarker)), tracker = Make("Tracker2", typeof(Tracker2js));
        GameObject fuel = Make("Fuel", typeof(Fueljs)), repair = Make("Repair", typeof(Repairjs));
        Script<DestinationMarker>(marker).Splash = Prefab("Splash", "Untagged");
        GS.CursorRotateSpeed = 5;
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("Splash"));
        Assert.Equal("DestMarker/DestinationMarker4", marker.renderer.material.mainTexture.name);
        // The marker turns backwards by CursorRotateSpeed × 0.02 radians a frame: 10 × 5 × 0.02 =
        // 1 radian, about 57.3 degrees, so the expected angle is about 302.7.
        Assert.Equal(360 - 10 * 5 * 0.02f * 180 / System.MathF.PI, marker.transform.eulerAngles.y, 2);
        // The tracker shrinks by 0.002 a frame, and the repair pickup spins 0.03 radians a frame
        // (0.3 radians, about 17.2 degrees, after ten frames).
        Assert.Equal(1 - 10 * 0.002f, X(tracker), 4);
        Assert.Equal(10 * 0.03f * 180 / System.MathF.PI, repair.transform.eulerAngles.y, 2);
        // At 0.8 s in total the fuel pickup has moved to x 0.05, and its width is 0.96, which is 1
        // - 2 × 0.02.
        Host.Run(0.6f);
        Assert.Equal(0.05f, fuel.transform.position.x, 4);
        Assert.Equal(1 - 2 * 0.02f, X(fuel), 4);
    }
}
