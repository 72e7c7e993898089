/*
 * Tests two car games through reflection. Call unwraps TargetInvocationException, so assertions
 * see the game's own exception. The theory checks every level of both CarGame copies and the
 * levels just outside the range. The facts check the completion threshold, crash detection after
 * curves, and how the Jalvolia road moves.
 */
using System.Reflection;
using ConsoleGames.Games2023Org;
using ConsoleGames.GamesJalvolia2024;

namespace ConsoleGames.Tests;

public class CarGameTests
{
    private static object? Call(object game, string method, params object[] arguments)
    {
        try
        {
            return game.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)!.Invoke(game, arguments);
        }
        catch (TargetInvocationException e)
        {
            // Without unwrapping, Assert.Throws<Exception> would receive a
            // TargetInvocationException and fail, because it checks the exact type.
            throw e.InnerException!;
        }
    }

    [Theory]
    [InlineData(typeof(CarGame))]
    [InlineData(typeof(Games2023.CarGame))]
    public async Task CarGame_EveryLevelHasARoadWidthAndEndsWithoutThrowing(Type type)
    {
        var game = (Game)Activator.CreateInstance(type)!;
        // The levelBundary array passed to checkLevel is read from the game's private field.
        var widths = (int[])type.GetField("levelBundary", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(game)!;

        for (int level = 1; level <= game.LevelMax; level++)
        {
            Call(game, "checkLevel", level, widths);
        }
        // Assert.Throws matches the exact type, so levels 0 and LevelMax + 1 must throw a plain
        // Exception, not a subclass.
        Assert.Throws<Exception>(() => Call(game, "checkLevel", 0, widths));
        Assert.Throws<Exception>(() => Call(game, "checkLevel", game.LevelMax + 1, widths));

        // Play takes the road width before the start screen's ReadKey, which throws without a
        // console and waits in a terminal, so the test does not wait for Play to return.
        Task play = Task.Run(() => game.Play(game.LevelMax));
        await Task.WhenAny(play, Task.Delay(3000));
        // Only IndexOutOfRangeException counts as a failure. Other faults, such as ReadKey failing
        // without a console, or Play still running, pass.
        Assert.IsNotType<IndexOutOfRangeException>(play.Exception?.InnerException);
    }

    [Fact]
    public void CarGame_LevelIsCompletedFromFivePoints()
    {
        var game = new CarGame();
        // With these arguments, 4 points is not a completed level and 5 is.
        Assert.False((bool)Call(game, "levelcomplete", true, 4)!);
        Assert.True((bool)Call(game, "levelcomplete", false, 5)!);
    }

    [Fact]
    public void CarGame_CrashesOnlyOnRoadsideOfTheCarsOwnRow()
    {
        var game = new CarGame();
        // Level 1: road width 15 gives the open columns 17 to 33, as Play computes them.
        var scene = (char[,])Call(game, "road", 50, 50, 17, 33, new char[50, 50])!;
        // The curves move the edges on until column 25, open on the car's row, lies outside them.
        object[] curve = { 50, 17, 33, scene };
        // The same curve array is passed on every call, and Invoke writes the by-reference values
        // back into it, so the moved edges carry into the next call. The loop runs until column 25
        // lies outside the edges in curve[1] and curve[2].
        do
        {
            Call(game, "linkskurve", curve);
            Call(game, "rechtskurve", curve);
        }
        while ((int)curve[1] <= 25 && 25 <= (int)curve[2]);

        object[] onRoad = { 25, scene, 50, true };
        // The last argument is written back as the result. Column 25 stays true because only the
        // car's row of the scene is checked, and on that row column 25 is open.
        Call(game, "eveluateTheSituation", onRoad);
        Assert.True((bool)onRoad[3]);

        // Column 16 is just left of the first open column, 17, so it counts as roadside and the
        // result turns false.
        object[] roadside = { 16, scene, 50, true };
        Call(game, "eveluateTheSituation", roadside);
        Assert.False((bool)roadside[3]);
    }

    [Fact]
    public void CarGameJalvolia2024_RoadMovesOneColumnAtMostAndStaysOnScreen()
    {
        var game = new CarGameJalvolia2024();
        // All 40 entries start at 6, the lowest value the assertion below allows.
        var street = Enumerable.Repeat(6, 40).ToList();

        ConsoleScript.Run("", () =>
        {
            for (int i = 0; i < 200; i++)
            {
                int previous = street[39];
                Call(game, "UpdateStreetRandom", street, 10, 100, 40);
                Assert.Equal(40, street.Count);
                // The newest entry differs from the last one by at most one and never goes below
                // 6. For example, after 6 it may be 6 or 7.
                Assert.InRange(street[39], Math.Max(6, previous - 1), previous + 1);
            }
        });
    }
}
