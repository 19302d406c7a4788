/*
 * Base class for the xUnit game tests. Each test gets its own temporary folder, resets Host to it
 * and runs the game's splash until GameMenu loads. Parallel test runs are turned off because Host
 * keeps its scene, coroutines and clock in static fields. The helpers act as a player would:
 * clicks, key presses, typed text, and touches sent as the player's OnTriggerEnter. StartLevel
 * goes through the difficulty and mode buttons into a Level built by LevelScene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a first install would: fresh preferences and data in a temporary folder, then the
// game's own splash grants the trial and loads GameMenu.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Each instance gets a new folder, and Dispose deletes it with all its contents.
    /// </summary>
    protected readonly string Folder = Directory.CreateTempSubdirectory("cabby").FullName;

    protected GameTest()
    {
        Restart();
        Assert.Equal("GameMenu", Splash());
    }

    public void Dispose() => Directory.Delete(Folder, true);

    // As when the game is started again: an empty scene, the preferences read anew.
    protected void Restart() => Host.Reset(Path.Combine(Folder, "user"), Path.Combine(Folder, "data"));

    protected static string Splash()
    {
        new GameObject("GameSplash", typeof(GameSplashjs));
        // Up to 100 frames of 0.1 s. Run stops early once the splash's load ends the scene.
        Host.Run(10, 0.1f);
        return Application.loadedLevelName;
    }

    protected static GameObject Tagged(string name, string tag)
    {
        GameObject g = LevelScene.Make(name);
        g.tag = tag;
        return g;
    }

    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>
    /// Instantiate goes through Host.Copy, so the copy is in the scene and its references to its
    /// own parts point at the copies.
    /// </summary>
    protected static GameObject Spawn(GameObject prefab, Vector3 at) => (GameObject)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);

    protected static string Text(string name) => LevelScene.Script<TextMesh>(GameObject.Find(name)).text;

    protected static void Type(string text)
    {
        Input.inputString = text;
        Host.Frame();
    }

    protected static void Escape()
    {
        Input.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, GS.GamePaused);
    }

    protected static void Click(GameObject g)
    {
        g.SendMessage("OnMouseDown");
        Host.Frame();
    }

    // Spends the trial through the game's own bookkeeping.
    protected static void SpendTrial()
    {
        GS.DemoTime = GS.GetRemTime();
        GS.UpdateDemoTime();
    }

    protected Playerjs player;

    /// <summary>
    /// Level number and target are set between the difficulty and mode clicks. The mode click's
    /// frame ends the old scene, Build fills the new Level, and one more frame runs Start before
    /// the play click.
    /// </summary>
    protected void StartLevel(string difficulty = "easy1", string mode = "freeplay", int level = 1)
    {
        Click(LevelScene.Button(difficulty));
        GS.CurrentLevel = level;
        GS.SetLevelTarget();
        Click(LevelScene.Button(mode, "Level"));
        player = LevelScene.Build();
        Host.Frame();
        Click(GameObject.Find("btnPlay"));
    }

    /// <summary>
    /// Only the player's OnTriggerEnter is called, with g's collider. No physics is involved.
    /// </summary>
    protected void Touch(GameObject g) => player.gameObject.SendMessage("OnTriggerEnter", g.collider);

    protected GameObject PickUp()
    {
        Touch(GameObject.FindGameObjectsWithTag("customer")[0]);
        Host.Frame();
        return GameObject.FindGameObjectsWithTag("custdest")[0];
    }

    /// <summary>
    /// Texture names of the SpeechText objects that are in the scene and untagged.
    /// </summary>
    protected static string[] Speech() => Array.ConvertAll(Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "SpeechText"),
        g => g.renderer.material.mainTexture.name);
}
