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
    public void Battle_EnemyCastsItsSpecialBelowHalfItsHpAndTheShieldWearsOffAfterABlock()
    {
        MethodInfo enemyTurn = typeof(Battle).GetMethod("EnemyTurn", BindingFlags.NonPublic | BindingFlags.Static)!;
        object[] Turn(int enemyhp, int playerDefense, bool isDefenseMagic)
        {
            // enemyhp, enemyattack, enemyheal, playerhp, playerattack, enemymagicattack, enemymanapoints,
            // PlayerAttackCount, NeededPlayerAttackCount, playerDefense, isDefending, isDefenseMagic, isAttackMagic,
            // level, level4Heal, levelStartingEnemyHP, DefenseMagicCounter
            object[] arguments = { enemyhp, 3, 3, 40, 5, 9, 1, 0, 5, playerDefense, true, isDefenseMagic, true, 1, 0, new[] { 30, 65, 110, 145 }, 0 };
            ConsoleScript.Run("", () => enemyTurn.Invoke(null, arguments));
            return arguments;
        }

        // Below half of its 30 HP the enemy now and then spends its one mana point on the special attack.
        Assert.Contains(Enumerable.Range(0, 200), _ => (int)Turn(10, 3, false)[6] == 0);

        // The level 1 shield adds 3 to the defense of 3 until the first attack it blocks.
        object[] shielded = Turn(30, 6, true);
        for (int i = 0; i < 100 && (bool)shielded[11]; i++)
        {
            shielded = Turn(30, 6, true);
        }
        Assert.False((bool)shielded[11]);
        Assert.Equal(3, shielded[9]);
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
        Assert.True(Labyrinth.IsDoorNotReached(door, new[] { 4, 1 }));
        Assert.False(Labyrinth.IsDoorNotReached(door, new[] { 6, 0 }));
    }
}
