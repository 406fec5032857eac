/*
 * Tests that the intersection's signals start all red and then give each road in turn yellow and
 * then green while the rest stay red. They also test that entering from a road sets the colliders'
 * roles and lengthens that road's phase. The expected lines come from Cycle and Lit. They are
 * compared with the changes that Scene.RunCycle records, after Changes shifts those changes to
 * start at zero.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class SignalTests : SceneTest
{
    [Fact]
    public void SignalsGiveEachRoadInTurnOneSecondOfYellowThenGreen()
    {
        var signals = Scene.Intersection(out var lamps);

        Assert.Equal(new[] { "Red", "Red", "Red", "Red" },
            new[] { signals.ZNegSignalState, signals.ZPlusSignalState, signals.XPlusSignalState, signals.XNegSignalState });
        // Without an entry, every road gets ten seconds of yellow and green together.
        Assert.Equal(Cycle(10, 10, 10, 10), Changes(signals, lamps));
    }

    // Entering from ZPlus first shows that each road's branch sets all that the one before set.
    [Theory]
    [InlineData("ZNeg", "B off, RawData, RawData|F on, Forward, ZNeg|R on, RightIndicator, ZNeg|L on, LeftIndicator, ZNeg")]
    [InlineData("ZPlus", "B on, Forward, ZPlus|F off, RawData, RawData|R on, LeftIndicator, ZPlus|L on, RightIndicator, ZPlus")]
    [InlineData("XPlus", "B on, LeftIndicator, XPlus|F on, RightIndicator, XPlus|R off, RawData, RawData|L on, Forward, XPlus")]
    [InlineData("XNeg", "B on, RightIndicator, XNeg|F on, LeftIndicator, XNeg|R on, Forward, XNeg|L off, RawData, RawData")]
    public void EnteringSetsEachCollidersRoleAndGivesTheEntryRoadTheLongGreen(string road, string colliders)
    {
        var signals = Scene.Intersection(out var lamps);
        signals.PlayerEnteredFrom("ZPlus");
        signals.PlayerEnteredFrom(road);
        // An unknown road name is expected to leave the setup from the call before it unchanged.
        signals.PlayerEnteredFrom("Nowhere");

        Assert.Equal(colliders.Replace('|', '\n'), Scene.Colliders(signals));
        // The entry road's phase is 13 seconds and each other road's is 3, so entering from XPlus
        // expects 3, 3, 13, 3.
        Assert.Equal(Cycle(Scene.Roads.Select(r => r == road ? 13 : 3).ToArray()), Changes(signals, lamps));
    }

    // What one cycle shows, from its start, given each road's yellow and green time together.
    static List<string> Cycle(params int[] phases)
    {
        var expected = new List<string>();
        int time = 0;
        // With phases of 10, this gives yellow at 0, 10, 20 and 30, each followed by green a
        // second later. The first road's yellow at 40 closes the cycle.
        for (int road = 0; road < Scene.Roads.Length; time += phases[road++])
        {
            expected.Add(time + " " + Lit(road, "Yellow -Y-"));
            expected.Add(time + 1 + " " + Lit(road, "Green --G"));
        }
        expected.Add(time + " " + Lit(0, "Yellow -Y-"));
        return expected;
    }

    static string Lit(int road, string state) =>
        string.Join("  ", Scene.Roads.Select((name, i) => name + " " + (i == road ? state : "Red R--")));

    static List<string> Changes(CSignalController signals, UnityEngine.Material[] lamps)
    {
        var changes = Scene.RunCycle(signals, lamps);
        // Times are made relative to the first change and printed with no decimals, so the first
        // line always starts with 0.
        return changes.Select(c => $"{c.time - changes[0].time:0} {c.signals}").ToList();
    }
}
