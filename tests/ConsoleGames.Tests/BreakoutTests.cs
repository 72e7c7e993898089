/*
 * Drives Breakout through reflection. Call invokes a private method by name, Tick runs one step
 * and reports whether the game goes on, and Field reads a private instance field. The ball's
 * position and velocity live in the static MoveBall arrays. Because of that, PutBall first calls
 * Start to reset the board and then overwrites them.
 */
using System.Reflection;
using ConsoleGames.Games;

namespace ConsoleGames.Tests;

public class BreakoutTests
{
    private readonly Breakout game = new();

    /// <summary>
    /// Static binding is included so that the same helper also reaches static methods, for which
    /// Invoke ignores the instance.
    /// </summary>
    private void Call(string method) =>
        typeof(Breakout).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(game, null);

    private bool Tick() =>
        (bool)typeof(Breakout).GetMethod("Tick", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(game, null)!;

    private T Field<T>(string name) =>
        (T)typeof(Breakout).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(game)!;

    /// <summary>
    /// Start has to come first, because it resets the ball's position and vector and would undo the
    /// values set after it.
    /// </summary>
    private void PutBall(int x, int y, int vx, int vy)
    {
        Call("Start");
        MoveBall.ballCurrentpoint[0] = x;
        MoveBall.ballCurrentpoint[1] = y;
        MoveBall.vector[0] = vx;
        MoveBall.vector[1] = vy;
    }

    [Fact]
    public void Ball_BouncesOffTheBarAndKnocksOutAnObstacle()
    {
        Call("Start");
        var cells = new HashSet<(int, int)>();
        // The loop stops at the first point scored. The limit of 1000 ticks makes a ball that
        // never hits anything fail the test instead of hanging it.
        for (int i = 0; i < 1000 && Field<int>("points") == 0; i++)
        {
            // The message records the ball, its vector and the bar, so a tick that ends the game
            // can be traced.
            Assert.True(Tick(), $"tick {i} at {MoveBall.ballCurrentpoint[0]},{MoveBall.ballCurrentpoint[1]} v {MoveBall.vector[0]},{MoveBall.vector[1]} barx {Field<int>("barx")}");
            cells.Add((MoveBall.ballCurrentpoint[0], MoveBall.ballCurrentpoint[1]));
        }

        Assert.Equal(1, Field<int>("points"));
        // Start lays out boardwidth - 2 obstacles, as the restart test shows, so one hit leaves
        // boardwidth - 3.
        Assert.Equal(Breakout.boardwidth - 3, Field<HashSet<(int x, int y)>>("obstacles").Count);
        // Row 34 is the bar's row and row 5 lies just below the obstacles, so the ball went down
        // to the bar and back up.
        Assert.Contains(cells, cell => cell.Item2 == 34);
        Assert.Contains(cells, cell => cell.Item2 == 5);
    }

    [Fact]
    public void Start_PutsTheBallBackOnItsStartCellForASecondGame()
    {
        Call("Start");
        int[] start = (int[])MoveBall.ballCurrentpoint.Clone();
        for (int i = 0; i < 40; i++)
        {
            Tick();
        }
        Assert.NotEqual(start, MoveBall.ballCurrentpoint);

        Call("Start");

        Assert.Equal(start, MoveBall.ballCurrentpoint);
        // Start's vector is (4, 4), and its buffer vector is empty.
        Assert.Equal(new[] { 4, 4 }, MoveBall.vector);
        Assert.Equal(new[] { 0, 0 }, MoveBall.buffervector);
        Assert.Equal(Breakout.boardwidth - 2, Field<HashSet<(int x, int y)>>("obstacles").Count);
        Assert.Equal(0, Field<int>("points"));
    }

    [Fact]
    public void Ball_TurnsAtAWallTheBarACornerAndAnObstacle()
    {
        // Beside the left wall, moving left: only the x component flips, from -4 to 4.
        PutBall(Breakout.upperleftcornerx + 1, 10, -4, 4);
        Tick();
        Assert.Equal(new[] { 4, 4 }, MoveBall.vector);

        PutBall(Field<int>("barx") + 2, 34, 4, 4);
        Tick();
        Assert.Equal(new[] { 4, -4 }, MoveBall.vector);

        // One cell left of the bar, arriving diagonally: this counts as a corner, and both
        // components flip.
        PutBall(Field<int>("barx") - 1, 34, 4, 4);
        Tick();
        Assert.Equal(new[] { -4, -4 }, MoveBall.vector);

        // With the obstacle at (10, 4) just above the ball, the y component flips, a point is
        // scored and that obstacle is removed.
        PutBall(10, 5, 4, -4);
        Tick();
        Assert.Equal(new[] { 4, 4 }, MoveBall.vector);
        Assert.Equal(1, Field<int>("points"));
        Assert.DoesNotContain((10, 4), Field<HashSet<(int x, int y)>>("obstacles"));
    }

    [Fact]
    public void Ball_PastTheBarEndsTheGame()
    {
        // The ball starts beyond the bar's right end on the bar row, so within a few ticks it
        // reaches row 35 and Tick returns false.
        PutBall(Field<int>("barx") + Breakout.LengthOfBar + 3, 34, 4, 4);
        bool goesOn = true;
        for (int i = 0; i < 20 && goesOn; i++)
        {
            goesOn = Tick();
        }
        Assert.False(goesOn);
        Assert.Equal(35, MoveBall.ballCurrentpoint[1]);
    }

    [Fact]
    public void MoveBall_FollowsTheDiagonalWithBothComponentsNegative()
    {
        // Each CalcBuffervector call moves the ball one cell, and x - y stays within ±1, so the
        // ball keeps to the diagonal. Once the buffer reaches (-4, -4), the ball is at 20 - 4 = 16
        // on both axes.
        PutBall(20, 20, -4, -4);
        for (int i = 0; i < 20 && !(MoveBall.buffervector[0] == -4 && MoveBall.buffervector[1] == -4); i++)
        {
            MoveBall.CalcBuffervector();
            Assert.InRange(MoveBall.ballCurrentpoint[0] - MoveBall.ballCurrentpoint[1], -1, 1);
        }
        Assert.Equal(new[] { 16, 16 }, MoveBall.ballCurrentpoint);
    }
}
