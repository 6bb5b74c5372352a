using Xunit;

public class PickingUpTest
{
    [Fact]
    public void XAtAStackGivesItsItemToAnEmptyHandedPlayerOnly()
    {
        Play.Load();
        var inventory = Play.Of<Inventory>(2);
        Play.Type("pad 2 0 1 -", "wait 1", "pad 2 0 0 -", "wait 0.1");
        Assert.True(GameScene.stacks[0].outline[0].enabled);

        Play.Type("pad 2 0 0 X", "wait 0.1");
        Assert.Equal(Inventory.Item.Wood, inventory.itemCurrentlyHolding);
        Assert.True(inventory.gotWood.activeInHierarchy);
        Assert.False(GameScene.stacks[0].outline[0].enabled);

        Play.Type("pad 2 1 0 -", "wait 1", "pad 2 0 0 X", "wait 0.1");
        Assert.False(GameScene.stacks[1].outline[0].enabled);
        Assert.Equal(Inventory.Item.Wood, inventory.itemCurrentlyHolding);
    }
}
