/*
 * Checks picking up. Walking player 2 up lights the first stack's outline, and X there gives wood
 * and shows only the wood model. A player who already holds an item gets nothing from X at another
 * stack, while player 3 gets stone.
 */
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

        // Player 1 is brought to the same stack, and its outline stays lit while player 1 is
        // empty-handed beside it.
        Play.Walk(1, -2.5f, 4);
        Play.Type("pad 2 0 0 X", "wait 0.1");
        Assert.Equal(Inventory.Item.Wood, inventory.itemCurrentlyHolding);
        Assert.True(inventory.gotWood.activeInHierarchy);
        Assert.False(inventory.gotStone.activeInHierarchy);
        Assert.True(GameScene.stacks[0].outline[0].enabled);
        Play.Type("pad 1 0 0 X", "wait 0.1");
        Assert.False(GameScene.stacks[0].outline[0].enabled);

        // Player 2 still holds wood, so X at the second stack neither lights it nor swaps the
        // item.
        Play.Type("pad 2 1 0 -", "wait 1", "pad 2 0 0 X", "wait 0.1");
        Assert.False(GameScene.stacks[1].outline[0].enabled);
        Assert.Equal(Inventory.Item.Wood, inventory.itemCurrentlyHolding);

        Play.Type("pad 3 0 1 -", "wait 1", "pad 3 0 0 X", "wait 0.1");
        Assert.True(Play.Of<Inventory>(3).gotStone.activeInHierarchy);
        Assert.False(Play.Of<Inventory>(3).gotWood.activeInHierarchy);
    }
}
