/*
 * Global mutable game state shared by the game's classes: frame matrices indexed [row][column],
 * obstacle generation counters, score and level, and the stopwatches and flags for scrolling and
 * jumping.
 */
global using System.Diagnostics;
namespace Obrovan;

public class Runtime
{
    public static int[][]? currentMatrix;
    public static int[][]? currentBackgroundMatrix;
    /// <summary>
    /// These stay null until CreateBackground and CreateObstacles run. The frame methods rely on
    /// both being set.
    /// </summary>
    public static int[][]? currentObstacleMatrix;
    public static int currentObstacleType;
    public static int distanceToNextObstacle;
    public static int remainingObstacleWidth;
    public static bool hasCurrentlyObstacle;
    public static int points = 0;
    public static Stopwatch gameTimer = new();
    public static double timeFactor = 1;

    public static int currentLevel = 1;
    public static int currentLevelGoal = 50;

    public static Stopwatch shiftTimer = new();
    public static double timeOverflow = 0;

    public static bool isJumping = false;
    public static bool isGoingDown = false;
    public static int currentJumpHeight = 0;

    public static Stopwatch jumpTimer = new();
    public static double weight = 0;
}
