using System.Reflection;
using ConsoleGames.Games2023Org;

namespace ConsoleGames.Tests;

public class BattleAndLabyrinthTests
{
    [Fact]
    public void Battle_QuittingEndsTheBattleAsLostInsteadOfTheProgram()
    {
        MethodInfo playerTurn = typeof(Battle).GetMethod("PlayerTurn", BindingFlags.NonPublic | BindingFlags.Static)!;
        // playerhp, playerattack, playerheal, enemyhp, enemyattack, manapoints, magicattack, PlayerAttackCount,
        // playerDefense, isDefending, isDefenseMagic, HealthPotionsLeft, ManaPotionsLeft, isAttackMagic, level,
        // AttackMagicCounter, DefenseMagicCounter, levelStartingPlayerHP
        object[] arguments = { 40, 5, 5, 30, 3, 10, 7, 0, 3, false, false, 1, 1, false, 1, 0, 0, new[] { 40, 75, 100, 135 } };

        string output = ConsoleScript.Run("x\nq\n", () => playerTurn.Invoke(null, arguments));

        Assert.Contains("'a' for attack, 'i' for item", output);
        Assert.Equal(0, arguments[0]);
        Assert.Equal(30, arguments[3]);
    }

    [Fact]
    public void Labyrinth_FindsWallsDoorAndPlayerAndKnowsWhenTheDoorIsReached()
    {
        const string room = "ooodoz\n o.p.oz\n oooooz";
        var walls = new List<int>();
        var door = new List<int>();
        var player = new List<int>();

        ConsoleScript.Run("", () =>
        {
            Labyrinth.LearnToDraw(room, walls);
            Labyrinth.findDoor(room, door);
            Labyrinth.findPlayer(room, player);
        });

        Assert.Equal(new[] { 0, 0, 2, 0, 4, 0, 8, 0, 0, 1, 8, 1, 0, 2, 2, 2, 4, 2, 6, 2, 8, 2 }, walls);
        Assert.Equal(new[] { 6, 0 }, door);
        Assert.Equal(new[] { 4, 1 }, player);
        Assert.True(Labyrinth.CheckIfPlayerHasWon(door, new[] { 4, 1 }));
        Assert.False(Labyrinth.CheckIfPlayerHasWon(door, new[] { 6, 0 }));
    }
}
