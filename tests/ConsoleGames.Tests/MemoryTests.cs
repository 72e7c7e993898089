/*
 * Runs the same checks against three Memory copies whose private methods take slightly different
 * arguments. On the 2×2 Board, card 0 lies at (0,0) and (1,1) and card 1 at the other two cells.
 * Faces holds each card's face and Covered the hidden face. Check builds the argument list each
 * copy expects, and reads the outcome from the last argument, which is passed by reference.
 */
using System.Reflection;

namespace ConsoleGames.Tests;

public class MemoryTests
{
    private static readonly string[] Covered = { "covered" };
    private static readonly string[][] Faces = { new[] { "zero" }, new[] { "one" } };
    private static readonly int[,] Board = { { 0, 1 }, { 1, 0 } };
    // The 2023Org copy keeps the faces laid out as on the board, at x + y * size.
    private static readonly string[][] LaidOut = { Faces[0], Faces[1], Faces[1], Faces[0] };

    public static readonly TheoryData<Type> Copies = new() { typeof(Games2024.Memory), typeof(Games2023.Memory), typeof(Games2023Org.Memory) };

    private static object? Call(object game, string method, params object?[] arguments) =>
        game.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(game, arguments);

    [Theory]
    [MemberData(nameof(Copies))]
    public void RandomPositions_GivesEachCardTwiceOnEveryLevelsBoard(Type type)
    {
        object game = Activator.CreateInstance(type)!;
        for (int level = 1; level <= 3; level++)
        {
            string[][] deck = Enumerable.Range(0, 18).Select(card => new[] { card.ToString() }).ToArray();
            // The 2024 copy takes only the level, and the other copies also take the deck.
            object?[] arguments = type == typeof(Games2024.Memory) ? new object?[] { level } : new object?[] { level, deck };
            var (board, size) = ((int[,], int))Call(game, "randomPositions", arguments)!;

            // Levels 1, 2 and 3 give boards of 2×2, 4×4 and 6×6. The largest has 36 cells, or 18
            // pairs, which is exactly the 18-card deck.
            Assert.Equal(level * 2, size);
            Assert.Equal(size, board.GetLength(0));
            Assert.Equal(size, board.GetLength(1));
            var counts = board.Cast<int>().GroupBy(card => card).ToList();
            Assert.Equal(size * size / 2, counts.Count);
            Assert.All(counts, card => Assert.Equal(2, card.Count()));
            if (type == typeof(Games2023Org.Memory))
            {
                var laidOut = (string[][])arguments[1]!;
                Assert.Equal(size * size, laidOut.Length);
                // Cell 6 of a 4×4 board is row 6 / 4 = 1 and column 6 % 4 = 2. Assert.Same
                // requires the very same face array from the deck, not a copy.
                Assert.All(Enumerable.Range(0, size * size), cell => Assert.Same(deck[board[cell / size, cell % size]], laidOut[cell]));
            }
        }
    }

    private static bool Check(object game, string[][] cards, int x, int y, int firstX, int firstY)
    {
        object?[] arguments = game is Games2023Org.Memory
            ? new object?[] { x, y, firstX, firstY, cards, LaidOut, 2, false }
            : new object?[] { Board, x, y, firstX, firstY, cards, Faces, 2, false };
        ConsoleScript.Run("", () => Call(game, "CheckforSuccess", arguments));
        // Invoke copies the by-reference result back into the array, so its last element holds the
        // outcome.
        return (bool)arguments[^1]!;
    }

    [Theory]
    [MemberData(nameof(Copies))]
    public void CheckforSuccess_OpensAMatchingPairAndLeavesAMismatchCovered(Type type)
    {
        object game = Activator.CreateInstance(type)!;
        // The cards are indexed x + y * 2, so cards[3] is the cell (1,1).
        string[][] cards = { Covered, Covered, Covered, Covered };

        // (1,0) holds card 1 and (0,0) holds card 0, so there is no match and every card stays
        // covered.
        Assert.False(Check(game, cards, 1, 0, 0, 0));
        Assert.All(cards, card => Assert.Same(Covered, card));

        // (1,1) holds card 0, like (0,0), so both slots 0 and 3 show Faces[0] and slot 1 stays
        // covered.
        Assert.True(Check(game, cards, 1, 1, 0, 0));
        Assert.Same(Faces[0], cards[0]);
        Assert.Same(Faces[0], cards[3]);
        Assert.Same(Covered, cards[1]);

        // Choosing (1,0) twice is not a pair, even though it is the same card.
        Assert.False(Check(game, cards, 1, 0, 1, 0));
        Assert.Same(Covered, cards[1]);
    }

    [Fact]
    public void CheckforWin_OnlyWhenNoCoveredCardIsLeft()
    {
        var game = new Games2024.Memory();
        string[][] cards = { Faces[0], Faces[1], Faces[1], Covered };
        // One covered card is left, so the game is not won yet. Uncovering it with its face makes
        // the same call return true.
        Assert.False((bool)Call(game, "CheckforWin", cards, 2, Faces, Board)!);

        cards[3] = Faces[0];
        Assert.True((bool)Call(game, "CheckforWin", cards, 2, Faces, Board)!);
    }
}
