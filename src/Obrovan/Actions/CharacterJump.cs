/*
 * Computes the character's jump height for each frame and ends the jump on landing.
 */
namespace Obrovan.Actions;

public class CharacterJump
{
    public static void JumpInformation(double time)
    {
        time *= Runtime.timeFactor;

        // E.g. t = 0.5 s at time factor 1: 25·0.5 − 20·0.25 = 7.5, truncated to 7 rows. The height
        // comes back to 0 at t = 1.25 s.
        Runtime.currentJumpHeight = (int)((Constants.JUMP_VELOCITY * time) - (Constants.GRAVITATION / 2 * Math.Pow(time, 2)));

        if (time >= (Constants.JUMP_VELOCITY / Constants.GRAVITATION))
        {
            Runtime.isGoingDown = true;
        }

        // The going-down flag keeps the height of 0 at the start of a jump from counting as a
        // landing.
        if ((Runtime.currentJumpHeight <= 0) && Runtime.isGoingDown)
        {
            Runtime.jumpTimer.Reset();
            Runtime.isJumping = false;
            Runtime.isGoingDown = false;
            Runtime.currentJumpHeight = 0;
        }
    }
}
