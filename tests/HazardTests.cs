/*
 * Checks how a built Level places, moves and resolves hazards. It covers static walls and traps
 * kept away from buildings, timed waves of bombs, tracking bombs, dynamic walls and enemies,
 * missile hits, and what each collision costs the player. Each test starts a level through
 * StartLevel, instantiates EnemyCreatorjs prefabs with Spawn, and runs Host frames so scripts and
 * coroutines act. Collisions are sent as OnTriggerEnter calls.
 */
using UnityEngine;
using Xunit;
using static LevelScene;

public class HazardTests : GameTest
{
    [Fact]
    public void ALevelsHazardsComeFromItsRowAndItsWavesOnTheirTimers()
    {
        // On hard1, level 44 places one of each static wall and trap at start. No bombs or dynamic
        // walls exist yet.
        StartLevel("hard1", level: 44);
        Assert.Equal((1, 1, 1, 1), (Count("staticwall"), Count("pstaticwall"), Count("statictrap1"), Count("pstatictrap1")));
        Assert.Equal((0, 0, 0), (Count("bomb"), Count("trackbomb"), Count("dynamicwall")));
        // Every static hazard must be at least 4 units from every building on x or on z.
        foreach (string tag in new[] { "staticwall", "pstaticwall", "statictrap1", "pstatictrap1" })
            foreach (GameObject building in GameObject.FindGameObjectsWithTag("building"))
            {
                Vector3 gap = GameObject.FindGameObjectsWithTag(tag)[0].transform.position - building.transform.position;
                Assert.True(Mathf.Abs(gap.x) >= 4 || Mathf.Abs(gap.z) >= 4);
            }
        EnemyCreatorjs creator = Script<EnemyCreatorjs>(GameObject.Find("EnemyCreator"));
        Vector3 first = GameObject.Find("Building1").transform.position;
        // IsNear gives 1 at an offset of (1, 1) from Building1, within 4 on both axes. It gives 0
        // at z 30.
        Assert.Equal((1, 0), (creator.IsNear(first.x + 1, first.z + 1, "building", 4, 4), creator.IsNear(first.x, 30, "building", 4, 4)));
        // After 5.5 s the waves have made exactly the numbers configured: 2 bombs, 1 tracking bomb
        // and 1 dynamic wall.
        Host.Run(5.5f);
        Assert.Equal((GS.BombNumber, GS.TrackBombNumber, GS.DynamicWallsNumber), (Count("bomb"), Count("trackbomb"), Count("dynamicwall")));
        Assert.Equal((2, 1, 1), (GS.BombNumber, GS.TrackBombNumber, GS.DynamicWallsNumber));
    }

    [Fact]
    public void EnemiesComeOnTheirTimerMoveAndFire()
    {
        StartLevel("hard1", level: 13);
        // On level 13, the enemies made in the first 1.1 s include an Enemy2js, and EnemiesCreated
        // matches the count.
        Host.Run(1.1f);
        Assert.Contains(GameObject.FindGameObjectsWithTag("enemy"), g => g.GetComponent(typeof(Enemy2js)) != null);
        Assert.Equal(Count("enemy"), GS.EnemiesCreated);
        EnemyCreatorjs creator = Script<EnemyCreatorjs>(GameObject.Find("EnemyCreator"));
        GameObject enemy = Spawn(creator.Enemy1, Vector3.zero), enemy4 = Spawn(creator.Enemy4, Vector3.zero);
        Host.Run(0.15f);
        float size = enemy.transform.localScale.x;
        // Enemy4 shows its own texture once started.
        Assert.Equal("Enemies/Enemies/enemy42", enemy4.renderer.material.mainTexture.name);
        Host.Run(2);
        // Over 2 s an Enemy1 spawned at the origin moves to an x of about -20, keeps its scale and
        // fires one missile.
        Assert.InRange(enemy.transform.position.x, -21, -19);
        Assert.Equal(size, enemy.transform.localScale.x, 3);
        Assert.Equal(1, Count("enemymissile"));
        AudioSource sounds = GameObject.Find("SoundPlayer").audio;
        int played = sounds.played.Count;
        // An enemy missile hitting a wall plays one sound through SoundPlayer.
        GameObject.FindGameObjectsWithTag("enemymissile")[0].SendMessage("OnTriggerEnter", Tagged("W", "wall").collider);
        Assert.Equal(played + 1, sounds.played.Count);
    }

