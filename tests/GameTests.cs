using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Plays the scenes as example/ builds them; the engine's state is shared, so these run one at a time in this one class.
public class GameTests
{
    static GameTests() => Game.Register();

    // Runs frames with these keys held and returns what was printed.
    static string Play(int frames, params string[] keys)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        for (int i = 0; i < frames; i++) Engine.Frame(keys);
        return output.ToString();
    }

    static T Find<T>() => UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault();

    [Fact]
    public void HoldingSpaceOnTheStartScreenLoadsTheLevel()
    {
        Engine.Load("Start");
        Play(1);
        Assert.Null(Find<PlayerControl>());
        Play(1, "space");
        Assert.NotNull(Find<PlayerControl>());
    }
}
