using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays commands in a new game of the example, as it reads them from its input.</summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly Game game;

    protected GameTest()
    {
        game = new Game(log);
    }

    protected bool Play(params string[] lines)
    {
        bool goesOn = true;
        foreach (string line in lines)
        {
            goesOn = game.Run(line);
        }
        return goesOn;
    }

    protected bool Active(string name)
    {
        return game.Find(name).activeSelf;
    }

    protected string Text(string name)
    {
        return game.Find(name).GetComponent<Text>().text;
    }

    protected int Count(string line)
    {
        return log.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line);
    }
}
