/*
 * Checks the scenery and sound scripts. Each test builds the objects a script looks up by name,
 * runs frames, and reads back materials, textures, colours, light settings, positions and played
 * clips.
 */
using UnityEngine;
using Xunit;
using static LevelScene;

public class SceneryTests : GameTest
{
    [Fact]
    public void WaterStepsItsTypeAndSetsMaterialColoursLightsAndTopScene()
    {
        // The water script runs after the Level scene has been loaded.
        Application.LoadLevel("Level");
        Host.Frame();
        GameObject player = Make("PlayerLight", typeof(Light)), light = Make("WaterLight", typeof(Light)), top = Make("TopScene");
        Water water = Script<Water>(Make("Water", typeof(Water)));
        (water.Material1, water.Material2) = (new Material(), new Material());
        (GS.WaterType, GS.GamePaused) = (1, 0);
        // With WaterType 1, one frame steps it to 2 and applies Material2 in white. It also sets
        // the player and water light colours, a dark grey ambient light, black water textures and
        // the third top scene.
        Host.Frame();
        Assert.Equal(2, GS.WaterType);
        Assert.Same(water.Material2, water.renderer.material);
        Assert.Equal(new Color(1, 1, 1, 1), water.renderer.material.color);
        Assert.Equal((new Color(1, 0.980f, 0.05f, 1), new Color(1, 0.5f, 0, 1)), (Script<Light>(player).color, Script<Light>(light).color));
        Assert.Equal(new Color(0.1f, 0.1f, 0.1f, 1), RenderSettings.ambientLight);
        Assert.Equal(("Water/Black/water_001", "Tops/scene3"), (water.renderer.material.mainTexture.name, top.renderer.material.mainTexture.name));
        // After 0.1 s the water texture has moved on from frame 001 to 002.
        Host.Run(0.1f);
        Assert.Equal("Water/Black/water_002", water.renderer.material.mainTexture.name);
    }

    [Fact]
    public void WavesAndLightsAnimate()
    {
        GS.GamePaused = 0;
        GameObject water2 = Make("Water2", typeof(Water2js)), menuWater = Make("MenuWater", typeof(MenuWaterjs)), wave = Make("Wave", typeof(WaveLightjs));
        Make("Player").transform.position = new Vector3(4, 0, -6);
        GameObject light = Make("Light", typeof(Light), typeof(Lightjs));
        // Three 0.1 s steps put the menu water on frame 003. Water2's alpha moves back and forth
        // between 0.1 and 0.5 over 3 s, and the wave has reached x 1.
        Host.Run(0.3f, 0.1f);
        Assert.Equal("Water/Blue/water_003", menuWater.renderer.material.mainTexture.name);
        Assert.Equal(Mathf.Lerp(0.1f, 0.5f, Mathf.PingPong(Time.time, 3) / 3), water2.renderer.material.color.a, 3);
        Assert.Equal(1, wave.transform.position.x, 3);
        Assert.Equal((4f, -6f), (light.transform.position.x, light.transform.position.z));
        // The light follows the Player's x and z, and its intensity swings between 7 and 8.
        Assert.Equal(7 + Mathf.PingPong(Time.time, 1), Script<Light>(light).intensity, 3);
    }

    [Fact]
    public void MusicTakesALoopPerThreeLevelsAndTheSoundPlayerPlaysEachClip()
    {
        MusicPlayerjs music = null;
        // CurrentLevel is set before each player's first frame. Levels 1 and 3 expect loop 1, 4
        // expects loop 2, 7 expects loop 3, and 10 wraps back to loop 1.
        foreach (int level in new[] { 1, 3, 4, 7, 10 })
        {
            GS.CurrentLevel = level;
            music = Script<MusicPlayerjs>(Make("Music" + level, typeof(MusicPlayerjs)));
            (music.sndLoop1, music.sndLoop2, music.sndLoop3) = (new AudioClip("1"), new AudioClip("2"), new AudioClip("3"));
            Host.Frame();
        }
        Assert.Equal(new[] { "1", "1", "2", "3", "1" }, System.Array.ConvertAll(new[] { 1, 3, 4, 7, 10 },
            level => GameObject.Find("Music" + level).audio.clip.name));
        Assert.True(music.audio.isPlaying);

        // Every clip gets its own name, so the played list shows each Play method playing its own
        // clip once, in call order.
        SoundPlayerjs sound = Script<SoundPlayerjs>(Make("SoundPlayer", typeof(SoundPlayerjs)));
        (sound.sndCoin0, sound.sndCoin1, sound.sndCoin2, sound.sndCoin3, sound.sndPowerup, sound.sndExplosion) =
            (new AudioClip("c0"), new AudioClip("c1"), new AudioClip("c2"), new AudioClip("c3"), new AudioClip("p"), new AudioClip("x"));
        sound.PlayCoin0(); sound.PlayCoin1(); sound.PlayCoin2(); sound.PlayCoin3(); sound.PlayPowerup(); sound.PlayExplosion();
        Assert.Equal(new[] { "c0", "c1", "c2", "c3", "p", "x" }, sound.audio.played.ConvertAll(c => c.name));
    }
}
