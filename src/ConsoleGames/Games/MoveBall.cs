/*
 * Moves a console ball one grid cell at a time along a direction vector, spreading the vector's x
 * and y parts over successive calls so that the path approximates a straight line. All state is
 * static and shared. vector holds the direction, ballLastpoint and ballCurrentpoint hold the
 * ball's cell before and after the latest step, and counter0, counter1, firedx, firedy and
 * buffervector track progress through the current vector. The ChangeVecIfBallHit methods flip the
 * vector's signs on a bounce. CalcBuffervector then picks its branch from those signs through
 * VectorQuadrant and moves the ball by at most one cell per call in x, y or both.
 */
using System;
namespace ConsoleGames.Games
{
    public class MoveBall
    {
        /// <summary>
        /// The start cell is derived from Breakout's board origin, board width and bar length, with
        /// a fixed row of 30.
        /// </summary>
        private static int[] ballstartpoint = new int[] { Breakout.upperleftcornerx + Breakout.boardwidth/2 - Breakout.LengthOfBar/2, 30 };
        public static int[] ballLastpoint = new int[2];
        /// <summary>
        /// ballCurrentpoint is assigned the same array as ballstartpoint, so every step written
        /// through ballCurrentpoint also changes the array behind ballstartpoint.
        /// </summary>
        public static int[] ballCurrentpoint = ballstartpoint;
        /// <summary>
        /// The x component comes first, then y. The signs choose the branch in CalcBuffervector,
        /// and the magnitudes limit how many cells each axis moves in one run.
        /// </summary>
        public static int[] vector = new int[2] { 4, 4 };
        /// <summary>
        /// Counts the cells already moved along each axis. An axis stops stepping once its entry
        /// equals the matching vector component, and nothing in this class clears it.
        /// </summary>
        public static int[] buffervector = new int[2];

        private static int[] Box = new int[2] { 81, 11 }; 
        /// <summary>
        /// Computed once at type initialisation from the starting vector, giving |4| + |4| = 8. The
        /// sign flips made by the ChangeVecIfBallHit methods leave it unchanged.
        /// </summary>
        private static int LenghtVector = Math.Abs(vector[0]) + Math.Abs(vector[1]);
         
        /// <summary>
        /// Tick counters for x and y. Each call either steps an axis and advances its counter or,
        /// when nothing fires, advances the counters of the lagging axes.
        /// </summary>
        public static int counter0 = 1;
        public static int counter1 = 1;

        /// <summary>
        /// Thresholds that the scaled progress values dd and ee must reach before the next x or y
        /// step. They start half a cell in and move by one cell per fired step.
        /// </summary>
        public static decimal firedx = 0.5M;
        public static decimal firedy = 0.5M;

        
       /// <summary>
       /// Bounce off a horizontal edge, where only the y direction reverses.
       /// </summary>
       public static void ChangeVecIfBallHitY()
            {
            vector[1] *= -1;
            
           
            }
       /// <summary>
       /// Bounce off a vertical edge, where only the x direction reverses.
       /// </summary>
       public static void ChangeVecIfBallHitX()
        {

            vector[0] *= -1;
            
        }
        /// <summary>
        /// Corner hit, where both components reverse and send the ball back along its path.
        /// </summary>
        public static void ChangeVecIfBallHitXY()
        {
            vector[1] *= -1;
            vector[0] *= -1;
            
        }
        /// <summary>
        /// Maps the sign pair of vector to a branch: 1 for x&gt;=0 and y&gt;=0, 2 for x&gt;=0 and
        /// y&lt;0, 3 for x&lt;0 and y&gt;=0, 4 for x&lt;0 and y&lt;0. A zero component counts as
        /// non-negative, and because the four tests cover every sign pair, the final return 0 is
        /// never reached.
        /// </summary>
        private static int VectorQuadrant() //evauluate vector direction for the next entry in CalBuffervector
        {
            
            if (vector[0] >= 0 && vector[1] >=  0) // buffer makes values up 
            {
                return 1;
            }
            if (vector[0] >= 0 && vector[1] < 0) // values down
            {
                return 2;
            }
            if (vector[0] < 0 && vector[1] >= 0) // values up
            {
                return 3;
            }
            if (vector[0] < 0 && vector[1] < 0) // values down
            {
                return 4;
            }
            return 0; // default
            
        }
        /// <summary>
        /// Moves the ball by at most one cell per call. It chooses a diagonal, x-only or y-only
        /// step by comparing each axis's progress with its threshold. In every branch dd = counter0
        /// / LenghtVector * vector[0], and ee is the same for y. With vector (4,4) and counter0 =
        /// 1, dd = 1 / 8 * 4 = 0.5, which meets firedx = 0.5 and fires an x step that raises firedx
        /// to 1.5.
        /// </summary>
        public static void CalcBuffervector()
           
