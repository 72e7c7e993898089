/*
 * Runs the letter-scramble level. A random word is read from the level's text file and shuffled,
 * and the player swaps two letters per move until the scrambled word equals the original. Play
 * drives the loop, Level maps the level number to a file path, Shuffle produces the starting order
 * and Switch reads and applies one swap. The move count becomes the score's points.
 */
using System;
using System.IO;
using System.Linq;

namespace ConsoleGames.Games
{
	class Buchstabensalat : Game
	{
        // Properties

        public override string Name => "Buchstabensalat";
		public override string Description => "Tausche die Buchstaben miteinander aus, um das Lösungswort zu erhalten.\n" +
			"Das Lösungswort muss selber heraus gefunden werden, gegeben ist nur der Buchstabensalat.";
		public override string Rules => "Du erhältst ein Wort,von dem die Buchstabenreihenfolge verändert wurde.\n" +
			"Vertausche so lange zwei Buchstaben miteinander, bis das gesuchte Lösungswort erreicht wurde.\n" +
			"Um zwei Buchstaben zu vertauschen gibt man erst die Position des ersten zu vertauschenden Buchstaben als zahl ein, " +
			"dann jede des Zweiten. ";
		
        public override string Credits => "unkonwn";
		public override int Year => 2019;
		/// <summary>
		/// Points hold the move count here, so a low value marks the better result.
		/// </summary>
		public override bool TheHigherTheBetter => false;
		public override int LevelMax => 7;
		public override Score HighScore { get; set; }
        // Methods
        public override Score Play(int level = 1)
		{
			//------------------------
			Score score = new Score();
			score.LevelCompleted = false;
            //------------------------
            StreamReader wordDocument;
			string document = Level(level);
			wordDocument = System.IO.File.OpenText(document);
			string content = wordDocument.ReadToEnd();
			wordDocument.Close();
			// The file holds one candidate word per line. Each line is trimmed, which strips a
			// trailing '\r' from Windows line endings, and blank lines are no candidates.
			string[] current_level = content.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			Random random = new Random();
			int randomlyChoosen = random.Next(0, current_level.Length);
			string wordToGuess = current_level[randomlyChoosen].Trim().ToUpper();
			// The shuffle never returns the word unchanged, so at least one move is needed.
			string scrambledWord = Shuffle(wordToGuess);
            // Reset before start
            int counter = 0;
            Console.WriteLine("Bringe das Wort " + "\"" + scrambledWord + "\"" + " in die richtige Riehienfolge.\nDazu gebe die Position des ersten und zweiten zu vertauschenden Buchstaben nacheinander ein.\nBeispiel:\n1\n2\nSo würdest du die ersten zwei Buchstaben vertauschen.\n\n");
            string guess = scrambledWord;
            // Each iteration is one swap, and it is counted even when a letter is swapped with
            // itself.
            while (wordToGuess != guess)
            {
                guess = Switch(guess);
				Console.WriteLine(guess);
				counter++;
            }
            Console.WriteLine("Geschafft!");
			score.LevelCompleted = true;
			Console.WriteLine("Du hast dafür " + counter.ToString() + " Züge benötigt.");
			Console.ReadKey();
            //------------------------
			score.Level = level;
			score.Points = counter;
            //------------------------
			return score;

		}
		// Private functions
		private static string Switch(string word)
		{
			string wort1;//benutzer-input der Positionen des zu                           Buchstabenwechsels
			string wort2; 
            
			int zahl1;
			int zahl2;

			char buchstabe1;
			char buchstabe2;
			
			char[] worte = new char[word.Length];
			

				// Positions are 1-based and are asked again until they parse and lie between 1 and
				// the word length, so the indexing below stays in range. For "ABC", the inputs 3
				// and 1 give "CBA".
				Console.Write("Erste Zahl: ");          //prüft ob input in den Grübchen sind
				wort1 = Console.ReadLine();
				while (!Int32.TryParse(wort1, out zahl1) || zahl1 < 1 || zahl1 > word.Length)
				{
					Console.Write("Try Again: ");
					wort1 = Console.ReadLine();
				}
				Console.Write("zweite Zahl: ");
				wort2 = Console.ReadLine();
				while (!Int32.TryParse(wort2, out zahl2) || zahl2 < 1 || zahl2 > word.Length)
				{
					Console.Write("Try Again: ");
					wort2 = Console.ReadLine();
				}



				zahl1 = Int32.Parse(wort1);
				zahl2 = Int32.Parse(wort2);

				// The swap works on a copied char array, so word itself stays unchanged.
				worte = word.ToCharArray(0, word.Length);


				buchstabe1 = worte[zahl1 - 1];
				buchstabe2 = worte[zahl2 - 1];


				worte[zahl1 - 1] = buchstabe2;
				worte[zahl2 - 1] = buchstabe1;

				return new string(worte);
		}
		/// <summary>
		/// Sorts the letters by a random true/false key. OrderBy is stable, so letters keyed false
		/// keep their order and come before those keyed true. For "HALLO" with keys true, false,
		/// false, true, false the result is "ALOHL". A result equal to the word is shuffled again.
		/// </summary>
		private static string Shuffle(string str)
		{
			var r = new Random();

			var shuffledword = new string((from c in str.ToCharArray()
										   orderby r.Next(2) % 2 == 0
										   select c).ToArray());
			
			
				return shuffledword == str ? Shuffle(str) : shuffledword;
				
			
	
		}
		/// <summary>
		/// Returns the relative path of the level file for levels 1 to 7. Any other level prints a
		/// message and returns the path unset.
		/// </summary>
		private static string Level(int level)
		{
			string PathAsText = "";
			if (level == 1)
			{
				PathAsText = @"..\..\..\Games\Buchstabensalat\Level1.txt";
			}
			else if (level == 2)
			{
				PathAsText = @"..\..\..\Games\Buchstabensalat\Level2.txt";
			}
			else if (level == 3)
			{
				PathAsText = @"..\..\..\Games\Buchstabensalat\Level3.txt";
			}
			else if (level == 4)
			{
				PathAsText = @"..\..\..\Games\Buchstabensalat\Level4.txt";
			}
			else if (level == 5)
			{
				PathAsText = @"..\..\..\Games\Buchstabensalat\Level5.txt";
			}
			else if (level == 6)
			{
				PathAsText = @"..\..\..\Games\Buchstabensalat\Level6.txt";
			}
			else if (level == 7)
			{
				PathAsText = @"..\..\..\Games\Buchstabensalat\Level7.txt";
			}
			else
            {
				Console.WriteLine("WTF??");
            }
			return PathAsText.Replace('\\', Path.DirectorySeparatorChar);
		}
		
		private static int NumberOfChar(string here, char ThisChar)
		{
			int zahl = 0;
			for(int i = 1; i < here.Length; i ++)
            {
                if (here[i] == ThisChar)
                {
					zahl++;
                }
            }
			return zahl;
		}
		 
	}
}
