/*
 * Keeps the background matrix, in which every cell is empty except the two bottom grass rows.
 * CreateBackground fills those rows, and UpdateBackground scrolls them one column left per step
 * and adds fresh cells at the right edge. Grass colors come from WeightedColorSelection, whose
 * shared weight makes Magenta cells tend to follow Magenta cells.
 */
namespace Obrovan.Graphics;

public class Background
{
    private static double WEIGHT_VALUE = 0.8;

    public static void CreateBackground()
    {
        // Deklaration der benötigten Größen
        Runtime.currentBackgroundMatrix = new int[Constants.GAME_HEIGHT][];
        for (int i = 0; i < Constants.GAME_HEIGHT; i++)
        {
            Runtime.currentBackgroundMatrix[i] = Enumerable.Repeat(-1, Constants.GAME_WIDTH).ToArray();
        }

        int[,] grass_values = new int[Constants.GAME_WIDTH, 2];

        // Initialisierung der Grasschicht
        for (int i = 0; i < Constants.GAME_WIDTH; i++)
        {
            int j = 0;
            while(j < 2)
            {
                // Colors are drawn column by column, taking both rows of a column in turn. The
                // weight carried between calls therefore links cells that are next to each other
                // vertically and horizontally.
                grass_values[i, j] = WeightedColorSelection();
                j++;
            }
        }

        for (int i = 0; i < 2; i++)
        {
            int[] row = new int[Constants.GAME_WIDTH];
            for (int j = 0; j < Constants.GAME_WIDTH; j++)
            {
                row[j] = grass_values[j, i];
            }
            // grass_values[*,0] becomes the bottom row, and grass_values[*,1] becomes the row
            // above it.
            Runtime.currentBackgroundMatrix[Constants.GAME_HEIGHT - i - 1] = row;
        }
    }

    public static void UpdateBackground()
    {
        // Shift der Matrix um eine Einheit nach links
        for (int j = 0; j < Constants.GAME_WIDTH - 1; j++)
        {
            Runtime.currentBackgroundMatrix[Constants.GAME_HEIGHT - 1][j] = Runtime.currentBackgroundMatrix[Constants.GAME_HEIGHT - 1][j + 1];
            Runtime.currentBackgroundMatrix[Constants.GAME_HEIGHT - 2][j] = Runtime.currentBackgroundMatrix[Constants.GAME_HEIGHT - 2][j + 1];
        }

        // Generiere neue Werte am rechten Ende
        Runtime.currentBackgroundMatrix[Constants.GAME_HEIGHT - 1][Constants.GAME_WIDTH - 1] = WeightedColorSelection();
        Runtime.currentBackgroundMatrix[Constants.GAME_HEIGHT - 2][Constants.GAME_WIDTH - 1] = WeightedColorSelection();
    }

    public static int WeightedColorSelection()
    {
        Random random = new Random();

        // roll is one of 0.0, 0.1 … 0.9. With weight 0, only a roll of 0.0 gives Magenta, which is
        // one roll in ten. After Magenta the weight is 0.8, so at most one roll in ten can then
        // give DarkMagenta.
        double roll = random.Next(0, 10) / 10.0;

        if (roll >= Constants.MAGENTA_CHANCE + Runtime.weight)
        {
            Runtime.weight = 0;
            return (int)Constants.Colors.DarkMagenta;
        }
        else
        {
            Runtime.weight = WEIGHT_VALUE;
            return (int)Constants.Colors.Magenta;
        }
    }
}
