/*
 * Plays a memory game on a 3 by 3 grid of console squares. Each round, Play flashes squares one at
 * a time, and only red flashes go into the solution list. The loop stops once the list holds
 * howManyTimes entries. InputTime then reads that many numbers, and CheckInputs compares them with
 * the solution, changing lives and the sequence length through ref arguments. Play's branch chain
 * then uses those two values to start a longer round, replay the same length, complete the level
 * or stop.
 */
using System;
using System.Collections.Generic;

namespace ConsoleGames.Games2024
{
    public class SimonSays : Game
    {
        public override string Name
        {
            get { return "Simon Says"; }
        }

        public override string Description
        {
            get { return "The nine squares right in front of you will change their colours in a random order. \nThe score depends on your level progress."; }
        }

        public override string Rules
        {
            get { return "Repeat the order of the colour RED, and ONLY RED. \nRepeat the order with the numbers on your keyboard. \nThe top left square is number 1, top middle square is number 2 and so on. \nYou have 3 lives per level. \nEnter ONE NUMBER per line and press ENTER after each number."; }
        }

        public override string Credits
        {
            get { return "Sam Example, sam.example@school.example"; }
        }

        public override int Year
        {
            get { return 2024; }
        }

        public override bool TheHigherTheBetter
        {
            get { return true; }
        }

        public override int LevelMax
        {
            get { return 3; }
        }

        public override Score HighScore { get; set; }

        /// <summary>
        /// Level sets three values. differentColour is the percent threshold for a non-red flash,
        /// howManyTimes is the first round's sequence length, and max is the longest sequence that
        /// still counts as a normal round.
        /// </summary>
        public override Score Play(int level = 1)
        {
            // LevelCompleted stays false unless the level-complete branch below runs, so a game
            // lost on lives reports false.
            Score playerScores = new Score();
            playerScores.LevelCompleted = false;
            
            List<int> playerInput = new List<int>();
            List<int> solution = new List<int>();

            // howManyTimes keeps growing across rounds. theSolutionAmount counts the red flashes
            // collected in the current round and is reset to 0 before every new round.
            int differentColour = 0;
            int howManyTimes = 0;
            int livesLeft = 3;
            int max = 0;
            int randomFalseSquare = 0;
            int randomSquare = 0;
            int score = 0;
            // Holds the life count at the start of the current round, so comparing it with
            // livesLeft after CheckInputs tells whether this round cost a life.
            int livesAtRoundStart = 3;
            int theSolutionAmount = 0;


            if (level == 1)
            {
                differentColour = 0;
                howManyTimes = 3;
                max = 5;
            }
            else if (level == 2)
            {
                differentColour = 25;
                howManyTimes = 3;
                max = 6;
            }
            else if (level == 3)
            {
                differentColour = 50;
                howManyTimes = 3;
                max = 7;
            }


            while (true)
            {
                Map();
                // Non-red flashes do not add to theSolutionAmount, so a round can show more
                // flashes than howManyTimes. On level 3 about half of all flashes are not red.
                while (howManyTimes > theSolutionAmount)
                {

                    // RandomColour reports its pick only through the two ref values, and exactly
                    // one of them ends up non-zero. A non-zero randomSquare means red, the only
                    // colour the player must repeat.
                    RandomColour(ref randomSquare, ref differentColour, ref randomFalseSquare);
                    System.Threading.Thread.Sleep(500);
                    if (randomSquare != 0)
                    {
                        solution.Add(randomSquare);
                        theSolutionAmount++;
                    }
                    // The pick must still be in the ref values here, because CleanColour blanks
                    // the square it names.
                    CleanColour(ref randomSquare, ref randomFalseSquare);
                    System.Threading.Thread.Sleep(500);

                }
                // Redraws the empty grid so every flash colour is gone before the player types.
                Map();
                InputTime(ref howManyTimes, playerInput);
                // CheckInputs lowers livesLeft on a wrong answer and raises howManyTimes by one on
                // a right one; the branches below read both.
                CheckInputs(solution, playerInput, ref livesLeft, ref howManyTimes, ref max);

                // A correct round keeps lives equal and grows the length. Level 1 trace: rounds of
                // 3 and 4 squares leave howManyTimes at 4 and then 5, both at most max 5, so play
                // goes on and score rises each time.
                if (livesAtRoundStart == livesLeft && howManyTimes <= max)
                {
                    System.Threading.Thread.Sleep(3000);
                    theSolutionAmount = 0;
                    playerInput.Clear();
                    solution.Clear();
                    score++;

                }
                else if (livesLeft != 0 && (howManyTimes >= max && livesLeft == livesAtRoundStart))
                {
                    // Reached when a correct round pushes howManyTimes past max. On level 1, a
                    // correct 5-square round makes it 6, which fails the first test and lands
                    // here. That gives a score of 3.
                    System.Threading.Thread.Sleep(3000);
                    score++;
                    playerScores.LevelCompleted = true;
                    break;
                }
                else if (livesLeft != 0 && livesLeft != 3 && (livesLeft != livesAtRoundStart))
                {
                    // A life was lost but some remain. Lowering livesAtRoundStart makes it equal
                    // livesLeft again, and howManyTimes was not increased, so the same length is
                    // replayed with a new sequence.
                    System.Threading.Thread.Sleep(3000);
                    livesAtRoundStart--;
                    theSolutionAmount = 0;
                    playerInput.Clear();
                    solution.Clear();
                }
                else
                {
                    // Reached when livesLeft is 0; the 3000 ms pause keeps the game-over message
                    // on screen before Play returns.
                    System.Threading.Thread.Sleep(3000);
                    break;
                }
            }

            playerScores.Level = level;
            // Points is the number of correctly repeated rounds, so a completed level scores max
            // minus 2, such as 3 on level 1.
            playerScores.Points = score;

            return playerScores;
        }



