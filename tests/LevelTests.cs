/*
 * Plays whole levels started by StartLevel, which can take the same command names the menu buttons
 * use, such as a difficulty or "timedmode". The tests steer the cab with mouse and key input and
 * touch or click objects. Together they check driving and its cost in fuel and repair, the pause
 * menu, customer pickup, delivery and payment, tracking, waiting and delivery timeouts, paid
 * pickups, power-ups, missiles, buying fuel when empty, and where each level end leads.
 */
using System;
using UnityEngine;
using Xunit;
using static LevelScene;

public class LevelTests : GameTest
{
    [Fact]
    public void TheCabbyTurnsToTheCursorAndDrivesWhileTheButtonIsHeld()
    {
        // A mouse at screen (0, 30) with button 0 held should carry the cab forward to a z between
        // 8 and 30 in one second. Both fuel and repair must fall below their maxima, so driving
        // spends both.
        StartLevel();
        Input.mousePosition = new Vector3(0, 30, 0);
        Input.Hold(0);
        Host.Run(1);
        Assert.InRange(player.transform.position.z, 8, 30);
        Assert.True(GS.FuelCurrent < GS.FuelMax && GS.RepairCurrent < GS.RepairMax);

        // Mouse y maps to world z (see the cursor test in HudTests), so this puts the cursor
        // straight to the cab's +x side. A yaw of 60 to 100 degrees means the cab has turned
        // toward it.
        Input.mousePosition = new Vector3(40, player.transform.position.z, 0);
        Host.Run(0.5f);
        Assert.InRange(player.transform.eulerAngles.y, 60, 100);

        // Holding Space for half a second raises SpeedMultiplier to 1.55. A single frame of Tab
        // sets EngineBooster to 9.5 and plays the Booster sound exactly once.
        Input.Hold(KeyCode.Space);
        Host.Run(0.5f);
        Assert.Equal(1.55f, player.SpeedMultiplier, 2);
        Input.Hold(KeyCode.Space, false);
        Input.Hold(KeyCode.Tab);
        Host.Frame();
        Assert.Equal(9.5f, player.EngineBooster);
        Assert.Single(GameObject.Find("Booster").audio.played);

        // After the button is released the cab is given a second to coast. The position is then
        // compared one further second apart, so a cab that is only slowing fails.
        Input.Hold(0, false);
        Host.Run(1);
        Vector3 stopped = player.transform.position;
        Host.Run(1);
        Assert.Equal(stopped, player.transform.position);

        // After touching a static wall, holding the button plays the NoStart sound once or twice
        // within half a second, so the cab does not simply drive on.
        Touch(Tagged("W", "staticwall"));
        Input.Hold(0);
        Host.Run(0.5f);
        Assert.InRange(GameObject.Find("NoStart").audio.played.Count, 1, 2);
    }

    [Fact]
    public void EscapePausesAndShowsTheMenuPlayResumesTrackToggles()
    {
        // The menu renderer is switched off first, so its enabled state after Escape proves that
        // Escape turned it on.
        StartLevel();
        GameObject.Find("MenuScreen").renderer.enabled = false;
        Escape();
        Assert.True(GameObject.Find("MenuScreen").renderer.enabled && GameObject.Find("btnTrack").collider.enabled);
        Click(GameObject.Find("btnTrack"));
        Assert.Equal(0, GS.TrackingOn);
        Assert.Equal("Buttons/trackon1", GameObject.Find("btnTrack").renderer.material.mainTexture.name);
        Click(GameObject.Find("btnPlay"));
        Assert.Equal(0, GS.GamePaused);
        Assert.False(GameObject.Find("MenuScreen").renderer.enabled || GameObject.Find("btnTrack").renderer.enabled);
    }

