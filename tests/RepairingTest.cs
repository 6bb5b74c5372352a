/*
 * Checks repairs. A player carries the needed item to a target and holds X, and the bar fills over
 * about two seconds. Letting go early resets the bar and keeps the item, while a full hold adds a
 * charge and empties the hand.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class RepairingTest
{
    [Fact]
    public void HoldingXWithTheNeededItemFillsTheBarAndAddsACharge()
    {
        Play.Load();
        var door = GameScene.targets[0];
        var inventory = Play.Of<Inventory>(2);
        Play.Type("pad 2 0 1 -", "wait 1", "pad 2 0 0 X", "wait 0.1", "pad 2 0 -1 -", "wait 2.5", "pad 2 0 0 X", "wait 1");
        // One second into a roughly two-second hold leaves the bar near half.
        Assert.InRange(door.GetComponent<Image>().fillAmount, 0.4f, 0.6f);

        Play.Type("pad 2 0 0 -", "wait 0.1");
        // Released early, the bar drops to 0, the door keeps 3 charges and the wood stays in hand.
        Assert.Equal((0f, 3, Inventory.Item.Wood), (door.GetComponent<Image>().fillAmount, door.actualCharges, inventory.itemCurrentlyHolding));

        Play.Type("pad 2 0 0 X", "wait 2.1");
        Assert.Equal((0f, 4, Inventory.Item.None), (door.GetComponent<Image>().fillAmount, door.actualCharges, inventory.itemCurrentlyHolding));
        Assert.Equal(new[] { true, true, true, true, true, false }, door.gameObjectsToActive.Select(g => g.gameObjects[0].activeInHierarchy));
    }

    [Fact]
    public void TheWrongItemIsNotLetInAndAFullTargetTakesNoMore()
    {
        Play.Load();
        var wall = GameScene.targets[1];
        // The wall is filled first so that the second half checks that a full target takes
        // nothing.
        wall.actualCharges = wall.maxCharges;
        Play.Type("pad 3 0 1 -", "wait 1", "pad 3 0 0 X", "wait 0.1");
        // Player 3 holds rock, which the door at (-1.5, -4) doesn't take: its outline stays off
        // and its charges stay at 3.
        Play.Walk(3, -1.5f, -4);
        Play.Type("pad 3 0 0 X", "wait 2.1");
        Assert.False(GameScene.targets[0].outline[0].enabled);
        Assert.Equal(3, GameScene.targets[0].actualCharges);

        Play.Walk(3, 1.5f, -4);
        Play.Type("pad 3 0 0 X", "wait 2.1");
        Assert.True(wall.outline[0].enabled);
        // The wall stays at 5 charges and player 3 keeps the rock.
        Assert.Equal(5, wall.actualCharges);
        Assert.Equal(Inventory.Item.Rock, Play.Of<Inventory>(3).itemCurrentlyHolding);
    }
}
