/*
 * Tests Obrovan's static game parts directly. Each test changes Runtime's static fields. xUnit
 * calls Dispose after each test, because the class is IDisposable, and it resets the jump, level,
 * points and obstacle fields so that one test's state does not carry into the next.
 */
using Obrovan;
using Obrovan.Actions;
using Obrovan.Displaying;
using Obrovan.Graphics;

namespace ConsoleGames.Tests;

public class ObrovanTests : IDisposable
{
    public void Dispose()
    {
        Runtime.points = 0;
        Runtime.currentLevel = 1;
        Runtime.currentLevelGoal = 50;
        Runtime.timeFactor = 1;
        Runtime.isJumping = false;
        Runtime.isGoingDown = false;
        Runtime.currentJumpHeight = 0;
        Runtime.jumpTimer.Reset();
        Runtime.hasCurrentlyObstacle = false;
    }

    [Fact]
    public void World_ScrollsTheFirstObstacleIntoTheCharacterWithoutAJump()
    {
        Background.CreateBackground();
        Obstacles.CreateObstacles();
        int steps = 0;
        GameRender.MergeBackgroundObstacles();
        // The loop is bounded by GAME_WIDTH steps, so a collision that never happens ends the loop
        // instead of hanging the test.
        while (!Collision.CheckForCollision() && steps < Constants.GAME_WIDTH)
        {
            Background.UpdateBackground();
            Obstacles.UpdateObstacles();
            GameRender.MergeBackgroundObstacles();
            GameRender.Renderer();
            steps++;
        }

        // The first obstacle should reach the character about START_ZONE steps in, give or take
        // the extra space allowed.
        Assert.InRange(steps, Constants.START_ZONE - 10, Constants.START_ZONE + Constants.ADDITIONAL_SPACE);
    }

    [Fact]
    public void Jump_RisesFallsAndLands()
    {
        Runtime.isJumping = true;

        // The jump is checked at 0.3, 0.7 and 1.3 seconds after it starts: rising, then falling,
        // then landed, with the flags cleared and the height back to 0.
        CharacterJump.JumpInformation(0.3);
        Assert.True(Runtime.currentJumpHeight > 0);
        Assert.False(Runtime.isGoingDown);

        CharacterJump.JumpInformation(0.7);
        Assert.True(Runtime.isGoingDown);
        Assert.True(Runtime.isJumping);

        CharacterJump.JumpInformation(1.3);
        Assert.False(Runtime.isJumping);
        Assert.False(Runtime.isGoingDown);
        Assert.Equal(0, Runtime.currentJumpHeight);
    }

    [Fact]
    public void Collision_OnlyWhenTheCharacterIsTooLowForTheObstacle()
    {
        // Five rows filled with -1, the empty value, and one obstacle cell of 8 at row 3, column
        // 6.
        Runtime.currentObstacleMatrix = new int[5][];
        for (int i = 0; i < 5; i++)
        {
            Runtime.currentObstacleMatrix[i] = Enumerable.Repeat(-1, Constants.GAME_WIDTH).ToArray();
        }
        Runtime.currentObstacleMatrix[3][6] = 8;

        // At height 0 the cell in column 6 collides, and at height 4 the character clears it. The
        // same cell in column 20 causes no collision.
        Runtime.currentJumpHeight = 0;
        Assert.True(Collision.CheckForCollision());
        Runtime.currentJumpHeight = 4;
        Assert.False(Collision.CheckForCollision());
        Runtime.currentJumpHeight = 0;
        Runtime.currentObstacleMatrix[3][6] = -1;
        Runtime.currentObstacleMatrix[3][20] = 8;
        Assert.False(Collision.CheckForCollision());
    }

    [Fact]
    public void NextColumn_YieldsTheObstaclesColumnsThenTheGap()
    {
        Runtime.hasCurrentlyObstacle = true;
        Runtime.currentObstacleType = 0;
        // Obstacle type 0 with 4 columns left: the next four calls give its columns, and the fifth
        // gives an empty gap.
        Runtime.remainingObstacleWidth = 4;

        int[][] columns = Enumerable.Range(0, 5).Select(_ => Obstacles.NextColumn()).ToArray();

        // The first and last columns differ only in row 3, which holds 7 and 8 respectively. Row 2
        // holds 3 in both.
        Assert.Equal(new[] { -1, -1, 3, 7, -1 }, columns[0]);
        Assert.Equal(new[] { -1, -1, 3, 8, -1 }, columns[3]);
        Assert.All(columns.Take(4), column => Assert.Equal(-1, column[0]));
        Assert.Equal(Enumerable.Repeat(-1, 5), columns[4]);
        // Once the obstacle runs out, its flag is cleared and a distance to the next one is set.
        Assert.False(Runtime.hasCurrentlyObstacle);
        Assert.True(Runtime.distanceToNextObstacle >= Constants.GAME_HEIGHT - 1);
    }

    [Fact]
    public void Level_RisesWithTheGoalAndSpeedsTheGameUp()
    {
        // One point below the goal leaves the level at 1. Reaching the goal of 50 gives level 2, a
        // goal of 50 + LEVEL_STEPS, and a faster game.
        Runtime.points = Runtime.currentLevelGoal - 1;
        Obrovan.Program.UpdateLevel();
        Assert.Equal(1, Runtime.currentLevel);

        Runtime.points = Runtime.currentLevelGoal;
        Obrovan.Program.UpdateLevel();
        Assert.Equal(2, Runtime.currentLevel);
        Assert.Equal(50 + Constants.LEVEL_STEPS, Runtime.currentLevelGoal);
        Assert.True(Runtime.timeFactor > 1);
    }
}
