/*
 * Runs an endless-runner game loop on the console. It builds the background and the obstacles
 * once, then on each frame reads keys, advances any jump, shifts and renders the world, and writes
 * it out. It then turns elapsed seconds into points and level, and stops at the first collision.
 * The helpers share state through static Runtime fields, and each frame calls them in this order.
 */
using Obrovan.Actions;
using Obrovan.Displaying;
using Obrovan.Graphics;

namespace Obrovan;

public class Program
{
    public static void Main()
    {
        Console.CursorVisible = false;
        Console.Clear();
        Background.CreateBackground();
        Obstacles.CreateObstacles();
        Runtime.gameTimer.Start();
        Runtime.shiftTimer.Start();

        while (true)
        {
            KeyboardInput.Input();
            if (Runtime.isJumping)
            {
                // The jump's state is worked out from the time since the jump began, converted
                // from milliseconds to seconds.
                CharacterJump.JumpInformation(Runtime.jumpTimer.ElapsedMilliseconds / 1000.0);
            }
            Shift.ShiftGame();
            GameRender.Renderer();
            Show.WriteMatrix(Runtime.currentMatrix!);
            // Points are the whole seconds since the game timer started, so they only depend on
            // how long the player survives.
            Runtime.points = (int)Runtime.gameTimer.Elapsed.TotalSeconds;
            UpdateLevel();
            Show.WritePoints();
            if (Collision.CheckForCollision())
            {
                break;
            }
            Thread.Sleep(Constants.THREAD_PAUSE);
        }

        Runtime.gameTimer.Stop();
        Console.ResetColor();
        Console.SetCursorPosition(0, Constants.GAME_HEIGHT);
        Console.WriteLine("GAME OVER! Score: " + Runtime.points);
        Console.CursorVisible = true;
    }

    /// <summary>
    /// Once the points reach the level's goal, the level rises, the goal moves on by LEVEL_STEPS
    /// and the game speeds up.
    /// </summary>
    public static void UpdateLevel()
    {
        // With a goal of 50, reaching 50 points gives level 2 and a goal of 50 + LEVEL_STEPS. The
        // level rises at most one step per call, but the call runs every frame.
        if (Runtime.points >= Runtime.currentLevelGoal)
        {
            Runtime.currentLevel++;
            Runtime.currentLevelGoal += Constants.LEVEL_STEPS;
            Runtime.timeFactor += Constants.TIME_FACTOR_STEP;
        }
    }
}
