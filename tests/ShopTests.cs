/*
 * Tests the upgrade shop. OpenShop starts an easy game, sets the owned upgrade levels and 100
 * money, and builds engine buttons 1-7, seat 2-4, enhance 1-7 and capacity 1-6, each costing ten
 * times its id. Each button's Stat child shows by texture whether it is bought, buyable or locked.
 * The tests cover these marks, hover highlights, each purchase's effect, refusals and the
 * next-level button.
 */
using UnityEngine;
using Xunit;
using static LevelScene;

public class ShopTests : GameTest
{
    // The shop scene: every upgrade button with its Stat child, the screen, the money and the sounds.
    void OpenShop(int engine, int seats, int enhance, int capacity)
    {
        // easy1 sets up the game first; the shop state set on the next line then overwrites part
        // of it.
        Click(Button("easy1"));
        (GS.CurrentEngine, GS.MaxSeats, GS.CurrentEnhance, GS.CurrentCapacity, GS.PlayerMoney) = (engine, seats, enhance, capacity, 100);
        foreach (string name in new[] { "Negative1", "Negative2", "Money" }) Make(name);
        Make("ItemDesc", typeof(TextMesh));
        Make("MoneyGUI", typeof(TextMesh), typeof(MoneyGUIjs));
        foreach (var (kind, first, last) in new[] { ("Engine", 1, 7), ("Seat", 2, 4), ("Enhance", 1, 7), ("Capacity", 1, 6) })
            for (int id = first; id <= last; id++)
            {
                GameObject b = Make("btn" + kind + id, typeof(ShopButtonjs));
                b.tag = "shopbutton";
                // Every button gets a child named Stat, which Stat below finds through
                // transform.Find.
                Make("Stat").transform.parent = b.transform;
                ShopButtonjs s = Script<ShopButtonjs>(b);
                (s.CmdName, s.BtnName, s.id, s.Cost, s.Desc) = (kind.ToLower(), kind.ToLower() + id, id, 10 * id, kind + "-n" + id);
                (s.Txt, s.MoneySparks) = (Prefab("Txt", "Untagged", typeof(TextMesh)), Prefab("Sparks", "Untagged"));
            }
        // MenuScreen is made after all the buttons, and one frame runs before any test reads the
        // marks.
        Make("MenuScreen", typeof(ShopMenuScreenjs));
        Host.Frame();
    }

    /// <summary>
    /// Returns the texture name of the named button's Stat child.
    /// </summary>
    static string Stat(string button) => GameObject.Find(button).transform.Find("Stat").renderer.material.mainTexture.name;

    static ShopButtonjs Shop(string button) => Script<ShopButtonjs>(GameObject.Find(button));

