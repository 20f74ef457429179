/*
 * Checks how the level handler sets up a chosen level, runs its timer, and ends the level in
 * failure or completion, with the scores, unlocks and ad calls that follow. The level number and
 * stored best scores are seeded with "prefs" lines before "load level". The level number picks
 * truck and goal positions, weather objects, textures and time allowed, and the assertions read
 * each of these back.
 */
using UnityEngine;
using Xunit;

public class LevelsHandlerTests : GameTest
{
    [Fact]
    public void StartSetsUpTheChosenLevel()
    {
        // Level 1 sets the cliff flag; the next level's start must clear it.
        Play("prefs Level_1 1", "load level");
        // Level 3 reads its best from HighScore2 while level 1 writes HighScore0, so the score key
        // index is the level number minus one.
        Play("prefs Level_1 3", "prefs HighScore2 777", "load level", "wait 0.02");

        Transform arrow = game.Find("ArrowIndicator").transform;
        Vector3 goal = new Vector3(422.564f, 13.662f, 660.53f);
        Vector3 toGoal = goal - arrow.position;
        Assert.True(game.Find("PlayerTruck").transform.position == new Vector3(103.52f, 10.222f, 623.363f));
        Assert.True(game.Find("LevelsHandler").transform.position == goal);
        // The arrow's forward axis, (0, 0, 1) rotated, must equal the unit vector toward the goal,
        // so the arrow points at it.
        Assert.True(arrow.rotation * new Vector3(0, 0, 1) == toGoal * (1f / toGoal.magnitude));
        Assert.False(Active("Stop3"));
        Assert.True(Active("Stop33") && Active("Rain") && Active("Water") && Active("Stop1"));
        Assert.False(Active("Snow") || Active("Stop11"));
        Assert.Equal("SkyBoxOffRoad", RenderSettings.skybox.name);
        Assert.Equal(0.6f, game.Find("dirct").GetComponent<Light>().intensity);
        Assert.Equal("TruckTex3", game.Find("PlayerTruckBody").GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal("TruckTex3", game.Find("PlayerTruckTrailer").GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal("Terrain layers=tex3[0],tex3[1],tex3[2]", game.Find("Terrainn").GetComponent<Terrain>().ToString());
        Assert.True(LevelsHandler.OffRoad);
        Assert.False(LevelsHandler.Cliff);
        Assert.Equal(110, game.Find("LevelsHandler").GetComponent<LevelsHandler>().LevelTime);
        Assert.Equal("777", Text("BestScore"));
    }

    [Fact]
    public void LevelOneKeepsTheScenesTruckAndGoal()
    {
        Play("prefs Level_1 1", "load level");

        // Level 1 keeps the positions the scene already gives the truck and the goal.
        Assert.True(game.Find("PlayerTruck").transform.position == new Vector3(20f, 10f, 40f));
        Assert.True(game.Find("LevelsHandler").transform.position == new Vector3(80f, 10f, 400f));
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevel()
    {
        Play("prefs Level_1 1", "load level", "wait 2");
        // After 2 s the timer reads 89; 88.5 s more, 90.5 s in all, runs it out.
        Assert.Equal("89", Text("TimerText"));

        Play("wait 88.5");
        Assert.True(Active("LevelFailed"));
        Assert.Equal(1, Count("AdsScript.RemoveSmartBanner"));
        // The panel and banner removal come at once while the failure ad waits; one more second
        // brings it.
        Assert.Equal(0, Count("AdsScript.ShowAdOnLevelFail"));

        Play("wait 1");
        Assert.Equal(1, Count("AdsScript.ShowAdOnLevelFail"));
        Assert.Equal(1, Count("AdsScript.ShowTopRightNativeAd"));
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void LevelOnePlayedToCompletionShowsScoreAndUnlocksLevelTwo()
    {
        Play("prefs Level_1 1", "load level", "enter LevelsHandler ArmyTruck", "wait 4.5");

        int score = int.Parse(Text("Curr"));
        // The score is checked against a range, not one value; with no earlier best it is stored
        // as HighScore0, and Max shows the best stored before this run, here 0.
        Assert.InRange(score, 1000 + 3 * 3, 1499 + 3 * 3);
        Assert.Equal(score, PlayerPrefs.GetInt("HighScore0"));
        Assert.Equal("0", Text("Max"));
        Assert.False(game.Find("PlayerTruck").GetComponent<RCCCarControllerV2>().SteerCheck);
        Assert.True(Active("LevelComplete"));
        Assert.Equal("T", PlayerPrefs.GetString("Level_unlock2"));
        Assert.Equal(1, Count("AdsScript.ShowAdOnLevelCompleteOrPause"));
        Assert.Equal(1, Count("AdsScript.ShowBottomRightNativeAd"));
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void MessageNeedsMoreThanOneSecondAndCompletionMoreThanThree()
    {
        // Inside the goal, 0.9 s shows no message and 1.1 s does; 2.9 s in all leaves the level
        // open and 3.1 s completes it.
        Play("prefs Level_1 1", "load level", "enter LevelsHandler ArmyTruck", "wait 0.9");
        Assert.False(Active("MassageNotification"));

        Play("wait 0.2");
        Assert.True(Active("MassageNotification"));

        Play("wait 1.8");
        Assert.False(Active("LevelComplete"));

        Play("wait 0.2");
        Assert.True(Active("LevelComplete"));
    }

    [Fact]
    public void ALowerScoreKeepsTheBestAndMaxShowsIt()
    {
        Play("prefs Level_1 1", "prefs HighScore0 5000", "load level", "enter LevelsHandler ArmyTruck", "wait 4.5");

        // A stored 5000 beats every score the range above allows, so it is kept and shown.
        Assert.Equal("5000", Text("Max"));
        Assert.Equal(5000, PlayerPrefs.GetInt("HighScore0"));
    }

    [Fact]
    public void CompletingLevelTwentyUnlocksNothing()
    {
        Play("prefs Level_1 20", "load level", "enter LevelsHandler ArmyTruck", "wait 4.5");

        Assert.True(Active("LevelComplete"));
        // Level 20 writes no unlock key, so no later level opens.
        Assert.DoesNotContain(Engine.Prefs.Keys, key => key.StartsWith("Level_unlock"));
    }

    [Fact]
    public void CompletionStopsTheTimer()
    {
        Play("prefs Level_1 1", "load level", "enter LevelsHandler ArmyTruck", "wait 4.5");
        // Game time runs on as it would once a script put the time scale back.
        Time.timeScale = 1f;
        // 95 s is past the 90.5 s that fails level 1 while its timer runs, so completion must have
        // stopped the timer.
        Play("wait 95");

        Assert.True(Active("LevelComplete"));
        Assert.False(Active("LevelFailed"));
        Assert.Equal(0, Count("AdsScript.ShowAdOnLevelFail"));
    }

    [Fact]
    public void GameOverFailsAtOnce()
    {
        // Calling OnGameOver directly logs the failure ad at once, unlike the one-second wait
        // after a timeout.
        Play("prefs Level_1 1", "load level", "call LevelsHandler OnGameOver");

        Assert.True(Active("LevelFailed"));
        Assert.Equal(1, Count("AdsScript.ShowAdOnLevelFail"));
        Assert.Equal(1, Count("AdsScript.ShowTopRightNativeAd"));
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void BackKeyLoadsTheMenu()
    {
        Play("prefs Level_1 1", "load level", "key Escape", "wait 0.02");

        // Escape and one frame replace the level with the menu scene: its lock script exists and
        // the level handler is gone.
        Assert.NotNull(game.Find("LevelHandlerLock"));
        Assert.Null(game.Find("LevelsHandler"));
    }
}
