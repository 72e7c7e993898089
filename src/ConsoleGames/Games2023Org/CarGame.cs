/*
 * Runs one round of a text driving game. Play builds a 50 by 50 character grid holding a road
 * band, then loops frame by frame: it rewrites the top rows of the grid by shifting the road edges
 * left and then right by random counts, repaints the whole grid, checks the car against the road,
 * reads a key, and draws the car on the bottom row. The grid and both edge values are passed
 * between the helpers through ref parameters, so each helper works from the edges the previous one
 * left behind. The loop ends on a collision or on Escape. The end screen then shows the score, and
 * Play builds the Score result.
 */
using System;

namespace ConsoleGames.Games2023Org
{
    // This is a driving game.
    // Stay on the road!
    // Use A, D or left and right arrows to control your car.

    public class CarGame : Game
    
    {
        /// <summary>
        /// Road width per level, indexed by level - 1, so level 1 picks 15 and level 4 picks 5; a
        /// smaller value gives a narrower road.
        /// </summary>
        private  int[] levelBundary = new int[4] { 15, 12, 10, 5 };
        public override string Name { get => "CarGame"; }
        public override string Description { get => "Steuere dein Auto, ohne mit dem Strassenrand zu kollidieren"; }
        public override string Rules { get => "Verwende die Pfeiltasten um das Auto zu steuern. Sobald das Auto den Strassenrand berührt, ist Game Over"; }
        public override string Credits { get => "Alex Muster alex.muster@mail.example"; }
        public override int Year { get => 2023; }
        public override int LevelMax { get => 4; }
        public override bool TheHigherTheBetter { get => true; }
        public override Score HighScore { get; set; }
     
        //----------------------------------------------------------------------------------------------------------------
        //das spiel fängt an
        //Erstellung der Klasse (Structure/typ) Score was in der Klasse Game gebraucht wird, um die erzielte Punktezahl zurückzugeben
        public override Score Play(int level = 1)
        {
            Score levelResult = new Score();
            levelResult.LevelCompleted = false;

            // Initialisierungen

            int width = 50;
            int height = 50;
            // The car starts in the middle column, 25, on the bottom row, where Render draws it.
            int carPosition = width / 2;
            int carVelocity = 0;
            bool gameRunning = true;
            int score = 0;
            int roadWidth = levelBundary[level - 1];
            // Centres the road: for level 2, (50 - 12) / 2 = 19 gives leftEdge 19, and 19 + 12 + 1
            // = 32 gives rightEdge, so columns 19 to 32 are open road, the edge columns included.
            int leftEdge = (width-roadWidth)/2;
            int rightEdge = leftEdge + roadWidth + 1;
            // The grid is indexed [row, column], matching the order in which road, the curve
            // helpers and DisplayScene write and read it.
            char[,] scene = new char[height, width];
            bool levelcomplet = false;

            // Spielschleife
            StartScreenView();

            // Fills every row with the straight starting road; rows that the curve helpers never
            // reach keep this layout for the whole run.
            scene = road( height, width, leftEdge, rightEdge, scene);

            while (gameRunning)
            {
                
                // Each frame moves the edges left by one random count and then right by another,
                // so the edges carried into the next frame shift by the difference; for example, 5
                // left then 4 right from 19/32 gives 14/27 and then 18/31.
                linkskurve(width, ref leftEdge, ref rightEdge, ref scene);
                rechtskurve(width, ref leftEdge, ref rightEdge, ref scene);
                DisplayScene(scene, height, width);
                // The collision test runs before the key is read, so it checks the car's
                // position from the previous frame against the road on the car's own row.
                eveluateTheSituation(carPosition, scene, height, ref gameRunning);
                movement(width, ref carVelocity, ref carPosition, ref gameRunning);    
                removePlayerprevious(carPosition, height, carVelocity);
                // Runs after DisplayScene has cleared and repainted the grid, so the car symbols
                // overwrite the bottom row at the car's column.
                Render(width, height, ref carPosition, ref carVelocity, scene, gameRunning);
                

                if (gameRunning)
                {
                    //um mit dieser FPS die bewegung zu bestimmen
                    //30 frames pro Sekunde
                    System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(33));
                
                }
            
                // The point is added even on the frame that ended the run, so a crash on the first
                // frame still scores 1, and a crash on the fifth scores 5, which is enough to
                // complete the level.
                score = endScore(score);
     
       
            }
            // The loop only exits with gameRunning false, so the end screen is always shown.
            if (!gameRunning)
            {
                endscreen(score, levelcomplet);
            }

            // Completion depends only on the score; the false value passed in is overwritten.
            levelcomplet = levelcomplete(levelcomplet,  score);

            // Ergebnis erstellen
            levelResult.LevelCompleted = levelcomplet;
            levelResult.Level = level;
            levelResult.Points = score;
            // checkLevel throws only for a level that has no road width in levelBundary.
            checkLevel (level,levelBundary);

