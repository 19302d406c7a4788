/*
 * Plays the five bonus levels and the LevelLost scene through Host frames with scripted input.
 * Bonus clicks a difficulty and loads the level. It then runs one frame so the load ends the old
 * scene, and builds the shared objects plus the level's controller. Play runs two seconds and
 * clicks btnPlay. TimeUpLoadsLevelWon checks that the level lasts to its time limit and then loads
 * LevelWon. The tests fire collisions and clicks with SendMessage and check money, counts by tag
 * and played sounds.
 */
using System;
using UnityEngine;
using Xunit;
using static LevelScene;

public class BonusTests : GameTest
{
    // The bonus level's scene, the given game's object, then play.
    static T Bonus<T>(string level, string name, string difficulty = "easy1") where T : MonoBehaviour
    {
        // The difficulty is chosen by clicking its Buttonjs, as the menu does, before the level
        // loads.
        Click(Button(difficulty));
        Application.LoadLevel(level);
        // After LoadLevel this frame ends the current scene and clears its objects. Everything
        // made after it belongs to the bonus level.
        Host.Frame();
        Common();
        T game = Script<T>(Make(name, typeof(T)));
        // Only fields that T declares are set, because a null GetField is skipped. Each one gets a
        // bare untagged prefab, so these references are not empty.
        foreach (string field in new[] { "SpeechText", "TimeOverMsg", "EnemyDecal", "BoosterTrail", "MoneyFading" })
            typeof(T).GetField(field)?.SetValue(game, Prefab(field, "Untagged"));
        return game;
    }

    static void Play()
    {
        // Two seconds at 0.05 s per frame is 40 frames before the play click.
        Host.Run(2, 0.05f);
        Click(GameObject.Find("btnPlay"));
    }

    static void TimeUpLoadsLevelWon(float seconds)
    {
        // The first Run must not end the scene. For example, TimeUpLoadsLevelWon(50) needs 48.5 s
        // more in the level. The second Run must then return false within 8 s, once Frame sees the
        // load.
        Assert.True(Host.Run(seconds - 1.5f, 0.1f));
        Assert.False(Host.Run(8, 0.1f));
        Assert.Equal("LevelWon", Application.loadedLevelName);
    }

    [Fact]
    public void ALostLevelTakesATryAndReplayRestartsItUntilNoTriesAreLeft()
    {
        Click(Button("easy1"));
        (GS.CustomersFerried, GS.PlayerMoney, GS.PlayerScore, GS.FuelCurrent) = (1, 4, 30, 9);
        Make("LostMsg", typeof(TextMesh), typeof(LevelLostMsgjs));
        Host.Frame();
        string nl = Environment.NewLine;
        Assert.Equal("Target customers to ferry : 2" + nl + "You ferried only : 1" + nl + nl + "You lost the level !" + nl + "You have 2 tries left !", Text("LostMsg"));
        Click(Button("replay"));
        // Replay is expected to load Level with money 10 and score 20, whatever the earlier 4 and
        // 30 were. Fuel goes back to FuelMax and the ferried count to 0.
        Assert.Equal(("Level", 10, 20, GS.FuelMax, 0), (Application.loadedLevelName, GS.PlayerMoney, GS.PlayerScore, GS.FuelCurrent, GS.CustomersFerried));

        // With no tries left, replay stays on LevelLost and only shows the quit text. SkipLeveljs
        // still moves on to LevelWon.
        GS.Tries = 0;
        Application.LoadLevel("LevelLost");
        Host.Frame();
        Click(Button("replay"));
        Assert.Equal("No more tries !" + nl + "You lost the game. Quit !", Text("Txt"));
        Assert.Equal("LevelLost", Application.loadedLevelName);
        Click(Make("Skip", typeof(SkipLeveljs)));
        Assert.Equal("LevelWon", Application.loadedLevelName);
    }

