/*
 * Unit tests for GameTime arithmetic, comparisons and inclusive ranges, and for GameState's chest
 * and end-game flags, run without driving any scene. Test parallelization is turned off for the
 * whole assembly, since tests across the files share static GameState and the loaded scene.
 */
using GTime;
using Logic.Activators;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    [Fact]
    public void AddAndRemoveTimeWrapAroundMidnight()
    {
        // Arithmetic wraps within a 1440-minute day in both directions.
        var time = GameTime.From(23, 55);
        Assert.Equal(GameTime.TimeChanged, time.AddTime(10));
        Assert.Equal("00:05", time.ToString());
        Assert.Equal(GameTime.TimeChanged, time.RemoveTime(20));
        Assert.Equal("23:45", time.ToString());
    }

    [Fact]
    public void AddAndRemoveTimeAnswerNotChangedForNoChange()
    {
        var time = GameTime.From(8, 30);
        Assert.Equal(GameTime.TimeNotChanged, time.AddTime(0));
        // Removing a whole day lands on the same time, so it reports TimeNotChanged.
        Assert.Equal(GameTime.TimeNotChanged, time.RemoveTime(GameTime.MinutesInDay));
        Assert.Equal("08:30", time.ToString());
    }

    [Fact]
    public void FromTotalMinutesSplitsMinutesIntoHoursAndMinutes()
    {
        var time = GameTime.FromTotalMinutes(13 * 60 + 7);
        Assert.Equal(13, time.hour);
        Assert.Equal(7, time.minute);
        // MaxTime is the last minute of the day.
        Assert.Equal("23:59", GameTime.MaxTime().ToString());
    }

    [Fact]
    public void ComparisonsAndRangeIncludeBothEnds()
    {
        var noon = GameTime.From(12, 0);
        Assert.True(noon.GreaterThan(GameTime.From(11, 59)));
        Assert.False(noon.GreaterThan(noon));
        Assert.True(noon.GreaterOrEqualsThan(noon));
        Assert.True(noon.LowerThan(GameTime.From(12, 1)));
        Assert.False(noon.LowerThan(noon));
        Assert.True(noon.LowerOrEqualsThan(noon));

        var range = new GameTimeRange { start = GameTime.From(9, 0), end = GameTime.From(15, 0) };
        Assert.True(GameTime.From(9, 0).InRange(range));
        Assert.True(GameTime.From(15, 0).InRange(range));
        Assert.False(GameTime.From(8, 59).InRange(range));
        Assert.False(GameTime.From(15, 1).InRange(range));
    }

    [Fact]
    public void TimeFreezesOnlyWhenAllFourChestsAreCollected()
    {
        // Resetting first keeps flags from earlier tests from leaking in; three chests leave the
        // game running and the fourth sets both end game and the freeze.
        GameState.ResetState();
        GameState.CollectCrossroadChest();
        GameState.CollectForestChest();
        GameState.CollectLakeChest();
        Assert.False(GameState.IsEndGame());
        Assert.False(GameState.timeFreezed);

        GameState.CollectGigglingChest();
        Assert.True(GameState.IsEndGame());
        Assert.True(GameState.timeFreezed);
    }

    [Fact]
    public void ResetStateStartsTheGameOver()
    {
        // Flags set directly, including the numeric chest area stage, must also be cleared by
        // ResetState.
        GameState.SetEndGame();
        GameState.chestAreaState = 4;
        GameState.ResetState();
        Assert.False(GameState.IsEndGame());
        Assert.False(GameState.timeFreezed);
        Assert.False(GameState.lakeChestCollected);
        Assert.Equal(0, GameState.chestAreaState);
    }
}
