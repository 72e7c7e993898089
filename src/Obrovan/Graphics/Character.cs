/*
 * An 8×8 player sprite made of color indices, in which -1 cells are transparent.
 */
namespace Obrovan.Graphics;

public class Character
{
    /// <summary>
    /// Row 0 is the top. Collision tests rows 4 to 7 against the obstacle band.
    /// </summary>
    public static int[][] character =
        {
            new int[] {-1,  9,  1,  9,  9, -1, -1, 11},
            new int[] {-1,  1, 15, 15, 15, 15, -1, 11},
            new int[] {-1,  1, 15,  0, 15,  0, -1, 11},
            new int[] {12, 12, 15, 15, 15, 15, -1,  3},
            new int[] { 4, 12,  7,  7,  8,  8, 15,  0},
            new int[] { 4,  4,  8,  4, 12,  7, -1, -1},
            new int[] {-1,  8,  7,  7,  7,  8, -1, -1},
            new int[] {-1, 15, -1, -1, -1, 15, -1, -1}
        };
}