    [Fact]
    public void ShootTheBombs()
    {
        PlayerForShootLeveljs player = Bonus<PlayerForShootLeveljs>("BonusLevel1", "Player");
        (player.Bomb, player.TrackBomb) = (Prefab("Bomb", "bomb", typeof(Bomb1js)), Prefab("TrackBomb", "trackbomb", typeof(TrackBomb1js)));
        player.Missile = Prefab("MissileB", "missile", typeof(MissileBjs));
        Script<MissileBjs>(player.Missile).Explosion = Prefab("Explosion", "Untagged");
        AudioClip explosion = Script<MissileBjs>(player.Missile).sndExplosion = new AudioClip("Explosion");
        Play();
        // Ten seconds of play lets the level spawn bombs before any shooting.
        Host.Run(10, 0.1f);
        Assert.True(Count("bomb") + Count("trackbomb") > 0);

        int money = GS.PlayerMoney;
        // Each shot fires a missile and makes it hit a new bomb-tagged object. BonusBombShoot
        // counts up and wraps at 5, and only the fifth hit pays. Shots 1 to 4 leave the count at 1
        // to 4 with money unchanged. Shot 5 gives 0 and money + 1.
        for (int shot = 1; shot <= 5; shot++)
        {
            Input.Press(1);
            Host.Frame();
            // Element 0 is a missile in the scene. Its OnTriggerEnter receives the bomb's collider
            // directly, with no physics involved.
            GameObject.FindGameObjectsWithTag("missile")[0].SendMessage("OnTriggerEnter", Tagged("B", "bomb").collider);
            Host.Frame();
            Assert.Equal((shot % 5, shot == 5 ? money + 1 : money), (GS.BonusBombShoot, GS.PlayerMoney));
        }
        // Each of the five hits plays the missile's explosion clip through SoundPlayer.
        Assert.Equal(5, GameObject.Find("SoundPlayer").audio.played.FindAll(clip => clip == explosion).Count);
        GS.BonusBombShoot = 1;
        // The player touching a tracking bomb with the count at 1 sets PlayerStumble to 4 and
        // clears the count.
        player.gameObject.SendMessage("OnTriggerEnter", Tagged("T", "trackbomb").collider);
        Assert.Equal((4, 0), (player.PlayerStumble, GS.BonusBombShoot));
        // Holding input 0 for half a second after the hit plays NoStart exactly once.
        Input.Hold(0);
        Host.Run(0.5f, 0.1f);
        Input.Hold(0, false);
        Assert.Single(GameObject.Find("NoStart").audio.played);
        // About 10 s of the 60 s level ran after the play click.
        TimeUpLoadsLevelWon(60 - 10);
    }

    [Fact]
    public void StarFishStarsPayOnTouch()
    {
        PlayerForStarFishjs player = Bonus<PlayerForStarFishjs>("BonusLevel2", "Player");
        (player.Bomb, player.TrackBomb, player.Star) = (Prefab("Bomb", "bomb"), Prefab("TrackBomb", "trackbomb"), Prefab("Star", "star", typeof(Starjs)));
        GameObject bubble = Make("Bubble", typeof(StrayBubblejs));
        Play();
        // Just over one second after play, at least one star has appeared.
        Host.Run(1.05f, 0.05f);
        GameObject star = GameObject.FindGameObjectsWithTag("star")[0];
        int money = GS.PlayerMoney;
        // Touching a star destroys it within a frame, pays 1 and shows a MoneyFading object.
        player.gameObject.SendMessage("OnTriggerEnter", star.collider);
        Host.Frame();
        Assert.True(star == null);
        Assert.Equal(money + 1, GS.PlayerMoney);
        Assert.NotNull(GameObject.Find("MoneyFading"));
        // The stray bubble starts inside x from -30 to 28 and z from -20 to 4.6.
        Assert.InRange(bubble.transform.position.x, -30, 28);
        Assert.InRange(bubble.transform.position.z, -20, 4.6f);
        int moves = 0;
        for (int frame = 0; frame < 10; frame++)
        {
            Vector3 was = bubble.transform.position;
            Host.Frame();
            moves += was.Equals(bubble.transform.position) ? 0 : 1;
        }
        Assert.True(moves > 0);
        int stars = 0;
        // Over 100 frames of 0.05 s, the star count never goes above 2 and reaches 2 at some
        // point.
        for (int frame = 0; frame < 100; frame++)
        {
            Host.Frame(0.05f);
            stars = Math.Max(stars, Count("star"));
        }
        Assert.Equal(2, stars);
        player.gameObject.SendMessage("OnTriggerEnter", Tagged("B", "bomb").collider);
        Host.Run(0.5f, 0.05f);
        Assert.Single(GameObject.Find("NoStart").audio.played);
        // The level lasts 30 s, and about 6.5 s of it ran after play.
        TimeUpLoadsLevelWon(30 - 1 - 5.5f);
    }

