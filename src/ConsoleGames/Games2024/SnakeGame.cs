/*
 * Runs a console Snake game on a 20-row by 40-column walled field centred in the window, going
 * through levels 1 to 4 and then an endless round. Play owns the tick loop. Each tick it reads at
 * most one arrow key and checks whether the head sits on an apple or a ghost. It then counts eaten
 * apples toward the level target, advances snake and ghosts through Movement, and redraws
 * everything. Positions are two-element {row, column} arrays in absolute console coordinates,
 * already shifted by the constructor's offsets. Play resets the shared direction, endless-mode and
 * apple-count fields at the start of each game.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConsoleGames.Games2024
{
    internal class SnakeGame : Game
    {
        public SnakeGame()
        {
          // playground holds {rows, columns}. The offsets centre the field: a 120x30 window gives
          // offsetX (120 - 40) / 2 = 40 and offsetY (30 - 20) / 2 = 5.
          playground = new int[] { 20, 40 };
          offsetX = (Console.WindowWidth - playground[1]) / 2;
          offsetY = (Console.WindowHeight - playground[0]) / 2;
          ghostCount = 1; // Anzahl der Geister       
           
        }

        /// <summary>
        /// Counts apples eaten in the current level, compared with the per-level target in
        /// IsLevelCompleted; reset on each new game and each level-up.
        /// </summary>
        private int collectedApples = 0;
        private int ghostCount;
        private int [] playground;
        private int offsetX;
        private int offsetY;
        /// <summary>
        /// Set once the last level's target is reached; from then on IsLevelCompleted is always
        /// false and only a ghost hit ends the game.
        /// </summary>
        private bool isEndlessMode = false;
        /// <summary>
        /// Holds the strings "up", "down", "left" or "right" from UserInput; Movement accepts a new
        /// one only when it is not the exact reverse of this one.
        /// </summary>
        private string currentDirection = "right"; // Aktuelle Richtung der Schlange
        private string nextDirection = "right";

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
            get { return "Try to collect apples (to become a god) without getting hit by transparent ghosts at the head."; }
        }

        public override string Credits
        {
            get { return "Alex Sample"; }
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

        public override Score HighScore { get; set; }

        /// <summary>
        /// Levels above LevelMax are clamped to it. The returned Score carries the total points and
        /// the level the player was on when the game ended.
        /// </summary>
        public override Score Play(int level = 1)
        {
            Score playerScores = new Score();
            playerScores.LevelCompleted = false;

            int scoreValue = 0;
            // Apple target per level, indexed by level - 1: level 1 needs 5, level 2 needs 10,
            // level 3 needs 15 and level 4 needs 1.
            int[] amountOfApples = new int[]{5, 10, 15, 1};
            bool ghostHit = false;
            collectedApples = 0;
            isEndlessMode = false;
            currentDirection = "right";
            nextDirection = "right";

            if (level > LevelMax)
				level = LevelMax;

            // Each pass starts a level with a fresh three-segment snake heading right, one apple
            // and as many ghosts as the level number; the score carries over between passes.
            while (level <= LevelMax || isEndlessMode)
			{
				List<int[]> snakepos;
                List<int[]> objects;
                List<int[]> obstacles;
                int snakeSpeed;

                snakepos = new List<int[]>() 
                {
                    new int[2] { offsetY + 6, offsetX + 7 },
                    new int[2] { offsetY + 5, offsetX + 6 }, 
                    new int[2] { offsetY + 5, offsetX + 5 }
                };
                
                objects = GenerateApples(1, playground);
                obstacles = GenerateObstacles(level, playground, level);

                Console.Clear();
                DrawMap();
                DisplayScore(scoreValue);
                Display(snakepos, objects, obstacles);

                // Tick delay in milliseconds shrinks as the level rises: level 1 waits 90 ms,
                // level 4 waits 60 ms.
                snakeSpeed = 100 -(level * 10);

                for (; ;)
                {
                    string userInput = UserInput();
                        
                    // Collisions are checked before moving, so an apple or ghost reached during
                    // the previous tick's Movement is handled here.
                    if(!EvaluateTheSituation(snakepos, objects, obstacles, ref scoreValue))
                    { 
                        // A ghost hit in endless mode still reports LevelCompleted as true,
                        // because the last regular level was already cleared.
                        if (isEndlessMode) 
                        {
                            playerScores.LevelCompleted = true;
                        }
                        else
                        {
                            playerScores.LevelCompleted = false;
                        }
                        ghostHit = true;
                        break;
                    }

                    // EvaluateTheSituation empties the list when the apple is eaten, so a
                    // replacement is spawned and the level's count rises here.
                    if (objects.Count == 0)
                    {
						objects.AddRange(GenerateApples(1, playground));
						collectedApples++;
                        DisplayScore(scoreValue);

                        if (IsLevelCompleted(level, amountOfApples))
                        { 	
							// Clearing level 4 the first time switches to endless mode with a new
							// set of four ghosts instead of raising the level. The break restarts
							// the outer loop, which keeps running because isEndlessMode is now
							// set.
							if(level == LevelMax && !isEndlessMode)
                            {
								obstacles = GenerateObstacles(LevelMax, playground, LevelMax);
								isEndlessMode = true;
							}
                            else
                            {
								playerScores.LevelCompleted = true;
								// Advancing resets the apple count; the break leaves the tick loop
								// so the outer loop rebuilds snake, apple and ghosts for the new
								// level.
								level++;
								collectedApples = 0;
								DisplayLevelCompleted();
								System.Threading.Thread.Sleep(2000);
							}
                            break;
								
                        }           
                    }

                    // Movement also moves the ghosts, so they move every tick even when the
                    // snake's step is rejected.
                    Movement(snakepos, objects, obstacles, ref scoreValue, userInput);

                    Console.Clear();
                    DrawMap();
                    DisplayScore(scoreValue);
                    Display(snakepos, objects, obstacles);

                    System.Threading.Thread.Sleep(snakeSpeed);		
                }
                // Level never goes past LevelMax, so this break after a ghost hit is the only way
                // out of the outer loop.
                if (ghostHit)
				{
					DisplayGameOver(scoreValue);
					Console.ReadKey();
                    break;
				}
            }

            playerScores.Points = scoreValue;
            playerScores.Level = level;

            return playerScores;
        }

        /// <summary>
        /// Places count ghosts (Play passes the level number) at random interior cells. Because
        /// Random.Next excludes its upper bound, column offsets run from 1 to 38 and row offsets
        /// from 1 to 18. A cell already taken by an earlier ghost is drawn again.
        /// </summary>
        private List<int[]> GenerateObstacles(int count, int[] playground, int level)
        {
            List<int[]> obstacles = new List<int[]>();
            Random random = new Random();

            for (int i = 0; i < count; i++)
            {
                int obstacleX, obstacleY;
                do
                {
                    obstacleX = random.Next(1, playground[1] - 1);
                    obstacleY = random.Next(1, playground[0] - 1);
                } while (IsObstacleAtPosition(offsetY + obstacleY, offsetX + obstacleX, obstacles));

                obstacles.Add(new int[2] { offsetY + obstacleY, offsetX + obstacleX });
            }
            return obstacles;
        }

        // Generiert genügend Äpfelin zufälligen Positionen
        private List<int[]> GenerateApples(int count, int[] playground)
        {
            // Uses the same interior range as GenerateObstacles. Play always asks for one apple,
            // so the retry loop only matters for larger counts.
            List<int[]> apples = new List<int[]>();
            Random random = new Random();

            for (int i = 0; i < count; i++)
            {
                int appleX, appleY;
                do
                {
                    appleX = random.Next(1, playground[1] - 1);
                    appleY = random.Next(1, playground[0] - 1);
                } while (IsAppleAtPosition(appleX, appleY, apples));

                apples.Add(new int[2] { offsetY + appleY, offsetX + appleX });
            }
            return apples;
        }

        // Prüft, ob an der angegebenen Position ein Apfel existiert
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

        private bool IsObstacleAtPosition(int x, int y, List<int[]> obstacles)
        {
            // Compares against {row, column} entries, so callers pass the offset row first.
            foreach (var obstacle in obstacles)
            {
                if (obstacle[0] == x && obstacle[1] == y)
                {
                    return true;
                }
            }
            return false;
        }

         // Methode zum Anzeigen des Levelabschlusses
        private void DisplayLevelCompleted()
        {
            // Appears only between regular levels and blocks until a key is pressed; Play then
            // pauses two more seconds.
            if(!isEndlessMode)
            {
                Console.Clear();
                Console.SetCursorPosition(offsetX + 5, offsetY + playground[0] / 2);
                Console.WriteLine("LEVEL COMPLETED!");
                Console.SetCursorPosition(offsetX + 5, offsetY + playground[0] / 2 + 2);
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey(true);
            }
        }

        private void DisplayScore(int score)
        {
            // Puts the score two rows below the top of the bottom wall, which sits at offsetY + 21
            // for a 20-row field.
            Console.SetCursorPosition(offsetX, offsetY + playground[0] + 2); // Unterhalb des Spielfelds anzeigen
            Console.ForegroundColor = ConsoleColor.White;
            Console.Write($"Score: {score}");
            Console.ResetColor();
        }

        private void DisplayGameOver(Int32 scoreValue)
        {
            Console.Clear();
            Console.SetCursorPosition(offsetX + 5, offsetY + playground[0] / 2);
            Console.WriteLine("GAME OVER!");
            Console.SetCursorPosition(offsetX + 5, offsetY + playground[0] / 2 + 2);
            Console.WriteLine($"Your Score: {scoreValue}");
            // Play waits for a key after this pause before returning.
            System.Threading.Thread.Sleep(2000);
        }

        private void Display(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles)
        {
            // Draws the snake, then apples, then ghosts, so a ghost sharing a cell is the one
            // shown. Foreground and background match, so each cell shows as a solid coloured
            // block.
            int origLeft = Console.CursorLeft;
            int origTop = Console.CursorTop;
            ConsoleColor origBgColor = Console.BackgroundColor;

            // Schlange zeichnen
            foreach (var segment in snakepos)
            {
                Console.SetCursorPosition(segment[1], segment[0]);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.BackgroundColor = ConsoleColor.Green;
                Console.Write('*'); // Verwendung des '*'-Zeichens für den Schlang-Körper
            }

            // Objekt zeichnen
            foreach (var obj in objects)
            {
                Console.SetCursorPosition(obj[1], obj[0]);
                Console.ForegroundColor = ConsoleColor.Red;
                Console.BackgroundColor = ConsoleColor.Red;
                Console.Write('A');
            }

            //Geister
            foreach (var obj in obstacles)
            {
                Console.SetCursorPosition(obj[1], obj[0]);
                Console.ForegroundColor = ConsoleColor.White;
                Console.BackgroundColor = ConsoleColor.White;
                Console.Write('#');
            }

            Console.SetCursorPosition(0, 0);


            // Cursor-Position und Farben zurücksetzen
            Console.BackgroundColor = origBgColor;
            // Only the background colour and cursor position are put back; the foreground stays as
            // last set.
            Console.SetCursorPosition(origLeft, origTop);
        }

        private void DrawMap()
        {
            // Zeichne die vertikalen Wände
            
            for(int y = 0; y <= playground[0] + 1; ++y)
            {
                // Rows 0 and playground[0] + 1 are the top and bottom walls. Between them the side
                // columns get a space on white, so all four walls render as solid white.
                Console.SetCursorPosition(offsetX, offsetY + y);
                Console.BackgroundColor = ConsoleColor.White;
                Console.Write((y == 0 || y == playground[0] + 1) ? 'I' : ' ');

                Console.SetCursorPosition(offsetX + playground[1] + 1, offsetY + y);
                Console.Write((y == 0 || y == playground[0] + 1) ? 'I' : ' ');
            }
            // Zeichne die horizontalen Wände
            for (int x = 1; x <= playground[1]; ++x)
            {
                // Fills the top and bottom wall rows for columns 1 to 40; the corner cells were
                // already drawn by the loop above.
                Console.SetCursorPosition(offsetX + x, offsetY);
                Console.BackgroundColor = ConsoleColor.White;
                Console.Write('I');

                Console.SetCursorPosition(offsetX + x, offsetY + playground[0] + 1);
                Console.Write('I');
            }

            // Setze die Farbe auf Standard nach dem Zeichnen der Wände
            Console.ResetColor();
        }

        private void Movement(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles, ref int score, string userInput = null)
        {
            // Works on a copy so the old head stays in the list and becomes the second segment.
            int[] newHead = new int[] { snakepos[0][0], snakepos[0][1] };

            // A reverse turn, such as left while moving right, is ignored and the snake keeps its
            // current direction.
            if (!string.IsNullOrEmpty(userInput) && !IsOppositeDirection(userInput, currentDirection))
            {
                currentDirection = userInput;
                nextDirection = userInput;
            }

            switch (currentDirection)
            {
                case "up":
                    newHead[0]--;
                    break;
                case "down":
                    newHead[0]++;
                    break;
                case "left":
                    newHead[1]--;
                    break;
                case "right":
                    newHead[1]++;
                    break;
            }

            currentDirection = nextDirection;

            // A step into a wall, a ghost or the body is rejected, and the snake stays where it is
            // for this tick without losing.
            if (IsValidMove(newHead, snakepos, obstacles))
            {
                snakepos.Insert(0, newHead); // Neue Schlange fügt sich am Anfang ein

                if (snakepos[0][0] == -1 && snakepos[0][1] == -1)
                {
                    score++;
                    objects.Clear();
                }
                else 
                {
                    // Dropping the tail keeps the length constant. After an apple,
                    // EvaluateTheSituation has appended a copy of the tail, so this removes only
                    // that copy and the snake ends one segment longer.
                    snakepos.RemoveAt(snakepos.Count - 1); // Letztes Segment entfernen
                }
            }
            MoveObstacle(obstacles);
        }

        private string UserInput()
        {
            
            // Does not block: returns null when no key is waiting or the key is not an arrow. Only
            // one key is read per tick, so further presses wait for later ticks.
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

        private bool IsValidMove(int[] newHead, List<int[]> snakepos, List<int[]> obstacles)
        {
            // Skip(1) leaves out the current head, which the new head always moves away from; the
            // tail is still included. Ghost positions are those from before this tick's
            // MoveObstacle.
            foreach (var element in obstacles.Concat(snakepos.Skip(1)))
            {
                if (newHead[0] == element[0] && newHead[1] == element[1])
                {
                    return false;
                }
            }
            // Accepts rows strictly between offsetY and offsetY + playground[0] and columns
            // strictly between offsetX and offsetX + playground[1]. With offsets 5 and 40 that is
            // rows 6 to 24 and columns 41 to 79.
            if (newHead[0] >= offsetY + playground[0] || newHead[1] >= offsetX + playground[1] 
                || newHead[0] <= offsetY || newHead[1] <= offsetX)
            {
                return false;
            }
             
            return true;
        }

        private void MoveObstacle(List<int[]> obstacles)
        {
            // Each ghost takes one random step per tick by changing its array in place. A step
            // that would leave rows offsetY + 1 to offsetY + 19 or columns offsetX + 1 to offsetX
            // + 39 is skipped, so the ghost stays put. Ghosts may step onto the snake, and
            // EvaluateTheSituation sees that on the next tick.
            Random random = new Random();

            foreach (var obstacle in obstacles)
            {
                int direction = random.Next(4); // 0: Oben, 1: Unten, 2: Links, 3: Rechts

                switch (direction)
                {
                    case 0: // Bewege nach oben
                        if (obstacle[0] > offsetY + 1) // Stelle sicher, dass der Geist innerhalb des Spielfeldes bleibt
                            obstacle[0]--;
                        break;
                    case 1: // Bewege nach unten
                        if (obstacle[0] < offsetY + playground[0] - 1) // Stelle sicher, dass der Geist innerhalb des Spielfeldes bleibt
                            obstacle[0]++;
                        break;
                    case 2: // Bewege nach links
                        if (obstacle[1] > offsetX + 1) // Stelle sicher, dass der Geist innerhalb des Spielfeldes bleibt
                            obstacle[1]--;
                        break;
                    case 3: // Bewege nach rechts
                        if (obstacle[1] < offsetX + playground[1] - 1) // Stelle sicher, dass der Geist innerhalb des Spielfeldes bleibt
                            obstacle[1]++;
                        break;
                }
            }
        }

        private bool EvaluateTheSituation(List<int[]> snakepos, List<int[]> objects, List<int[]> obstacles, ref int score)
        {
            
            // Apples are checked first, so a head on an apple skips the ghost check this tick.
            // Removing from objects inside the foreach works only because the method returns
            // before the enumerator advances.
            foreach (var obj in objects)
            {
                if(snakepos[0][0] == obj[0] && snakepos[0][1] == obj[1])
                {
                    //remove the apple
                    objects.Remove(obj);
                    //add a new element to the snake, a copy of its last one
                    snakepos.Add(new int[] { snakepos[snakepos.Count - 1][0], snakepos[snakepos.Count - 1][1] });
                    score++; // point for the player
                    return true; // Return as soon as a collision is found
                }
            }
            //check if the snake hits obstacles
            foreach (var obstacle in obstacles)
            {
                //if colission occurs, player has lost the game
                if (snakepos[0][0] == obstacle[0] && snakepos[0][1] == obstacle[1])
                {
                    return false; // Return as soon as a collision is found
                }
            }
            return true;
        }

        // Prüft, ob die Äpfel des Levels gesammelt sind; im Endlosmodus endet kein Level mehr
        private bool IsLevelCompleted(int level, int[] amountOfApples)
        {
            // With the table in Play, level 2 is done once collectedApples reaches 10; level - 1
            // must stay within the four entries.
            return !isEndlessMode && collectedApples >= amountOfApples[level - 1];
        }

        // Überprüft, ob die angegebene Richtung entgegengesetzt zur aktuellen Richtung der Schlange ist
        private bool IsOppositeDirection(string direction1, string direction2)
        {
            // Only the four exact string pairs count as opposite; any other pair, including equal
            // directions, gives false.
            return (direction1 == "up" && direction2 == "down") ||
                   (direction1 == "down" && direction2 == "up") ||
                   (direction1 == "left" && direction2 == "right") ||
                   (direction1 == "right" && direction2 == "left");
        }

    
	}
}