            return levelResult;
        }

     
        //---------------------------------------------------------------------------------
        static void StartScreenView()
        {
            Console.Clear();
            Console.WriteLine("This is a driving game.");
            Console.WriteLine();  
            Console.WriteLine("Stay on the road!");
            Console.WriteLine ();
            Console.WriteLine("Use A, D or left and right arrows to control your car.");
            Console.WriteLine();
            Console.WriteLine("Press any buttom");
            // Blocks until one key is pressed, so the first frame starts only when the player is
            // ready.
            Console.ReadKey ();
            Console.Clear ();

        }

        //---------------------------------------------------------------------------------
        //Aufgabe:was auf dem Bildschirm wird dargestellt
        static char[,] road(int height, int width, int leftEdge, int rightEdge, char[,] scene)
        {
            //m ine reihenfolge
            for (int y=0;y<height;y++)
            {
                //nur in X reinflg
                for (int x=0;x<width;x++)
                {
                    
                   // Columns strictly outside leftEdge..rightEdge become roadside dots, and the
                   // edge columns stay blank, so eveluateTheSituation lets the car stand on
                   // them.
                   if (x < leftEdge||x>rightEdge){
                      
                        //was man sehen soll
                        scene[y, x] = '.';//man schreib da eine string weil man in der console das sehen will
                    }else{
                        //hintergrund
                        scene[y, x] = ' ';
                    }
                }
            }
            // Returns the same array it was given, filled in place.
            return scene;
        }
            
        //---------------------------------------------------------------------------------
        //Aufgabe:wie ich was ich in der Array stecke in der Konsole zeige
        static void DisplayScene(char[ , ]scene, int height, int width)
        {
            //console zimmer
            Console.Clear();
            //wir ziehen erst die reihe raus
            for (int y=0;y<height;y++)
            {
                //wir ziehen da eine x raus
                for (int x=0;x<width;x++)
                {

                    //zeile für zeile ziht x raus und schreibe ich es in der konsole immer in der gleichen zeile
                    Console.Write(scene[y,x]);

                }
                //eine absatz
                Console.WriteLine();
            }
        }

        //---------------------------------------------------------------------------------

         //Aufgabe:was auf dem Bildschirm aufgefürt wird
        static void Render(int width, int height, ref int carPosition, ref int carVelocity, char[,] scene, bool gameRunning){
       
                //um den cursor zu bewegen
                Console.SetCursorPosition(carPosition, height-1);
                //man beweget nach start position
                Console.Write ("^");
                // The mark after '^' shows the last move, '<' for left or '>' for right, and
                // nothing when the car is still; once the run is over, an 'X' is written there
                // instead.
                if (gameRunning)
                {
                    if (carVelocity<0)
                    {
                        Console.Write("<");
                    }else if (carVelocity>0)
                    {
                       Console.Write(">");
                       
                    }
                }else{
                    Console.Write("X");
                }       
                           
                
        }
            


