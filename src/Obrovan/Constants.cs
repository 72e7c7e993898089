/*
 * Shared tuning values: field size in cells, timing, scroll speed, obstacle spacing and jump
 * physics.
 */
namespace Obrovan;

public class Constants
{
    public const int GAME_WIDTH = 119; // Character Width
    public const int GAME_HEIGHT = 32; // Character Height

    public const int THREAD_PAUSE = 80;
    public const double GAME_SPEED = 25;

    public const int LEVEL_STEPS = 50;
    public const double TIME_FACTOR_STEP = 0.2;

    /// <summary>
    /// The members are listed in ConsoleColor order, so a member's integer is a pixel value that
    /// Show maps to the matching console color.
    /// </summary>
    public enum Colors
    {
        Black, DarkBlue, DarkGreen, DarkCyan, DarkRed, DarkMagenta, DarkYellow, Gray,
        DarkGray, Blue, Green, Cyan, Red, Magenta, Yellow, White
    }

    public const double MAGENTA_CHANCE = 0.1;

    public const int START_ZONE = 30;
    public const int ADDITIONAL_SPACE = 15;

    public const double JUMP_VELOCITY = 25.0;
    public const double GRAVITATION = 40.0;
}
