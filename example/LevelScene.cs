/*
 * Builds the objects of a Level scene from code. It makes named objects in the scene that scripts
 * can find, and tagged prefabs held out of the scene that scripts copy. Make creates live scene
 * objects. Prefab tags an object that Host keeps out of the scene. Button gives a tagged clickable
 * with its own text prefab. Build calls Common first, which the bonus-level tests also call. It
 * then fills every prefab field of EnemyCreatorjs and Playerjs, so their references are set before
 * the first Host.Frame runs their Start.
 */
using System;
using UnityEngine;

// The engine's part for a Level scene: the objects the scripts look up by name, and the prefabs they
// instantiate, with their scripts and tags. No art: every picture is the stand-in's placeholder.
public static class LevelScene
{
    /// <summary>
    /// The two-argument GameObject constructor puts the object in the scene. GameObject.Find and
    /// tag searches see it, and Host.Frame runs its scripts.
    /// </summary>
    public static GameObject Make(string name, params Type[] scripts) => new GameObject(name, scripts);

    /// <summary>
    /// Host.Prefab keeps the object out of the scene, so Find skips it and its scripts never run.
    /// The tag matters because Host.CopyTree copies it onto every instance that Instantiate makes.
    /// </summary>
    public static GameObject Prefab(string name, string tag, params Type[] scripts)
    {
        GameObject p = Host.Prefab(name, scripts);
        p.tag = tag;
        return p;
    }

    /// <summary>
    /// GetComponent's result is cast directly, so a missing T gives null, not an exception.
    /// </summary>
    public static T Script<T>(GameObject g) where T : Component => (T)g.GetComponent(typeof(T));

    /// <summary>
    /// Gives an object named "btn" plus the command, with CmdName and BtnName both set to the
    /// command and LevelName set to level. For example, Button("quit", "GameMenu") is named
    /// "btnquit" with LevelName "GameMenu".
    /// </summary>
    public static GameObject Button(string command, string level = "")
    {
        GameObject b = Make("btn" + command, typeof(Buttonjs));
        b.tag = "button";
        Buttonjs s = Script<Buttonjs>(b);
        s.CmdName = s.BtnName = command;
        s.LevelName = level;
        s.Txt = Prefab("Txt", "Untagged", typeof(TextMesh), typeof(txtMsgjs));
        return b;
    }

    // What the Level scene and the bonus levels share: the cursor, the sounds, the water, the money and the pause menu.
    public static void Common()
    {
        // Bare objects with no components, made so that lookups by name succeed. For example, the
        // tests read NoStart's played sounds.
        foreach (string name in new[] { "Cursor", "Brake", "StartEngine", "NoStart", "Booster", "EnemyHit", "Shoot", "DryFire", "Water", "TopScene", "MenuScreen", "TipBox" })
            Make(name);
        Make("MoneyGUI", typeof(TextMesh), typeof(MoneyGUIjs));
        Make("SoundPlayer", typeof(SoundPlayerjs));
        // Renamed because Button would name them "btnplay" and "btnquit", while callers look up
        // "btnPlay" and "btnQuit".
        Button("play").name = "btnPlay";
        Button("quit", "GameMenu").name = "btnQuit";
    }

