/*
 * A darts prototype whose Play only prints the board number for five test angles and returns an
 * empty score. angleToSlice turns an angle in degrees into a board number by looking it up in
 * sliceOrder.
 */
using System;

namespace ConsoleGames.Games
{
    public class DartsJALVOLIA : Game
    {
        /// <summary>
        /// Holds the 20 board numbers in slice order, each covering 18 degrees, with the first
        /// slice centred on angle 0.
        /// </summary>
        private int[] sliceOrder = { 6, 13, 4, 18, 1, 20, 5, 12, 9, 14, 11, 8, 16, 7, 19, 3, 17, 2, 15, 10 };
        private int[] radiiOuter = { 10, 20, 50, 60, 90, 100 };
        public override string Name => "DartsJalvolia";

        public override string Description => " ";

        public override string Rules => " ";

        public override string Credits => "Max Muster, author@mail.example";

        public override int Year => 2021;

        public override int LevelMax => 1;

        public override bool TheHigherTheBetter => true;

        public override Score HighScore { get; set; }

        /// <summary>
        /// Prints 13, 6, 6, 6, 6, showing the boundary between the first two slices.
        /// </summary>
        public override Score Play(int level)
        {
            Console.WriteLine(angleToSlice(9));
            Console.WriteLine(angleToSlice(8));
            Console.WriteLine(angleToSlice(0));
            Console.WriteLine(angleToSlice(-8));
            Console.WriteLine(angleToSlice(-9));
            Console.ReadLine();
            return new Score();
        }

        /// <summary>
        /// Adding 9 centres each 18-degree slice on its multiple of 18. Angles -9 through 8 give
        /// index 0 (board number 6), and 9 gives index 1 (board number 13).
        /// </summary>
        private int angleToSlice(int ang)
        {
            ang += 9;
            int index = ang / 18;
            return sliceOrder[index];
        }

        private int[] FieldNumberToCartCoords(int radPos, int Slice)
        {
            // For radPos 0 a new two-element array is returned, which C# fills with zeros.
            if (radPos == 0)
            {
                return new int[2];
            }
            else {
                if (radPos == 1)
                {

                }

                return new int[] { 1, 2 };
            }
        }
    }
}
