/*
 * Covers the front end: the logo splash, the main menu sliding in with hover highlights and hints,
 * the starting values set by each difficulty command, timed or free play while trial time remains,
 * typing and checking a key, and the quit and exit buttons. Button makes a menu button for a
 * command, and Click presses it.
 */
using UnityEngine;
using Xunit;
using static LevelScene;

public class MenuTests : GameTest
{
    [Fact]
    public void LogoFadesThenLoadsGameSplash()
    {
        // The logo is still fully opaque after 1.4 s. Two more seconds load GameSplash, with the
        // logo's alpha down to 0.25.
        GameObject logo = Make("Logo", typeof(DralaTraSplashjs));
        Host.Run(1.4f, 0.1f);
        Assert.Equal(1, logo.renderer.material.color.a);
        Host.Run(2, 0.1f);
        Assert.Equal("GameSplash", Application.loadedLevelName);
        Assert.Equal(0.25f, logo.renderer.material.color.a, 3);
    }

    [Fact]
    public void MenuSlidesInAndHighlightsTheButtonUnderTheMouse()
    {
        Make("Hint", typeof(TextMesh));
        GameObject menu = Make("MenuScreen", typeof(MenuScreenjs));
        GameObject timed = Button("timedmode"), free = Button("freeplay");
        // After half a second the menu has slid to a z of about -5.3094.
        Host.Run(0.5f);
        Assert.Equal(-5.309364f, menu.transform.position.z, 4);

        // Hovering a button switches it to its texture ending in 2, shows its hint and plays one
        // sound. Hovering another button puts the first back to texture 1.
        timed.SendMessage("OnMouseOver");
        Assert.Equal("Buttons/timedmode2", timed.renderer.material.mainTexture.name);
        Assert.Equal("Time limit to complete the levels.", Text("Hint"));
        Assert.Single(timed.audio.played);
        free.SendMessage("OnMouseOver");
        Assert.Equal("Buttons/timedmode1", timed.renderer.material.mainTexture.name);
        Assert.Equal("No time limit to complete the levels.", Text("Hint"));

        // Hovering the menu background clears the highlight and empties the hint.
        menu.SendMessage("OnMouseOver");
        Assert.Equal("Buttons/freeplay1", free.renderer.material.mainTexture.name);
        Assert.Equal("", Text("Hint"));
    }

    [Fact]
    public void EachDifficultySetsItsStartingValues()
    {
        // command, difficulty, tracking, arcade, money, fuel and repair, delivery time, time for level 1
        var table = new (string, int, int, int, int, float, int, float)[]
        {
            ("kid1", 4, 1, 0, 30, 150, 10, 27.6f), ("easy", 3, 1, 1, 15, 125, 6, 16),
            ("hard1", 2, 0, 0, 10, 100, 5, 14.7f), ("harder", 1, 0, 1, 5, 75, 4, 12),
        };
        foreach (var (command, difficulty, tracking, arcade, money, fuel, delivery, time) in table)
        {
            // CurrentLevel is set to 9 before each click, so the reset to level 1 shows. Every row
            // also expects target 2, one seat, three tries, fuel and repair equal to the row's
            // value, and a wait time of delivery time plus 2.
            GS.CurrentLevel = 9;
            Click(Button(command));
            Assert.Equal((difficulty, tracking, arcade, money), (GS.DifficultyLevel, GS.TrackingOn, GS.ArcadeMode, GS.PlayerMoney));
            Assert.Equal((fuel, fuel, fuel, delivery, delivery + 2f), (GS.FuelMax, GS.FuelCurrent, GS.RepairCurrent, GS.CustomerDeliveryTime, GS.CustomerWaitTime));
            Assert.Equal((1, 2, 1, 3), (GS.CurrentLevel, GS.TargetCustomers, GS.MaxSeats, GS.Tries));
            Assert.Equal(time, GS.TimeMax, 3);
            Assert.Equal(GS.TimeMax, GS.TimeCurrent);
        }
        // The easy1 button is expected to leave the menu for the GameMode scene.
        Click(Button("easy1", "GameMode"));
        Assert.Equal("GameMode", Application.loadedLevelName);
    }

    [Fact]
    public void GameModeIsSetWhileTrialTimeIsLeft()
    {
        // While trial time is left, timedmode and freeplay switch TimedMode between 1 and 0, and
        // the remaining time reads "30 mins".
        GameObject remaining = Make("TimeRemaining", typeof(TextMesh), typeof(TimeRemainingjs));
        Click(Button("timedmode"));
        Assert.Equal(1, GS.TimedMode);
        Click(Button("freeplay"));
        Assert.Equal(0, GS.TimedMode);
        Assert.Equal("30 mins", Script<TextMesh>(remaining).text);

        // Once SpendTrial has used up the trial, timedmode leaves TimedMode at 0 and GameWon is
        // loaded instead.
        SpendTrial();
        Click(Button("timedmode", "Level"));
        Assert.Equal(0, GS.TimedMode);
        Assert.Equal("GameWon", Application.loadedLevelName);
    }

    [Fact]
    public void TypingEditsTheKeyText()
    {
        GameObject key = Make("Key", typeof(TextMesh), typeof(GetKeyjs));
        GetKeyjs field = Script<GetKeyjs>(key);
        field.sndYes = new AudioClip("yes");
        field.sndNo = new AudioClip("no");
        // Five keystrokes (a, b, backspace, 1, !) leave "a1" but give only four sounds. The last
        // sound is the "no" for the rejected "!".
        foreach (string typed in new[] { "ab", "\b", "1!" })
            Type(typed);
        Assert.Equal("a1", Text("Key"));
        Assert.Equal(new[] { "yes", "yes", "yes", "no" }, key.audio.played.ConvertAll(c => c.name));
    }

    [Fact]
    public void AWrongOrEmptyKeyIsRefusedAndNotStored()
    {
        Make("Key", typeof(TextMesh), typeof(GetKeyjs));
        GameObject button = Button("key");
        // An empty key and a wrongly formed key each give "Not Correct !". Txt is destroyed and a
        // frame runs between tries, so the second message is newly made.
        foreach (string typed in new[] { "", "ABCDE-FGHIJ" })
        {
            Script<TextMesh>(GameObject.Find("Key")).text = typed;
            Click(button);
            Assert.Equal("Not Correct !", Text("Txt"));
            Object.Destroy(GameObject.Find("Txt"));
            Host.Frame();
        }
        // Neither try is stored under keycode in PlayerPrefs, and CheckKey returns 0 for "ABCDE".
        Assert.False(PlayerPrefs.HasKey("keycode"));
        Assert.Equal(0, GS.CheckKey("ABCDE"));
    }

    [Fact]
    public void QuitReturnsToTheMenuAndExitQuits()
    {
        // exitgame asks the application to quit, while quit only goes back to GameMenu.
        Click(Button("exitgame"));
        Assert.True(Application.quitRequested);
        Click(Button("quit"));
        Assert.Equal("GameMenu", Application.loadedLevelName);
    }
}