    static GameObject[] Tiles() => GameObject.FindGameObjectsWithTag("tile");

    [Fact]
    public void OddTileFindTheOddPairBeforeTheCountdown()
    {
        TileControllerjs game = Bonus<TileControllerjs>("BonusLevel3", "TileController");
        Make("Timer", typeof(TextMesh));
        game.Tile = Prefab("Tile", "tile", typeof(Tilejs));
        Script<Tilejs>(game.Tile).SpeechText = Prefab("SpeechText", "Untagged");
        (game.SndWin, game.SndLose) = (new AudioClip("win"), new AudioClip("lose"));
        Play();
        Host.Run(1, 0.05f);
        GameObject[] tiles = Tiles();
        // 32 tiles are dealt. Exactly two have isodd 1, and their textures differ from each other.
        Assert.Equal(32, tiles.Length);
        GameObject[] odd = Array.FindAll(tiles, t => Script<Tilejs>(t).isodd == 1);
        Assert.Equal(2, odd.Length);
        Assert.NotEqual(odd[0].renderer.material.mainTexture.name, odd[1].renderer.material.mainTexture.name);
        // The countdown starts at CurrentLevel + 6.
        Assert.Equal((GS.CurrentLevel + 6).ToString(), Text("Timer"));

        int money = GS.PlayerMoney;
        // Clicking an odd tile pays 1, plays SndWin and destroys that tile, yet 32 tiles are still
        // on the board a second later.
        odd[0].SendMessage("OnMouseDown");
        Host.Run(1, 0.05f);
        Assert.Equal((money + 1, "win"), (GS.PlayerMoney, game.audio.played.FindLast(c => c != null).name));
        Assert.True(odd[0] == null);
        Assert.Equal(32, Tiles().Length);
        // A wrong click plays SndLose at once with no frame run, and pays nothing.
        Array.Find(Tiles(), t => Script<Tilejs>(t).isodd == 0).SendMessage("OnMouseDown");
        Assert.Equal((money + 1, "lose"), (GS.PlayerMoney, game.audio.played.FindLast(c => c != null).name));

        Host.Run(1, 0.05f);
        GameObject first = Tiles()[0];
        // Once CurrentLevel + 7 s pass without a find, the tiles on the board are replaced.
        Host.Run(GS.CurrentLevel + 7, 0.05f);
        Assert.True(first == null);
        GameObject second = Tiles()[0];
        // Pausing with Escape and resuming with btnPlay also replaces the tiles.
        Escape();
        Click(GameObject.Find("btnPlay"));
        Assert.True(second == null);
        // The level lasts 90 s, and about 3 + CurrentLevel + 7 s of it has run.
        TimeUpLoadsLevelWon(90 - 3 - GS.CurrentLevel - 7);
    }