    [Fact]
    public void ACustomerRidesToItsDestinationAndPaysByRepair()
    {
        StartLevel();
        // The type id is read before PickUp. Afterwards no customer is left waiting, and a newly
        // created customer is the only one with the customer tag.
        int typeid = Script<Customerjs>(GameObject.FindGameObjectsWithTag("customer")[0]).typeid;
        GameObject dest = PickUp();
        CustomerDestjs d = Script<CustomerDestjs>(dest);
        GameObject building = GameObject.Find("Building" + d.buildingid);
        // The destination records seat 1 and a building id. That building is marked occupied, the
        // destination sits on its x and z, and seat 1 shows the texture for the customer's type.
        Assert.Equal((1, typeid, 1, 1), (d.seatid, player.CustomerInSeat[1], player.SeatsOccupied, Script<Buildingjs>(building).occupied));
        Assert.Equal((building.transform.position.x, building.transform.position.z), (d.transform.position.x, d.transform.position.z));
        Assert.Equal("CustomerRnd/Fish" + typeid, GameObject.Find("Seat1").renderer.material.mainTexture.name);
        Assert.Equal((1, 0), (GS.CustomersPicked, GS.WaitingCustomerCount));

        // SeatsOccupied is already 1 here, so the next customer is refused with a noseat speech
        // and stays in place as the only tagged customer.
        player.CreateaCustomer();
        Touch(GameObject.FindGameObjectsWithTag("customer")[0]);
        Assert.Contains("noseat", Speech());
        Assert.Single(GameObject.FindGameObjectsWithTag("customer"));

        // With repair at three quarters of its maximum, the delivery pays 7 and scores 70. With
        // repair at 1, the later delivery pays nothing and counts as a zero payment.
        GS.RepairCurrent = GS.RepairMax * 0.75f;
        int money = GS.PlayerMoney;
        Touch(dest);
        Host.Frame();
        Assert.Equal((money + 7, 70, 1), (GS.PlayerMoney, GS.PlayerScore, GS.CustomersFerried));
        // Delivery frees the seat and the building, puts Fish0 back on the seat and shows 1
        // ferried. The dest == null check relies on UnityEngine's equality treating a destroyed
        // object as null.
        Assert.Equal((0, 0, 0), (player.CustomerInSeat[1], player.SeatsOccupied, Script<Buildingjs>(building).occupied));
        Assert.Equal("CustomerRnd/Fish0", GameObject.Find("Seat1").renderer.material.mainTexture.name);
        Assert.Equal("1", Text("TargetCount"));
        Assert.True(dest == null);

        // Touching the destination returned by PickUp at once delivers with no travel, and no
        // money is added.
        GS.RepairCurrent = 1;
        Touch(PickUp());
        Host.Frame();
        Assert.Equal((money + 7, 1), (GS.PlayerMoney, GS.CustomersZeroPayment));
    }

    [Fact]
    public void WithTrackingOnATrackerHeadsForTheDestination()
    {
        // In the menu table the easy row sets TrackingOn to 1, so a tracker is expected after
        // pickup.
        StartLevel("easy1");
        GameObject dest = PickUp();
        Host.Run(0.2f);
        GameObject tracker = GameObject.Find("Tracker");
        float nearest = float.MaxValue;
        // The tracker keeps moving, so the closest distance over 100 frames is kept instead of the
        // last one. The increment clause runs Host.Frame, so the first distance is measured before
        // any extra frame.
        for (int frame = 0; frame < 100; frame++, Host.Frame())
            nearest = Math.Min(nearest, Vector3.Distance(tracker.transform.position, dest.transform.position));
        Assert.InRange(nearest, 0, 1);
    }

