/*
 * Checks the word game Buchstabensalat. The tests call its private static Level, Shuffle and
 * Switch through reflection, read the word files from the build output, and script console input
 * through ConsoleScript. The Play test builds a temporary folder tree, so that Play's relative
 * word-file path leads to a file the test wrote.
 */
using System.Reflection;
using ConsoleGames.Games;

namespace ConsoleGames.Tests;

public class BuchstabensalatTests
{
    private static object? Call(string method, object argument) =>
        typeof(Buchstabensalat).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, new[] { argument });

    [Fact]
    public void Level_NamesAWordFileThatOpensFromTheOutputFolder()
    {
        // The path climbs from the test's own output folder to the repository root and then into
        // the game's Debug build folder. That build must exist for the test to pass.
        string outputFolder = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "src", "ConsoleGames", "bin", "Debug", "net10.0");
        for (int level = 1; level <= 7; level++)
        {
            string file = Path.GetFullPath(Path.Combine(outputFolder, (string)Call("Level", level)!));
            Assert.True(File.Exists(file), file);
            foreach (string word in File.ReadAllText(file).Split('\n'))
            {
                // Each word needs at least two different letters once trimmed and upper-cased. A
                // word made of one repeated letter would look the same however it is shuffled.
                Assert.True(word.Trim().ToUpper().Distinct().Count() >= 2, $"level {level}: '{word}'");
            }
        }
    }

    [Fact]
    public void Shuffle_NeverHandsBackTheWordUnchanged()
    {
        for (int i = 0; i < 200; i++)
        {
            // The sorted letters must still spell ABC, so the result is a rearrangement and never
            // the word itself.
            string shuffled = (string)Call("Shuffle", "ABC")!;
            Assert.NotEqual("ABC", shuffled);
            Assert.Equal("ABC", string.Concat(shuffled.Order()));
        }
    }

    [Fact]
    public void Switch_SwapsTwoPositionsAndAsksAgainOutOfRange()
    {
        // The inputs run 0 (rejected), x (rejected), 3, 4 (rejected), then 1. Positions are
        // therefore counted from 1, and swapping 3 and 1 turns ABC into CBA with three retries.
        string output = ConsoleScript.Run("0\nx\n3\n4\n1\n", () => Assert.Equal("CBA", Call("Switch", "ABC")));

        Assert.Equal(3, output.Split("Try Again").Length - 1);
    }

    [Fact]
    public void Play_ChoosesNoBlankLineOfTheWordFile()
    {
        // Play opens ..\..\..\Games\Buchstabensalat\Level1.txt from the working folder.
        string root = Directory.CreateTempSubdirectory().FullName;
        // Three folder levels below root, so the three parent steps in Play's path lead back to
        // root.
        string work = Directory.CreateDirectory(Path.Combine(root, "a", "b", "c")).FullName;
        string words = Directory.CreateDirectory(Path.Combine(root, "Games", "Buchstabensalat")).FullName;
        // Thirty blank lines come before the single word, so a pick that lands on a blank line
        // would not show "BA".
        File.WriteAllText(Path.Combine(words, "Level1.txt"), new string('\n', 30) + "ab\n\n");
        string before = Environment.CurrentDirectory;
        Environment.CurrentDirectory = work;
        try
        {
            // The swap solves it. Play then ends on ReadKey, which throws without a console and
            // waits in a terminal, so the test does not wait for Play to return.
            string output = ConsoleScript.Run("1\n2\n", () =>
                Task.WaitAny(Task.Run(() => new Buchstabensalat().Play(1)), Task.Delay(3000)));

            // The only word, ab, is shown upper-cased and shuffled as BA. Swapping positions 1 and
            // 2 solves it in one move.
            Assert.Contains("\"BA\"", output);
            Assert.Contains("1 Züge", output);
        }
        finally
        {
            // The working folder is restored before root is deleted, so later tests see the
            // original folder.
            Environment.CurrentDirectory = before;
            Directory.Delete(root, true);
        }
    }
}