    public static Playerjs Build()
    {
        Common();
        foreach (string name in new[] { "TargetGoal", "LevelTargetMsg", "TargetCount" })
            Make(name, typeof(TextMesh));
        Make("FuelIndicator", typeof(FuelIndicatorjs));
        Make("RepairIndicator", typeof(RepairIndicatorjs));
        // Buildings 1 to 4 are tagged "building", which is what EnemyCreatorjs.IsNear and the
        // placement checks search for.
        for (int i = 1; i <= 4; i++)
        {
            Make("Building" + i, typeof(Buildingjs)).tag = "building";
            Make("Seat" + i, typeof(Seatjs));
        }
        Button("track").name = "btnTrack";

        // Shared prefabs made once. The player, customer, destination, tracker, missiles and
        // enemies below all hold these same objects.
        GameObject speech = Prefab("SpeechText", "Untagged", typeof(SpeechTextjs));
        GameObject sparkle = Prefab("Sparkle", "Untagged");
        GameObject trail = Prefab("BoosterTrail", "Untagged");
        GameObject decal = Prefab("EnemyDecal", "Untagged");

        EnemyCreatorjs creator = Script<EnemyCreatorjs>(Make("EnemyCreator", typeof(EnemyCreatorjs)));
        creator.StaticWall = Prefab("StaticWall", "staticwall");
        creator.pStaticWall = Prefab("pStaticWall", "pstaticwall");
        creator.StaticTrap1 = Prefab("StaticTrap1", "statictrap1", typeof(StaticTrap1js));
        creator.pStaticTrap1 = Prefab("pStaticTrap1", "pstatictrap1", typeof(pStaticTrap1js));
        creator.MovingTrap1 = Prefab("MovingTrap1", "movingtrap1", typeof(MovingTrap1js));
        creator.MovingWall = Prefab("MovingWall", "movingwall", typeof(MovingWalljs));
        creator.pMovingWall = Prefab("pMovingWall", "pmovingwall", typeof(MovingWalljs));
        creator.Bomb = Prefab("Bomb", "bomb", typeof(Bomb1js));
        creator.TrackBomb = Prefab("TrackBomb", "trackbomb", typeof(TrackBomb1js));
        creator.DynamicWall = Prefab("DynamicWall", "dynamicwall", typeof(DynamicWalljs));
        GameObject enemyMissile = Prefab("EnemyMissile", "enemymissile", typeof(EnemyMissilejs));
        Script<EnemyMissilejs>(enemyMissile).Explosion = decal;
        // The enemy at index i becomes prefab "Enemy" + (i + 1). For example, Enemy3js at index 2
        // gives creator.Enemy3.
        Type[] enemies = { typeof(Enemy1js), typeof(Enemy2js), typeof(Enemy3js), typeof(Enemy4js), typeof(Enemy5js), typeof(Enemy6js),
            typeof(Enemy7js), typeof(Enemy8js), typeof(Enemy9js), typeof(Enemy10js), typeof(Enemy11js) };
        for (int i = 0; i < enemies.Length; i++)
        {
            GameObject enemy = Prefab("Enemy" + (i + 1), "enemy", enemies[i]);
            // GetField returns null for an enemy script without that field, and ?. then skips it.
            // Exp gets the decal and Missile gets the enemy missile prefab.
            foreach (string field in new[] { "Missile", "Exp" })
                enemies[i].GetField(field)?.SetValue(enemy.GetComponent(enemies[i]), field == "Exp" ? decal : enemyMissile);
            // This lookup has no null check, so EnemyCreatorjs needs public fields Enemy1 to
            // Enemy11 for every index.
            typeof(EnemyCreatorjs).GetField("Enemy" + (i + 1)).SetValue(creator, enemy);
        }

        GameObject playerObject = Make("Player", typeof(Playerjs));
        playerObject.tag = "Player";
        Playerjs player = Script<Playerjs>(playerObject);
        player.SpeechText = speech;
        player.Sparkle = sparkle;
        player.BoosterTrail = trail;
        player.EnemyDecal = decal;
        // Fuel and repair sparks reuse the one sparkle prefab.
        player.FuelSparks = player.RepairSparks = sparkle;
        player.CustomerFading = Prefab("CustomerFading", "Untagged", typeof(CustomerFadingjs));
        player.MoneyFading = Prefab("MoneyFading", "Untagged", typeof(MoneyFaderjs));
        player.NoMoneyFading = Prefab("NoMoneyFading", "Untagged", typeof(MoneyFaderjs));
        player.TargetAchievedMsg = Prefab("TargetAchievedMsg", "Untagged", typeof(TargetAchievedjs));
        player.TimeOverMsg = Prefab("TimeOverMsg", "Untagged", typeof(TargetAchievedjs));
        player.FuelPickup = Prefab("FuelPickup", "fuel", typeof(Fueljs));
        player.RepairPickup = Prefab("RepairPickup", "repair", typeof(Repairjs));
        player.PowerupMoney = Prefab("PowerupMoney", "money");
        player.PowerupTime = Prefab("PowerupTime", "time");
        player.PowerupLife = Prefab("PowerupLife", "life");
        player.PowerupKill = Prefab("PowerupKill", "kill");
        player.PowerupHammer = Prefab("PowerupHammer", "hammer");

        player.Missile = Prefab("Missile", "missile", typeof(Missilejs));
        Script<Missilejs>(player.Missile).Explosion = decal;

        player.BuyMannaButton = Prefab("BuyMannaButton", "Untagged", typeof(BuySeaMannajs));
        Script<BuySeaMannajs>(player.BuyMannaButton).Txt = Prefab("Txt", "Untagged", typeof(TextMesh), typeof(txtMsgjs));
        Script<BuySeaMannajs>(player.BuyMannaButton).Sparks = sparkle;

        // Customer and destination share the player's speech and sparkle prefabs, so all three
        // refer to the same objects.
        player.Customer = Prefab("Customer", "customer", typeof(Customerjs));
        player.Customer.collider.enabled = false;
        Customerjs customer = Script<Customerjs>(player.Customer);
        customer.SpeechText = speech;
        customer.DestroySparkle = sparkle;

        player.CustomerDest = Prefab("CustomerDest", "custdest", typeof(CustomerDestjs));
        // The two progress-bar objects are children of the destination prefab. Host.CopyTree
        // therefore clones them with each destination, and Host.Remove destroys them along with
        // it.
        foreach (string bar in new[] { "PrgBarFG", "PrgBarBg" })
            Host.Prefab(bar).transform.parent = player.CustomerDest.transform;
        CustomerDestjs dest = Script<CustomerDestjs>(player.CustomerDest);
        dest.SpeechText = speech;
        dest.DestroySparkle = sparkle;
        dest.Tracker = Prefab("Tracker", "Untagged", typeof(Trackerjs));
        Script<Trackerjs>(dest.Tracker).BoosterTrail = trail;
        return player;
    }
}
