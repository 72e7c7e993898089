/*
 * Draws console graphics at fixed cursor positions. It prints a hollow rectangle of 'X' for the
 * board and single characters at a list of coordinates, which can later be blanked again.
 */
using System;
namespace ConsoleGames.Games
{
    public class SetBoard
    {
        
        /// <summary>
        /// (x, y) is the top-left corner, so width 5 and height 3 give "XXXXX", "X   X", "XXXXX". A
        /// width below 2 makes the string constructor throw ArgumentOutOfRangeException, and a
        /// height of 1 draws only the top row.
        /// </summary>
        public void PrintBoard(int x, int y, int widht, int height) 
        {
            char element = 'X';
            string Top_Bottum = new string(element, widht);
            string SideElement = element.ToString();
            string body = new string(' ', widht - 2);
            string Full_Body = SideElement + body + SideElement;

            for (int i = 0; i < height; i++) 
            {
                if (i == 0 || i == height - 1) 
                {
                    // The cursor is set before every row, so the line break from WriteLine never
                    // decides where the next row lands.
                    Console.SetCursorPosition(x, y + i);
                    Console.WriteLine(Top_Bottum);
                }
                else
                {
                    Console.SetCursorPosition(x, y + i);
                    Console.WriteLine(Full_Body);
                }
            }
        }
        /// <summary>
        /// Each row of cords is one point, with column 0 as x and column 1 as y.
        /// </summary>
        public void PrintObstacles(int [,]cords)
        {
            char symbol = 'N';
            for( int i = 0; i < cords.GetLength(0); i++)
            {
                Console.SetCursorPosition(cords[i, 0], cords[i, 1]);
                Console.Write(symbol);
            }

        }
        /// <summary>
        /// Writes a space at the same points, which erases what PrintObstacles drew there.
        /// </summary>
        public void DeleteObstacles(int[,] cords)
        {
            char symbol = ' ';
            for (int i = 0; i < cords.GetLength(0); i++)
            {
                Console.SetCursorPosition(cords[i, 0], cords[i, 1]);
                Console.Write(symbol);

            }
        }


    }


}
