/*
 * Runs a console memory game: a square grid of face-down cards is drawn with colored blocks, the
 * player moves a highlight with W/A/S/D and flips cards with Enter. Play builds a list of 20-by-10
 * letter patterns, has randomPositions give each grid cell a pattern index, and keeps a parallel
 * array of what each cell currently shows, starting with the face-down pattern everywhere. Each
 * key press goes through playerinput, then UpgradedView redraws the whole grid through paint.
 * After every second flip, CheckforSuccess fixes matched faces into the shown array, and
 * CheckforWin ends the loop once no cell still shows the face-down pattern. The number of flips
 * becomes the score.
 */
using System;
using System.Collections.Generic;

namespace ConsoleGames.Games2023
{
    internal class Memory : Game
    {
        #region Properties

        public override string Name => "Memory";
        public override string Description => "Find all pairs as fast as possible, use wasd to move to a card and turn it with enter. (game doesn't work yet :(( )";
        public override string Rules => "If the cards aren't identical they are turned around again. If they're the same they're eliminated.";
        public override string Credits => "Sam Sample - sam.sample@school.example";
        public override int Year => 2023;
        public override int LevelMax => 3;
        public override bool TheHigherTheBetter => false;
        public override Score HighScore { get; set; }

        #endregion
        /// <summary>
        /// Loops until every pair is matched and counts each Enter press as a point; levels outside
        /// 1 to 3 make randomPositions throw ArgumentException before anything is drawn. The
        /// returned score marks the level completed only when the flip count stays at or below ten
        /// times the grid side.
        /// </summary>
        public override Score Play(int level = 1)
        {
            string action;
            // Grid coordinates of the first flip in the current turn, kept so the second flip can
            // be compared against it.
            int TempPositionX = 0;
            int TempPositionY = 0;
            // Flips made in the current turn; it is 0 or 1 between turns, because it is reset as
            // soon as it reaches 2.
            int picks = 0;
            int PlayerPositionX = 0;
            int PlayerPositionY = 0;
            // Counts every Enter press, including repeat presses on the same card or on cards
            // already matched.
            int points = 0;
            Score score = new Score();
            bool success = false;
            // Each pattern is ten rows of twenty letters, and paint turns each letter into one
            // colored console cell. UpgradedView writes rows 0 and 9, so every pattern needs at
            // least ten rows.
            string[] backschwarz =
               {"rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrwwwwwwwwwwwwrrrr",
                "rrrrwwwwwwwwwwwwrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr"};

            string[] cardrot =
               {"bbbbbbbbbbbbbbbbbbbb",
                "bbbbbbbbbbbbbbbbbbbb",
                "bbbbbbbbbbbbbbbbbbbb",
                "rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr",
                "yyyyyyyyyyyyyyyyyyyy",
                "yyyyyyyyyyyyyyyyyyyy",
                "yyyyyyyyyyyyyyyyyyyy",
                "bbbbbbbbbbbbbbbbbbbb"};

            string[] cardyellow =
               {"bbbbbbbbbbbbbbbbbbbb",
                "bggggggwwwwwwrrrrrrb",
                "bggggggwwwwwwrrrrrrb",
                "bggggggwwwwwwrrrrrrb",
                "bggggggwwwwwwrrrrrrb",
                "bggggggwwwwwwrrrrrrb",
                "bggggggwwwwwwrrrrrrb",
                "bggggggwwwwwwrrrrrrb",
                "bggggggwwwwwwrrrrrrb",
                "bbbbbbbbbbbbbbbbbbbb"};

            string[] cardgreen =
               {"bbbbbbbbbbbbbbbbbbbb",
                "bhhhhhhwwwwwwrrrrrrb",
                "bhhhhhhwwwwwwrrrrrrb",
                "bhhhhhhwwwwwwrrrrrrb",
                "bhhhhhhwwwwwwrrrrrrb",
                "bhhhhhhwwwwwwrrrrrrb",
                "bhhhhhhwwwwwwrrrrrrb",
                "bhhhhhhwwwwwwrrrrrrb",
                "bhhhhhhwwwwwwrrrrrrb",
                "bbbbbbbbbbbbbbbbbbbb"};

            string[] cardblue =
                {"rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "wwwwwwwwwwwwwwwwwwww",
                "wwwwwwwwwwwwwwwwwwww",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr",
                "rrrrrrrrwwwwrrrrrrrr"};

            string[] cardredbluewhite =
                {"rrrrwhhwrrrrrrrrrrrr",
                "rrrrwhhwrrrrrrrrrrrr",
                "rrrrwhhwrrrrrrrrrrrr",
                "rrrrwhhwrrrrrrrrrrrr",
                "wwwwwhhwwwwwwwwwwwww",
                "hhhhhhhhhhhhhhhhhhhh",
                "wwwwwhhwwwwwwwwwwwww",
                "rrrrwhhwrrrrrrrrrrrr",
                "rrrrwhhwrrrrrrrrrrrr",
                "rrrrwhhwrrrrrrrrrrrr"};

            string[] cardredwhite =
                {"rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr",
                "wwwwwwwwwwwwwwwwwwww",
                "wwwwwwwwwwwwwwwwwwww",
                "wwwwwwwwwwwwwwwwwwww",
                "rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr",
                "rrrrrrrrrrrrrrrrrrrr",
                "bbbbbbbbbbbbbbbbbbbb"};

            string[] cardstripes =
                {"whwhwhwhwhwwwwwwwwww",
                "hwhwhwhwhwrrrrrrrrrr",
                "whwhwhwhwhwwwwwwwwww",
                "hwhwhwhwhwrrrrrrrrrr",
                "whwhwhwhwhwwwwwwwwww",
                "rrrrrrrrrrrrrrrrrrrr",
                "wwwwwwwwwwwwwwwwwwww",
                "rrrrrrrrrrrrrrrrrrrr",
                "wwwwwwwwwwwwwwwwwwww",
                "rrrrrrrrrrrrrrrrrrrr"};

            string[] cardsun =
                {"hhhhhhhhhhhhhhhhhhhh",
                "hhhhhhhhhhhhhhhhhhhh",
                "hhhhhhhhhhhhhhhhhhhh",
                "wwwwwwwwyyyywwwwwwww",
                "wwwwwwwyyyyyywwwwwww",
                "wwwwwwwwyyyywwwwwwww",
                "hhhhhhhhhhhhhhhhhhhh",
                "hhhhhhhhhhhhhhhhhhhh",
                "hhhhhhhhhhhhhhhhhhhh",
                "bbbbbbbbbbbbbbbbbbbb"};

            string[] cardtriple =
                {"wwwwwwwwwwwwwwwwwwww",
                "wwwwwwwwwwwwwwwwwwww",
                "wwwwwwrrwwwwrrwwwwww",
                "wwwwrrrrrwwrrrrrwwww",
                "wwwwrrrrrrrrrrrrwwww",
                "wwwwwwrrrrrrrrwwwwww",
                "wwwwwwwwrrrrwwwwwwww",
                "wwwwwwwwwwwwwwwwwwww",
                "wwwwwwwwwwwwwwwwwwww",
                "wwwwwwwwwwwwwwwwwwww"};

            string[] cardtripleround =
                {"wwwwwbbbbbbbbbbwwwww",
                "wwbbbyyyyyyyyyybbbww",
                "wbbyyyyyyyyyyyyyybbw",
                "bbyyybbyyyyyybbyyybb",
                "byyyyyyyyyyyyyyyyyyb",
                "bbyyybyyyyyyyybyyybb",
                "wbbyyybbbbbbbbyyybbw",
                "wwbbbyyyyyyyyyybbbww",
                "wwwwwbbbbbbbbbbwwwww",
                "wwwwwwwwwwwwwwwwwwww"};

            string[] cardeye =
               {"wwwwwbbbbbbbbbbwwwww",
                "wwbbbyyyyyyyyyybbbww",
                "wbbyyyyyyyyyyyyyybbw",
                "bbyyybbyyyyyybbyyybb",
                "byyyyyyyyyyyyyyyyyyb",
                "bbyyyybbbbbbbbyyyybb",
                "wbbyybyyyyyyyybyybbw",
                "wwbbyyyyyyyyyyyybbww",
                "wwwwwbbbbbbbbbbwwwww",
                "wwwwwwwwwwwwwwwwwwww"};

            string[] cardeyered =
               {"wwwwwbbbbbbbbbbwwwww",
                "wwbbbyyyyyyyyyybbbww",
                "wbbybbbbyyyybbbbybbw",
                "bbybbrrbbyybbrrbbybb",
                "byyybbbbyyyybbbbyyyb",
                "bbyyyyyyyyyyyyyyyybb",
                "wbbyyybybybybyyyybbw",
                "wwbbyyybybybybyybbww",
                "wwwwbbyyyyyyyybbwwww",
                "wwwwwwbbbbbbbbwwwwww"};

            string[] cardheartround =
               {"wwwwwbbbbbbbbbbwwwww",
                "wwbbbyyyyyyyyyybbbww",
                "wbbyyyyyyyyyyyyyybbw",
                "bbyyyhhyyyyyyhhyyybb",
                "byyhhyyhhyyhhyyhhyyb",
                "bbyyybyyyyyyyybyyybb",
                "wbbyyybbbbbbbbyyybbw",
                "wwbbyyyyyyyyyyyybbww",
                "wwwwwbbbbbbbbbbwwwww",
                "wwwwwwwwwwwwwwwwwwww"};

            string[] cardeyes =
               {"wwwwwbbbbbbbbbbwwwww",
                "wwbbbyyyyyyyyyybbbww",
                "wbbyyyyyyyyyyyyyybbw",
                "bbyyybbyyyyyybbyyybb",
                "byyyyyyyyyyyyyyyyyyb",
                "bbyyyyyyyyyyyyyyyybb",
                "wbbyyybbbbbbbbyyybbw",
                "wwbbbyyyyyyyyyybbbww",
                "wwwwwbbbbbbbbbbwwwww",
                "wwwwwwwwwwwwwwwwwwww"};

            string[] cardcookie =
               {"wwwwwbbbbbbbbbbwwwww",
                "wwbbbyyyyyyyyyybbbww",
                "wbbyybybyyyybybyybbw",
                "bbyyyybyyyyyybyyyybb",
                "byyyybybyyyybybyyyyb",
                "bbyyyyyyyyyyyyyyyybb",
                "wbbyyybbbbrrbbyyybbw",
                "wwbbbyyyyyrryyybbbww",
                "wwwwwbbbbbbbbbbwwwww",
                "wwwwwwwwwwwwwwwwwwww"};

            string[] back =
               {"hhhhhhhhhbbhhhhhhhhh",
                "hhhhhhhhbwwbhhhhhhhh",
                "hhhhhhhbwwwwbhhhhhhh",
                "hhhhhhbwwwwwwbhhhhhh",
                "hhhhhbwwwwwwwwbhhhhh",
                "hhhhhbbbbbbbbbbhhhhh",
                "hhhhhbbbbbbbbbbhhhhh",
                "kkkkkbbbbbbbbbbkkkkk",
                "kkkkkbbbbbbbbbbkkkkk",
                "kkkkkkkkkkkkkkkkkkkk"};

            string[] nogame =
               {"wwwwwwwwwwwwwwwwwwww",
                "wwwbbwwwbbwwwbbwwwww",
                "wwbwbwwbwbwwbwbwwwww",
                "wbbwbbbbwbbbbwbbbwww",
                "wbbwwwwwwwwwwwwbbwww",
                "wbbwwwwwwwwwwwwbbwww",
                "wbbwwwwwwwwwwwwbbwww",
                "wbbwwwwwwwwwwwwbbwww",
                "wbbbbbbbbbbbbbbbbwww",
                "wwwwwwwwwwwwwwwwwwww"};

            // The face-down pattern. Every board cell starts as this same array, and a cell
            // showing any other pattern counts as matched.
            string[] backwhite =
               {"whwhwhwhwhwhwhwhwhwh",
                "hwhwhwhwhwhwhwhwhwhw",
                "whwhwhwhwhwhwhwhwhwh",
                "hwhwhwhwhwhwhwhwhwhw",
                "whwhwhwhwhwhwhwhwhwh",
                "hwhwhwhwhwhwhwhwhwhw",
                "whwhwhwhwhwhwhwhwhwh",
                "hwhwhwhwhwhwhwhwhwhw",
                "whwhwhwhwhwhwhwhwhwh",
                "hwhwhwhwhwhwhwhwhwhw"};

            // The values stored in cardpositions index into this array of 18 entries, so level 3
            // uses every index from 0 to 17.
            string[][] firstcards = new string[][] { backschwarz,
                cardrot, cardyellow, cardgreen, cardblue, cardredbluewhite, cardredwhite, cardstripes,
                cardsun, cardtriple, cardtripleround, cardeye, cardeyered, cardheartround,
                cardeyes, cardcookie, back, nogame };

            (int[,] cardpositions, int size) = randomPositions(level, ref firstcards);
            // Holds what each cell currently shows, indexed as x + y * size; for example, cell (1,
            // 1) on a 4-wide grid is slot 5.
            string[][] cards = new string[size * size][];
            // Array.Fill stores the same backwhite reference in every slot, so no slot may be
            // edited in place; UpgradedView copies a slot before altering it.
            Array.Fill(cards, backwhite);

            do
            {

                // Blocks until a move that stays on the grid or an Enter press; the position
                // variables are updated through ref.
                action = playerinput(ref PlayerPositionX, ref PlayerPositionY, size);

                // Draws before the pick is counted, so on Enter the face of the chosen card
                // appears at once.
                UpgradedView(PlayerPositionX, PlayerPositionY, action, size, cardpositions, ref cards, ref firstcards, success);

                if (action == "e")
                {
                    picks++;
                    if (picks == 1)
                    {
                        TempPositionX = PlayerPositionX;
                        TempPositionY = PlayerPositionY;
                    }
                    points++;
                }

                if (picks == 2)
                {
                    picks = 0;

                    // On a match, both cells in cards now hold their face pattern for good.
                    CheckforSuccess(cardpositions, PlayerPositionX, PlayerPositionY, TempPositionX, TempPositionY, ref cards, firstcards, size, ref success);

                    if (!success)
                    {
                        // The second card's face is still on screen from the UpgradedView call
                        // above, so repainting the first face shows both cards until any key is
                        // pressed.
                        paint(firstcards[cardpositions[TempPositionX, TempPositionY]], TempPositionX, TempPositionY);
                        Console.ReadKey(true);
                    }

                    // On a win the loop ends before the redraw below, so the final board stays as
                    // drawn.
                    if (CheckforWin(cards, backwhite))
                    {
                         break;
                    }

                    // Redraws with an action other than Enter, so unmatched cells fall back to the
                    // face-down pattern and the highlight sits on the cursor again.
                    UpgradedView(PlayerPositionX, PlayerPositionY, "t", size, cardpositions, ref cards, ref firstcards, success);
                }

            }
            while (true);

            // Example: at level 2 the grid side is 4, so up to 40 flips still complete the level
            // and 41 do not.
            if (points > size * 10)
            {
                score.LevelCompleted = false;
            }
            else
            {
                score.LevelCompleted = true;
            }
            score.Level= level;
            score.Points= points;
            return score;
        }

