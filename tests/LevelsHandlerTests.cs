using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelsHandlerTests
{
    /// <summary>Runs the commands in a new game, as the example reads them, and returns it.</summary>
    public static Game Play(StringWriter log, params string[] lines)
    {
        Game game = new Game(log);
        foreach (string line in lines)
        {
            game.Run(line);
        }
        return game;
    }

    [Fact]
    public void LevelOnePlayedToCompletionShowsScoreAndUnlocksLevelTwo()
    {
        StringWriter log = new StringWriter();
        Game game = Play(log, "prefs Level_1 1", "load level", "enter LevelsHandler ArmyTruck", "wait 4.5");

        Assert.True(game.Find("LevelComplete").activeSelf);
        int score = int.Parse(game.Find("Curr").GetComponent<UnityEngine.UI.Text>().text);
        Assert.InRange(score, 1000 + 3 * 3, 1499 + 3 * 3);
        Assert.Equal("T", PlayerPrefs.GetString("Level_unlock2"));
        Assert.Contains("AdsScript.ShowAdOnLevelCompleteOrPause", log.ToString());
    }
}
