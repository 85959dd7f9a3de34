// The start: does the engine's part for the game (DESIGN.md "The start"). Builds the title scene,
// runs the player loop, and reads the player's commands from standard input, one a line.
using System;
using StandIn;

public static class Program
{
    /// <summary>Opens the title scene and runs its opening.</summary>
    public static void Boot()
    {
        Engine.SceneBuilder = Scenes.Build;
        Engine.OpenScene(Scenes.Title);
        Engine.RunUntilIdle();
        Engine.FlushScreen();
    }

    public static int Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Boot();
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Commands.Run(line);
        return 0;
    }
}
