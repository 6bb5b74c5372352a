/*
 * Checks stick movement: half a second at full right takes player 1 to x = -3, and a stunned
 * player 2 stays at -1.5 while holding up for a second.
 */
using UnityEngine;
using Xunit;

public class MovingTest
{
    [Fact]
    public void TheStickMovesAPlayerReleasingStopsItAndAStunnedOneStaysPut()
    {
        Play.Load();
        Play.Type("pad 1 1 0 -", "wait 0.5", "pad 1 0 0 -", "wait 0.5");
        Assert.Equal(new Vector3(-3, 0, 0).ToString(), GameScene.players[0].transform.position.ToString());

        Play.Type("pad 1 0 0 B", "wait 0.1", "pad 2 0 1 -", "wait 1");
        Assert.True(Play.Of<PlayerMovement>(2).stun);
        Assert.Equal(new Vector3(-1.5f, 0, 0).ToString(), GameScene.players[1].transform.position.ToString());
    }
}