    [Fact]
    public void ATrackingBombClosesOnThePlayer()
    {
        StartLevel();
        Host.Run(0.5f);
        // Placed at an offset of (8, 0, 6), which is 10 units from the player.
        GameObject bomb = Spawn(Script<EnemyCreatorjs>(GameObject.Find("EnemyCreator")).TrackBomb, player.transform.position + new Vector3(8, 0, 6));
        Host.Frame();
        // One frame after spawning, the bomb is still more than 10 degrees off the heading toward
        // the player.
        Assert.True(Mathf.Abs(Quaternion.LookRotation(player.transform.position - bomb.transform.position).eulerAngles.y - bomb.transform.eulerAngles.y) > 10);
        Host.Run(1);
        float distance = Vector3.Distance(bomb.transform.position, player.transform.position);
        Host.Run(1);
        // Between seconds 1 and 2 it closes by about 3 units, checked to one decimal.
        Assert.Equal(distance - 3, Vector3.Distance(bomb.transform.position, player.transform.position), 1);
    }

    [Fact]
    public void AMissileDestroysBombsAndEnemiesAndStopsMovingWallsAndTraps()
    {
        StartLevel("hard1");
        EnemyCreatorjs creator = Script<EnemyCreatorjs>(GameObject.Find("EnemyCreator"));
        GameObject bomb = Spawn(creator.Bomb, Vector3.zero), enemy = Spawn(creator.Enemy3, Vector3.zero);
        GameObject wall = Spawn(creator.MovingWall, Vector3.zero), trap = Spawn(creator.MovingTrap1, Vector3.zero);
        Host.Run(0.2f);
        AudioClip explosion = Script<Missilejs>(player.Missile).sndExplosion = new AudioClip("Explosion");
        foreach (GameObject target in new[] { bomb, enemy, wall, trap })
            Spawn(player.Missile, Vector3.zero).SendMessage("OnTriggerEnter", target.collider);
        Assert.Equal(4, GameObject.Find("SoundPlayer").audio.played.FindAll(clip => clip == explosion).Count);
        Vector3 wallAt = wall.transform.position, trapAt = trap.transform.position;
        Host.Run(1);
        // Bomb and enemy are destroyed. The moving wall and trap survive but stay in place with
        // stopmove set. Score is 20, only the enemy counts as a kill, and no missile is left.
        Assert.True(bomb == null && enemy == null && wall != null && trap != null);
        Assert.Equal((20, 1), (GS.PlayerScore, GS.EnemiesKilled));
        Assert.Empty(GameObject.FindGameObjectsWithTag("missile"));
        Assert.Equal((wallAt, trapAt), (wall.transform.position, trap.transform.position));
        Assert.True(Script<MovingWalljs>(wall).stopmove > 0 && Script<MovingTrap1js>(trap).stopmove > 0);
    }

    [Fact]
    public void AHitCostsRepairAndMoneyByKind()
    {
        StartLevel();
        // Each row is a tag, its repair cost and its money cost. For example, statictrap1 leaves
        // repair at 90 and money at 45, and customer2 costs nothing.
        var costs = new (string, int, int)[] { ("staticwall", 5, 0), ("pstaticwall", 10, 0), ("movingwall", 5, 0), ("pmovingwall", 10, 0),
            ("dynamicwall", 5, 0), ("statictrap1", 10, 5), ("pstatictrap1", 15, 5), ("movingtrap1", 10, 5), ("bomb", 15, 5),
            ("trackbomb", 15, 5), ("enemy", 15, 10), ("enemymissile", 15, 10), ("customer2", 0, 0) };
        foreach (var (tag, repair, money) in costs)
        {
            (GS.RepairCurrent, GS.PlayerMoney, GS.PlayerScore) = (100, 50, 0);
            GameObject hazard = Make(tag);
            hazard.tag = tag;
            Touch(hazard);
            Host.Frame();
            // Score drops by 1 only for hits that cost repair. Only bomb and enemy tags destroy
            // the touched object.
            Assert.Equal((tag, 100f - repair, 50 - money, repair > 0 ? -1 : 0), (tag, GS.RepairCurrent, GS.PlayerMoney, GS.PlayerScore));
            Assert.Equal(tag.Contains("bomb") || tag.Contains("enemy"), hazard == null);
        }
        // An enemy hit costs 10, but money 3 ends at 0, not below it.
        GS.PlayerMoney = 3;
        Make("E").tag = "enemy";
        Touch(GameObject.Find("E"));
        Assert.Equal(0, GS.PlayerMoney);
    }

    [Fact]
    public void ShieldsTurnThroughTheirPictures()
    {
        GS.GamePaused = 0;
        GameObject shield = Make("Shield", typeof(Shieldjs)), enemyShield = Make("EnemyShield", typeof(EnemyShieldjs));
        Host.Run(1.1f, 0.1f);
        // After 1.1 s both shields show their Shield2 picture.
        Assert.Equal(("Cabby/Shield2", "Cabby/Shield2"), (shield.renderer.material.mainTexture.name, enemyShield.renderer.material.mainTexture.name));
    }
}
