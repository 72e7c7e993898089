/*
 * Runs one round of a text driving game: a start screen, then a loop that bends a road of dots and
 * spaces left and right, reads one key to move the car, redraws, and adds a point per pass until
 * Escape stops play. The road edges, the scene grid and the car position and velocity live as
 * locals in Play and are passed by ref to the static helpers that change them. After the loop, an
 * end screen shows the score, the level counts as completed from five points, and the result goes
 * back to the caller as a Score.
 */
using System;
using System.Threading;

namespace ConsoleGames.Games2023
{
    public class CarGame : Game
    {
        public override string Name { get; } = "CarGame";
        public override string Description { get; } = "Steuere dein Auto, ohne mit dem Strassenrand zu kollidieren";
        public override string Rules { get; } = "Verwende die Pfeiltasten um das Auto zu steuern. Sobald das Auto den Strassenrand berührt, ist Game Over";
        public override string Credits { get; } = "Alex Muster alex.muster@school.example";
        public override int Year { get; } = 2023;
        public override int LevelMax { get; } = 4;
        public override bool TheHigherTheBetter { get; } = true;
        public override Score HighScore { get; set; }
        /// <summary>
        /// Road widths indexed by level - 1, so level 1 uses 15 and level 4 uses 5.
        /// </summary>
        int[] levelBundary = { 15, 12, 10, 5 };


        public override Score Play(int level = 1)
        {
            Score gameScore = new Score();
            gameScore.LevelCompleted = false;
            int screenWidth = 50;
            int screenHeight = 50;
            int carPosition = screenWidth / 2;
            int carVelocity = 0;
            bool gameRunning = true;
            int score = 0;
            // Worked example for level 2: roadWidth 12 gives leftEdge (50 - 12) / 2 = 19 and
            // rightEdge 19 + 12 + 1 = 32, so columns 19 to 32 form the road.
            int roadWidth = levelBundary[level - 1];
            int leftEdge = (screenWidth - roadWidth) / 2;
            int rightEdge = leftEdge + roadWidth + 1;
            // The grid is indexed [row, column]; road fills it once, and the curve methods then
            // rewrite rows from the top down.
            char[,] scene = new char[screenHeight, screenWidth];
            bool levelcomplet = false;
            //  Game Logic


            //  At the very beginning, show textStart and wait until the user presses any key
            StartScreenView();
            // Fills every row with straight road between the starting edges before the first curve
            // is applied.
            scene = road(screenHeight, screenWidth, leftEdge, rightEdge, scene);
            while (gameRunning)
            {
                  //  Game Code

                  linkskurve(screenWidth, ref leftEdge, ref rightEdge, ref scene);
               
                // The left bend runs first and this right bend starts from the edges it left
                // behind, because both update leftEdge and rightEdge through ref.
                rechtskurve(screenWidth, ref leftEdge, ref rightEdge, ref scene);
                DisplayScene(scene, screenHeight, screenWidth);

                eveluateTheSituation(carPosition, leftEdge, rightEdge, ref gameRunning);
              

                // Input is read after the scene is drawn, so a key press takes effect in the same
                // pass in which it is rendered.
                movement(screenWidth, ref carVelocity, ref carPosition, ref gameRunning);
                removePlayerprevious(carPosition, screenHeight, carVelocity);
                Render(screenWidth, screenHeight, ref carPosition, ref carVelocity, scene, gameRunning);

                if (gameRunning == true)
                {
                    // The one-second pause runs only while play continues, so the end screen
                    // follows straight after Escape.
                    Thread.Sleep(TimeSpan.FromMilliseconds(1000));
                }
                // A point is added on every pass, including the pass in which Escape ended play.
                score = endScore(score);
                

            }

            if (gameRunning != true)
            {
                endscreen( score, levelcomplet);
            }
            // Completion is worked out from the final score alone: five or more passes complete
            // the level.
            levelcomplet = levelcomplete(levelcomplet, score);
            //  Generation of your score / gameScore object
            gameScore.LevelCompleted = levelcomplet;
            gameScore.Level = level;
            gameScore.Points = score;

        checkLevel(level, levelBundary);
            // Return your score / gameScore object
            return gameScore;
        } 

        

