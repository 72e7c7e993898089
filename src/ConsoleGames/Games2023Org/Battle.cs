/*
 * Runs a four-level, turn-based console fight in which the player and a computer enemy take turns
 * until one side's HP reaches zero. Play reads every starting value from the per-level arrays at
 * index level - 1 and keeps all battle state in local variables. It passes that state by ref to
 * PlayerTurn and EnemyTurn, so each turn can change HP, attack, defense, mana, potion counts and
 * the magic and defending flags. A spell bonus is added when it is cast and taken back by
 * AttackMagicReseter or DefenseMagicReseter, which must subtract the same per-level amount that
 * was added. The dialog methods print story text, wait for keys and clear the screen before and
 * after the fight.
 */
using System;
using System.Threading;
using static System.Console;

namespace ConsoleGames.Games2023Org
{
    /// <summary>
    /// Overrides the Game members below; Play runs a single level and reports the result in a
    /// Score.
    /// </summary>
    public class Battle : Game
    {

        /// <summary>
        /// Spells come in pairs, one defense and one attack spell per level. The trailing number is
        /// the only level whose menu lists that spell and whose input branch can cast it.
        /// </summary>
        enum Magic
        { 
         AttackMagic_1,
         DefenseMagic_1,
         AttackMagic_2,
         DefenseMagic_2,
         AttackMagic_3,
         DefenseMagic_3,
         AttackMagic_4,
         DefenseMagic_4
        }

        /// <summary>
        /// Potion kinds that the item menu maps to keys 1 and 2.
        /// </summary>
        enum Items
        { HealthPotion,
         ManaPotion
        }
        /// <summary>
        /// Actions the enemy can take on its turn; EnemyTurn picks one and then applies it through
        /// a switch.
        /// </summary>
        enum EnemyState
        { 
         Attack = 1,
         Heal = 2,
         Special = 3,
         CritAttack = 4,
         Miss =5
        }
        public override string Name => "The Supermarket Experience";
        public override string Description => "This is a turn-based battle game";
        public override string Rules => "I actually don't know what you could wrong";
        public override string Credits => "Alex Brenner";
        public override int Year => 2023;
        /// <summary>
        /// Play clamps any higher level to this value, which matches the four entries in each
        /// per-level array below.
        /// </summary>
        public override int LevelMax => 4;
        public override bool TheHigherTheBetter => false;
        public override Score HighScore { get; set; }

        /// <summary>
        /// Each per-level array holds four values read at index level - 1, so level 1 uses the
        /// first entry and level 4 the last, and a level below 1 would index out of range. For
        /// example, level 2 starts the player at 75 HP, 8 attack and 16 mana.
        /// </summary>
        private int[] levelStartingPlayerHP = {40, 75, 100, 135};
        private int[] levelStartingPlayerAP = { 5, 8, 11, 16 };
        private int[] levelStartingPlayerMP = {10, 16, 30, 30};
        /// <summary>
        /// Player defense, subtracted from the enemy's normal attack while the player is defending
        /// or has defense magic active.
        /// </summary>
        private int[] levelStartingPlayerVER = { 3, 5, 7, 10 };
        private int[] levelStartingPlayerMA = { 7, 10, 13, 19 };
        /// <summary>
        /// Base heal for a health potion; PlayerTurn adds 2 on top, so level 1 restores 5 + 2 = 7
        /// HP.
        /// </summary>
        private int[] levelStartingPlayerHeal = { 5, 5, 7, 14};

        /// <summary>
        /// Enemy starting HP also sets the special-attack threshold in EnemyTurn, which applies
        /// once enemy HP drops below half of this value, e.g. below 15 at level 1.
        /// </summary>
        private int[] levelStartingEnemyHP = { 30, 65, 110, 145};
        private int[] levelStartingEnemyAP = { 3, 9, 11, 15 };
        /// <summary>
        /// Enemy mana counts special attacks: each special costs one point, so a level 1 or level 2
        /// enemy can use it once.
        /// </summary>
        private int[] levelStartingEnemyMP = { 1, 1, 3, 5 };
        private int[] levelStartingEnemyHeal = { 3, 5, 7, 6};

        /// <summary>
        /// Potion stock at the start of each level; PlayerTurn decrements the matching local copy
        /// and refuses a potion when its count is zero.
        /// </summary>
        private int[] ManaPotionsperLevel = { 1, 2, 2, 2 };
        private int[] HealthPotionsperLevel = { 1, 2, 3, 4 };


        /// <summary>
        /// Sets up one battle from the level's array entries, then repeats player turn, win check,
        /// enemy turn and loss check until a side's HP is at or below zero. A quit ends the loop
        /// through playerhp = 0 and leaves the level not completed. LevelCompleted becomes true
        /// only when the enemy falls during the player's turn.
        /// </summary>
        public override Score Play(int level = 1)

