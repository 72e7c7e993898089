using System.Reflection;
using ConsoleGames.Games2024;

namespace ConsoleGames.Tests;

public class MemoryTests
{
    private readonly Memory game = new();
    private static readonly string[] Covered = { "covered" };
    private static readonly string[][] Faces = { new[] { "zero" }, new[] { "one" } };
    private static readonly int[,] Board = { { 0, 1 }, { 1, 0 } };

    private object? Call(string method, params object?[] arguments) =>
        typeof(Memory).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(game, arguments);

    [Theory]
    [InlineData(1, 2)]
    [InlineData(2, 4)]
    [InlineData(3, 6)]
    public void RandomPositions_GivesEachCardTwiceOnTheLevelsBoard(int level, int size)
    {
        var (board, boardSize) = ((int[,], int))Call("randomPositions", level)!;

        Assert.Equal(size, boardSize);
        Assert.Equal(size, board.GetLength(0));
        Assert.Equal(size, board.GetLength(1));
        var counts = board.Cast<int>().GroupBy(card => card).ToList();
        Assert.Equal(size * size / 2, counts.Count);
        Assert.All(counts, card => Assert.Equal(2, card.Count()));
    }

    [Fact]
    public void CheckforSuccess_OpensAMatchingPairAndLeavesAMismatchCovered()
    {
        string[][] cards = { Covered, Covered, Covered, Covered };
        object?[] mismatch = { Board, 1, 0, 0, 0, cards, Faces, 2, true };
        Call("CheckforSuccess", mismatch);
        Assert.False((bool)mismatch[8]!);
        Assert.All(cards, card => Assert.Same(Covered, card));

        object?[] match = { Board, 1, 1, 0, 0, cards, Faces, 2, false };
        Call("CheckforSuccess", match);
        Assert.True((bool)match[8]!);
        Assert.Same(Faces[0], cards[0]);
        Assert.Same(Faces[0], cards[3]);
        Assert.Same(Covered, cards[1]);

        object?[] sameCard = { Board, 1, 0, 1, 0, cards, Faces, 2, true };
        Call("CheckforSuccess", sameCard);
        Assert.False((bool)sameCard[8]!);
        Assert.Same(Covered, cards[1]);
    }

    [Fact]
    public void CheckforWin_OnlyWhenNoCoveredCardIsLeft()
    {
        string[][] cards = { Faces[0], Faces[1], Faces[1], Covered };
        Assert.False((bool)Call("CheckforWin", cards, 2, Faces, Board)!);

        cards[3] = Faces[0];
        Assert.True((bool)Call("CheckforWin", cards, 2, Faces, Board)!);
    }
}
