/*
 * Runs an endless road animation in the console, where a list holds one road-centre column per
 * screen row. Play starts every row at the middle column, then loops until Escape is pressed: it
 * redraws, shifts the road by one row and sleeps. Each shift adds a new centre near the previous one and drops the
 * oldest, so the road scrolls. A second updater can instead extend the road with whole runs of
 * offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ConsoleGames.GamesJalvolia2024
{
    public class CarGameJalvolia2024 : Game
    {
        public CarGameJalvolia2024() : base()
        {

        }

        public override string Name
        {
            get { return "Car Game Jalvolia 2023"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string Rules
        {
            get { return ""; }
        }

        public override string Credits
        {
            get { return "jalvolia"; }
        }

        public override int Year
        {
            get { return 2023; }
        }

        public override int LevelMax
        {
            get { return 1; }
        }

        public override bool TheHigherTheBetter
        {
            get { return true; }
        }

        public override Score HighScore { get; set; }

        /// <summary>
        /// Each run is a set of offsets added to the current centre. The zero-filled arrays keep
        /// the road straight for two to four rows, and the others bend it right or left by up to
        /// four columns.
        /// </summary>
        private List<int[]> StreetElements = new List<int[]>()
        {
            new int[2],
            new int[3],
            new int[4],
            new int[3]{0,1,2},
            new int[4]{0,1,2,3},
            new int[5]{0,1,2,3,4},
            new int[3]{0,-1,-2},
            new int[4]{0,-1,-2,-3},
            new int[5]{0,-1,-2,-3,-4}
        };

        private int[] GetRandomStreeElement()
        {
            var random = new Random();
            return StreetElements[random.Next(StreetElements.Count)];
        }

        public override Score Play(int level)
        {
            int nx = 100;
            int ny = 40;
            int streetWidth = 10;
            int delay = 100;
            List<int> street = new List<int> { };
            // With nx 100, every row starts at column 50, which gives exactly ny entries for both
            // updaters to index at ny - 1.
            for (int i = 0; i < ny; i++)
            {
                street.Add(nx / 2);
            }
            while (true)
            {
                Display(street, nx, ny, streetWidth);
                UpdateStreetRandom(street, streetWidth, nx, ny);
                Thread.Sleep(delay);
                if (Console.KeyAvailable && Console.ReadKey(true).Key == ConsoleKey.Escape)
                {
                    break;
                }
            }
            return new Score { Level = level };
        }

        /// <summary>
        /// Runs are drawn until every offset keeps both road edges strictly inside columns 0 and nx
        /// - 1. All of that run's centres are then appended, or, once the list exceeds ny + 1
        /// entries, the oldest entry is removed instead.
        /// </summary>
        private void UpdateStreetWithElements(List<int> street, int streetWidth, int nx, int ny)
        {
            if (street.Count <= ny + 1)
            {
                while (true)
                {
                    int[] element = GetRandomStreeElement();
                    bool isOk = true;
                    foreach (int offset in element)
                    {
                        if (street[ny - 1] - streetWidth / 2 + offset <= 0)
                        {
                            isOk = false;
                            break;
                        }
                        if (street[ny - 1] + streetWidth / 2 + offset >= nx - 1)
                        {
                            isOk = false;
                            break;
                        }
                    }
                    if (isOk)
                    {
                        foreach (int offset in element)
                        {
                            street.Add(street[ny - 1] + offset);
                        }
                        break;
                    }
                }
            }
            else
            {
                street.RemoveAt(0);
            }
        }

        private void UpdateStreetRandom(List<int> street, int streetWidth, int nx, int ny)
        {
            var random = new Random();
            // Next(0, 3) yields 0, 1 or 2, so the centre moves by -1, 0 or +1; from 50 the new
            // centre is 49, 50 or 51.
            int next = street[ny - 1] + random.Next(0, 3) - 1;
            Console.WriteLine(next + streetWidth / 2);
            // With half-width 5, a centre of 5 or less, or 94 or more, is rejected and the
            // previous centre is repeated.
            if (next - streetWidth / 2 <= 0 || next + streetWidth / 2 >= nx-1)
            {
                next = street[ny - 1];
            }
            street.Add(next);
            // Removing one entry for the one added keeps the count at ny, which Display's loop
            // depends on.
            street.RemoveAt(0);
        }

        private void Display(List<int> street, int nx, int ny, int streetWidth)
        {
            Console.Clear();
            // The newest centre is printed on the top row, so older rows move down the screen.
            for (int i = ny - 1; i >= 0; i--)
            {
                Console.Write('|');
                for (int j = 0; j < nx; j++)
                {
                    // A cell is blank when it is at most streetWidth / 2 from the centre, so width
                    // 10 gives 11 blank cells, e.g. columns 45 to 55 for centre 50.
                    if(Math.Abs(j - street[i]) <= streetWidth / 2)
                    {
                        Console.Write(' ');
                    }
                    else
                    {
                        Console.Write('-');
                    }
                        
                }
                Console.Write("|\n");
            }
            Console.WriteLine(street.Count);
        }
    }
}
