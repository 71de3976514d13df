/*
 * Drives the example's levels through Host.Run lines, as the example would read them from standard
 * input, and checks the results through objects found by name, their text and texture names,
 * PlayerPrefs and the console output of sounds and ads. The constructor resets the static state
 * that survives between tests (console, prefs, platform, quit flag, time scale) and loads a fresh
 * Stage1. The level, prefs, input and console are all static, so parallel runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test drives the levels that the example builds, through the engine's messages and frames.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test captures only its own output.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // AudioSource, the interstitial stub and Debug.Log all write to the console, so the tests
        // can look for lines like "sound: tap_sound".
        Console.SetOut(output);
        // Without this, the keys written by an earlier test would still be there, and the
        // first-launch test would not see an empty store.
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.quitRequested = false;
        Time.timeScale = 1f;
        // Loading also empties the pending destructions and started scripts left by the previous
        // test.
        Host.Load("Stage1");
    }

    static void Run(params string[] lines)
    {
        // The line is the failure message, so a failing test names the input it couldn't handle.
        foreach (string line in lines) Assert.True(Host.Run(line), line);
    }

    /// <summary>
    /// The frame after the tap gives the objects the tap activated their Start call.
    /// </summary>
    static void StartRun() => Run("Tap_To_Play OnMouseUp", "frames 1");

    static GameObject Find(string name) => GameObject.Find(name);

    static string Text(string name) => Find(name).GetComponent<GUIText>().text;

    static string Texture(string name) => Find(name).GetComponent<GUITexture>().texture.name;

    /// <summary>
    /// For example, "Opponent_Car_" matches Opponent_Car_4(Clone) but not Opponent_Car_Genertor1 or
    /// the lane shuffler's Opp_Car_ objects.
    /// </summary>
    static GameObject[] Clones(string prefix) => GameObject.level.Where(o => o.name.StartsWith(prefix) && o.name.EndsWith("(Clone)")).ToArray();

    /// <summary>
    /// Includes inactive objects, so a change in activity or position between two snapshots makes
    /// them differ.
    /// </summary>
    static string State() => string.Join("\n", GameObject.level.Select(o => $"{o.name} {o.activeSelf} {o.transform.position}"));

    [Fact]
    public void TapToPlayStartsTheRun()
    {
        // Starting from 0 lets the last check show that the tap itself set the scale to 1.
        Time.timeScale = 0f;
        Run("Tap_To_Play OnMouseEnter");
        Assert.Equal("tap_pressed", Texture("Tap_To_Play"));
        Run("Tap_To_Play OnMouseExit");
        Assert.Equal("tap_simple", Texture("Tap_To_Play"));
        Run("Tap_To_Play OnMouseUp");
        Assert.Contains("sound: tap_sound", output.ToString());
        foreach (string name in new[] { "Car", "Left_Btn", "Right_Btn", "Score", "Distance", "Opponent_Car_Genertor1" })
            Assert.NotNull(Find(name));
        Assert.Null(Find("Best_Score_Display"));
        Assert.Null(Find("Tap_To_Play"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void StartScreenShowsTheBestScore()
    {
        PlayerPrefs.SetInt("Best_Score", 120);
        // The display's text is only expected to be filled once a frame has run its Start.
        Run("frames 1");
        Assert.Equal("120", Text("Best_Score_Display"));
    }

    [Fact]
    public void FirstLaunchSeedsTheScoresAndALaterStartKeepsThem()
    {
        Run("frames 1");
        Assert.True(PlayerPrefs.HasKey("Current_Score") && PlayerPrefs.HasKey("Best_Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("Best_Score"));
        PlayerPrefs.SetInt("Current_Score", 5);
        PlayerPrefs.SetInt("Best_Score", 7);
        // LoadLevel doesn't touch PlayerPrefs, so the values set above should survive into the new
        // level.
        Host.Load("Stage1");
        Run("frames 1");
        Assert.Equal(5, PlayerPrefs.GetInt("Current_Score"));
        Assert.Equal(7, PlayerPrefs.GetInt("Best_Score"));
    }

    [Fact]
    public void CameraFollowsTheCarAndEscapeQuits()
    {
        StartRun();
        Run("Right_Btn OnMouseUp", "frames 5");
        Vector3 camera = Find("Main Camera").transform.position;
        // Floats are compared exactly: the camera must sit at the car's y plus 2.5, with x 0 and z
        // -10.
        Assert.Equal((0f, Find("Car").transform.position.y + 2.5f, -10f), (camera.x, camera.y, camera.z));
        Assert.False(Application.quitRequested);
        Run("key Escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void CarDrivesForwardAndScoresThreeTimesTheDistance()
    {
        StartRun();
        // Compared to three decimal places.
        Assert.Equal(-3f, Find("Car").transform.position.y, 3);
        Run("frames 9");
        Assert.Equal("10", Text("Distance"));
        Assert.Equal("30", Text("Score"));
        Assert.True(Find("Car").GetComponent<Rigidbody>().velocity.y > 0f);
        Assert.True(Find("Car").transform.position.y > -3f);
    }

    [Fact]
    public void ArrowButtonsMoveTheCarThroughThreeSharedLanes()
    {
        StartRun();
        float y = Find("Car").transform.position.y;
        Run("Right_Btn OnMouseExit");
        Assert.Equal("right_btn_simple", Texture("Right_Btn"));
        Run("Right_Btn OnMouseEnter");
        Assert.Equal("Right_Btn_selected", Texture("Right_Btn"));
        // The presses go right, left, left, left. The expected 1.5, 0, -1.5, -1.5 means a left
        // press at -1.5 leaves the car where it is.
        float[] lanes = new[] { "Right_Btn", "Left_Btn", "Left_Btn", "Left_Btn" }
            .Select(btn => { Run(btn + " OnMouseUp"); return Find("Car").transform.position.x; }).ToArray();
        Assert.Equal(new[] { 1.5f, 0f, -1.5f, -1.5f }, lanes);
        // Message lines advance no frame time, so the car's y shouldn't move between presses.
        Assert.Equal(y, Find("Car").transform.position.y);
        Assert.Contains("sound: arrow_sound", output.ToString());
    }

    [Fact]
    public void ATapAtTheRightEdgeLeavesTheCar()
    {
        StartRun();
        Run("Right_Btn OnMouseUp", "Right_Btn OnMouseUp");
        Assert.Equal(1.5f, Find("Car").transform.position.x);
    }

    [Fact]
    public void RoadTilesAreMadeAheadAndRemovedBehind()
    {
        StartRun();
        Run("Path_Spawn_Point OnTriggerEnter Car");
        // No tile is expected from the message alone; it only appears once frames run.
        Assert.Empty(Clones("Path_Tile"));
        Run("frames 2");
        GameObject tile = Assert.Single(Clones("Path_Tile"));
        Assert.Equal(("Path", 50f), (tile.tag, tile.transform.position.y));
        // The tile should outlive these 390 frames and be gone within the next 20.
        Run("frames 390");
        Assert.Single(Clones("Path_Tile"));
        Run("frames 20");
        Assert.Empty(Clones("Path_Tile"));

        Assert.Equal(Find("Car").transform.position.y - 50f, Find("Path_Tile_Remover").transform.position.y);
        // A message line ends with EndFrame, so a tile destroyed with no delay is gone as soon as
        // the Stay line is handled.
        Run("Path_Spawn_Point OnTriggerEnter Car", "frames 1", "Path_Tile_Remover OnTriggerStay Path_Tile(Clone)");
        Assert.Empty(Clones("Path_Tile"));
    }

    [Fact]
    public void LeavingTheSpawnPointBeforeTheNextFrameMakesNoTile()
    {
        StartRun();
        // An exit that comes before any frame runs should cancel the pending tile.
        Run("Path_Spawn_Point OnTriggerEnter Car", "Path_Spawn_Point OnTriggerExit Car", "frames 1");
        Assert.Empty(Clones("Path_Tile"));
    }

    [Fact]
    public void OpponentsAreMadeAheadAndReplacedWhenRemoved()
    {
        StartRun();
        GameObject first = Assert.Single(Clones("Opponent_Car_"));
        // Instantiate copies the prefab's tag, so a clone of tag Opponent_Car_4 is named
        // Opponent_Car_4(Clone).
        Assert.Equal(first.name, first.tag + "(Clone)");
        Run("frames 1");
        Assert.Equal(Find("Car").transform.position.y + 10f, Find("Opponent_Car_Genertor1").transform.position.y);
        Run("Opponent_Car_Remover OnTriggerEnter " + first.name);
        Assert.DoesNotContain(first, GameObject.level);
        Assert.Equal(Find("Opponent_Car_Genertor1").transform.position, Assert.Single(Clones("Opponent_Car_")).transform.position);
    }

    [Theory]
    [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
    [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)]
    public void EveryOpponentTagIsRemovedAndEndsTheRun(int n)
    {
        StartRun();
        var generator = Find("Opponent_Car_Genertor1").GetComponent<Opponent_Car_Genertor_Script>();
        // This clone is made directly, beside the one the generator made during StartRun.
        UnityEngine.Object.Instantiate(generator.Opponent_Car_total[n - 1], new Vector3(0f, 5f, 0f), Quaternion.identity);
        GameObject opponent = Find($"Opponent_Car_{n}(Clone)");
        Run("Opponent_Car_Remover OnTriggerEnter " + opponent.name);
        Assert.DoesNotContain(opponent, GameObject.level);
        // Two clones are expected: the generator's first one and the replacement for the removed
        // one.
        Assert.Equal(2, Clones("Opponent_Car_").Length);

        UnityEngine.Object.Instantiate(generator.Opponent_Car_total[n - 1], new Vector3(0f, 5f, 0f), Quaternion.identity);
        Run("frames 2", $"Car OnTriggerEnter Opponent_Car_{n}(Clone)");
        Assert.Contains("sound: car_smash", output.ToString());
        // The run lasted three frames in all: one from StartRun and two here.
        Assert.Equal(9, PlayerPrefs.GetInt("Current_Score"));
        Assert.Equal("GameOver", Application.loadedLevelName);
        Assert.NotNull(Find("Try_Again"));
    }

    /// <summary>
    /// Each pair sends a collider whose tag the target is expected to ignore.
    /// </summary>
    [Theory]
    [InlineData("Car", "Path_Tile_Remover")]
    [InlineData("Opponent_Car_Remover", "Path_Tile_Remover")]
    [InlineData("Opp_Cars", "Path_Tile_Remover")]
    [InlineData("Path_Spawn_Point", "Path_Tile_Remover")]
    [InlineData("Path_Tile_Remover", "Car")]
    public void AColliderOfAnotherTagChangesNothing(string target, string other)
    {
        StartRun();
        // Clearing the output means only sounds from the two lines below are counted.
        output.GetStringBuilder().Clear();
        string before = State();
        Run($"{target} OnTriggerEnter {other}", $"{target} OnTriggerStay {other}");
        Assert.Equal(before, State());
        Assert.DoesNotContain("sound:", output.ToString());
        Run("frames 1");
        Assert.Empty(Clones("Path_Tile"));
        Assert.Equal("Stage1", Application.loadedLevelName);
    }

    [Fact]
    public void TheLaneShufflerMovesUpAndPutsACarInALane()
    {
        StartRun();
        Run("Opp_Cars OnTriggerEnter Car");
        Assert.Contains("sound: car_crossing", output.ToString());
        // The shuffler starts at y 10, so it is expected to have moved up by 18.
        Assert.Equal(28f, Find("Opp_Cars").transform.position.y);
        GameObject moved = Assert.Single(GameObject.level, o => o.name.StartsWith("Opp_Car_") && o.transform.position.y == 28f);
        Assert.Contains(moved.transform.position.x, new[] { -1.5f, 0f, 1.5f });
    }

    [Theory]
    [InlineData(500, 300, 500)]
    [InlineData(300, 450, 450)]
    [InlineData(300, 300, 300)]
    public void GameOverShowsTheRunAndKeepsTheBest(int best, int current, int newBest)
    {
        // The expected best is the larger of the old best and the current score, including the
        // equal case.
        PlayerPrefs.SetInt("Best_Score", best);
        PlayerPrefs.SetInt("Current_Score", current);
        Host.Load("GameOver");
        Run("frames 1");
        Assert.Equal((current.ToString(), newBest.ToString()), (Text("Current_Score"), Text("Best_Score")));
        Assert.Equal(newBest, PlayerPrefs.GetInt("Best_Score"));
    }

    [Fact]
    public void TryAgainShowsAnAdAndGoesBackToStage1()
    {
        Host.Load("GameOver");
        Run("frames 1");
        // The stub only prints after start and fetch have both run, so this line shows they came
        // before the show.
        Assert.Contains("interstitial shown: default", output.ToString());
        Run("Try_Again OnMouseUp");
        Assert.Contains("sound: try_sound", output.ToString());
        Assert.Equal("Stage1", Application.loadedLevelName);
        Assert.NotNull(Find("Tap_To_Play"));
    }

    [Theory]
    [InlineData("Stage1", "Tap_To_Play", "tap")]
    [InlineData("GameOver", "Try_Again", "try")]
    public void ATouchPressesTheButtonAndOnlyAReleaseOverItActs(string level, string button, string texture)
    {
        Host.Load(level);
        // (150, 150) lies inside both buttons' rectangle, x 100 to 300 and y 100 to 200. (10, 10)
        // lies outside it.
        Run("touch Began 150 150");
        Assert.Equal(texture + "_pressed", Texture(button));
        Run("touch Ended 10 10");
        Assert.Equal(texture + "_simple", Texture(button));
        Assert.Equal(level, Application.loadedLevelName);
        Run("touch Ended 150 150");
        Assert.Contains($"sound: {texture}_sound", output.ToString());
        Assert.Null(Find(button));
        Assert.Equal("Stage1", Application.loadedLevelName);
        // Try_Again loads a fresh Stage1 where the car is still inactive, so only the tap on
        // Stage1 leaves a car to find.
        Assert.Equal(level == "Stage1", Find("Car") != null);
    }

    [Theory]
    [InlineData("Stage1", "Tap_To_Play", RuntimePlatform.Android)]
    [InlineData("Stage1", "Tap_To_Play", RuntimePlatform.IPhonePlayer)]
    [InlineData("GameOver", "Try_Again", RuntimePlatform.Android)]
    [InlineData("GameOver", "Try_Again", RuntimePlatform.IPhonePlayer)]
    public void OnAPhoneTheMouseReleaseDoesNothing(string level, string button, RuntimePlatform platform)
    {
        Application.platform = platform;
        Host.Load(level);
        // The first frame runs Start before the mouse release, and the second frame gives the
        // scripts an Update after it.
        Run("frames 1", button + " OnMouseUp", "frames 1");
        Assert.NotNull(Find(button));
        Assert.Equal(level, Application.loadedLevelName);
        // On a phone platform the release should play no sound at all.
        Assert.DoesNotContain("sound:", output.ToString());
    }
}