        {
            //Starting settings
            Score score = new Score();
            // The level counts as failed unless enemy HP reaches zero; Level is recorded before
            // clamping and set again on a win.
            score.LevelCompleted = false;
            score.Level = level;

            // The clamp happens before any array lookup, so levels above 4 play as level 4; there
            // is no lower bound.
            if (level > LevelMax) level = LevelMax;

            // This instance is used only for the setup roll below; PlayerTurn and EnemyTurn each
            // create their own Random.
            var random = new Random();
            int ManaPotionsLeft = ManaPotionsperLevel[level - 1];
            int HealthPotionsLeft = HealthPotionsperLevel[level - 1];
            // Counts uses of the level 4 enemy's one-time 35 HP heal; EnemyTurn forces a heal
            // while this is 0 and the enemy is at 20 HP or less.
            int level4Heal = 0;
            int playerhp = levelStartingPlayerHP[level - 1];
            int enemyhp = levelStartingEnemyHP[level - 1];
            int playerDefense = levelStartingPlayerVER[level - 1];
            // These flags persist across turns. isDefending is set by the player's 'd' and cleared
            // by most enemy actions. The two magic flags mark an active spell bonus and block
            // casting a second spell.
            bool isDefending = false;
            bool isDefenseMagic = false;
            bool isAttackMagic = false;
            int manapoints = levelStartingPlayerMP[level-1];
            int playermagicattack = levelStartingPlayerMA[level-1];
            int playerattack = levelStartingPlayerAP[level-1];
            // The level 1 enemy attack is 3, so its special deals 9 and its crit deals 1.
            int enemyattack = levelStartingEnemyAP[level-1];
            int enemymanapoints = levelStartingEnemyMP[level-1];
            int enemymagicattack = enemyattack * 3; // enemy magic attack is three times the normal attack
            int playerheal = levelStartingPlayerHeal[level-1];
            int enemyheal = levelStartingEnemyHeal[level-1];
            int PlayerAttackCount = 0; // player attack count for the enemy to heal sometimes
            // Next excludes its upper bound, so the target is 5 or 6 counted attacks; EnemyTurn
            // heals when PlayerAttackCount equals it exactly.
            int NeededPlayerAttackCount = random.Next(5, 7);
            // Counts attacks made under attack magic; AttackMagicReseter removes the bonus when
            // this reaches 2.
            int AttackMagicCounter = 0;
            int DefenseMagicCounter = 0;
            // Intro clears the screen; for level 1 it first shows a notice and waits three seconds
            // and then a key.
            Intro(level);
            if (level == 5){
                WriteLine("Digga, wie häsch da gschafft?");
                Environment.Exit(0);


            }
            // Story text for the level runs before the first round and waits for key presses
            // throughout.
            BeginningDialog(level);


            // Each pass is one round. HP can go below zero, so the checks inside the loop use <=
            // 0.
            while (playerhp > 0 && enemyhp > 0)
            {
                // Stats are printed before the player acts, after the player acts and after the
                // enemy acts, so each round shows three snapshots.
                ShowStats(ref playerhp, ref enemyhp, ref manapoints);
                // PlayerTurn returns only after a move that uses the turn, or after 'q'. The level
                // and the starting HP array are passed in because the method is static and cannot
                // read the instance fields.
                PlayerTurn(ref playerhp, ref playerattack, playerheal, ref enemyhp, enemyattack, ref manapoints,
                    playermagicattack, ref PlayerAttackCount, ref playerDefense, ref isDefending,
                    ref isDefenseMagic, ref HealthPotionsLeft, ref ManaPotionsLeft, ref isAttackMagic, level, ref AttackMagicCounter,
                    ref DefenseMagicCounter, levelStartingPlayerHP);
                // No player action lowers the player's own HP except a quit, so this exit happens
                // without the loss message.
                if (playerhp <= 0)
                {
                    break;
                }
                // The enemy loses HP only on the player's turn, so the win is checked here, before
                // the enemy gets a chance to heal.
                if (enemyhp <= 0)
                {
                    score.LevelCompleted = true;
                    score.Level = level;
                    WriteLine("You won");
                    // Only the final level shows the ending story, before the three-second pause.
                    if(level == 4)
                    {
                        Clear();
                        EndingDialog(level);
                    }
                   
                    Thread.Sleep(3000);
                    break;
                }
                ShowStats(ref playerhp, ref enemyhp, ref manapoints);
                // The two-second pause lets the player read the result of their move before the
                // enemy acts.
                Thread.Sleep(2000);
                // Defense, attack and the magic flags go in by ref because enemy hits use up
                // defending and defense magic.
                EnemyTurn(ref enemyhp, enemyattack, enemyheal, ref playerhp, ref playerattack, ref enemymagicattack, ref enemymanapoints, ref PlayerAttackCount, NeededPlayerAttackCount, ref playerDefense,
                    ref isDefending, ref isDefenseMagic, ref isAttackMagic, level, ref level4Heal, levelStartingEnemyHP, ref DefenseMagicCounter);
                // Only the enemy's turn can lower player HP, apart from a quit, so the loss
                // message is printed here.
                if (playerhp <= 0)
                {
                    WriteLine("You lost");
                    Thread.Sleep(3000);
                    break;
                }

                ShowStats(ref playerhp, ref enemyhp, ref manapoints);
                // Waits for a key before clearing, so the round's text stays on screen until the
                // player continues.
                ReadKey();
                Clear();
            }
            // Points is 1 after a win, a loss or a quit alike; LevelCompleted is what tells these
            // outcomes apart.
            score.Points = 1;
            return score;
            
        }