        /// <summary>
        /// Returns the side length and a grid whose cells hold indexes into firstcards, with each
        /// value in cardsum on exactly two cells.
        /// </summary>
        private (int[,], int) randomPositions(int level, ref string[][] firstcards)
        {
            Random rnd = new Random();

            int size = 0;
            int[] cardsum;
            int counter = 0;
            int randomPositionsX;
            int randomPositionsY;

            // Each branch keeps size * size equal to twice the number of values (4, 16 and 36
            // cells), which the placement loop depends on.
            if (level == 1)
            {
                size = 2;
                cardsum = new int[] { 0, 1 };
            }
            else if (level == 2)
            {
                size = 4;
                cardsum = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
            }
            else if (level == 3)
            {
                size = 6;
                cardsum = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
            }
            else
            {
                throw new ArgumentException("Invalid level");
            }

            int[,] cardpositions = new int[size, size];

            // A cell still holding 0 counts as free. Because 0 is also the first value, its two
            // placements land on cells that are already 0 and change nothing. The later values
            // then take two cells each, and the two cells left at 0 become the pair for value 0.
            // Example at level 1: value 0 uses up two draws, value 1 fills two of the four cells,
            // and the other two show pattern 0.
            for (int i = 0; i < cardsum.Length; i++)
            {

                // Retries random cells until two free ones are found. Before each value from 1
                // onward, at least four cells are still free, so this loop always ends.
                while (counter < 2)
                {
                    randomPositionsX = rnd.Next(0, size);
                    randomPositionsY = rnd.Next(0, size);

                    if (cardpositions[randomPositionsX, randomPositionsY] == 0)
                    {
                        cardpositions[randomPositionsX, randomPositionsY] = cardsum[i];
                        counter++;
                    }
                }

                // Reset so the next value again needs two placements.
                counter = 0;
            }

            return (cardpositions, size);
        }

