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

    [Fact]
    public void EatingAnAppleByTheWall_GrowsTheSnakeWithoutANegativeCell()
    {
        var snake = new List<int[]> { new[] { 6, 20 }, new[] { 7, 20 }, new[] { 8, 20 } };
        var apples = new List<int[]> { new[] { 6, 20 } };

        Assert.True((bool)Call("EvaluateTheSituation", snake, apples, noGhosts, 0)!);
        Call("Movement", snake, apples, noGhosts, 0, "up");

        Assert.Equal(4, snake.Count);
        Assert.All(snake, cell => Assert.True(cell[0] >= 0 && cell[1] >= 0));
        ConsoleScript.Run("", () => Call("Display", snake, apples, noGhosts));

        Call("Movement", snake, apples, noGhosts, 0, "left");
        Assert.Equal(new[] { 6, 19 }, snake[0]);
        Assert.Equal(4, snake.Count);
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
        object copy = Activator.CreateInstance(type, true)!;
        object? CallCopy(string method, params object?[] arguments) => type.GetMethod(method, Private)!.Invoke(copy, arguments);
        var snake = new List<int[]> { new[] { 0, 5 }, new[] { 1, 5 }, new[] { 2, 5 } };
        var apples = new List<int[]> { new[] { 0, 5 } };

        Assert.True((bool)CallCopy("EvaluateTheSituation", snake, apples, noGhosts, 0)!);
        CallCopy("Movement", snake, apples, noGhosts, 0, "left");

        Assert.Equal(4, snake.Count);
        Assert.All(snake, cell => Assert.True(cell[0] >= 0 && cell[1] >= 0));
        ConsoleScript.Run("", () => CallCopy("Display", snake, apples, noGhosts));

        CallCopy("Movement", snake, apples, noGhosts, 0, "up");
        Assert.Equal(new[] { 0, 4 }, snake[0]);
        Assert.Equal(4, snake.Count);
    }
}