        /// <summary>
        /// For level 1, shows a notice and waits three seconds and then a key before clearing;
        /// other levels only clear the screen.
        /// </summary>
        private static void Intro(int level)
        {
                        if (level == 1)
            {
                WriteLine("Before playing this I highly recommend reading the rules first. Thank you for playing.");
                Thread.Sleep(3000);
                ReadKey();
                Clear();
            }
            else { Clear(); }
        }
        /// <summary>
        /// Waits for one key, then shows the level's story lines one per key press; ReadKey(true)
        /// keeps the pressed key off the screen. Levels outside 1 to 4 get only the prompt and a
        /// cleared screen.
        /// </summary>
        private static void BeginningDialog(int level)
        {
            WriteLine("press any key");
            ReadKey();
            Clear();

            if (level == 1)
            { 
            WriteLine("You are in the mall and you see cornflakes.");
            ReadKey(true);
            WriteLine("You go to the supermarket shelf and want to get the cornflakes.");
            ReadKey(true);
            WriteLine("But a little kid is there. He saw that you were on your way to get the cornflakes, but he wanted to overtake you.");
            ReadKey(true);
            WriteLine("YOU: Hey kiddo. That's my Cornflakes");
            ReadKey(true);
            WriteLine("LITTLE KID: HAHAHAHAHAHAHA. Shut up. They're mine now");
            ReadKey(true);
            WriteLine("YOU: A'ight. Bet.");
            ReadKey(true);
            }
            
            if (level == 2)
            {
            WriteLine("LITTLE KID: BUUUUUAAAAAAAAHHHH. I CAN'T BELIEVE YOU ACTUALLY BEAT ME UP.");
            ReadKey(true);
            WriteLine("YOU: The game is the game kiddo.");
            ReadKey(true);
            WriteLine("MOTHER: HOW COULD YOU, YOU MONSTER.");
            ReadKey(true);
            WriteLine("YOU: I'm sorry. He tried to set me up.");
            ReadKey(true);
            WriteLine("MOTHER: BUT HE'S LITERALLY THREE YEARS OLD.");
            ReadKey(true);
            WriteLine("YOU: What do you want to do now? Beat me up?");
            ReadKey(true);
            WriteLine("MOTHER: No");
            ReadKey(true);
            WriteLine("MOTHER: I want to end you.");
            ReadKey(true);
            WriteLine("PS: The pronouns for the mother are he/him");
            ReadKey(true);
            }

            if (level == 3)
            {
            WriteLine("SECURITY GUARD: Hey, what is happening here.");
            ReadKey(true);
            WriteLine("LITTLE KID: He literally beat me up.");
            ReadKey(true);
            WriteLine("SECURITY GUARD: damn");
            ReadKey(true);
            WriteLine("SECURITY GUARD: where is your mother?");
            ReadKey(true);
            WriteLine("LITTLE KID: She tries to fight that guy. She pulled out her pepper spray. The guy somehow doesn't feel any pain.");
            ReadKey(true);
            WriteLine("SECURITY GUARD: Why did he beat you up exactly?");
            ReadKey(true);
            WriteLine("LITTLE KID: I wanted to get cornflakes.");
            ReadKey(true);
            WriteLine("SECURITY GUARD: oh");
            ReadKey(true);
            WriteLine("SECURITY GUARD: HEY YOU.");
            ReadKey(true);
            WriteLine("YOU: I told you, you had no chance.");
            ReadKey(true);
            WriteLine("MOTHER: but..., but... how?");
            ReadKey(true);
            WriteLine("SECURITY GUARD: COME HERE AND FIGHT WITH SOMEONE YOUR SIZE.");
            ReadKey(true);
            WriteLine("YOU: remember...");
            ReadKey(true);
            WriteLine("YOU: you asked for it...");
            ReadKey(true);
            }

            if (level == 4)
            {
            WriteLine("SECURITY GUARD: I just can't believe it.");
            ReadKey(true);
            WriteLine("SECURITY GUARD: You're just too strong.");
            ReadKey(true);
            WriteLine("MOTHER: I have...");
            ReadKey(true);
            WriteLine("MOTHER: I have to call him.");
            ReadKey(true);
            WriteLine("LITTLE KID: Yeah, that's a good idea mom.");
            ReadKey(true);
            WriteLine("SECURITY GUARD: But who do you mean?");
            ReadKey(true);
            WriteLine("You hear big steps approaching you.");
            ReadKey(true);
            WriteLine("???: You don't have to call me.");
            ReadKey(true);
            WriteLine("MOTHER: Thank god.");
            ReadKey(true);
            WriteLine("LITTLE KID: DADA, YEEEEAAAAAH. BEAT HIM UP. BEAT HIM UP.");
            ReadKey(true);
            WriteLine("YOU: So you want it too?");
            ReadKey(true);
            WriteLine("FATHER: Shut up and fight boy.");
            ReadKey(true);
            WriteLine("YOU: With pleasure.");
            ReadKey(true);
            }
            Clear();

        }

        /// <summary>
        /// Prints the closing story only for level 4, one line per key press, clearing the screen
        /// between scenes; Play calls it only after a level 4 win.
        /// </summary>
        private static void EndingDialog(int level)
        {
            if (level == 4)
            {
                WriteLine("FATHER: THIS IS IMPOSSIBLE.");
                ReadKey(true);
                WriteLine("YOU: HAHAHAHAHA, YOU CAN'T FIGHT OLD MAN.");
                ReadKey(true);
                WriteLine("FATHER: BUT HE ONLY TOOK YOUR CORNFLAKES. WHY BEAT EVERYONE UP.");
                ReadKey(true);
                WriteLine("YOU: BECAUSE IT HAD TO BE DONE. I HAD TO GET MY REVENGE ON THOSE LITTLE BRATS.");
                ReadKey(true);
                WriteLine("MOTHER: uuuhhm. Actually that's crazy. What the hell is happening.");
                ReadKey(true);
                WriteLine("FATHER: HERE TAKE THAT.");
                ReadKey(true);
                WriteLine("YOU: NAH, YOU TAKE THAT");
                ReadKey(true);
                WriteLine("FATHER: AAAAAAAAAAHHHH");
                ReadKey(true);
                WriteLine("YOU: AAAAAAAHHHHHHHH");
                ReadKey(true);
                WriteLine("The power of those punches were just too crazy.");
                ReadKey(true);
                WriteLine("They both collapsed.");
                ReadKey(true);
                Clear();
                WriteLine("10 minutes later");
                ReadKey(true);
                WriteLine("The police have arrived and captured you");
                ReadKey(true);
                WriteLine("POLICE OFFICER: You understand what you did. Did you?");
                ReadKey(true);
                WriteLine("YOU:...");
                ReadKey(true);
                WriteLine("POLICE OFFICER: It's crazy that you could beat up that old man.");
                ReadKey(true);
                WriteLine("POLICE OFFICER: I mean he's pretty strong.");
                ReadKey(true);
                WriteLine("YOU: do I get the cornflakes?");
                ReadKey(true);
                WriteLine("POLICE OFFICER: nah");
                ReadKey(true);
                WriteLine("YOU: Fu-");
                ReadKey(true);
                Clear();
                ReadKey(true);
                WriteLine("thank you for playing!!!");
                ReadKey(true);
                return;




            }
        }