        {
            
            // Set to 1 when a step fires in this call, which blocks the fallback counter
            // increments below.
            int stepFired = 0;
            switch (MoveBall.VectorQuadrant())
            {
                case 1:
                    // Once counter0 + counter1 exceeds LenghtVector + 2 (10 for the starting
                    // vector), the else branch restarts the run instead of stepping.
                    if (!(counter0 + counter1 > (LenghtVector + 2)))
                    {
                        decimal dd = counter0 / (decimal)LenghtVector * vector[0];
                        decimal ee = counter1 / (decimal)LenghtVector * vector[1];

                        // A diagonal step needs both thresholds strictly passed and both axes
                        // short of their vector component. The x-only and y-only branches below
                        // accept equality instead.
                        if (buffervector[0] != vector[0] && buffervector[1] != vector[1] && (dd > firedx && ee > firedy && counter0 >= 1))
                        {
                            // vector[0] / vector[0] is 1 for any nonzero component, so each fired
                            // step moves exactly one cell.
                            buffervector[0] = buffervector[0] + vector[0] / vector[0];
                            buffervector[1] = buffervector[1] + vector[1] / vector[1];
                            // The cell held before the move is copied into ballLastpoint before
                            // ballCurrentpoint changes.
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[0] = ballCurrentpoint[0] + vector[0] / vector[0];
                            ballCurrentpoint[1] = ballCurrentpoint[1] + vector[1] / vector[1];
                            firedx = firedx + vector[0] / vector[0];
                            firedy = firedy + vector[1] / vector[1];



                            counter0++;
                            counter1++;
                            stepFired = 1;

                        }
                        else if (buffervector[0] != vector[0] && (dd >= firedx))
                        {
                            buffervector[0] = buffervector[0] + vector[0] / vector[0];
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[0] = ballCurrentpoint[0] + vector[0] / vector[0];


                            firedx = firedx + vector[0] / vector[0];


                            counter0++;
                            stepFired = 1;

                        }
                        else if (buffervector[1] != vector[1] && ee >= firedy)
                        {

                            buffervector[1] = buffervector[1] + vector[1] / vector[1];
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[1] = ballCurrentpoint[1] + vector[1] / vector[1];


                            firedy = firedy + vector[1] / vector[1];



                            counter1++;
                            stepFired = 1;

                        }

                        // If no step fired, each axis whose progress is still below its threshold
                        // advances its counter so that a later call reaches it. Trace with (4,4):
                        // after an x step and then a y step, both counters are 2 and dd = ee =
                        // 1.0, which is below firedx = firedy = 1.5, so both counters rise to 3.
                        if (dd < firedx && stepFired == 0)
                        {


                            counter0++;



                        }
                        if (ee < firedy && stepFired == 0)
                        {


                            counter1++;



                        }

                    }
                    else
                    {
                        // The restart puts the counters back to 1 and the thresholds back to half
                        // a cell, since vector[n] / vector[n] is 1 for either sign.
                        counter0 = 1;
                        counter1 = 1;
                        firedx = 0.5M * (vector[0] / vector[0]);
                        firedy = 0.5M * (vector[1] / vector[1]);

                    }
                    break;
                // The y component is negative, so ee and firedy are mirrored onto the negative
                // side. The y comparisons then run with reversed operators while y steps subtract
                // one cell.
                case 2:
                    if (!(counter0 + counter1 > (Math.Abs(LenghtVector) + 2)))
                    {
                        decimal dd = counter0 / (decimal)LenghtVector * vector[0]; // widht par // 
                        decimal ee = counter1 / (decimal)LenghtVector * vector[1]; // hight par // 
                        if (ee > 0)
                        {
                            ee = decimal.Negate(ee);
                        }

                        // After a restart firedy is +0.5, because -4 / -4 is 1, so it is flipped
                        // to -0.5 here before any comparison.
                        if (firedy > 0)
                        {
                            firedy = decimal.Negate(firedy);
                        }

                        // Unlike case 1, this diagonal test accepts equality on both thresholds.
                        if (buffervector[0] != vector[0] && buffervector[1] != vector[1] && (dd >= firedx && ee <= firedy && counter0 >= 1))
                        {
                            buffervector[0] = buffervector[0] + 1;
                            buffervector[1] = buffervector[1] - 1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[0] = ballCurrentpoint[0] + 1;
                            ballCurrentpoint[1] = ballCurrentpoint[1] - 1;
                            firedx = firedx + 1M;
                            firedy = firedy - 1M;
                            counter0++;
                            counter1++;
                            stepFired = 1;
                           

                        }
                        else if (buffervector[0] != vector[0] && (dd >= firedx))
                        {
                            buffervector[0] = buffervector[0] + 1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[0] = ballCurrentpoint[0] + 1;


                            firedx = firedx + 1M;


                            counter0++;
                            stepFired = 1;
                            

                        }
                        else if (buffervector[1] != vector[1] && (ee < firedy))
                        {

                            buffervector[1] = buffervector[1] - 1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];

                            ballCurrentpoint[1] = ballCurrentpoint[1] - 1;


                            firedy = firedy - 1M;



                            counter1++;
                            stepFired = 1;
                            
                        }
                        if (dd < firedx && stepFired == 0)
                        {


                            counter0++;



                        }
                        // With negative values, ee > firedy means y progress has not yet reached
                        // its threshold.
                        if (ee > firedy && stepFired == 0)
                        {


                            counter1++;



                        }





                    }
                    else
                    {
                        counter0 = 1;
                        counter1 = 1;
                        firedx = 0.5M * (vector[0] / vector[0]);
                        firedy = 0.5M * (vector[1] / vector[1]);

                    }
                    break;
                // The x component is negative, so dd and firedx are mirrored onto the negative
                // side and x steps subtract one cell. y behaves as in case 1.
                case 3:
                    if (!(counter0 + counter1 > (Math.Abs(LenghtVector) + 2)))
                    {
                        decimal dd = counter0 / (decimal)LenghtVector * vector[0]; // widht par // 
                        decimal ee = counter1 / (decimal)LenghtVector * vector[1]; // hight par // 
                        if (dd > 0)
                        {
                            dd = decimal.Negate(dd);
                        }
                        // After a restart firedx is +0.5, so it is flipped to -0.5 here before any
                        // comparison.
                        if (firedx > 0)
                        {
                            firedx = decimal.Negate(firedx);
                        }

                        // A diagonal step here moves x down by one cell and y up by one cell.
                        if (buffervector[0] != vector[0] && buffervector[1] != vector[1] && ((dd <= firedx && ee >= firedy) && counter0 >=  1))
                        {
                            buffervector[0] = buffervector[0] - 1;
                            buffervector[1] = buffervector[1] + 1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[0] = ballCurrentpoint[0] - 1;
                            ballCurrentpoint[1] = ballCurrentpoint[1] + 1;
                            firedx = firedx - 1;
                            firedy = firedy + 1;



                            counter0++;
                            counter1++;
                            stepFired = 1;


                        }
                        else if (buffervector[0] != vector[0] && (dd < firedx))
                        {
                            buffervector[0] = buffervector[0] - 1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[0] = ballCurrentpoint[0] - 1;


                            firedx = firedx - 1M;


                            counter0++;
                            stepFired = 1;
                         

                        }
                        else if (buffervector[1] != vector[1] && (ee > firedy))
                        {
                            buffervector[1] = buffervector[1] + 1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];

                            ballCurrentpoint[1] = ballCurrentpoint[1] + 1;


                            firedy = firedy + 1M;



                            counter1++;
                            stepFired = 1;
                          

                        }
                        // With negative values, dd > firedx means x progress has not yet reached
                        // its threshold.
                        if (dd > firedx && stepFired == 0)
                        {


                            counter0++;



                        }
                        if (ee < firedy && stepFired == 0)
                        {


                            counter1++;



                        }




                    }
                    else
                    {
                        counter0 = 1;
                        counter1 = 1;
                        firedx = 0.5M * (vector[0] / vector[0]);
                        firedy = 0.5M * (vector[1] / vector[1]);

                    }

