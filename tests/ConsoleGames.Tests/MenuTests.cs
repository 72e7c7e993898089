/*
 * Tests the menu loop with ScriptedGame, a Game whose Play returns queued points and records each
 * level it is asked for. The real game list from Main is tested too. Console input is scripted
 * line by line. Parallel runs are turned off for the whole assembly, because the tests swap the
 * process-wide console and share static game state.
 */
using ConsoleGames;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConsoleGames.Tests;

public class MenuTests
{
    private class ScriptedGame : Game
    {
        /// <summary>
        /// Each Play takes the next queued value, so a test must queue one value for every play it
        /// scripts.
        /// </summary>
        private readonly Queue<int> points;
        public ScriptedGame(string name, bool higherIsBetter, params int[] points)
        {
            Name = name;
            TheHigherTheBetter = higherIsBetter;
            this.points = new Queue<int>(points);
        }
        public override string Name { get; }
        public override string Description => "about " + Name;
        public override string Rules => "rules of " + Name;
        public override string Credits => "tester";
        public override int Year => 2024;
        public override int LevelMax => 3;
        public override bool TheHigherTheBetter { get; }
        /// <summary>
        /// It starts as null, which the menu reads as no high score yet.
        /// </summary>
        public override Score HighScore { get; set; } = null!;
        public List<int> LevelsPlayed { get; } = new();
        public override Score Play(int level)
        {
            LevelsPlayed.Add(level);
            return new Score { Points = points.Dequeue(), Level = level };
        }
    }

    private static string RunMenu(string input, params Game[] games) =>
        ConsoleScript.Run(input, () => Program.Run(games));

    [Fact]
    public void Main_ListsEachGameOfTheCollectionOnce()
    {
        // Entering 0 at once prints only the list and ends the menu.
        string output = ConsoleScript.Run("0\n", Program.Main);

        string[] names = { "Buchstabensalat", "DartsJalvolia", "Asteroids Game", "Breakout", "CarGame", "Car Game Jalvolia 2023",
            "Memory", "Simon Says", "Snake", "The Supermarket Experience", "Labyrinth" };
        for (int i = 0; i < names.Length; i++)
        {
            Assert.Contains($"{i + 1}. {names[i]} (", output);
        }
        // No twelfth entry appears, so the list holds exactly these eleven games.
        Assert.DoesNotContain($"{names.Length + 1}. ", output);
    }

    [Fact]
    public void Menu_ListsEveryGame_PlaysTheChosenOneAndEndsOnZero()
    {
        var first = new ScriptedGame("First", true, 7);
        var second = new ScriptedGame("Second", true, 3);

        // 2 chooses Second and 3 is its level. The next menu shows its high score of 3, and 0 ends
        // it.
        string output = RunMenu("2\n3\n0\n", first, second);

        Assert.Contains("1. First (2024, tester)", output);
        Assert.Contains("2. Second (2024, tester)", output);
        Assert.Contains("about Second", output);
        Assert.Contains("rules of Second", output);
        Assert.Equal(new[] { 3 }, second.LevelsPlayed);
        Assert.Empty(first.LevelsPlayed);
        Assert.Contains("Points: 3, Level: 3, Completed: False", output);
        Assert.Contains("2. Second (2024, tester), high score 3", output);
    }

    [Fact]
    public void Menu_AsksAgainAfterAWrongEntryAtBothPrompts()
    {
        var game = new ScriptedGame("Only", true, 1);

        // The six rejected entries are: empty, abc and 2 (out of range for one game) at the game
        // prompt, then 0, x and 4 at the level prompt. Level 2 is played, and the final 0 ends the
        // menu.
        string output = RunMenu("\nabc\n2\n1\n0\nx\n4\n2\n0\n", game);

        Assert.Equal(new[] { 2 }, game.LevelsPlayed);
        Assert.Equal(6, output.Split("Please enter a number").Length - 1);
    }

    [Fact]
    public void HighScore_KeepsTheBetterPointsInTheGamesDirection()
    {
        var higher = new ScriptedGame("Higher", true, 5, 9, 2);
        var lower = new ScriptedGame("Lower", false, 5, 9, 2);

        // Each run plays game 1 at level 1 three times, scoring 5, 9 and 2. The higher-is-better
        // game keeps 9 and the other keeps 2.
        RunMenu("1\n1\n1\n1\n1\n1\n0\n", higher);
        RunMenu("1\n1\n1\n1\n1\n1\n0\n", lower);

        Assert.Equal(9, higher.HighScore.Points);
        Assert.Equal(2, lower.HighScore.Points);
    }
}
