/*
 * Runs a Snake level on a 60×20 field drawn in the centre of the console. Play holds the snake as
 * a list of cells with the head first, plus a list for the apple and a list for the obstacle. Each
 * 100 ms frame reads an arrow key and checks the head against apples and obstacles. It then
 * replaces an eaten apple, moves the snake and the obstacle, and redraws the whole screen. The
 * level ends after three apples, or when the head and an obstacle share a cell.
 */
using System;
using System.Collections.Generic;
using System.Threading;

public class SnakeGame : ConsoleGames.Game
{
    /// <summary>
    /// playground holds {width, height} in cells. Cell (x, y) is drawn inside the border at console
    /// column offsetX + 1 + x and row offsetY + 1 + y.
    /// </summary>
    private int[] playground;
    private int offsetX;
    private int offsetY;

    public override string Name
    {
        get { return "Snake"; }
    }

    public override string Description
    {
        get { return "Control the snake with arrow keys"; }
    }

    public override string Rules
    {
        get { return "Try to collect apples without getting hit by transparent ghosts at the head"; }
    }

    public override string Credits
    {
        get { return "Jordan Smith"; }
    }

    public override int Year
    {
        get { return 2023; }
    }

    public override bool TheHigherTheBetter
    {
        get { return true; }
    }

    public override int LevelMax
    {
        get { return 4; }
    }

    public override ConsoleGames.Score HighScore { get; set; }

    /// <summary>
    /// These are instance fields, so the apple count and the level carry over from one Play call to
    /// the next on the same object.
    /// </summary>
    private int collectedApples = 0;
    private int currentLevel = 1;

    private SnakeGame()
    {
        // Centres the 62-column frame. E.g. a 120-column window gives (120 − 60) / 2 = 30, and row
        // 0 stays free for the score.
        offsetX = (Console.WindowWidth - 60) / 2; // Berechnung des Offsets in x-Richtung
        offsetY = 1; // Berechnung des Offsets in y-Richtung, eine Zeile für den Score darüber
        playground = new int[] { 60, 20 };
    }

    /// <summary>
    /// Returns LevelCompleted true with Level and Points after the third apple, or false with
    /// Points after a collision.
    /// </summary>
    public override ConsoleGames.Score Play(int level = 1)
    {
        ConsoleGames.Score result = new ConsoleGames.Score();
        result.LevelCompleted = false;

        int scoreValue = 0; // the score

        bool GameState = true; // The state of the game
        List<int[]> snakepos;
        // The head is at (10,10) with the body trailing down and to the right. With the default
        // direction, the first step goes to (11,10).
        snakepos = new List<int[]> { new int[] { 10, 10 }, new int[] { 10, 11 }, new int[] { 11, 11 } }; // start position

        List<int[]> objects = GenerateApples(1, playground); // Initialisiert Äpfel

        List<int[]> obstacles = GenerateObstacles(1, playground); // Initialisiert Objekte

        Console.Clear();
        DrawMap(); // Spielfeld
        DisplayScore(scoreValue);
        Display(snakepos, objects, obstacles);
        string userInput = "right"; // the snake keeps its last direction until an arrow key turns it
        while (GameState)
        {
            userInput = UserInput() ?? userInput;

            // This check runs before Movement, so it judges the head and obstacle positions drawn
            // in the previous frame.
            if (!EvaluateTheSituation(snakepos, objects, obstacles, ref scoreValue))
            {
                DisplayGameOver(scoreValue);
                result.LevelCompleted = false;
                result.Points = scoreValue;
                GameState = false;
            }
            // An eaten apple was removed in EvaluateTheSituation. A new one is placed at once, and
            // the apple counts toward the three needed for the level.
            if (objects.Count == 0)
            {
                objects.AddRange(GenerateApples(1, playground)); // Initialisiert Äpfel
                collectedApples++;
                DisplayScore(scoreValue);
                // E.g. after the third apple, collectedApples is 3. The result is filled in,
                // currentLevel advances for the next Play call, and the counter restarts at 0.
                if (collectedApples >= 3)
                {
                    result.LevelCompleted = true;
                    result.Level = currentLevel;
                    result.Points = scoreValue;
                    currentLevel++;
                    collectedApples = 0;
                    // The loop still finishes this frame's move and redraw before it stops.
                    GameState = false;
                }
            }

            // A blocked step leaves the snake in place instead of ending the game, and the
            // obstacle still moves.
            Movement(snakepos, objects, obstacles, ref scoreValue, userInput);
            Console.Clear();
            DrawMap();
            Display(snakepos, objects, obstacles);
            DisplayScore(scoreValue);
            // Sets the pace at one cell per frame, so the snake moves at most ten cells per
            // second.
            Thread.Sleep(100);
        }
        return result;
    }

