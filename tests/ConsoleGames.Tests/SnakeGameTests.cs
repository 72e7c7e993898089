using System.Reflection;

namespace ConsoleGames.Tests;

public class SnakeGameTests
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    private readonly Games2024.SnakeGame game = new();
    private readonly List<int[]> noGhosts = new();

    public SnakeGameTests()
    {
        // The constructor centres the board in the window; tests put it at a fixed place.
        Set("offsetX", 10);
        Set("offsetY", 5);
    }

    private void Set(string field, object value) => typeof(Games2024.SnakeGame).GetField(field, Private)!.SetValue(game, value);

    private object? Call(string method, params object?[] arguments) =>
        typeof(Games2024.SnakeGame).GetMethod(method, Private)!.Invoke(game, arguments);

    /// <summary>
    /// The snake's head starts on the apple with the wall in the first direction: the move is
    /// blocked, yet the snake has grown by one cell and can still be drawn and move the second way.
    /// </summary>
    private void AssertAnAppleByTheWallGrowsTheSnake(Func<string, object?[], object?> call, List<int[]> snake, string intoTheWall, string along, int[] head)
    {
        var apples = new List<int[]> { (int[])snake[0].Clone() };

        Assert.True((bool)call("EvaluateTheSituation", new object?[] { snake, apples, noGhosts, 0 })!);
        call("Movement", new object?[] { snake, apples, noGhosts, 0, intoTheWall });

        Assert.Equal(4, snake.Count);
        Assert.All(snake, cell => Assert.True(cell[0] >= 0 && cell[1] >= 0));
        ConsoleScript.Run("", () => call("Display", new object?[] { snake, apples, noGhosts }));

        call("Movement", new object?[] { snake, apples, noGhosts, 0, along });
        Assert.Equal(head, snake[0]);
        Assert.Equal(4, snake.Count);
    }

    [Fact]
    public void EatingAnAppleByTheWall_GrowsTheSnakeWithoutANegativeCell()
    {
        // Rows come first here; the board starts at row 5, column 10.
        var snake = new List<int[]> { new[] { 6, 20 }, new[] { 7, 20 }, new[] { 8, 20 } };
        AssertAnAppleByTheWallGrowsTheSnake((method, arguments) => Call(method, arguments), snake, "up", "left", new[] { 6, 19 });
    }

    [Fact]
    public void EvaluateTheSituation_IsFalseOnlyWithAGhostOnTheHead()
    {
        var snake = new List<int[]> { new[] { 10, 20 }, new[] { 10, 19 } };
        var apples = new List<int[]> { new[] { 12, 12 } };

        Assert.True((bool)Call("EvaluateTheSituation", snake, apples, new List<int[]> { new[] { 10, 19 } }, 0)!);
        Assert.False((bool)Call("EvaluateTheSituation", snake, apples, new List<int[]> { new[] { 10, 20 } }, 0)!);
    }

    [Fact]
    public void LevelIsCompletedByItsApplesButNotInEndlessMode()
    {
        int[] amountOfApples = { 5, 10, 15, 1 };

        Set("collectedApples", 4);
        Assert.False((bool)Call("IsLevelCompleted", 1, amountOfApples)!);
        Set("collectedApples", 5);
        Assert.True((bool)Call("IsLevelCompleted", 1, amountOfApples)!);
        Assert.False((bool)Call("IsLevelCompleted", 2, amountOfApples)!);
        Assert.True((bool)Call("IsLevelCompleted", 4, amountOfApples)!);

        Set("isEndlessMode", true);
        Assert.False((bool)Call("IsLevelCompleted", 4, amountOfApples)!);
    }

    [Theory]
    [InlineData(typeof(Games2023.SnakeGame))]
    [InlineData(typeof(global::SnakeGame))]
    public void SnakeWithoutOffsets_EatingAnAppleByTheWallGrowsTheSnakeWithoutANegativeCell(Type type)
    {
        // Columns come first in these copies, counted from the inside of the frame.
        object copy = Activator.CreateInstance(type, true)!;
        var snake = new List<int[]> { new[] { 0, 5 }, new[] { 1, 5 }, new[] { 2, 5 } };
        AssertAnAppleByTheWallGrowsTheSnake((method, arguments) => type.GetMethod(method, Private)!.Invoke(copy, arguments), snake, "left", "up", new[] { 0, 4 });
    }
}
