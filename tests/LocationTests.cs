/*
 * Drives the game through the Play helpers to check travel between scenes and the chest puzzles:
 * floor exits, the forest's lit-exit sequence at night, the lake bridge that depends on the hour,
 * the giggling chest's ordered moves, and the telephone ending. Each test starts from Play.Load or
 * Play.NewGame, which reset state and set the clock to midnight. It then feeds key and wait
 * commands and checks the returned status text, positions, which objects exist and which audio
 * sources play. LitKey reads which side light is present and turns it into the matching movement
 * key.
 */
using System.Linq;
using GTime;
using Logic.Activators;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LocationTests
{
    /// <summary>
    /// The order matches the movement keys in "wdsa" (North w, East d, South s, West a); LitKey
    /// pairs them by index.
    /// </summary>
    private static readonly string[] Sides = { "North", "East", "South", "West" };

    [Fact]
    public void FloorExitLoadsItsSceneAtTheExitPointAndAnEmptySceneNameDoesNothing()
    {
        Play.Load("Lake");
        Assert.StartsWith("MainScene | player (0.00, 9.00, 0.00)", Play.Run("s", "s"));
        Assert.Equal(new Vector3(0, 9, -100), Play.Position("Camera"));

        // A fresh ChangeLevelActivator with no configured scene is activated; after a short wait
        // the status must still show MainScene.
        new GameObject("Nowhere").AddComponent<ChangeLevelActivator>().Activate();
        Assert.StartsWith("MainScene", Play.Run("wait 0.02"));
    }

    [Fact]
    public void FiveLitExitsAtNightLeadToForestFinished()
    {
        Play.Load("Forest");
        // LitKey is called again on every pass because the lit side is read anew after each exit.
        for (var exit = 0; exit < 4; exit++)
        {
            var key = LitKey();
            Assert.StartsWith("Forest | player (0.00, 0.00, 0.00)", Play.Run(key, key));
        }

        var last = LitKey();
        Assert.StartsWith("ForestFinished | player (0.00, 0.00, 0.00)", Play.Run(last, last));
    }

    [Fact]
    public void WrongExitAtNightOrAnyExitByDayReturnsToMainScene()
    {
        Play.Load("Forest");
        // Takes the first key in "wdsa" that differs from the lit one, so this step always leaves
        // by a dark exit.
        var wrong = "wdsa".First(key => key.ToString() != LitKey()).ToString();
        Assert.StartsWith("MainScene | player (9.00, 0.00, 0.00)", Play.Run(wrong, wrong));

        Play.Load("Forest");
        var right = LitKey();
        // Setting noon after the lit key was read checks two things: every side light is gone by
        // day, and even the exit that was lit at night now leads to MainScene.
        Object.FindObjectOfType<GameTimeController>().SetGameTime(GameTime.From(12, 0));
        Assert.DoesNotContain(Sides, side => GameObject.Find(side + "Light") != null);
        Assert.StartsWith("MainScene | player (9.00, 0.00, 0.00)", Play.Run(right, right));
    }

    [Fact]
    public void ForestChestGivesLetterOAndStaysGone()
    {
        Play.Load("ForestFinished");
        Assert.Contains("letters -O--", Play.Run("w", "space"));
        Assert.Null(GameObject.Find("ForestChest"));

        // Reloading the scene checks that a collected chest stays removed instead of coming back
        // with the scene.
        SceneManager.LoadSceneAsync("ForestFinished");
        Play.Run("wait 0.02");
        Assert.Null(GameObject.Find("ForestChest"));
    }

    [Fact]
    public void LakeBridgeShowsAroundNoonAndLeadsToLetterT()
    {
        Play.Load("Lake");
        Play.Run("w", "w");
        Assert.Equal(new Vector3(0, 1, 0), Play.Position("Player"));

        var time = Object.FindObjectOfType<GameTimeController>();
        // The bridge collisions exist at 9:35 and are gone at 9:36, so the switch falls between
        // those minutes; at noon the bridge material is fully opaque.
        time.SetGameTime(GameTime.From(9, 35));
        Assert.NotNull(GameObject.Find("BridgeCollisions"));
        time.SetGameTime(GameTime.From(9, 36));
        Assert.Null(GameObject.Find("BridgeCollisions"));
        time.SetGameTime(GameTime.From(12, 0));
        Assert.Equal(1f, GameObject.Find("Bridge").GetComponent<Renderer>().material.color.a, 3);
        Assert.Contains("letters ---T", Play.Run("w", "w", "w", "w", "space"));
    }

    [Fact]
    public void GigglingChestHidesThenMovesAndGivesLetterSOnlyInOrder()
    {
        Play.Load("ChestArea");
        // The chest must first be opened in its starting spot, where it only reports being empty.
        Play.Run("a", "a", "a");
        Assert.NotNull(GameObject.Find("ChestActivator"));
        Assert.Contains("\"Chest is empty...\"", Play.Run("d", "d", "d", "w", "w", "space"));

        Play.Run("s", "s", "d", "d", "d");
        Assert.Equal(new Vector3(0, 4, 0), Play.Position("ChestActivator"));
        // After that first opening, six tiles left makes the chest vanish with a giggle sound, and
        // six tiles right puts it at ChestEndLocation, where it finally gives S.
        Assert.Contains("\"You hear evil giggle...\"", Play.Run("a", "a", "a", "a", "a", "a"));
        Assert.Null(GameObject.Find("ChestActivator"));
        Assert.True(Play.Playing("Giggle"));

        Assert.Contains("\"You hear more evil giggle...\"", Play.Run("d", "d", "d", "d", "d", "d"));
        Assert.Equal(Play.Position("ChestEndLocation"), Play.Position("ChestActivator"));
        Assert.Contains("letters --S-", Play.Run("w", "w", "d", "d", "d", "space"));
    }

    [Fact]
    public void TelephoneEndsTheGameAndReturnsToTheMainMenu()
    {
        Play.NewGame();
        // GiveAll fills all four letters, then four steps south reach the Cottage, where the
        // telephone plays and ends the game.
        Assert.StartsWith("Cottage | player (0.00, 0.00, 0.00)", Play.Run("click GiveAll", "s", "s", "s", "s", "space"));
        Play.Run("w", "space 0.02");
        Assert.True(Play.Playing("Telephone"));
        Assert.True(GameState.IsEndGame());

        // A little over a second later the status is the main menu and the end-game flag is
        // cleared.
        Assert.Equal("MainMenu", Play.Run("wait 1.1"));
        Assert.False(GameState.IsEndGame());
    }

    private static string LitKey()
    {
        // A missing object is falsy through Unity's GameObject conversion; with only EastLight
        // present this yields "d", and Assert.Single fails unless exactly one light is on.
        var lit = Sides.Select((side, exit) => GameObject.Find(side + "Light") ? "wdsa"[exit].ToString() : null)
            .Where(key => key != null);
        return Assert.Single(lit);
    }
}
