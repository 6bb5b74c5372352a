/*
 * Checks round start. Players are named in order, exactly one is the wolf, and indicator colours
 * and vibration indices follow the player numbers. The timer stays hidden for the rumble and
 * appears between 1.4 and 1.6 s, and each pad ends with its motors off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundStartTest
{
    [Fact]
    public void PlayersAreNamedAndRumbledAndTheCountdownWaitsForTheRumble()
    {
        Play.Load();

        Assert.Equal(new[] { "Player_01", "Player_02", "Player_03", "Player_04" }, GameScene.players.Select(p => p.name));
        var wolves = Enumerable.Range(1, 4).Where(i => Play.Of<PlayerInteraction>(i).actualRole == PlayerInteraction.Role.Wolf).ToList();
        Assert.Single(wolves);
        Assert.Equal(new Color(0, 0, 1), Play.Of<PlayerInteraction>(2).playerNumberIndicator.color);
        Assert.Equal(new Color(1, 1, 0), Play.Of<PlayerInteraction>(4).playerNumberIndicator.color);
        Assert.Equal(XInputDotNetPure.PlayerIndex.Three, Play.Of<JoystickVibration>(3).joystickID);

        Play.Type("wait 1.4");
        Assert.Equal("", GameScene.gameManager.timerText.text);
        Assert.False(GameScene.gameManager.timerBar.gameObject.activeInHierarchy);

        Play.Type("wait 0.2");
        Assert.Equal("TIME: 120", GameScene.gameManager.timerText.text);
        Assert.Equal(1, GameScene.gameManager.timerBar.fillAmount);
        var lines = Play.output.ToString().Split('\n');
        for (int i = 1; i <= 4; i++)
        {
            // The wolf's pad logs the 0.80 rumble twice and each pig's once; the stub prints only
            // on change, so each count is a separate start.
            Assert.Equal(wolves.Contains(i) ? 2 : 1, lines.Count(l => l.Trim() == $"pad {i} rumble 0.80 0.80"));
            // The last rumble line for each pad must be the stop, so no motor is left running.
            Assert.Equal($"pad {i} rumble 0.00 0.00", lines.Last(l => l.StartsWith($"pad {i} rumble")).Trim());
        }
    }
}
