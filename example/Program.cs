/*
 * Runs the game without an engine: each Host.Frame call advances game time by one step, and
 * between calls the code fakes input and engine messages. The splash runs until Host.Frame returns
 * false, and only a switch to GameMenu goes on to clicking both menu buttons in order and starting
 * the built Level scene. Each step then steers the held mouse toward the nearest target and prints
 * each rise in the GS counters.
 */
using System;
using UnityEngine;

// Plays the first level in the Unity stand-in, doing the engine's part: the splash behind the trial
// check, a new game from the menu, then the Level scene driven toward each customer and destination.
public static class Program
{
    /// <summary>
    /// Seconds of game time per step, so the 300-second loop below runs about 6000 steps.
    /// </summary>
    const float Frame = 0.05f;

    public static int Main()
    {
        new GameObject("GameSplash", typeof(GameSplashjs));
        while (Host.Frame(Frame)) { }
        Console.WriteLine("Splash loaded " + Application.loadedLevelName);
        if (Application.loadedLevelName != "GameMenu") return 0;

        GameObject easy = LevelScene.Button("easy1");
        GameObject freeplay = LevelScene.Button("freeplay", "Level");
        Host.Frame(Frame);
        easy.SendMessage("OnMouseDown");
        freeplay.SendMessage("OnMouseDown");
        Host.Frame(Frame);
        Console.WriteLine($"Menu loaded {Application.loadedLevelName}: level {GS.CurrentLevel}, ferry {GS.TargetCustomers} customers, money {GS.PlayerMoney}");

        Playerjs player = LevelScene.Build();
        Host.Frame(Frame);
        GameObject.Find("btnPlay").SendMessage("OnMouseDown");
        Input.Hold(0);
        int picked = 0, ferried = 0;
        for (float t = 0; t < 300; t += Frame)
        {
            // Heads for a destination while any seat is taken and for a customer otherwise;
            // Nearest gives null when nothing carries that tag.
            GameObject target = Nearest(player.SeatsOccupied > 0 ? "custdest" : "customer", player.transform.position);
            if (target != null)
            {
                Input.mousePosition = new Vector3(target.transform.position.x, target.transform.position.z, 0);
                Vector3 gap = target.transform.position - player.transform.position;
                // The distance ignores height, and a target whose collider is disabled gets no
                // trigger.
                if (new Vector3(gap.x, 0, gap.z).magnitude < 1.5f && target.collider.enabled)
                    player.gameObject.SendMessage("OnTriggerEnter", target.collider);
            }
            if (!Host.Frame(Frame))
            {
                Console.WriteLine("The level loaded " + Application.loadedLevelName);
                return 0;
            }
            // At most one line per frame, so two pickups in the same frame print only once.
            if (GS.CustomersPicked > picked)
                Console.WriteLine($"{t,6:F1}s picked up customer {++picked}: money {GS.PlayerMoney}, score {GS.PlayerScore}");
            if (GS.CustomersFerried > ferried)
                Console.WriteLine($"{t,6:F1}s delivered customer {++ferried}: money {GS.PlayerMoney}, score {GS.PlayerScore}");
        }
        Console.WriteLine("300 seconds of game time passed without the level ending.");
        return 0;
    }

    static GameObject Nearest(string tag, Vector3 from)
    {
        GameObject best = null;
        foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag))
            if (best == null || Vector3.Distance(g.transform.position, from) < Vector3.Distance(best.transform.position, from))
                best = g;
        return best;
    }
}
