using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scene and plays it through the example's commands.</summary>
static class Play
{
    public static StringWriter output;

    static Play()
    {
        Host.RegisterScene("Game", GameScene.Build);
    }

    /// <summary>Loads the scene anew with every pad released, and runs its first frame.</summary>
    public static void Load()
    {
        Console.SetOut(output = new StringWriter());
        Type("pad 1 0 0 -", "pad 2 0 0 -", "pad 3 0 0 -", "pad 4 0 0 -");
        SceneManager.LoadScene("Game");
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
}
