/*
 * Checks both ways a round ends and how the next one starts. The countdown running out or key A
 * makes the pigs win, and a target at zero charges makes the wolf win. A few seconds after the
 * game-over text, the scene reloads with a new game manager.
 */
using UnityEngine;
using Xunit;

public class GameOverTest
{
    [Fact]
    public void TheCountdownEndOrKeyAGivesThePigsTheRoundAndItStartsAnew()
    {
        Play.Load();
        // RoundStartTest shows the countdown appearing about 1.5 s after load, so a 2 s timer
        // reaches zero by 3.5 s, inside the 3.6 s wait.
        GameScene.gameManager.timerDuration = 2;
        Play.Type("wait 3.6");
        Assert.Equal("TIME: 0", GameScene.gameManager.timerText.text);
        Assert.Equal("THE PIGS WIN!", GameScene.gameManager.gameOverTextContainer.text);

        Play.Load();
        var round = GameScene.gameManager;
        Play.Type("key A", "wait 0.1");
        Assert.True(round.gameOverTextContainer.gameObject.activeInHierarchy);
        Assert.Equal("THE PIGS WIN!", round.gameOverTextContainer.text);
        // The round object is still there 2.9 s after the end (0.1 + 2.8) and gone by 4.6 s, so
        // the reload falls between the two.
        Play.Type("wait 2.8");
        Assert.Same(round, GameScene.gameManager);
        Play.Type("wait 1.7");
        Assert.NotSame(round, GameScene.gameManager);
        Assert.False(GameScene.gameManager.gameOverTextContainer.gameObject.activeInHierarchy);
        Assert.Equal("TIME: 120", GameScene.gameManager.timerText.text);
    }

    [Fact]
    public void ATargetAtZeroChargesFromTheStartOrDrivenThereGivesTheWolfTheRound()
    {
        // Builds the normal scene and then empties the first target, so the wolf wins on the first
        // frame.
        Host.RegisterScene("Broken Door", () =>
        {
            GameScene.Build();
            GameScene.targets[0].actualCharges = 0;
        });
        Play.Load("Broken Door");
        Assert.Equal("THE WOLF WINS!", GameScene.gameManager.gameOverTextContainer.text);

        Play.Type("wait 3.1");
        Assert.False(GameScene.gameManager.gameOverTextContainer.gameObject.activeInHierarchy);
        foreach (var target in GameScene.targets)
        {
            target.actualCharges = 1;
        }
        // This wait covers the first attack delay measured in DoorAttacksTest, which drains a
        // 1-charge target to zero.
        Play.Type("wait 30.1");
        Assert.True(GameScene.gameManager.gameOverTextContainer.gameObject.activeInHierarchy);
        Assert.Equal("THE WOLF WINS!", GameScene.gameManager.gameOverTextContainer.text);
    }
}
