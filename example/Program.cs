using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XInputDotNetPure;

// The start: registers the scene "Game" as build index 0, loads it, prints where everything stands, then
// plays it from the commands typed on standard input, one a line.
Host.RegisterScene("Game", GameScene.Build);
SceneManager.LoadScene("Game");
Host.Step();
GameScene.PrintLayout();
for (string line; !Host.quitRequested && (line = Console.ReadLine()) != null;)
{
    Commands.Execute(line);
}

/// <summary>
/// pad N LX LY BUTTONS, key NAME, click NAME and wait SECONDS, as README.md says.
/// </summary>
public static class Commands
{
    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 5 && words[0] == "pad" && Pad(words))
        {
            return;
        }
        if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
        {
            Host.PressKey(key);
            return;
        }
        if (words.Length == 2 && words[0] == "click")
        {
            var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == words[1]);
            if (button)
            {
                button.onClick.Invoke();
            }
            else
            {
                Console.WriteLine("No active button " + words[1]);
            }
            return;
        }
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0)
        {
            Host.Run(seconds);
            GameScene.PrintScreen();
            return;
        }
        Console.WriteLine("Unknown command: " + line);
    }

    static bool Pad(string[] words)
    {
        if (!int.TryParse(words[1], out var pad) || pad < 1 || pad > 4 || !Axis(words[2], out var x) || !Axis(words[3], out var y)
            || (words[4] != "-" && words[4].Trim('A', 'B', 'X').Length > 0))
        {
            return false;
        }
        ButtonState Held(char button) => words[4].Contains(button) ? ButtonState.Pressed : ButtonState.Released;
        GamePad.SetState((PlayerIndex)(pad - 1), new GamePadState(x, y, Held('A'), Held('B'), Held('X')));
        return true;
    }

    static bool Axis(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value >= -1 && value <= 1;
    }
}
