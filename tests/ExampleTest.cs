using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example on 800x480 with the sound on, and types lines into it as a user would.</summary>
public abstract class ExampleTest
{
    private readonly StringWriter output = new StringWriter();

    private Game game;

    protected bool running = true;

    protected ExampleTest()
    {
        Console.SetOut(output);
        MainMenuNew.IsSound = true;
        MainMenuNew.Ismusic = true;
        Start(800, 480);
    }

    /// <summary>The lines that the start wrote.</summary>
    protected string[] Start(int width, int height)
    {
        output.GetStringBuilder().Clear();
        game = new Game(width, height);
        return output.ToString().Split('\n');
    }

    /// <summary>The lines that the input wrote.</summary>
    protected string[] Type(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (var line in lines)
        {
            running = game.Type(line);
        }
        return output.ToString().Split('\n');
    }
}