    [Fact]
    public void MemoryMatchingPairsPayAndVanish()
    {
        MemoryControllerjs game = Bonus<MemoryControllerjs>("BonusLevel4", "MemController");
        game.Tile = Prefab("MemTile", "memtile", typeof(MemTilejs));
        Script<MemTilejs>(game.Tile).SpeechText = Prefab("SpeechText", "Untagged");
        Play();
        int playset = PlayerPrefs.GetInt("playset");
        Host.Run(2, 0.1f);
        GameObject[] tiles = GameObject.FindGameObjectsWithTag("memtile");
        // 30 memory tiles are dealt, and each id appears on exactly two of them, which makes 15
        // pairs.
        Assert.Equal(30, tiles.Length);
        int[] ids = Array.ConvertAll(tiles, t => Script<MemTilejs>(t).id);
        Assert.All(ids, id => Assert.Equal(2, Array.FindAll(ids, other => other == id).Length));

        // a is the first tile, b is a tile that does not match it, and match is a's pair.
        GameObject a = tiles[0], b = Array.Find(tiles, t => t != a && Script<MemTilejs>(t).id != ids[0]);
        GameObject match = Array.Find(tiles, t => t != a && Script<MemTilejs>(t).id == ids[0]);
        int money = GS.PlayerMoney;
        a.SendMessage("OnMouseDown");
        // A clicked tile shows CustomerRnd/Fish plus its id.
        Assert.Equal("CustomerRnd/Fish" + ids[0], a.renderer.material.mainTexture.name);
        b.SendMessage("OnMouseDown");
        Host.Run(0.7f, 0.1f);
        // Within 0.7 s a mismatched pair turns back to Fish0, and nothing is paid.
        Assert.Equal(("CustomerRnd/Fish0", "CustomerRnd/Fish0", money), (a.renderer.material.mainTexture.name, b.renderer.material.mainTexture.name, GS.PlayerMoney));
        // Clicking the same tile twice pays nothing and removes no tile.
        a.SendMessage("OnMouseDown");
        a.SendMessage("OnMouseDown");
        Host.Run(0.7f, 0.1f);
        Assert.Equal((money, 30), (GS.PlayerMoney, Count("memtile")));
        // Completing a's pair destroys both tiles and pays 1, leaving 28.
        match.SendMessage("OnMouseDown");
        Host.Run(0.7f, 0.1f);
        Assert.True(a == null && match == null);
        Assert.Equal((money + 1, 28), (GS.PlayerMoney, Count("memtile")));
        TimeUpLoadsLevelWon(GS.TimeMax - 3.4f);
        // The playset preference is expected to grow by between TimeMax and TimeMax + 2 over the
        // level.
        Assert.InRange(PlayerPrefs.GetInt("playset") - playset, GS.TimeMax, GS.TimeMax + 2);
    }

    [Fact]
    public void ShadowArrowsMoveItAndTheMatchingCustomerPays()
    {
        Shadowjs shadow = Bonus<Shadowjs>("BonusLevel5", "Shadow");
        shadow.Customer = Prefab("Customer", "customer", typeof(CustomerForShadowjs));
        Make("Hint");
        Play();
        Host.Run(1.5f, 0.1f);
        Input.Hold(KeyCode.UpArrow);
        Host.Run(0.5f, 0.1f);
        Input.Hold(KeyCode.UpArrow, false);
        // Holding UpArrow for half a second moves the shadow from z -5.5 to 2, which is 7.5 units.
        Assert.Equal(-5.5f + 7.5f, shadow.transform.position.z, 3);
        GameObject customer = GameObject.FindGameObjectsWithTag("customer")[0];
        // Customers appear with x between 7 and 26.
        Assert.InRange(customer.transform.position.x, 27 - 20, 27 - 1);

        int money = GS.PlayerMoney;
        // A customer whose typeid differs from the shadow's pays nothing. Within 1.2 s the shadow
        // is back at z -5.5.
        Script<CustomerForShadowjs>(customer).typeid = shadow.typeid + 1;
        shadow.gameObject.SendMessage("OnTriggerEnter", customer.collider);
        Host.Run(1.2f, 0.1f);
        Assert.Equal((money, -5.5f), (GS.PlayerMoney, shadow.transform.position.z));
        customer = GameObject.FindGameObjectsWithTag("customer")[0];
        // With matching typeids, the touch destroys the customer within a frame and pays 1.
        Script<CustomerForShadowjs>(customer).typeid = shadow.typeid;
        shadow.gameObject.SendMessage("OnTriggerEnter", customer.collider);
        Host.Frame();
        Assert.True(customer == null);
        Assert.Equal(money + 1, GS.PlayerMoney);
        TimeUpLoadsLevelWon(60 - 3.4f);
    }
}
