// The start: does the engine's part for one level and prints what a player would see.
// Arguments: the road that the player's car enters the intersection from (default ZNeg), then
// the level (default City).
using System;
using K_PathFinder.EdgesNameSpace;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Both arguments are optional; the level goes into the static GameManager.IsTutorialOrCity
        // before any scene is built, so the camera section further down already sees it.
        string road = args.Length > 0 ? args[0] : "ZNeg";
        GameManager.IsTutorialOrCity = args.Length > 1 ? args[1] : "City";

        Console.WriteLine("== Intersection ==");
        // The cycle is printed before and after the player enters, so the two listings show what
        // entering from that road changes.
        var signals = Scene.Intersection(out var lamps);
        PrintCycle(signals, lamps);
        signals.PlayerEnteredFrom(road);
        Console.WriteLine("Player entered from " + road + ":\n" + Scene.Colliders(signals));
        PrintCycle(signals, lamps);

        Console.WriteLine("\n== Daily reward ==");
        var reward = Scene.DailyReward();
        // Three seconds are 150 frames of 0.02 s; the first frame calls Start on the new
        // components, and every frame calls their Update.
        FrameLoop.Run(3);
        foreach (var shown in new[] { reward.HeadingTextObj, reward.TimeTextObj, reward.CollectCoinsObj })
            Console.WriteLine(shown.name + (shown.activeSelf ? " (shows): " : " (hidden): ") + shown.GetComponent<Text>().text);
        reward.CollectDailyReward();
        var mUIManager = (MainUIManager)UnityEngine.Object.FindObjectOfType(typeof(MainUIManager));
        Console.WriteLine("Collect pressed. Clip played: " + (reward.AwardedOrNotSfx.hasPlayed ? reward.AwardedOrNotSfx.clip.name : "none")
            + "; rewarded text: " + reward.CoinsRewardedText.text + "; total coins text: " + mUIManager.TotalCoinsText.text);
        // Two seconds, 100 frames, is when the tests see the panel of a successful collect hidden
        // again.
        FrameLoop.Run(2);
        Console.WriteLine("Two seconds later the reward panel " + (reward.CoinsRewardedPanel.activeSelf ? "shows" : "is hidden"));

        Console.WriteLine("\n== Camera (" + GameManager.IsTutorialOrCity + ") ==");
        var camera = Scene.Camera(new Vector3(-1, -3, 3));
        Console.WriteLine(UnityEngine.Object.FindObjectOfType(typeof(FollowPlayer)) == null ? "The camera was removed"
            : "Camera at " + camera.transform.position + ", facing " + camera.transform.forward);

        Console.WriteLine("\n== Path ==");
        // Scene.Node prints its name, so this line reads Edge from A to B.
        var edge = new EdgeSimple(new Scene.Node { name = "A" }, new Scene.Node { name = "B" });
        Console.WriteLine("Edge from " + edge.a + " to " + edge.b);
    }

    static void PrintCycle(CSignalController signals, Material[] lamps)
    {
        // Each line is the time, right-aligned in six characters with two decimals, then every
        // road's state and lamp letters.
        foreach (var (time, state) in Scene.RunCycle(signals, lamps))
            Console.WriteLine($"{time,6:0.00} s  {state}");
    }
}
