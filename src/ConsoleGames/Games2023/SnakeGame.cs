/*
 * Runs a snake game on a 60 by 20 field drawn in the middle of the console. The player steers with
 * the arrow keys, eats apples to grow and score, and loses on meeting a randomly wandering
 * obstacle. Play runs a tick every 100 milliseconds: it reads at most one key, checks the head
 * with EvaluateTheSituation, refills the apple, moves the snake and obstacles in Movement, then
 * clears and redraws. Positions are two-element int arrays of x and y in field cells, with the
 * snake's head at index 0. Three apples win the level.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ConsoleGames.Games2023
{
    public class SnakeGame : Game
    {
        /// <summary>
        /// Field size in cells: index 0 is the width, index 1 the height.
        /// </summary>
        private int[] playground = null!;
        /// <summary>
        /// Screen column of the left border, set in the constructor to centre the 60-column field
        /// in the window.
        /// </summary>
        private int offsetX;
        private int offsetY;
        public override string Name => "Snake";
        public override string Description => "Control the snake with arrow keys";
        public override string Rules => "Try to collect apples without getting hit by transparent ghosts at the head";
        public override string Credits => "Alex Meyer";
        public override int Year => 2023;
        public override bool TheHigherTheBetter => true;
        public override int LevelMax => 4;
        public override Score? HighScore { get; set; }
        /// <summary>
        /// Apples eaten toward the current level. As a field, its count carries over between Play
        /// calls on the same instance and is reset only when a level is won.
        /// </summary>
        private int collectedApples = 0;
        /// <summary>
        /// Set from Play's level argument, recorded in the score and raised after a win. The field
        /// size and the single apple and obstacle are the same at every level.
        /// </summary>
        private int currentLevel = 1;

        public SnakeGame()
        {
            offsetX = (Console.WindowWidth - 60) / 2;
            offsetY = 0;
            playground = new int[] { 60, 20 };
        }

        /// <summary>
        /// Returns a Score holding the level, the points and whether three apples were eaten. On a
        /// collision it first shows the game-over screen and waits for a key. A win ends the loop
        /// only after that tick's move and redraw.
        /// </summary>
        public override Score Play(int level = 1)
        {
            Score newScore = new Score();
            
            newScore.LevelCompleted = false;
            currentLevel = level;
            int score = 0;
            bool isPlaying = true;
            // Head first: (10,10), then (10,11) and (11,11). The first step right makes the head
            // (11,10) and drops (11,11).
            List<int[]> snakepos = new List<int[]> { new int[] { 10, 10 }, new int[] { 10, 11 }, new int[] { 11, 11 } };
            List<int[]> apple = GenerateApples(1, playground);
            List<int[]> obstacles = GenerateObstacles(1, playground);
            string currentDirection = "right";

            Console.Clear();
            DrawMap();
            DisplayScore(score);
            Display(snakepos, apple, obstacles);

            while (isPlaying)
            {
                string? newDirection = UserInput();
                if (newDirection != null)
                {
                    currentDirection = newDirection;
                }

                // Runs before the move, so it judges where the head landed last tick against where
                // the obstacles moved to then.
                if (!EvaluateTheSituation(snakepos, apple, obstacles, ref score))
                {
                    newScore.Level = currentLevel;
                    newScore.Points = score;
                    DisplayGameOver(score);
                    break;
                }

                // EvaluateTheSituation empties the list when the head eats the apple, which is
                // what signals a catch here; one new apple replaces it.
                if (apple.Count == 0)
                {
                    List<int[]> newApples = GenerateApples(1, playground);
                    apple.AddRange(newApples);

                    collectedApples++;
                    DisplayScore(score);

                    // On the third apple the score is filled in before currentLevel and
                    // collectedApples change, so it reports the level just completed.
                    if (collectedApples >= 3)
                    {
                        newScore.LevelCompleted = true;
                        newScore.Level = currentLevel;
                        newScore.Points = score;


                        currentLevel++;
                        collectedApples = 0;
                        isPlaying = false;
                    }
                }
                // Movement still runs on the winning tick, so the last frame shows one more step.
                Movement(snakepos, apple, obstacles, ref score, currentDirection);
                Console.Clear();
                DrawMap();
                Display(snakepos, apple, obstacles);
                DisplayScore(score);

                // Sets the pace at roughly ten steps per second, plus the time spent drawing.
                Thread.Sleep(100);
            }

            return newScore;
        }
        /// <summary>
        /// Writes at the frame's top-left corner, over the start of the top border, so it must run
        /// after DrawMap in each frame to stay visible.
        /// </summary>
        private void DisplayScore(int score)
        {
            Console.SetCursorPosition(offsetX, offsetY);
            Console.ForegroundColor = ConsoleColor.White;
            Console.Write($"Score: {score}");
            Console.ResetColor();
        }

        /// <summary>
        /// Waits two seconds, then blocks until a key is pressed, so Play returns only after the
        /// player responds.
        /// </summary>
        private void DisplayGameOver(int scoreValue)
        {
            Console.Clear();
            Console.SetCursorPosition(offsetX + 5, offsetY + 5);
            Console.WriteLine("GAME OVER");
            Console.SetCursorPosition(offsetX + 5, offsetY + 7);
            Console.WriteLine($"Dein Score: {scoreValue}");
            Thread.Sleep(2000);
            Console.ReadKey();
        }

        /// <summary>
        /// Picks count distinct random cells inside the field: x from 0 to 59 and y from 0 to 19,
        /// since Random.Next excludes the upper bound. The retry compares only against apples made
        /// in this call, so with a count of 1 the first roll is kept.
        /// </summary>
        private List<int[]> GenerateApples(int count, int[] playground)
        {
            List<int[]> apples = new List<int[]>();
            Random random = new Random();

            for (int i = 0; i < count; i++)
            {
                int x, y;

                do
                {
                    x = random.Next(0, playground[0]);
                    y = random.Next(0, playground[1]);
                }
                while (IsAppleAtPosition(x, y, apples));

                apples.Add(new int[] { x, y });
            }

            return apples;
        }

        private bool IsAppleAtPosition(int x, int y, List<int[]> apples)
        {
            
            foreach (var apple in apples)
            {
                if (apple[0] == x && apple[1] == y)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same procedure as GenerateApples, applied to obstacles.
        /// </summary>
        private List<int[]> GenerateObstacles(int count, int[] playground)
        {
            List<int[]> obstacles = new List<int[]>();
            Random random = new Random();

            for (int i = 0; i < count; i++)
            {
                int x, y;

                do
                {
                    x = random.Next(0, playground[0]);
                    y = random.Next(0, playground[1]);
                }
                while (IsObstacleAtPosition(x, y, obstacles));

                obstacles.Add(new int[] { x, y });
            }

            return obstacles;
        }

        private bool IsObstacleAtPosition(int x, int y, List<int[]> obstacles)
        {
            foreach (var obstacle in obstacles)
            {
                if (obstacle[0] == x && obstacle[1] == y)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Draws snake segments as '*', apples as 'A' and obstacles as '#', each shifted one cell
        /// right and down past the border. Later writes win where cells overlap, so an obstacle
        /// shows over the snake or an apple.
        /// </summary>
        private void Display(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles)
        {
            foreach (int[] particle in snakepos)
            {
                Console.SetCursorPosition(offsetX + 1 + particle[0], offsetY + 1 + particle[1]);
                Console.Write('*');
            }

            foreach (var o in objects)
            {
                Console.SetCursorPosition(offsetX + 1 + o[0], offsetY + 1 + o[1]);
                Console.Write('A');
            }

            foreach (var obstacle in obstacles)
            {
                Console.SetCursorPosition(offsetX + 1 + obstacle[0], offsetY + 1 + obstacle[1]);
                Console.Write('#');
            }
        }

        /// <summary>
        /// Draws a 62 by 22 frame on a white background: 'I' at both ends of the top and bottom
        /// rows and on each of the 20 side rows, with the field cells inside.
        /// </summary>
        private void DrawMap()
        {
            Console.BackgroundColor = ConsoleColor.White;
            Console.SetCursorPosition(offsetX, offsetY);

            // i runs from 0 to playground[0] + 1, 62 cells, so the corners fall at i = 0 and i =
            // 61.
            for (int i = 0; i <= playground[0] + 1; i++)
            {
                Console.Write((i == 0 || i == playground[0] + 1) ? 'I' : ' ');
            }

            for (int i = 1; i <= playground[1]; i++)
            {
                Console.SetCursorPosition(offsetX, offsetY + i);
                Console.Write('I');

                Console.SetCursorPosition(offsetX + playground[0] + 1, offsetY + i);
                Console.Write('I');
            }

            Console.SetCursorPosition(offsetX, offsetY + playground[1] + 1);

            for (int i = 0; i <= playground[0] + 1; i++)
            {
                Console.Write((i == 0 || i == playground[0] + 1) ? 'I' : ' ');
            }
            Console.ResetColor();
        }

        /// <summary>
        /// Moves the snake one cell in userInput's direction by inserting a new head in front and
        /// dropping the last segment, so its length stays the same; growth happens in
        /// EvaluateTheSituation. If the new head is rejected, the snake stays where it is for this
        /// tick, while the obstacles still move. Turning straight back aims at the second segment,
        /// which IsValidMove rejects.
        /// </summary>
        private void Movement(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles, ref int score, string userInput)
        {
            int[] new_head = { snakepos[0][0], snakepos[0][1] };
            switch (userInput)
            {
                case "up":
                    new_head[1]--;
                    break;
                case "down":
                    new_head[1]++;
                    break;
                case "left":
                    new_head[0]--;
                    break;
                case "right":
                    new_head[0]++;
                    break;
            }

            if (IsValidMove(new_head, snakepos, obstacles))
            {
                snakepos.Insert(0, new_head);

                if (snakepos[0][0] == -1 && snakepos[0][1] == -1)
                {
                    score++;
                    objects.Clear();
                }
                else
                {
                    snakepos.RemoveAt(snakepos.Count - 1);
                }
            }
            MoveObstacle(obstacles);
        }

        /// <summary>
        /// True only when the cell lies within 0 to width-1 and 0 to height-1, is not on an
        /// obstacle, and is not on any segment from index 1 on. Skipping index 0 lets the current
        /// head itself be tested against the body, as EvaluateTheSituation does.
        /// </summary>
        private bool IsValidMove(int[] newHead, List<int[]> snakepos, List<int[]> obstacles)
        {
            if (!(newHead[0] < playground[0] && newHead[1] < playground[1] && newHead[0] >= 0 && newHead[1] >= 0))
            {
                return false;
            }

            foreach (var obstacle in obstacles)
            {
                if (newHead[0] == obstacle[0] && newHead[1] == obstacle[1])
                {
                    return false;
                }
            }

            for (int i = 1; i < snakepos.Count; i++)
            {
                if (newHead[0] == snakepos[i][0] && newHead[1] == snakepos[i][1])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each obstacle takes one random step up, down, left or right, and stays put if that step
        /// would leave the field. The arrays are changed in place, so the caller's list sees the
        /// new positions.
        /// </summary>
        private void MoveObstacle(List<int[]> obstacles)
        {
            Random random = new Random();

            foreach (var obstacle in obstacles)
            {
                // Next(4) yields 0 to 3: 0 is up, 1 down, 2 left and 3 right.
                int direction = random.Next(4);
                switch (direction)
                {
                    case 0:
                        if (obstacle[1] > 0) obstacle[1]--;
                        break;
                    case 1:
                        if (obstacle[1] < playground[1] - 1) obstacle[1]++;
                        break;
                    case 2:
                        if (obstacle[0] > 0) obstacle[0]--;
                        break;
                    case 3:
                        if (obstacle[0] < playground[0] - 1) obstacle[0]++;
                        break;
                }
            }
        }

        /// <summary>
        /// Polls without blocking. It returns null when no key is waiting or the key is not an
        /// arrow, so Play keeps the old direction. Only one key is taken per tick, and
        /// ReadKey(true) keeps it from being echoed onto the field.
        /// </summary>
        private string? UserInput()
        {
            if (Console.KeyAvailable)
            {
                var key = Console.ReadKey(true);
                switch (key.Key)
                {
                    case ConsoleKey.UpArrow:
                        return "up";
                    case ConsoleKey.DownArrow:
                        return "down";
                    case ConsoleKey.LeftArrow:
                        return "left";
                    case ConsoleKey.RightArrow:
                        return "right";
                    default:
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false for game over. Eating is checked first: the apple is removed, the tail
        /// segment is duplicated so the next move's tail removal leaves the snake one cell longer,
        /// and the score goes up. Otherwise the head loses by sharing a cell with an obstacle or by
        /// failing IsValidMove.
        /// </summary>
        private bool EvaluateTheSituation(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles, ref int score)
        {
            foreach (var particle in objects)
            {
                if (snakepos[0][0] == particle[0] && snakepos[0][1] == particle[1])
                {
                    // Returning right after Remove keeps the foreach from continuing over the
                    // changed list.
                    objects.Remove(particle);
                    snakepos.Add(new int[] { snakepos[snakepos.Count - 1][0], snakepos[snakepos.Count - 1][1] });
                    score++;
                    return true;
                }
            }

            foreach (var obstacle in obstacles)
            {
                if (snakepos[0][0] == obstacle[0] && snakepos[0][1] == obstacle[1])
                {
                    return false; 
                }
            }

            if (!IsValidMove(snakepos[0], snakepos, obstacles))
            {
                return false; 
            }

            return true; 
        }
    }
}
