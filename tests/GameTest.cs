using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a first install would: fresh preferences and data in a temporary folder, then the
// game's own splash grants the trial and loads GameMenu.
public abstract class GameTest : IDisposable
{
    protected readonly string Folder = Directory.CreateTempSubdirectory("cabby").FullName;

    protected GameTest()
    {
        Host.Reset(Path.Combine(Folder, "user"), Path.Combine(Folder, "data"));
        Assert.Equal("GameMenu", Splash());
    }

    public void Dispose() => Directory.Delete(Folder, true);

    protected static string Splash()
    {
        new GameObject("GameSplash", typeof(GameSplashjs));
        Host.Run(10, 0.1f);
        return Application.loadedLevelName;
    }

    // An object with its scripts (and a TextMesh), in the scene.
    protected static GameObject Make(string name, params Type[] scripts) => new GameObject(name, scripts);

    protected static T Script<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

    protected static string Text(string name) => Script<TextMesh>(name).text;

    protected static GameObject Button(string command, string level = "")
    {
        GameObject b = Make("btn" + command, typeof(Buttonjs));
        var script = (Buttonjs)b.GetComponent(typeof(Buttonjs));
        script.CmdName = command;
        script.BtnName = command;
        script.LevelName = level;
        script.Txt = Host.Prefab("Txt", typeof(TextMesh));
        return b;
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
}
