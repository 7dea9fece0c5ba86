/*
 * Each test drives the game only through Host.Do, one typed command per frame, starting from the
 * main menu. It then checks the engine's current scene, object positions, static counters on the
 * game's scripts, and the text returned by Host.Draw. The scripts keep static state between tests,
 * so several tests first move to a known board or set the statics themselves. Console output is
 * captured, so a test can check that no script printed an exception.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The jobs, played through the host's scenes as typed commands. One class: the scripts keep static state.
public class GameTests
{
    /// <summary>
    /// Engine.Send and InputSystem.Press print exceptions from scripts instead of throwing them, so
    /// reading this log is the only way a test sees them.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts with a fresh MainMenu load;
    /// objects marked kept and static script fields still carry over.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(log);
        Host.Start();
    }

    /// <summary>
    /// Each command runs as exactly one frame, so a sequence here means the same as typing those
    /// lines one after another.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (var command in commands) Host.Do(command);
    }

    /// <summary>
    /// Find skips inactive objects, so this throws NullReferenceException if the object is hidden
    /// or gone.
    /// </summary>
    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void MenuHighlightWrapsAndReturnOpensThePickedBoard()
    {
        // As at the program's start, before any board has set the hearts.
        LivesManager._firstHeart = LivesManager._secondHeart = LivesManager._thirdHeart = null;
        // Enter on a fresh menu leaves the scene unchanged.
        Play("enter");
        Assert.Equal("MainMenu", Engine.scene);
        // Up from the starting highlight wraps round to the last entry.
        Play("up");
        Assert.Contains("> Instructions", Host.Draw());
        Play("down");
        Assert.Contains("> Easy", Host.Draw());
        Assert.DoesNotContain("> Instructions", Host.Draw());
        Play("enter");
        Assert.Equal(("Gameboard_Easy", 0), (Engine.scene, ScoreController.level));
        // Down twice from Easy picks Hard, which sets level 1 and three lives.
        Play("menu", "down", "down", "enter");
        Assert.Equal(("Gameboard_Hard", 1, 3), (Engine.scene, ScoreController.level, ScoreController.lives));
        Assert.Contains("Lives: <3 <3 <3 ", Host.Draw());
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void InstructionsReturnToTheMenu()
    {
        Play("up", "enter");
        Assert.Equal("InfoScreen", Engine.scene);
        Play("enter");
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void ArrowKeyMovesOneTileAndAWallBlocks()
    {
        // The rogue starts on cell (1,3) at (1.5,3.5); up from (2,3) is the top wall row, so the
        // position and step count stay the same.
        Play("down", "enter", "right");
        Assert.Equal(new Vector3(2.5f, 3.5f, 0), Position("Rogue"));
        Play("up");
        Assert.Equal(new Vector3(2.5f, 3.5f, 0), Position("Rogue"));
        Assert.Equal(1, ScoreController.stepCount);
    }

    [Fact]
    public void ClickMovesOnlyToANeighbouringFloorTile()
    {
        // (3,3) is two tiles away, (2,2) is a wall and (1,3) is the rogue's own tile, so none of
        // these clicks moves it.
        Play("down", "enter", "click 3 3", "click 2 2", "click 1 3");
        Assert.Equal(new Vector3(1.5f, 3.5f, 0), Position("Rogue"));
        Play("click 2 3");
        Assert.Equal(new Vector3(2.5f, 3.5f, 0), Position("Rogue"));
        Assert.Equal(1, ScoreController.stepCount);
    }

    [Fact]
    public void MenuButtonReturnsToTheMenu()
    {
        Play("down", "enter", "menu");
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void BackgroundIsKeptAsOneCopy()
    {
        var background = GameObject.Find("Background");
        Play("up", "enter", "enter");
        Assert.Same(background, Assert.Single(Engine.objects, o => o.name == "Background"));
    }

    [Fact]
    public void MinotaurComesOutAfterFiveStepsAndFollowsThePath()
    {
        // After four steps the minotaur cannot be found; on the fifth it appears on (2,3), the
        // first tile of the rogue's path.
        Play("down", "enter", "right", "right", "right", "right");
        Assert.Null(GameObject.Find("Minotaur"));
        Play("right");
        Assert.Equal(new Vector3(2.5f, 3.5f, 0), Position("Minotaur"));
        Play("right");
        Assert.Equal(new Vector3(3.5f, 3.5f, 0), Position("Minotaur"));
    }

    /// <summary>
    /// After a catch one heart is gone, the minotaur is removed, the rogue is back on the start
    /// tile, and the static spawn count and path queue are both reset.
    /// </summary>
    static void AssertCaught(int heartsLeft)
    {
        Assert.Null(GameObject.Find("HeartIcon" + (heartsLeft + 1)));
        Assert.NotNull(GameObject.Find("HeartIcon" + heartsLeft));
        Assert.Null(GameObject.Find("Minotaur"));
        Assert.Equal(new Vector3(1.5f, 3.5f, 0), Position("Rogue"));
        Assert.Equal((0, 0), (MinotaurHandler.minotaurSpawnCount, MinotaurHandler.MinotaurMovementQueue.Count));
    }

    [Fact]
    public void CatchCostsALifeAndTheThirdOpensEndFailed()
    {
        // On Hard: caught on the step the minotaur comes out, then by turning back into it.
        Play("down", "down", "enter", "right", "left", "right");
        AssertCaught(2);
        Play("right", "down", "down", "up");
        AssertCaught(1);
        Play("right", "left", "right");
        Assert.Equal("End_Failed", Engine.scene);
        Play("enter");
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void ReachingTheExitShowsTheScore()
    {
        // Seven steps right take the rogue from x=1 to x=8, then two down reach the exit at (8,1),
        // nine steps in all.
        Play("down", "enter", "right", "right", "right", "right", "right", "right", "right", "down", "down");
        Assert.Equal("End_Won", Engine.scene);
        // 1000 - (9 - 30) * 13 + 200 * 3 lives.
        Assert.Contains("Score: 1873", Host.Draw());
        Play("enter");
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void ScoreIsNeverBelowZero()
    {
        (ScoreController.stepCount, ScoreController.lives) = (200, 1);
        UnityEngine.SceneManagement.SceneManager.LoadScene("End_Won");
        // A single frame performs the requested load, so End_Won is built here without any board.
        Engine.Frame();
        Assert.Contains("Score: 0", Host.Draw());
    }
}