     //---------------------------------------------------------------------------------
     //Aufgabe:wohin das car beweget sollte
     //Wir brauchen hier die 3 variable da wir change muss
        static void movement(int width, ref int carVelocity, ref int carPosition, ref bool gameRunning){
            //wir benutzen velocity weil es die richtung und geschwindigkeit vom auto bestimmt
            //wir überprüft ob der taste drücken ist
            //update carVelosity basend auf eigabe
            if (Console.KeyAvailable)
            {
                //wir lesen der taste mit dem key direkt 
                ConsoleKey key = Console.ReadKey().Key;
                //wir überprüft ob der taste ist die richtig taste wo wir drücken müssen.wohinein die taste?
                switch (key)
                {
                    
                    // Arrow keys and A/D both set the direction and shift the position by one
                    // column, for example from 25 to 24 for Left.
                    case ConsoleKey.LeftArrow:
                    carVelocity = -1;
                    //wir ziehen uns 1 dezerment vom position
                    //damit der car nach links beweget wird
                    carPosition = carPosition-1;
                    break;
                    case ConsoleKey.RightArrow:
                    carVelocity =1;
                    //beweget das car nach rechts
                    carPosition = carPosition+1;
                    break;
                    case ConsoleKey.A:
                    carVelocity = -1;
                    //wir ziehen uns 1 dezerment vom position
                    //damit der car nach links beweget wird
                    carPosition = carPosition-1;
                    break;
                    case ConsoleKey.D:
                    carVelocity =1;
                    //beweget das car nach rechts
                    carPosition = carPosition+1;
                    break;
                    // Escape only stops the loop.
                    case ConsoleKey.Escape:
                    gameRunning = false;
                    break;

                    // Any other key leaves the car still for this frame.
                    default:
                    carVelocity = 0;
                    break;
                }
            

            }else{//default
                //keine eingabe bringt bedeutet das auto nicht beweget wird
                carVelocity = 0;
                
            }
            //das ist ein rule das auto darf nicht aus der horizontal beweget werden
            carPosition = Math.Max(0,Math.Min(width-1, carPosition));
            

            }



//---------------------------------------------------------------------------------
//Aufgabe:um scharfe kurve zu machen in der Rechte Seite
static void rechtskurve(int width, ref int leftEdge, ref int rightEdge, ref char[,] scene){
    //random
    Random zufallsgenerator = new Random();
    //eine zufall zahl wird generiert
    //um die rechte kurve grossere macht
    int rows = zufallsgenerator.Next(3,width - rightEdge);
    int y;
    // Next(3, width - rightEdge) gives a count from 3 to width - rightEdge - 1, so with rightEdge
    // 27 the road moves 3 to 22 columns right, and the right edge never passes column 49.
    for (y = 0; y < rows; y++){
     
        // Both edges move before the row is written, so row 0 already sits one column to the right
        // and each lower row one column further.
        leftEdge = leftEdge + 1;
        rightEdge = rightEdge + 1;
        //in der X reilhenfolge
        for(int a = 0; a< width; a++){

            if (a < leftEdge||a > rightEdge){
                      
                //was man sehen soll
                scene[y, a] = '.';//man schreib da eine string weil man in der console das sehen will
            }else{
                //hintergrund
                scene[y, a] = ' ';
                    }
                }


        }
    }

//---------------------------------------------------------------------------------
//Aufgabe:um scharfe kurve in der linke Seiter zu machen
static void linkskurve(int width, ref int leftEdge, ref int rightEdge, ref char[,] scene){
    //random
    Random zufallsgenerator = new Random();
    // Picks a count from 3 to leftEdge - 1; with leftEdge 19 that is 3 to 18, so the left edge
    // ends at column 1 or more.
    int rows = zufallsgenerator.Next(3,leftEdge);
    int y;
    for (y = 0; y < rows; y++){
     
       
       // Row y is written with the edges shifted y + 1 columns left, so the road slants
       // leftward down the top rows until rechtskurve overwrites them from row 0.
       leftEdge = leftEdge - 1;
        rightEdge = rightEdge - 1;
        //in der X reihenfolge
        for(int a = 0; a< width; a++){

            if (a < leftEdge||a > rightEdge){
                      
                //what man sehen muss
                scene[y, a] = '.';//man schreib da eine string weil man in der console das sehen will
            }else{
                //hintergrund
                scene[y, a] = ' ';
                    }
                }


        }
    }
//---------------------------------------------------------------------------------
//Aufgabe:ist man noch auf der Strasse?
//wir pruffen ob das auto sich ausserhalb den Strassenrand überschritten hat.
static void eveluateTheSituation(int carPosition, char[,] scene, int height, ref bool gameRunning){
    
    // The car stands on the bottom row, which only road() writes: the run ends when its cell
    // there is roadside.
    if (scene[height - 1, carPosition] == '.'){
            gameRunning = false;
            
            
        }
      
    }

//---------------------------------------------------------------------------------
//Aufgabe:wie die schreibt man hier
static void endscreen(int scorepoint,bool levelcomplet){
     Console.Clear();
     Console.WriteLine("Game Over, your score is "+ scorepoint);
     // Completion is recomputed from the score, so the levelcomplet argument makes no difference
     // to the message.
     if (levelcomplete(levelcomplet,scorepoint)){
              
            Console.WriteLine("You have completed the level");
        }else{
              
            Console.WriteLine("You haven't completed the level");
        }
    Console.WriteLine("Click any buttom to exit game");
    // Keeps the message on screen until the player presses a key.
    Console.ReadKey();
}

//---------------------------------------------------------------------------------
//Aufgabe:wie wird die punkten erreichnet
static int endScore(int score){     
    // Called once per loop pass, so the score equals the number of frames played.
    score++;
    return score;
}
//---------------------------------------------------------------------------------
//Aufgabe:bei wie viel hat man richtig gewonnen?
static bool levelcomplete(bool levelcomplet, int score){
   //erste punkte mal muss man mindestens einout 5
    if(score >= 5 ){
        // A score of 5 or more completes the level; for example, 4 gives false and 5 gives true.
        levelcomplet = true;
    }else{
        levelcomplet = false;
    }
    return levelcomplet;
}

//---------------------------------------------------------------------------------
// Aufgabe:alle vorherige positionen die die auto geht = weg
static void removePlayerprevious( int carPosition,int height, int carVelocity)
{

    //wenn die auto geht nach Links
    if (carVelocity<0)
    {
        //um den cursor zu bewegen
        Console.SetCursorPosition(carPosition+1, height-1);
        //man beweget nach start position
        Console.Write (" ");    
    //wenn die auto geht nach Rechts
    }else if (carVelocity>0){
        //um den cursor zu bewegen
        Console.SetCursorPosition(carPosition-1, height-1 );
        //man beweget nach start position
        Console.Write (" ");
    }
    // um den current zustand der auto zu bestimte
    Console.SetCursorPosition(carPosition, height-1);
    
}

//---------------------------------------------------------------------------------

//Aufgabe: um der Fehlermeldung von Arrayindexoutofboudsexception zu verhindern
    static void checkLevel(int level,int[] levelBundary){

        // Throws a plain Exception for a level outside 1 to levelBundary.Length and returns
        // quietly for the others.
        if (level < 1 || level> levelBundary.Length )
        {
            throw new Exception();
        }
    }
            
    
}

}
