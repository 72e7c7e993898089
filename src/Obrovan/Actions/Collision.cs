namespace Obrovan.Actions;

public class Collision
{
    public static bool CheckForCollision()
    {
        // Try to get rid off all the unnecessary checks acoording to character limitations
        if (Runtime.currentJumpHeight >= 4)
        {
            return false;
        }

        for (int i = 0; i < 4 - Runtime.currentJumpHeight; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if ((Graphics.Character.character[4 + Runtime.currentJumpHeight + i][j] != -1) && (Runtime.currentObstacleMatrix![i][j + 1] != -1))
                {
                    return true;
                }
            }
        }

        return false;
    }
}