        /// <summary>
        /// Prompts until the player picks a move that uses the turn. 'a', 'd', 'q', a usable potion
        /// or a castable spell leave the loop with break. Unknown text, an empty potion, an active
        /// spell or a failed cast go round again. All state comes in by ref, so changes reach Play.
        /// </summary>
        private static void PlayerTurn(ref int playerhp, ref int playerattack, int playerheal, ref int enemyhp, int enemyattack,
            ref int manapoints, int magicattack, ref int PlayerAttackCount, ref int playerDefense, 
            ref bool isDefending, ref bool isDefenseMagic, ref int HealthPotionsLeft, ref int ManaPotionsLeft, ref bool isAttackMagic,
            int level, ref int AttackMagicCounter, ref int DefenseMagicCounter, int[] levelStartingPlayerHP)
        {
            while (true)
            {
                WriteLine("Write 'a' for attack, 'm' for magic, 'd' for defense or 'i' for item. 'q' for quitting the game.");
                string choice = ReadLine();
               
                // A new Random is created for each prompt. ChangeAttack is 1 to 10, so each value
                // tested below has a one-in-ten chance.
                var random = new Random();
                int ChangeAttack = random.Next(1, 11);

                if (choice == "a")
                {
                    // Under attack magic a hit never misses: a roll of 4 adds 1 damage and any
                    // other roll deals the boosted attack. Both branches advance
                    // AttackMagicCounter, so the bonus lasts for two attacks rather than two
                    // rounds.
                    if (isAttackMagic==true)
                    {
                        if (ChangeAttack == 4)
                        {
                            // Example: at level 1 with Flame burst, attack is 5 + 3 = 8, so this
                            // hit removes 9 enemy HP. This branch does not add to
                            // PlayerAttackCount.
                            enemyhp = enemyhp - (playerattack + 1);
                            WriteLine("Crazy. You dealt " + (playerattack + 2).ToString() + " damage");
                            AttackMagicCounter = AttackMagicCounter + 1;
                            // The reseter checks the counter after the increment, so the second
                            // boosted attack still uses the bonus and then removes it.
                            AttackMagicReseter(ref playerattack, level, ref AttackMagicCounter, ref isAttackMagic);
                        }
                        else
                        { 
                            enemyhp = enemyhp - playerattack;
                            WriteLine("Enemy lost " + playerattack.ToString() + " hp");
                            // Only plain hits count toward the enemy's heal trigger; boosted
                            // extra-damage hits and misses do not.
                            PlayerAttackCount = PlayerAttackCount + 1;
                            AttackMagicCounter = AttackMagicCounter + 1;
                            AttackMagicReseter(ref playerattack, level, ref AttackMagicCounter, ref isAttackMagic);
                        }
                    } 
                    else if (!isAttackMagic==true)
                    { if (ChangeAttack == 4)
                          { 
                            enemyhp = enemyhp -(playerattack + 1);
                            WriteLine("You hit him very good. You dealt " + (playerattack +1).ToString()+ " damage");
                          }
                        else if (ChangeAttack == 7 || ChangeAttack == 2)
                        {
                            // Picks one of four miss messages; Next(0, 4) yields 0 to 3.
                            int missMessage = random.Next(0, 4);
                            if(missMessage ==0)
                            { WriteLine("Bruh, you missed.");
                            }
                            if (missMessage == 1)
                            {
                              WriteLine("I mean, there is no way you actually missed right now.");
                            }
                            if (missMessage == 2)
                            {
                              WriteLine("Hahahahaha, no way. You actually missed.");
                            }
                            if (missMessage == 3)
                            {
                              WriteLine("Guess what? You missed. HAHAHAHA.");
                            }
                          }
                        else
                            { 
                            enemyhp = enemyhp - playerattack; 
                            WriteLine("You dealt " + playerattack.ToString() + " damage");
                            PlayerAttackCount = PlayerAttackCount + 1;
                            }
                    }
                            // Every 'a' ends the turn, including a miss.
                            break;
                    
                }
                else if (choice == "i")
                {
                    // This is only a default; only a key of 1 or 2 with stock left reaches the
                    // switch.
                    Items itemChoice = Items.HealthPotion;
                    Clear();
                    WriteLine("1: Healthy Potion: You have " + HealthPotionsLeft.ToString() + "Potions left");
                    WriteLine("2: Magical Drink: You have " + ManaPotionsLeft.ToString() + "Potions left");

                    // The key is read without echo, and the following ReadLine waits for Enter, so
                    // the player presses the digit and then Enter. Only the top-row 1 and 2 keys
                    // match; any other key, including the number pad, returns to the main prompt.
                    var inputKey = ReadKey(true);
                    ReadLine();

                    if (inputKey.Key == ConsoleKey.D1)
                    {
                        // An empty stock returns to the main prompt without using the turn.
                        if (HealthPotionsLeft > 0)
                        {
                            HealthPotionsLeft = HealthPotionsLeft - 1;
                            itemChoice = Items.HealthPotion;
                        }
                        else
                        {
                            WriteLine("You don't have any Healthy Potions left.");
                            continue;
                        }
                    }
                    else if (inputKey.Key == ConsoleKey.D2)
                    {
                        if (ManaPotionsLeft > 0)
                        {
                            ManaPotionsLeft = ManaPotionsLeft - 1;
                            itemChoice = Items.ManaPotion;
                        }
                        else
                        {
                            WriteLine("You don't have any Magical Drinks left.");
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }
                    switch (itemChoice)
                    {
                        case Items.HealthPotion:
                            // HP is not capped at the starting value; e.g. level 3 adds 7 + 2 = 9.
                            playerhp = playerhp + playerheal+2;
                            WriteLine("You healed " + playerheal.ToString() + " HP");
                            break;
                        case Items.ManaPotion:
                            // Mana is not capped either.
                            manapoints = manapoints + 5;
                            WriteLine("You restored 5 Manapoints.");
                            break;
                    }
                    break;

                }
                else if (choice == "m")
                {
                    Magic spellChoice = Magic.AttackMagic_1;

                    // Only one spell may run at a time: each reseter undoes a fixed per-level
                    // amount, and each flag tracks a single bonus.
                    if (isAttackMagic == true || isDefenseMagic == true )
                    {
                        WriteLine("Magic is active. You can't use two at the same time.");
                        continue;
                    }
                    Clear();
                    // Only the current level's pair is listed, and only that level's two keys can
                    // cast below.
                    if (level == 1)
                    {
                        WriteLine("(1) Shield of the novice: 5 Mana Points (Your defense increases for 2 rounds.)");
                        WriteLine("(2) Flame burst: 5 Mana Points (Your attack increases for 2 rounds.)");
                    }

                    if (level == 2)
                    {
                        WriteLine("(3) Frost barrier: 8 Mana Points");
                        WriteLine("(4) Ice lance: 8 Mana Points");

                    }

                    if (level == 3)
                    {
                        WriteLine("(5) Ethereal refuge: 10 Mana Points");
                        WriteLine("(6) Lightning explosion: 10 Mana Points");

                    }

                    if (level == 4)
                    {
                        WriteLine("(7) Time shift veil: 15 Manapunkte");
                        WriteLine("(8) Meteor shower: 15 Manapunkte");

                    }

                    var inputKey = ReadKey(true);
                    // This is checked after the key is read; with no mana left the choice is
                    // dropped and the main prompt returns.
                    if (manapoints <= 0)
                    {
                        WriteLine("Du hast keine Manapunkte mehr");
                        continue;
                    }

                    // Rejects keys that are neither top-row 1-8 nor number pad 1-8; a rejected key
                    // prints the stats and returns to the main prompt. Keys that pass but are not
                    // the level's own top-row pair are caught by the mana comparison below.
                    if(inputKey.Key != ConsoleKey.D1 && inputKey.Key != ConsoleKey.D2 && inputKey.Key != ConsoleKey.D3 && inputKey.Key != ConsoleKey.D4 && inputKey.Key != ConsoleKey.D5 && inputKey.Key != ConsoleKey.D6 && inputKey.Key != ConsoleKey.D7 && inputKey.Key != ConsoleKey.D8
                        && inputKey.Key != ConsoleKey.NumPad1 && inputKey.Key != ConsoleKey.NumPad2 && inputKey.Key != ConsoleKey.NumPad3 && inputKey.Key != ConsoleKey.NumPad4 && inputKey.Key != ConsoleKey.NumPad5 && inputKey.Key != ConsoleKey.NumPad6 && inputKey.Key != ConsoleKey.NumPad7 && inputKey.Key != ConsoleKey.NumPad8)
                    { WriteLine("Wrong input");
                        ShowStats(ref playerhp, ref enemyhp, ref manapoints);
                        continue;
                    }

                    // Records mana before any deduction; if no branch keeps a deduction, mana
                    // stays equal and no spell is cast.
                    int manapointsBeforeSpell = manapoints;
                    if (level == 1)
                    {
                        if (inputKey.Key == ConsoleKey.D1)
                        {
                            // The cost is taken first, and EnoughManaPoints gives it back if mana
                            // went negative, so the deduction and the refund must use the same
                            // amount.
                            manapoints = manapoints - 5;
                            EnoughManaPoints(ref manapoints, level);
                            spellChoice = Magic.DefenseMagic_1;

                        }
                        if (inputKey.Key == ConsoleKey.D2)
                        {
                            manapoints = manapoints - 5;
                            EnoughManaPoints(ref manapoints, level);
                            spellChoice = Magic.AttackMagic_1;
                        }
                    }
                    else if (level == 2)
                    {
                        if (inputKey.Key == ConsoleKey.D3)
                        {
                            // Example: at level 2 with 5 mana, picking 3 gives 5 - 8 = -3. The
                            // refund brings mana back to 5, so the cast is dropped.
                            manapoints = manapoints - 8;
                            EnoughManaPoints(ref manapoints, level);
                            spellChoice = Magic.DefenseMagic_2;
                        }
                        if (inputKey.Key == ConsoleKey.D4)
                        {
                            manapoints = manapoints - 8;
                            EnoughManaPoints(ref manapoints, level);
                            spellChoice = Magic.AttackMagic_2;
                        }
                    }
                    else if (level == 3)
                    {
                        if (inputKey.Key == ConsoleKey.D5)
                        {
                            manapoints = manapoints - 10;
                            EnoughManaPoints(ref manapoints, level);
                            spellChoice = Magic.DefenseMagic_3;
                        }
                        if (inputKey.Key == ConsoleKey.D6)
                        {
                            manapoints = manapoints - 10;
                            EnoughManaPoints(ref manapoints, level);
                            spellChoice = Magic.AttackMagic_3;
                        }
                    }
                    else if (level == 4)
                    {
                        if (inputKey.Key == ConsoleKey.D7)
                        {
                            manapoints = manapoints - 15;
                            EnoughManaPoints(ref manapoints, level);
                            spellChoice = Magic.DefenseMagic_4;
                        }
                        if (inputKey.Key == ConsoleKey.D8)
                        {
                            manapoints = manapoints - 15;
                            EnoughManaPoints(ref manapoints, level);
                            spellChoice = Magic.AttackMagic_4;
                        }
                    }

                    // A digit of another level, a number pad key or a spell the mana does not cover casts nothing
                    if (manapoints == manapointsBeforeSpell)
                    {
                        continue;
                    }

                    // Each bonus matches what the reseters later subtract for the same level (3,
                    // 5, 8, 12), so the base stat returns exactly. Changing one amount means
                    // changing the matching reseter.
                    switch (spellChoice)
                    {
                        case Magic.DefenseMagic_1:
                            // The defense bonus is removed by the first enemy Attack action that
                            // meets it; enemy heals, specials, crits and misses leave it in place.
                            isDefenseMagic = true;
                            playerDefense = playerDefense + 3;
                            WriteLine("You now have 3 more Defense for the next two rounds.");
                            break;
                        case Magic.AttackMagic_1:
                            isAttackMagic = true;
                            playerattack = playerattack + 3;
                            WriteLine("You're Attack increased. You have " + playerattack.ToString() +" attack now.");
                            break;
                        case Magic.DefenseMagic_2:
                            isDefenseMagic = true;
                            playerDefense = playerDefense + 5;
                            WriteLine("You now have 5 more Defense for the next two rounds.");
                            break;
                        case Magic.AttackMagic_2:
                            isAttackMagic = true;
                            playerattack = playerattack + 5;
                            WriteLine("You're Attack increased. You have " + playerattack.ToString() +" attack now.");
                            break;
                        case Magic.DefenseMagic_3:
                            isDefenseMagic = true;
                            playerDefense = playerDefense + 8;
                            WriteLine("You now have 8 more Defense for the next two rounds.");
                            break;
                        case Magic.AttackMagic_3:
                            isAttackMagic = true;
                            playerattack = playerattack + 8;
                            WriteLine("You're Attack increased. You have " + playerattack.ToString() +" attack now.");
                            break;
                        case Magic.DefenseMagic_4:
                            isDefenseMagic = true;
                            playerDefense = playerDefense + 12;
                            WriteLine("You now have 12 more Defense for the next two rounds.");
                            break;
                        case Magic.AttackMagic_4:
                            isAttackMagic = true;
                            playerattack = playerattack + 12;
                            WriteLine("You're Attack increased. You have " + playerattack.ToString() +" attack now.");
                            break;
                    }
                    break;
                    
                }
                else if (choice == "d")
                {
                    // randomNumber is 0 to 30: 15 heals 8 and 9 heals 5, each with a one-in-31
                    // chance. seldomHeal is 1 to 100: 63 sets HP to the level's starting value
                    // (one in 100) and can follow a smaller heal in the same turn.
                    var randomNumber = random.Next(0, 31);
                    var seldomHeal = random.Next(1, 101);
                    if (randomNumber == 15)
                    {
                        playerhp = playerhp + 8;
                        WriteLine("You defended. You could recover 8 HP.");

                    }
                    if (randomNumber == 9  )
                    {
                        playerhp = playerhp + 5;
                        WriteLine("Somehow you managed to heal 5 HP. It was probably the defense that made it possible.");
                    }

                    if (seldomHeal == 63)
                    {
                        // This sets HP rather than adding to it, so HP raised above the start by
                        // potions drops back to the starting value.
                        playerhp = levelStartingPlayerHP[level - 1];
                        WriteLine("OH MY GOD. I DON'T KNOW WHAT JUST HAPPENED. YOU ACTUALLY JUST HEALED FULLY. that's crazy.");
                    }

                    // Defending lasts until an enemy action clears it; Attack, Special, CritAttack
                    // and Miss clear it, Heal does not.
                    isDefending = true;
                    break;

                }

                else if (choice == "q")
                {
                    // quitting ends this battle as lost
                    playerhp = 0;
                    break;
                }
                else
                {
                    // Unknown input only reprints the options and loops.
                    WriteLine("'a' for attack, 'i' for item, 'd' for defense or 'm' for magic");
                }
            }
            
        }
        /// <summary>
        /// Picks one enemy action, then applies it. The checks run in order: the level 4 emergency
        /// heal, then a heal when the attack count hits its target or on a 20% roll, then the
        /// low-HP branch with a chance of a special, then the normal branch with crits and misses.
        /// </summary>
        private static void EnemyTurn(ref int enemyhp, int enemyattack, int enemyheal, ref int playerhp, ref int playerattack,
            ref int enemymagicattack, ref int enemymanapoints, ref int PlayerAttackCount, int NeededPlayerAttackCount,
            ref int playerDefense, ref bool isDefending, ref bool isDefenseMagic , ref bool isAttackMagic, int level, ref int level4Heal,
            int[] levelStartingEnemyHP, ref int DefenseMagicCounter)
        {
            var random = new Random();
            EnemyState enemyChoice;

            // Level 4 forces a heal on every enemy turn while the enemy is at 20 HP or less and
            // the big heal is unused. The Heal case grants the big heal only at 10 HP or less, so
            // 15 HP heals 6 to 21, while 8 HP heals 35 to 43.
            if (level == 4 && enemyhp <= 20 && level4Heal == 0)
            {
                enemyChoice = EnemyState.Heal;
            }

            else if (PlayerAttackCount == NeededPlayerAttackCount || random.NextDouble() < 0.2)
            {
                // The comparison is exact equality, so this heal triggers only while
                // PlayerAttackCount sits at the rolled 5 or 6. Otherwise, NextDouble below 0.2
                // gives a one-in-five heal.
                enemyChoice = EnemyState.Heal;
            }
            else if (enemyhp < levelStartingEnemyHP[level - 1]/2)
            {
                // Below half HP, a roll of 2 or 7 from 1 to 10 picks Special (two in ten), and
                // anything else picks Attack, with no crit or miss. The half uses integer
                // division: 30 / 2 = 15 at level 1 and 145 / 2 = 72 at level 4.
                var specialAttack = random.Next(1, 11);
                if (specialAttack == 7 || specialAttack == 2)
                {
                    enemyChoice = EnemyState.Special;
                }
                else
                {
                    enemyChoice = EnemyState.Attack;
                }
            }
            else
            {
                // In the normal branch, 3 or 6 is a crit unless the player is defending, and 4 is
                // a miss unless attack magic is active; both fall back to a plain Attack.
                var ChangeAttack = random.Next(1, 11);
                if (ChangeAttack == 3 || ChangeAttack == 6)
                {
                    if (isDefending == true)
                    {
                        enemyChoice = EnemyState.Attack;
                    }
                    else { enemyChoice = EnemyState.CritAttack; }
                    
                }
                else if (ChangeAttack == 4)
                {
                    if (isAttackMagic == true)
                    {
                        enemyChoice = EnemyState.Attack;
                    }
                    else { enemyChoice = EnemyState.Miss; }

                }
                else
                {
                    enemyChoice = EnemyState.Attack;
                }
            }

            switch (enemyChoice)
            {
                case EnemyState.Attack:
                    
                    // Defending or defense magic subtracts playerDefense from the enemy attack,
                    // and defense magic goes through EnemyAttackWhenPlayerDefense, which also ends
                    // the spell. Example at level 1: attack 3 against defense 3 + 3 = 6 gives -3,
                    // which becomes 0.
                    if ((isDefending == true) || (isDefenseMagic == true))
                    {
                        int playerdamage = enemyattack - playerDefense;
                        if (isDefenseMagic == true)
                        {
                            EnemyAttackWhenPlayerDefense(playerdamage, ref playerDefense, ref playerhp, ref isDefenseMagic, level, ref DefenseMagicCounter);
                        }
                        else
                        {
                           // Plain defending: at level 2, enemy attack 9 against defense 5 costs 4
                           // HP. A negative result is clamped to 0 before it is subtracted.
                           playerdamage = enemyattack - playerDefense;
                           if (playerdamage == 0)
                           { WriteLine("He literally made no damage.");
                           }

                           else
                             { if(playerdamage <0)
                                {playerdamage =  0; }
                                playerhp = playerhp - playerdamage;
                                 WriteLine("Player blocked the enemy's attack but still made " + playerdamage.ToString() + " damage");
                           }
                        }
                        
                    }
                    else
                    {
                        // Without a guard the full enemy attack lands, e.g. 3 HP at level 1.
                        if (isDefending != true)
                        {

                            playerhp = playerhp - enemyattack;
                                WriteLine("Player lost " + enemyattack.ToString() + " HP");
                        }
                    }
                    
                    // An enemy Attack uses up the player's defending for this round.
                    isDefending = false;
                    break;

                case EnemyState.Heal:
                    // Level 4 grants one big heal: the first heal with enemy HP at 10 or below
                    // adds 35 to the enemy and 10 to the player, and raises level4Heal so it
                    // cannot repeat. Any other heal adds enemyheal, which is 6 at level 4.
                    if (level == 4 )
                    {
                        if (level4Heal >= 1 || enemyhp >=11)
                        {
                            enemyhp = enemyhp + enemyheal;
                            WriteLine("Enemy healed " + enemyheal.ToString() + " life");
                        }
                        else
                        {
                            level4Heal = level4Heal + 1;
                            enemyhp = enemyhp + 35;
                            playerhp = playerhp + 10;
                            WriteLine("Enemy healed 35 HP.");
                            WriteLine("You also healed 10 HP because it would be too hard for you I guess.");
                        }  
                    }
                    else 
                    {
                      // Other levels add their enemyheal, with no cap at the starting HP.
                      enemyhp = enemyhp + enemyheal;
                      WriteLine("Enemy healed " + enemyheal.ToString() + " HP");
                    }
                    
                    break;

                case EnemyState.Special:
                    // Each special costs one enemy MP and deals three times the enemy attack,
                    // ignoring player defense. With enemy MP at 0, the player takes no damage this
                    // turn.
                    if (enemymanapoints > 0)
                    {
                        playerhp = playerhp - enemymagicattack;
                        WriteLine("Enemy used Special attack and dealed " + enemymagicattack.ToString() + " damage");
                        enemymanapoints = enemymanapoints - 1; 
                    }
                    else
                    {
                        enemyChoice = EnemyState.Attack;
                    }
                    isDefending = false;
                    break;
                case EnemyState.CritAttack:
                    // Deals enemyattack - 2 and ignores defense; this state is picked only when
                    // the player is not defending, and it comes to 1 at level 1.
                    playerhp = playerhp - (enemyattack - 2);
                    WriteLine("You could dodge a little bit. The enemy only dealt " + (enemyattack - 2).ToString() + " damage");
                    isDefending = false;
                    break;
                // A miss is chosen only when attack magic is not active; it costs the player
                // nothing and clears defending.
                case EnemyState.Miss:
                    WriteLine("You dodged exquisitely. You took no damage.");
                    isDefending = false;
                    break;
            }
        }

        /// <summary>
        /// Prints the three values only; the ref parameters are never assigned.
        /// </summary>
        private static void ShowStats(ref int playerhp, ref int enemyhp, ref int manapoints)
        {
            WriteLine("HP Player: " + playerhp.ToString());
            WriteLine("Mana Points: " + manapoints.ToString());
            WriteLine("HP Enemy: " + enemyhp.ToString());
        }

        /// <summary>
        /// Applies a defended hit while defense magic is active, then ends the spell. A negative
        /// damage value becomes 0 before it is subtracted, so a strong guard cannot heal the
        /// player. Either way, the level's defense bonus is removed and isDefenseMagic is cleared.
        /// </summary>
        public static void EnemyAttackWhenPlayerDefense(int enemydamage, ref int playerDefense, ref int playerhp, ref bool isDefenseMagic, int level, ref int DefenseMagicCounter)
        {
              
                if (enemydamage < 0) {enemydamage =  0; }
                playerhp = playerhp - enemydamage;
            if (enemydamage == 0)
            {
                WriteLine("You're defense is too crazy. The enemy made NO damage.");
                WriteLine("You're defenseMagic not active now.");
                DefenseMagicReseter(ref playerDefense, level, ref DefenseMagicCounter);
            }
            else
            { 
                WriteLine("Player blocked the enemy's attack but still made " + enemydamage.ToString() + " damage");
                WriteLine("You're defenseMagic not active now.");
                DefenseMagicReseter(ref playerDefense, level, ref DefenseMagicCounter);
            }
                    
                
            isDefenseMagic = false;
        }

        /// <summary>
        /// Ends attack magic once exactly two boosted attacks are counted: it removes the level's
        /// bonus (3, 5, 8 or 12, matching the cast), zeroes the counter and clears the flag. Below
        /// 2 it does nothing. Example at level 3: attack 11 + 8 = 19 stays 19 after one attack and
        /// drops to 11 after the second.
        /// </summary>
        public static void AttackMagicReseter(ref int playerattack, int level, ref int AttackMagicCounter, 
            ref bool isAttackMagic)
        {
            if (level == 1)
            {
                if (AttackMagicCounter == 2)
                {
                    WriteLine("Your magic is not active.");
                    playerattack = playerattack - 3;
                    AttackMagicCounter = 0;
                    isAttackMagic = false;
                }

            }

            else if (level == 2)
            {
                if (AttackMagicCounter == 2)
                {
                    WriteLine("Your magic is not active.");
                    playerattack = playerattack - 5;
                    AttackMagicCounter = 0;
                    isAttackMagic = false;
                }

            }
            else if (level == 3)
            {
                if (AttackMagicCounter == 2)
                {
                    WriteLine("Your magic is not active.");
                    playerattack = playerattack - 8;
                    AttackMagicCounter = 0;
                    isAttackMagic = false;
                }

            }
            else if (level == 4)
            {
                if (AttackMagicCounter == 2)
                {
                    WriteLine("Your magic is not active.");
                    playerattack = playerattack - 12;
                    AttackMagicCounter = 0;
                    isAttackMagic = false;
                }

            }
        }

        /// <summary>
        /// Subtracts the level's defense bonus without any check, so callers must call it only
        /// while that bonus is in place; otherwise defense drops below its base. Levels outside 1
        /// to 4 leave defense unchanged.
        /// </summary>
        public static void DefenseMagicReseter(ref int playerdefense, int level, ref int DefenseMagicCounter)
        {
            if (level == 1)
            {
                playerdefense = playerdefense - 3;

            }

            else if (level == 2)
            {
                playerdefense = playerdefense - 5;
            }
            else if (level == 3)
            {
                playerdefense = playerdefense - 8;
            }
            else if (level == 4)
            {
                playerdefense = playerdefense - 12;
            }
        }

        /// <summary>
        /// Undoes a spell cost that drove mana below zero by adding back the level's price (5, 8,
        /// 10 or 15), which must match the amount just deducted. Mana of exactly zero after paying
        /// is kept. Example at level 4 with 12 mana: 12 - 15 = -3, refunded back to 12.
        /// </summary>
        public static void EnoughManaPoints (ref int manapoints, int level)
        {
            if (manapoints < 0)
            {
                if (level == 1)
                {
                    manapoints = manapoints + 5;
                    WriteLine("You don't have enough Manapoints");
                }
                else if (level == 2)
                {
                    manapoints = manapoints + 8;
                    WriteLine("You don't have enough Manapoints");
                }
                else if (level == 3)
                {
                    manapoints = manapoints + 10;
                    WriteLine("You don't have enough Manapoints");
                }
                else if (level == 4)
                {
                    manapoints = manapoints + 15;
                    WriteLine("You don't have enough Manapoints");
                }
            }
        }

    }
}
