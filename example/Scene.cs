using System.Collections.Generic;
using System.Linq;
using K_PathFinder.NodesNameSpace;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the level's scene would hold, since scenes are not written here.
/// </summary>
public static class Scene
{
    public static readonly string[] Roads = { "ZNeg", "ZPlus", "XPlus", "XNeg" };

    // The lamps come in ControlSignalColor's order: per road, red, yellow and green.
    public static CSignalController Intersection(out Material[] lamps)
    {
        var signals = new GameObject("Intersection").AddComponent<CSignalController>();
        lamps = Enumerable.Range(0, 12).Select(i => new Material()).ToArray();
        signals.ZNegRm = lamps[0]; signals.ZNegYm = lamps[1]; signals.ZNegGm = lamps[2];
        signals.ZPlusRm = lamps[3]; signals.ZPlusYm = lamps[4]; signals.ZPlusGm = lamps[5];
        signals.XPlusRm = lamps[6]; signals.XPlusYm = lamps[7]; signals.XPlusGm = lamps[8];
        signals.XNegRm = lamps[9]; signals.XNegYm = lamps[10]; signals.XNegGm = lamps[11];
        signals.B = Holding<LookFor>("B").gameObject;
        signals.F = Holding<LookFor>("F").gameObject;
        signals.R = Holding<LookFor>("R").gameObject;
        signals.L = Holding<LookFor>("L").gameObject;
        return signals;
    }

    /// <summary>
    /// Runs frames until X negative, the last road, leaves green, and gives the time of each frame
    /// that changed a signal state or a lamp.
    /// </summary>
    public static List<(double time, string signals)> RunCycle(CSignalController signals, Material[] lamps)
    {
        var changes = new List<(double, string)>();
        string last = Signals(signals, lamps);
        bool wasGreen;
        do
        {
            wasGreen = signals.XNegSignalState == "Green";
            FrameLoop.Run(FrameLoop.FrameSeconds);
            string now = Signals(signals, lamps);
            if (now != last)
                changes.Add((FrameLoop.Seconds, now));
            last = now;
        } while (!wasGreen || signals.XNegSignalState == "Green");
        return changes;
    }

    // Each road's state, then its lamps as R, Y and G, or - for a lamp that is off.
    public static string Signals(CSignalController signals, Material[] lamps)
    {
        string[] states = { signals.ZNegSignalState, signals.ZPlusSignalState, signals.XPlusSignalState, signals.XNegSignalState };
        return string.Join("  ", Roads.Select((road, i) => road + " " + states[i] + " "
            + string.Concat(lamps.Skip(3 * i).Take(3).Select(lamp => lamp.color == Color.red ? 'R'
                : lamp.color == Color.yellow ? 'Y' : lamp.color == Color.green ? 'G' : '-'))));
    }

    public static string Colliders(CSignalController signals) =>
        string.Join("\n", new[] { signals.B, signals.F, signals.R, signals.L }.Select(c => c.name
            + (c.activeSelf ? " on, " : " off, ") + c.GetComponent<LookFor>().LookForRule + ", " + c.GetComponent<LookFor>().SignalStateOf));

    public static DailyRewardHandler DailyReward()
    {
        var reward = new GameObject("DailyReward").AddComponent<DailyRewardHandler>();
        reward.HeadingTextObj = Holding<Text>("HeadingText").gameObject;
        reward.TimeText = Holding<Text>("TimeText");
        reward.TimeTextObj = reward.TimeText.gameObject;
        reward.CollectCoinsObj = Holding<Text>("CollectCoins").gameObject;
        reward.CoinsRewardedPanel = new GameObject("CoinsRewardedPanel");
        reward.CoinsRewardedPanel.SetActive(false);
        reward.CoinsRewardedText = Holding<Text>("CoinsRewardedText");
        reward.AwardedOrNotSfx = Holding<AudioSource>("Sfx");
        reward.AwardedClip = new AudioClip { name = "Awarded" };
        reward.NotAwardedClip = new AudioClip { name = "NotAwarded" };
        Holding<MainUIManager>("MainUI").TotalCoinsText = Holding<Text>("TotalCoinsText");
        return reward;
    }

    // The camera starts following the car, looking at FinalStop; the car moves and a frame runs.
    public static FollowPlayer Camera(Vector3 car)
    {
        new GameObject("FinalStop") { tag = "FinalStop" }.transform.position = new Vector3(0, 0, -20);
        var camera = Holding<FollowPlayer>("Camera");
        camera.FollowCar = new GameObject("Car").transform;
        camera.FollowingTruck(1);
        camera.FollowCar.position = car;
        FrameLoop.Run(FrameLoop.FrameSeconds);
        return camera;
    }

    public class Node : NodeAbstract { public string name; public override string ToString() => name; }

    static T Holding<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}
