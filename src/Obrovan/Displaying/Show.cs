/*
 * Draws the cell matrix and the score panel to the console. Each cell value is an index into
 * ConsoleColor, and -1 means empty.
 */
namespace Obrovan.Displaying;

public class Show
{
    private static ConsoleColor[] colors = (ConsoleColor[])Enum.GetValues(typeof(ConsoleColor));

    // Da siehe Progammierung -> modernes Konsolenlayout S. 97 Überschrift 2.16 verwendet.
    public static void WriteMatrix(int[][] matrix)
    {
        // Each cell becomes two characters at column col*2 with matching foreground and
        // background, which shows as a solid block. Cells holding -1 reset the colors and write
        // blanks, so every cell of the matrix area is rewritten on each call.
        for (int row = 0; row < matrix.Length; row++)
        {
            for (int col = 0; col < matrix[row].Length; col++)
            {
                int value = matrix[row][col];
                if (value != -1)
                {
                    ConsoleColor color = Show.colors[value];
                    Console.BackgroundColor = color;
                    Console.ForegroundColor = color;
                    Console.SetCursorPosition(col * 2, row);
                    Console.WriteLine("WW");
                }
                else
                {
                    Console.ResetColor();
                    Console.SetCursorPosition(col * 2, row);
                    Console.WriteLine("  "); // Leerzeichen einfügen
                }
            }
        }
        Console.ResetColor();
    }

    public static void WritePoints()
    {
        Console.ForegroundColor = Show.colors[(int)Constants.Colors.White];

        // Right-aligns the text against the doubled field width. E.g. 123 points gives x = 238 − 3
        // − 10 = 225 on row 5, and the level goes below it on row 6.
        Console.SetCursorPosition(Constants.GAME_WIDTH * 2 - Runtime.points.ToString().Length - 10, 5);
        Console.WriteLine("Score: " + Runtime.points);
        Console.SetCursorPosition(Constants.GAME_WIDTH * 2 - Runtime.currentLevel.ToString().Length - 10, 6);
        Console.WriteLine("Level: " + Runtime.currentLevel);
    }
}
