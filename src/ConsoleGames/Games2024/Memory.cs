/*
 * Runs a console memory game: cards drawn as blocks of coloured characters lie in a square grid,
 * and the player uncovers two at a time to find pairs. Play builds the card images and gets a grid
 * of image indices from randomPositions. It then loops: playerinput moves a cursor or reports
 * Enter, UpgradedView redraws the grid through paint, CheckforSuccess leaves a matching pair face
 * up, and CheckforWin ends the round once every cell shows its face. These calls share three
 * things: the 2D cardPositions grid of indices into levelcards, the flat shownCards array (indexed
 * x + y*size) holding what each cell currently shows, and the cursor coordinates passed by ref.
 */
using System;
using System.Collections.Generic;

namespace ConsoleGames.Games2024
{
    /// <summary>
    /// Game subclass whose properties describe the game and whose Play method runs one round at the
    /// requested level.
    /// </summary>
    class Memory : Game
    {
        public override string Name
        {
            get { return "Memory"; }
        }
        public override string Description
        {
            get { return "Find all pairs as fast as possible, use wasd to move to a card and turn it with enter."; }
        }

        public override string Rules
        {
            get { return "If the cards aren't identical they are turned around again. If they're the same they're eliminated."; }
        }

        public override string Credits
        {
            get { return "Jane Doe - jane.doe@school.example"; }
        }

        public override int Year
        {
            get { return 2023; }
        }

        /// <summary>
        /// Matches the three levels that randomPositions accepts; any other level makes it throw
        /// ArgumentException.
        /// </summary>
        public override int LevelMax
        {
            get { return 3; }
        }

        /// <summary>
        /// Points are counted Enter presses, so a lower count is the better result.
        /// </summary>
        public override bool TheHigherTheBetter
        {
            get { return false; }
        }


        /// <summary>
        /// Plain auto-property; the class itself only stores whatever score is assigned to it.
        /// </summary>
        public override Score HighScore
        {
            get;
            set;
        }

        /// <summary>
        /// Runs one full round and returns a Score holding the number of Enter presses, the level,
        /// and whether that count stayed within the level's limit. firstcounter counts presses
        /// within the current pair, while counter counts every press in the round.
        /// </summary>
        public override Score Play(int level=1)
        {
            int firstposx=0;
            int firstposy = 0;
            int firstcounter=0;
            int posx=0;
            int posy=0;
            int counter=0;
            Score score=new Score();
            bool success=false;

            //level cards

            // row: 10 times the set
           string[] BackOfCard = { "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrwwwwwwwwwwwwrrrr", "rrrrwwwwwwwwwwwwrrrr",
                                 "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr"};

            // Each image in this block is ten strings of twenty letters; paint turns each letter
            // into one coloured console cell, so a card covers 20 by 10 cells.
            string[] HatCard = { "bbbbbbbbbbbbbbbbbbbb", "bbbbbbbbbbbbbbbbbbbb", "bbbbbbbbbbbbbbbbbbbb", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr",
                                 "yyyyyyyyyyyyyyyyyyyy", "yyyyyyyyyyyyyyyyyyyy", "yyyyyyyyyyyyyyyyyyyy", "bbbbbbbbbbbbbbbbbbbb"};

            string[] flagpolishCard = { "bbbbbbbbbbbbbbbbbbbb", "bggggggwwwwwwrrrrrrb","bggggggwwwwwwrrrrrrb","bggggggwwwwwwrrrrrrb","bggggggwwwwwwrrrrrrb",
                                       "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bbbbbbbbbbbbbbbbbbbb" };

            string[] flagDanishCard = { "bbbbbbbbbbbbbbbbbbbb", "bhhhhhhwwwwwwrrrrrrb","bhhhhhhwwwwwwrrrrrrb","bhhhhhhwwwwwwrrrrrrb","bhhhhhhwwwwwwrrrrrrb",
                                       "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bbbbbbbbbbbbbbbbbbbb" };

            string[] swissCard = { "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr","rrrrrrrrwwwwrrrrrrrr","rrrrrrrrwwwwrrrrrrrr","wwwwwwwwwwwwwwwwwwww",
                                    "wwwwwwwwwwwwwwwwwwww", "rrrrrrrrwwwwrrrrrrrr","rrrrrrrrwwwwrrrrrrrr","rrrrrrrrwwwwrrrrrrrr","rrrrrrrrwwwwrrrrrrrr"};

            string[] switzerlandCard = { "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr", "wwwwwhhwwwwwwwwwwwww",
                                          "hhhhhhhhhhhhhhhhhhhh", "wwwwwhhwwwwwwwwwwwww", "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr"};

            string[] swedenCard = { "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr",  "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww",
                                     "wwwwwwwwwwwwwwwwwwww", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "bbbbbbbbbbbbbbbbbbbb"};

            string[] cameroonCard = { "whwhwhwhwhwwwwwwwwww", "hwhwhwhwhwrrrrrrrrrr", "whwhwhwhwhwwwwwwwwww", "hwhwhwhwhwrrrrrrrrrr", "whwhwhwhwhwwwwwwwwww",
                                       "rrrrrrrrrrrrrrrrrrrr", "wwwwwwwwwwwwwwwwwwww", "rrrrrrrrrrrrrrrrrrrr", "wwwwwwwwwwwwwwwwwwww", "rrrrrrrrrrrrrrrrrrrr"};

            string[] lebanonCard = { "hhhhhhhhhhhhhhhhhhhh", "hhhhhhhhhhhhhhhhhhhh", "hhhhhhhhhhhhhhhhhhhh", "wwwwwwwwyyyywwwwwwww", "wwwwwwwyyyyyywwwwwww",
                                      "wwwwwwwwyyyywwwwwwww", "hhhhhhhhhhhhhhhhhhhh", "hhhhhhhhhhhhhhhhhhhh", "hhhhhhhhhhhhhhhhhhhh", "bbbbbbbbbbbbbbbbbbbb"};

            string[] canadaCard = { "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "wwwwwwrrwwwwrrwwwwww", "wwwwrrrrrwwrrrrrwwww", "wwwwrrrrrrrrrrrrwwww",
                                     "wwwwwwrrrrrrrrwwwwww", "wwwwwwwwrrrrwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww"};

            string[] SmileCard = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyyyyyyyyyyyyyybbw", "bbyyybbyyyyyybbyyybb", "byyyyyyyyyyyyyyyyyyb",
                                      "bbyyybyyyyyyyybyyybb", "wbbyyybbbbbbbbyyybbw", "wwbbbyyyyyyyyyybbbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww"};