    private void DisplayScore(int score)
    {
        // Row offsetY − 1 = 0, just above the top border.
        Console.SetCursorPosition(offsetX, offsetY - 1);
        Console.ForegroundColor = ConsoleColor.White;
        Console.Write($"Score: {score}");
        Console.ResetColor();
    }

    private void DisplayGameOver(int scoreValue)
    {
        Console.Clear();
        Console.SetCursorPosition(offsetX + 5, offsetY + 5);
        Console.WriteLine("GAME OVER");
        Console.SetCursorPosition(offsetX + 5, offsetY + 7);
        Console.WriteLine($"Dein Score: {scoreValue}");
        // Waits two seconds, then blocks for a key. A key pressed during the wait is already
        // buffered and returns at once.
        Thread.Sleep(2000);
        Console.ReadKey();
    }

    /// <summary>
    /// Draws random cells in [0, width) × [0, height) and retries while the cell matches an apple
    /// already chosen in this call.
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

    /// <summary>
    /// Coordinates are compared element by element because two int[] instances holding equal values
    /// are not equal by reference.
    /// </summary>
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
    /// Uses the same placement as GenerateApples, checked against the obstacles chosen in this
    /// call.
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
                x = random.Next(0, playground[0]); // Zufällige x-Koordinate im Spielfeldbereich generieren
                y = random.Next(0, playground[1]); // Zufällige y-Koordinate im Spielfeldbereich generieren
            } while (IsObstacleAtPosition(x, y, obstacles));

            obstacles.Add(new int[] { x, y }); // Position in die Liste der Objekte hinzufügen
        }

        return obstacles;
    }

    private bool IsObstacleAtPosition(int x, int y, List<int[]> obstacles)
    {
        foreach (var obstacle in obstacles)
        {
            if (obstacle[0] == x && obstacle[1] == y)
            {
                return true; // Es befindet sich bereits ein Objekt an der angegebenen Position
            }
        }

        return false; // Es befindet sich kein Objekt an der angegebenen Position
    }

    /// <summary>
    /// Draws the snake, then apples, then obstacles, so a later symbol overwrites an earlier one on
    /// a shared cell.
    /// </summary>
    private void Display(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles)
    {
        // Anzeigen der Schlangen
        foreach (var segment in snakepos)
        {
            Console.SetCursorPosition(offsetX + 1 + segment[0], offsetY + 1 + segment[1]);
            Console.Write('*'); // Zeichen für eine Schlange
        }

        // Anzeigen der Äpfel
        foreach (var apple in objects)
        {
            Console.SetCursorPosition(offsetX + 1 + apple[0], offsetY + 1 + apple[1]);
            Console.Write('A'); // Zeichen für einen Apfel
        }

        // Anzeigen der Objekt
        foreach (var obstacle in obstacles)
        {
            Console.SetCursorPosition(offsetX + 1 + obstacle[0], offsetY + 1 + obstacle[1]);
            Console.Write('#'); // Zeichen für ein Objekt
        }
    }

    /// <summary>
    /// Draws a white 62×22 frame. The top and bottom rows are full, with 'I' at both ends, and rows
    /// 1 to 20 get an 'I' on each side.
    /// </summary>
    private void DrawMap()
    {
        Console.BackgroundColor = ConsoleColor.White; // Hintergrundfarbe

        // obere Seite der Map
        Console.SetCursorPosition(offsetX, offsetY);
        for (int i = 0; i <= playground[0] + 1; i++)  //x-Achse
        {
            Console.Write((i == 0 || i == playground[0] + 1) ? ("I") : (" ")); // Formatierung der Map
        }
        //Rechte und linke Seite der Map
        for (int i = 1; i <= playground[1]; i++)  // y-Achse
        {
            Console.SetCursorPosition(offsetX, offsetY + i);
            Console.Write("I");
            Console.SetCursorPosition(offsetX + playground[0] + 1, offsetY + i);
            Console.Write("I");
        }
        // Untere Seite der Map
        Console.SetCursorPosition(offsetX, offsetY + playground[1] + 1);
        for (int i = 0; i <= playground[0] + 1; i++)  // x-Achse
        {
            Console.Write((i == 0 || i == playground[0] + 1) ? ("I") : (" "));
        }

        Console.ResetColor(); // Hintergrundfarbe zurücksetzen
    }

    private void Movement(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles, ref int score, string userInput)
    {
        // Copies the head so that the old head cell stays unchanged and becomes the second
        // segment.
        var head = new int[] { snakepos[0][0], snakepos[0][1] };
        switch (userInput)
        {
            // Pfeiltasten
            case "up":
                head[1]--;
                break;
            case "down":
                head[1]++;
                break;
            case "left":
                head[0]--;
                break;
            case "right":
                head[0]++;
                break;
        }
        // On a valid step the new head is inserted and the tail dropped, which keeps the length
        // the same. Growth comes from EvaluateTheSituation appending a copy of the tail. E.g. [h,
        // b, t, t] becomes [n, h, b, t], which is four distinct cells.
        if (IsValidMove(head, snakepos, obstacles))
        {
            snakepos.Insert(0, head);
            if (snakepos[0][0] == -1 && snakepos[0][1] == -1)
            {
                score++;
                objects.Clear();
            }
            else
            {
                snakepos.RemoveAt(snakepos.Count - 1); // Letztes Element löschen um Eindruck hervorzurufen, dass die Schlange sich vorwärts bewegt
            }
        }
        MoveObstacle(obstacles); // Objekt bewegen
    }

    /// <summary>
    /// Rejects a cell outside 0 ≤ x &lt; 60, 0 ≤ y &lt; 20, on an obstacle, or on the body. Index 0
    /// is skipped because it is the current head, which also lets EvaluateTheSituation pass the
    /// head itself.
    /// </summary>
    private bool IsValidMove(int[] newHead, List<int[]> snakepos, List<int[]> obstacles)
    {
        if (newHead[0] >= playground[0] || newHead[1] >= playground[1] || newHead[0] < 0 || newHead[1] < 0)
        {
            return false; // Ungültiger Zug, Schlange hat die Grenzen des Spielfelds überschritten
        }

        // Überprüfen, ob die Schlange mit einem Objekt kollidiert
        foreach (var obstacle in obstacles)
        {
            if (newHead[0] == obstacle[0] && newHead[1] == obstacle[1])
            {
                return false; // Ungültiger Zug, Schlange ist mit einem Objekt kollidiert
            }
        }

        for (int i = 1; i < snakepos.Count; i++)
        {
            if (newHead[0] == snakepos[i][0] && newHead[1] == snakepos[i][1])
            {
                return false; // Ungültiger Zug, Schlange ist mit sich selbst kollidiert
            }
        }

        return true; // Gültiger Zug
    }

    private void MoveObstacle(List<int[]> obstacles)
    {
        Random random = new Random();

        // Each obstacle tries one random step of one cell. A step that would leave the field is
        // dropped, so the obstacle stays put that frame. It may step onto the snake, which the
        // next evaluation treats as a hit.
        foreach (var obstacle in obstacles)
        {
            int direction = random.Next(4); // 0 = up; 1 = down; 2 = left; 3 = right
            switch (direction)
            {
                case 0: // upwards
                    if (obstacle[1] > 0)
                        obstacle[1]--;
                    break;
                case 1: // downwards
                    if (obstacle[1] < playground[1] - 1)
                        obstacle[1]++;
                    break;
                case 2: // leftwards
                    if (obstacle[0] > 0)
                        obstacle[0]--;
                    break;
                case 3: // rightwards
                    if (obstacle[0] < playground[0] - 1)
                        obstacle[0]++;
                    break;
            }
        }
    }

    private string UserInput()
    {
        if (Console.KeyAvailable)
        {
            // Reads one key per frame without echoing it. Extra buffered keys are applied on later
            // frames, and non-arrow keys fall through to null.
            ConsoleKeyInfo keyInfo = Console.ReadKey(true);
            switch (keyInfo.Key)
            {
                case ConsoleKey.UpArrow:
                    return "up";
                case ConsoleKey.DownArrow:
                    return "down";
                case ConsoleKey.LeftArrow:
                    return "left";
                case ConsoleKey.RightArrow:
                    return "right";
            }
        }
        return null;
    }

    /// <summary>
    /// Returns false to end the game. An apple under the head is removed and a copy of the tail is
    /// appended. Returning straight away keeps the foreach from continuing over the changed list,
    /// and that frame skips the obstacle check.
    /// </summary>
    private bool EvaluateTheSituation(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles, ref int score)
    {
        // Apple Kollision
        foreach (var apple in objects)
        {
            if (snakepos[0][0] == apple[0] && snakepos[0][1] == apple[1])
            {
                objects.Remove(apple);
                snakepos.Add(new int[] { snakepos[snakepos.Count - 1][0], snakepos[snakepos.Count - 1][1] });
                score++; // Score: Apfel eingesammelt
                return true;// Apple Kollision erfolgt
            }
        }

        // Obstacle Collision
        foreach (var obstacle in obstacles)
        {
            if (snakepos[0][0] == obstacle[0] && snakepos[0][1] == obstacle[1])
            {
                return false; // Obstacle Kollision erfolgt
            }
        }

        return IsValidMove(snakepos[0], snakepos, obstacles);
    }
}
