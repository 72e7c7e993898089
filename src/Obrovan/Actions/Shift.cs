/*
 * Advances the background and obstacles by whole steps of game time at GAME_SPEED steps per second
 * and carries the fractional step over. It then rebuilds the merged frame.
 */
using Obrovan.Displaying;
using Obrovan.Graphics;

namespace Obrovan.Actions;

public class Shift
{
    public static void ShiftGame()
    {
        double elapsedTime = (Runtime.shiftTimer.ElapsedMilliseconds / 1000.0) * Runtime.timeFactor + Runtime.timeOverflow;
        Runtime.shiftTimer.Restart();

        double steps = (Constants.GAME_SPEED * elapsedTime);
        // E.g. with 0.1 s elapsed, steps = 2.5, so two scroll steps run and 0.5 / 25 = 0.02 s
        // carries over to the next call.
        Runtime.timeOverflow = (steps - (int)steps) * (1 / Constants.GAME_SPEED);

        if (Math.Floor(steps) >= 1)
        {
            while (Math.Floor(steps) > 0)
            {
                Background.UpdateBackground();
                Obstacles.UpdateObstacles();
                steps--;
            }
        }

        GameRender.MergeBackgroundObstacles();
    }
}
