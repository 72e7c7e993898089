/*
 * Abstract base for a console game: text metadata, a year, a maximum level, a settable high score,
 * and Play, which takes a level and returns a Score.
 */
namespace ConsoleGames;

public abstract class Game
{
    public abstract string Name { get; }
    public abstract string Description { get; }
    public abstract string Rules { get; }
    public abstract string Credits { get; }
    public abstract int Year { get; }
    public abstract int LevelMax { get; }
    public abstract bool TheHigherTheBetter { get; }
    public abstract Score HighScore { get; set; }
    public abstract Score Play(int level);
}
