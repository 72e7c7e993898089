/*
 * Runs a falling-asteroid dodging game on an 8-row by 5-column grid, written twice: once with
 * player and asteroids bundled in a State object, once passing them as separate arguments. Both
 * Play loops poll every 20 ms. On each pass they read one arrow key, test for a hit and redraw.
 * Every 500 ms they first drop all asteroids one row, remove those past the bottom and maybe add
 * one at the top. Every step changes the same arrays and list in place, so the step order decides
 * what the collision check and the drawing see.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace ConsoleGames.Games;

/// <summary>
/// Every step takes the one State instance, changes its arrays in place and returns the same
/// reference.
/// </summary>
public class AsteroidsOOPSCA : Game
{
    public override string Name       => "Asteroids Game";
    public override string Description => "";
    public override string Rules      => "";
    public override string Credits    => "jalvolia";
    public override int    Year       => 2023;
    public override int    LevelMax   => 1;
    public override bool   TheHigherTheBetter => true;
    public override Score HighScore { get; set; }

    public override Score Play(int level)
    {
        // Player is {row, column}. Row 7 is the bottom row of the 8-row grid and never changes;
        // only the column moves, within 0 to 4.
        int[] player = new int[] { 7, 1 };
        // Asteroids are {row, column} pairs inside the grid, so the first draw can index them. The
        // one at {6, 2} reaches the player's row on the first tick.
        List<int[]> asteroids = new List<int[]>
        {
            new int[] { 0, 3 },
            new int[] { 0, 4 },
            new int[] { 2, 2 },
            new int[] { 4, 0 },
            new int[] { 6, 2 }
        };
        State gameState = new State(player, asteroids);
        // dim is {height, width}, so 8 rows and 5 columns; every bound check and the screen array
        // size read it.
        int[] dim = new int[] { 8, 5 };
        // The roll runs from 1 to 100 and is tested with "<", so a value of 50 spawns on 49 of 100
        // ticks.
        int spawnProbability = 50;
        int tickMilliseconds = 500;
        Stopwatch watch = Stopwatch.StartNew();
        long lastTick = watch.ElapsedMilliseconds;

        while (true)
        {
            long now = watch.ElapsedMilliseconds;
            // Asteroids advance only once at least 500 ms have passed, independent of the 20 ms
            // polling. Setting lastTick to now, not adding 500, means a late pass does not queue
            // extra ticks.
            if (now - lastTick >= tickMilliseconds)
            {
                gameState = MoveAsteroids(gameState);
                // Cleanup must run after the move and before drawing: an asteroid pushed to row 8
                // would index past the 8-row screen array.
                gameState = CleanUpAsteroids(gameState, dim);
                gameState = SpawnAsteroid(gameState, spawnProbability, dim);
                lastTick = now;
            }
            // The player moves on every pass and the hit test runs after both kinds of movement.
            // Stepping into an asteroid's cell or being fallen on both end the loop before the
            // next draw.
            gameState = MovePlayer(gameState, dim);
            if (CollisionCheck(gameState))
            {
                break;
            }
            DisplayPlaying(gameState, dim);
            Thread.Sleep(20);
        }
        DisplayGameOver();
        return new Score();
    }

    private void DisplayGameOver()
    {
        for (int i = 0; i < 5; i++)
        {
            Console.WriteLine("GAME OVER! GAME OVER! GAME OVER! GAME OVER! GAME OVER!");
        }
        // Waits for a key so the message stays visible before Play returns.
        Console.ReadKey();
    }

    /// <summary>
    /// Fills a blank char grid, places '*' for asteroids and then 'x' for the player, clears the
    /// console and prints each row between '|' edges.
    /// </summary>
    private void DisplayPlaying(State gameState, int[] dim)
    {
        int height = dim[0];
        int width = dim[1];
        char[,] screen = new char[height, width];
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                screen[y, x] = ' ';
            }
        }
        foreach (int[] asteroid in gameState.asteroids)
        {
            try
            {
                screen[asteroid[0], asteroid[1]] = '*';
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }
        // Drawn after the asteroids, so the player's cell always shows 'x'.
        screen[gameState.player[0], gameState.player[1]] = 'x';

        Console.Clear();
        // The width is plus 2 so the border spans the two '|' edge characters, giving 7 dashes for
        // 5 columns.
        Console.WriteLine(new string('-', width + 2));
        for (int y = 0; y < height; y++)
        {
            string line = "|";
            for (int x = 0; x < width; x++)
            {
                line += screen[y, x].ToString();
            }
            line += "|";
            Console.WriteLine(line);
        }
        Console.WriteLine(new string('-', width + 2));
    }

    private bool CollisionCheck(State gameState)
    {
        foreach (int[] asteroid in gameState.asteroids)
        {
            // Only an exact cell match counts. An asteroid in the player's row but another column
            // falls one more row on the next tick and is then removed.
            if (asteroid[0] == gameState.player[0] && asteroid[1] == gameState.player[1])
            {
                return true;
            }
        }
        return false;
    }

    private State MovePlayer(State gameState, int[] dim)
    {
        // Checking KeyAvailable keeps the loop from blocking. At most one key is consumed per
        // pass, and keys other than the arrows are read and ignored.
        if (Console.KeyAvailable)
        {
            ConsoleKeyInfo key = Console.ReadKey();
            switch (key.Key)
            {
                case ConsoleKey.RightArrow:
                    // Keeps the column in 0 to 4: at column 4 Right does nothing, and at 0 Left
                    // does nothing.
                    if (gameState.player[1] < dim[1] - 1)
                    {
                        gameState.player[1]++;
                    }
                    break;
                case ConsoleKey.LeftArrow:
                    if (gameState.player[1] > 0)
                    {
                        gameState.player[1]--;
                    }
                    break;
            }
        }
        return gameState;
    }

    private State MoveAsteroids(State gameState)
    {
        foreach (int[] asteroid in gameState.asteroids)
        {
            // One row per tick, so an asteroid spawned at row 0 reaches the player's row 7 after 7
            // ticks, about 3.5 s.
            asteroid[0]++;
        }
        return gameState;
    }

    private State SpawnAsteroid(State gameState, int spawnProbability, int[] dim)
    {
        Random random = new Random();
        int roll = random.Next(1, 101);
        if (roll < spawnProbability)
        {
            // The upper bound of Next is exclusive, so the column is 0 to 4. The new asteroid sits
            // in row 0, added after cleanup, and first moves on the next tick.
            int column = random.Next(0, dim[1]);
            gameState.asteroids.Add(new int[] { 0, column });
        }
        return gameState;
    }

    private State CleanUpAsteroids(State gameState, int[] dim)
    {
        // Rows 0 to 7 are on screen; anything at 8 or beyond has fallen past the bottom.
        gameState.asteroids.RemoveAll(asteroid => asteroid[0] >= dim[0]);
        return gameState;
    }

    /// <summary>
    /// Holds references only, so the arrays and list the methods change are the ones Play created.
    /// </summary>
    private class State
    {
        public int[] player;
        public List<int[]> asteroids;

        public State(int[] _player, List<int[]> _asteroids)
        {
            player = _player;
            asteroids = _asteroids;
        }
    }
}

/// <summary>
/// Same game and timing without State. Since the player array and asteroid list are changed in
/// place, the returned values Play reassigns are the same objects it passed in.
/// </summary>
public class AsteroidsJALVOLIA : Game
{
    public override string Name       => "Asteroids Game";
    public override string Description => "";
    public override string Rules      => "";
    public override string Credits    => "jalvolia";
    public override int    Year       => 2023;
    public override int    LevelMax   => 1;
    public override bool   TheHigherTheBetter => true;
    public override Score HighScore { get; set; }

    public override Score Play(int level)
    {
        int[] dim = new int[] { 8, 5 };
        int[] player = new int[] { 7, 1 };
        List<int[]> asteroids = new List<int[]>
        {
            new int[] { 0, 3 },
            new int[] { 0, 4 },
            new int[] { 2, 2 },
            new int[] { 4, 0 },
            new int[] { 6, 2 }
        };
        int spawnProbability = 50;
        int tickMilliseconds = 500;
        Stopwatch watch = Stopwatch.StartNew();
        long lastTick = watch.ElapsedMilliseconds;

        while (true)
        {
            long now = watch.ElapsedMilliseconds;
            if (now - lastTick >= tickMilliseconds)
            {
                asteroids = MoveAsteroids(asteroids);
                asteroids = CleanUpAsteroids(asteroids, dim);
                // Spawning follows cleanup, so a spawned asteroid is never removed on the tick it
                // appears.
                asteroids = SpawnAsteroid(asteroids, spawnProbability, dim);
                lastTick = now;
            }
            player = MovePlayer(player, dim);
            // The same order as the State version applies: move, then test, then draw.
            if (CollisionCheck(player, asteroids))
            {
                break;
            }
            DisplayPlaying(player, asteroids, dim);
            Thread.Sleep(20);
        }
        DisplayGameOver();
        return new Score();
    }

    private void DisplayGameOver()
    {
        for (int i = 0; i < 5; i++)
        {
            Console.WriteLine("GAME OVER! GAME OVER! GAME OVER! GAME OVER! GAME OVER!");
        }
        Console.ReadKey();
    }

    /// <summary>
    /// Builds the frame the same way: blanks, then '*' for each asteroid, then 'x' for the player,
    /// so the player shows even on a shared cell.
    /// </summary>
    private void DisplayPlaying(int[] player, List<int[]> asteroids, int[] dim)
    {
        int height = dim[0];
        int width = dim[1];
        char[,] screen = new char[height, width];
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                screen[y, x] = ' ';
            }
        }
        foreach (int[] asteroid in asteroids)
        {
            try
            {
                screen[asteroid[0], asteroid[1]] = '*';
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }
        screen[player[0], player[1]] = 'x';

        Console.Clear();
        Console.WriteLine(new string('-', width + 2));
        for (int y = 0; y < height; y++)
        {
            string line = "|";
            for (int x = 0; x < width; x++)
            {
                line += screen[y, x].ToString();
            }
            line += "|";
            Console.WriteLine(line);
        }
        Console.WriteLine(new string('-', width + 2));
    }

    private bool CollisionCheck(int[] player, List<int[]> asteroids)
    {
        foreach (int[] asteroid in asteroids)
        {
            if (asteroid[0] == player[0] && asteroid[1] == player[1])
            {
                return true;
            }
        }
        return false;
    }

    private int[] MovePlayer(int[] player, int[] dim)
    {
        if (Console.KeyAvailable)
        {
            ConsoleKeyInfo key = Console.ReadKey();
            switch (key.Key)
            {
                case ConsoleKey.RightArrow:
                    // The column is clamped to 0 to dim[1] - 1, so with width 5 the player stays
                    // between 0 and 4.
                    if (player[1] < dim[1] - 1)
                    {
                        player[1]++;
                    }
                    break;
                case ConsoleKey.LeftArrow:
                    if (player[1] > 0)
                    {
                        player[1]--;
                    }
                    break;
            }
        }
        return player;
    }

    private List<int[]> MoveAsteroids(List<int[]> asteroids)
    {
        foreach (int[] asteroid in asteroids)
        {
            asteroid[0]++;
        }
        return asteroids;
    }

    private List<int[]> SpawnAsteroid(List<int[]> asteroids, int spawnProbability, int[] dim)
    {
        Random random = new Random();
        int roll = random.Next(1, 101);
        if (roll < spawnProbability)
        {
            int column = random.Next(0, dim[1]);
            asteroids.Add(new int[] { 0, column });
        }
        return asteroids;
    }

    private List<int[]> CleanUpAsteroids(List<int[]> asteroids, int[] dim)
    {
        // Removes asteroids at row 8 or beyond, so every asteroid left in the list indexes inside
        // the screen array when drawn.
        asteroids.RemoveAll(asteroid => asteroid[0] >= dim[0]);
        return asteroids;
    }
}
