/*
 * Checks the in-game menu. Joystick button 7 opens it with Restart selected and closes it again.
 * Restart brings a new game manager without quitting, and Quit sets the host's quit flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseMenuTest
{
    [Fact]
    public void Button7TogglesTheMenuAndItsButtonsRestartOrQuit()
    {
        Play.Load();
        Play.Type("key JoystickButton7", "wait 0.1");
        Assert.True(GameScene.sceneHandler.menuInGame.activeInHierarchy);
        Assert.Equal("Restart", Button.selected.gameObject.name);
        Play.Type("key JoystickButton7", "wait 0.1");
        Assert.False(GameScene.sceneHandler.menuInGame.activeInHierarchy);

        var round = GameScene.gameManager;
        // The menu is reopened before each click because the previous press closed it.
        Play.Type("key JoystickButton7", "wait 0.1", "click Restart", "wait 0.1");
        Assert.NotSame(round, GameScene.gameManager);
        Assert.False(Host.quitRequested);
        Play.Type("key JoystickButton7", "wait 0.1", "click Quit");
        Assert.True(Host.quitRequested);
    }
}
