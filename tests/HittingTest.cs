/*
 * Checks that B stuns a nearby player and that the votes of every remaining player remove one from
 * the round. Kick walks the voters to points around the target, has them all hold B through one
 * 5.1 s wait, then releases them.
 */
using System;
using System.Linq;
using Xunit;

public class HittingTest
{
    [Fact]
    public void BStunsANearPlayerOnceInTheCooldownAndNotWhileStunned()
    {
        Play.Load();
        Play.Type("pad 4 0 0 B", "wait 0.1");
        Assert.Empty(Play.Played());

        // Half a second of full stick moves player 1 by 1.5 units to x = -3, next to player 2 at
        // -1.5 (see MovingTest).
        Play.Type("pad 1 1 0 -", "wait 0.5", "pad 1 0 0 B", "wait 0.1");
        Assert.Contains("Player_01 plays hit", Play.Played());
        Assert.True(Play.Of<PlayerMovement>(2).stun);

        var played = Play.Played().Length;
        // Both presses play nothing: player 1's second B falls inside the cooldown, and player 2
        // is still stunned.
        Play.Type("pad 1 0 0 -", "wait 0.1", "pad 1 0 0 B", "pad 2 0 0 B", "wait 0.1");
        Assert.Equal(played, Play.Played().Length);
    }

    [Fact]
    public void VotesOfAllOtherPlayersKickOneOutAndMayEndTheRound()
    {
        Play.Load();
        var wolf = Play.Wolf();
        Kick(wolf);
        Assert.False(GameScene.players[wolf - 1]);
        Assert.Equal("THE PIGS WIN!", GameScene.gameManager.gameOverTextContainer.text);

        // Play.Wolf is asked again after the game over, because the next round may give the role
        // to another player.
        Play.Type("wait 3");
        var pigs = Enumerable.Range(1, 4).Where(i => i != Play.Wolf()).ToArray();
        Kick(pigs[0]);
        // One pig out leaves the round going, and a second one out ends it for the wolf.
        Assert.False(GameScene.gameManager.gameOverTextContainer.gameObject.activeInHierarchy);
        Kick(pigs[1]);
        Assert.Equal("THE WOLF WINS!", GameScene.gameManager.gameOverTextContainer.text);
    }

    static void Kick(int player)
    {
        var at = GameScene.players[player - 1].transform.position;
        var voters = Enumerable.Range(1, 4).Where(i => i != player && GameScene.players[i - 1]).ToArray();
        for (int i = 0; i < voters.Length; i++)
        {
            // Voters stand 1.5 units from the target at angles 0, 2.1 and 4.2 radians, about a
            // third of a turn apart, so they don't land on the same spot.
            Play.Walk(voters[i], at.x + 1.5f * MathF.Cos(i * 2.1f), at.z + 1.5f * MathF.Sin(i * 2.1f));
        }
        // All B presses go in before the single wait, so the votes overlap in time.
        Play.Type(voters.Select(v => $"pad {v} 0 0 B").Append("wait 5.1").ToArray());
        Play.Type(voters.Select(v => $"pad {v} 0 0 -").ToArray());
    }
}
