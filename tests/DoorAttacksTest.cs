/*
 * Measures when the targets first lose charges. Every target is filled to its maximum, the host is
 * stepped through 50 seconds of game time, and each frame whose summed charges fall below the
 * previous frame's sum is recorded as an attack, timed from the start.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DoorAttacksTest
{
    [Fact]
    public void TargetsLoseChargesAfterTheFirstDelayAndAgainLater()
    {
        var start = Time.time;
        Play.Load();
        foreach (var target in GameScene.targets)
        {
            target.actualCharges = target.maxCharges;
        }
        var attacks = new List<float>();
        for (int charges = 10; Time.time - start < 50; Host.Step())
        {
            if (GameScene.targets.Sum(t => t.actualCharges) < charges)
            {
                attacks.Add(Time.time - start);
            }
            charges = GameScene.targets.Sum(t => t.actualCharges);
        }
        Assert.InRange(attacks[0], 30, 30.1f);
        // Indexing attacks[1] throws if fewer than two drops happened within the 50 seconds.
        Assert.InRange(attacks[1], 40, 50);
    }
}
