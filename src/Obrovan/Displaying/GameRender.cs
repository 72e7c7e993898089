/*
 * Builds each frame in Runtime.currentMatrix. MergeBackgroundObstacles starts the frame from fresh
 * copies of the background rows and lays the obstacle band over them. Renderer then paints the
 * character on top, so it must run after the merge, which replaces the matrix. Cells holding -1
 * are transparent in both overlays.
 */
namespace Obrovan.Displaying;

public class GameRender
{
    private const int CHARACTER_HEIGHT = 8;
    private const int CHARACTER_WIDTH = 8;

    /// <summary>
    /// The obstacle band starts at screen row 26, so it covers rows 26 to 30 and leaves row 31 as
    /// background only.
    /// </summary>
    private static int OBSTACLE_START = (Constants.START_ZONE - 4);

    public static void Renderer()
    {
        // At jump height 0 the sprite fills rows 22 to 29 and columns 1 to 8. Each row of jump
        // height moves it up by one.
        int lowerBoundIndex = Math.Max(0, Constants.START_ZONE - Runtime.currentJumpHeight);
        int upperBoundIndex = Math.Max(0, Constants.START_ZONE - Runtime.currentJumpHeight - CHARACTER_HEIGHT);

        for (int i = upperBoundIndex; i < lowerBoundIndex; i++)
        {
            for (int j = 0; j < CHARACTER_WIDTH; j++)
            {
                int value = Graphics.Character.character[i - upperBoundIndex][j];

                if (value != -1)
                {
                    Runtime.currentMatrix[i][j + 1] = value;
                }
            }
        }
    }

    public static void MergeBackgroundObstacles()
    {
        Runtime.currentMatrix = new int[Constants.GAME_HEIGHT][];

        for (int i = 0; i < Constants.GAME_HEIGHT; i++)
        {
            if (i < OBSTACLE_START || i >= (Constants.GAME_HEIGHT - 1))
            {
                Runtime.currentMatrix[i] = (int[])Runtime.currentBackgroundMatrix![i].Clone();
            }
            else
            {
                Runtime.currentMatrix[i] = (int[])Runtime.currentBackgroundMatrix![i].Clone();

                for (int j = 0; j < Constants.GAME_WIDTH; j++)
                {
                    int value = Runtime.currentObstacleMatrix![i - OBSTACLE_START][j];
                    if (value != -1)
                    {
                        Runtime.currentMatrix[i][j] = value;
                    }
                }
            }
        }
    }
}
