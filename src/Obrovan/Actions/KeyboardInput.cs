/*
 * Polls the console once per call and starts a jump when Space is pressed while the character is
 * on the ground.
 */
namespace Obrovan.Actions;

public class KeyboardInput
{
    private static bool isKeyPressed;
    private static ConsoleKeyInfo key;

    public static void Input()
    {
        if (Console.KeyAvailable)
        {
            key = Console.ReadKey();
            isKeyPressed = true;
        }
        else isKeyPressed = false;

        // The key field keeps the last key read, so the pressed flag stops an old Space from
        // starting the jump again.
        if ((key.Key == ConsoleKey.Spacebar) & isKeyPressed)
        {
            if (!Runtime.isJumping)
            {
                Runtime.isJumping = true;
                Runtime.jumpTimer.Start();
                CharacterJump.JumpInformation(Runtime.jumpTimer.ElapsedMilliseconds / 1000.0);
            }
        }
    }
}
