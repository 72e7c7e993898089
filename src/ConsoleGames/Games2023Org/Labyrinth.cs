/*
 * Runs one console maze level. A hard-coded map string is picked by level and by a random room
 * number, then parsed three times to paint the walls, the doors and the player's start and to
 * collect their console coordinates as flat x,y lists. A key-read loop then moves the player until
 * a door cell is reached or q is pressed. Each map character fills two console columns, so every
 * parser moves the column on by 2 per map cell and starts a new row at each 'z'. The returned
 * score holds whole elapsed seconds on success and a fixed penalty on quitting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ConsoleGames.Games2023Org
{
    /// <summary>
    /// Maze game on the shared Game base: the overrides below give its metadata, and each Play call
    /// runs one level and reports it as a Score.
    /// </summary>
    public class Labyrinth : Game
    {
        public override string Name { get => "Labyrinth"; }
        public override string Description { get => "Entkomme dem Labyrinth so schnell wie möglich"; }
        public override string Rules { get => "Bewege dich mit WASD Erreiche die blaue Tür um das Level abzuschliessen umso schneller du bist umso besser wird q gedrückt wird das Spiel beendet"; }
        public override string Credits { get => "Max Muster, mmuster@schule.example"; }
        public override int Year { get => 2024; }
        /// <summary>
        /// Three levels, matching the three pairs of maps that Play chooses between.
        /// </summary>
        public override int LevelMax { get => 3; }
        /// <summary>
        /// Points are the seconds taken, so a lower score ranks better.
        /// </summary>
        public override bool TheHigherTheBetter { get => false; }
        public override Score HighScore { get; set; }
        
        private int[] levelBundary = new int[] { 51, 101, 151, 201 };

        private int?[] maxAttempts = new int?[] { 7, 10, 15, null };

        // hier kommt die Game is Play Methode
        public override Score Play(int level = 1)
        {
            // Play first normalizes level, then picks a map and parses it into wall, door and
            // player lists, then loops over key presses. The level ends on the door or aborts on
            // q.
            Score score = new Score();
            // Always set by the level and room selection below, because the normalizing loop
            // leaves level at 1, 2 or 3.
            string Room = "";
            Random zufall = new Random();
            // Random.Next excludes its upper bound, so this yields 1 or 2 and chooses the _1 or _2
            // map of the level.
            int raumNummer = zufall.Next(1, 3); // wählt einen der zwei Räume des Levels
            int[] Levels = new int[] { 1, 2, 3 };
            int Abweichungen = 0;
            // Counts how many of 1, 2 and 3 differ from level. Only a value outside that set
            // reaches 3 mismatches. For level 5 the count is 1, 2, 3, and at i = 2 level is
            // replaced. For level 2 the count stops at 2 and level is kept.
            for (int i = 0; i < 3; i++) // ungültiges Level wird zufällig ersetzt
            {
                if (level != Levels[i])
                {
                    Abweichungen++;
                }
                if (Abweichungen == 3)
                {
                    // The exclusive upper bound makes the replacement 1 or 2, never 3.
                    level = zufall.Next(1, 3);
                }
            }
            // Map format: 'o' is a wall, '.' is floor, 'd' is a door cell, 'p' is the start and
            // 'z' ends a row. The parsers ignore spaces and newlines, so the indentation between
            // rows has no effect. The text before the first 'z' is row 0.
            string Room1_1 = "ooooooooooooooooooooooooooooodddooooooooooooooooooooooooooooz        \n                  o...o................o...........................o..o......oz\n                  o...o............ooooo.ooooooooooooooooooooooooooo..o......oz\n                  o...o.oooooooooooo...........................o......o......oz\n                  o...o............oooooooooooooo..............o......o......oz\n                  o...o............o...........................o....ooooooo..oz\n                  o...ooooooooooo..oooooooooooooooooooo........o....o.....o..oz\n                  o...o................................ooooooo.o....o.....o..oz\n                  o...o....oooooooooooooooo.oo.........o.......o....o.....o..oz\n                  o...o....o.................o.........o.ooooooo....o.....o..oz\n                  o...o....o.................ooooo.....o.......o....o.....o..oz\n                  o...o....o.....ooooooo.....ooooo....oooooooo.o....o.....o..oz\n                  o.ooo....o.....o.....oo....o.........o.......o....o.....o..oz\n                  o..o.....o.....o......o....ooo....oo.o.ooooooo....o.....o..oz \n                  o..o.....o.....o......oo...oooooooooo........oooooooo...o..oz\n                  o..o.....o.....o........o...........................o...o..oz\n                  o..o.....o.....o.........o.............oooooooooooooooo.o..oz\n                  o..o.....ooooooo........ooooooooooooo........o......o...o..oz\n                  o..o..........o.........o............o.......o.oooooooooo..oz\n                  o..o.....ooooooo........ooooooooooo.ooo......o......o...o..oz\n                  o..o...........o........o...........oo.......oooooooooo.o..oz\n                  o..o....o......o........o.oooooooooooooooo...o......o...o..oz\n                  o..o..ooo......o........o....................o.oooooooooo..oz\n                  o..o..oooooooooo........ooooooooooo.oooooooooo......o...o..oz\n                  o..o..o.................o...........................o...o..oz\n                  o..o..ooooooooooooooooooo.ooooooooooooooooooooooooooooo.o..oz\n                  o.....o.........oop.................................o......oz\n                  ooooooooooooooooooooooooooooooooooooooooooooooooooooooooooooz";
            string Room1_2 = "ooooooooooooooooooooooooooooooooooooooooooooooooooooooooooooz        \n                  d...........o.......................o...............o......oz\n                  oooooo......o............o..........o...........ooooooo....oz\n                  o....o......ooooooooooo..o....ooooooo...............o.o....oz\n                  o....o................o..o...............oooooooooooooo....oz\n                  o....oooooooooooo.....o..o...............o.................oz\n                  o...............o.....ooooooooooooooo....o..........o......oz\n                  o...............o...................oooooo...oooooooo......oz\n                  o.....ooooooooooooooooooooooooo.....o........o.....oo......oz\n                  o.....o................o............o........o.....oo......oz\n                  o.....o................o............o...oooooo.....oo......oz\n                  o.....ooooooooooo......o...oooooooooo...o...........o......oz\n                  o...........o...o......o................o...........o......oz\n                  o...........o...o......o................o...........o......oz \n                  o......oooooo...o......oooooooooooooooooo...........o......oz\n                  o......o........o.......................o...........o......oz\n                  o......oooooo...o.................o.....oooooooooooooooo...oz\n                  o...............oooooooooooooo....o.....o...........o..o...oz\n                  o...............o............o....ooooooo.........o.o..o...oz\n                  ooooooooooooooo.o............o..........o.........o.o......oz\n                  o......o........o............o..........o.........oooooooo.oz\n                  o......o........o.....ooooooooooooo.....o...........o......oz\n                  o......o...oooooo.................o.....o...........o......oz\n                  o......o...o......................o.....ooooooooooooo......oz\n                  o......o...o................o.....o.................o......oz\n                  o......o...oooooooooo.......o.....o.................o......oz\n                  o...................o.......o.....o.................o.....poz\n                  ooooooooooooooooooooooooooooooooooooooooooooooooooooooooooooz";
            string Room2_1 = "ooooooooooooooooooooooooooooodddooooooooooooooooooooooooooooz        \n                  o.................o.o...............................o......oz\n                  o..oooooooooooooo.o.o..ooo......oooooooooo.ooooooooooooooo.oz\n                  o.o...............o.o..o........o...................o....o.oz\n                  o.o.ooooooooooooo.o.o..o...ooooooooooooooo.......ooooooo.o.oz\n                  o.o.o.............o.o..o...o.............o.......o..o..o.o.oz\n                  o.o.o..oooooooooooo.o..o...ooo..oooooooo.oo.oooo.o..o..o.o.oz\n                  o.o.o..o..........o....o.....o.........o.......o.o..o..o.o.oz\n                  o.o.o..oooooooooooo.oooo.....ooooooooo.o.......o.o..o..o.o.oz\n                  o.o.o..o.o..........o.....o..........o.oooooo.......oo.o.o.oz\n                  o.o.o..o.o..........oooooooooooooooo.o...o..o..o....oo.o.o.oz\n                  o.o.o..o.oooooooooo.o................o.o....o..o....oo.o.o.oz\n                  o...o..o..........o.oooooooooooooooooo.oooooo..o....oo...o.oz\n                  ooooo..oooooooo...o....................o.......o....oo.....oz \n                  o.............o...oooooooooooooooooo...o...ooo.o....oo.oooooz\n                  oooooo.oooooooo............o...........o...o.o.o....oo.o...oz\n                  o...o..o...................o...............o.o.o....oo.o.o.oz\n                  o.o.o..o.ooooo.oooooo......o...ooooooooooooo.o.o....oo.o.o.oz\n                  o.o.o..o.......................o.............o.o....oo.o.o.oz\n                  o.o.o..o.ooooooooooooooooooo...o.ooooooooooooo.o....oo.o.o.oz\n                  o.o.o..o...................o...o...............o....oo.o.o.oz\n                  o.o.o..ooooooooooooooooooo.o.o.ooooooooooooooooooooooo.o.o.oz\n                  o.o.o......................o.o......................o..o.o.oz\n                  o.o.oooooooooooooooooooooooo.ooooooooooooooooooooooooooo.o.oz\n                  o.o........................o..........p.............o....o.oz\n                  o.ooooooooooooooooooooooooooooooooooooooooooooooooooooooo..oz\n                  o.................................o.................o......oz\n                  ooooooooooooooooooooooooooooooooooooooooooooooooooooooooooooz";
            string Room2_2 = "ooooooooooooooooooooooooooooodooooooooooooooooooooooooooooooz        \n                  o........o...oooooooooooooooo.oooooo...............o.o.....oz\n                  o.ooo....o...o.....................o........oooooooooo.o...oz\n                  o...o....o...oooooooooooooooooooo..ooooooooooo.......o.o...oz\n                  o.ooo....o...o.o...o...o...........o.........o.......o.o...oz\n                  o...o....o...o.o.o.o.o.o..o........o..ooooo..o.......o.o...oz\n                  ooo.o....o...o...o...o....o....ooooo..o...o..o.......o.o...oz\n                  o.ooo....o...o.ooooooooooooooo.o..........o..o.........o...oz\n                  o.o...oooo...o.o..o............o...oooooooo..ooooooooooo...oz\n                  o.o......o...o.o..o............o...o...............o.......oz\n                  o.....o......o.o..o...oooooooo.o..oo..........oooooooooo...oz\n                  oooooooooo...o.o..o...o........o..o....oooooo.o....o.......oz\n                  o........o...o.o..o...o..ooo...o..oooo.o......o....o.......oz\n                  o.....oooo...o.o..o...o..o..o..o..............o....o...oooooz \n                  o........o...o.o..ooooo..o..o..o....oooooooo.oo....o.......oz\n                  o.......oooooo.o............o..o....o..oo.....o...oooooo...oz\n                  o....oooo....o.o......oooooooo.o.oooo...o.o.o.o........o...oz\n                  o.......o.............o....ooo.o.o....o.o.o.o.o........o...oz\n                  ooooo...ooooooooooooooo......o...o....o.o.o.o.o........o...oz\n                  o...o.....o..............o.o.ooooo....o.o.o.o.ooooooo..o...oz\n                  o...o.....o......oooooo..o.o.......o..o.ooo.o.......o..o...oz\n                  o.........o......o....o..o.o.......o..o.....ooo.o...o..o...oz\n                  o.........o.o.........o..o.o.ooo.oooooo.ooooo.o.o...o..o...oz\n                  o.........oooooooooooooo.o.o.o.o.o..........o.o.o...o..o...oz\n                  ooooooooo..o.............o.o.o.o.o...ooooo..o.o.o.o.o..o...oz\n                  o......oo..o......o......o.ooo.ooo...o......o.o.ooo.oooo...oz\n                  o......o...op.....o......o...........o..............o......oz\n                  ooooooooooooooooooooooooooooooooooooooooooooooooooooooooooooz";
            // Only the chosen string is parsed. Room3_1 and Room3_2 are declared further down and
            // are read only by the level 3 branch.
            if (level == 1)
            {
                if (raumNummer == 1)
                {
                    Room = Room1_1;
                }
                else
                {
                    Room = Room1_2;
                }
            }
            if (level == 2)
            {
                if (raumNummer == 1)
                {
                    Room = Room2_1;
                }
                else
                {
                    Room = Room2_2;
                }
            }
            string Room3_1 = "ooooooooooooooooooooooooooooodddooooooooooooooooooooooooooooz        \n                  o.o.................o...........o...o...............o......oz\n                  o.o.o..ooooo........o..oooooooo...o...o.ooooooooooo.o.oooo.oz\n                  o.o.o....o.....oooooo......o..o.......o.o.........o.o.o....oz\n                  o.o.o....o.........o....o.....o....oooooooooooo.oooooooooo.oz\n                  o.o.oooo.o.ooooooooo..oooooo..o.....................o.o....oz\n                  o...o..o.o.o.......o..oo.oo...ooooooooooooo....ooooooooooo.oz\n                  ooooo..o.o.o.......o..o..o...o...o...o....o.....o...o....o.oz\n                  o.o....o.o.ooooooo.o.oo....o...o...o...o..o.....o..oooo..o.oz\n                  o.o..o.o.o.......o.o.oooooo..oooooooooooo.o.....o..oo.o..o.oz\n                  o.o..o...o..oooo.o..........oo............ooooooo..oo.o....oz\n                  o.o..ooooo...o.o.o.ooooooo..oo...oooooo............oo...ooooz\n                  o.o..........o.o.o.......o..oo...o....oooo.oooooooooo......oz\n                  o.oooooo.o.ooo.o.o.......o..oo...o..................oooooo.oz \n                  o......o.o.o...o.o..ooo..oo.oo.ooooo.oooooooooo.....o....o.oz\n                  oooooo.o.o.oo.oooo..o.ooo.o....o...o.o........oooooooooooo.oz\n                  o....o.o.oooo.o.....o.....o....o.ooo.o.o.oooo.o....oo......oz\n                  o.o..o........o.ooo.oooo..oooo.o.....o.o....o...oooooooooo.oz\n                  o.o..oooooooooo.o.o....o.....o.ooooooo.o.oooo.ooo...o....o.oz\n                  o.o..o.o........o.o....o.....ooo.......o........oooooooo.o.oz\n                  o.o.oo.o........o.oooo.o.........oooo..ooooooooooooooooo.o.oz\n                  o.o.o...........o....o.o.oooo....o..o...............o....o.oz\n                  o.o.ooooooo...ooooo..o.ooo..o....o..o.oooooo.oo.o.oooooooo.oz\n                  o.o.o...ooo...o...o..o......o....o..o.oooooo.o..o.o.o......oz\n                  o.o.o..ooo....o.o....o.oooo.o....o..o......o.o..o...o...o..oz\n                  o.oooooo...oo.o.oooooo.o..o.oooooo..oooooooo.oo.ooo.ooooo..oz\n                  o......opooo..o........o............................o......oz\n                  ooooooooooooooooooooooooooooooooooooooooooooooooooooooooooooz";
            string Room3_2 = "ooooooooooooooooooooooooooooodooooooooooooooooooooooooooooooz        \n                  o...........o...........o.............o............oo......oz\n                  o.ooo....oooo...oooooo..ooo....oooooooo......ooooo.oooooo..oz\n                  o.o.........o.ooo..ooo.........o.................o.ooo..o..oz\n                  o.ooooooooooo......o...........ooooooooooooooooooo.ooo..o..oz\n                  o.o.....o...oooooooooooooooooo...........o.........ooo..o..oz\n                  o.o.o.ooo.....o....................ooooo.o.......o.ooo..o..oz\n                  o.o.o.o.......o.ooooooo......ooooooo.....o.......o.ooo..o..oz\n                  o.o.o.o.o.....o.o.....oooooooo.....o.ooooooooooooo...o..o..oz\n                  o.o.o.o.o.....o.o.ooooo.ooooo......o.............o...oooo..oz\n                  o.o.o.ooo.....o.o.o.......o........ooooooooooooo.o....o....oz\n                  o.o.o...o.....o.o.o....oooo.oooo...............o.ooo..o..o.oz\n                  o.o.o.o.o.....o.o.o....o....o..oo....ooo.ooooo.o.o....o..o.oz\n                  o.o.ooo.......o.o.o....o.oooo...o....o.o.....o.o.o.oooo..o.oz \n                  o.o...........o.o......o....ooo.o....o.o.....o.o.o....oo.o.oz\n                  o...ooooooooooo.ooooooooooo...o.oooooo.ooo...o.o.......o.o.oz\n                  ooooo.o...................o...o..........o...o.o..oooo.o.o.oz\n                  o.o...o..oooooo.....o.....o...oooooooo.o.ooo.o.oooo..o.o.o.oz\n                  o.o...o..o....o.....o.....o............o.............o.o.o.oz\n                  o.o...o..o....ooooooo.....oooooooooooo.o..oooooo.oo..o.o.o.oz\n                  o.o......o..o.......o.....o............o......o...o..o.o.o.oz\n                  o.o.oooooo..o.......o.....o...oooooooooo......o...o..o.ooo.oz  \n                  ooo.o...o...o....oooooooooo...o...............o...o..o.....oz\n                  o.p...o...oooooo.....o........o........oooooooo...o..oooo..oz\n                  oooooooooooooo.o.....o...o....o........o..........o..o..o..oz\n                  o.o...o....o.o.o.....o...o....oooooooooo.....oooo.ooooooo..oz\n                  o...o....o.....o.........o...........................o.....oz\n                  ooooooooooooooooooooooooooooooooooooooooooooooooooooooooooooz";

            if (level == 3)
            {
                if(raumNummer == 1)
                {
                    Room = Room3_1;
                }
                else
                {
                    Room = Room3_2;
                }
            }
            // Both exits of Play overwrite these starting values, so they never reach the caller.
            score.LevelCompleted = false; // Damit der PC weiss von anfang an was fürn Wert ER hat
            score.Points = 999999;
            // Hidden so the cursor does not blink over the maze while cells are repainted. It is
            // not turned back on in this method.
            Console.CursorVisible = false; // Schaltet den cussosr aus

            // Becomes true only when the door is reached, and is then copied into the score.
            bool L_CompletedTheLevel = false;

            // This start value never reaches the screen. On the first pass NewPlayerPos overwrites
            // both entries with the position of the map's 'p'.
            int[] Player_Pos_AND_AlteLetzteKoordinaten = { 60, 14 }; // gibt die Startküren an wo der Spieler beginnt

            // Replaced by the list LearnToDraw returns, which holds wall cells as consecutive x,y
            // pairs.
            List<int> Wände = new List<int>(); // erkennt die Wände
            // Empty until the first pass. NewPlayerPos ignores it while switcher is 0, so the
            // empty array is never indexed.
            int[] Letzte_Koordina = new int[0]; // löscht die Spur wo der Spieler langgelaufen ist

            // Started before the map is drawn, so drawing time and the time spent waiting on each
            // key press all count toward the score.
            Stopwatch Stoppuhr = Stopwatch.StartNew(); // Zeitlauf (von anfangs des Levels bis zum Ende)

            bool stillPlaying=true;
            List<int> Türe = new List<int>(); // Doors found
            List<int> player = new List<int>(); // player_Found
            // Counts loop passes. Only the value 0 matters: it makes NewPlayerPos draw the start
            // position instead of erasing a previous cell.
            int switcher = 0;

             // Walls are painted and collected first, then doors, then the start. Each parser
             // writes to the console while scanning, so this order is also the paint order.
             Wände = LearnToDraw(Room, Wände);
       

            // Can hold several x,y pairs. A map with three 'd' cells yields three door positions,
            // and stepping on any of them ends the level.
            Türe = findDoor(Room, Türe);
            // Holds the x,y pair of each 'p' cell. Only the first pair is used, as the start
            // position.
            player = findPlayer(Room, player);

            while (stillPlaying == true) // selbstsprechend
            {
                

                // Paints the current position and returns that same array. Play keeps it as the
                // cell to erase on the next pass, when MovePlayer has produced a new position.
                Letzte_Koordina = NewPlayerPos(Player_Pos_AND_AlteLetzteKoordinaten, Letzte_Koordina, player, switcher); // wo ist der Spieler
                switcher++;
                // Returns one of three things: the same array when the move is blocked or the key
                // is not w/a/s/d, a new two-element array after a step, or a one-element array
                // when q was pressed.
                Player_Pos_AND_AlteLetzteKoordinaten = MovePlayer(Letzte_Koordina, Wände); // bewegung des Buttons

                // A length of 1 is the quit signal from MovePlayer. It breaks out with
                // stillPlaying still true, so the failure branch below runs.
                if (Player_Pos_AND_AlteLetzteKoordinaten.Length == 1)// s.o.
                    break;

                // Compares the new position with every door pair. The loop continues while no door
                // matches.
                stillPlaying = IsDoorNotReached(Türe, Player_Pos_AND_AlteLetzteKoordinaten);
                // s.o
            }
            // stillPlaying only becomes false by reaching a door. Quitting with q leaves it true.
            if (stillPlaying == false) // Beim abschließen des Levels
            {
                // The value is in milliseconds until the next line divides it. Integer division
                // truncates, so 42,750 ms becomes 42 points.
                long Seconds = Stoppuhr.ElapsedMilliseconds;
                Seconds /= 1000;
                L_CompletedTheLevel = true;
                // Drawing left the console colours set to one of the paint colours, so both exits
                // reset them before returning.
                Console.BackgroundColor = ConsoleColor.Black;
                Console.ForegroundColor = ConsoleColor.White;
                score.LevelCompleted = L_CompletedTheLevel;
                score.Level = level;
                // Whole seconds become the score. TheHigherTheBetter is false, so faster runs rank
                // higher.
                score.Points = Convert.ToInt32(Seconds);
                return score;
            }
            else
            {
                Console.BackgroundColor = ConsoleColor.Black;
                Console.ForegroundColor = ConsoleColor.White;
             
                score.LevelCompleted = false;
                score.Level = level;
                // A quit run gets this fixed large value and is marked not completed.
                score.Points = 99999;
                return score;
            }
        }
        /// <summary>
        /// Scans the map with the same column and row rules as LearnToDraw. Each 'p' is recorded as
        /// an x,y pair in the passed list and painted as a cyan block, and the same list is
        /// returned. Play reads only the first pair, through NewPlayerPos.
        /// </summary>
        public static List<int> findPlayer(string StartRoom, List<int> FoundPlayer) // Diese Methode erkennt wo er Player ist und somit wird der Player auch auf die einzigartige position gedruckt
        {
            // The letter order differs between the three parsers. Here index 0 is the row break
            // and index 2 is the player.
            string Symbols = "z.pdo";
            int i = 0;
            int z = 0;
            for (int a = 0; a < StartRoom.Length; a++)
            {
                if (StartRoom[a] == Symbols[0])
                {
                    // z counts the 'z' characters seen so far, so it is the console row. The
                    // column restarts at 0 for each row.
                    z += 1;
                    i = 0;
                }
                if (StartRoom[a] == Symbols[1])
                {
                    // Every map cell takes two console columns, so each recognized cell moves the
                    // column on by 2.
                    i = i + 2;
                }
                if (StartRoom[a] == Symbols[2])
                {
                    Console.BackgroundColor = ConsoleColor.Cyan;
                    Console.ForegroundColor = ConsoleColor.Cyan;
                    FoundPlayer.Add(i);
                    FoundPlayer.Add(z);
                    // The column is twice the cell's index within its row. A 'p' with 18 cells
                    // before it on its row lands at column 36 of that row.
                    Console.SetCursorPosition(i, z);
                    // Foreground and background share one colour, so the two characters show as a
                    // solid block rather than as text.
                    Console.WriteLine("DT");
                    i = i + 2;
                }
                if (StartRoom[a] == Symbols[3])
                {
                    // Door and wall cells are only counted here so that later cells on the same
                    // row keep their correct column.
                    i = i + 2;
                }
                if (StartRoom[a] == Symbols[4])
                {
                    i = i + 2;
                }
            }
            return FoundPlayer;
        }
        /// <summary>
        /// Same scan as findPlayer, but index 2 of Symbols is 'd'. Each door cell is added to the
        /// passed list as an x,y pair and painted blue, and the list is returned for
        /// IsDoorNotReached to check against.
        /// </summary>
        public static List<int> findDoor(string StartRoom, List<int> DoorFound) // Diese Methode erkennt wo die Türe ist(Die Koordinaten/Position der Türe) wird später wichtig wenn der Spieler auf einer Türe ist und das nächste Level überquert wird
        {
            string Symbols = "z.dpo";
            int i = 0;
            int z = 0;

            for (int a = 0; a < StartRoom.Length; a++)
            {
                // Starts a new row: the row number goes up and the column goes back to 0.
                if (StartRoom[a] == Symbols[0])
                {
                    z += 1;
                    i = 0;
                }


                if (StartRoom[a] == Symbols[1])
                {
                    i = i + 2;
                }
                if (StartRoom[a] == Symbols[2])
                {
                    Console.BackgroundColor = ConsoleColor.Blue;
                    Console.ForegroundColor = ConsoleColor.Blue;
                    DoorFound.Add(i);
                    DoorFound.Add(z);
                    Console.SetCursorPosition(i, z);
                    // The blue two-column block marks the exit target on screen.
                    Console.Write("DT");
                    i = i + 2;
                }
                if (StartRoom[a] == Symbols[3])
                {
                    // The start and wall cells only move the column on here. Walls are painted by
                    // LearnToDraw and the start by findPlayer.
                    i = i + 2;
                }
                if (StartRoom[a] == Symbols[4])
                {
                    i = i + 2;
                }
            }
            return DoorFound;
        }
        /// <summary>
        /// Walks the flat list two entries at a time and returns false at the first pair equal to
        /// playerPos. It returns true when no pair matches, including when the list is empty, in
        /// which case the Play loop can only end through q.
        /// </summary>
        public static bool IsDoorNotReached(List<int> DoorFound, int[] playerPos)
        {
            int a = DoorFound.Count;
            for (int i = 0; i < a; i += 2)
            {
                if (playerPos[0] == DoorFound[i])
                {
                    if (playerPos[1] == DoorFound[i + 1])
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// When Check is 0, it paints the start cell taken from PlayerFound and writes that
        /// position into newPosPlayer, changing the caller's array. Otherwise it blacks out
        /// removePos and paints newPosPlayer. It always returns newPosPlayer, so Play can erase it
        /// on the next pass. If both arguments are the same array, as after a blocked move, the
        /// cell is erased and then repainted in place.
        /// </summary>
        public static int[] NewPlayerPos(int[] newPosPlayer, int[] removePos, List<int> PlayerFound, int Check)
        {
            if (Check == 0)
            {
                // PlayerFound must hold at least one pair here, which requires a 'p' in the chosen
                // map.
                Console.SetCursorPosition(PlayerFound[0], PlayerFound[1]);
                Console.BackgroundColor = ConsoleColor.Cyan;
                Console.ForegroundColor = ConsoleColor.Cyan;
                Console.WriteLine("DT");
                // Copying into the passed array is what replaces the initial 60,14 in Play.
                newPosPlayer[0] = (PlayerFound[0]);
                newPosPlayer[1] = (PlayerFound[1]);
                return newPosPlayer;
            }
            else
            {
                // The old cell is overwritten in black, so the floor trail behind the player stays
                // empty. The start cell is cleared the same way once the player leaves it.
                Console.SetCursorPosition(removePos[0], removePos[1]);
                Console.BackgroundColor = ConsoleColor.Black;
                Console.ForegroundColor = ConsoleColor.Black;
                Console.WriteLine("DT");
                Console.BackgroundColor = ConsoleColor.Cyan;
                Console.ForegroundColor = ConsoleColor.Cyan;
                // Painted after the erase, so a position that did not change still ends up
                // visible.
                Console.SetCursorPosition(newPosPlayer[0], newPosPlayer[1]);
                Console.WriteLine("DT");
                return newPosPlayer;
            }
        }
        /// <summary>
        /// Reads one key, hidden from the screen. q returns a one-element marker. Any other
        /// character that is not lowercase w/a/s/d returns oldPosPlayer unchanged. A movement key
        /// builds a new array, one row for up and down or two columns for left and right, and
        /// checks it against every wall pair. oldPosPlayer is never modified, because Play needs it
        /// intact to erase the previous cell.
        /// </summary>
        public static int[] MovePlayer(int[] oldPosPlayer, List<int> KoordinatenObjekte)
        {
            string Direction = "";
            string Wasd = "wasd";
            int[] newCoordinates = new int[2];
            // Blocks until a key is pressed. The stopwatch in Play keeps running meanwhile.
            var taste = Console.ReadKey(true);
            Direction = Convert.ToString(taste.KeyChar); // Ihrgendwie soll der char rein ist da dass eine Array von 4 chars 

            int a = 0; //zählt hoch um die Methode Stoppen zu können und zurück zu geben.
            // Tests the physical key rather than the character, so Q held with Shift also quits.
            if (taste.Key == ConsoleKey.Q) // Falls q gedrückt wird Spiel wird beendet
            {
                // The length of 1, not the value 100, is what Play tests to detect quitting.
                int[] PlayerNotFound = { 100 };// Gibt Zahl 100 zurück falls Spieler q gedrückt hat 
                //(hier wird einfach abhänging was getippt wird man einen anderen Wert zurückbekommt das ist wichtig falls jemand q drückt wird sein Wert nicht angepasst)
                return PlayerNotFound;
            }
            // a counts the letters that differ from the typed character. Pressing d mismatches w,
            // a and s but matches d, so a ends at 3 and the move goes on. Pressing x mismatches
            // all four, so a reaches 4 and the old position is returned. An uppercase W also fails
            // to match, because the comparison uses the character, not the key.
            for (int r = 0; r < Wasd.Length; r++) // dient als liste ist sie trifft eine der eingegebenen werte wird der Spieler bewegt sonst nicht
            {
                if (Wasd[r] != Direction[0])
                {
                    a++;
                }
                if (a == 4)
                {
                    return oldPosPlayer;
                }
            }
            // The list holds two entries per wall, so l is twice the number of wall cells.
            int l = KoordinatenObjekte.Count;
            if (taste.Key == ConsoleKey.A) // Playerbewegung nach links
            {
                newCoordinates[0] = oldPosPlayer[0];
                // A map cell is two columns wide, so one step left is 2 columns. Wall positions
                // are multiples of 2 and fall on the same grid.
                newCoordinates[0] += -2;// wo ist er neu
                newCoordinates[1] = oldPosPlayer[1];

                // Linear scan over all walls for each key press. Returning the old array on a hit
                // means NewPlayerPos simply repaints the same cell.
                for (int i = 0; i < l; i += 2) // falls die Wand ist bewegt er nicht sonst bewegt er sich obwohl man da eigentlich nicht gehen kann
                {
                    if (newCoordinates[0] == KoordinatenObjekte[i])
                    {
                        if (newCoordinates[1] == KoordinatenObjekte[i + 1])
                        {
                            return oldPosPlayer;
                        }
                    }
                }
                return newCoordinates;
            }
            else if (taste.Key == ConsoleKey.W) // s.o nach oben
            {
                newCoordinates[0] = oldPosPlayer[0];
                newCoordinates[1] = oldPosPlayer[1];
                // Console rows grow downward, so up subtracts one row.
                newCoordinates[1] += -1;

                // Doors are not in the wall list, which is why the player can step onto a door
                // cell and end the level.
                for (int i = 0; i < l; i += 2)
                {
                    if (newCoordinates[0] == KoordinatenObjekte[i])
                    {
                        if (newCoordinates[1] == KoordinatenObjekte[i + 1])
                        {
                            return oldPosPlayer;
                        }
                    }
                }

                return newCoordinates;
            }
            else if (taste.Key == ConsoleKey.S) // s.o nach unten
            {
                newCoordinates[0] = oldPosPlayer[0];
                newCoordinates[1] = oldPosPlayer[1];
                // One row down. The map's bottom border of walls stops the player before leaving
                // the maze.
                newCoordinates[1]++;

                for (int i = 0; i < l; i += 2)
                {
                    if (newCoordinates[0] == KoordinatenObjekte[i])
                    {
                        if (newCoordinates[1] == KoordinatenObjekte[i + 1])
                        {
                            return oldPosPlayer;

                        }
                    }
                }
                return newCoordinates;
            }
            else if (taste.Key == ConsoleKey.D) // s.o
            {
                newCoordinates[0] = oldPosPlayer[0];
                // Two columns right, the width of one map cell.
                newCoordinates[0] += 2;
                newCoordinates[1] = oldPosPlayer[1];

                // The outer wall ring keeps the player inside the drawn map on this side as well.
                for (int i = 0; i < l; i += 2)
                {
                    if (newCoordinates[0] == KoordinatenObjekte[i])
                    {
                        if (newCoordinates[1] == KoordinatenObjekte[i + 1])
                        {
                            return oldPosPlayer;

                        }
                    }
                }
                return newCoordinates;
            }
            return newCoordinates;
        }
        /// <summary>
        /// Scans the map and adds each 'o' cell to the passed list as an x,y pair, painting a grey
        /// two-column block at each one. The same list is returned and Play passes it to MovePlayer
        /// for collision checks.
        /// </summary>
        public static List<int> LearnToDraw(string StartRoom, List<int> KoordinatenObjekte) // Hier wird die Konsole  "aufgeklärt" was noch alles kommt somit wird die gesamte Map gedruckt
                                                                                            // Für gut klar gegeben die Symbole und evtl. auch Logik
        {
            // Here index 2 is the wall letter and indexes 3 and 4 are the door and start, which
            // only move the column on.
            string Symbols = "z.odp"; // Hier sind die Symbole

            // i is the console column, x is the row (the count of 'z' seen so far) and l is the
            // index into the string. Characters that match no symbol, such as spaces and newlines,
            // change none of these.
            for (int i = 0, x = 0, l = 0; l < StartRoom.Length; l++)
            {
                // No 'z' comes before the top row, so that row is drawn at row 0.
                if (StartRoom[l] == Symbols[0]) // alles wechselt bei einem Linienwechsel
                {
                    x++;
                    i = 0;
                }
                if (StartRoom[l] == Symbols[1])
                {
                    // Floor cells are not painted, but they still take up two columns so that
                    // later walls line up.
                    i = i + 2;
                }
                if (StartRoom[l] == Symbols[2]) // in der Schleife wird das Symbol zugewiesen und somit der String durchgegangen
                {
                    // Stored before i moves on, so each pair holds the left column of the cell's
                    // two-column block.
                    KoordinatenObjekte.Add(i);
                    KoordinatenObjekte.Add(x);
                    Console.BackgroundColor = ConsoleColor.Gray;
                    Console.ForegroundColor = ConsoleColor.Gray;
                    Console.SetCursorPosition(i, x);
                    Console.Write("DT");
                    // Moves past the two columns just painted.
                    i += 2;
                }
                if (StartRoom[l] == Symbols[3])
                {
                    i = i + 2;
                }
                if (StartRoom[l] == Symbols[4])
                {
                    i = i + 2;
                }
            }

            // The caller's list is both filled and returned, so the assignment in Play receives
            // the same list object it passed in.
            return KoordinatenObjekte;
        }
    }
}
