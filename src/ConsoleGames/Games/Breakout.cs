/*
 * Runs the breakout game that MoveBall, MoveBar and SetBoard belong to. SetBoard draws the board
 * and a row of obstacles, MoveBar builds the bar and MoveBall moves the ball. Each tick looks one
 * cell ahead of the ball: a wall, the bar or an obstacle turns it, and a hit obstacle is erased
 * and scores one point.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ConsoleGames.Games
{
    public class Breakout : Game
    {
        /// <summary>
        /// Read by MoveBall for the ball's start cell. The board starts at row 0, the bar moves on
        /// row BarRow and the obstacles stand on row ObstacleRow.
        /// </summary>
        public static int upperleftcornerx = 0;
        public static int boardwidth = 40;
        public static int LengthOfBar = 8;
        private const int BoardHeight = 37;
        private const int BarRow = 35;
        private const int ObstacleRow = 4;
        private const int StartRow = 30;

        public override string Name => "Breakout";
        public override string Description => "Knock out the row of obstacles (N) with the ball (O).";
        public override string Rules => "Move the bar with the Left and Right arrow keys and keep the ball from getting past it.\n" +
            "Every obstacle the ball hits is gone and gives one point. Escape ends the game.";
        public override string Credits => "unknown";
        public override int Year => 2023;
        public override int LevelMax => 1;
        public override bool TheHigherTheBetter => true;
        public override Score HighScore { get; set; }

        private MoveBar bar = new MoveBar();
        private SetBoard board = new SetBoard();
        private HashSet<(int x, int y)> obstacles = new HashSet<(int x, int y)>();
        private int barx;
        private int points;

        public override Score Play(int level)
        {
            Start();
            Console.Clear();
            Console.CursorVisible = false;
            board.PrintBoard(upperleftcornerx, 0, boardwidth, BoardHeight);
            int[,] cords = new int[obstacles.Count, 2];
            int i = 0;
            foreach ((int x, int y) in obstacles)
            {
                cords[i, 0] = x;
                cords[i, 1] = y;
                i++;
            }
            board.PrintObstacles(cords);
            DrawBar();

            while (true)
            {
                ConsoleKey key = ConsoleKey.NoName;
                while (Console.KeyAvailable && key != ConsoleKey.Escape)
                {
                    key = Console.ReadKey(true).Key;
                    if (key == ConsoleKey.LeftArrow && barx > upperleftcornerx + 1)
                    {
                        MoveBarBy(-1);
                    }
                    else if (key == ConsoleKey.RightArrow && barx + LengthOfBar < upperleftcornerx + boardwidth - 1)
                    {
                        MoveBarBy(1);
                    }
                }
                if (key == ConsoleKey.Escape || !Tick())
                {
                    break;
                }
                Thread.Sleep(40);
            }
            Console.SetCursorPosition(0, BoardHeight);
            Console.CursorVisible = true;
            return new Score { Points = points, Level = level, LevelCompleted = obstacles.Count == 0 };
        }

        /// <summary>
        /// Puts MoveBall's static state back to the start cell and vector, the bar in the middle
        /// and the obstacles along ObstacleRow inside the walls.
        /// </summary>
        private void Start()
        {
            MoveBall.ballCurrentpoint[0] = upperleftcornerx + boardwidth / 2 - LengthOfBar / 2;
            MoveBall.ballCurrentpoint[1] = StartRow;
            MoveBall.ballLastpoint[0] = MoveBall.ballCurrentpoint[0];
            MoveBall.ballLastpoint[1] = MoveBall.ballCurrentpoint[1];
            MoveBall.vector[0] = 4;
            MoveBall.vector[1] = 4;
            ResetRun();
            bar.CreateBar(bar.BarStructureElement, LengthOfBar);
            bar.CreateBarDelete(' ', LengthOfBar);
            barx = upperleftcornerx + boardwidth / 2 - LengthOfBar / 2;
            points = 0;
            obstacles.Clear();
            for (int x = upperleftcornerx + 1; x < upperleftcornerx + boardwidth - 1; x++)
            {
                obstacles.Add((x, ObstacleRow));
            }
        }

        /// <summary>
        /// MoveBall never clears buffervector itself, so a complete run and every turn start a new
        /// one here.
        /// </summary>
        private static void ResetRun()
        {
            MoveBall.buffervector[0] = 0;
            MoveBall.buffervector[1] = 0;
            MoveBall.counter0 = 1;
            MoveBall.counter1 = 1;
            MoveBall.firedx = 0.5M;
            MoveBall.firedy = 0.5M;
        }

        /// <summary>
        /// Turns the ball at whatever stands one cell ahead, moves it and redraws it. False once
        /// the ball has got past the bar or no obstacle is left.
        /// </summary>
        private bool Tick()
        {
            int x = MoveBall.ballCurrentpoint[0];
            int y = MoveBall.ballCurrentpoint[1];
            int nextx = x + Math.Sign(MoveBall.vector[0]);
            int nexty = y + Math.Sign(MoveBall.vector[1]);
            bool hitx = Hit(nextx, y);
            bool hity = Hit(x, nexty);
            bool corner = !hitx && !hity && Hit(nextx, nexty);
            if (hitx && hity || corner)
            {
                MoveBall.ChangeVecIfBallHitXY();
            }
            else if (hitx)
            {
                MoveBall.ChangeVecIfBallHitX();
            }
            else if (hity)
            {
                MoveBall.ChangeVecIfBallHitY();
            }

            if (hitx || hity || corner || MoveBall.buffervector[0] == MoveBall.vector[0] && MoveBall.buffervector[1] == MoveBall.vector[1])
            {
                ResetRun();
            }
            MoveBall.CalcBuffervector();
            Console.SetCursorPosition(MoveBall.ballLastpoint[0], MoveBall.ballLastpoint[1]);
            Console.Write(' ');
            Console.SetCursorPosition(MoveBall.ballCurrentpoint[0], MoveBall.ballCurrentpoint[1]);
            Console.Write('O');
            return MoveBall.ballCurrentpoint[1] < BarRow && obstacles.Count > 0;
        }

        /// <summary>
        /// True when the cell is a wall, the bar or an obstacle; an obstacle is erased and scores.
        /// </summary>
        private bool Hit(int x, int y)
        {
            if (obstacles.Remove((x, y)))
            {
                board.DeleteObstacles(new int[,] { { x, y } });
                points++;
                return true;
            }
            return x <= upperleftcornerx || x >= upperleftcornerx + boardwidth - 1 || y <= 0
                || y == BarRow && x >= barx && x < barx + LengthOfBar;
        }

        private void MoveBarBy(int step)
        {
            Console.SetCursorPosition(barx, BarRow);
            Console.Write(bar.DeleteBarStructure());
            barx += step;
            DrawBar();
        }

        private void DrawBar()
        {
            Console.SetCursorPosition(barx, BarRow);
            Console.Write(bar.BarStructure());
        }
    }
}
