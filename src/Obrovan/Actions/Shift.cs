using Obrovan.Displaying;
using Obrovan.Graphics;

namespace Obrovan.Actions;

public class Shift
{
    public static void ShiftGame()
    {
        double timeZone = (Runtime.shiftTimer.ElapsedMilliseconds / 1000.0) * Runtime.timeFactor + Runtime.timeOverflow;
        Runtime.shiftTimer.Restart();

        double number = (Constants.GAME_SPEED * timeZone);
        Runtime.timeOverflow = (number - (int)number) * (1 / Constants.GAME_SPEED);

        if ((int)Math.Floor(number) >= 1)
        {
            while ((int)Math.Floor(number) > 0)
            {
                Background.UpdateBackground();
                Obstacles.UpdateObstacles();
                number--;
            }
        }

        GameRender.MergeBackgroundObstacles();
    }
}
