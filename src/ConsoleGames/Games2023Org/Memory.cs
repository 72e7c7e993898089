using System;
using System.Collections.Generic;

namespace ConsoleGames.Games2023Org
{
    class Memory : Game
    {
        public override string Name
        {
            get => "Memory";
        }
        public override string Description
        {
            get => "Find all pairs as fast as possible, use wasd to move to a card and turn it with enter. (game doesn't work yet :(( )";
        }
        public override string Rules
        {
            get => "If the cards aren't identical they are turned around again. If they're the same they're eliminated.";
        }
        public override string Credits
        {
            get => "Sam Example - sam@school.example";
        }
        public override int Year
        {
            get => 2023;
        }

        public override int LevelMax
        {
            get => 3;
        }
        public override bool TheHigherTheBetter
        {
            get => false;
        }
        public override Score HighScore { get; set; }

        /// <summary>
        /// One round of the game.
        /// </summary>
        /// <param name="level">Allows to select the level.</param>
        /// <returns>Returns the achieved score.</returns>
        /// 
        public override Score Play(int level = 1)
        {
            //Variabeln :(
            int firstX = 0;
            int firstY = 0;
            int turnCounter = 0;
            int PlayerPositionX = 0;
            int PlayerPositionY = 0;
            int counter = 0;
            Score myscore = new Score();
            bool success = false;

            //I hate this. Cards
            string[] xcardback = { "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrwwwwwwwwwwwwrrrr", "rrrrwwwwwwwwwwwwrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr" };
            string[] card1 = { "bbbbbbbbbbbbbbbbbbbb", "bbbbbbbbbbbbbbbbbbbb", "bbbbbbbbbbbbbbbbbbbb", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "yyyyyyyyyyyyyyyyyyyy", "yyyyyyyyyyyyyyyyyyyy", "yyyyyyyyyyyyyyyyyyyy", "bbbbbbbbbbbbbbbbbbbb" };
            string[] card2 = { "bbbbbbbbbbbbbbbbbbbb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bggggggwwwwwwrrrrrrb", "bbbbbbbbbbbbbbbbbbbb" };
            string[] card3 = { "bbbbbbbbbbbbbbbbbbbb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bhhhhhhwwwwwwrrrrrrb", "bbbbbbbbbbbbbbbbbbbb" };
            string[] card4 = { "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr", "rrrrrrrrwwwwrrrrrrrr" };
            string[] card5 = { "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr", "wwwwwhhwwwwwwwwwwwww", "hhhhhhhhhhhhhhhhhhhh", "wwwwwhhwwwwwwwwwwwww", "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr", "rrrrwhhwrrrrrrrrrrrr" };
            string[] card6 = { "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "rrrrrrrrrrrrrrrrrrrr", "bbbbbbbbbbbbbbbbbbbb" };
            string[] card7 = { "whwhwhwhwhwwwwwwwwww", "hwhwhwhwhwrrrrrrrrrr", "whwhwhwhwhwwwwwwwwww", "hwhwhwhwhwrrrrrrrrrr", "whwhwhwhwhwwwwwwwwww", "rrrrrrrrrrrrrrrrrrrr", "wwwwwwwwwwwwwwwwwwww", "rrrrrrrrrrrrrrrrrrrr", "wwwwwwwwwwwwwwwwwwww", "rrrrrrrrrrrrrrrrrrrr" };
            string[] card8 = { "hhhhhhhhhhhhhhhhhhhh", "hhhhhhhhhhhhhhhhhhhh", "hhhhhhhhhhhhhhhhhhhh", "wwwwwwwwyyyywwwwwwww", "wwwwwwwyyyyyywwwwwww", "wwwwwwwwyyyywwwwwwww", "hhhhhhhhhhhhhhhhhhhh", "hhhhhhhhhhhhhhhhhhhh", "hhhhhhhhhhhhhhhhhhhh", "bbbbbbbbbbbbbbbbbbbb" };
            string[] card9 = { "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "wwwwwwrrwwwwrrwwwwww", "wwwwrrrrrwwrrrrrwwww", "wwwwrrrrrrrrrrrrwwww", "wwwwwwrrrrrrrrwwwwww", "wwwwwwwwrrrrwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww", "wwwwwwwwwwwwwwwwwwww" };
            string[] card10 = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyyyyyyyyyyyyyybbw", "bbyyybbyyyyyybbyyybb", "byyyyyyyyyyyyyyyyyyb", "bbyyybyyyyyyyybyyybb", "wbbyyybbbbbbbbyyybbw", "wwbbbyyyyyyyyyybbbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww" };
            string[] card11 = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyyyyyyyyyyyyyybbw", "bbyyybbyyyyyybbyyybb", "byyyyyyyyyyyyyyyyyyb", "bbyyyybbbbbbbbyyyybb", "wbbyybyyyyyyyybyybbw", "wwbbyyyyyyyyyyyybbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww" };
            string[] card12 = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbybbbbyyyybbbbybbw", "bbybbrrbbyybbrrbbybb", "byyybbbbyyyybbbbyyyb", "bbyyyyyyyyyyyyyyyybb", "wbbyyybybybybyyyybbw", "wwbbyyybybybybyybbww", "wwwwbbyyyyyyyybbwwww", "wwwwwwbbbbbbbbwwwwww" };
            string[] card13 = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyyyyyyyyyyyyyybbw", "bbyyyhhyyyyyyhhyyybb", "byyhhyyhhyyhhyyhhyyb", "bbyyybyyyyyyyybyyybb", "wbbyyybbbbbbbbyyybbw", "wwbbyyyyyyyyyyyybbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww" };
            string[] card14 = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyyyyyyyyyyyyyybbw", "bbyyybbyyyyyybbyyybb", "byyyyyyyyyyyyyyyyyyb", "bbyyyyyyyyyyyyyyyybb", "wbbyyybbbbbbbbyyybbw", "wwbbbyyyyyyyyyybbbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww" };
            string[] card15 = { "wwwwwbbbbbbbbbbwwwww", "wwbbbyyyyyyyyyybbbww", "wbbyybybyyyybybyybbw", "bbyyyybyyyyyybyyyybb", "byyyybybyyyybybyyyyb", "bbyyyyyyyyyyyyyyyybb", "wbbyyybbbbrrbbyyybbw", "wwbbbyyyyyrryyybbbww", "wwwwwbbbbbbbbbbwwwww", "wwwwwwwwwwwwwwwwwwww" };
            string[] card16 = { "hhhhhhhhhbbhhhhhhhhh", "hhhhhhhhbwwbhhhhhhhh", "hhhhhhhbwwwwbhhhhhhh", "hhhhhhbwwwwwwbhhhhhh", "hhhhhbwwwwwwwwbhhhhh", "hhhhhbbbbbbbbbbhhhhh", "hhhhhbbbbbbbbbbhhhhh", "kkkkkbbbbbbbbbbkkkkk", "kkkkkbbbbbbbbbbkkkkk", "kkkkkkkkkkkkkkkkkkkk" };
            string[] card17 = { "wwwwwwwwwwwwwwwwwwww", "wwwbbwwwbbwwwbbwwwww", "wwbwbwwbwbwwbwbwwwww", "wbbwbbbbwbbbbwbbbwww", "wbbwwwwwwwwwwwwbbwww", "wbbwwwwwwwwwwwwbbwww", "wbbwwwwwwwwwwwwbbwww", "wbbwwwwwwwwwwwwbbwww", "wbbbbbbbbbbbbbbbbwww", "wwwwwwwwwwwwwwwwwwww" };
            string[] card18 = { "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw", "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw", "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw", "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw", "whwhwhwhwhwhwhwhwhwh", "hwhwhwhwhwhwhwhwhwhw" };
            string[][] cardDeck = { xcardback, card1, card2, card3, card4, card5, card6, card7, card8, card9, card10, card11, card12, card13, card14, card15, card16, card17 }; 

            //Random positions and cardDeployment
            (int[,] cardpositions, int size) = randomPositions(level, ref cardDeck);
            string[][] xcard = new string[size * size][];
            Array.Fill(xcard, card18);

            //Game starts
            while (true)
            {
                while (true)
                {
                    //Position and turning on the card
                    string action = playerinput(ref PlayerPositionX, ref PlayerPositionY, size);
                    UpgradedView(PlayerPositionX, PlayerPositionY, action, size, cardpositions, ref xcard, ref cardDeck, success);
                    

                    //Add up turns
                    if (action == "e")
                    {
                        turnCounter++;
                        if (turnCounter == 1)
                        {
                            firstX = PlayerPositionX;
                            firstY = PlayerPositionY;
                        }
                        counter++;
                    }
                    //Stop after two cards
                    if(turnCounter == 2)
                    {
                        break;
                    }
                }
                turnCounter = 0;

                //Check if cards are the same
                CheckforSuccess(PlayerPositionX, PlayerPositionY, firstX, firstY, ref xcard, cardDeck, size, ref success);

                //Both cards of a miss stay visible until a key is pressed
                if (!success)
                {
                    paint(cardDeck[firstX + firstY * size], firstX, firstY);
                    Console.ReadKey(true);
                }

                //Win condition
                if(CheckforWin(xcard, card18))
                {
                    break;
                }

                //Start of View turnaround
                UpgradedView(PlayerPositionX, PlayerPositionY, "t", size, cardpositions, ref xcard, ref cardDeck, success);
            }

            //Win or not
            if(counter <= size * 10)
            {
                myscore.LevelCompleted = true;
            }else
            {
                myscore.LevelCompleted = false;
            }

            //level and points
            myscore.Level = level;
            myscore.Points = counter;
            return myscore;
        }
        /// <summary>
        /// Randomises the position of the cards and gives back the whole card deck and matrix size
        /// </summary>
        /// <param name="level"></param>
        /// <param name="firstcards">Card deck in one line</param>
        /// <returns>Matrix and size of matrix</returns>
        /// <exception cref="ArgumentException">Thrown for an unknown level</exception>
        private (int[,], int) randomPositions(int level, ref string[][] firstcards)
        {
            Random random = new Random();
            int size = 0;
            int[] cards;
            int inside = 0;
            int counter = 0;
            //Level depending size and card deployment 
            if (level == 1)
            {
                size = 2;
                cards = new int[] { 0, 1 };
            }
            else if (level == 2)
            {
                size = 4;
                cards = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
            }
            else if (level == 3)
            {
                size = 6;
                cards = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
            }
            else
            {
                throw new ArgumentException("Invalid level");
            }
            int[,] positions = new int[size, size];
            
            //Placing the cards into the matrix
            for (int i = 0; i < cards.Length; i++)
            {
                while (inside < 2)
                {
                    int x = random.Next(0, size);
                    int y = random.Next(0, size);
                    if (positions[x, y] == 0)
                    {
                        positions[x, y] = cards[i];
                        inside++;
                    }
                }//Two cards per card motiv
                inside = 0;
            }
            //Sets a complete card deck in a new array with simmilaties according to the matrix
            string[][] originalcards = (string[][])firstcards.Clone();
            firstcards = new string[size * size][];
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    firstcards[counter] = originalcards[positions[i, j]];
                    counter++;
                }
            }

            return (positions, size);//Returns size and the matrix
        }
        /// <summary>
        /// Get the input of the player
        /// </summary>
        /// <param name="PlayerPositionX">The X-axis where the player is</param>
        /// <param name="PlayerPositionY">The Y-axsis where the player is</param>
        /// <param name="size">The size of the card matrix</param>
        /// <returns>String with the action</returns>
        private string playerinput (ref int PlayerPositionX, ref int PlayerPositionY, int size)
        {
            string action = "";
            while (true)
            {
                ConsoleKeyInfo keyInfo = Console.ReadKey();
                if (keyInfo.Key == ConsoleKey.W)//Move up
                {
                    if (PlayerPositionY > 0) //No negative Moves
                    {
                        PlayerPositionY = PlayerPositionY - 1;
                        action = "w";
                        break;
                    }
                }else if(keyInfo.Key == ConsoleKey.A)//Left
                {
                    if (PlayerPositionX > 0)
                    {
                        PlayerPositionX = PlayerPositionX - 1;
                        action = "a";
                        break;
                    }
                }else if (keyInfo.Key == ConsoleKey.S)//Down
                {
                    if (PlayerPositionY < size - 1)
                    {
                        PlayerPositionY = PlayerPositionY + 1;
                        action = "s";
                        break;
                    }
                }else if (keyInfo.Key == ConsoleKey.D)//Right
                {
                    if (PlayerPositionX < size - 1)
                    {
                        PlayerPositionX = PlayerPositionX + 1;
                        action = "d";
                        break;
                    }
                }else if (keyInfo.Key == ConsoleKey.Enter)//Turn the card
                {
                    action = "e";
                    break;
                }
            }
            return action;
        }
        /// <summary>
        /// Checks if cards are the same and sets a bool as a feedback
        /// </summary>
        /// <param name="PlayerPositionX">X position of second card marked</param>
        /// <param name="PlayerPositionY">Y position of second card marked</param>
        /// <param name="FirstPlayerPositionX">X position of first card marked</param>
        /// <param name="FirstPlayerPositionY">Y position of first card marked</param>
        /// <param name="cards">Actual cards</param>
        /// <param name="firstcards">Card deck with back</param>
        /// <param name="size">Size of matrix</param>
        /// <param name="success"></param>
        private void CheckforSuccess(int PlayerPositionX, int PlayerPositionY, int FirstPlayerPositionX, int FirstPlayerPositionY, ref string[][] cards, string[][] firstcards, int size, ref bool success)
        {
            //If two different cards are the same then change success
            if ((PlayerPositionX != FirstPlayerPositionX || PlayerPositionY != FirstPlayerPositionY)
                && firstcards[PlayerPositionX + PlayerPositionY * size] == firstcards[FirstPlayerPositionX + FirstPlayerPositionY * size])
            {
                Console.WriteLine("jaja");
                success = true;
                cards[PlayerPositionX + PlayerPositionY * size] = firstcards[PlayerPositionX + PlayerPositionY * size];
                cards[FirstPlayerPositionX + FirstPlayerPositionY * size] = firstcards[FirstPlayerPositionX + FirstPlayerPositionY * size];
            }
            else
            {
                success = false;
            }
        }
        /// <summary>
        /// Check the game for win condition "All the cards are up"
        /// </summary>
        /// <param name="cards">Current cards</param>
        /// <param name="back">Back of card</param>
        /// <returns>True if no card shows its back</returns>
        private bool CheckforWin (string[][] cards, string[] back)
        {
            if(ContainsBack(cards, back))
            {
                return false;
            }else return true;
        }
        /// <summary>
        /// Handles the appearence of the game
        /// </summary>
        /// <param name="PlayerPositionX">X position of the marked card</param>
        /// <param name="PlayerPositionY">Y position of the marked card</param>
        /// <param name="action">If on or off</param>
        /// <param name="size">Matrix size</param>
        /// <param name="cardpositions">Positions of cards in matrix</param>
        /// <param name="cards">Actual cards</param>
        /// <param name="firstcards">Card deck with back</param>
        /// <param name="success">Success of turnaround</param>
        private void UpgradedView (int PlayerPositionX, int PlayerPositionY, string action, int size, int[,] cardpositions, ref string[][] cards, ref string[][] firstcards, bool success)
        {
            //Counter
            int countery = 0;

            //Shows marked position
            string[] temp = cards[PlayerPositionX + PlayerPositionY * size];
            string[] markingPos = new string[temp.Length];
            Array.Copy(temp, markingPos, temp.Length);//Copy string[]
            //Setting markers
            markingPos[0] = "rrrrrrrrrrrrrrrrrrrr";
            markingPos[9] = "rrrrrrrrrrrrrrrrrrrr";
            cards[PlayerPositionX + PlayerPositionY * size] = markingPos;

            //Mixes view with mark when on or off
            if(action == "e")
            {
                cards[PlayerPositionX + PlayerPositionY * size] = firstcards[PlayerPositionX + PlayerPositionY * size];
            }

            //To print out all cards
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    paint(cards[countery], j, i);//Prints card
                    countery++;
                }
            }
            //Sets back the marked card
            cards[PlayerPositionX + PlayerPositionY * size] = temp;
        }
        /// <summary>
        /// Paints character and Colors the in the cardstring
        /// </summary>
        /// <param name="card">Target card</param>
        /// <param name="counterx">Multiplated for space</param>
        /// <param name="countery">Multiplated for space</param>
        private void paint(string [] card, int counterx, int countery)
        {
            //Dictionary. Without it its ugly, with it its uglier :|| 
            Dictionary<String, ConsoleColor> myDictionary = new Dictionary<string, ConsoleColor>();
            myDictionary.Add("w", ConsoleColor.White);
            myDictionary.Add("r", ConsoleColor.Red);
            myDictionary.Add("y", ConsoleColor.Yellow);
            myDictionary.Add("b", ConsoleColor.Black);
            myDictionary.Add("g", ConsoleColor.Green);
            myDictionary.Add("h", ConsoleColor.Blue);
            myDictionary.Add("k", ConsoleColor.Gray);

            //Multiplation to make card bigger
            counterx = counterx * 24;
            countery = countery * 12;

            //Setting position of card
            Console.SetCursorPosition(counterx, countery);
            foreach (string x in card)
            {
                foreach (char y in x) 
                { 
                    if(myDictionary.TryGetValue(y.ToString(), out ConsoleColor foundValue))
                    {
                        Console.BackgroundColor = foundValue;
                        Console.ForegroundColor = foundValue;
                        Console.Write(y);
                        Console.ResetColor();
                    }
                    
                }
                countery++;
                Console.SetCursorPosition(counterx, countery);//One line under
            }
            
        }
        /// <summary>
        /// Checks whether any of the cards equals the back
        /// </summary>
        /// <param name="cards">Actual cards</param>
        /// <param name="back">Back to search</param>
        /// <returns>If cards contains the back or not</returns>
        private bool ContainsBack(string[][] cards, string[] back)
        {
            foreach (string[] arr in cards)
            {
                bool check = true;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] != back[i])
                    {
                        check = false;
                        break;
                    }
                }
                if (check)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
