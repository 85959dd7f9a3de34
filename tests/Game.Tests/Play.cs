using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the game from the start, as a player makes it: a fresh data folder, the licence
/// answer the real server would have written, then the player's commands. Keeps what was printed.
/// </summary>
public sealed class Play : IDisposable
{
    public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    bool keep;

    public Play(bool unlocked = true, string dataDir = null, string scene = Scenes.Title)
    {
        if (dataDir != null) DataDir = dataDir;
        Directory.CreateDirectory(DataDir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        Environment.SetEnvironmentVariable("GAME_SEED", "7");
        Engine.Reset();
        if (unlocked)
        {
            PlayerPrefs.SetInt("激活游戏", 1);
            PlayerPrefs.SetInt("接受信息保护政策", 1);
        }
        Console.SetOut(output);
        Engine.Screen = output;
        Program.Boot(scene);
        // The title's ad loads answer "no ad" at once, and the game's own error path then reaches
        // for the in-game UI that the title does not hold: the real game logs that too.
        Engine.Errors.Clear();
    }

    /// <summary>Runs the commands; returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands) Commands.Run(command);
        return output.ToString().Substring(start);
    }

    public string Output => output.ToString();

    /// <summary>A new game through its opening: the day's lines, the introduction of the six students, the closing lines.</summary>
    public static readonly string[] Opening =
    {
        "call LoadGamePanel.NewGame", "tap", "tap", "tap", "tap",
        "call ShowStudentAtBegginingPanel.Continue", "call ShowStudentAtBegginingPanel.Continue",
        "call ShowStudentAtBegginingPanel.Continue", "call ShowStudentAtBegginingPanel.Continue",
        "call ShowStudentAtBegginingPanel.Continue", "call ShowStudentAtBegginingPanel.Continue",
        "tap", "tap",
    };

    /// <summary>A new game tapped past its opening: the office on day 1.</summary>
    public static Play PastOpening()
    {
        var play = new Play();
        play.Do("call LoadGamePanel.NewGame", "wait 3");
        for (int i = 0; i < 10; i++) play.Do("tap");
        return play;
    }

    /// <summary>A new game's first lesson over, tapped past the after-class tutorial.</summary>
    public static Play AfterFirstLesson()
    {
        var play = PastOpening();
        play.Do("call UIPanelManager.CLassOver");
        for (int i = 0; i < 10; i++) play.Do("tap");
        return play;
    }

    /// <summary>How many of a good the player has.</summary>
    public static int Amount(string good) => InventoryManager.Instance.GetInventory(good)?.Amout ?? 0;

    /// <summary>The data folder, kept when this run ends for a later run of the same test (which removes it).</summary>
    public string KeepData()
    {
        keep = true;
        return DataDir;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Engine.Screen = console;
        // The scene ends first: what its objects write as they go lands in the folder before it is removed.
        Engine.Reset();
        if (!keep) Directory.Delete(DataDir, true);
    }

    /// <summary>No exception escaped the game's code since the boot.</summary>
    public void NoErrors() => Assert.Empty(Engine.Errors);
}