                    break;
                // Both components are negative. dd and ee are built from the absolute components
                // and mirrored with both thresholds onto the negative side, so the comparisons run
                // reversed and every fired step subtracts one cell on its axis.
                case 4:
                    if (!(counter0 + counter1 > (LenghtVector + 2)))
                    {
                        decimal dd = counter0 / (decimal)LenghtVector * Math.Abs(vector[0]); // widht par // 
                        decimal ee = counter1 / (decimal)LenghtVector * Math.Abs(vector[1]); // hight par // 

                        dd = decimal.Negate(dd);
                        firedx = decimal.Negate(Math.Abs(firedx));
                        ee = decimal.Negate(ee);
                        firedy = decimal.Negate(Math.Abs(firedy));
                        if (buffervector[0] != vector[0] && buffervector[1] != vector[1] && dd <= firedx && ee <= firedy && counter0 >= 1)
                        {
                            buffervector[0] = buffervector[0] - 1;
                            buffervector[1] = buffervector[1] - 1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[0] = ballCurrentpoint[0] - 1;
                            ballCurrentpoint[1] = ballCurrentpoint[1] - 1;
                            firedx = firedx - 1M;
                            firedy = firedy - 1M;




                            counter0++;
                            counter1++;
                            stepFired = 1;
                          

                        }
                        else if (buffervector[0] != vector[0] && dd < firedx)
                        {
                            buffervector[0] = buffervector[0] - 1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[0] = ballCurrentpoint[0] - 1;


                            firedx = firedx - 1M;


                            counter0++;
                            stepFired = 1;
                           

                        }
                        else if (buffervector[1] != vector[1] && ee < firedy)
                        {

                            buffervector[1] = buffervector[1] -1;
                            ballLastpoint[0] = ballCurrentpoint[0];
                            ballLastpoint[1] = ballCurrentpoint[1];
                            ballCurrentpoint[1] = ballCurrentpoint[1] - 1;


                            firedy = firedy - 1M;



                            counter1++;
                            stepFired = 1;
                          

                        }
                        if (dd > firedx && stepFired == 0)
                        {


                            counter0++;



                        }
                        if (ee > firedy && stepFired == 0)
                        {


                            counter1++;



                        }


                        


                    }
                    else
                    {
                        counter0 = 1;
                        counter1 = 1;
                        firedx = 0.5M;
                        firedy = 0.5M;
                        firedx = decimal.Negate(firedx);
                        firedy = decimal.Negate(firedy);

                    }
                    break;
                     
                    
                    
                    
            }

           
        }
    }

}