    [Fact]
    public void ACustomerLeftWaitingLeavesWithAPenalty()
    {
        // The first customer is left for 9 seconds without a pickup. It then has the tag "dead",
        // is hidden, has cost NoPickupPenalty once, and the waiting count is one less than the
        // customers created.
        StartLevel("harder1");
        GameObject customer = GameObject.FindGameObjectsWithTag("customer")[0];
        int money = GS.PlayerMoney, waiting = GS.WaitingCustomerCount;
        Host.Run(9);
        Assert.Equal("dead", customer.tag);
        Assert.False(customer.renderer.enabled);
        Assert.Equal((1, money - GS.NoPickupPenalty), (GS.CustomersNotPicked, GS.PlayerMoney));
        Assert.Equal(GS.CustomersCreated - 1, GS.WaitingCustomerCount);
    }

    [Fact]
    public void ALateDeliveryFailsWithAPenaltyAndFreesItsSeat()
    {
        // For hard1 the menu table sets CustomerDeliveryTime to 5. Running 1.5 s past it fails the
        // delivery: seat 1 is emptied, one undelivered customer is counted and NoDeliveryPenalty
        // is taken.
        StartLevel("hard1");
        GameObject dest = PickUp();
        int money = GS.PlayerMoney;
        Host.Run(GS.CustomerDeliveryTime + 1.5f);
        Assert.Equal("dead", dest.tag);
        Assert.Equal((0, 0, 1), (player.SeatsOccupied, player.CustomerInSeat[1], GS.CustomersNotDropped));
        Assert.Equal(money - GS.NoDeliveryPenalty, GS.PlayerMoney);
    }

    [Fact]
    public void PickUpsArePaidForOrRefused()
    {
        StartLevel();
        Host.Run(3.1f);
        GS.FuelCurrent = 10;
        int money = GS.PlayerMoney;
        // The refill runs over time, so 1.5 s passes before fuel is checked. The fuel may end up
        // to 1 below the maximum; the cost is FuelCost, taken once.
        Touch(GameObject.FindGameObjectsWithTag("fuel")[0]);
        Host.Run(1.5f);
        Assert.Equal(money - GS.FuelCost, GS.PlayerMoney);
        Assert.InRange(GS.FuelCurrent, GS.FuelMax - 1, GS.FuelMax);

        // With no money, touching a freshly spawned fuel pickup and a repair pickup plays sndCoin0
        // twice and gives a nomoney speech. The repair pickup stays and repair remains at 10.
        // sndCoin0 is given its own clip so its plays can be counted.
        GS.PlayerMoney = 0;
        GS.RepairCurrent = 10;
        SoundPlayerjs sounds = Script<SoundPlayerjs>(GameObject.Find("SoundPlayer"));
        sounds.sndCoin0 = new AudioClip("Coin0");
        Touch(Spawn(player.FuelPickup, Vector3.zero));
        Touch(GameObject.FindGameObjectsWithTag("repair")[0]);
        Host.Frame();
        Assert.Contains("nomoney", Speech());
        Assert.Equal(2, sounds.audio.played.FindAll(clip => clip == sounds.sndCoin0).Count);
        Assert.Single(GameObject.FindGameObjectsWithTag("repair"));
        Assert.Equal(10, GS.RepairCurrent);
    }

    [Fact]
    public void PowerUpsPayAndClear()
    {
        StartLevel();
        GameObject enemy = Make("E"), bomb = Make("B"), wall = Make("W"), trap = Make("T");
        (enemy.tag, bomb.tag, wall.tag, trap.tag) = ("enemy", "bomb", "staticwall", "pstatictrap1");
        // The four power-ups are touched in one go, and together they add 5 money and one try and
        // set time to half of TimeMax. Objects tagged enemy and bomb are destroyed, but the static
        // wall is not.
        int money = GS.PlayerMoney, tries = GS.Tries;
        foreach (GameObject prefab in new[] { player.PowerupMoney, player.PowerupTime, player.PowerupLife, player.PowerupKill })
            Touch(Spawn(prefab, Vector3.zero));
        Host.Frame();
        Assert.Equal((money + 5, tries + 1, GS.TimeMax / 2), (GS.PlayerMoney, GS.Tries, GS.TimeCurrent));
        Assert.True(enemy == null && bomb == null && wall != null);
        // Only the hammer removes staticwall and pstatictrap1 objects, and it leaves nothing
        // tagged hammer behind.
        Touch(Spawn(player.PowerupHammer, Vector3.zero));
        Host.Frame();
        Assert.True(wall == null && trap == null);
        Assert.Empty(GameObject.FindGameObjectsWithTag("hammer"));
    }

