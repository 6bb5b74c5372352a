using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static System.FormattableString;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scene and plays it through the example's commands.</summary>
static class Play
{
    public static StringWriter output;

    static Play()
    {
        Host.RegisterScene("Game", GameScene.Build);
    }

    /// <summary>Loads the scene anew with every pad released and at rest, and runs its first frame.</summary>
    public static void Load(string scene = "Game")
    {
        for (var pad = XInputDotNetPure.PlayerIndex.One; pad <= XInputDotNetPure.PlayerIndex.Four; pad++)
        {
            XInputDotNetPure.GamePad.SetVibration(pad, 0, 0);
        }
        Console.SetOut(output = new StringWriter());
        UnityEngine.Random.InitState(7);
        Type("pad 1 0 0 -", "pad 2 0 0 -", "pad 3 0 0 -", "pad 4 0 0 -");
        SceneManager.LoadScene(scene);
        Host.Step();
    }

    public static void Type(params string[] lines)
    {
        foreach (var line in lines)
        {
            Commands.Execute(line);
        }
    }

    public static T Of<T>(int player)
    {
        return GameScene.players[player - 1].GetComponent<T>();
    }

    public static int Wolf()
    {
        return Enumerable.Range(1, 4).First(i => Of<PlayerInteraction>(i).actualRole == PlayerInteraction.Role.Wolf);
    }

    /// <summary>Holds the player's stick toward (x, z) until it gets there, then lets it go.</summary>
    public static void Walk(int player, float x, float z)
    {
        var from = GameScene.players[player - 1].transform.position;
        var speed = Of<PlayerMovement>(player).speed;
        float dx = x - from.x, dz = z - from.z, seconds = Math.Max(Math.Abs(dx), Math.Abs(dz)) / speed;
        Type(Invariant($"pad {player} {dx / speed / seconds} {dz / speed / seconds} -"), Invariant($"wait {seconds}"), $"pad {player} 0 0 -");
    }

    public static string[] Played()
    {
        return output.ToString().Split('\n').Where(l => l.Contains(" plays ")).Select(l => l.Trim()).ToArray();
    }
}