        /// <summary>
        /// Returns "w", "a", "s" or "d" after moving one step, or "e" for Enter without moving. A
        /// key that would leave the 0 to size - 1 range, or any other key, is ignored, and the loop
        /// waits for the next key.
        /// </summary>
        private string playerinput(ref int PlayerPositionX, ref int PlayerPositionY, int size)
        {
            string action = "";

            while (true) // input binding while
            {
                // ReadKey without the intercept flag echoes the pressed character at the console
                // cursor.
                var read = Console.ReadKey();

                if (read.Key == ConsoleKey.W)
                {
                    // W lowers Y because row 0 is drawn at the top of the screen.
                    if (PlayerPositionY > 0)
                    {
                        PlayerPositionY--;
                        action = "w";

                        break;
                    }
                }
                else if (read.Key == ConsoleKey.A)
                {
                    if (PlayerPositionX > 0)
                    {
                        PlayerPositionX--;
                        action = "a";

                        break;
                    }
                }
                else if (read.Key == ConsoleKey.S)
                {
                    if (PlayerPositionY < size - 1)
                    {
                        PlayerPositionY++;
                        action = "s";

                        break;
                    }
                }
                else if (read.Key == ConsoleKey.D)
                {
                    if (PlayerPositionX < size - 1)
                    {
                        PlayerPositionX++;
                        action = "d";

                        break;
                    }
                }
                else if (read.Key == ConsoleKey.Enter)
                {
                    action = "e";
                    break;
                }
            }
            return action;
        }