            string[] FrownCard = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyyyyyyyyyyyyyybbw", "bbyyybbyyyyyybbyyybb", "byyyyyyyyyyyyyyyyyyb",
                                     "bbyyyybbbbbbbbyyyybb", "wbbyybyyyyyyyybyybbw", "wwbbyyyyyyyyyyyybbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww"};

            string[] GlassesCard = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbybbbbyyyybbbbybbw", "bbybbrrbbyybbrrbbybb", "byyybbbbyyyybbbbyyyb",
                                      "bbyyyyyyyyyyyyyyyybb", "wbbyyybybybybyyyybbw", "wwbbyyybybybybyybbww", "wwwwbbyyyyyyyybbwwww", "wwwwwwbbbbbbbbwwwwww"};

            string[] BlueEyesCard = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyyyyyyyyyyyyyybbw", "bbyyyhhyyyyyyhhyyybb", "byyhhyyhhyyhhyyhhyyb",
                                      "bbyyybyyyyyyyybyyybb", "wbbyyybbbbbbbbyyybbw", "wwbbyyyyyyyyyyyybbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww"};

            string[] StraightFaceCard = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyyyyyyyyyyyyyybbw", "bbyyybbyyyyyybbyyybb", "byyyyyyyyyyyyyyyyyyb",
                                       "bbyyyyyyyyyyyyyyyybb", "wbbyyybbbbbbbbyyybbw", "wwbbbyyyyyyyyyybbbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww"};

            string[] TongueCard = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyybybyyyybybyybbw", "bbyyyybyyyyyybyyyybb", "byyyybybyyyybybyyyyb",
                                      "bbyyyyyyyyyyyyyyyybb", "wbbyyybbbbrrbbyyybbw", "wwbbbyyyyyrryyybbbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww"};

            string[] HouseCard = { "hhhhhhhhhbbhhhhhhhhh", "hhhhhhhhbwwbhhhhhhhh", "hhhhhhhbwwwwbhhhhhhh", "hhhhhhbwwwwwwbhhhhhh", "hhhhhbwwwwwwwwbhhhhh",
                                       "hhhhhbbbbbbbbbbhhhhh", "hhhhhbbbbbbbbbbhhhhh", "kkkkkbbbbbbbbbbkkkkk", "kkkkkbbbbbbbbbbkkkkk", "kkkkkkkkkkkkkkkkkkkk"};

            string[] CrownCard = { "wwwwwwwwwwwwwwwwwwww", "wwwbbwwwbbwwwbbwwwww", "wwbwbwwbwbwwbwbwwwww", "wbbwbbbbwbbbbwbbbwww", "wbbwwwwwwwwwwwwbbwww",
                                         "wbbwwwwwwwwwwwwbbwww", "wbbwwwwwwwwwwwwbbwww", "wbbwwwwwwwwwwwwbbwww", "wbbbbbbbbbbbbbbbbwww", "wwwwwwwwwwwwwwwwwwww"};

            // The face-down image that every cell starts with; CheckforWin relies on it being a
            // different array from every face image.
            string[] CoveredCard = { "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw", "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw", "whwhwhwhwhwhwhwhwhwh",
                                      "hwhwhwhwhwhwhwhwhwhw", "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw", "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw"};
            
            // Order matters here: the values stored in cardPositions are indexes into this array.
            // Level 1 uses entries 0 to 1, level 2 entries 0 to 7, and level 3 all 18 entries, 0
            // to 17. Pairs are recognised by array identity, so each entry must be its own array.
            string[][] levelcards={
                BackOfCard, HatCard, flagpolishCard, flagDanishCard, swissCard, switzerlandCard, swedenCard, cameroonCard, lebanonCard, canadaCard, SmileCard, FrownCard, GlassesCard, BlueEyesCard, StraightFaceCard,
                TongueCard, HouseCard, CrownCard
            };


            (int[,] cardPositions, int size) = randomPositions(level);
            // One slot per grid cell, indexed x + y*size; for size 4 the cell at x=1, y=2 is slot
            // 9.
            string[][] shownCards = new string[size * size][];
            // Every slot starts as the same CoveredCard reference, which is why UpgradedView edits
            // a copy instead of the array held in a slot.
            Array.Fill(shownCards, CoveredCard);
            // Draws the first grid with the cursor at 0,0; "accept" is not "e", so the cursor card
            // is only highlighted, not turned over.
            UpgradedView(posx, posy, "accept", size, cardPositions, ref shownCards, ref levelcards, success);


            // Each pass of the outer loop handles one pair of picks; the loop ends only when
            // CheckforWin reports that every cell is uncovered.
            while (true)
            {
                // Collects key presses until this pair has two Enter presses; moves in between
                // only shift the cursor.
                while (true)
                {
                    // input
                    string action = playerinput(ref posx, ref posy,size);
                    // Redraws after each accepted key; when the key is Enter, the cell under the
                    // cursor is drawn face up, which is how each pick becomes visible.
                    UpgradedView(posx, posy, action, size, cardPositions, ref shownCards, ref levelcards, success);
                    if (action == "e")
                    {
                        // The first Enter of a pair stores the cursor position; the second pick is
                        // whatever cell the cursor is on at the second Enter, and that can be the
                        // same cell.
                        firstcounter++;
                        if (firstcounter == 1)
                        {
                            firstposx = posx;
                            firstposy = posy;
                        }
                        counter++;
                    }
                    if (firstcounter == 2)
                    {
                        break;
                    }
                }
                // Reset so the next pair starts counting from zero; counter keeps the running
                // total for scoring.
                firstcounter = 0;

                // check for success
                CheckforSuccess(cardPositions, posx, posy, firstposx, firstposy, ref shownCards, levelcards, size, ref success);

                // show both cards of a mismatch until a key is pressed
                if (!success)
                {
                    // The second pick is still on screen from the redraw at the second Enter, so
                    // repainting the first card at its own cell leaves both faces visible while
                    // the game waits for any key, read without echo.
                    paint(levelcards[cardPositions[firstposx, firstposy]], firstposx, firstposy);
                    Console.ReadKey(true);
                }

                // view again

                UpgradedView(posx, posy, "accept", size, cardPositions, ref shownCards, ref levelcards , success);

                // check for win
                if (CheckforWin(shownCards, size, levelcards, cardPositions))
                {

                    break;
                }
            }
            // The limit is ten presses per grid row: 20 for level 1, 40 for level 2 and 60 for
            // level 3. Each pair costs two presses, so a perfect level 2 round of 8 pairs takes
            // 16.
            if (counter <= size * (10))
            {
                score.LevelCompleted = true;
            }
            else
            {
                score.LevelCompleted = false;
            }
            // Points is the raw press count, which fits TheHigherTheBetter being false.
            score.Points = counter;
            score.Level = level;
            return score;
        }

        // function for random positions, adjustable to the levelize
        private (int[,], int) randomPositions(int level)
        {
            // Builds a size-by-size grid in which each value in numbers appears twice. Level 1
            // gives a 2x2 grid of 2 values, level 2 a 4x4 grid of 8 values and level 3 a 6x6 grid
            // of 18 values, so twice the value count fills the grid exactly.
            Random random = new Random();
            int size=0;
            int[] numbers;
            int number_count = 0;
            if (level == 1)
            {
                size = 2;
                numbers = new int[] { 0, 1 };

            }
            else if (level == 2)
            {
                size = 4;
                numbers = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
            }
            else if (level == 3)
            {
                size = 6;
                numbers = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
            }
            else
            {
                // Throw an exception if level is not 1, 2, or 3
                throw new ArgumentException("Invalid level");
            }

            int[,] cardpositions = new int[size, size];
            // For each value, random cells are drawn until two free ones are found; a cell counts
            // as free while it still holds 0, the default of a new int array. More retries are
            // needed as the grid fills, since only the remaining free cells can take a value.
            for (int i = 0; i < numbers.Length; i++)
            {
                while (number_count < 2)
                {
                    int x = random.Next(0, size);

                    int y = random.Next(0, size);

                    if (cardpositions[x, y] == 0)
                    {
                        cardpositions[x, y] = numbers[i];
                        number_count++;
                    }
                }
                // Reset so the next value again needs two placements.
                number_count = 0;
            }

            return (cardpositions,size);
        }

        // player input
        private string playerinput(ref int PlayerPositionX, ref int PlayerPositionY, int size)
        {
            // Blocks until a key changes something. W, A, S and D move the cursor one cell and
            // return their letter, and Enter returns "e". Any other key, or a move that would
            // leave the range 0..size-1, is ignored and the loop reads again. New positions reach
            // Play through the ref parameters, and ReadKey without arguments echoes the key to the
            // console.
            string action = "";
            while (true)
            {
                ConsoleKeyInfo input = Console.ReadKey();
                if (input.Key == ConsoleKey.W)
                {
                    // Y grows downward, so W decrements it and S increments it.
                    if (PlayerPositionY >= 1)
                    {
                        PlayerPositionY--;
                        action = "w";
                        break;
                    }
                }
                else if (input.Key == ConsoleKey.A)
                {
                    if (PlayerPositionX >= 1)
                    {
                        PlayerPositionX--;
                        action = "a";
                        break;
                    }
                }
                else if (input.Key == ConsoleKey.S)
                {
                    if (PlayerPositionY < size-1)
                    {
                        PlayerPositionY++;
                        action = "s";
                        break;
                    }
                }
                else if (input.Key == ConsoleKey.D)
                {
                    if (PlayerPositionX < size-1)
                    {
                        PlayerPositionX++;
                        action = "d";
                        break;
                    }
                }
                else if (input.Key == ConsoleKey.Enter)
                {
                    action = "e";
                    break;
                }
            }

            return action;
        }

        /// <summary>
        /// Reports a match only when the two picks are different cells whose grid values select the
        /// same levelcards entry; == on string[] compares references, so two separate images with
        /// identical rows would still not match. On a match both slots of cards are set to their
        /// face images, which keeps them face up in every later redraw. On a mismatch cards is left
        /// untouched, so both cells go back to what they showed before.
        /// </summary>
        private void CheckforSuccess(int[,] cardpositions, int PlayerPositionX, int PlayerPositionY, int FirstPlayerPositionX, int FirstPlayerPositionY, ref string[][] cards, string[][] firstcards, int size, ref bool success)
        {
            if ((PlayerPositionX != FirstPlayerPositionX || PlayerPositionY != FirstPlayerPositionY)
                && firstcards[cardpositions[PlayerPositionX, PlayerPositionY]] == firstcards[cardpositions[FirstPlayerPositionX, FirstPlayerPositionY]])
            {
                success = true;
                cards[PlayerPositionX + (PlayerPositionY * size)] = firstcards[cardpositions[PlayerPositionX, PlayerPositionY]];
                cards[FirstPlayerPositionX + FirstPlayerPositionY * size] = firstcards[cardpositions[FirstPlayerPositionX, FirstPlayerPositionY]];


            }
            else
            {
                success = false;
            }
        }

        /// <summary>
        /// Scans the grid row by row and returns false at the first slot whose array is not the
        /// same reference as that cell's face image. Matched cells receive exactly that reference
        /// from CheckforSuccess, so the round ends once every pair has been found.
        /// </summary>
        private bool CheckforWin(string[][] cards, int size, string[][] firstcards, int[,] cardpositions)
        {
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    if (cards[j + (i * size)] != firstcards[cardpositions[j, i]])
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Draws the whole grid once, treating the cursor cell specially for this drawing only. Its
        /// slot is swapped for a copy with the top and bottom rows replaced by a two-colour border,
        /// or, when action is "e", for the cell's face image. After painting, the original
        /// reference is put back, so shownCards keeps no trace of the highlight or of a face
        /// revealed by a pick.
        /// </summary>
        private void UpgradedView(int PlayerPositionX, int PlayerPositionY, string action, int size, int[,] cardpositions, ref string[][] cards, ref string[][] firstcards, bool success)
        {
            int countery = 0;

            // Save the original card
            string[] originalCard = cards[PlayerPositionX + PlayerPositionY * size];

            // Create a deep copy of the card
            string[] copiedCard = new string[originalCard.Length];
            // Copying matters because the slot may hold the shared CoveredCard or an entry of
            // levelcards; writing rows 0 and 9 into that array directly would change it in every
            // cell that uses it.
            Array.Copy(originalCard, copiedCard, originalCard.Length);

            // Modify the copied card
            copiedCard[0] = "ghghghghghghghghghgh";
            // Index 9 is the last of the ten rows, so the border marks the card's top and bottom
            // edges.
            copiedCard[9] = "hghghghghghghghghghg";

            // Replace the original card with the modified copy
            cards[PlayerPositionX + PlayerPositionY * size] = copiedCard;

            // Set the card for the hovering view to the correct card
            if (action == "e")
                {
                    cards[PlayerPositionX + PlayerPositionY * size] = firstcards[cardpositions[PlayerPositionX, PlayerPositionY]];

                }

            // in paint, it looks throughout the entire array for important positions.
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    // countery runs from 0 to size*size-1 in step with j and i, which is the same
                    // x + y*size order used by every other method here.
                    paint(cards[countery], j, i);
                    countery++;
                }

            }

            // Restoring the saved reference undoes both the highlight and any reveal made for this
            // drawing.
            cards[PlayerPositionX + PlayerPositionY * size] = originalCard;
        }
        /// <summary>
        /// Draws one card with its top-left corner at console column counterx*24 and row
        /// countery*12, so each 20-by-10 image leaves gaps of four columns and two rows between
        /// cells; cell x=2, y=1 starts at column 48, row 12.
        /// </summary>
        private void paint(string[] card, int counterx, int countery)
        {
            var colorMap = new Dictionary<string, ConsoleColor>
        {
            { "w", ConsoleColor.White },
            { "r", ConsoleColor.Red },
            { "y", ConsoleColor.Yellow },
            { "b", ConsoleColor.Black },
            { "g", ConsoleColor.Green },
            { "h", ConsoleColor.Blue },
            { "k", ConsoleColor.Gray }
        };

            int horizontalCounter = counterx * 24;
            int verticalCounter = countery * 12;
            // SetCursorPosition throws ArgumentOutOfRangeException outside the console buffer, so
            // a 6x6 grid needs at least 140 columns and 70 rows.
            Console.SetCursorPosition(horizontalCounter, verticalCounter);

            foreach (string row in card)
            {
                foreach (char pixel in row)
                {
                    // A letter missing from colorMap writes nothing and does not move the cursor,
                    // which would shift the rest of that row left.
                    if (colorMap.TryGetValue(pixel.ToString(), out ConsoleColor color))
                    {
                        // Foreground and background get the same colour, so the letter itself
                        // can't be seen and each character shows as a solid block; ResetColor
                        // afterwards returns the console to its default colours for later output.
                        Console.BackgroundColor = color;
                        Console.ForegroundColor = color;
                        Console.Write(pixel);
                        Console.ResetColor();
                    }
                }
                // After each row the cursor goes back to the card's left column, one line lower.
                verticalCounter++;
                Console.SetCursorPosition(horizontalCounter, verticalCounter);
            }
        }

        private bool ContainsBack(string[][] cards, string[] back)
        {
            foreach (var card in cards)
            {
                bool isBack = true;
                for (int i = 0; i < card.Length; i++)
                {
                    if (card[i] != back[i])
                    {
                        isBack = false;
                        break;
                    }
                }
                if (isBack)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
