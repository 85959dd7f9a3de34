// The start: does the engine's part for the game. Builds the title scene,
// runs the player loop, and reads the player's commands from standard input, one a line.
using System;
using StandIn;

public static class Program
{
    /// <summary>Opens the title scene (or the scene named, as the editor plays an open scene) and runs its opening.</summary>
    public static void Boot(string scene = Scenes.Title)
    {
        Engine.SceneBuilder = Scenes.Build;
        Engine.SceneInBuild = Scenes.InBuild;
        // Only a scene outside the game's build (the analytics demo's menu) opens by name: the game
        // itself starts at the title, behind its activation check.
        Engine.OpenScene(Scenes.InBuild(scene) ? Scenes.Title : scene);
        Engine.RunUntilIdle();
        Engine.FlushScreen();
    }

    public static int Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Boot(args.Length > 0 ? args[0] : Scenes.Title);
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Commands.Run(line);
        return 0;
    }
}
