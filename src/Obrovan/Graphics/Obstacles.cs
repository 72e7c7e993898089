/*
 * Generates the five-row obstacle band that scrolls under the character. NextColumn produces the
 * band one column at a time from shared Runtime state. While an obstacle is active, it outputs the
 * next sprite column, aligned to the bottom. Otherwise it counts down the gap and picks a new
 * obstacle when the count reaches zero. CreateObstacles fills the first band, and UpdateObstacles
 * shifts the band left by one and appends the next column.
 */
namespace Obrovan.Graphics;

public class Obstacles
{
    private static Random random = new Random();

    /// <summary>
    /// After an obstacle, the gap is this many columns (32) plus 0 to 15.
    /// </summary>
    private static int MINIMAL_DISTANCE = Constants.GAME_HEIGHT;

    private static int[][][] obstacles = {
            new int[][]
            {
                    new int[] {-1, 11, 11, -1},
                    new int[] {3, 11, 11, 3},
                    new int[] {7, 3, 8, 8},
                    new int[] {-1, 7, 8, -1}
            },
            new int[][]
            {
                    new int[] {-1, 3, 3, 11, 11, 11, 8, -1, -1},
                    new int[] {8, 7, 11, 11, 11, 3, 3, 7, 8},
                    new int[] {8, 3, 3, 3, 11, 3, 3, 11, 8},
                    new int[] {-1, 8, 8, 3, 11, 11, 3, 11, 8},
                    new int[] {-1, -1, 8, 8, 7, -1, 3, 11, -1}
            }};


    /// <summary>
    /// Holds {height, width} for each sprite, matching the arrays above.
    /// </summary>
    private static int[][] obstacleDimensions = { new int[] { 4, 4 }, new int[] { 5, 9 } };

    public static void CreateObstacles()
    {
        // Initialize the 2D array with the desired size and fill it with -1
        Runtime.currentObstacleMatrix = new int[5][];
        for (int i = 0; i < 5; i++)
        {
            Runtime.currentObstacleMatrix[i] = Enumerable.Repeat(-1, Constants.GAME_WIDTH).ToArray();
        }

        // Select beginning on obstacle
        SelectObstacleType();

        // The first obstacle is already selected, so it begins at column distance − 1. E.g. a
        // distance of 35 puts its left edge at column 34, and the columns before it stay empty.
        Runtime.distanceToNextObstacle = Constants.START_ZONE + random.Next(0, Constants.ADDITIONAL_SPACE + 1);

        for (int i = (Runtime.distanceToNextObstacle - 1); i < Constants.GAME_WIDTH; i++)
        {
            int[] column = NextColumn();

            for (int j = 0; j < 5; j++)
            {
                Runtime.currentObstacleMatrix[j][i] = column[j];
            }
        }
    }

    public static void UpdateObstacles()
    {
        int[] column = NextColumn();

        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < Constants.GAME_WIDTH - 1; j++)
            {
                Runtime.currentObstacleMatrix[i][j] = Runtime.currentObstacleMatrix[i][j + 1];
            }

            Runtime.currentObstacleMatrix[i][Constants.GAME_WIDTH - 1] = column[i];
        }
    }

    public static int[] NextColumn()
    {
        int[] result = Enumerable.Repeat(-1, 5).ToArray();

        if (Runtime.hasCurrentlyObstacle)
        {
            // E.g. for type 0, with height 4, currentY = 1, so rows 1 to 4 take sprite rows 0 to 3
            // and row 0 stays -1. currentX counts up from 0 as the remaining width drops.
            int currentY = 5 - obstacleDimensions[Runtime.currentObstacleType][0];
            int currentX = obstacleDimensions[Runtime.currentObstacleType][1] - Runtime.remainingObstacleWidth;

            for (int i = currentY; i < 5; i++)
            {
                result[i] = obstacles[Runtime.currentObstacleType][i - currentY][currentX];
            }

            Runtime.remainingObstacleWidth--;

            if (Runtime.remainingObstacleWidth == 0)
            {
                Runtime.distanceToNextObstacle = MINIMAL_DISTANCE + random.Next(0, Constants.ADDITIONAL_SPACE + 1);
                Runtime.hasCurrentlyObstacle = false;
            }
        }
        else
        {
            Runtime.distanceToNextObstacle--;
            // The column that brings the gap to zero is still empty, and the new obstacle starts
            // on the next call.
            if (Runtime.distanceToNextObstacle == 0)
            {
                SelectObstacleType();
            }
        }

        return result;
    }

    private static void SelectObstacleType()
    {
        // Each sprite has an even chance, and the remaining width is set to that sprite's full
        // width.
        if (random.Next(0, 2) == 0)
        {
            Runtime.currentObstacleType = 0;
            Runtime.remainingObstacleWidth = obstacleDimensions[0][1];
        }
        else
        {
            Runtime.currentObstacleType = 1;
            Runtime.remainingObstacleWidth = obstacleDimensions[1][1];
        }
        Runtime.hasCurrentlyObstacle = true;
    }
}
