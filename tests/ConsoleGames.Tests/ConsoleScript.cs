namespace ConsoleGames.Tests;

/// <summary>
/// Runs code with the console reading the given lines and returns what it wrote.
/// </summary>
public static class ConsoleScript
{
    public static string Run(string input, Action action)
    {
        TextReader oldIn = Console.In;
        TextWriter oldOut = Console.Out;
        var output = new StringWriter();
        try
        {
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            action();
        }
        finally
        {
            Console.SetIn(oldIn);
            Console.SetOut(oldOut);
        }
        return output.ToString();
    }
}
