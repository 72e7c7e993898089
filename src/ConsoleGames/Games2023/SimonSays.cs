/*
 * Runs a memory game on a three-by-three console grid. Each round flashes squares one at a time,
 * and the player types back, in order, the numbers of the squares that turned red while ignoring
 * the other colours. Play drives the rounds and keeps all round state in its locals. Map draws the
 * white grid. RandomColour fills one square red or in a decoy colour and reports which through its
 * ref arguments, and CleanColour blanks that same square. InputTime reads one number per line, and
 * CheckInputs compares the answer and updates lives and the sequence length through refs.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ConsoleGames.Games2023
{
    /// <summary>
    /// Squares are numbered 1 to 9 row by row, top left first, matching the interior cells Map
    /// leaves between its grid lines.
    /// </summary>
    public class SimonSays : Game
    {
        public override string Name => "Simon Says";

        public override string Description => "The nine squares right in front of you will change their colours in a random order. \nThe score depends on your level progress.";
        public override string Rules => "Repeat the order of the colour RED, and ONLY RED. \nRepeat the order with the numbers on your keyboard. \nThe top left square is number 1, top middle square is number 2 and so on. \nYou have 3 lives per level. \nEnter ONE NUMBER per line and press ENTER after each number.";

        public override string Credits => "Robin Keller, robin.keller@school.example";

        public override int Year => -1;

        public override bool TheHigherTheBetter => true;

        /// <summary>
        /// Matches the three levels that Play configures with their own decoy rate and target
        /// length.
        /// </summary>
        public override int LevelMax => 3;

        public override Score HighScore { get; set; }

        /// <summary>
        /// Loops over rounds until the level is won or all three lives are gone, and scores one
        /// point per correctly repeated round. Level 1 plays rounds of 3, 4 and 5 red squares, so
        /// it gives at most 3 points. Level 2 goes up to 6 squares for at most 4 points, and level
        /// 3 goes up to 7 for at most 5. A wrong answer costs a life but never removes points.
        /// </summary>
        public override Score Play(int level = 1)
        {
            Score playerScore = new Score { LevelCompleted = false };
            List<int> solution = new();
            // theAmountOfTheSameColour is the decoy threshold passed to RandomColour. shownColours
            // counts red squares flashed this round, theMaxColours is the current sequence length,
            // and theColoursToReach is the last length the level asks for. livesAtRoundStart
            // trails livesLeft, so a difference between them means the last answer was wrong.
            int theAmountOfTheSameColour = 0; int shownColours = 0; int theMaxColours = 0; int theColoursToReach = 0; int livesLeft = 3; int points = 0; int livesAtRoundStart = 3; int randomSquare = 0; int randomFalseSquare = 0;
            List<int> PlayersSolution = new();

            // Only levels 1 to 3 are set up; any other value keeps the zero defaults above.
            if (level == 1)
            {
                // A threshold of 0 makes every flash red, because RandomColour's roll is never
                // below 1.
                theAmountOfTheSameColour = 0; theMaxColours = 3; theColoursToReach = 5;
            }
            else if (level == 2)
            {
                // Rolls 1 to 25 out of 1 to 99 fail the roll > 25 test, so about a quarter of
                // flashes are decoys.
                theAmountOfTheSameColour = 25; theMaxColours = 3; theColoursToReach = 6;
            }
            else if (level == 3)
            {
                // Rolls 1 to 50 give a decoy, so about half the flashes are not red; decoys don't
                // add to the answer, they only make the round longer to watch.
                theAmountOfTheSameColour = 50; theMaxColours = 3; theColoursToReach = 7;
            }

            while (true)
            {
                // Each round starts from a freshly cleared screen showing only the empty grid.
                Map();
                // Keeps flashing until theMaxColours red squares have been shown. Decoy flashes
                // are not counted, so a round can show more flashes than it asks back.
                while (theMaxColours > shownColours)
                {
                    // RandomColour zeroes both refs and then sets one of them to a square from 1
                    // to 9, which is what lets the test below tell red from decoy.
                    RandomColour(ref randomSquare, ref theAmountOfTheSameColour, ref randomFalseSquare);
                    // Each flash stays lit for half a second, then the square stays dark for
                    // another half second before the next one.
                    Thread.Sleep(500);
                    if (randomSquare != 0)
                    {
                        // Only red squares enter the expected answer, in the order shown; the same
                        // square may appear more than once.
                        solution.Add(randomSquare);
                        shownColours++;
                    }
                    // Needs the same refs RandomColour just set, since they name the square to
                    // blank.
                    CleanColour(ref randomSquare, ref randomFalseSquare);
                    Thread.Sleep(500);
                }
                // Clears the screen again so the prompt and the typed numbers start below an empty
                // grid.
                Map();
                // Fills PlayersSolution with exactly theMaxColours numbers, the same count as
                // solution, so CheckInputs can index both lists up to solution.Count.
                InputTime(ref theMaxColours, PlayersSolution);
                // On a full match theMaxColours grows by one. On the first mismatch livesLeft
                // drops by one and theMaxColours stays, so the retry has the same length.
                CheckInputs(solution, PlayersSolution, ref livesLeft, ref theMaxColours, ref theColoursToReach);

                // This branch means no life was lost and the new length is still within the level.
                // For example, on level 1 passing 4 squares makes theMaxColours 5; 5 > 5 is false,
                // so the next round asks for 5. Both lists are cleared so the next round builds a
                // fresh random sequence.
                if (livesAtRoundStart == livesLeft && !(theMaxColours > theColoursToReach))
                {
                    // Leaves CheckInputs' message on screen for three seconds before Map clears
                    // it.
                    Thread.Sleep(3000);
                    shownColours = 0; PlayersSolution.Clear(); solution.Clear();
                    points++;
                }
                else if(livesLeft != 0 && theMaxColours >= theColoursToReach && livesLeft == livesAtRoundStart)
                {
                    // This branch is reached only when theMaxColours has gone past
                    // theColoursToReach, because the branch above takes every equal-or-lower case.
                    // On level 1, passing the 5-square round makes it 6, which wins the level.
                    Thread.Sleep(3000);
                    // The winning round earns its point as well.
                    points++; playerScore.LevelCompleted = true;
                    break;
                }
                else if(livesLeft != 0 && livesLeft != 3 && !(livesLeft == livesAtRoundStart))
                {
                    // A life was lost this round. livesAtRoundStart steps down to match livesLeft
                    // so the next comparison works again, and a new sequence of the same length is
                    // drawn. No point is given.
                    Thread.Sleep(3000);
                    livesAtRoundStart--;
                    shownColours = 0; PlayersSolution.Clear(); solution.Clear();
                }
                else
                {
                    // All lives are gone: the method leaves with LevelCompleted still false and
                    // the points earned so far.
                    Thread.Sleep(3000);
                    break;
                }

            }

            // Points equal the number of rounds passed on this level.
            playerScore.Level = level;
            playerScore.Points = points;
            return playerScore;
           
        }

        /// <summary>
        /// Draws the board's grid lines: horizontal lines on rows 0, 6, 12 and 18 across columns 0
        /// to 29, and vertical lines on columns 0, 10, 20 and 30. That leaves each square an
        /// interior of 9 columns by 5 rows, the area RandomColour and CleanColour paint.
        /// Console.Clear at the start also wipes any earlier coloured squares and text.
        /// </summary>
        private void Map()
        {
            Console.Clear();
            // Pitch of one square: 10 columns wide and 6 rows high, counting one grid line.
            int maxX = 10;
            int maxY = 6;
            int allMaxX = maxX * 3;
            int allMaxY = maxY * 3;
            for (int x = 0; x < allMaxX; x++)
            {
                Console.SetCursorPosition(x, 0);
                // Foreground and background are the same colour, so each dash shows as a solid
                // white cell.
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int x = 0; x < allMaxX; x++)
            {

                Console.SetCursorPosition(x, maxY);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int x = 0; x < allMaxX; x++)
            {

                Console.SetCursorPosition(x, maxY * 2);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int x = 0; x < allMaxX; x++)
            {

                Console.SetCursorPosition(x, maxY * 3);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int y = 0; y < allMaxY; y++)
            {
                Console.SetCursorPosition(0, y);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int y = 0; y < allMaxY; y++)
            {
                Console.SetCursorPosition(maxX, y);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int y = 0; y < allMaxY; y++)
            {
                Console.SetCursorPosition(maxX * 2, y);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            // This line runs one row further than the other vertical lines so the bottom-right
            // corner at column 30, row 18 is filled too.
            for (int y = 0; y < allMaxY + 1; y++)
            {
                Console.SetCursorPosition(maxX * 3, y);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            // Resets the colours so later text, such as the input prompt, prints white on black.
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.White;
        }
        /// <summary>
        /// Lights one square and reports it through the refs: randomSquare for red,
        /// randomFalseSquare for a decoy, with the other left at 0. The return value equals
        /// whichever ref was set. Play reads the refs and ignores the return value.
        /// </summary>
        private int RandomColour(ref int randomSquare, ref int theDifferentColour, ref int randomFalseSquare)
        {
            // A new Random is made on each call. Both refs start at 0 so a value from the previous
            // flash can't be mistaken for this one.
            randomSquare = 0; randomFalseSquare = 0; Random random = new Random();
            // Next(1, 100) yields 1 to 99, so the share of red flashes is (99 - threshold) / 99:
            // 99 of 99 on level 1, 74 on level 2 and 49 on level 3.
            int roll = random.Next(1, 100);
            if (roll > theDifferentColour)
            {
                // Next(1, 10) yields 1 to 9. Squares 1 to 3 are the top row, 4 to 6 the middle and
                // 7 to 9 the bottom, so the final else below is square 9.
                randomSquare = random.Next(1, 10);
                if (randomSquare == 1)
                {
                    // Interior of square 1 is columns 1 to 9 and rows 1 to 5, just inside Map's
                    // grid lines; the other squares shift by 10 columns or 6 rows.
                    for (int y = 1; y < 6; y++)
                    {
                        for (int x = 1; x < 10; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomSquare == 2)
                {
                    for (int y = 1; y < 6; y++)
                    {
                        for (int x = 11; x < 20; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }

                else if (randomSquare == 3)
                {
                    for (int y = 1; y < 6; y++)
                    {
                        for (int x = 21; x < 30; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }

                else if (randomSquare == 4)
                {
                    for (int y = 7; y < 12; y++)
                    {
                        for (int x = 1; x < 10; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomSquare == 5)
                {
                    for (int y = 7; y < 12; y++)
                    {
                        for (int x = 11; x < 20; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomSquare == 6)
                {
                    for (int y = 7; y < 12; y++)
                    {
                        for (int x = 21; x < 30; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomSquare == 7)
                {
                    for (int y = 13; y < 18; y++)
                    {
                        for (int x = 1; x < 10; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomSquare == 8)
                {
                    for (int y = 13; y < 18; y++)
                    {
                        for (int x = 11; x < 20; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }
                else
                {
                    for (int y = 13; y < 18; y++)
                    {
                        for (int x = 21; x < 30; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("-");
                        }
                    }
                }
                return randomSquare;
            }
            else
            {
                // Each decoy square has a fixed colour tied to its position, none of them red, so
                // colour is the only cue separating a decoy from a square to remember.
                randomFalseSquare = random.Next(1, 10);
                if (randomFalseSquare == 1)
                {
                    for (int y = 1; y < 6; y++)
                    {
                        for (int x = 1; x < 10; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Blue;
                            Console.ForegroundColor = ConsoleColor.Blue;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomFalseSquare == 2)
                {
                    for (int y = 1; y < 6; y++)
                    {
                        for (int x = 11; x < 20; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Green;
                            Console.ForegroundColor = ConsoleColor.Green;
                            Console.Write("-");
                        }
                    }
                }

                else if (randomFalseSquare == 3)
                {
                    for (int y = 1; y < 6; y++)
                    {
                        for (int x = 21; x < 30; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Magenta;
                            Console.ForegroundColor = ConsoleColor.Magenta;
                            Console.Write("-");
                        }
                    }
                }

                else if (randomFalseSquare == 4)
                {
                    for (int y = 7; y < 12; y++)
                    {
                        for (int x = 1; x < 10; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Cyan;
                            Console.ForegroundColor = ConsoleColor.Cyan;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomFalseSquare == 5)
                {
                    for (int y = 7; y < 12; y++)
                    {
                        for (int x = 11; x < 20; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Gray;
                            Console.ForegroundColor = ConsoleColor.Gray;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomFalseSquare == 6)
                {
                    for (int y = 7; y < 12; y++)
                    {
                        for (int x = 21; x < 30; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.Yellow;
                            Console.ForegroundColor = ConsoleColor.Yellow;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomFalseSquare == 7)
                {
                    for (int y = 13; y < 18; y++)
                    {
                        for (int x = 1; x < 10; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.DarkBlue;
                            Console.ForegroundColor = ConsoleColor.DarkBlue;
                            Console.Write("-");
                        }
                    }
                }
                else if (randomFalseSquare == 8)
                {
                    for (int y = 13; y < 18; y++)
                    {
                        for (int x = 11; x < 20; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.DarkYellow;
                            Console.ForegroundColor = ConsoleColor.DarkYellow;
                            Console.Write("-");
                        }
                    }
                }
                else
                {
                    for (int y = 13; y < 18; y++)
                    {
                        for (int x = 21; x < 30; x++)
                        {
                            Console.SetCursorPosition(x, y);
                            Console.BackgroundColor = ConsoleColor.DarkGreen;
                            Console.ForegroundColor = ConsoleColor.DarkGreen;
                            Console.Write("-");
                        }
                    }
                }
                return randomFalseSquare;
            }
        }
        /// <summary>
        /// Collects exactly theAmountOfColours whole numbers, one per line, into PlayersInput. The
        /// caller owns that list and must pass it empty. The list is filled in place, and the
        /// returned list is the same object. Numbers outside 1 to 9 are not rejected here; they
        /// simply fail the comparison in CheckInputs.
        /// </summary>
        private List<int> InputTime(ref int theAmountOfColours, List<int> PlayersInput)
        {
            // Row 20 lies just below the grid, whose last line is row 18.
            Console.SetCursorPosition(0, 20);
            Console.WriteLine("Repeat the Order of the Colour Red!");
            int loop = 0;
            while (loop < theAmountOfColours)
            {
                try
                {
                    // Convert.ToInt32 throws on text that is not a whole number or does not fit in
                    // an int, which sends control to the catch.
                    int number = Convert.ToInt32(Console.ReadLine());
                    PlayersInput.Add(number);
                }
                catch (Exception)
                {
                    Console.Clear();
                    Map();
                    Console.SetCursorPosition(0, 20);
                    Console.WriteLine("Invalid Input");
                    // Setting loop to -1 lets the loop++ below bring it back to 0, and clearing
                    // the list discards the numbers already typed. One bad line therefore restarts
                    // the whole answer: with 4 colours, typing 2, 5, x starts again at the first
                    // number.
                    loop = -1; PlayersInput.Clear();
                }
                loop++;
            }
            return PlayersInput;
        }
        /// <summary>
        /// Compares the lists position by position over Solution.Count entries, so PlayersSolution
        /// must hold at least that many. At the first difference it costs one life, prints the
        /// outcome and returns without touching theAmount. If every entry matches, it raises
        /// theAmount by one and picks the message by comparing it with theMax. The returned value
        /// is livesLeft, which Play ignores in favour of the ref.
        /// </summary>
        private int CheckInputs(List<int> Solution, List<int> PlayersSolution, ref int livesLeft, ref int theAmount, ref int theMax)
        {
            for (int check = 0; check < Solution.Count; check++)
            {
                if (Solution[check] != PlayersSolution[check])
                {
                    livesLeft = livesLeft - 1;
                    Console.Clear();
                    if(livesLeft == 0)
                    {
                        Console.WriteLine("Game Over! You failed!");
                        return livesLeft;
                    }
                    Console.WriteLine("Wrong! Lives left: " + livesLeft.ToString());
                    return livesLeft;
                }
            }
            // After a full match on level 1, passing a 5-square round makes theAmount 6, above
            // theMax of 5, so the level-complete message appears. At 5 or below the encouragement
            // appears instead.
            Console.Clear();
            theAmount = theAmount + 1;
            if(!(theAmount > theMax))
            {
                Console.WriteLine("Good Job! Keep it up!");
            }
            else if(!(theAmount < theMax))
            {
                Console.WriteLine("Congratulations! Level Completed!");
            }
            return livesLeft;
        }
        /// <summary>
        /// Paints the square named by the non-zero ref black again, undoing RandomColour's flash.
        /// RandomColour leaves one ref at 0 and the other from 1 to 9, so that value picks the
        /// branch; the last else covers square 9.
        /// </summary>
        private void CleanColour(ref int randomSquare, ref int randomFalseSquare)
        {
            if (randomSquare == 1 || randomFalseSquare == 1)
            {
                for (int y = 1; y < 6; y++)
                {
                    for (int x = 1; x < 10; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }
            else if (randomSquare == 2 || randomFalseSquare == 2)
            {
                for (int y = 1; y < 6; y++)
                {
                    for (int x = 11; x < 20; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }

            else if (randomSquare == 3 || randomFalseSquare == 3)
            {
                for (int y = 1; y < 6; y++)
                {
                    for (int x = 21; x < 30; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }

            else if (randomSquare == 4 || randomFalseSquare == 4)
            {
                for (int y = 7; y < 12; y++)
                {
                    for (int x = 1; x < 10; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }
            else if (randomSquare == 5 || randomFalseSquare == 5)
            {
                for (int y = 7; y < 12; y++)
                {
                    for (int x = 11; x < 20; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }
            else if (randomSquare == 6 || randomFalseSquare == 6)
            {
                for (int y = 7; y < 12; y++)
                {
                    for (int x = 21; x < 30; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }
            else if (randomSquare == 7 || randomFalseSquare == 7)
            {
                for (int y = 13; y < 18; y++)
                {
                    for (int x = 1; x < 10; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }
            else if (randomSquare == 8 || randomFalseSquare == 8)
            {
                for (int y = 13; y < 18; y++)
                {
                    for (int x = 11; x < 20; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }
            else
            {
                for (int y = 13; y < 18; y++)
                {
                    for (int x = 21; x < 30; x++)
                    {
                        Console.SetCursorPosition(x, y);
                        Console.BackgroundColor = ConsoleColor.Black;
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.Write("-");
                    }
                }
            }


        }
    }
}
