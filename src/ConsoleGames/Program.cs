/*
 * Shows a numbered menu of the given games, each with its high score once it has one, and reads a
 * game and a level through ReadNumber. It then plays that game and keeps the returned Score as the
 * game's HighScore if it beats the stored one. Main passes Run a fixed array of game objects, so
 * the high scores last only while the program runs. Entering 0, or input running out at either
 * prompt, ends Run.
 */
using System;
using ConsoleGames.Games;
using ConsoleGames.Games2023Org;
using ConsoleGames.GamesJalvolia2024;

namespace ConsoleGames;

/// <summary>
/// The collection's menu: lists each game once, in its fullest copy, plays the chosen one at the
/// chosen level and keeps each game's best Score for the run of the program.
/// </summary>
public class Program
{
    public static void Main()
    {
        Run(new Game[]
        {
            new Buchstabensalat(),
            new DartsJALVOLIA(),
            new AsteroidsOOPSCA(),
            new Breakout(),
            new Games2023Org.CarGame(),
            new CarGameJalvolia2024(),
            new Games2024.Memory(),
            new Games2023.SimonSays(),
            new Games2024.SnakeGame(),
            new Battle(),
            new Labyrinth()
        });
    }

    public static void Run(Game[] games)
    {
        while (true)
        {
            Console.WriteLine();
            for (int i = 0; i < games.Length; i++)
            {
                Game game = games[i];
                // HighScore stays null until the game's first finished play, and until then the
                // suffix is left off the line.
                string highScore = game.HighScore == null ? "" : $", high score {game.HighScore.Points}";
                Console.WriteLine($"{i + 1}. {game.Name} ({game.Year}, {game.Credits}){highScore}");
            }
            // The range includes 0 so that 0 can end the menu; a null answer means the input has
            // ended, and both return.
            int? choice = ReadNumber($"Choose a game (1-{games.Length}, 0 ends): ", 0, games.Length);
            if (choice == null || choice == 0)
            {
                return;
            }

            // Menu numbers start at 1, so entering 3 picks games[2].
            Game chosen = games[choice.Value - 1];
            Console.WriteLine(chosen.Description);
            Console.WriteLine(chosen.Rules);
            // If the input ends at this prompt, the whole menu ends, not just this game's turn.
            int? level = ReadNumber($"Level (1-{chosen.LevelMax}): ", 1, chosen.LevelMax);
            if (level == null)
            {
                return;
            }

            Console.Clear();
            Score score = chosen.Play(level.Value);
            // After Play returns, colours and the cursor are put back, so a game that changed them
            // does not leave the menu looking that way.
            Console.ResetColor();
            Console.CursorVisible = true;
            Console.Clear();
            Console.WriteLine($"Points: {score.Points}, Level: {score.Level}, Completed: {score.LevelCompleted}");
            // The comparison is strict, so a tie keeps the older score. With TheHigherTheBetter
            // false and plays of 5, 9 and 2, the kept score goes 5, stays 5, then becomes 2.
            if (chosen.HighScore == null
                || (chosen.TheHigherTheBetter ? score.Points > chosen.HighScore.Points : score.Points < chosen.HighScore.Points))
            {
                chosen.HighScore = score;
            }
        }
    }

    /// <summary>
    /// Asks until a whole number from min to max is entered; null once the input has ended.
    /// </summary>
    private static int? ReadNumber(string prompt, int min, int max)
    {
        while (true)
        {
            Console.Write(prompt);
            string? line = Console.ReadLine();
            if (line == null)
            {
                return null;
            }
            // TryParse rejects empty and non-numeric lines. Those lines and out-of-range numbers
            // print the hint and ask again.
            if (int.TryParse(line, out int number) && number >= min && number <= max)
            {
                return number;
            }
            Console.WriteLine("Please enter a number from " + min + " to " + max + ".");
        }
    }
}