    [Fact]
    public void EveryUpgradeIsMarkedBoughtBuyableOrLocked()
    {
        OpenShop(2, 1, 0, 6);
        // Substring(9) cuts the "upgrades/" prefix. With engine 2 owned, engines 1-2 show tick, 3
        // shows buy and 4-7 show cancel.
        Assert.Equal(new[] { "tick", "tick", "buy", "cancel", "cancel", "cancel", "cancel" },
            System.Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6, 7 }, i => Stat("btnEngine" + i).Substring(9)));
        // Status is -1 for owned, 0 for the next buyable item and 1 for locked.
        Assert.Equal((-1, 0, 1), (Shop("btnEngine2").Status, Shop("btnEngine3").Status, Shop("btnEngine4").Status));
        // The owned button is scaled to 0.25 and the buyable one to 0.45.
        Assert.Equal((0.25f, 0.45f), (GameObject.Find("btnEngine2").transform.localScale.x, GameObject.Find("btnEngine3").transform.localScale.x));
        Assert.Equal(("upgrades/buy", "upgrades/cancel"), (Stat("btnSeat2"), Stat("btnSeat3")));
        Assert.Equal(("upgrades/buy", "upgrades/cancel"), (Stat("btnEnhance1"), Stat("btnEnhance2")));
        // With capacity 6 owned, every capacity button from 1 to 6 is ticked. The money display
        // starts straight at 100 instead of counting up.
        Assert.Equal(("upgrades/tick", "upgrades/tick"), (Stat("btnCapacity1"), Stat("btnCapacity6")));
        Assert.Equal(100, Script<MoneyGUIjs>(GameObject.Find("MoneyGUI")).ScreenValue);
    }

    [Fact]
    public void HoveringHighlightsAndDescribes()
    {
        OpenShop(0, 1, 0, 0);
        GameObject engine = GameObject.Find("btnEngine1"), seat = GameObject.Find("btnSeat2");
        engine.SendMessage("OnMouseOver");
        Assert.Equal("upgrades/engine12", engine.renderer.material.mainTexture.name);
        // Hover switches the texture suffix to 2 and shows Desc with "-n" turned into a newline:
        // "Engine-n1" becomes "Engine" and "1" on two lines.
        Assert.Equal("Engine" + System.Environment.NewLine + "1", Text("ItemDesc"));
        seat.SendMessage("OnMouseOver");
        Assert.Equal(("upgrades/engine11", "upgrades/seat22"), (engine.renderer.material.mainTexture.name, seat.renderer.material.mainTexture.name));
    }

    [Fact]
    public void EachKindOfUpgradeIsBoughtWithItsEffect()
    {
        // Engine 3 costs 30 (100 to 70) and sets move speed 14. Engine 4 then becomes buyable.
        OpenShop(2, 1, 0, 0);
        Click(GameObject.Find("btnEngine3"));
        Assert.Equal((3, 14, 70), (GS.CurrentEngine, GS.PlayerMoveSpeed, GS.PlayerMoney));
        Assert.Equal(("upgrades/tick", "upgrades/buy"), (Stat("btnEngine3"), Stat("btnEngine4")));
        // Seat 2 costs 20 and brings move speed down to 12.
        Click(GameObject.Find("btnSeat2"));
        Assert.Equal((2, 12, 50), (GS.MaxSeats, GS.PlayerMoveSpeed, GS.PlayerMoney));
        // Enhance 1 costs 10, sets MaxFare 12, and sets both fuel and repair usage to 0.11.
        Click(GameObject.Find("btnEnhance1"));
        Assert.Equal((1, 12, 0.11f, 0.11f, 40), (GS.CurrentEnhance, GS.MaxFare, GS.FuelUsage, GS.RepairUsage, GS.PlayerMoney));
        // Capacity 1 costs 10 and raises both fuel and repair maximum to 165.
        Click(GameObject.Find("btnCapacity1"));
        Assert.Equal((1, 165f, 165f, 30), (GS.CurrentCapacity, GS.FuelMax, GS.RepairMax, GS.PlayerMoney));
        // Each of the four purchases plays the Money sound once.
        Assert.Equal(4, GameObject.Find("Money").audio.played.Count);
    }

    [Fact]
    public void PurchasesAreRefusedOutOfOrderTwiceOrWithoutMoney()
    {
        // With 20 money, engine 5 skips 3 and 4, engine 1 is already owned, and engine 3 costs 30,
        // so each gets its own refusal message.
        OpenShop(2, 1, 0, 0);
        GS.PlayerMoney = 20;
        foreach (var (button, message) in new[] { ("btnEngine5", "Buy previous item first !"), ("btnEngine1", "Already purchased !"), ("btnEngine3", "Not enough money !") })
        {
            GameObject.Find(button).SendMessage("OnMouseDown");
            Assert.Equal(message, Text("Txt"));
            // Txt is destroyed and a frame runs, so the next lookup finds the new message.
            UnityEngine.Object.Destroy(GameObject.Find("Txt"));
            Host.Frame();
        }
        // Nothing is bought. The three refusals play Negative1 once and Negative2 twice.
        Assert.Equal((2, 20), (GS.CurrentEngine, GS.PlayerMoney));
        Assert.Equal((1, 2), (GameObject.Find("Negative1").audio.played.Count, GameObject.Find("Negative2").audio.played.Count));
    }

    [Fact]
    public void NextLevelStartsTheNextLevelOrGameWonOnceTheTrialIsSpent()
    {
        // nextlevel loads level 2 with nothing ferried, fuel and time refilled to their maxima,
        // and a target of 3.
        OpenShop(0, 1, 0, 0);
        (GS.CustomersFerried, GS.FuelCurrent, GS.TimeCurrent) = (4, 3, 0);
        GameObject shopNext = Make("btnNext", typeof(ShopButtonjs));
        Script<ShopButtonjs>(shopNext).CmdName = "nextlevel";
        Click(shopNext);
        Assert.Equal(("Level", 2, 0), (Application.loadedLevelName, GS.CurrentLevel, GS.CustomersFerried));
        Assert.Equal((GS.FuelMax, GS.TimeMax, 3), (GS.FuelCurrent, GS.TimeCurrent, GS.TargetCustomers));

        // Once SpendTrial has used up the trial, nextlevel loads GameWon and CurrentLevel stays at
        // 2.
        SpendTrial();
        shopNext = Make("btnNext", typeof(ShopButtonjs));
        Script<ShopButtonjs>(shopNext).CmdName = "nextlevel";
        Click(shopNext);
        Assert.Equal(("GameWon", 2), (Application.loadedLevelName, GS.CurrentLevel));
    }
}
