using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a first install would: fresh preferences and data in a temporary folder, then the
// game's own splash grants the trial and loads GameMenu.
public abstract class GameTest : System.IDisposable
{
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
        Host.Run(10, 0.1f);
        return Application.loadedLevelName;
    }

    protected static string Text(string name) => LevelScene.Script<TextMesh>(GameObject.Find(name)).text;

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
}