        /// <summary>
        /// Blocks on ReadKey until any key is pressed, then clears the console for the game.
        /// </summary>
        static void StartScreenView()
        {


           

            
                Console.Clear();
                Console.WriteLine("This is a driving game.");
                Console.WriteLine();
                Console.WriteLine("Stay on the road!");
                Console.WriteLine();
                Console.WriteLine("Use A, W or left and right arrows to control your car.");
                Console.WriteLine();
                Console.WriteLine("Press any buttom");

                Console.ReadKey();
                Console.Clear();

     

        }
        /// <summary>
        /// Cells strictly outside leftEdge and rightEdge become '.', and both edge columns count as
        /// road and stay blank.
        /// </summary>
        static char[,] road(int height, int width, int leftEdge, int rightEdge, char[,] scene)
        {
            // Initial scene creation
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (x < leftEdge || x > rightEdge)
                    {
                        scene[y, x] = '.';
                    }
                    else
                    {
                        scene[y, x] = ' ';
                    }
                }
            }
            return scene;

        }

        /// <summary>
        /// Clears the console and writes the grid one character at a time, ending each row with a
        /// line break.
        /// </summary>
        static void DisplayScene(char[,] scene, int height, int width)
        {
            Console.Clear();
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Console.Write(scene[y, x]);
                }
                Console.WriteLine();
            }
        }
        /// <summary>
        /// Draws '^' over the scene at the car column on the bottom row, followed by '&lt;' or
        /// '&gt;' for the last move, or by 'X' once play has ended.
        /// </summary>
        static void Render(int width, int height, ref int carPosition, ref int carVelocity, char[,] scene, bool gameRunning)
        {
            Console.SetCursorPosition(carPosition, height - 1);
            Console.Write("^");
            if (gameRunning)
            {
                if (carVelocity < 0)
                {
                    Console.Write("<");
                }
                else if (carVelocity > 0)
                {
                    Console.Write(">");
                }
            }
            else
            {
                Console.Write("X");
            }
        }



        /// <summary>
        /// A move key changes the position by one and sets the velocity to the direction of the
        /// move. For example, from 25, LeftArrow sets velocity -1 and moves to 24.
        /// </summary>
        static void movement(int width, ref int carVelocity, ref int carPosition, ref bool gameRunning)
        {

            //  Key evaluation
            if (Console.KeyAvailable)
            {
                ConsoleKey key = Console.ReadKey().Key;
                switch (key)
                {
                    case ConsoleKey.LeftArrow:
                        carVelocity = -1;
                        carPosition = carPosition - 1;
                        break;
                    case ConsoleKey.RightArrow:
                        carVelocity = 1;
                        carPosition = carPosition + 1;
                        break;
                    case ConsoleKey.A:
                        carVelocity = -1;
                        carPosition = carPosition - 1;
                        break;
                    case ConsoleKey.D:
                        carVelocity = 1;
                        carPosition = carPosition + 1;
                        break;
                    case ConsoleKey.Escape:
                        gameRunning = false;
                        break;
                    default:
                        // Any other key stops sideways motion.
                        carVelocity = 0;
                        break;
                }
            }
            else
            {
                carVelocity = 0;
            }
            // Keeps the car inside the columns 0 to width - 1. For example, a move left from
            // column 0 stays at 0.
            carPosition = Math.Max(0, Math.Min(width - 1, carPosition));
        }
        static void rechtskurve(int width, ref int leftEdge, ref int rightEdge, ref char[,] scene)
        {

            Random random = new Random();
            // The upper bound is exclusive. With rightEdge 32 and width 50, between 3 and 17 rows
            // are rewritten.
            int randomHight = random.Next(3, width - rightEdge);
            for (int y = 0; y < randomHight; y++)
            {

                // Both edges move one column further right on each row, so the rewritten rows form
                // a diagonal. After the loop the edges stay shifted by the number of rows.
                leftEdge = leftEdge + 1;
                rightEdge = rightEdge + 1;
                for (int x = 0; x < width; x++)
                {
                    if (x < leftEdge || x > rightEdge)
                    {
                        scene[y, x] = '.';
                    }
                    else
                    {
                        scene[y, x] = ' ';
                    }
                }

            }

        }

        static void linkskurve(int width, ref int leftEdge, ref int rightEdge, ref char[,] scene)
        {

            Random random = new Random();
            // With leftEdge 19, between 3 and 18 rows are bent, so leftEdge ends at 1 or more.
            int randomHight = random.Next(3, leftEdge);
            for (int y = 0; y < randomHight; y++)
            {

                // Each row moves both edges one column left, and the shift carries over to the
                // next curve through ref.
                leftEdge = leftEdge - 1;
                rightEdge = rightEdge - 1;
                for (int x = 0; x < width; x++)
                {
                    if (x < leftEdge || x > rightEdge)
                    {
                        scene[y, x] = '.';
                    }
                    else
                    {
                        scene[y, x] = ' ';
                    }
                }

            }

        }



        static void eveluateTheSituation(int carPosition, int leftEdge, int rightEdge, ref bool gameRunning)
        {
            if (carPosition < leftEdge || carPosition > rightEdge)
            {

            }

        }
        /// <summary>
        /// The message is decided by passing the score to levelcomplete, so it matches the
        /// LevelCompleted value that Play returns.
        /// </summary>
        static void endscreen(int scorepoint, bool levelcomplet)
        {
            Console.Clear();

            Console.WriteLine("Game Over, your score is " + scorepoint);
            if (levelcomplete(levelcomplet, scorepoint))
            {
                Console.WriteLine("You have completed the level");
            }
            else
            {
                Console.WriteLine("You haven't completed the level");
            }
            Console.WriteLine("Click any buttom to exit game");
            Console.ReadKey();




        }
        /// <summary>
        /// Returns score + 1. The int is passed by value, so the caller must assign the result.
        /// </summary>
        static int endScore(int score)
        {
            score++;


            return score;

        }

        /// <summary>
        /// The incoming flag is overwritten in every case, so the result depends only on whether
        /// the score reaches 5.
        /// </summary>
        static bool levelcomplete(bool levelcomplet, int score)
        {

            if (score >= 5)
            {
                levelcomplet = true;
            }
            else
            {
                levelcomplet = false;
            }
            return levelcomplet;
        }
        /// <summary>
        /// Blanks the cell on the side the car came from, based on the sign of its velocity, then
        /// leaves the cursor on the car column of the bottom row.
        /// </summary>
        static void removePlayerprevious(int carPosition, int height, int carVelocity)
        {



            if (carVelocity < 0)
            {
                Console.SetCursorPosition(carPosition + 1, height - 1);
                Console.Write(' ');
            }

            else if (carVelocity > 0)
            {

                Console.SetCursorPosition(carPosition - 1, height - 1);
                Console.Write(' ');
            }
            Console.SetCursorPosition(carPosition, height - 1);


        }

        static void checkLevel(int level, int[] levelBundary)
        {
            if (level < 1 || level > levelBundary.Length)
            {
                throw new Exception();
            }
        }
    }
}
