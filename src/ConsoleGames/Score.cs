/*
 * Holds one play's result: its points, the level played and whether it was completed.
 */
namespace ConsoleGames;

public class Score
{
    public int Points { get; set; }
    public int Level { get; set; }
    public bool LevelCompleted { get; set; }
}