        /// <summary>
        /// Sets success and, on a match, writes both faces into cards so later redraws and
        /// CheckforWin treat them as matched. Picking the same cell twice never counts, even though
        /// its pattern equals itself.
        /// </summary>
        private void CheckforSuccess(int[,] cardpositions, int PlayerPositionX, int PlayerPositionY, int FirstPlayerPositionX, int FirstPlayerPositionY, ref string[][] cards, string[][] firstcards, int size, ref bool success)
        {
            // Patterns are compared by array reference. Each firstcards entry is a separate array,
            // so equal references mean the same card index.
            if ((PlayerPositionX != FirstPlayerPositionX || PlayerPositionY != FirstPlayerPositionY)
                && firstcards[cardpositions[PlayerPositionX, PlayerPositionY]] == firstcards[cardpositions[FirstPlayerPositionX, FirstPlayerPositionY]])
            {
                // The message appears wherever the console cursor was left, on top of the drawn
                // board.
                Console.WriteLine("jaja");
                success = true;
                cards[PlayerPositionX + PlayerPositionY * size] = firstcards[cardpositions[PlayerPositionX, PlayerPositionY]];
                cards[FirstPlayerPositionX + FirstPlayerPositionY * size] = firstcards[cardpositions[FirstPlayerPositionX, FirstPlayerPositionY]];
            }
            else
            {
                success = false;
            }
        }

