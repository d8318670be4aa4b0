/*
 * Checks the main menu and MainScene through the Play helpers: menu buttons, tile movement and
 * camera follow, the activation marker and sign text, the clock and sun, the clock's time jump,
 * chest collection, the GiveAll ending, the random fast-forward and the bobbing marker. A last
 * test loads each scene and calls every behaviour's editor gizmo method, passing as long as none
 * throws. Times are compared as HH:MM strings, and MinutesSince measures distance from a target so
 * that crossing midnight still counts correctly.
 */
using System.Linq;
using System.Reflection;
using GTime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests
{
    [Fact]
    public void MainMenuPlaysTheSoundtrackQuitsAndStartsANewGame()
    {
        Game.Start();
        Assert.True(Play.Playing("Soundtrack"));
        Play.Run("click Quit");
        Assert.True(Application.hasQuit);

        Game.Start();
        Assert.StartsWith("MainScene | player (0.00, 0.00, 0.00)", Play.Run("click NewGame"));
    }

    [Fact]
    public void PlayerStepsOneTileAMoveUntilABlockingTileAndTheCameraFollows()
    {
        Play.NewGame();
        Play.Run("d");
        Assert.Equal(new Vector3(1, 0, 0), Play.Position("Player"));
        Assert.True(Play.Playing("Steps"));
        // Right after the move the camera is still at its start and reaches the player's x only
        // after a second, so it follows with a delay.
        Assert.Equal(new Vector3(0, 0, -100), Play.Position("Camera"));
        Play.Run("wait 1");
        Assert.Equal(new Vector3(1, 0, -100), Play.Position("Camera"));

        // Three moves left from x = 1 end at x = -1, so the third move is stopped by a blocking
        // tile.
        Play.Run("a", "a", "a");
        Assert.Equal(new Vector3(-1, 0, 0), Play.Position("Player"));
    }

    [Fact]
    public void MarkerShowsAtTheMountPointOfAButtonInReachAndSpaceActivatesIt()
    {
        Play.NewGame();
        // One step north is still out of the sign's reach, so no marker shows; the second step
        // brings it in reach and the marker sits one unit above the sign.
        Play.Run("w", "wait 0.1");
        Assert.Null(GameObject.Find("ActivateButton"));

        Play.Run("w", "wait 0.1");
        Assert.Equal(Play.Position("Sign") + Vector3.up, Play.Position("ActivateButton"));
        Assert.Contains("Four letters", Play.Run("space"));
        Assert.True(Play.Playing("Click"));

        // Stepping back out of reach removes the marker again.
        Play.Run("s", "wait 0.1");
        Assert.Null(GameObject.Find("ActivateButton"));
    }

    [Fact]
    public void SignTextShowsForFiveSeconds()
    {
        Play.NewGame();
        Assert.EndsWith("\"Four letters are hidden here. Time shows the way.\"", Play.Run("w", "w", "space", "wait 4.5"));
        // The text is still shown at 4.5 seconds and replaced by the letters status at 5.
        Assert.EndsWith("letters ----", Play.Run("wait 0.5"));

        Play.Run("space", "wait 4");
        // The text is shown again, then pressing space after 4 seconds restarts the timer, so 4.5
        // seconds after that press it is still on screen.
        Assert.EndsWith("the way.\"", Play.Run("space", "wait 4.5"));
    }

    [Fact]
    public void GameMinutePassesEachFifthOfASecondAndClockAndSunFollow()
    {
        Play.NewGame();
        Play.Run("wait 20");
        Assert.InRange(Play.Now.TotalMinutes, 95, 100);
        Assert.Equal(Play.Now.ToString(), GameObject.Find("GameClock").GetComponent<Text>().text);
        var rotation = GameObject.Find("Sun").transform.rotation.eulerAngles;
        Assert.Equal(Play.Now.TotalMinutes / 1440f * 360 - 180, rotation.x, 3);
    }

    [Fact]
    public void ClockNamesATimeAndTimeRunsFastBackwardsBeforeNoonThenNormally()
    {
        Play.NewGame();
        // Four steps right reach the clock, whose message ends with the target time it will run
        // to.
        Play.Run("d", "d", "d", "d", "space 0.02");
        var shown = GameObject.Find("Text").GetComponent<Text>().text;
        Assert.StartsWith("You look at clock and it shows: ", shown);
        var target = shown.Split(' ').Last();
        Assert.True(Play.Playing("TicToc"));

        // Just after activation the clock is either ten minutes behind the starting time or
        // already at the target, so either string passes.
        var before = Play.Now;
        before.RemoveTime(10);
        Play.Run("wait 0.02");
        Assert.Contains(Play.Now.ToString(), new[] { before.ToString(), target });

        // Three seconds later time is at most three minutes past the target; three more seconds
        // move it by at least one minute and at most ten, so normal speed has resumed.
        Play.Run("wait 3");
        var sinceTarget = MinutesSince(target);
        Assert.InRange(sinceTarget, 0, 3);
        Play.Run("wait 3");
        Assert.InRange(MinutesSince(target), sinceTarget + 1, 10);
    }

    [Fact]
    public void CrossroadsChestGivesLetterLAndIsGone()
    {
        Play.NewGame();
        Assert.Contains("letters L---", Play.Run("w", "a", "a", "a", "a", "a", "space"));
        Assert.Null(GameObject.Find("CrossroadsChest"));
    }

    [Fact]
    public void GiveAllEndsTheGameAtMidnight()
    {
        Play.NewGame();
        // Starting at 3:00 shows that GiveAll puts the clock at 00:00 and keeps it there rather
        // than letting it run.
        Object.FindObjectOfType<GameTimeController>().SetGameTime(GameTime.From(3, 0));
        Assert.Contains("letters LOST", Play.Run("click GiveAll"));
        Assert.False(Play.Playing("Soundtrack"));
        Assert.NotNull(GameObject.Find("Door"));
        Assert.Null(GameObject.Find("Clock"));

        Play.Run("wait 1");
        Assert.Equal("00:00", Play.Now.ToString());
        Play.Run("wait 3");
        Assert.Equal("00:00", Play.Now.ToString());
    }

    [Fact]
    public void FastForwardClickRunsTimeToARandomTime()
    {
        Play.NewGame();
        // The expected target is drawn with seed 7, then the seed is set again so the click starts
        // from the same random state.
        Random.InitState(7);
        var target = Random.Range(0, 1440);
        Random.InitState(7);
        Play.Run("click FastForwardClick", "wait 3");
        Assert.InRange(MinutesSince(GameTime.FromTotalMinutes(target).ToString()), 0, 3);
    }

    [Fact]
    public void FloatingMarkerBobsAroundWhereItWasEnabled()
    {
        Play.NewGame();
        // Samples 100 frames of 0.02 seconds and expects the marker to swing a quarter unit above
        // and below a height of 2.
        var heights = Enumerable.Range(0, 100).Select(frame =>
        {
            Play.Run("wait 0.02");
            return Play.Position("ClockMarker").y;
        }).ToList();
        Assert.Equal(1.75f, heights.Min(), 2);
        Assert.Equal(2.25f, heights.Max(), 2);
    }

    [Fact]
    public void EditorGizmosDrawWithTheSceneWiring()
    {
        foreach (var scene in new[] { "MainScene", "Forest", "ForestFinished", "Lake", "ChestArea", "Cottage" })
        {
            Play.Load(scene);
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                // Behaviours without a private OnDrawGizmos return null here and are skipped by
                // the null-conditional call.
                behaviour.GetType().GetMethod("OnDrawGizmos", BindingFlags.Instance | BindingFlags.NonPublic)
                    ?.Invoke(behaviour, null);
            }
        }
    }

    private static int MinutesSince(string time)
    {
        // Example: target 23:58 and now 00:01 give (1 - 1438 + 1440) % 1440 = 3; adding 1440 keeps
        // the result positive across midnight.
        var minutes = int.Parse(time.Substring(0, 2)) * 60 + int.Parse(time.Substring(3));
        return (Play.Now.TotalMinutes - minutes + 1440) % 1440;
    }
}