        /// <summary>
        /// Grid lines lie on rows 0, 6, 12 and 18 and columns 0, 10, 20 and 30, leaving 9 by 5 cell
        /// interiors that ColorMachine3000 fills.
        /// </summary>
        private void Map()
        {


            Console.Clear();
            int maxX = 10;
            int maxY = 6;
            int allMaxX = maxX * 3;
            int allMaxY = maxY * 3;




            // White text on a white background turns each "-" into a solid white cell, so the
            // lines show as blocks instead of dashes.
            for (int i = 0; i < allMaxX; i++)
            {
                Console.SetCursorPosition(i, 0);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int i = 0; i < allMaxX; i++)
            {
                Console.SetCursorPosition(i, maxY);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int i = 0; i < allMaxX; i++)
            {
                Console.SetCursorPosition(i, 2 * maxY);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int i = 0; i < allMaxX; i++)
            {
                Console.SetCursorPosition(i, 3 * maxY);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int k = 0; k < allMaxY; k++)
            {
                Console.SetCursorPosition(0, k);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int k = 0; k < allMaxY; k++)
            {
                Console.SetCursorPosition(maxX, k);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            for (int k = 0; k < allMaxY; k++)
            {
                Console.SetCursorPosition(maxX * 2, k);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }
            // This right-edge loop runs to allMaxY inclusive so it also covers the corner at row
            // 18, which the other vertical loops stop short of.
            for (int i = 0; i < allMaxY + 1; i++)
            {
                Console.SetCursorPosition(maxX * 3, i);
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("-");
            }

            // Resets the colours so the prompt and messages written later appear white on black.
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.White;
        }
        /// <summary>
        /// Play ignores the returned number and reads the ref values instead.
        /// </summary>
        private int RandomColour(ref int randomSquare, ref int theDifferentColour, ref int randomFalseSquare)
        {

            // Clearing both first keeps only the one just picked non-zero, which CleanColour and
            // Play rely on.
            randomSquare = 0;
            randomFalseSquare = 0;

            Random rand = new Random();

            // Next's upper bound is exclusive, so roll is 1 to 99. With differentColour 25, rolls
            // 26 to 99 give red, which is 74 of 99; with 0, every roll is red.
            int roll = rand.Next(1, 100);
            if (roll > theDifferentColour)
            {
                // Square numbers 1 to 9 run left to right, then top to bottom, as the rules
                // describe. The rows and columns passed to ColorMachine3000 fall inside the grid
                // lines drawn by Map.
                randomSquare = rand.Next(1, 10);
                if (randomSquare == 1)
                {
                    ColorMachine3000(1, 6, 1, 10, ConsoleColor.Red);

                }
                else if (randomSquare == 2)
                {
                    ColorMachine3000(1, 6, 11, 20, ConsoleColor.Red);
                }
                else if (randomSquare == 3)
                {
                    ColorMachine3000(1, 6, 21, 30, ConsoleColor.Red);
                }
                else if (randomSquare == 4)
                {
                    ColorMachine3000(7, 12, 1, 10, ConsoleColor.Red);
                }
                else if (randomSquare == 5)
                {
                    ColorMachine3000(7, 12, 11, 20, ConsoleColor.Red);
                }
                else if (randomSquare == 6)
                {
                    ColorMachine3000(7, 12, 21, 30, ConsoleColor.Red);
                }
                else if (randomSquare == 7)
                {
                    ColorMachine3000(13, 18, 1, 10, ConsoleColor.Red);
                }
                else if (randomSquare == 8)
                {
                    ColorMachine3000(13, 18, 11, 20, ConsoleColor.Red);
                }
                else
                {
                    ColorMachine3000(13, 18, 21, 30, ConsoleColor.Red);
                }



                return randomSquare;
            }
            else
            {
                // Each non-red square always gets the same colour, so a flash in any colour other
                // than red belongs to the false pick.
                randomFalseSquare = rand.Next(1, 10);
                if (randomFalseSquare == 1)
                {
                    ColorMachine3000(1, 6, 1, 10, ConsoleColor.Blue);

                }
                else if (randomFalseSquare == 2)
                {
                    ColorMachine3000(1, 6, 11, 20, ConsoleColor.Green);
                }
                else if (randomFalseSquare == 3)
                {
                    ColorMachine3000(1, 6, 21, 30, ConsoleColor.Magenta);
                }
                else if (randomFalseSquare == 4)
                {
                    ColorMachine3000(7, 12, 1, 10, ConsoleColor.Cyan);
                }
                else if (randomFalseSquare == 5)
                {
                    ColorMachine3000(7, 12, 11, 20, ConsoleColor.Gray);
                }
                else if (randomFalseSquare == 6)
                {
                    ColorMachine3000(7, 12, 21, 30, ConsoleColor.Yellow);
                }
                else if (randomFalseSquare == 7)
                {
                    ColorMachine3000(13, 18, 1, 10, ConsoleColor.DarkBlue);
                }
                else if (randomFalseSquare == 8)
                {
                    ColorMachine3000(13, 18, 11, 20, ConsoleColor.DarkYellow);
                }
                else
                {
                    ColorMachine3000(13, 18, 21, 30, ConsoleColor.DarkGreen);
                }

                return randomFalseSquare;
            }
        }
        /// <summary>
        /// The count is passed by ref but only read. Answers are appended to the caller's list,
        /// which Play clears between rounds.
        /// </summary>
        private List<int> InputTime(ref int theAmountOfColours, List<int> PlayersInput)
        {

            Console.SetCursorPosition(0, 20);
            Console.WriteLine("Repeat the Order of the Colour Red!");

            int numbersEntered = 0;
            while (numbersEntered < theAmountOfColours)
            {
                try
                {
                    // Numbers are not checked against 1 to 9 here; any whole number is stored, and
                    // only the comparison in CheckInputs judges it.
                    int playersInputInteger = Convert.ToInt32(Console.ReadLine());

                    PlayersInput.Add(playersInputInteger);
                }
                catch (Exception)
                {
                    Console.Clear();
                    Map();
                    Console.SetCursorPosition(0, 20);
                    Console.WriteLine("Invalid Input");
                    // Setting -1 before the increment below brings the count back to 0, so after
                    // bad input the whole answer is typed again from the first number.
                    numbersEntered = -1;
                    PlayersInput.Clear();
                }

                numbersEntered++;
            }



            return PlayersInput;
        }
        /// <summary>
        /// Compares entry by entry only up to the solution's length. The first mismatch costs one
        /// life and returns at once, so one round costs at most one life.
        /// </summary>
        private int CheckInputs(List<int> Solution, List<int> PlayersSolution, ref int livesLeft, ref int theAmount, ref int theMax)
        {
            for (int i = 0; i < Solution.Count; i++)
            {
                if (Solution[i] != PlayersSolution[i])
                {
                    livesLeft -= 1;


                    Console.Clear();
                    if (livesLeft == 0)
                    {
                        Console.WriteLine("Game Over! You failed!");
                        return livesLeft;
                    }

                    else
                    {
                        Console.WriteLine("Wrong! Lives left: " + livesLeft);
                        return livesLeft;
                    }
                }
            }
            Console.Clear();
            // Only reached when every entry matched; this is what makes the next round one square
            // longer.
            theAmount += 1;
            // The test runs after the increment, so finishing the max-length round gives max plus
            // 1 and the level-complete message. Example: level 1 after a 5-square round gives 6.
            if (theAmount <= theMax)
            {
                Console.WriteLine("Good Job! Keep it up!");
            }
            else if (theAmount >= theMax)
            {
                Console.WriteLine("Congratulations! Level Completed!");
            }

            return livesLeft;
        }
        /// <summary>
        /// Whichever value is non-zero chooses the square that is painted black again. If both were
        /// 0, the final branch would paint square 9.
        /// </summary>
        private void CleanColour(ref int randomSquare, ref int randomFalseSquare)
        {

            if (randomSquare == 1 || randomFalseSquare == 1)
            {
                ColorMachine3000(1, 6, 1, 10, ConsoleColor.Black);

            }
            else if (randomSquare == 2 || randomFalseSquare == 2)
            {
                ColorMachine3000(1, 6, 11, 20, ConsoleColor.Black);
            }
            else if (randomSquare == 3 || randomFalseSquare == 3)
            {
                ColorMachine3000(1, 6, 21, 30, ConsoleColor.Black);
            }
            else if (randomSquare == 4 || randomFalseSquare == 4)
            {
                ColorMachine3000(7, 12, 1, 10, ConsoleColor.Black);
            }
            else if (randomSquare == 5 || randomFalseSquare == 5)
            {
                ColorMachine3000(7, 12, 11, 20, ConsoleColor.Black);
            }
            else if (randomSquare == 6 || randomFalseSquare == 6)
            {
                ColorMachine3000(7, 12, 21, 30, ConsoleColor.Black);
            }
            else if (randomSquare == 7 || randomFalseSquare == 7)
            {
                ColorMachine3000(13, 18, 1, 10, ConsoleColor.Black);
            }
            else if (randomSquare == 8 || randomFalseSquare == 8)
            {
                ColorMachine3000(13, 18, 11, 20, ConsoleColor.Black);
            }
            else
            {
                ColorMachine3000(13, 18, 21, 30, ConsoleColor.Black);
            }

        }
        /// <summary>
        /// top and left are included and bottom and right are excluded, so (1, 6, 1, 10) fills rows
        /// 1 to 5 and columns 1 to 9. The console colours stay set to the given colour when the
        /// method returns.
        /// </summary>
        private void ColorMachine3000(int top, int bottom, int left, int right, ConsoleColor colour)
        {

            for (int i = top; i < bottom; i++)
            {
                for (int j = left; j < right; j++)
                {
                    Console.SetCursorPosition(j, i);
                    Console.BackgroundColor = colour;
                    Console.ForegroundColor = colour;
                    Console.Write("-");
                }

            }


        }
    }
}
