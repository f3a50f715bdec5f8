using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program's scene from a fresh data folder and drives it with the start
/// program's commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
        Environment.SetEnvironmentVariable("GIFT_CODES", "GIFT100,GIFT200");
        StartAgain();
    }

    /// <summary>
    /// A second start on the same data folder.
    /// </summary>
    protected static void StartAgain()
    {
        Engine.Reset();
        Scene.Build();
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Run(line);
    }

    protected static void StartEndless()
    {
        Run("click UI CompleteTutorial", "click UI ClickStart", "click UI ClickPlay");
    }

    protected static void StartLevel()
    {
        Run("click UI CompleteTutorial", "click UI ClickChallenge", "click UI ClickPlay", "click UI StartChallenge");
    }

    protected static bool Active(string path)
    {
        return Commands.Find(path).activeInHierarchy;
    }

    protected static string Label(string path)
    {
        return Commands.Find(path).GetComponent<UILabel>().text;
    }

    protected static Vector3 Position(string path)
    {
        return Commands.Find(path).transform.position;
    }
}