        /// <summary>
        /// True once no cell in cards still equals the face-down pattern.
        /// </summary>
        private bool CheckforWin(string[][] cards, string[] back)
        {
            if (ContainsBack(cards, back) == true)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Paints the whole board once. The cell under the cursor gets red top and bottom rows, and
        /// when action is "e" it shows its face instead. Both changes are temporary because the
        /// cell's original pattern is put back at the end, so only matches made by CheckforSuccess
        /// last.
        /// </summary>
        private void UpgradedView(int PlayerPositionX, int PlayerPositionY, string action, int size, int[,] cardpositions, ref string[][] cards, ref string[][] firstcards, bool success)
        {
            int countery = 0;

            string[] copy = cards[PlayerPositionX + PlayerPositionY * size];
            string[] temp = new string[copy.Length];

            // The highlight must go on a copy. Every face-down slot shares the single backwhite
            // array, so writing into it would mark all of them and stop them matching the
            // face-down rows in ContainsBack.
            Array.Copy(copy, temp, copy.Length);

            temp[0] = "rrrrrrrrrrrrrrrrrrrr";
            temp[9] = "rrrrrrrrrrrrrrrrrrrr";

            cards[PlayerPositionX + PlayerPositionY * size] = temp;

            if (action == "e")
            {
                // On Enter the face replaces the highlighted copy, so a flipped card is drawn
                // without the red border.
                cards[PlayerPositionX + PlayerPositionY * size] = firstcards[cardpositions[PlayerPositionX, PlayerPositionY]];
            }

            // z is the row and i the column, so countery walks cards in the same x + y * size
            // order used elsewhere.
            for (int z = 0; z < size; z++)
            {
                for (int i = 0; i < size; i++)
                {
                    paint(cards[countery], i, z);
                    countery++;
                }
            }

            // Restoring the original reference keeps the highlight and the flipped face out of
            // cards between draws.
            cards[PlayerPositionX + PlayerPositionY * size] = copy;
        }
        /// <summary>
        /// Draws one pattern with its top-left corner at column counterx * 24 and row countery *
        /// 12, which leaves four blank columns and two blank rows between 20-by-10 cards. Example:
        /// grid cell (2, 1) starts at column 48, row 12.
        /// </summary>
        private void paint(string[] card, int counterx, int countery)
        {
            Dictionary<string, ConsoleColor> colorMap = new Dictionary<string, ConsoleColor>
            {
                { "w", ConsoleColor.White },
                { "r", ConsoleColor.Red },
                { "y", ConsoleColor.Yellow },
                { "b", ConsoleColor.Black },
                { "g", ConsoleColor.Green },
                { "h", ConsoleColor.Blue },
                { "k", ConsoleColor.Gray }
            };

            int breite = counterx * 24;
            int hoehe = countery * 12;

            Console.SetCursorPosition(breite, hoehe);

            foreach (string zeile in card)
            {
                foreach (char c in zeile)
                {
                    // Letters not in the map are skipped without writing anything, which would
                    // shift the rest of that row to the left.
                    if (colorMap.TryGetValue(c.ToString(), out ConsoleColor color))
                    {
                        Console.BackgroundColor = color;
                        // Foreground and background use the same color, so the letter itself is
                        // hidden and each cell shows as a solid block.
                        Console.ForegroundColor = color;
                        Console.Write(c);
                        // Resetting after each cell keeps later console text in the default
                        // colors.
                        Console.ResetColor();
                    }
                }
                // Moves to the same starting column one row down for the next pattern row.
                hoehe++;
                Console.SetCursorPosition(breite, hoehe);
            }

        }

        /// <summary>
        /// Returns true if any card matches back row by row, using string value equality; a single
        /// differing row rules that card out.
        /// </summary>
        private bool ContainsBack(string[][] cards, string[] back)
        {
            foreach (string[] card in cards)
            {
                Boolean answer = true;

                // Walks the card's rows and reads the same row of back, so back needs at least as
                // many rows as each card.
                for (int i = 0; i < card.Length; i++)
                {
                    if (card[i] != back[i])
                    {
                        answer = false;

                        break;
                    }
                }
                if (answer)
                {
                    return true;
                }

            }
            return false;
        }
    }
}