    [Fact]
    public void RightClickFiresAMissileForRepairOrDryFiresBelowFifteen()
    {
        // At repair 40 a right click fires one missile and costs 15 (40 to 25).
        StartLevel();
        GS.RepairCurrent = 40;
        Input.Press(1);
        Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("missile"));
        Assert.Equal(25, GS.RepairCurrent);
        // At exactly 15 no second missile appears; a needrepair speech and one DryFire sound
        // follow instead, so firing needs more than 15.
        GS.RepairCurrent = 15;
        Input.Press(1);
        Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("missile"));
        Assert.Contains("needrepair", Speech());
        Assert.Single(GameObject.Find("DryFire").audio.played);
    }

    [Fact]
    public void OutOfFuelTheBuyButtonRefuelsForMoneyOrRefuses()
    {
        // With fuel at 1, holding the button for half a second empties it and makes the buy button
        // visible.
        StartLevel();
        GS.FuelCurrent = 1;
        Input.Hold(0);
        Host.Run(0.5f);
        Assert.Equal(1, GS.BuyMannaButtonVisible);
        GameObject buy = GameObject.Find("BuyMannaButton");
        // One coin short of FuelPenaltyCost gives the refusal text. With exactly that amount,
        // money ends at 0, fuel is set to 50 below FuelMax and the button is hidden again.
        GS.PlayerMoney = GS.FuelPenaltyCost - 1;
        Click(buy);
        Assert.Equal("Not enough money !", Text("Txt"));
        GS.PlayerMoney = GS.FuelPenaltyCost;
        buy.SendMessage("OnMouseDown");
        Assert.Equal((0, GS.FuelMax - 50, 0), (GS.PlayerMoney, GS.FuelCurrent, GS.BuyMannaButtonVisible));
    }

    [Fact]
    public void ReachingTheTargetLoadsTheNextLevel()
    {
        // One delivery short of the target, the final delivery ends the level.
        StartLevel();
        GS.CustomersFerried = GS.TargetCustomers - 1;
        Touch(PickUp());
        // Host.Run is expected to return true for the first 4.9 s and false over the next 0.5 s.
        // By then Level has reloaded with CurrentLevel 2 and a target of 3.
        Assert.True(Host.Run(4.9f));
        Assert.False(Host.Run(0.5f));
        Assert.Equal(("Level", 2), (Application.loadedLevelName, GS.CurrentLevel));
        Assert.Equal(3, GS.TargetCustomers);
    }

    [Fact]
    public void LevelEndBranches()
    {
        // Ending levels 3, 6 and 15 leads to BonusLevel1, BonusLevel2 and GameWon.
        foreach (var (level, next) in new[] { (3, "BonusLevel1"), (6, "BonusLevel2"), (15, "GameWon") })
        {
            StartLevel();
            GS.CurrentLevel = level;
            GS.CustomersFerried = GS.TargetCustomers - 1;
            Touch(PickUp());
            Host.Run(6);
            Assert.Equal(next, Application.loadedLevelName);
        }
        // In timed mode with 1 second left, 7 seconds runs the clock out. Nothing ferried loses
        // the level, while 2 ferried (the starting target in the menu table) moves on to Level.
        foreach (var (ferried, next) in new[] { (0, "LevelLost"), (2, "Level") })
        {
            StartLevel("easy1", "timedmode");
            (GS.TimeCurrent, GS.CustomersFerried) = (1, ferried);
            Host.Run(7);
            Assert.Equal(next, Application.loadedLevelName);
        }
    }
}
